/*
 * Yearly summary with tow counts and stored counts by weight class, junked vehicles, and the first
 * and last invoice numbers of the period.
 */
namespace Common.DTOs.Tow;

public class IccAnnualReportDto
{
    public string? FirstInvoiceNumber { get; set; }
    public int Junked { get; set; }
    public string? LastInvoiceNumber { get; set; }
    public int StoredHeavy { get; set; }
    public int StoredLight { get; set; }
    public int StoredMedium { get; set; }
    public int TotalHeavyTows { get; set; }
    public int TotalLightTows { get; set; }
    public int TotalMediumTows { get; set; }
    public int TotalStored { get; set; }
    public int TotalTows { get; set; }
}
