/*
 * Defines vehicle make, model and weight lookup records. VinResult is filled by Newtonsoft.Json
 * from a response with Count, Message, Results and SearchCriteria keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Dispatch.Models
{
    public class VehicleMakeModel
    {
        public string Make { get; set; }

        public int MakeId { get; set; }
    }

    public class VehicleModelModel
    {
        public int MakeId { get; set; }

        public string Model { get; set; }

        public int ModelId { get; set; }
    }

    public class VehicleWeightModel
    {
        public string Description { get; set; }

        public string VehicleWeight { get; set; }

        public int VehicleWeightId { get; set; }
    }

    public class VinResult
    {
        /// <summary>
        /// JsonProperty pins each JSON key name, so renaming these C# properties leaves
        /// deserialization unchanged.
        /// </summary>
        [JsonProperty("Count")]
        public long Count { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("Results")]
        public List<Result> Results { get; set; }

        [JsonProperty("SearchCriteria")]
        public string SearchCriteria { get; set; }
    }
}
