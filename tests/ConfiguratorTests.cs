/*
 * Drives the Configurator end to end with the sample script in Ddf. Each test writes the script to
 * a fresh temporary folder, then either loads it through Open or starts the program through
 * Run.Program with command-line switches. It then reaches keys by their position in a branch and
 * checks validation, registry text, tree icons, hiding, and the .reg saved beside the DDF and read
 * back. Reordering calls in the script shifts the indexes every test uses.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Configurator;
using Xunit;

public class ConfiguratorTests
{
    /// <summary>
    /// Network keys are Host, Port and DHCP, and its Static child branch stays hidden while DHCP is
    /// 1. Scanner keys are the Sound label, Mode, Beep, Password, Note, Volume and Server. The
    /// Window compound key becomes Scanner's first child node, not a key. The Barcodes label exists
    /// only under scan-to-config and then takes index 5.
    /// </summary>
    const string Ddf = @"public override void Initialize()
{
    BeginBranch(""Network"", @""\Software\Test\Network"");
    Description = ""Network settings"";
    stringKey = NewStringKey();
    stringKey.RegName = ""Host"";
    stringKey.AddSet(Characters.Alphanumeric + ""."");
    stringKey.MinLength = 2;
    stringKey.MaxLength = 8;
    stringKey.DefaultValue = ""server"";
    intKey = NewIntKey();
    intKey.RegName = ""Port"";
    intKey.Range = ""1-1024, 8080"";
    intKey.DefaultValue = ""0x50"";
    boolKey = NewBoolKey();
    boolKey.RegName = ""DHCP"";
    boolKey.DefaultValue = ""1"";
    BoolKey dhcp = boolKey;
    BeginBranch(""Static"", ""Static"");
    HideWhen(dhcp, ""=1"");
    maskKey = NewMaskKey();
    maskKey.RegName = ""Address"";
    maskKey.Mask = ""000.000"";
    EndBranch();
    EndBranch();

    BeginBranch(""Scanner"", @""\Software\Test\Scanner"");
    Label(""Sound"");
    enumKey = NewEnumKey();
    enumKey.RegName = ""Mode"";
    enumKey.AddStrings(""Normal=0,Fast=1,Quiet=2"");
    enumKey.DefaultValue = ""Normal"";
    EnumKey mode = enumKey;
    enumKey = NewEnumKey();
    enumKey.RegName = ""Beep"";
    enumKey.AddStrings(mode, ""=Quiet"", ""Off"");
    enumKey.DefaultValue = ""Off"";
    enumKey.AddStrings(mode, ""!=Quiet"", ""Low,High"");
    enumKey.DefaultValue = ""Low"";
    stringKey = NewStringKey();
    stringKey.RegName = ""Password"";
    stringKey.Password = true;
    stringKey = NewStringKey();
    stringKey.RegName = ""Note"";
    BeginCompoundKey(""Window"");
    intKey = NewIntKey();
    intKey.RegName = ""Left"";
    intKey = NewIntKey();
    intKey.RegName = ""Top"";
    EndCompoundKey();
    if (ScanToConfigEnabled)
    {
        Label(""Barcodes"");
    }
    enumKey = NewEnumKey();
    enumKey.RegName = ""Volume"";
    enumKey.AddStrings(mode, ""=Quiet"", ""Mute"");
    enumKey.AddStrings(""Soft,Loud"");
    enumKey = NewEnumKey();
    enumKey.RegName = ""Server"";
    enumKey.Editable = true;
    enumKey.AddStrings(""alpha,beta"");
    enumKey.DefaultValue = ""alpha"";
    EndBranch();
}
";

    /// <summary>
    /// Loads the DDF directly and makes it the main window's selected DDF, without starting the
    /// message loop.
    /// </summary>
    static DDF Open(string path)
    {
        App.Init();
        DDF ddf = new DDFLoader(path, false).DDF;
        App.Mainform.SelectedDDF = ddf;
        return ddf;
    }

    /// <summary>
    /// Any name other than Network maps to the second top-level branch.
    /// </summary>
    static BranchNode Branch(DDF ddf, string name)
    {
        return (BranchNode)ddf.Root.Nodes[name == "Network" ? 0 : 1];
    }

    [Fact]
    public void StartsWithNoArguments()
    {
        // The empty string array is passed as Main's args, as for a launch with no switches.
        Run.Program(typeof(DDF).Assembly, new object[] { new string[0] }, delegate
        {
            Assert.True(App.Mainform.Visible);
            Assert.Equal("TELDEVO eXpress Config", App.Mainform.Text);
            // With no /ddf switch nothing is selected, and without /showlog the log window stays
            // hidden.
            Assert.Null(App.Mainform.SelectedDDF);
            Assert.False(App.Log.Visible);
        });
    }

    [Fact]
    public void DdfSwitchShowsTheDdfsTree()
    {
        string path = Run.Write("Test.ddf", Ddf);
        Run.Program(typeof(DDF).Assembly, new object[] { new[] { "/ddf=" + path } }, delegate
        {
            TreeView tree = Run.Find<TreeView>(App.Mainform, "tree");
            // The DDF's root branch is the tree's first node, with Network and Scanner beneath it
            // in script order.
            Assert.Same(App.Mainform.SelectedDDF.Root, tree.Nodes[0]);
            Assert.Equal("Network", tree.Nodes[0].Nodes[0].Text);
            Assert.Equal("Scanner", tree.Nodes[0].Nodes[1].Text);
            Assert.False(App.Mainform.SelectedDDF.ScanToConfigEnabled);
        });
    }

    [Fact]
    public void ShowlogShowsTheLogWindow()
    {
        Run.Program(typeof(DDF).Assembly, new object[] { new[] { "/showlog" } }, delegate
        {
            Assert.True(App.Log.Visible);
        });
    }

    [Fact]
    public void ScanToConfigGivesTheBarcodesTitleAndTellsTheDdf()
    {
        string path = Run.Write("Test.ddf", Ddf);
        // The Barcodes label appearing as Scanner key 5 shows that the flag was set before the
        // script's if ran.
        Run.Program(typeof(DDF).Assembly, new object[] { new[] { "/s2c", "/ddf=" + path } }, delegate
        {
            Assert.Equal("TELDEVO eXpress Config - Barcodes", App.Mainform.Text);
            Assert.True(App.Mainform.SelectedDDF.ScanToConfigEnabled);
            Assert.Equal("Barcodes", Branch(App.Mainform.SelectedDDF, "Scanner").Keys[5].Name);
        });
    }

    [Fact]
    public void DdfWithAnErrorIsReportedInTheLog()
    {
        App.Init();
        // The script lacks the semicolon after BeginBranch, so the compiler reports C# error
        // CS1002. The loader then throws, and the message lands in the log window's first control.
        string path = Run.Write("Bad.ddf", "public override void Initialize() { BeginBranch(\"x\") }");
        Assert.Throws<ApplicationException>(() => new DDFLoader(path, false));
        Assert.Contains("error CS1002", App.Log.Controls[0].Text);
    }

    [Fact]
    public void ChoosingABranchShowsItsKeysAndDescription()
    {
        DDF ddf = Open(Run.Write("Test.ddf", Ddf));
        BranchNode network = Branch(ddf, "Network");
        Run.Find<TreeView>(App.Mainform, "tree").SelectedNode = network;

        TableLayoutPanel table = Run.Find<TableLayoutPanel>(App.Mainform, "table");
        // Port, key 1, sits in row 1 with its editor in column 2.
        Assert.Equal(1, table.GetRow(network.Keys[1].Editor));
        Assert.Equal(2, table.GetColumn(network.Keys[1].Editor));
        Assert.Equal("Network settings", Run.Find<Label>(App.Mainform, "description").Text);
    }

    [Fact]
    public void StringKeyChecksLengthAndCharacters()
    {
        Key host = Branch(Open(Run.Write("Test.ddf", Ddf)), "Network").Keys[0];
        string reason = string.Empty;

        // Host allows 2 to 8 characters from the alphanumeric set plus dots. "a" has 1 character,
        // "a.b.c.d.e" has 9, "a_b" has an underscore outside the set, and "my.host" passes with 7.
        host.CurrentValue = "a";
        Assert.False(host.IsValid(ref reason));
        Assert.Contains("less than the minimum", reason);
        host.CurrentValue = "a.b.c.d.e";
        Assert.False(host.IsValid(ref reason));
        Assert.Contains("greater than the maximum", reason);
        host.CurrentValue = "a_b";
        Assert.False(host.IsValid(ref reason));
        Assert.Contains("invalid characters", reason);
        host.CurrentValue = "my.host";
        Assert.True(host.IsValid(ref reason));
    }

    [Fact]
    public void IntKeyChecksRangesAndReadsHex()
    {
        Key port = Branch(Open(Run.Write("Test.ddf", Ddf)), "Network").Keys[1];
        string reason = string.Empty;

        // The default "0x50" is read as hex: 5*16 = 80, which lies in 1-1024.
        Assert.True(port.IsValid(ref reason));
        Assert.Equal(80, port.GetRegValue());
        // 2000 is outside both 1-1024 and 8080, and the message ends by quoting the Range text.
        port.CurrentValue = "2000";
        Assert.False(port.IsValid(ref reason));
        Assert.EndsWith("Valid ranges are:\n1-1024, 8080", reason);
        port.CurrentValue = "12z";
        Assert.False(port.IsValid(ref reason));
        Assert.Contains("Invalid integer format.", reason);
        port.CurrentValue = "8080";
        // 8080 is 0x1F90, written as an eight-digit lower-case dword.
        Assert.Equal("\"Port\"=dword:00001f90", port.ToString());
    }

    [Fact]
    public void BoolKeyFollowsItsCheckBox()
    {
        Key dhcp = Branch(Open(Run.Write("Test.ddf", Ddf)), "Network").Keys[2];
        Assert.True(((CheckBox)dhcp.Editor).Checked);

        ((CheckBox)dhcp.Editor).Checked = false;
        // Unchecking the editor writes "0" back into the key.
        Assert.Equal("0", dhcp.CurrentValue);
        Assert.Equal("\"DHCP\"=dword:00000000", dhcp.ToString());
    }

    [Fact]
    public void EnumKeySavesTheValueOfTheChosenText()
    {
        Key mode = Branch(Open(Run.Write("Test.ddf", Ddf)), "Scanner").Keys[1];

        ((ComboBox)mode.Editor).SelectedItem = "Fast";
        // The key holds the shown text, while GetRegValue maps it through Normal=0,Fast=1,Quiet=2
        // to 1. InitFromInt goes the other way, from 2 to Quiet.
        Assert.Equal("Fast", mode.CurrentValue);
        Assert.Equal(1, mode.GetRegValue());
        mode.InitFromInt(2);
        Assert.Equal("Quiet", mode.CurrentValue);
    }

    [Fact]
    public void ConditionalEnumRepopulatesWhenItsLinkChanges()
    {
        BranchNode scanner = Branch(Open(Run.Write("Test.ddf", Ddf)), "Scanner");
        ComboBox beep = (ComboBox)scanner.Keys[2].Editor;
        // Mode defaults to Normal, so Beep's "!=Quiet" list applies.
        Assert.Equal(new object[] { "Low", "High" }, beep.Items.Cast<object>().ToArray());
        // A list with no condition is shown while no other list's condition is true.
        Assert.Equal(new object[] { "Soft", "Loud" }, ((ComboBox)scanner.Keys[5].Editor).Items.Cast<object>().ToArray());

        // Quiet swaps in Beep's "=Quiet" list and resets Beep to that list's default, Off. Leaving
        // Quiet restores Low, the default of the other list.
        scanner.Keys[1].CurrentValue = "Quiet";
        Assert.Equal(new object[] { "Off" }, beep.Items.Cast<object>().ToArray());
        Assert.Equal("Off", scanner.Keys[2].CurrentValue);
        scanner.Keys[1].CurrentValue = "Fast";
        Assert.Equal("Low", scanner.Keys[2].CurrentValue);
    }

    [Fact]
    public void PasswordPromptAcceptsMatchingEntries()
    {
        PasswordPrompt prompt = new PasswordPrompt(new Button());
        prompt.Show();
        prompt.Password.Text = "secret";
        prompt.Confirm.Text = "secret";
        // Equal entries pass the match check, so the click sets OK instead of showing the mismatch
        // box.
        Run.Find<Button>(prompt, "Accept").PerformClick();
        Assert.Equal(DialogResult.OK, prompt.DialogResult);
    }

    /// <summary>
    /// Exposes AcceleratorKey's protected ProcessCmdKey so a key combination can be fed in
    /// directly, with an empty Message.
    /// </summary>
    class PressedKeys : AcceleratorKey
    {
        public PressedKeys() : base(new Button()) { }

        public void Press(Keys keys)
        {
            Message msg = new Message();
            ProcessCmdKey(ref msg, keys);
        }
    }

    [Fact]
    public void AcceleratorKeyTakesTheCombinationPressed()
    {
        PressedKeys prompt = new PressedKeys();
        // A lone Ctrl press is only a modifier, so the dialog stays open.
        prompt.Press(Keys.ControlKey | Keys.Control);
        Assert.Equal(DialogResult.None, prompt.DialogResult);

        // Adding a real key completes the combination, which is named with modifiers first and
        // then closes the dialog with OK.
        prompt.Press(Keys.F1 | Keys.Control | Keys.Shift);
        Assert.Equal("Ctrl+Shift+F1", prompt.Key);
        Assert.Equal(DialogResult.OK, prompt.DialogResult);
    }

    // As a mouse click on the menu's item does.
    static void Click(BranchNode branch, int item)
    {
        // OnItemClicked is protected on ToolStrip, so it is called by reflection on the branch's
        // context menu.
        typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(branch.ContextMenuStrip, new object[] { new ToolStripItemClickedEventArgs(branch.ContextMenuStrip.Items[item]) });
    }

    [Fact]
    public void ContextMenuSelectsUnselectsAndResetsWithTheTreeIcons()
    {
        DDF ddf = Open(Run.Write("Test.ddf", Ddf));
        BranchNode network = Branch(ddf, "Network");
        network.Keys[0].CurrentValue = "changed";

        // Item 0 includes every key. The icon becomes 2 for Network and 1 for the root, whose
        // Scanner keys are still out.
        Click(network, 0);
        Assert.True(network.Keys.TrueForAll(k => k.Included));
        Assert.Equal(2, network.ImageIndex);
        Assert.Equal(1, ddf.Root.ImageIndex);

        // Item 2 undoes the earlier edit, putting Host back to its default "server".
        Click(network, 2);
        Assert.Equal("server", network.Keys[0].CurrentValue);

        // Item 1 excludes the keys again, and the icon drops to 0.
        Click(network, 1);
        Assert.False(network.Keys[0].Included);
        Assert.Equal(0, network.ImageIndex);
    }

    [Fact]
    public void LabelsAreNeverIncluded()
    {
        BranchNode scanner = Branch(Open(Run.Write("Test.ddf", Ddf)), "Scanner");
        // After SelectAll the Sound label stays out while Mode goes in.
        scanner.SelectAll(false);
        Assert.False(scanner.Keys[0].Included);
        Assert.True(scanner.Keys[1].Included);
    }

    [Fact]
    public void HideWhenHidesAndShowsTheBranch()
    {
        BranchNode network = Branch(Open(Run.Write("Test.ddf", Ddf)), "Network");
        // DHCP defaults to 1, which meets HideWhen(dhcp, "=1"), so Static starts hidden.
        Assert.Empty(network.Nodes);

        // Setting DHCP to 0 moves Static into Nodes; setting it to 1 moves Static back into
        // HiddenNodes.
        network.Keys[2].CurrentValue = "0";
        Assert.Equal("Static", network.Nodes[0].Text);
        network.Keys[2].CurrentValue = "1";
        Assert.Empty(network.Nodes);
        Assert.Equal("Static", network.HiddenNodes[0].Text);
    }

    [Fact]
    public void SaveWritesTheRegBesideTheDdfAndOpeningReadsItBack()
    {
        string path = Run.Write("Test.ddf", Ddf);
        DDF ddf = Open(path);
        BranchNode network = Branch(ddf, "Network");
        BranchNode scanner = Branch(ddf, "Scanner");
        // DHCP is set to 0 so that Static's key is reachable. Note holds a backslash and quotes,
        // and Server gets a value outside alpha,beta.
        network.Keys[0].CurrentValue = "my.host";
        network.Keys[2].CurrentValue = "0";
        ((BranchNode)network.Nodes[0]).Keys[0].CurrentValue = "192.168";
        scanner.Keys[1].CurrentValue = "Fast";
        scanner.Keys[3].CurrentValue = "a long password of thirty-one.";
        scanner.Keys[4].CurrentValue = "C:\\dir \"quoted\"";
        scanner.Keys[6].CurrentValue = "gamma";
        // Everything is included except Port, so both its absence from the file and its restored
        // state can be checked.
        ddf.Root.SelectAll(false);
        network.Keys[1].Included = false;

        Assert.True(ddf.Save());
        Assert.False(ddf.Dirty);
        string reg = File.ReadAllText(Path.ChangeExtension(path, ".reg"));
        Assert.Contains("\"Mode\"=dword:00000001", reg);
        // Contains is case-sensitive, so the lower-case "password" checks the value text and not
        // the "Password" name.
        Assert.DoesNotContain("password", reg);
        Assert.DoesNotContain("Port", reg);

        // Reopening the same path reads the .reg back, including inclusion states and a clean
        // Dirty flag.
        DDF read = Open(path);
        network = Branch(read, "Network");
        scanner = Branch(read, "Scanner");
        Assert.Equal("my.host", network.Keys[0].CurrentValue);
        Assert.False(network.Keys[1].Included);
        Assert.Equal("192.168", ((BranchNode)network.Nodes[0]).Keys[0].CurrentValue);
        Assert.Equal("Fast", scanner.Keys[1].CurrentValue);
        Assert.Equal("a long password of thirty-one.", scanner.Keys[3].CurrentValue);
        Assert.Equal("C:\\dir \"quoted\"", scanner.Keys[4].CurrentValue);
        Assert.True(scanner.Keys[4].Included);
        Assert.Equal("gamma", scanner.Keys[6].Editor.Text);
        Assert.Equal("gamma", scanner.Keys[6].CurrentValue);
        Assert.False(read.Dirty);
    }

    [Fact]
    public void CompoundKeySavesOneDelimitedValueAndReadsItBack()
    {
        string path = Run.Write("Test.ddf", Ddf);
        DDF ddf = Open(path);
        BranchNode window = (BranchNode)Branch(ddf, "Scanner").Nodes[0];
        // Top is given in hex: 0x14 = 20.
        window.Keys[0].CurrentValue = "10";
        window.Keys[1].CurrentValue = "0x14";
        window.SelectAll(false);

        Assert.True(ddf.Save());
        // Both parts are saved as one comma-joined string, with Top in decimal.
        Assert.Contains("\"Window\"=\"10,20\"", File.ReadAllText(Path.ChangeExtension(path, ".reg")));

        window = (BranchNode)Branch(Open(path), "Scanner").Nodes[0];
        // Reading the string back splits it, so Top returns as "20", not "0x14".
        Assert.Equal("20", window.Keys[1].CurrentValue);
        Assert.True(window.Keys[0].Included);
    }

    [Fact]
    public void EditsMakeTheDdfDirtyUntilSaved()
    {
        string path = Run.Write("Test.ddf", Ddf);
        DDF ddf = Open(path);
        // Saving first gives the reopened DDF a .reg to read, so it starts clean.
        ddf.Save();
        ddf = Open(path);
        Assert.False(ddf.Dirty);

        // One edit marks the whole DDF dirty.
        Branch(ddf, "Network").Keys[0].CurrentValue = "other";
        Assert.True(ddf.Dirty);
        ddf.Save();
        Assert.False(ddf.Dirty);
    }

    [Fact]
    public void UtilReadsNumbersAndBuildsSections()
    {
        // For "-0x10" the sign is stripped, the rest is read as hex 16, and the result is negated
        // to -16. " -12 " is trimmed first, and "12a" fails int.Parse.
        Assert.Equal(31, Util.StringToInt("0x1F"));
        Assert.Equal(-16, Util.StringToInt("-0x10"));
        Assert.Equal(-12, Util.StringToInt(" -12 "));
        Assert.ThrowsAny<Exception>(() => Util.StringToInt("12a"));

        // A new DDF's root has an empty Section, so a relative path comes back unchanged. Under a
        // parent with a Section, an empty path yields that Section and a relative path is joined
        // with a backslash. A leading backslash drops the parent.
        BranchNode root = new DDF().Root;
        BranchNode parent = new BranchNode("p", root);
        Assert.Equal("Child", Util.MakeFullPath("Child", root));
        parent.Section = "Software\\Test";
        Assert.Equal("Software\\Test", Util.MakeFullPath("", parent));
        Assert.Equal("Software\\Test\\Child", Util.MakeFullPath("Child", parent));
        Assert.Equal("Other", Util.MakeFullPath("\\Other", parent));
    }

    [Fact]
    public void EnumerationIsIntegerOnlyWhenEveryValueIsANumber()
    {
        // "none" is not a number, so On=1,Off=none is string-typed but still has values. "A,B" has
        // no = and so has no values.
        Assert.Equal(RegType.Integer, new Enumeration("1, 0x2", null).RegType);
        Enumeration named = new Enumeration("On=1,Off=none", null);
        Assert.Equal(RegType.String, named.RegType);
        Assert.True(named.HasValues);
        Assert.Equal(new[] { "On", "Off" }, named.Strings);
        Assert.False(new Enumeration("A,B", null).HasValues);
    }

    [Fact]
    public void CommandLineArgumentsTakeSlashOrDashNames()
    {
        // Only the first = splits the name from the value, so the path keeps its own =. The dash
        // prefix and upper case both reach "s2c", and a bare switch reads "true".
        CommandLineArguments args = new CommandLineArguments(new[] { "/ddf=/tmp/a=b.ddf", "-S2C", "plain" });
        Assert.Equal("/tmp/a=b.ddf", args["ddf"]);
        Assert.Equal("true", args["s2c"]);
        Assert.Null(args["showlog"]);
    }
}
