using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.Validations;
using Xunit;

namespace Tormerex.Tests.Part010
{
    [Collection("Part010 program")]
    public class BaseMountedValidationTests
    {
        [Fact]
        public void ACorrectedCentreOfGravityHeightIsSentUnderTheKeyOfItsEarlierError()
        {
            ProgramFixture.Start();
            // The geometry screen sends Key + "CGz" to the warnings list, which replaces the entry of the same key.
            var negative = BaseMountedValidations.ValidateEquipmentCGz(-1).Result;
            var corrected = BaseMountedValidations.ValidateEquipmentCGz(0).Result;

            Assert.NotNull(negative.ErrorMessages);
            Assert.Null(corrected.ErrorMessages);
            Assert.Equal(negative.Key, corrected.Key);
        }
    }
}
