/*
 * Holds a tow's payment details and the person it was released to as plain values, ready to be
 * copied onto another tow. The pay expiration date is kept as text, while the release time is a
 * date.
 */
using Common.DTOs.Tow;

namespace Dispatch.Models;

/// <summary>
/// The release details TowDetailViewModel.CopyReleaseInfo keeps, to be pasted into another tow.
/// </summary>
public class ReleaseInfoModel
{
    public string PayExpirationDate { get; set; }
    public PaymentMethodDto PaymentMethod { get; set; }
    public string PayNumber { get; set; }
    public string ReleasedToAddress1 { get; set; }
    public string ReleasedToAddress2 { get; set; }
    public string ReleasedToCity { get; set; }
    /// <summary>
    /// Null means no release time is held.
    /// </summary>
    public DateTime? ReleasedDateTime { get; set; }
    public string ReleasedToDlnumber { get; set; }
    public string ReleasedToFirstName { get; set; }
    public string ReleasedToLastName { get; set; }
    public string ReleasedToState { get; set; }
    public string ReleasedToZip { get; set; }
}
