using System;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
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

        [Fact]
        public void ComponentLoadsUpdatedIntoACustomCombinationAndAppliedGoToTheSlabsActionsPanel()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab");
            var b = RectangularSlab.Instance._rectangularSlabBusinessObject;
            var wizard = Open(403);
            var components = wizard.LoadWizardComponentLoads;
            (components.First(c => c.Type == "Nuz").D, components.First(c => c.Type == "Nuz").L) = (1000, 500);
            (components.First(c => c.Type == "Vux").D, components.First(c => c.Type == "Vux").L) = (200, 100);
            var custom = wizard.CustomLoadWizardLoadCombinations.Single();
            // The factors as the row's editor writes them.
            custom.LoadDefinition = "D,1.2|L,1.6";

            wizard.UpdateButtonCommand.Execute(null);

            // U = 1.2 D + 1.6 L: Nuz = 1.2·1000 + 1.6·500 = 2000, Vux = 1.2·200 + 1.6·100 = 400.
            Assert.Equal((2000.0, 400.0, 0.0, 0.0), (custom.Nuz, custom.Vux, custom.Vuy, custom.Mux));

            // The slab's actions panel takes the applied row on this channel and writes its loads into the slab,
            // which calculates; the panel's view model does not load where WPF does not, so the test listens in
            // its place.
            LoadWizardModel applied = null;
            Messenger.Default.Register<LoadWizardModel>("LoadWizardLoadValues", row => applied = row);
            try
            {
                wizard.ApplyCustomcombinationsCommand.Execute(custom);
            }
            finally
            {
                Messenger.Default.Unregister("LoadWizardLoadValues");
            }

            Assert.Same(custom, applied);
            // The wizard's rows of the combination are kept on the slab, saved with the design.
            Assert.Same(wizard.LoadwizardDataCollection, b.ListLoadwizardDataCollectionfromBO.Single(d => d.Id == 403).LoadwizardDataCollection);
            Assert.Equal(wizard.CLOmega.ToString(), b.CLOmega);
        }

        [Fact]
        public void CalculateShowsEachRowTheUtilisationsOfItsSingleDesignAndLeavesTheSlabItsOwnLoads()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab");
            var slab = RectangularSlab.Instance;
            var b = slab._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            // The template's own loads, N 1000 lb and Vx 500 lb, calculated.
            slab.CalculateRectangularSlab();
            double own = b.result.Tension.DCR;
            var wizard = Open(404);
            var rows = wizard.UserLoadWizardLoadCombinations;
            (rows[0].Nuz, rows[0].Vux) = (2000, 500);
            wizard.OnAddUserCombinationClick(null);
            (rows[1].Nuz, rows[1].Vuy, rows[1].Mux) = (1000, 800, 3000);

            wizard.CalculateCommand.Execute("UDLoadCombination");

            // The slab holds its own loads again, and their result.
            Assert.Equal((1000.0, 500.0, 0.0), (b.ForceZAxis, b.ForceXAxis, b.ForceYAxis));
            Assert.Equal(own, b.result.Tension.DCR);
            // ACI 318-19 17.6.2, 17.5.3: the group's breakout governs the first row: 2000 / (0.65 x 12,946.89) = 23.77 %.
            Assert.Equal(23.77, rows[0].N);
            // Each row shows in percent the utilisations of the slab designed for its loads alone.
            foreach (var row in rows)
            {
                (b.ForceZAxis, b.ForceXAxis, b.ForceYAxis, b.MomentZAxis, b.MomentXAxis, b.MomentYAxis) = (row.Nuz, row.Vux, row.Vuy, row.Muz, row.Mux, row.Muy);
                Assert.Equal((Math.Round(b.result.Tension.DCR * 100, 2), Math.Round(b.result.Shear.DCR * 100, 2), Math.Round(b.result.Interaction.Interact * 100, 2)), (row.N, row.V, row.I));
            }
        }

        [Fact]
        public void TheCodesCombinationsAreListedOnOpeningAndUpdateWorksThemOutFromTheComponentLoads()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab");
            RectangularSlab.Instance._loadWizardDataDictionary.Remove(4);
            // The template's combination: ACI 318-19, factored loads (LRFD).
            var wizard = Open(4);
            var rows = wizard.LoadwizardDataCollection.LoadWizardLoadCombinationsCollection;
            Assert.Equal(16, rows.Count);
            Assert.Equal("U = 1.4 ( D + F )", rows.Single(r => r.IsSelected).LoadDefinition);
            (wizard.LoadWizardComponentLoads[0].D, wizard.LoadWizardComponentLoads[0].L) = (1000, 500);

            wizard.UpdateButtonCommand.Execute(null);

            // Nuz by hand (ACI 318-19 5.3.1, Omega 2.5 on E): 1.4 D; 1.2 D + 1.6 L (+ 0.5 Lr, S or R); 1.2 D + L
            // (+ 1.6 Lr, S or R); 1.2 D (+ 0.5 W + 1.6 Lr, S or R); 1.2 D + W + L (+ 0.5 Lr, S or R); 1.2 D + 2.5 E + L
            // + 0.2 S; 0.9 D + W + 1.6 H; 0.9 D + 2.5 E + 1.6 H.
            Assert.Equal(new[] { 1400.0, 2000, 2000, 2000, 1700, 1700, 1700, 1200, 1200, 1200, 1700, 1700, 1700, 1700, 900, 900 },
                rows.Select(r => r.Nuz));
            Assert.Equal("U = 1.2 ( D ) + 2.5 ( E ) + ( L ) + 0.2 ( S )", rows[13].LoadDefinition);
            // The rows stay with the slab's wizard data of the combination.
            Assert.Same(wizard.LoadwizardDataCollection, RectangularSlab.Instance._loadWizardDataDictionary[4]);
        }

        [Fact]
        public void UnderTheOtherAciAndCsaMethodsTheCodesTabListsTheirCodesCombinations()
        {
            // The slab under CSA A23.3-19.
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab", 1, 57, "CSA A23.3-19");
            // ACI 318-11 and -14 list the factored set of ACI 318-19 (4 and 1), CSA A23.3-14 and -19 the NBCC set (6)
            // and the NBCC set with crane loads (7).
            Assert.Equal(new[] { 4, 1, 4, 1, 6, 7, 6, 7 }, new[] { 1, 2, 4, 57 }.SelectMany(m => LoadCombination.GetLoadCombinations(m).Select(c => c.Value)));
            Assert.Equal(new[] { "Factored loads (LRFD)", "Factored loads (strength design)" }, LoadCombination.GetLoadCombinations(2).Select(c => c.Name));
            // The template's combination (4) is not among the method's, so the first is taken.
            int first = LoadCombination.GetLoadCombinations(Globals.Default.SelectedDesignMethod.Value).First().Value;
            RectangularSlab.Instance._loadWizardDataDictionary.Remove(first);
            var wizard = Open(first);
            var rows = wizard.LoadwizardDataCollection.LoadWizardLoadCombinationsCollection;
            Assert.Equal(15, rows.Count);
            var nuz = wizard.LoadWizardComponentLoads[0];
            (nuz.D, nuz.L, nuz.S, nuz.W) = (600, 350, 200, 250);

            wizard.UpdateButtonCommand.Execute(null);

            // NBCC 2015 Table 4.1.3.2-A: 1.4 D = 840; 1.25 D + 1.5 L + 1.0 S = 750 + 525 + 200 = 1475; 1.25 D + 1.5 L
            // + 0.4 W = 750 + 525 + 100 = 1375; 1.25 D + 1.4 W + 0.5 L = 750 + 350 + 175 = 1275 lb.
            Assert.Equal(("U = 1.4 (D)", 840.0), (rows[0].LoadDefinition, rows[0].Nuz));
            Assert.Equal(("U = 1.25 (D) + 1.5 (L) + 1.0 (S)", 1475.0), (rows[1].LoadDefinition, rows[1].Nuz));
            Assert.Equal(("U = 1.25 (D) + 1.5 (L) + 0.4 (W)", 1375.0), (rows[2].LoadDefinition, rows[2].Nuz));
            Assert.Equal(("U = 1.25 (D) + 1.4 (W) + 0.5 (L)", 1275.0), (rows[9].LoadDefinition, rows[9].Nuz));
        }

        [Fact]
        public void ApplyOnTheCodesTabWithNoRowClickedSendsTheCodeListsSelectedRow()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab");
            RectangularSlab.Instance._loadWizardDataDictionary.Remove(4);
            var wizard = Open(4);
            wizard.LoadWizardComponentLoads[0].D = 1000;
            wizard.UpdateButtonCommand.Execute(null);
            LoadWizardModel applied = null;
            Messenger.Default.Register<LoadWizardModel>("LoadWizardLoadValues", row => applied = row);
            try
            {
                // No row clicked: the grid has no selected item, and the code tab's button hands its tab's name.
                wizard.ApplyCtxCommand.Execute("LoadCombination");
            }
            finally
            {
                Messenger.Default.Unregister("LoadWizardLoadValues");
            }

            // The first code row starts selected: 1.4 D = 1400 lb.
            Assert.Same(wizard.LoadwizardDataCollection.LoadWizardLoadCombinationsCollection[0], applied);
            Assert.Equal(1400.0, applied.Nuz);
        }
    }
}
