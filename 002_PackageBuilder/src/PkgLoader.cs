/*
 * Compiles a pkg file's text as C# at runtime. The file's contents are pasted into the body of a
 * generated class Pkg, which derives from PkgFile. The result is compiled in memory, and a Pkg is
 * created from the file name without its extension. The constructor sets up the compiler options
 * and source template once, and every Load call reuses them.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.CSharp;

namespace PkgBuilder
{
	public class PkgLoader
	{
		String _src;

		CSharpCodeProvider provider = new CSharpCodeProvider();

		CompilerParameters parameters = new CompilerParameters();
	
		CompilerResults results;

		public PkgLoader()
		{
			this.InitializeCompiler();
		}

		internal void InitializeCompiler()
		{
			parameters.GenerateExecutable = false;
			parameters.GenerateInMemory = true;
			parameters.IncludeDebugInformation = true;
			parameters.TreatWarningsAsErrors = false;

			parameters.ReferencedAssemblies.Add("System.dll");
			parameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
			parameters.ReferencedAssemblies.Add("System.Drawing.dll");
			string name = this.GetType().Module.FullyQualifiedName;
			// The running module is referenced so the generated Pkg class can derive from PkgFile.
			parameters.ReferencedAssemblies.Add(name);

			// The #line directive makes compiler errors report the pkg file's name and its own
			// line numbers, starting at 1.
			_src = @"using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;

namespace PkgBuilder
{
	public class Pkg : PkgFile
	{
		public Pkg(string fn) : base(fn) {}
#line 1 ""$FILE_NAME$""
$PKG_BODY$


	}
}
";
		}

		internal PkgFile Load(string filename)
		{
			string src = _src;
			string body = File.ReadAllText(filename);
			
			// Tab over the pkg body
			body = "		" + body.Replace("\n", "\n		");
			src = src.Replace("$FILE_NAME$", Path.GetFileName(filename));
			src = src.Replace("$PKG_BODY$", body);

			results = provider.CompileAssemblyFromSource(parameters, src);
			if (results.Errors.HasErrors)
			{
				string error = string.Empty;
				foreach (CompilerError err in results.Errors)
					error += err.ToString() + '\n';

				// All error messages go into one dialog, and null is returned, so callers must
				// check for null.
				MessageBox.Show(error, "Error loading pkg file.");
				return null;
			}

			Type type = results.CompiledAssembly.GetType("PkgBuilder.Pkg");
			BindingFlags flags = BindingFlags.CreateInstance | BindingFlags.Instance |
			    BindingFlags.Public;
			Object[] args = new Object[] { Path.GetFileNameWithoutExtension(filename) };

			// CreateInstance with a null member name calls the Pkg(string) constructor.
			Object res = type.InvokeMember(null, flags, null, null, args);
			return (PkgFile)res;
		}
	}
}
