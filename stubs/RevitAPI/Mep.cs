// Stand-in for Revit's instances and MEP elements (Autodesk.Revit.DB, .Plumbing, .Creation):
// family instances and pipes that move and rotate with their connectors, pipe types with routing
// preferences, pipe segments and piping system types. Lengths are in feet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    /// <summary>Live, as in Revit: it reads its owner's current position on each call.</summary>
    public class Connector
    {
        private readonly Func<IList<Transform>> m_hFrames;
        private readonly int m_iIndex;
        internal Connector(Element owner, Func<IList<Transform>> frames, int index) { Owner = owner; m_hFrames = frames; m_iIndex = index; }
        public Element Owner { get; }
        public Transform CoordinateSystem => m_hFrames()[m_iIndex];
        public XYZ Origin => CoordinateSystem.Origin;
    }

    public class ConnectorSet : IEnumerable
    {
        private readonly List<Connector> m_hItems = new List<Connector>();
        public int Size => m_hItems.Count;
        public void Insert(Connector item) => m_hItems.Add(item);
        public IEnumerator GetEnumerator() => m_hItems.GetEnumerator();
    }

    public class ConnectorManager
    {
        private readonly Func<IList<Transform>> m_hFrames;
        internal ConnectorManager(Element owner, Func<IEnumerable<Transform>> frames) { Owner = owner; m_hFrames = () => frames().ToList(); }
        public Element Owner { get; }
        public ConnectorSet Connectors
        {
            get
            {
                ConnectorSet set = new ConnectorSet();
                for (int i = 0; i < m_hFrames().Count; ++i) set.Insert(new Connector(Owner, m_hFrames, i));
                return set;
            }
        }
    }

    public class MEPModel
    {
        internal MEPModel(ConnectorManager manager) { ConnectorManager = manager; }
        public ConnectorManager ConnectorManager { get; }
    }

    public class Instance : Element
    {
        internal Transform m_hTransform = Transform.Identity;
        internal Instance(Document document, BuiltInCategory category) : base(document, category) { }
        public Transform GetTransform() => new Transform(m_hTransform);
        internal override void ApplyTransform(Transform transform)
        {
            Transform old = m_hTransform;
            Document.Record(() => m_hTransform = old);
            m_hTransform = transform * m_hTransform;
        }
    }

    public class FamilyInstance : Instance
    {
        internal FamilyInstance(FamilySymbol symbol, XYZ location, StructuralType structuralType)
            : base(symbol.Document, symbol.Family.m_hDefinition.Category)
        {
            Symbol = symbol;
            StructuralType = structuralType;
            m_hTransform = Transform.CreateTranslation(location);
            base.Name = symbol.Name;
        }

        /// <summary>A member along a line: its X along the line, its Z square to it (upward where it
        /// can be). One section family serves both: its category follows the structural type.</summary>
        internal FamilyInstance(FamilySymbol symbol, Line line, StructuralType structuralType)
            : this(symbol, line.GetEndPoint(0), structuralType)
        {
            XYZ x = line.Direction;
            XYZ z = (XYZ.BasisZ - x * x.Z).GetLength() > 1e-9 ? (XYZ.BasisZ - x * x.Z).Normalize() : XYZ.BasisY.CrossProduct(x).Normalize();
            m_hTransform.BasisX = x;
            m_hTransform.BasisZ = z;
            m_hTransform.BasisY = z.CrossProduct(x);
            m_dLength = line.Length;
            m_eCategory = structuralType == StructuralType.Column ? BuiltInCategory.OST_StructuralColumns : BuiltInCategory.OST_StructuralFraming;
        }

        private readonly double m_dLength;
        internal override IDictionary<string, double> DefinedParameters() => Symbol.Family.m_hDefinition.Parameters;
        public FamilySymbol Symbol { get; }
        public StructuralType StructuralType { get; }
        public override Location Location => m_dLength > 0
            ? (Location)new LocationCurve(Line.CreateBound(m_hTransform.Origin, m_hTransform.Origin + m_hTransform.BasisX * m_dLength))
            : new LocationPoint(m_hTransform.Origin);

        /// <summary>Null for a family without connectors, as for a non-MEP family in Revit.</summary>
        public MEPModel MEPModel => Symbol.Family.m_hDefinition.Connectors.Count == 0 ? null
            : new MEPModel(new ConnectorManager(this, () => Symbol.Family.m_hDefinition.Connectors.Select(c => m_hTransform * c)));
    }

    public abstract class MEPCurve : Element
    {
        internal Line m_hLine;
        private double m_dDiameter;

        internal MEPCurve(Document document, BuiltInCategory category, XYZ start, XYZ end) : base(document, category)
        {
            m_hLine = Line.CreateBound(start, end);
            // Revit warns of a line within a fraction of a degree of an axis, but not on it.
            double offAxis = new[] { XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ }
                .Min(a => Math.Min(m_hLine.Direction.AngleTo(a), m_hLine.Direction.AngleTo(a.Negate())));
            if (offAxis > 1e-9 && offAxis < 0.2 * Math.PI / 180)
                document.PostFailure(new FailureMessage(BuiltInFailures.InaccurateFailures.InaccurateLine));
        }

        public override Location Location => new LocationCurve(m_hLine);
        public ConnectorManager ConnectorManager => new ConnectorManager(this, EndFrames);
        private double m_dWidth, m_dHeight;
        public double Diameter
        {
            get { return m_dDiameter; }
            set { double old = m_dDiameter; Document.Record(() => m_dDiameter = old); m_dDiameter = value; }
        }
        public double Width
        {
            get { return m_dWidth; }
            set { double old = m_dWidth; Document.Record(() => m_dWidth = old); m_dWidth = value; }
        }
        public double Height
        {
            get { return m_dHeight; }
            set { double old = m_dHeight; Document.Record(() => m_dHeight = old); m_dHeight = value; }
        }

        /// <summary>One connector at each end, its BasisZ pointing out of the curve; both share BasisX.</summary>
        private IEnumerable<Transform> EndFrames()
        {
            XYZ dir = m_hLine.Direction;
            XYZ x = (Math.Abs(dir.Z) < 0.9 ? XYZ.BasisZ : XYZ.BasisX).CrossProduct(dir).Normalize();
            for (int i = 0; i < 2; ++i)
            {
                Transform t = Transform.Identity;
                t.Origin = m_hLine.GetEndPoint(i);
                t.BasisZ = i == 0 ? dir.Negate() : dir;
                t.BasisX = x;
                t.BasisY = t.BasisZ.CrossProduct(x);
                yield return t;
            }
        }

        internal override void ApplyTransform(Transform transform)
        {
            Line old = m_hLine;
            Document.Record(() => m_hLine = old);
            m_hLine = (Line)m_hLine.CreateTransformed(transform);
        }
    }

    public class MEPCurveType : ElementType
    {
        internal MEPCurveType(Document document, BuiltInCategory category) : base(document, category)
        {
            RoutingPreferenceManager = new RoutingPreferenceManager();
        }
        public RoutingPreferenceManager RoutingPreferenceManager { get; internal set; }
    }

    public class MEPSystemType : ElementType
    {
        internal MEPSystemType(Document document) : base(document) { }
    }

    public class Segment : ElementType
    {
        internal Segment(Document document) : base(document) { }
        public ElementId MaterialId { get; set; }
    }

    public enum RoutingPreferenceRuleGroupType
    {
        Undefined = -1, Elbows, Junctions, Crosses, Transitions, Unions, MechanicalJoints, Segments, TransitionsRectangularToRound, TransitionsRectangularToOval, TransitionsOvalToRound, Caps,
    }

    public class RoutingPreferenceRule
    {
        public RoutingPreferenceRule(ElementId MEPPartId, string description) { this.MEPPartId = MEPPartId; Description = description; }
        public ElementId MEPPartId { get; }
        public string Description { get; }
    }

    public class RoutingPreferenceManager
    {
        private readonly Dictionary<RoutingPreferenceRuleGroupType, List<RoutingPreferenceRule>> m_hRules =
            new Dictionary<RoutingPreferenceRuleGroupType, List<RoutingPreferenceRule>>();

        private List<RoutingPreferenceRule> Group(RoutingPreferenceRuleGroupType groupType)
        {
            if (!m_hRules.TryGetValue(groupType, out List<RoutingPreferenceRule> rules))
                m_hRules[groupType] = rules = new List<RoutingPreferenceRule>();
            return rules;
        }

        public void AddRule(RoutingPreferenceRuleGroupType groupType, RoutingPreferenceRule rule) => Group(groupType).Add(rule);
        public void AddRule(RoutingPreferenceRuleGroupType groupType, RoutingPreferenceRule rule, int index) => Group(groupType).Insert(index, rule);
        public int GetNumberOfRules(RoutingPreferenceRuleGroupType groupType) => Group(groupType).Count;
        public RoutingPreferenceRule GetRule(RoutingPreferenceRuleGroupType groupType, int index) => Group(groupType)[index];
        public void RemoveRule(RoutingPreferenceRuleGroupType groupType, int index) => Group(groupType).RemoveAt(index);

        internal RoutingPreferenceManager Clone()
        {
            RoutingPreferenceManager copy = new RoutingPreferenceManager();
            foreach (var pair in m_hRules) copy.m_hRules[pair.Key] = pair.Value.ToList();
            return copy;
        }
    }
}

namespace Autodesk.Revit.DB
{
    public enum ConnectorProfileType { Invalid = -1, Round, Rectangular, Oval }

    public class Level : Element
    {
        private Level(Document document, double elevation) : base(document, BuiltInCategory.OST_Levels) { Elevation = elevation; }
        public double Elevation { get; }
        public static Level Create(Document document, double elevation) => new Level(document, elevation);
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public class PipeType : MEPCurveType
    {
        internal PipeType(Document document, string name) : base(document, BuiltInCategory.OST_PipeCurves) { Name = name; }

        /// <summary>The copy keeps the segments of its rules that it finds, by name, in the destination.</summary>
        internal override Element CopyTo(Document destination)
        {
            PipeType copy = new PipeType(destination, Name) { RoutingPreferenceManager = new RoutingPreferenceManager() };
            for (int i = 0; i < RoutingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.Segments); ++i)
            {
                RoutingPreferenceRule rule = RoutingPreferenceManager.GetRule(RoutingPreferenceRuleGroupType.Segments, i);
                Element segment = Document.GetElement(rule.MEPPartId);
                Element target = destination.Elements.OfType<PipeSegment>().FirstOrDefault(s => s.Name == segment?.Name)
                    ?? segment?.CopyTo(destination);
                if (target != null)
                    copy.RoutingPreferenceManager.AddRule(RoutingPreferenceRuleGroupType.Segments, new RoutingPreferenceRule(target.Id, rule.Description));
            }
            return copy;
        }
    }

    public class PipeSegment : Segment
    {
        internal PipeSegment(Document document, string name) : base(document) { Name = name; }
        internal override Element CopyTo(Document destination)
        {
            Material material = Document.GetElement(MaterialId) as Material;
            return new PipeSegment(destination, Name) { MaterialId = (material?.CopyTo(destination))?.Id ?? MaterialId };
        }
    }

    public class PipingSystemType : MEPSystemType
    {
        internal PipingSystemType(Document document, string name) : base(document) { Name = name; }
        internal override Element CopyTo(Document destination) => new PipingSystemType(destination, Name);
    }

    public class Pipe : MEPCurve
    {
        private PipeType m_hPipeType;
        private Pipe(Document document, XYZ start, XYZ end) : base(document, BuiltInCategory.OST_PipeCurves, start, end) { }

        public static Pipe Create(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint)
        {
            PipeType type = document.GetElement(pipeTypeId) as PipeType
                ?? throw new Autodesk.Revit.Exceptions.ArgumentException("pipeTypeId is not a pipe type.");
            if (!(document.GetElement(systemTypeId) is PipingSystemType))
                throw new Autodesk.Revit.Exceptions.ArgumentException("systemTypeId is not a piping system type.");
            // The levelId argument is neither checked nor stored in this stub. Revit gives the new
            // pipe that level as its reference level.
            Pipe pipe = new Pipe(document, startPoint, endPoint);
            pipe.m_hPipeType = type;
            return pipe;
        }

        public PipeType PipeType
        {
            get { return m_hPipeType; }
            set { PipeType old = m_hPipeType; Document.Record(() => m_hPipeType = old); m_hPipeType = value; }
        }

        /// <summary>The first segment of the type's routing preferences.</summary>
        public PipeSegment PipeSegment =>
            m_hPipeType.RoutingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.Segments) == 0 ? null
            : Document.GetElement(m_hPipeType.RoutingPreferenceManager.GetRule(RoutingPreferenceRuleGroupType.Segments, 0).MEPPartId) as PipeSegment;
    }
}

namespace Autodesk.Revit.Creation
{
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;

    public class Document
    {
        private readonly Autodesk.Revit.DB.Document m_doc;
        internal Document(Autodesk.Revit.DB.Document doc) { m_doc = doc; }

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, StructuralType structuralType)
        {
            CheckSymbol(symbol);
            FamilyInstance instance = new FamilyInstance(symbol, location, structuralType);
            if (m_doc.Elements.OfType<FamilyInstance>().Any(i => i != instance && i.Symbol == symbol && i.GetTransform().Origin.IsAlmostEqualTo(location)))
                m_doc.PostFailure(new FailureMessage(BuiltInFailures.OverlapFailures.DuplicateInstances));
            return instance;
        }

        /// <summary>A beam, brace or column along a line (Revit takes a slanted column so).</summary>
        public FamilyInstance NewFamilyInstance(Curve curve, FamilySymbol symbol, Level level, StructuralType structuralType)
        {
            CheckSymbol(symbol);
            // The level argument is ignored here, and a curve that is not a Line throws
            // InvalidCastException at this cast. Revit uses the level as the member's reference
            // level and accepts an arc for a curved beam.
            return new FamilyInstance(symbol, (Line)curve, structuralType);
        }

        private void CheckSymbol(FamilySymbol symbol)
        {
            if (symbol.Document != m_doc || !symbol.IsActive)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The symbol is not active in this document.");
        }
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class DuctType : MEPCurveType
    {
        internal DuctType(Document document, string name, ConnectorProfileType shape) : base(document, BuiltInCategory.OST_DuctCurves)
        {
            Name = name;
            Shape = shape;
        }
        public ConnectorProfileType Shape { get; }
    }

    public class MechanicalSystemType : MEPSystemType
    {
        internal MechanicalSystemType(Document document, string name) : base(document) { Name = name; }
    }

    public class Duct : MEPCurve
    {
        private Duct(Document document, XYZ start, XYZ end) : base(document, BuiltInCategory.OST_DuctCurves, start, end) { }

        public static Duct Create(Document document, ElementId systemTypeId, ElementId ductTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint)
        {
            DuctType type = document.GetElement(ductTypeId) as DuctType
                ?? throw new Autodesk.Revit.Exceptions.ArgumentException("ductTypeId is not a duct type.");
            if (!(document.GetElement(systemTypeId) is MechanicalSystemType))
                throw new Autodesk.Revit.Exceptions.ArgumentException("systemTypeId is not a mechanical system type.");
            // As with Pipe.Create, the levelId argument is ignored here. Revit gives the new duct
            // that level as its reference level.
            return new Duct(document, startPoint, endPoint) { DuctType = type };
        }

        public DuctType DuctType { get; private set; }
    }
}
