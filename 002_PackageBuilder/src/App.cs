/*
 * Starts the package builder. It finds Configurator.exe beside the executable and creates a fresh,
 * randomly named temp folder holding a nested TempInstall.PRF\TempInstall.GRP tree. It then runs
 * MainForm, which stages the package under that tree and zips the whole temp folder. On exit it
 * deletes the temp tree.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace PkgBuilder
{
	internal static class App
	{
		public static MainForm Mainform;

		public static string RegSection = @"Software\TELDEVO\PackageBuilder";

		public static DirectoryInfo TempFolder = null;
		public static DirectoryInfo TempPRF = null;
		public static DirectoryInfo TempGRP = null;

		public static string ConfiguratorEXE;

		public static string TempPath;
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
            ConfiguratorEXE = Path.Combine(Application.StartupPath, "Configurator.exe");

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
		    try
		    {
		        TempPath = Path.GetTempPath() + Path.GetRandomFileName();
                // New random names are drawn until one matches no existing file or folder, so a
                // build never mixes with leftovers.
                while (Directory.Exists(TempPath) || File.Exists(TempPath))
                {
                    TempPath = Path.GetTempPath() + Path.GetRandomFileName();
                }

		        TempFolder = Directory.CreateDirectory(TempPath);
		        TempPRF = TempFolder.CreateSubdirectory("TempInstall.PRF");
		        TempGRP = TempPRF.CreateSubdirectory("TempInstall.GRP");

		        Mainform = new MainForm();
                Mainform.Text += " (" + Configurator.App.TeldevoVersion + ")";
		        Application.Run(Mainform);
		    }

		    finally
		    {
		        // This runs even when the form throws, and delete errors are swallowed, so cleanup
		        // cannot replace the exception that ended the run.
		        if (TempFolder != null)
		        {
		            try
		            {
		                TempFolder.Delete(true);
		            }
                    catch{}
		        }
		    }
		}
	}
}
