using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace Dispatch.Classes
{
    /// <summary>
    /// Posts and edits messages in the company's Slack channels through Slack's Web API (chat.postMessage,
    /// chat.update), with the bot token kept in each location's default values.
    /// </summary>
    public class SlackClient
    {
        private static readonly HttpClient HttpClient = new() { BaseAddress = new Uri("https://slack.com/api/") };

        private readonly string _token;

        public SlackClient(string token)
        {
            _token = token;
        }

        /// <summary>
        /// Posts a message; the result tells whether Slack took it, and the channel id and timestamp that name the
        /// message for a later <see cref="UpdateMessageAsync" />.
        /// </summary>
        public async Task<SlackPostResult> PostMessageAsync(string channel, string text)
        {
            var reply = await SendAsync("chat.postMessage", new { channel, text });

            return reply == null
                ? new SlackPostResult(false, null, null)
                : new SlackPostResult(true, reply.Value.GetProperty("channel").GetString(), reply.Value.GetProperty("ts").GetString());
        }

        /// <summary>
        /// Replaces the text of the message posted at <paramref name="timestamp" /> in <paramref name="channel" />.
        /// </summary>
        public async Task<bool> UpdateMessageAsync(string channel, string timestamp, string text)
        {
            return await SendAsync("chat.update", new { channel, ts = timestamp, text }) != null;
        }

        /// <summary>
        /// Slack's reply, or null where the call failed (no answer, or "ok": false).
        /// </summary>
        private async Task<JsonElement?> SendAsync(string method, object body)
        {
            try
            {
                using var request = new HttpRequestMessage(HttpMethod.Post, method) { Content = JsonContent.Create(body) };
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                using var response = await HttpClient.SendAsync(request);
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }

                var reply = await response.Content.ReadFromJsonAsync<JsonElement>();

                return reply.TryGetProperty("ok", out var ok) && ok.GetBoolean() ? reply : null;
            }
            catch (Exception e) when (e is HttpRequestException or TaskCanceledException or JsonException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// What <see cref="SlackClient.PostMessageAsync" /> returns. Callers take it apart as (success, timestamp) or as
    /// (success, channel, timestamp).
    /// </summary>
    public class SlackPostResult
    {
        private readonly string _channel;

        public SlackPostResult(bool success, string channel, string timeStamp)
        {
            Success = success;
            _channel = channel;
            this.timeStamp = timeStamp;
        }

        public bool Item1 => Success;

        public bool Success { get; }

        public string timeStamp { get; }

        public void Deconstruct(out bool success, out string timestamp)
        {
            success = Success;
            timestamp = timeStamp;
        }

        public void Deconstruct(out bool success, out string channel, out string timestamp)
        {
            success = Success;
            channel = _channel;
            timestamp = timeStamp;
        }
    }
}
