// The example host: does Revit's part and no more. It reads the add-in's manifest, creates the
// stand-in Revit application (its library and family templates pointing at the stand-ins) and a new project,
// loads the command class that the manifest names, runs it, then lists what the project holds.
// Usage: InfiPoints4RevitExample.exe [command class name, e.g. ImportCommand]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        XElement addIn = XDocument.Load(Path.Combine(folder, "InfiPoints4Revit.addin")).Root.Elements("AddIn")
            .First(a => args.Length == 0 || ((string)a.Element("FullClassName")).EndsWith("." + args[0]));

        Application app = new Application();
        app.SetLibraryPaths(new Dictionary<string, string> { ["Library"] = Path.Combine(folder, "Library") });
        app.FamilyTemplatePath = Path.Combine(folder, "FamilyTemplates");
        Document doc = app.NewProjectDocument(UnitSystem.Metric);
        UIApplication uiApp = new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) };

        Assembly assembly = Assembly.LoadFrom(Path.Combine(folder, (string)addIn.Element("Assembly")));
        IExternalCommand command = (IExternalCommand)Activator.CreateInstance(assembly.GetType((string)addIn.Element("FullClassName"), true));
        string message = "";
        Result result = command.Execute(new ExternalCommandData(uiApp), ref message, new ElementSet());
        Console.WriteLine($"{addIn.Element("FullClassName").Value}: {result} {message}");

        foreach (Element e in new FilteredElementCollector(doc).WhereElementIsNotElementType().Where(e => e.Location != null))
        {
            string type = e is FamilyInstance fi ? fi.Symbol.Name : e is Autodesk.Revit.DB.Plumbing.Pipe p ? p.PipeType.Name
                : e is Autodesk.Revit.DB.Mechanical.Duct d ? d.DuctType.Name : e is Wall w ? w.WallType.Name : "";
            string position = e.Location is LocationPoint lp ? Mm(lp.Point)
                : e.Location is LocationCurve lc ? Mm(lc.Curve.GetEndPoint(0)) + " - " + Mm(lc.Curve.GetEndPoint(1)) : "";
            Console.WriteLine($"{e.Category?.Name,-18} {type,-16} {e.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).AsString(),-10} {position}");
            ConnectorManager connectors = e is MEPCurve curve ? curve.ConnectorManager : (e as FamilyInstance)?.MEPModel?.ConnectorManager;
            foreach (Connector c in connectors?.Connectors.Cast<Connector>() ?? Enumerable.Empty<Connector>())
                Console.WriteLine($"{"",-18} connector at {Mm(c.Origin)} facing {Dir(c.CoordinateSystem.BasisZ)}");
        }
        return result == Result.Failed ? 1 : 0;
    }

    private static string Mm(XYZ p) => $"({p.X * 304.8:0.#}, {p.Y * 304.8:0.#}, {p.Z * 304.8:0.#}) mm";
    private static string Dir(XYZ v) => $"({v.X:0.###}, {v.Y:0.###}, {v.Z:0.###})";
}
