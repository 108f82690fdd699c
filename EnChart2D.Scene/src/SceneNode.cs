using System.Collections.Concurrent;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using EnChart2D.Scene.Internal;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace EnChart2D.Scene;

public abstract class SceneNode : IDisposable
{
    /// <summary>Cache of the [EnState] fields of each type.</summary>
    private static readonly ConcurrentDictionary<Type, FieldInfo[]> _enStateFieldCache = new();

    /// <summary>Cache for VersionlessName saved in EncTypeName of nodes.</summary>
    private static readonly ConcurrentDictionary<Type, string> _encTypeNameCache = new();

    /// <summary>
    /// Computed once per type; a duplicate name makes that type's lookup throw each call.
    /// </summary>
    internal static FieldInfo[] GetEnStateFields(Type t) => _enStateFieldCache.GetOrAdd(t, type  =>
    {
        var tFields = new List<FieldInfo>();
        for (var current = type; current is not null && current != typeof(object); current = current.BaseType)
        {
            // Base-class fields are inserted ahead of derived ones, so serialization order runs
            // from base to derived.
            tFields.InsertRange(0, current.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(f => f.GetCustomAttribute<EnStateAttribute>() is not null));
        }

        // Names match after leading underscores are trimmed, so '_size' and 'size' collide.
        var duplicate = tFields.GroupBy(f => f.Name.TrimStart('_')).FirstOrDefault(g => g.Count() > 1);
        if (duplicate is not null)
            throw new InvalidOperationException(
                $"'{type.Name}' has a duplicate [EnState] name '{duplicate.Key}' in its inheritance chain. " +
                $"An [EnState] must not shadow one declared in a base class — both map to the same serialization key and would overwrite each other.");

        return tFields.ToArray();
    });

    internal static string GetEncTypeName(Type t) => _encTypeNameCache.GetOrAdd(t, type => VersionlessName(type));

    /// <summary>
    /// Full name plus version-less assembly name (internal name only, ignoring its version).
    /// <para>Example :  "Enchart2dSharp.Doms.Styles.ColorDomStyle, Enchart2dSharp, Version=*.*.*.*, Culture=neutral, PublicKeyToken=*"
    /// => "Enchart2dSharp.Doms.Styles.ColorDomStyle, Enchart2dSharp"</para>
    /// </summary>
    private static string VersionlessName(Type type)
    {
        var asm = type.Assembly.GetName().Name;
        if (!type.IsGenericType || type.IsGenericTypeDefinition)
            return type.FullName + ", " + asm;
        // Generic arguments are stripped recursively, so nested assembly versions are removed too.
        var args = string.Join(",", type.GetGenericArguments().Select(a => "[" + VersionlessName(a) + "]"));
        return $"{type.GetGenericTypeDefinition().FullName}[{args}], {asm}";
    }

    public ulong Id => Root.Id;

    public object? UserData
    {
        get => _userData;
        set
        {
            ThrowIfNotUsable();
            // Uses Equals, so a distinct but equal value changes neither the index nor the mirror.
            if (Equals(_userData, value)) return;
            // Reindexing comes before the assignment because it needs the old key.
            Graph.ReindexUserData(this, _userData, value);
            _userData = value;
            Graph.NotifyNodeChanged(this);
        }
    }
    private object? _userData;

    private void ThrowIfNotUsable([System.Runtime.CompilerServices.CallerMemberName] string? caller = null)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);
        Graph.ThrowIfWrongThread(caller);
    }

    public LayerGraph Graph { get; }
    public virtual EnObject Root { get; }

    public SceneNode? Parent { get; internal set; }

    public IReadOnlyList<SceneNode> Children => _children;
    internal readonly List<SceneNode> _children = new();

    internal int SiblingIndex = -1;

    internal bool HasUpdated;

    /// <summary>
    /// Added to the tree this graph frame but not yet Update()-ed or mirrored.
    /// PendingAdd nodes are cloned whole when the frame is synced.
    /// </summary>
    internal bool PendingAdd;

    /// <summary>Set once in the constructor from EnNodeAttribute and the parent.</summary>
    internal readonly bool Mirrored;

    public bool IsMirror => Graph.IsMirror;

    private protected SceneNode(EnObject engine, LayerGraph graph, SceneNode? parent)
    {
        Root = engine;
        Graph = graph;
        // A node mirrors only if its type allows it and every ancestor mirrors; roots need only
        // the type.
        Mirrored = EnNodeAttribute.IsMirrored(GetType()) && (parent?.Mirrored ?? true);
        // Runs last so the node's fields are set before lookups and notifications can see it.
        graph.Attach(this, parent); // throws (and disposes the engine object) if the graph is disposed
    }

    /// <summary>
    /// Reruns Update() on this node and its subtree.
    /// <para>Immediate: Update() runs synchronously and the mirroring is signalled via
    /// <see cref="LayerGraph.NotifyNodeChanged"/>.</para>
    /// </summary>
    public void MarkDirty()
    {
        ThrowIfNotUsable();
        try
        {
            RunUpdate();
        }
        finally // also when Update() throws.
        {
            // Reported even after a failing Update(), since part of the state may already have
            // changed.
            Graph.NotifyNodeChanged(this);
        }
    }

    internal void RunUpdate()
    {
        Update();
        // Set only after Update() returns; a throwing Update leaves it false and skips the
        // children.
        HasUpdated = true;

        // Indexed loop: an Update() adding a child to this node lets the new child run too.
        for (int i = 0; i < _children.Count; i++)
            _children[i].RunUpdate();
    }
    protected virtual void Update() { }

    public T? Find<T>() where T : SceneNode
    {
        Graph.ThrowIfWrongThread();
        return Traverse().OfType<T>().FirstOrDefault();
    }

    public IEnumerable<T> FindAll<T>() where T : SceneNode
    {
        Graph.ThrowIfWrongThread();
        return Traverse().OfType<T>();
    }

    public void Traverse(Action<SceneNode> callback)
    {
        Graph.ThrowIfWrongThread();
        // Snapshot first - callbacks may Dispose or add nodes, and disposal detaches nodes from
        // their parent, so enumerating the live list would throw "collection modified".
        foreach (var node in Traverse().ToArray())
            // Skip nodes disposed by a callback in this same traversal.
            if (!node._disposed)
                callback(node);
    }

    internal IEnumerable<SceneNode> Traverse()
    {
        yield return this;
        foreach (var child in _children)
            foreach (var n in child.Traverse())
                yield return n;
    }

    // -------------------------------------------------------------------------
    //  Serialization
    // -------------------------------------------------------------------------

    internal NodeDef ToObjectDef()
    {
        var props = new JsonObject();
        foreach (var f in GetEnStateFields(GetType()))
            props[f.Name.TrimStart('_')] = EncFieldConverter.Serialize(f.GetValue(this), f.FieldType);

        return new NodeDef
        {
            Type = GetEncTypeName(GetType()),
            Children = _children.Count == 0 ? null : _children.ConvertAll(c => c.ToObjectDef()),
            Props = props,
            UserData = _userData is null ? null : EncFieldConverter.SerializeTagged(_userData),
        };
    }

    internal void CopyStateFrom(SceneNode source, bool copyUserData)
    {
        NodeStateCopier.For(source.GetType())(source, this);

        // Goes through the setter, so the mirror's own user-data index and notifications update.
        if (copyUserData)
            UserData = source.UserData;

        // Reapply the copied state to the engine objects of this subtree.
        RunUpdate();
    }

    public bool IsDisposed => _disposed;
    public event Action<SceneNode>? Disposed;

    private bool _disposed;
    public void Dispose()
    {
        // Returns before the thread check, so a repeat Dispose from any thread is a no-op.
        if (_disposed) return;
        Graph.ThrowIfWrongThread();
        // Set before detaching so callbacks and traversals treat the node as gone immediately.
        _disposed = true;

        // Detach comes first so the removal notice flushes pending adds before children go.
        Graph.Detach(this);

        while (_children.Count > 0)
        {
            int before = _children.Count;
            _children[^1].Dispose();
            // A child that failed to detach itself is removed by hand so the loop cannot spin.
            if (_children.Count >= before)
                _children.RemoveAt(_children.Count - 1);
        }

        // The engine object is released only after all child engine objects are.
        Root.Dispose();

        var disposed = Disposed;
        if (disposed is null) return;

        // Cleared before calling so a handler cannot be invoked twice by a re-entrant Dispose.
        Disposed = null;
        foreach (var callback in disposed.GetInvocationList().Cast<Action<SceneNode>>())
        {
            try { callback(this); }
            catch (Exception e) { SceneLog.Error($"Disposed handler of '{GetType().FullName}'", e); }
        }
    }
}

public abstract class SceneNode<TEngine> : SceneNode where TEngine : EnObject
{
    /// <summary>
    /// Safe cast: the constructors only accept a TEngine for the root.
    /// </summary>
    public override TEngine Root => (TEngine)base.Root;

    protected SceneNode(TEngine engine, SceneNode parent)
        : base(engine, parent.Graph, parent)
    {
    }

    protected SceneNode(TEngine engine, LayerGraph graph)
        : base(engine, graph, parent: null)
    {
    }
}
