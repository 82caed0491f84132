using System;
using System.Linq;
using System.Threading.Tasks;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations;
using DALRONO.TORMEREX.Shared;
using Xunit;

namespace Tormerex.Tests.Part010
{
    [Collection("Part010 program")]
    public class BaseMountedAngleIncrementTests
    {
        [Fact]
        public void AHalfDegreeIncrementThatTheLoadWizardAcceptsSweepsAndFindsTheDiagonal()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforBaseMounted", 1, 2, "ACI 318-14");
            var module = BaseMounted.Instance;
            var b = module._baseMountedBusinessObject;
            b.BMELoadWizard.Active_Seismic = true;
            b.BMELoadWizard.Angle_Increment = 0.5;
            // On a standoff (no grout) the plate does not bear: the anchors alone take the loads.
            b.SelectedStandoffType = new DALRONO.TORMEREX.BusinessLogic.Models.StandoffType { Value = 3, Name = "Standoff without grout" };
            Assert.Null(BaseMountedValidations.ValidateAngleIncrementValue(0.5).Result.ErrorMessages);
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.CanCalculate = b.IsDataPopulationComplete = true;

            // Bounded: a sweep that never advances must fail here, not hold the run.
            Assert.True(Task.Run(module.CalculateBaseMounted).Wait(TimeSpan.FromMinutes(2)));

            // The equipment test's governing diagonal (45 degrees lies on the 0.5 degree grid): the
            // corner anchor takes Fz / 4 + Fp 24 / (2 x 1.5 sqrt 2) = -254 + 6652.5 = 6398.5 lb.
            Assert.Equal(0.5, b.design.Actions.AngleIncrement);
            Assert.Equal(-1016 / 4.0 + 1176 * 24 / (2 * 1.5 * Math.Sqrt(2)), b.force.Nz.Max(), 3);
        }
    }
}
