/*
 * Turns a model file of scanned primitives into Revit elements. Import first resets the per-run
 * lists and reads the ini settings, then reads the plane, steel, pipe and duct records from the
 * same file. Inside one transaction it loads the MEP template and then builds pipes, ducts, steel
 * and planes in that order; an exception from any builder rolls the whole transaction back. Each
 * builder turns a primitive into a ConnectData or PlaneData, keeps it in a member list, places an
 * element after converting millimetres to feet (dividing by 304.8), and writes the primitive's
 * name to the element's comments. Family files are loaded through LoadFamilySymbolOnce, which
 * records each path so that a file is loaded at most once per import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ipbase;

namespace InfiPoints4Revit
{
    public unsafe partial class InfiPoints4RevitWrap
    {
        /// <summary>
        /// Imports the model file into the document: reads the settings, the library path and the
        /// MEP template, loads each model kind and builds its elements inside one transaction.
        /// Returns false, with nothing built, when the file can't be read or the build fails.
        /// </summary>
        public Boolean Import(Autodesk.Revit.DB.Document CachedDoc, String sFilePath)
        {
            // A null document, an empty path or a missing file returns false before any member
            // state is replaced, so the previous import's lists are left as they were.
            if (CachedDoc == null || String.IsNullOrEmpty(sFilePath) || File.Exists(sFilePath) == false)
            {
                // Keeps this instance reachable until the return, so the garbage collector cannot
                // finalize it while the method is still using its state.
                GC.KeepAlive(this);
                return false;
            }

            // This runs before the settings and collections below are rebuilt, so whatever it
            // releases belongs to the previous import.
            ReleaseResources();
            // The builders read fields set here, such as m_hTemplatePath, m_dDefWallWidth and
            // m_bLoadCableTrayFamily, so the settings must be read before anything is built.
            LoadSettings(sFilePath);
            GetLibraryPath(CachedDoc);

            // Every per-import collection is replaced. Because the loaded-family set is also new,
            // each family file is looked up and loaded again in this import.
            m_hLoadedFamilyFilePath = new SortedSet<String>();
            m_hHashDrainageGroupIds = new HashSet<Int32>();
            m_hPlaneElements = new List<PlaneData>();
            m_hSteelElements = new List<ConnectData>();
            m_hColumnElements = new List<ConnectData>();
            m_hPipeConnectList = new List<ConnectData>();
            m_hDuctConnectList = new List<ConnectData>();
            m_hNotCreatedPlaneNames = new List<string>();
            m_hNotCreatedCableTrayNames = new List<string>();
            m_iAddTextureNum = 0;

            try
            {
                // All four reads use the same file, one per model kind. A FormatException from any
                // of them returns false before a transaction is opened, so the document is not
                // changed.
                m_pPlaneFiles = IpmModelReader.Load(sFilePath, IpmModelKind.Plane);
                m_pSteelFiles = IpmModelReader.Load(sFilePath, IpmModelKind.Steel);
                m_pPipeFiles = IpmModelReader.Load(sFilePath, IpmModelKind.Pipe);
                m_pDuctFiles = IpmModelReader.Load(sFilePath, IpmModelKind.Duct);
            }
            catch (FormatException)
            {
                GC.KeepAlive(this);
                return false;
            }

            // A single transaction wraps every builder. Elements created before a failure are
            // therefore undone together with the rest.
            Autodesk.Revit.DB.Transaction trans = new Autodesk.Revit.DB.Transaction(CachedDoc, "InfiPoints Import");
            trans.Start();

            // Two equal fittings at one point are expected in scanned data; that warning is
            // dropped at commit, the others stay for the user.
            FailureHandler failureHandler = new FailureHandler();
            failureHandler.AddSuppressId(Autodesk.Revit.DB.BuiltInFailures.OverlapFailures.DuplicateInstances);
            // The preprocessor is attached through the transaction's own failure options, so it
            // sees the failures that Commit processes.
            Autodesk.Revit.DB.FailureHandlingOptions failureOptions = trans.GetFailureHandlingOptions();
            failureOptions.SetFailuresPreprocessor(failureHandler);
            trans.SetFailureHandlingOptions(failureOptions);

            try
            {
                // ImportPipes creates pipes from m_pPipeSegmentDefaultType and
                // m_pPipingSystemTypeDefault, which this call sets, so the template must be loaded
                // before any pipe is built.
                LoadMepTemplate(CachedDoc);
                ImportPipes(CachedDoc);
                ImportDucts(CachedDoc);
                ImportSteel(CachedDoc);
                ImportPlanes(CachedDoc);
            }
            catch (Exception)
            {
                // Rollback removes everything made in the document, including copied pipe types
                // and loaded families. Files already written to disk, such as copied textures or
                // saved family files, are outside the transaction and remain.
                trans.RollBack();
                GC.KeepAlive(this);
                return false;
            }

            // The result is true only when the commit ends as Committed. A commit that failure
            // processing turns into a rollback gives false.
            Boolean bRes = trans.Commit() == Autodesk.Revit.DB.TransactionStatus.Committed;
            GC.KeepAlive(this);
            return bRes;
        }

        /// <summary>
        /// Pins both strings so their characters can be passed as char pointers to the native
        /// LoadRvtStringFile. The pointers are valid only inside the fixed block, which is why the
        /// result is returned from within it.
        /// </summary>
        String LoadSetting(String sSection, String sKey)
        {
            fixed (char* szSection = sSection, szKey = sKey)
            {
                return LoadRvtStringFile(szSection, szKey);
            }
        }

        Double LoadSettingNumber(String sSection, String sKey, Double dDefault)
        {
            String sValue = LoadSetting(sSection, sKey);
            // A missing or empty value returns dDefault unchanged. For example, an empty
            // Plane/DefWallWidth gives 200.0.
            return String.IsNullOrEmpty(sValue) ? dDefault : Module1.ParseInvariantDouble(sValue);
        }

        /// <summary>
        /// Reads InfiPoints4Revit.ini. Empty folders default to: the product's families beside this
        /// assembly, and "RevitTextures" and "RevitFamilies" beside the model file.
        /// </summary>
        void LoadSettings(String sFilePath)
        {
            m_hFamilyPath = LoadSetting("Path", "FamilyPath");
            if (String.IsNullOrEmpty(m_hFamilyPath))
            {
                // Used when no FamilyPath is configured: a Families folder in the directory of
                // this assembly's file.
                m_hFamilyPath = Path.Combine(Path.GetDirectoryName(typeof(InfiPoints4RevitWrap).Assembly.Location), "Families");
            }
            m_hTemplatePath = LoadSetting("Path", "TemplatePath");
            String sCreateFamilyPath = LoadSetting("Path", "CreateFamilyPath");
            if (String.IsNullOrEmpty(sCreateFamilyPath))
            {
                // The path goes through GetFullPath first, so a bare relative name like "a.ipm"
                // still yields a directory, the current one, instead of an empty string.
                sCreateFamilyPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(sFilePath)), "RevitFamilies");
            }
            SetCreateFamilyBasePath(sCreateFamilyPath);
            String sToTexturePath = LoadSetting("Path", "TextureDestPath");
            if (String.IsNullOrEmpty(sToTexturePath))
            {
                sToTexturePath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(sFilePath)), "RevitTextures");
            }
            // The source texture path is not read from the settings here; m_hFromTexturePath is
            // passed with whatever value the member already holds.
            SetTexturePath(m_hFromTexturePath, sToTexturePath);

            // Flags are stored as numbers, and any non-zero value turns a flag on. PipeSlopeExpand
            // and LoadCableTrayFamily default to off, while ConvertAsBox and LoadTextureForPlane
            // default to on.
            SetPipeSlopeMax(LoadSettingNumber("Pipe", "PipeSlopeMax", 0.0));
            SetPipeSlopeExpand(LoadSettingNumber("Pipe", "PipeSlopeExpand", 0.0) != 0.0);
            m_bLoadCableTrayFamily = LoadSettingNumber("Duct", "LoadCableTrayFamily", 0.0) != 0.0;
            // The default is the current threshold, so an empty key leaves the angle as it already
            // was.
            SetStructuralFrameThresholdAngle(LoadSettingNumber("Steel", "StructuralFrameThresholdAngle", GetStructuralFrameThresholdAngle()));
            // The width is in millimetres. GetWallType and the plane thickness divide it by 304.8
            // to get feet.
            m_dDefWallWidth = LoadSettingNumber("Plane", "DefWallWidth", 200.0);
            SetConvertAsBoxForPlane(LoadSettingNumber("Plane", "ConvertAsBox", 1.0) != 0.0);
            SetLoadTextureForPlane(LoadSettingNumber("Plane", "LoadTextureForPlane", 1.0) != 0.0);
        }

        /// <summary>
        /// Keeps the project's default pipe type, segment and piping system type, then copies the
        /// supply and drainage pipe types of the MEP template, when the settings name one.
        /// </summary>
        void LoadMepTemplate(Autodesk.Revit.DB.Document CachedDoc)
        {
            // Each default is the first element of its class that the collector returns.
            // ImportPipes falls back to these defaults when no template type applies.
            m_pPipeSegmentDefaultType = new Autodesk.Revit.DB.FilteredElementCollector(CachedDoc)
                .OfClass(typeof(Autodesk.Revit.DB.Plumbing.PipeType)).FirstElement() as Autodesk.Revit.DB.ElementType;
            m_pPipeSegmentDefault = new Autodesk.Revit.DB.FilteredElementCollector(CachedDoc)
                .OfClass(typeof(Autodesk.Revit.DB.Plumbing.PipeSegment)).FirstElement() as Autodesk.Revit.DB.Plumbing.PipeSegment;
            m_pPipingSystemTypeDefault = new Autodesk.Revit.DB.FilteredElementCollector(CachedDoc)
                .OfClass(typeof(Autodesk.Revit.DB.Plumbing.PipingSystemType)).FirstElement() as Autodesk.Revit.DB.Plumbing.PipingSystemType;
            // Cleared on every import, so types copied by an earlier import are not reused when
            // this import has no template.
            m_hPipeTypeSupply = null;
            m_hPipeTypeDrainage = null;

            // Without a template file only the defaults are set, and both template pipe types stay
            // null.
            if (String.IsNullOrEmpty(m_hTemplatePath) || File.Exists(m_hTemplatePath) == false)
            {
                return;
            }

            // The template is opened as a separate document and closed without saving at the end
            // of this method.
            Autodesk.Revit.DB.Document templateDoc = CachedDoc.Application.OpenDocumentFile(m_hTemplatePath);
            List<Autodesk.Revit.DB.ElementId> typeIds = new List<Autodesk.Revit.DB.ElementId>();
            // The supply name is searched first and then the drainage name. A name with no
            // matching pipe type is skipped.
            foreach (String sTypeName in new[] { LoadSetting("Pipe", "SupplyPipeType"), LoadSetting("Pipe", "DrainagePipeType") })
            {
                Autodesk.Revit.DB.Element pipeType = new Autodesk.Revit.DB.FilteredElementCollector(templateDoc)
                    .OfClass(typeof(Autodesk.Revit.DB.Plumbing.PipeType)).FirstOrDefault(e => e.Name == sTypeName);
                if (pipeType != null)
                {
                    typeIds.Add(pipeType.Id);
                }
            }

            // The types are copied only when both names are found; if either is missing, neither
            // is copied. The code reads copiedIds[0] as supply and copiedIds[1] as drainage, the
            // same order in which the names were searched.
            if (typeIds.Count == 2)
            {
                Autodesk.Revit.DB.CopyPasteOptions copyOptions = new Autodesk.Revit.DB.CopyPasteOptions();
                copyOptions.SetDuplicateTypeNamesHandler(new HideAndAcceptDuplicateTypeNamesHandler());
                List<Autodesk.Revit.DB.ElementId> copiedIds = Autodesk.Revit.DB.ElementTransformUtils.CopyElements(
                    templateDoc, typeIds, CachedDoc, Autodesk.Revit.DB.Transform.Identity, copyOptions).ToList();
                m_hPipeTypeSupply = CachedDoc.GetElement(copiedIds[0]) as Autodesk.Revit.DB.Plumbing.PipeType;
                m_hPipeTypeDrainage = CachedDoc.GetElement(copiedIds[1]) as Autodesk.Revit.DB.Plumbing.PipeType;
            }
            templateDoc.Close(false);
        }

        /// <summary>
        /// One ConnectData from one primitive of the model file; its vectors are allocated here
        /// and owned by the ConnectData.
        /// </summary>
        ConnectData NewConnectData(IpmPrimitive primitive)
        {
            ConnectData data = new ConnectData();
            data.ElementType = primitive.Type;
            // Integer fields default to 0 for the ids and -1 for the connections, and the radii
            // default to -1. A missing radius therefore fails the Radius1 > 0 test in ImportDucts.
            data.GroupID = primitive.Integer("Group", 0);
            data.GrpName = primitive.Text("GroupName");
            data.ElementID = primitive.Integer("Id", 0);
            data.Name = primitive.Text("Name") ?? "";
            data.Length = (float)primitive.Number("Length");
            data.Move = (float)primitive.Number("Move");
            data.Radius1 = (float)primitive.Number("Radius1", -1);
            data.Radius2 = (float)primitive.Number("Radius2", -1);
            data.Radius3 = (float)primitive.Number("Radius3", -1);
            data.MajorRadius = (float)primitive.Number("MajorRadius");
            data.Connection1 = primitive.Integer("Connection1", -1);
            data.Connection2 = primitive.Integer("Connection2", -1);
            data.Connection3 = primitive.Integer("Connection3", -1);
            data.LenU = primitive.Number("LenU");
            data.LenV = primitive.Number("LenV");

            // RefPoint and MajorCenter are written through pointers the ConnectData already holds;
            // when the key is absent, the pointed-to value is left unchanged. The remaining
            // vectors are allocated below and are null when absent.
            IpbVector3? refPoint = primitive.Vector("RefPoint");
            if (refPoint.HasValue)
            {
                *data.RefPoint = new IpbCoord3 { X = refPoint.Value.X, Y = refPoint.Value.Y, Z = refPoint.Value.Z };
            }
            IpbVector3? majorCenter = primitive.Vector("MajorCenter");
            if (majorCenter.HasValue)
            {
                *data.MajorCenter = new IpbCoord3 { X = majorCenter.Value.X, Y = majorCenter.Value.Y, Z = majorCenter.Value.Z };
            }
            // The builders pick the alignment by testing these pointers for null. For example, a
            // duct fitting with both Axis2 and Axis3 goes to AlignDuctConnection.
            data.DirU = NewVector3(primitive, "DirU");
            data.DirV = NewVector3(primitive, "DirV");
            data.Axis1 = NewVector3(primitive, "Axis1");
            data.Axis2 = NewVector3(primitive, "Axis2");
            data.Axis3 = NewVector3(primitive, "Axis3");
            data.Deviation = NewVector3(primitive, "Deviation");
            data.Width1 = NewVector3(primitive, "Width1");
            data.Height1 = NewVector3(primitive, "Height1");
            data.Width2 = NewVector3(primitive, "Width2");
            data.Height2 = NewVector3(primitive, "Height2");
            return data;
        }

        /// <summary>
        /// Returns null when the primitive lacks the key. Otherwise it copies the value into a
        /// block allocated by Module1.@new, which becomes the ConnectData's pointer.
        /// </summary>
        static IpbVector3* NewVector3(IpmPrimitive primitive, String sKey)
        {
            IpbVector3? value = primitive.Vector(sKey);
            if (value.HasValue == false)
            {
                return null;
            }
            IpbVector3* p = (IpbVector3*)Module1.@new(24ul);
            *p = value.Value;
            return p;
        }

        /// <summary>
        /// The element's name on its comments, without its number when IsRemoveElmNo().
        /// </summary>
        void SetElementComments(ConnectData data)
        {
            SetElementComments(data.RevitElement, data.Name);
        }

        void SetElementComments(Autodesk.Revit.DB.Element element, String sName)
        {
            element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).Set(IsRemoveElmNo() ? Module1.TrimAfterColon(sName) : sName);
        }

        /// <summary>
        /// The first type of a family file, loaded once per file with a FamilyOption; null when the
        /// file is missing.
        /// </summary>
        Autodesk.Revit.DB.FamilySymbol LoadFamilySymbolOnce(Autodesk.Revit.DB.Document CachedDoc, String sFilePath)
        {
            // A null path, such as the one GetPipeFittingFamilyPath returns for an unmapped kind,
            // ends here with null, and the caller then skips the primitive.
            if (String.IsNullOrEmpty(sFilePath) || File.Exists(sFilePath) == false)
            {
                return null;
            }
            String sFamilyName = Path.GetFileNameWithoutExtension(sFilePath);
            // Loads are keyed by the exact path string, so one file reached through two different
            // spellings would be loaded twice. The family and type the load returns are not used;
            // the family is found by name below.
            if (m_hLoadedFamilyFilePath.Contains(sFilePath) == false)
            {
                Autodesk.Revit.DB.Family loaded = null;
                Autodesk.Revit.DB.FamilySymbol unused = null;
                LoadFamilyOrFamilySymbol(CachedDoc, sFilePath, null, ref loaded, ref unused);
                m_hLoadedFamilyFilePath.Add(sFilePath);
            }
            // The family is matched by the file name without its extension. A family of that name
            // already in the project is taken even when the load did not add it.
            Autodesk.Revit.DB.Family family = new Autodesk.Revit.DB.FilteredElementCollector(CachedDoc)
                .OfClass(typeof(Autodesk.Revit.DB.Family)).FirstOrDefault(e => e.Name == sFamilyName) as Autodesk.Revit.DB.Family;
            if (family == null)
            {
                return null;
            }
            // The first type id of the family is the one placed.
            Autodesk.Revit.DB.FamilySymbol symbol = family.GetFamilySymbolIds()
                .Select(id => CachedDoc.GetElement(id) as Autodesk.Revit.DB.FamilySymbol).First();
            // An inactive type has to be activated before NewFamilyInstance can place it.
            if (symbol.IsActive == false)
            {
                symbol.Activate();
            }
            return symbol;
        }

        /// <summary>
        /// An instance of the family file placed at the primitive's RefPoint; null when the family
        /// can't be had.
        /// </summary>
        Autodesk.Revit.DB.FamilyInstance PlaceFamilyInstance(Autodesk.Revit.DB.Document CachedDoc, String sFilePath, ConnectData data,
            Autodesk.Revit.DB.Structure.StructuralType eStructuralType)
        {
            // Millimetres become feet. For example, an X of 3048 mm becomes 10 ft.
            Autodesk.Revit.DB.XYZ RefPoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
            return PlaceFamilyInstance(CachedDoc, sFilePath, RefPoint, eStructuralType);
        }

        Autodesk.Revit.DB.FamilyInstance PlaceFamilyInstance(Autodesk.Revit.DB.Document CachedDoc, String sFilePath, Autodesk.Revit.DB.XYZ location,
            Autodesk.Revit.DB.Structure.StructuralType eStructuralType)
        {
            Autodesk.Revit.DB.FamilySymbol symbol = LoadFamilySymbolOnce(CachedDoc, sFilePath);
            if (symbol == null)
            {
                return null;
            }
            // The instance is placed at a point only, with no host or level. The Align methods
            // then turn it onto the primitive's axes.
            return CachedDoc.Create.NewFamilyInstance(location, symbol, eStructuralType);
        }

        /// <summary>
        /// The library's family file of a pipe fitting, or null for a kind that has none.
        /// </summary>
        String GetPipeFittingFamilyPath(IpmPrimitiveElement.ElementType eType)
        {
            String sName;
            switch (eType)
            {
                case IpmPrimitiveElement.ElementType.ElPipeElbow: sName = "Elbow"; break;
                case IpmPrimitiveElement.ElementType.ElPipeUbend: sName = "UBend"; break;
                case IpmPrimitiveElement.ElementType.ElPipeTee: sName = "Tee"; break;
                case IpmPrimitiveElement.ElementType.ElPipeFlange: sName = "Flange"; break;
                case IpmPrimitiveElement.ElementType.ElPipeReducer: sName = "Reducer"; break;
                case IpmPrimitiveElement.ElementType.ElPipeCap: sName = "Cap"; break;
                case IpmPrimitiveElement.ElementType.ElPipeSleeve: sName = "Sleeve"; break;
                case IpmPrimitiveElement.ElementType.ElPipeValve: sName = "Valve"; break;
                case IpmPrimitiveElement.ElementType.ElPipeBox: sName = "Box"; break;
                default: return null;
            }
            // With no library path, every fitting gets null and is skipped. For example, ElPipeTee
            // maps to the library's Pipe\Tee.rfa.
            return m_hLibraryPath == null ? null : Path.Combine(m_hLibraryPath, "Pipe", sName + ".rfa");
        }

        /// <summary>
        /// The library's family file of a duct or cable-tray fitting, or null for a kind that has none.
        /// </summary>
        String GetDuctFittingFamilyPath(IpmPrimitiveElement.ElementType eType)
        {
            // Duct kinds use the Duct folder, and the two cable-tray kinds switch to CableTray.
            // For example, CABLE_TRAY_SCURVE_MODEL maps to CableTray\TrayScurve.rfa.
            String sFolder = "Duct";
            String sName;
            switch (eType)
            {
                case IpmPrimitiveElement.ElementType.ElDuctElbow: sName = "DuctElbow"; break;
                case IpmPrimitiveElement.ElementType.ElDuctTee: sName = "DuctTee"; break;
                case IpmPrimitiveElement.ElementType.ElDuctReducer: sName = "DuctReducer"; break;
                case IpmPrimitiveElement.ElementType.ElDuctHopper: sName = "DuctHopper"; break;
                case IpmPrimitiveElement.ElementType.ElDuctCap: sName = "DuctCap"; break;
                case IpmPrimitiveElement.ElementType.ElDuctScurve: sName = "DuctScurve"; break;
                case IpmPrimitiveElement.ElementType.ElDuctConnection: sName = "DuctConnection"; break;
                case IpmPrimitiveElement.ElementType.CABLE_TRAY_ELBOW_MODEL: sFolder = "CableTray"; sName = "TrayElbow"; break;
                case IpmPrimitiveElement.ElementType.CABLE_TRAY_SCURVE_MODEL: sFolder = "CableTray"; sName = "TrayScurve"; break;
                default: return null;
            }
            return m_hLibraryPath == null ? null : Path.Combine(m_hLibraryPath, sFolder, sName + ".rfa");
        }

        /// <summary>
        /// Straight ducts, duct fittings and cable-tray fittings. A duct fitting is turned by the
        /// frame its primitive carries; a cable-tray fitting that can't be made is listed by name.
        /// </summary>
        void ImportDucts(Autodesk.Revit.DB.Document CachedDoc)
        {
            // The first mechanical system type in the project is used for every straight duct.
            Autodesk.Revit.DB.Mechanical.MechanicalSystemType systemType = new Autodesk.Revit.DB.FilteredElementCollector(CachedDoc)
                .OfClass(typeof(Autodesk.Revit.DB.Mechanical.MechanicalSystemType)).FirstElement() as Autodesk.Revit.DB.Mechanical.MechanicalSystemType;

            foreach (IpmPrimitive primitive in IpmModelReader.GetPrimitives(m_pDuctFiles))
            {
                ConnectData data = NewConnectData(primitive);
                // Every primitive is kept in the list, including those that end up with no
                // element.
                m_hDuctConnectList.Add(data);

                if (data.IsTypeDuctStraight())
                {
                    Autodesk.Revit.DB.XYZ spoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
                    Autodesk.Revit.DB.XYZ epoint = GetEndPoint(spoint, data.Axis1, data.Length);
                    // A duct is round only when it has no Width1 vector and a positive radius.
                    // Because Radius1 defaults to -1, a primitive with neither is built as
                    // rectangular.
                    Boolean bRound = data.Width1 == null && data.Radius1 > 0;
                    Autodesk.Revit.DB.ConnectorProfileType eShape = bRound ? Autodesk.Revit.DB.ConnectorProfileType.Round : Autodesk.Revit.DB.ConnectorProfileType.Rectangular;
                    Autodesk.Revit.DB.Element ductType = new Autodesk.Revit.DB.FilteredElementCollector(CachedDoc)
                        .OfClass(typeof(Autodesk.Revit.DB.Mechanical.DuctType)).First(e => ((Autodesk.Revit.DB.Mechanical.DuctType)e).Shape == eShape);

                    Autodesk.Revit.DB.Mechanical.Duct duct = Autodesk.Revit.DB.Mechanical.Duct.Create(CachedDoc, systemType.Id, ductType.Id,
                        Autodesk.Revit.DB.ElementId.InvalidElementId, spoint, epoint);
                    if (bRound)
                    {
                        // Radius is in mm, so a 150 mm radius gives a 300 mm diameter, about 0.984
                        // ft.
                        duct.Diameter = data.Radius1 * 2 / 304.8;
                    }
                    else
                    {
                        // Width and height are the lengths of the Width1 and Height1 vectors. For
                        // example, (0, 400, 0) gives 400 mm, about 1.312 ft.
                        duct.Width = new Autodesk.Revit.DB.XYZ(data.Width1->X, data.Width1->Y, data.Width1->Z).GetLength() / 304.8;
                        duct.Height = new Autodesk.Revit.DB.XYZ(data.Height1->X, data.Height1->Y, data.Height1->Z).GetLength() / 304.8;
                    }
                    data.RevitElement = duct;
                    SetElementComments(data);
                    continue;
                }

                Boolean bCableTray = IsCableTrayTargetType(data);
                Autodesk.Revit.DB.FamilyInstance instance = null;
                // Cable-tray fittings are placed only when the LoadCableTrayFamily setting is on;
                // otherwise they go straight to the list of names not created.
                if (bCableTray == false || m_bLoadCableTrayFamily)
                {
                    instance = PlaceFamilyInstance(CachedDoc, GetDuctFittingFamilyPath(data.ElementType), data,
                        Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                }
                // A missing family file also gives null here. Ordinary duct fittings are then
                // dropped without a record, while cable-tray fittings are listed by name.
                if (instance == null)
                {
                    if (bCableTray)
                    {
                        m_hNotCreatedCableTrayNames.Add(data.Name);
                    }
                    continue;
                }
                data.RevitElement = instance;
                SetElementComments(data);

                // The order of these tests decides the alignment. A primitive with both Axis2 and
                // Axis3 is caught by the connection branch before the single-axis tests, so the
                // elbow branch only sees primitives with Axis2 alone.
                if (bCableTray)
                {
                    AlignCableTrayElbow(CachedDoc, data);
                }
                else if (data.ElementType == IpmPrimitiveElement.ElementType.ElDuctScurve)
                {
                    AlignDuctScurve(CachedDoc, data);
                }
                else if (data.ElementType == IpmPrimitiveElement.ElementType.ElDuctConnection || (data.Axis2 != null && data.Axis3 != null))
                {
                    AlignDuctConnection(CachedDoc, data);
                }
                else if (data.Axis2 != null)
                {
                    AlignPipeElbow(CachedDoc, data);
                }
                else if (data.Axis3 != null)
                {
                    AlignPipeTee(CachedDoc, data);
                }
                else if (data.Width1 != null && data.Height1 != null)
                {
                    AlignDuctScurve(CachedDoc, data);
                }
                else
                {
                    AlignPipeFlange(CachedDoc, data);
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Steel members: within the threshold angle of vertical a structural column, otherwise
        /// structural framing, each from RefPoint along DirU for its length, its section turned
        /// about the member axis to follow DirV.
        /// </summary>
        void ImportSteel(Autodesk.Revit.DB.Document CachedDoc)
        {
            // The first level in the project hosts every steel member.
            Autodesk.Revit.DB.Level level = new Autodesk.Revit.DB.FilteredElementCollector(CachedDoc)
                .OfClass(typeof(Autodesk.Revit.DB.Level)).FirstElement() as Autodesk.Revit.DB.Level;

            foreach (IpmPrimitive primitive in IpmModelReader.GetPrimitives(m_pSteelFiles))
            {
                ConnectData data = NewConnectData(primitive);
                Autodesk.Revit.DB.XYZ spoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
                Autodesk.Revit.DB.XYZ epoint = GetEndPoint(spoint, data.DirU, data.Length);
                Autodesk.Revit.DB.XYZ dir = (epoint - spoint).Normalize();

                // The smaller of the angles to +Z and to -Z is used, so a member pointing down
                // counts the same as one pointing up. With a threshold of, say, 5, a member 3
                // degrees off vertical becomes a column and one 87 degrees off becomes framing.
                double dFromVertical = Module1.RadiansToDegrees(Math.Min(dir.AngleTo(Autodesk.Revit.DB.XYZ.BasisZ), dir.AngleTo(Autodesk.Revit.DB.XYZ.BasisZ.Negate())));
                Boolean bColumn = dFromVertical <= GetStructuralFrameThresholdAngle();
                (bColumn ? m_hColumnElements : m_hSteelElements).Add(data);

                // The section name is the element type's name without "ElSteel". For example, a
                // type named ElSteelX gives Structural\X.rfa, and a type named just ElSteel gives
                // Custom.rfa.
                String sSection = data.ElementType.ToString().Replace("ElSteel", "");
                Autodesk.Revit.DB.FamilySymbol symbol = m_hLibraryPath == null ? null
                    : LoadFamilySymbolOnce(CachedDoc, Path.Combine(m_hLibraryPath, "Structural", (sSection == "" ? "Custom" : sSection) + ".rfa"));
                if (symbol == null)
                {
                    continue;
                }

                // The member is placed along the bound line from spoint to epoint on the level, as
                // a column or as a beam according to the angle test.
                Autodesk.Revit.DB.FamilyInstance instance = CachedDoc.Create.NewFamilyInstance(Autodesk.Revit.DB.Line.CreateBound(spoint, epoint), symbol, level,
                    bColumn ? Autodesk.Revit.DB.Structure.StructuralType.Column : Autodesk.Revit.DB.Structure.StructuralType.Beam);
                data.RevitElement = instance;
                SetElementComments(data);

                if (data.DirV != null)
                {
                    Autodesk.Revit.DB.XYZ up = new Autodesk.Revit.DB.XYZ(data.DirV->X, data.DirV->Y, data.DirV->Z);
                    // Removes DirV's component along the member axis so that up is perpendicular
                    // to it. For example, dir (1,0,0) with DirV (0.2,0,1) gives up (0,0,1). The
                    // instance is then turned about spoint from its current BasisZ toward up.
                    up = (up - dir * up.DotProduct(dir)).Normalize();
                    RotateElement(CachedDoc, instance.Id, spoint, instance.GetTransform().BasisZ, up);
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The far end of a straight member: from spoint (feet) along the axis for the length (mm).
        /// </summary>
        static Autodesk.Revit.DB.XYZ GetEndPoint(Autodesk.Revit.DB.XYZ spoint, IpbVector3* pAxis, float fLength)
        {
            // The axis is normalized, so only its direction counts. For example, a length of 3048
            // mm along (0,0,5) moves spoint by (0,0,10) ft.
            return spoint + new Autodesk.Revit.DB.XYZ(pAxis->X, pAxis->Y, pAxis->Z).Normalize() * (fLength / 304.8);
        }

        static Autodesk.Revit.DB.XYZ ToFeet(IpbVector3? mm)
        {
            // Returns null for an absent vector, so callers can chain it with ?. and ??.
            return mm.HasValue ? new Autodesk.Revit.DB.XYZ(mm.Value.X / 304.8, mm.Value.Y / 304.8, mm.Value.Z / 304.8) : null;
        }

        PlaneData NewPlaneData(IpmPrimitive primitive)
        {
            PlaneData plane = new PlaneData();
            PlaneType eType;
            // A missing or unrecognized text gives TYPE_PLANE_UNKNOWN. ImportPlanes then handles
            // it like a general plane, because it is neither a wall nor free-form.
            plane.PlnType = Enum.TryParse(primitive.Text("PlaneType"), out eType) ? eType : PlaneType.TYPE_PLANE_UNKNOWN;
            // Scaling to feet does not change the direction. The normal is then normalized, or
            // stays null when the primitive has none.
            plane.WallNrm = ToFeet(primitive.Vector("Normal"))?.Normalize();
            plane.BaseCrvPos1 = ToFeet(primitive.Vector("BasePos1"));
            plane.BaseCrvPos2 = ToFeet(primitive.Vector("BasePos2"));
            plane.LenU = primitive.Number("LenU");
            plane.LenV = primitive.Number("LenV");
            plane.OffsetU = primitive.Number("OffsetU");
            plane.OffsetV = primitive.Number("OffsetV");
            plane.Angle = primitive.Number("Angle");
            plane.SlopeAngle = primitive.Number("SlopeAngle");
            plane.BoxPlaneNo = primitive.Integer("BoxPlaneNo", -1);
            return plane;
        }

        /// <summary>
        /// A wall type m_dDefWallWidth (mm) wide: the project's, or a copy of its first one.
        /// </summary>
        Autodesk.Revit.DB.WallType GetWallType(Autodesk.Revit.DB.Document CachedDoc)
        {
            List<Autodesk.Revit.DB.WallType> wallTypes = new Autodesk.Revit.DB.FilteredElementCollector(CachedDoc)
                .OfClass(typeof(Autodesk.Revit.DB.WallType)).Cast<Autodesk.Revit.DB.WallType>().ToList();
            // The width comparison is in feet, with Module1.AreDoublesEqual as the test; the
            // default 200 mm is about 0.656 ft. After the first duplicate is made, later walls
            // find it here, so an import makes at most one copy for a given width.
            Autodesk.Revit.DB.WallType wallType = wallTypes.FirstOrDefault(t => Module1.AreDoublesEqual(t.Width, m_dDefWallWidth / 304.8));
            if (wallType == null)
            {
                wallType = (Autodesk.Revit.DB.WallType)wallTypes[0].Duplicate("InfiPoints Wall " + m_dDefWallWidth.ToString() + "mm");
                Autodesk.Revit.DB.CompoundStructure structure = wallType.GetCompoundStructure();
                // Layer 0 takes the whole difference. For example, a total of 0.5 ft with layer 0
                // at 0.3 ft and a target of 0.656 ft sets layer 0 to 0.456 ft, which brings the
                // total to 0.656 ft.
                structure.SetLayerWidth(0, structure.GetLayerWidth(0) + m_dDefWallWidth / 304.8 - structure.GetWidth());
                wallType.SetCompoundStructure(structure);
            }
            return wallType;
        }

        /// <summary>
        /// A family of the free-form plane's own, made from the family template and placed at
        /// the plane's origin; null when there is no template.
        /// </summary>
        Autodesk.Revit.DB.FamilyInstance CreateFreePlane(Autodesk.Revit.DB.Document CachedDoc, Autodesk.Revit.DB.XYZ origin)
        {
            // When the application reports no family template path, the template name is looked up
            // as a relative path.
            String sTemplatePath = Path.Combine(CachedDoc.Application.FamilyTemplatePath ?? "", "GenericModel.rft");
            if (File.Exists(sTemplatePath) == false)
            {
                return null;
            }
            Directory.CreateDirectory(m_hCreateFamilyPath);
            String sFamilyPath = FreePlanesFamilyFilePath(CachedDoc);
            Autodesk.Revit.DB.Document familyDoc = CachedDoc.Application.NewFamilyDocument(sTemplatePath);
            // An empty generic-model family is saved to the new file and closed.
            // PlaceFamilyInstance then loads that file through LoadFamilySymbolOnce and places it.
            Module1.SaveAndCloseFamily(familyDoc, sFamilyPath);
            return PlaceFamilyInstance(CachedDoc, sFamilyPath, origin, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
        }

        /// <summary>
        /// The plane's scanned texture on a material of its own: copied (flipped for a plane facing
        /// down), turned when the plane is turned a quarter or half turn, and sized and offset.
        /// </summary>
        void AddPlaneTexture(Autodesk.Revit.DB.Document CachedDoc, PlaneData plane, Int32 iTextureId)
        {
            // A normal with a negative Z marks a plane facing down, and its texture is copied
            // flipped.
            FlipPlane eFlip = plane.WallNrm.Z < 0 ? FlipPlane.TYPE_PLANE_DO_FLIP : FlipPlane.TYPE_PLANE_NOT_FLIP;
            CopyTextureFile(iTextureId, true, false, eFlip == FlipPlane.TYPE_PLANE_DO_FLIP);

            String sTexture = GetToSimplePath(iTextureId);
            Double dAngle = plane.Angle;
            Double dLenU = plane.LenU;
            Double dLenV = plane.LenV;
            // The rotated file is named from the texture id and the rounded angle. For example, id
            // 12 at 89.6 degrees gives 12_90.png in the Simple folder.
            String sRotated = Path.Combine(m_hToTexturePath, "Simple", iTextureId.ToString() + "_" + Math.Round(dAngle).ToString() + ".png");
            // Only when the source exists and rotation succeeds is the rotated image used, with
            // the angle then set to 0 because it is baked into the image. Otherwise the original
            // image and its angle go on to AddTexture.
            if (File.Exists(sTexture) && RotateTextureFile(sTexture, sRotated, dAngle))
            {
                sTexture = sRotated;
                // Within 1 degree of a quarter turn (for example -90.4) the image's sides swap, so
                // the U and V lengths swap too. A half turn keeps them.
                if (Math.Abs(Math.Abs(dAngle) - 90.0) < 1.0)
                {
                    dLenU = plane.LenV;
                    dLenV = plane.LenU;
                }
                dAngle = 0.0;
            }

            // The material is named after the plane's family file, so each copied plane family
            // gets a material of its own.
            Autodesk.Revit.DB.Material material = (Autodesk.Revit.DB.Material)CachedDoc.GetElement(
                Autodesk.Revit.DB.Material.Create(CachedDoc, Path.GetFileNameWithoutExtension(plane.FamilyFile)));
            // The material is assigned and recorded only when AddTexture succeeds, and only if the
            // family has a Material parameter.
            if (AddTexture(CachedDoc, material, sTexture, dLenU, dLenV, plane.OffsetU, plane.OffsetV, dAngle, false))
            {
                plane.RevitElement.LookupParameter("Material")?.Set(material.Id);
                plane.RevitMaterialId = material.Id;
                plane.TextureFile = sTexture;
            }
        }

        /// <summary>
        /// Planes: walls on their base lines; floors, ceilings and general planes as the product's
        /// plane family (a box when IsConvertAsBoxForPlane()); free-form planes as families of
        /// their own. A plane that can't be made is listed by name.
        /// </summary>
        void ImportPlanes(Autodesk.Revit.DB.Document CachedDoc)
        {
            Autodesk.Revit.DB.Level level = new Autodesk.Revit.DB.FilteredElementCollector(CachedDoc)
                .OfClass(typeof(Autodesk.Revit.DB.Level)).FirstElement() as Autodesk.Revit.DB.Level;
            // Creates the Family folder under the texture destination before any plane is
            // processed.
            Directory.CreateDirectory(Path.Combine(m_hToTexturePath, "Family"));

            foreach (IpmPrimitive primitive in IpmModelReader.GetPrimitives(m_pPlaneFiles))
            {
                PlaneData plane = NewPlaneData(primitive);
                m_hPlaneElements.Add(plane);
                String sName = primitive.Text("Name") ?? "";
                // Without a RefPoint, the first base point serves as the origin.
                Autodesk.Revit.DB.XYZ origin = ToFeet(primitive.Vector("RefPoint")) ?? plane.BaseCrvPos1;
                Int32 iTextureId = primitive.Integer("TextureId", -1);

                if (plane.PlnType == PlaneType.TYPE_PLANE_WALL)
                {
                    // Both base points are projected onto the plane through the origin with the
                    // wall normal, so the base line lies in that plane. The height is LenV
                    // converted from mm, with offset 0 and neither flip nor structural set.
                    Autodesk.Revit.DB.Plane basePlane = Autodesk.Revit.DB.Plane.CreateByNormalAndOrigin(plane.WallNrm, origin);
                    Autodesk.Revit.DB.Line baseLine = Autodesk.Revit.DB.Line.CreateBound(ProjectOnto(basePlane, plane.BaseCrvPos1), ProjectOnto(basePlane, plane.BaseCrvPos2));
                    plane.RevitElement = Autodesk.Revit.DB.Wall.Create(CachedDoc, baseLine, GetWallType(CachedDoc).Id, level.Id, plane.LenV / 304.8, 0, false, false);
                    SetElementComments(plane.RevitElement, sName);
                    continue;
                }

                Autodesk.Revit.DB.FamilyInstance instance;
                if (plane.PlnType == PlaneType.TYPE_PLANE_FREE)
                {
                    instance = CreateFreePlane(CachedDoc, origin);
                }
                else
                {
                    // The general plane family comes from the additional family path, with a name
                    // suffix chosen by the project's display unit system.
                    plane.FamilyFile = Path.Combine(getAdditionalFamilyPath() ?? "", "GENERAL_PLANE" + GetUnitStr(GetDisplayUnitSystem(CachedDoc)) + ".rfa");
                    // A texture is applied only when both texture flags are on, the primitive has
                    // a texture id, a source texture path is set and the family file exists.
                    Boolean bTexture = IsLoadTexture() && IsLoadTextureForPlane() && iTextureId >= 0 && m_hFromTexturePath != null && File.Exists(plane.FamilyFile);
                    if (bTexture)
                    {
                        // Textured planes are placed from a copy of the family. AddPlaneTexture
                        // later names the material after this copy's file name.
                        plane.FamilyFile = CopyPlaneFamily(CachedDoc, plane.FamilyFile);
                    }
                    instance = PlaceFamilyInstance(CachedDoc, plane.FamilyFile, origin, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                    if (instance != null)
                    {
                        instance.LookupParameter("Width")?.Set(plane.LenU / 304.8);
                        instance.LookupParameter("Height")?.Set(plane.LenV / 304.8);
                        // With ConvertAsBox on, the plane gets the default wall width as its
                        // thickness; otherwise its thickness is 0.
                        instance.LookupParameter("Thickness")?.Set(IsConvertAsBoxForPlane() ? m_dDefWallWidth / 304.8 : 0.0);
                    }
                    plane.RevitElement = instance;
                    if (instance != null && bTexture)
                    {
                        AddPlaneTexture(CachedDoc, plane, iTextureId);
                    }
                }

                // This covers both free-form and general planes, so a missing template or family
                // file lists the plane's name.
                if (instance == null)
                {
                    m_hNotCreatedPlaneNames.Add(sName);
                    continue;
                }
                plane.RevitElement = instance;
                plane.RevitFamily = instance.Symbol.Family;
                SetElementComments(instance, sName);
                Autodesk.Revit.DB.Transform transform = instance.GetTransform();
                // The instance is turned about the origin so that its BasisZ follows the plane's
                // normal, with its BasisX passed as a further reference.
                RotateElement(CachedDoc, instance.Id, origin, transform.BasisZ, plane.WallNrm, transform.BasisX, false);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Pipes (cylinders) and pipe fittings, each turned onto its scanned axes.
        /// </summary>
        void ImportPipes(Autodesk.Revit.DB.Document CachedDoc)
        {
            // Creates the Simple and Detail folders that the texture copies are written into.
            if (m_hToTexturePath != null)
            {
                Directory.CreateDirectory(Path.Combine(m_hToTexturePath, "Simple"));
                Directory.CreateDirectory(Path.Combine(m_hToTexturePath, "Detail"));
            }

            foreach (IpmPrimitive primitive in IpmModelReader.GetPrimitives(m_pPipeFiles))
            {
                ConnectData data = NewConnectData(primitive);
                m_hPipeConnectList.Add(data);

                // Cylinders become Pipe elements; every other kind is placed as a fitting family.
                if (data.IsTypePipeCylinder())
                {
                    Autodesk.Revit.DB.XYZ spoint = new Autodesk.Revit.DB.XYZ(data.RefPoint->X / 304.8, data.RefPoint->Y / 304.8, data.RefPoint->Z / 304.8);
                    Autodesk.Revit.DB.XYZ epoint = GetEndPoint(spoint, data.Axis1, data.Length);

                    Autodesk.Revit.DB.Plumbing.PipeType pipeType = m_pPipeSegmentDefaultType as Autodesk.Revit.DB.Plumbing.PipeType;
                    // GetPipeType receives the default type by ref and may replace it.
                    GetPipeType(data, spoint, epoint, ref pipeType);
                    // Labelling without an MEP template has no supply or drainage type to take.
                    pipeType = pipeType ?? m_pPipeSegmentDefaultType as Autodesk.Revit.DB.Plumbing.PipeType;

                    // The pipe uses the default piping system type and no level.
                    Autodesk.Revit.DB.Plumbing.Pipe pipe = Autodesk.Revit.DB.Plumbing.Pipe.Create(CachedDoc, m_pPipingSystemTypeDefault.Id, pipeType.Id,
                        Autodesk.Revit.DB.ElementId.InvalidElementId, spoint, epoint);
                    // For example, a 50 mm radius gives a 100 mm diameter, about 0.328 ft.
                    pipe.Diameter = data.Radius1 * 2 / 304.8;
                    data.RevitElement = pipe;
                    data.PipeMaterialSegment = pipe.PipeSegment;
                    SetElementComments(data);

                    Int32 iTextureId = primitive.Integer("TextureId", -1);
                    // Pipe textures are applied only when textures are enabled, the cylinder has a
                    // texture id and a source texture path is set.
                    if (IsLoadTexture() && iTextureId >= 0 && m_hFromTexturePath != null)
                    {
                        CopyTextureFile(iTextureId, true, false, false);
                        data.TextureFile = GetToSimplePath(iTextureId);
                        AddTexturePipeCylinder(CachedDoc, data);
                    }
                    continue;
                }

                // Kinds with no family path, or with a missing file, get no instance and are
                // skipped without a record.
                Autodesk.Revit.DB.FamilyInstance instance = PlaceFamilyInstance(CachedDoc, GetPipeFittingFamilyPath(data.ElementType), data,
                    Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                if (instance == null)
                {
                    continue;
                }
                data.RevitElement = instance;
                SetElementComments(data);

                // Elbows and U-bends share one alignment. Reducers, caps, flanges and sleeves all
                // fall to the flange alignment.
                switch (data.ElementType)
                {
                    case IpmPrimitiveElement.ElementType.ElPipeElbow:
                    case IpmPrimitiveElement.ElementType.ElPipeUbend:
                        AlignPipeElbow(CachedDoc, data);
                        break;
                    case IpmPrimitiveElement.ElementType.ElPipeTee:
                        AlignPipeTee(CachedDoc, data);
                        break;
                    case IpmPrimitiveElement.ElementType.ElPipeValve:
                        AlignPipeValve(CachedDoc, data);
                        break;
                    case IpmPrimitiveElement.ElementType.ElPipeBox:
                        AlignPipeBox(CachedDoc, data);
                        break;
                    default:
                        AlignPipeFlange(CachedDoc, data);
                        break;
                }
            }

            // This second pass runs only after every pipe exists, because ExpandPipeType walks the
            // whole pipe list.
            if (IsEnableMepTemplate() == false)
            {
                GC.KeepAlive(this);
                return;
            }
            // The set starts as null and is filled through ref by ExpandPipeType. It is still null
            // when PostExpandPipeType is reached if there are no cylinders.
            HashSet<Autodesk.Revit.DB.ElementId> hHashSupplyIds = null;
            foreach (ConnectData data in m_hPipeConnectList)
            {
                if (data.IsTypePipeCylinder())
                {
                    ExpandPipeType(data, ref hHashSupplyIds);
                }
            }
            PostExpandPipeType(hHashSupplyIds);
            GC.KeepAlive(this);
        }
    }
}
