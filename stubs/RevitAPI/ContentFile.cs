// Stand-in for Revit's own content files (families .rfa, templates .rte, projects .rvt). Revit's
// binary formats are replaced by one plain text format that this stand-in reads and writes:
//
//   # a comment                          blank lines and comments are skipped
//   family <name>                        a family file (.rfa): its name, by default the file's
//   category <BuiltInCategory>           its category, e.g. OST_PipeFitting
//   symbol <name>                        one type of the family (none: one type named as the family)
//   parameter <name> [default]           an instance parameter of the family (a number; Material: an id)
//   connector ox oy oz zx zy zz xx xy xz a connector: origin, its BasisZ (pointing out of the
//                                        fitting) and BasisX, in the family's coordinates, feet
//   units metric|imperial                a template or project: its display units
//   pipetype <name>                      a pipe type of a template or project
//   pipesegment <name>                   a pipe segment (with a material of the same name)
//   pipingsystemtype <name>              a piping system type
//
// Numbers use '.' as the decimal separator.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    internal static class ContentFile
    {
        public static IEnumerable<string[]> Read(string path) =>
            File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#"))
                .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)).ToList();

        public static double Number(string s) => double.Parse(s, CultureInfo.InvariantCulture);

        private static string N(double d) => d.ToString("R", CultureInfo.InvariantCulture);

        public static void Write(string path, Document doc)
        {
            List<string> lines = new List<string>();
            FamilyDefinition def = doc.m_hFamilyDefinition;
            if (def != null)
            {
                lines.Add("family " + Path.GetFileNameWithoutExtension(path));
                lines.Add("category " + def.Category);
                lines.AddRange(def.Symbols.Select(s => "symbol " + s));
                lines.AddRange(def.Parameters.Select(p => "parameter " + p.Key + " " + N(p.Value)));
                lines.AddRange(def.Connectors.Select(c => "connector " + string.Join(" ",
                    new[] { c.Origin, c.BasisZ, c.BasisX }.SelectMany(v => new[] { v.X, v.Y, v.Z }).Select(N))));
            }
            else
            {
                lines.Add("units " + (doc.DisplayUnitSystem == DisplayUnit.METRIC ? "metric" : "imperial"));
                foreach (Element e in doc.Elements)
                {
                    if (e is Plumbing.PipeType) lines.Add("pipetype " + e.Name);
                    else if (e is Plumbing.PipeSegment) lines.Add("pipesegment " + e.Name);
                    else if (e is Plumbing.PipingSystemType) lines.Add("pipingsystemtype " + e.Name);
                }
            }
            File.WriteAllLines(path, lines);
        }
    }
}
