/*
 * BlockArc wraps a native object described by a center, an outer and an inner radius, a start
 * bearing and a sweep angle. Construction on a layer gives an absolute longitude and latitude for
 * the center. Construction under a Pivot or PivotAnnotation gives a bearing and distance from the
 * parent and goes through relative_block_create_relative_block_arc. After creation, every accessor
 * passes Handle and branches on IsChild between the relative_block_arc_ and block_arc_ functions.
 * The class stores none of these values itself, so each getter reads the current native state.
 */
using System;
using System.Windows;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;

namespace Enchart2dSharp.Objects.Geometries
{
    public class BlockArc : Geometry
    {
        /// <summary>
        /// Outer and inner radius are passed in that order and are never compared here, so an inner
        /// radius larger than the outer one reaches the native call as given.
        /// </summary>
        public BlockArc(
            MapLayer layer,
            double lon,
            double lat,
            double outer_radius,
            double inner_radius,
            double startBearing,
            double sweepAngle
        ) : base(layer,
            () => Enchart2dApi.block_arc_create_block_arc(layer.Handle, lon, lat, outer_radius, inner_radius,
                startBearing, sweepAngle))
        {
            Type = ObjectType.BlockArc;
        }

        /// <summary>
        /// The relative creation function carries the relative_block_ prefix, while the accessors
        /// use relative_block_arc_. Creation is called with parent.Handle, and the accessors later
        /// use the object's own Handle.
        /// </summary>
        public BlockArc(
            Pivot parent,
            double bearing,
            double distance,
            double outer_radius,
            double inner_radius,
            double startBearing,
            double sweepAngle
        ) : base(parent,
            () => Enchart2dApi.relative_block_create_relative_block_arc(parent.Handle, bearing, distance, outer_radius,
                inner_radius, startBearing,
                sweepAngle))
        {
            Type = ObjectType.BlockArc;
        }
        
        /// <summary>
        /// Identical to the Pivot overload except for the parent type.
        /// </summary>
        public BlockArc(
            PivotAnnotation parent,
            double bearing,
            double distance,
            double outer_radius,
            double inner_radius,
            double startBearing,
            double sweepAngle
        ) : base(parent,
            () => Enchart2dApi.relative_block_create_relative_block_arc(parent.Handle, bearing, distance, outer_radius,
                inner_radius, startBearing,
                sweepAngle))
        {
            Type = ObjectType.BlockArc;
        }

        /// <summary>
        /// Attaches to an existing native block arc by handle and id, with no creation call.
        /// </summary>
        internal BlockArc(IParentNode parent, nint handle, UInt64 id) : base(parent, handle, id)
        {
            Type = ObjectType.BlockArc;
        }
        
        public void SetCenter(double lon, double lat)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_block_arc_set_center(Handle, lon, lat);
            }
            else
            {
                Enchart2dApi.block_arc_set_center(Handle, lon, lat);
            }
        }

        public Point GetCenter()
        {
            // Zeroed to satisfy the ref rule, so the center reads as (0, 0) if the native call
            // writes nothing.
            double lon = 0, lat = 0;
            if (IsChild)
            {
                Enchart2dApi.relative_block_arc_get_center(Handle, ref lon, ref lat);
            }
            else
            {
                Enchart2dApi.block_arc_get_center(Handle, ref lon, ref lat);
            }

            return new Point(lon, lat);
        }

        /// <summary>
        /// Outer and inner radius have separate setters. Changing both takes two native calls, and
        /// between them the object holds the new outer radius alongside the old inner one.
        /// </summary>
        public void SetOuterRadius(double outerRadius)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_block_arc_set_outer_radius(Handle, outerRadius);
            }
            else
            {
                Enchart2dApi.block_arc_set_outer_radius(Handle, outerRadius);
            }
        }

        public double GetOuterRadius()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_block_arc_get_outer_radius(Handle);
            }

            return Enchart2dApi.block_arc_get_outer_radius(Handle);
        }

        public void SetInnerRadius(double innerRadius)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_block_arc_set_inner_radius(Handle, innerRadius);
            }
            else
            {
                Enchart2dApi.block_arc_set_inner_radius(Handle, innerRadius);
            }
        }

        // 获取半径
        public double GetInnerRadius()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_block_arc_get_inner_radius(Handle);
            }

            return Enchart2dApi.block_arc_get_inner_radius(Handle);
        }

        // 设置起始方位角
        public void SetStartBearing(double startAngle)
        {
            // The startAngle argument is forwarded unchanged to the start bearing functions of
            // whichever family IsChild selects.
            if (IsChild)
            {
                Enchart2dApi.relative_block_arc_set_start_bearing(Handle, startAngle);
            }
            else
            {
                Enchart2dApi.block_arc_set_start_bearing(Handle, startAngle);
            }
        }

        // 获取起始方位角
        public double GetStartBearing()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_block_arc_get_start_bearing(Handle);
            }

            return Enchart2dApi.block_arc_get_start_bearing(Handle);
        }

        // 设置扫过角度
        public void SetSweepAngle(double sweepAngle)
        {
            // The sweep angle is passed as given, with no sign or range check on this side.
            if (IsChild)
            {
                Enchart2dApi.relative_block_arc_set_sweep_angle(Handle, sweepAngle);
            }
            else
            {
                Enchart2dApi.block_arc_set_sweep_angle(Handle, sweepAngle);
            }
        }

        // 获取扫过角度
        public double GetSweepAngle()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_block_arc_get_sweep_angle(Handle);
            }

            return Enchart2dApi.block_arc_get_sweep_angle(Handle);
        }
    }
}
