using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace Dispatch.Classes
{
    /// <summary>
    /// Posts to Slack (its Web API, chat.postMessage and chat.update) with a location's Slack token.
    /// </summary>
    public class SlackClient
    {
        private static readonly HttpClient _httpClient = new() { BaseAddress = new Uri("https://slack.com/api/") };

        private readonly string _token;

        public SlackClient(string token)
        {
            _token = token;
        }

        /// <summary>
        /// Posts a message to a channel: whether Slack took it, and the message's time stamp (its id, for an update).
        /// </summary>
        public async Task<(bool Success, string timeStamp)> PostMessageAsync(string channel, string text)
        {
            var reply = await SendAsync("chat.postMessage", new { channel, text });

            return (IsOk(reply), reply?.TryGetProperty("ts", out var ts) == true ? ts.GetString() : null);
        }

        /// <summary>
        /// Replaces the text of the message with this time stamp.
        /// </summary>
        public async Task<bool> UpdateMessageAsync(string channel, string timeStamp, string text)
        {
            return IsOk(await SendAsync("chat.update", new { channel, ts = timeStamp, text }));
        }

        private static bool IsOk(JsonElement? reply)
        {
            return reply?.TryGetProperty("ok", out var ok) == true && ok.ValueKind == JsonValueKind.True;
        }

        private async Task<JsonElement?> SendAsync(string method, object message)
        {
            using var request = new HttpRequestMessage(HttpMethod.Post, method) { Content = JsonContent.Create(message) };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);

            try
            {
                using var response = await _httpClient.SendAsync(request);

                return response.IsSuccessStatusCode ? await response.Content.ReadFromJsonAsync<JsonElement>() : null;
            }
            catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or JsonException)
            {
                return null;
            }
        }
    }
}
