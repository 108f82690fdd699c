/*
 * Wraps a native text marker, placed either on a map layer at a longitude and latitude or under a
 * Pivot or PivotAnnotation at a bearing and distance. Its accessors cover position, text, font
 * family, font size and horizontal and vertical alignment, and each one picks the relative_ or
 * plain native function by IsChild. String getters query the byte length first and then read into
 * a pooled buffer of that size.
 */
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;
using Enchart2dSharp.Utils;
using System.Text;
using GeometryImpl = Enchart2dSharp.Objects.Core.Geometry;

namespace Enchart2dSharp.Objects.Geometries
{
    public class TextMarker : GeometryImpl
    {
        #region Constructor
        public TextMarker(MapLayer layer, double clon, double clat, string text)
            : base(layer, () =>
            {
                return Enchart2dApi.text_marker_create_text_marker(
                    layer.Handle,
                    clon,
                    clat,
                    text);
            })
        {
            // Set after the base constructor, so the lazily created Paint sees TextMarker and gets
            // stroke-and-fill paint.
            this.Type = ObjectType.TextMarker;
        }

        /// <summary>
        /// Relative constructors for either pivot type share one native create function, and the
        /// first placement uses bearing and distance.
        /// </summary>
        public TextMarker(Pivot parent, double bearing, double distance, string text)
            : base(parent, () =>
            {
                return Enchart2dApi.relative_text_marker_create_relative_text_marker(
                      parent.Handle,
                      bearing,
                      distance,
                      text);
            })
        {
            this.Type = ObjectType.TextMarker;
        }

        public TextMarker(PivotAnnotation parent, double bearing, double distance, string text)
            : base(parent, () =>
            {
                return Enchart2dApi.relative_text_marker_create_relative_text_marker(
                      parent.Handle,
                      bearing,
                      distance,
                      text);
            })
        {
            this.Type = ObjectType.TextMarker;
        }

        /// <summary>
        /// Used by CreateFromNative for existing native markers; the base constructor has already
        /// read the type and created the paint.
        /// </summary>
        internal TextMarker(IParentNode parent, nint handle, ulong id)
            : base(parent, handle, id)
        {
            this.Type = ObjectType.TextMarker;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// x/y are an offset when the parent is not a map layer, and a coordinate otherwise.
        /// </summary>
        public void SetCoordinate(double x, double y)
        {
            if (this.IsChild)
            {
                Enchart2dApi.relative_text_marker_set_offset(Handle, x, y);
            }
            else Enchart2dApi.text_marker_set_coordinate(Handle, x, y);
        }

        public System.Windows.Point GetCoordinate()
        {
            // Returns an offset for child markers and a map coordinate otherwise, matching
            // SetCoordinate.
            double x = 0, y = 0;
            if (this.IsChild)
            {
                Enchart2dApi.relative_text_marker_get_offset
                    (Handle, ref x, ref y);
            }
            else Enchart2dApi.text_marker_get_coordinate
                    (Handle, ref x, ref y);
            return new System.Windows.Point(x, y);
        }

        public void SetText(string text)
        {
            if (this.IsChild) Enchart2dApi.relative_text_marker_set_text(Handle, text);
            else Enchart2dApi.text_marker_set_text(Handle, text);
        }

        public string GetText(Encoding? encoding = null)
        {
            // The first call with a null buffer only sets textLen; the second, on the same branch,
            // fills a buffer of that length.
            int textLen = 0;
            if (this.IsChild) Enchart2dApi.relative_text_marker_get_text(Handle, null, ref textLen);
            else Enchart2dApi.text_marker_get_text(Handle, null, ref textLen);

            using PooledArray<byte> bytes = new PooledArray<byte>(textLen);
            if (this.IsChild) Enchart2dApi.relative_text_marker_get_text(Handle, bytes.Array, ref textLen);
            else Enchart2dApi.text_marker_get_text(Handle, bytes.Array, ref textLen);

            // Decodes textLen bytes with Encoding.Default unless an encoding is passed, then trims
            // trailing NUL characters, so any NUL padding or terminator in the buffer is dropped.
            return encoding == null ? Encoding.Default.GetString(bytes.Array, 0, textLen).TrimEnd('\0') : encoding.GetString(bytes.Array, 0, textLen).TrimEnd('\0');
        }

        public void SetFontFamily(string fontFamily)
        {
            if (this.IsChild) Enchart2dApi.relative_text_marker_set_font_family(Handle, fontFamily);
            else Enchart2dApi.text_marker_set_font_family(Handle, fontFamily);
        }

        public string GetFontFamily(Encoding? encoding = null)
        {
            // Same length-then-read sequence as GetText, with IsChild choosing the native function
            // on both calls.
            int familyLen = 0;
            if (this.IsChild) Enchart2dApi.relative_text_marker_get_font_family(Handle, null, ref familyLen);
            else Enchart2dApi.text_marker_get_font_family(Handle, null, ref familyLen);

            using PooledArray<byte> bytes = new PooledArray<byte>(familyLen);
            if (this.IsChild) Enchart2dApi.relative_text_marker_get_font_family(Handle, bytes.Array, ref familyLen);
            else Enchart2dApi.text_marker_get_font_family(Handle, bytes.Array, ref familyLen);

            // Same decoding as GetText: familyLen bytes, the default or given encoding, trailing
            // NULs removed.
            return encoding == null ? Encoding.Default.GetString(bytes.Array, 0, familyLen).TrimEnd('\0') : encoding.GetString(bytes.Array, 0, familyLen).TrimEnd('\0');
        }

        public void SetFontSize(float fontSize)
        {
            if (this.IsChild) Enchart2dApi.relative_text_marker_set_font_size(Handle, fontSize);
            else Enchart2dApi.text_marker_set_font_size(Handle, fontSize);
        }

        public float GetFontSize()
        {
            if (IsChild) return Enchart2dApi.relative_text_marker_get_font_size(Handle);
            else return Enchart2dApi.text_marker_get_font_size(Handle);
        }

        public void SetTextAlign(TextAlign align)
        {
            // TextAlign is sent to the native side as a byte.
            if (this.IsChild) Enchart2dApi.relative_text_marker_set_text_align(Handle, (byte)align);
            else Enchart2dApi.text_marker_set_text_align(Handle, (byte)align);
        }

        public TextAlign GetTextAlign()
        {
            byte textAlign;
            if (this.IsChild) textAlign = Enchart2dApi.relative_text_marker_get_text_align(Handle);
            else textAlign = Enchart2dApi.text_marker_get_text_align(Handle);
            // The byte is cast back without validation, so a native value with no TextAlign member
            // comes back as an undefined enum value.
            return (TextAlign)textAlign;
        }

        public void SetTextVerticalAlign(TextVerticalAlign align)
        {
            // Same byte encoding as SetTextAlign, for the vertical alignment.
            if (this.IsChild) Enchart2dApi.relative_text_marker_set_text_vertical_align(Handle, (byte)align);
            else Enchart2dApi.text_marker_set_text_vertical_align(Handle, (byte)align);
        }

        public TextVerticalAlign GetTextVerticalAlign()
        {
            byte vertAlign;
            if (this.IsChild) vertAlign = Enchart2dApi.relative_text_marker_get_text_vertical_align(Handle);
            else vertAlign = Enchart2dApi.text_marker_get_text_vertical_align(Handle);
            // Cast without validation, as in GetTextAlign.
            return (TextVerticalAlign)vertAlign;
        }
        #endregion
    }
}
