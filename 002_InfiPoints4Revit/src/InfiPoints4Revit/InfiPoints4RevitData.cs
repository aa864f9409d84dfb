/*
 * Holds one element's data for building Revit elements: ids, names, an element type, native
 * coordinates and vectors, dimensions, connection indices, the Revit element itself and texture
 * settings. ConnectData owns its native pointers. The constructor allocates RefPoint and
 * MajorCenter. Every other pointer starts null and is handed in through its setter. Dispose frees
 * each non-null pointer with its matching free call and a 24-byte delete. FindConnectData matches
 * entries by ElementID. FamilyOption answers Revit family load prompts by overwriting.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;
using ipbase;
using NativeLayouts;
using RevitDB = Autodesk.Revit.DB;

namespace InfiPoints4Revit
{
	//ConnectData
	public class ConnectData : IDisposable
	{
		private int m_iGroupID;
		private int m_iElementID;
		private String m_sGrpName;
		private String m_sName;
		private String m_sIfcName;
		private String m_sStandard;
		private IpmPrimitiveElement.ElementType m_eType;
		/// <summary>
		/// Native 24-byte blocks from Module1.@new. Whatever pointer sits in one of these fields
		/// when ReleaseNativeData runs is freed there.
		/// </summary>
		private unsafe IpbCoord3* m_pRefPoint;
		private unsafe IpbCoord3* m_pMajorCenter;
		private unsafe IpbVector3* m_pDirU;
		private unsafe IpbVector3* m_pDirV;
		private unsafe IpbVector3* m_pAxis1;
		private unsafe IpbVector3* m_pAxis2;
		private unsafe IpbVector3* m_pAxis3;
		private unsafe IpbVector3* m_pDeviation;
		private unsafe IpbVector3* m_pzWidth1;
		private unsafe IpbVector3* m_pzHeight1;
		private unsafe IpbVector3* m_pzWidth2;
		private unsafe IpbVector3* m_pzHeight2;
		private float m_fLength;
		private float m_fMove;
		private float m_fRadius1;
		private float m_fRadius2;
		private float m_fRadius3;
		private float m_fMajorRadius;
		private int m_iConnection1;
		private int m_iConnection2;
		private int m_iConnection3;
		/// <summary>
		/// Released with DestroyOpaqueBlock18 rather than FreeVector3, but also with a 24-byte
		/// delete.
		/// </summary>
		private unsafe OpaqueBlock18* m_pzConnection;
		private RevitDB.Element m_RevitElement;
		private RevitDB.Plumbing.PipeSegment m_PipeMaterialSegment;
		private bool m_bIsSwapStartEnd;
		private bool m_bAnotherType;

		//Texture
		private String m_sTextureFile;
		private double m_dLenU;
		private double m_dLenV;

		//Constructor/Destructor
		public unsafe ConnectData()
		{
			m_iGroupID = 0;
			m_iElementID = 0;
			m_sGrpName = null;
			m_sName = null;
			m_sIfcName = null;
			m_sStandard = null;

			m_eType = IpmPrimitiveElement.ElementType.ElNone;
			m_pRefPoint = null;
			m_pMajorCenter = null;
			m_pDirU = null;
			m_pDirV = null;
			m_pAxis1 = null;
			m_pAxis2 = null;
			m_pAxis3 = null;
			m_pDeviation = null;
			m_pzWidth1 = null;
			m_pzHeight1 = null;
			m_pzWidth2 = null;
			m_pzHeight2 = null;
			m_fLength = 0;
			m_fMove = 0;
			// The radii and the three connection indices start at -1 rather than 0, so a caller
			// that never sets them reads -1. Length, Move and MajorRadius read 0.
			m_fRadius1 = -1;
			m_fRadius2 = -1;
			m_fRadius3 = -1;
			m_fMajorRadius = 0;
			m_iConnection1 = -1;
			m_iConnection2 = -1;
			m_iConnection3 = -1;
			m_pzConnection = null;
			m_RevitElement = null;
			m_PipeMaterialSegment = null;
			m_bIsSwapStartEnd = false;
			m_bAnotherType = false;

			//Texture
			m_sTextureFile = null;
			m_dLenU = 0;
			m_dLenV = 0;

			// Raw memory is taken first and constructed inside try. If ConstructCoord3 throws,
			// bRefPointDone stays false and the finally block returns the 24 bytes, so a
			// half-built point never leaks. If @new returns null, the field stays null.
			IpbCoord3* pRefPoint = (IpbCoord3*)Module1.@new(24ul);
			bool bRefPointDone = false;
			try
			{
				// On success the field takes ownership, and the finally block skips the delete.
				m_pRefPoint = (pRefPoint != null) ? Module1.ConstructCoord3(pRefPoint) : null;
				bRefPointDone = true;
			}
			finally
			{
				if (!bRefPointDone)
					Module1.delete(pRefPoint, 24ul);
			}

			// Same allocate, construct and roll-back pattern as RefPoint, for the second owned
			// coordinate.
			IpbCoord3* pMajorCenter = (IpbCoord3*)Module1.@new(24ul);
			bool bMajorCenterDone = false;
			try
			{
				m_pMajorCenter = (pMajorCenter != null) ? Module1.ConstructCoord3(pMajorCenter) : null;
				bMajorCenterDone = true;
			}
			finally
			{
				if (!bMajorCenterDone)
					Module1.delete(pMajorCenter, 24ul);
			}

			GC.KeepAlive(this);
		}

		//Disposable
		private void Destruct()
		{
			ReleaseNativeData();
		}

		/// <summary>
		/// Each pointer is first destroyed in place, then its memory is returned, then the field is
		/// nulled. A second call, for example a repeated Dispose, therefore finds only nulls and
		/// does nothing.
		/// </summary>
		private unsafe void ReleaseNativeData()
		{
			if (m_pRefPoint != null)
			{
				Module1.FreeCoord3(m_pRefPoint);
				Module1.delete(m_pRefPoint, 24ul);
			}
			m_pRefPoint = null;
			if (m_pMajorCenter != null)
			{
				Module1.FreeCoord3(m_pMajorCenter);
				Module1.delete(m_pMajorCenter, 24ul);
			}
			m_pMajorCenter = null;
			if (m_pDirU != null)
			{
				Module1.FreeVector3(m_pDirU);
				Module1.delete(m_pDirU, 24ul);
			}
			m_pDirU = null;
			if (m_pDirV != null)
			{
				Module1.FreeVector3(m_pDirV);
				Module1.delete(m_pDirV, 24ul);
			}
			m_pDirV = null;
			if (m_pAxis1 != null)
			{
				Module1.FreeVector3(m_pAxis1);
				Module1.delete(m_pAxis1, 24ul);
			}
			m_pAxis1 = null;
			if (m_pAxis2 != null)
			{
				Module1.FreeVector3(m_pAxis2);
				Module1.delete(m_pAxis2, 24ul);
			}
			m_pAxis2 = null;
			if (m_pAxis3 != null)
			{
				Module1.FreeVector3(m_pAxis3);
				Module1.delete(m_pAxis3, 24ul);
			}
			m_pAxis3 = null;
			if (m_pDeviation != null)
			{
				Module1.FreeVector3(m_pDeviation);
				Module1.delete(m_pDeviation, 24ul);
			}
			m_pDeviation = null;
			if (m_pzWidth1 != null)
			{
				Module1.FreeVector3(m_pzWidth1);
				Module1.delete(m_pzWidth1, 24ul);
			}
			m_pzWidth1 = null;
			if (m_pzHeight1 != null)
			{
				Module1.FreeVector3(m_pzHeight1);
				Module1.delete(m_pzHeight1, 24ul);
			}
			m_pzHeight1 = null;
			if (m_pzWidth2 != null)
			{
				Module1.FreeVector3(m_pzWidth2);
				Module1.delete(m_pzWidth2, 24ul);
			}
			m_pzWidth2 = null;
			if (m_pzHeight2 != null)
			{
				Module1.FreeVector3(m_pzHeight2);
				Module1.delete(m_pzHeight2, 24ul);
			}
			m_pzHeight2 = null;
			// Uses a different destroy routine from the vector fields because this field holds a
			// different native type.
			if (m_pzConnection != null)
			{
				Module1.DestroyOpaqueBlock18(m_pzConnection);
				Module1.delete(m_pzConnection, 24ul);
			}
			m_pzConnection = null;
		}

		//Methods
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsTypePipeCylinder()
		{
			// Straight pipe is its own category and is not counted by IsTypePipeFitting.
			return m_eType == IpmPrimitiveElement.ElementType.ElPipeCylinder;
		}

		/// <summary>
		/// The single-byte bool marshaling matches native callers that expect a one-byte boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsTypePipeFitting()
		{
			// Six element types count as pipe fittings: sleeve, reducer, cap, elbow, U-bend and
			// tee. Any other type, including ElNone, returns false.
			switch (m_eType)
			{
				case IpmPrimitiveElement.ElementType.ElPipeSleeve:
				case IpmPrimitiveElement.ElementType.ElPipeReducer:
				case IpmPrimitiveElement.ElementType.ElPipeCap:
				case IpmPrimitiveElement.ElementType.ElPipeElbow:
				case IpmPrimitiveElement.ElementType.ElPipeUbend:
				case IpmPrimitiveElement.ElementType.ElPipeTee:
					return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsTypeDuctStraight()
		{
			return m_eType == IpmPrimitiveElement.ElementType.ElDuctStraight;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsTypeDuctFitting()
		{
			// Four element types count as duct fittings. ElDuctStraight is excluded and is tested
			// separately by IsTypeDuctStraight.
			switch (m_eType)
			{
				case IpmPrimitiveElement.ElementType.ElDuctReducer:
				case IpmPrimitiveElement.ElementType.ElDuctElbow:
				case IpmPrimitiveElement.ElementType.ElDuctCap:
				case IpmPrimitiveElement.ElementType.ElDuctTee:
					return true;
			}
			return false;
		}

		//Properties
        public int GroupID
        {
            get { return m_iGroupID; }
            set { m_iGroupID = value; }
        }

        public int ElementID
        {
            get { return m_iElementID; }
            set { m_iElementID = value; }
        }

        public string GrpName
        {
            get { return m_sGrpName; }
            set { m_sGrpName = value; }
        }

        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        public string IfcName
        {
            get { return m_sIfcName; }
            set { m_sIfcName = value; }
        }

        public string Standard
        {
            get { return m_sStandard; }
            set { m_sStandard = value; }
        }

        public IpmPrimitiveElement.ElementType ElementType
        {
            get { return m_eType; }
            set { m_eType = value; }
        }

        /// <summary>
        /// Has no setter, because the constructor allocates this point and the object keeps it.
        /// Callers fill it by writing through the returned pointer.
        /// </summary>
        public unsafe IpbCoord3* RefPoint
        {
            get { return m_pRefPoint; }
        }

        public unsafe IpbCoord3* MajorCenter
        {
            get { return m_pMajorCenter; }
        }

        /// <summary>
        /// The setter replaces the pointer without releasing the old one. Whatever is assigned is
        /// later freed by ReleaseNativeData with FreeVector3 and a 24-byte delete, so it must come
        /// from that same allocator. The same holds for Axis1 through Height2.
        /// </summary>
        public unsafe IpbVector3* DirU
        {
            get { return m_pDirU; }
            set { m_pDirU = value; }
        }

        public unsafe IpbVector3* DirV
        {
            get { return m_pDirV; }
            set { m_pDirV = value; }
        }

        public unsafe IpbVector3* Axis1
        {
            get { return m_pAxis1; }
            set { m_pAxis1 = value; }
        }

        public unsafe IpbVector3* Axis2
        {
            get { return m_pAxis2; }
            set { m_pAxis2 = value; }
        }

        public unsafe IpbVector3* Axis3
        {
            get { return m_pAxis3; }
            set { m_pAxis3 = value; }
        }

        public unsafe IpbVector3* Deviation
        {
            get { return m_pDeviation; }
            set { m_pDeviation = value; }
        }

        public unsafe IpbVector3* Width1
        {
            get { return m_pzWidth1; }
            set { m_pzWidth1 = value; }
        }

        public unsafe IpbVector3* Height1
        {
            get { return m_pzHeight1; }
            set { m_pzHeight1 = value; }
        }

        public unsafe IpbVector3* Width2
        {
            get { return m_pzWidth2; }
            set { m_pzWidth2 = value; }
        }

        public unsafe IpbVector3* Height2
        {
            get { return m_pzHeight2; }
            set { m_pzHeight2 = value; }
        }

        public float Length
        {
            get { return m_fLength; }
            set { m_fLength = value; }
        }

        public float Move
        {
            get { return m_fMove; }
            set { m_fMove = value; }
        }

        public float Radius1
        {
            get { return m_fRadius1; }
            set { m_fRadius1 = value; }
        }

        public float Radius2
        {
            get { return m_fRadius2; }
            set { m_fRadius2 = value; }
        }

        public float Radius3
        {
            get { return m_fRadius3; }
            set { m_fRadius3 = value; }
        }

        public float MajorRadius
        {
            get { return m_fMajorRadius; }
            set { m_fMajorRadius = value; }
        }

        public int Connection1
        {
            get { return m_iConnection1; }
            set { m_iConnection1 = value; }
        }

        public int Connection2
        {
            get { return m_iConnection2; }
            set { m_iConnection2 = value; }
        }

        public int Connection3
        {
            get { return m_iConnection3; }
            set { m_iConnection3 = value; }
        }

        /// <summary>
        /// An assigned block is later passed to DestroyOpaqueBlock18 and deleted by this object.
        /// </summary>
        public unsafe OpaqueBlock18* Connections
        {
            get { return m_pzConnection; }
            set { m_pzConnection = value; }
        }

        /// <summary>
        /// Managed references such as this one and PipeMaterialSegment are not touched by Dispose.
        /// Only native pointers are released.
        /// </summary>
        public RevitDB.Element RevitElement
        {
            get { return m_RevitElement; }
            set { m_RevitElement = value; }
        }

        public RevitDB.Plumbing.PipeSegment PipeMaterialSegment
        {
            get { return m_PipeMaterialSegment; }
            set { m_PipeMaterialSegment = value; }
        }

        /// <summary>
        /// The accessors marshal as a one-byte bool, like the IsType methods.
        /// </summary>
        public bool IsSwapStartEnd
        {
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_bIsSwapStartEnd; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_bIsSwapStartEnd = value; }
        }

        public bool AnotherType
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_bAnotherType; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_bAnotherType = value; }
        }

        public string TextureFile
        {
            get { return m_sTextureFile; }
            set { m_sTextureFile = value; }
        }

        public double LenU
        {
            get { return m_dLenU; }
            set { m_dLenU = value; }
        }

        public double LenV
        {
            get { return m_dLenV; }
            set { m_dLenV = value; }
        }

		/// <summary>
		/// Both branches end in ReleaseNativeData, either directly or through Destruct. Disposal
		/// and the non-disposing path therefore free the same native data.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				ReleaseNativeData();
				return;
			}
			Destruct();
		}
		/// <summary>
		/// GC.KeepAlive keeps this object reachable until Dispose(true) has finished freeing its
		/// native memory.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	//FindConnectData
	public class FindConnectData
	{
		private int m_iElementID;
		/// <summary>
		/// Compares only ElementID. GroupID, names and type are ignored, so entries with the same
		/// id in different groups all match.
		/// </summary>
		public FindConnectData(int lElementID)
		{
			m_iElementID = lElementID;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsMatch(ConnectData data)
		{
			return data.ElementID == m_iElementID;
		}
	}

	//FamilyOption
	public class FamilyOption : RevitDB.IFamilyLoadOptions
	{
		/// <summary>
		/// Revit family load callbacks. Returning true continues the load, and
		/// overwriteParameterValues = true replaces parameter values already in the project with
		/// those from the loaded family.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool OnFamilyFound([MarshalAs(UnmanagedType.U1)] bool familyInUse, out bool overwriteParameterValues)
		{
			overwriteParameterValues = true;
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool OnSharedFamilyFound(RevitDB.Family sharedFamily, [MarshalAs(UnmanagedType.U1)] bool familyInUse, out RevitDB.FamilySource source, out bool overwriteParameterValues)
		{
			// FamilySource.Family takes the shared family from the family being loaded rather than
			// the copy already in the project.
			source = RevitDB.FamilySource.Family;
			overwriteParameterValues = true;
			return true;
		}
	}
}
