/*
 * Test scaffolding for the import tests. RevitFixture opens an application, a new project document
 * and a unique scratch folder, and deletes the folder on Dispose. ImportFixture builds on it: it
 * writes import settings into the ini beside the test assembly, makes a small texture folder, and
 * restores the ini on Dispose. Setting calls therefore have to come before Import. DialogDriver
 * scripts modal WinForms dialogs by polling the open forms from a timer.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Xunit;

namespace InfiPoints4Revit.Tests
{
    /// <summary>A stand-in application, a new project and a scratch folder for one test.</summary>
    public sealed class RevitFixture : IDisposable
    {
        public RevitFixture(UnitSystem units = UnitSystem.Metric)
        {
            App = new Application();
            Doc = App.NewProjectDocument(units);
            // The "N" format gives 32 hex digits with no dashes, so each fixture gets its own
            // folder.
            Folder = Path.Combine(Path.GetTempPath(), "ip4r-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        public Application App { get; }
        public Document Doc { get; }
        public string Folder { get; }

        public string WriteFile(string name, params string[] lines)
        {
            string path = Path.Combine(Folder, name);
            // This creates any subfolders included in name, so a name like "a/b.txt" works.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return path;
        }

        public void Dispose()
        {
            // Only IOException is swallowed, for example when a file is still open. Other
            // exceptions still propagate.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}

namespace InfiPoints4Revit.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>Answers modal dialogs as a user would: each step waits until its form is open,
    /// then acts on it. Runs on a timer inside the dialogs' own message loops.</summary>
    public sealed class DialogDriver : IDisposable
    {
        /// <summary>
        /// A WinForms Timer ticks through the UI thread's message loop, so it keeps firing while a
        /// modal dialog runs its own loop.
        /// </summary>
        private readonly Timer m_timer = new Timer { Interval = 50 };
        /// <summary>
        /// Steps are taken first in, first out, and only the head step is matched on each tick.
        /// </summary>
        private readonly Queue<(Func<Form, bool> match, Action<Form> act)> m_steps = new Queue<(Func<Form, bool>, Action<Form>)>();
        /// <summary>
        /// The counter is never reset, so the timeout counts from construction and not from the
        /// last step.
        /// </summary>
        private int m_ticks;

        public DialogDriver()
        {
            m_timer.Tick += (s, e) =>
            {
                // A stuck dialog is closed after 20 s so that a failing test ends.
                if (++m_ticks > 400)
                {
                    // OpenForms is copied first because closing a form changes the collection.
                    // After the timeout this runs on every tick.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                    return;
                }
                if (m_steps.Count == 0) return;
                // LastOrDefault picks the most recently opened matching form, which is the
                // innermost nested dialog.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && m_steps.Peek().match(f));
                if (form == null) return;
                // Acted on after the tick returns, so the timer goes on ticking inside a dialog
                // that the action opens.
                Action<Form> act = m_steps.Dequeue().act;
                form.BeginInvoke((MethodInvoker)(() => act(form)));
            };
            m_timer.Start();
        }

        public DialogDriver On<TForm>(Action<TForm> act) where TForm : Form
        {
            // The is test also matches subclasses of TForm.
            m_steps.Enqueue((f => f is TForm, f => act((TForm)f)));
            return this;
        }

        /// <summary>A message box (any window other than <typeparamref name="TOwner"/>): its text goes to <paramref name="seen"/>, then it is closed.</summary>
        public DialogDriver OnMessage<TOwner>(List<string> seen) where TOwner : Form
        {
            // Only the direct children's Text values are joined. Any visible form that is not
            // TOwner matches, not just message boxes.
            m_steps.Enqueue((f => !(f is TOwner), f => { seen.Add(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))); f.Close(); }));
            return this;
        }

        public bool Done => m_steps.Count == 0;

        /// <summary>
        /// Find searches all nested controls. Single throws if no control, or more than one, has
        /// that name.
        /// </summary>
        public static void Set(Form form, string name, string text) => form.Controls.Find(name, true).Single().Text = text;
        public static void Check(Form form, string name, bool value) => ((CheckBox)form.Controls.Find(name, true).Single()).Checked = value;
        public static string Get(Form form, string name) => form.Controls.Find(name, true).Single().Text;
        public static void Click(Form form, string name) => ((Button)form.Controls.Find(name, true).Single()).PerformClick();

        public void Dispose() { m_timer.Stop(); m_timer.Dispose(); }
    }
}

namespace InfiPoints4Revit.Tests
{
    using System.Collections.Generic;
    using System.Drawing;
    using Autodesk.Revit.DB;

    /// <summary>A project with the stand-in library, settings written as the settings dialog
    /// would (the settings file is put back as it was on Dispose), and a texture folder holding 1.png.</summary>
    public sealed class ImportFixture : IDisposable
    {
        /// <summary>
        /// The Library folder, the Data folder and the ini file are all resolved relative to the
        /// test assembly's folder.
        /// </summary>
        public static readonly string Output = Path.GetDirectoryName(typeof(ImportFixture).Assembly.Location);
        public static readonly string Library = Path.Combine(Output, "Library");
        private static readonly string Ini = Path.Combine(Output, "InfiPoints4Revit.ini");
        /// <summary>
        /// Field initializers run before the constructor body, so this snapshot is taken before any
        /// Setting call changes the file.
        /// </summary>
        private readonly string m_sIniBefore = File.ReadAllText(Ini);

        public ImportFixture(UnitSystem units = UnitSystem.Metric, string template = "Templates/Plumbing.rte")
        {
            Revit = new RevitFixture(units);
            Revit.App.SetLibraryPaths(new Dictionary<string, string> { ["Library"] = Library });
            Wrap = new InfiPoints4RevitWrap();
            // A null template is written as an empty path.
            Setting("Path", "TemplatePath", template == null ? "" : Path.Combine(Library, template));
            Setting("Path", "TextureDestPath", Path.Combine(Revit.Folder, "out"));
            Setting("Path", "FamilyPath", "");
            Setting("Path", "CreateFamilyPath", Path.Combine(Revit.Folder, "created"));
            Setting("Pipe", "PipeSlopeMax", "30");
            Setting("Pipe", "PipeSlopeExpand", "0");
            Setting("Duct", "LoadCableTrayFamily", "1");
            Setting("Steel", "StructuralFrameThresholdAngle", "5");
            Setting("Plane", "DefWallWidth", "200");
            Setting("Plane", "ConvertAsBox", "1");
            Setting("Plane", "LoadTextureForPlane", "1");
            TextureFolder = Path.Combine(Revit.Folder, "tex");
            // Each quality folder gets a 4×2 1.png whose top-left pixel is red.
            foreach (string quality in new[] { "Simple", "Detail" })
            {
                Directory.CreateDirectory(Path.Combine(TextureFolder, quality));
                using var image = new Bitmap(4, 2);
                image.SetPixel(0, 0, Color.Red);
                image.Save(Path.Combine(TextureFolder, quality, "1.png"));
            }
            Wrap.SetTexturePath(TextureFolder, null);
        }

        public RevitFixture Revit { get; }
        public Document Doc => Revit.Doc;
        public InfiPoints4RevitWrap Wrap { get; }
        public string TextureFolder { get; }

        public unsafe void Setting(string section, string key, string value)
        {
            // fixed pins both strings so that char pointers to them can be passed.
            fixed (char* s = section, k = key) Wrap.SaveRvtStringFile(s, k, value);
        }

        public bool Import(string dataFile) => Wrap.Import(Doc, Path.Combine(Output, "Data", dataFile));
        /// <summary>
        /// Each call rewrites model.txt in the scratch folder, overwriting the previous lines.
        /// </summary>
        public bool ImportLines(params string[] lines) => Wrap.Import(Doc, Revit.WriteFile("model.txt", lines));

        public IEnumerable<T> All<T>() where T : Element => new FilteredElementCollector(Doc).OfClass(typeof(T)).Cast<T>();
        /// <summary>
        /// Single throws if no element, or more than one, has this comment.
        /// </summary>
        public T Named<T>(string comment) where T : Element =>
            All<T>().Single(e => e.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).AsString() == comment);

        public void Dispose()
        {
            // The ini is restored first, so the settings are put back even if a later dispose
            // throws.
            File.WriteAllText(Ini, m_sIniBefore);
            Wrap.Dispose();
            Revit.Dispose();
        }
    }
}
