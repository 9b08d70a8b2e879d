/*
 * One employee's schedule entry; both times may be null, and both type fields are plain ints, so
 * any integer is accepted.
 */
using System;

namespace Common.Classes;

public class EmployeeShift
{
    public int EmployeeId { get; set; }
    public int EmployeeType { get; set; }
    public DateTime? EndTime { get; set; }
    public int EventType { get; set; }
    public DateTime? StartTime { get; set; }
}
