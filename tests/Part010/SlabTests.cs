using System;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Shared;
using Xunit;

namespace Tormerex.Tests.Part010
{
    [Collection("Part010 program")]
    public class SlabTests
    {
        /// <summary>
        /// Opens a rectangular-slab template, loads the plate with a concentric tension and a shear along x,
        /// and calculates as the input panel does once the layout has drawn.
        /// </summary>
        private static RectangularSlab Calculate(string template, int designMethod, string designMethodName, double tension, double shearX)
        {
            ProgramFixture.OpenTemplate(template, 1, designMethod, designMethodName);
            var slab = RectangularSlab.Instance;
            var b = slab._rectangularSlabBusinessObject;
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.ForceZAxis = tension;
            b.ForceXAxis = shearX;
            b.MomentXAxis = b.MomentYAxis = b.MomentZAxis = b.ForceYAxis = 0;
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            slab.CalculateRectangularSlab();
            return slab;
        }

        [Theory]
        [InlineData("DefaultValuesforCBPRectangularSlab", 40, "ACI 318-19")]
        [InlineData("DefaultValuesforCENRectangularSlab", 3, "EN 1992-4:2018")]
        [InlineData("DefaultValuesforTopOfDeckMember", 40, "ACI 318-19")]
        public void ASymmetricGroupSharesAConcentricLoadEquallyAndTheSteelCarriesItsShare(string template, int method, string methodName)
        {
            var slab = Calculate(template, method, methodName, tension: 2000, shearX: 500);
            var b = slab._rectangularSlabBusinessObject;
            bool topOfDeck = template.Contains("TopOfDeck");
            Assert.Equal(topOfDeck ? DesignPresets.TopOfDeckMember : DesignPresets.RectangularSlab, Globals.Default.SelectedDesignPreset);
            Assert.Equal(topOfDeck, Globals.Default.IsTopoftheDeckSelected);
            var anchors = b.design.Anchor.Coordinates;
            Assert.Equal(4, anchors.Count);
            // The four anchors sit symmetrically about the load.
            Assert.Equal(0, anchors.Sum(p => p.X), 6);
            Assert.Equal(0, anchors.Sum(p => p.Y), 6);
            Assert.All(b.force.Nz, n => Assert.Equal(2000.0 / 4, n, 6));
            Assert.All(b.force.Vx, v => Assert.Equal(500.0 / 4, v, 6));

            var steel = b.result.Tension.Steel;
            Assert.True(steel.StrengthNominal > 0);
            Assert.Equal(500, steel.Demand, 6);
            Assert.Equal(steel.Demand / steel.Capacity, steel.DCR, 3);
            if (method != 3)
            {
                // ACI 318 17.6.1: phi Nsa.
                Assert.Equal(500 / (steel.PhiSteel * steel.StrengthNominal), steel.DCR, 6);
            }
            // The governing tension utilisation is the largest of the tension checks, the steel among them.
            Assert.True(b.result.Tension.DCR >= steel.DCR);
            Assert.True(b.result.Tension.DCR > 0 && b.result.Tension.DCR < 1);
        }

        [Fact]
        public void ASeismicDesignReducesTheConcreteBreakoutCapacityByPhiSeismic()
        {
            var slab = Calculate("DefaultValuesforCBPRectangularSlab", 40, "ACI 318-19", tension: 2000, shearX: 500);
            var b = slab._rectangularSlabBusinessObject;
            Assert.False(b.design.Actions.IsSeismic);
            var breakout = b.result.Tension.Breakout;
            double nominal = breakout.StrengthNominal, capacity = breakout.Capacity;

            // The actions screen's seismic design list: "Seismic (SDC C-F)".
            b.SelectedLoadState = LoadState.GetLoadStates().First(s => s.Value == 2);
            slab.CalculateRectangularSlab();

            // ACI 318 17.10.5.4: the concrete strength in tension is reduced by 0.75.
            Assert.True(b.design.Actions.IsSeismic);
            Assert.Equal(nominal, b.result.Tension.Breakout.StrengthNominal, 6);
            Assert.Equal(0.75, b.result.Tension.Breakout.Capacity / capacity, 4);
        }

        [Fact]
        public void TopOfDecksCastInBoltListHoldsTheHeadedBoltWhoseDesignCalculatesByHand()
        {
            var slab = Calculate("DefaultValuesforTopOfDeckMember", 40, "ACI 318-19", tension: 3000, shearX: 600);
            var b = slab._rectangularSlabBusinessObject;
            // The cast-in bolts the top-of-deck branch of the anchor panel (LoadProducts) lists beside its mechanical anchors.
            var bolts = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<DALRONO.TORMEREX.DataAccess.IRepository.IAnchorRepository>().GETCIPBoltsForCBPTODM(
                AnchorTypes.CIP, b.SelectedMethod.Value, Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType, Globals.Default.BaseMaterialId, Globals.Default.CurrentCulture);
            SlabHandCheckTests.PickHeadedBolt(b, Utilities.ToObservableCollectionFromList<DALRONO.TORMEREX.DataAccess.Entities.GETCIPBoltsForCBPTODMView, AnchorFamily>(bolts).Single());
            // The 1/2 in. headed bolt at hef 6 in. in a 9 in. topping (f'c 4000 psi, cracked), anchors at (+-4, +-3) in., an edge 5 in. beyond the +x anchors.
            b.BaseMaterialThickness = 9;
            b.PlateAndAnchorData.holeData.listAnchorPoints.ForEach(p => p.X = Math.Sign(p.X) * 4);
            b.EdgeCxPlus = "5";
            slab.CalculateRectangularSlab();

            var r = b.result;
            Assert.Empty(b.design.Errorskeys);
            // 17.6.1.2: Nsa = 0.1419 x 75,000 = 10,642.5 lb; 17.7.1.2 (a): Vsa = 0.6 Nsa = 6,385.5 lb.
            Assert.Equal(10642.5, r.Tension.Steel.StrengthNominal, 0.1);
            Assert.Equal(6385.5, r.Shear.Steel.StrengthNominal, 0.1);
            // 17.6.2: Nb = 24 x 63.2456 x 6^1.5 = 22,308.4 lb; ANc = (8 + 9 + 5) x (6 + 18) = 528 in.^2, ANco = 324 in.^2,
            // psi_ed,N = 0.7 + 0.3 x 5 / 9 = 0.8667: Ncbg = 31,507.15 lb. 17.6.3: Np = 8 x 0.291 x 4000 = 9,312 lb.
            Assert.Equal(31507.15, r.Tension.Breakout.StrengthNominal, 0.01);
            Assert.Equal(9312, r.Tension.Pullout.StrengthNominal, 0.01);
            // 17.7.2: le = 8 da = 4 in.: Vb = 7 x 8^0.2 x 0.7071 x 63.2456 x 5^1.5 = 5,305.0 lb; AVc / AVco = (7.5 + 6 + 7.5) x 7.5 / 112.5 = 1.4:
            // Vcbg = 7,427.0 lb.
            Assert.Equal(5305.0, r.Shear.Breakout.StrengthBasic, 0.1);
            Assert.Equal(7427.0, r.Shear.Breakout.StrengthNominal, 0.1);
        }
    }
}
