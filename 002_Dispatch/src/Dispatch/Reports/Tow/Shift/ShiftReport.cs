/*
 * Builds a tow shift or end-of-day PDF with one striped row per tow, showing invoice, storage
 * days, amount, payment type, last 4 and release details, followed by a totals block kept on one
 * page. Cash, credit and bill-to totals are computed once from the same list before layout begins.
 * Shift and reprint reports then add a hand-filled section with billing and payout lines, bank
 * counts and a signature line. GenerateReport renders and opens the PDF, turning any exception
 * into a false result with its message.
 */
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.Reports.Components;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.Tow.Shift;

public class ShiftReport(List<ShiftReportModel> tows, ShiftReportType reportType, DateTime date, int shift) : IDocument
{
	private readonly ShiftReportType _reportType = reportType;
	private readonly bool _showShiftColumn;
	private readonly string _title = GetTitle(reportType, date, shift);
	private readonly List<ShiftReportModel> _tows = tows;

	public void Compose(IDocumentContainer container)
	{
		container.Page(page =>
		{
			page.Margin(20);

			page.Header().ShowOnce()
				.Component(new PageHeader(_title));

			page.Content()
				.Element(ComposeContent);

			page.Footer()
				.Component(new PageFooter());
		});
	}

	public (bool Success, string Message) GenerateReport()
	{
		try
		{
			// GeneratePdfAndShow writes the PDF and opens it in the default viewer, so only the
			// flag comes back; on success the message is null.
			this.GeneratePdfAndShow();
			return (true, null!);
		}
		catch (Exception ex)
		{
			return (false, ex.Message);
		}
	}

	public DocumentMetadata GetMetadata()
	{
		return new DocumentMetadata
		{
			DocumentLayoutExceptionThreshold = 5000
		};
	}

	private void ComposeContent(IContainer container)
	{
		const float height = 20;
		var lineCt = 0;

		// Cash covers rows not paid online whose payment method is missing or not a credit card,
		// and credit covers those flagged as card; both leave out status 2 and 3 rows, while
		// status 3 rows alone make up the bill-to total. Example: 50 cash at status 1, 30 by card
		// and 20 at status 3 give 50, 30 and 20.
		var cashTotal = _tows.Where(t => !t.PaidOnline && !(t.PayMethod?.IsCreditCard ?? false) && t.Status != 3 && t.Status != 2).Sum(t => t.PayAmount).GetValueOrDefault();
		var creditTotal = _tows.Where(t => !t.PaidOnline && t.PayMethod?.IsCreditCard == true && t.Status != 3 && t.Status != 2).Sum(t => t.PayAmount).GetValueOrDefault();
		var billToTotal = _tows.Where(t => !t.PaidOnline && t.Status == 3).Sum(t => t.PayAmount);

		container.PaddingTop(10).Decoration(decoration =>
		{
			// A decoration header repeats above the rows on every page.
			decoration.Header().BorderBottom(1).Padding(2).Row(row =>
			{
				row.ConstantColumn(40).Text("Invoice").FontSize(10);
				if (_showShiftColumn)
					row.ConstantColumn(30).Text("Shift").FontSize(10);
				row.ConstantColumn(40).AlignCenter().Text("Days").FontSize(10);
				row.ConstantColumn(60).Text("Amount").FontSize(10);
				row.ConstantColumn(100).Text("Payment Type").FontSize(10);
				row.ConstantColumn(40).Text("Last 4").FontSize(10);
				row.ConstantColumn(80).Text("Released").FontSize(10);
				row.ConstantColumn(140).Text("Name").FontSize(10);
			});

			decoration.Content().Stack(stack =>
			{
				foreach (var tow in _tows)
					stack.Item().Background(lineCt++ % 2 == 0 ? Colors.Transparent : Colors.Grey.Lighten3).Row(row =>
					{
						row.ConstantColumn(40).Text(tow.IccInvoiceNumber).FontSize(10);
						if (_showShiftColumn)
							row.ConstantColumn(30).Text(tow.PostedShift).FontSize(10);
						// Zero or missing storage days and amounts print as blank cells rather
						// than 0.
						row.ConstantColumn(40).AlignCenter().Text((tow.DaysOfStorage ?? 0) == 0 ? string.Empty : $"{tow.DaysOfStorage}").FontSize(10);
						row.ConstantColumn(60).Text((tow.PayAmount ?? 0) == 0 ? string.Empty : tow.PayAmount?.ToString("C")).FontSize(10);
						// Paid-online rows show that label whatever payment method is stored.
						if (tow.PaidOnline)
							row.ConstantColumn(100).Text("Paid Online").FontSize(10);
						else
							row.ConstantColumn(100).Text(tow.PayMethod?.PayMethod).FontSize(10);
						row.ConstantColumn(40).Text(tow.PayNumber).FontSize(10);
						row.ConstantColumn(80).Text(tow.StatusString).FontSize(10);
						row.ConstantColumn(140).Text($"{tow.ReleasedToFirstName} {tow.ReleasedToLastName}").FontSize(10);
					});

				// ShowEntire keeps the whole totals and sign-off block together, moving it to the
				// next page when it would not fit.
				stack.Item().ShowEntire().Stack(innerStack =>
				{
					innerStack.Item().Height(30).AlignBottom().Row(row =>
					{
						row.ConstantColumn(80).Text($"Vehicles:").FontSize(10);
						row.ConstantColumn(50).AlignRight().Text(_tows.Count).FontSize(10);
					});

					innerStack.Item().Row(row =>
					{
						row.ConstantColumn(80).Text($"Days of Storage:").FontSize(10);
						row.ConstantColumn(50).AlignRight().Text(_tows.Sum(t => t.DaysOfStorage ?? 0)).FontSize(10);
					});

					innerStack.Item().Row(row =>
					{
						row.ConstantColumn(80).Text($"Cash Total:").FontSize(10);
						row.ConstantColumn(50).AlignRight().Text(cashTotal.ToString("C")).FontSize(10);
					});

					innerStack.Item().Row(row =>
					{
						row.ConstantColumn(80).Text($"Credit Total:").FontSize(10);
						row.ConstantColumn(50).AlignRight().Text(creditTotal.ToString("C")).FontSize(10);
					});

					// billToTotal stays nullable, so a null or zero sum skips this line.
					if (billToTotal > 0)
						innerStack.Item().Row(row =>
						{
							row.ConstantColumn(80).Text($"Bill To Total:").FontSize(10);
							row.ConstantColumn(50).AlignRight().Text($"{billToTotal:C}").FontSize(10);
						});

					if (_reportType != ShiftReportType.EndOfDay)
					{
						// Grid spans default to 12 columns: 6+6 here and 1+5+1+5 below, so each
						// row fills the width, and the thick borders between Bill To and Amount
						// divide the two halves.
						innerStack.Item().PaddingTop(20).Grid(grid =>
									{
										grid.Item(6).AlignCenter().Text("To Be Billed").SemiBold();
										grid.Item(6).AlignCenter().Text("Payouts").SemiBold();
									});

						innerStack.Item().Grid(grid =>
						{
							grid.Item(1).Height(height).Border(1).AlignCenter().Text("Invoice");
							grid.Item(5).Height(height).Border(1).BorderRight(3).AlignCenter().Text("Bill To");
							grid.Item(1).Height(height).Border(1).BorderLeft(3).AlignCenter().Text("Amount");
							grid.Item(5).Height(height).Border(1).AlignCenter().Text("Reason");
						});

						innerStack.Item().Stack(e =>
						{
							// Three blank bordered rows are left for handwritten entries.
							for (var i = 0; i < 3; i++)
								e.Item().Grid(grid =>
								{
									grid.Item(1).Height(height).Border(1);
									grid.Item(5).Height(height).Border(1).BorderRight(3);
									grid.Item(1).Height(height).Border(1).BorderLeft(3);
									grid.Item(5).Height(height).Border(1);
								});
						});

						innerStack.Item().Height(40).AlignBottom().Grid(grid =>
						{
							grid.Item(4).Border(1).PaddingLeft(5).Height(height + 5).Text($"Cash In ({cashTotal:C})").Size(9);
							grid.Item(4).Border(1).PaddingLeft(5).Height(height + 5).Text("Bank Start").Size(9);
							grid.Item(4).Border(1).PaddingLeft(5).Height(height + 5).Text("Bank End").Size(9);
						});

						innerStack.Item().Height(30);
						innerStack.Item().Width(300).BorderBottom(1).Text("Signature");
					}
				});
			});
		});
	}

	private static string GetTitle(ShiftReportType reportType, DateTime date, int shift)
	{
		// Dates print as MM/dd/yy, and any unlisted report type yields an empty title.
		return reportType switch
		{
			ShiftReportType.EndOfShift => $"Shift Report for {date.ToString("MM/dd/yy")}, Shift {shift}",
			ShiftReportType.Reprint => $"Shift Reprint for {date.ToString("MM/dd/yy")}, Shift {shift}",
			ShiftReportType.EndOfDay => $"End of Day Report for {date.ToString("MM/dd/yy")}",
			_ => string.Empty
		};
	}
}
