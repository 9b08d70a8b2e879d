/*
 * Asks for one account's calls between StartDate and EndDate.
 */
using System;

namespace Dispatch.Models.Visitor_Call
{
    public class CallsByAccountModel
    {
        public int AccountId { get; set; }

        public DateTime EndDate { get; set; }

        public DateTime StartDate { get; set; }
    }
}
