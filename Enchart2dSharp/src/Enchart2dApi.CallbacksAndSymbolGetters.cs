/*
 * Declares the Cdecl delegate shapes used for callbacks into the native enchart2d library, plus
 * imports that copy a symbol marker's symbol into a caller-supplied byte buffer whose size is
 * passed by reference.
 */
using System.Runtime.InteropServices;

namespace Enchart2dSharp;

using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;

internal partial class Enchart2dApi
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void enchart2d_delegate();

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void enchart2d_render_callback(nint ptr);
}

internal partial class Enchart2dApi
{
    /// <summary>
    /// buf_size is passed by ref, so the native side can both read it and write a value back to the
    /// caller.
    /// </summary>
    [LibraryImport("enchart2d", StringMarshalling = StringMarshalling.Utf8)]
    public static partial void symbol_marker_get_symbol(nint ptr, byte[] buf, ref int buf_size);
}

internal partial class Enchart2dApi
{
    [LibraryImport("enchart2d", StringMarshalling = StringMarshalling.Utf8)]
    public static partial void relative_symbol_marker_get_symbol(nint ptr, byte[] buf, ref int buf_size);
}
