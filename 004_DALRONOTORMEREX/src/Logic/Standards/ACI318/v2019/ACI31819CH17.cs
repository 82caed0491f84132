using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Conditions;
using DALRONO.TORMEREX.Data.Models.Conditions.Actions;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Standard;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Data.Models.Tables.Accounts;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019
{
    /// <summary>
    /// Chapter 17 Anchoring To Concrete
    /// </summary>
    public static partial class ACI31819CH17
    {
        #region Standard
        /// <summary>
        /// Standard Document Reference Information
        /// </summary>
        public static StandardDocument Standard
        {
            get
            {
                // A new instance is built on every get, so callers may modify the returned object
                // freely. "1/1" parses to the same date whether the culture reads month or day
                // first.
                return new StandardDocument()
                {
                    Title = "ACI 318-19",
                    DatePublished = DateTime.Parse("1/1/2019"),
                    DateRevised = DateTime.Parse("1/1/2022"),
                    Organization = new Organization() { },
                    Number = string.Empty,
                    Summary = string.Empty,
                    URL = "https://www.concrete.org/store/productdetail.aspx?ItemID=318U19&Language=English&Units=US_Units"
                };
            }
        }
        public static StrengthAnchorageACI318v19 EvaluateAnchorage(DesignCondition condition)
        {
            return new StrengthAnchorageACI318v19()
            {
                Condition = condition,
            };
        }
        #endregion
        #region Design Scope of Provisions
        /// <summary>
        /// Remarks regarding the design scope of provisions for anchoring to concrete.
        /// 
        /// <para>Relevant provisions:</para>
        /// <list type="bullet">
        ///     <item>[ACI318-19] 17.1    Scope of Provisions</item>
        ///     <item>[ACI318-19] 17.1.1  General</item>
        ///     <item>[ACI318-19] 17.1.2  General</item>
        ///     <item>[ACI318-19] 17.1.3  General</item>
        ///     <item>[ACI318-19] 17.1.4  General</item>
        ///     <item>[ACI318-19] 17.1.5  General</item>
        ///     <item>[ACI318-19] 17.1.6  General</item>
        /// </list>
        /// </summary>
        /// <param name="group"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Collection<Remark> RemarksOnScope(ClassifyAnchorGroup group, ClassifyAnchorType type)
        {
            Collection<Remark> remarks = new Collection<Remark>();
            remarks.Add(RemarkOnDesignApplication);
            remarks.Add(RemarkOnAnchorTypes);

            // The resetting remark applies only to post-installed anchors.
            if (group == ClassifyAnchorGroup.PostIn)
                remarks.Add(RemarkOnAnchorResetting);

            remarks.Add(RemarkOnFatigueOrImpact);

            // check if anchor type is defined
            if (!Enum.IsDefined(typeof(ClassifyAnchorType), (int)type))
                remarks.Add(RemarkOnExcludedAnchorTypes);

            remarks.Add(RemarkOnReinforcementAsAnchorage);
            return remarks;
        }
        /// <summary>
        /// Remark on the design application of the provisions of this chapter.
        /// </summary>
        public static Remark RemarkOnDesignApplication
        {
            get
            {
                return new Remark()
                {
                    Statement = "ACI318.Remark_17_1_1",
                    Reference = "ACI 318-19 17.1.1"
                };
            }
        }
        /// <summary>
        /// Remark on the anchor types the provisions of this chapter apply to.
        /// </summary>
        public static Remark RemarkOnAnchorTypes
        {
            get
            {
                return new Remark()
                {
                    Statement = "Provisions of this chapter apply to {...Anchor Type...}",
                    Reference = "ACI 318-19 17.1.2"
                };
            }
        }
        /// <summary>
        /// Remark on resetting of post-installed anchors.
        /// </summary>
        public static Remark RemarkOnAnchorResetting
        {
            get
            {
                return new Remark()
                {
                    Statement = "ACI318.Remark_17_1_3",
                    Reference = "ACI 318-19 17.1.3"
                };
            }
        }
        /// <summary>
        /// Remark on fatigue or impact loading.
        /// </summary>
        public static Remark RemarkOnFatigueOrImpact
        {
            get
            {
                return new Remark()
                {
                    Statement = "ACI318.Remark_17_1_4",
                    Reference = "ACI 318-19 17.1.4"
                };
            }
        }
        /// <summary>
        /// Remark on anchor types excluded from the provisions of this chapter.
        /// </summary>
        public static Remark RemarkOnExcludedAnchorTypes
        {
            get
            {
                return new Remark()
                {
                    Statement = "ACI318.Remark_17_1_5",
                    Reference = "ACI 318-19 17.1.5"
                };
            }
        }
        /// <summary>
        /// Remark on reinforcement used as anchorage.
        /// </summary>
        public static Remark RemarkOnReinforcementAsAnchorage
        {
            get
            {
                return new Remark()
                {
                    Statement = "...",
                    Reference = "ACI 318-19 17.1.6"
                };
            }
        }
        /// <summary>
        /// An important general design requirement in the seismic design of structures is ductility or its surrogate, 
        /// deformation capacity. In general, structures are permitted by the building code to be designed to resist 
        /// code-specified seismic loads that are well below those that would result from a structure responding 
        /// elastically. For this to be possible, the structure must have the capability to undergo inelastic deformations 
        /// under the design seismic loading. 
        /// </summary>
        /// <remarks>
        /// Anchors designed under the requirements of ACI 318 Appendix D do not have the same inherent capacity for 
        /// deformation capacity in the plastic range as do ductile structural steel elements. Because of this, the 
        /// requirements of ACI 318 Appendix D, in themselves, would not support using ductility-based building code 
        /// seismic design story loads or other loads that are only a fraction of the elastically generated elastic 
        /// response loads.
        /// </remarks>
        public static bool GeneralDesignConsiderations(ClassifyAnchorType type)
        {
            bool ductilityControls = false;

            // 17.1.2.2
            Angle angleAdhesives = Angle.FromDegrees(90);

            double lambdaA = 1.0d;

            CheckForPlasticAnalysisPermitted(ductilityControls);

            if (type == ClassifyAnchorType.PI_Adhesive)
            {
                var remark1 = RemarkOnRequiredConcreteAgeForAdhesives;
                RequireAdhesiveQualificationForInstallationDirection(angleAdhesives);
            }

            ComputeLambdaABreakout(lambdaA, type);
            ComputeLambdaABond(lambdaA);

            Remark remark2 = RemarkOnInstallationAndInspection;

            return true;
        }
        /// <summary>
        /// The seismic design of post-installed anchors, whether expansion, undercut, or adhesive 
        /// anchors, is based on brittle failure modes and, therefore, is required to meet the requirements 
        /// of ACI 318 17.10 for earthquake-resistant structures.
        /// </summary>
        public static bool CheckForPlasticAnalysisPermitted(bool ductilityControls)
        {
            return ductilityControls;
        }
        /// <summary>
        /// Refer to Section 4.5.4 for guidance on when to consider anchor group interaction effects.
        /// </summary>
        /// <returns></returns>
        public static bool ConsiderAnchorGroupEffects()
        {
            return true;
        }
        /// <summary>
        /// Apply the following remarks to the design documentation in relations to concrete bond strength.
        /// <para>Relevant Presentation</para>
        /// <list type="bullet">
        ///     <item>[ACI318-19] 17.1.2.2  General     The design provisions of this chapter are applicable for concrete
        ///                                             strength at the age the anchor is assigned the design loads.
        ///     </item>
        /// </list>
        /// </summary>
        public static Remark RemarkOnRequiredConcreteAgeForAdhesives
        {
            get
            {
                return new Remark()
                {
                    Statement = "ACI318.Remark_17_2_2",
                    Reference = "ACI 318-19 17.2.2"
                };
            }
        }
        /// <summary>
        /// Installation orientations that are uncertain relative to gravity (such as horizontal or 
        /// inverted) require qualification by the evaluation service. The qualification includes all 
        /// characteristics influenced by installation orientation.
        /// </summary>
        public static bool RequireAdhesiveQualificationForInstallationDirection(Angle angle)
        {
            // The bounds are inclusive: 0 and 180 degrees both pass, and anything outside that
            // range fails.
            return angle >= Angle.Zero && angle <= Angle.FromDegrees(180);
        }
        /// <summary>
        /// Compute the modification factor for concrete breakout strength.
        /// </summary>         
        /// <returns></returns>
        public static Variable<double> ComputeLambdaABreakout(double lambda , ClassifyAnchorType anchorType)
        {
            // ACI 318-19 17.2.4.1: in lightweight concrete (λ < 1) expansion, adhesive and screw
            // post-installed anchors get 0.8·λ; all other types, and normalweight concrete, keep λ.
            Variable<double> modification = ACI31819CH02.ACI_lambdaa;
            switch (anchorType)
            {
                case ClassifyAnchorType.PI_Expansion_TC:
                case ClassifyAnchorType.PI_Expansion_DC:
                case ClassifyAnchorType.PI_Adhesive:
                case ClassifyAnchorType.PI_Screw:
                    modification.Value = lambda < 1.0 ? 0.8d * lambda : lambda;
                    break;
                case ClassifyAnchorType.CI_ShearLug:
                case ClassifyAnchorType.None:
                default:
                    modification.Value = lambda;
                    break;
            };
            return modification;
        }
        /// <summary>
        /// Compute the modification factor for concrete bond strength.
        /// </summary>
        /// <returns></returns>
        public static Variable<double> ComputeLambdaABond(double lambda)
        {
            Variable<double> modification = ACI31819CH02.ACI_lambdaa;
            // Bond uses 0.6·λ in lightweight concrete (λ < 1); normalweight concrete keeps λ.
            modification.Value = lambda < 1.0 ? 0.6d * lambda : lambda;
            return modification;
        }
        /// <summary>
        /// Apply the following remark to the design documentation in relation to installation and inspection.
        /// <para>Relevant Presentation</para>
        /// <list type="bullet">
        ///     <item>[ACI318-19] 17.1.2.5  General     Post-installed adhesive anchors...shall be installed and 
        ///                                             inspected in accordance with ACI 318 Chapter 26.
        ///     </item>
        /// </list>
        /// </summary>
        public static Remark RemarkOnInstallationAndInspection
        {
            get
            {
                return new Remark()
                {
                    Statement = "ACI318.Remark_17_2_5",
                    Reference = "ACI 318-19 17.2.5"
                };
            }
        }
        #endregion
        #region Design Limitations
        /// <summary>
        /// Check that the given design conditions adhere to prescribed design limitations.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static Collection<TExpression> ValidateDesignLimitations(LimitConditions condition)
        {
            Inequality17031 CheckCompressiveStrength = SuitableConcreteCompressiveStrength(condition.Fpc, condition.AnchorGroup);
            Inequality17032 CheckBreakoutLimit = SuitableAnchorDiameterForBreakoutAnalysis(condition.Da);
            Inequality17033 CheckBondLimit = SuitableAdhesiveAnchorEmbedmentForBondAnalysis(condition.Da, condition.Hef);
            Inequality17034 CheckPryoutLimit = SuitableScrewAnchorEmbedmentForBreakoutAnalysis(condition.Da, condition.Hef);
            return new Collection<TExpression>()
            {
                CheckCompressiveStrength,
                CheckBreakoutLimit,
                CheckBondLimit,
                CheckPryoutLimit
            };
        }
        #region 17.3.1
        /// <summary>
        /// Create a design check related to the suitability of the anchor material to specified 
        /// concrete compressive strength.
        /// </summary>
        /// <param name="fpc"></param>
        /// <returns></returns>
        public static Inequality17031 SuitableConcreteCompressiveStrength(Pressure fpc, ClassifyAnchorGroup anchorGroup)
        {
            Variable<Pressure> fpcLimit = ACI31819CH02.ACI_fpc;
            fpcLimit.Value = fpc;
            return new Inequality17031(anchorGroup, fpcLimit);
        }
        #endregion
        #region 17.3.2
        /// <summary>
        /// Create a design check related to the suitability of the stated anchor diameter to the 
        /// concrete breakout provisions listed in the standard.
        /// </summary>
        /// <param name="da"></param>
        /// <returns></returns>
        public static Inequality17032 SuitableAnchorDiameterForBreakoutAnalysis(Length da)
        {
            Variable<Length> daLimit = ACI31819CH02.ACI_da;
            daLimit.Value = da;
            return new Inequality17032(daLimit);
        }
        #endregion
        #region 17.3.3
        /// <summary>
        /// Create a design check related to the suitability of the stated anchor diameter and 
        /// imbedment depth of an adhesive anchor to the concrete bond provisions listed in the standard.
        /// </summary>
        /// <param name="da"></param>
        /// <param name="hef"></param>
        /// <returns></returns>
        public static Inequality17033 SuitableAdhesiveAnchorEmbedmentForBondAnalysis(Length da, Length hef)
        {
            Variable<Length> daLimit = ACI31819CH02.ACI_da;
            daLimit.Value = da;
            Variable<Length> hefLimit = ACI31819CH02.ACI_hef;
            hefLimit.Value = hef;
            return new Inequality17033(daLimit, hefLimit);
        }
        #endregion
        #region 17.3.4
        /// <summary>
        /// Create a design check related to the suitability of the stated anchor diameter and 
        /// imbedment depth of a screw anchor to the concrete pryout provisions listed in the standard.
        /// </summary>
        /// <param name="da"></param>
        /// <param name="hef"></param>
        /// <returns></returns>
        public static Inequality17034 SuitableScrewAnchorEmbedmentForBreakoutAnalysis(Length da, Length hef)
        {
            Variable<Length> da_ = ACI31819CH02.ACI_da;
            da_.Value = da;
            Variable<Length> hef_ = ACI31819CH02.ACI_hef;
            hef_.Value = hef;
            return new Inequality17034(da_, hef_);
        }
        #endregion
        #endregion
        #region Load Conditions
        /// <summary>
        /// Check stated supplemental reinforcement against design limitations related to 
        /// geomtriy distance provisions listed in the standard.
        /// </summary>
        /// <returns></returns>
        public static bool SuitableGeometricDistances(bool hasSupplementalReinforcement)
        {
            // True only when no supplemental reinforcement is stated.
            return hasSupplementalReinforcement == false;
        }

        /// <summary>
        /// Compute factored load combinations.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, Resultant> ComputeFactoredLoadCombinations(bool user, Dictionary<LoadComponent, Resultant> components)
        {
            if (user)
            {
                return new Dictionary<string, Resultant>()
                {
                    { "U = Custom Resultant", new Resultant(){ Fx = Force.FromPoundsForce(1000), Fy = Force.Zero, Fz = Force.FromPoundsForce(1000), Mx = Torque.Zero, My = Torque.Zero, Mz = Torque.Zero} }
                };
            }
            return ACI31819CH05.ComputeRequiredStrengths(components); 
        }
        #endregion
        // Designer Defined Seismic Design Category
        public static bool RequireSeismicProvisions(SDC sdc)
        {
            // SDC C through F require the provisions; every other category, including A and B,
            // does not.
            if(sdc == SDC.C || sdc == SDC.D || sdc == SDC.E || sdc == SDC.F)
            {
                return true;
            }
            return false;
        }
        #region Design Strength
        /// <summary>
        /// This design strength subsection.
        /// </summary>
        public static class DesignStrength
        {
            #region 17.5.1
            /// <summary>
            /// Apply the following remark to the design documentation in relation to where strength reduction factors are defined
            /// in the relevant strength subsections.
            /// 
            /// <para>Relevant Presentation</para>
            /// <list type="bullet">
            ///     <item>[ACI318-19] 17.5.1.1  General             Strength reduction factors shall be in accordance with 17.5.2 through 17.5.3. </item>
            /// </list>
            /// </summary>
            public static Remark RemarkForStrengthReductionFactors
            {
                get
                {
                    return new Remark()
                    {
                        Statement = "ACI318.Remark_17_5_1_1",
                        Reference = "ACI 318-19 17.5.1.1"
                    };
                }
            }
            #region 17.5.1.2 -- Nominal Strength
            /// <summary>
            /// Apply the following remarks to the design documentation in relation to failure modes used in evaluating nominal strength.
            /// 
            /// <para>Relevant Presentation</para>
            /// <list type="bullet">
            ///     <item>[ACI318-19] 17.5.1.2(a)    General            Anchor steel failure</item>
            ///     <item>[ACI318-19] 17.5.1.2(b)    General            Concrete breakout failure</item>
            ///     <item>[ACI318-19] 17.5.1.2(c)    General            Concrete pulllout failure</item>
            ///     <item>[ACI318-19] 17.5.1.2(d)    General            Concrete side-face blowout failure</item>
            ///     <item>[ACI318-19] 17.5.1.2(e)    General            Adhesive anchor bond failure</item>
            ///     <item>[ACI318-19] 17.5.1.2(f)    General            Concrete pryout failure of screw anchors</item>
            ///     <item>[ACI318-19] 17.5.1.2(g)    General            Anchor reinforcement failure</item>
            /// </list>
            /// </summary>
            public static Remark RemarkOnNominalStrengths
            {
                get
                {
                    return new Remark();
                }
            }
            /// <summary>
            /// Compute the strength of anchor and their respective failure modes.
            /// </summary>
            /// <returns></returns>
            public static Dictionary<FailureModeType, IFailuremode> ComputeStrengthOfAnchors()
            {
                return new Dictionary<FailureModeType, IFailuremode>();
            }
            /// <summary>
            /// If the physical spacing of any two anchors is less than a critical factored spacing, 
            /// then their affect on each other must be considered.
            /// </summary>
            /// <param name="criticalSpacing"></param>
            /// <param name="anchor1"></param>
            /// <param name="anchor2"></param>
            /// <returns></returns>
            public static bool CheckAnchorSpacingForGroupEffects(Length criticalSpacing, PointXY anchor1, PointXY anchor2)
            {
                // Offsets are compared per axis. The pair counts as interacting when either the X
                // or the Y offset alone is below the critical spacing.
                Length x = anchor1.X - anchor2.X;
                Length y = anchor1.Y - anchor2.Y;

                if (x < Length.Zero) x *= -1;
                if (y < Length.Zero) y *= -1;
                if (x < criticalSpacing || y < criticalSpacing) return true;

                return false;
            } 
            #region 17.5.1.2 (b.i.1) -- Independent anchor tension breakout
            /// <summary>
            /// Compute the critical spacing of a tension group in branch [b.i.1].
            /// </summary>
            /// <param name="hef"></param>
            /// <returns></returns>
            public static Variable<Length> ComputeCriticalSpacingForGroupEffectsBreakoutN(Length hef)
            {
                Variable<Length> scN = ACI31819CH02.ACI_s;
                // For example, hef = 6 in gives a critical tension spacing of 18 in.
                scN.Value = 3 * hef;
                return scN;
            } 
            #endregion
            #region 17.5.1.2 (b.i.2) -- Independent anchor bond failure
            /// <summary>
            /// Compute the critical spacing of a tension group in branch [b.i.2].
            /// </summary>
            /// <param name="cNa"></param>
            /// <returns></returns>
            public static Variable<Length> ComputeCriticalSpacingForGroupEffectsBondN(Length cNa)
            {
                Variable<Length> scN = ACI31819CH02.ACI_s;
                // For example, cNa = 5 in gives a critical bond spacing of 10 in.
                scN.Value = 2 * cNa;
                return scN;
            } 
            #endregion
            #region 17.5.1.2 (b.ii.1) -- Independent anchor shear breakout
            /// <summary>
            /// Compute the critical spacing of a shear group in branch [b.ii.1].
            /// </summary>
            /// <param name="ca1"></param>
            /// <returns></returns>
            public static Variable<Length> ComputeCriticalSpacingForGroupEffectsBreakoutV(Length ca1)
            {
                Variable<Length> scV = ACI31819CH02.ACI_s;
                // For example, ca1 = 4 in gives a critical shear spacing of 12 in.
                scV.Value = 3 * ca1;
                return scV;
            } 
            #endregion
            #endregion
            #endregion
            #region 17.5.2 -- Ductile steel element
            public static bool CheckLoadCombinationDesignStrengthRequirements(Collection<Inequality17051> designChecks)
            {
                // All returns true for an empty collection, so no checks counts as satisfied.
                return designChecks.All((check) => { return check.Satisfied; });
            } 
            #endregion
            #region 17.5.2 -- Tension
            /// <summary>
            /// Validate the strength provision for steel strength of anchors in tension.
            /// </summary>
            /// <param name="phi"></param>
            /// <param name="nsa"></param>
            /// <param name="nua"></param>
            public static Inequality17051 ValidateTensionSteelStrength(Variable<double> phi, Variable<Force> nsa, Variable<Force> nua)
            {
                return new Inequality17051(phi, nsa, nua, "Table 17.5.2");
            }
            /// <summary>
            /// Valide the strength provision for breakout strength of anchors in tension.
            /// </summary>
            /// <param name="phi"></param>
            /// <param name="ncb"></param>
            /// <param name="nua"></param>
            public static Inequality17051 ValidateTensionBreakoutStrength(Variable<double> phi, Variable<Force> ncb, Variable<Force> nua)
            {
                return new Inequality17051(phi, ncb, nua, "Table 17.5.2");
            }
            /// <summary>
            /// Validate the strength provision for pullout strength of anchors in tension.
            /// </summary>
            /// <param name="phi"></param>
            /// <param name="npn"></param>
            /// <param name="nua"></param>
            public static Inequality17051 ValidateTensionPulloutStrength(Variable<double> phi, Variable<Force> npn, Variable<Force> nua)
            {
                return new Inequality17051(phi, npn, nua, "Table 17.5.2");
            }
            /// <summary>
            /// Validate the strength provision for side-face blowout strength of anchors in tension.
            /// </summary>
            /// <param name="phi"></param>
            /// <param name="nsb"></param>
            /// <param name="nua"></param>
            public static Inequality17051 ValidateTensionBlowoutStrength(Variable<double> phi, Variable<Force> nsb, Variable<Force> nua)
            {
                return new Inequality17051(phi, nsb, nua, "Table 17.5.2");
            }
            /// <summary>
            /// Validate the strength provision for bond strength of anchors in tension.
            /// </summary>
            /// <param name="phi"></param>
            /// <param name="na"></param>
            /// <param name="nua"></param>
            public static Inequality17051 ValidateTensionBondStrength(Variable<double> phi, Variable<Force> na, Variable<Force> nua)
            {
                return new Inequality17051(phi, na, nua, "Table 17.5.2");
            } 
            #endregion
            #region 17.5.2 -- Shear
            /// <summary>
            /// Validate the strength provision for steel strength of anchors in shear.
            /// </summary>
            /// <param name="phi"></param>
            /// <param name="vsa"></param>
            /// <param name="vua"></param>
            public static Inequality17051 ValidateShearSteelStrength(Variable<double> phi, Variable<Force> vsa, Variable<Force> vua)
            {
                return new Inequality17051(phi, vsa, vua, "Table 17.5.2");
            }
            /// <summary>
            /// Validate the strength provision for breakout strength of anchors in shear.
            /// </summary>
            /// <param name="phi"></param>
            /// <param name="vcb"></param>
            /// <param name="vua"></param>
            public static Inequality17051 ValidateShearBreakoutStrength(Variable<double> phi, Variable<Force> vcb, Variable<Force> vua)
            {
                return new Inequality17051(phi, vcb, vua, "Table 17.5.2");
            }
            /// <summary>
            /// Validate the strength provision for pryout strength of anchors in shear.
            /// </summary>
            /// <param name="phi"></param>
            /// <param name="vcp"></param>
            /// <param name="vua"></param>
            public static Inequality17051 ValidateShearPryoutStrength(Variable<double> phi, Variable<Force> vcp, Variable<Force> vua)
            {
                return new Inequality17051(phi, vcp, vua, "Table 17.5.2");
            } 
            #endregion
            #region 17.5.2 -- Overrides
            /// <summary>
            /// Check if a individual breakout strength computation can be ignored.
            /// </summary>
            /// <param name="anchorGroup"></param>
            /// <returns></returns>
            public static bool IgnoreBreakoutStrengthPermitted(ClassifyAnchorGroup anchorGroup)
            {
                // Only cast-in anchors may skip the individual breakout calculation.
                return anchorGroup == ClassifyAnchorGroup.CastIn;
            }
            /// <summary>
            /// Check if the tensile demand on the anchor is negligeble. FU < (0.2 * NSA)
            /// </summary>
            /// <returns></returns>
            public static bool IgnoreBreakoutStrengthTension()
            {
                return false;
            }
            /// <summary>
            /// Check if the the breakout strength in shear is negligeble.
            /// </summary>
            /// <returns></returns>
            public static bool IgnoreBreakoutStrengthShear()
            {
                int count = 0;          // one anchor
                bool weld = false;      // not welded

                // [a]
                if (count != 0 || weld == true) return true;

                // [b] conduct a single anchor analysis and account for the extent of cracking per 
                // Chapter 23 Prestressed Concrete.

                return false;
            }
            #endregion
            #region 17.5.2 -- Anchor Reinforcement Strength
            /// <summary>
            /// Apply the following remark to the design documentation relating to specifying the phi factor for anchor reinforcement.
            /// 
            /// <para>Relevant Presentation</para>
            /// <list type="bullet">
            ///     <item>[ACI318-19] 17.5.2.1.1    General         Strength reduction factor, phi, for anchor reinforcement shall be in accordance with 17.5.3</item>
            /// </list>
            /// </summary>
            public static Remark RemarkForAnchorReinforcementPhi
            {
                get
                {
                    return new Remark()
                    {
                        Statement = "Strength reduction factor, φ for anchor reinforcement shall be in accordance with 17.5.3.",
                        Reference = "ACI 318-19 17.5.2.1.1"
                    };
                }
            }
            #endregion
            #region 17.5.3 -- Ductile steel element
            /// <summary>
            /// Validate the strength provision for bond strength of an adhesive anchors under sustained tension loads.
            /// </summary>
            /// <param name="phi"></param>
            /// <param name="nba"></param>
            /// <param name="nuas"></param>
            public static Inequality170522 ValidateAdhesiveSustainedLoadingStrength(Variable<double> phi, Variable<Force> nba, Variable<Force> nuas)
            {
                return new Inequality170522(phi, nba, nuas);
            } 

            #endregion
            #region 17.5.3 -- Condition A and B
            /// <summary>
            /// Select the reduction factor phi for anchor reinforcement.
            /// </summary>
            /// <returns></returns>
            public static Variable<double> SelectReductionFactorAnchorReinforcement()
            {
                Variable<double> phi = ACI31819CH02.ACI_phi;
                phi.Value = 0.75d;
                phi.Reference = "17.5.3";
                return phi;
            }
            /// <summary>
            /// Select the reduction factor phi for condition A and B for ductile steel elements.
            /// </summary>
            /// <param name="isDuctile"></param>
            public static Variable<double> SelectReductionFactorSteel(bool isDuctile , LoadAxis axis)
            {
                Variable<double> phi = ACI31819CH02.ACI_phi;
                switch (axis)
                {
                    case LoadAxis.Axial:
                        // Axial (tension) steel gives 0.75 ductile and 0.65 brittle. Every other
                        // axis is treated as shear, giving 0.65 ductile and 0.60 brittle.
                        phi.Value = isDuctile ? 0.75d : 0.65d;
                        break;
                    default:
                        phi.Value = isDuctile ? 0.65d : 0.60d;
                        break;
                }
                phi.Reference = "Table 17.5.3(a)";
                return phi;
            } 
            #endregion
            #region 17.5.3 -- Concrete Breakout and Pryout Factors
            /// <summary>
            /// Select the reduction factor phi for concrete breakout strength in tension
            /// </summary>
            /// <param name="anchorGroup"></param>
            /// <param name="suppReinforcement"></param>
            /// <returns></returns>
            public static Variable<double> SelectReductionFactorConcreteN(bool hasSupplementalReiforcement, ClassifyAnchorGroup anchorGroup, ClassifyAnchorSensitivity anchorSensitivity)
            {
                Variable<double> phi = ACI31819CH02.ACI_phi;
                // With supplementary reinforcement, cast-in anchors get 0.75 and post-installed
                // categories 1/2/3 get 0.75/0.65/0.55. Without it the values are 0.70 and
                // 0.65/0.55/0.45.
                if (hasSupplementalReiforcement)
                {
                    if(anchorGroup == ClassifyAnchorGroup.CastIn)
                    {
                        phi.Value = 0.75d;
                    }
                    else
                    {
                        switch(anchorSensitivity)
                        {
                            case ClassifyAnchorSensitivity.Cat1:
                                phi.Value = 0.75d;
                                break;
                            case ClassifyAnchorSensitivity.Cat2:
                                phi.Value = 0.65d;
                                break;
                            case ClassifyAnchorSensitivity.Cat3:
                                phi.Value = 0.55d;
                                break;
                            case ClassifyAnchorSensitivity.None:
                            default:
                                // An undefined category gives φ = 0, which makes any design
                                // strength using it zero.
                                phi.Value = 0.0;
                                break;
                        }
                    }
                }
                else
                {
                    if (anchorGroup == ClassifyAnchorGroup.CastIn)
                    {
                        phi.Value = 0.70d;
                    }
                    else
                    {
                        switch (anchorSensitivity)
                        {
                            case ClassifyAnchorSensitivity.Cat1:
                                phi.Value = 0.65d;
                                break;
                            case ClassifyAnchorSensitivity.Cat2:
                                phi.Value = 0.55d;
                                break;
                            case ClassifyAnchorSensitivity.Cat3:
                                phi.Value = 0.45d;
                                break;
                            case ClassifyAnchorSensitivity.None:
                            default:
                                phi.Value = 0.0;
                                break;
                        }
                    }
                }
                phi.Reference = "Table 17.5.3(b)";
                return phi;
            }
            /// <summary>
            /// Select the reduction factor phi for concrete breakout strength in shear
            /// </summary>
            /// <returns></returns>
            public static Variable<double> SelectReductionFactorConcreteV(bool hasSupplementalReiforcement)
            {
                Variable<double> phi = ACI31819CH02.ACI_phi;
                // Shear breakout gets 0.75 with supplementary reinforcement and 0.70 without.
                phi.Value = hasSupplementalReiforcement ? 0.75 : 0.70;
                phi.Reference = "Table 17.5.3(a)";
                return phi;
            }
            /// <summary>
            /// Select the reduction factor phi for concrete pryout strength in shear
            /// </summary>
            /// <returns></returns>
            public static Variable<double> SelectReductionFactorSlipN(ClassifyAnchorGroup anchorGroup, ClassifyAnchorSensitivity anchorSensitivity)
            {
                Variable<double> phi = ACI31819CH02.ACI_phi;
                // Cast-in anchors get 0.70 and post-installed categories 1/2/3 get 0.65/0.55/0.45.
                // An undefined category gives 0.
                if (anchorGroup == ClassifyAnchorGroup.CastIn)
                {
                    phi.Value = 0.70d;
                }
                else
                {
                    switch (anchorSensitivity)
                    {
                        case ClassifyAnchorSensitivity.Cat1:
                            phi.Value = 0.65d;
                            break;
                        case ClassifyAnchorSensitivity.Cat2:
                            phi.Value = 0.55d;
                            break;
                        case ClassifyAnchorSensitivity.Cat3:
                            phi.Value = 0.45d;
                            break;
                        case ClassifyAnchorSensitivity.None:
                        default:
                            phi.Value = 0.0;
                            break;
                    }
                }
                phi.Reference = "Table 17.5.3(c)";
                return phi;
            } 
            /// <summary>
            /// Select the reduction factor phi for concrete pryout strength in shear
            /// </summary>
            /// <returns></returns>
            public static Variable<double> SelectReductionFactorSlipV()
            {
                Variable<double> phi = ACI31819CH02.ACI_phi;
                phi.Value = 0.70d;
                phi.Reference = "Table 17.5.3(c)";
                return phi;
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Tensile strength subsection.
        /// </summary>
        public static class Tensile
        {
            #region 17.6 -- Tensile Strength
            /// <summary>
            /// Compute the tensile strength of an anchor as defined by this subsection.
            /// </summary>
            /// <param name="condition"></param>
            /// <returns></returns>
            public static StrengthTension ComputeStrength(ConditionTension condition)
            {
                return new StrengthTension()
                {
                    Reference = "17.6",
                    Title = "Tensile Strength",
                    Condition = condition
                };
            } 
            #endregion
            #region 17.6.1 -- steel strength of anchors in tension
            /// <summary>
            /// Check the steel strength of anchors in tension, Nsa, of the related Tensile subsection.
            /// </summary>
            public static class Steel
            {
                /// <summary>
                /// Compute the steel strength of anchors in tension as defined by by the related Tensile subsection.
                /// </summary>
                /// <param name="condition"></param>
                /// <returns></returns>
                public static StrengthTensionSteel ComputeStrength(ConditionTensionSteel condition)
                {
                    return new StrengthTensionSteel()
                    {
                        Reference = "17.6.1",
                        Title = "Steel Strength of anchors in tension, Nsa",
                        Condition = condition
                    };
                }
                /// <summary>
                /// Apply the following remark to the design documentation in relation to the
                /// steel strength of anchors in tension, Nsa.
                /// 
                /// <para>Relevant Presentation</para>
                /// <list type="bullet">
                ///     <item>[ACI318-19] 17.6.1.1  General     Nominal steel strength Nsa, of a single anchor</item>
                ///     <item>[ACI318-19] 17.6.1.1  General     Nominal steel strength based on the properties of the 
                ///                                             anchor material and the physical dimensions of the anchors.
                ///     </item>
                /// </list>
                /// </summary>
                public static Remark RemarkOnNominalSteelStrengthTension
                {
                    get
                    {
                        return new Remark()
                        {
                            Statement = "Nominal steel strength is based on the properties of the anchor material and the physical " +
                                "dimensions of the anchors.",
                            Reference = "ACI 318-19 17.6.1.1"
                        };
                    }
                }
                /// <summary>
                /// Compute the nominal steel strength of anchors in tension.
                /// </summary>
                /// <param name="Asen"></param>
                /// <param name="Fya"></param>
                /// <param name="Futa"></param>
                /// <returns></returns>
                public static Equation170612 ComputeNominalSteelStrengthTension(Area Asen, Pressure Fya, Pressure Futa)
                {
                    Variable<Area> asen = ACI31819CH02.ACI_AseN;
                    asen.Value = Asen;
                    Variable<Pressure> fya = ACI31819CH02.ACI_fya;
                    fya.Value = Fya;
                    Variable<Pressure> futa = ACI31819CH02.ACI_futa;
                    futa.Value = Futa;
                    return new Equation170612(asen, fya, futa);
                }
            }
            #endregion
            #region 17.6.2 -- concrete breakout strength of anchors in tension
            /// <summary>
            /// Check the concrete breakout strength of anchors in tension, Ncb, for the related Tensile subsection.
            /// </summary>
            public static class Breakout
            {
                /// <summary>
                /// Compute the concrete breakout strength of anchors in tension, Ncb, for the related Tensile subsection.
                /// </summary>
                /// <param name="condition"></param>
                /// <returns></returns>
                public static StrengthTensionBreakout ComputeStrength(ConditionTensionBreakout condition)
                {
                    return new StrengthTensionBreakout()
                    {
                        Reference = "17.6.2",
                        Title = "Concrete breakout strength of anchors in tension, Ncb",
                        Condition = condition
                    };
                }
                #region 17.6.2.1.4 -- Back Fill Design Aid
                /// <summary>
                /// Return the maximum spacing between anchors (Smax) to be treated as a single anchor when all other provisions are satisfied.
                /// </summary>
                /// <param name="points"></param>
                /// <param name="hef"></param>
                /// <returns></returns>
                public static Length ComputeMaxSpacing(IList<PointXY> points, Length hef)
                {
                    // Spacings are compared per axis, not as diagonal distances. The result is the
                    // largest X or Y coordinate difference that does not exceed 3·hef, or zero for
                    // fewer than two points.
                    Length delimiter = 3 * hef;
                    if (points.Count < 2) return Length.Zero;
                    Length max = Length.Zero;
                    for (int i = 1; i < points.Count; i++)
                    {
                        for (int j = 0; j < points.Count - 1; j++)
                        {
                            Length dx = points[j].X - points[i].X;
                            Length dy = points[j].Y - points[i].Y;
                            // Differences are signed, so only positive ones can raise the maximum.
                            // A negative difference is still at most the limit but never exceeds a
                            // max that starts at zero.
                            if (dx <= delimiter) max = dx > max ? dx : max;
                            if (dy <= delimiter) max = dy > max ? dy : max;
                        }
                    }
                    return max;
                }
                /// <summary>
                /// Return the maximum distance to the edges of the concrete to be treated as a single anchor when all other provisions are satisfied.
                /// </summary>
                /// <param name="points"></param>
                /// <param name="boundry"></param>
                /// <param name="hef"></param>
                /// <returns></returns>
                public static Length ComputeMaxEdge(IList<PointXY> points, Boundry boundry, Length hef)
                {
                    Length delimiter = 1.5 * hef;
                    return Length.Zero;
                } 
                /// <summary>
                /// Returns true if an anchor is alone, else returns false.
                /// </summary>
                /// <param name="count"></param>
                /// <returns></returns>
                public static bool CheckForAnchorGroup(int count)
                {
                    // True means a group (more than one anchor). A count of one or zero gives
                    // false.
                    return count > 1;
                }
                #endregion
                #region 17.6.2.2.1 -- Calculation of Ncb/Ncbg using Equation 17.6.2.1a
                /// <summary>
                /// Compute the nominal breakout strength of a single anchor through equation 17.6.2.1a.
                /// </summary>
                /// <returns></returns>
                public static Equation170621A ComputeNominalBreakoutStrengthTension(Variable<Area> anc, Variable<Area> anco, Variable<double> psiedn, Variable<double> psicn, Variable<double> psicpn, Variable<Force> nb)
                {
                    return new Equation170621A(anc, anco, psiedn, psicn, psicpn, nb);
                } 
                #endregion
                #region 17.6.2.2.2a -- Calculation of Ncb/Ncbg using Equation 17.6.2.2a
                /// <summary>
                /// Compute the nominal breakout of a group of anchors through equation 17.6.2.2a.
                /// </summary>
                /// <param name="anc"></param>
                /// <param name="anco"></param>
                /// <param name="psiedn"></param>
                /// <param name="psicn"></param>
                /// <param name="psicpn"></param>
                /// <param name="psiecn"></param>
                /// <param name="nb"></param>
                /// <returns></returns>
                public static Equation170621B ComputeNominalBreakoutStrengthTension(Variable<Area> anc, Variable<Area> anco, Variable<double> psiedn, Variable<double> psicn, Variable<double> psicpn, Variable<double> psiecn, Variable<Force> nb)
                {
                    return new Equation170621B(anc, anco, psiedn, psicn, psicpn, psiecn, nb);
                }
                #endregion
                #region 17.6.2.2.5 -- Calculation of Anc
                /// <summary>
                /// Computes the actual projected area for an anchor or a group of anchors as the largest 
                /// projected area that is geometrically possible on the presumed failure plane.
                /// </summary>
                /// <returns></returns>
                public static Area ComputeActualProjectedArea(Length hef, Length projectionExtension, Area anco, IEnumerable<PointXY> pointsTension, Boundry substrate)
                {
                    // Tension loaded points are null, set area to zero
                    if (!pointsTension.Any()) return Area.Zero;
                    // Theoretical area based on concrete edge distance
                    Area theoretical = Projections.ComputeProjectionAreaRectilinear(1.5d * hef + projectionExtension, pointsTension, substrate);
                    // User defined area, N multiplied by the reference area 
                    Area user = (double)pointsTension.Count() * anco;
                    // Use the lesser of the theoretical area and the user defined area
                    return theoretical > user ? user : theoretical;
                }
                #endregion
                #region 17.6.2.2.6 -- Calculation of d'
                /// <summary>
                /// Compute the embedment depth
                /// </summary>
                /// <param name="camax"></param>
                /// <param name="spacing"></param>
                /// <returns></returns>
                public static Variable<Length> ComputeEffectiveEmbedmentPrime(Length camax, Length spacing)
                {
                    // hef' is the larger of ca,max/1.5 and s/3. For example, ca,max = 6 in and s =
                    // 9 in give max(4, 3) = 4 in.
                    Length cPrime = camax / 1.5;
                    Length sPrime = spacing / 3.0;
                    Length hefPrime = cPrime > sPrime ? cPrime : sPrime;
                    Variable<Length> hefP = ACI31819CH02.ACI_hefPrime;
                    hefP.Value = hefPrime;
                    return hefP;
                }
                #endregion
                #region 17.4.6.2.2.6 -- Checking for Groups on two sides
                public static bool CheckForMultipleInfluencingEdges(Boundry substrate, Boundry anchorGroup, Length hef)
                {
                    // A substrate with fewer than four outline points, or an empty anchor outline,
                    // is reported as not edge-limited.
                    if (substrate.Outline.Count < 4 || anchorGroup.Outline.Count < 1)
                    {
                        return false;
                    }
                    int count = 0;
                    // An edge counts when the anchor group's bounding box is within 1.5·hef of it.
                    // The result is true only when three or four edges are that close.
                    Length distance = 1.5 * hef;
                    if (substrate.XMax - anchorGroup.XMax <= distance) count++;
                    if (substrate.YMax - anchorGroup.YMax <= distance) count++;
                    if (anchorGroup.XMin - substrate.XMin <= distance) count++;
                    if (anchorGroup.YMin - substrate.YMin <= distance) count++;
                    return count > 2;
                }
                #endregion
                #region 17.4.6.2.2.7 -- Plate or Washer cast into concrete
                public static Length ComputePlateWasherProjectionExtension(bool hasPlateOrWasher)
                {
                    return Length.Zero;
                }
                #endregion
                #region 17.6.2.3.1 -- Calculation of Ancø
                /// <summary>
                /// Maximum projected area for anchors away from slab end.
                /// </summary>
                /// <param name="hef"></param>
                /// <returns></returns>
                public static Equation1706214 ComputeMaximumProjectedArea(Variable<Length> hef)
                {
                    return new Equation1706214(hef);
                }
                #endregion
                #region 17.6.2.4.1a -- Calculation of Nb
                /// <summary>
                /// Computes the basic nominal breakout strength in tension of a single cast-in or post-installed anchor in 
                /// concrete.
                /// </summary>
                /// <param name="kc"></param>
                /// <param name="lambdaA"></param>
                /// <param name="fpc"></param>
                /// <param name="hef"></param>
                /// <returns></returns>
                public static Equation1706221 ComputeBasicConcreteBreakoutStrengthSingle(double kc, Variable<double> lambdaA, Pressure fpc, Variable<Length> hef)
                {
                    Variable<double> KC = ACI31819CH02.ACI_kc;
                    KC.Value = kc;
                    Variable<Pressure> FPC = ACI31819CH02.ACI_fprimec;
                    FPC.Value = fpc;
                    return new Equation1706221(KC, lambdaA, FPC, hef);
                }
                /// <summary>
                /// Returns the coefficient for breakout strength in uncracked concrete used to compute Nb and Vb according to anchor group categorization.
                /// </summary>
                /// <param name="ag"></param>
                /// <returns></returns>
                public static Variable<double> GetBasicConcreteBreakoutCoefficient(ClassifyAnchorGroup ag)
                {
                    Variable<double> kc = ACI31819CH02.ACI_kc;
                    switch (ag)
                    {
                        case ClassifyAnchorGroup.CastIn:
                            kc.Value = 24;
                            break;
                        case ClassifyAnchorGroup.PostIn:
                            kc.Value = 17;
                            break;
                        case ClassifyAnchorGroup.None:
                        default:
                            kc.Value = 0;
                            break;
                    }
                    return kc;
                }
                /// <summary>
                /// Computes the coefficient for breakout strength in uncracked concrete used to compute Nb and Vb when provided by an approval document.
                /// </summary>
                /// <param name="kcApproval"></param>
                /// <returns></returns>
                public static Variable<double> GetBasicConcreteBreakoutCoefficient(double kcApproval)
                {
                    Variable<double> kc = ACI31819CH02.ACI_kc;
                    // Approval values above 24 are capped at 24. Lower values are used as given,
                    // including zero or negatives.
                    kc.Value = kcApproval > 24d ? 24d : kcApproval;
                    return kc;
                }
                #endregion
                #region 17.6.2.4.1b -- Calculation of Nb
                /// <summary>
                /// Computes the basic nominal breakout strength in tension of a single cast-in anchor in concrete.
                /// </summary>
                /// <param name="lambdaA"></param>
                /// <param name="fpc"></param>
                /// <param name="hef"></param>
                /// <returns></returns>
                public static Equation1706223 ComputeBasicConcreteBreakoutStrengthSingleCIP(Variable<double> lambdaA, Pressure fpc, Variable<Length> hef)
                {
                    Variable<Pressure> FPC = ACI31819CH02.ACI_fprimec;
                    FPC.Value = fpc;
                    return new Equation1706223(lambdaA, FPC, hef);
                }
                #endregion
                #region 17.6.2.4.2 -- Calculation of psiecN
                /// <summary>
                /// Compute the eccentricity modification factor for a single anchor.
                /// </summary>
                /// <param name="eNprime"></param>
                /// <param name="hef"></param>
                /// <returns></returns>
                public static Equation1706231 ComputeModificationFactorBreakoutEccentricity(Length eNprime, Variable<Length> hef)
                {
                    Variable<Length> enprime = ACI31819CH02.ACI_eNPrime;
                    enprime.Value = eNprime;
                    return new Equation1706231(enprime, hef, "?");
                }
                /// <summary>
                /// Select tension loaded anchors from anchors
                /// </summary>
                /// <param name="anchors"></param>
                /// <returns></returns>
                public static Dictionary<PointXY, Force> GetTensionLoadedAnchors(Dictionary<PointXY, Force> anchors)
                {
                    // Zero forces are excluded along with compression, so an unloaded anchor never
                    // enters the eccentricity calculation.
                    return anchors.Where( a => {return a.Value > Force.Zero; } )
                                        .ToDictionary(v => v.Key, v => v.Value);
                }
                #region 17.6.2.4.2 -- Calculation of psiecN
                /// <summary>
                /// Compute the eccentricity modification factor for a group of anchors.
                /// </summary>
                /// <param name="anchors"></param>
                /// <param name="hef"></param>
                /// <returns></returns>
                public static Equation1706233 ComputeModificationFactorBreakoutEccentricity(Dictionary<PointXY, Force> anchors, Variable<Length> hef)
                {
                    return new Equation1706233(anchors, hef);
                }
                #endregion
                #endregion
                #region 17.6.2.4.3 -- Calculation of psiedN
                /// <summary>
                /// Calculate the eccentricity modification factor for concrete breakout strength using equation 17.6.2.4.3a.
                /// </summary>
                /// <param name="camin"></param>
                /// <param name="hef"></param>
                /// <returns></returns>
                public static Equation1706241 ComputeModificationFactorBreakoutEdgeEffect(Variable<Length> camin, Variable<Length> hef)
                {
                    return new Equation1706241(camin, hef);
                }
                #endregion
                #region 17.6.2.4.4a -- Calculation of psicN
                /// <summary>
                /// Calculate the cracked/uncracked modification factor for breakout strength in tension.
                /// </summary>
                /// <param name="isServiceLoadCracked"></param>
                /// <param name="anchorGroup"></param>
                /// <param name="kc"></param>
                /// <param name="psiCnTest"></param>
                /// <returns></returns>
                public static Variable<double> ComputeModificationFactorBreakoutCracking(bool isServiceLoadCracked, ClassifyAnchorGroup anchorGroup, double kc, double psiCnTest = 0.0)
                {
                    Variable<double> psiCn = ACI31819CH02.ACI_PsicN;
                    // A positive test value overrides every rule below. Zero, the default, means
                    // no test value is supplied.
                    if(psiCnTest > 0.0)
                    {
                        psiCn.Value = psiCnTest;
                        return psiCn;
                    }
                    double psiCnValue = 1.0;
                    // Cracked concrete keeps 1.0. Uncracked concrete gives 1.25 for cast-in
                    // anchors, 1.4 for post-installed anchors only when kc is exactly 17, and
                    // otherwise stays at 1.0.
                    if(!isServiceLoadCracked)
                    {
                        // unless it can be demonstrated by the analysis that the cracking does not occur at service load 
                        if (anchorGroup == ClassifyAnchorGroup.CastIn)
                        {
                            psiCnValue = 1.25;
                        }
                        else if (kc == 17)
                        {
                            psiCnValue = 1.4;
                        }
                    }
                    psiCn.Value = psiCnValue;
                    return psiCn;
                }
                /// <summary>
                /// Check that anchors qualified for cracked concrete are in cracked concrete.
                /// </summary>
                /// <param name="CrackQualified"></param>
                /// <returns></returns>
                public static Validation CheckAnchorQualifiesForCrackedConcrete(bool CrackQualified)
                {
                    if(CrackQualified == false)
                    {
                        return new Validation()
                        {
                            Ignorable = false,
                            Statement = "",
                            Reference = "",
                            Code = ValidationCode.NONE,
                            Type = ValidationType.STOP
                        };
                    }
                    return new Validation();
                }
                /// <summary>
                /// Check if anchor has supplementary reinforcement to confine anchor to concrete member.
                /// </summary>
                /// <returns></returns>
                public static Validation CheckFlexuralReinforcement()
                {
                    return new Validation();
                }
                #endregion
                #region 17.6.2.4.6 -- calculation of psicpN
                public static Equation1706261 ComputeModificationFactorBreakoutSplitting(Variable<Length> hef, Variable<Length> cac, Variable<Length> camin)
                {
                    return new Equation1706261(camin, cac, hef);
                }
                /// <summary>
                /// Select the modification factor for concrete breakout strength in tension, psiCpN, according to the 
                /// indicated section on splitting.
                /// </summary>
                /// <returns></returns>
                public static Variable<double> ComputeModificationFactorBreakoutSplitting()
                {
                    Variable<double> psicpn = ACI31819CH02.ACI_PsicpN;
                    psicpn.Value = 1.0;
                    psicpn.Reference = "ACI 318-19 17.6.2.6.2";
                    return psicpn;
                }
                #endregion
            } 
            #endregion
            #region 17.6.3 -- pullout strength of single anchor in tension
            /// <summary>
            /// Check the pullout strength of a cast-in or post-installed anchor in tension, Npn, for the related Tensile subsection.
            /// </summary>
            public static class Pullout
            {
                /// <summary>
                /// Compute the pullout strength of a cast-in or post-installed anchor in tension, Npn, for the related Tensile subsection.
                /// </summary>
                /// <param name="condition"></param>
                /// <returns></returns>
                public static StrengthTensionPullout ComputeStrength(ConditionTensionPullout condition)
                {
                    return new StrengthTensionPullout()
                    {
                        Reference = "17.6.3",
                        Title = "Pullout Strength of a single cast-in anchor or a single post-installed expansion, screw, or undercut anchor in tension, Npn",
                        Condition = condition
                    };
                }
                #region 17.6.3.2 -- Calculation of Npn inequality
                /// <summary>
                /// Compute the nominal pullout strength, Npn, in tension by inequality equation 17.6.3.2a.
                /// </summary>
                /// <param name="psiCp"></param>
                /// <param name="np"></param>
                /// <returns></returns>
                public static Equation170631 ComputeNominalPulloutStrength(Variable<double> psiCp, Variable<Force> np)
                {
                    return new Equation170631(psiCp, np);
                }
                #endregion
                #region 17.6.3.2.1 -- Calculation of Np
                /// <summary>
                /// Set the basic pullout strength for bonded and unbonded complete headed bonded anchors to zero.
                /// </summary>
                /// <returns></returns>
                public static Variable<Force> SetBasicPulloutStrength()
                {
                    Variable<Force> np = ACI31819CH02.ACI_Np;
                    np.Value = Force.Zero;
                    return np;
                } 
                /// <summary>
                /// Select the basic pullout strength from the anchors corresponding approval document.
                /// </summary>
                /// <param name="isSeismic"></param>
                /// <param name="isServiceLoadCracked"></param>
                /// <param name="strengths"></param>
                /// <param name="memberStrength"></param>
                /// <returns></returns>
                public static Variable<Force> GetBasicPulloutStrengthPostInstalled(bool isSeismic, bool isServiceLoadCracked, Dictionary<StrengthLevel, StrengthPullout> strengths, Pressure memberStrength)
                {
                    Variable<Force> np = ACI31819CH02.ACI_Np;
                    // Seismic strength takes precedence over cracked, and cracked takes precedence
                    // over uncracked. The dictionary must hold the chosen level or
                    // KeyNotFoundException is thrown. Each value is normalised to the member's
                    // concrete strength.
                    np.Value = isSeismic ? strengths[StrengthLevel.EQ].Normalize(memberStrength) : 
                               isServiceLoadCracked ? strengths[StrengthLevel.CR].Normalize(memberStrength) : 
                               strengths[StrengthLevel.UC].Normalize(memberStrength);
                    return np;
                }
                /// <summary>
                /// Compute the basic pullout strength for cast-in anchors of configurations #1, #2, and #4 and post-installed grouted anchors 
                /// from their corresponding qualification document which is ACI 355.1.
                /// </summary>
                /// <returns></returns>
                public static Variable<Force> ComputeBasicPulloutStrengthBolts()
                {
                    Variable<Force> np = ACI31819CH02.ACI_Np;
                    np.Value = Force.Zero;
                    return np;
                } 
                #endregion
                #region 17.6.3.2.2a -- Calculation of Np
                /// <summary>
                /// Compute the basic bearing pullout strength of bolt bolt anchors in premium grout specified by ACI 355.1.
                /// </summary>
                /// <param name="abrg"></param>
                /// <param name="fpc"></param>
                /// <returns></returns>
                public static Equation1706322A ComputeBasicPulloutStrengthBoltsHeaded(Area abrg, Pressure fpc)
                {
                    Variable<Pressure> fpC = ACI31819CH02.ACI_fprimec;
                    fpC.Value = fpc;
                    Variable<Area> abrG = ACI31819CH02.ACI_Abrg;
                    abrG.Value = abrg;
                    return new Equation1706322A(fpC, abrG);
                } 
                #endregion
                #region 17.6.3.2.2b -- Calculation of Np
                /// <summary>
                /// Compute the basic bearing pullout strength of hooked bolt bolts.
                /// </summary>
                /// <param name="fpc"></param>
                /// <param name="eh"></param>
                /// <param name="da"></param>
                /// <returns></returns>
                public static Equation1706322B ComputeBasicPulloutStrengthBoltsHooked(Pressure fpc, Length eh, Length da)
                {
                    Variable<Pressure> fpC = ACI31819CH02.ACI_fprimec;
                    fpC.Value = fpc;
                    Variable<Length> eH = ACI31819CH02.ACI_eh;
                    eH.Value = eh;
                    Variable<Length> DA = ACI31819CH02.ACI_da;
                    DA.Value = da;
                    return new Equation1706322B(fpC, eH, DA);
                } 
                #endregion
                #region 17.6.3.3.1 -- Calculation of psicP
                /// <summary>
                /// Compute the modification factors for anchors governed by pullout strength.
                /// </summary>
                /// <param name="group"></param>
                /// <param name="isServiceLoadCracked"></param>
                /// <returns></returns>
                public static Variable<double> ComputeModificationFactorPulloutCracking(ClassifyAnchorGroup group, bool isServiceLoadCracked)
                {
                    Variable<double> psicp = ACI31819CH02.ACI_PsicP;
                    switch(group)
                    {
                        // Post-installed anchors get 1.0: their tested pullout strengths
                        // already stand for the cracked or uncracked member.
                        case ClassifyAnchorGroup.PostIn:
                            psicp.Value = 1.0;
                            return psicp;
                        case ClassifyAnchorGroup.CastIn:
                        default:
                            // A cracked member gives 1.0 and an uncracked member gives 1.4. Only
                            // this branch sets a reference on the factor.
                            psicp.Value = isServiceLoadCracked == true ? 1.0 : 1.4;
                            psicp.Reference = "17.6.3.3.1";
                            return psicp;
                    }
                }
                #endregion
            } 
            #endregion
            #region 17.6.4 -- Side face blowout
            /// <summary>
            /// Check the side-face blowout strength of a single headed anchor in tension, Nsb, for the related Tensile subsection.
            /// </summary>
            public static class Blowout
            {
                /// <summary>
                /// Compute the side-face blowout strength of a single headed anchor in tension, Nsb, for the related Tensile subsection.
                /// </summary>
                /// <param name="condition"></param>
                /// <returns></returns>
                public static StrengthTensionBlowout ComputeStrength(ConditionTensionBlowout condition)
                {
                    return new StrengthTensionBlowout()
                    {
                        Reference = "17.6.4",
                        Title = "Concrete side-face blowout strength of headed anchors in tension, Nsb",
                        Condition = condition
                    };
                } 
                /// <summary>
                /// Computes the nominal blowout strength of a single anchor.
                /// </summary>
                /// <param name="ca1"></param>
                /// <param name="abrg"></param>
                /// <param name="lambdaA"></param>
                /// <param name="fpc"></param>
                /// <returns></returns>
                public static Equation170641 ComputeNominalBlowoutStrengthSingle(Variable<Length> ca1, Area abrg, Variable<double> lambdaA, Pressure fpc)
                {
                    Variable<Area> aBRG = ACI31819CH02.ACI_Abrg;
                    aBRG.Value = abrg;
                    Variable<Pressure> fpC = ACI31819CH02.ACI_fpc;
                    fpC.Value = fpc;
                    return new Equation170641(ca1, aBRG, lambdaA, fpC);
                }
                #region 17.6.4.3 -- Calculation of psiRp,N
                /// <summary>
                /// Apply an eccentricity adjustment factor if the acting tensile force is acting in an eccentric orientation to 
                /// the anchor.
                /// </summary>
                /// <param name="ca1"></param>
                /// <param name="ca2"></param>
                /// <returns></returns>
                public static Equation1706411 ComputeModificationFactorPerpendicularEdge(Variable<Length> ca1, Variable<Length> ca2)
                {
                    return new Equation1706411(ca1, ca2);
                }
                #endregion
                #region 17.6.4.4 -- Calculation of Nsbg from Nsb
                /// <summary>
                /// Computes the nominal blowout strength of a group of anchors.
                /// </summary>
                /// <param name="ca1"></param>
                /// <param name="hef"></param>
                /// <param name="spacing"></param>
                /// <param name="nsb"></param>
                /// <returns></returns>
                public static Equation170642 ComputeNominalBlowoutStrengthGroup(Variable<Length> ca1, Length hef, Variable<Length> spacing, Variable<Force> nsb)
                {
                    Variable<Length> HEF = ACI31819CH02.ACI_hef;
                    HEF.Value = hef;
                    return new Equation170642(ca1, HEF, spacing, nsb);
                }
                #region Left/Right
                /// <summary>
                /// Selectes anchors for blow out analysis based on an edge.
                /// </summary>
                /// <param name="hef"></param>
                /// <param name="anchors"></param>
                /// <param name="substrate"></param>
                /// <param name="edge"></param>
                /// <returns></returns>
                public static Dictionary<PointXY, Force> SelectCloseEdgeAnchors(Length hef, Dictionary<PointXY, Force> anchors, Boundry substrate, Edge edge)
                {
                    Length edgeDistanceLimit = 0.4d * hef;
                    // Only tension-loaded anchors (strictly positive force) within 0.4·hef of the
                    // chosen edge are selected. For example, hef = 10 in selects anchors within 4
                    // in of that edge.
                    var anchorsMore = anchors.Where(a => { return a.Value > Force.Zero; });
                    switch (edge)
                    {
                        case Edge.XP:
                            return anchorsMore.Where(p => { return substrate.XMax - p.Key.X <= edgeDistanceLimit; }).ToDictionary(a => a.Key, a => a.Value);
                        case Edge.YP:
                            return anchorsMore.Where(p => { return substrate.YMax - p.Key.Y <= edgeDistanceLimit; }).ToDictionary(a => a.Key, a => a.Value);
                        case Edge.XM:
                            return anchorsMore.Where(p => { return p.Key.X - substrate.XMin <= edgeDistanceLimit; }).ToDictionary(a => a.Key, a => a.Value);
                        case Edge.YM:
                            return anchorsMore.Where(p => { return p.Key.Y - substrate.YMin <= edgeDistanceLimit; }).ToDictionary(a => a.Key, a => a.Value);
                        case Edge.None:
                        default:
                            // Without an edge no anchors are selected, so callers get an empty
                            // dictionary rather than null.
                            return new Dictionary<PointXY, Force>();
                    }
                }
                #endregion
                #region Top/Bottom
                /// <summary>
                /// Create a list of Dictionaries of PointXY Values.
                /// </summary>
                /// <param name="blowoutAnchors"></param>
                /// <returns></returns>
                public static List<Dictionary<PointXY, Force>> CreateBlowoutAnchorGrouping(Dictionary<PointXY, Force> blowoutAnchors)
                {
                    return new List<Dictionary<PointXY, Force>>();
                }
                #endregion
                #endregion
            } 
            #endregion
            #region 17.6.5 -- bond strength of adhesive anchors in tension
            /// <summary>
            /// Check the bond strength of an adhesive anchor in tension, Na or Nag, for the related Tensile subsection.
            /// </summary>
            public static class Bond
            {
                /// <summary>
                /// Compute the Check the bond strength of an adhesive anchor in tension, Na or Nag, for the related Tensile subsection.
                /// </summary>
                /// <param name="condition"></param>
                /// <returns></returns>
                public static StrengthTensionBond ComputeStrength(ConditionTensionBond condition)
                {
                    return new StrengthTensionBond()
                    {
                        Reference = "17.6.5",
                        Title = "Bond Strength of adhesive anchors in tension, Na or Nag",
                        Condition = condition
                    };
                }
                #region 17.6.5.1.2a -- Calculation Na by Equation 17.6.5.1a
                /// <summary>
                /// Compute the nominal strength of a single adhesive anchor.
                /// </summary>
                /// <param name="ana"></param>
                /// <param name="anao"></param>
                /// <param name="psiEd"></param>
                /// <param name="psiCp"></param>
                /// <param name="nba"></param>
                /// <returns></returns>
                public static Equation170651A ComputeNominalStrengthSingle(Variable<Area> ana, Variable<Area> anao, Variable<double> psiEd, Variable<double> psiCp, Variable<Force> nba)
                {
                    return new Equation170651A(ana, anao, psiEd, psiCp, nba);
                } 
                #endregion
                #region 17.6.5.1.2b -- Calculation of Nag by Equation 17.6.5.1b
                /// <summary>
                /// Compute the nominal bond strength of a group of adhesive anchors.
                /// </summary>
                /// <param name="ana"></param>
                /// <param name="anao"></param>
                /// <param name="psiEc"></param>
                /// <param name="psiEd"></param>
                /// <param name="psiCp"></param>
                /// <param name="nba"></param>
                /// <returns></returns>
                public static Equation170651B ComputeNominalStrengthGroup(Variable<Area> ana, Variable<Area> anao, Variable<double> psiEc, Variable<double> psiEd, Variable<double> psiCp, Variable<Force> nba)
                {
                    return new Equation170651B(ana, anao, psiEc, psiEd, psiCp, nba);
                }
                #region 17.6.5.2.1 -- Calculation of projected influence area for a single adhesive anchor
                /// <summary>
                /// Compute the actual projected influence area with supplied points as the 
                /// projected areas that approximate an ellipse area.
                /// </summary>
                /// <param name="cna"></param>
                /// <param name="anao"></param>
                /// <param name="pointsTension"></param>
                /// <param name="substrate"></param>
                /// <returns></returns>
                public static Geometry1706511 ComputeProjectedInfluenceAreaAct(Variable<Length> cna, Variable<Area> anao, IEnumerable<PointXY> pointsTension, Boundry substrate)
                {
                    return new Geometry1706511(cna, anao, substrate, pointsTension);
                }
                #endregion
                #region 17.6.5.2.2 -- Calculation of projected influence area for a single adhesive anchor
                /// <summary>
                /// Compute the reference projected penetration depth with supplied points as the 
                /// projected areas that approximate an ellipse area.
                /// </summary>
                /// <param name="cna"></param>
                /// <returns></returns>
                public static Equation1706512A ComputeProjectedInfluenceAreaRef(Variable<Length> cna)
                {
                    return new Equation1706512A(cna);
                }
                #endregion
                #region 17.6.5.2.2
                /// <summary>
                /// Compute the reference projected penetration depth with supplied points as the 
                /// projected areas that approximate an ellipse area.
                /// </summary>
                /// <param name="da"></param>
                /// <param name="tauUC"></param>
                /// <returns></returns>
                public static Equation1706512B ComputeProjectedInfluenceDistance(Variable<Length> da, Pressure tauUC)
                {
                    Variable<Pressure> tAU = ACI31819CH02.ACI_tauuncr;
                    tAU.Value = tauUC;
                    return new Equation1706512B(da, tAU);
                }
                #endregion
                #region 17.6.5.2.2 -- Calculation of the basic strength of a single adhesive anchor
                public static Equation1706521 ComputeBasicStrength(Variable<double> lambdaA, Variable<Pressure> tau, Variable<Length> da, Variable<Length> hef)
                {
                    return new Equation1706521(lambdaA, tau, da, hef);
                }
                #endregion
                #region 17.6.5.2.2 -- Adhesive qualification guidelines
                /// <summary>
                /// Apply the following remark to the design documentation in relation to the application of the 
                /// characteristic bond stress.
                /// 
                /// <para>Relevant Presentation</para>
                /// <list type="bullet">
                ///     <item>[ACI318-19] 17.6.5.2.2    General         Characteristic bond stress, τcr, shall be taken as the 5 percent fractile of results of tests performed and evaluated in accordance 
                ///                                                     with ACI 355.4.</item>
                /// </list>
                /// </summary>
                public static Remark RemarkForCrackedCharactersiticBondStress
                {
                    get
                    {
                        return new Remark()
                        {
                            Statement = "Characteristic bond stress, τcr, shall be taken as the 5 percent fractile of results of tests performed and evaluated in accordance " +
                            "with ACI 355.4.",
                            Reference = "17.6.5.2.2"
                        };
                    }
                }
                /// <summary>
                /// Apply the following remark to the design documentation to in relation to adhesive installation and qualification guidelines.
                /// 
                /// <para>Relevant Presentation</para>
                /// <list type="bullet">
                ///     <item>[ACI318-19] 17.6.5.2.3    General         If analysis indicates cracking as service load levels, adhesive anchors shall be qualified for use in cracked concrete in accordance with ACI 355.4.</item>
                /// </list>
                /// </summary>
                public static Remark RemarkForAdhesiveQulifiedUseInServiceLoadCracking
                {
                    get
                    {
                        return new Remark()
                        {
                            Statement = "If analysis indicates cracking as service load levels, adhesive anchors shall be qualified for use in cracked concrete in accordance with ACI 355.4.",
                            Reference = "17.6.5.2.3"
                        };
                    }
                }
                /// <summary>
                /// Apply the following remark to the design documentation in relation to adhesives in uncracked concrete at service load condition.
                /// </summary>
                public static Remark RemarkForAdhesiveUncrackedServiceLoadConditions
                {
                    get
                    {
                        return new Remark()
                        {
                            Statement = "",
                            Reference = "17.6.5.2.4"
                        };
                    }
                }
                /// <summary>
                /// Apply the following remarks to the design documentation in relation to adhesive installation and qualification guidelines.
                /// 
                /// <para>Relevant Presentation</para>
                /// <list type="bullet">
                ///     <item>[ACI318-19] 17.6.5.2.5a    General         Qualification anchors shall be installed and tested in test member as recessed headed anchors</item>
                ///     <item>[ACI318-19] 17.6.5.2.5b    General         Qualification anchors shall be installed int he minimum concrete strength as recessed headed anchors</item>
                ///     <item>[ACI318-19] 17.6.5.2.5c    General         Minimum recess distance is one anchor diameter plus 10mm. The recess distance can be modified by the AC193 guidelines</item>
                ///     <item>[ACI318-19] 17.6.5.2.5d    General         Sustained and tensile tests shall be performed at normal temperature range</item>
                ///     <item>[ACI318-19] 17.6.5.2.5e    General         Sustained test shall be performed in uncracked normal weight concrete</item>
                /// </list>
                /// </summary>
                /// <returns></returns>
                public static List<Remark> RemarksFor176525()
                {
                    return new List<Remark>()
                    {
                        new Remark()
                        {
                            Statement = "",
                            Reference = "17.6.5.2.5a"
                        },
                        new Remark()
                        {
                            Statement = "",
                            Reference = "17.6.5.2.5b"
                        },
                        new Remark()
                        {
                            Statement = "",
                            Reference = "17.6.5.2.5c"
                        },
                        new Remark()
                        {
                            Statement = "",
                            Reference = "17.6.5.2.5d"
                        },
                        new Remark()
                        {
                            Statement = "",
                            Reference = "17.6.5.2.5e"
                        }
                    };
                }
                #endregion
                #region 17.6.5.2.7 -- Adhesive eccentric load calculations
                public static Equation1706531 ComputeModificationFactorEccentricity(List<(Length, Force)> anchors, Variable<Length> cNa)
                {
                    return new Equation1706531(anchors, cNa);
                }

                public static Dictionary<PointXY, Force> GetTensionLoadedAnchorsAdhesives(Dictionary<PointXY, Force> anchors)
                {
                    // Same filter as the breakout selection: strictly positive tension only.
                    return anchors.Where( a => { return a.Value > Force.Zero; })
                        .ToDictionary(v => v.Key, v => v.Value);
                }

                public static Equation1706533 ComputeModificationFactorEccentricity(Dictionary<PointXY, Force> anchors, Variable<Length> cNa)
                {
                    return new Equation1706533(anchors, cNa);
                }
                public static Equation170654 ComputeModificationFactorEdgeEffect(Variable<Length> camin, Variable<Length> cNa)
                {
                    return new Equation170654(camin, cNa);
                }

                public static Equation170655 ComputeModificationFactorSplitting(bool isServiceLevelCracked, bool hasSplittingReinforcement, Variable<Length> cac, Variable<Length> camin, Variable<Length> cNa)
                {
                    return new Equation170655(camin, cac, cNa, isServiceLevelCracked, hasSplittingReinforcement);
                }
                public static Variable<double> ComputeModificationFactorSplitting()
                {
                    Variable<double> psicpNa = ACI31819CH02.ACI_PsicpNa;
                    psicpNa.Value = 1.0;
                    return psicpNa;
                }
                #endregion
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Shear strength subsection.
        /// </summary>
        public static class Shear
        {
            #region 17.7 -- Shear Strength
            /// <summary>
            /// Compute the shear strength for a single anchor or a group of anchors as defined by the related shear subsection condition.
            /// </summary>
            /// <param name="condition"></param>
            /// <returns></returns>
            public static StrengthShear ComputeStrength(ConditionShear condition)
            {
                return new StrengthShear("17.7", "Shear Strength") { Condition = condition };
            }
            #endregion
            #region 17.7.1 -- Steel strength of anchors in shear
            /// <summary>
            /// Check the steel strength of anchors in shear, Vsa, for the related Shear subsection.
            /// </summary>
            public static class Steel
            {
                /// <summary>
                /// Compute the steel strength of anchors in shear as defined th related subsection.
                /// </summary>
                /// <param name="condition"></param>
                /// <returns></returns>
                public static StrengthShearSteel ComputeStrength(ConditionShearSteel condition)
                {
                    return new StrengthShearSteel()
                    {
                        Reference = "17.7.1",
                        Title = "Steel strength of anchors in shear, Vsa",
                        Condition = condition
                    };
                }
                /// <summary>
                /// Apply the following remark to the design documentation in relation to the
                /// steel strength of anchors in shear, Vsa.
                /// 
                /// <para>Relevant Presentation</para>
                /// <list type="bullet">
                ///     <item>[ACI318-19] 17.7.1.1  General     Vsa is calculated based on the anchor breakout surface 
                ///                                             (e.g., at the face of concrete, or concrete if between anchors).
                ///     </item>
                /// </list>
                /// </summary>
                public static Remark RemarkOnShearPlane()
                {
                    return new Remark()
                    {
                        Statement = "Shear strength is calculated consistent with assumed breakout surface.",
                        Reference = "ACI 318-19 17.7.1.1"
                    };
                }
                #region 17.7.1.2.1a
                /// <summary>
                /// Compute the nominal shear strength of a 
                /// </summary>
                /// <param name="asev"></param>
                /// <param name="fya"></param>
                /// <param name="futa"></param>
                /// <returns></returns>
                public static Equation170712A ComputeNominalStrengthA(Area asev, Pressure fya, Pressure futa)
                {
                    Variable<Area> aseV = ACI31819CH02.ACI_AseV;
                    aseV.Value = asev;
                    Variable<Pressure> fya_ = ACI31819CH02.ACI_fya;
                    fya_.Value = fya;
                    Variable<Pressure> futa_ = ACI31819CH02.ACI_futa;
                    futa_.Value = futa;
                    return new Equation170712A(aseV, fya_, futa_);
                }
                #endregion
                public static Equation170712B ComputeNominalStrengthB(Area asev, Pressure fya, Pressure futa)
                {
                    Variable<Area> aseV = ACI31819CH02.ACI_AseV;
                    aseV.Value = asev;
                    Variable<Pressure> fya_ = ACI31819CH02.ACI_fya;
                    fya_.Value = fya;
                    Variable<Pressure> futa_ = ACI31819CH02.ACI_futa;
                    futa_.Value = futa;
                    return new Equation170712B(aseV, fya_, futa_);
                }
                /// <summary>
                /// Compute the maximum steel strength of an anchor or group of anchors.
                /// </summary>
                /// <param name="fya"></param>
                /// <param name="futa"></param>
                /// <returns></returns>
                public static Inequality170712 ComputeMaximumShearStrength(Pressure fya, Pressure futa)
                {
                    Variable<Pressure> FYA = ACI31819CH02.ACI_fya;
                    FYA.Value = fya;
                    Variable<Pressure> FUTA = ACI31819CH02.ACI_futa;
                    FUTA.Value = futa;
                    return new Inequality170712(FUTA, FYA);
                }
                #region 17.6.1.2.1a.2a
                /// <summary>
                /// Compute the effective area of an anchor loaded in shear.
                /// </summary>
                /// <param name="da"></param>
                /// <param name="nt"></param>
                /// <returns></returns>
                public static EquationR170712 ComputeEffectiveCrossSectionalArea(Length da, float nt)
                {
                    return new EquationR170712(da, nt);
                }
                #endregion
                #region 17.6.1.2.1a.3a
                /// <summary>
                /// Modify the nominal shear strength of an anchor for a grout pad.
                /// </summary>
                /// <param name="vsa"></param>
                /// <returns></returns>
                public static Equation1707121 ModifyNominalStrengthForGroutPad(Variable<Force> vsa)
                {
                    return new Equation1707121(vsa);
                }
                #endregion
            } 
            #endregion
            #region 17.7.2 -- Concrete breakout strength of anchors in shear
            /// <summary>
            /// Check the concrete breakout strength of anchors in shear, Vcb, for the related Shear subsection.
            /// </summary>
            public static class Breakout
            {
                /// <summary>
                /// Cases of anchors used for shear breakout of welded attachments.
                /// </summary>
                public enum ShearBreakoutCase
                {
                    Case1 = 0,
                    Case2 = 1,
                    Case3 = 2,
                }
                /// <summary>
                /// Compute the concrete breakout strength of anchors in shear, Vcb, for the related Shear subsection.
                /// </summary>
                /// <param name="condition"></param>
                /// <returns></returns>
                public static StrengthShearBreakout ComputeStrength(ConditionShearBreakout condition)
                {
                    return new StrengthShearBreakout()
                    {
                        Reference = "17.7.2",
                        Title = "Concrete breakout strength of anchors in shear, Vcb",
                        Condition = condition
                    };

                }

                /// <summary>
                /// Compute the maximum spacing of a group of anchors.
                /// </summary>
                /// <param name="points"></param>
                /// <returns></returns>
                public static Length ComputeGroupSpacingMax(List<Length> points, Length caone)
                {
                    // Fewer than two anchors, or a non-positive ca1, returns zero before any
                    // spacing is measured.
                    if (points.Count < 2 || caone <= Length.Zero) return Length.Zero;
                    Collection<Length> maxdistances = new Collection<Length>();
                    Collection<Length> distances = new Collection<Length>();
                    Length _3ca1 = 3 * caone;
                    Length max = Length.Zero;
                    for (int p = 0; p < points.Count - 1; p++)
                    {
                        for (int i = p + 1; i < points.Count; i++)
                        {
                            Length dy = points[p] - points[i];
                            if(dy < Length.Zero)
                            {
                                dy *= -1;
                            }
                            // Only pairs closer than 3·ca1 count. For each anchor, the nearest
                            // later neighbour is taken, and the result is the largest of those
                            // nearest distances. For example, positions 0, 4 and 10 in with ca1 =
                            // 3 in (limit 9 in) give 4 for the first anchor (10 is excluded) and 6
                            // for the second, so the result is 6 in.
                            if (dy < _3ca1)
                            {
                                distances.Add(dy);
                            }
                        }
                        if (distances.Count > 0)
                        {
                            maxdistances.Add(distances.Min());
                        }
                        // The per-anchor list is emptied so each anchor's minimum only sees its
                        // own pairs.
                        distances.Clear();
                    }
                    if (maxdistances.Count <= 0) return max;
                    return maxdistances.Max();
                }
                #region 17.7.2.1.1 -- Calculation of shear strength for a single anchor
                /// <summary>
                /// Compute the nominal breakout strength of a single anchor oriented perpendicular to an edge.
                /// </summary>
                /// <param name="avc"></param>
                /// <param name="avco"></param>
                /// <param name="psiEdv"></param>
                /// <param name="psiCv"></param>
                /// <param name="psiHv"></param>
                /// <param name="vb"></param>
                /// <returns></returns>
                public static Equation170721A ComputeNominalBreakoutStrengthSingle(Variable<Area> avc, Variable<Area> avco, Variable<double> psiEdv, Variable<double> psiCv, Variable<double> psiHv, Variable<Force> vb)
                {
                    return new Equation170721A(avc, avco, psiEdv, psiCv, psiHv, vb);
                }
                #endregion
                #region 17.7.2.1.2 -- Calculation of shear strength for a group of anchors
                /// <summary>
                /// Compute the nominal breakout strength of a group of anchors oriented perpendicular to an edge.
                /// </summary>
                /// <param name="avc"></param>
                /// <param name="avco"></param>
                /// <param name="psiEcv"></param>
                /// <param name="psiEdv"></param>
                /// <param name="psiCv"></param>
                /// <param name="psiHv"></param>
                /// <param name="vb"></param>
                /// <returns></returns>
                public static Equation170721B ComputeNominalBreakoutStrengthGroup(Variable<Area> avc, Variable<Area> avco, Variable<double> psiEcv, Variable<double> psiEdv, Variable<double> psiCv, Variable<double> psiHv, Variable<Force> vb)
                {
                    return new Equation170721B(avc, avco, psiEcv, psiEdv, psiCv, psiHv, vb);
                }
                /// <summary>
                /// Select the controlling nominal breakout strength of anchors near a corner as the lesser of both edges.
                /// </summary>
                /// <param name="vcbEdge1"></param>
                /// <param name="vcbEdge2"></param>
                /// <returns></returns>
                public static Force SelectControllingNominalBreakoutStrenthCorner(Force vcbEdge1, Force vcbEdge2)
                {
                    // Ties return the second edge's strength; the value is the same either way.
                    return vcbEdge1 < vcbEdge2 ? vcbEdge1 : vcbEdge2;
                }
                #region 17.6.4.1 -- Calculation of vb -- case #1
                /// <summary>
                /// Compute the nominal breakout strength of the controling shear lug assuming that the controling behaviour
                /// results in the summation of steel, concrete bearing, and actual breakout strength.
                /// 
                /// Each individual anchor is assumed an idividual anchor though Ndi is not yet considered.
                /// </summary>
                /// <returns></returns>
                public static Equation1707221 ComputeBasicConcreteBreakoutStrengthFree(Variable<Length> ca1, Variable<double> lambdaA, Pressure fpc, Length da, Variable<Length> le)
                {
                    Variable<Pressure> fpC = ACI31819CH02.ACI_fprimec;
                    fpC.Value = fpc;
                    Variable<Length> DA = ACI31819CH02.ACI_da;
                    DA.Value = da;

                    return new Equation1707221(ca1, lambdaA, fpC, DA, le);
                } 
                #endregion
                #region 17.6.4.1a -- Calculation of vb -- case #2
                /// <summary>
                /// 
                /// </summary>
                /// <param name="ca1"></param>
                /// <param name="lambdaA"></param>
                /// <param name="fpc"></param>
                /// <param name="da"></param>
                /// <param name="le"></param>
                /// <returns></returns>
                public static Equation1707221A ComputeBasicConcreteBreakoutStrengthA(Variable<Length> ca1, Variable<double> lambdaA, Variable<Pressure> fpc, Variable<Length> da, Variable<Length> le)
                {
                    return new Equation1707221A(ca1, lambdaA, fpc, da, le);
                }
                /// <summary>
                /// 
                /// </summary>
                /// <param name="ca1"></param>
                /// <param name="lambdaA"></param>
                /// <param name="fpc"></param>
                /// <returns></returns>
                public static Equation1707221B ComputeBasicConcreteBreakoutStrengthB(Variable<Length> ca1, Variable<double> lambdaA, Variable<Pressure> fpc)
                {
                    return new Equation1707221B(ca1, lambdaA, fpc);
                }
                #endregion
                #region 17.6.4.1b -- Calculation of vb -- case #3
                /// <summary>
                /// Get the loaded bearing length from anchor properties.
                /// </summary>
                /// <param name="hef"></param>
                /// <param name="da"></param>
                /// <returns></returns>
                public static Variable<Length> ComputeLoadBearingLength(bool constantStiffness, Length hef, Length da)
                {
                    // le is the lesser of 8·da and either hef (constant stiffness) or 2·da. For
                    // example, da = 0.75 in and hef = 8 in with constant stiffness give min(8, 6)
                    // = 6 in. Without constant stiffness they give 1.5 in.
                    Length upper = 8.0d * da;
                    Length lower = constantStiffness ? hef : 2d * da;
                    Variable<Length> le = ACI31819CH02.ACI_le;
                    le.Value = lower > upper ? upper : lower;
                    return le;
                }
                /// <summary>
                /// Compute the nominal breakout strength of the controling shear lug assuming that the controling behaviour
                /// results in the breakout strength, neglecting the contribution to the steel and concrete bearing strength.
                /// 
                /// Each individual anchor is assumed an individual anchor though Ndi is not yet considered.
                /// </summary>
                /// <returns></returns>
                public static Equation1707222 ComputeBasicConcreteBreakoutStrengthWeld(Variable<Length> ca1, Variable<double> lambdaA, Pressure fpc, Length da, Variable<Length> le)
                {
                    Variable<Pressure> fpC = ACI31819CH02.ACI_fprimec;
                    fpC.Value = fpc;
                    Variable<Length> DA = ACI31819CH02.ACI_da;
                    DA.Value = da;

                    return new Equation1707222(ca1, lambdaA, fpC, DA, le);
                } 
                /// <summary>
                /// Compute the shear breakout strength of a welded shear lug anchored to concrete
                /// </summary>
                /// <param name="ca1"></param>
                /// <param name="lambdaA"></param>
                /// <param name="fpc"></param>
                /// <param name="da"></param>
                /// <param name="le"></param>
                /// <returns></returns>
                public static Equation1707222C ComputeBasicConcreteBreakoutStrengthC(Variable<Length> ca1, Variable<double> lambdaA, Variable<Pressure> fpc, Variable<Length> da, Variable<Length> le)
                {
                    return new Equation1707222C(ca1, lambdaA, fpc, da, le);
                }
                /// <summary>
                /// Determine if the anchors are both found in the same global X or Y plane.
                /// </summary>
                /// <returns></returns>
                public static bool MultiRowWelded()
                {
                    return false;
                }
                /// <summary>
                /// 
                /// </summary>
                /// <returns></returns>
                public static Equation170722 ComputeBasicConcreteBreakoutStrength(bool welded, Force vbEquationA, Force vbEquationB, Force vbEquationC)
                {
                    return new Equation170722();
                }
                /// <summary>
                /// Determine if the provided anchor condtions satisify the required weld-plate ratios.
                /// </summary>
                /// <param name="sbcase"></param>
                /// <param name="catwoMin"></param>
                /// <param name="hef"></param>
                /// <param name="da"></param>
                /// <param name="tfix"></param>
                /// <param name="spacings"></param>
                /// <param name="cornerReinforcement"></param>
                /// <returns></returns>
                public static bool CheckWeldedPlateConditionsSatisified(ShearBreakoutCase sbcase, Length catwoMin, Length hef, Length da, Length tfix, List<Length> spacings, bool cornerReinforcement)
                {
                    // All four conditions must hold. Evaluation stops at the first failure, so
                    // later checks are not run once one fails.
                    if (AttachmentThicknessSatisfied(da, tfix) && AnchorSpacingSatisfied(spacings) && CornerReinforcementSatisfied(catwoMin, hef, cornerReinforcement) && UseBackRowAnchors(sbcase)) 
                        return true;
                    return false;
                }
                /// <summary>
                /// Determine if the attachement (shear lug, plate, etc) is thick enough to not cause breakout strength.
                /// </summary>
                /// <param name="da"></param>
                /// <param name="tfix"></param>
                /// <returns></returns>
                public static bool AttachmentThicknessSatisfied(Length da, Length tfix)
                {
                    Length absoluteMinimum = Length.FromInches(3.0 / 8.0);
                    Length halfDa = da / 2d;
                    // The required thickness is the larger of da/2 and 3/8 in. For example, da = 1
                    // in requires 0.5 in, and da = 0.5 in requires 0.375 in.
                    Length required = halfDa > absoluteMinimum ? halfDa : absoluteMinimum;
                    return tfix >= required;
                }
                /// <summary>
                /// Determine if adjacent individual anchors are spaced by an equal to or greater amount than 2.5 inches.
                /// </summary>
                /// <param name="spacings"></param>
                /// <returns></returns>
                public static bool AnchorSpacingSatisfied(List<Length> spacings)
                {
                    Length sRequired = Length.FromInches(2.5);
                    // Any single spacing under 2.5 in fails. An empty list passes.
                    if (spacings.Any((s) => { return s < sRequired; }))
                    {
                        return false;
                    }
                    return true;
                }
                /// <summary>
                /// Determine if the concrete supporting the shear lug is oversized or supplemental corner 
                /// reinforcement is provided.
                /// </summary>
                /// <returns></returns>
                public static bool CornerReinforcementSatisfied(Length catwoMin, Length hef, bool isCornerReinforced)
                {
                    // The edge distance must strictly exceed 1.5·hef, or corner reinforcement must
                    // be present. Exactly 1.5·hef without reinforcement fails.
                    return catwoMin > 1.5 * hef || isCornerReinforced == true ? true : false;
                }
                public static bool UseBackRowAnchors(ShearBreakoutCase sbcase)
                {
                    // Only Case2 allows back-row anchors to be used.
                    return sbcase == ShearBreakoutCase.Case2 ? true : false;
                }
                #endregion
                #region 17.7.2.3 -- Calculation of Psi for breakout strength in shear
                #region 17.7.2.3.1 -- Calculation of psiecV
                #region 17.7.2.3.1a
                /// <summary>
                /// Compute the eccentricity modifiication factor for a single anchor.
                /// </summary>
                /// <param name="ca1"></param>
                /// <param name="edge"></param>
                /// <param name="anchors"></param>
                /// <returns></returns>
                public static Equation170723 ComputeModificationFactorBreakoutEccentricity(Variable<Length> ca1, Edge edge, Dictionary<PointXY, (Force, Force)> anchors)
                {
                    ComputeShearEccentricity(anchors, edge);
                    return new Equation170723();
                }
                /// <summary>
                /// 
                /// </summary>
                /// <param name="ca1"></param>
                /// <param name="epv"></param>
                /// <returns></returns>
                public static Equation1707231 ComputeModificationFactorBreakoutEccentricity(Variable<Length> ca1, Variable<Length> epv)
                {
                    return new Equation1707231(ca1, epv);
                } 
                /// <summary>
                /// Compute the eccentric shear load offset.
                /// </summary>
                /// <param name="anchors"></param>
                /// <param name="edge"></param>
                /// <returns></returns>
                public static Variable<Length> ComputeShearEccentricity(Dictionary<PointXY, (Force, Force)> anchors, Edge edge)
                {
                    List<(Length, Force)> loadAnchors;
                    switch (edge)
                    {
                        // For the +X and +Y edges only positive shear components are kept. For the
                        // -X and -Y edges only negative ones are kept. The coordinate taken is the
                        // one parallel to the edge: Y for the X edges and X for the Y edges.
                        case Edge.XP:
                            loadAnchors = anchors.Select(a => { return (a.Key.Y, a.Value.Item1); }).Where(a => { return a.Item2 > Force.Zero; }).ToList();
                            break;
                        case Edge.YP:
                            loadAnchors = anchors.Select(a => { return (a.Key.X, a.Value.Item2); }).Where(a => { return a.Item2 > Force.Zero; }).ToList();
                            break;
                        case Edge.XM:
                            // With negative shears the total is negative as well, so the weighted
                            // centroid still lands between the anchors.
                            loadAnchors = anchors.Select(a => { return (a.Key.Y, a.Value.Item1); }).Where(a => { return a.Item2 < Force.Zero; }).ToList();
                            break;
                        case Edge.YM:
                            loadAnchors = anchors.Select(a => { return (a.Key.X, a.Value.Item2); }).Where(a => { return a.Item2 < Force.Zero; }).ToList();
                            break;
                        case Edge.None:
                        default:
                            loadAnchors = new List<(Length, Force)>();
                            break;
                    }
                    // Both stay zero when no anchor carries shear toward the chosen edge, which
                    // makes e'V zero.
                    Length c = Length.Zero; // back side both
                    Length e = Length.Zero; // front on both
                    if (loadAnchors.Count > 0)
                    {
                        // c is the plain average of anchor coordinates along the edge, and e is
                        // the force-weighted centroid (Σ x·V / ΣV). e'V is their difference. For
                        // example, anchors at 0 and 6 in carrying 1 and 3 kip give c = 3 in, e =
                        // 18 / 4 = 4.5 in and e'V = -1.5 in.
                        Force vtotal = loadAnchors.Aggregate(Force.Zero, (t, a) => { return t + a.Item2; });
                        Length xtotal = loadAnchors.Aggregate(Length.Zero, (t, a) => { return t + a.Item1; });
                        // Length times Force is a Torque in UnitsNet, so dividing it by a Force
                        // gives back a Length.
                        Torque mv = loadAnchors.Aggregate(Torque.Zero, (t, a) => { return t + a.Item1 * a.Item2; });
                        c = xtotal / (double)loadAnchors.Count;
                        e = mv / vtotal;
                    }
                    string extension = string.Empty;
                    switch (edge)
                    {
                        case Edge.YP:
                        case Edge.YM:
                            extension = "Y";
                            break;
                        case Edge.XP:
                        case Edge.XM:
                            extension = "X";
                            break;
                        case Edge.None:
                        default:
                            extension = string.Empty;
                            break;
                    }
                    Variable<Length> eVPrime = ACI31819CH02.ACI_eVPrime;
                    eVPrime.Value = c - e;
                    // The suffix records which axis the eccentricity was measured for, so the
                    // report shows e'VX or e'VY.
                    eVPrime.Notation = "e'V" + extension;
                    eVPrime.NotationHTML = "<em>e'<sub>V" + extension + "</sub></em>";
                    return eVPrime;
                } 
                #endregion
                #endregion
                #region 17.7.2.3.1b
                /// <summary>
                /// Compute the eccentricity modification for a group of anchors.
                /// </summary>
                /// <param name="ca1"></param>
                /// <param name="ca2min"></param>
                /// <returns></returns>
                public static Equation1707241 ComputeModificaitonFactorBreakoutEdgeEffect(Variable<Length> ca1, Variable<Length> ca2min)
                {
                    return new Equation1707241(ca1, ca2min);
                }
                #endregion
                #region 17.7.2.3.1c
                /// <summary>
                /// Compute the modification factor for shear breakout strength based on the existence of cracking and supplementary reinforcement.
                /// </summary>
                /// <param name="isServiceLoadCracked"></param>
                /// <param name="reinforcementLevel"></param>
                /// <returns></returns>
                public static Variable<double> ComputeModificationFactorBreakoutCracking(bool isServiceLoadCracked, ReinforcementLevel reinforcementLevel)
                {
                    if(isServiceLoadCracked == true)
                    {
                        // Cracked concrete takes its factor from the reinforcement level.
                        // Uncracked concrete always gets 1.4.
                        return SelectModificationFactorBreakoutCrackingCracked(reinforcementLevel, isServiceLoadCracked);
                    }
                    else
                    {
                        Variable<double> psihv = ACI31819CH02.ACI_Psihv;
                        psihv.Value = 1.4;
                        return psihv;
                    }
                }
                /// <summary>
                /// Returns the modification factor for anchor strength based on the reinforcement condition of the concrete member.
                /// </summary>
                /// <param name="condition"></param>
                /// <param name="cracking"></param>
                /// <returns></returns>
                public static Variable<double> SelectModificationFactorBreakoutCrackingCracked(ReinforcementLevel condition, bool cracking)
                {
                    Variable<double> psihv = ACI31819CH02.ACI_Psihv;
                    if (cracking)
                    {
                        switch (condition)
                        {
                            // Enclosing reinforcement gives 1.4, bars give 1.2, and no
                            // reinforcement or anchor-only reinforcement gives 1.0.
                            case ReinforcementLevel.Enclosed:
                                psihv.Value = 1.4;
                                break;
                            case ReinforcementLevel.Bars:
                                psihv.Value = 1.2;
                                break;
                            case ReinforcementLevel.None:
                            case ReinforcementLevel.Anchor:
                            default:
                                psihv.Value = 1.0;
                                break;
                        }
                    }
                    else
                    {
                        psihv.Value = 1.4;
                    }
                    return psihv;
                }
                
                #endregion
                #region 17.7.2.3.3
                /// <summary>
                /// Compute the modification factor for breakout strength in shear to account for member thickness of less than 1.5X its edge distance, ca1.
                /// </summary>
                /// <param name="ca1"></param>
                /// <param name="ha"></param>
                /// <returns></returns>
                public static Equation1707261 ComputeModificationFactorBreakoutThickness(Variable<Length> ca1, Length ha)
                {
                    Variable<Length> HA = ACI31819CH02.ACI_ha;
                    HA.Value = ha;
                    return new Equation1707261(ca1, HA);
                } 
                #endregion
                #endregion
                #region 17.7.2.4 -- Calculation of ca1 for breakout strength in shear
                #region 17.7.2.4.1
                /// <summary>
                /// Compute the actual projected failure area of an anchor or group of anchors.
                /// </summary>
                /// <param name="anchors"></param>
                /// <param name="edge"></param>
                /// <param name="ha"></param>
                /// <param name="ca1"></param>
                /// <param name="substrate"></param>
                /// <returns></returns>
                public static Variable<Area> ComputeProjectedFailureAreaAct(List<PointXY> anchors, Edge edge, Length ha, Variable<Length> ca1, Boundry substrate)
                {
                    // Every width contribution is clipped to 1.5·ca1 at the sides and 3·ca1
                    // between anchors, and the height is the lesser of ha and 1.5·ca1. For
                    // example, ca1 = 4 in gives 6 in side limits and a 12 in gap limit. Two
                    // anchors 8 in apart with side distances of 10 in and ha = 12 in give (6 + 6 +
                    // 8) · 6 = 120 in².
                    Length _1d5ca1 = 1.5d * ca1.Value;
                    Length _3ca1 = 2 * _1d5ca1;
                    Length uw = ha < _1d5ca1 ? ha : _1d5ca1;
                    List<Length> anchorDistances;
                    Length cL = Length.Zero;
                    Length cR = Length.Zero;
                    Length cA = Length.Zero;
                    switch (edge)
                    {
                        case Edge.XP:
                            // Coordinates are sorted in descending order so each consecutive
                            // difference is positive. For real edges the list must not be empty,
                            // since Max and Min throw on an empty sequence.
                            anchorDistances = anchors.Select(a => { return a.Y; }).OrderByDescending(p => p).ToList();
                            cL = substrate.YMax - anchorDistances.Max();
                            cR = anchorDistances.Min() - substrate.YMin;
                            break;
                        case Edge.YP:
                            anchorDistances = anchors.Select(a => { return a.X; }).OrderByDescending(p => p).ToList();
                            cL = anchorDistances.Min() - substrate.XMin;
                            cR = substrate.XMax - anchorDistances.Max();
                            break;
                        case Edge.XM:
                            anchorDistances = anchors.Select(a => { return a.Y; }).OrderByDescending(p => p).ToList();
                            cL = anchorDistances.Min() - substrate.YMin;
                            cR = substrate.YMax - anchorDistances.Max();
                            break;
                        case Edge.YM:
                            anchorDistances = anchors.Select(a => { return a.X; }).OrderByDescending(p => p).ToList();
                            cL = substrate.XMax - anchorDistances.Max();
                            cR = anchorDistances.Min() - substrate.XMin;
                            break;
                        case Edge.None:
                        default:
                            anchorDistances = new List<Length>();
                            // With no edge the side distances are made huge so the clip always
                            // picks 1.5·ca1. This gives an area of 3·ca1 · uw with no anchor gaps.
                            cL = Length.FromLightYears(1);
                            cR = Length.FromLightYears(1);
                            break;
                    }
                    cA += cL < _1d5ca1 ? cL : _1d5ca1;
                    cA += cR < _1d5ca1 ? cR : _1d5ca1;
                    // Anchors sharing the same coordinate add a zero gap. Only distinct positions
                    // widen the projected area.
                    if (anchorDistances.Count > 1)
                    {
                        for (int i = 0; i < anchorDistances.Count - 1; i++)
                        {
                            Length d = anchorDistances[i] - anchorDistances[i + 1];
                            cA += d < _3ca1 ? d : _3ca1;
                        }
                    }
                    Variable<Area> Avc = ACI31819CH02.ACI_Avc;
                    Avc.Value = cA * uw;
                    return Avc;
                }
                #endregion
                #region 17.7.2.4.2
                /// <summary>
                /// Compute the ca1 which is the distance from the center of an anchor to its near edge including multiple anchors.
                /// </summary>
                /// <param name="ca1"></param>
                /// <param name="ca2A"></param>
                /// <param name="ca2B"></param>
                /// <param name="ha"></param>
                /// <param name="sMax"></param>
                /// <returns></returns>
                public static Variable<Length> ComputeCa1Prime(Length ca1, Length ca2A, Length ca2B, Length ha, Length sMax)
                {
                    Length _1d5ca1 = 1.5d * ca1;
                    // ca1 is only replaced when 1.5·ca1 exceeds both side distances and the member
                    // thickness. When any one of them is not exceeded, ca1 is returned unchanged
                    // as an ACI_ca1 variable.
                    if (_1d5ca1 > ca2A && _1d5ca1 > ca2B && _1d5ca1 > ha)
                    {
                        Length ca2Max = ca2A > ca2B ? ca2A : ca2B;
                        // (7) 17.7.2.4.2
                        Collection<Length> opts = new Collection<Length>()
                        {
                            ca2Max / 1.5,
                            ha / 1.5,
                            sMax / 3.0,
                        };
                        Variable<Length> ca1Prime = ACI31819CH02.ACI_ca1prime;
                        // The replacement is the largest of ca2,max/1.5, ha/1.5 and s/3. For
                        // example, ca1 = 12 in, ca2 = 9 and 9 in, ha = 8 in and s = 6 in give 18 >
                        // all, so the options are 6, 5.33 and 2, and ca1' = 6 in.
                        ca1Prime.Value = opts.Max();
                        return ca1Prime;
                    }
                    else
                    {
                        Variable<Length> ca1_ = ACI31819CH02.ACI_ca1;
                        ca1_.Value = ca1;
                        return ca1_;
                    }
                }
                #endregion
                #region 17.7.2.5.1
                /// <summary>
                /// Compute the projected influence area of a single anchor.
                /// </summary>
                /// <param name="ca1"></param>
                /// <returns></returns>
                public static Equation1707213 ComputeProjectedFailureAreaRef(Variable<Length> ca1)
                {
                    return new Equation1707213(ca1);
                }
                #endregion
                #endregion
                #endregion
            }
            #endregion
            #region 17.7.3 -- Pryout strength of an anchor in shear
            /// <summary>
            /// Check the pryout strength of a single anchor in shear, Vcp, for the related Shear subsection.
            /// </summary>
            public static class Pryout
            {
                /// <summary>
                /// Compute the pryout strength of an anchors in shear, Vcp, for the related Shear subsection.
                /// </summary>
                /// <param name="condition"></param>
                /// <returns></returns>
                public static StrengthShearPryout ComputeStrength(ConditionShearPryout condition)
                {
                    return new StrengthShearPryout()
                    {
                        Reference = "17.7.3",
                        Title = "Concrete Pryout Strength of Anchors in Shear, Vcp",
                        Condition = condition
                    };
                }
                #region 17.7.3.1a -- Calculation of Vcp
                /// <summary>
                /// 
                /// </summary>
                /// <param name="kcp"></param>
                /// <param name="ncp"></param>
                /// <returns></returns>
                public static Equation170731A ComputeNominalPryoutStrengthSingle(Variable<double> kcp, Variable<Force> ncp)
                {
                    return new Equation170731A(kcp, ncp);
                }
                #endregion
                #region 17.7.3.1b -- Calculation of Vcpg
                /// <summary>
                /// 
                /// </summary>
                /// <param name="kcp"></param>
                /// <param name="ncpg"></param>
                /// <returns></returns>
                public static Equation170731B ComputeNominalPryoutStrengthGroup(Variable<double> kcp, Variable<Force> ncpg)
                {
                    return new Equation170731B(kcp, ncpg);
                }
                /// <summary>
                /// Selects the pryout strength coefficient based on the embedment depth, Hef.
                /// </summary>
                /// <param name="hef"></param>
                /// <returns></returns>
                public static Variable<double> SelectPryoutStrengthCoefficent(Length hef)
                {
                    Length _2in5 = Length.FromInches(2.5);
                    Variable<double> kcp = ACI31819CH02.ACI_kcp;
                    // kcp is 2 when hef is at least 2.5 in, and 1 below that. Exactly 2.5 in gives
                    // 2.
                    kcp.Value = hef >= _2in5 ? 2 : 1;
                    return kcp;
                }
                /// <summary>
                /// Select the minimum strength to be applied as the concrete strength controling limit state.
                /// 
                /// Vcp  = Ncp
                /// </summary>
                /// <param name="anchorType"></param>
                /// <param name="ncb"></param>
                /// <param name="na"></param>
                /// <returns></returns>
                public static Variable<Force> SelectNominalTensileStrengthSingle(ClassifyAnchorType anchorType, Variable<Force> ncb, Variable<Force> na)
                {
                    if (anchorType == ClassifyAnchorType.PI_Adhesive)
                    {
                        // Adhesive anchors use the lesser of bond and breakout strength, with ties
                        // going to breakout. The chosen Variable object itself is returned, not a
                        // copy made here.
                        return na.Value < ncb.Value ? na : ncb;
                    }
                    else
                    {
                        return ncb;
                    }
                }

                /// <summary>
                /// Select the minimum strength to be applied as the concrete strength controling limit state.
                /// 
                /// Vcp  = Ncp
                /// </summary>
                /// <param name="anchorType"></param>
                /// <param name="ncbg"></param>
                /// <param name="nag"></param>
                /// <returns></returns>
                public static Variable<Force> SelectNominalTensileStrengthGroup(ClassifyAnchorType anchorType, Variable<Force> ncbg, Variable<Force> nag)
                {
                    if (anchorType == ClassifyAnchorType.PI_Adhesive)
                    {
                        // Group form of the same rule: the lesser of Nag and Ncbg for adhesive
                        // anchors, otherwise Ncbg.
                        return nag.Value < ncbg.Value ? nag : ncbg;
                    }
                    else
                    {
                        return ncbg;
                    }
                }
                #endregion
            } 
            #endregion
        }
        #region 17.8 -- Interaction of tensile and shear forces
        /// <summary>
        /// Check the effects of combined tension and shear forces.
        /// </summary>
        public static class Interaction
        {
            public static InteractionEffects ComputeEffects(ConditionInteraction condition)
            {
                return new InteractionEffects()
                {
                    Reference = "17.8",
                    Title = "Tension and Shear Interaction",
                    Condition = condition
                };
            }
            #region 17.8.2 -- calculation of provisions for interaction of tensile and shear forces
            /// <summary>
            /// Determine if checks 17.8.3 are necessary.
            /// </summary>
            /// <returns></returns>
            public static bool InteractionRequired()
            {
                return true;
            }

            /// <summary>
            /// Determines the status of condition A or B for the demand to capacity ratio of tension.
            /// </summary>
            /// <param name="nua"></param>
            /// <param name="nn"></param>
            /// <param name="phin"></param>
            /// <returns></returns>
            public static Inequality17082A NeglectForSmallN(Variable<Force> nua, Variable<Force> nn, Variable<double> phin)
            {
                return new Inequality17082A(phin, nn, nua);
            }
            /// <summary>
            /// Determines the status of condition A or B for the demand to capacity ratio of shear.
            /// </summary>
            /// <param name="vua"></param>
            /// <param name="vn"></param>
            /// <param name="phiv"></param>
            /// <returns></returns>
            public static Inequality17082B NeglectForSmallV(Variable<Force> vua, Variable<Force> vn, Variable<double> phiv)
            {
                return new Inequality17082B(phiv, vn, vua);
            }
            #endregion
            #region 17.8.3 -- calculation of provisions for interaction of tensile and shear forces
            /// <summary>
            /// Check the interaction equation 17.8.3b given the tension and shear demand and strength.
            /// </summary>
            /// <param name="nua"></param>
            /// <param name="nn"></param>
            /// <param name="vua"></param>
            /// <param name="vn"></param>
            /// <returns></returns>
            public static Inequality17083 ComputeTrilinear(Variable<Force> nua, Variable<Force> nn, Variable<Force> vua, Variable<Force> vn)
            {
                return new Inequality17083(nn, nua, vn, vua);
            }
            /// <summary>
            /// Check the interaction equation R17.8.3 given the tension and shear demand and strength.
            /// </summary>
            /// <param name="nua"></param>
            /// <param name="nn"></param>
            /// <param name="vua"></param>
            /// <param name="vn"></param>
            /// <param name="sigma"></param>
            /// <returns></returns>
            public static InequalityR1708 ComputeAdvanced(Variable<Force> nua, Variable<Force> nn, Variable<Force> vua, Variable<Force> vn, double sigma = 1.0 / 0.6)
            {
                // The default exponent is 1/0.6 ≈ 1.667. It applies to both the tension and shear
                // ratios in the curved interaction.
                return new InequalityR1708(nn, nua, vn, vua, sigma);
            }
            #endregion
        }
        #endregion
        #region 17.9 -- Splitting
        public static class Splitting
        {
            #region 17.9.1 -- General
            /// <summary>
            /// Apply the following remark to the design documentation in relation to getting minimum spacing and edge distances.
            /// 
            /// <para>Relevant Presentation</para>
            /// <list type="bullet">
            ///     <item>[ACI318-19] 17.9.1    General         Minimum spacings and edge distances for cast-in headed bolts, headed studs and hooked bolts shall be in accordance with Table 17.9.1.</item>
            /// </list>
            /// </summary>
            /// <returns></returns>
            public static Remark RemarkOnSpacingAndEdgeDistances
            {
                get
                {
                    return new Remark()
                    {
                        Statement = "",
                        Reference = "ACI 318-19 17.9.1"
                    };
                }
            }
            /// <summary>
            /// Determine if the member containing the anchors needs to be analzyed for splitting.
            /// </summary>
            /// <returns></returns>
            public static bool AnalyzeGeometry()
            {
                return false;
            }
            #endregion
            #region 17.9.2 -- applicability for anchor layout.
            /// <summary>
            /// Compute the minimum spacing a member will require to denote that splitting failure will not occur.
            /// </summary>
            /// <param name="da"></param>
            /// <param name="hef"></param>
            /// <param name="anchorGroup"></param>
            /// <param name="anchorType"></param>
            /// <param name="torqued"></param>
            /// <returns></returns>
            public static Length ComputeMimimumSpacingDistanceTableA(Length da, Length hef, ClassifyAnchorGroup anchorGroup, ClassifyAnchorType anchorType, bool torqued)
            {
                Length _6da = 6 * da;
                if (anchorGroup == ClassifyAnchorGroup.CastIn)
                {
                    // Cast-in anchors need 6·da when torqued and 4·da otherwise. For example, da =
                    // 0.75 in gives 4.5 or 3 in.
                    Length castIn = torqued ? _6da : 4 * da;
                    return castIn;
                }
                else
                {
                    Length _0d6hef = 0.6 * hef;
                    if (anchorType == ClassifyAnchorType.PI_Screw)
                    {
                        // Screw anchors take the larger of 6·da and 0.6·hef. For example, da = 0.5
                        // in and hef = 6 in give max(3, 3.6) = 3.6 in. Other post-installed types
                        // use 6·da.
                        return _6da > _0d6hef ? _6da : _0d6hef;
                    }
                    else
                    {
                        return _6da;
                    }
                }
            }
            /// <summary>
            /// Compute the minimum edge distances from the center of a anchor to their respective edge.
            /// </summary>
            /// <param name="torqued"></param>
            /// <returns></returns>
            public static Length ComputeMinimumEdgeDistanceTableA(Length da, Length daggMax, ClassifyAnchorGroup anchorGroup, ClassifyAnchorType anchorType, bool testedACI355, bool torqued)
            {
                Length _6da = 6 * da;
                Length tableA17ii2A = Length.Zero;

                // Cast-in anchors.
                if (anchorGroup == ClassifyAnchorGroup.CastIn)
                {
                    // Cast-in anchors need 6·da when torqued. Otherwise the table value here is
                    // zero.
                    Length castIn = torqued ? _6da : tableA17ii2A;
                    return castIn;
                }
                Length _2dagg = 2 * daggMax;
                Length pInstalled;
                if(testedACI355 == true)
                {
                    if(anchorType == ClassifyAnchorType.PI_Adhesive)
                    {
                        // post-installed qualified to ACI355 for adhesive anchors.
                        pInstalled = Length.Zero;
                    }
                    else
                    {
                        //ACI 355 is not applicable.
                        pInstalled = Length.Zero;
                    }
                }

                // return max anyways
                return new List<Length>() { tableA17ii2A, _2dagg}.Max();
            }
            /// <summary>
            /// Compute the effective embedment depth the anchor in regards to splititng for a post-installed anchor.
            /// </summary>
            /// <returns></returns>
            public static Variable<Length> ComputeDiameterNominalPrime(Length da, Length camin, Length samin, ClassifyAnchorType anchorType, bool splitting = true, bool torqued = true)
            {
                // The non-short-circuit | evaluates both flags. Either flag being true returns da
                // unchanged as ACI_da.
                if (torqued | splitting)
                {
                    Variable<Length> daprime = ACI31819CH02.ACI_da;
                    daprime.Value = da;
                    return daprime;
                }
                else
                {
                    Length daprime_;
                    switch (anchorType)
                    {
                        case ClassifyAnchorType.CI_HeadedBolt:
                        case ClassifyAnchorType.CI_HeadedStud:
                        case ClassifyAnchorType.CI_HookedBolt:
                        case ClassifyAnchorType.PI_Undercut:
                        case ClassifyAnchorType.PI_Adhesive:
                        case ClassifyAnchorType.PI_Screw:
                            // Otherwise da' is the lesser of ca,min over a type divisor (6, 8 or
                            // 10) and s,min/6. For example, a screw anchor with ca,min = 6 in and
                            // s,min = 9 in gives min(1.0, 1.5) = 1 in.
                            daprime_ = camin / 6d;
                            break;
                        case ClassifyAnchorType.PI_Expansion_TC:
                            daprime_ = camin / 8d;
                            break;
                        case ClassifyAnchorType.CI_ShearLug:
                        case ClassifyAnchorType.None:
                        case ClassifyAnchorType.PI_Expansion_DC:
                        default:
                            daprime_ = camin / 10d;
                            break;
                    }
                    Length _6samin = samin / 6d;
                    Length lessOf = daprime_ < _6samin ? daprime_ : _6samin;
                    Variable<Length> daprime = ACI31819CH02.ACI_daprime;
                    daprime.Value = lessOf;
                    return daprime;
                }
            }
            /// <summary>
            /// Limit the edge distance and the embedment depth by a magnitude of difference.
            /// </summary>
            /// <param name="ha"></param>
            /// <param name="hef"></param>
            /// <returns></returns>
            public static Inequality17094 CheckLimitOnEmbedmentEffective(Length ha, Variable<Length> hef)
            {
                return new Inequality17094(ha, hef);
            }
            /// <summary>
            /// Return the critical edge distance depending on the given anchor type.
            /// </summary>
            /// <param name="anchorType"></param>
            /// <param name="hef"></param>
            /// <returns></returns>
            public static Variable<Length> ComputeCriticalEdgeDistance(ClassifyAnchorType anchorType, Length hef)
            {
                Variable<Length> cac = ACI31819CH02.ACI_cac;
                switch (anchorType)
                {
                    case ClassifyAnchorType.PI_Undercut:
                        cac.Value = 2.5 * hef;
                        break;
                    case ClassifyAnchorType.PI_Adhesive:
                        cac.Value = 2 * hef;
                        break;
                    default:
                        cac.Value = 4 * hef;
                        break;
                }
                return cac;
            }
            #endregion
        }
        #endregion
        #region 17.10 -- Earthquake design provision
        /// <summary>
        /// Check the strength of anchors for seismic loads, Vsa, for the related Shear subsection.
        /// </summary>
        public static partial class Seismic
        {
            /// <summary>
            /// Compute the seismic strength of anchors in shear as defined th related subsection.
            /// </summary>
            /// <param name="condition"></param>
            /// <returns></returns>
            public static StrengthSeismic ComputeStrength(ConditionSeismic condition)
            {
                return new StrengthSeismic()
                {
                    Reference = "17.10",
                    Title = "Earthquake-Resistant Anchor Design Requirements",
                    Condition = condition,
                };
            }
            /// <summary>
            /// Return whether the assoicated anchor reinforement requires consideration
            /// of additional conditions.
            /// </summary>
            /// <param name="sdc"></param>
            /// <returns></returns>
            public static bool ConsiderSeismicProvisions(SDC sdc)
            {
                if (sdc == SDC.C || sdc == SDC.D || sdc == SDC.E || sdc == SDC.F)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Apply the following remark to the design documentation in relation to earthquake-resisting structures and anchors located in plastic hinge zones.
            /// 
            /// <para>Relevant Presentation</para>
            /// <list type="bullet">
            ///     <item>[ACI318-19] 17.10.2   General         Provisions of this Chapter shall not apply to the design of anchors in
            ///                                                 applications where the plastic nhinge zone of concrete elements of earthquake-resisting structural
            ///                                                 systems are allowed to be stressed into tension.
            ///     </item>
            /// </list>
            /// </summary>
            public static Remark RemarkOnPlasticHingeZones
            {
                get
                {
                    return new Remark()
                    {
                        Statement = "Design of anchors in plastic hinge zones of concrete structures resisting earthquake-induced forces are not applicable.",
                        Reference = "ACI 318-19 17.10.2",
                    };
                }
            }
            /// <summary>
            /// Apply the following remark to the designer documentation in relation to the qualification of anchors for use in seismic applications.
            /// 
            /// <para>Relevant Presentation</para>
            /// <list type="bullet">
            ///     <item>[ACI318-19] 17.10.3   General         Anchors shall be qualified for earthquake-induced forces in
            ///                                                 accordance with ACI 355.2 or ACI 355.4.
            ///     </item>
            /// </list>
            /// </summary>
            public static Remark RemarkOnAnchorSeismicQualifications
            {
                get
                {
                    return new Remark()
                    {
                        Statement = "Anchors shall be qualified for earthquake-induced forces with simuluated seismic tests in accordance with ACI 355.2 or ACI 335.4",
                        Reference = "ACI 318-19 17.10.3",
                    };
                }
            }
            /// <summary>
            /// Apply the following remark to the designer documentation in relation to the qualification of anchors for use in seismic applications.
            /// 
            /// <para>Relevant Presentation</para>
            /// <list type="bullet">
            ///     <item>[ACI318-19] 17.10.4   General         Anchors used in structures assigned to SDC C, D, E, or F shall be deformed
            ///                                                 reinforcement and shall be in accordance with the anchor reinforcement requirements of 20.2.2.
            ///     </item>
            /// </list>
            /// </summary>
            public static Remark RemarkOnAnchorReinforcementInSeismicStructures
            {
                get
                {
                    return new Remark()
                    {
                        Statement = "Anchor reinforcement used in structures assigned to SDC C, D, E, or F shall be deformed reinforcement and shall be in accordance with the " +
                                "anchor reinforcement requirements of 20.2.2.",
                        Reference = "ACI 318-19 17.10.4",
                    };
                }
            }
            #region 17.10.5 -- Anchors in structural systems assigned to SDC C,D,E,F
            /// <summary>
            /// Class for seismic tension strength checks.
            /// </summary>
            public static partial class Tensile
            {
                /// <summary>
                /// Set the requirements for Nua from seismic loads 
                /// </summary>
                /// <param name="seismic"></param>
                public static int EvaluateRequirements(SeismicModelN seismic)
                {
                    int state = 0;
                    // The ductility validation runs only when the seismic share exceeds 20
                    // percent. State 1 marks that case, and state 0 means the provisions were not
                    // triggered.
                    if (RequireSeismicProvisionsInTension(seismic.LoadPercent))
                    {
                        // YES 17.10.5.3
                        SatisfyAnchorAndAttachmentStrengthDuctility(seismic);
                        state = 1;
                    }
                    // continue after ductility satisfied
                    
                    return state;
                }
                /// <summary>
                /// Determine if seismic tensile N loads are controling.
                /// </summary>
                /// <param name="loadPercentage"></param>
                /// <returns></returns>
                public static bool RequireSeismicProvisionsInTension(double loadPercentage)
                {
                    // The load share is on a 0–100 percent scale and the comparison is strict, so
                    // exactly 20 does not trigger the seismic tension provisions.
                    return loadPercentage > 20.0;
                }
                public static Validation SatisfyAnchorAndAttachmentStrengthDuctility(SeismicModelN seismic)
                {
                    switch (seismic.DuctilityMode)
                    {
                        case SeismicDuctilityMode.Anchor:
                            return new Validation();
                        case SeismicDuctilityMode.Attachement:
                            return ValidateAnchorsAndAttachementsB();
                        case SeismicDuctilityMode.Crushing:
                            return ValidateAnchorsAndAttachementsC();
                        case SeismicDuctilityMode.Overstrength:
                            return ValidateAnchorsAndAttachementsD();
                        case SeismicDuctilityMode.None:
                        default:
                            return new Validation();
                    }
                }
                /// <summary>
                /// 17.10.5.3(b): the anchors are designed for the tension that a ductile yield
                /// mechanism of the attachment can transmit.
                /// </summary>
                public static Validation ValidateAnchorsAndAttachementsB() => SeismicOption("17.10.5.3(b)",
                    "Anchors shall be designed for the maximum tension that can be transmitted to the anchors by a ductile yield mechanism of the attachment.");
                /// <summary>
                /// 17.10.5.3(c): the anchors are designed for the tension that a non-yielding
                /// attachment can transmit.
                /// </summary>
                public static Validation ValidateAnchorsAndAttachementsC() => SeismicOption("17.10.5.3(c)",
                    "Anchors shall be designed for the maximum tension that can be transmitted to the anchors by a non-yielding attachment.");
                /// <summary>
                /// 17.10.5.3(d): the anchors are designed for the tension with the overstrength
                /// factor applied to the seismic load.
                /// </summary>
                public static Validation ValidateAnchorsAndAttachementsD() => SeismicOption("17.10.5.3(d)",
                    "Anchors shall be designed for the maximum tension obtained from design load combinations that include E, with E increased by the overstrength factor Ω0.");
                private static Validation SeismicOption(string reference, string statement) => new Validation
                {
                    Reference = reference,
                    Statement = statement,
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.NONE,
                };
                public static Force ModifiedSteelStrength(Force nsa)
                {
                    // For example, Nsa = 30 kip becomes 36 kip.
                    return 1.2d * nsa;
                }
                public static Force ControllingConcreteStrength(List<Force> concreteStrengths)
                {
                    // The list must not be empty; Min on an empty list throws.
                    return concreteStrengths.Min();
                }
                public static bool CheckStretchLength(Length stretch, Length da)
                {
                    // The stretch length must be at least 8·da, equality included. For example, da
                    // = 0.75 in requires 6 in.
                    return stretch >= 8 * da;
                }
                public static Remark RemarkOnConditionA4()
                {
                    return new Remark()
                    {
                        Statement = "Anchors that resist load reversals shall be protected against buckling.",
                        Reference = "ACI 318-19 17.10.5.3(a)(iv)"
                    };
                }
                public static Remark RemarkOnConditionA5()
                {
                    return new Remark()
                    {
                        Statement = "If connections are threaded and the ductile steel elements are not threaded over their entire length, the ratio of " +
                        "futa/fya shall be at least 1.3 unless the threaded portions are upset. The upset portions shall not be included in the stretch length.",
                        Reference = "ACI 318-19 17.10.5.3(a)(v)",
                    };
                }
                public static Remark RemarkOnConditionA6()
                {
                    return new Remark()
                    {
                        Statement = "Deformed reinforcing bars used as ductile steel elements to resist earthquake-induced forces shall be in accordance " +
                        "with the anchor reinforcement requirements of 20.2.2.",
                        Reference = "ACI 318-19 17.10.5.3(a)(vi)",
                    };
                }
                public static Inequality1751054 ValidateSeismicTensionBreakoutStrength(Variable<double> phi, Variable<Force> ncb, Variable<Force> nua)
                {
                    return new Inequality1751054(phi, ncb, nua, "Table 17.10.5.4(b)");
                }
                public static Inequality1751054 ValidateSeismicTensionPulloutStrength(Variable<double> phi, Variable<Force> npn, Variable<Force> nua)
                {
                    return new Inequality1751054(phi, npn, nua, "Table 17.10.5.4(c)");
                }
                public static Inequality1751054 ValidateSeismicTensionBlowoutStrength(Variable<double> phi, Variable<Force> nsb, Variable<Force> nua)
                {
                    return new Inequality1751054(phi, nsb, nua, "Table 17.10.5.4(d)");
                }
                public static Inequality1751054 ValidateSeismicTensionBondStrength(Variable<double> phi, Variable<Force> na, Variable<Force> nua)
                {
                    return new Inequality1751054(phi, na, nua, "Table 17.10.5.4(e)");
                }
            }
            /// <summary>
            /// Class for seismic shear strength checks.
            /// </summary>
            public static class Shear
            {
                /// <summary>
                /// Set the requirements for Vua from seismic loads 
                /// </summary>
                /// <param name="seismic"></param>
                public static int EvaluateRequirements(SeismicModelV seismic)
                {
                    int state = 0;
                    if (RequireSeismicProvisionsInShear(seismic.LoadPercent))
                    {
                        // YES 17.10.5.3
                        state = 1;
                    }
                    // continue after ductility satisfied
                    return state;
                }
                /// <summary>
                /// Determine if seismic shear V loads are controling.
                /// </summary>
                /// <param name="loadPercentage"></param>
                /// <returns></returns>
                public static bool RequireSeismicProvisionsInShear(double loadPercentage)
                {
                    // Same strict 20 percent threshold for shear; 20.0 itself does not require the
                    // provisions.
                    return loadPercentage > 20.0;
                }
            }
            public static class Interaction
            {
            }
            #endregion
        }
        #endregion
        #region 17.11 -- Shear lug acting as anchors
        public static class ShearLug
        {
            public static class General
            {
                #region 17.11.1 -- Any steel shape composed of elements in plate-like elements
                /// <summary>
                /// Apply the following remark to the design documentation in relation to the definition of a shear lug.
                /// </summary>
                public static Remark RemarkForShearLugComposition
                {
                    get
                    {
                        return new Remark()
                        {
                            Statement = "Shear lugs shall be constructed of rectangular plates, or steel shapes composed of plate-like elements, welded to an attachment base plate.",
                            Reference = "ACI 318-19 17.11.1.1.1"
                        };
                    }
                }
                #region 17.11.1.2 -- Four steel shape anchors area required
                /// <summary>
                /// Validate the the minimum number of anchors is being met for a shear lug.
                /// </summary>
                /// <param name="count"></param>
                /// <returns></returns>
                public static Validation ValidateAnchorCountSatisfied(int count)
                {
                    // Fewer than four anchors gives a SOFT validation. Four or more returns a
                    // default Validation.
                    if (count < 4)
                    {
                        return new Validation()
                        {
                            Statement = "A minimum of four anchors are required.",
                            Reference = "ACI 318-19 17.11.1.1.2",
                            Code = ValidationCode.V000,
                            Type = ValidationType.SOFT,
                        };
                    }
                    return new Validation();
                }
                #endregion
                #endregion
                #region 17.11.1.3 -- Applicability of anchor provisions to shear lugs
                /// <summary>
                /// Determine if anchor steel shear strength can be used as a control failure mode.
                /// </summary>
                /// <returns></returns>
                public static bool CheckAnchorSteelStrengthShear()
                {
                    return false;
                }
                /// <summary>
                /// Determine if anchor concrete breakout strength can be used as a control failure mode.
                /// </summary>
                /// <returns></returns>
                public static bool CheckAnchorBreakoutStrengthShear()
                {
                    return false;
                }
                /// <summary>
                /// Determine if anchor concrete pryout strength can be used as a control failure mode.
                /// </summary>
                /// <returns></returns>
                public static bool CheckAnchorPryoutStrengthShear()
                {
                    return false;
                }
                public static Variable<Force> ComputeShearDemandPortion(Force vu, Length da, Area aefsl, int n)
                {
                    Variable<Force> viai = ACI31819CH02.ACI_Vuai;
                    // Each anchor is treated as carrying a share of the shear in proportion to an
                    // area of 2·da² against the lug's effective area plus n such anchor areas. For
                    // example, da = 1 in, Aefsl = 20 in², n = 4 and Vu = 10 kip give 10 · 2 / (20
                    // + 8) ≈ 0.714 kip per anchor. If Aefsl and n are both zero, the fraction is
                    // 2da²/0, so it must not be called with that combination.
                    viai.Value = vu * (2 * da * da / (aefsl + n * 2 * da * da));
                    return viai;
                }
                public static Inequality1711114 CheckConcreteBearingStrengthShearLug(Variable<Force> vbrgsl, Variable<Force> vu)
                {
                    return new Inequality1711114(vbrgsl, vu);
                }
                public static Force ComputeConcreteBearingStrengthShearLug()
                {
                    return Force.Zero;
                }
                public static Inequality1711116 CheckConcreteBreakoutStrengthShearLug(Variable<Force> vcbsl, Variable<Force> vu)
                {
                    return new Inequality1711116(vcbsl, vu);
                }
                public static Force ComputeNominalBreakoutStrengthShearLug()
                {
                    return Force.Zero;
                }
                public static Inequality1711118A CheckEmbedmentRatioA(Variable<Length> hef, Variable<Length> hsl)
                {
                    return new Inequality1711118A(hef, hsl);
                }
                public static Inequality1711118B CheckEmbedmentRatioB(Variable<Length> hef, Variable<Length> csl)
                {
                    return new Inequality1711118B(hef, csl);
                }
                /// <summary>
                /// Compute the torque exerted on the shear lug. [17.11.2.2.3]
                /// </summary>
                /// <returns></returns>
                public static Torque ComputeMomentFromShearLug()
                {
                    return Torque.Zero;
                }

                /// <summary>
                /// Apply the following remarks to the design documentation relating to inspection holes tt shear lugs.
                /// 
                /// <para>Relevant Presentation</para>
                /// <list type="bullet">
                ///     <item>[ACI318-19] 17.11.1.2  General         Shear lugs shall have a minimum pf two 1-in diameter holes along each of the long sides of the shear lug for confirmation 
                ///     of concrete consolidation adjacent to the shear lug.</item>
                /// </list>
                /// </summary>
                public static Remark RemarkForShearLugInspectionHoles
                {
                    get
                    {
                        return new Remark()
                        {
                            Statement = "A minimum of 1\" diamter holes are required along each of the long sides of the shear lug.",
                            Reference = "ACI 318-19 17.11.1.2",
                        };
                    }
                }
                #endregion
            }
            #region 17.11.1 -- Bearing strength of concrete
            /// <summary>
            /// Set all conditions required to compute the bearing strength of the concrete supporting an anchored shear lug.
            /// </summary>
            public static class Bearing
            {
                public static StrengthShearLugBearing ComputeStrength(ConditionShearLugBearing condition)
                {
                    return new StrengthShearLugBearing()
                    {
                        Reference = "17.11.2",
                        Title = "Bearing Strength in Shear of Attachements with Shear Lugs, Vbrg,sl",
                        Condition = condition
                    };
                }
                public static Force ComputeNominalBearingStrengthOfLug(Pressure fprimec, Area aefsl, double psibrg)
                {
                    // Nominal bearing is 1.7 · f'c · Aefsl · ψbrg. For example, f'c = 4 ksi, Aefsl
                    // = 20 in² and ψbrg = 1.5 give 1.7 · 4 · 20 · 1.5 = 204 kip.
                    return 1.7d * fprimec * aefsl * psibrg;
                }
                public static Area ComputeEffectiveBearingArea(DALRONO.TORMEREX.Data.Models.Conditions.Attachements.ShearLug lug)
                {
                    Length bsl = lug.Lug.Dimension.X;       // flange thickness
                    Length wsl = lug.Lug.Dimension.Y;       // out-to-out base plate width
                    Length hsl = lug.Lug.Dimension.Z;       // shear lug height
                    // This reads the first stiffener, so the lug must have at least one entry in
                    // Stiffners or indexing throws.
                    Length tstiff = lug.Stiffners[0].Dimension.Y;    // stiffener width
                    Area Abp1 = wsl * 2 * bsl;                      // no moment
                    // The effective height excludes two flange thicknesses from the lug height
                    // before the stiffened bearing areas are formed.
                    Length haeff = hsl - 2 * bsl;
                    Area Abp2 = haeff * (4 * bsl);                   // red moment cone
                    Area Abp3 = haeff * tstiff;
                    // Without a stiffener area (Abp3 not positive), the bearing area falls back to
                    // the unstiffened plate strip Abp1. Only a positive stiffener area switches to
                    // Abp2 + Abp3.
                    Area Abp4 = Abp1;
                    if (Abp3 > Area.Zero)
                        Abp4 = Abp2 + Abp3;
                    Area Abp5 = wsl * hsl;
                    // The result is never less than the full lug face wsl · hsl, since the larger
                    // of the two areas is kept.
                    return Abp4 > Abp5 ? Abp4 : Abp5;
                }
                public static double ComputeBearingFactor(Force Pu, Force Nsa, int n, Area Abp, Pressure fprimec)
                {
                    // Sign convention: a negative Pu is tension and goes to the tension factor, a
                    // positive Pu is compression, and exactly zero gives the unloaded factor of
                    // 1.0. Callers must keep this sign convention or the branches swap meaning.
                    if (Pu < Force.Zero)
                        return ComputeBearingFactorTension(Pu, n, Nsa);
                    if (Pu > Force.Zero)
                        return ComputeBearingFactorCompression(Pu, Abp, fprimec);
                    return ComputeBearingFactorUnloaded();
                }
                public static double ComputeBearingFactorTension(Force Pu, int n, Force Nsa)
                {
                    // Tension lowers the factor below 1.0 in proportion to Pu over the combined
                    // steel strength of n anchors. For example, Pu = -20 kip, n = 4 and Nsa = 20
                    // kip give 1 + (-20 / 80) = 0.75. Only the upper limit of 1.0 is applied here,
                    // and n = 0 or Nsa = 0 divides by zero.
                    double psibrg = 1.0 + Pu / (n * Nsa);
                    return psibrg > 1.0d ? 1.0d : psibrg;
                }
                public static double ComputeBearingFactorUnloaded()
                {
                    return 1.0d;
                }
                public static double ComputeBearingFactorCompression(Force Pu, Area Abp, Pressure fprimec)
                {
                    // Compression raises the factor by four times the average bearing stress over
                    // f'c, capped at 2.0. For example, Pu = 50 kip, Abp = 100 in² and f'c = 4 ksi
                    // give 1 + 4 · 50 / 400 = 1.5. UnitsNet reduces Force / (Area · Pressure) to a
                    // plain double.
                    double psibrg = 1.0 + 4.0 * Pu / (Abp * fprimec);
                    return psibrg > 2.0d ? 2.0d : psibrg;
                }

                /// <summary>
                /// Check that the length of the shear lug stiffener is at least half of the shear lug height.
                /// </summary>
                /// <param name="bstiff"></param>
                /// <param name="hsl"></param>
                /// <returns></returns>
                public static Validation CheckStiffenerLength(Length bstiff, Length hsl)
                {
                    Length half = 0.5 * hsl;
                    // A stiffener shorter than half the lug height is reported softly. For
                    // example, hsl = 8 in requires at least 4 in.
                    if (bstiff < half)
                    {
                        return new Validation()
                        {
                            Statement = string.Format("Length of the shear lug stiffener is below requirement: {0} < {1}", bstiff, half),
                            Reference = "ACI 318-19 17.11.2.3",
                            Type = ValidationType.SOFT,
                            Code = ValidationCode.V000,
                        };
                    }

                    return new Validation();
                }
                public static bool IsAdditiveShearLugBearing(Pressure fpc, Area stressplane, Force V)
                {
                    Pressure upper = 0.2 * fpc;
                    // The comparison is strict, so a shear stress exactly at 0.2 f'c on the shear
                    // plane counts as not additive. For example, f'c = 4 ksi gives a 0.8 ksi
                    // limit. A zero stress plane area divides by zero.
                    if (V / stressplane < upper)
                        return true;
                    return false;
                }
                public static Area ComputeAreaShearPlane(Length bsl, Length clearSpacingsl)
                {
                    return bsl * clearSpacingsl;
                }
            }
            #endregion
            #region 17.11.3 -- breakout strength of shear lug anchors
            public static class Breakout
            {
                public static StrengthShearLugBreakout ComputeStrength(ConditionShearLugBreakout condition)
                {
                    return new StrengthShearLugBreakout()
                    {
                        Reference = "17.11.3",
                        Title = "Concrete Breakout Strength of Shear Lug, Vcb,sl",
                        Condition = condition
                    };
                }
                public static Force ComputeNominalBreakoutStrengthShearLugPerp()
                {
                    return Force.Zero;
                }
                public static Area ComputeProjectedConcreteFailureAreaAct(Length ca1, Length bsl, Length hefsl, Area aefsl)
                {
                    return Area.Zero;
                }
                public static Area ComputeProjectedConcreteFailureAreaRef(Length ca1, Length bsl, Length hefsl, Area aefsl)
                {
                    // The reference width spreads 1.5·ca1 on each side of the lug width, and the
                    // height adds 1.5·ca1 below the lug embedment. The lug's own effective area is
                    // then removed. For example, ca1 = 6 in, bsl = 2 in, hefsl = 4 in and Aefsl =
                    // 8 in² give (9 + 9 + 2) · (4 + 9) - 8 = 252 in².
                    Length wo5 = 1.5 * ca1 + 1.5 * ca1 + bsl;
                    Length ho = hefsl + 1.5 * ca1;
                    return wo5 * ho - aefsl;
                }
                public static Force ComputeNominalBreakoutStrengthShearLugPara()
                {
                    return Force.Zero;
                }
                public static Force ComputeLugEdge()
                {
                    return Force.Zero;
                }
                public static Force ComputeAllLugs()
                {
                    return Force.Zero;
                }
            }
            #endregion
        }
        #endregion
    }
}
