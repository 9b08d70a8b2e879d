/*
 * Fills in a fixed vehicle form by laying text over a background image of that form and producing
 * a PDF from it. The constructor reads the vehicle record once and works out the two notice dates,
 * so rendering only reads fields. QuestPDF calls Compose and GetMetadata, and Compose hands the
 * single page to ComposeContent. That method places every value at fixed point offsets so it lines
 * up with the boxes on the image. GenerateReport is the entry point callers use, and it turns any
 * exception into a returned message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using Dispatch.Models;
using Dispatch.Extensions;
using System.Windows;

namespace Dispatch.Reports.VehicleProcessing
{
    public class CopReport : IDocument
    {

        //THERE IS NO BARCODE IN THIS DOCUMENT

        readonly DateTime? _finalNotice;
        readonly string _finalNoticeString;
        readonly DateTime? _firstNotice;
        readonly string _firstNoticeString;
        readonly DateTime _printDate;
        readonly TowDetailModel _vehicle;

        /// <summary>
        /// The vehicle's VehicleProcessings list must not be null, because the notice lookups run
        /// on it straight away.
        /// </summary>
        public CopReport(TowDetailModel vehicle, DateTime printDate)
        {
            _vehicle = vehicle;
            _printDate = printDate;

            // LastOrDefault takes the last matching entry in list order, not the one with the
            // latest time. If no entry has this status, the date stays null.
            _firstNotice = _vehicle.VehicleProcessings.LastOrDefault(p => p.Status == 2)?.UpdateDateTime;
            _finalNotice = _vehicle.VehicleProcessings.LastOrDefault(p => p.Status == 3)?.UpdateDateTime;

            // A missing date becomes an empty string, so the notice row can join both strings
            // without checking for null.
            _firstNoticeString = _firstNotice != null ? _firstNotice.Value.ToString("MM/dd/yy") : string.Empty;
            _finalNoticeString = _finalNotice != null ? _finalNotice.Value.ToString("MM/dd/yy") : string.Empty;
        }

        /// <summary>
        /// The report has a single page with only a content area, and every field on it comes from
        /// ComposeContent.
        /// </summary>
        public void Compose(IDocumentContainer container)
        {
            container.Page(page =>
            {
                page.Content().Element(ComposeContent);
            });
        }

        /// <summary>
        /// Generates the COP report with a callback to open the document.
        /// </summary>
        /// <returns>Returns bool and string named tuple.  The bool is true for success.  The string is an error message or empty. </returns>
        public (bool, string) GenerateReport()
        {
            // Any exception from building or showing the PDF is caught here, including a missing
            // date value that throws while rendering. Only the exception's message is passed back
            // to the caller.
            try
            {
                this.GeneratePdfAndShow();
                // On success the message half of the tuple is null, not an empty string.
                return (true, null);
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
        }

        // increase the limit
        public DocumentMetadata GetMetadata() => new() { DocumentLayoutExceptionThreshold = 5000 };

        /// <summary>
        /// Content is built in two layers: the form image at the back and the text on top. Every
        /// PaddingTop in the column is the gap below the row above it. Changing one gap therefore
        /// moves every row beneath it.
        /// </summary>
        void ComposeContent(IContainer container)
        {
            container.Layers(layer =>
            {
                layer.Layer()
                    .Image("Images/cop_2023.png");
                layer.PrimaryLayer()
                    .PaddingTop(195)
                    .PaddingLeft(40)
                    .Column((col) =>
                    {
                        // The VIN, make and model share one row, and each sits in a fixed-width
                        // slot.
                        col.Item()
                            .Row((row) =>
                            {
                                row.ConstantItem(300)
                                    .PaddingLeft(136)
                                    .Text(_vehicle.Vin)
                                    .FontSize(10);

                                // The font shrinks to 8 when the text is longer than 8 characters.
                                // For example, "CHEVROLET" has 9 characters and gets 8pt. A null
                                // make gives 10pt, because a null length compared with 8 is false.
                                row.ConstantItem(100)
                                    .PaddingLeft(24)
                                    .PaddingTop(2)
                                    .Text(_vehicle.VehicleMake.First(14))
                                    .FontSize(_vehicle.VehicleMake?.Length > 8 ? 8 : 10);

                                row.ConstantItem(120)
                                    .PaddingLeft(55)
                                    .PaddingTop(2)
                                    .Text(_vehicle.VehicleModel.First(10))
                                    .FontSize(_vehicle.VehicleModel?.Length > 8 ? 8 : 10);
                                ;
                            });

                        col.Item()
                            .PaddingTop(12)
                            .Row((row) =>
                            {
                                // This empty text only holds 80 points of width, which pushes the
                                // colour to the right.
                                row.ConstantItem(80)
                                    .PaddingLeft(42)
                                    .Text("");

                                row.ConstantItem(100)
                                    .PaddingLeft(50)
                                    .Text(_vehicle.VehicleColor);

                                row.ConstantItem(145)
                                    .PaddingLeft(85)
                                    .Text(_vehicle.License);

                                // A blank or whitespace-only state prints as nothing. The right
                                // padding keeps it off the right edge of the form.
                                row.RelativeItem(1)
                                    .PaddingRight(44)
                                    .AlignRight()
                                    .Text(string.IsNullOrWhiteSpace(_vehicle.LicenseState) ? string.Empty : _vehicle.LicenseState);
                            });


                        // The row that follows changes with the vehicle's location. When
                        // LocationId is 3, the gap above is 12 and the first address is printed.
                        // Any other location gets a gap of 15, the second address and an extra
                        // box.
                        if (_vehicle.LocationId == 3)
                        {
                            col.Item()
                                .PaddingTop(12)
                                .Row((row) =>
                                {
                                    row.ConstantItem(200)
                                        .PaddingLeft(55)
                                        .PaddingTop(4)
                                        .Text(_vehicle.TowedFrom)
                                        .FontSize(8);

                                    row.ConstantItem(150)
                                        .PaddingLeft(40)
                                        .PaddingTop(2)
                                        .Text("100 SAMPLE ST, EXAMPLEVILLE, IL")
                                        .FontSize(9);
                                });
                        }
                        else
                        {
                            col.Item()
                                .PaddingTop(15)
                                .Row((row) =>
                                {
                                    row.ConstantItem(200)
                                        .PaddingLeft(55)
                                        .PaddingTop(4)
                                        .Text(_vehicle.TowedFrom)
                                        .FontSize(8);

                                    row.ConstantItem(150)
                                        .PaddingLeft(40)
                                        .PaddingTop(2)
                                        .Text("200 EXAMPLE AVE, SAMPLETOWN, IL")
                                        .FontSize(9);
                                    // This item prints no text. It draws a 75 by 15 point box with
                                    // a 1 point border beside the address.
                                    row.ConstantItem(200)
                                    .PaddingLeft(98)
                                    .PaddingTop(0)
                                    .Height(15)
                                    .Width(75)
                                    .Border(1);
                                });
                        }



                        col.Item()
                            .Row((row) =>
                            {
                                // TowedDateTime must have a value, because .Value throws when it
                                // is null.
                                row.ConstantItem(200)
                                    .PaddingLeft(110)
                                    .Text(_vehicle.TowedDateTime.Value.ToString("MM/dd/yyyy"));

                                // The two notice dates are joined with two spaces. If the first
                                // notice is missing, the final date starts with those spaces and
                                // lands a little further right.
                                row.ConstantItem(300)
                                    .PaddingLeft(185)
                                    .Text(_firstNoticeString + "  " + _finalNoticeString);
                            });

                        col.Item()
                            .PaddingTop(40)
                            .Row((row) =>
                            {
                                row.ConstantItem(500)
                                    .Text(_vehicle.Purchaser);
                            });

                        col.Item()
                            .PaddingTop(32)
                            .Row((row) =>
                            {
                                // The print date is split into three parts for the form's date
                                // line: day, full month name and two-digit year.
                                row.ConstantItem(150)
                                    .AlignRight()
                                    .Text(_printDate.ToOrdinalDayString());

                                row.ConstantItem(135)
                                    .AlignRight()
                                    .Text(_printDate.ToString("MMMM"));

                                // The year keeps its digits from position 2 to the end. For 2024,
                                // "2024" becomes "24".
                                row.ConstantItem(70)
                                .PaddingLeft(46)
                                .Text(_printDate.Year.ToString().Substring(2, _printDate.Year.ToString().Length - 2));
                            });

                        col.Item()
                            .PaddingTop(15)
                            .Row((row) =>
                            {
                                row.ConstantItem(200)
                                    .PaddingLeft(135)
                                    .AlignRight()
                                    .Text(_vehicle.ScrapValueString);
                            });

                        col.Item()
                            .PaddingTop(0)
                            .Row((row) =>
                            {
                                row.ConstantItem(200)
                                    .PaddingLeft(135)
                                    .AlignRight()
                                    .Text(_vehicle.TowFeeString);
                            });

                        // The storage line is a table with four fixed columns and one row: total
                        // storage, a check mark, days, and daily rate.
                        col.Item()
                            .PaddingTop(10)
                            .Table(table =>
                            {
                                table.ColumnsDefinition(e =>
                                {
                                    e.ConstantColumn(200);
                                    e.ConstantColumn(40);
                                    e.ConstantColumn(50);
                                    e.ConstantColumn(200);
                                });

                                table.Cell().Column(1)
                                    .AlignRight()
                                    .Text(_vehicle.TotalStorageString);

                                // The X here and the X two rows below never appear together. A
                                // stored vehicle fills this group, and a vehicle marked as not
                                // stored gets only the lower X.
                                table.Cell().Column(2)
                                    .PaddingTop(2)
                                    .PaddingLeft(23)
                                    .Text(_vehicle.VehicleNotStored ? string.Empty : "X");

                                table.Cell().Column(3)
                                    .PaddingLeft(0)
                                    .Text(_vehicle.VehicleNotStored ? string.Empty : _vehicle.CalculatedDaysOfStorage.ToString());

                                // StorageRate.Value is read only when the vehicle is stored,
                                // because the conditional evaluates just the branch it picks. A
                                // stored vehicle with no rate would throw here.
                                table.Cell().Column(4)
                                    .PaddingLeft(18)
                                    .Text(_vehicle.VehicleNotStored ? string.Empty : _vehicle.StorageRate.Value.ToString("F0"));
                            });

                        col.Item()
                        .PaddingTop(5)
                            .Row((row) =>
                            {
                                // The negative left padding moves the X 4 points left of the
                                // column edge to line it up with the form's box.
                                row.ConstantItem(40)
                                    .PaddingLeft(-4)
                                    .Text(_vehicle.VehicleNotStored ? "X" : string.Empty);
                            });

                        col.Item()
                            .PaddingTop(40)
                            .Row((row) =>
                            {
                                row.ConstantItem(200)
                                    .PaddingLeft(135)
                                    .AlignRight()
                                    .Text(_vehicle.TotalFee.ToString("F2"));
                            });

                        col.Item()
                            .PaddingTop(0)
                            .Row((row) =>
                            {
                                // The balance is the scrap value minus the total fee, and a
                                // missing scrap value counts as 0. For example, a scrap value of
                                // 150.00 and a fee of 210.50 print as "-60.50". With no scrap
                                // value and a fee of 85, it prints "-85.00".
                                row.ConstantItem(200)
                                    .PaddingLeft(135)
                                    .AlignRight()
                                    .Text((_vehicle.ScrapValue.GetValueOrDefault() - _vehicle.TotalFee).ToString("F2"));
                            });

                        // The rows from here down are the form's signature block. Apart from the
                        // truck plate, every value in it is fixed text.
                        col.Item()
                            .PaddingTop(95)
                            .Row((row) =>
                            {
                                row.ConstantItem(400)
                                    .PaddingLeft(175)
                                    .Text("EXAMPLE TOWING CO");
                            });

                        col.Item()
                            .PaddingTop(15)
                            .Row((row) =>
                            {
                                // Only the truck plate changes from report to report in this
                                // block. It is pushed far to the right to sit in its box.
                                row.ConstantItem(405)
                                    .PaddingLeft(285)
                                    .Text(_vehicle.TruckPlate);
                            });

                        col.Item()
                            .PaddingTop(12)
                            .Row((row) =>
                            {
                                row.ConstantItem(500)
                                    .PaddingLeft(40)
                                    .Text("200 EXAMPLE AVE, SAMPLETOWN, IL 00000-0000");
                            });

                        col.Item()
                            .PaddingTop(12)
                            .Row((row) =>
                            {
                                // "AGENT" is right-aligned, and the right padding of 80 sets where
                                // it ends on the line.
                                row.ConstantItem(500)
                                    .PaddingRight(80)
                                    .AlignRight()
                                    .Text("AGENT");
                            });
                    });
            });
        }
    }
}
