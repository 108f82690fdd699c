/*
 * Native object record laid out sequentially with 8-byte packing: a pointer handle, then a 64-bit
 * id.
 */
using System;
using System.Runtime.InteropServices;

namespace Enchart2dSharp.Core.Structs
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct enchart2d_object_info_t
    {
        public IntPtr Handle;
        public ulong Id;
    }
}
