/*
 * Exercises the package builder against a temporary G-number folder holding a .pkg script, its
 * DDF, a .reg and one payload file. Start launches the program and types both folders into its
 * main window. Other tests call PkgFile and MainForm directly to check PPF and DAT text, file
 * source paths and zip entry names.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using PkgBuilder;
using Xunit;

public class PackageBuilderTests
{
    /// <summary>
    /// $S2C$ is replaced with true or false before writing, so one template serves both
    /// scan-to-config cases.
    /// </summary>
    const string Pkg = @"public override void Initialize()
{
    Revision = ""1.0.1Cj"";
    DDF = ""Demo.ddf"";
    ScanToConfigEnabled = $S2C$;
    File = AddFile(""bin/demo.exe"");
    File.Destination = @""C\Program Files\Demo"";
}
";

    // A G-number folder with its .pkg, its one DDF, and a .reg saved by the Configurator.
    static string GNumber(bool scanToConfig)
    {
        // The DDF named by the script, the .reg and bin/demo.exe are placed beside the .pkg in its
        // fresh folder.
        string gnum = Path.GetDirectoryName(Run.Write("Demo.pkg", Pkg.Replace("$S2C$", scanToConfig ? "true" : "false")));
        File.WriteAllText(Path.Combine(gnum, "Demo.ddf"), "public override void Initialize() { }");
        File.WriteAllText(Path.Combine(gnum, "Demo.reg"), "REGEDIT4");
        Directory.CreateDirectory(Path.Combine(gnum, "bin"));
        File.WriteAllText(Path.Combine(gnum, "bin", "demo.exe"), "demo");
        return gnum;
    }

    // Types the folders into the main window, then runs check on it.
    static void Start(string gnum, string dest, Action<Form> check)
    {
        Run.Program(typeof(PkgFile).Assembly, null, delegate
        {
            // The main form is picked by type from all open forms.
            Form form = Application.OpenForms.Cast<Form>().First(f => f is PkgBuilder.MainForm);
            Run.Find<TextBox>(form, "destFolder").Text = dest;
            Run.Find<TextBox>(form, "gNumber").Text = gnum;
            check(form);
        });
    }

    [Fact]
    public void TypingAGNumberFolderLoadsItsPackageDdfAndReg()
    {
        Start(GNumber(false), Path.GetTempPath(), delegate(Form form)
        {
            Assert.True(Run.Find<Button>(form, "configurePkg").Enabled);
            Assert.True(Run.Find<CheckBox>(form, "includeConfigurationOnly").Enabled);
            Assert.True(Run.Find<Button>(form, "buttonOK").Enabled);
        });
    }

    [Fact]
    public void ConfigurePackageRunsTheConfiguratorBesidePkgBuilder()
    {
        Start(GNumber(false), Path.GetTempPath(), delegate(Form form)
        {
            // The field is read by reflection and must name a file in the builder's startup
            // folder.
            string exe = (string)typeof(PkgFile).Assembly.GetType("PkgBuilder.App").GetField("ConfiguratorEXE").GetValue(null);
            Assert.Equal(Path.Combine(Application.StartupPath, "Configurator.exe"), exe);
            Assert.Equal("Configurator.exe", Path.GetFileName(exe));
        });
    }

    [Fact]
    public void ConfigureBarcodesShowsOnlyWhenThePkgEnablesScanToConfig()
    {
        Start(GNumber(false), Path.GetTempPath(), delegate(Form form)
        {
            Assert.False(Run.Find<Button>(form, "configureBarcodes").Visible);
        });
        // Each Start closes its forms first, so visibility comes from the freshly loaded .pkg.
        Start(GNumber(true), Path.GetTempPath(), delegate(Form form)
        {
            Assert.True(Run.Find<Button>(form, "configureBarcodes").Visible);
        });
    }

    [Fact]
    public void ClosingRemembersTheLastFolders()
    {
        string gnum = GNumber(false);
        // The empty check just opens and closes the window; closing stores both folders under the
        // current user's key.
        Start(gnum, Path.GetTempPath(), delegate(Form form) { });

        RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\TELDEVO\PackageBuilder");
        Assert.Equal(gnum, key.GetValue("LastGNumber"));
        Assert.Equal(Path.GetTempPath(), key.GetValue("LastDestFolder"));
    }

    [Fact]
    public void PackageFilesAreReadFromPathsOfThisMachine()
    {
        string gnum = GNumber(false);
        // The folder becomes the current directory so relative names resolve; both separators must
        // give an existing source.
        Directory.SetCurrentDirectory(gnum);
        PkgFile pkg = new PkgFile("Demo");

        Assert.True(File.Exists(pkg.AddFile("bin/demo.exe").Source));
        Assert.True(File.Exists(pkg.AddFile("bin\\demo.exe").Source));
    }

    static PkgFile Mx9()
    {
        PkgFile pkg = new PkgFile("MX9");
        pkg.SelectedDDF = new DDFSpec();
        pkg.SelectedDDF.Criteria = string.Empty;
        pkg.AddFile("raw.bin").Destination = @"C\Data";
        pkg.Files[0].Attributes = Attr.Raw;
        pkg.AddFile("app.exe").Destination = @"C\Apps";
        return pkg;
    }

    [Fact]
    public void RawFilesOfAnMx9PackageAreListedInItsFilesFolder()
    {
        PkgFile pkg = Mx9();
        pkg.AddFile("boot.bin").Destination = "c";
        // Each doubled backslash in the verbatim strings is two PPF characters. Raw C\Data lands
        // under the package's Files folder, C\Apps becomes Apps, and a bare c becomes the root.
        string ppf = pkg.GeneratePPF(false);
        Assert.Contains(@"file.3.name=C;raw.bin;System\\RMU\\Pkgs\\MX9\\Files\\Data\\", ppf);
        Assert.Contains(@"file.4.name=C;app.exe;Apps\\", ppf);
        Assert.Contains(@"file.5.name=C;boot.bin;\\", ppf);
    }

    [Fact]
    public void ConfigurationOnlyLeavesThePackageFilesOut()
    {
        PkgFile pkg = Mx9();
        // Configuration-only mode counts zero package files in the DAT.
        Assert.Contains("files=3", pkg.GeneratePPF(true));
        Assert.Contains("Count=dword:00000000", pkg.GenerateDAT(true));
    }

    [Fact]
    public void ZipFolderNamesEntriesWithSlashes()
    {
        string folder = Path.GetDirectoryName(Run.Write("C\\System\\Demo.reg", "REGEDIT4"));
        // The archive is created in the parent, not inside the folder being zipped.
        string ava = Path.Combine(folder, "..", Path.GetRandomFileName() + ".ava");
        new PkgBuilder.MainForm().ZipFolder(folder, ava);

        using (ZipFile zip = new ZipFile(ava))
        {
            // Entry names use / even though the folders were written with \.
            Assert.Equal("C/System/Demo.reg", zip[0].Name);
        }
    }
}
