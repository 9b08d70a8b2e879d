using System.Net;
using Dispatch.Exceptions;
using Refit;

namespace Dispatch.Services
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

            if (response.StatusCode is HttpStatusCode.NotFound or HttpStatusCode.Unauthorized)
            {
                return default;
            }

            var message = response.Error?.Content;

            throw new AppException(string.IsNullOrWhiteSpace(message)
                ? $"{(int)response.StatusCode} {response.ReasonPhrase ?? response.StatusCode.ToString()}"
                : message.Trim('"'));
        }
    }
}
