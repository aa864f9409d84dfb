/*
 * Runs ImportCommand and SettingCommand through Execute against an ImportFixture document and
 * checks what they build or save. Each test queues handlers on a DialogDriver for the forms the
 * command opens: typed text, check boxes and a button click. The setting tests then read the
 * stored values back with LoadRvtStringFile, or run a second import to see them take effect.
 */
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using InfiPoints4RevitForms;
using Xunit;
using static InfiPoints4Revit.Tests.DialogDriver;

namespace InfiPoints4Revit.Tests
{
    public class CommandTests
    {
        /// <summary>
        /// Sets the fixture's document as the active one, so the command acts on fx.Doc; the
        /// message and element set it may fill are dropped.
        /// </summary>
        private static Result Run(IExternalCommand command, ImportFixture fx)
        {
            var uiApp = new UIApplication(fx.Revit.App) { ActiveUIDocument = new UIDocument(fx.Doc) };
            string message = "";
            return command.Execute(new ExternalCommandData(uiApp), ref message, new ElementSet());
        }

        [Fact]
        public void ImportCommand_Ok_ImportsTheSample()
        {
            using var fx = new ImportFixture();
            string sample = Path.Combine(ImportFixture.Output, "Sample");
            using var driver = new DialogDriver().On<InfiPoints4RevitImport>(f =>
            {
                Set(f, "txtModelFile", Path.Combine(sample, "model.txt"));
                Set(f, "txtTextureFolder", Path.Combine(sample, "textures"));
                Check(f, "chkLoadTexture", true);
                Click(f, "btnOK");
            });

            // The expected counts are those of the Sample model under ImportFixture.Output: 4
            // pipes, 11 family instances, one wall and 2 ducts.
            Assert.Equal(Result.Succeeded, Run(new ImportCommand(), fx));
            Assert.Equal(4, fx.All<Autodesk.Revit.DB.Plumbing.Pipe>().Count());
            Assert.Equal(11, fx.All<FamilyInstance>().Count());
            Assert.Single(fx.All<Wall>());
            Assert.Equal(2, fx.All<Autodesk.Revit.DB.Mechanical.Duct>().Count());
            // The texture file written under the Revit folder shows that the chkLoadTexture choice
            // and the texture folder reached the import.
            Assert.True(File.Exists(Path.Combine(fx.Revit.Folder, "out", "Simple", "1.png")));
        }

        [Fact]
        public void ImportCommand_Cancel_BuildsNothing()
        {
            using var fx = new ImportFixture();
            // Cancel on the import form must give Result.Cancelled and build no pipe.
            using var driver = new DialogDriver().On<InfiPoints4RevitImport>(f => Click(f, "btnCancel"));
            Assert.Equal(Result.Cancelled, Run(new ImportCommand(), fx));
            Assert.Empty(fx.All<Autodesk.Revit.DB.Plumbing.Pipe>());
        }
    }
}

namespace InfiPoints4Revit.Tests
{
    using System.Collections.Generic;
    using Autodesk.Revit.DB.Plumbing;
    using Autodesk.Revit.UI;
    using InfiPoints4RevitForms;
    using Xunit;
    using static InfiPoints4Revit.Tests.DialogDriver;

    public class SettingCommandTests
    {
        /// <summary>
        /// Axis1 rises 100 over a run of 1000, so the length is sqrt(1000² + 100²) ≈ 1005 and the
        /// slope is 10 percent (about 5.7 degrees). The test needs that slope to be below the shown
        /// maximum of 30 and above the 5.5 saved later, which is why the pipe type changes from
        /// Drainage to Supply.
        /// </summary>
        private const string SteepPipe = "ElPipeCylinder Group=1 Id=1 Name=P1 RefPoint=0,0,0 Axis1=1000,0,100 Length=1005 Radius1=20";

        private static Result Run(ImportFixture fx)
        {
            var uiApp = new UIApplication(fx.Revit.App) { ActiveUIDocument = new UIDocument(fx.Doc) };
            string message = "";
            return new SettingCommand().Execute(new ExternalCommandData(uiApp), ref message, new ElementSet());
        }

        /// <summary>
        /// The strings are pinned with fixed because LoadRvtStringFile takes char pointers; the
        /// result is whatever is stored under that section and key.
        /// </summary>
        private static unsafe string Saved(ImportFixture fx, string section, string key)
        {
            fixed (char* s = section, k = key) return fx.Wrap.LoadRvtStringFile(s, k);
        }

        [Fact]
        public void Ok_SavesWhatTheNextImportReads()
        {
            using var fx = new ImportFixture();
            fx.Wrap.SetLabelPiping(true);
            fx.Wrap.SetPipeDiam(50);
            Assert.True(fx.ImportLines(SteepPipe));
            Assert.Equal("Drainage", fx.Named<Pipe>("P1").PipeType.Name);

            string shown = null;
            using var driver = new DialogDriver().On<InfiPoints4RevitSetting>(f =>
            {
                shown = Get(f, "txtPipeSlopeMax");
                // The value is typed with a comma, and the later GetPipeSlopeMax assert expects
                // 5.5, so the comma is read as the decimal separator.
                Set(f, "txtPipeSlopeMax", "5,5");
                Check(f, "chkLoadCableTrayFamily", false);
                Click(f, "btnOK");
            });
            Assert.Equal(Result.Succeeded, Run(fx));
            Assert.Equal("30", shown);
            Assert.Equal("0", Saved(fx, "Duct", "LoadCableTrayFamily"));
            // The handler never touches the supply pipe type, yet OK stores it, so OK saves fields
            // the user left alone.
            Assert.Equal("Supply", Saved(fx, "Pipe", "SupplyPipeType"));

            // A fresh document, given the first application's library paths, receives the same
            // one-pipe model, so a different pipe type there can only come from the settings that
            // were just saved.
            using var next = new RevitFixture();
            next.App.SetLibraryPaths(fx.Revit.App.GetLibraryPaths());
            Assert.True(fx.Wrap.Import(next.Doc, next.WriteFile("model.txt", SteepPipe)));
            Assert.Equal(5.5, fx.Wrap.GetPipeSlopeMax());
            Assert.Equal("Supply", ((Pipe)new FilteredElementCollector(next.Doc).OfClass(typeof(Pipe)).FirstElement()).PipeType.Name);
        }

        [Fact]
        public void CancelOrABadNumber_SavesNothing()
        {
            using var fx = new ImportFixture();
            var messages = new List<string>();
            // The handlers run in order: the first form gets a new template path and a width that
            // is not a number and is sent with OK, the message it then shows is captured, and the
            // next form is cancelled.
            using var driver = new DialogDriver()
                .On<InfiPoints4RevitSetting>(f => { Set(f, "txtTemplatePath", "/elsewhere.rte"); Set(f, "txtDefWallWidth", "wide"); Click(f, "btnOK"); })
                .OnMessage<InfiPoints4RevitSetting>(messages)
                .On<InfiPoints4RevitSetting>(f => Click(f, "btnCancel"));
            // The command returns Cancelled even though OK was clicked first, because the rejected
            // OK left the form open until Cancel.
            Assert.Equal(Result.Cancelled, Run(fx));
            Assert.Single(messages);
            // Both the wall width and the template path keep their earlier values, so the rejected
            // OK saved none of the fields, not even the valid path.
            Assert.Equal("200", Saved(fx, "Plane", "DefWallWidth"));
            Assert.EndsWith("Plumbing.rte", Saved(fx, "Path", "TemplatePath"));
        }
    }
}
