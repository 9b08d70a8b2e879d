/*
 * Renders a PDF with one page per tow record, writing each record's fields as text over a
 * background invoice image at fixed table positions. GenerateReport stores the payment flag and
 * calls QuestPDF's GeneratePdf, which calls Compose. Compose walks the list, sets the shared _tow
 * field, and adds a page whose content ComposeContent builds. ComposeContent and WeightLeftPad
 * read _tow and _includePaymentInfo instead of taking parameters. Failures come back as a (false,
 * message) tuple rather than an exception.
 */
using Dispatch.Models;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using System;
using System.Collections.Generic;

namespace Dispatch.Reports.Tow
{
    public class IccInvoice : IDocument
    {
        /// <summary>
        /// Records to print, one page each; a null or empty list makes GenerateReport report
        /// success without writing a file.
        /// </summary>
        private readonly List<TowDetailModel> _tows;
        /// <summary>
        /// Set by GenerateReport before generation; it decides whether the storage and payment rows
        /// get values.
        /// </summary>
        private bool _includePaymentInfo = false;
        /// <summary>
        /// The record for the page being composed; it is only meaningful inside Compose's loop.
        /// </summary>
        private TowDetailModel _tow;

        public IccInvoice(List<TowDetailModel> tows)
        {
            _tows = tows;
        }

        public void Compose(IDocumentContainer container)
        {
            // _tow is assigned before each page is built because ComposeContent reads the record
            // from that field, not from a parameter.
            foreach(var tow in _tows)
            {
                _tow = tow;

                container.Page(page =>
                {
                    page.Content().Element(ComposeContent);
                });
            }
        }

        /// <summary>
        /// Returns (success, error message): (true, null) on success or when there is nothing to
        /// print, and (false, the exception message) when generation throws.
        /// </summary>
        public (bool, string) GenerateReport(string savePath, bool includePaymentInfo = false)
        {
            if (_tows == null || _tows.Count == 0)
                return (true, null);

            // Must be set before GeneratePdf, since page composition reads this field.
            _includePaymentInfo = includePaymentInfo;

            try
            {
                this.GeneratePdf(savePath);

                return (true, null);
            }
            catch(Exception ex)
            {
                return (false, ex.Message);
            }
        }

        public DocumentMetadata GetMetadata() => new DocumentMetadata { DocumentLayoutExceptionThreshold = 5000 };

        void ComposeContent(IContainer container)
        {
            container.DefaultTextStyle(s => s.FontSize(11)).Layers(layers =>
            {
                // The form image sits in a background layer and the table is drawn over it, so the
                // paddings and column widths below are offsets tuned to where the printed form's
                // boxes are.
                layers.Layer().Image("Images/Invoice.png");

                layers.PrimaryLayer().PaddingTop(61).PaddingLeft(32).Table(table =>
                {
                    // Seven fixed columns: 70+70+60+78+82+70+70 gives a grid 500 points wide,
                    // starting 32 points from the left.
                    table.ColumnsDefinition(cols =>
                    {
                        cols.ConstantColumn(70);
                        cols.ConstantColumn(70);
                        cols.ConstantColumn(60);
                        cols.ConstantColumn(78);
                        cols.ConstantColumn(82);
                        cols.ConstantColumn(70);
                        cols.ConstantColumn(70);
                    });

                    table.Cell().Row(1).ColumnSpan(5).PaddingLeft(35).Text("SAMPLE TOWING CO");
                    table.Cell().Row(1).Column(7).Text(_tow.IccInvoiceNumber).FontSize(15).SemiBold();
                    table.Cell().Row(2).ColumnSpan(7).PaddingLeft(35).PaddingTop(5).Text("100 EXAMPLE ST, SPRINGFIELD, IL 62701");
                    table.Cell().Row(3).ColumnSpan(7).PaddingLeft(35).PaddingTop(11).Text("555-555-0100");
                    table.Cell().Row(4).ColumnSpan(7).PaddingLeft(35).PaddingTop(8).Text("228");
                    table.Cell().Row(5).Column(1).PaddingTop(55).Text(_tow.VehicleYear);
                    table.Cell().Row(5).Column(2).ColumnSpan(2).PaddingTop(55).Text(_tow.VehicleMake);

                    // Models of up to 10 characters print at the default 11pt; longer ones print
                    // at 9pt and are cut to 15 characters, so "GRAND CARAVAN SE" (16) prints as
                    // "GRAND CARAVAN S". A null model fails both length tests and reaches Text as
                    // null in the else branch.
                    if (_tow.VehicleModel?.Length <= 10)
                        table.Cell().Row(5).Column(4).PaddingTop(55).Text(_tow.VehicleModel);
                    else
                        table.Cell().Row(5).Column(4).PaddingTop(55).Text(_tow.VehicleModel?.Length >= 15 ? _tow.VehicleModel.Substring(0, 15) : _tow.VehicleModel).FontSize(9);

                    table.Cell().Row(5).Column(5).PaddingTop(55).Text(_tow.VehicleColor);
                    table.Cell().Row(5).Column(6).ColumnSpan(2).PaddingTop(55).Text(_tow.License);
                    table.Cell().Row(6).Column(1).ColumnSpan(3).PaddingTop(10).Text(_tow.Vin);
                    table.Cell().Row(6).Column(5).PaddingTop(10).Text(_tow.LicenseState);
                    table.Cell().Row(6).Column(6).ColumnSpan(2).PaddingTop(10).Text(_tow.ELocator?.ELocatorNumber);
                    table.Cell().Row(7).Column(1).ColumnSpan(5).PaddingTop(12).Text(_tow.Account?.PropertyName);
                    table.Cell().Row(8).Column(1).ColumnSpan(5).PaddingTop(-2).Text(_tow.ELocator?.Address);
                    table.Cell().Row(8).Column(6).ColumnSpan(2).PaddingTop(-2).Text(_tow.TowedDateTime.HasValue ? _tow.TowedDateTime.Value.ToString("MM/dd/yyyy hh:mm tt") : string.Empty);
                    // The "X" goes 7 points in when CallPatrol is exactly "CALL"; any other value,
                    // including null, puts it 51 points in.
                    table.Cell().Row(9).PaddingLeft(_tow.CallPatrol == "CALL" ? 7 : 51).PaddingTop(17).Text("X");
                    table.Cell().Row(9).Column(2).ColumnSpan(5).PaddingLeft(35).PaddingTop(21).Text(_tow.ReasonForTow);
                    table.Cell().Row(10).Column(1).ColumnSpan(3).PaddingTop(10).Text(_tow.Truck?.License);
                    table.Cell().Row(10).Column(4).PaddingTop(10).Text(_tow.Driver?.IccPermitNumber);
                    // The mark's horizontal position comes from the vehicle weight, via
                    // WeightLeftPad.
                    table.Cell().Row(11).Column(1).ColumnSpan(7).PaddingLeft(WeightLeftPad()).PaddingTop(23).Text("X");
                    table.Cell().Row(12).Column(1).ColumnSpan(2).PaddingTop(43).Text(_tow.NotificationDateTime.HasValue ? _tow.NotificationDateTime.Value.ToString("MM/dd/yyyy hh:mm tt") : string.Empty);
                    table.Cell().Row(12).Column(3).ColumnSpan(3).PaddingTop(43).Text(_tow.ReportedBy != null ? _tow.ReportedBy.IccPermitNumber : string.Empty);
                    table.Cell().Row(13).Column(1).ColumnSpan(4).PaddingTop(12).Text(_tow.PoliceDepartment?.DeptName);
                    table.Cell().Row(13).Column(5).ColumnSpan(3).PaddingTop(12).Text(_tow.OperatorId);
                    table.Cell().Row(14).Column(1).ColumnSpan(5).PaddingTop(32).Text(_tow.ReleasedToFullName);
                    table.Cell().Row(14).Column(6).ColumnSpan(2).PaddingTop(32).PaddingLeft(2).Text(_tow.ReleasedDateTime.HasValue ? _tow.ReleasedDateTime.Value.ToString("MM/dd/yyyy") : string.Empty);
                    table.Cell().Row(15).Column(1).ColumnSpan(5).PaddingTop(8).Text(_tow.ReleasedToAddress1);
                    table.Cell().Row(15).Column(6).ColumnSpan(2).PaddingTop(8).PaddingLeft(2).Text(_tow.ReleasedDateTime.HasValue ? _tow.ReleasedDateTime.Value.ToString("hh:mm tt") : string.Empty);
                    table.Cell().Row(16).Column(1).ColumnSpan(3).PaddingTop(10).Text(_tow.ReleasedToCityStateZip);
                    table.Cell().Row(16).Column(4).ColumnSpan(2).PaddingTop(10).Text(_tow.ReleasedToDlnumber);
                    table.Cell().Row(16).Column(6).ColumnSpan(2).PaddingTop(10).Text(_tow.ReleasedByNavigation?.IccPermitNumber);
                    // Amounts use two decimals; the negative right padding lets right-aligned
                    // figures run past the column edge to line up with the form.
                    table.Cell().Row(17).Column(3).ColumnSpan(1).PaddingTop(34).PaddingRight(-10).AlignRight().Text(_tow.TowFee.HasValue ? _tow.TowFee.Value.ToString("f2") : string.Empty);

                    // Storage figures appear only when payment info was requested and Status is
                    // above 0 and not 6. The total multiplies the rate by CalculatedDaysOfStorage,
                    // not by the DaysOfStorage shown beside it: a rate of 35 with 3 calculated
                    // days prints "105.00".
                    if (_includePaymentInfo && _tow.Status > 0 && _tow.Status != 6)
                    {
                        table.Cell().Row(18).Column(1).ColumnSpan(1).PaddingTop(10).PaddingRight(10).AlignRight().Text(_tow.DaysOfStorage.GetValueOrDefault(0).ToString());
                        table.Cell().Row(18).Column(2).ColumnSpan(1).PaddingTop(10).PaddingRight(25).AlignRight().Text(_tow.StorageRate.GetValueOrDefault(0).ToString("f2"));
                        table.Cell().Row(18).Column(3).ColumnSpan(1).PaddingTop(10).PaddingRight(-10).AlignRight().Text((_tow.StorageRate.GetValueOrDefault(0) * _tow.CalculatedDaysOfStorage).ToString("f2"));
                    }
                    else
                    {
                        // An empty cell keeps row 18 in the table so the rows below stay near
                        // their printed positions.
                        table.Cell().Row(18).Column(1).ColumnSpan(1).PaddingTop(5).Text("");
                    }

                    // Weight id 1 prints "2.50" with 10 points of top padding; any other id, or no
                    // weight, prints "0.00" with 6.
                    if (_tow.VehicleWeight?.VehicleWeightId == 1)
                        table.Cell().Row(19).Column(3).ColumnSpan(1).PaddingRight(-10).PaddingTop(10).AlignRight().Text(_tow.VehicleWeight?.VehicleWeightId == 1 ? "2.50" : string.Empty);
                    else
                        table.Cell().Row(19).Column(3).ColumnSpan(1).PaddingRight(-10).PaddingTop(6).AlignRight().Text("0.00");

                    // Same condition as the storage row. The method name and pay number are joined
                    // with a space, so a missing method leaves a leading space.
                    if (_includePaymentInfo && _tow.Status > 0 && _tow.Status != 6)
                    {
                        table.Cell().Row(20).Column(3).ColumnSpan(1).PaddingRight(-10).PaddingTop(9).AlignRight().Text(_tow.PayAmount.GetValueOrDefault(0).ToString("f2"));
                        table.Cell().Row(20).Column(6).ColumnSpan(2).PaddingRight(10).PaddingTop(9).AlignRight().Text(_tow.PayMethod?.PayMethod + " " + _tow.PayNumber);
                    }
                });
            });
        }

        /// <summary>
        /// Maps the weight id to the left padding of the weight "X": 2 gives 205 and 3 gives 334.
        /// Id 1, any other id, or a null weight all give 121.
        /// </summary>
        private int WeightLeftPad()
        {
            return _tow.VehicleWeight?.VehicleWeightId switch
            {
                1 => 121,
                2 => 205,
                3 => 334,
                _ => 121
            };
        }
    }
}
