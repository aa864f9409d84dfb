/*
 * Shows a modal WinForms import dialog built from the Revit application, document and import
 * options, and reduces its result to the contract's two outcomes.
 */
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using InfiPoints4Revit;
using InfiPoints4RevitContracts;


namespace InfiPoints4RevitForms
{
    public class ImportDialogService : IImportDialogService
    {
        public DialogActionResult ShowImport(
            Autodesk.Revit.ApplicationServices.Application app,
            Autodesk.Revit.DB.Document doc,
            InfiPoints4RevitContracts.ImportOptions opt)
        {
            // A form shown with ShowDialog is not disposed on close, so the using frees it here.
            using var dlg = new InfiPoints4RevitImport(app, doc, opt);
            // Any result other than OK, including closing the window, counts as Cancelled.
            return dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK
                ? DialogActionResult.Ok
                : DialogActionResult.Cancelled;
        }
    }
}
