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

            Assert.Equal(Result.Succeeded, Run(new ImportCommand(), fx));
            Assert.Equal(4, fx.All<Autodesk.Revit.DB.Plumbing.Pipe>().Count());
            Assert.Equal(11, fx.All<FamilyInstance>().Count());
            Assert.Single(fx.All<Wall>());
            Assert.Equal(2, fx.All<Autodesk.Revit.DB.Mechanical.Duct>().Count());
            Assert.True(File.Exists(Path.Combine(fx.Revit.Folder, "out", "Simple", "1.png")));
        }

        [Fact]
        public void ImportCommand_Cancel_BuildsNothing()
        {
            using var fx = new ImportFixture();
            using var driver = new DialogDriver().On<InfiPoints4RevitImport>(f => Click(f, "btnCancel"));
            Assert.Equal(Result.Cancelled, Run(new ImportCommand(), fx));
            Assert.Empty(fx.All<Autodesk.Revit.DB.Plumbing.Pipe>());
        }
    }
}
