using System;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using Xunit;
using InsertSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;
using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
using Rows = DALRONO.TORMEREX.UIPresentation.ExtensionMethods;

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

        [Fact]
        public void AnAnchorAloneInGroutedCrackedMasonryIsGovernedByPulloutAndItsUtilisationIsTheTensionOverPhiNp()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforMasonryCMUWall");
            var wall = MasonryCMUWall.Instance;
            var b = wall._CMUWallBusinessObject;
            Assert.Equal(1, b.SelectedFixtureType.Value);
            // What the screens do for a new design: the construction panel's defaults (grouted,
            // cracked, closed-end 8 in. units from Lookups.db), the wall layout's single anchor with
            // no plate outline (no coordinate list), and the actions panel's default loads (Fz 100 lb,
            // Fy -100 lb); the checks run through the template's "∞" Cx- edge.
            b.IsMasonryGrouting = b.IsMasonryCracking = true;
            b.SelectedMasonryUnitForm = DALRONO.TORMEREX.BusinessLogic.Models.MasonryUnitForm.GetUnitFormTypes().First(t => t.Value == 1);
            b.SelectedMasonryUnitSize = MasonryUnitSize.GetUnitSizeTypes().First(t => t.Value == 2);
            Assert.Equal(7.625, b.SelectedMasonryUnitSize.Width);
            b.PlateAndAnchorData = new _2DLayoutData { holeData = new AnchorHoleLayoutData { listAnchorPoints = new() { new AnchorPoint() } } };
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            Globals.Default.IsPlateExtendsConcrete = false;
            b.LoadFz = 100;
            b.LoadFy = -100;
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;

            wall.CalculateCMUWall();

            var r = b.Result.crResult;
            Assert.True(r.IsComplete && r.IsSatisfied);
            Assert.Empty(b.Errorskeys);
            // The template's 1/2 in. screw anchor at 3.25 in.: Nsa = 0.131 in2 x 110000 psi = 14410 lb,
            // brittle (phi 0.65); Np,cr 2900 lb (category 2, phi 0.55); Vsa 6150 lb (phi 0.60).
            Assert.Equal(100 / (0.65 * 14410), r.Utlizations[FailureModeType.N_Steel].Utilization, 6);
            Assert.Equal(100 / (0.60 * 6150), r.Utlizations[FailureModeType.V_Steel].Utilization, 6);
            // Pullout governs the tension: 100 / (0.55 x 2900) = 0.0627.
            Assert.Equal(FailureModeType.N_Pullout, r.Tension.ControllingFailuremode);
            Assert.Equal(100 / (0.55 * 2900), r.Tension.ControllingUtilizationData.Utilization, 6);
            // The checks run on past the "∞" Cx- edge and the missing outline: an empty Cy- edge stops them.
            b.FixtureEdgeYM = "";
            CommonValidations.DoMasonryPreCalculationChecks(b);
            Assert.False(b.CanContinueCalculations);
        }

        [Fact]
        public void AShearLoadThroughTheOnlyAnchorOfAPlateAtAFractionalPositionIsNotEccentric()
        {
            var wall = ProgramFixture.CalculateWall("DefaultValuesforMasonryCMUWall", 100, -100);
            var b = wall._CMUWallBusinessObject;
            b.SelectedFixtureType = new DALRONO.TORMEREX.BusinessLogic.Models.FixtureType { Value = (int)DALRONO.TORMEREX.BusinessLogic.FixtureTypes.Plate };
            // The plate's one anchor at X = 2.5 in., the shear Fy applied at that same X.
            b.PlateAndAnchorData.holeData.listAnchorPoints[0].X = 2.5;
            b.LocationX = 2.5;

            CommonValidations.DoMasonryPreCalculationChecks(b);

            Assert.DoesNotContain("AppliedShearLoadEccentricityXAxisErrorMessage", b.Errorskeys);
        }

        [Fact]
        public void AWedgeAnchorAloneInGroutedCrackedMasonryIsCheckedAsAnExpansionAnchorAndPulloutGoverns()
        {
            // The masonry test's wall under Fz 1200 lb and Fy -300 lb, its anchor then the CMU wall's 1/2 in. wedge
            // (the catalogue's masonry size and properties, base material 6) at hnom 4.375 in.
            var wall = ProgramFixture.CalculateWall("DefaultValuesforMasonryCMUWall", 1200, -300);
            var b = wall._CMUWallBusinessObject;
            var anchors = ServiceLocator.GetRequiredService<IAnchorRepository>();
            var size = Rows.ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorMasonryMechanicalView, AnchorSize>(
                anchors.GetAnchorsizesForSelectedAnchorMasonry<GetAnchorsizesForSelectedAnchorMasonryMechanicalView>(101, 1, 1, 11, 40, 6)).Single(s => s.AnchorDisplaySize == "1/2");
            size.AnchorSizeAdditionalPropertiesForMechanicalAnchors = Rows.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsMasonryView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>(
                anchors.LoadAdditionalPropertiesForMechanicalAnchorsMasonry<LoadAdditionalPropertiesForMechanicalAnchorsMasonryView>(101, 1, 1, 11, "1/2", 6));
            size.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = size.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Single(p => p.EmbedmentNominal == 4.375);
            b.SelectedAnchor.AnchorFamilyID = 101;
            b.SelectedAnchor.AnchorTypeID = 1;
            b.SelectedAnchorSize = size;
            b.SelectedHnom = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom { Name = "4.375", Value = 4.375 };

            wall.CalculateCMUWall();

            var r = b.Result.crResult;
            Assert.True(r.IsComplete && r.IsSatisfied);
            // Ductile steel (phi 0.75) on Nsa 11,615 lb; pullout category 1 (phi 0.65) on Np,cr 5,800 lb governs;
            // ductile steel in shear (phi 0.65) on Vsa 5,080 lb.
            Assert.Equal(1200 / (0.75 * 11615), r.Utlizations[FailureModeType.N_Steel].Utilization, 6);
            Assert.Equal(FailureModeType.N_Pullout, r.Tension.ControllingFailuremode);
            Assert.Equal(1200 / (0.65 * 5800), r.Tension.ControllingUtilizationData.Utilization, 6);
            Assert.Equal(300 / (0.65 * 5080), r.Utlizations[FailureModeType.V_Steel].Utilization, 6);
        }

        [Theory]
        [InlineData(1, 0.262872)]
        [InlineData(2, 0.263397)]
        public void AnAdhesiveAnchorAloneInGroutedCrackedMasonryCalculatesBondBreakoutAndSteelByHand(int unit, double breakout)
        {
            // The masonry test's wall (f'm 1500 psi = 10.342 MPa) under N 900 lb, V 500 lb (4.0034, 2.2241 kN), 24 in.
            // (609.6 mm) from every edge; its anchor PBM-E500 1/2 in. as the anchor and insert selectors pick it (the
            // masonry lists, the threaded rod's grade, the dry face-shell row), hef 4 in. (101.6 mm) from the row's list.
            double k = unit == 1 ? 1 : 25.4;
            var (wall, row) = WallWithPbmE500(unit, 900);
            var b = wall._CMUWallBusinessObject;
            b.SelectedHnom = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom { Value = Utilities.GetMasonryRangeOfValues(row.HefMin, row.HefMax).Single(h => h == 4 * k) };

            wall.CalculateCMUWall();

            var r = b.Result.crResult;
            Assert.DoesNotContain("RodToMaterial3DComponentErrorMessage", b.Errorskeys);
            // Bond: Na = tau,cr d hef pi = 368 x 0.5 x 4 x pi = 2,312.2 lb (2.537 MPa: 10.285 kN), phi 0.65: 0.5988.
            Assert.Equal(900 / (0.65 * 2312.21), r.Utlizations[FailureModeType.N_Bond].Utilization, 4);
            // Breakout: km f'm^0.5 hef^1.5 = 17 x 1500^0.5 x 4^1.5 = 5,267.3 lb (the row's metric km 7.1: 7.1 x 10.342^0.5 x
            // 101.6^1.5 = 23.383 kN), phi 0.65: 0.2629 (0.2634).
            Assert.Equal(breakout, r.Utlizations[FailureModeType.N_Breakout].Utilization, 4);
            // Steel (F1554 Gr. 36, ductile): Nsa = 0.1419 x 58,000 = 8,230.2 lb (91.55 mm2 x 399.9 MPa = 36.61 kN), phi 0.75;
            // Vsa = 0.6 Nsa = 4,938.1 lb, phi 0.65.
            Assert.Equal(900 / (0.75 * 8230.2), r.Utlizations[FailureModeType.N_Steel].Utilization, 4);
            Assert.Equal(500 / (0.65 * 4938.12), r.Utlizations[FailureModeType.V_Steel].Utilization, 4);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        // The CMU wall template (grouted, cracked, f'm 1500 psi) under N 700 lb, V (250, -400) lb (3.1138 kN, (1.1121, -1.7793) kN), its
        // PBM-S3 1/2 in. picked in the masonry anchor selector (as the design opens or set active puts it) at hnom 3.25 in. (82.55 mm).
        // AC058 pullout, category 2: 700 / (0.55 x 2900) = 43.89 % (3.1138 / (0.55 x 12.900 kN)); crushing (phi 0.5) 1750 (1500 x 0.131)^0.25
        // = 6,552 lb (29.145 kN): (250^2 + 400^2)^0.5 = 471.7 / (0.5 x 6,552) = 14.40 %.
        public void AScrewPickedInTheMasonryAnchorSelectorOfAMetricWallIsItsImperialTwin(int unit)
        {
            double f = unit == 1 ? 1 : 0.0044482216, k = unit == 1 ? 1 : 25.4;
            var wall = ProgramFixture.CalculateWall(unit == 1 ? "DefaultValuesforMasonryCMUWall" : "DefaultValuesforMasonryCMUWallMetric", 700 * f, -400 * f, unit);
            var b = wall._CMUWallBusinessObject;
            b.LoadFx = 250 * f;
            var selector = ProgramFixture.MasonryAnchorSelector();
            selector.SelectedMechanicalAnchor = selector.Anchors.Single(a => a.AnchorFamilyID == 102);
            selector.SelectedAnchorSize = selector.AnchorSizes.Single(s => s.AnchorDisplaySize == "1/2");
            // The embedment picker hands the selector the size's catalogue row of its hnom; the selector calculates the wall.
            b.SelectedHnom = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom { Value = 3.25 * k };
            Messenger.Default.Send(b.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Single(p => p.EmbedmentNominal == 3.25 * k), "SelectedHnom");

            var r = b.Result.crResult;
            Assert.Equal(new[] { 43.89, 14.40 }, new[] { r.Tension.ControllingUtilizationData.Utilization, r.Shear.ControllingUtilizationData.Utilization }.Select(u => Math.Round(u * 100, 2)));
        }

        [Fact]
        public void ASizePickedInTheAnchorTreeReplacesTheSizeTheMasonryAnchorSelectorHeld()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforMasonryCMUWall");
            var selector = ProgramFixture.MasonryAnchorSelector();
            selector.SelectedMechanicalAnchor = selector.Anchors.Single(a => a.AnchorFamilyID == 102);
            selector.SelectedAnchorSize = selector.AnchorSizes.Single(s => s.AnchorDisplaySize == "1/2");
            var material = selector.SelectedAnchorMaterial;

            // The tree's PBM-S3 3/8 in.: the selector reloads the screw's sizes and takes the tree's one.
            Messenger.Default.Send(new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize
            {
                AnchorFamilyId = 102, AnchorGroupId = 1, AnchorTypeId = 2, ConnectionStyleId = 1,
                MaterialID = material.MaterialID, MaterialGrade = material.MaterialGrade, AnchorDisplaySize = "3/8",
            }, "SelectedAnchorSizeFromAnchorTree");

            Assert.Equal("3/8", MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedAnchorSize.AnchorDisplaySize);
        }

        /// <summary>
        /// The masonry test's wall of the unit's template under N = tension and V 500 lb (in kN in metric), PBM-E500 1/2 in. picked as the
        /// masonry anchor and insert selectors pick it (the threaded rod's grade, the dry face-shell row), 24 in. (609.6 mm) from every
        /// edge; with the catalogue row it took.
        /// </summary>
        internal static (MasonryCMUWall, InsertSizeAdditionalPropertiesForAdhesiveAnchors) WallWithPbmE500(int unit, double tension)
        {
            double k = unit == 1 ? 1 : 25.4, f = unit == 1 ? 1 : 0.0044482216;
            var wall = ProgramFixture.CalculateWall(unit == 1 ? "DefaultValuesforMasonryCMUWall" : "DefaultValuesforMasonryCMUWallMetric", tension * f, -500 * f, unit);
            var b = wall._CMUWallBusinessObject;
            var anchors = ServiceLocator.GetRequiredService<IAnchorRepository>();
            b.SelectedAnchor = Rows.ToObservableCollectionFromList<GetAdhesiveAnchorsForMasonryView, AnchorFamily>(anchors.GetAdhesiveAnchorsForMasonry<GetAdhesiveAnchorsForMasonryView>(AnchorTypes.Adhesive, 1, 40, Globals.Default.DesignType)).Single(a => a.AnchorFamilyID == 201);
            var size = b.SelectedAnchorSize = Rows.ToObservableCollectionFromList<GetAnchorsizesForSelectedAnchorMasonryAdhesiveView, AnchorSize>(
                anchors.GetAnchorsizesForSelectedAnchorMasonry<GetAnchorsizesForSelectedAnchorMasonryAdhesiveView>(201, 2, 3, 0, 40, 6)).Single(s => s.AnchorDisplaySize == "1/2");
            var family = b.SelectedInsertFamilyType = new InsertFamilyType { InsertFamilyId = anchors.LoadInsertFamilyTypesForMasonry<LoadInsertFamilyTypesForMasonryAdhesiveView>(201, 2, 3, "1/2", Globals.Default.CurrentCulture).Single().InsertFamilyId };
            var insert = b.SelectedInsertSize = InsertSize.LoadAllInsertInsertSizesForMasonry(family.InsertFamilyId, 201, size, 1).Single(s => s.DisplayNominalDiameter == "1/2");
            b.SelectedInsertMaterialType = InsertMaterialType.LoadAllInsertMaterialTypeForCBP(family.InsertFamilyId, insert.OriginalDiameter, size, 1).Single();
            insert.InsertSizeAdditionalPropertiesForAdhesiveAnchors = InsertSize.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors(size, insert, b.SelectedInsertMaterialType, family, 1, 1, 0, true);
            var row = insert.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors = insert.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Single();
            b.FixtureEdgeXM = b.FixtureEdgeXP = b.FixtureEdgeYM = b.FixtureEdgeYP = (24 * k).ToString();
            return (wall, row);
        }
    }
}
