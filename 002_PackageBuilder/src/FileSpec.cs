/*
 * Data holders for package entries: DDFSpec pairs a DDF file with its criteria, and FileSpec keeps
 * a source path plus a destination split into an upper-cased drive part and the remaining path.
 */
using System.IO;
using PkgBuilder;

namespace PkgBuilder
{
	public class DDFSpec
	{
		public string FileName;
		public string Criteria;
	}

    public class FileSpec
    {
        public FileSpec(string src)
        {
            // Both slash kinds become the platform separator, so Name is the last segment
            // whichever separator the input used.
            Source = src.Replace('\\', '/').Replace('/', System.IO.Path.DirectorySeparatorChar);
            _name = System.IO.Path.GetFileName(Source);
        }

        public string Source;

        public string Drive
        {
            get { return _drive; }
        }

        public string Name
        {
            get { return _name;  }
        }

        private string _name;

        public string Path
        {
             get {  return _path; }
        }

        public string Destination
        {
             get { return _dest; }

            set
            {
                
                // Example: "c:/Apps/Foo/" gives destination "c:\Apps\Foo", drive "C:" and path
                // "Apps\Foo". A destination with no backslash, such as "C:", leaves path empty
                // because the drive then covers the whole string.
                _dest = value.Replace('/', '\\').Trim('\\');
               _drive = _dest.Split('\\')[0].ToUpper();
                _path = (_drive.Length < _dest.Length) ? _dest.Substring(_drive.Length + 1) : string.Empty;
            }
        }

        public Attr Attributes
        {
            get { return _attr; }
            set { _attr = value; }
        }

        public string Flags = string.Empty;
        private Attr _attr;

        private string _drive = string.Empty;
        private string _path  = string.Empty;

        private string _dest = string.Empty;
        public string DependsOn = string.Empty;
    }
}
