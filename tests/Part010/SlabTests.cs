using System;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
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
    }
}
