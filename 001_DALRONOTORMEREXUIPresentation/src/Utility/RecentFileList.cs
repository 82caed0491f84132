/*
 * Keeps a newest-first list of file records in an XML file. It mirrors that list as numbered menu
 * items placed right after this separator in its parent menu. Every read of RecentFiles goes back
 * to disk, so InsertFile and the menu rebuild always work from the stored copy. InsertFile writes
 * the new list and then rebuilds the items. Clicking an item raises MenuClick with the record kept
 * in that item's Tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    /// <summary>
    /// The recently opened or saved design files, kept in RecentFiles.xml in the settings folder.
    /// Placed in a menu, it lists them as menu items after itself; a click raises MenuClick.
    /// </summary>
    public class RecentFileList : Separator
    {
        public const int MaxNumberOfFiles = 10;
        private const string FileName = "RecentFiles.xml";
        /// <summary>
        /// Holds only the items this instance added, so a rebuild removes exactly those and leaves
        /// the parent's other items alone.
        /// </summary>
        private readonly List<MenuItem> _menuItems = new List<MenuItem>();

        public class MenuClickEventArgs : EventArgs
        {
            public RecentFileContent FileContent { get; set; }
        }

        public event EventHandler<MenuClickEventArgs> MenuClick;

        public RecentFileList()
        {
            Loaded += (s, e) => ShowMenuItems();
        }

        private static string StorePath => Path.Combine(Globals.Default.AppSettingsFolderPath ?? string.Empty, FileName);

        /// <summary>
        /// Newest first. An unreadable or missing store gives an empty list.
        /// </summary>
        public List<RecentFileContent> RecentFiles
        {
            get
            {
                try
                {
                    if (!File.Exists(StorePath))
                    {
                        return new List<RecentFileContent>();
                    }
                    using (var serialize = new Serialize())
                    {
                        return serialize.DeserializeObject<List<RecentFileContent>>(File.ReadAllText(StorePath));
                    }
                }
                catch (Exception)
                {
                    return new List<RecentFileContent>();
                }
            }
        }

        /// <summary>
        /// Puts the file first; an entry for the same path is replaced.
        /// </summary>
        public void InsertFile(RecentFileContent fileContent)
        {
            if (string.IsNullOrEmpty(fileContent?.FilePath))
            {
                return;
            }
            // Paths are compared case-insensitively, so inserting a known file moves it to the
            // front. For example, a file at position 4 of 10 comes out first and the count stays
            // 10. A new path on a full list pushes out the oldest entry through Take.
            var files = RecentFiles.Where(f => !string.Equals(f.FilePath, fileContent.FilePath, StringComparison.OrdinalIgnoreCase)).ToList();
            files.Insert(0, fileContent);
            using (var serialize = new Serialize())
            {
                Directory.CreateDirectory(Path.GetDirectoryName(StorePath));
                // Errors from creating the folder or writing the file are not caught here and
                // reach the caller.
                File.WriteAllText(StorePath, serialize.SerializeObject(files.Take(MaxNumberOfFiles).ToList()));
            }
            ShowMenuItems();
        }

        private void ShowMenuItems()
        {
            if (!(Parent is ItemsControl menu))
            {
                return;
            }
            foreach (var item in _menuItems)
            {
                menu.Items.Remove(item);
            }
            _menuItems.Clear();
            // Items go directly after the separator and are numbered from 1. A rebuild on each
            // Loaded event replaces the old items rather than adding to them.
            int index = menu.Items.IndexOf(this) + 1;
            int number = 1;
            foreach (var file in RecentFiles)
            {
                var item = new MenuItem { Header = number++ + " " + file.DisplayPath, ToolTip = file.FilePath, Tag = file };
                item.Click += (s, e) => MenuClick?.Invoke(this, new MenuClickEventArgs { FileContent = (RecentFileContent)((MenuItem)s).Tag });
                menu.Items.Insert(index++, item);
                _menuItems.Add(item);
            }
            // With no files, the separator itself is collapsed as well.
            Visibility = _menuItems.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
