/*
 * Holds an email's subject, body, recipient addresses and attachment paths as strings; both lists
 * start null.
 */
using System.Collections.Generic;

namespace Dispatch.Classes
{
    public class EmailMessage
    {
        public List<string> Attachments { get; set; }
        public string Body { get; set; }
        public string Subject { get; set; }
        public List<string> ToAddresses { get; set; }
    }
}
