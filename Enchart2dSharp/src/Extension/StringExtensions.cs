using System.Text;

namespace Enchart2dSharp.Extension
{
    internal static class StringExtensions
    {
        /// <summary>
        /// The native calls take strings as raw UTF-8 bytes with no length, so a trailing zero byte
        /// ends them; the getters decode the same encoding.
        /// </summary>
        public static byte[] ToNativeUtf8(this string value)
        {
            return Encoding.UTF8.GetBytes(value + "\0");
        }
    }
}
