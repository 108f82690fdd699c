/*
 * Wraps two native objects: an S-101 layer built from the chart's handle and a settings path, and
 * a set of S-57 display parameters reached through a raw pointer. Every method forwards straight
 * to an Enchart2dApi function. A bool goes in as 1 or 0, and any non-zero int coming back is read
 * as true. The parameter class keeps no state besides its pointer. Its bulk viewing-group and
 * text-group setters fan out to the single-flag setters, so each one makes one native call per
 * flag. Dispose runs the base Dispose first, then hands the native delete to the chart's
 * BeginInvoke as a lambda.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Layers;
using System;
using System.Text;
using System.Text.Json;

namespace Enchart2dSharp.Layers
{
    /// <summary>
    /// After the constructor, every member passes Handle to a native call. Handle must therefore
    /// have been set by the constructor, and nothing in this class checks it against zero.
    /// </summary>
    public class EnS101Layer : EnLayer
    {
        /// <summary>
        /// This is only a local echo of the last value given to SetTileMode. It starts false and is
        /// never read back from the native layer.
        /// </summary>
        public bool TileMode { get; private set; }
        public EnS101Layer(EnChart chart, string settingsPath)
            : base(chart)
        {
            // _chart is not assigned in this constructor, so this line relies on base(chart)
            // having stored the chart. The settings path is passed through unchanged, and the
            // returned handle is kept in Handle for later calls.
            Handle = Enchart2dApi.create_s101_layer(_chart.Handle, settingsPath);
        }

        public override void Dispose()
        {
            // The base Dispose runs first and synchronously. The native delete is then handed to
            // the chart's BeginInvoke as a lambda.
            base.Dispose();
            _chart.BeginInvoke(() =>
            {
                // The lambda captures this object and reads _chart.Handle and Handle when it runs,
                // not when Dispose is called. Any change made to those fields in between is what
                // the delete call sees.
                Enchart2dApi.delete_s101_layer(_chart.Handle, Handle);
            });
        }

        /// <summary>
        /// S−101 パラメータの取得
        /// </summary>
        /// <returns></returns>
        public EnS101ContextParameters ContextParameters()
        {
            // Each call wraps the pointer returned for this handle in a new
            // EnS101ContextParameters. Nothing is cached, so two calls give two separate wrapper
            // objects.
            return new EnS101ContextParameters(Enchart2dApi.s101_layer_context_parameters(Handle));
        }
        
        /// <summary>
        /// ポートレーキャッシュの有効性の確認と更新処理
        /// </summary>
        public void Synchronize()
        {
            // Only the handle is passed. No result comes back, so this method cannot report
            // whether anything was refreshed.
            Enchart2dApi.s101_layer_synchronize(Handle);
        }

        /// <summary>
        /// S−57レイアウトの表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetShowEnc()
        {
            // Any non-zero native result maps to true. For example, 1 and 2 both give true, and
            // only 0 gives false.
            return Enchart2dApi.s101_layer_show_enc(Handle) != 0 ? true : false;
        }

        /// <summary>
        /// S−57レイアウトの表示／非表示設定処理
        /// </summary>
        /// <param name="value"></param>
        public void SetShowEnc(bool value)
        {
            // true is sent as 1 and false as 0, which is the encoding every bool setter in this
            // document uses.
            Enchart2dApi.s101_layer_set_show_enc(Handle, value ? 1 : 0);
        }
        public void SetTileMode(bool value)
        {
            // The cached value is updated before the native call, so it has already changed if
            // that call throws.
            TileMode = value;
            Enchart2dApi.s101_layer_set_tile_mode(Handle, value ? 1 : 0);
        }
    }
    #region パラメータ用構造体、クラス
    /// <summary>
    /// S-57設定用パラメータクラス
    /// </summary>
    public class EnS57ContextParameters
    {
        /// <summary>
        /// This is the only state the class holds. It starts at 0 until the constructor replaces
        /// it, and nothing in the class releases it.
        /// </summary>
        private nint _ptr = 0;

        public EnS57ContextParameters(nint ptr)
        {
            // The pointer is stored as given, with no zero check. A zero pointer would reach every
            // later native call unchanged.
            _ptr = ptr;
        }

        /// <summary>
        /// カラーテーブル名の取得
        /// </summary>
        /// <returns></returns>
        public string GetColorTable()
        {
            // Uses a two-call size query. The first call passes a null buffer so the native side
            // can report the needed length through the ref argument. A StringBuilder with that
            // capacity then receives the name; for example, a reported length of 12 gives a
            // builder of capacity 12 that the second call fills.
            int length = 0;
            if (Enchart2dApi.s57_context_parameters_color_table(_ptr, null, ref length) == -1)
                return "";
            // If the first call leaves length at 0, the builder starts with capacity 0 and the
            // second call still runs.
            StringBuilder b = new StringBuilder(length);
            if (Enchart2dApi.s57_context_parameters_color_table(_ptr, b, ref length) == -1)
                return ("");
            return (b.ToString());
        }

        /// <summary>
        /// カラーテーブル名の設定
        /// </summary>
        /// <param name="value"></param>
        public void SetColorTable(string value)
        {
            // The name is passed as is, with no null check, and the native result is discarded.
            // Call GetColorTable afterwards to see what was stored.
            Enchart2dApi.s57_context_parameters_set_color_table(_ptr, value);
        }

        /// <summary>
        /// 表示スケール適用フラグの取得
        /// </summary>
        /// <returns></returns>
        public bool GetScaleMin()
        {
            // Every call asks the native object again, because this class caches none of the
            // flags.
            return Enchart2dApi.s57_context_parameters_scale_min(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 表示スケール適用フラグの設定
        /// </summary>
        /// <param name="value"></param>
        public void SetScaleMin(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_scale_min(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 国家語表示フラグの取得
        /// </summary>
        /// <returns></returns>
        public bool GetNationalLanguage()
        {
            return Enchart2dApi.s57_context_parameters_national_language(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 国家語表示フラグの設定
        /// </summary>
        /// <param name="value"></param>
        public void SetNationalLanguage(bool value)
        {
            // Neither bulk helper writes this flag, so SetViewingGroupAll and SetTextGroupAll
            // leave the national-language setting as it was.
            Enchart2dApi.s57_context_parameters_set_national_language(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 点シンボルスタイルの取得
        /// </summary>
        /// <returns></returns>
        public int GetPointSymbolStyle()
        {
            // The int comes back unchanged, and this class neither names nor range-checks its
            // values.
            return Enchart2dApi.s57_context_parameters_point_symbol_style(_ptr);
        }

        /// <summary>
        /// 点シンボルスタイルの設定
        /// </summary>
        /// <param name="value"></param>
        public void SetPointSymbolStyle(int value)
        {
            // Any int, including a negative one, is forwarded as is.
            Enchart2dApi.s57_context_parameters_set_point_symbol_style(_ptr, value);
        }

        /// <summary>
        /// 線スタイルの取得
        /// </summary>
        /// <returns></returns>
        public int GetLineSymbolStyle()
        {
            return Enchart2dApi.s57_context_parameters_line_symbol_style(_ptr);
        }

        /// <summary>
        /// 線スタイルの設定
        /// </summary>
        /// <param name="value"></param>
        public void SetLineSymbolStyle(int value)
        {
            // This is the same pass-through as the point style, with no mapping or validation of
            // the int.
            Enchart2dApi.s57_context_parameters_set_line_symbol_style(_ptr, value);
        }

        /// <summary>
        /// 安全水深の取得
        /// </summary>
        /// <returns></returns>
        public float GetSafetyDepth()
        {
            // The native float is returned unchanged, with no unit conversion in this class.
            return Enchart2dApi.s57_context_parameters_safety_depth(_ptr);
        }

        /// <summary>
        /// 安全水深の設定
        /// </summary>
        /// <param name="value"></param>
        public void SetSafetyDepth(float value)
        {
            // The safety depth and the shallow, safety and deep contours are each set by their own
            // call. Nothing here enforces an order between them, such as shallow ≤ safety ≤ deep.
            Enchart2dApi.s57_context_parameters_set_safety_depth(_ptr, value);
        }

        /// <summary>
        /// 浅い等深線を表す深浅の境界値の取得
        /// </summary>
        /// <returns></returns>
        public float GetShallowContour()
        {
            return Enchart2dApi.s57_context_parameters_shallow_contour(_ptr);
        }

        /// <summary>
        /// 浅い等深線を表す等深度の境界値設定
        /// </summary>
        /// <param name="value"></param>
        public void SetShallowContour(float value)
        {
            // Setting the shallow contour does not touch the other three depth values. Each one
            // keeps whatever was last written to it.
            Enchart2dApi.s57_context_parameters_set_shallow_contour(_ptr, value);
        }

        /// <summary>
        /// 安全水深を表す等深度の境界値取得
        /// </summary>
        /// <returns></returns>
        public float GetSafetyContour()
        {
            return Enchart2dApi.s57_context_parameters_safety_contour(_ptr);
        }

        /// <summary>
        /// 安全水深を表す等深度の境界値設定
        /// </summary>
        /// <param name="value"></param>
        public void SetSafetyContour(float value)
        {
            Enchart2dApi.s57_context_parameters_set_safety_contour(_ptr, value);
        }

        /// <summary>
        /// 深い海域を表す深度の境界値取得
        /// </summary>
        /// <returns></returns>
        public float GetDeepContour()
        {
            return Enchart2dApi.s57_context_parameters_deep_contour(_ptr);
        }

        /// <summary>
        /// 深い海域を表す深度の境界値設定
        /// </summary>
        /// <param name="value"></param>
        public void SetDeepContour(float value)
        {
            // Nothing is returned or reread, so a caller that needs the stored value must call
            // GetDeepContour.
            Enchart2dApi.s57_context_parameters_set_deep_contour(_ptr, value);
        }

        /// <summary>
        /// ２値表示フラグの取得
        /// </summary>
        /// <returns></returns>
        public bool GetTwoShades()
        {
            // None of the bulk helpers writes this flag.
            return Enchart2dApi.s57_context_parameters_two_shades(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// ２値表示フラグの設定
        /// </summary>
        /// <param name="value"></param>
        public void SetTwoShades(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_two_shades(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 浅瀬の網掛け表示フラグの取得
        /// </summary>
        /// <returns></returns>
        public bool GetShallowPattern()
        {
            // Like two shades, this flag is outside both bulk helpers and must be set on its own.
            return Enchart2dApi.s57_context_parameters_shallow_pattern(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 浅瀬の網掛け表示フラグの設定
        /// </summary>
        /// <param name="value"></param>
        public void SetShallowPattern(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_shallow_pattern(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 光達サークルの表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetFullSectors()
        {
            // Full sectors is also left alone by SetViewingGroupAll and its sub-helpers.
            return Enchart2dApi.s57_context_parameters_full_sectors(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 光達サークルの表示／非表示設定処理
        /// </summary>
        /// <param name="value"></param>
        public void SetFullSectors(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_full_sectors(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// ベース情報表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetDisplayBase()
        {
            // SetViewingGroupAll writes this flag too, but SetViewingGroupStandard and
            // SetViewingGroupOther do not.
            return Enchart2dApi.s57_context_parameters_display_base(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// ベース情報表示／非表示設定処理
        /// </summary>
        /// <param name="value"></param>
        public void SetDisplayBase(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_display_base(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 干出線の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetDryingLine()
        {
            // This is the first of the ten flags that SetViewingGroupStandard writes.
            return Enchart2dApi.s57_context_parameters_drying_line(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 干出線の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetDryingLine(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_drying_line(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// ブイ・ビーコン・構造物の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetBuoysBeaconsStructures()
        {
            return Enchart2dApi.s57_context_parameters_buoys_beacons_structures(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// ブイ・ビーコン・構造物の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetBuoysBeaconsStructures(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_buoys_beacons_structures(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 灯火の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetLights()
        {
            // SetViewingGroupStandard writes this flag as its third call, after drying line and
            // buoys.
            return Enchart2dApi.s57_context_parameters_lights(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 灯火の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetLights(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_lights(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 境界線の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetBoundariesAndLimits()
        {
            return Enchart2dApi.s57_context_parameters_boundaries_and_limits(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 境界線の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetBoundariesAndLimits(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_boundaries_and_limits(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 航行禁止／規制区域の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetProhibitedAndRestrictedAreas()
        {
            return Enchart2dApi.s57_context_parameters_prohibited_and_restricted_areas(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 航行禁止／規制区域の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetProhibitedAndRestrictedAreas(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_prohibited_and_restricted_areas(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// チャートスケールの表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetChartScaleBoundaries()
        {
            return Enchart2dApi.s57_context_parameters_chart_scale_boundaries(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// チャートスケールの表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetChartScaleBoundaries(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_chart_scale_boundaries(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 要注意表示の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetCautionaryNotes()
        {
            // This is one of the standard-group flags, so any SetViewingGroupStandard or
            // SetViewingGroupAll call overwrites it.
            return Enchart2dApi.s57_context_parameters_cautionary_notes(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 要注意表示の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetCautionaryNotes(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_cautionary_notes(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 航路システム・フェリー航路の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetShipsRouteingSystemsAndFerryRoutes()
        {
            return Enchart2dApi.s57_context_parameters_ships_routeing_systems_and_ferry_routes(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 航路システム・フェリー航路の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetShipsRouteingSystemsAndFerryRoutes(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_ships_routeing_systems_and_ferry_routes(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 群島水路の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetArchipelagicSeaLanes()
        {
            return Enchart2dApi.s57_context_parameters_archipelagic_sea_lanes(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 群島水路の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetArchipelagicSeaLanes(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_archipelagic_sea_lanes(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// その他標準表示情報の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetStandardDisplayMiscellaneous()
        {
            // This is the last of the ten standard-group flags.
            return Enchart2dApi.s57_context_parameters_standard_display_miscellaneous(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// その他標準表示情報の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetStandardDisplayMiscellaneous(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_standard_display_miscellaneous(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 測定水深の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetSpotSoundings()
        {
            // This is the first of the eight flags that SetViewingGroupOther writes.
            return Enchart2dApi.s57_context_parameters_spot_soundings(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 測定水深の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetSpotSoundings(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_spot_soundings(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 海底ケーブル・海底パイプラインの表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetSubmarineCablesAndPipelines()
        {
            return Enchart2dApi.s57_context_parameters_submarine_cables_and_pipelines(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 海底ケーブル・海底パイプラインの表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetSubmarineCablesAndPipelines(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_submarine_cables_and_pipelines(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// その他全ての単独危険物の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetAllIsolatedDangers()
        {
            return Enchart2dApi.s57_context_parameters_all_isolated_dangers(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// その他全ての単独危険物の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetAllIsolatedDangers(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_all_isolated_dangers(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 磁気偏差等の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetMagneticVariation()
        {
            return Enchart2dApi.s57_context_parameters_magnetic_variation(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 磁気偏差等の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetMagneticVariation(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_magnetic_variation(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 測深等深線の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetDepthContours()
        {
            return Enchart2dApi.s57_context_parameters_depth_contours(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 測深等深線の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetDepthContours(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_depth_contours(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 海底性状の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetSeabed()
        {
            return Enchart2dApi.s57_context_parameters_seabed(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 海底性状の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetSeabed(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_seabed(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 潮流の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetTidal()
        {
            return Enchart2dApi.s57_context_parameters_tidal(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 潮流の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetTidal(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_tidal(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// その他ベース情報の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetOtherMiscellaneous()
        {
            // This is the last of the eight other-group flags.
            return Enchart2dApi.s57_context_parameters_other_miscellaneous(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// その他ベース情報の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetOtherMiscellaneous(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_other_miscellaneous(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 表示グループの表示／非表示取得処理
        /// </summary>
        /// <param name="group">グループ</param>
        /// <returns></returns>
        public bool GetViewingGroup(int group)
        {
            // The group number goes to the native side unchanged, with no bounds check. The bulk
            // helpers below never call this method or its setter, so numbered groups are managed
            // separately from the named flags.
            return Enchart2dApi.s57_context_parameters_get_viewing_group(_ptr, group) != 0 ? true : false;
        }

        /// <summary>
        /// 表示グループの表示／非表示設定処理
        /// </summary>
        /// <param name="group">グループ</param>
        /// <param name="value">表示／非表示</param>
        public void SetViewingGroup(int group, bool value)
        {
            // The named-flag helpers do not reset a numbered group written here, and this call
            // does not change any named flag through this class.
            Enchart2dApi.s57_context_parameters_set_viewing_group(_ptr, group, value ? 1 : 0);
        }

        /// <summary>
        /// 【ベース】以外の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetViewingGroupAll(bool value)
        {
            // Makes 19 native set calls in order: display base, then the 10 standard flags, then
            // the 8 other flags. For example, SetViewingGroupAll(false) sets all 19 to 0. It
            // leaves national language, two shades, shallow pattern, full sectors and the numbered
            // viewing groups as they were.
            SetDisplayBase(value);
            SetViewingGroupStandard(value);
            SetViewingGroupOther(value);
        }

        /// <summary>
        /// 【標準】の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetViewingGroupStandard(bool value)
        {
            // Ten flags are written in fixed order, one native call each, with no batching. If a
            // later call throws, the earlier flags stay changed.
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
        /// 【その他】の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetViewingGroupOther(bool value)
        {
            // Eight flags are written in fixed order, one native call each, with the same
            // partial-update behaviour as the standard group.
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
        /// 重要なテキストの表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetImportantText()
        {
            // SetTextGroupAll writes this flag, but SetTextGroupOther does not.
            return Enchart2dApi.s57_context_parameters_important_text(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 重要なテキストの表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetImportantText(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_important_text(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 地物名の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetNames()
        {
            return Enchart2dApi.s57_context_parameters_names(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 地物名の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetNames(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_names(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// 灯火説明の表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetLightDescription()
        {
            return Enchart2dApi.s57_context_parameters_light_description(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// 灯火説明の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetLightDescription(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_light_description(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// その他のテキストの表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetAllOther()
        {
            return Enchart2dApi.s57_context_parameters_all_other(_ptr) != 0 ? true : false;
        }

        /// <summary>
        /// その他のテキストの表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetAllOther(bool value)
        {
            Enchart2dApi.s57_context_parameters_set_all_other(_ptr, value ? 1 : 0);
        }

        /// <summary>
        /// テキストグループの表示／非表示取得処理
        /// </summary>
        /// <param name="group">グループ</param>
        /// <returns></returns>
        public bool GetTextGroup(int group)
        {
            // The group number is forwarded unchanged. The text bulk helpers do not call this
            // method or its setter.
            return Enchart2dApi.s57_context_parameters_get_text_group(_ptr, group) != 0 ? true : false;
        }

        /// <summary>
        /// テキストグループの表示／非表示設定処理
        /// </summary>
        /// <param name="group">グループ</param>
        /// <param name="value">表示／非表示</param>
        public void SetTextGroup(int group, bool value)
        {
            Enchart2dApi.s57_context_parameters_set_text_group(_ptr, group, value ? 1 : 0);
        }

        /// <summary>
        /// 【重要なテキスト】以外のテキストの表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetTextGroupAll(bool value)
        {
            // Makes 4 native calls: important text first, then names, light description and
            // all-other through SetTextGroupOther. Numbered text groups are untouched.
            SetImportantText(value);
            SetTextGroupOther(value);
        }

        /// <summary>
        /// 【その他のテキスト】の表示／非表示設定処理
        /// </summary>
        /// <param name="value">表示／非表示</param>
        public void SetTextGroupOther(bool value)
        {
            // Three flags, one native call each, in this order.
            SetNames(value);
            SetLightDescription(value);
            SetAllOther(value);
        }

        /// <summary>
        /// 色取得の実行
        /// </summary>
        /// <param name="tableName">カラーテーブルの名称</param>
        /// <param name="token">S-57型名称</param>
        /// <param name="r">赤輝度（0～255）</param>
        /// <param name="g">緑輝度（0～255）</param>
        /// <param name="b">青輝度（0～255）</param>
        /// <param name="a">透明度（0～255）</param>
        /// <return>取得に成功したかどうか</return>
        public bool GetColor(string tableName, string token, ref int r, ref int g, ref int b, ref int a)
        {
            // Unlike the flag getters, success here means a native result of exactly 0. For
            // example, 0 gives true, while 1 or -1 give false. The four ints are passed by ref
            // straight through, so on false they hold whatever the native call left, which may be
            // the caller's original values.
            return Enchart2dApi.s57_context_parameters_get_color(_ptr, tableName, token, ref r, ref g, ref b, ref a) == 0 ? true : false;
        }

        /// <summary>
        /// 色設定処理
        /// </summary>
        /// <param name="tableName">カラーテーブルの名称</param>
        /// <param name="token">S-57型名称</param>
        /// <param name="r">赤輝度（0～255）</param>
        /// <param name="g">緑輝度（0～255）</param>
        /// <param name="b">青輝度（0～255）</param>
        /// <param name="a">透明度（0～255）</param>
        public void SetColor(string tableName, string token, int r, int g, int b, int a)
        {
            // The native result is discarded, so this method cannot report failure. GetColor with
            // the same table and token reads back what was stored.
            Enchart2dApi.s57_context_parameters_set_color(_ptr, tableName, token, r, g, b, a);
        }

        /// <summary>
        ///  色削除処理
        /// </summary>
        /// <param name="tableName">カラーテーブルの名称</param>
        /// <param name="token">S-57型名称</param>
        /// <returns>削除に成功したかどうか</returns>
        public bool RemoveColor(string tableName, string token)
        {
            // Returns true only when the native result is 0, the same rule GetColor uses.
            return Enchart2dApi.s57_context_parameters_remove_color(_ptr, tableName, token) == 0 ? true : false;
        }
    }
    #endregion
}
