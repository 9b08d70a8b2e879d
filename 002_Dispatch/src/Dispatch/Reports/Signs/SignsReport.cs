/*
 * Renders a list of sign orders as a PDF table with town, account name and description on each
 * row, shading alternate rows; GenerateReport saves it to a path and turns any failure into a
 * false result with a message rather than throwing.
 */
using Dispatch.Models;
using Dispatch.Reports.Components;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.Signs;

public class SignsReport(List<SignModel> signs) : IDocument
{
	private readonly List<SignModel> _signs = signs;


	public void Compose(IDocumentContainer container)
	{
		container.Page(page =>
		{
			page.DefaultTextStyle(t => t.FontSize(10));
			page.Margin(20);

			// ShowOnce puts the title header on the first page only, while the footer repeats on
			// every page.
			page.Header().ShowOnce()
				.Component(new PageHeader("Active Sign Orders"));

			page.Content()
				.Element(ComposeContent);

			page.Footer()
				.Component(new PageFooter());
		});
	}

	public (bool Success, string Message) GenerateReport(string savePath)
	{
		try
		{
			this.GeneratePdf(savePath);
			return (true, null!);
		}
		catch (Exception ex)
		{
			return (false, ex.Message);
		}
	}

	public DocumentMetadata GetMetadata()
	{
		// The page-count limit is set high so that long sign lists can span many pages without
		// tripping QuestPDF's check for endless layout.
		return new DocumentMetadata
		{
			DocumentLayoutExceptionThreshold = 5000
		};
	}

	private void ComposeContent(IContainer container)
	{
		container.Table(table =>
		{
			table.ColumnsDefinition(col =>
			{
				col.ConstantColumn(90);
				col.ConstantColumn(110);
				col.ConstantColumn(350);
			});

			table.Header(header =>
			{
				header.Cell().Background(Colors.Grey.Lighten2).Text("Town");
				header.Cell().Background(Colors.Grey.Lighten2).Text("Account");
				header.Cell().Background(Colors.Grey.Lighten2).Text("Description");
			});

			var ct = 0;
			foreach (var sign in _signs)
			{
				// Because of the post-increment, the first row is white and every second row is
				// light grey.
				var color = ct++ % 2 == 0 ? Colors.White : Colors.Grey.Lighten3;
				table.Cell().Background(color).Text(sign.Account.PropertyCity);
				table.Cell().PaddingLeft(5f).Background(color).Text(sign.Account.PropertyName);
				table.Cell().PaddingLeft(5f).Background(color).Text(sign.Description);
			}
		});
	}
}
