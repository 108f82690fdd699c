/*
 * Arrow exposes a native arrow described by start and end points plus head and stem sizes.
 * Construction on a MapLayer uses the arrow_ functions, and construction under a Pivot or
 * PivotAnnotation uses the relative_arrow_ functions. In both cases the base Geometry receives the
 * creation call as a delegate. Each accessor tests IsChild and forwards to the matching family
 * using Handle. A System.Windows.Point is split into X and Y on the way in, and a new Point is
 * built from two ref doubles on the way out. Head and stem sizes travel as float, unlike the
 * double coordinates.
 */
using System;
using System.Windows;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;

namespace Enchart2dSharp.Objects.Geometries
{
    public class Arrow : Geometry
    {
        /// <summary>
        /// Start and end X and Y go straight into the layer creation function with layer.Handle; no
        /// conversion happens here.
        /// </summary>
        public Arrow(
            MapLayer layer,
            Point start,
            Point end
        ) : base(layer, () => Enchart2dApi.arrow_create_arrow(layer.Handle, start.X, start.Y, end.X, end.Y))
        {
            Type = ObjectType.Arrow;
        }

        /// <summary>
        /// For a Pivot parent the same unconverted points are handed to the relative creation
        /// function together with parent.Handle.
        /// </summary>
        public Arrow(
            Pivot parent,
            Point start,
            Point end
        ) : base(parent, () => Enchart2dApi.relative_arrow_create_relative_arrow(parent.Handle, start.X, start.Y, end.X, end.Y))
        {
            Type = ObjectType.Arrow;
        }
        
        /// <summary>
        /// Identical to the Pivot overload except for the parent type.
        /// </summary>
        public Arrow(
            PivotAnnotation parent,
            Point start,
            Point end
        ) : base(parent, () => Enchart2dApi.relative_arrow_create_relative_arrow(parent.Handle, start.X, start.Y, end.X, end.Y))
        {
            Type = ObjectType.Arrow;
        }
        
        /// <summary>
        /// Binds to an existing native arrow by handle and id instead of creating one.
        /// </summary>
        internal Arrow(IParentNode parent, nint handle, UInt64 id) : base(parent, handle, id)
        {
            Type = ObjectType.Arrow;
        }
        
        /// <summary>
        /// Start and end are set by separate native calls, so moving the whole arrow takes two
        /// calls.
        /// </summary>
        public void SetStart(Point start)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_arrow_set_start(Handle, start.X, start.Y);
            }
            else
            {
                Enchart2dApi.arrow_set_start(Handle, start.X, start.Y);
            }
        }
        
        public Point GetStart()
        {
            // The zeros meet the ref rule, so a native call that writes nothing yields the point
            // (0, 0).
            double x = 0, y = 0;
            
            if (IsChild)
            {
                Enchart2dApi.relative_arrow_get_start(Handle, ref x, ref y);
            }
            else
            {
                Enchart2dApi.arrow_get_start(Handle, ref x, ref y);
            }

            return new Point(x, y);
        }
        
        public void SetEnd(Point end)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_arrow_set_end(Handle, end.X, end.Y);
            }
            else
            {
                Enchart2dApi.arrow_set_end(Handle, end.X, end.Y);
            }
        }
        
        public Point GetEnd()
        {
            double x = 0, y = 0;
            
            if (IsChild)
            {
                Enchart2dApi.relative_arrow_get_end(Handle, ref x, ref y);
            }
            else
            {
                Enchart2dApi.arrow_get_end(Handle, ref x, ref y);
            }

            return new Point(x, y);
        }
        
        /// <summary>
        /// Head width, head height and stem thickness are floats forwarded as given. No check is
        /// made here, so zero or negative values reach the native call unchanged.
        /// </summary>
        public void SetHeadWidth(float headWidth)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_arrow_set_head_width(Handle, headWidth);
            }
            else
            {
                Enchart2dApi.arrow_set_head_width(Handle, headWidth);
            }
        }
        
        public float GetHeadWidth()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_arrow_get_head_width(Handle);
            }

            return Enchart2dApi.arrow_get_head_width(Handle);
        }    
        
        public void SetHeadHeight(float  headHeight)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_arrow_set_head_height(Handle,headHeight);
            }
            else
            {
                Enchart2dApi.arrow_set_head_height(Handle, headHeight);
            }
        }
        
        public float GetHeadHeight()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_arrow_get_head_height(Handle);
            }

            return Enchart2dApi.arrow_get_head_height(Handle);
        }

        public void SetStemThick(float stemThick)
        {
            if (IsChild)
            {
                Enchart2dApi.relative_arrow_set_stem_thick(Handle, stemThick);
            }
            else
            {
                Enchart2dApi.arrow_set_stem_thick(Handle, stemThick);
            }
        }
        
        public float GetStemThick()
        {
            if (IsChild)
            {
                return Enchart2dApi.relative_arrow_get_stem_thick(Handle);
            }

            return Enchart2dApi.arrow_get_stem_thick(Handle);
        }
    }
}
