/*
 * Plain data holder pairing a pass number with its pass color.
 */
namespace Common.DTOs.ExtendedStay
{
    public class PassNumberColorDto
    {
        public string PassColor { get; set; }
        public string PassNumber { get; set; }
    }
}
