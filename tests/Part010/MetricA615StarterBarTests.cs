using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Shared.Utility;
using Xunit;

namespace Tormerex.Tests.Part010
{
    [Collection("Part010 program")]
    public class MetricA615StarterBarTests
    {
        [Fact]
        public void AnA615BarPickedInAMetricDesignDevelopsWithItsYieldInMegapascals()
        {
            ProgramFixture.OpenTemplate("SampleDataStarterBarMetric", 2);
            PIRResultMessage result = null;
            Messenger.Default.Register<PIRResultMessage>(new object(), m => result = m);
            var b = StarterBar.Instance._starterBarBusinessObject;

            // ASTM A615 Gr. 60 picked from the adhesive's materials, the material handing its yield
            // to PI_Yield, then the #5 bar picked from its sizes.
            var (material, size) = ProgramFixture.PIRBar(b.SelectedAnchor.AnchorFamilyID, "ASTM A615 Gr. 60", "#5");
            b.SelectedInsertMaterial = material;
            b.SelectedInsertSize = size;
            b.PI_Diameter = size.NominalDiameter;
            Assert.Equal(15.875, size.NominalDiameter, 6);

            StarterBar.Instance.CalculateStarterBars();

            // fy 60000 psi = 413.7 MPa, held as the whole 414. ACI 318M 25.4.2.4:
            // ld = fy / (1.1 lambda sqrt f'c) x psi_t psi_e psi_s psi_g / ((cb + Ktr) / db) x db
            // with f'c 28 MPa, spacing 300 mm and edge 75 mm (cb 75 mm), no Ktr, uncoated, db 15.875 mm
            // (psi_s 0.8 for No. 19 and smaller, psi_g 1.0 for Grade 420):
            // = 414 / (1.1 x 1 x 5.2915) x (1 x 1 x 0.8 x 1.0) / min(2.5, 75 / 15.875) x 15.875 = 361.3 mm (>= 304.8 mm).
            Assert.Equal(414, b.PI_Yield);
            Assert.Equal("361.3", result.DevelopmentLength);
        }
    }
}
