/*
 * A date window from StartDate to EndDate plus two integer keys, Key and SecondaryKey.
 */
using System;

namespace Common.DTOs.DoNotTowSearch;

public class DoNotTowSearchQueryDto
{
    public DateTime EndDate { get; set; }
    public int Key { get; set; }
    public int SecondaryKey { get; set; }
    public DateTime StartDate { get; set; }
}
