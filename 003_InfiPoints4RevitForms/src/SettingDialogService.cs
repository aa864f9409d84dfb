using System.Windows.Forms;
using InfiPoints4RevitContracts;

namespace InfiPoints4RevitForms
{
    /// <summary>
    /// Modal settings dialog.
    /// </summary>
    public class SettingDialogService : ISettingDialogService
    {
        public DialogActionResult ShowSetting(Autodesk.Revit.ApplicationServices.Application app)
        {
            using var dlg = new InfiPoints4RevitSetting();
            // Any result other than OK, including closing the window, is reported as Cancelled.
            return dlg.ShowDialog() == DialogResult.OK
                ? DialogActionResult.Ok
                : DialogActionResult.Cancelled;
        }
    }
}
