/*
 * Loads images from application pack resources as frozen BitmapImage objects and memoizes them in
 * one process-wide dictionary keyed by the path string. Both public loaders go through GetOrAdd,
 * and each supplies a factory that builds the pack URI from a different Resources folder. Because
 * the key is the bare path and not the URI, the same file name requested through both loaders
 * shares one entry, whichever loader ran first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    public static class BitmapImageCache
    {
        /// <summary>
        /// Entries are never removed, so each distinct path stays loaded for the life of the
        /// process.
        /// </summary>
        private static readonly Dictionary<string, BitmapImage> _cache = new Dictionary<string, BitmapImage>();

        public static BitmapImage GetOrAdd(string imagePath, Func<string, BitmapImage> valueFactory)
        {
            if (_cache.TryGetValue(imagePath, out BitmapImage cachedImage))
            {
                return cachedImage;
            }

            // The factory runs only on a miss; if it throws, nothing is stored and the next call
            // tries again.
            BitmapImage image = valueFactory(imagePath);
            _cache[imagePath] = image;

            return image;
        }

        public static BitmapImage OptimizeImageForUI(string imagePath)
        {
            return GetOrAdd(imagePath, (string path) =>
            {
                Uri uri = GetUriFromResource(path);

                // Create BitmapImage fully and freeze
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = uri;
                // OnLoad reads the whole image during EndInit so no stream is held afterwards.
                // Freeze then makes the bitmap read-only, which lets it be shared across threads.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.EndInit();
                bitmap.Freeze();

                return bitmap;
            });
        }

        public static BitmapImage OptimizeImageForUIWithGenericPath(string imagePath)
        {
            return GetOrAdd(imagePath, (string path) =>
            {
                Uri uri = GetUriFromGenericResourcePath(path);

                // Create BitmapImage fully and freeze
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = uri;
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.EndInit();
                bitmap.Freeze();

                return bitmap;
            });
        }

        private static Uri GetUriFromGenericResourcePath(string ResourceFilename)
        {
            return new Uri($"pack://application:,,,/Resources/{ResourceFilename}");
        }

        private static Uri GetUriFromResource(string ResourceFilename)
        {
            return new Uri($"pack://application:,,,/Resources/ToolBar_ArrowIcons/{ResourceFilename}");
        }
    }
}
