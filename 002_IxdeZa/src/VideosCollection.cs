/*
 * Builds an observable list of media entries from the files of one directory, picked by a fixed
 * set of extension patterns. The path and DirectoryInfo constructors, and the Path and Directory
 * setters, store the directory and then call Update. Update runs one GetFiles pass per pattern and
 * adds a Videos entry for each file found. Each Add goes through ObservableCollection, so every
 * file raises its own change notification to any bound view. A missing directory shows a message
 * box instead of throwing.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;

namespace IxdeZa
{
    /// <summary>
    /// Entries are only ever added here; nothing in this class removes or clears them.
    /// </summary>
    public class VideosCollection : ObservableCollection<Videos>
    {
        /// <summary>
        /// Stays null after the parameterless constructor until Path or Directory is set, and
        /// Path's getter reads FullName from it.
        /// </summary>
        private DirectoryInfo _directory;
        public VideosCollection()
        {

        }

        /// <summary>
        /// Chains to the DirectoryInfo constructor, so the directory named by the string is scanned
        /// at once.
        /// </summary>
        public VideosCollection(String path)
            :this(new DirectoryInfo(path))
        {

        }

        public VideosCollection(DirectoryInfo directory)
        {
            this._directory = directory;
            Update();
        }

        public String Path
        {
            get { return _directory.FullName; }
            // A new path appends that directory's files after the entries already present; earlier
            // entries remain.
            set
            {
                this._directory = new DirectoryInfo(value);
                this.Update();
            }
        }

        public DirectoryInfo Directory
        {
            get { return _directory; }
            set
            {
                // Behaves like the Path setter: it scans the new directory and appends its files
                // to the existing entries.
                this._directory = value;
                this.Update();
            }
        }

        /// <summary>
        /// Only DirectoryNotFoundException is caught; other errors from GetFiles reach the caller,
        /// including the constructor that triggered the scan.
        /// </summary>
        private void Update()
        {
            try
            {
                GetFileFromDirectory();
            }
            catch (DirectoryNotFoundException)
            {
                // The first GetFiles call throws before anything is added, so the collection is
                // unchanged when this message appears.
                System.Windows.MessageBox.Show("No Such Directory");
            }
        }

        /// <summary>
        /// Files are grouped in pattern order: all .avi matches first, then .mpeg, and so on to
        /// .wpl. Within a group, the order is whatever GetFiles returns.
        /// </summary>
        private void GetFileFromDirectory()
        {
            // Each pattern is a separate scan of the top directory only, because GetFiles with a
            // pattern alone does not descend into subdirectories.
            foreach (var item in _directory.GetFiles("*.avi"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.mpeg"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.3gp"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.divx"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.rm"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.wmv"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.mpg"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.dat"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.mp4"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.mp3"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.ogm"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.flv"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.ogg"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.wav"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.midi"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.wma"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.vcd"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.pls"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.vob"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.mov"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.mid"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.m3u"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            foreach (var item in _directory.GetFiles("*.asx"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
            // A file whose name matches more than one of these patterns is added once per matching
            // pass, so it would appear more than once.
            foreach (var item in _directory.GetFiles("*.wpl"))
            {
                this.Add(new Videos(item.FullName, item.Name));
            }
        }
    }
}
