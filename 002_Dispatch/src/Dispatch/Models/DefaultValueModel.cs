/*
 * Holds one set of default fees, rates and integration settings, with LocationId and DefaultsId
 * tying the set to a location and a record. It keeps two separate email configurations, the
 * Disp-prefixed one and a plain Email one, each with server, port, SSL flag, user name and
 * password, alongside Slack channel names, URLs and a token.
 */
namespace Dispatch.Models
{
    public class DefaultValueModel
    {
        public decimal CommAwdFee { get; set; }
        public decimal CommHookFee { get; set; }
        public decimal CommMileageRate { get; set; }
        public int DaysToAddToDoNotTow { get; set; }
        public int DefaultsId { get; set; }
        public int DefaultYardId { get; set; }
        public string DispEmailPassword { get; set; }
        /// <summary>
        /// Null when no port is set, rather than zero; EmailPort below is nullable in the same way.
        /// </summary>
        public int? DispEmailPort { get; set; }
        public string DispEmailServer { get; set; }
        public bool DispEmailSsl { get; set; }
        public string DispEmailUsername { get; set; }
        /// <summary>
        /// The nullable decimals here and below can be null, separate from a zero fee or rate,
        /// while the three Comm values are non-nullable and default to zero.
        /// </summary>
        public decimal? DriverCommercialPercentage { get; set; }
        public string EmailPassword { get; set; }
        public int? EmailPort { get; set; }
        public string EmailServer { get; set; }
        public bool EmailSsl { get; set; }
        public string EmailUserName { get; set; }
        public string ExceptionEmail { get; set; }
        public decimal? HeavyDutyTowFee { get; set; }
        public decimal? InvoiceFee { get; set; }
        public decimal? LightDutyTowFee { get; set; }
        public decimal? LightStorageRate { get; set; }
        public int LocationId { get; set; }
        public decimal? MediumDutyTowFee { get; set; }
        public decimal? MediumHeavyStorageRate { get; set; }
        public string OnHoldListSlackChannel {  get; set; }
        public string OnHoldListSlackTimeStamp { get; set; }
        public decimal? OxcartFee { get; set; }
        public string PtroiEmailAddress { get; set; }
        public string SlackDriverChannel { get; set; }
        public string SlackGeneralChannel { get; set; }
        public string SlackOnHoldChannel { get; set; }
        public string SlackOnPropertyChannel { get; set; }
        public string SlackSignRequestChannel { get; set; }
        public string SlackToken { get; set; }
        public string SlackTowOnSightChannel { get; set; }
        public string SlackTowRequestChannel { get; set; }
        public string SlackTowRequestChannelId { get; set; }
        public string SlackUrlDriver { get; set; }
        public string SlackUrlOnHold { get; set; }
        public string SlackUrlOnProps { get; set; }
        public string SlackUrlRequests { get; set; }
        public string SlackUrlSigns { get; set; }
    }
}
