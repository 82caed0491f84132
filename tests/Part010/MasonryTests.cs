using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using Xunit;

namespace Tormerex.Tests.Part010
{
    [Collection("Part010 program")]
    public class MasonryTests
    {
        [Fact]
        public void AMasonryWallWithoutLoadsIsCalculatedAndRejectedWithItsWarning()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforMasonryCMUWall");
            Assert.Equal(DesignPresets.CMUWall, Globals.Default.SelectedDesignPreset);
            var wall = MasonryCMUWall.Instance;
            var b = wall._CMUWallBusinessObject;
            // What the input panel and the wall layout do once the screen has loaded.
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData ?? new _2DLayoutData();
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            WarningsAndErrorsMessage warnings = null;
            Messenger.Default.Register<WarningsAndErrorsMessage>(new object(), m => warnings = m);

            wall.CalculateCMUWall();

            Assert.NotNull(b.Result.crResult);
            Assert.False(b.Result.crResult.IsSatisfied);
            Assert.Contains("NoLoadsEnteredErrorMessage", warnings.WarningsAndErrorsKeys);
        }
    }
}
