/*
 * Turns a DDF source file into a live DDF object. The file's text is wrapped as the body of a
 * class DataDefinition deriving from DDF, compiled with the C# code provider and created by
 * reflection. The constructor then runs a fixed sequence on the result: name it, generate key ids,
 * report duplicate ids, call AfterLoad on the root and read the matching .reg file.
 * InitializeCompiler must run before Load, since it sets the options and the source template that
 * Load fills in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Reflection;

namespace Configurator
{
    #region Internal DDF Loader
    public class DDFLoader
    {
        string _filename;
        string _regFilename;
        DDF _ddf;
        CSharpCodeProvider provider = new CSharpCodeProvider();
        CompilerParameters parameters = new CompilerParameters();
        string _src;

        public string FileName
        {
            get { return _filename; }
        }

        public DDF DDF
        {
            get { return _ddf; }
        }
        
        public DDFLoader(string filename, bool scanToConfig)
        {
            _filename = filename;
            string path = Path.GetDirectoryName(_filename);
            // GetDirectoryName gives an empty string for a bare file name, so no separator is
            // added. "cfg\net.ddf" gives "cfg\net.reg", and "net.ddf" gives "net.reg".
            if (path != string.Empty)
            {
                path = path + Path.DirectorySeparatorChar;
            }
            _regFilename = path + Path.GetFileNameWithoutExtension(_filename) + ".reg";

            InitializeCompiler();

            App.Log.Normal("Loading DDF file...");
            // Compile the DDF and construct it.
            _ddf = Load(filename);
            if (_ddf == null)
            {
                App.Log.Throw("The DDF file " + _filename + " has errors; see the log (/showlog).");
            }
            _ddf.Name = Path.GetFileNameWithoutExtension(_filename);
            _ddf.RegFileName = _regFilename;
            _ddf.ScanToConfigEnabled = scanToConfig;

            App.Log.Normal("Generating keys...");
            // Generate the ids.
            _ddf.Initialize();

            // Verify that the ids are unique.
            VerifyUniqueKeys();

            // Give the DDF a chance to update things.
            App.Log.Normal("Calling AfterLoad...");
            // AfterLoad runs before ReadREG, so whatever ReadREG reads comes after the defaults
            // that each key's AfterLoad sets.
            _ddf.Root.AfterLoad();

            App.Log.Normal("Finished Loading DDF.");
            _ddf.ReadREG();
        }

        /// <summary>
        /// Compares every pair of keys by UniqueId. Each later match is removed from the local
        /// list, so a duplicated id is logged once however many times it occurs. Label keys are not
        /// checked as the first of a pair. Duplicates are only logged, and loading goes on.
        /// </summary>
        void VerifyUniqueKeys()
        {
            List<Key> keys = new List<Key>();
            _ddf.Root.GetAllKeys(keys);
            // Detect double used ids here.
            App.Log.Normal("Checking for duplicate keys...");
            for (int i = 0; i < keys.Count; i++)
            {
                Key item = keys[i];
                if( item is LabelKey ) continue;
                bool displayId = false;
                for (int j = i + 1; j < keys.Count; j++)
                {
                    if (item.UniqueId == keys[j].UniqueId)
                    {
                        keys.RemoveAt(j);
                        // Steps back so the element that moved into slot j is not skipped.
                        --j;
                        displayId = true;
                    }
                }
                if (displayId)
                {
                    App.Log.Error("\t" + item.UniqueId);
                }
            }
        }

        internal void InitializeCompiler()
        {
            //Make sure we generate a dll, and not an exe
            parameters.GenerateExecutable = false;
            // Loads the compiled assembly into the running process instead of saving it as an
            // output file.
            parameters.GenerateInMemory = true;
            parameters.IncludeDebugInformation = true;
            parameters.TreatWarningsAsErrors = false;

            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            parameters.ReferencedAssemblies.Add("System.Drawing.dll");
            // Referencing the running executable lets the compiled code derive from DDF and use
            // the other Configurator types.
            string thisExe = GetType().Module.FullyQualifiedName;
            // Set a reference to the current executable
            parameters.ReferencedAssemblies.Add(thisExe);
            // The #line directive makes compiler errors name the DDF file and count lines from its
            // start, so logged errors point into the DDF rather than into this wrapper.
            _src =
@"using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;

namespace Configurator
{
	public class DataDefinition : DDF
	{
#line 1 ""$FILE_NAME$""
$DDF_BODY$


	}
}
";
        }

        CompilerResults results;
        internal DDF Load(string filename)
        {
            string compileString = _src;
            string ddfBody = File.ReadAllText(filename);
            // Indents every line two tabs to sit inside the class. Only "\n" is replaced, so the
            // line count, and with it the #line mapping, stays the same.
            ddfBody = "\t\t" + ddfBody.Replace("\n", "\n\t\t");
            compileString = compileString.Replace("$FILE_NAME$", Path.GetFileName(filename));
            compileString = compileString.Replace("$DDF_BODY$", ddfBody);
            // Compile the source
            results = provider.CompileAssemblyFromSource(parameters, compileString);

            // Check for compiler errors.
            if (results.Errors.HasErrors)
            {
                foreach (CompilerError error in results.Errors)
                {
                    App.Log.Error(error.ToString());
                }
                return null;
            }
            else
            {
                Type type = results.CompiledAssembly.GetType("Configurator.DataDefinition");
                // CreateInstance with no arguments calls the public parameterless constructor of
                // DataDefinition.
                Object ddf = type.InvokeMember(null, BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public, null, null, null);

                return (DDF)ddf;
            }
        }
    }
    #endregion
}
