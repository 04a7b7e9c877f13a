using System;
using System.Collections.Generic;

namespace Configurator
{
    /// <summary>
    /// "/name=value" or "-name=value" gives value, "/name" alone gives "true",
    /// and a name that was not given gives null.
    /// </summary>
    public class CommandLineArguments
    {
        Dictionary<string, string> _args = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public CommandLineArguments(string[] args)
        {
            foreach (string arg in args)
            {
                if (arg.StartsWith("/") || arg.StartsWith("-"))
                {
                    // Splits at the first '=' only, so "/a=b=c" gives a the value "b=c".
                    string[] pair = arg.Substring(1).Split(new char[] { '=' }, 2);
                    // A repeated name keeps its last value. Names match regardless of case, and
                    // arguments without a leading / or - are ignored.
                    _args[pair[0]] = (pair.Length == 2) ? pair[1] : "true";
                }
            }
        }

        public string this[string name]
        {
            get
            {
                string value;
                return _args.TryGetValue(name, out value) ? value : null;
            }
        }
    }
}
