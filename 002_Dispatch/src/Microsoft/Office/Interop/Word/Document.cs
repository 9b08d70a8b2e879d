/*
 * Declares Word's Document COM interface by GUID alone, so embedded interop types match it through
 * type equivalence.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Microsoft.Office.Interop.Word
{
  [Guid("0002096B-0000-0000-C000-000000000046")]
  [TypeIdentifier]
  [ComImport]
  public interface Document
  {
  }
}
