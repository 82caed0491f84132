using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using Xunit;
using Rows = DALRONO.TORMEREX.UIPresentation.ExtensionMethods;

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

        [Fact]
        public void AHalfInchSoffitAnchorCalculatesOnAToppingOfItsHminAndOnAThinnerOneSaysWhyItDoesNot()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforSoffitOfDeckMember");
            var member = SoffitOfDeckMember.Instance;
            var b = member._soffitOfDeckMemberBusinessObject;
            // The anchor selector's 1/2 in. wedge: its soffit rows from the catalogue, the hnom row 2.75 in. (hef 2.25 in., hmin 4.5 in.).
            var rows = ServiceLocator.GetRequiredService<IAnchorRepository>()
                .LoadAdditionalPropertiesForMechanicalAnchorsSODM<LoadAdditionalPropertiesForMechanicalAnchorsSODMView>(101, 1, 1, 11, "1/2", 1);
            b.SelectedAnchor.AnchorFamilyID = 101;
            b.SelectedAnchor.AnchorTypeID = 1;
            b.SelectedAnchorSize.AnchorDisplaySize = "1/2";
            b.SelectedAnchorSize.AnchorDiameter = 0.5;
            b.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors =
                Rows.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsSODMView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>(rows);
            b.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors =
                b.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Single(p => p.EmbedmentNominal == 2.75);
            b.SelectedHnom = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom { Name = "2.75", Value = 2.75 };
            b.Hef = 2.25;
            // The template's 4x4 in. plate with one anchor at its centre, N 900 lb and V 350 lb.
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.ForceZAxis = 900;
            b.ForceXAxis = 350;
            b.ForceYAxis = 0;
            b.CanCalculate = b.IsDataPopulationComplete = true;

            // The template's 4 in. topping is thinner than the anchor's hmin: no anchor forces, and the design says why.
            member.CalculateSODM(nameof(b.ForceZAxis), 900.0);
            Assert.Equal(new[] { "4", "4.5" }, b.design.ErrorsParametersList["BaseMaterialThicknessErrorMessageCBP"]);

            // On a 4.5 in. topping it calculates (ACI 318-19 17.6.3, 17.7.1): pullout category 1, phi 0.65,
            // 900 / (0.65 x 2700 x sqrt(4000 / 2500)); ductile steel in shear, phi 0.65, 350 / (0.65 x 5080).
            b.BaseMaterialThickness = 4.5;
            Assert.DoesNotContain("BaseMaterialThicknessErrorMessageCBP", b.design.Errorskeys);
            Assert.Equal(new[] { 900.0 }, b.force.Nz);
            Assert.Equal(900 / (0.65 * 2700 * Math.Sqrt(4000 / 2500.0)), b.result.Tension.DCR, 6);
            Assert.Equal(350 / (0.65 * 5080), b.result.Shear.DCR, 6);
        }
    }
}
