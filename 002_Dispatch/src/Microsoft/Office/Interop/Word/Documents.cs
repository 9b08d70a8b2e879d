/*
 * Word's document collection, declared with just Open, which loads a file and returns the
 * resulting Document. Matching by GUID through type equivalence lets this interface stand in for
 * Word's own.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Microsoft.Office.Interop.Word
{
  [Guid("0002096C-0000-0000-C000-000000000046")]
  [DefaultMember("Item")]
  [TypeIdentifier]
  [ComImport]
  public interface Documents : System.Collections.IEnumerable
  {
    /// <summary>
    /// Every argument is a ref object marshaled as a VARIANT, and only FileName is required. When a
    /// caller leaves out an optional argument, C# passes Missing.Value and Word applies its
    /// default. Arguments are positional in the COM call, so their order must stay as declared.
    /// </summary>
    [DispId(19)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Document Open(
      [In] [MarshalAs(UnmanagedType.Struct)] ref object FileName,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object ConfirmConversions,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object ReadOnly,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object PasswordDocument,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object PasswordTemplate,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Revert,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object WritePasswordDocument,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object WritePasswordTemplate,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Format,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Encoding,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Visible,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object OpenAndRepair,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object DocumentDirection,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object NoEncodingDialog,
      [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object XMLTransform);
  }
}
