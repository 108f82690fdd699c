/*
 * Wraps a native rectangle given by a center longitude and latitude, a width, a height and a
 * rotation. Constructors create it on a map layer or under a parent object through the base
 * initializer lambda. The setters and getters read and write these values directly on the native
 * object by handle.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic
{
    /// <summary>
    /// 矩形对象
    /// </summary>
    public class EnRectangle : EnObject
    {
        public override EnObjectType Type => EnObjectType.Rectangle;

        /// <summary>
        /// 构造一个矩形对象
        /// </summary>
        /// <param name="layer">地图图层</param>
        /// <param name="lon">中心点</param>
        /// <param name="lat">中心点</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        public EnRectangle(EnMapLayer layer, double lon, double lat, double width, double height) : base(layer, () =>
        {
            // Arguments are forwarded unchanged: the center first, then the width and height.
            return Enchart2dApi.rectangle_create_rectangle_layer(layer.Handle, lon, lat, width, height);
        })
        {
            
        }

        /// <summary>
        /// 构造一个矩形对象
        /// </summary>
        /// <param name="parent">父对象</param>
        /// <param name="lon">中心点</param>
        /// <param name="lat">中心点</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        public EnRectangle(EnObject parent, double lon, double lat, double width, double height) : base(parent, () =>
        {
            return Enchart2dApi.rectangle_create_rectangle_object(parent.Handle, lon, lat, width, height);
        })
        {
            
        }

        /// <summary>
        /// Adopts an existing native rectangle by handle and id instead of creating one.
        /// </summary>
        internal EnRectangle(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
        {
            
        }

        public void SetCenter(double lon, double lat) => Enchart2dApi.rectangle_set_center(Handle, lon, lat);

        public EnLonLat GetCenter()
        {
            // lon and lat start at 0 and are overwritten by the native call through ref. The pair
            // is then returned as one EnLonLat.
            double lon = 0, lat = 0;
            Enchart2dApi.rectangle_get_center(Handle, ref lon, ref lat);
            return new EnLonLat(lon, lat);
        }

        public void SetWidth(double width) => Enchart2dApi.rectangle_set_width(Handle, width);
        public double GetWidth() => Enchart2dApi.rectangle_get_width(Handle);

        public void SetHeight(double height) => Enchart2dApi.rectangle_set_height(Handle, height);
        public double GetHeight() => Enchart2dApi.rectangle_get_height(Handle);

        /// <summary>
        /// Rotation here goes through the rectangle's own native functions.
        /// </summary>
        public void SetRotation(double rotation) => Enchart2dApi.rectangle_set_rotation(Handle, rotation);
        public double GetRotation() => Enchart2dApi.rectangle_get_rotation(Handle);
    }
}
