using System;

namespace IxdeZa
{
    /// <summary>
    /// One playlist entry: the list shows VideoTitle, and ToString gives the full path the
    /// player turns into the media's Uri.
    /// </summary>
    public class Videos
    {
        private String _path;
        private String _title;

        public Videos(String path, String title)
        {
            this._path = path;
            this._title = title;
        }

        public String VideoTitle
        {
            get { return _title; }
        }

        public override String ToString()
        {
            return _path;
        }
    }
}
