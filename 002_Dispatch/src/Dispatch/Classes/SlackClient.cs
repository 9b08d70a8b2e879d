using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json.Serialization;

namespace Dispatch.Classes
{
    /// <summary>
    /// Posts and updates messages in a Slack channel (Slack's Web API: chat.postMessage, chat.update) with the
    /// location's bot token. Written from its callers (account detail, account warnings, on-holds, signs, tow
    /// requests, on-properties, tow-on-sights, driver totals).
    /// </summary>
    public class SlackClient
    {
        private static readonly HttpClient Http = new() { BaseAddress = new Uri("https://slack.com/api/") };

        private readonly string _token;

        public SlackClient(string token)
        {
            _token = token;
        }

        /// <summary>Posts a message; the result is (success, channel, timestamp of the message).</summary>
        public async Task<SlackPostResult> PostMessageAsync(string channel, string text)
        {
            var reply = await SendAsync("chat.postMessage", new SlackMessage { Channel = channel, Text = text });

            return reply?.Ok == true
                ? new SlackPostResult(true, reply.Channel, reply.Ts)
                : new SlackPostResult(false, string.Empty, string.Empty);
        }

        /// <summary>Replaces the text of the message posted at <paramref name="timestamp"/>.</summary>
        public async Task<bool> UpdateMessageAsync(string channel, string timestamp, string text)
        {
            var reply = await SendAsync("chat.update", new SlackMessage { Channel = channel, Ts = timestamp, Text = text });

            return reply?.Ok == true;
        }

        private async Task<SlackReply> SendAsync(string method, SlackMessage message)
        {
            try
            {
                using var request = new HttpRequestMessage(HttpMethod.Post, method)
                {
                    Content = JsonContent.Create(message)
                };
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                using var response = await Http.SendAsync(request);
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }

                return await response.Content.ReadFromJsonAsync<SlackReply>();
            }
            catch (Exception)
            {
                return null;
            }
        }

        private class SlackMessage
        {
            [JsonPropertyName("channel")]
            public string Channel { get; set; }

            [JsonPropertyName("text")]
            public string Text { get; set; }

            [JsonPropertyName("ts")]
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public string Ts { get; set; }
        }

        private class SlackReply
        {
            [JsonPropertyName("ok")]
            public bool Ok { get; set; }

            [JsonPropertyName("channel")]
            public string Channel { get; set; }

            [JsonPropertyName("ts")]
            public string Ts { get; set; }
        }
    }

    /// <summary>
    /// What <see cref="SlackClient.PostMessageAsync"/> returns: callers read it as (success, channel, timestamp),
    /// as (success, channel) or by Item1.
    /// </summary>
    public class SlackPostResult
    {
        public SlackPostResult(bool success, string channel, string timestamp)
        {
            Item1 = success;
            Item2 = channel;
            Item3 = timestamp;
        }

        public bool Item1 { get; }
        public string Item2 { get; }
        public string Item3 { get; }

        public void Deconstruct(out bool success, out string channel)
        {
            success = Item1;
            channel = Item2;
        }

        public void Deconstruct(out bool success, out string channel, out string timestamp)
        {
            success = Item1;
            channel = Item2;
            timestamp = Item3;
        }
    }
}
