using System;
using System.IO;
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
            Folder = Path.Combine(Path.GetTempPath(), "ip4r-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        public Application App { get; }
        public Document Doc { get; }
        public string Folder { get; }

        public string WriteFile(string name, params string[] lines)
        {
            string path = Path.Combine(Folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return path;
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
