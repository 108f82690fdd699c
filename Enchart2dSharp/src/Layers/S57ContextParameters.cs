/*
 * Forwards every setting of a native S-57 display context to the engine through the pointer given
 * at construction. Strings are read with a two-call buffer exchange, flags cross as ints, and
 * style numbers and depths pass through unchanged. The grouped setters fan out to the single-flag
 * setters in a fixed order, and each of those is its own native call, so the engine sees flags
 * change one at a time rather than as one batch. The pointer must stay valid for as long as any
 * method here is called, because no call checks it.
 */
using System;
using System.Text;

namespace Enchart2dSharp.Layers
{
    /// <summary>
    /// Wraps a native context-parameter object; every getter and setter goes straight to the
    /// engine, so nothing is cached on this side.
    /// </summary>
    public class S57ContextParameters(nint ptr)
    {
        /// <summary>
        /// Every method passes this value as the first native argument, and nothing in the class
        /// reassigns it, so all calls on one instance reach the same native object.
        /// </summary>
        private nint _ptr = ptr;

        /// <summary>
        /// Two-call pattern: the first call with a null buffer asks only for the required length,
        /// the second fills a buffer of that size.
        /// </summary>
        public string GetColorTable() {
            // The native side writes the required length into len by reference. If the first call
            // succeeds without writing it, len stays 0 and the builder is created with capacity 0.
            var len = 0;
            // Passing null as the buffer is what turns this into a length query instead of a copy.
            if (Enchart2dApi.s57_context_parameters_color_table(_ptr, null, ref len) == -1)
            {
                // A failed length query yields an empty string rather than an exception, so
                // callers cannot tell failure from an empty table name.
                return "";
            }
            // The builder's capacity comes from the length the engine reported in the first call.
            var sb = new StringBuilder(len);
            // The same len goes back by reference, so the engine learns the size of the buffer it
            // may fill and can update the count again.
            if (Enchart2dApi.s57_context_parameters_color_table(_ptr, sb, ref len) == -1)
            {
                // A failure on the copy step is reported the same way as a failed length query, so
                // both cases look alike to the caller.
                return "";
            }
            // The marshalled builder holds whatever text the engine wrote into it during the
            // second call.
            return sb.ToString();
        }
        /// <summary>
        /// The engine's return value is discarded, so a rejected name is not visible here. Reading
        /// back through GetColorTable shows what the engine actually kept.
        /// </summary>
        public void SetColorTable(string value) => Enchart2dApi.s57_context_parameters_set_color_table(_ptr, value);
        /// <summary>
        /// Native flags travel as ints; any nonzero value reads as true, and setters always send
        /// exactly 1 or 0.
        /// </summary>
        public bool GetScaleMin() => Enchart2dApi.s57_context_parameters_scale_min(_ptr) != 0;
        public void SetScaleMin(bool value) => Enchart2dApi.s57_context_parameters_set_scale_min(_ptr, value ? 1 : 0);
        /// <summary>
        /// For example, a native value of -1 reads as true here, and writing that back through the
        /// setter stores 1, not -1.
        /// </summary>
        public bool GetNationalLanguage() => Enchart2dApi.s57_context_parameters_national_language(_ptr) != 0;
        public void SetNationalLanguage(bool value) => Enchart2dApi.s57_context_parameters_set_national_language(_ptr, value ? 1 : 0);
        /// <summary>
        /// Style numbers are plain ints in both directions with no range check or mapping on this
        /// side.
        /// </summary>
        public int GetPointSymbolStyle() => Enchart2dApi.s57_context_parameters_point_symbol_style(_ptr);
        public void SetPointSymbolStyle(int value) => Enchart2dApi.s57_context_parameters_set_point_symbol_style(_ptr, value);
        public int GetLineSymbolStyle() => Enchart2dApi.s57_context_parameters_line_symbol_style(_ptr);
        public void SetLineSymbolStyle(int value) => Enchart2dApi.s57_context_parameters_set_line_symbol_style(_ptr, value);
        /// <summary>
        /// Depth and contour values are floats passed through unchanged. This class does not
        /// enforce any ordering among the shallow, safety and deep contours, so keeping them
        /// consistent is up to the caller or the engine.
        /// </summary>
        public float GetSafetyDepth() => Enchart2dApi.s57_context_parameters_safety_depth(_ptr);
        public void SetSafetyDepth(float value) => Enchart2dApi.s57_context_parameters_set_safety_depth(_ptr, value);
        public float GetShallowContour() => Enchart2dApi.s57_context_parameters_shallow_contour(_ptr);
        public void SetShallowContour(float value) => Enchart2dApi.s57_context_parameters_set_shallow_contour(_ptr, value);
        public float GetSafetyContour() => Enchart2dApi.s57_context_parameters_safety_contour(_ptr);
        public void SetSafetyContour(float value) => Enchart2dApi.s57_context_parameters_set_safety_contour(_ptr, value);
        public float GetDeepContour() => Enchart2dApi.s57_context_parameters_deep_contour(_ptr);
        public void SetDeepContour(float value) => Enchart2dApi.s57_context_parameters_set_deep_contour(_ptr, value);
        /// <summary>
        /// Each getter and setter pair from here on is independent. Changing one flag never touches
        /// another unless a grouped setter below is used.
        /// </summary>
        public bool GetTwoShades() => Enchart2dApi.s57_context_parameters_two_shades(_ptr) != 0;
        public void SetTwoShades(bool value) => Enchart2dApi.s57_context_parameters_set_two_shades(_ptr, value ? 1 : 0);
        public bool GetShallowPattern() => Enchart2dApi.s57_context_parameters_shallow_pattern(_ptr) != 0;
        public void SetShallowPattern(bool value) => Enchart2dApi.s57_context_parameters_set_shallow_pattern(_ptr, value ? 1 : 0);
        public bool GetFullSectors() => Enchart2dApi.s57_context_parameters_full_sectors(_ptr) != 0;
        public void SetFullSectors(bool value) => Enchart2dApi.s57_context_parameters_set_full_sectors(_ptr, value ? 1 : 0);

        /// <summary>
        /// Display base belongs to neither the standard nor the other group below. Only
        /// SetViewingGroupAll changes it together with the rest.
        /// </summary>
        public bool GetDisplayBase() => Enchart2dApi.s57_context_parameters_display_base(_ptr) != 0;
        public void SetDisplayBase(bool value) => Enchart2dApi.s57_context_parameters_set_display_base(_ptr, value ? 1 : 0);
        public bool GetDryingLine() => Enchart2dApi.s57_context_parameters_drying_line(_ptr) != 0;
        public void SetDryingLine(bool value) => Enchart2dApi.s57_context_parameters_set_drying_line(_ptr, value ? 1 : 0);
        public bool GetBuoysBeaconsStructures() => Enchart2dApi.s57_context_parameters_buoys_beacons_structures(_ptr) != 0;
        public void SetBuoysBeaconsStructures(bool value) => Enchart2dApi.s57_context_parameters_set_buoys_beacons_structures(_ptr, value ? 1 : 0);
        public bool GetLights() => Enchart2dApi.s57_context_parameters_lights(_ptr) != 0;
        public void SetLights(bool value) => Enchart2dApi.s57_context_parameters_set_lights(_ptr, value ? 1 : 0);
        public bool GetBoundariesAndLimits() => Enchart2dApi.s57_context_parameters_boundaries_and_limits(_ptr) != 0;
        public void SetBoundariesAndLimits(bool value) => Enchart2dApi.s57_context_parameters_set_boundaries_and_limits(_ptr, value ? 1 : 0);
        public bool GetProhibitedAndRestrictedAreas() => Enchart2dApi.s57_context_parameters_prohibited_and_restricted_areas(_ptr) != 0;
        public void SetProhibitedAndRestrictedAreas(bool value) => Enchart2dApi.s57_context_parameters_set_prohibited_and_restricted_areas(_ptr, value ? 1 : 0);
        public bool GetChartScaleBoundaries() => Enchart2dApi.s57_context_parameters_chart_scale_boundaries(_ptr) != 0;
        public void SetChartScaleBoundaries(bool value) => Enchart2dApi.s57_context_parameters_set_chart_scale_boundaries(_ptr, value ? 1 : 0);
        public bool GetCautionaryNotes() => Enchart2dApi.s57_context_parameters_cautionary_notes(_ptr) != 0;
        public void SetCautionaryNotes(bool value) => Enchart2dApi.s57_context_parameters_set_cautionary_notes(_ptr, value ? 1 : 0);
        public bool GetShipsRouteingSystemsAndFerryRoutes() => Enchart2dApi.s57_context_parameters_ships_routeing_systems_and_ferry_routes(_ptr) != 0;
        public void SetShipsRouteingSystemsAndFerryRoutes(bool value) => Enchart2dApi.s57_context_parameters_set_ships_routeing_systems_and_ferry_routes(_ptr, value ? 1 : 0);
        public bool GetArchipelagicSeaLanes() => Enchart2dApi.s57_context_parameters_archipelagic_sea_lanes(_ptr) != 0;
        public void SetArchipelagicSeaLanes(bool value) => Enchart2dApi.s57_context_parameters_set_archipelagic_sea_lanes(_ptr, value ? 1 : 0);
        public bool GetStandardDisplayMiscellaneous() => Enchart2dApi.s57_context_parameters_standard_display_miscellaneous(_ptr) != 0;
        public void SetStandardDisplayMiscellaneous(bool value) => Enchart2dApi.s57_context_parameters_set_standard_display_miscellaneous(_ptr, value ? 1 : 0);
        public bool GetSpotSoundings() => Enchart2dApi.s57_context_parameters_spot_soundings(_ptr) != 0;
        public void SetSpotSoundings(bool value) => Enchart2dApi.s57_context_parameters_set_spot_soundings(_ptr, value ? 1 : 0);
        public bool GetSubmarineCablesAndPipelines() => Enchart2dApi.s57_context_parameters_submarine_cables_and_pipelines(_ptr) != 0;
        public void SetSubmarineCablesAndPipelines(bool value) => Enchart2dApi.s57_context_parameters_set_submarine_cables_and_pipelines(_ptr, value ? 1 : 0);
        public bool GetAllIsolatedDangers() => Enchart2dApi.s57_context_parameters_all_isolated_dangers(_ptr) != 0;
        public void SetAllIsolatedDangers(bool value) => Enchart2dApi.s57_context_parameters_set_all_isolated_dangers(_ptr, value ? 1 : 0);
        public bool GetMagneticVariation() => Enchart2dApi.s57_context_parameters_magnetic_variation(_ptr) != 0;
        public void SetMagneticVariation(bool value) => Enchart2dApi.s57_context_parameters_set_magnetic_variation(_ptr, value ? 1 : 0);
        public bool GetDepthContours() => Enchart2dApi.s57_context_parameters_depth_contours(_ptr) != 0;
        public void SetDepthContours(bool value) => Enchart2dApi.s57_context_parameters_set_depth_contours(_ptr, value ? 1 : 0);
        public bool GetSeabed() => Enchart2dApi.s57_context_parameters_seabed(_ptr) != 0;
        public void SetSeabed(bool value) => Enchart2dApi.s57_context_parameters_set_seabed(_ptr, value ? 1 : 0);
        public bool GetTidal() => Enchart2dApi.s57_context_parameters_tidal(_ptr) != 0;
        public void SetTidal(bool value) => Enchart2dApi.s57_context_parameters_set_tidal(_ptr, value ? 1 : 0);
        public bool GetOtherMiscellaneous() => Enchart2dApi.s57_context_parameters_other_miscellaneous(_ptr) != 0;
        public void SetOtherMiscellaneous(bool value) => Enchart2dApi.s57_context_parameters_set_other_miscellaneous(_ptr, value ? 1 : 0);
        /// <summary>
        /// The group number is passed through unchecked; its range is up to the engine.
        /// </summary>
        public bool GetViewingGroup(int group) => Enchart2dApi.s57_context_parameters_get_viewing_group(_ptr, group) != 0;
        /// <summary>
        /// The numbered form and the named setters both go straight to the engine. This class does
        /// no mapping between group numbers and the named categories.
        /// </summary>
        public void SetViewingGroup(int group, bool value) => Enchart2dApi.s57_context_parameters_set_viewing_group(_ptr, group, value ? 1 : 0);
        /// <summary>
        /// Display base plus the standard and other groups, so turning all off hides every viewing
        /// group these setters cover.
        /// </summary>
        public void SetViewingGroupAll(bool value) {
            // The order is display base, then the 10 standard flags, then the 8 other flags, which
            // makes 19 separate native calls in all. If a call throws partway through, the earlier
            // flags are already changed.
            SetDisplayBase(value);
            SetViewingGroupStandard(value);
            SetViewingGroupOther(value);
        }
        /// <summary>
        /// Covers the standard-display categories only; display base and the other group are left
        /// untouched.
        /// </summary>
        public void SetViewingGroupStandard(bool value)
        {
            // All 10 calls receive the same value, so after this method the standard categories
            // agree with each other whatever state they were in before.
            SetDryingLine(value);
            SetBuoysBeaconsStructures(value);
            SetLights(value);
            SetBoundariesAndLimits(value);
            SetProhibitedAndRestrictedAreas(value);
            SetChartScaleBoundaries(value);
            SetCautionaryNotes(value);
            SetShipsRouteingSystemsAndFerryRoutes(value);
            SetArchipelagicSeaLanes(value);
            SetStandardDisplayMiscellaneous(value);
        }
        /// <summary>
        /// Covers the other-display categories; the standard group and display base keep their
        /// current state.
        /// </summary>
        public void SetViewingGroupOther(bool value)
        {
            // These are 8 calls, and none of them overlaps with the standard set. Calling
            // SetViewingGroupOther(false) then SetViewingGroupStandard(true) leaves the two groups
            // in opposite states.
            SetSpotSoundings(value);
            SetSubmarineCablesAndPipelines(value);
            SetAllIsolatedDangers(value);
            SetMagneticVariation(value);
            SetDepthContours(value);
            SetSeabed(value);
            SetTidal(value);
            SetOtherMiscellaneous(value);
        }

        /// <summary>
        /// Text flags follow the same int convention as the viewing flags: any nonzero value reads
        /// as true, and the setters send 1 or 0.
        /// </summary>
        public bool GetImportantText() => Enchart2dApi.s57_context_parameters_important_text(_ptr) != 0;
        public void SetImportantText(bool value) => Enchart2dApi.s57_context_parameters_set_important_text(_ptr, value ? 1 : 0);
        public bool GetNames() => Enchart2dApi.s57_context_parameters_names(_ptr) != 0;
        public void SetNames(bool value) => Enchart2dApi.s57_context_parameters_set_names(_ptr, value ? 1 : 0);
        public bool GetLightDescription() => Enchart2dApi.s57_context_parameters_light_description(_ptr) != 0;
        public void SetLightDescription(bool value) => Enchart2dApi.s57_context_parameters_set_light_description(_ptr, value ? 1 : 0);
        public bool GetAllOther() => Enchart2dApi.s57_context_parameters_all_other(_ptr) != 0;
        public void SetAllOther(bool value) => Enchart2dApi.s57_context_parameters_set_all_other(_ptr, value ? 1 : 0);
        /// <summary>
        /// Like the viewing groups, the text group number reaches the engine unchecked.
        /// </summary>
        public bool GetTextGroup(int group) => Enchart2dApi.s57_context_parameters_get_text_group(_ptr, group) != 0;
        public void SetTextGroup(int group, bool value) => Enchart2dApi.s57_context_parameters_set_text_group(_ptr, group, value ? 1 : 0);
        /// <summary>
        /// Important text plus the other text groups together.
        /// </summary>
        public void SetTextGroupAll(bool value) {
            // That is 4 native calls: important text first, then the 3 flags set by
            // SetTextGroupOther.
            SetImportantText(value);
            SetTextGroupOther(value);
        }
        /// <summary>
        /// Important text is left unchanged here. Only SetTextGroupAll sets it together with names,
        /// light descriptions and all other text.
        /// </summary>
        public void SetTextGroupOther(bool value)
        {
            SetNames(value);
            SetLightDescription(value);
            SetAllOther(value);
        }
        /// <summary>
        /// Returns true only when the engine returns 0; the ref channels are left as passed in if
        /// the lookup fails.
        /// </summary>
        public bool GetColor(string tableName, string token, ref int r, ref int g, ref int b, ref int a) => Enchart2dApi.s57_context_parameters_get_color(_ptr, tableName, token, ref r, ref g, ref b, ref a) == 0;
        /// <summary>
        /// Unlike GetColor and RemoveColor, this setter discards the engine's result. The four
        /// channel ints are sent as given, with no clamping on this side.
        /// </summary>
        public void SetColor(string tableName, string token, int r, int g, int b, int a) => Enchart2dApi.s57_context_parameters_set_color(_ptr, tableName, token, r, g, b, a);
        /// <summary>
        /// True means the engine reported success (0) for this table and token pair.
        /// </summary>
        public bool RemoveColor(string tableName, string token) => Enchart2dApi.s57_context_parameters_remove_color(_ptr, tableName, token) == 0;
    }
}
