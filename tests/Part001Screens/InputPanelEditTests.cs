using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.PopupWindow.LoadWizard;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.LapSplice;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.StarterBars;
using Tormerex.Tests.Part010;
using Xunit;

namespace Tormerex.Tests.Part001Screens
{
    /// <summary>
    /// Input panels beneath their views: the OnSourceUpdated case a view raises once its binding
    /// has written an edit.
    /// </summary>
    [Collection("Part010 program")]
    public class InputPanelEditTests
    {
        /// <summary>
        /// A new spectral acceleration typed into the base-mounted load wizard recalculates the
        /// equipment's seismic forces (ASCE 7 13.3-1 to 13.3-4): 2000 lb at grade, Sds 1.0, ap 1,
        /// Rp 2.5, Ip 1: 0.4 ap Sds Wp / (Rp/Ip) = 320 lb is below the floor 0.3 Sds Ip Wp, so
        /// Fp = 600 lb; the vertical force 0.2 Sds Wp = 400 lb.
        /// </summary>
        [Fact]
        public void ASpectralAccelerationEditedInTheBaseMountedLoadWizardRecalculatesTheSeismicForces()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforBaseMounted", 1, 2, "ACI 318-14");
            var b = BaseMounted.Instance._baseMountedBusinessObject;
            b.BMELoadWizard.Active_Seismic = true;
            DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            var wizard = new PopUpLoadWizardBMEViewModel(ServiceLocator.GetRequiredService<IApplicationLogger>());

            wizard.Spectral_Acceleration = 1.0;
            wizard.OnSourceUpdated.Execute(BMELoadWizardProperties.LS_Spectral_Acc);

            Assert.Equal(600, b.design.Actions.SeismicForceV, 6);
            Assert.Equal(400, b.design.Actions.SeismicForceH, 6);
            Assert.Equal(600, wizard.Seismic_Fh);
        }

        [Fact]
        public void SandLightweightPickedOnTheFrenchStarterBarsScreenTakesLambdaA075()
        {
            ProgramFixture.OpenTemplate("SampleDataStarterBar");
            Globals.Default.CurrentCulture = Cultures.fr_CA;
            try
            {
                var screen = new userControlPIRStarterBarsViewModel(ServiceLocator.GetRequiredService<IApplicationLogger>());
                PIRResultMessage result = null;
                Messenger.Default.Register<PIRResultMessage>(new object(), m => result = m);

                // The list offers the two concretes the PIR screens set lambda_a by.
                Assert.Equal(new[] { "Normalweight", "Sand-Lightweight" }, screen.Materials.Select(m => m.EngName));
                screen.SelectedMaterial = screen.Materials.Single(m => m.Name == "Béton léger au sable");
                StarterBar.Instance.CalculateStarterBars();

                // ACI 318 25.4.2.5: lambda 0.75. The template's #5 bar, fy 60,000 psi, f'c 2500 psi, s 12 in., cover 3 in.:
                // (cb + Ktr) / db = 3 / 0.625 = 4.8 -> 2.5; ld = 3/40 x 60,000 / (0.75 x 50) x 0.8 / 2.5 x 0.625 = 24.0 in.
                Assert.Equal(0.75, StarterBar.Instance._starterBarBusinessObject.LambdaA);
                Assert.Equal("24.0", result.DevelopmentLength);
            }
            finally
            {
                Globals.Default.CurrentCulture = Cultures.English;
            }
        }

        /// <summary>
        /// On the lap splice screen a cast-in required area above the provided one is flagged on the
        /// cast-in provided field.
        /// </summary>
        [Fact]
        public void ACastInRequiredAreaAboveTheProvidedAreaIsFlaggedOnTheLapSpliceScreen()
        {
            ProgramFixture.OpenTemplate("SampleDataLapSplice");
            var screen = new userControlPIRLapSpliceViewModel(ServiceLocator.GetRequiredService<IApplicationLogger>());

            screen.RCIAsProv = 1.0;
            screen.RCIAsReq = 2.0;

            Assert.Single(screen.GetErrors("RCIAsProv").Cast<string>());
        }
    }
}
