/*
 * A log entry as listed on screen and saved through SystemLogRepository; the constructors serve a
 * bare row, injected use, or logging a caught exception.
 */
using Caliburn.Micro;
using Dispatch.Services;
using PropertyChanged;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Models
{
    [AddINotifyPropertyChangedInterface]
    public class SystemLogModel
    {
        private readonly IHttpClientFactory _httpClientFactory;

        public SystemLogModel()
        {
        }

        public SystemLogModel(IHttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory;
        }

        public SystemLogModel(Dispatch.Classes.LogLevel logLevel, string source, Exception exception)
        {
            EnteredDate = DateTime.Now;
            LogLevel = logLevel.ToString();
            // Only the exception's own message is kept, after the source; inner exceptions and the
            // stack trace are not.
            LogMessage = $"{source}: {exception.Message}";
        }

        public DateTime EnteredDate { get; set; }
        [NotMapped]
        public bool IsSelected { get; set; }
        public string LogLevel { get; set; }
        public string LogMessage { get; set; }
        public Guid SystemLoggingGuid { get; set; }

        public async Task SaveToDatabase()
        {
            // Without an injected factory it fetches one from Caliburn's IoC container, which must
            // be set up by then.
            var systemLogRepository = new SystemLogRepository(_httpClientFactory ?? IoC.Get<IHttpClientFactory>());
            await systemLogRepository.Create(this);
        }
    }
}
