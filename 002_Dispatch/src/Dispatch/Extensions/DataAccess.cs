using System.Net;
using Dispatch.Exceptions;
using Dispatch.Static;
using Refit;

namespace Dispatch.Extensions
{
    /// <summary>
    /// Turns the API's reply into the value the repositories return.
    /// </summary>
    public static class DataAccess
    {
        /// <summary>
        /// The content of a successful reply; nothing (null, false, 0) where the API found nothing or refused the
        /// user; otherwise an AppException with the API's message.
        /// </summary>
        public static T ProcessResponse<T>(this ApiResponse<T> response)
        {
            if (response.IsSuccessStatusCode)
            {
                return response.Content;
            }

            if (response.StatusCode == null)
            {
                // No reply at all: the request timed out or the server could not be reached.
                throw new AppException(response.Error?.InnerException is TaskCanceledException
                    ? Constants.CONNECTIONFAILUREMESSAGE
                    : response.Error?.InnerException?.Message ?? response.Error?.Message);
            }

            if (response.StatusCode is HttpStatusCode.NotFound or HttpStatusCode.Unauthorized)
            {
                return default;
            }

            var message = (response.Error as ApiException)?.Content;

            throw new AppException(string.IsNullOrWhiteSpace(message)
                ? $"{(int)response.StatusCode} {response.ReasonPhrase ?? response.StatusCode.ToString()}"
                : message.Trim('"'));
        }
    }
}
