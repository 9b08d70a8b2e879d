/*
 * Fills in a pre-printed notice form for a towed vehicle by drawing text over a scanned image of
 * the form. The final flag picks the background image. It also adds a final-only deadline row and
 * shifts the lienholder column to the right. The notice date sets the printed date and, on the
 * final form, a deadline 14 days later. GenerateReport renders and opens the PDF and returns any
 * exception message instead of throwing it.
 */
using QuestPDF.Drawing;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.VehicleProcessing
{
    public class JunkNotice : IDocument
    {
        private readonly bool _final;
        private readonly Models.TowDetailModel _owner;
        private readonly DateTime _noticeDate;

        public JunkNotice(Models.TowDetailModel owner, DateTime noticeDate, bool final = false)
        {
            _owner = owner;
            _final = final;
            _noticeDate = noticeDate;
        }

        public void Compose(IDocumentContainer container)
        {
            container.Page(page =>
            {
                page.Content().Element(ComposeContent);
            });
        }

        public (bool success, string? error) GenerateReport()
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
        /// Raises the number of layout iterations QuestPDF allows before it throws.
        /// </summary>
        public DocumentMetadata GetMetadata() => new() 
        {
            DocumentLayoutExceptionThreshold = 5000
        };

        private void ComposeContent(IContainer container)
        {
            container.Layers(layer =>
            {
                // Background layer. The text in the primary layer only lines up with the form if
                // the padding offsets below match this image.
                layer.Layer().Image(_final ? "Images/FinalNotice.jpg" : "Images/FirstNotice.jpg");
          
                layer.PrimaryLayer()
                     .PaddingTop(38)
                     .PaddingLeft(45)
                     .Table(table =>
                     {
                         table.ColumnsDefinition(cols =>
                         {
                             cols.ConstantColumn(160); //name
                             cols.ConstantColumn(160); //name
                             cols.ConstantColumn(200);
                         });
                        
                         table.Cell().Row(1).PaddingLeft(70).Text(_owner.IccInvoiceNumber).FontSize(14);
                         table.Cell().Row(1).Column(3).AlignRight().Text(_noticeDate.ToString("MMMM d, yyyy"));

                         // Padding values place each field over its printed box. Negative top
                         // padding pulls each address line up against the line above it.
                         table.Cell().Row(2).Column(1).ColumnSpan(2).PaddingTop(57).Text(_owner.OwnerFirstName + " " + _owner.OwnerLastName);
                         // On the final form the lienholder box sits 18 points further right.
                         table.Cell().Row(2).Column(3).PaddingTop(57).PaddingLeft(_final ? 18 : 0).Text(_owner.LienFirstName + " " + _owner.LienLastName);

                         table.Cell().Row(3).Column(1).ColumnSpan(2).PaddingTop(-5).Text(_owner.OwnerAddress1);
                         table.Cell().Row(3).Column(3).PaddingTop(-5).PaddingLeft(_final ? 18 : 0).Text(_owner.LienAddress1);

                         table.Cell().Row(4).Column(1).ColumnSpan(2).PaddingTop(-5).Text($"{_owner.OwnerCity}, {_owner.OwnerState} {_owner.OwnerZip}");
                         // Skipped when no lien city is set, so a form without a lienholder shows
                         // no stray comma. The owner line has no such check.
                         if(!string.IsNullOrWhiteSpace(_owner.LienCity))
                             table.Cell().Row(4).Column(3).PaddingTop(-5).PaddingLeft(_final ? 18 : 0).Text($"{_owner.LienCity}, {_owner.LienState} {_owner.LienZip}");

                         table.Cell().Row(5).Column(1).PaddingTop(50).PaddingLeft(30).Text(_owner.VehicleYear);
                         table.Cell().Row(5).Column(2).PaddingTop(50).PaddingLeft(30).Text(_owner.VehicleMake);
                         table.Cell().Row(5).Column(3).PaddingTop(50).PaddingLeft(40).Text(_owner.VehicleModel);

                         table.Cell().Row(6).Column(1).PaddingTop(2).PaddingLeft(30).Text(_owner.VehicleColor);
                         table.Cell().Row(6).Column(2).PaddingTop(2).PaddingLeft(35).Text(_owner.License);
                         table.Cell().Row(6).Column(3).PaddingTop(2).PaddingLeft(40).Text(_owner.LicenseState);

                         table.Cell().Row(7).Column(2).PaddingTop(2).Text(_owner.Vin);

                         if (_final)
                         {
                             // Final notice only: the deadline is the notice date plus 14 days in
                             // MM/dd/yy format, with a fixed time beside it.
                             table.Cell().Row(8).Column(1).ColumnSpan(2).PaddingTop(110).PaddingLeft(120).Text((_noticeDate.Date.AddDays(14)).ToString("MM/dd/yy")).FontSize(14);
                             table.Cell().Row(8).Column(3).PaddingTop(110).PaddingLeft(20).Text("7:00 AM").FontSize(14);
                         }
                     });
            });
        }
    }
} 
