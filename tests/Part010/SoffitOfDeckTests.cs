using System.Collections.Generic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.Shared;
using Xunit;

namespace Tormerex.Tests.Part010
{
    [Collection("Part010 program")]
    public class SoffitOfDeckTests
    {
        [Fact]
        public void ASoffitAnchorInTheLowerFluteCarriesTheTensionAndItsSteelUtilisationIsTheDemandOverPhiNsa()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforSoffitOfDeckMember");
            Assert.Equal(DesignPresets.EDA_Straight_TaperedSteelAnchor, Globals.Default.SelectedDesignPreset);
            var member = SoffitOfDeckMember.Instance;
            var b = member._soffitOfDeckMemberBusinessObject;
            // As the input screen does for a design without a layout: one anchor at the origin.
            b.PlateAndAnchorData = new _2DLayoutData { holeData = new AnchorHoleLayoutData { listAnchorPoints = new List<AnchorPoint> { new AnchorPoint() } } };
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            // A tension of 1000 lb.
            b.ForceZAxis = 1000;
            b.ForceXAxis = b.ForceYAxis = 0;
            b.CanCalculate = b.IsDataPopulationComplete = true;

            member.CalculateSODM(nameof(b.ForceZAxis), 1000.0);

            Assert.Empty(b.design.Errorskeys);
            Assert.Equal(new[] { 1000.0 }, b.force.Nz);
            // The template's 3/8 in. anchor at 2.5 in. embedment: Ase,N 0.086 in2, futa 110000 psi,
            // so Nsa = 0.086 x 110000 = 9460 lb; brittle steel in tension, phi 0.65 (ACI 318-19 17.5.3):
            // phi Nsa = 6149 lb and the steel utilisation is 1000 / 6149 = 0.1626.
            var steel = b.result.Tension.Steel;
            Assert.Equal(1000, steel.Demand, 6);
            Assert.Equal(9460, steel.StrengthNominal, 6);
            Assert.Equal(1000 / (0.65 * 0.086 * 110000), steel.DCR, 4);
            // The governing tension check is at least the steel's, and the anchor holds.
            Assert.True(b.result.Tension.DCR >= steel.DCR && b.result.Tension.DCR < 1);
        }
    }
}
