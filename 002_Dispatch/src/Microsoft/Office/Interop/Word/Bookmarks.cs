/*
 * Word's bookmark collection, declared only for enumeration so callers can use foreach over it.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Microsoft.Office.Interop.Word
{
  [Guid("00020967-0000-0000-C000-000000000046")]
  [DefaultMember("Item")]
  [TypeIdentifier]
  [ComImport]
  public interface Bookmarks : System.Collections.IEnumerable
  {
    /// <summary>
    /// DispId -4 is the standard COM enumerator id, and the custom marshaler turns Word's
    /// IEnumVARIANT into a .NET IEnumerator.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DispId(-4)]
    new System.Collections.IEnumerator GetEnumerator();
  }
}
