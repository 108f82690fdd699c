using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Defines;

namespace Enchart2dSharp.Layers.Graticules
{
    /// <summary>
    /// Every property here has a private setter and only echoes the last value passed through its
    /// Set method or, for Interval and Division, the constructor. None is read back from the
    /// native graticule.
    /// </summary>
    public class EnGeoRefGraticule : EnLayer
    {
        /// <summary>
        /// // 度単位の間隔を取得する
        /// </summary>
        public double Interval { get; private set; }
        /// <summary>
        /// // 分割数を取得する
        /// </summary>
        public int Division { get; private set; }
        /// <summary>
        /// // ラベルサイズを取得する
        /// </summary>
        public float LabelSize { get; private set; }
        /// <summary>
        /// // ラベルオフセットを取得する
        /// </summary>
        public EnXY LabelOffset { get; private set; }
        /// <summary>
        /// // テキスト配置を取得する
        /// </summary>
        public EnTextAlign TextAlign { get; private set; }
        /// <summary>
        /// // テキスト垂直方向配置を取得する
        /// </summary>
        public EnTextVerticalAlign VerticalAlign { get; private set; }
        /// <summary>
        /// // ラベルカラーを取得する
        /// </summary>
        public EnColor LabelColor { get; private set; }
        /// <summary>
        /// // 緯線方向目盛サイズを取得する
        /// </summary>
        public float ParallelTickSize { get; private set; }
        /// <summary>
        /// // 緯線方向目盛カラーを取得する
        /// </summary>
        public EnColor ParallelTickColor { get; private set; }
        /// <summary>
        /// // 経線方向目盛サイズを取得する
        /// </summary>
        public float MeridianTickSize { get; private set; }
        /// <summary>
        /// // 経線方向目盛カラーを取得する
        /// </summary>
        public EnColor MeridianTickColor { get; private set; }

        /// <summary>
        /// 12位法グレティキュールの生成
        /// </summary>
        /// <param name="chart">EnChartインスタンス</param>
        public EnGeoRefGraticule(EnChart chart) :
            base(chart)
        {
            // The defaults are 1 degree with 6 divisions.
            Initialize(chart, 1d, 6);
        }

        /// <summary>
        /// 12位法グレティキュールの生成
        /// </summary>
        /// <param name="chart">EnChartインスタンス</param>
        /// <param name="interval">度単位の間隔</param>
        /// <param name="division">分割数</param>
        public EnGeoRefGraticule(EnChart chart, double interval, int division) :
            base(chart)
        {
            Initialize(chart, interval, division);
        }

        void Initialize(EnChart chart, double interval, int division)
        {
            // Uses the chart parameter's handle. Handle must be assigned before any setter is
            // used.
            Handle = Enchart2dApi.create_georef_graticule(chart.Handle, interval, division);
            Interval = interval;
            Division = division;
        }
        /// <summary>
        /// 間隔の設定
        /// </summary>
        /// <param name="interval">度単位の間隔</param>
        public void SetInterval(double interval)
        {
            Interval = interval;
            Enchart2dApi.set_georef_interval(Handle, interval);
        }

        /// <summary>
        /// 分割数の設定
        /// </summary>
        /// <param name="division">分割数</param>
        public void SetDivision(int division)
        {
            Division = division;
            Enchart2dApi.set_georef_division(Handle, division);
        }

        /// <summary>
        /// ラベルサイズの設定
        /// </summary>
        /// <param name="labelSize">ラベルサイズ</param>
        public void SetLabelSize(float labelSize)
        {
            LabelSize = labelSize;
            Enchart2dApi.set_georef_label_size(Handle, labelSize);
        }

        /// <summary>
        /// ラベルオフセットの設定
        /// </summary>
        /// <param name="labelOffset">ラベルオフセット</param>
        public void SetLabelOffset(EnXY labelOffset)
        {
            LabelOffset = labelOffset;
            // EnXY components are cast to float, which drops precision beyond float range for
            // large values.
            Enchart2dApi.set_georef_label_offset(Handle, (float)LabelOffset.X, (float)LabelOffset.Y);
        }

        /// <summary>
        /// テキスト配置の設定
        /// </summary>
        /// <param name="textAlign">テキスト配置</param>
        public void SetTextAlign(EnTextAlign textAlign)
        {
            TextAlign = textAlign;
            // The enum is cast to byte, so its values must fit 0 to 255 to reach the native side
            // intact.
            Enchart2dApi.set_georef_text_align(Handle, (byte)textAlign);
        }

        /// <summary>
        /// テキスト垂直方向配置の設定
        /// </summary>
        /// <param name="verticalAlign">テキスト垂直方向配置</param>
        public void SetVerticalAlign(EnTextVerticalAlign verticalAlign)
        {
            VerticalAlign = verticalAlign;
            // This cast reads the property just assigned, so it sends the same value as the
            // argument.
            Enchart2dApi.set_georef_vertical_align(Handle, (byte)VerticalAlign);
        }

        /// <summary>
        /// ラベルカラーの設定
        /// </summary>
        /// <param name="labelColor">ラベルカラー</param>
        public void SetLabelColor(EnColor labelColor)
        {
            LabelColor = labelColor;
            Enchart2dApi.set_georef_label_color(Handle, labelColor.R, labelColor.G, labelColor.B, labelColor.A);
        }

        /// <summary>
        /// 緯線方向目盛サイズの設定
        /// </summary>
        /// <param name="parallelTickSize">緯線方向目盛サイズ</param>
        public void SetParallelTickSize(float parallelTickSize)
        {
            ParallelTickSize = parallelTickSize;
            // This passes the property just set, which equals the argument.
            Enchart2dApi.set_georef_parallel_tick_size(Handle, ParallelTickSize);
        }

        /// <summary>
        /// 緯線方向目盛カラーの設定
        /// </summary>
        /// <param name="parallelTickColor">緯線方向目盛カラー</param>
        public void SetParallelTickColor(EnColor parallelTickColor)
        {
            ParallelTickColor = parallelTickColor;
            Enchart2dApi.set_georef_parallel_tick_color(Handle, parallelTickColor.R, parallelTickColor.G, parallelTickColor.B, parallelTickColor.A);
        }

        /// <summary>
        /// 経線方向目盛サイズの設定
        /// </summary>
        /// <param name="meridianTickSize">経線方向目盛サイズ</param>
        public void SetMeridianTickSize(float meridianTickSize)
        {
            MeridianTickSize = meridianTickSize;
            Enchart2dApi.set_georef_meridian_tick_size(Handle, MeridianTickSize);
        }
        /// <summary>
        /// 経線方向目盛カラーの設定
        /// </summary>
        /// <param name="meridianTickColor">経線方向目盛カラー</param>
        public void SetMeridianTickColor(EnColor meridianTickColor)
        {
            MeridianTickColor = meridianTickColor;
            Enchart2dApi.set_georef_meridian_tick_color(Handle, meridianTickColor.R, meridianTickColor.G, meridianTickColor.B, meridianTickColor.A);
        }
        public override void Dispose()
        {
            // The native delete is queued through BeginInvoke on the chart and runs after this
            // method returns.
            _chart.BeginInvoke(() =>
            {
                Enchart2dApi.delete_georef_graticule(_chart.Handle, Handle);
            });
        }
    }
}
