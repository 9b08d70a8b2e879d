using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Dispatch.Classes
{
    /// <summary>
    /// Posts and updates messages through Slack's Web API (chat.postMessage, chat.update) with a location's token.
    /// </summary>
    public class SlackClient
    {
        private static readonly HttpClient Client = new() { BaseAddress = new Uri("https://slack.com/api/") };
        private readonly string _token;

        public SlackClient(string token)
        {
            _token = token;
        }

        public async Task<(bool Success, string channel, string timeStamp)> PostMessageAsync(string channel, string text)
        {
            var reply = await Send("chat.postMessage", new Dictionary<string, string> { ["channel"] = channel, ["text"] = text });
            return (reply?.Value<bool>("ok") == true, reply?.Value<string>("channel"), reply?.Value<string>("ts"));
        }

        public async Task<bool> UpdateMessageAsync(string channel, string timeStamp, string text)
        {
            var reply = await Send("chat.update",
                new Dictionary<string, string> { ["channel"] = channel, ["ts"] = timeStamp, ["text"] = text });
            return reply?.Value<bool>("ok") == true;
        }

        private async Task<JObject> Send(string method, Dictionary<string, string> fields)
        {
            try
            {
                using var request = new HttpRequestMessage(HttpMethod.Post, method) { Content = new FormUrlEncodedContent(fields) };
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);
                using var response = await Client.SendAsync(request);
                return JObject.Parse(await response.Content.ReadAsStringAsync());
            }
            catch (Exception e) when (e is HttpRequestException or TaskCanceledException or JsonException)
            {
                return null;
            }
        }
    }
}
