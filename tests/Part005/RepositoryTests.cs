/*
 * Round-trips designs through Repository with the settings folder redirected to a temporary
 * directory. Save writes the serialized design into that folder and returns its XML. Load(path)
 * reads back a SerializedContent holding the XML plus preset, name, type, unit and custom-anchor
 * flag, while Load<T>(xml) deserializes the design itself. The recorded unit and custom-anchor
 * flag come from Globals at save time, not from the design object.
 */
using System;
using System.IO;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using Xunit;

namespace Tormerex.Tests.Part005
{
    [Collection("Globals")]
    public class RepositoryTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Part005_" + Guid.NewGuid().ToString("N"));

        public RepositoryTests()
        {
            GlobalsCollection.StartServices();
            Directory.CreateDirectory(folder);
            Globals.Default.AppSettingsFolderPath = folder;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SavedDesignIsReadBackWithItsPresetNameAndUnits()
        {
            // Unit 2 is stored with the name Metric; the custom-anchor flag is also taken from
            // Globals.
            Globals.Default.ToCurrentDesignUnit = 2;
            Globals.Default.IsCustomAnchorActive = true;
            var design = new BMELoadWizard { Wind_Velocity = 115.0, Active_Seismic = true, LS_Spectral_Acc = 1.5 };

            using (var repository = new Repository())
            {
                string xml = repository.Save(design, "Pump skid.xml", DesignPresets.BaseMounted, "Pump skid", "BaseMountedEquipment");
                SerializedContent content = repository.Load(Path.Combine(folder, "Pump skid.xml"));
                BMELoadWizard loaded = repository.Load<BMELoadWizard>(content.XML);

                Assert.Equal(xml, content.XML);
                Assert.Equal(DesignPresets.BaseMounted, content.Presets);
                Assert.Equal("Pump skid", content.DesignName);
                Assert.Equal("BaseMountedEquipment", content.DesignType);
                Assert.Equal(2, content.DesignUnitValue);
                Assert.Equal("Metric", content.DesignUnitName);
                Assert.True(content.IsCustomAnchor);
                Assert.Equal(115.0, loaded.Wind_Velocity);
                Assert.True(loaded.Active_Seismic);
                Assert.Equal(1.5, loaded.LS_Spectral_Acc);
                // L_Kd is never set in this test, so 0.9 is the value a new BMELoadWizard carries
                // through save and load.
                Assert.Equal(0.9, loaded.L_Kd);
            }
        }

        [Fact]
        public void ImperialDesignIsStoredUnderImperial()
        {
            // Unit 1 is stored with the name Imperial.
            Globals.Default.ToCurrentDesignUnit = 1;

            using (var repository = new Repository())
            {
                repository.Save(new BMELoadWizard(), "Imperial.xml", DesignPresets.CMUWall, "Wall", "CMUWall");

                Assert.Equal("Imperial", repository.Load(Path.Combine(folder, "Imperial.xml")).DesignUnitName);
            }
        }

        /// <summary>
        /// Both properties are non-nullable doubles, so a nil element can only load as 0.
        /// </summary>
        public class OlderProfile
        {
            public double ThicknessWebM { get; set; }
            public double KM { get; set; }
        }

        [Fact]
        public void OlderFileWithNilDimensionsLoadsWithZero()
        {
            // xsi:nil on the non-nullable ThicknessWebM must yield 0 without stopping the read, so
            // KM after it still loads as 4.5.
            string xml = "<?xml version=\"1.0\"?><OlderProfile xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                         "<ThicknessWebM xsi:nil=\"true\" /><KM>4.5</KM></OlderProfile>";

            using (var repository = new Repository())
            {
                OlderProfile profile = repository.Load<OlderProfile>(xml);

                Assert.Equal(0.0, profile.ThicknessWebM);
                Assert.Equal(4.5, profile.KM);
            }
        }

        [Fact]
        public void UnreadableDesignGivesNullInsteadOfThrowing()
        {
            using (var repository = new Repository())
            {
                // "fast" cannot be read as a double; Load<T> returns null rather than letting the
                // exception escape.
                Assert.Null(repository.Load<BMELoadWizard>("<BMELoadWizard><Wind_Velocity>fast</Wind_Velocity></BMELoadWizard>"));
            }
        }
    }
}
