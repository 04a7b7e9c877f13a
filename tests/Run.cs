using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Run
{
    /// <summary>
    /// Writes a file into a new folder and returns its path.
    /// </summary>
    public static string Write(string name, string text)
    {
        // Each call gets a random folder, so tests never share files.
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, name);
        File.WriteAllText(path, text);
        return path;
    }

    /// <summary>
    /// Starts a program as its Main does, runs check once its window is up, then closes its windows.
    /// </summary>
    public static void Program(Assembly program, object[] args, Action check)
    {
        Exception error = null;
        EventHandler idle = null;
        // The handler removes itself first, so check runs only once, on the first idle after
        // startup.
        idle = delegate
        {
            Application.Idle -= idle;
            try
            {
                check();
            }
            catch (Exception e)
            {
                error = e;
            }
            if (Configurator.App.Mainform != null && Configurator.App.Mainform.SelectedDDF != null)
            {
                // Dirty is cleared before the windows are closed.
                Configurator.App.Mainform.SelectedDDF.Dirty = false;
            }
            // The list is copied because closing forms changes OpenForms while it is being walked.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
        };
        Application.Idle += idle;
        program.EntryPoint.Invoke(null, args);
        // A failure inside check is rethrown on the test's thread so the test fails.
        if (error != null)
        {
            throw error;
        }
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches nested controls and takes the first match. No match throws.
        return (T)parent.Controls.Find(name, true)[0];
    }
}
