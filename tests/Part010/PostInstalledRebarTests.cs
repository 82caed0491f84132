/*
 * Opens each post-installed rebar module's start template (US customary units, ACI 318-19, the
 * OpenTemplate defaults), runs its calculation and recomputes the development length from the
 * business object's inputs. The PIRResultMessage arrives through the messenger during the
 * calculation, so each test registers before calculating. The recomputation takes psi_e, psi_s and
 * the area ratio from the message itself, so it checks the equation, its caps and its floors
 * rather than how those factors are looked up. Ld serves the lap splice, shear dowel and
 * structural wall tests; the starter bar and moment frame tests spell their equations out inline.
 */
using System;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using Xunit;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel, which matters here because every test
    /// rewrites Globals.Default and the module singletons.
    /// </summary>
    [Collection("Part010 program")]
    public class PostInstalledRebarTests
    {
        [Fact]
        public void StarterBarsDevelopmentLengthFollowsTheDevelopmentEquation()
        {
            ProgramFixture.OpenTemplate("SampleDataStarterBar");
            Assert.Equal(DesignPresets.StarterBar, Globals.Default.SelectedDesignPreset);
            PIRResultMessage result = null;
            // The test instance is the recipient; that is enough here because it registers for
            // only one message type.
            Messenger.Default.Register<PIRResultMessage>(this, m => result = m);

            StarterBar.Instance.CalculateStarterBars();

            var b = StarterBar.Instance._starterBarBusinessObject;
            // cb is the smaller of half the spacing and the edge distance: a 6 in. spacing with a
            // 4 in. edge gives cb = 3 in.
            double cb = Math.Min(b.PI_Spacing / 2, b.PI_Edge_Distance);
            // psi_t x psi_e is capped at 1.7 before psi_s multiplies it.
            double psi = Math.Min(b.PI_Psi_T * result.PsiE, 1.7) * result.PsiS;
            // With db 0.75 in., cb 3 in. and Ktr 0 the ratio is 4, which the cap cuts to 2.5.
            double confinement = Math.Min(2.5, (cb + b.Transverse_K_Factor) / b.PI_Diameter);
            double ld = 3.0 / 40 * b.PI_Diameter * b.PI_Yield / (b.LambdaA * Math.Sqrt(b.Base_Material_Strength)) * psi / confinement * result.AreaRatio;
            // The message carries the length as a one-decimal string, so the recomputed value,
            // floored at 12 in., is formatted the same way.
            Assert.Equal(string.Format("{0:0.0}", Math.Max(ld, 12.0)), result.DevelopmentLength);
        }

        [Fact]
        public void StarterBarsInAMemberThinnerThanTheirEmbedmentAreRejected()
        {
            ProgramFixture.OpenTemplate("SampleDataStarterBar");
            PIRResultMessage result = null;
            WarningsAndErrorsMessage warnings = null;
            // The messenger keeps one action per recipient, so each message gets its own.
            Messenger.Default.Register<PIRResultMessage>(new object(), m => result = m);
            Messenger.Default.Register<WarningsAndErrorsMessage>(new object(), m => warnings = m);
            var b = StarterBar.Instance._starterBarBusinessObject;

            StarterBar.Instance.CalculateStarterBars();
            // The template passes the thickness check, so the error expected later can only come
            // from the thinner member.
            Assert.DoesNotContain("PIRStarterBarPostValidateThicknessErrorMessage1", warnings.WarningsAndErrorsKeys);

            // The bar with its end cover no longer fits in the member.
            b.Thickness = double.Parse(result.DevelopmentLength) + b.EndCover - 1;
            StarterBar.Instance.CalculateStarterBars();

            Assert.Contains("PIRStarterBarPostValidateThicknessErrorMessage1", warnings.WarningsAndErrorsKeys);
            Assert.True(result.HasErrorsAndWarnings);
        }
        [Fact]
        public void StarterBarsReportTheTransverseReinforcementIndexTheyWereDesignedWith()
        {
            ProgramFixture.OpenTemplate("SampleDataStarterBar");
            PIRResultMessage result = null;
            Messenger.Default.Register<PIRResultMessage>(new object(), m => result = m);
            // A Ktr different from the template's shows that the reported value is the input and
            // not a default.
            StarterBar.Instance._starterBarBusinessObject.Transverse_K_Factor = 1;

            StarterBar.Instance.CalculateStarterBars();

            Assert.Equal(1, result.Ktr);
        }

        [Fact]
        public void ALapSpliceKeepsItsEndCoverAfterACalculationThatLeavesItOut()
        {
            ProgramFixture.OpenTemplate("SampleDataLapSplice");
            PIRResultMessage result = null;
            Messenger.Default.Register<PIRResultMessage>(new object(), m => result = m);
            var b = LapSplice.Instance._lapspliceBusinessObject;
            var drill = b.SelectedDrillBitType;
            int family = b.SelectedAnchor.AnchorFamilyID;
            // An end cover of 2 makes the drilled length differ visibly from ld.
            b.BMEndCover = 2;
            // Drill bit type 3 with anchor family 22 leaves the end cover out of that result only.
            b.SelectedDrillBitType = new DALRONO.TORMEREX.BusinessLogic.Models.DrillBitType { Value = "3", Name = drill.Name };
            b.SelectedAnchor.AnchorFamilyID = 22;
            LapSplice.Instance.CalculateLapSplice();

            // Both inputs are restored before recalculating, and result keeps only the last
            // message, so the assertion sees this second run.
            b.SelectedDrillBitType = drill;
            b.SelectedAnchor.AnchorFamilyID = family;
            LapSplice.Instance.CalculateLapSplice();

            // The drilled length is ld plus the end cover, compared at one decimal place, as both
            // are parsed from one-decimal strings.
            Assert.Equal(double.Parse(result.Ld) + 2, double.Parse(result.Ldrill), 1);
        }

            /// <summary>ACI 318 25.4.2.4 in inch-pound units: ld = 3/40 fy/(lambda sqrt f'c) psi_t psi_e psi_s / ((cb + Ktr)/db) db, at least 12 in.</summary>
        private static double Ld(double db, double fy, double spacing, double edge, double ktr, double psiT, double psiE, double psiS, double areaRatio, double lambda, double fc)
        {
            // This follows the same cb and confinement steps as the starter bar test, so both
            // equations stay aligned.
            double cb = Math.Min(spacing / 2, edge);
            double confinement = Math.Min(2.5, (cb + ktr) / db);
            double ld = 3.0 / 40 * db * fy / (lambda * Math.Sqrt(fc)) * Math.Min(psiT * psiE, 1.7) * psiS / confinement * areaRatio;
            // Below 12 in. the code minimum governs: a computed 9.4 in. returns 12.0.
            return Math.Max(ld, 12.0);
        }

        /// <summary>
        /// This matches the {0:0.0} strings the result messages carry.
        /// </summary>
        private static string OneDecimal(double value) => string.Format("{0:0.0}", value);


        [Fact]
        public void LapSpliceLengthIsTheDevelopmentLengthTimesTheSpliceClassFactor()
        {
            ProgramFixture.OpenTemplate("SampleDataLapSplice");
            Assert.Equal(DesignPresets.LapSplice, Globals.Default.SelectedDesignPreset);
            PIRResultMessage result = null;
            Messenger.Default.Register<PIRResultMessage>(new object(), m => result = m);
            var b = LapSplice.Instance._lapspliceBusinessObject;
            Assert.Equal(1, b.SelectedDesignClass1.Value); // straight pull

            LapSplice.Instance.CalculateLapSplice();

            double db = b.SelectedPIRInsertSize.NominalDiameter;
            // Ktr = 40 Atr / (s n) only when transverse reinforcement is calculated, otherwise 0;
            // Atr 0.22 in.², s 6 in. and n 2 give 40 x 0.22 / 12 = 0.733.
            double ktr = b.CalculateTraverseReinforcement ? 40 * b.Atr / (b.Str * b.Ntr) : 0;
            // psi_t is the selected location factor; an empty factor becomes 0 through
            // GetValueOrDefault.
            double ld = Ld(db, b.PI_Yield, b.PIBSpacing, b.PIBEdgeDistance, ktr, b.SelectedRPILocationFactor.Value.GetValueOrDefault(), result.PsiE, result.PsiS, result.AreaRatio, b.LambdaA, b.Strength);
            // A class A splice keeps ld and any other class takes 1.3 ld.
            double classFactor = b.SelectedDesignClass2.Value == DALRONO.TORMEREX.BusinessLogic.ClassEnum.ClassFactorType.ClassA ? 1.0 : 1.3;
            Assert.Equal(classFactor, result.SpliceClassFactor);
            Assert.Equal(OneDecimal(ld), result.PIRLdCalc);
            // The splice length rounds ld x class factor, not the rounded ld: ld 20.04 in class B
            // gives 26.1, not 26.0.
            Assert.Equal(OneDecimal(ld * classFactor), result.PIRLstCalc);
        }

        [Fact]
        public void ShearDowelsDevelopAtTheSmallerSpacing()
        {
            ProgramFixture.OpenTemplate("SampleDataShearDowels");
            Assert.Equal(DesignPresets.ShearDowels, Globals.Default.SelectedDesignPreset);
            PIRResultMessage result = null;
            Messenger.Default.Register<PIRResultMessage>(new object(), m => result = m);
            var b = ShearDowels.Instance._shearDowelsBusinessObject;

            ShearDowels.Instance.CalculateShearDowels();

            double db = b.SelectedInsertSize.NominalDiameter;
            // Dowels take the tighter of the two spacings as the spacing for cb, and no Ktr.
            double ld = Ld(db, b.PI_Yield, Math.Min(b.SpacingX, b.SpacingY), b.EdgeDistance, 0, b.LocationFactor.Value.GetValueOrDefault(), result.PsiE, result.PsiS, result.AreaRatio, b.LambdaA, b.Strength);
            Assert.Equal(OneDecimal(ld), result.DevelopmentLength);
        }

        [Fact]
        public void SpecialMomentFrameBarsFollowTheHookedBarLengthAcrossTheJoint()
        {
            ProgramFixture.OpenTemplate("SampleDataSpecialMomentFrame");
            Assert.Equal(DesignPresets.SpecialMomentFrame, Globals.Default.SelectedDesignPreset);
            PIRResultMessage result = null;
            Messenger.Default.Register<PIRResultMessage>(new object(), m => result = m);
            var b = SpecialMomentFrame.Instance._specialMomentFrameBusinessObject;

            SpecialMomentFrame.Instance.CalculateSpecialMomentFrame();

            // ACI 318 18.8.5: ldh = fy db / (65 sqrt f'c), at least 8 db and 6 in. (1.25 ldh, 10 db, 7.5 in. in lightweight concrete);
            // a straight bar needs 2.5 ldh, and the part outside the confined core counts 1.6 times.
            double db = b.SelectedInsertSize.NominalDiameter;
            // This is the basic hooked-bar length before its minimums.
            double ldh = b.PI_Yield * db / (65 * Math.Sqrt(b.Strength));
            // Material value 1 takes the normal-weight minimums; any other value takes the
            // lightweight ones.
            double hooked = b.SelectedMaterial.Value == 1 ? Math.Max(Math.Max(ldh, 8 * db), 6.0) : Math.Max(Math.Max(1.25 * ldh, 10 * db), 7.5);
            double straight = 2.5 * hooked;
            double t = b.WallThickness;
            // The part of the straight length beyond the wall thickness counts 1.6 times: hooked
            // 10 in., straight 25 in. and t 20 in. give 20 + 1.6 x 5 = 28 in., then times psi_e.
            double ld = (straight <= t ? straight : t + 1.6 * (straight - t)) * result.PsiE;
            Assert.Equal(OneDecimal(ld), result.DevelopmentLength);
        }

        [Fact]
        public void SpecialStructuralWallBarsDevelopTheExpectedYield()
        {
            ProgramFixture.OpenTemplate("SampleDataSpecialStructuralWall");
            Assert.Equal(DesignPresets.SpecialStructuralWall, Globals.Default.SelectedDesignPreset);
            PIRResultMessage result = null;
            Messenger.Default.Register<PIRResultMessage>(new object(), m => result = m);
            var b = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject;

            SpecialStructuralWall.Instance.CalculateSpecialStructuralWall();

            double db = b.SelectedInsertSize.NominalDiameter;
            // The wall reads its YE spacing, edge and location factor fields, with the area ratio
            // fixed at 1.
            double ld = Ld(db, b.PI_Yield, b.PIBSpacingYE, b.PIBEdgeDistanceYE, b.Transverse_K_Factor, b.LocationFactorYE.Value.GetValueOrDefault(), result.PsiE, result.PsiS, 1, b.LambdaA, b.Strength);
            // ACI 318 18.10.2.3: where yielding is expected the bars develop 1.25 fy.
            if (b.YieldExpected) ld *= 1.25;
            // A 20.0 in. ld with yielding expected is reported as 25.0.
            Assert.Equal(OneDecimal(ld), result.DevelopmentLength);
        }
    }
}
