/*
 * Holds a numeric Start to End range with a step, plus a street and an account, as one request.
 */
namespace Common.DTOs.ELocate
{
    public class ELocateRangeDto
    {
        public int AccountId { get; set; }
        public string ELocateNumber { get; set; }
        public int End { get; set; }
        /// <summary>
        /// Defaults to 2 unless the caller sets it.
        /// </summary>
        public int Increment { get; set; } = 2;
        public int Start { get; set; }
        public string Street { get; set; }
    }
}
