/*
 * Carries one variable/value pair read from JSON; each JsonProperty name matches its property
 * name, so serializer naming settings do not rename them.
 */
namespace Dispatch.Models
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class Result
    {
        [JsonProperty("Value")]
        public string Value { get; set; }

        [JsonProperty("ValueId")]
        public string ValueId { get; set; }

        [JsonProperty("Variable")]
        public string Variable { get; set; }

        [JsonProperty("VariableId")]
        public long VariableId { get; set; }
    }

}
