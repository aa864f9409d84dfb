/*
 * Holds the data for one plane that is to be built in Revit: its plane type, the Revit element,
 * family and material it uses, a normal and two base-curve points, texture and family file paths,
 * and U/V sizes, offsets and angles. It has no behaviour of its own. Callers create it empty, fill
 * it through the read-write properties in any order, and read the values back later. Disposal
 * follows the IDisposable pattern, but both cleanup routines are empty, so Dispose releases
 * nothing.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace InfiPoints4Revit
{
    /*************************************************************************/
    public class PlaneData : IDisposable
    {
        #region ConstantValuesofPlaneData

        /// <summary>
        /// The field and property below are typed with InfiPoints4RevitWrap.PlaneType, not with
        /// this nested enum of the same name, so assigning values of this enum to PlnType would not
        /// compile.
        /// </summary>
        public enum PlaneType
        {
            TYPE_PLANE_UNKNOWN = 0,
            TYPE_PLANE_WALL = 1,       //For Wall surface and facades planes
            TYPE_PLANE_FLOOR = 2,      //For Horizonthal floor planes
            TYPE_PLANE_CEILING = 3,    //For Ceiling planes
            TYPE_PLANE_GENERAL = 4     //General plane - Not houseing anyother planes 
        }

        /// <summary>
        /// The values after the first are numbered implicitly, from TYPE_PLANE_DIR_TOP = 1 through
        /// TYPE_PLANE_DIR_RIGHT = 6.
        /// </summary>
        public enum PlaneDir
        {
            TYPE_PLANE_DIR_UNKNOWN = 0,
            TYPE_PLANE_DIR_TOP,      //Plane on Top
            TYPE_PLANE_DIR_BOTTOM,   //Plane on Bottom
            TYPE_PLANE_DIR_FRONT,    //Plane on Front
            TYPE_PLANE_DIR_BACK,     //Plane on Back
            TYPE_PLANE_DIR_LEFT,     //Plane on Left
            TYPE_PLANE_DIR_RIGHT     //Plane on Right
        }

        #endregion ConstantValuesofPlaneData

        #region Variables

        /// <summary>
        /// Starts as TYPE_PLANE_UNKNOWN and changes only through PlnType.
        /// </summary>
        InfiPoints4RevitWrap.PlaneType m_ePlaneType;
        Element        m_RevitElement;
        Family         m_RevitFamily;
        ElementId      m_RevitMaterialId;

        /// <summary>
        /// These three points are null until a caller sets them, so readers must check for null
        /// before using X, Y or Z.
        /// </summary>
        private XYZ m_zWallNrm;
        private XYZ m_zBaseCrvPos1;
        private XYZ m_zBaseCrvPos2;

        private String m_sTextureFile;  //Full path
        private String m_sFamilyFile;   //Full path

        /// <summary>
        /// The sizes, offsets and angles are plain doubles; their units come from whoever fills
        /// them, and the class does no conversion or range checks.
        /// </summary>
        double         m_dLenU;
        double         m_dLenV;
        double         m_dOffsetU;
        double         m_dOffsetV;
        double         m_dAngle;
        double         m_dSlopeAngle;

        int            m_iBoxPlaneNo;  //Index of Plane 

        #endregion Variables

        #region ConstantValuesofPlaneData

        /// <summary>
        /// Every reference field starts as null and every number starts at zero, except the plane
        /// index; m_dSlopeAngle is not set here but gets 0.0 by field default.
        /// </summary>
        public PlaneData()
        {
            m_ePlaneType = InfiPoints4RevitWrap.PlaneType.TYPE_PLANE_UNKNOWN;
            m_RevitElement = null;
            m_RevitFamily = null;
            m_RevitMaterialId = null;
            m_zWallNrm = null;
            m_zBaseCrvPos1 = null;
            m_zBaseCrvPos2 = null;

            m_sTextureFile = null;
            m_sFamilyFile = null;

             m_dLenU     = 0.0;
             m_dLenV     = 0.0;
             m_dOffsetU  = 0.0;
             m_dOffsetV  = 0.0;
             m_dAngle    = 0.0;

            // Starting at -1 rather than 0 keeps a new plane apart from the plane at index 0 until
            // a caller assigns an index.
            m_iBoxPlaneNo = -1;
        }

        #endregion ConstantValuesofPlaneData

        #region PropertiesofPlaneData

        /// <summary>
        /// Like every property below, this one reads and writes its field directly, with no
        /// validation and no change events.
        /// </summary>
        public InfiPoints4RevitWrap.PlaneType PlnType
        {
            get { return m_ePlaneType; }
            set { m_ePlaneType = value; }
        }

        public Element RevitElement
        {
            get { return m_RevitElement; }
            set { m_RevitElement = value; }
        }

        public Family RevitFamily
        {
            get { return m_RevitFamily; }
            set { m_RevitFamily = value; }
        }

        public ElementId RevitMaterialId
        {
            get { return m_RevitMaterialId; }
            set { m_RevitMaterialId = value; }
        }

        public XYZ WallNrm
        {
            get { return m_zWallNrm; }
            set { m_zWallNrm = value; }
        }

        public XYZ BaseCrvPos1
        {
            get { return m_zBaseCrvPos1; }
            set { m_zBaseCrvPos1 = value; }
        }

        public XYZ BaseCrvPos2
        {
            get { return m_zBaseCrvPos2; }
            set { m_zBaseCrvPos2 = value; }
        }

        public String TextureFile
        {
            get { return m_sTextureFile;    }
            set { m_sTextureFile = value; }
        }

        public String FamilyFile
        {
            get { return m_sFamilyFile; }
            set { m_sFamilyFile = value; }
        }

        public Double LenU
        {
            get { return m_dLenU; }
            set { m_dLenU = value; }
        }

        public Double LenV
        {
            get { return m_dLenV; }
            set { m_dLenV = value; }
        }

        public Double OffsetU
        {
            get { return m_dOffsetU; }
            set { m_dOffsetU = value; }
        }

        public Double OffsetV
        {
            get { return m_dOffsetV; }
            set { m_dOffsetV = value; }
        }

        public Double Angle
        {
            get { return m_dAngle; }
            set { m_dAngle = value; }
        }

        public Int32 BoxPlaneNo
        {
            get { return m_iBoxPlaneNo; }
            set { m_iBoxPlaneNo = value; }
        }

        public Double SlopeAngle
        {
            get { return m_dSlopeAngle; }
            set { m_dSlopeAngle = value; }
        }

        #endregion PropertiesofPlaneData

        /**************************************************************************/
        #region GarbageCollection

        protected virtual void Dispose(bool bIsMgd)
        {
            // Passing true runs only the managed cleanup and passing false runs only the unmanaged
            // cleanup, so one call never does both.
            if (bIsMgd)
            {
                DisposeManaged();
            }
            else
            {
                DisposeUnManaged();
            }
        }

        /// <summary>
        /// Dispose(true) runs first; SuppressFinalize then tells the runtime not to finalize this
        /// object, and KeepAlive keeps it reachable until that point.
        /// </summary>
        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        #endregion GarbageCollection


        #region GarbageCollection

        /*------------------------------------------------------------------------*/
        //Garbage collection
        private void DisposeManaged()
        {
        }

        /// <summary>
        /// Only Dispose(false) reaches this method, and the class has no finalizer, so only a
        /// derived class that overrides Dispose(bool) or calls it with false can run it.
        /// </summary>
        private void DisposeUnManaged()
        {
        }

        #endregion GarbageCollection
    }
    /**************************************************************************/
}


/*************************************************************************/
