using System.Linq;
using System.Reflection;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.PopupWindow.LoadWizard;
using Tormerex.Tests.Part010;
using Xunit;

namespace Tormerex.Tests.Part001Screens
{
    /// <summary>
    /// The base-mounted load wizard as its popup drives it: the view model from the container, loaded when the
    /// view loads, switched on and filled in through its inputs, then Update.
    /// </summary>
    [Collection("Part010 program")]
    public class BaseMountedLoadWizardTests
    {
        [Fact]
        public void SwitchedOnTheWizardEnablesApplyAndUpdateGivesTheAsce7WindAndSeismicForces()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforBaseMounted", 1, 2, "ACI 318-14");
            var b = BaseMounted.Instance._baseMountedBusinessObject;
            // The template's 2000 lb equipment, 48 in. high on a 60 x 36 in. plan, set 10 ft up a 40 ft building.
            (b.EquipmentElevation, b.MeanRoofHeight) = (10, 40);
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            var wizard = new PopUpLoadWizardBMEViewModel(ServiceLocator.GetRequiredService<IApplicationLogger>());
            wizard.LoadedCommand.Execute(null);
            Assert.False(wizard.IsApplyEnabled);

            // Switching wind on also turns on the user-defined Kd and gust; considering topography, the user Kzt.
            wizard.IsWindLoadingActivate = true;
            Assert.True(wizard.IsApplyEnabled);
            wizard.SelectedExposureClass = wizard.WindExposures.Single(x => x.Name == "C");
            wizard.Wind_Velocity = 120;
            wizard.Kd = 0.85;
            wizard.IsConsiderTopography = true;
            wizard.Kzt = 1.2;
            wizard.GustEffect = 0.9;
            // The wizard shows the force of the sweep's last direction: in 90 degree steps, 270, normal to the 60 in. face.
            wizard.Angle_Increment = 90;
            wizard.IsSeismicLoadingActivate = true;
            (wizard.Spectral_Acceleration, wizard.Amplification_Factor, wizard.Response_Factor, wizard.Importance_Factor) = (0.9, 2.5, 2.5, 1.5);

            wizard.UpdateButtonCommand.Execute(null);

            // ASCE 7: z = 10 + 2 = 12 ft takes Kz at 15 ft, 2.01 (15/900)^(2/9.5) = 0.8489;
            // qz = 0.00256 Kz Kzt Kd V^2 = 0.00256 x 0.8489 x 1.2 x 0.85 x 120^2 = 31.919 psf.
            Assert.Equal(31.919, b.BMELoadWizard.Velocity_Pressure, 3);
            // Square section, wind normal to its face, h/D = 48/36: Cf = 1.3 + 0.1 (1.333 - 1) / 6 = 1.3056;
            // F = qz G Cf Af = 31.919 x 0.9 x 1.3056 x (4 x 5 ft^2) = 750.10 lb.
            Assert.Equal(750.10, wizard.Wind_Fh, 2);
            // Fp = 0.4 ap Sds Wp / (Rp/Ip) (1 + 2 z/h) = 0.4 x 2.5 x 0.9 x 2000 / (2.5/1.5) x (1 + 2 x 10/40) = 1620 lb,
            // between 0.3 and 1.6 Sds Ip Wp (810, 4320); vertical 0.2 Sds Wp = 360 lb.
            Assert.Equal((1620.0, 360.0), (wizard.Seismic_Fh, wizard.Seismic_Fv));
        }

        [Fact]
        public void CancelPutsBackTheInputsAndTheDesignsForcesOfBeforeTheWizardOpened()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforBaseMounted", 1, 2, "ACI 318-14");
            var b = BaseMounted.Instance._baseMountedBusinessObject;
            b.BMELoadWizard.Active_Seismic = true;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            BaseMounted.Instance.CalculateBaseMounted();
            // ASCE 7 13.3-1 to 13.3-3, 2000 lb at grade, ap 1, Rp 2.5, Ip 1: the template's Sds 1.96 gives
            // 0.4 Sds Wp / 2.5 = 627 lb, under the floor 0.3 Sds Wp = 1176 lb.
            Assert.Equal(1176, b.design.Actions.SeismicForceV, 6);
            var wizard = new PopUpLoadWizardBMEViewModel(ServiceLocator.GetRequiredService<IApplicationLogger>());

            // Sds 1.0 typed recalculates: the floor 0.3 x 1.0 x 2000 = 600 lb.
            wizard.Spectral_Acceleration = 1.0;
            wizard.OnSourceUpdated.Execute(BMELoadWizardProperties.LS_Spectral_Acc);
            Assert.Equal(600, b.design.Actions.SeismicForceV, 6);
            // Cancel and the close image put the inputs back before they close the window, which WPF cannot
            // do here: the test runs that step of theirs.
            typeof(PopUpLoadWizardBMEViewModel).GetMethod("RestorePreviousValues", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, null);

            Assert.Equal(1.96, b.BMELoadWizard.LS_Spectral_Acc);
            Assert.Equal(1176, b.design.Actions.SeismicForceV, 6);
        }
    }
}
