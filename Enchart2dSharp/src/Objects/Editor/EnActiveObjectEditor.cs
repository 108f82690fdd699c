/*
 * Provides a single shared editor for dragging the active object of a map layer. Calls run in this
 * order: AttachedActiveObject records the layer and marks the object active, BeginEdit gets a
 * control-unit handle at x, y, and Update moves it. CommitEdit then finishes the edit and clears
 * the handle, and DetachedActiveObject clears the active object and both fields.
 */
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Editor;

public sealed class EnActiveObjectEditor
{
    private static readonly Lazy<EnActiveObjectEditor> _instance = new(() => new EnActiveObjectEditor());
    private EnMapLayer _layer = null;
    private nint _handle = nint.Zero;

    public bool IsAttached => _layer is not null;
    
    public bool IsEditBegin => _handle != nint.Zero;

    public static EnActiveObjectEditor Instance => _instance.Value;

    public void AttachedActiveObject(EnObject obj)
    {
        // Returns quietly for a null, uninitialized or layerless object, leaving the current state
        // unchanged.
        if(obj is null || !obj.Init || obj.Layer is null) return;
        _layer = obj.Layer;
        Enchart2dApi.map_layer_set_active_object(_layer.Handle, obj.Handle);
    }

    public void BeginEdit(double x, double y, uint tolerance = 1)
    {
        if(_layer is null) return;
        _handle = Enchart2dApi.map_layer_begin_control_unit(_layer.Handle, x, y, tolerance);
    }
   
    public void Update(double x, double y)
    {
        if(_handle == nint.Zero) return;
        Enchart2dApi.map_layer_update_control_unit(_handle, x, y);
    }

    public void CommitEdit()
    {
        if(_handle == nint.Zero) return;
        Enchart2dApi.map_layer_commit_control_unit(_handle);
        _handle = nint.Zero;
    }

    public void DetachedActiveObject()
    {
        if(_layer is null) return;
        Enchart2dApi.map_layer_remove_active_object(_layer.Handle);
        _handle = nint.Zero;
        _layer = null;
    }
}
