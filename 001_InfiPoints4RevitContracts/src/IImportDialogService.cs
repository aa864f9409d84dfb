/*
 * Declares an import-dialog contract over the Revit application, document and import options,
 * reporting Ok or Cancelled.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace InfiPoints4RevitContracts;

public enum DialogActionResult
{
    Ok,
    Cancelled
}

public interface IImportDialogService
{
    DialogActionResult ShowImport(Application app, Document doc, ImportOptions opt);
}
