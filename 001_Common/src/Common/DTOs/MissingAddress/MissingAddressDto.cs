/*
 * One reported missing address for an account, with the account name and an optional submitted
 * date.
 */
using System;

namespace Common.DTOs.MissingAddress
{
    public class MissingAddressDto
    {
        public int AccountId { get; set; }
        public string AccountName { get; set; }
        public string Address { get; set; }
        public int MissingAddressId { get; set; }
        public DateTime? SubmittedDate { get; set; }
    }
}
