// Stand-in for Revit's walls (Autodesk.Revit.DB): a wall on a base line with a height and a wall
// type whose width is that of its compound structure.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class CompoundStructure
    {
        internal List<double> m_hLayers = new List<double>();
        public double GetWidth() => m_hLayers.Sum();
        public double GetLayerWidth(int layerIdx) => m_hLayers[layerIdx];
        public void SetLayerWidth(int layerIdx, double width) => m_hLayers[layerIdx] = width;
    }

    public class WallType : ElementType
    {
        private CompoundStructure m_hStructure = new CompoundStructure();
        internal WallType(Document document, string name, double width) : base(document, BuiltInCategory.OST_Walls)
        {
            Name = name;
            m_hStructure.m_hLayers.Add(width);
        }

        public double Width => m_hStructure.GetWidth();
        public CompoundStructure GetCompoundStructure() => new CompoundStructure { m_hLayers = m_hStructure.m_hLayers.ToList() };
        public void SetCompoundStructure(CompoundStructure structure)
        {
            CompoundStructure old = m_hStructure;
            Document.Record(() => m_hStructure = old);
            m_hStructure = new CompoundStructure { m_hLayers = structure.m_hLayers.ToList() };
        }
        /// <summary>
        /// The copy here has a single layer of the summed width; Revit's Duplicate keeps the whole
        /// compound structure.
        /// </summary>
        public ElementType Duplicate(string name) => new WallType(Document, name, Width);
    }

    public class Wall : Element
    {
        private Line m_hLine;
        private Wall(Document document, Line line) : base(document, BuiltInCategory.OST_Walls) { m_hLine = line; }

        /// <summary>
        /// Here levelId, offset, flip and structural are ignored and only a Line is accepted;
        /// Revit's Wall.Create also takes arcs and places the wall by that level and offset.
        /// </summary>
        public static Wall Create(Document document, Curve curve, ElementId wallTypeId, ElementId levelId, double height, double offset, bool flip, bool structural)
        {
            WallType type = document.GetElement(wallTypeId) as WallType
                ?? throw new Autodesk.Revit.Exceptions.ArgumentException("wallTypeId is not a wall type.");
            if (!(curve is Line line) || height <= 0)
                throw new Autodesk.Revit.Exceptions.ArgumentException("A wall needs a line and a positive height.");
            return new Wall(document, line) { WallType = type, Height = height };
        }

        public WallType WallType { get; private set; }
        public double Width => WallType.Width;
        /// <summary>The unconnected height, in feet.</summary>
        public double Height { get; private set; }
        public override Location Location => new LocationCurve(m_hLine);

        internal override void ApplyTransform(Transform transform)
        {
            Line old = m_hLine;
            Document.Record(() => m_hLine = old);
            m_hLine = (Line)m_hLine.CreateTransformed(transform);
        }
    }
}
