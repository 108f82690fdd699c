/*
 * Text annotation whose text and font settings live in native code: setters send values straight
 * through Enchart2dApi and getters read them back on each call, caching nothing on the managed
 * side. Strings are read with two calls, first with a null buffer to learn the byte length, then
 * into a pooled buffer of that length, and decoded with the given encoding or Encoding.Default.
 * Enum settings cross as single bytes.
 */
using Enchart2dSharp.Extension;
using Enchart2dSharp.Core;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Objects.Base;
using System;
using System.Text;

namespace Enchart2dSharp.Objects.Annotations
{
    public class EnTextAnnotation : EnAnnotation
    {
        public override EnObjectType Type => EnObjectType.TextAnnotation;

        /// <summary>
        /// The parent is a pivot or a pivot annotation. Strings go to native code as UTF-8 with a
        /// trailing zero byte.
        /// </summary>
        public EnTextAnnotation(EnObject parent, string text) : base(parent, () => Enchart2dApi.text_annotation_create_text_annotation_object(parent.Handle, text.ToNativeUtf8()))
        {
        }

        /// <summary>
        /// Wraps an existing native handle and id instead of creating a new native object.
        /// </summary>
        internal EnTextAnnotation(IEnParentNode parent, IntPtr handle, ulong id) : base(parent, handle, id)
        {
        }

        public void SetText(string text)
        {
            Enchart2dApi.text_annotation_set_text(Handle, text.ToNativeUtf8());
        }

        public string GetText(Encoding? encoding = null)
        {
            int nlen = 0;
            // A null buffer asks only for the length, which comes back in nlen; the second call
            // fills a pooled buffer of that size.
            Enchart2dApi.text_annotation_get_text(Handle, null, ref nlen);

            using (var array = new PooledArray<Byte>(nlen))
            {
                Enchart2dApi.text_annotation_get_text(Handle, array.Array, ref nlen);
                // Only the first nlen bytes are decoded and trailing '\0' characters are trimmed,
                // so bytes "abc\0" give "abc"; with no encoding given, Encoding.Default is used,
                // which is UTF-8 on .NET Core and later.
                return (encoding == null) ? Encoding.Default.GetString(array.Array, 0, nlen).TrimEnd('\0') : encoding.GetString(array.Array, 0, nlen).TrimEnd('\0');
            }
        }

        public void SetFontFamily(string fontfamily)
        {
            Enchart2dApi.text_annotation_set_font_family(Handle, fontfamily.ToNativeUtf8());
        }

        public string GetFontFamily(Encoding? encoding = null)
        {
            int nlen = 0;
            Enchart2dApi.text_annotation_get_font_family(Handle, null, ref nlen);

            using (var array = new PooledArray<Byte>(nlen))
            {
                Enchart2dApi.text_annotation_get_font_family(Handle, array.Array, ref nlen);
                // Same two-call read and decoding as GetText.
                return (encoding == null) ? Encoding.Default.GetString(array.Array, 0, nlen).TrimEnd('\0') : encoding.GetString(array.Array, 0, nlen).TrimEnd('\0');
            }
        }

        public void SetFontSize(float fontSize)
        {
            Enchart2dApi.text_annotation_set_font_size(Handle, fontSize);
        }

        public float GetFontSize()
        {
            return Enchart2dApi.text_annotation_get_font_size(Handle);
        }
        public void SetFontWeight(EnFontWeight fontWeight)
        {
            // The enum crosses to native code as one byte.
            Enchart2dApi.text_annotation_set_font_weight(Handle, (byte)fontWeight);
        }

        public EnFontWeight GetFontWeight()
        {
            // A byte with no matching enum member still casts without error, so callers may see
            // undefined values.
            return (EnFontWeight)Enchart2dApi.text_annotation_get_font_weight(Handle);
        }

        public void SetTextDecoration(EnTextDecoration decoration)
        {
            Enchart2dApi.text_annotation_set_text_decoration(Handle, (byte)decoration);
        }

        public EnTextDecoration GetTextDecoration()
        {
            return (EnTextDecoration)Enchart2dApi.text_annotation_get_text_decoration(Handle);
        }

        public void SetTextAlign(EnTextAlign align)
        {
            Enchart2dApi.text_annotation_set_text_align(Handle, (byte)align);
        }

        public EnTextAlign GetTextAlign()
        {
            return (EnTextAlign)Enchart2dApi.text_annotation_get_text_align(Handle);
        }

        public void SetTextVerticalAlign(EnTextVerticalAlign align)
        {
            Enchart2dApi.text_annotation_set_text_vertical_align(Handle, (byte)align);
        }

        /// <summary>
        /// Reads the vertical alignment.
        /// </summary>
        public EnTextVerticalAlign GetTextVerticalAlign()
        {
            return (EnTextVerticalAlign)Enchart2dApi.text_annotation_get_text_vertical_align(Handle);
        }
    }
}
