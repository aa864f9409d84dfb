using Autodesk.Revit.ApplicationServices;


namespace InfiPoints4RevitContracts;

public interface ISettingDialogService
{
    /// <summary>
    /// Despite the name, this opens the settings dialog and takes only the application, no
    /// document.
    /// </summary>
    DialogActionResult ShowImport(Application app);
}
