using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared.Utility;
using Xunit;

namespace Tormerex.Tests.Part010
{
    [Collection("Part010 program")]
    public class MetricStarterBarTests
    {
        [Fact]
        public void AMetricBarPickedFromTheSelectorDevelopsTheAci318MLength()
        {
            ProgramFixture.OpenTemplate("SampleDataStarterBarMetric", 2);
            PIRResultMessage result = null;
            Messenger.Default.Register<PIRResultMessage>(new object(), m => result = m);
            var b = StarterBar.Instance._starterBarBusinessObject;

            // What the PIR insert selector does once the template's B500B material is chosen: its sizes
            // are loaded and the one picked is handed on with its diameter.
            var material = b.SelectedInsertMaterial;
            Assert.Equal("B500B", material.ProductMaterial);
            var size = InsertSize.LoadAllInsertSize(material).Single(s => s.DisplayNominalDiameter == "20 mm");
            b.SelectedInsertSize = size;
            b.PI_Diameter = size.NominalDiameter;
            Assert.Equal(20.0, size.NominalDiameter, 6);
            Assert.Equal(25.0, size.DrillHoleSize, 6);

            StarterBar.Instance.CalculateStarterBars();

            // ACI 318M 25.4.2.4: ld = fy / (1.1 lambda sqrt f'c) x psi_t psi_e psi_s / ((cb + Ktr) / db) x db
            // with B500B's fy 500 MPa, f'c 28 MPa, spacing 300 mm and edge 75 mm (cb 75 mm), no Ktr, uncoated:
            // = 500 / (1.1 x 1 x sqrt 28) x (1 x 1 x 1.0) / min(2.5, (75 + 0) / 20) x 20 = 687.2 mm (>= 300 mm).
            Assert.Equal(500, b.PI_Yield);
            Assert.Equal("687.2", result.DevelopmentLength);
            // The report shows the bar's diameter (20 mm stored as 0.7874015748 in.) as its other lengths.
            Assert.Equal("20 mm (20.0)", result.PIRRebarSize);

            // The adhesive's f'c limits, 2500 ... 8500 psi in vw_GetMinMaxStrength, checked and shown in MPa
            // (17.24 ... 58.61), as the installation screen checks the strength entered for a static load.
            Assert.Empty(PIRValidations.ValidateStrength(b.Base_Material_Strength, 1, b.SelectedAnchor.AnchorFamilyID)["Values"]);
            Assert.Equal("Base Material Strength 60 MPa Outside Permitted Range [ 17.24 MPa ... 58.61 MPa ]",
                Assert.Single(PIRValidations.ValidateStrength(60, 1, b.SelectedAnchor.AnchorFamilyID)["Values"]));
        }
    }
}
