/*
 * Reads and writes the S-101 display settings held by a native object, reached through the pointer
 * given at construction. Nothing is cached, so every getter asks the native side afresh and every
 * setter writes straight through. Text settings take two native calls: the first sizes a buffer
 * and the second fills it. A -1 from either call becomes an empty string. Yes/no settings cross as
 * integers, 1 for true and 0 for false.
 */
using Enchart2dSharp.Defines;
using System.Text;

namespace Enchart2dSharp.Layers
{
    public class EnS101ContextParameters
    {
        /// <summary>
        /// The native object every call reads and writes; nothing in this class creates or releases
        /// it.
        /// </summary>
        private nint _ptr;
        public EnS101ContextParameters(nint ptr)
        {
            _ptr = ptr;
        }

        /// <summary>
        /// Returned just as the native side gives it; no setting is combined into the hash here.
        /// </summary>
        public UInt64 GetHash()
        {
            return Enchart2dApi.s101_context_parameters_hash(_ptr);
        }

        public string GetColorPalette()
        {
            // nlen starts at 0, and the first call gets a null buffer; whatever length that call
            // leaves in nlen becomes the builder's capacity for the second call.
            int nlen = 0;
            // A -1 from either call gives an empty string, so to the caller a failed read looks
            // the same as an empty palette.
            if (Enchart2dApi.s101_context_parameters_color_palette(_ptr, null, ref nlen) == -1)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder(nlen);
            // The same call again, now with the sized builder, whose contents become the result.
            if (Enchart2dApi.s101_context_parameters_color_palette(_ptr, sb, ref nlen) == -1)
            {
                return "";
            }

            return sb.ToString();
        }

        /// <summary>
        /// The string goes to the native call as given, with no null or empty check here.
        /// </summary>
        public void SetColorPalette(string value)
        {
            Enchart2dApi.s101_context_parameters_set_color_palette(_ptr, value);
        }

        /// <summary>
        /// Same two-call pattern as GetColorPalette, applied to the display mode text.
        /// </summary>
        public string GetDisplayMode()
        {
            int nlen = 0;
            if (Enchart2dApi.s101_context_parameters_display_mode(_ptr, null, ref nlen) == -1)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder(nlen);
            if (Enchart2dApi.s101_context_parameters_display_mode(_ptr, sb, ref nlen) == -1)
            {
                return "";
            }

            return sb.ToString();
        }

        public void SetDisplayMode(string value)
        {
            Enchart2dApi.s101_context_parameters_set_display_mode(_ptr, value);
        }
        /// <summary>
        /// Depth and contour values pass through as doubles, with no range check or unit conversion
        /// in this class.
        /// </summary>
        public double GetSafetyDepth() { return Enchart2dApi.s101_context_parameters_safety_depth(_ptr); }

        public void SetSafetyDepth(double value) { Enchart2dApi.s101_context_parameters_set_safety_depth(_ptr, value); }
        public double GetShallowContour() { return Enchart2dApi.s101_context_parameters_shallow_contour(_ptr); }
        public void SetShallowContour(double value) { Enchart2dApi.s101_context_parameters_set_shallow_contour(_ptr, value); }
        public double GetSafetyContour() { return Enchart2dApi.s101_context_parameters_safety_contour(_ptr); }
        public void SetSafetyContour(double value) { Enchart2dApi.s101_context_parameters_set_safety_contour(_ptr, value); }
        /// <summary>
        /// Only an exact 1 reads as true, so a native 0, 2 or -1 all come back false; every boolean
        /// getter below uses the same test.
        /// </summary>
        public bool GetTwoShades() { return Enchart2dApi.s101_context_parameters_two_shades(_ptr) == 1; }
        /// <summary>
        /// true is sent as 1 and false as 0, which are the only values the boolean setters pass to
        /// native code.
        /// </summary>
        public void SetTwoShades(bool value) { Enchart2dApi.s101_context_parameters_set_two_shades(_ptr, value ? 1 : 0); }
        public double GetDeepContour() { return Enchart2dApi.s101_context_parameters_deep_contour(_ptr); }
        public void SetDeepContour(double value) { Enchart2dApi.s101_context_parameters_set_deep_contour(_ptr, value); }
        public bool GetShallowPattern() { return Enchart2dApi.s101_context_parameters_shallow_pattern(_ptr) == 1; }
        public void SetShallowPattern(bool value) { Enchart2dApi.s101_context_parameters_set_shallow_pattern(_ptr, value ? 1 : 0); }
        public bool GetShowIsolatedDangersInShallowWaters() { return Enchart2dApi.s101_context_parameters_show_isolated_dangers_in_shallow_waters(_ptr) == 1; }
        public void SetShowIsolatedDangersInShallowWaters(bool value) { Enchart2dApi.s101_context_parameters_set_show_isolated_dangers_in_shallow_waters(_ptr, value ? 1 : 0); }
        public bool GetPlainBoundaries() { return Enchart2dApi.s101_context_parameters_plain_boundaries(_ptr) == 1; }
        public void SetPlainBoundaries(bool value) { Enchart2dApi.s101_context_parameters_set_plain_boundaries(_ptr, value ? 1 : 0); }
        public bool GetSimplifiedPoints() { return Enchart2dApi.s101_context_parameters_simplified_points(_ptr) == 1; }
        public void SetSimplifiedPoints(bool value) { Enchart2dApi.s101_context_parameters_set_simplified_points(_ptr, value ? 1 : 0); }
        public bool GetFullSectors() { return Enchart2dApi.s101_context_parameters_full_sectors(_ptr) == 1; }
        public void SetFullSectors(bool value) { Enchart2dApi.s101_context_parameters_set_full_sectors(_ptr, value ? 1 : 0); }
        public bool GetRadarOverlay() { return Enchart2dApi.s101_context_parameters_radar_overlay(_ptr) == 1; }
        public void SetRadarOverlay(bool value) { Enchart2dApi.s101_context_parameters_set_radar_overlay(_ptr, value ? 1 : 0); }
        public bool GetIgnoreScamin() { return Enchart2dApi.s101_context_parameters_ignore_scamin(_ptr) == 1; }
        public void SetIgnoreScamin(bool value) { Enchart2dApi.s101_context_parameters_set_ignore_scamin(_ptr, value ? 1 : 0); }

        /// <summary>
        /// Same two-call pattern, where a -1 from either call returns an empty string.
        /// </summary>
        public string GetNationalLanguage()
        {
            int nlen = 0;
            if (Enchart2dApi.s101_context_parameters_national_language(_ptr, null, ref nlen) == -1)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder(nlen);
            if (Enchart2dApi.s101_context_parameters_national_language(_ptr, sb, ref nlen) == -1)
            {
                return "";
            }

            return sb.ToString();
        }

        public void SetNationalLanguage(string value)
        {
            Enchart2dApi.s101_context_parameters_set_national_language(_ptr, value);
        }
    }
}
