using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.LoadWizard.ViewModel;
using Tormerex.Tests.Part010;
using Xunit;

namespace Tormerex.Tests.Part001CBP
{
    /// <summary>
    /// The rectangular slab load wizard as its popup drives it: each opening builds the view model, hands it the
    /// combination and calls OnUserControlLoaded; the rows of a combination stay on the slab for the next opening.
    /// </summary>
    [Collection("Part010 program")]
    public class RectangularSlabLoadWizardTests
    {
        private static popUpLoadWizardViewModel Open(int combination)
        {
            // The popup resolves it from the container as a transient: a new view model per opening.
            var wizard = new popUpLoadWizardViewModel(ServiceLocator.GetRequiredService<IApplicationLogger>());
            wizard._selectedLoadCombination = new LoadCombination { Value = combination };
            wizard.OnUserControlLoaded();
            return wizard;
        }

        [Fact]
        public void ReopeningTheWizardForACombinationShowsItsRowsAndAnotherCombinationStartsAfresh()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab");
            var first = Open(401);
            Assert.Equal(new[] { "Nuz", "Vux", "Vuy", "Muz", "Mux", "Muy" }, first.LoadWizardComponentLoads.Select(c => c.Type));
            Assert.Equal("D,1", Assert.Single(first.CustomLoadWizardLoadCombinations).LoadDefinition);
            first.LoadWizardComponentLoads.First(c => c.Type == "Nuz").D = 500;
            first.LoadWizardComponentLoads.First(c => c.Type == "Mux").D = 20;
            first.OnAddCustomCombinationClick(null);
            first.CLOmega = 2;

            var again = Open(401);
            // The added custom row is seeded with the dead load of each component.
            Assert.Equal(2, again.CustomLoadWizardLoadCombinations.Count);
            Assert.Equal((500.0, 20.0), (again.CustomLoadWizardLoadCombinations[1].Nuz, again.CustomLoadWizardLoadCombinations[1].Mux));
            Assert.Equal(2, again.CLOmega);

            var other = Open(402);
            Assert.Single(other.CustomLoadWizardLoadCombinations);
            Assert.Equal(0, other.LoadWizardComponentLoads.First(c => c.Type == "Nuz").D);
        }
    }
}
