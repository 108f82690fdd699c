/*
 * Declares the managed entry points into the native enchart2d library through platform invoke. The
 * declarations are grouped into regions for the chart, graticules, background map layers, S-57 and
 * S-101 chart layers, drawable shapes, annotations, constraints, images and generic layers. Each
 * method is a Cdecl extern whose body lives in the native library, so nothing on the managed side
 * checks any argument. IntPtr handles, ulong identifiers, arrays and ref outputs pass straight
 * through. A chart handle from create_enchart2d_json is the root; layer creators take it, and most
 * setters and getters take the handle of the thing they change. Strings go out as UTF-8 where
 * LPUTF8Str is given and as caller-encoded bytes where a byte[] is used, and they come back into
 * caller-sized StringBuilder or byte buffers.
 */
using System;
using System.Text;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Annotations.Canvas;
using System.Runtime.InteropServices;

namespace Enchart2dSharp
{
    internal partial class Enchart2dApi
    {
        /// <summary>
        /// Library name handed to every DllImport below. It carries no extension or prefix, so the
        /// runtime's probing supplies the platform form, for example enchart2d.dll on Windows and
        /// libenchart2d.so on Linux. None of the declarations set EntryPoint, so each C# method
        /// name is also the exact export symbol looked up on first call. Renaming a method
        /// therefore breaks its binding at run time with an EntryPointNotFoundException, not at
        /// compile time.
        /// </summary>
        const string ENCHART2D = "enchart2d";

        #region base

        /// <summary>
        /// Converts a longitude and latitude to x and y without any chart handle, unlike
        /// enchart2d_project further down. The ref arguments are marshaled as pointers to the
        /// caller's doubles, so C# requires them to be assigned before the call, and native writes
        /// land in those variables directly. Cdecl matters chiefly on 32-bit x86, where a mismatch
        /// with the export would unbalance the stack; on x64 the conventions collapse into one.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int project(double lon, double lat, ref double x, ref double y);

        /// <summary>
        /// Reverse direction of project, again with no chart handle; the caller's lon and lat
        /// variables receive the result through the refs. The int result is handed back
        /// untranslated, so any status check is left to the caller.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int unproject(double x, double y, ref double lon, ref double lat);

        /// <summary>
        /// Takes two positions and yields a bearing and a distance through the refs. It is declared
        /// public, but the enclosing class is internal, so like every public member here it is
        /// reachable only inside this assembly.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ll2bd(double lon1, double lat1, double lon2, double lat2, ref double bearing, ref double distance);

        /// <summary>
        /// Takes a start position plus a bearing and a distance and yields a position, using the
        /// same four values ll2bd works with in the other direction. Bearing and distance is also
        /// the pair form that the relative_* shape functions further down take for their positions.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int bd2ll(double lon0, double lat0, double bearing, double distance, ref double lon, ref double lat);

        /// <summary>
        /// Creates a chart from its settings JSON. The render callback is called with each rendered
        /// frame, so the delegate must stay reachable for as long as the chart exists. Zero means
        /// creation failed.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr create_enchart2d_json([MarshalAs(UnmanagedType.LPUTF8Str)] string settings_json, enchart2d_render_callback render_callback);

        /// <summary>
        /// Releases the chart behind ptr. The managed IntPtr keeps its old value afterwards, so the
        /// holder has to drop or zero it; any later call in this class that receives it would pass
        /// a stale address to native code.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void delete_enchart2d(IntPtr ptr);

        /// <summary>
        /// Reads the chart's dpi into the caller's double. Like the other getters in this region it
        /// returns void, so no failure can be observed from the call itself; the ref variable holds
        /// whatever the native side leaves in it.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_get_dpi(IntPtr ptr, ref double dpi);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_get_window(IntPtr ptr, ref int width, ref int height);

        /// <summary>
        /// Setter counterpart of enchart2d_get_window, which returns both dimensions as ints
        /// through its refs in one call. Unlike the getter, this returns an int, passed back
        /// untranslated, so a caller that needs to know whether the resize took effect checks it or
        /// reads the window back.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int enchart2d_set_window(IntPtr ptr, int width, int height);

        /// <summary>
        /// Longitude comes before latitude in every coordinate signature in this class, matching x
        /// before y. Swapping them at a call site still compiles because both are double, so only
        /// care at the call site keeps the order right.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_get_lon_lat(IntPtr ptr, ref double lon, ref double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int enchart2d_set_lon_lat(IntPtr ptr, double lon, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_get_scale(IntPtr ptr, ref double scale);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int enchart2d_set_scale(IntPtr ptr, double scale);

        /// <summary>
        /// Takes a latitude alongside the scale, which enchart2d_set_scale does not. Both setters
        /// return an int status that is passed through as is, while the scale getter above returns
        /// void and writes through a ref.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int enchart2d_set_local_scale(IntPtr ptr, double scale, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_get_rotation(IntPtr ptr, ref double rotation);

        /// <summary>
        /// Rotation is written as a double by value and read through a ref. As with the scale and
        /// window pairs, only the setter reports an int status.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int enchart2d_set_rotation(IntPtr ptr, double rotation);

        /// <summary>
        /// enchart2d_project and enchart2d_ll2xy share one shape, as do enchart2d_unproject and
        /// enchart2d_xy2ll, but all four are separate exports. Only enchart2d_xy2ll returns a
        /// status, so it is the only one of the four conversions whose failure can be detected from
        /// here.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_project(IntPtr ptr, double lon, double lat, ref double x, ref double y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_unproject(IntPtr ptr, double x, double y, ref double lon, ref double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_ll2xy(IntPtr ptr, double lon, double lat, ref double x, ref double y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int enchart2d_xy2ll(IntPtr ptr, double x, double y, ref double lon, ref double lat);

        /// <summary>
        /// The rate is unsigned, so a negative int cast to it wraps: (uint)(-1) becomes 4294967295,
        /// not a small or zero rate, and callers have to validate before casting.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_set_frame_rate(IntPtr ptr, uint frame_rate);

        /// <summary>
        /// push_front is an int flag, not a bool, so no bool marshaling applies and the caller
        /// passes the integer directly. enchart2d_invoke and enchart2d_begin_invoke take the same
        /// flag.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_invalidate(IntPtr ptr, int push_front);

        /// <summary>
        /// The delegate is marshaled to a native function pointer that stays valid only while the
        /// managed delegate object is reachable. The marshaler keeps it alive just for the duration
        /// of this call, so if native code runs it after returning, the caller must hold a
        /// reference until it has run. push_front is optional in C#, and a call that leaves it out
        /// compiles with 0.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_invoke(IntPtr ptr, enchart2d_delegate @delegate, int push_front = 0);

        /// <summary>
        /// Takes the same arguments and default as enchart2d_invoke, and the same keep-alive rule
        /// applies to the delegate. A lambda passed inline with nothing else referencing it can be
        /// collected as soon as this call returns.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void enchart2d_begin_invoke(IntPtr ptr, enchart2d_delegate @delegate, int push_front = 0);

        /// <summary>
        /// Frame width and height are separate exports from enchart2d_get_window and return their
        /// value directly, not through refs.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int enchart2d_frame_width(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int enchart2d_frame_height(IntPtr ptr);

        /// <summary>
        /// Returns a raw pointer into native memory, not a managed array. To read it, pair it with
        /// enchart2d_frame_buf_size and copy, for example with Marshal.Copy(ptr, bytes, 0, size)
        /// into a byte array of that size. The pointer and the size come from two separate calls.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr enchart2d_frame_buf(IntPtr ptr);

        /// <summary>
        /// The size is an int, so a managed byte array allocated from it holds at most int.MaxValue
        /// bytes, and a negative value would make new byte[size] throw OverflowException.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int enchart2d_frame_buf_size(IntPtr ptr);

        #endregion

        #region grid

        /// <summary>
        /// The intervals go as a double array with its length in size, because a blittable array is
        /// pinned and passed as a bare pointer to its first element with no length attached. For
        /// new double[] { 1.0, 0.5 } the call passes size 2; a size larger than the array would let
        /// native code read past its end.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr create_lat_lon_grid(IntPtr chart_ptr, double[] interval, int size);

        /// <summary>
        /// Same argument shape as create_lat_lon_grid, so the interval array and its count follow
        /// the same rule. The returned IntPtr is opaque to this side and is only ever passed back
        /// to native calls.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr create_utm_grid(IntPtr chart_ptr, double[] interval, int size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr create_mgrs_grid(IntPtr chart_ptr, double[] interval, int size);

        /// <summary>
        /// Every set_grid_parallel_* call has a set_grid_meridian_* twin with identical parameters,
        /// so a styling change usually has to be made in both. The label size is a float, as are
        /// all sizes, offsets, widths and colour channels in this region.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_parallel_label_size(IntPtr ptr, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_parallel_label_offset(IntPtr ptr, float x, float y);

        /// <summary>
        /// Alignment is a single byte, so a managed enum used here has to have values from 0 to 255
        /// and be cast. Its numbering also has to match the native one, because nothing translates
        /// it in between; the vertical alignment below follows the same rule.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_parallel_text_align(IntPtr ptr, byte align);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_parallel_vertical_align(IntPtr ptr, byte vertical_align);

        /// <summary>
        /// Colour is four separate floats in r, g, b, a order, not a packed integer. This differs
        /// from the 0 to 255 int channels of the S-57 colour calls further down.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_parallel_label_color(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_parallel_line_color(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_parallel_line_width(IntPtr ptr, float width);

        /// <summary>
        /// A pattern given as a float array plus its length and a phase. The count is passed
        /// because the array reaches native code as a bare pointer: for new float[] { 4f, 2f } the
        /// count is 2, and a larger count than the array holds would make native code read past it.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_parallel_line_path_effect(IntPtr ptr, float[] interval, int count, float phase);

        /// <summary>
        /// The meridian group repeats the parallel group one for one, with the same types in the
        /// same order.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_meridian_label_size(IntPtr ptr, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_meridian_label_offset(IntPtr ptr, float x, float y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_meridian_text_align(IntPtr ptr, byte align);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_meridian_vertical_align(IntPtr ptr, byte vertical_align);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_meridian_label_color(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_meridian_line_color(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_meridian_line_width(IntPtr ptr, float width);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_grid_meridian_line_path_effect(IntPtr ptr, float[] interval, int count, float phase);

        /// <summary>
        /// Unlike the setters, deletion takes the chart handle as well as the layer handle and is
        /// declared public. It is the only delete in this region, and after it returns the layer
        /// IntPtr has to be treated as dead.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void delete_grid_graticule(IntPtr chart_ptr, IntPtr layer_ptr);

        #endregion

        #region georef

        /// <summary>
        /// The georef graticule takes a single double interval and an int, where the grid creators
        /// above take an interval array with a count.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr create_georef_graticule(IntPtr chart_ptr, double interval, int disision);

        /// <summary>
        /// The interval and the division can be changed after creation through these two setters,
        /// which take the same types as the creator's two arguments.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_georef_interval(IntPtr ptr, double interval);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_georef_division(IntPtr ptr, int division);

        /// <summary>
        /// Label styling mirrors the grid label setters: a float size and offset, byte alignments
        /// and a float r, g, b, a colour.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_georef_label_size(IntPtr ptr, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_georef_label_offset(IntPtr ptr, float x, float y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_georef_text_align(IntPtr ptr, byte align);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_georef_vertical_align(IntPtr ptr, byte vertical_align);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_georef_label_color(IntPtr ptr, float r, float g, float b, float a);

        /// <summary>
        /// Tick size and colour are set separately for parallels and meridians, each with float
        /// values like the label setters.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_georef_parallel_tick_size(IntPtr ptr, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_georef_parallel_tick_color(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_georef_meridian_tick_size(IntPtr ptr, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void set_georef_meridian_tick_color(IntPtr ptr, float r, float g, float b, float a);

        /// <summary>
        /// Takes chart and layer handles, like delete_grid_graticule, and is the only call declared
        /// for disposing of a georef handle.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void delete_georef_graticule(IntPtr chart_ptr, IntPtr layer_ptr);

        #endregion

        #region wm

        /// <summary>
        /// The database path is marshaled as a null-terminated UTF-8 copy, so non-ASCII characters
        /// in the path reach native code intact; the copy lives only for the call. The IntPtr
        /// result is returned as is with no exception raised on this side, so any failure shows
        /// only through the value returned.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr create_world_map_layer(IntPtr chart, [MarshalAs(UnmanagedType.LPUTF8Str)] string database_path);

        /// <summary>
        /// Parameter order here is chart first and layer second, the same order as the graticule
        /// deletes.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void delete_world_map_layer(IntPtr chart, IntPtr ptr);

        /// <summary>
        /// Each colour getter writes four floats through refs, so the caller passes four assigned
        /// locals. The setter with the same colour name takes the same four values by value, which
        /// allows reading all four, changing one channel and writing them back.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_map_layer_get_land_color(IntPtr ptr, ref float r, ref float g, ref float b, ref float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_map_layer_set_land_color(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_map_layer_get_sea_color(IntPtr ptr, ref float r, ref float g, ref float b, ref float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_map_layer_set_sea_color(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_map_layer_get_line_color(IntPtr ptr, ref float r, ref float g, ref float b, ref float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_map_layer_set_line_color(IntPtr ptr, float r, float g, float b, float a);

        /// <summary>
        /// Line width is a single float, read through a ref and written by value.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_map_layer_get_line_width(IntPtr ptr, ref float width);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_map_layer_set_line_width(IntPtr ptr, float width);

        /// <summary>
        /// Tile mode is an int; no enum names its values here, so callers pass the integer the
        /// native side expects.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_map_layer_set_tile_mode(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_map_layer_tile_engine_reset(IntPtr ptr);

        /// <summary>
        /// World map, elevation, satellite and S-57 layers each declare their own
        /// color_filter_contrast setter taking one float, so a contrast change for every layer
        /// means one call per layer kind.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_map_layer_set_color_filter_contrast(IntPtr ptr, float contrast);

        #endregion

        #region elevation

        /// <summary>
        /// zoom_refs carries zoom_refs_count values.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr create_world_elevation_layer(IntPtr chart, [MarshalAs(UnmanagedType.LPUTF8Str)] string database_path, uint[] zoom_refs, int zoom_refs_count, int worker_count);

        /// <summary>
        /// Deletion for elevation layers follows the chart-then-layer order of the other background
        /// layers.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void delete_world_elevation_layer(IntPtr chart, IntPtr ptr);

        /// <summary>
        /// The colour map is given by a min and a max double. Nothing on this side checks that min
        /// is below max; the pair goes to native code as passed.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_elevation_layer_set_turbo_color_map(IntPtr ptr, double min, double max);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_elevation_layer_set_color_filter_contrast(IntPtr ptr, float contrast);

        /// <summary>
        /// Alpha is set through this layer's own export, separate from the generic layer_set_alpha
        /// at the end of this class.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void world_elevation_layer_set_alpha(IntPtr ptr, float alpha);

        #endregion

        #region satellite

        /// <summary>
        /// Two UTF-8 strings go out: the database path and its type. zoom_refs is a uint array
        /// whose length must go in zoom_refs_count because the array arrives as a bare pointer, so
        /// new uint[] { 10, 12, 14 } goes with a count of 3. worker_count is a plain int passed
        /// unchanged.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr create_satellite_map_layer(IntPtr chart, [MarshalAs(UnmanagedType.LPUTF8Str)] string database_path, [MarshalAs(UnmanagedType.LPUTF8Str)] string database_type, uint[] zoom_refs, int zoom_refs_count, int worker_count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void delete_satellite_map_layer(IntPtr chart, IntPtr ptr);

        /// <summary>
        /// Satellite layers declare contrast and alpha setters with the same shapes as the
        /// elevation ones.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void satellite_map_layer_set_color_filter_contrast(IntPtr ptr, float contrast);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void satellite_map_layer_set_alpha(IntPtr ptr, float alpha);

        #endregion

        #region s-57

        /// <summary>
        /// Takes a settings path as UTF-8, where the background layers take a database path. The
        /// layer handle it returns is the one that s57_layer_database and
        /// s57_layer_context_parameters take to obtain further handles.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr create_s57_layer(IntPtr chart, [MarshalAs(UnmanagedType.LPUTF8Str)] string settings_path);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void delete_s57_layer(IntPtr chart, IntPtr ptr);

        /// <summary>
        /// Returns a second handle, distinct from the layer handle; the s57_database_* calls take a
        /// handle in their ptr argument, and delete_s57_database is declared for a handle of this
        /// kind.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr s57_layer_database(IntPtr ptr);

        /// <summary>
        /// Returns the handle that the s57_context_parameters_* calls take. Each parameter below is
        /// read and written through that handle, never through the layer handle.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr s57_layer_context_parameters(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_layer_synchronize(IntPtr ptr);

        /// <summary>
        /// show_enc is read and written as an int, not a bool, so callers compare and pass
        /// integers. The S-101 layer has a pair with the same shape.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_layer_show_enc(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_layer_set_show_enc(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_layer_set_tile_mode(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_layer_set_color_filter_contrast(IntPtr ptr, float contrast);

        /// <summary>
        /// Deletes a database handle on its own, with no layer or chart handle, unlike the layer
        /// deletes, which also take the chart.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void delete_s57_database(IntPtr ptr);

        /// <summary>
        /// The coverage text is written into a StringBuilder marshaled as an ANSI character buffer.
        /// The marshaler allocates a native buffer of the builder's Capacity plus a terminator and
        /// copies back up to the first null. buf_size travels by ref, so the builder and buf_size
        /// have to agree, for example new StringBuilder(4096) with buf_size 4096; a buf_size larger
        /// than the capacity lets native code write past the buffer.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_database_get_coverages(IntPtr ptr, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buf, ref int buf_size);

        /// <summary>
        /// The portrayal arrives as raw bytes with their count and no string conversion, so a
        /// file's bytes can be passed exactly as read. buf_size should be buf.Length, for example
        /// 2048 for a 2048-byte file.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_database_import_portrayal(IntPtr ptr, byte[] buf, int buf_size);

        /// <summary>
        /// Returns 0 on success.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_database_update_s63(IntPtr ptr, [MarshalAs(UnmanagedType.LPUTF8Str)] string hw_id, [MarshalAs(UnmanagedType.LPUTF8Str)] string permit_path, [MarshalAs(UnmanagedType.LPUTF8Str)] string exchange_set_root_directory);

        /// <summary>
        /// Copies the portrayal into buf, with buf_size as its capacity in and the length out. -1
        /// means failure.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_database_export_portrayal(IntPtr ptr, [MarshalAs(UnmanagedType.LPUTF8Str)] string identifier, byte[] buf, ref int buf_size);

        /// <summary>
        /// The colour table name goes out as UTF-8 and there is no status return, so an unknown
        /// name cannot be detected from this call. s57_context_parameters_color_table reads the
        /// current name back.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_color_table(IntPtr ptr, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

        /// <summary>
        /// Colour channels are 0 to 255. get and remove return 0 on success.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_get_color(IntPtr ptr, [MarshalAs(UnmanagedType.LPUTF8Str)] string table_name, [MarshalAs(UnmanagedType.LPUTF8Str)] string token, ref int r, ref int g, ref int b, ref int a);

        /// <summary>
        /// Uses the same table name and token pair as the get and remove calls, with the four
        /// channels passed by value as ints. Its int result is passed back untranslated.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_set_color(IntPtr ptr, [MarshalAs(UnmanagedType.LPUTF8Str)] string table_name, [MarshalAs(UnmanagedType.LPUTF8Str)] string token, int r, int g, int b, int a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_remove_color(IntPtr ptr, [MarshalAs(UnmanagedType.LPUTF8Str)] string table_name, [MarshalAs(UnmanagedType.LPUTF8Str)] string token);

        /// <summary>
        /// Exports the context parameters as JSON into a caller-supplied StringBuilder. It follows
        /// the same capacity and buf_size rule as s57_database_get_coverages.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_export_context_parameters_json(IntPtr ptr, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buf, ref int buf_size);

        /// <summary>
        /// Reads back the colour table name set by s57_context_parameters_set_color_table, using
        /// the same StringBuilder and ref length pattern.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_color_table(IntPtr ptr, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buf, ref int buf_size);

        /// <summary>
        /// scale_min is an int in both directions, and nothing here bounds it, so negative values
        /// pass through to native code unchanged.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_scale_min(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_scale_min(IntPtr ptr, int value);

        /// <summary>
        /// In the S-57 parameters the national language is an int, whereas the S-101 parameters
        /// carry it as text in a StringBuilder. The two therefore cannot share one managed property
        /// type without a conversion.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_national_language(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_national_language(IntPtr ptr, int value);

        /// <summary>
        /// Point and line symbol styles are plain ints, read and written through separate exports;
        /// no enum here names their values.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_point_symbol_style(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_point_symbol_style(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_line_symbol_style(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_line_symbol_style(IntPtr ptr, int value);

        /// <summary>
        /// The S-57 depth and contour values are floats while the S-101 ones are doubles, so a
        /// double from shared settings is narrowed here. For example, 10.1 reads back as
        /// 10.100000381469727 once widened, and an equality test against the original double fails.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float s57_context_parameters_safety_depth(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_safety_depth(IntPtr ptr, float value);

        /// <summary>
        /// Shallow, safety and deep contours each have a float getter and setter. No relation among
        /// them, such as shallow being below safety and safety below deep, is enforced on this
        /// side.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float s57_context_parameters_shallow_contour(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_shallow_contour(IntPtr ptr, float value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float s57_context_parameters_safety_contour(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_safety_contour(IntPtr ptr, float value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float s57_context_parameters_deep_contour(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_deep_contour(IntPtr ptr, float value);

        /// <summary>
        /// From two_shades through other_miscellaneous, each parameter is an int getter paired with
        /// a void setter taking an int. The pairs differ only in export name, so a wrapper over
        /// them repeats one pattern.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_two_shades(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_two_shades(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_shallow_pattern(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_shallow_pattern(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_full_sectors(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_full_sectors(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_display_base(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_display_base(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_drying_line(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_drying_line(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_buoys_beacons_structures(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_buoys_beacons_structures(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_lights(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_lights(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_boundaries_and_limits(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_boundaries_and_limits(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_prohibited_and_restricted_areas(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_prohibited_and_restricted_areas(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_chart_scale_boundaries(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_chart_scale_boundaries(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_cautionary_notes(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_cautionary_notes(IntPtr ptr, int value);

        /// <summary>
        /// Long export names such as this one are matched character for character, because no
        /// EntryPoint is given.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_ships_routeing_systems_and_ferry_routes(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_ships_routeing_systems_and_ferry_routes(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_archipelagic_sea_lanes(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_archipelagic_sea_lanes(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_standard_display_miscellaneous(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_standard_display_miscellaneous(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_spot_soundings(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_spot_soundings(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_submarine_cables_and_pipelines(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_submarine_cables_and_pipelines(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_all_isolated_dangers(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_all_isolated_dangers(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_magnetic_variation(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_magnetic_variation(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_depth_contours(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_depth_contours(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_seabed(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_seabed(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_tidal(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_tidal(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_other_miscellaneous(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_other_miscellaneous(IntPtr ptr, int value);

        /// <summary>
        /// Unlike the named categories above, viewing groups are addressed by an int group number,
        /// so one getter and one setter serve every group. The number is passed unchecked from this
        /// side.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_get_viewing_group(IntPtr ptr, int group);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_viewing_group(IntPtr ptr, int group, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_important_text(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_important_text(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_names(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_names(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_light_description(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_light_description(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_all_other(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_all_other(IntPtr ptr, int value);

        /// <summary>
        /// Text groups mirror viewing groups: an int group number picks the entry, and the setter
        /// takes the group, then the value. Swapping those two int arguments still compiles.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s57_context_parameters_get_text_group(IntPtr ptr, int group);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s57_context_parameters_set_text_group(IntPtr ptr, int group, int value);

        #endregion

        #region s-101

        /// <summary>
        /// Creates an S-101 layer from a UTF-8 settings path, mirroring create_s57_layer, and
        /// returns the handle taken by the s101_layer_* calls.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr create_s101_layer(IntPtr chart, [MarshalAs(UnmanagedType.LPUTF8Str)] string settings_path);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void delete_s101_layer(IntPtr chart, IntPtr ptr);

        /// <summary>
        /// Returns the handle that the s101_context_parameters_* calls take; their getters and
        /// setters never receive the layer handle.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr s101_layer_context_parameters(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_layer_synchronize(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_layer_show_enc(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_layer_set_show_enc(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_layer_set_tile_mode(IntPtr ptr, int value);

        /// <summary>
        /// Returns a 64-bit value as a ulong. A caller can store the last value and compare it with
        /// a fresh one to tell whether parameters changed, provided the native side changes the
        /// hash when they do.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong s101_context_parameters_hash(IntPtr ptr);

        /// <summary>
        /// The palette name comes back through a StringBuilder marshaled as ANSI, under the
        /// capacity rule of the S-57 string getters: for new StringBuilder(64), buf_size should be
        /// 64.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_context_parameters_color_palette(IntPtr ptr, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buf, ref int buf_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_color_palette(IntPtr ptr, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

        /// <summary>
        /// Display mode follows the palette's pattern: it is read through a StringBuilder with a
        /// ref length and written as a UTF-8 string.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_context_parameters_display_mode(IntPtr ptr, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buf, ref int buf_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_display_mode(IntPtr ptr, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

        /// <summary>
        /// S-101 depth and contour values are doubles, so no narrowing happens between a managed
        /// double and the value passed, unlike with the float S-57 equivalents.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double s101_context_parameters_safety_depth(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_safety_depth(IntPtr ptr, double value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double s101_context_parameters_shallow_contour(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_shallow_contour(IntPtr ptr, double value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double s101_context_parameters_safety_contour(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_safety_contour(IntPtr ptr, double value);

        /// <summary>
        /// two_shades exists in both parameter sets, but here it is a separate export on the S-101
        /// parameters handle. Passing an S-57 parameters handle compiles anyway, because both are
        /// IntPtr.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_context_parameters_two_shades(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_two_shades(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double s101_context_parameters_deep_contour(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_deep_contour(IntPtr ptr, double value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_context_parameters_shallow_pattern(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_shallow_pattern(IntPtr ptr, int value);

        /// <summary>
        /// From here the S-101 flags are int getters with void int setters, each its own export,
        /// like the S-57 display categories.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_context_parameters_show_isolated_dangers_in_shallow_waters(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_show_isolated_dangers_in_shallow_waters(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_context_parameters_plain_boundaries(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_plain_boundaries(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_context_parameters_simplified_points(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_simplified_points(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_context_parameters_full_sectors(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_full_sectors(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_context_parameters_radar_overlay(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_radar_overlay(IntPtr ptr, int value);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_context_parameters_ignore_scamin(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_ignore_scamin(IntPtr ptr, int value);

        /// <summary>
        /// National language is text here, so a StringBuilder and its capacity in buf_size have to
        /// be prepared as for the palette.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int s101_context_parameters_national_language(IntPtr ptr, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buf, ref int buf_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void s101_context_parameters_set_national_language(IntPtr ptr, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

        #endregion

        #region map layer

        /// <summary>
        /// Creates a map layer from the chart handle alone and returns a raw IntPtr. Several
        /// creators below name their first parameter map_layer_ptr or layer_ptr.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr map_layer_create_map_layer(IntPtr chart_ptr);

        /// <summary>
        /// Removal takes the chart handle and the layer handle, in the order of the
        /// background-layer deletes.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void map_layer_remove_map_layer(IntPtr chart, IntPtr ptr);

        /// <summary>
        /// The delegate is marshaled to a function pointer that stays valid only while the managed
        /// delegate is reachable. Any callback the layer makes after this call returns therefore
        /// needs the delegate held, for example in a field; a lambda passed inline could be
        /// collected first.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void map_layer_set_on_rendered(IntPtr ptr, enchart2d_delegate @delegate);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int map_layer_get_hit_testable_object_count(IntPtr ptr);

        /// <summary>
        /// The box is given as min_x, max_x, min_y, max_y, not as two corner points, so x from 10
        /// to 20 and y from 5 to 15 is passed as (10, 20, 5, 15). The ulong array reaches native
        /// code as a bare pointer with no length, so it has to be allocated large enough
        /// beforehand, for instance from map_layer_get_hit_testable_object_count. The int result is
        /// returned as is.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int map_layer_find_objects(IntPtr ptr, double min_x, double max_x, double min_y, double max_y, ulong[] buf);

        /// <summary>
        /// Sets the active object by its IntPtr. map_layer_remove_active_object clears it and takes
        /// no object argument, so these two calls address a single active object per layer.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void map_layer_set_active_object(IntPtr ptr, IntPtr obj_ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void map_layer_remove_active_object(IntPtr ptr);

        /// <summary>
        /// Starts an edit at x and y with a uint tolerance and returns an IntPtr. The update and
        /// commit calls take only the layer handle, not this result, so these signatures address
        /// one edit at a time per layer.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr map_layer_begin_control_unit(IntPtr ptr, double x, double y, uint tolerance);

        /// <summary>
        /// Moves the current edit to a new x and y. It takes only the layer handle, so it applies
        /// to whatever map_layer_begin_control_unit started on that layer.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void map_layer_update_control_unit(IntPtr ptr, double x, double y);

        /// <summary>
        /// Commit also takes only the layer handle. Nothing on this side stops update or commit
        /// from being called with no edit begun.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void map_layer_commit_control_unit(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void map_layer_remove_all_objects(IntPtr ptr);

        /// <summary>
        /// The path is raw bytes, so the caller encodes it and appends any terminator the native
        /// side reads, for example Encoding.UTF8.GetBytes(path + "\0"). The ulong buffer is marked
        /// [Out] with its length in buf_size, and the int result is returned untranslated.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int map_layer_serialize(IntPtr ptr, byte[] path, [Out] ulong[] buf, int buf_size);

        /// <summary>
        /// Reads from a byte path into an [Out] array of enchart2d_object_info_t, with buf_size
        /// given as an int array. A one-element int[] is pinned and passed as a pointer, so it
        /// behaves like a ref int, and any count written by native code is read back from
        /// buf_size[0].
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void map_layer_deserialize(IntPtr ptr, byte[] path, [Out] enchart2d_object_info_t[] buf, int[] buf_size);

        /// <summary>
        /// Removing an object from a map layer needs both the layer handle and the object handle;
        /// object_remove_child_object does the same for an object under a parent object.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void object_remove_object(IntPtr map_layer_ptr, IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void object_remove_child_object(IntPtr parent_ptr, IntPtr ptr);

        /// <summary>
        /// Hit-test visibility and plain visibility are two separate int flags per object, each
        /// with its own setter and getter export.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void object_set_hit_test_visible(IntPtr ptr, int visible);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int object_get_hit_test_visible(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void object_set_visible(IntPtr ptr, int visible);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int object_get_visible(IntPtr ptr);

        /// <summary>
        /// z-index is an int, and the spelling zIndex is part of the export symbol, so it must stay
        /// exactly as written.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void object_set_zIndex(IntPtr ptr, int z_index);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int object_get_zIndex(IntPtr ptr);

        /// <summary>
        /// Modulate takes four floats by value; object_get_modulate reads them back through refs in
        /// the same r, g, b, a order.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void object_set_modulate(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float object_get_modulate(IntPtr ptr, ref float r, ref float g, ref float b, ref float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float object_get_normalized_position(IntPtr ptr, ref double x, ref double y);

        /// <summary>
        /// The type name is written into a caller-allocated byte array with its capacity passed by
        /// ref, for example new byte[64] with buf_size 64. The caller decodes only as many bytes as
        /// buf_size reports after the call.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void object_get_type(IntPtr ptr, byte[] buf, ref int buf_size);

        /// <summary>
        /// Children come back as enchart2d_object_info_t values in a caller-allocated array marked
        /// [Out], so the marshaler copies native results into the managed elements after the call
        /// even if it marshaled a copy. buf_size by ref carries the capacity in.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void object_get_children(IntPtr ptr, [Out] enchart2d_object_info_t[] buf, ref int buf_size);

        #endregion

        #region paint

        /// <summary>
        /// Every paint property has an _object and a _drawing export with the same parameters.
        /// Types do not enforce which export a handle belongs with: both take IntPtr, so the
        /// compiler cannot catch a drawing handle passed to an _object call.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_style_object(IntPtr ptr, byte style);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_style_drawing(IntPtr ptr, byte style);

        /// <summary>
        /// Style is read back as a byte, so a managed enum over it has to be byte-sized or cast
        /// both on the way in and on the way out.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte paint_get_style_object(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte paint_get_style_drawing(IntPtr ptr);

        /// <summary>
        /// Dash intervals go out as a float array with its count and a phase, the same layout as
        /// the graticule path effects.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_dash_path_effect_object(IntPtr ptr, float[] interval, int count, float phase);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_dash_path_effect_drawing(IntPtr ptr, float[] interval, int count, float phase);

        /// <summary>
        /// The getter fills a caller-supplied float array. count is passed by ref and phase comes
        /// back through its own ref, so the array has to hold at least as many elements as the
        /// count passed in.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_get_stroke_dash_path_effect_object(IntPtr ptr, float[] interval, ref int count, ref float phase);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_get_stroke_dash_path_effect_drawing(IntPtr ptr, float[] interval, ref int count, ref float phase);

        /// <summary>
        /// Stroke alpha is a float set through its own export, apart from the alpha channel given
        /// to paint_set_stroke_color_*.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_alpha_object(IntPtr ptr, float alpha);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_alpha_drawing(IntPtr ptr, float alpha);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float paint_get_stroke_alpha_object(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float paint_get_stroke_alpha_drawing(IntPtr ptr);

        /// <summary>
        /// Stroke colour uses the r, g, b, a float order found throughout this class; the getter
        /// writes through four refs.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_color_object(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_color_drawing(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_get_stroke_color_object(IntPtr ptr, ref float r, ref float g, ref float b, ref float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_get_stroke_color_drawing(IntPtr ptr, ref float r, ref float g, ref float b, ref float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_width_object(IntPtr ptr, float width);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_width_drawing(IntPtr ptr, float width);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float paint_get_stroke_width_object(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float paint_get_stroke_width_drawing(IntPtr ptr);

        /// <summary>
        /// Cap and join are bytes, set and read like style, so their managed enums need to fit the
        /// byte range and follow the native numbering.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_cap_object(IntPtr ptr, byte cap);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_cap_drawing(IntPtr ptr, byte cap);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte paint_get_stroke_cap_object(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte paint_get_stroke_cap_drawing(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_join_object(IntPtr ptr, byte join);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_stroke_join_drawing(IntPtr ptr, byte join);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte paint_get_stroke_join_object(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte paint_get_stroke_join_drawing(IntPtr ptr);

        /// <summary>
        /// Fill alpha and fill colour mirror the stroke alpha and stroke colour pairs through
        /// separate exports.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_fill_alpha_object(IntPtr ptr, float alpha);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_fill_alpha_drawing(IntPtr ptr, float alpha);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float paint_get_fill_alpha_object(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float paint_get_fill_alpha_drawing(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_fill_color_object(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_fill_color_drawing(IntPtr ptr, float r, float g, float b, float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_get_fill_color_object(IntPtr ptr, ref float r, ref float g, ref float b, ref float a);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_get_fill_color_drawing(IntPtr ptr, ref float r, ref float g, ref float b, ref float a);

        /// <summary>
        /// Only a setter is declared for the colour filter in this region, so a caller that needs
        /// the current contrast keeps track of it on the managed side.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_color_filter_object(IntPtr ptr, float contrast);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void paint_set_color_filter_drawing(IntPtr ptr, float contrast);

        #endregion

        #region arc

        /// <summary>
        /// Returns enchart2d_object_info_t by value, so its managed layout has to match the native
        /// struct field for field, padding included, or the values read after the call are wrong.
        /// The _layer and _object creators share one parameter list and differ only in export.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t arc_create_arc_layer(IntPtr ptr, double clon, double clat, double radius, double start_angle, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t arc_create_arc_object(IntPtr ptr, double clon, double clat, double radius, double start_angle, double sweep_angle);

        /// <summary>
        /// The centre is a longitude and latitude pair of doubles, set and read through separate
        /// calls.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arc_set_center(IntPtr ptr, double clon, double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arc_get_center(IntPtr ptr, ref double clon, ref double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arc_set_radius(IntPtr ptr, double radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double arc_get_radius(IntPtr ptr);

        /// <summary>
        /// The value passed here is the same kind of argument as start_angle at creation, which is
        /// what the setter's parameter name says.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arc_set_start_bearing(IntPtr ptr, double start_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double arc_get_start_bearing(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arc_set_sweep_angle(IntPtr ptr, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double arc_get_sweep_angle(IntPtr ptr);

        #endregion

        #region arrow

        /// <summary>
        /// Arrows take start and end as two longitude and latitude pairs, and the head and stem
        /// sizes below are set after creation.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t arrow_create_arrow_layer(IntPtr ptr, double start_lon, double start_lat, double end_lon, double end_lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t arrow_create_arrow_object(IntPtr ptr, double start_lon, double start_lat, double end_lon, double end_lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arrow_set_start(IntPtr ptr, double lon, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arrow_get_start(IntPtr ptr, ref double lon, ref double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arrow_set_end(IntPtr ptr, double lon, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arrow_get_end(IntPtr ptr, ref double lon, ref double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arrow_set_head_width(IntPtr ptr, double width);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float arrow_get_head_width(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arrow_set_head_height(IntPtr ptr, double height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float arrow_get_head_height(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void arrow_set_stem_thick(IntPtr ptr, double stem_thick);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float arrow_get_stem_thick(IntPtr ptr);

        #endregion

        #region block arc

        /// <summary>
        /// The creator takes the outer radius before the inner one, while the setters are separate
        /// exports. A call that swaps the two radii still compiles because both are doubles.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t block_arc_create_block_arc_layer(IntPtr ptr, double clon, double clat, double outer_radius, double inner_radius, double start_angle, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t block_arc_create_block_arc_object(IntPtr ptr, double clon, double clat, double outer_radius, double inner_radius, double start_angle, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void block_arc_set_center(IntPtr ptr, double clon, double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void block_arc_get_center(IntPtr ptr, ref double clon, ref double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void block_arc_set_inner_radius(IntPtr ptr, double inner_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double block_arc_get_inner_radius(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void block_arc_set_outer_radius(IntPtr ptr, double outer_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double block_arc_get_outer_radius(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void block_arc_set_start_bearing(IntPtr ptr, double start_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double block_arc_get_start_bearing(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void block_arc_set_sweep_angle(IntPtr ptr, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double block_arc_get_sweep_angle(IntPtr ptr);

        #endregion

        #region circle

        /// <summary>
        /// The circle creator takes num_points as an int with no default, unlike the ellipse
        /// creators, so every call states it.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t circle_create_circle_layer(IntPtr ptr, double clon, double clat, double radius, int num_points);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t circle_create_circle_object(IntPtr ptr, double clon, double clat, double radius, int num_points);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void circle_set_center(IntPtr ptr, double clon, double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void circle_get_center(IntPtr ptr, ref double clon, ref double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void circle_set_radius(IntPtr ptr, double radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double circle_get_radius(IntPtr ptr);

        #endregion

        #region donut

        /// <summary>
        /// Donut creation follows the block arc's order of outer radius before inner radius,
        /// without the angles.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t donut_create_donut_layer(IntPtr ptr, double clon, double clat, double outer_radius, double inner_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t donut_create_donut_object(IntPtr ptr, double clon, double clat, double outer_radius, double inner_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void donut_set_center(IntPtr ptr, double clon, double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void donut_get_center(IntPtr ptr, ref double clon, ref double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void donut_set_inner_radius(IntPtr ptr, double inner_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double donut_get_inner_radius(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void donut_set_outer_radius(IntPtr ptr, double outer_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double donut_get_outer_radius(IntPtr ptr);

        #endregion

        #region ellipse

        /// <summary>
        /// rotation and num_points have C# defaults, which the compiler writes into each call that
        /// omits them, so the native side receives 0 and 64. Changing a default later affects only
        /// call sites compiled afterwards.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t ellipse_create_ellipse_layer(IntPtr ptr, double clon, double clat, double width, double height, double rotation = 0, int num_points = 64);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t ellipse_create_ellipse_object(IntPtr ptr, double clon, double clat, double width, double height, double rotation = 0, int num_points = 64);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ellipse_set_center(IntPtr ptr, double clon, double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ellipse_get_center(IntPtr ptr, ref double clon, ref double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ellipse_set_width(IntPtr ptr, double width);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double ellipse_get_width(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ellipse_set_height(IntPtr ptr, double height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double ellipse_get_height(IntPtr ptr);

        /// <summary>
        /// Rotation is a double, set and read separately from width and height.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ellipse_set_rotation(IntPtr ptr, double rotation);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double ellipse_get_rotation(IntPtr ptr);

        #endregion

        #region extent

        /// <summary>
        /// The extent is given as min_x, max_x, min_y, max_y, the same order map_layer_find_objects
        /// uses, and each bound has its own getter. No setters for it are declared in this region.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t extent_create_extent_layer(IntPtr map_layer_ptr, double min_x, double max_x, double min_y, double max_y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t extent_create_extent_object(IntPtr map_layer_ptr, double min_x, double max_x, double min_y, double max_y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double extent_get_min_x(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double extent_get_max_x(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double extent_get_min_y(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double extent_get_max_y(IntPtr ptr);

        #endregion

        #region line

        /// <summary>
        /// Lines take start and end as longitude and latitude pairs like arrows, but their end
        /// decorations are the head and tail float width and height pairs below.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t line_create_line_layer(IntPtr layer_ptr, double start_lon, double start_lat, double end_lon, double end_lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t line_create_line_object(IntPtr layer_ptr, double start_lon, double start_lat, double end_lon, double end_lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void line_set_start(IntPtr ptr, double lon, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void line_get_start(IntPtr ptr, ref double lon, ref double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void line_set_end(IntPtr ptr, double lon, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void line_get_end(IntPtr ptr, ref double lon, ref double lat);

        /// <summary>
        /// The head end is a float width and height, read back through two refs; the tail end has
        /// the same shape.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void line_set_head_end(IntPtr ptr, float width, float height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void line_get_head_end(IntPtr ptr, ref float width, ref float height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void line_set_tail_end(IntPtr ptr, float width, float height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void line_get_tail_end(IntPtr ptr, ref float width, ref float height);

        #endregion

        #region pie

        /// <summary>
        /// Pie creation and setters repeat the arc's parameters and names, so the same argument
        /// order applies.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t pie_create_pie_layer(IntPtr ptr, double clon, double clat, double radius, double start_angle, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t pie_create_pie_object(IntPtr ptr, double clon, double clat, double radius, double start_angle, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void pie_set_center(IntPtr ptr, double clon, double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void pie_get_center(IntPtr ptr, ref double clon, ref double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void pie_set_radius(IntPtr ptr, double radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double pie_get_radius(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void pie_set_start_bearing(IntPtr ptr, double start_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double pie_get_start_bearing(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void pie_set_sweep_angle(IntPtr ptr, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double pie_get_sweep_angle(IntPtr ptr);

        #endregion

        #region pivot

        /// <summary>
        /// A pivot is one longitude and latitude pair. The creator names it lon and lat and the
        /// setter clon and clat, but it is the same pair in the same order.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t pivot_create_pivot_layer(IntPtr ptr, double lon, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t pivot_create_pivot_object(IntPtr ptr, double lon, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void pivot_set_coordinate(IntPtr ptr, double clon, double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void pivot_get_coordinate(IntPtr ptr, ref double clon, ref double clat);

        #endregion

        #region point

        /// <summary>
        /// Points add a float size to the coordinate, set and read by value after creation.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t point_create_point_layer(IntPtr ptr, double lon, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t point_create_point_object(IntPtr ptr, double lon, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void point_set_coordinate(IntPtr ptr, double lon, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void point_get_coordinate(IntPtr ptr, ref double lon, ref double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void point_set_size(IntPtr ptr, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float point_get_size(IntPtr ptr);

        #endregion

        #region polygon

        /// <summary>
        /// Takes an outer ring plus holes: the shell array with its count, then all holes as one
        /// flat EnLonLat array, an int array of per-hole counts and the number of holes. Two holes
        /// of 4 and 5 points would go as a 9-element holes array, with hole_count { 4, 5 } and
        /// holes_count 2. The EnLonLat arrays are marked [In].
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t polygon_create_polygon_layer(IntPtr ptr, [In] EnLonLat[] shell, int shell_count, [In] EnLonLat[] holes, int[] hole_count, int holes_count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t polygon_create_polygon_object(IntPtr ptr, [In] EnLonLat[] shell, int shell_count, [In] EnLonLat[] holes, int[] hole_count, int holes_count);

        /// <summary>
        /// Replacing the polygon takes the same five array and count arguments as creation, so the
        /// same flat holes layout applies.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void polygon_set_polygon(IntPtr ptr, [In] EnLonLat[] shell, int shell_count, [In] EnLonLat[] holes, int[] hole_count, int holes_count);

        /// <summary>
        /// Returns an int count. polygon_get_polygon below takes a buffer with no length, so this
        /// count is what the caller can size it from.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int polygon_get_polygon_count(IntPtr ptr);

        /// <summary>
        /// The EnLonLat array goes out as a pointer with no length, so the caller allocates it
        /// before the call.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void polygon_get_polygon(IntPtr ptr, EnLonLat[] buf);

        #endregion

        #region polyline

        /// <summary>
        /// A polyline is one EnLonLat path with its count. The count should equal path.Length,
        /// since only the pointer reaches native code.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t polyline_create_polyline_layer(IntPtr ptr, [In] EnLonLat[] path, int count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t polyline_create_polyline_object(IntPtr ptr, [In] EnLonLat[] path, int count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void polyline_set_line_string(IntPtr ptr, [In] EnLonLat[] path, int count);

        /// <summary>
        /// Works like the polygon's count and fill pair: query the count, allocate that many
        /// EnLonLat, then pass the array to polyline_get_line_string.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int polyline_get_line_string_count(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void polyline_get_line_string(IntPtr ptr, EnLonLat[] buf);

        #endregion

        #region rectangle

        /// <summary>
        /// Rectangles are given by centre, width and height. Rotation has no creation parameter and
        /// is set afterwards with rectangle_set_rotation.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t rectangle_create_rectangle_layer(IntPtr ptr, double clon, double clat, double width, double height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t rectangle_create_rectangle_object(IntPtr ptr, double clon, double clat, double width, double height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void rectangle_set_center(IntPtr ptr, double clon, double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void rectangle_set_width(IntPtr ptr, double width);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void rectangle_set_height(IntPtr ptr, double height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void rectangle_set_rotation(IntPtr ptr, double rotate);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void rectangle_get_center(IntPtr ptr, ref double clon, ref double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double rectangle_get_width(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double rectangle_get_height(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double rectangle_get_rotation(IntPtr ptr);

        #endregion

        #region spline

        /// <summary>
        /// A spline takes its path the same way as a polyline, with its own count and fill getter
        /// pair.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t spline_create_spline_layer(IntPtr ptr, [In] EnLonLat[] path, int count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t spline_create_spline_object(IntPtr ptr, [In] EnLonLat[] path, int count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void spline_set_points(IntPtr ptr, [In] EnLonLat[] path, int count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int spline_get_points_count(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void spline_get_points(IntPtr ptr, EnLonLat[] buf);

        #endregion

        #region square point

        /// <summary>
        /// Square points take a float size at creation, while plain points set their size
        /// afterwards.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t square_point_create_square_point_layer(IntPtr ptr, double lon, double lat, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t square_point_create_square_point_object(IntPtr ptr, double lon, double lat, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void square_point_set_coordinate(IntPtr ptr, double lon, double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void square_point_get_coordinate(IntPtr ptr, ref double lon, ref double lat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void square_point_set_size(IntPtr ptr, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float square_point_get_size(IntPtr ptr);

        #endregion

        #region symbol marker

        /// <summary>
        /// The symbol key goes out as raw bytes, not as a marshaled string, so the caller encodes
        /// it and supplies any terminator the native side reads. Symbol annotations take their key
        /// in the same form.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t symbol_marker_create_symbol_marker_layer(IntPtr ptr, double clon, double clat, byte[] key);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t symbol_marker_create_symbol_marker_object(IntPtr ptr, double clon, double clat, byte[] key);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void symbol_marker_set_symbol(IntPtr ptr, byte[] key);

        /// <summary>
        /// The key comes back into a caller byte array, with its size in a one-element int array
        /// that works like a ref int because the array is pinned and passed as a pointer.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void symbol_marker_get_symbol(IntPtr ptr, byte[] buf, int[] buf_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void symbol_marker_set_coordinate(IntPtr ptr, double clon, double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void symbol_marker_get_coordinate(IntPtr ptr, ref double clon, ref double clat);

        /// <summary>
        /// Scale has separate x and y doubles, so uniform scaling passes the same value twice, for
        /// example 2.0 and 2.0.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void symbol_marker_set_scale(IntPtr ptr, double scale_x, double scale_y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void symbol_marker_get_scale(IntPtr ptr, ref double scale_x, ref double scale_y);

        #endregion

        #region text marker

        /// <summary>
        /// Text is passed as raw bytes, so the caller chooses the encoding and the termination, for
        /// example Encoding.UTF8.GetBytes(text + "\0").
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t text_marker_create_text_marker_layer(IntPtr ptr, double clon, double clat, byte[] text);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t text_marker_create_text_marker_object(IntPtr ptr, double clon, double clat, byte[] text);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_marker_set_coordinate(IntPtr ptr, double clon, double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_marker_get_coordinate(IntPtr ptr, ref double clon, ref double clat);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_marker_set_text(IntPtr ptr, byte[] text);

        /// <summary>
        /// Reading text uses a byte buffer with its capacity passed by ref, not the int[] form of
        /// the symbol getters.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_marker_get_text(IntPtr ptr, byte[] buf, ref int buf_size);

        /// <summary>
        /// Font family is raw bytes going in and a byte buffer coming out, the same as the text
        /// itself.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_marker_set_font_family(IntPtr ptr, byte[] font_family);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_marker_get_font_family(IntPtr ptr, byte[] buf, ref int buf_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_marker_set_font_size(IntPtr ptr, float font_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float text_marker_get_font_size(IntPtr ptr);

        /// <summary>
        /// Text alignment and vertical alignment are bytes in both directions, matching the grid
        /// label alignments.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_marker_set_text_align(IntPtr ptr, byte align);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte text_marker_get_text_align(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_marker_set_text_vertical_align(IntPtr ptr, byte align);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte text_marker_get_text_vertical_align(IntPtr ptr);

        #endregion

        #region relative arc

        /// <summary>
        /// Relative shapes take their centre as a bearing and distance pair where the absolute ones
        /// take longitude and latitude; the rest of the arc signature keeps the same order.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_arc_create_relative_arc_layer(IntPtr ptr, double bearing, double distance, double radius, double start_angle, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_arc_create_relative_arc_object(IntPtr ptr, double bearing, double distance, double radius, double start_angle, double sweep_angle);

        /// <summary>
        /// The centre is set as bearing, then distance. Passing a longitude and latitude pair here
        /// compiles, since both are two doubles, but means something different.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arc_set_center(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arc_get_center(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arc_set_radius(IntPtr ptr, double radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_arc_get_radius(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arc_set_start_bearing(IntPtr ptr, double start_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_arc_get_start_bearing(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arc_set_sweep_angle(IntPtr ptr, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_arc_get_sweep_angle(IntPtr ptr);

        #endregion

        #region relative arrow

        /// <summary>
        /// Relative arrows take start and end as two bearing and distance pairs, with the head and
        /// stem setters of the absolute arrow.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_arrow_create_relative_arrow_layer(IntPtr ptr, double start_bearing, double start_distance, double end_bearing, double end_ldistance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_arrow_create_relative_arrow_object(IntPtr ptr, double start_bearing, double start_distance, double end_bearing, double end_ldistance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arrow_set_start(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arrow_get_start(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arrow_set_end(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arrow_get_end(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arrow_set_head_width(IntPtr ptr, double width);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float relative_arrow_get_head_width(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arrow_set_head_height(IntPtr ptr, double height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float relative_arrow_get_head_height(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_arrow_set_stem_thick(IntPtr ptr, double stem_thick);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float relative_arrow_get_stem_thick(IntPtr ptr);

        #endregion

        #region relative block arc

        /// <summary>
        /// As with every declaration here, the C# name is the export that is looked up, so these
        /// creator names must stay exactly as the library exports them. The setters below use the
        /// relative_block_arc_ prefix.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_block_create_relative_block_arc_layer(IntPtr ptr, double bearing, double distance, double outer_radius, double inner_radius, double start_angle, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_block_create_relative_block_arc_object(IntPtr ptr, double bearing, double distance, double outer_radius, double inner_radius, double start_angle, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_block_arc_set_center(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_block_arc_get_center(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_block_arc_set_inner_radius(IntPtr ptr, double inner_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_block_arc_get_inner_radius(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_block_arc_set_outer_radius(IntPtr ptr, double outer_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_block_arc_get_outer_radius(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_block_arc_set_start_bearing(IntPtr ptr, double start_bearing);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_block_arc_get_start_bearing(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_block_arc_set_sweep_angle(IntPtr ptr, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_block_arc_get_sweep_angle(IntPtr ptr);

        #endregion

        #region relative circle

        /// <summary>
        /// num_points has no default here, just as in the absolute circle.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_circle_create_relative_circle_layer(IntPtr ptr, double bearing, double distance, double radius, int num_points);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_circle_create_relative_circle_object(IntPtr ptr, double bearing, double distance, double radius, int num_points);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_circle_set_center(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_circle_get_center(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_circle_set_radius(IntPtr ptr, double radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_circle_get_radius(IntPtr ptr);

        #endregion

        #region relative donut

        /// <summary>
        /// Outer radius comes before inner radius, as in the absolute donut.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_donut_create_relative_donut_layer(IntPtr ptr, double bearing, double distance, double outer_radius, double inner_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_donut_create_relative_donut_object(IntPtr ptr, double bearing, double distance, double outer_radius, double inner_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_donut_set_center(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_donut_get_center(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_donut_set_inner_radius(IntPtr ptr, double inner_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_donut_get_inner_radius(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_donut_set_outer_radius(IntPtr ptr, double outer_radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_donut_get_outer_radius(IntPtr ptr);

        #endregion

        #region relative ellipse

        /// <summary>
        /// rotation is required here, unlike the absolute ellipse, where it defaults to 0;
        /// num_points still defaults to 64 when omitted.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_ellipse_create_relative_ellipse_layer(IntPtr ptr, double bearing, double distance, double width, double height, double rotation, int num_points = 64);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_ellipse_create_relative_ellipse_object(IntPtr ptr, double bearing, double distance, double width, double height, double rotation, int num_points = 64);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_ellipse_set_center(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_ellipse_get_center(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_ellipse_set_width(IntPtr ptr, double width);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_ellipse_get_width(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_ellipse_set_height(IntPtr ptr, double height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_ellipse_get_height(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_ellipse_set_rotation(IntPtr ptr, double rotation);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_ellipse_get_rotation(IntPtr ptr);

        #endregion

        #region relative line

        /// <summary>
        /// Relative lines keep the absolute line's head and tail float width and height pairs.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_line_create_relative_line_layer(IntPtr ptr, double start_bearing, double start_distance, double end_bearing, double end_distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_line_create_relative_line_object(IntPtr ptr, double start_bearing, double start_distance, double end_bearing, double end_distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_line_set_start(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_line_get_start(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_line_set_end(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_line_get_end(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_line_set_head_end(IntPtr ptr, float width, float height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_line_get_head_end(IntPtr ptr, ref float width, ref float height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_line_set_tail_end(IntPtr ptr, float width, float height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_line_get_tail_end(IntPtr ptr, ref float width, ref float height);

        #endregion

        #region relative pie

        /// <summary>
        /// The relative pie repeats the relative arc's parameters in the same order.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_pie_create_relative_pie_layer(IntPtr ptr, double bearing, double distance, double radius, double start_angle, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_pie_create_relative_pie_object(IntPtr ptr, double bearing, double distance, double radius, double start_angle, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_pie_set_center(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_pie_get_center(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_pie_set_radius(IntPtr ptr, double radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_pie_get_radius(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_pie_set_start_bearing(IntPtr ptr, double start_bearing);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_pie_get_start_bearing(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_pie_set_sweep_angle(IntPtr ptr, double sweep_angle);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_pie_get_sweep_angle(IntPtr ptr);

        #endregion

        #region relative pivot

        /// <summary>
        /// The pivot's position is set as an offset of bearing and distance, not as a centre.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_pivot_create_relative_pivot_layer(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_pivot_create_relative_pivot_object(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_pivot_set_offset(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_pivot_get_offset(IntPtr ptr, ref double bearing, ref double distance);

        #endregion

        #region relative point

        /// <summary>
        /// Relative points use the same bearing and distance offset pair as relative pivots.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_point_create_relative_point_layer(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_point_create_relative_point_object(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_point_set_offset(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_point_get_offset(IntPtr ptr, ref double bearing, ref double distance);

        #endregion

        #region relative polygon

        /// <summary>
        /// Relative polygons take one EnBearingDistance path with its count and have no holes
        /// parameters, unlike the absolute polygon.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_polygon_create_relative_polygon_layer(IntPtr ptr, [In] EnBearingDistance[] polygon_path, int polygon_count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_polygon_create_relative_polygon_object(IntPtr ptr, [In] EnBearingDistance[] polygon_path, int polygon_count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_polygon_set_polygon(IntPtr ptr, [In] EnBearingDistance[] polygon_path, int polygon_count);

        /// <summary>
        /// Count then fill, as for the other point lists; the getter's buffer has no length.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int relative_polygon_get_points_count(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_polygon_get_points(IntPtr ptr, EnBearingDistance[] buf);

        #endregion

        #region relative polyline

        /// <summary>
        /// Relative polylines take an EnBearingDistance path and its count, with the same count and
        /// fill getter pair.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_polyline_create_relative_polyline_layer(IntPtr ptr, [In] EnBearingDistance[] path, int count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_polyline_create_relative_polyline_object(IntPtr ptr, [In] EnBearingDistance[] path, int count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_polyline_set_points(IntPtr ptr, [In] EnBearingDistance[] points, int count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int relative_polyline_get_points_count(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_polyline_get_points(IntPtr ptr, EnBearingDistance[] buf);

        #endregion

        #region relative rectangle

        /// <summary>
        /// Relative rectangles set their rotation after creation, as absolute ones do.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_rectangle_create_relative_rectangle_layer(IntPtr ptr, double bearing, double distance, double width, double height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_rectangle_create_relative_rectangle_object(IntPtr ptr, double bearing, double distance, double width, double height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_rectangle_set_center(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_rectangle_set_width(IntPtr ptr, double width);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_rectangle_set_height(IntPtr ptr, double height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_rectangle_set_rotation(IntPtr ptr, double rotation);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_rectangle_get_center(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_rectangle_get_width(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_rectangle_get_height(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double relative_rectangle_get_rotation(IntPtr ptr);

        #endregion

        #region relative spline

        /// <summary>
        /// Relative splines take an EnBearingDistance path and its count, read back with the same
        /// count and fill pair.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_spline_create_relative_spline_layer(IntPtr map_layer_ptr, [In] EnBearingDistance[] path, int count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_spline_create_relative_spline_object(IntPtr map_layer_ptr, [In] EnBearingDistance[] path, int count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_spline_set_points(IntPtr ptr, [In] EnBearingDistance[] path, int count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int relative_spline_get_points_count(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_spline_get_points(IntPtr ptr, EnBearingDistance[] buf);

        #endregion

        #region relative square point

        /// <summary>
        /// Size is a float fixed at creation and changeable afterwards, as for absolute square
        /// points.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_square_point_create_relative_square_point_layer(IntPtr map_layer_ptr, double bearing, double distance, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_square_point_create_relative_square_point_object(IntPtr map_layer_ptr, double bearing, double distance, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_square_point_set_offset(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_square_point_get_offset(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_square_point_set_size(IntPtr ptr, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float relative_square_point_get_size(IntPtr ptr);

        #endregion

        #region relative symbol marker

        /// <summary>
        /// Relative symbol markers take the same raw-bytes key as absolute ones.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_symbol_marker_create_relative_symbol_marker_layer(IntPtr layer_ptr, double bearing, double distance, byte[] key);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_symbol_marker_create_relative_symbol_marker_object(IntPtr layer_ptr, double bearing, double distance, byte[] key);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_symbol_marker_set_symbol(IntPtr ptr, byte[] key);

        /// <summary>
        /// The key is read back with the one-element int array size form again.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_symbol_marker_get_symbol(IntPtr ptr, byte[] buf, int[] buf_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_symbol_marker_set_offset(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_symbol_marker_get_offset(IntPtr ptr, ref double bearing, ref double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_symbol_marker_set_scale(IntPtr ptr, double scale_x, double scale_y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_symbol_marker_get_scale(IntPtr ptr, ref double scale_x, ref double scale_y);
        #endregion

        #region relative text marker

        /// <summary>
        /// Text is passed as raw bytes here too, so encoding and termination are left to the
        /// caller.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_text_marker_create_relative_text_marker_layer(IntPtr layer_ptr, double bearing, double distance, byte[] text);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t relative_text_marker_create_relative_text_marker_object(IntPtr layer_ptr, double bearing, double distance, byte[] text);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_text_marker_set_text(IntPtr ptr, byte[] text);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_text_marker_set_offset(IntPtr ptr, double bearing, double distance);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_text_marker_get_offset(IntPtr ptr, ref double bearing, ref double distance);

        /// <summary>
        /// Text and font family are read into caller byte buffers with capacity passed by ref.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_text_marker_get_text(IntPtr ptr, byte[] buf, ref int buf_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_text_marker_set_font_family(IntPtr ptr, byte[] font_family);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_text_marker_get_font_family(IntPtr ptr, byte[] buf, ref int buf_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_text_marker_set_font_size(IntPtr ptr, float font_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float relative_text_marker_get_font_size(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_text_marker_set_text_align(IntPtr ptr, byte align);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte relative_text_marker_get_text_align(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void relative_text_marker_set_text_vertical_align(IntPtr ptr, byte align);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte relative_text_marker_get_text_vertical_align(IntPtr ptr);

        #endregion

        #region annotation

        /// <summary>
        /// Annotations carry a translation of two doubles and a rotation, and each is paired with a
        /// coordinate reference selector set as an int.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void annotation_set_translation(IntPtr ptr, double x, double y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void annotation_get_translation(IntPtr ptr, ref double x, ref double y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void annotation_set_rotation(IntPtr ptr, double rotation);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double annotation_get_rotation(IntPtr ptr);

        /// <summary>
        /// The CRS selectors here are ints, while the constraint objects below use bytes for
        /// theirs, so the same managed enum needs a different cast for each.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void annotation_set_translation_crs(IntPtr ptr, int crs);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int annotation_get_translation_crs(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void annotation_set_rotation_crs(IntPtr ptr, int crs);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int annotation_get_rotation_crs(IntPtr ptr);

        #endregion

        #region canvas annotation

        /// <summary>
        /// Canvas annotation size is given in ints, set at creation and changeable through the
        /// width and height setters.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t canvas_annotation_create_canvas_annotation_layer(IntPtr ptr, int width, int height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t canvas_annotation_create_canvas_annotation_object(IntPtr ptr, int width, int height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int canvas_annotation_get_width(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void canvas_annotation_set_width(IntPtr ptr, int width);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int canvas_annotation_get_height(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void canvas_annotation_set_height(IntPtr ptr, int height);

        /// <summary>
        /// Drawings are created by calls that return a bare IntPtr, not enchart2d_object_info_t,
        /// and removal takes such a drawing IntPtr together with the annotation handle.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void canvas_annotation_remove_canvas_drawing(IntPtr ptr, IntPtr drawing);

        #endregion

        #region canvas drawing

        /// <summary>
        /// Drawing transforms are floats, unlike the double annotation translation and rotation;
        /// each part of the transform has its own setter, and no getters are declared for them.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void canvas_drawing_set_translation(IntPtr ptr, float x, float y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void canvas_drawing_set_scale(IntPtr ptr, float x, float y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void canvas_drawing_set_rotation(IntPtr ptr, float rotation);

        /// <summary>
        /// Z-index on a drawing is its own export, separate from object_set_zIndex.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void canvas_drawing_set_z_index(IntPtr ptr, int z_index);

        #endregion

        #region rect drawing

        /// <summary>
        /// Rect drawings are given by a centre cx, cy and a size, all floats; rect_drawing_set_rect
        /// replaces all four values in one call.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr rect_drawing_create_rect_drawing(IntPtr ptr, float cx, float cy, float width, float height);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void rect_drawing_set_rect(IntPtr ptr, float cx, float cy, float width, float height);

        #endregion

        #region circle drawing

        /// <summary>
        /// Circle drawings use a float centre and radius, replaced together by
        /// circle_drawing_set_circle.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr circle_drawing_create_circle_drawing(IntPtr ptr, float cx, float cy, float radius);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void circle_drawing_set_circle(IntPtr ptr, float cx, float cy, float radius);

        #endregion

        #region polygon drawing

        /// <summary>
        /// Polygon drawings take EnXY points, not EnLonLat, together with a count for the array.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr polygon_drawing_create_polygon_drawing(IntPtr ptr, [In] EnXY[] shell, int shell_count);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void polygon_drawing_set_polygon(IntPtr ptr, [In] EnXY[] shell, int shell_count);

        #endregion

        #region path drawing

        /// <summary>
        /// Created with only the annotation handle; its content comes from path_drawing_set_path.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr path_drawing_create_path_drawing(IntPtr ptr);

        /// <summary>
        /// Takes a raw EnPathCmd pointer, so callers need an unsafe context and pinned memory, for
        /// example fixed (EnPathCmd* p = cmds) with count cmds.Length, or stackalloc for short
        /// paths. No marshaling copy is made, and the pointer has to stay valid for the whole call.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static unsafe extern void path_drawing_set_path(IntPtr ptr, EnPathCmd* cmds, int count);

        #endregion

        #region off screen indicator

        /// <summary>
        /// Off-screen indicators are created from the handle alone; the enabled state and the
        /// padding are set afterwards.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t off_screen_indicator_create_off_screen_indicator_layer(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t off_screen_indicator_create_off_screen_indicator_object(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void off_screen_indicator_set_enabled(IntPtr ptr, int enabled);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int off_screen_indicator_get_enabled(IntPtr ptr);

        /// <summary>
        /// Padding is four doubles in the order left, top, right, bottom, and it is read back
        /// through four refs in the same order.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void off_screen_indicator_set_padding(IntPtr ptr, double left, double top, double right, double bottom);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void off_screen_indicator_get_padding(IntPtr ptr, ref double left, ref double top, ref double right, ref double bottom);

        /// <summary>
        /// Active state is reported as an int and has no setter, so it is read-only from this side.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int off_screen_indicator_get_active(IntPtr ptr);

        #endregion

        #region pivot annotation

        /// <summary>
        /// Pivot annotations take no arguments beyond the handle.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t pivot_annotation_create_pivot_annotation_layer(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t pivot_annotation_create_pivot_annotation_object(IntPtr ptr);

        #endregion

        #region symbol annotation

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t symbol_annotation_create_symbol_annotation_layer(IntPtr ptr, byte[] key);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t symbol_annotation_create_symbol_annotation_object(IntPtr ptr, byte[] key);

        /// <summary>
        /// Changing an annotation's symbol returns an int, while symbol_marker_set_symbol returns
        /// void; the result is passed back untranslated.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int symbol_annotation_set_symbol(IntPtr ptr, byte[] key);

        /// <summary>
        /// Annotation scale is two floats, while marker scale is two doubles.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void symbol_annotation_set_scale(IntPtr ptr, float x, float y);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void symbol_annotation_get_scale(IntPtr ptr, ref float x, ref float y);

        #endregion

        #region text annotation

        /// <summary>
        /// Text annotations take only the raw text bytes at creation; font, weight, decoration and
        /// alignments are set afterwards.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t text_annotation_create_text_annotation_layer(IntPtr ptr, byte[] text);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t text_annotation_create_text_annotation_object(IntPtr ptr, byte[] text);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_annotation_set_text(IntPtr ptr, byte[] text);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_annotation_get_text(IntPtr ptr, byte[] buf, ref int buf_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_annotation_set_font_family(IntPtr ptr, byte[] fontfamily);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_annotation_get_font_family(IntPtr ptr, byte[] buf, ref int buf_size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_annotation_set_font_size(IntPtr ptr, float size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern float text_annotation_get_font_size(IntPtr ptr);

        /// <summary>
        /// Weight and decoration are single bytes like the alignments, so the same range and
        /// numbering rule applies.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_annotation_set_font_weight(IntPtr ptr, byte font_weight);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte text_annotation_get_font_weight(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_annotation_set_text_decoration(IntPtr ptr, byte decoration);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte text_annotation_get_text_decoration(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_annotation_set_text_align(IntPtr ptr, byte align);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte text_annotation_get_text_align(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void text_annotation_set_text_vertical_align(IntPtr ptr, byte align);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte text_annotation_get_text_vertical_align(IntPtr ptr);

        #endregion

        #region constraint object

        /// <summary>
        /// Constraint objects share a double rotation and a byte CRS selector.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void constraint_object_set_rotation(IntPtr ptr, double rotation);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double constraint_object_get_rotation(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void constraint_object_set_rotation_crs(IntPtr ptr, byte crs);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte constraint_object_get_rotation_crs(IntPtr ptr);

        #endregion

        #region binary constraint object

        /// <summary>
        /// from and to are ulong identifiers, not IntPtr handles, so an object's identifier has to
        /// be obtained before it can be linked. Swapping the two ulongs still compiles.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void binary_constraint_object_set_from(IntPtr ptr, ulong from);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong binary_constraint_object_get_from(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void binary_constraint_object_set_to(IntPtr ptr, ulong to);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong binary_constraint_object_get_to(IntPtr ptr);

        /// <summary>
        /// The offset is one double with its own byte CRS selector.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void binary_constraint_object_set_offset(IntPtr ptr, double offset);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern double binary_constraint_object_get_offset(IntPtr ptr);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void binary_constraint_object_set_offset_crs(IntPtr ptr, byte crs);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte binary_constraint_object_get_offset_crs(IntPtr ptr);

        #endregion

        #region nary constraint object

        /// <summary>
        /// Objects go out as a ulong array with its length in size, since the array arrives as a
        /// bare pointer.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void nary_constraint_object_set_objects(IntPtr ptr, [In] ulong[] objects, int size);

        /// <summary>
        /// Reading the objects needs a preallocated ulong array, with its capacity passed by ref.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void nary_constraint_object_get_objects(IntPtr ptr, ulong[] buf, ref int buf_size);

        /// <summary>
        /// Offsets go out as a double array with its length; for new double[] { 1.5, 2.0, 0.0 },
        /// size is 3.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void nary_constraint_object_set_offset(IntPtr ptr, [In] double[] offset, int size);

        /// <summary>
        /// Chosen by overload resolution when the call passes an int index and a single double,
        /// instead of the array form above.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void nary_constraint_object_set_offset(IntPtr ptr, int index, double offset);

        /// <summary>
        /// Offsets are read back into a caller double array with its capacity passed by ref,
        /// mirroring nary_constraint_object_get_objects.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void nary_constraint_object_get_offset(IntPtr ptr, double[] buf, ref int buf_size);

        #endregion

        #region unary constraint object

        /// <summary>
        /// A unary constraint refers to one ulong identifier, set and read as a single value.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void unary_constraint_object_set_object(IntPtr ptr, ulong obj);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong unary_constraint_object_get_object(IntPtr ptr);

        #endregion

        #region constraint area pivot

        /// <summary>
        /// Area pivot constraints are created from a ulong array of identifiers and its length.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_area_pivot_create_constraint_area_pivot_layer(IntPtr ptr, [In] ulong[] objects, int size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_area_pivot_create_constraint_area_pivot_object(IntPtr ptr, [In] ulong[] objects, int size);

        #endregion

        #region constraint line

        /// <summary>
        /// Constraint lines are created from two identifiers, from and then to.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_line_create_constraint_line_layer(IntPtr ptr, ulong from, ulong to);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_line_create_constraint_line_object(IntPtr ptr, ulong from, ulong to);

        #endregion

        #region constraint line pivot

        /// <summary>
        /// Line pivot constraints take the same from and to pair as constraint lines.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_line_pivot_create_constraint_line_pivot_layer(IntPtr ptr, ulong from, ulong to);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_line_pivot_create_constraint_line_pivot_object(IntPtr ptr, ulong from, ulong to);

        #endregion

        #region constraint pivot

        /// <summary>
        /// Pivot constraints are created from a single identifier.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_pivot_create_constraint_pivot_layer(IntPtr ptr, ulong obj);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_pivot_create_constraint_pivot_object(IntPtr ptr, ulong obj);

        #endregion

        #region constraint point

        /// <summary>
        /// Point constraints are also created from a single identifier.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_point_create_constraint_point_layer(IntPtr ptr, ulong obj);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_point_create_constraint_point_object(IntPtr ptr, ulong obj);

        #endregion

        #region constraint polygon

        /// <summary>
        /// Polygon constraints take a ulong array of identifiers with its length, like area pivots.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_polygon_create_constraint_polygon_layer(IntPtr ptr, [In] ulong[] objects, int size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_polygon_create_constraint_polygon_object(IntPtr ptr, [In] ulong[] objects, int size);

        #endregion

        #region constraint polyline

        /// <summary>
        /// Polyline constraints take the same identifier array and length form.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_polyline_create_constraint_polyline_layer(IntPtr ptr, [In] ulong[] objects, int size);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern enchart2d_object_info_t constraint_polyline_create_constraint_polyline_object(IntPtr ptr, [In] ulong[] objects, int size);

        #endregion

        #region image

        /// <summary>
        /// The image registry is global to the engine, not per chart. Each call returns 0 on
        /// success; for contains_image, 0 means the key is registered.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int contains_image([MarshalAs(UnmanagedType.LPUTF8Str)] string key);

        /// <summary>
        /// Both the key and the path go out as UTF-8 copies that live only for the duration of the
        /// call.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int insert_image([MarshalAs(UnmanagedType.LPUTF8Str)] string key, [MarshalAs(UnmanagedType.LPUTF8Str)] string path);

        /// <summary>
        /// Removal takes only the key, with no chart handle, like the other image calls.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern int remove_image([MarshalAs(UnmanagedType.LPUTF8Str)] string key);

        #endregion

        #region layer

        /// <summary>
        /// Generic layer z-index, visibility and alpha take any layer IntPtr, and visible is an
        /// int, not a bool.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void layer_set_zIndex(IntPtr ptr, int zIndex);

        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void layer_set_visible(IntPtr ptr, int visible);

        /// <summary>
        /// This is the generic layer alpha, separate from the elevation and satellite alpha setters
        /// above, which have their own exports.
        /// </summary>
        [DllImport(ENCHART2D, CallingConvention = CallingConvention.Cdecl)]
        public static extern void layer_set_alpha(IntPtr ptr, float alpha);

        #endregion
    }
}
