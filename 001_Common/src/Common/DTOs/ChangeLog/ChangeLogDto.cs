/*
 * One logged change to a field of a record: the entity, its key, the field name, the old and new
 * values, and who made the change and when.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.RegularExpressions;

namespace Common.DTOs.ChangeLog;

public class ChangeLogDto
{
    public int ChangeLogId { get; set; }
    public DateTime DateChanged { get; set; }
    public string EntityName { get; set; }
    public int LocationId { get; set; }
    public string NewValue { get; set; }
    public string OldValue { get; set; }
    public int PrimaryKey { get; set; }
    public string PropertyName { get; set; }

    /// <summary>
    /// Splits a PascalCase name by matching each capital letter followed by lowercase letters, so
    /// VisitorEndTime gives "Visitor End Time". Characters outside such runs are dropped: the
    /// all-caps ID in AccountID disappears, giving "Account". A null PropertyName makes
    /// Regex.Matches throw.
    /// </summary>
    [NotMapped]
    public string PropertyNameAsWords => string.Join(" ", Regex.Matches(PropertyName, "([A-Z][a-z]+)").Cast<Match>().Select(m => m.Value));

    public int UserId { get; set; }

    public string UserName { get; set; }
}
