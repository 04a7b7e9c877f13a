/*
 * Main window that turns a G-Number folder into a zipped .ava package. Each edit of the folder box
 * reloads the first *.pkg found there, picks a DDF and sets temp DDF and REG paths in the temp
 * root. The Configure buttons copy those files into place and run Configurator.exe on them,
 * waiting until it exits. OK lays out the package tree under App.TempGRP, copies the DDF, REG,
 * configurator and package files, writes PPF, pkg.dat and INI text, clears the temp root's files
 * and zips the temp folder. _pkg, _selectedDDF and the REG and temp paths are shared by every
 * handler.
 */
using System;
 using System.Data;
 using System.Drawing;
 using System.IO;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;

namespace PkgBuilder
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Folders of the package tree, reassigned by buttonOK_Click on each build.
		/// </summary>
		public DirectoryInfo RootFolder;
		public DirectoryInfo AppsFolder;
		public DirectoryInfo CFolder;
		public DirectoryInfo RmuPkgFolder;
		public DirectoryInfo FilesFolder;
	    private FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
		private PkgFile _pkg = null;

	    /// <summary>
	    /// Temp copies of the selected DDF and REG, placed directly in the temp root; both stay
	    /// empty until SearchGNumber finds a package.
	    /// </summary>
	    private string _tempDDF = string.Empty;
	    private string _tempREG = string.Empty;
	    private PkgLoader _pkgLoader = new PkgLoader();

        /// <summary>
        /// REG file found beside the G-Number's DDF, or empty when there is none.
        /// </summary>
        private string _regFile       = string.Empty;
        private string _pkgFile       = string.Empty;

	    /// <summary>
	    /// Index into _pkg.DDFs; -1 means no choice yet, which makes SelectDDF choose again.
	    /// </summary>
	    private int    _selectedDDF   = -1;

	    public MainForm()
		{
			InitializeComponent();

			// Typing filters out invalid path characters, and every text change reloads the
			// package.
			gNumber.KeyPress  += new KeyPressEventHandler(gNumber_KeyPress);
		    gNumber.TextChanged += new EventHandler(gNumber_TextChanged);

			destFolder.TextChanged += new EventHandler(destFolder_TextChanged);
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Sets the initial enabled state before any folder has been entered.
            UpdateButtons();
        }

		protected override void OnClosed(EventArgs e)
		{
            // Saves both boxes under App.RegSection; the browse buttons read these values back as
            // starting folders.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(App.RegSection);
            key.SetValue("LastGNumber", gNumber.Text);
            key.SetValue("LastDestFolder", destFolder.Text);
            key.Close();

		    base.OnClosed(e);
		}

	    /// <summary>
	    /// Chooses a DDF only while none is chosen. One DDF is taken as index 0, several open
	    /// DDFSelectorForm, and none or a cancelled dialog keeps -1, so the next call asks again.
	    /// With several DDFs the package name becomes the chosen DDF's file name without extension;
	    /// for example, ...\Route.ddf makes it Route. Returns whether a DDF is selected.
	    /// </summary>
	    private bool SelectDDF()
        {
            if (_selectedDDF == -1 && _pkg != null)
            {
                if (_pkg.DDFs.Count == 1)
                {
                    _selectedDDF = 0;
                }

                else if (_pkg.DDFs.Count > 1)
                {
                    DDFSelectorForm form = new DDFSelectorForm(_pkg);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        _selectedDDF = form.Configurations.SelectedIndex;
                    }
                }

                if (_selectedDDF >= 0)
                {
                    _pkg.SelectedDDF = _pkg.DDFs[_selectedDDF];
                }
            }

            if (_pkg.DDFs.Count > 1 && _selectedDDF >= 0)
            {
                _pkg.Name = Path.GetFileNameWithoutExtension(_pkg.SelectedDDF.FileName);
            }

            return _selectedDDF >= 0;
        }

	    private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
			    if (!SelectDDF())
			    {
			        return;
			    }

				Cursor.Current = Cursors.WaitCursor;
				// Create root "PKG" folder

				RootFolder  = App.TempGRP.CreateSubdirectory(_pkg.Name + ".PKG");
				// Resulting tree under App.TempGRP: <Name>.PKG holding APPS\<Name>, C, and
				// C\<Root>\RMU\Pkgs\<Name>\Files. CreateSubdirectory also creates any missing
				// intermediate folders.
				AppsFolder  = RootFolder.CreateSubdirectory(@"APPS/" + _pkg.Name ); 
				CFolder     = RootFolder.CreateSubdirectory("C/");
				RmuPkgFolder = RootFolder.CreateSubdirectory(@"C/" + _pkg.Root + @"/RMU/Pkgs/" + _pkg.Name);
				FilesFolder = RmuPkgFolder.CreateSubdirectory("Files");

				// Copy the REG file into place.
                if (!File.Exists(_tempREG))
                {
                    // This runs only when no temp REG exists yet. The G-Number REG is used if one
                    // was found; otherwise a minimal REGEDIT4 file is written whose TimeStamp
                    // value is the current UTC time in 100-nanosecond ticks.
                    if (_regFile != string.Empty)
                    {
                        File.Copy(_regFile, _tempREG, true);
                    }
                    else
                    {
                        string strRegFile;
                        strRegFile = "REGEDIT4" + Environment.NewLine;

                        long ts = DateTime.Now.ToUniversalTime().Ticks;

                        strRegFile += @"[TimeStamp]" + Environment.NewLine;
                        strRegFile += @"""TimeStamp""=""" + ts + @"""" + Environment.NewLine;

                        File.WriteAllText(_tempREG, strRegFile);
                    }
                }


				// Copy the DDF file into place.
				string ddf = RmuPkgFolder.FullName + @"\" + _pkg.Name + @".ddf";
				// A DDF already in the package folder is kept; otherwise the selected source DDF
				// is copied in.
				if ( !File.Exists(ddf) )
				{
					File.Copy(_pkg.SelectedDDF.FileName, ddf, true);
				}

                string reg = RmuPkgFolder.FullName + @"\" + _pkg.Name + @".reg";
                // Whatever REG sits in the temp root is what ships, replacing any copy already in
                // the package folder.
                File.Copy(_tempREG, reg, true);

				// Copy the Configurator.EXE file into place
				File.Copy(App.ConfiguratorEXE, RmuPkgFolder.FullName + @"\" + Path.GetFileName(App.ConfiguratorEXE), true);

				// Copy package files into place
				if ( !includeConfigurationOnly.Checked ){
					// Package files are skipped entirely when only the configuration is included.
					foreach ( FileSpec f in _pkg.Files )
					{
					    string path;

						// Files go under Files\<f.Path>, except for the one package name tested
						// here: for that package, files without Attr.Raw go under the C folder
						// instead, keeping their destination path.
						if(_pkg.Name != "MX9" ||
							_pkg.Name == "MX9" &
							(f.Attributes & Attr.Raw) > 0)
						{
							path = FilesFolder.FullName + @"\" + f.Path;
						}
						else
						{
						    path = CFolder.FullName + f.Path;
						}

						if ( !Directory.Exists(path) )
						{
							Directory.CreateDirectory(path);
						}

					    // Each file keeps its source file name and replaces any earlier copy.
					    var dest = path + @"\" + Path.GetFileName(f.Source);
						File.Copy(f.Source, dest, true);
					}
				}

				// Generate the PPF file
				string ppf = _pkg.GeneratePPF(includeConfigurationOnly.Checked);

				// The PPF sits at the .PKG root, pkg.dat beside the DDF and REG, and the INI in
				// the APPS folder.
				File.WriteAllText(RootFolder.FullName + @"\" + _pkg.Name + @".PPF", ppf);

                string dat = _pkg.GenerateDAT(includeConfigurationOnly.Checked);
                File.WriteAllText(RmuPkgFolder.FullName + @"\" + "pkg.dat", dat);

                string ini = _pkg.GenerateINI();
                File.WriteAllText(AppsFolder.FullName + @"\" + _pkg.Name + @".ini", ini);

				// Delete all of the files in the temporary folder.
				foreach (FileInfo fi in App.TempFolder.GetFiles())
				{
					// Removes the temp DDF and REG copies from the temp root so the archive holds
					// only the folder tree. Read-only is cleared first because FileInfo.Delete
					// throws on read-only files.
					fi.IsReadOnly = false;
					fi.Delete();
				}

				// The archive is <destination>\<Name>.<package version>.ava; for example,
				// destination D:\Out\ with name Route and version 7 gives D:\Out\Route.7.ava.
				string ava = Path.Combine(destFolder.Text.TrimEnd('\\'), _pkg.Name + @"." + _pkg.TELDEVOVersion + @".ava");
				ZipFolder(App.TempFolder.FullName, ava);
				
				ResultsForm form = new ResultsForm();
				form.richTextBox1.AppendText("Succeeded in creating " + ava + '\n');
				form.Location = this.Location;
				form.Size = this.Size;
				// The main form hides while the results show and then closes, which ends
				// Application.Run after a success.
				this.Hide();
				form.ShowDialog();

				Close();
			}

			catch (Exception ex)
			{
				// On failure the main form stays open, so the user can change the inputs and press
				// OK again.
				ResultsForm form = new ResultsForm();
                form.richTextBox1.AppendText("Failed to create package file.\n");
				form.richTextBox1.AppendText(ex.Message + '\n');
				form.Location = this.Location;
				form.Size = this.Size;

				form.ShowDialog();
			}

			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

        private void browseGNumber_Click(object sender, EventArgs e)
        {
            // CreateSubKey opens the key, creating it when absent, so GetValue falls back to empty
            // on a first run and the dialog keeps its default folder.
            RegistryKey key            = Registry.CurrentUser.CreateSubKey(App.RegSection);
            string      lastGNumberDir = key.GetValue("LastGNumber", string.Empty) as string;            
            key.Close();

            if (lastGNumberDir != string.Empty)
            {
                folderBrowser.SelectedPath = lastGNumberDir;
            }

            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                gNumber.Text = folderBrowser.SelectedPath;
            }
        }

        private void browseDestFolder_Click(object sender, EventArgs e)
        {
            RegistryKey key               = Registry.CurrentUser.CreateSubKey(App.RegSection);
            string      lastDestFolderDir = key.GetValue("LastDestFolder", string.Empty) as string;            
            key.Close();

            // The dialog starts at the last saved destination, or failing that at the G-Number
            // folder.
            if (lastDestFolderDir != string.Empty)
            {
                folderBrowser.SelectedPath = lastDestFolderDir;
            }

            else if (gNumber.Text != string.Empty)
            {
                folderBrowser.SelectedPath = gNumber.Text;
            }
            
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                destFolder.Text = folderBrowser.SelectedPath;
            }
        }

		private void configurePkg_Click(object sender, EventArgs e)
		{
		    try
		    {
		        if (!SelectDDF())
		        {
		            return;
		        }

                // The temp DDF is copied only when absent, so repeated runs keep using the same
                // copy. The G-Number REG, when present, overwrites the temp REG on every run.
                if (!File.Exists(_tempDDF))
                {
                    File.Copy(_pkg.SelectedDDF.FileName, _tempDDF, true);
                }

		        if (_regFile != string.Empty)
		        {
                    File.Copy(_regFile, _tempREG, true);
		        }
		    }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error creating package.");
                return;
            }

		    Process p = null;
				
			try
			{
                // Passes the temp DDF as one quoted argument, "/ddf=<path>", so spaces in the path
                // survive. WaitForExit blocks this UI thread until Configurator closes.
                string ddf = string.Concat("\"/ddf=", _tempDDF, '"');
                p = Process.Start(App.ConfiguratorEXE, ddf);

			    if (p != null)
			    {
			        p.WaitForExit();
			    }
			}

			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error launching Configurator");
			}

			finally
			{
				if (p != null)
				{
					p.Dispose();
				}

				// Buttons are refreshed afterwards because the copy above may have created the
				// temp REG, which enables includeConfigurationOnly.
				UpdateButtons();
			}
		}

		/// <summary>
		/// Same flow as configurePkg_Click, except that Configurator is launched with an extra /s2c
		/// switch ahead of the DDF argument.
		/// </summary>
		private void configureBarcodes_Click(object sender, EventArgs e)
		{
			try
			{
			    if (!SelectDDF())
			    {
			        return;
			    }

                if (!File.Exists(_tempDDF))
                {
                    File.Copy(_pkg.SelectedDDF.FileName, _tempDDF, true);
                }

				if (_regFile != string.Empty)
				{
					File.Copy(_regFile, _tempREG, true);
				}
			}

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error creating package.");
                return;
            }

			Process p = null;
				
			try
			{
				string ddf = string.Concat("/s2c \"/ddf=", _tempDDF, '"');

				p = Process.Start(App.ConfiguratorEXE, ddf);

				if (p != null)
				{
					p.WaitForExit();
				}
			}

			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error launching Configurator");
			}

			finally
			{
				if (p != null)
				{
					p.Dispose();
				}

				UpdateButtons();
			}
		}

		private void gNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)  // ENTER
			{
				Focus();  // Will trigger the validating event.
				return;
			}

			// Backspace (8) always passes; any other character listed by Path.GetInvalidPathChars
			// is swallowed by setting Handled.
			if (e.KeyChar != 8)
			{
				char[] invalidChars = Path.GetInvalidPathChars();

				foreach (char c in invalidChars)
				{
					if ( e.KeyChar == c)
					{
						e.Handled = true;
						break;
					}
				}
			}
		}

	    /// <summary>
	    /// Runs on every text change and clears the previous package state first. If the trimmed
	    /// text names an existing folder, it loads the first *.pkg that Directory.GetFiles returns
	    /// and selects its DDF, which can open the selector dialog. No folder, no .pkg file, a null
	    /// load or no DDF all leave _pkg null.
	    /// </summary>
	    private void SearchGNumber()
	    {
	        _pkg = null;

	        _regFile       = string.Empty;
	        _tempDDF       = string.Empty;
	        _tempREG       = string.Empty;

	        // Trailing backslashes are dropped, so "D:\G123\" is treated as "D:\G123".
	        string gnum = gNumber.Text.TrimEnd('\\');

	        Cursor.Current = Cursors.WaitCursor;

	        try
	        {
	            if (Directory.Exists(gnum))
	            {
	                // Makes the G-Number folder the process working directory, so relative paths
	                // resolve inside it.
	                Directory.SetCurrentDirectory(gnum);

                    var pkgFiles = Directory.GetFiles(gnum, "*.pkg");
	                if (pkgFiles == null || pkgFiles.Length == 0)
	                {
	                    return;
	                }

                    _pkg = _pkgLoader.Load(pkgFiles[0]);
                    if (_pkg == null)
	                {
	                    return;
	                }

                    _pkg.Initialize();

                    // Reset the selected DDF
                    _selectedDDF = -1;
	                // SelectDDF chooses only while the index is -1, so the reset above forces a
	                // fresh choice for the new package.
	                if (!SelectDDF())
	                {
	                    _pkg = null;
	                    return;
	                }

	                // Now that we know the DDF name look for a corresponding REG file
	                string reg = Path.Combine(gnum, Path.GetFileNameWithoutExtension(_pkg.SelectedDDF.FileName) + ".reg");
	                // The REG is matched by the DDF's base name in the G-Number folder; for
	                // example, Route.ddf pairs with Route.reg.
	                if (File.Exists(reg))
	                {
	                    _regFile = reg;
	                }
                    
                    // Both temp copies live directly in the temp root, which buttonOK_Click clears
                    // before zipping.
                    _tempDDF = App.TempPath + '/' + Path.GetFileName(_pkg.SelectedDDF.FileName);
	                _tempREG = App.TempPath + '/' + Path.GetFileNameWithoutExtension(_pkg.SelectedDDF.FileName) + ".reg";

	                // Clear old leftover files from inside the temp folder
	                foreach (var file in App.TempFolder.GetFiles())
	                {
                        // Drops copies left from an earlier package: the Configure handlers skip
                        // copying a DDF that already exists, and UpdateButtons treats any existing
                        // temp REG as present.
                        file.Delete();
	                }
	            }
	        }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Exception while analyzing G-Number folder");
            }

	        finally
	        {
	            Cursor.Current = Cursors.Default;
	        }
	    }

		private void gNumber_TextChanged(object sender, EventArgs e)
		{
            // The reload comes first so that UpdateButtons sees the new package.
            SearchGNumber();
            UpdateButtons();
		}

		private void destFolder_TextChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void UpdateButtons()
		{
		    bool gnumberExists = Directory.Exists(gNumber.Text);
			bool destExists    = Directory.Exists(destFolder.Text);
			// File.Exists returns false for an empty path, so with no REG anywhere the option
			// stays disabled.
			bool backupsExist  = File.Exists(_tempREG) || File.Exists(_regFile);
			bool pkgLoaded     = _pkg != null;
			bool ddfSelected   = pkgLoaded && _selectedDDF >= 0;

		    // Configure needs a selected DDF and an existing destination, and the barcode button
		    // shows only when Configure is usable and the package enables scan-to-config. OK needs
		    // only a loaded package and a destination, because it selects the DDF itself.
		    configurePkg.Enabled            = ddfSelected && destExists;
		    configureBarcodes.Visible       = configurePkg.Enabled && _pkg.ScanToConfigEnabled;
		    includeConfigurationOnly.Enabled = backupsExist;

			buttonOK.Enabled             = destExists && pkgLoaded;
		}

	    /// <summary>
	    /// Writes every file under folder into a new zip at zipFile, with entry names relative to
	    /// folder and using forward slashes.
	    /// </summary>
	    public void ZipFolder ( string folder, string zipFile)
	    {
	        // Create the ZipSpec from the list of files in the FileList
	        using (ZipOutputStream zipstream = new ZipOutputStream(File.Create(zipFile)))
	        {
	            // Mid-range deflate level on SharpZipLib's 0 to 9 scale.
	            zipstream.SetLevel(5);

	            // Skips the folder prefix plus its separator. For folder C:\T\abc (length 8),
	            // baseLength is 9, so C:\T\abc\TempInstall.PRF\x.ini becomes entry
	            // TempInstall.PRF/x.ini.
	            int baseLength = folder.Length;
	            if (folder[folder.Length - 1] != '\\')
	            {
	                baseLength++;
	            }

	            StringCollection fileList = new StringCollection();
	            FindFiles(fileList, folder);

	            // Files are streamed through a 1 MB buffer, so a large file is never loaded whole.
	            byte[] buffer = new byte[1024 * 1024];

	            foreach(string file in fileList)
	            {

	                using (FileStream fs = File.OpenRead(file))
	                {

	                    string entryName = file.Substring(baseLength).Replace("\\", "/");
	                    ZipEntry entry = new ZipEntry(entryName);
	                    System.IO.FileInfo fileInfo = new FileInfo(file);
	                    // Each entry keeps its file's last write time.
	                    entry.DateTime = fileInfo.LastWriteTime;

	                    zipstream.PutNextEntry(entry);

	                    while (true)
	                    {
	                        int sourceBytes = fs.Read(buffer, 0, buffer.Length);
	                        if (sourceBytes <= 0)
	                        {
	                            break;
	                        }

	                        zipstream.Write(buffer, 0, sourceBytes);
	                    }

	                    fs.Close();
	                }

	            }

	            // Finish writes the zip central directory, without which the archive cannot be
	            // read.
	            zipstream.Finish();
	            zipstream.Close();

	        }

	    }

	    /// <summary>
	    /// Collects files depth first: a folder's own files are added before it recurses into each
	    /// subfolder. A null or empty path adds nothing.
	    /// </summary>
	    public void FindFiles(StringCollection fileList, string path)  // Recursive method
	    {
	        if (path == null || path == string.Empty)
	        {
	            return;
	        }

	        string[] files = Directory.GetFiles(path, "*.*");

	        foreach (string fullName in files)
	        {
	            fileList.Add(fullName);
	        }

	        string[] folders = Directory.GetDirectories(path);

	        foreach (string folder in folders)
	        {
	            FindFiles(fileList, folder);
	        }
	    }
	}
}
