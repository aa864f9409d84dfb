// Stand-in for the native base library ipbase: the layouts that 002 names. IpbCoord3 and
// IpbVector3 are three doubles (24 bytes); the primitive element, model, group and file layouts
// are opaque here, used through pointers only; IpmFiles is built by ModelReader.cs.
namespace ipbase
{
    public struct IpbCoord3 { public double X, Y, Z; }
    public struct IpbVector3 { public double X, Y, Z; }
    public struct IpbMatrix4 { }

    public struct IpmPrimitiveElement
    {
        /// <summary>The kind of one scanned primitive.</summary>
        public enum ElementType
        {
            ElNone = 0,
            ElPipeCylinder,
            ElPipeSleeve,
            ElPipeReducer,
            ElPipeCap,
            ElPipeElbow,
            ElPipeUbend,
            ElPipeTee,
            ElPipeFlange,
            ElPipeValve,
            ElPipeBox,
            ElDuctStraight,
            ElDuctReducer,
            ElDuctElbow,
            ElDuctCap,
            ElDuctTee,
            ElDuctHopper,
            ElDuctScurve,
            ElDuctConnection,
            CABLE_TRAY_ELBOW_MODEL,
            CABLE_TRAY_SCURVE_MODEL,
            ElPlane,
            ElSteel,
            ElSteelHSection,
            ElSteelISection,
            ElSteelTSection,
            ElSteelChannel,
            ElSteelAngle,
            ElSteelSquarePipe,
            ElSteelFlat,
            ElSteelCustom,
        }
    }

    /// <summary>One kind of model (planes, steel, pipes or ducts) loaded from a model file by
    /// IpmModelReader.Load and freed by IpmModelReader.Release.</summary>
    public struct IpmFiles
    {
        public int Count;
        internal System.IntPtr m_hPrimitives;
    }
    public struct IpmPrimitiveModel { }
    public struct IpmPrimitiveGroup { }
    public struct InfiPointsBaseEnv { }
    public struct IpmPrimitiveElementCylinder { }
    public struct IpmPrimitiveElementReducer { }
    public struct IpmPrimitiveElementElbow { }
    public struct IpmPrimitiveElementTee { }
    public struct IpmPrimitiveElementFlange { }
    public struct IpmPrimitiveElementValve { }
    public struct IpmPrimitiveElementBox { }
    public struct IpmPrimitiveElementPlane { }
    public struct IpmPrimitiveElementSteel { }
    public struct IpmPrimitiveElementSteelHSection { }
    public struct IpmPrimitiveElementSteelISection { }
    public struct IpmPrimitiveElementSteelTSection { }
    public struct IpmPrimitiveElementSteelChannel { }
    public struct IpmPrimitiveElementSteelAngle { }
    public struct IpmPrimitiveElementSteelSquarePipe { }
    public struct IpmPrimitiveElementSteelFlat { }
    public struct IpmPrimitiveElementSteelCustom { }
    public struct IpmPrimitiveElementDuctStraight { }
    public struct IpmPrimitiveElementDuctElbow { }
    public struct IpmPrimitiveElementDuctElbowData { }
    public struct IpmPrimitiveElementDuctHopper { }
    public struct IpmPrimitiveElementDuctScurve { }
    public struct IpmPrimitiveElementDuctConnection { }
}
