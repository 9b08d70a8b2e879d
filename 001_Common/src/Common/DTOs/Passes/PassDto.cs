/*
 * Data holder for one pass: up to four text lines, optional images, its template and account, and
 * the lines on its reverse side.
 */
using Common.DTOs.Account;
using System.Collections.Generic;

namespace Common.DTOs.Passes
{
    public class PassDto
    {
        public AccountNameDto Account { get; set; }
        public int? AccountId { get; set; }
        public string Color { get; set; }
        public string Description { get; set; }
        public string Line1Text { get; set; }
        public string Line2Text { get; set; }
        public string Line3Text { get; set; }
        public string Line4Text { get; set; }
        public string LowerImagePath { get; set; }
        public int PassId { get; set; }
        /// <summary>
        /// Raw image bytes, held separately from the upper and lower image paths.
        /// </summary>
        public byte[] PassImage { get; set; }
        public int PassNumber { get; set; }
        public PassTemplateDto Template { get; set; }
        public int TemplateId { get; set; }
        public string UpperImagePath { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add items without a null check.
        /// </summary>
        public List<PassReverseLineItemDto> PassReverseLineItems { get; set; } = new List<PassReverseLineItemDto>();
    }
}
