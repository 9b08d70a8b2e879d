/*
 * Builds a QuestPDF document that lists accounts in a table with five fixed-width columns and
 * alternately shaded rows. The constructor stores the accounts in a report model. Compose lays out
 * each page with a title header, the table and a footer. GenerateReport renders and opens the PDF,
 * and turns any exception into a failure result instead of throwing.
 */
using Common.DTOs.Account;
using Dispatch.Reports.Components;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.Account.AccountList
{
	public class AccountListReport : IDocument
	{
		/// <summary>
		/// Holds the rows that ComposeContent iterates. The model is filled only in the
		/// constructor.
		/// </summary>
		private readonly AccountListReportModel _model = new AccountListReportModel();

		public AccountListReport(List<AccountNameDto> accounts)
		{
			_model.Accounts = accounts;
		}

		public void Compose(IDocumentContainer container)
		{
			container.Page(page =>
			{
				page.Margin(20);

				// ShowOnce keeps the title header on the first page only, while the table's column
				// header is handled by the Decoration below.
				page.Header().ShowOnce().Component(new PageHeader("Account List"));
				page.Content().Element(ComposeContent);
				page.Footer().Component(new PageFooter());
			});
		}

		/// <summary>
		/// Returns true and null when the PDF was produced and shown. Otherwise it returns false
		/// and the exception message, so callers check the tuple rather than catching.
		/// </summary>
		public (bool, string) GenerateReport()
		{
			try
			{
				this.GeneratePdfAndShow();
				return (true, null);
			}
			catch (Exception ex)
			{
				return (false, ex.Message);
			}
		}

		/// <summary>
		/// Raises the page count at which QuestPDF treats the layout as failed to 5000, leaving
		/// room for long account lists.
		/// </summary>
		public DocumentMetadata GetMetadata() => new DocumentMetadata { DocumentLayoutExceptionThreshold = 5000 };

		/// <summary>
		/// The column widths 50, 170, 160, 100 and 60 add up to 540 points. The column header row
		/// and every data row use the same widths so they line up.
		/// </summary>
		private void ComposeContent(IContainer container)
		{
			var rowStyle = TextStyle.Default
						   .Size(10);

			// A row counter shared by every data row, used only to alternate the background
			// shading.
			var lineCt = 0;

			container
				.PaddingTop(10)
				.Decoration(decoration =>
				{
					// In a Decoration, the Header part is repeated on each page the content spans,
					// so every page shows the column titles.
					decoration
						.Header()
						.BorderBottom(1)
						.Padding(2)
						.Row(row =>
						{
							row.ConstantColumn(50)
								.Text("Contract", rowStyle);
							row.ConstantColumn(170)
								.Text("Account Name", rowStyle);
							row.ConstantColumn(160)
								.Text("Address", rowStyle);
							row.ConstantColumn(100)
								.Text("City", rowStyle);
							row.ConstantColumn(60)
								.Text("Type", rowStyle);

						});
					decoration
						.Content()
						.Stack(stack =>
						{
							foreach (var account in _model.Accounts)
							{
								// lineCt++ tests the value before adding one. Rows 0, 2 and 4 stay
								// transparent, while rows 1 and 3 get a light grey background.
								stack.Item().Background(lineCt++ % 2 == 0 ? Colors.Transparent : Colors.Grey.Lighten3).Row(row =>
								{
									row.ConstantColumn(50)
										.Text(account.ContractNumber, rowStyle);
									row.ConstantColumn(170)
										.Text(account.PropertyName, rowStyle);
									row.ConstantColumn(160)
										.Text(account.PropertyAddress1, rowStyle);
									row.ConstantColumn(100)
										.Text(account.PropertyCity, rowStyle);
									row.ConstantColumn(60)
										.Text(account.CallPatrol, rowStyle);
								});
							}
						});
				});
		}
	}
}
