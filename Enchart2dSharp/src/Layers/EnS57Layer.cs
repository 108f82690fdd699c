/*
 * Exposes a native S-57 layer and two pointer-based helpers reached from it: a database wrapper
 * and the S-57 display parameters. The layer constructor creates the native layer from the chart's
 * handle and a settings path. Database() and ContextParameters() each wrap a new pointer from that
 * layer on every call. The database wrapper fetches coverages as JSON text sized by a first
 * null-buffer call and decodes them into S57DatasetCoverage records. It moves portrayal data in
 * and out as byte arrays. Dispose runs the base Dispose, then hands the native delete to the
 * chart's BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace Enchart2dSharp.Layers
{
    /// <summary>
    /// Holds the JSON shape of one coverage entry. Each property maps to the camelCase key named in
    /// its attribute. A key missing from the JSON leaves the default: an empty identifier and zero
    /// numbers.
    /// </summary>
    public class S57DatasetCoverage
    {
        [System.Text.Json.Serialization.JsonPropertyName("identifier")]
        public string Identifier { get; set; } = "";
        [System.Text.Json.Serialization.JsonPropertyName("editionNumber")]
        public uint EditionNumber { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("updateNumber")]
        public uint UpdateNumber { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("scale")]
        public float Scale { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("minX")]
        public float MinX { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("maxX")]
        public float MaxX { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("minY")]
        public float MinY { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("maxY")]
        public float MaxY { get; set; }
    }

    public class EnS57Database
    {
        private nint _ptr;
        public EnS57Database(nint ptr)
        {
            _ptr = ptr;
        }
        /// <summary>
        /// 海図カバレージのリストを取得する
        /// </summary>
        /// <returns></returns>
        public List<S57DatasetCoverage> GetCoverages()
        {
            // Uses the same two-call size query as the colour table: a null buffer first to learn
            // the length, then a buffer of that size. A -1 from either call, or a JSON literal
            // null, gives an empty list. Malformed JSON makes JsonSerializer throw.
            int length = 0;
            if (Enchart2dApi.s57_database_get_coverages(_ptr, null, ref length) == -1)
                return new List<S57DatasetCoverage>();

            var sb = new StringBuilder(length);
            if (Enchart2dApi.s57_database_get_coverages(_ptr, sb, ref length) == -1)
                return new List<S57DatasetCoverage>();

            return JsonSerializer.Deserialize<List<S57DatasetCoverage>>(sb.ToString()) ?? new List<S57DatasetCoverage> { };
        }

        /// <summary>
        /// S-63を用いて海図を更新する
        /// </summary>
        /// <param name="hwId"></param>
        /// <param name="permitPath"></param>
        /// <param name="exchangeSetRootDirectory"></param>
        /// <returns></returns>
        public bool Update(string hwId, string permitPath, string exchangeSetRootDirectory)
        {
            return Enchart2dApi.s57_database_update_s63(_ptr, hwId, permitPath, exchangeSetRootDirectory) == 0;
        }

        /// <summary>
        /// S-52ポートレーをインポートする
        /// </summary>
        /// <param name="portrayal">ポートレー情報（EnS52Portrayalをバイナリにして設定すること）</param>
        /// <returns></returns>
        public bool ImportPortrayal(byte[] portrayal)
        {
            // portrayal must not be null, because its Length is read to pass the byte count. The
            // method returns true only on a native result of 0.
            return Enchart2dApi.s57_database_import_portrayal(_ptr, portrayal, portrayal.Length) == 0;
        }

        /// <summary>
        /// S-52ポートレーをエクスポートする
        /// </summary>
        /// <param name="identifier">識別子</param>
        /// <returns></returns>
        public byte[] ExportPortrayal(string identifier)
        {
            // Returns null when either call reports -1. The array keeps the size from the first
            // call even if the second call writes back another length; for example, a reported
            // 2048 gives a 2048-byte array.
            int length = 0;
            if (Enchart2dApi.s57_database_export_portrayal(_ptr, identifier, null, ref length) == -1)
                return null;

            var portrayal = new byte[length];
            if (Enchart2dApi.s57_database_export_portrayal(_ptr, identifier, portrayal, ref length) == -1)
                return null;
            return portrayal;
        }
    }
    public class EnS57Layer : EnLayer
    {
        public bool TileMode { get; private set; }
        public EnS57Layer(EnChart chart, string settingsPath)
            : base(chart)
        {
            // _chart is assigned here as well, before it is used to create the native layer.
            _chart = chart;
            Handle = Enchart2dApi.create_s57_layer(_chart.Handle, settingsPath);
        }

        public override void Dispose()
        {
            base.Dispose();
            _chart.BeginInvoke(() =>
            {
                Enchart2dApi.delete_s57_layer(_chart.Handle, Handle);
            });
        }

        /// <summary>
        /// S-57データベースの操作
        /// </summary>
        /// <returns></returns>
        public EnS57Database Database()
        {
            return new EnS57Database(Enchart2dApi.s57_layer_database(Handle));
        }

        /// <summary>
        /// S-57パラメータの取得
        /// </summary>
        /// <returns></returns>
        public EnS57ContextParameters ContextParameters()
        {
            return new EnS57ContextParameters(Enchart2dApi.s57_layer_context_parameters(Handle));
        }

        /// <summary>
        /// ポートレーキャッシュの有効性の確認と更新処理
        /// </summary>
        public void Synchronize()
        {
            Enchart2dApi.s57_layer_synchronize(Handle);
        }

        /// <summary>
        /// S−57レイアウトの表示／非表示取得処理
        /// </summary>
        /// <returns></returns>
        public bool GetShowEnc()
        {
            return Enchart2dApi.s57_layer_show_enc(Handle) != 0 ? true : false;
        }

        /// <summary>
        /// S−57レイアウトの表示／非表示設定処理
        /// </summary>
        /// <param name="value"></param>
        public void SetShowEnc(bool value)
        {
            Enchart2dApi.s57_layer_set_show_enc(Handle, value ? 1 : 0);
        }
        /// <summary>
        /// レイヤのタイルモードの設定
        /// </summary>
        /// <param name="value">タイルモード</param>
        public void SetTileMode(bool value)
        {
            // TileMode is updated before the native call and only echoes the last value passed in.
            TileMode = value;
            Enchart2dApi.s57_layer_set_tile_mode(Handle, value ? 1 : 0);
        }
        /// <summary>
        /// The base layer is updated first, then the same contrast is sent to the native S-57
        /// layer.
        /// </summary>
        public override void SetColorFilterContrast(float value)
        {
            base.SetColorFilterContrast(value);
            Enchart2dApi.s57_layer_set_color_filter_contrast(Handle, value);
        }
    }
}
