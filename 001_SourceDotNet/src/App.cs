/*
 * Starts the configurator and provides helpers that save and restore window bounds in a registry
 * key. Main reads a debug flag from the current user's registry and parses the command line, then
 * calls Init. It then optionally shows the log window, loads a DDF file named by the "ddf"
 * argument into the main form, and runs the message loop. Init must run before any code touches
 * the shared static Log and Mainform.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Configurator
{
    public static class App
    {
        public const string TeldevoPG = @"P";
        public const string TeldevoVersion = @"1Cj";
        /// <summary>
        /// Built once at type initialization by appending TeldevoVersion to a fixed prefix, so it
        /// cannot be a const.
        /// </summary>
        public static readonly string TeldevoGNumber = "AVAPWNPKG." + TeldevoVersion;

        public static bool Dirty = false;
        public static MainForm Mainform;
        public static LogWindow Log;

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // CreateSubKey opens the key or creates it when absent, so the first run still gets a
            // key; a missing "Debug" value reads as "No".
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\TELDEVO\Configurator");
            string debugState = key.GetValue("Debug", "No") as string;
            key.Close();

            CommandLineArguments args_collection = new CommandLineArguments(args);
            
            Init();

            // The log opens when either the "showlog" argument is exactly "true" or the registry
            // flag is "yes" in any case.
            if (args_collection["showlog"] == "true" || debugState.ToLower() == "yes")
            {
                Log.Visible = true;
            }

            if (args_collection["ddf"] != null)
            {
                try
                {
                    // The mere presence of an "s2c" argument selects barcode mode, whatever its
                    // value.
                    bool barcode = (args_collection["s2c"] != null);
                    if (barcode)
                    {
                        Mainform.Text = "TELDEVO eXpress Config - Barcodes";
                    }

                    DDFLoader loader = new DDFLoader(args_collection["ddf"], barcode);
                    Mainform.SelectedDDF = loader.DDF;
                }
                catch (Exception e)
                {
                    // A failed load only shows the message; the main form still starts with no DDF
                    // selected.
                    MessageBox.Show(e.Message, "Error loading DDF");
                }
            }
            Application.Run(Mainform);
        }

        public static void Init()
        {
            Log = new LogWindow();
            Mainform = new MainForm();
        }

        public static void SaveFormPosition(Form form, RegistryKey key)
        {
            System.Drawing.Rectangle r;
            if (form.WindowState == FormWindowState.Normal)
            {
                r = form.DesktopBounds;
            }
            else
            {
                // When the form is maximized or minimized, RestoreBounds holds its normal-state
                // rectangle, which is what gets stored.
                r = form.RestoreBounds;
            }

            key.SetValue("X", r.X);
            key.SetValue("Y", r.Y);
            key.SetValue("Width", r.Width);
            key.SetValue("Height", r.Height);
        }

        public static void RestoreFormPosition(Form form, RegistryKey key)
        {
            System.Drawing.Rectangle r = new System.Drawing.Rectangle();
            // Each missing value falls back to the form's current bounds; the int casts expect the
            // integers SaveFormPosition writes.
            r.X = (int)key.GetValue("X", form.DesktopBounds.X);
            r.Y = (int)key.GetValue("Y", form.DesktopBounds.Y);
            r.Width = (int)key.GetValue("Width", form.DesktopBounds.Width);
            r.Height = (int)key.GetValue("Height", form.DesktopBounds.Height);
            form.DesktopBounds = r;
        }
    }
}
