using System;
using System.Runtime.InteropServices;
using ipbase;

using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace InfiPoints4Revit
{
    public unsafe partial class InfiPoints4RevitWrap : IDisposable
    {
        /// <summary>
        /// Value behind UpdateTexturePath; false after construction.
        /// </summary>
        bool m_bUpdateTexturePath;
        bool m_bEnableTexturePath;
        /// <summary>
        /// Value behind RevitAdditionalPaths; it holds whatever string the caller assigns and is
        /// null until then.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        String m_hRevitAdditionalPaths;

        /// <summary>
        /// Cached application language; Unknown means not read yet, and GetLanguage fills it from
        /// the first document it is given, then returns the cached value without touching the
        /// document.
        /// </summary>
        Autodesk.Revit.ApplicationServices.LanguageType m_iLanguage = Autodesk.Revit.ApplicationServices.LanguageType.Unknown;
        // -1: Unknown, 0: Metric, 1: Imperial.
        Int32 m_iDisplayUnitSystem = -1;

        /// <summary>
        /// Revit library folder chosen by GetLibraryPath; it is looked up only while null, so the
        /// first folder found is kept for later calls.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        String m_hLibraryPath;
        /// <summary>
        /// Folder returned by getAdditionalFamilyPath when the REVIT_ADDITIONAL_FAMILY_PATH
        /// environment variable is unset.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        String m_hFamilyPath;
        [MarshalAs(UnmanagedType.LPWStr)]
        String m_hTemplatePath;
        /// <summary>
        /// Family files already loaded; a SortedSet holds each path at most once. It is null after
        /// construction, so it has to be created before paths are added.
        /// </summary>
        SortedSet<String> m_hLoadedFamilyFilePath;

        /// <summary>
        /// Raw pointers to IpmFiles for planes, steel, pipes and ducts; the garbage collector does
        /// not track the memory they point to, and they start as null.
        /// </summary>
        unsafe IpmFiles* m_pPlaneFiles;
        unsafe IpmFiles* m_pSteelFiles;
        unsafe IpmFiles* m_pPipeFiles;
        unsafe IpmFiles* m_pDuctFiles;
        /// <summary>
        /// Per-category element records for planes, steel members, columns and the pipe and duct
        /// connection lists, all null after construction.
        /// </summary>
        List<PlaneData> m_hPlaneElements;
        List<ConnectData> m_hSteelElements;
        List<ConnectData> m_hColumnElements;
        List<ConnectData> m_hPipeConnectList;
        List<ConnectData> m_hDuctConnectList;

        //
        // MEP Template
        //  
        Autodesk.Revit.DB.Plumbing.PipeSegment m_pPipeSegmentDefault;
        /// <summary>
        /// Default pipe segment type and piping system type, cleared in the constructor.
        /// </summary>
        Autodesk.Revit.DB.ElementType m_pPipeSegmentDefaultType;
        Autodesk.Revit.DB.Plumbing.PipingSystemType m_pPipingSystemTypeDefault;
        /// <summary>
        /// Pipe types for supply and drainage: IsEnableMepTemplate needs both, GetPipeType chooses
        /// between them, and ExpandPipeType and PostExpandPipeType edit their routing preference
        /// rules.
        /// </summary>
        Autodesk.Revit.DB.Plumbing.PipeType m_hPipeTypeSupply;
        Autodesk.Revit.DB.Plumbing.PipeType m_hPipeTypeDrainage;

        //
        // Config
        //
        Boolean m_bLoadTexture;
        /// <summary>
        /// When set, CopyTextureFile passes each copied texture to TextureBinarization after any
        /// flip.
        /// </summary>
        Boolean m_bCutoutTexture;
        [MarshalAs(UnmanagedType.LPWStr)]
        String m_hFromTexturePath;
        [MarshalAs(UnmanagedType.LPWStr)]
        String m_hToTexturePath;
        [MarshalAs(UnmanagedType.LPWStr)]
        String m_hCreateFamilyPath;

        // 
        // MEP
        //
        Boolean m_bLabelPiping;
        /// <summary>
        /// Together with m_bLabelPiping, lets GetPipeType record drainage group IDs and lets
        /// ExpandPipeType move matching supply pipes to the drainage type.
        /// </summary>
        Boolean m_bPipeSlopeExpand;
        Boolean m_bRemoveElmNo;
        /// <summary>
        /// Diameter threshold that GetPipeType divides by 304.8 before comparing, the same
        /// conversion it applies to the record's radius.
        /// </summary>
        Double m_dPipeDiam;
        /// <summary>
        /// Lower slope bound in GetPipeType, compared with rise divided by horizontal run times
        /// 100, so 2.0 means 2 of rise per 100 of run; the test is strict.
        /// </summary>
        Double m_dPipeSlope;
        /// <summary>
        /// Upper slope bound in GetPipeType, also strict: a pipe at exactly this slope is labelled
        /// supply.
        /// </summary>
        Double m_dPipeSlopeMax;
        /// <summary>
        /// Default wall width, 0.0 after construction.
        /// </summary>
        Double m_dDefWallWidth;
        /// <summary>
        /// Group IDs of pipes that GetPipeType labelled drainage while slope expansion was on;
        /// ExpandPipeType switches supply pipes in these groups to the drainage type.
        /// </summary>
        HashSet<Int32> m_hHashDrainageGroupIds;

        /// <summary>
        /// Counter returned by GetAddTextureNum; both its initializer and the constructor set it to
        /// 0.
        /// </summary>
        int m_iAddTextureNum = 0;

        /// <summary>
        /// Plane options: conversion as box and plane texture loading start on, cable tray family
        /// loading starts off. CopyPlaneFamily reads m_bLoadTextureForPlane together with
        /// m_bLoadTexture.
        /// </summary>
        Boolean m_bConvertAsBoxForPlane;
        Boolean m_bLoadTextureForPlane;
        Boolean m_bLoadCableTrayFamily;
        /// <summary>
        /// Structural frame threshold angle with a default of 5.0, set both here and in the
        /// constructor and exposed through its Set and Get accessors.
        /// </summary>
        double m_StructuralFrameThresholdAngle = 5.0;

        /// <summary>
        /// Names of planes and cable trays that were not created; the getters return these lists
        /// themselves, not copies, and they are null after construction.
        /// </summary>
        List<string> m_hNotCreatedPlaneNames;
        List<string> m_hNotCreatedCableTrayNames;

        /// <summary>
        /// Plain accessors over the texture-path flags and the additional path string; they store
        /// and return values without validation.
        /// </summary>
        public Boolean EnableTexturePath
        {
            get { return m_bEnableTexturePath; }
            set { m_bEnableTexturePath = value; }
        }
        public bool UpdateTexturePath
        {
            get
            {
                return m_bUpdateTexturePath;
            }
            set
            {
                m_bUpdateTexturePath = value;
            }
        }
        public String RevitAdditionalPaths
        {
            get
            {
                return m_hRevitAdditionalPaths;
            }
            set
            {
                m_hRevitAdditionalPaths = value;
            }
        }

        /// <summary>
        /// Puts the fields into their not-yet-known state: strings, pointers and collections null,
        /// language Unknown and unit system -1 so the lazy getters read them from the first
        /// document, and numeric MEP settings 0.0. Plane conversion as box and plane texture
        /// loading start enabled, while the other flags start disabled.
        /// </summary>
        public unsafe InfiPoints4RevitWrap()
        {
            m_bUpdateTexturePath = false;
            m_bEnableTexturePath = false;
            m_hRevitAdditionalPaths = null;
            m_iLanguage = Autodesk.Revit.ApplicationServices.LanguageType.Unknown;
            m_iDisplayUnitSystem = -1;
            m_hLibraryPath = null;
            m_hFamilyPath = null;
            m_hTemplatePath = null;
            m_hLoadedFamilyFilePath = null;
            m_pPlaneFiles = null;
            m_pSteelFiles = null;
            m_pPipeFiles = null;
            m_pDuctFiles = null;
            m_hPlaneElements = null;
            m_hSteelElements = null;
            m_hColumnElements = null;
            m_hPipeConnectList = null;
            m_hDuctConnectList = null;

            //
            // MEP Template
            //          
            m_pPipeSegmentDefault = null;
            m_pPipeSegmentDefaultType = null;
            m_pPipingSystemTypeDefault = null;
            m_hPipeTypeSupply = null;
            m_hPipeTypeDrainage = null;

            //
            // Config
            //
            m_bLoadTexture = false;
            m_bCutoutTexture = false;
            m_hFromTexturePath = null;
            m_hToTexturePath = null;
            m_hCreateFamilyPath = null;

            // 
            // MEP
            //
            m_bLabelPiping = false;
            m_bPipeSlopeExpand = false;
            m_bRemoveElmNo = false;
            m_dPipeDiam = 0.0;
            m_dPipeSlope = 0.0;
            m_dPipeSlopeMax = 0.0;
            m_dDefWallWidth = 0.0;
            m_hHashDrainageGroupIds = null;
            m_iAddTextureNum = 0;
            m_bConvertAsBoxForPlane = true;
            m_bLoadTextureForPlane = true;
            m_bLoadCableTrayFamily = false;
            m_StructuralFrameThresholdAngle = 5.0;
        }

        /// <summary>
        /// Finalizer path: Dispose(false) calls ReleaseResources directly instead of going through
        /// DestroyInstance.
        /// </summary>
        ~InfiPoints4RevitWrap()
        {
            Dispose(false);
        }

        /// <summary>
        /// Managed-dispose path; Dispose(true) comes here, and it ends in the same ReleaseResources
        /// call as the finalizer path.
        /// </summary>
        private void DestroyInstance()
        {
            ReleaseResources();
        }

        /// <summary>
        /// Shared instance, created on the first GetInstance call and reused on later calls.
        /// </summary>
        static InfiPoints4RevitWrap s_instance = null;
        /// <summary>
        /// Returns the shared instance, building it with the default constructor the first time it
        /// is asked for.
        /// </summary>
        public static InfiPoints4RevitWrap GetInstance()
        {
            if (null == s_instance) { s_instance = new InfiPoints4RevitWrap(); }
            return s_instance;
        }

        /// <summary>
        /// Returns the cached language; while it is still Unknown and a document is supplied, it
        /// reads Application.Language. With a null document before any read, the result is Unknown.
        /// </summary>
        public Autodesk.Revit.ApplicationServices.LanguageType GetLanguage(Autodesk.Revit.DB.Document CachedDoc)
        {
            if (m_iLanguage == Autodesk.Revit.ApplicationServices.LanguageType.Unknown && CachedDoc != null)
            {
                m_iLanguage = CachedDoc.Application.Language;
            }
            // Keeps this object reachable until here, so its finalizer, which releases resources,
            // cannot run while the method is still using the instance; the same call recurs
            // through the methods below.
            GC.KeepAlive(this);
            return m_iLanguage;
        }

        /// <summary>
        /// Same lazy pattern as GetLanguage with -1 as the not-read marker: the document's
        /// DisplayUnitSystem enum is stored as its integer value, and a null document before the
        /// first read yields -1.
        /// </summary>
        public Int32 GetDisplayUnitSystem(Autodesk.Revit.DB.Document CachedDoc)
        {
            if (m_iDisplayUnitSystem == -1 && CachedDoc != null)
            {
                m_iDisplayUnitSystem = (int)CachedDoc.DisplayUnitSystem;
            }
            GC.KeepAlive(this);
            return m_iDisplayUnitSystem;
        }

        /// <summary>
        /// The environment variable takes priority; m_hFamilyPath is used only when the variable is
        /// not set, so the result is null when neither is available.
        /// </summary>
        public String getAdditionalFamilyPath()
        {
            String hRevitAdditionalFamilyPath;
            hRevitAdditionalFamilyPath = System.Environment.GetEnvironmentVariable("REVIT_ADDITIONAL_FAMILY_PATH");
            if (hRevitAdditionalFamilyPath == null)
            {
                hRevitAdditionalFamilyPath = m_hFamilyPath;
            }
            return hRevitAdditionalFamilyPath;
        }

        /// <summary>
        /// Resolves the library folder from the application's library path table and caches it in
        /// m_hLibraryPath. The unit system picks the preferred key: 0 tries "Metric Library", 1
        /// tries "Imperial Library", and plain "Library" is the fallback. Example: unit system 0
        /// and a table holding only "Library" leaves the first lookup null, skips the Imperial
        /// test, takes "Library" and returns true. Once cached, later calls skip the lookups but
        /// still return false for a null document or null table.
        /// </summary>
        public Boolean GetLibraryPath(Autodesk.Revit.DB.Document CachedDoc)
        {
            if (CachedDoc == null) { return false; }

            IDictionary<string, string> libPaths = CachedDoc.Application.GetLibraryPaths();
            if (libPaths == null)
            {
                GC.KeepAlive(this);
                return false;
            }
            Int32 iUnitSys = GetDisplayUnitSystem(CachedDoc);

            if (m_hLibraryPath == null && iUnitSys == 0)
            {
                // TryGetValue writes null to the out field when the key is absent, which lets the
                // following null checks fall through to the next key.
                libPaths.TryGetValue("Metric Library", out m_hLibraryPath);
            }
            if (m_hLibraryPath == null && iUnitSys == 1)
            {
                libPaths.TryGetValue("Imperial Library", out m_hLibraryPath);
            }
            if (m_hLibraryPath == null)
            {
                libPaths.TryGetValue("Library", out m_hLibraryPath);
            }
            if (m_hLibraryPath == null)
            {
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes the raw section and key pointers to Module1.LoadRvtString; the caller must keep
        /// the memory they point to valid, for example pinned, for the duration of the call.
        /// </summary>
        public unsafe string LoadRvtStringFile(
              char* szSection
            , char* szKey
            )
        {
            String dataString = Module1.LoadRvtString(szSection, szKey);
            GC.KeepAlive(this);
            return dataString;
        }

        /// <summary>
        /// A null type name loads the whole family into family; otherwise only the named type is
        /// loaded into familySymbol. The reference not used in that branch keeps the value the
        /// caller passed, and a new FamilyOption is handed over as the load options.
        /// </summary>
        public void LoadFamilyOrFamilySymbol(Autodesk.Revit.DB.Document CachedDoc, String sFilePath, String sTypeName, ref Autodesk.Revit.DB.Family family, ref Autodesk.Revit.DB.FamilySymbol familySymbol)
        {
            if (sTypeName == null)
            {
                CachedDoc.LoadFamily(sFilePath, new FamilyOption(), out family);
            }
            else
            {
                CachedDoc.LoadFamilySymbol(sFilePath, sTypeName, new FamilyOption(), out familySymbol);
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// The Set, Is and Get pairs from here on only store and read settings; the behaviour they
        /// switch lives in the methods that read the fields, such as CopyTextureFile for the cutout
        /// flag and CopyPlaneFamily for the two texture flags.
        /// </summary>
        public void SetLoadTexture(Boolean b)
        {
            m_bLoadTexture = b;
        }
        public Boolean IsLoadTexture()
        {
            return m_bLoadTexture;
        }
        public void SetCutoutTexture(Boolean b)
        {
            m_bCutoutTexture = b;
        }
        public Boolean IsCutoutTexture()
        {
            return m_bCutoutTexture;
        }
        /// <summary>
        /// Reads m_iAddTextureNum, which the constructor resets to 0.
        /// </summary>
        public Int32 GetAddTextureNum()
        {
            return m_iAddTextureNum;
        }

        public void SetLoadTextureForPlane(Boolean b)
        {
            m_bLoadTextureForPlane = b;
        }
        public Boolean IsLoadTextureForPlane()
        {
            return m_bLoadTextureForPlane;
        }
        public void SetConvertAsBoxForPlane(Boolean b)
        {
            m_bConvertAsBoxForPlane = b;
        }
        public Boolean IsConvertAsBoxForPlane()
        {
            return m_bConvertAsBoxForPlane;
        }

        /// <summary>
        /// Both roots are later joined with Path.Combine, which throws ArgumentNullException for a
        /// null part, so they must be set before CopyTextureFile, CopyPlaneFamily or the path
        /// helpers run.
        /// </summary>
        public void SetTexturePath(String sFromTexturePath, String sToTexturePath)
        {
            m_hFromTexturePath = sFromTexturePath;
            m_hToTexturePath = sToTexturePath;
        }
        /// <summary>
        /// Target folder for FreePlanesFamilyFilePath.
        /// </summary>
        public void SetCreateFamilyBasePath(String sCreateFamilyPath)
        {
            m_hCreateFamilyPath = sCreateFamilyPath;
        }
        /// <summary>
        /// Stores the angle unchecked; any value, including a negative one, is accepted.
        /// </summary>
        public void SetStructuralFrameThresholdAngle(double d)
        {
            m_StructuralFrameThresholdAngle = d;
        }
        public double GetStructuralFrameThresholdAngle()
        {
            return m_StructuralFrameThresholdAngle;
        }

        /// <summary>
        /// True only when both supply and drainage pipe types are present; GetPipeType relies on
        /// this to use the supply type when labelling is off.
        /// </summary>
        public Boolean IsEnableMepTemplate()
        {
            if (m_hPipeTypeSupply != null && m_hPipeTypeDrainage != null)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Turns on slope-based supply or drainage labelling in GetPipeType and, together with
        /// slope expansion, the type switch in ExpandPipeType.
        /// </summary>
        public void SetLabelPiping(Boolean b)

        {
            m_bLabelPiping = b;
        }
        public Boolean IsLabelPiping()
        {
            return m_bLabelPiping;
        }
        /// <summary>
        /// Diameter limit in the same unit as ConnectData radii, since GetPipeType divides both by
        /// 304.8 before comparing; a pipe must be strictly thinner to count as drainage.
        /// </summary>
        public void SetPipeDiam(Double d)
        {
            m_dPipeDiam = d;
        }
        public Double GetPipeDiam()
        {
            return m_dPipeDiam;
        }
        /// <summary>
        /// Exclusive lower slope bound, in rise per 100 of horizontal run, used by GetPipeType.
        /// </summary>
        public void SetPipeSlope(Double d)
        {
            m_dPipeSlope = d;
        }
        public Double GetPipeSlope()
        {
            return m_dPipeSlope;
        }
        /// <summary>
        /// Exclusive upper slope bound; GetPipeType labels drainage only when the slope lies
        /// strictly between this and m_dPipeSlope.
        /// </summary>
        public void SetPipeSlopeMax(Double d)
        {
            m_dPipeSlopeMax = d;
        }
        public Double GetPipeSlopeMax()
        {
            return m_dPipeSlopeMax;
        }
        /// <summary>
        /// Enables recording drainage group IDs in GetPipeType and the follow-up type switch in
        /// ExpandPipeType.
        /// </summary>
        public void SetPipeSlopeExpand(Boolean b)
        {
            m_bPipeSlopeExpand = b;
        }
        public Boolean IsPipeSlopeExpand()
        {
            return m_bPipeSlopeExpand;
        }
        /// <summary>
        /// Stores the element-number removal flag; IsRemoveElmNo returns it.
        /// </summary>
        public void SetRemoveElmNo(Boolean b)
        {
            m_bRemoveElmNo = b;
        }
        public Boolean IsRemoveElmNo()
        {
            return m_bRemoveElmNo;
        }

        /// <summary>
        /// Returns the live list, so changes made by the caller are seen by this instance; null
        /// until the list is created.
        /// </summary>
        public List<string> GetNotCreatedPlaneNames()
        {
            return m_hNotCreatedPlaneNames;
        }
        public List<string> GetNotCreatedCableTrayNames()
        {
            return m_hNotCreatedCableTrayNames;
        }
        /// <summary>
        /// Collects the document's element instances for one model group; element types are
        /// excluded by WhereElementIsNotElementType. Planes map to walls, steel to structural
        /// framing or columns, pipes to pipe curves, fittings or accessories, and ducts to duct
        /// curves, duct fittings, cable trays or cable tray fittings. With a null document the ref
        /// argument keeps its previous value.
        /// </summary>
        void FindElements(Autodesk.Revit.DB.Document CachedDoc, InfiPoints4RevitWrap.ModelType eModelType, ref ICollection<Autodesk.Revit.DB.Element> elements)
        {
            if (CachedDoc != null)
            {
                Autodesk.Revit.DB.FilteredElementCollector collecter = new Autodesk.Revit.DB.FilteredElementCollector(CachedDoc);
                if (eModelType == ModelType.TYPE_PLANE)
                {
                    Autodesk.Revit.DB.ElementCategoryFilter categoryFilter =
                        new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_Walls);
                    elements = collecter.WherePasses(categoryFilter).WhereElementIsNotElementType().ToElements();
                }
                else if (eModelType == ModelType.TYPE_STEEL)
                {
                    Autodesk.Revit.DB.ElementCategoryFilter structureFramingFilter =
                        new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFraming);
                    Autodesk.Revit.DB.ElementCategoryFilter structureColumnFilter =
                        new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_StructuralColumns);

                    // Pairs of category filters are joined with LogicalOrFilter; the three- and
                    // four-way choices below are built by nesting such pairs.
                    Autodesk.Revit.DB.LogicalOrFilter orFilter = new Autodesk.Revit.DB.LogicalOrFilter(structureFramingFilter, structureColumnFilter);
                    elements = collecter.WherePasses(orFilter).WhereElementIsNotElementType().ToElements();
                }
                else if (eModelType == ModelType.TYPE_PIPE)
                {
                    Autodesk.Revit.DB.ElementCategoryFilter PipeCurveFilter =
                        new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_PipeCurves);
                    Autodesk.Revit.DB.ElementCategoryFilter PipeFittingFilter =
                        new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_PipeFitting);
                    Autodesk.Revit.DB.ElementCategoryFilter PipeAccessoryFilter =
                        new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_PipeAccessory);
                    Autodesk.Revit.DB.LogicalOrFilter orFilter3 = new Autodesk.Revit.DB.LogicalOrFilter(new Autodesk.Revit.DB.LogicalOrFilter(PipeCurveFilter, PipeFittingFilter), PipeAccessoryFilter);
                    elements = collecter.WherePasses(orFilter3).WhereElementIsNotElementType().ToElements();
                }
                else if (eModelType == ModelType.TYPE_DUCT)
                {
                    Autodesk.Revit.DB.ElementCategoryFilter DuctCurvesFilter =
                        new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_DuctCurves);
                    Autodesk.Revit.DB.ElementCategoryFilter DuctFittingFilter =
                        new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_DuctFitting);
                    Autodesk.Revit.DB.ElementCategoryFilter CableTrayFilter =
                        new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_CableTray);
                    Autodesk.Revit.DB.ElementCategoryFilter CableTrayFittingFilter =
                        new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_CableTrayFitting);

                    Autodesk.Revit.DB.LogicalOrFilter orFilter0 = new Autodesk.Revit.DB.LogicalOrFilter(DuctCurvesFilter, DuctFittingFilter);
                    Autodesk.Revit.DB.LogicalOrFilter orFilter1 = new Autodesk.Revit.DB.LogicalOrFilter(CableTrayFilter, CableTrayFittingFilter);
                    Autodesk.Revit.DB.LogicalOrFilter orFilter2 = new Autodesk.Revit.DB.LogicalOrFilter(orFilter0, orFilter1);

                    elements = collecter.WherePasses(orFilter2).WhereElementIsNotElementType().ToElements();
                }

                GC.KeepAlive(this);
                return;
            }
        }

        /// <summary>
        /// Scans material elements in collector order and returns the first whose Name equals the
        /// argument exactly, using the case-sensitive string comparison; null when none matches.
        /// </summary>
        Autodesk.Revit.DB.Material GetMaterial(Autodesk.Revit.DB.Document CachedDoc, String name)
        {
            Autodesk.Revit.DB.FilteredElementCollector collecter = new Autodesk.Revit.DB.FilteredElementCollector(CachedDoc);
            Autodesk.Revit.DB.ElementCategoryFilter materialFilter = new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_Materials);
            collecter.WherePasses(materialFilter);
            foreach (Autodesk.Revit.DB.Element element in collecter)
            {
                Autodesk.Revit.DB.Material material = element as Autodesk.Revit.DB.Material;
                if (material.Name == name)
                {
                    GC.KeepAlive(this);
                    return material;
                }
            }

            GC.KeepAlive(this);
            return null;
        }

        Autodesk.Revit.DB.AppearanceAssetElement GetAppearanceAsset(Autodesk.Revit.DB.Document CachedDoc, String name)
        {
            // Revit looks the appearance asset up by name, and its result, null included, is
            // returned unchanged.
            Autodesk.Revit.DB.AppearanceAssetElement appearanceAsset = Autodesk.Revit.DB.AppearanceAssetElement.GetAppearanceAssetElementByName(CachedDoc, name);
            GC.KeepAlive(this);
            return appearanceAsset;
        }

        /// <summary>
        /// Follows the material's AppearanceAssetId; the as-cast yields null when the id does not
        /// resolve to an AppearanceAssetElement.
        /// </summary>
        Autodesk.Revit.DB.AppearanceAssetElement GetAppearanceAsset(Autodesk.Revit.DB.Document CachedDoc, Autodesk.Revit.DB.Material matl)
        {
            Autodesk.Revit.DB.ElementId appearanceAssetId = matl.AppearanceAssetId;
            Autodesk.Revit.DB.AppearanceAssetElement appearanceAssetElement =
                 CachedDoc.GetElement(appearanceAssetId) as Autodesk.Revit.DB.AppearanceAssetElement;
            GC.KeepAlive(this);
            return appearanceAssetElement;
        }

        /// <summary>
        /// True only for cable tray elbow and S-curve records; null data gives false.
        /// </summary>
        Boolean IsCableTrayTargetType(ConnectData data)
        {
            Boolean bRes = false;
            if (data != null)
            {
                IpmPrimitiveElement.ElementType curType = data.ElementType;
                if (curType == IpmPrimitiveElement.ElementType.CABLE_TRAY_ELBOW_MODEL ||
                    curType == IpmPrimitiveElement.ElementType.CABLE_TRAY_SCURVE_MODEL)
                {
                    bRes = true;
                }
                else
                {
                    bRes = false;
                }
            }
            GC.KeepAlive(this);
            return bRes;
        }

        /// <summary>
        /// Drops a point perpendicularly onto a plane it already lies on within 0.0001. The signed
        /// distance is the dot product of the normal with the offset from the origin, which is the
        /// true distance because Revit plane normals are unit vectors. Example: origin (0,0,0),
        /// normal (0,0,1) and point (1,2,0.00005) give distance 0.00005 and return (1,2,0); point
        /// (1,2,0.001) throws.
        /// </summary>
        Autodesk.Revit.DB.XYZ ProjectOnto(Autodesk.Revit.DB.Plane plane, Autodesk.Revit.DB.XYZ p)
        {
            const double tol = 0.0001;
            var org = plane.Origin;
            var normal = plane.Normal;
            var pOrg = new Autodesk.Revit.DB.XYZ(p.X - org.X, p.Y - org.Y, p.Z - org.Z);
            var distance = normal.DotProduct(pOrg);

            if (Math.Abs(distance) > tol)
            {
                throw new Exception("Warning: The point is too far from the plane.");
            }

            var projected = new Autodesk.Revit.DB.XYZ(
                p.X - normal.X * distance,
                p.Y - normal.Y * distance,
                p.Z - normal.Z * distance);

            GC.KeepAlive(this);
            return projected;
        }

        /// <summary>
        /// Applies a pipe segment material's texture with an offset around the pipe taken from the
        /// record's U direction. Returns true without changes when the record has no pipe segment,
        /// and false when the material, connector manager or connectors are missing or when
        /// AddTexture fails. The texture change runs in a SubTransaction that is committed on
        /// success and rolled back on failure or exception.
        /// </summary>
        Boolean AddTexturePipeCylinder(Autodesk.Revit.DB.Document CachedDoc, ConnectData data)
        {
            if (CachedDoc != null && data != null)
            {
                Autodesk.Revit.DB.Plumbing.PipeSegment pipeMaterialSegment = data.PipeMaterialSegment;
                if (pipeMaterialSegment == null)
                {
                    GC.KeepAlive(this);
                    return true;
                }

                Autodesk.Revit.DB.Material material = Module1.GetMaterialById(CachedDoc, pipeMaterialSegment.MaterialId);
                if (material == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.ConnectorManager mgr = Module1.GetConnectorManager(data.RevitElement);
                if (mgr == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }
                Autodesk.Revit.DB.ConnectorSet connectors = mgr.Connectors;
                if (connectors == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.SubTransaction trans = new Autodesk.Revit.DB.SubTransaction(CachedDoc);
                if (trans == null)
                {
                    return false;
                }
                trans.Start();

                try
                {
                    // ConnectData coordinates are divided by 304.8, the conversion the pipe
                    // diameter comment describes, to match the connector origins they are compared
                    // with.
                    Autodesk.Revit.DB.XYZ RefPoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
                    Autodesk.Revit.DB.XYZ dir = new Autodesk.Revit.DB.XYZ(data.DirU->X / 304.8, data.DirU->Y / 304.8, data.DirU->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axisXFrom = null;
                    Autodesk.Revit.DB.XYZ axisYFrom = null;
                    Autodesk.Revit.DB.XYZ axisZFrom = null;
                    Autodesk.Revit.DB.XYZ axisXTo = null;
                    Autodesk.Revit.DB.XYZ axisYTo = null;

                    // The connector sitting on RefPoint supplies the reference frame; any other
                    // connector supplies the comparison frame, the last one visited winning. If
                    // none sits on RefPoint the axes stay null, and the resulting exception is
                    // caught below as a rollback and false.
                    foreach (Autodesk.Revit.DB.Connector connector in connectors)
                    {
                        var org = connector.Origin;
                        if (org.DistanceTo(RefPoint) < 0.00001)
                        {
                            axisXFrom = connector.CoordinateSystem.BasisX;
                            axisYFrom = connector.CoordinateSystem.BasisY;
                            axisZFrom = connector.CoordinateSystem.BasisZ;
                        }
                        else
                        {
                            axisXTo = connector.CoordinateSystem.BasisX;
                            axisYTo = connector.CoordinateSystem.BasisY;
                        }
                    }

                    // Which axis pair matches decides the zero direction on the connector face:
                    // with the X axes pointing the same way the negated Y axis is used, otherwise
                    // with the Y axes matching the negated X axis.
                    double hzAngle = axisXFrom.AngleTo(axisXTo);
                    double vtAngle = axisYFrom.AngleTo(axisYTo);

                    /// アングル算出
                    Autodesk.Revit.DB.XYZ projectionNrm = null;
                    Autodesk.Revit.DB.XYZ projectNrm = axisZFrom.Negate();

                    if (Math.Abs(hzAngle) < 0.00001)
                    {
                        projectionNrm = axisYFrom.Negate();
                    }
                    else if (Math.Abs(vtAngle) < 0.00001)
                    {
                        projectionNrm = axisXFrom.Negate();
                    }

                    // AngleOnPlaneTo measures from the zero direction to the U direction around
                    // the negated connector Z axis, giving a value in [0, 2π); the sign flip below
                    // turns it the other way.
                    dir = dir.Normalize();

                    double cldCircum = data.Radius1 * 2 * Math.PI;
                    double normalizedAngle = projectionNrm.AngleOnPlaneTo(dir, projectNrm);

                    // 反対方向にアングルを変更する
                    normalizedAngle *= -1;

                    double moveAngle = 0;
                    if (!Module1.IsNearZero(normalizedAngle))
                    {
                        // Circumference over 2π is Radius1, so the offset is the arc length for
                        // the angle. Example: Radius1 50 and a measured angle of π/2 give
                        // normalizedAngle -π/2 and moveAngle 50 × -π/2 ≈ -78.54. An angle near
                        // zero leaves the offset at 0.
                        moveAngle = cldCircum / (2 * Math.PI) * normalizedAngle;
                    }

                    // A false result from AddTexture rolls the sub-transaction back, so no partial
                    // material change stays in the document.
                    if (!AddTexture(CachedDoc, material, data.TextureFile, data.LenU, data.LenV, moveAngle, 0, 0, true))
                    {
                        trans.RollBack();
                        GC.KeepAlive(this);
                        return false;
                    }
                }
                catch (Exception)
                {
                    trans.RollBack();
                    GC.KeepAlive(this);
                    return false;
                }

                trans.Commit();
                GC.KeepAlive(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves supply pipes in recorded drainage groups to the drainage pipe type. It acts only
        /// when labelling and slope expansion are both on; then, for a Pipe of the supply type
        /// whose GroupID is in m_hHashDrainageGroupIds, it adds a segment rule for the pipe's
        /// segment to the drainage type, remembers the segment id in hHashSupplyIds and assigns the
        /// drainage type. Null data gives false; the other paths return true.
        /// </summary>
        Boolean ExpandPipeType(ConnectData data, ref HashSet<Autodesk.Revit.DB.ElementId> hHashSupplyIds)
        {
            if (data == null)
            {
                return false;
            }

            if (m_bLabelPiping == true && m_bPipeSlopeExpand == true)
            {
                Autodesk.Revit.DB.Plumbing.Pipe pipe = (data.RevitElement as Autodesk.Revit.DB.Plumbing.Pipe);
                if (pipe != null && pipe.PipeType.Id == m_hPipeTypeSupply.Id && m_hHashDrainageGroupIds.Contains(data.GroupID))
                {
                    if (data.PipeMaterialSegment != null)
                    {
                        Autodesk.Revit.DB.RoutingPreferenceManager routePrefMng =
                            m_hPipeTypeDrainage.RoutingPreferenceManager;
                        Autodesk.Revit.DB.RoutingPreferenceRule prefRule =
                            new Autodesk.Revit.DB.RoutingPreferenceRule(data.PipeMaterialSegment.Id, "InfiPoints pipe segment");

                        // The rule is added before the type is switched, so the drainage type
                        // already lists the pipe's segment when the pipe takes that type.
                        if (routePrefMng != null && prefRule != null)
                        {
                            /// Set segment
                            routePrefMng.AddRule(
                                Autodesk.Revit.DB.RoutingPreferenceRuleGroupType.Segments,
                                prefRule);
                        }

                        // The set is created on first use and handed back through the ref
                        // parameter, so the caller can pass it on to PostExpandPipeType.
                        if (hHashSupplyIds == null)
                        {
                            hHashSupplyIds = new HashSet<Autodesk.Revit.DB.ElementId>();
                        }
                        hHashSupplyIds.Add(data.PipeMaterialSegment.Id);
                    }

                    /// Set pipe type
                    pipe.PipeType = m_hPipeTypeDrainage;
                }

                GC.KeepAlive(this);
                return true;
            }

            return true;
        }

        /// <summary>
        /// Removes from the supply pipe type the segment rules whose part ids ExpandPipeType
        /// collected. Nothing happens for a null or empty set.
        /// </summary>
        void PostExpandPipeType(HashSet<Autodesk.Revit.DB.ElementId> hHashSupplyIds)
        {
            if (hHashSupplyIds != null && 0 < hHashSupplyIds.Count)
            {
                int segmentIdx;
                Autodesk.Revit.DB.RoutingPreferenceManager routePrefMng_Supply =
                    m_hPipeTypeSupply.RoutingPreferenceManager;
                if (routePrefMng_Supply != null)
                {
                    // The loop runs from the last rule down because RemoveRule shifts later
                    // indices: with rules [A,B,C] and B and C collected, index 2 removes C, index
                    // 1 removes B, and A stays; counting upward would skip the rule after each
                    // removal.
                    for (segmentIdx = routePrefMng_Supply.GetNumberOfRules(
                        Autodesk.Revit.DB.RoutingPreferenceRuleGroupType.Segments) - 1;
                        segmentIdx >= 0; --segmentIdx)
                    {
                        Autodesk.Revit.DB.RoutingPreferenceRule pipeRule =
                            routePrefMng_Supply.GetRule(
                            Autodesk.Revit.DB.RoutingPreferenceRuleGroupType.Segments, segmentIdx);

                        if (pipeRule != null && hHashSupplyIds.Contains(pipeRule.MEPPartId))
                        {
                            /// Remove segment
                            routePrefMng_Supply.RemoveRule(
                                Autodesk.Revit.DB.RoutingPreferenceRuleGroupType.Segments, segmentIdx);
                        }
                    }
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Turns a flange so its connectors face along Axis1 and, when only its second side is
        /// connected, slides it by its length. The connector at RefPoint is pointed at -Axis1 and
        /// the others at +Axis1, with the connector X axis used only if a half-turn is needed. The
        /// steps run in one SubTransaction that is rolled back on exception.
        /// </summary>
        Boolean AlignPipeFlange(Autodesk.Revit.DB.Document CachedDoc, ConnectData data)
        {
            if (CachedDoc != null && data != null)
            {
                Autodesk.Revit.DB.ConnectorManager mgr = Module1.GetConnectorManager(data.RevitElement);
                if (mgr == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.ConnectorSet connectors = mgr.Connectors;
                if (connectors == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.SubTransaction trans = new Autodesk.Revit.DB.SubTransaction(CachedDoc);
                if (trans == null)
                {
                    return false;
                }
                trans.Start();

                try
                {
                    Autodesk.Revit.DB.XYZ RefPoint = new Autodesk.Revit.DB.XYZ(
                        data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);

                    Autodesk.Revit.DB.XYZ infiAxis = new Autodesk.Revit.DB.XYZ(
                        data.Axis1->X / 304.8, data.Axis1->Y / 304.8, data.Axis1->Z / 304.8);

                    Boolean bIsTwoConnector = false;
                    // bIsTwoConnector is false when exactly one of Connection1 and Connection2 is
                    // -1, and true when both or neither are.
                    if ((data.Connection1 != -1 && data.Connection2 == -1) ||
                        (data.Connection1 == -1 && data.Connection2 != -1))
                    {
                        bIsTwoConnector = false;
                    }
                    else
                    {
                        bIsTwoConnector = true;
                    }

                    // Each rotation turns the whole element, so the next connector's frame is read
                    // after the previous turn has been applied.
                    foreach (Autodesk.Revit.DB.Connector c in connectors)
                    {
                        Autodesk.Revit.DB.XYZ normUFrom = c.CoordinateSystem.BasisZ;
                        Autodesk.Revit.DB.XYZ axis = null;
                        Autodesk.Revit.DB.XYZ normUTo = c.CoordinateSystem.BasisX;

                        if (c.Origin.DistanceTo(RefPoint) < 0.00001)
                        {
                            axis = infiAxis.Negate();
                        }
                        else
                        {
                            axis = infiAxis;
                        }

                        axis = axis.Normalize();

                        RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, normUFrom, axis, normUTo, false);
                    }

                    // With only Connection2 set, the element moves along unit Axis1 by Length /
                    // 304.8; for example a Length of 30 moves it about 0.0984 along the axis.
                    if (bIsTwoConnector == false && data.Connection1 == -1 && data.Connection2 != -1)
                    {
                        double length = data.Length;

                        infiAxis = infiAxis.Normalize();

                        Autodesk.Revit.DB.XYZ v = infiAxis * (length / 304.8);

                        Autodesk.Revit.DB.ElementTransformUtils.MoveElement(CachedDoc, data.RevitElement.Id, v);
                    }
                }
                catch (Exception)
                {
                    trans.RollBack();
                    GC.KeepAlive(this);
                    return false;
                }

                trans.Commit();
                GC.KeepAlive(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Orients an elbow from Axis1 and Axis2 of the record. The first connector is pointed at
        /// -Axis1, with Axis2 as the axis for a half-turn; the second is then turned about -Axis1
        /// onto Axis2, measured on the plane so the direction of the turn is kept. The steps run in
        /// one SubTransaction.
        /// </summary>
        Boolean AlignPipeElbow(Autodesk.Revit.DB.Document CachedDoc, ConnectData data)
        {
            if (CachedDoc != null && data != null)
            {
                Autodesk.Revit.DB.ConnectorManager mgr = Module1.GetConnectorManager(data.RevitElement);
                if (mgr == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }
                Autodesk.Revit.DB.ConnectorSet connectors = mgr.Connectors;
                if (connectors == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.SubTransaction trans = new Autodesk.Revit.DB.SubTransaction(CachedDoc);
                if (trans == null)
                {
                    return false;
                }
                trans.Start();

                try
                {
                    Autodesk.Revit.DB.XYZ RefPoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
                    Autodesk.Revit.DB.XYZ hzAxis = new Autodesk.Revit.DB.XYZ(data.Axis1->X / 304.8, data.Axis1->Y / 304.8, data.Axis1->Z / 304.8);
                    Autodesk.Revit.DB.XYZ vtAxis = new Autodesk.Revit.DB.XYZ(data.Axis2->X / 304.8, data.Axis2->Y / 304.8, data.Axis2->Z / 304.8);

                    // idx counts connectors in enumeration order, so which end counts as the first
                    // depends on the order Revit returns them.
                    int idx = 0;
                    foreach (Autodesk.Revit.DB.Connector c in connectors)
                    {
                        ++idx;
                        Autodesk.Revit.DB.XYZ normUFrom = c.CoordinateSystem.BasisZ;
                        Autodesk.Revit.DB.XYZ axis = null;
                        Autodesk.Revit.DB.XYZ normUTo = null;
                        Boolean reversePlane = false;

                        if (idx == 1)
                        {
                            axis = hzAxis.Negate();
                            normUTo = vtAxis;
                            reversePlane = false;
                        }
                        else
                        {
                            axis = vtAxis;
                            normUTo = hzAxis.Negate();
                            reversePlane = true;
                        }

                        axis = axis.Normalize();
                        normUTo = normUTo.Normalize();

                        RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, normUFrom, axis, normUTo, reversePlane);
                    }

                    // The move uses hzAxis without normalising it, so the shift equals Axis1's own
                    // length after the 304.8 division: Axis1 (100,0,0) moves the elbow about 0.328
                    // along X.
                    Autodesk.Revit.DB.ElementTransformUtils.MoveElement(CachedDoc, data.RevitElement.Id, hzAxis);
                }
                catch (Exception)
                {
                    trans.RollBack();
                    GC.KeepAlive(this);
                    return false;
                }

                trans.Commit();
                GC.KeepAlive(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Orients a tee: it finds the branch connector, points it at Axis3, then turns one run
        /// connector about Axis3 onto -Axis1. Fewer than three connectors make the array indexing
        /// throw, which ends in rollback and false.
        /// </summary>
        Boolean AlignPipeTee(Autodesk.Revit.DB.Document CachedDoc, ConnectData data)
        {
            if (CachedDoc != null && data != null)
            {
                Autodesk.Revit.DB.ConnectorManager mgr = Module1.GetConnectorManager(data.RevitElement);
                if (mgr == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }
                Autodesk.Revit.DB.ConnectorSet connectors = mgr.Connectors;
                if (connectors == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.SubTransaction trans = new Autodesk.Revit.DB.SubTransaction(CachedDoc);
                if (trans == null)
                {
                    return false;
                }
                trans.Start();

                try
                {
                    Autodesk.Revit.DB.XYZ RefPoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axis1 = new Autodesk.Revit.DB.XYZ(data.Axis1->X / 304.8, data.Axis1->Y / 304.8, data.Axis1->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axis3 = new Autodesk.Revit.DB.XYZ(data.Axis3->X / 304.8, data.Axis3->Y / 304.8, data.Axis3->Z / 304.8);

                    Autodesk.Revit.DB.XYZ[] connectorsNrms = new Autodesk.Revit.DB.XYZ[connectors.Size];

                    int cnt = 0;
                    foreach (Autodesk.Revit.DB.Connector connector in connectors)
                    {
                        connectorsNrms[cnt] = connector.CoordinateSystem.BasisZ;
                        ++cnt;
                    }

                    // The run is the pair of connectors whose Z axes are opposite, at an angle of
                    // π. If 0 and 1 are opposite, 2 is the branch; if 1 and 2 are, 0 is; otherwise
                    // 1 is taken as the branch.
                    double angle12 = connectorsNrms[0].AngleTo(connectorsNrms[1]);
                    double angle23 = connectorsNrms[1].AngleTo(connectorsNrms[2]);

                    Autodesk.Revit.DB.XYZ connectorsNrm = null;
                    if (Math.Abs(angle12 - Math.PI) < 0.00001)
                    {
                        connectorsNrm = connectorsNrms[2];
                    }
                    else if (Math.Abs(angle23 - Math.PI) < 0.00001)
                    {
                        connectorsNrm = connectorsNrms[0];
                    }
                    else
                    {
                        connectorsNrm = connectorsNrms[1];
                    }

                    Autodesk.Revit.DB.XYZ normUTo = null;

                    // The branch is the connector whose Z axis still matches the stored direction;
                    // after rotating it, its new Z and X axes are read back for the second pass.
                    foreach (Autodesk.Revit.DB.Connector c in connectors)
                    {
                        Autodesk.Revit.DB.XYZ normUFrom = c.CoordinateSystem.BasisZ;

                        double angle = connectorsNrm.AngleTo(normUFrom);

                        if (0.00001 < Math.Abs(angle))
                        {
                            continue;
                        }

                        Autodesk.Revit.DB.XYZ testAxis = axis3.Normalize();
                        Autodesk.Revit.DB.XYZ axis = axis1.Normalize();

                        RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, normUFrom, testAxis, axis, false);
                        connectorsNrm = c.CoordinateSystem.BasisZ;
                        normUTo = c.CoordinateSystem.BasisX;
                        break;
                    }

                    // The second pass skips the branch and any connector whose Z axis has a
                    // positive dot product with the branch X axis, and turns the first remaining
                    // one about Axis3 onto -Axis1.
                    foreach (Autodesk.Revit.DB.Connector c in connectors)
                    {
                        Autodesk.Revit.DB.XYZ normUFrom = c.CoordinateSystem.BasisZ;
                        Autodesk.Revit.DB.XYZ axis = null;
                        Autodesk.Revit.DB.XYZ testAxis = axis3;

                        double angle = connectorsNrm.AngleTo(normUFrom);
                        double conectorDot = normUTo.DotProduct(normUFrom);

                        if (Math.Abs(angle) < 0.00001 || conectorDot > 0)
                        {
                            continue;
                        }

                        axis = axis1.Negate();
                        axis = axis.Normalize();

                        testAxis = testAxis.Normalize();

                        RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, normUFrom, axis, testAxis, true);
                        break;
                    }
                }
                catch (Exception)
                {
                    trans.RollBack();
                    GC.KeepAlive(this);
                    return false;
                }

                trans.Commit();
                GC.KeepAlive(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Aligns a box-shaped fitting's transform to the three record axes: first Z onto Axis3,
        /// then Y onto Axis2, then X onto Axis1. The transform is read again before each step
        /// because the previous rotation changed it, and the third vector of each step is the axis
        /// for a half-turn. An element that is not a FamilyInstance makes GetTransform throw,
        /// ending in rollback and false.
        /// </summary>
        Boolean AlignPipeBox(Autodesk.Revit.DB.Document CachedDoc, ConnectData data)
        {
            if (CachedDoc != null && data != null)
            {
                Autodesk.Revit.DB.ConnectorManager mgr = Module1.GetConnectorManager(data.RevitElement);
                if (mgr == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }
                if (mgr.Connectors == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.SubTransaction trans = new Autodesk.Revit.DB.SubTransaction(CachedDoc);
                if (trans == null)
                {
                    return false;
                }
                trans.Start();

                try
                {
                    Autodesk.Revit.DB.XYZ RefPoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axis1 = new Autodesk.Revit.DB.XYZ(data.Axis1->X / 304.8, data.Axis1->Y / 304.8, data.Axis1->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axis2 = new Autodesk.Revit.DB.XYZ(data.Axis2->X / 304.8, data.Axis2->Y / 304.8, data.Axis2->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axis3 = new Autodesk.Revit.DB.XYZ(data.Axis3->X / 304.8, data.Axis3->Y / 304.8, data.Axis3->Z / 304.8);

                    axis1 = axis1.Normalize();
                    axis2 = axis2.Normalize();
                    axis3 = axis3.Normalize();

                    Autodesk.Revit.DB.FamilyInstance familyInst = data.RevitElement as Autodesk.Revit.DB.FamilyInstance;

                    {
                        Autodesk.Revit.DB.Transform transform = familyInst.GetTransform();
                        RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, transform.BasisZ, axis3, axis1, false);
                    }

                    {
                        Autodesk.Revit.DB.Transform transform = familyInst.GetTransform();
                        RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, transform.BasisY, axis2, axis3, false);
                    }

                    {
                        Autodesk.Revit.DB.Transform transform = familyInst.GetTransform();
                        RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, transform.BasisX, axis1, axis2, false);
                    }
                }
                catch (Exception)
                {
                    trans.RollBack();
                    GC.KeepAlive(this);
                    return false;
                }

                trans.Commit();
                GC.KeepAlive(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Orients a valve. The connector at RefPoint is first pointed at -Axis1. If Axis1 and
        /// Axis2 point differently, the other connectors are turned about -Axis1 onto Axis2. If
        /// they point the same way, the first and last connector frames are compared: matching X
        /// axes turn the RefPoint connector's X axis onto Axis3 about Axis2, otherwise matching Y
        /// axes turn its Y axis, and with neither match no second turn is made.
        /// </summary>
        Boolean AlignPipeValve(Autodesk.Revit.DB.Document CachedDoc, ConnectData data)
        {
            if (CachedDoc != null && data != null)
            {
                Autodesk.Revit.DB.ConnectorManager mgr = Module1.GetConnectorManager(data.RevitElement);
                if (mgr == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }
                Autodesk.Revit.DB.ConnectorSet connectors = mgr.Connectors;
                if (connectors == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.SubTransaction trans = new Autodesk.Revit.DB.SubTransaction(CachedDoc);
                if (trans == null)
                {
                    return false;
                }
                trans.Start();

                try
                {
                    Autodesk.Revit.DB.XYZ RefPoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axis1 = new Autodesk.Revit.DB.XYZ(data.Axis1->X / 304.8, data.Axis1->Y / 304.8, data.Axis1->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axis2 = new Autodesk.Revit.DB.XYZ(data.Axis2->X / 304.8, data.Axis2->Y / 304.8, data.Axis2->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axis3 = new Autodesk.Revit.DB.XYZ(data.Axis3->X / 304.8, data.Axis3->Y / 304.8, data.Axis3->Z / 304.8);

                    Autodesk.Revit.DB.XYZ normAxis1 = axis1.Normalize();
                    Autodesk.Revit.DB.XYZ normAxis2 = axis2.Normalize();

                    Boolean bAxisVNot90 = true;
                    Boolean bSetByU = false;
                    Boolean bSetByV = false;

                    if (Module1.AreXyzEqual(normAxis1, normAxis2))
                    {
                        bAxisVNot90 = false;
                        Autodesk.Revit.DB.XYZ axisUFrom = null;
                        Autodesk.Revit.DB.XYZ axisVFrom = null;
                        Autodesk.Revit.DB.XYZ axisUTo = null;
                        Autodesk.Revit.DB.XYZ axisVTo = null;
                        Boolean first = true;
                        // The first connector gives the From axes and each later one overwrites
                        // the To axes, so with two connectors the two ends are compared.
                        foreach (Autodesk.Revit.DB.Connector c in connectors)
                        {
                            if (first)
                            {
                                axisUFrom = c.CoordinateSystem.BasisX;
                                axisVFrom = c.CoordinateSystem.BasisY;
                                first = false;
                            }
                            else
                            {
                                axisUTo = c.CoordinateSystem.BasisX;
                                axisVTo = c.CoordinateSystem.BasisY;
                            }
                        }

                        if (Module1.AreXyzEqual(axisUFrom, axisUTo)) { bSetByU = true; }
                        else if (Module1.AreXyzEqual(axisVFrom, axisVTo)) { bSetByV = true; }
                    }

                    foreach (Autodesk.Revit.DB.Connector c in connectors)
                    {
                        Autodesk.Revit.DB.XYZ normUFrom = c.CoordinateSystem.BasisZ;
                        Autodesk.Revit.DB.XYZ axis = null;
                        Autodesk.Revit.DB.XYZ axisU = c.CoordinateSystem.BasisX;
                        if (c.Origin.DistanceTo(RefPoint) < 0.00001)
                        {
                            axis = axis1.Negate();
                            axis = axis.Normalize();
                            RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, normUFrom, axis, axisU, false);
                        }
                    }

                    // bAxisVNot90 stays true unless Axis1 and Axis2 were found equal above.
                    if (bAxisVNot90)
                    {
                        foreach (Autodesk.Revit.DB.Connector c in connectors)
                        {
                            Autodesk.Revit.DB.XYZ normUFrom = c.CoordinateSystem.BasisZ;

                            if (c.Origin.DistanceTo(RefPoint) < 0.00001)
                            {
                                continue;
                            }

                            Autodesk.Revit.DB.XYZ axis = axis2.Normalize();
                            Autodesk.Revit.DB.XYZ normUTo = axis1.Negate();
                            normUTo = normUTo.Normalize();
                            RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, normUFrom, axis, normUTo, true);
                        }
                    }
                    else if (bSetByU || bSetByV)
                    {
                        foreach (Autodesk.Revit.DB.Connector c in connectors)
                        {
                            if (c.Origin.DistanceTo(RefPoint) < 0.00001)
                            {
                                Autodesk.Revit.DB.XYZ normUFrom = null;
                                if (bSetByU)
                                {
                                    normUFrom = c.CoordinateSystem.BasisX;
                                }
                                else
                                {
                                    normUFrom = c.CoordinateSystem.BasisY;
                                }

                                Autodesk.Revit.DB.XYZ axis = axis3.Normalize();
                                Autodesk.Revit.DB.XYZ normUTo = axis2.Normalize();
                                RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, normUFrom, axis, normUTo, true);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    trans.RollBack();
                    GC.KeepAlive(this);
                    return false;
                }

                trans.Commit();
                GC.KeepAlive(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Orients a rectangular S-curve duct fitting: the connector at RefPoint is pointed at
        /// -Axis1, and the element is then rolled so that connector's X axis lies along Width1. The
        /// steps run in one SubTransaction that is rolled back on exception.
        /// </summary>
        Boolean AlignDuctScurve(Autodesk.Revit.DB.Document CachedDoc, ConnectData data)
        {
            if (CachedDoc != null && data != null)
            {
                Autodesk.Revit.DB.ConnectorManager mgr = Module1.GetConnectorManager(data.RevitElement);
                if (mgr == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }
                Autodesk.Revit.DB.ConnectorSet connectors = mgr.Connectors;
                if (connectors == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.SubTransaction trans = new Autodesk.Revit.DB.SubTransaction(CachedDoc);
                if (trans == null)
                {
                    return false;
                }
                trans.Start();

                try
                {
                    Autodesk.Revit.DB.XYZ RefPoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
                    Autodesk.Revit.DB.XYZ hzAxis = new Autodesk.Revit.DB.XYZ(data.Axis1->X / 304.8, data.Axis1->Y / 304.8, data.Axis1->Z / 304.8);
                    Autodesk.Revit.DB.XYZ width = new Autodesk.Revit.DB.XYZ(data.Width1->X / 304.8, data.Width1->Y / 304.8, data.Width1->Z / 304.8);
                    Autodesk.Revit.DB.XYZ hight = new Autodesk.Revit.DB.XYZ(data.Height1->X / 304.8, data.Height1->Y / 304.8, data.Height1->Z / 304.8);
                    // The cross product is taken before normalising, so vtAxis is perpendicular to
                    // both the width and height directions and serves as the half-turn axis in the
                    // final rotation.
                    Autodesk.Revit.DB.XYZ vtAxis = width.CrossProduct(hight);

                    width = width.Normalize();
                    hight = hight.Normalize();
                    vtAxis = vtAxis.Normalize();

                    foreach (Autodesk.Revit.DB.Connector c in connectors)
                    {
                        Autodesk.Revit.DB.XYZ normUFrom = c.CoordinateSystem.BasisZ;
                        Autodesk.Revit.DB.XYZ axis = null;
                        Autodesk.Revit.DB.XYZ normUTo = c.CoordinateSystem.BasisX;
                        if (c.Origin.DistanceTo(RefPoint) < 0.00001)
                        {
                            axis = hzAxis.Negate();
                            axis = axis.Normalize();
                            RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, normUFrom, axis, normUTo, false);
                        }
                    }

                    Autodesk.Revit.DB.XYZ newAxis = null;
                    Autodesk.Revit.DB.XYZ newNrm = null;
                    Autodesk.Revit.DB.XYZ oldNrm = null;
                    Autodesk.Revit.DB.XYZ tmpAxis = null;

                    // 図形の回転
                    foreach (Autodesk.Revit.DB.Connector c in connectors)
                    {
                        Autodesk.Revit.DB.XYZ orgTmp = c.Origin;
                        if (orgTmp.DistanceTo(RefPoint) < 0.00001)
                        {
                            newAxis = c.CoordinateSystem.BasisX; // X
                            newNrm = c.CoordinateSystem.BasisY;  // Y
                        }
                        else
                        {
                            tmpAxis = c.CoordinateSystem.BasisX;  // X
                            oldNrm = c.CoordinateSystem.BasisY;   // Y
                        }
                    }

                    // The RefPoint connector frame is compared with the other connector's:
                    // matching X axes flip Height1 and vtAxis, otherwise matching Y axes flip
                    // Width1 and vtAxis, which decides the side the profile is rolled toward.
                    double XAngle = newAxis.AngleTo(tmpAxis);
                    double YAngle = newNrm.AngleTo(oldNrm);

                    if (Math.Abs(XAngle) < 0.00001)
                    {
                        hight = hight.Negate();
                        vtAxis = vtAxis.Negate();
                    }
                    else if (Math.Abs(YAngle) < 0.00001)
                    {
                        width = width.Negate();
                        vtAxis = vtAxis.Negate();
                    }

                    RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, newAxis, width, vtAxis, false);
                }
                catch (Exception)
                {
                    trans.RollBack();
                    GC.KeepAlive(this);
                    return false;
                }

                trans.Commit();
                GC.KeepAlive(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same three-step alignment as AlignPipeBox, applied to a duct fitting: Z onto Axis3, Y
        /// onto Axis2, X onto Axis1, re-reading the transform between steps.
        /// </summary>
        Boolean AlignDuctConnection(Autodesk.Revit.DB.Document CachedDoc, ConnectData data)
        {
            if (CachedDoc != null && data != null)
            {
                Autodesk.Revit.DB.ConnectorManager mgr = Module1.GetConnectorManager(data.RevitElement);
                if (mgr == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }
                if (mgr.Connectors == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.SubTransaction trans = new Autodesk.Revit.DB.SubTransaction(CachedDoc);
                if (trans == null)
                {
                    return false;
                }
                trans.Start();

                try
                {
                    Autodesk.Revit.DB.XYZ RefPoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axis1 = new Autodesk.Revit.DB.XYZ(data.Axis1->X / 304.8, data.Axis1->Y / 304.8, data.Axis1->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axis2 = new Autodesk.Revit.DB.XYZ(data.Axis2->X / 304.8, data.Axis2->Y / 304.8, data.Axis2->Z / 304.8);
                    Autodesk.Revit.DB.XYZ axis3 = new Autodesk.Revit.DB.XYZ(data.Axis3->X / 304.8, data.Axis3->Y / 304.8, data.Axis3->Z / 304.8);

                    axis1 = axis1.Normalize();
                    axis2 = axis2.Normalize();
                    axis3 = axis3.Normalize();

                    Autodesk.Revit.DB.FamilyInstance fInst = data.RevitElement as Autodesk.Revit.DB.FamilyInstance;

                    {
                        Autodesk.Revit.DB.Transform transform = fInst.GetTransform();
                        RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, transform.BasisZ, axis3, axis1, false);
                    }

                    {
                        Autodesk.Revit.DB.Transform transform = fInst.GetTransform();
                        RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, transform.BasisY, axis2, axis3, false);
                    }

                    {
                        Autodesk.Revit.DB.Transform transform = fInst.GetTransform();
                        RotateElement(CachedDoc, data.RevitElement.Id, RefPoint, transform.BasisX, axis1, axis2, false);
                    }
                }
                catch (Exception)
                {
                    trans.RollBack();
                    GC.KeepAlive(this);
                    return false;
                }

                trans.Commit();
                GC.KeepAlive(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves a cable tray elbow without rotating it, so that its connector nearest to RefPoint
        /// lands on RefPoint. Example: if the nearest connector is 0.5 away, the element moves by
        /// RefPoint minus that origin; within 0.00001 it stays put.
        /// </summary>
        Boolean AlignCableTrayElbow(Autodesk.Revit.DB.Document CachedDoc, ConnectData data)
        {
            if (CachedDoc != null && data != null)
            {
                Autodesk.Revit.DB.ConnectorManager mgr = Module1.GetConnectorManager(data.RevitElement);
                if (mgr == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }
                Autodesk.Revit.DB.ConnectorSet connectors = mgr.Connectors;

                if (connectors == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.SubTransaction trans = new Autodesk.Revit.DB.SubTransaction(CachedDoc);
                if (trans == null)
                {
                    return false;
                }
                trans.Start();

                try
                {
                    Autodesk.Revit.DB.XYZ RefPoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
                    Autodesk.Revit.DB.XYZ org = null;
                    double minLength = double.MaxValue;
                    Autodesk.Revit.DB.XYZ selectedOrg = null;

                    foreach (Autodesk.Revit.DB.Connector c in connectors)
                    {
                        org = c.Origin;
                        if (org != null)
                        {
                            double len = org.DistanceTo(RefPoint);
                            if (len < minLength)
                            {
                                minLength = len;
                                selectedOrg = org;
                            }
                        }
                    }

                    if (RefPoint != null && selectedOrg != null && 0.00001 < minLength)
                    {
                        Autodesk.Revit.DB.ElementTransformUtils.MoveElement(CachedDoc, data.RevitElement.Id, RefPoint - selectedOrg);
                    }
                }
                catch (Exception)
                {
                    trans.RollBack();
                    GC.KeepAlive(this);
                    return false;
                }

                trans.Commit();
                GC.KeepAlive(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rotates an element about an axis through pntOrg so that vecFrm turns toward vecTo. With
        /// bAxis true the angle is measured on the plane with normal vecNrm, a value in [0, 2π),
        /// and the rotation is about vecNrm. With bAxis false the unsigned angle is used and the
        /// axis is vecFrm × vecTo, except for a half-turn, where that cross product vanishes and
        /// vecNrm is used. Returns false for a null argument or an angle below 0.00001, true
        /// otherwise, even if no rotation was made.
        /// </summary>
        Boolean RotateElement(Autodesk.Revit.DB.Document CachedDoc, Autodesk.Revit.DB.ElementId elmID, Autodesk.Revit.DB.XYZ pntOrg, Autodesk.Revit.DB.XYZ vecFrm, Autodesk.Revit.DB.XYZ vecTo, Autodesk.Revit.DB.XYZ vecNrm, Boolean bAxis)
        {
            if (CachedDoc is not null && elmID is not null && pntOrg is not null && vecFrm is not null && vecTo is not null && vecNrm is not null)
            {
                double angle = 0.0;
                if (bAxis)
                {
                    angle = vecFrm.AngleOnPlaneTo(vecTo, vecNrm);
                }
                else
                {
                    angle = vecFrm.AngleTo(vecTo);
                }

                if (Math.Abs(angle) < 0.00001)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                // Example: vecFrm (1,0,0) and vecTo (0,1,0) give an angle of π/2 and cross product
                // (0,0,1), so the element turns 90° about the vertical line through pntOrg, which
                // carries vecFrm onto vecTo by the right-hand rule.
                if (bAxis == false && Math.Abs(angle - Math.PI) >= 0.00001)
                {
                    Autodesk.Revit.DB.XYZ normal = vecFrm.CrossProduct(vecTo);
                    if (0.00001 < normal.GetLength())
                    {
                        normal = normal.Normalize();
                        // The axis line runs from pntOrg one unit along the normalised direction;
                        // only its direction and position matter to the rotation.
                        Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(pntOrg, new Autodesk.Revit.DB.XYZ(normal.X + pntOrg.X, normal.Y + pntOrg.Y, normal.Z + pntOrg.Z));

                        Autodesk.Revit.DB.ElementTransformUtils.RotateElement(CachedDoc, elmID, axis, angle);
                    }
                }
                else
                {
                    // The line is built from vecNrm as given, so callers pass it normalised or as
                    // a connector basis vector.
                    Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(pntOrg, new Autodesk.Revit.DB.XYZ(vecNrm.X + pntOrg.X, vecNrm.Y + pntOrg.Y, vecNrm.Z + pntOrg.Z));
                    Autodesk.Revit.DB.ElementTransformUtils.RotateElement(CachedDoc, elmID, axis, angle);
                }

                GC.KeepAlive(this);
                return true;
            }

            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Five-argument form: it takes no normal vector and uses the unsigned angle with the
        /// cross-product axis, so opposite vectors leave the element unrotated while still
        /// returning true.
        /// </summary>
        Boolean RotateElement(Autodesk.Revit.DB.Document CachedDoc, Autodesk.Revit.DB.ElementId elmID, Autodesk.Revit.DB.XYZ pntOrg, Autodesk.Revit.DB.XYZ vecFrm, Autodesk.Revit.DB.XYZ vecTo)
        {
            if (CachedDoc is not null && elmID is not null && pntOrg is not null && vecFrm is not null && vecTo is not null)
            {
                double angle = vecFrm.AngleTo(vecTo);
                if (Math.Abs(angle) < 0.00001)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                Autodesk.Revit.DB.XYZ normal = vecFrm.CrossProduct(vecTo);
                if (0.00001 < normal.GetLength())
                {
                    normal = normal.Normalize();
                    Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(pntOrg, new Autodesk.Revit.DB.XYZ(normal.X + pntOrg.X, normal.Y + pntOrg.Y, normal.Z + pntOrg.Z));

                    Autodesk.Revit.DB.ElementTransformUtils.RotateElement(CachedDoc, elmID, axis, angle);
                }

                GC.KeepAlive(this);
                return true;
            }

            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Picks the pipe type for a run from spoint to epoint. With labelling on, slope is the
        /// height difference over the horizontal XY distance times 100, and a pipe thinner than
        /// m_dPipeDiam with slope strictly between m_dPipeSlope and m_dPipeSlopeMax becomes
        /// drainage, otherwise supply. With labelling off the supply type is used when the template
        /// is enabled; otherwise, or for null arguments, pipeType keeps the caller's value.
        /// </summary>
        void GetPipeType(ConnectData data, Autodesk.Revit.DB.XYZ spoint, Autodesk.Revit.DB.XYZ epoint, ref Autodesk.Revit.DB.Plumbing.PipeType pipeType)
        {
            if (data != null && spoint != null && epoint != null)
            {
                if (m_bLabelPiping)
                {
                    Autodesk.Revit.DB.XYZ fromPoint = new Autodesk.Revit.DB.XYZ(spoint.X, spoint.Y, 0);
                    Autodesk.Revit.DB.XYZ toPoint = new Autodesk.Revit.DB.XYZ(epoint.X, epoint.Y, 0);
                    double dHeight = Math.Abs(epoint.Z - spoint.Z);
                    double dLength = fromPoint.DistanceTo(toPoint);
                    // The horizontal distance is floored at 0.00001 to avoid dividing by zero; a
                    // vertical pipe then gets a very large slope, above any usual maximum, and is
                    // labelled supply.
                    if (dLength < 0.00001)
                    {
                        dLength = 0.00001;
                    }
                    // Example: spoint (0,0,0) and epoint (10,0,0.2) give 0.2 / 10 × 100 = 2; with
                    // bounds 1 and 5 and a thin enough pipe it becomes drainage.
                    double dSlope = dHeight / dLength * 100;
                    double dPipeSlopeDiam = m_dPipeDiam / 304.8;
                    // The diameter, Radius1 × 2, converted to feet so it can be compared with
                    // m_dPipeDiam.
                    double dPipeDiameter = data.Radius1 * 2 / 304.8;

                    if (dPipeDiameter < dPipeSlopeDiam && m_dPipeSlope < dSlope && dSlope < m_dPipeSlopeMax)
                    {
                        pipeType = m_hPipeTypeDrainage;

                        // 子分岐管用にGroup IDを追記する
                        // DrainageTypeしか分岐管が無いと仮定して処理している
                        if (m_bPipeSlopeExpand == true)
                        {
                            // The recorded group ID lets ExpandPipeType later move supply pipes of
                            // the same group to the drainage type.
                            m_hHashDrainageGroupIds.Add(data.GroupID);
                        }
                    }
                    else
                    {
                        pipeType = m_hPipeTypeSupply;
                    }
                }
                else
                {
                    // IsEnableMepTemplateがtrueなら給水で作る
                    if (IsEnableMepTemplate() == true)
                    {
                        pipeType = m_hPipeTypeSupply;
                    }
                    // それ以外ならデフォルトの配管タイプを使う
                }
            }
        }

        /// <summary>
        /// Copies a texture's Simple variant, then its Detail variant, from the source root to the
        /// destination root. bModify selects the _Mod source file, whose copy takes the plain id
        /// name. A missing source is skipped quietly and an existing destination is overwritten.
        /// Each copied file is mirrored when bFlip is set and then binarised when cutout is on. The
        /// only return is true, and exceptions from the file or image calls reach the caller.
        /// </summary>
        Boolean CopyTextureFile(Int32 iTextureId, Boolean bOverwrite, Boolean bModify, Boolean bFlip)
        {
            String sFromSimpleFilePath;
            String sToSimpleFilePath;
            Int32 iCpyMode = 0;

            // iCpyMode 0 handles Simple and 1 handles Detail; the loop stops after the second
            // pass.
            do
            {
                if (iCpyMode == 0)
                {
                    sFromSimpleFilePath = GetFromSimplePath(iTextureId, bModify);
                    sToSimpleFilePath = GetToSimplePath(iTextureId);
                }
                else
                {
                    sFromSimpleFilePath = GetFromDetailPath(iTextureId, bModify);
                    sToSimpleFilePath = GetToDetailPath(iTextureId);
                }

                if (sFromSimpleFilePath != null && sToSimpleFilePath != null)
                {
                    if (File.Exists(sFromSimpleFilePath) == true)
                    {
                        File.Copy(sFromSimpleFilePath, sToSimpleFilePath, true);
                        if (bFlip == true)
                        {
                            // The copy is flipped, so the scanned source stays as it is.
                            FlipTexture(sToSimpleFilePath);
                        }

                        if (m_bCutoutTexture)
                        {
                            TextureBinarization(sToSimpleFilePath);
                        }
                    }
                }
                ++iCpyMode;
            }
            while (2 > iCpyMode);

            return true;
        }

        /// <summary>
        /// Mirrors an image left to right and writes it back as PNG to the same path, whatever the
        /// file's extension. A null or empty path gives false.
        /// </summary>
        Boolean FlipTexture(String sTexturePath)
        {
            if (String.IsNullOrEmpty(sTexturePath) == true)
            {
                GC.KeepAlive(this);
                return false;
            }

            // The image is read from the file's bytes: Image.FromFile keeps the file locked, so
            // saving over the same path would fail, and libgdiplus can't flip a Bitmap copied
            // from another image.
            System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(sTexturePath)));
            if (image == null)
            {
                GC.KeepAlive(this);
                return false;
            }

            // RotateFlipテクスチャの反転
            image.RotateFlip(System.Drawing.RotateFlipType.RotateNoneFlipX);

            image.Save(sTexturePath, System.Drawing.Imaging.ImageFormat.Png);
            image.Dispose();

            GC.KeepAlive(this);
            return true;
        }
        /// <summary>
        /// Builds source/Simple/id.png, or id_Mod.png when bModify is set; for id 12 with bModify
        /// the file name is 12_Mod.png.
        /// </summary>
        String GetFromSimplePath(Int32 iTextureId, Boolean bModify)
        {
            if (bModify == true)
            {
                String createdString = Path.Combine(m_hFromTexturePath, "Simple", iTextureId.ToString() + "_Mod.png");
                GC.KeepAlive(this);
                return createdString;
            }
            else
            {
                String createdString = Path.Combine(m_hFromTexturePath, "Simple", iTextureId.ToString() + ".png");
                GC.KeepAlive(this);
                return createdString;
            }
        }

        /// <summary>
        /// Same as GetFromSimplePath with the Detail subfolder.
        /// </summary>
        String GetFromDetailPath(Int32 iTextureId, Boolean bModify)
        {
            if (bModify == true)
            {
                String createdString = Path.Combine(m_hFromTexturePath, "Detail", iTextureId.ToString() + "_Mod.png");
                GC.KeepAlive(this);
                return createdString;
            }
            else
            {
                String createdString = Path.Combine(m_hFromTexturePath, "Detail", iTextureId.ToString() + ".png");
                GC.KeepAlive(this);
                return createdString;
            }
        }

        /// <summary>
        /// The destination name never carries the _Mod suffix, so a modified source replaces the
        /// plain file: id 12 maps to destination/Simple/12.png.
        /// </summary>
        String GetToSimplePath(Int32 iTextureId)
        {
            String createdString = Path.Combine(m_hToTexturePath, "Simple", iTextureId.ToString() + ".png");
            GC.KeepAlive(this);
            return createdString;
        }
        /// <summary>
        /// Detail counterpart of GetToSimplePath.
        /// </summary>
        String GetToDetailPath(Int32 iTextureId)
        {
            String createdString = Path.Combine(m_hToTexturePath, "Detail", iTextureId.ToString() + ".png");
            GC.KeepAlive(this);
            return createdString;
        }

        /// <summary>
        /// Rotates a texture by a quarter or half turn and saves it as PNG under a new name. The
        /// angle must be within 1 of 90, 180 or -90; anything else returns false and writes
        /// nothing. Example: 89.5 is treated as 90.
        /// </summary>
        Boolean RotateTextureFile(String sFromFileName, String sToFileName, Double dRotateAng)
        {
            if (sFromFileName != null && sToFileName != null)
            {
                using System.Drawing.Image image = System.Drawing.Image.FromFile(sFromFileName);
                if (image == null)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                // RotateFlip turns clockwise, so Rotate270FlipNone gives a 90° counter-clockwise
                // turn for +90, and Rotate90FlipNone gives a 90° clockwise turn for -90.
                if (Math.Abs(dRotateAng - 90.0) < 1.0)
                {
                    image.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                }
                else if (Math.Abs(dRotateAng - 180.0) < 1.0)
                {
                    image.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
                }
                else if (Math.Abs(dRotateAng + 90.0) < 1.0)
                {
                    image.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                }
                else
                {
                    GC.KeepAlive(this);
                    return false;
                }

                // The loaded image keeps the source file locked until it is disposed on return, so
                // sToFileName must differ from sFromFileName.
                image.Save(sToFileName, System.Drawing.Imaging.ImageFormat.Png);
                GC.KeepAlive(this);
                return true;
            }

            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Three flip states, with 0 kept for unknown.
        /// </summary>
        enum FlipPlane
        {
            TYPE_PLANE_UNKNOWN = 0,
            TYPE_PLANE_NOT_FLIP = 1,
            TYPE_PLANE_DO_FLIP = 2,
        };
        /// <summary>
        /// Builds the next FREE_FORM_PLANE family path in m_hCreateFamilyPath: the name, the unit
        /// suffix from GetUnitStr, an underscore, then the count of matching files plus one, with
        /// .rfa. Example: two matching files give the number 3. A null document gives an empty
        /// string.
        /// </summary>
        private String FreePlanesFamilyFilePath(Autodesk.Revit.DB.Document CachedDoc)
        {
            if (CachedDoc == null) { return ""; }
            int displayUnitSystem = GetDisplayUnitSystem(CachedDoc);

            //単位系の決定
            string postFix = GetUnitStr(displayUnitSystem);

            string folderPath = m_hCreateFamilyPath;
            string filename = "FREE_FORM_PLANE" + postFix + "_";
            //直接rvtファイルをいじることがあるので、番号を決定できるようにしよう

            int count = Module1.CountFiles(folderPath, filename) + 1;

            string fileNameWithoutExtension = filename + count.ToString();
            string fileName = fileNameWithoutExtension + ".rfa";

            string fullFilPath = Path.Combine(folderPath, fileName);

            GC.KeepAlive(this);

            return fullFilPath;
        }

        /// <summary>
        /// Copies a plane family into the Family folder under the destination texture root with the
        /// next GENERAL_PLANE number, and returns the new path. It returns an empty string for a
        /// null document or when both texture-loading flags are off. File.Copy is called without
        /// overwrite, so it throws if the numbered target already exists, and the Family folder
        /// must exist.
        /// </summary>
        string CopyPlaneFamily(Autodesk.Revit.DB.Document CachedDoc, String sSrcFilePath)
        {
            if (CachedDoc == null) { return ""; }

            if (m_bLoadTexture == false && m_bLoadTextureForPlane == false)
            {
                return "";
            }

            int displayUnitSystem = GetDisplayUnitSystem(CachedDoc);

            string postFix = GetUnitStr(displayUnitSystem);

            string folderPath = Path.Combine(m_hToTexturePath, "Family");
            string filename = "GENERAL_PLANE" + postFix + "_";
            //直接rvtファイルをいじることがあるので、番号を決定できるようにしよう

            int count = Module1.CountFiles(folderPath, filename) + 1;

            string fileNameWithoutExtension = filename + count.ToString();
            string fileName = fileNameWithoutExtension + ".rfa";

            string fullFilPath = Path.Combine(folderPath, fileName);

            System.IO.File.Copy(sSrcFilePath, fullFilPath);


            GC.KeepAlive(this);
            return fullFilPath;
        }

        /// <summary>
        /// Plane categories; 0 is the unknown value.
        /// </summary>
        public enum PlaneType
        {
            TYPE_PLANE_UNKNOWN = 0,
            TYPE_PLANE_WALL = 1,
            TYPE_PLANE_FLOOR = 2,
            TYPE_PLANE_CEILING = 3,
            TYPE_PLANE_GENERAL = 4,
            TYPE_PLANE_FREE = 5,
        };

        /// <summary>
        /// Model groups; FindElements maps each to a set of Revit categories.
        /// </summary>
        public enum ModelType
        {
            TYPE_STEEL = 0,
            TYPE_PIPE = 1,
            TYPE_DUCT = 2,
            TYPE_PLANE = 3,
        };

        /// <summary>
        /// Both branches end in ReleaseResources: disposing reaches it through DestroyInstance,
        /// while the finalizer path calls it directly.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                DestroyInstance();
            }
            else
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// SuppressFinalize stops the finalizer from running afterwards, so resources are released
        /// once through this call.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
