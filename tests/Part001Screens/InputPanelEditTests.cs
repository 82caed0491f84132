using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.PopupWindow.LoadWizard;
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
    }
}
