/*
 * Word window states; the implicit values 0, 1 and 2 are what Word receives, so the order of the
 * members must not change.
 */
using System.Runtime.InteropServices;

#nullable disable
namespace Microsoft.Office.Interop.Word
{
  [Guid("458C4ACC-B973-3A1A-8E72-F3361D5D9F55")]
  [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdWindowState")]
  public enum WdWindowState
  {
    wdWindowStateNormal,
    wdWindowStateMaximize,
    wdWindowStateMinimize,
  }
}
