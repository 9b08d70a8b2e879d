/*
 * Lays out _passCount passes as a QuestPDF document. Compose opens one Letter page per pair of
 * pass indexes, and ComposePass fills each pass's bordered box from the PassDto, showing only the
 * parts its template turns on. Index i gets the number PassNumber + i, so with PassNumber 500 and
 * five passes the pages hold 500-501, 502-503 and 504.
 */
using Common.DTOs.Passes;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.ViewModels.Passes;

/// <summary>
/// The pass template "TwoPassWithImageWithDatePanel" (PassDetailViewModel): visitor passes printed two to a letter
/// page, each with its upper image, the template's lines of text, the pass number and colour, a panel to write the
/// date on, and its lower image. The passes are numbered on from the pass's own number.
/// </summary>
public class TwoPassWithImageWithDatePanel : IDocument
{
    /// <summary>
    /// Two boxes of 360, plus 10 padding below each, take 740 points, within the 752 that a
    /// 792-point Letter page leaves after its 20-point margins.
    /// </summary>
    private const float PassHeight = 360;

    private readonly PassDto _pass;
    private readonly int _passCount;

    public TwoPassWithImageWithDatePanel(PassDto pass, int passCount)
    {
        _pass = pass;
        _passCount = passCount;
    }

    public void Compose(IDocumentContainer container)
    {
        // A count of zero or less makes no page.
        for (var first = 0; first < _passCount; first += 2)
        {
            // Copied so the page lambda captures this page's index, not the loop variable, which
            // later iterations change.
            var pageFirst = first;

            container.Page(page =>
            {
                page.Size(PageSizes.Letter);
                page.Margin(20);
                page.DefaultTextStyle(x => x.FontSize(14));

                page.Content().Column(column =>
                {
                    for (var i = pageFirst; i < Math.Min(pageFirst + 2, _passCount); i++)
                    {
                        var passNumber = _pass.PassNumber + i;
                        column.Item().PaddingBottom(10).Height(PassHeight).Border(1).Padding(10)
                            .Element(c => ComposePass(c, passNumber));
                    }
                });
            });
        }
    }

    private void ComposePass(IContainer container, int passNumber)
    {
        // A pass without a template uses a new PassTemplateDto's flags.
        var template = _pass.Template ?? new PassTemplateDto();

        container.Column(column =>
        {
            if (template.HasUpperImage && !string.IsNullOrWhiteSpace(_pass.UpperImagePath))
            {
                column.Item().Height(90).AlignCenter().Image(_pass.UpperImagePath);
            }

            if (!string.IsNullOrWhiteSpace(_pass.Account?.PropertyName))
            {
                column.Item().AlignCenter().Text(_pass.Account.PropertyName).Bold().FontSize(16);
            }

            // A line the template turns on still takes its place when its text is null, as an
            // empty line.
            if (template.HasLine1) column.Item().AlignCenter().Text(_pass.Line1Text ?? string.Empty);
            if (template.HasLine2) column.Item().AlignCenter().Text(_pass.Line2Text ?? string.Empty);
            if (template.HasLine3) column.Item().AlignCenter().Text(_pass.Line3Text ?? string.Empty);
            if (template.HasLine4) column.Item().AlignCenter().Text(_pass.Line4Text ?? string.Empty);

            column.Item().PaddingTop(8).Row(row =>
            {
                // The two relative items split evenly what the 180-point date box leaves.
                row.RelativeItem().AlignMiddle().Text($"Pass No. {passNumber}").Bold().FontSize(20);
                row.RelativeItem().AlignMiddle().Text(_pass.Color ?? string.Empty).FontSize(16);
                row.ConstantItem(180).Border(1).Padding(6).Height(50).Text("Date:");
            });

            if (template.HasLowerImage && !string.IsNullOrWhiteSpace(_pass.LowerImagePath))
            {
                column.Item().PaddingTop(8).Height(90).AlignCenter().Image(_pass.LowerImagePath);
            }
        });
    }
}
