/*
 * One logged do-not-tow lookup: the plate searched, the account, the user and when it happened.
 */
using System;

namespace Common.DTOs.DoNotTowSearch;

public class DoNotTowSearchDto
{
    public string AccountName { get; set; }
    public int DoNotTowSearchId { get; set; }
    public string Plate { get; set; }
    public DateTime SearchDateTime { get; set; }
    public string UserName { get; set; }
}
