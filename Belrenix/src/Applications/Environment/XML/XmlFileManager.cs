/*
 * Collects XML files by tag from directories whose files match a mask, either once up front or on
 * each request. In cached mode AddDirectory opens every matching file at once, keeps those whose
 * Tag equals the given tag and disposes the rest; GetList then filters that kept list. In
 * non-cached mode AddDirectory only records the directory, mask and tag, and GetList rescans the
 * disk, opening files lazily as the caller enumerates. Dispose releases only the files held in the
 * cached list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belrenix.Common.Xml;

namespace Belrenix.Applications.Environment.XML
{
    public class XmlFileManager : IDisposable
    {
        List<XmlFileItem> _list = null;
        List<DirectoryItem> _directoryList = null;
        /// <summary>
        /// Fixes the mode for the object's lifetime: true uses _list, false uses _directoryList,
        /// and only the list for the chosen mode is allocated.
        /// </summary>
        bool _cache = true;

        #region constructors
        public XmlFileManager(string directory, string mask, string tag, bool cache)
        {
            _cache = cache;
            if (_cache)
            {
                _list = new List<XmlFileItem>();
            }
            else
            {
                _directoryList = new List<DirectoryItem>();
            }
            AddDirectory(directory, mask, tag);
        }

        /// <summary>
        /// Always works in cached mode, because _cache keeps its field default of true.
        /// </summary>
        public XmlFileManager(string directory, string mask, string tag)
        {
            _list = new List<XmlFileItem>();
            AddDirectory(directory, mask, tag);
        }
        #endregion

        private struct DirectoryItem
        {
            public string directory;
            public string mask;
            public string tag;

            public DirectoryItem(string directory, string mask, string tag)
            {
                this.directory = directory;
                this.mask = mask;
                this.tag = tag;
            }
        }

        #region public methods
        /// <summary>
        /// Can be called again after construction to add more sources; the mode set in the
        /// constructor decides whether files are read now or on each GetList.
        /// </summary>
        public void AddDirectory(string directory, string mask, string tag)
        {
            if (_cache)
            {
                try
                {
                    string[] files = Directory.GetFiles(directory, mask);
                    for (int count = files.Length, i = 0; i < count; i++)
                    {
                        XmlFileItem file = new XmlFileItem(files[i]);
                        // A file is opened just to read its tag, so a non-matching file is
                        // disposed at once and only matching ones stay owned by this manager.
                        if (file.Tag == tag)
                        {
                            _list.Add(file);
                        }
                        else
                        {
                            file.Dispose();
                        }
                    }
                }
                catch (DirectoryNotFoundException exc)
                {
                    // Only a missing directory is swallowed here, and only reported to debug
                    // output; other exceptions from listing or opening files reach the caller.
                    System.Diagnostics.Debug.WriteLine("Directory " + directory + " not found. " + exc.Message);
                }
            }
            else
            {
                _directoryList.Add(new DirectoryItem(directory, mask, tag));
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only cached files are disposed here; files yielded in non-cached mode are not kept by
        /// the manager and belong to whoever enumerated them.
        /// </summary>
        public void Dispose()
        {
            if (_list == null)
                return;
            for (int count = _list.Count, i = 0; i < count; i++)
            {
                _list[i].Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Filters by tag again because the cached list can hold files added under several
        /// different tags.
        /// </summary>
        private IEnumerable<IXmlFile> CachedList(string tag)
        {
            foreach (XmlFileItem item in _list)
            {
                if (item.Tag == tag)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Directories registered under another tag are skipped without touching the disk; each
        /// matching directory is scanned afresh, so files added or removed since the last call show
        /// up.
        /// </summary>
        private IEnumerable<IXmlFile> NonCachedList(string tag)
        {
            foreach (DirectoryItem dir in _directoryList)
            {                
                if (dir.tag == tag)
                {
                    string[] files;
                    try
                    {
                        files = Directory.GetFiles(dir.directory, dir.mask);
                    }
                    catch (DirectoryNotFoundException)
                    {
                        // A directory that has disappeared simply yields no files for that entry.
                        files = null;
                    }
                    if (files != null)
                    {
                        int count = files.Length;
                        for (int i = 0; i < count; i++)
                        {
                            XmlFileItem file = new XmlFileItem(files[i]);
                            if (file.Tag == dir.tag)
                            {
                                yield return file;
                            }
                            else
                            {
                                file.Dispose();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a lazy sequence in both modes; in non-cached mode no file is read until the
        /// caller starts enumerating.
        /// </summary>
        public IEnumerable<IXmlFile> GetList(string tag)
        {
            if (_cache)
                return CachedList(tag);
            return NonCachedList(tag);
        }
    }
}
