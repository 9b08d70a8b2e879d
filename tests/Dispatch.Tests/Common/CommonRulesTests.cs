/*
 * Pins rules computed inside Common's DTO properties and extension methods, with no API or screen
 * involved.
 */
using Common.DTOs;
using Common.DTOs.DoNotTow;
using Common.Extensions;

namespace Dispatch.Tests.Common;

public class CommonRulesTests
{
    [Fact]
    public void DoNotTowStatus_FollowsDatesAndFlags()
    {
        // Status follows the dates: a start still ahead gives "Not Yet" and an end already past
        // gives "Expired". PlatesOnly wins over UFN. An end date years in the past reads as "UFN",
        // unlike one only two days back.
        Assert.Equal("Not Yet", new DoNotTowListDto { StartDate = DateTime.Today.AddDays(2), EndDate = DateTime.Today.AddDays(9) }.Status);
        Assert.Equal("Expired", new DoNotTowListDto { StartDate = DateTime.Today.AddDays(-9), EndDate = DateTime.Today.AddDays(-2) }.Status);
        Assert.Equal("Plates Only", new DoNotTowListDto { PlatesOnly = true, UntilFurtherNotice = true }.Status);
        Assert.Equal("UFN", new DoNotTowListDto { UntilFurtherNotice = true }.Status);
        Assert.Equal("UFN", new DoNotTowListDto { StartDate = DateTime.Today.AddDays(-9), EndDate = new DateTime(2009, 12, 31) }.Status);
        // Under UFN the end date string stays empty even when an EndDate is set.
        Assert.Equal(string.Empty, new DoNotTowListDto { UntilFurtherNotice = true, EndDate = DateTime.Today }.EndDateString);
    }

    [Fact]
    public void EmployeeRole_TakesTheHighestFlag()
    {
        // Role reports the highest flag set, and an employee with no flag gets an empty string.
        Assert.Equal("Admin", new EmployeeDto { IsAdmin = true, IsDriver = true }.Role);
        Assert.Equal("Dispatcher", new EmployeeDto { IsDispatcher = true, IsDriver = true }.Role);
        Assert.Equal(string.Empty, new EmployeeDto().Role);
    }

    [Fact]
    public void StringAndDateExtensions_ShapeReportValues()
    {
        Assert.Equal("00042", "42".PadWithLeadingZeros(5));
        // ToLastTwoChars returns a string shorter than two characters unchanged.
        Assert.Equal("19", "2019".ToLastTwoChars());
        Assert.Equal("9", "9".ToLastTwoChars());
        Assert.Equal(new DateTime(2026, 12, 1), new DateTime(2026, 12, 10, 8, 0, 0).FirstDayOfMonth());
        // Starting from Thursday the 10th, the last Sunday is the 6th. The third argument becomes
        // the hour, 03:00.
        Assert.Equal(new DateTime(2026, 12, 6, 3, 0, 0), DateTimeExtensions.GetLastOccurrenceOfDay(DayOfWeek.Sunday, new DateTime(2026, 12, 10), 3));
    }
}
