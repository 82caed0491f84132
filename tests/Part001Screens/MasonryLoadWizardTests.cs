using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP.LoadWizard;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel;
using Tormerex.Tests.Part010;
using Xunit;
using static BusinessObjects.QuantityAttribute;

namespace Tormerex.Tests.Part001Screens
{
    /// <summary>
    /// The masonry load wizard on a CMU wall opened from its start template: the view model built as the container
    /// builds it, opened as its view opens it (the combination it was opened for, then OnUserControlLoaded).
    /// </summary>
    [Collection("Part010 program")]
    public class MasonryLoadWizardTests
    {
        private static PopupLoadWizardMasonaryViewModel OpenWizard(int combination, LoadWizardCollection stored = null)
        {
            ProgramFixture.OpenTemplate("DefaultValuesforMasonryCMUWall");
            var wall = MasonryCMUWall.Instance;
            wall._loadWizardDataDictionary.Clear();
            wall._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO.Clear();
            if (stored != null)
            {
                wall._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO.Add(new LoadWizardDataCollection { Id = combination, LoadwizardDataCollection = stored });
            }
            var wizard = new PopupLoadWizardMasonaryViewModel(ServiceLocator.GetRequiredService<IApplicationLogger>());
            wizard._selectedLoadCombination = new LoadCombination { Value = combination };
            wizard.OnUserControlLoaded();
            return wizard;
        }

        [Fact]
        public void OpeningListsTheCombinationsOfTheCodeAndKeepsTheirDataForTheWall()
        {
            var wizard = OpenWizard(3);

            Assert.Equal(new[] { "Nuz", "Vux", "Vuy", "Muz", "Mux", "Muy" }, wizard.LoadWizardComponentLoads.Select(c => c.Type));
            Assert.Equal(16, wizard.LoadWizardLoadCombinations.Count);
            Assert.Equal("U = 1.4 ( D ) + 1.4 ( F )", wizard.LoadWizardLoadCombinations.Single(c => c.IsSelected).LoadDefinition);
            // ACI 318-19 is no ASD method: the seismic rows carry the overstrength factor 2.5.
            Assert.Equal("U = 0.9 ( D + F ) + 2.5 ( E ) + 1.6 ( H )", wizard.LoadWizardLoadCombinations.Last().LoadDefinition);
            Assert.Equal("D,1", wizard.CustomLoadWizardLoadCombinations.Single().LoadDefinition);
            Assert.Same(wizard.LoadwizardDataCollection, MasonryCMUWall.Instance._loadWizardDataDictionary[3]);
            Assert.Equal(2.5, wizard.LoadwizardDataCollection.CLOmega);
        }

        [Fact]
        public void TheCombinationTheTemplateSelectsFromTheDesignMethodsListOpensWithItsCombinations()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforMasonryCMUWall");
            var selected = LoadCombination.GetLoadCombinations(Globals.Default.SelectedDesignMethod.Value)
                .Single(c => c.Value == MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedLoadcombination.Value);

            var wizard = OpenWizard(selected.Value);

            Assert.Equal("U = 1.4 ( D + F )", wizard.LoadWizardLoadCombinations.Single(c => c.IsSelected).LoadDefinition);
        }

        [Fact]
        public void ReopeningRestoresTheWallsDataOfTheCombinationInItsCurrentForm()
        {
            var user = new LoadWizardModel { LoadDefinition = "User Defined Load", IsSelected = true };
            var first = new LoadWizardModel { LoadDefinition = "U = 1.4 ( D ) + 1.4 ( F )", N = 80 };
            var stored = new LoadWizardCollection
            {
                LoadWizardComponentLoadsCollection = new ObservableCollection<LoadWizardComponentLoadsModel>(
                    new[] { "Nuz", "Nux", "Nuy", "Muz", "Mux", "Muy" }.Select(t => new LoadWizardComponentLoadsModel { Type = t })),
                LoadWizardLoadCombinationsCollection = new ObservableCollection<LoadWizardModel> { user, first },
                UserLoadWizardLoadCombinations = new ObservableCollection<LoadWizardModel> { new LoadWizardModel { LoadDefinition = "Old" } },
                CustomLoadWizardLoadCombinations = new ObservableCollection<LoadWizardModel>(),
                CLOmega = 1.7,
                CLf1 = 0.5,
                CLf2 = 0.2,
            };

            var wizard = OpenWizard(3, stored);

            // Saved under the old names, the shear rows are read as Vux and Vuy.
            Assert.Equal(new[] { "Nuz", "Vux", "Vuy" }, wizard.LoadWizardComponentLoads.Take(3).Select(c => c.Type));
            // A user-defined row saved at the head of the standard combinations moves to the user list.
            Assert.Same(user, wizard.UserLoadWizardLoadCombinations.Single());
            Assert.Same(first, wizard.LoadWizardLoadCombinations.Single());
            Assert.True(first.IsSelected);
            // Results of an earlier calculation are not shown again.
            Assert.Equal(0, first.N);
            Assert.Equal("D,1", wizard.CustomLoadWizardLoadCombinations.Single().LoadDefinition);
            Assert.Equal((1.7, 0.5, 0.2), (wizard.CLOmega, wizard.CLf1, wizard.CLf2));
        }

        [Fact]
        public void CalculatingChecksEachCombinationOnTheWallAndLeavesTheWallItsOwnLoads()
        {
            var wizard = OpenWizard(3);
            // The wall as its screens set it up (the wizard keeps its rows), its actions panel's loads Fz 1209 lb,
            // Fy 453 lb, calculated: the template's screw anchor alone, pull-out governs: 1209 / (0.55 x 2900) = 0.7580.
            var wall = ProgramFixture.CalculateWall("DefaultValuesforMasonryCMUWall", 1209, 453);
            var b = wall._CMUWallBusinessObject;
            var last = wizard.LoadWizardLoadCombinations.Last();
            (last.Nuz, last.Vuy) = (300, 100);

            wizard.CalculateCommand.Execute("LoadCombination");

            var clock = Stopwatch.StartNew();
            while (!wizard.IsCalculateButtonEnable && clock.Elapsed < TimeSpan.FromSeconds(60))
            {
                Thread.Sleep(50);
            }
            Assert.Equal("Calculations completed successfully", wizard.StatusMessage);
            Assert.True(wizard.IsApplyButtonEnable);
            Assert.False(b.isLoadWizard);
            // The last combination is checked on the wall with its loads, Nuz its Fz: 300 / (0.55 x 2900) = 18.81 %.
            Assert.Equal(Math.Round(300 / (0.55 * 2900) * 100, 2), last.N);
            // Combinations without loads are not checked and show no utilisation.
            Assert.All(wizard.LoadWizardLoadCombinations.Take(15), c => Assert.Equal((0.0, 0.0, 0.0), (c.N, c.V, c.I)));
            // Closed without Apply (Cancel only closes the window), the wall holds the loads its actions panel
            // shows, and its next calculation their result.
            Assert.Equal((1209.0, 0.0, 453.0, 0.0, 0.0, 0.0), (b.LoadFz, b.LoadFx, b.LoadFy, b.LoadMx, b.LoadMy, b.LoadMz));
            wall.CalculateCMUWall();
            Assert.Equal(1209 / (0.55 * 2900), b.Result.crResult.Tension.ControllingUtilizationData.Utilization, 6);
        }

        [Fact]
        public void ACustomCombinationAddsItsCraneLoadToTheResults()
        {
            var wizard = OpenWizard(7);
            var nuz = wizard.LoadWizardComponentLoads.Single(c => c.Type == "Nuz");
            (nuz.D, nuz.C) = (10, 100);
            var custom = wizard.CustomLoadWizardLoadCombinations.Single();
            custom.LoadDefinition = "D,1.2|C,1.5|";

            wizard.CalculateCustomCombinations();

            // 1.2 x 10 + 1.5 x 100 = 162.
            Assert.Equal(162, custom.Nuz, 6);
        }

        [Fact]
        public void AfterASwitchToMetricAComponentLoadIsConvertedOnceAndTheCombinationsUseIt()
        {
            var wizard = OpenWizard(7);
            var nuz = wizard.LoadWizardComponentLoads.Single(c => c.Type == "Nuz");
            nuz.D = 10;
            var custom = wizard.CustomLoadWizardLoadCombinations.Single();
            custom.LoadDefinition = "D,1|";
            var (fromWizard, loaded) = (Globals.Default.IsFromLoadWizard, Globals.Default.IsLoadWizardLoaded);
            try
            {
                // The design summary's switch from imperial to metric, the wizard not being edited.
                (Globals.Default.TempCurrentDesignUnit, Globals.Default.ToCurrentDesignUnit) = (1, 2);
                (Globals.Default.IsLoadWizardLoaded, Globals.Default.IsFromLoadWizard) = (true, false);
                double metric = Convert.ToDouble(new DynamicUnitsConversions().Conversion_Loadwizard("10", QuantityType.Force));

                // The grid reads the load more than once: 10 lbf in the metric unit each time.
                Assert.Equal(metric, nuz.D, 6);
                Assert.Equal(metric, nuz.D, 6);
                // Update, as its button: the combination D,1 takes the converted load.
                Globals.Default.IsFromLoadWizard = true;
                wizard.CalculateCustomCombinations();
                Assert.Equal(metric, custom.Nuz, 6);
            }
            finally
            {
                (Globals.Default.IsFromLoadWizard, Globals.Default.IsLoadWizardLoaded) = (fromWizard, loaded);
                Globals.Default.TempCurrentDesignUnit = Globals.Default.ToCurrentDesignUnit = Globals.Default.CurrentDesignUnit = 1;
            }
        }

        [Fact]
        public void AnOverstrengthFactorOutsideOneToThreeIsAnErrorOfTheWizard()
        {
            var wizard = OpenWizard(3);

            wizard.CLOmega = 3.5;
            Assert.True(wizard.HasErrors);
            Assert.NotEmpty(wizard.GetErrors(nameof(wizard.CLOmega)).Cast<string>());

            wizard.CLOmega = 3;
            Assert.False(wizard.HasErrors);
        }
    }
}
