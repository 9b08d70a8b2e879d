/*
 * Word application interface, matched by GUID through type equivalence, giving access to the
 * application name, the document collection, a late-bound WordBasic object, visibility, window
 * state and Quit. Callers reach Open through Documents and control how Word is shown through
 * Visible and WindowState.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Microsoft.Office.Interop.Word
{
  [Guid("00020970-0000-0000-C000-000000000046")]
  [DefaultMember("Name")]
  [TypeIdentifier]
  [ComImport]
  public interface _Application
  {
    [DispId(0)]
    string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(6)]
    Documents Documents { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Returned as a raw IDispatch, so members on it are called late-bound.
    /// </summary>
    [DispId(1)]
    object WordBasic { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(23)]
    bool Visible
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(23)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(23)]
      [param: In]
      set;
    }

    [DispId(91)]
    WdWindowState WindowState
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(91)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(91)]
      [param: In]
      set;
    }

    /// <summary>
    /// The three optional VARIANT arguments may be omitted, in which case Missing.Value is passed
    /// and Word uses its defaults.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1105)]
    void Quit(
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object SaveChanges,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object OriginalFormat,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object RouteDocument);
  }
}
