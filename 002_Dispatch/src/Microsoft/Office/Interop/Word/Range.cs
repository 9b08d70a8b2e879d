/*
 * Word text range, exposing only Text, which is its default member with DispId 0.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Microsoft.Office.Interop.Word
{
  [Guid("0002095E-0000-0000-C000-000000000046")]
  [DefaultMember("Text")]
  [TypeIdentifier]
  [ComImport]
  public interface Range
  {
    /// <summary>
    /// The string crosses as a BSTR in both directions, and setting it replaces the range's text in
    /// the document.
    /// </summary>
    [DispId(0)]
    string Text
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(0)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
  }
}
