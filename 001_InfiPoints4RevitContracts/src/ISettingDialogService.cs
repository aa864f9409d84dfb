using Autodesk.Revit.ApplicationServices;


namespace InfiPoints4RevitContracts;

public interface ISettingDialogService
{
    /// <summary>
    /// Opens the settings dialog; it takes only the application, no document.
    /// </summary>
    DialogActionResult ShowSetting(Application app);
}
