/*
 * Packages one event: an action, its entity, a location, and optional payloads such as an email,
 * image names and tow details.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Common.Classes;
using Dispatch.Classes;

namespace Dispatch.Models
{
    public class AppEvent
    {
        /// <summary>
        /// Filter starts as an empty string, unlike the other references, which start null.
        /// </summary>
        public AppEvent()
        {
            Filter=string.Empty;
        }
        public ActionType Action { get; set; }
        public EmailMessage EmailMessage { get; set; }
        public Entity Entity { get; set; }
        public int? Id { get; set; }
        public List<string> Images { get; set; }
        public string Item { get; set; }
        public int Location { get; set; }
        public TowDetailModel Tow { get; set; }
        public string Filter { get; set; }
    }
}
