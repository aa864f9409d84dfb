/*
 * Drives the import dialog through ImportDialogService.ShowImport with a scripted DialogDriver
 * that fills controls and presses buttons, then checks the ImportOptions. OK copies the typed
 * values into the options, converting the diameter to millimetres. Cancel writes nothing back. OK
 * with no model path or an unreadable diameter shows one message and leaves the form open until a
 * later Cancel closes it.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using InfiPoints4RevitContracts;
using InfiPoints4RevitForms;
using Xunit;
using static InfiPoints4Revit.Tests.DialogDriver;

namespace InfiPoints4Revit.Tests
{
    public class ImportDialogTests
    {
        [Fact]
        public void Ok_WritesWhatWasTyped_DiameterKeptInMillimetres()
        {
            using var revit = new RevitFixture(UnitSystem.Imperial);
            var opt = new ImportOptions();
            using var driver = new DialogDriver().On<InfiPoints4RevitImport>(f =>
            {
                Set(f, "txtModelFile", "/scans/model.txt");
                Set(f, "txtTextureFolder", "/scans/tex");
                Set(f, "txtPipeDiam", "0.5");
                // A comma works as the decimal separator here, so "2,5" is stored as 2.5.
                Set(f, "txtPipeSlope", "2,5");
                foreach (string chk in new[] { "chkLoadTexture", "chkCutoutTexture", "chkLabelPiping", "chkRemoveElmNo" }) Check(f, chk, true);
                Click(f, "btnOK");
            });

            Assert.Equal(DialogActionResult.Ok, new ImportDialogService().ShowImport(revit.App, revit.Doc, opt));
            Assert.Equal("/scans/model.txt", opt.ImportFilePath);
            Assert.Equal("/scans/tex", opt.TextureFolderPath);
            // In the imperial document the typed 0.5 is read as feet: 0.5 × 304.8 = 152.4 mm, the
            // unit the options keep.
            Assert.Equal(152.4, opt.PipeDiam, 6);
            Assert.Equal(2.5, opt.PipeSlope);
            Assert.True(opt.LoadTexture && opt.CutoutTexture && opt.LabelPiping && opt.RemoveElmNo);
        }

        [Fact]
        public void Cancel_LeavesTheOptionsAsTheyWere()
        {
            using var revit = new RevitFixture(UnitSystem.Metric);
            var opt = new ImportOptions { ImportFilePath = "/a.txt", PipeDiam = 50, PipeSlope = 1, LabelPiping = true };
            string shownDiam = null;
            using var driver = new DialogDriver().On<InfiPoints4RevitImport>(f =>
            {
                // The metric document shows the stored 50 mm unchanged, before any edit.
                shownDiam = Get(f, "txtPipeDiam");
                Set(f, "txtModelFile", "/b.txt");
                Set(f, "txtPipeDiam", "80");
                Check(f, "chkLabelPiping", false);
                Click(f, "btnCancel");
            });

            Assert.Equal(DialogActionResult.Cancelled, new ImportDialogService().ShowImport(revit.App, revit.Doc, opt));
            Assert.Equal("50", shownDiam);
            Assert.Equal("/a.txt", opt.ImportFilePath);
            Assert.Equal(50, opt.PipeDiam);
            Assert.True(opt.LabelPiping);
        }

        [Theory]
        [InlineData("", "10")]
        [InlineData("/a.txt", "ten")]
        public void Ok_WithoutAFileOrWithABadNumber_KeepsTheDialogOpen(string path, string diam)
        {
            using var revit = new RevitFixture();
            var opt = new ImportOptions();
            var messages = new List<string>();
            bool stillOpen = false;
            // Handlers run in order. The first fills the form and presses OK, the message handler
            // collects the validation text, and the last records whether the form is still visible
            // before pressing Cancel.
            using var driver = new DialogDriver()
                .On<InfiPoints4RevitImport>(f => { Set(f, "txtModelFile", path); Set(f, "txtPipeDiam", diam); Click(f, "btnOK"); })
                .OnMessage<InfiPoints4RevitImport>(messages)
                .On<InfiPoints4RevitImport>(f => { stillOpen = f.Visible; Click(f, "btnCancel"); });

            Assert.Equal(DialogActionResult.Cancelled, new ImportDialogService().ShowImport(revit.App, revit.Doc, opt));
            // Done shows the driver got through its whole script, so the rejected OK did not close
            // the form early.
            Assert.True(driver.Done);
            Assert.Single(messages);
            Assert.True(stillOpen);
            // Even the row that typed /a.txt leaves the path empty, since only the final Cancel
            // ended the dialog.
            Assert.Equal("", opt.ImportFilePath);
        }
    }
}
