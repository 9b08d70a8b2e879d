using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace Dispatch.Classes
{
    /// <summary>
    /// Posts and edits messages in a Slack channel through Slack's Web API (chat.postMessage, chat.update), with the
    /// bot token of the location's default values.
    /// </summary>
    public class SlackClient
    {
        private const string ApiAddress = "https://slack.com/api/";

        private static readonly HttpClient Client = new();

        private readonly string _token;

        public SlackClient(string token)
        {
            _token = token;
        }

        /// <summary>
        /// Posts a message; the answer carries the channel and the message's time stamp, by which it is edited later.
        /// </summary>
        public async Task<SlackPostResult> PostMessageAsync(string channel, string text)
        {
            var reply = await Send("chat.postMessage", new { channel, text });

            return reply is { } ok && IsOk(ok)
                ? new SlackPostResult(true, Text(ok, "channel"), Text(ok, "ts"))
                : new SlackPostResult(false, null, null);
        }

        /// <summary>
        /// Replaces the text of the message posted at <paramref name="timeStamp"/>.
        /// </summary>
        public async Task<bool> UpdateMessageAsync(string channel, string timeStamp, string text)
        {
            var reply = await Send("chat.update", new { channel, ts = timeStamp, text });

            return reply is { } ok && IsOk(ok);
        }

        private static bool IsOk(JsonElement reply)
        {
            return reply.TryGetProperty("ok", out var ok) && ok.ValueKind == JsonValueKind.True;
        }

        private static string Text(JsonElement reply, string name)
        {
            return reply.TryGetProperty(name, out var value) ? value.GetString() : null;
        }

        private async Task<JsonElement?> Send(string method, object body)
        {
            try
            {
                using var request = new HttpRequestMessage(HttpMethod.Post, ApiAddress + method)
                {
                    Content = JsonContent.Create(body)
                };
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                using var response = await Client.SendAsync(request);

                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }

                return await response.Content.ReadFromJsonAsync<JsonElement>();
            }
            catch (HttpRequestException)
            {
                return null;
            }
            catch (TaskCanceledException)
            {
                return null;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// What Slack answered to a posted message. Callers read it as (success, timeStamp) or (success, channel, timeStamp).
    /// </summary>
    public class SlackPostResult
    {
        public SlackPostResult(bool success, string channel, string timeStamp)
        {
            Success = success;
            Channel = channel;
            this.timeStamp = timeStamp;
        }

        public string Channel { get; }

        public bool Item1 => Success;

        public bool Success { get; }

        public string timeStamp { get; }

        public void Deconstruct(out bool success, out string timeStamp)
        {
            success = Success;
            timeStamp = this.timeStamp;
        }

        public void Deconstruct(out bool success, out string channel, out string timeStamp)
        {
            success = Success;
            channel = Channel;
            timeStamp = this.timeStamp;
        }
    }
}
