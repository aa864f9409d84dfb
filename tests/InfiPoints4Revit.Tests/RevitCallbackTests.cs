/*
 * Checks the callbacks the import hands to Revit. They load a whole family or one named type, and
 * a failures preprocessor deletes only registered warnings. A family load option answers every
 * existing or shared family with overwrite, and a duplicate type names handler serves copies
 * between documents. Each Revit-side check runs inside a committed transaction in its own test
 * document.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Xunit;

namespace InfiPoints4Revit.Tests
{
    public class RevitCallbackTests
    {
        [Fact]
        public void LoadFamilyOrFamilySymbol_LoadsTheWholeFamilyOrOneType()
        {
            using var revit = new RevitFixture();
            string path = revit.WriteFile("Elbow.rfa", "family Elbow", "category OST_PipeFitting", "symbol A", "symbol B");
            var wrap = new InfiPoints4RevitWrap();
            Family family = null;
            FamilySymbol symbol = null;

            using (var t = new Transaction(revit.Doc))
            {
                t.Start();
                // A null type name loads the whole family with both types A and B, and symbol
                // stays null.
                wrap.LoadFamilyOrFamilySymbol(revit.Doc, path, null, ref family, ref symbol);
                t.Commit();
            }
            Assert.Null(symbol);
            Assert.Equal(new[] { "A", "B" }, family.GetFamilySymbolIds().Select(id => revit.Doc.GetElement(id).Name).OrderBy(n => n));

            using var other = new RevitFixture();
            family = null;
            using (var t = new Transaction(other.Doc))
            {
                t.Start();
                // In a second document, naming B loads only that type. The family reference stays
                // null and the loaded family holds one type.
                wrap.LoadFamilyOrFamilySymbol(other.Doc, path, "B", ref family, ref symbol);
                t.Commit();
            }
            Assert.Null(family);
            Assert.Equal("B", symbol.Name);
            Assert.Single(symbol.Family.GetFamilySymbolIds());
        }

        [Fact]
        public void FailureHandler_DeletesOnlyTheListedWarnings()
        {
            using var revit = new RevitFixture();
            var handler = new FailureHandler();
            // Only DuplicateInstances is registered, so of the two posted warnings only the
            // inaccurate-line one survives the commit.
            handler.AddSuppressId(BuiltInFailures.OverlapFailures.DuplicateInstances);
            using (var t = new Transaction(revit.Doc))
            {
                t.Start();
                t.SetFailureHandlingOptions(t.GetFailureHandlingOptions().SetFailuresPreprocessor(handler));
                revit.Doc.PostFailure(new FailureMessage(BuiltInFailures.OverlapFailures.DuplicateInstances));
                revit.Doc.PostFailure(new FailureMessage(BuiltInFailures.InaccurateFailures.InaccurateLine));
                Assert.Equal(TransactionStatus.Committed, t.Commit());
            }
            Assert.Equal(new[] { BuiltInFailures.InaccurateFailures.InaccurateLine },
                revit.Doc.GetWarnings().Select(w => w.GetFailureDefinitionId()));
        }

        [Fact]
        public void LoadAndCopyCallbacks_OverwriteAndKeepDestinationTypes()
        {
            var option = new FamilyOption();
            // Each answer is true with overwrite set, so an existing family is reloaded and its
            // parameter values replaced.
            Assert.True(option.OnFamilyFound(true, out bool overwrite));
            Assert.True(overwrite);
            Assert.True(option.OnSharedFamilyFound(null, false, out FamilySource source, out overwrite));
            // A shared family is taken from the family being loaded and is also overwritten.
            Assert.Equal(FamilySource.Family, source);
            Assert.True(overwrite);

            // The handler lets a copy go on where a type name is in both documents, keeping the
            // destination's type.
            using var revit = new RevitFixture();
            var template = revit.App.NewProjectDocument(UnitSystem.Metric);
            var options = new CopyPasteOptions();
            options.SetDuplicateTypeNamesHandler(new HideAndAcceptDuplicateTypeNamesHandler());
            ElementId sourceType = new FilteredElementCollector(template).OfClass(typeof(Autodesk.Revit.DB.Plumbing.PipeType)).FirstElementId();
            // The first pipe type of each document is used. The assertion expects the copy to
            // resolve to the destination's id, which depends on both types sharing a name.
            ElementId destinationType = new FilteredElementCollector(revit.Doc).OfClass(typeof(Autodesk.Revit.DB.Plumbing.PipeType)).FirstElementId();
            using var t = new Transaction(revit.Doc);
            t.Start();
            var copied = ElementTransformUtils.CopyElements(template, new List<ElementId> { sourceType }, revit.Doc, null, options);
            Assert.Equal(new[] { destinationType }, copied);
        }
    }
}
