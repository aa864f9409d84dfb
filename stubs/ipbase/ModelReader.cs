// Stand-in for the native base library's model file reader. The real scanned-model format is not
// available; this reads a plain text format of our own:
//
//   # a comment                       blank lines and comments are skipped
//   <ElementType> key=value ...       one primitive a line, its type an IpmPrimitiveElement.ElementType
//                                     member name (ElPipeCylinder, ElDuctElbow, ElPlane, ElSteelHSection, ...)
//
// Keys (names as ConnectData / PlaneData use them; lengths in millimetres, vectors as x,y,z; a
// value with spaces goes in double quotes):
//   Group, GroupName, Id, Name                      group id and name, element id and name
//   RefPoint, MajorCenter, DirU, DirV, Axis1, Axis2, Axis3, Deviation,
//   Width1, Height1, Width2, Height2                points and vectors
//   Length, Move, Radius1, Radius2, Radius3, MajorRadius, Connection1, Connection2, Connection3
//   TextureId, LenU, LenV, OffsetU, OffsetV, Angle  texture (TextureId: <id>.png under the texture folder)
//   PlaneType, Normal, BasePos1, BasePos2, SlopeAngle, BoxPlaneNo   planes
// A steel member runs from RefPoint along DirU for Length, its section's up along DirV and its
// size in Width1 / Height1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace ipbase
{
    public enum IpmModelKind { Plane, Steel, Pipe, Duct }

    /// <summary>One primitive line of a model file.</summary>
    public class IpmPrimitive
    {
        public IpmPrimitiveElement.ElementType Type;
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public bool Has(string key) => Values.ContainsKey(key);
        public string Text(string key) => Values.TryGetValue(key, out string v) ? v : null;
        public double Number(string key, double fallback = 0) =>
            Values.TryGetValue(key, out string v) ? double.Parse(v, CultureInfo.InvariantCulture) : fallback;
        public int Integer(string key, int fallback) => Values.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : fallback;

        /// <summary>The x,y,z value of a key, or null when the line has none.</summary>
        public IpbVector3? Vector(string key)
        {
            if (!Values.TryGetValue(key, out string v)) return null;
            double[] d = v.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            if (d.Length != 3) throw new FormatException(key + " needs three numbers: " + v);
            return new IpbVector3 { X = d[0], Y = d[1], Z = d[2] };
        }

        public static IpmModelKind KindOf(IpmPrimitiveElement.ElementType type)
        {
            string name = type.ToString();
            if (name.StartsWith("ElPipe")) return IpmModelKind.Pipe;
            if (name.StartsWith("ElDuct") || name.StartsWith("CABLE_TRAY")) return IpmModelKind.Duct;
            if (name.StartsWith("ElSteel")) return IpmModelKind.Steel;
            return IpmModelKind.Plane;
        }
    }

    public static unsafe class IpmModelReader
    {
        private static readonly Regex s_field = new Regex("(\\w+)=(\"[^\"]*\"|\\S+)");

        /// <summary>Reads the primitives of one kind from a model file into unmanaged memory.
        /// Throws FormatException for a line it can't read.</summary>
        public static IpmFiles* Load(string filePath, IpmModelKind kind)
        {
            List<IpmPrimitive> primitives = new List<IpmPrimitive>();
            int lineNo = 0;
            foreach (string raw in File.ReadAllLines(filePath))
            {
                ++lineNo;
                string line = raw.Trim();
                if (line == "" || line.StartsWith("#")) continue;
                int space = line.IndexOfAny(new[] { ' ', '\t' });
                string typeName = space < 0 ? line : line.Substring(0, space);
                if (!Enum.TryParse(typeName, out IpmPrimitiveElement.ElementType type) || type == IpmPrimitiveElement.ElementType.ElNone)
                    throw new FormatException($"{filePath}({lineNo}): unknown element type '{typeName}'");
                if (IpmPrimitive.KindOf(type) != kind) continue;
                IpmPrimitive p = new IpmPrimitive { Type = type };
                foreach (Match m in s_field.Matches(space < 0 ? "" : line.Substring(space)))
                    p.Values[m.Groups[1].Value] = m.Groups[2].Value.Trim('"');
                primitives.Add(p);
            }
            IpmFiles* files = (IpmFiles*)Marshal.AllocHGlobal(sizeof(IpmFiles));
            files->Count = primitives.Count;
            files->m_hPrimitives = GCHandle.ToIntPtr(GCHandle.Alloc(primitives));
            return files;
        }

        public static IList<IpmPrimitive> GetPrimitives(IpmFiles* files) =>
            (List<IpmPrimitive>)GCHandle.FromIntPtr(files->m_hPrimitives).Target;

        /// <summary>Frees what Load returned; null is ignored.</summary>
        public static void Release(IpmFiles* files)
        {
            if (files == null) return;
            GCHandle.FromIntPtr(files->m_hPrimitives).Free();
            Marshal.FreeHGlobal((IntPtr)files);
        }
    }
}
