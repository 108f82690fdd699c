using Enchart2dSharp.Defines;
using Enchart2dSharp.Objects.Core;
using Enchart2dSharp.Objects.Geometries;
using Enchart2dSharp.Utils;
using System;
using System.Text;

namespace Enchart2dSharp.Objects.Annotations
{
    /// <summary>
    /// Text label whose content, font and alignment live on the native side; getters read them back
    /// each time.
    /// </summary>
    public class TextAnnotation : Annotation
    {
        public TextAnnotation(Pivot parent, string text) : base(parent, () => Enchart2dApi.text_annotation_create_text_annotation(parent.Handle, text))
        {
            Type = ObjectType.TextAnnotation;
        }

        public TextAnnotation(PivotAnnotation parent, string text) : base(parent, () => Enchart2dApi.text_annotation_create_text_annotation(parent.Handle, text))
        {
            Type = ObjectType.TextAnnotation;
        }

        internal TextAnnotation(IParentNode parent, IntPtr handle, ulong id) : base(parent, handle, id)
        {
            Type = ObjectType.TextAnnotation;
        }

        public void SetText(string text)
        {
            Enchart2dApi.text_annotation_set_text(Handle, text);
        }

        public string GetText(Encoding? encoding = null)
        {
            // First call passes no buffer and only asks for the byte length; the second call fills
            // a buffer of that size.
            int nlen = 0;
            Enchart2dApi.text_annotation_get_text(Handle, null, ref nlen);

            using (var array = new PooledArray<Byte>(nlen))
            {
                Enchart2dApi.text_annotation_get_text(Handle, array.Array, ref nlen);
                // Without an encoding the platform default is used. Trailing null terminators from
                // the native buffer are trimmed, and a zero length gives an empty string.
                return (encoding == null) ? Encoding.Default.GetString(array.Array, 0, nlen).TrimEnd('\0') : encoding.GetString(array.Array, 0, nlen).TrimEnd('\0');
            }
        }

        public void SetFontFamily(string fontfamily)
        {
            Enchart2dApi.text_annotation_set_font_family(Handle, fontfamily);
        }

        /// <summary>
        /// Same two-call length-then-fill pattern as GetText.
        /// </summary>
        public string GetFontFamily(Encoding? encoding = null)
        {
            int nlen = 0;
            Enchart2dApi.text_annotation_get_font_family(Handle, null, ref nlen);

            using (var array = new PooledArray<Byte>(nlen))
            {
                Enchart2dApi.text_annotation_get_font_family(Handle, array.Array, ref nlen);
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
        public void SetFontWeight(FontWeight fontWeight)
        {
            // Enum values cross the boundary as bytes, so members must fit in 0 to 255 and match
            // native codes.
            Enchart2dApi.text_annotation_set_font_weight(Handle, (byte)fontWeight);
        }

        public FontWeight GetFontWeight()
        {
            return (FontWeight)Enchart2dApi.text_annotation_get_font_weight(Handle);
        }

        public void SetTextDecoration(TextDecoration decoration)
        {
            Enchart2dApi.text_annotation_set_text_decoration(Handle, (byte)decoration);
        }

        public TextDecoration GetTextDecoration()
        {
            return (TextDecoration)Enchart2dApi.text_annotation_get_text_decoration(Handle);
        }

        public void SetTextAlign(TextAlign align)
        {
            Enchart2dApi.text_annotation_set_text_align(Handle, (byte)align);
        }

        public TextAlign GetTextAlign()
        {
            return (TextAlign)Enchart2dApi.text_annotation_get_text_align(Handle);
        }

        public void SetTextVerticalAlign(TextVerticalAlign align)
        {
            Enchart2dApi.text_annotation_set_text_vertical_align(Handle, (byte)align);
        }

        /// <summary>
        /// Despite its name, this reads the vertical alignment.
        /// </summary>
        public TextVerticalAlign SetTextVerticalAlign()
        {
            return (TextVerticalAlign)Enchart2dApi.text_annotation_get_text_vertical_align(Handle);
        }
    }
}
