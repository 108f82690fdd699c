/*
 * Keeps one process-wide registry of image keys and file paths in a native image store, reached
 * through Enchart2dApi, with a matching local concurrent map. Adds and removes go to the native
 * store first, and the map changes only when that call returns 0. Existence checks ask the native
 * store alone. Images come back as frozen BitmapImage objects, optionally decoded at a given size.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Windows.Media.Imaging;

namespace Enchart2dSharp.Core;
public sealed class ImageRepository
{
    public static ImageRepository Instance
    {
        get
        {
            return _instance.Value;
        }
    }

    public ImmutableDictionary<string, string> ImageMap
    {
        get
        {
            // Builds a new immutable copy on each read, so later adds or removes do not change a
            // snapshot a caller holds.
            return _imageMap.ToImmutableDictionary();
        }
    }

    private readonly ConcurrentDictionary<string, string> _imageMap = [];

    private ImageRepository()
    {

    }

    public BitmapImage? GetBitmapImage(string key, int width, int height)
    {
        if(!Exist(key))
        {
            return null;
        }
        var ret = new BitmapImage();
        ret.BeginInit();
        // OnLoad reads the whole file during EndInit, so the file is not held open afterwards;
        // Freeze lets the image be shared across threads.
        ret.CacheOption = BitmapCacheOption.OnLoad;
        ret.DecodePixelWidth = width;
        ret.DecodePixelHeight = height;
        ret.UriSource = new Uri(_imageMap[key], UriKind.RelativeOrAbsolute);
        ret.EndInit();
        ret.Freeze();

        return ret;
    }

    public BitmapImage? GetBitmapImage(string key)
    {
        if (!Exist(key))
        {
            return null;
        }
        var ret = new BitmapImage();
        ret.BeginInit();
        ret.CacheOption = BitmapCacheOption.OnLoad;
        ret.UriSource = new Uri(_imageMap[key], UriKind.RelativeOrAbsolute);
        ret.EndInit();
        ret.Freeze();

        return ret;
    }


    public bool Exist(string key)
    {
        if(string.IsNullOrEmpty(key))
        {
            throw new ArgumentNullException(nameof(key));
        }

        // A native result of 0 means the key is present; an empty key throws before any native
        // call.
        return Enchart2dApi.contains_image(key) == 0;
    }

    public void AddImage(string key, string path)
    {
        if (string.IsNullOrEmpty(key))
        {
            throw new ArgumentNullException(nameof(key));
        }
        if (string.IsNullOrEmpty(path))
        {
            throw new ArgumentNullException(nameof(path));
        }

        // The map keeps the path only when the native insert returns 0.
        if (Enchart2dApi.insert_image(key, path) == 0)
        {
            _imageMap[key] = path;
        }
    }

    public void RemoveImage(string key)
    {
        if (!Exist(key))
        {
            return;
        }
        if (Enchart2dApi.remove_image(key) == 0)
        {
            _imageMap.TryRemove(key, out _);
        }
    }

    /// <summary>
    /// One instance for all threads, like the native registry, so an image added on one thread is
    /// in every thread's ImageMap.
    /// </summary>
    private static readonly Lazy<ImageRepository> _instance = new(()=>new ImageRepository());
}
