/*
 * Renders a tow listing as an XPS document with QuestPDF, showing each tow's date, invoice number
 * and account under six categories, followed by a count per category. A caller builds it with a
 * title, a subheading and a TowsByDriverReportModel, then calls Generate, which runs QuestPDF's
 * XPS export; QuestPDF in turn calls Compose and GetMetadata. Compose sets up the page frame and
 * hands the body to ComposeContent. ComposeContent reads the model's six tow collections twice:
 * once for the listing tables and once for the totals block. Any exception during generation is
 * returned as a false result with a message instead of being thrown.
 */
using System;
using System.Linq;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using Dispatch.Reports.Components;
using Dispatch.Classes;

namespace Dispatch.Reports.Tow
{
    /// <summary>
    /// Implements QuestPDF's IDocument so the library can drive layout through Compose and
    /// GetMetadata; all content comes from the three values captured in the constructor, which are
    /// read-only afterwards.
    /// </summary>
    public class TowsByDriverReport : IDocument
    {
        /// <summary>
        /// Subheading printed centered at the top of the body, separate from the title that goes
        /// into the page header.
        /// </summary>
        private readonly string _header;

        /// <summary>
        /// Passed to PageHeader, which appears only on the first page.
        /// </summary>
        private readonly string _reportTitle;

        /// <summary>
        /// Source of the six tow lists (Light, Medium, Heavy, Boots, Split, Spot); each list is
        /// enumerated several times: for the emptiness check, for the rows and for the totals.
        /// </summary>
        private readonly TowsByDriverReportModel _tows;

        /// <summary>
        /// Stores the arguments as given with no null checks; a null model only fails during
        /// Generate, inside its try block, so it comes back as a false result.
        /// </summary>
        public TowsByDriverReport(string reportTitle, string header, TowsByDriverReportModel tows)
        {
            _reportTitle = reportTitle;
            _header = header;
            _tows = tows;
        }

        public void Compose(IDocumentContainer container)
        {
            // One page definition; QuestPDF repeats it as content overflows, so the footer appears
            // on every page while ShowOnce keeps the header to the first.
            container.Page(page =>
            {
                page.Margin(20);

                page.Header().ShowOnce().Component(new PageHeader(_reportTitle));

                page.Content().Element(ComposeContent);

                page.Footer().Component(new PageFooter());
            });


        }

        /// <summary>
        /// Returns (true, null) on success or (false, message); an exception with message "A" and
        /// inner message "B" gives "A: B", and one with no inner exception gives "A: " because an
        /// interpolated null becomes empty.
        /// </summary>
        public (bool, string) Generate(string savePath)
        {
            try
            {
                // GenerateXps is QuestPDF's extension that composes this document and writes it to
                // savePath, so layout errors raised in ComposeContent also reach the catch below.
                this.GenerateXps(savePath);

                return (true, null);
            }
            catch (Exception e)
            {
                return (false, $"{e.Message}: {e.InnerException?.Message}");
            }
        }

        public DocumentMetadata GetMetadata()
        {
            // Raises QuestPDF's layout-exception threshold to 5000, the limit the library checks
            // before abandoning a layout with an exception.
            return new DocumentMetadata
            {
                DocumentLayoutExceptionThreshold = 5000
            };
        }

        private void ComposeContent(IContainer container)
        {
            // The body is one column of three blocks: the Light/Medium/Heavy/Boots tables, the
            // Splits/Spots tables, and the totals pinned to the bottom.
            container.PaddingLeft(10).PaddingTop(10)
                .Column(column =>
                {
                    column.Item().AlignCenter().Text(_header).FontSize(12).SemiBold();

                    column.Item().PaddingTop(10)
                    .Row(row =>
                    {
                        // The left half of the first row holds only Light Duty, while the right
                        // half stacks Medium, Heavy and Boots, so the two halves can differ in
                        // height.
                        row.RelativeItem().Table(table =>
                        {
                            table.ColumnsDefinition(cols =>
                            {
                                // 35 points fits the five-character MM-dd date; the account column
                                // takes whatever width the half-row leaves.
                                cols.ConstantColumn(35); //Date
                                cols.ConstantColumn(45); //Num
                                cols.RelativeColumn();   //Acct

                                // The title spans all three columns so the tow rows start on a
                                // fresh table row.
                                table.Cell().ColumnSpan(3).Text("Light Duty").FontSize(12).SemiBold();

                                // When there are tows, each one fills exactly three cells, one
                                // table row; when there are none, a placeholder spanning two
                                // columns is written instead.
                                if (_tows.Light.Count() > 0)
                                {
                                    foreach (var tow in _tows.Light)
                                    {
                                        // Negative bottom padding pulls the rows closer together.
                                        // TowedDateTime is nullable and .Value throws when it is
                                        // empty, so every listed tow needs a date. A tow on 7
                                        // March prints as 03-07.
                                        table.Cell().PaddingBottom(-5).Text(tow.TowedDateTime.Value.ToString("MM-dd")).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.IccInvoiceNumber).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.AccountName).FontSize(11);
                                    }
                                }
                                else
                                {
                                    table.Cell().ColumnSpan(2).Text(" - None -");
                                }
                            });
                        });

                        row.RelativeItem().Table(table =>
                        {
                            table.ColumnsDefinition(cols =>
                            {
                                cols.ConstantColumn(35); //Date
                                cols.ConstantColumn(45); //Num
                                cols.RelativeColumn();   //Acct

                                table.Cell().ColumnSpan(3).Text("Medium Duty").FontSize(12).SemiBold();

                                if (_tows.Medium.Count() > 0)
                                {
                                    foreach (var tow in _tows.Medium)
                                    {
                                        table.Cell().PaddingBottom(-5).Text(tow.TowedDateTime.Value.ToString("MM-dd")).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.IccInvoiceNumber).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.AccountName).FontSize(11);
                                    }
                                }
                                else
                                {
                                    table.Cell().ColumnSpan(2).Text(" - None -");
                                }

                                // PaddingTop(20) separates this section from Medium Duty, which
                                // sits above it in the same table.
                                table.Cell().ColumnSpan(3).PaddingTop(20).Text("Heavy Duty").FontSize(12).SemiBold();

                                if (_tows.Heavy.Count() > 0)
                                {
                                    foreach (var tow in _tows.Heavy)
                                    {
                                        table.Cell().PaddingBottom(-5).Text(tow.TowedDateTime.Value.ToString("MM-dd")).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.IccInvoiceNumber).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.AccountName).FontSize(11);
                                    }
                                }
                                else
                                {
                                    table.Cell().ColumnSpan(2).Text(" - None -");
                                }

                                // Boots is the last of the three sections stacked in the
                                // right-hand table and uses the same row and placeholder pattern.
                                table.Cell().ColumnSpan(3).PaddingTop(20).Text("Boots").FontSize(12).SemiBold();

                                if (_tows.Boots.Count() > 0)
                                {
                                    foreach (var tow in _tows.Boots)
                                    {
                                        table.Cell().PaddingBottom(-5).Text(tow.TowedDateTime.Value.ToString("MM-dd")).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.IccInvoiceNumber).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.AccountName).FontSize(11);
                                    }
                                }
                                else
                                {
                                    table.Cell().ColumnSpan(2).Text(" - None -");
                                }
                            });
                        });
                    });

                    // The second row places Splits and Spots side by side, using the same
                    // three-column layout and a 20-point gap above.
                    column.Item().PaddingTop(20).Row(row =>
                    {
                        row.RelativeItem().Table(table =>
                        {
                            table.ColumnsDefinition(cols =>
                            {
                                cols.ConstantColumn(35); //Date
                                cols.ConstantColumn(45); //Num
                                cols.RelativeColumn();   //Acct

                                table.Cell().ColumnSpan(3).Text("Splits").FontSize(12).SemiBold();

                                if (_tows.Split.Count() > 0)
                                {
                                    foreach (var tow in _tows.Split)
                                    {
                                        table.Cell().PaddingBottom(-5).Text(tow.TowedDateTime.Value.ToString("MM-dd")).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.IccInvoiceNumber).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.AccountName).FontSize(11);
                                    }
                                }
                                else
                                {
                                    table.Cell().ColumnSpan(2).Text(" - None -");
                                }
                            });
                        });

                        row.RelativeItem().Table(table =>
                        {
                            table.ColumnsDefinition(cols =>
                            {
                                cols.ConstantColumn(35); //Date
                                cols.ConstantColumn(45); //Num
                                cols.RelativeColumn();   //Acct

                                table.Cell().ColumnSpan(3).Text("Spots").FontSize(12).SemiBold();

                                if (_tows.Spot.Count() > 0)
                                {
                                    foreach (var tow in _tows.Spot)
                                    {
                                        table.Cell().PaddingBottom(-5).Text(tow.TowedDateTime.Value.ToString("MM-dd")).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.IccInvoiceNumber).FontSize(11);
                                        table.Cell().PaddingBottom(-5).Text(tow.AccountName).FontSize(11);
                                    }
                                }
                                else
                                {
                                    table.Cell().ColumnSpan(2).Text(" - None -");
                                }
                            });
                        });
                    });

                    // Extend makes this item take the column's remaining height, and AlignBottom
                    // pushes the totals to its bottom edge, padded 20 points up.
                    column.Item().Extend().AlignBottom().PaddingBottom(20)
                    .Row(row =>
                        {
                            // An empty half-width cell fills the left side so the totals table
                            // sits in the right half.
                            row.RelativeItem().Text("");

                            row.RelativeItem().Table(table =>
                            {
                                table.ColumnsDefinition(cols =>
                                {
                                    // 70 points for the category label and 40 for the count.
                                    cols.ConstantColumn(70);
                                    cols.ConstantColumn(40);

                                    table.Cell().ColumnSpan(2).Text("Totals").FontSize(12).SemiBold().Underline();

                                    table.Cell().Text("Light Duty");
                                    // Count() enumerates the collection again; for example, four
                                    // light-duty tows print as 4, right-aligned.
                                    table.Cell().AlignRight().Text($"{_tows.Light.Count()}");

                                    table.Cell().Text("Medium Duty");
                                    table.Cell().AlignRight().Text($"{_tows.Medium.Count()}");

                                    table.Cell().Text("Heavy Duty");
                                    table.Cell().AlignRight().Text($"{_tows.Heavy.Count()}");

                                    table.Cell().Text("Boots");
                                    table.Cell().AlignRight().Text($"{_tows.Boots.Count()}");

                                    table.Cell().Text("Splits");
                                    table.Cell().AlignRight().Text($"{_tows.Split.Count()}");

                                    table.Cell().Text("Spots");
                                    // The six totals follow the order of the sections above, and
                                    // each row is built from one label cell and one count cell.
                                    table.Cell().AlignRight().Text($"{_tows.Spot.Count()}");
                                });
                            });
                        });
                });
        }
    }
}
