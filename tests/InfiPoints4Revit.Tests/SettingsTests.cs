/*
 * Checks settings the wrapper reads from Revit and from its INI file. These are the library path
 * keyed by the document's unit system, an additional family path from an environment variable, and
 * the language and unit system cached from the first document seen. Reading and writing INI keys
 * is covered too. The load and save methods take native char pointers, so the tests pin managed
 * strings with fixed.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Xunit;

namespace InfiPoints4Revit.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void GetLibraryPath_TakesOnlyTheUnitsLibraryOrTheGenericOne()
        {
            // A null document finds no library. A key named for the other unit system is ignored,
            // while the matching key or plain Library is found.
            Assert.False(new InfiPoints4RevitWrap().GetLibraryPath(null));
            Assert.False(LibraryFound(UnitSystem.Metric, "Imperial Library"));
            Assert.False(LibraryFound(UnitSystem.Imperial, "Metric Library"));
            Assert.True(LibraryFound(UnitSystem.Metric, "Metric Library"));
            Assert.True(LibraryFound(UnitSystem.Imperial, "Imperial Library"));
            Assert.True(LibraryFound(UnitSystem.Imperial, "Library"));
        }

        private static bool LibraryFound(UnitSystem units, string key)
        {
            using var revit = new RevitFixture(units);
            // Each case builds its own document so the unit system can differ, and the single
            // library key points at the test folder.
            revit.App.SetLibraryPaths(new Dictionary<string, string> { [key] = revit.Folder });
            return new InfiPoints4RevitWrap().GetLibraryPath(revit.Doc);
        }

        [Fact]
        public void AdditionalFamilyPath_ComesFromTheEnvironmentFirst()
        {
            var wrap = new InfiPoints4RevitWrap();
            Environment.SetEnvironmentVariable("REVIT_ADDITIONAL_FAMILY_PATH", "/families");
            try
            {
                Assert.Equal("/families", wrap.getAdditionalFamilyPath());
            }
            finally
            {
                // Clearing the variable in finally keeps it from leaking into other tests, and
                // once it is gone the path reads null.
                Environment.SetEnvironmentVariable("REVIT_ADDITIONAL_FAMILY_PATH", null);
            }
            Assert.Null(wrap.getAdditionalFamilyPath());
        }

        [Fact]
        public void LanguageAndUnits_AreCachedFromTheFirstDocument()
        {
            var wrap = new InfiPoints4RevitWrap();
            Assert.Equal(LanguageType.Unknown, wrap.GetLanguage(null));
            // With a null document and nothing cached, the results are Unknown and -1.
            Assert.Equal(-1, wrap.GetDisplayUnitSystem(null));

            using var imperial = new RevitFixture(UnitSystem.Imperial);
            Assert.Equal(1, wrap.GetDisplayUnitSystem(imperial.Doc));
            Assert.Equal(LanguageType.English_USA, wrap.GetLanguage(imperial.Doc));

            var japanese = new Application(LanguageType.Japanese).NewProjectDocument(UnitSystem.Metric);
            // The Japanese metric document still gets the cached imperial 1 and English_USA, so
            // the first document's values persist.
            Assert.Equal(1, wrap.GetDisplayUnitSystem(japanese));
            Assert.Equal(LanguageType.English_USA, wrap.GetLanguage(japanese));
        }

        [Fact]
        public unsafe void LoadRvtStringFile_ReadsTheShippedIni()
        {
            var wrap = new InfiPoints4RevitWrap();
            fixed (char* section = "steel", key = "STRUCTURALFRAMETHRESHOLDANGLE", missing = "NoSuchKey")
            {
                // The steel threshold angle parses to 5, and a key that is not present returns an
                // empty string.
                Assert.Equal(5.0, Module1.ParseInvariantDouble(wrap.LoadRvtStringFile(section, key)));
                Assert.Equal("", wrap.LoadRvtStringFile(section, missing));
            }
        }

        [Fact]
        public unsafe void SaveRvtStringFile_ReplacesTheKeyOrAddsItsSection()
        {
            var wrap = new InfiPoints4RevitWrap();
            fixed (char* section = "Scratch", key = "Added", pipe = "Pipe", supply = "SupplyPipeType")
            {
                // Saving a key twice keeps the last value, and the section is added when it is
                // needed. Saving into Pipe replaces SupplyPipeType rather than adding a second
                // entry.
                wrap.SaveRvtStringFile(section, key, "x");
                wrap.SaveRvtStringFile(section, key, "y");
                Assert.Equal("y", wrap.LoadRvtStringFile(section, key));
                wrap.SaveRvtStringFile(pipe, supply, "Supply");
                Assert.Equal("Supply", wrap.LoadRvtStringFile(pipe, supply));
            }
            // The INI is read back from the output folder, and each key must start exactly one
            // line.
            string ini = System.IO.File.ReadAllText(System.IO.Path.Combine(ImportFixture.Output, "InfiPoints4Revit.ini"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(ini, "^Added=", System.Text.RegularExpressions.RegexOptions.Multiline));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(ini, "^SupplyPipeType=", System.Text.RegularExpressions.RegexOptions.Multiline));
        }
    }
}
