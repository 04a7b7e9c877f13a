using System;

namespace Configurator
{
    public static class Util
    {
        /// <summary>
        /// A decimal number, or a hex number after 0x; a leading - is allowed.
        /// </summary>
        public static int StringToInt(string str)
        {
            str = str.Trim();
            bool negative = str.StartsWith("-");
            if (negative)
            {
                str = str.Substring(1);
            }

            int value;
            if (str.StartsWith("0x") || str.StartsWith("0X"))
            {
                value = Convert.ToInt32(str.Substring(2), 16);
            }
            else
            {
                value = int.Parse(str);
            }
            return negative ? -value : value;
        }

        /// <param name="path">If an empty string is passed in, the parent's full path is used.
        /// If the given path does not start with \, the parent's full path is prepended.</param>
        public static string MakeFullPath(string path, BranchNode parent)
        {
            if (path == string.Empty)
            {
                return parent.Section;
            }
            if (path.StartsWith("\\"))
            {
                return path.Substring(1);
            }
            if (parent.Section == string.Empty)
            {
                return path;
            }
            return parent.Section + '\\' + path;
        }
    }
}
