/*
 * Returns the current tow count beside the limit and the active flag, so a caller can compare
 * them.
 */
namespace Common.DTOs.Account
{
    public class MaxTowsCountReturnDto
    {
        public int CurrentTowsCount { get; set; }

        public int MaxTowsCount { get; set; }

        public bool TowsCountActive { get; set; }
    }
}
