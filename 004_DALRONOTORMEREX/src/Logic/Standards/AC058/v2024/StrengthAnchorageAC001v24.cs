/*
 * Evaluates the strength of adhesive anchors in masonry and renders the results. Evaluate first
 * checks that the parts of the shared Condition it needs are present, then sets the seismic flag
 * and strength level and solves the anchor forces. It builds the tension and shear check models
 * only after that, because both read the solved per-anchor forces, the level and the seismic flag
 * from Result. Utilizations from each failure mode of the checks that run, plus a tension and
 * shear interaction entry when both load types are nonzero, go into one collection that decides
 * Satisfied. The display and data methods then read back from that same Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Conditions.Fixtures;
using DALRONO.TORMEREX.Data.Models.Conditions.Substrates;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Standard;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Solvers.Forces;
using DALRONO.TORMEREX.Logic.Solvers.Forces.Axial;
using DALRONO.TORMEREX.Logic.Solvers.Forces.Shear;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths;
using ConditionInteraction = DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions.ConditionInteraction;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using InteractionEffects = DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths.InteractionEffects;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024
{
    /// <summary>
    /// Representation: Adhesive Anchors in Masonry: 
    /// AC01(24) Standard from ICC Evaluation Service
    /// </summary>
    public class StrengthAnchorageAC001v24 : TDesignStandard
    {
        #region Properties
        /// <summary>
        /// Strength for design result
        /// </summary>
        public Masonry.AC58.Strengths.StrengthResult Result { get; set; } = new Masonry.AC58.Strengths.StrengthResult();

        #endregion
        #region Public Methods
        /// <summary>
        /// Only fills the Document record that describes the criteria. No evaluation state is
        /// prepared here, so Result keeps its initial StrengthResult until Evaluate runs.
        /// </summary>
        public StrengthAnchorageAC001v24()
        {
            Document = new StandardDocument()
            {
                Number = "AC01 (24) 2nd Edition",
                Title = "ACCEPTANCE CRITERIA FOR ADHESIVE ANCHORS IN CRACKED AND UNCRACKED MASONRY ELEMENTS",
                Summary = "The purpose of this accepatance criteria is to establish requirements for adhesive anchors in masonry elements to be addressed in an ICC Evaluation Service, LLC (ICC-ES) evaluation report under the 2024, 2021, 2018, 2015, and 2012 International Building Code (IBC) and the 2024, 2021, 2018, 2015, and 2012 International Residential Code (IRC) Basis of evaluation are Section 104.11 of the 2024 IBC, Section R104.2.2 of the 2024 IRC, Section 104.11 of the 2021 IBC and earlier editions, and Section R104.11 of the 2021 IRC and earlier editions. The reason for the development of these criteria is to provide guidlines for the evaluation of alternative anchors to those addressed by the code (IBC or IRC). See Appendix A of this criteria for requirements for adhesive anchors in masonry elements to be addressed in an evaluation report under the National Building Code of Canada 2020 (NBCC).",
                DateRevised = new DateTime(2024, 1, 1),
                DatePublished = new DateTime(2025, 4, 1),
                URL = @"https://icc-es.org/acceptance-criteria/ac58-24-2nd-edition/"
            };
        }
        /// <summary>
        /// Joins the title block with the force, tension, shear and interaction sections of Result,
        /// in that order. Each section renders itself in the given units, so the output reflects
        /// whatever Evaluate last stored.
        /// </summary>
        public override string DisplayHTML(TDesignUnits units)
        {
            var sb = new StringBuilder();
            sb.Append(GetTitleBlockHTML());
            sb.Append(Result.Forces.DisplayHTML(units));
            sb.Append(Result.Tension.DisplayHTML(units));
            sb.Append(Result.Shear.DisplayHTML(units));
            sb.Append(Result.Interaction.DisplayHTML(units));

            return sb.ToString();
        }
        /// <summary>
        /// Forces has no display-value step here. Only the three strength sections are converted to
        /// the given units.
        /// </summary>
        public override void SetDisplayValues(TDesignUnits units)
        {
            Result.Tension.SetDisplayValues(units);
            Result.Shear.SetDisplayValues(units);
            Result.Interaction.SetDisplayValues(units);
        }
        /// <summary>
        /// Merges the tension and shear variable maps into one dictionary. ToDictionary throws if
        /// the two maps share a key, so their keys must stay distinct.
        /// </summary>
        public override Dictionary<int, DataVar> GetDataVars(TDesignUnits units)
        {
            var tensionVars = Result.Tension.GetDataVars(units);
            var shearVars = Result.Shear.GetDataVars(units);
            return tensionVars.Concat(shearVars).ToDictionary(s => s.Key, s => s.Value);
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// Order matters here. Result.IsSeismic and Result.Level must be set before the tension and
        /// shear models are built, because those models read both. Result.Forces must be solved
        /// before either model, because both take their per-anchor forces from it.
        /// </summary>
        protected override void Evaluate()
        {
            if (Condition.Insert == null ||
                Condition.Anchor == null ||
                Condition.Fixture == null ||
                Condition.Substrate == null ||
                Condition.Attachment == null ||
                Condition.Environmental == null ||
                Condition.Options == null ||
                Condition.Loading == null)
            {
                // On a missing part the method returns before touching Result, Satisfied or
                // Complete, so all three keep the values of any earlier run.
                return; //Can not perform calculation with null properties.
            }

            Result.IsSeismic = ACI31819CH17.RequireSeismicProvisions(Condition.Loading.SDC);
            Result.Level = SetStrengthLevel();
            Result.Forces = new ForceResult()
            {
                Condition = SetupConditionModelForces()
            };

            // Tension is checked only when the solved axial forces are nonzero. Otherwise no
            // tension failure modes enter the utilization collection.
            if (Result.Forces.Axial != null && Result.Forces.Axial.IsNonZero)
            {
                Result.Tension = new StrengthTension()
                {
                    Condition = SetupConditionModelAxial()
                };

                foreach (var fm in Result.Tension.Failuremodes)
                {
                    // A negative infinite utilization (never set) is reset to 0; a positive
                    // infinite one (certain failure) is kept, so the pass/fail check fails.
                    if (fm.Value.UtilizationData?.Utilization == double.NegativeInfinity)
                    {
                        fm.Value.UtilizationData.Utilization = 0;  //Set to 0 if no force on anchor, not a concern
                    }
                    // Entries are keyed by failure mode type, so tension, shear and the
                    // interaction entry share one key space. The stored value is null when a mode
                    // has no utilization data, because the null-conditional check above then skips
                    // the reset.
                    Result.Utlizations.Add(fm.Key, fm.Value.UtilizationData);
                }
            }
            // Shear follows the same pattern: it is checked only for nonzero solved shear, with
            // the same reset of never-set utilizations.
            if (Result.Forces.Shear != null && Result.Forces.Shear.IsNonZero)
            {
                Result.Shear = new StrengthShear()
                {
                    Condition = SetupConditionModelShear()
                };

                foreach (var fm in Result.Shear.Failuremodes)
                {
                    if (fm.Value.UtilizationData?.Utilization == double.NegativeInfinity)
                    {
                        fm.Value.UtilizationData.Utilization = 0;  //Set to 0 if no force on anchor, not a concern
                    }
                    Result.Utlizations.Add(fm.Key, fm.Value.UtilizationData);
                }
            }

            // Interaction needs both load types to be nonzero. With only one of them, that load's
            // failure modes alone decide the result.
            if (Result.Forces.Axial != null && Result.Forces.Axial.IsNonZero &&
                Result.Forces.Shear != null && Result.Forces.Shear.IsNonZero)
            {
                // The governing tension ratio is the failure mode with the highest utilization
                // after nulls are dropped. For example, modes at 0.4, 0.7 and 0.2 give 0.7. With
                // no entries a new default UtlizationInfo is used instead.
                var tensionDesignStrengthRatio = Result.Tension?.Utilizations?.Where(x => x != null).OrderByDescending(x => x.Utilization)?.FirstOrDefault() ?? new UtlizationInfo();
                var shearDesignStrengthRatio = Result.Shear?.Utilizations?.Where(x => x != null).OrderByDescending(x => x.Utilization)?.FirstOrDefault() ?? new UtlizationInfo();

                // The advanced-interaction switch is passed through from the user options along
                // with the governing tension and shear ratios.
                var conditionInteraction = new ConditionInteraction()
                {
                    ConsiderAdvancedInteraction = Condition.Options.UseAdvancedInteraction,
                    N = tensionDesignStrengthRatio,
                    V = shearDesignStrengthRatio,
                };

                Result.Interaction = new InteractionEffects()
                {
                    Reference = "17.8",
                    Title = "Interaction of Tension and Shear Loading",
                    Condition = conditionInteraction
                };

                // Interaction adds a single entry under I_Combination, so the final check weighs
                // it together with the failure modes.
                Result.Utlizations.Add(FailureModeType.I_Combination, Result.Interaction.UtilizationData); //Interaction does not have failure modes, keeping same formatting though
            }

            // Check all relevant strength levels are satisfied
            Satisfied = AC5824CH03.CheckLoadCombinationDesignStrengthRequirements(Result.Utlizations.Values.ToList());

            // Complete is set only after a full run, so a guarded early return never marks the
            // result complete.
            Result.IsSatisfied = Satisfied;
            Complete = true;
            Result.IsComplete = Complete;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Builds the axial and shear force-solver inputs from the loading resultant and the
        /// fixture geometry. A ledger fixture is treated as a per-line load that gives no direct
        /// axial force, only a moment. Other fixtures pass the resultant forces and moments
        /// straight through. Any anchor that is not an AnchorMechanical gets an empty
        /// ConditionForces.
        /// </summary>
        private ConditionForces SetupConditionModelForces()
        {
            var fy = Condition.Loading.Resultant.Fy;
            var mx = Condition.Loading.Resultant.Mx;
            var fixtureCoordinates = Condition.Fixture.Vertices.Outline.ToList();
            // Fixture outlines with fewer than five vertices get their first vertex appended so
            // the force solver sees a closed loop, e.g. a four-corner plate becomes five points.
            // Longer outlines are only reversed in order. Both changes act on a copy of the
            // outline list.
            if (fixtureCoordinates.Count < 5)
            {
                fixtureCoordinates.Add(Condition.Fixture.Vertices.Outline[0]); //add the first point in to look like a loop for evaluation
            }
            else
            {
                fixtureCoordinates.Reverse();
            }

            // The axial model needs the nominal anchor diameter, so anything but an
            // AnchorMechanical returns an empty force condition. This happens after the outline
            // has already been adjusted.
            if (Condition.Anchor is not AnchorMechanical anchor)
            {
                return new ConditionForces();
            }

            if (Condition.Fixture is FixtureLedger ledger)
            {
                // Dy is multiplied by the ledger spacing to give the force each anchor line
                // carries. For example, 150 lbf/ft at 2 ft spacing gives fy = 300 lbf.
                fy = Condition.Loading.Resultant.Dy * ledger.Spacing; //per line

                //Can't apply axial forces directly to strength due to ledger geometry

                mx = -fy * (ledger.LegPerp / 2);

                // The moment is minus fy times half the perpendicular leg, and its sign flips for
                // a bottom-oriented ledger. For example, fy = 300 lbf and LegPerp = 4 in give mx =
                // -600 lbf·in, or +600 lbf·in at the bottom.
                if (ledger.OrientationBottom)
                {
                    mx = mx * -1;
                }

                // Fz and My are zero, so the ledger load reaches tension only through mx. The
                // masonry modulus is 900 times f'm in psi, so 1500 psi gives 1,350,000 psi, and
                // steel is fixed at 200 GPa.
                var axialConditions = new ModelForcesAxial()
                {
                    Fz = Force.Zero,
                    Mx = mx,
                    My = Torque.Zero,
                    HasStandoff = false,
                    StrengthConcrete = Condition.Substrate.Material.UltimateStrength,
                    ElasticModulusConcrete = Pressure.FromPoundsForcePerSquareInch(900 * (double)Condition.Substrate.Material.UltimateStrength.PoundsForcePerSquareInch),
                    ElasticModulusSteel = Pressure.FromGigapascals(200),
                    LoadingCoordinate = Condition.Attachment.Position.Coordinate,
                    AnchorCoordinates = Condition.Fixture.FixtureHoles.Select(h => h.P1).ToList(),
                    FixtureCoordinates = fixtureCoordinates,
                    AnchorCrossSectionalArea = Condition.Insert.CrossSectionalArea,
                    AnchorDiameter = anchor.Attributes.DiameterNominal
                };

                // Ledger shear keeps the resultant Fx but uses the per-line fy. It has no torsion
                // and uses a default-constructed point rather than the attachment position.
                var shearConditions = new ModelForcesShear()
                {
                    Fx = Condition.Loading.Resultant.Fx,
                    Fy = fy,
                    Mz = Torque.Zero,
                    FixtureHoles = Condition.Fixture.FixtureHoles,
                    AttachmentLocation = new PointXY()
                };

                return new ConditionForces()
                {
                    Axial = axialConditions,
                    Shear = shearConditions
                };
            }

            // Non-ledger fixtures pass the resultant Fz, Mx and My directly. The local mx is not
            // used on this path, and fy still equals the resultant Fy.
            var axialNonEccentric = new ModelForcesAxial()
            {
                Fz = Condition.Loading.Resultant.Fz,
                Mx = Condition.Loading.Resultant.Mx,
                My = Condition.Loading.Resultant.My,
                HasStandoff = false,
                StrengthConcrete = Condition.Substrate.Material.UltimateStrength,
                ElasticModulusConcrete = Pressure.FromPoundsForcePerSquareInch(900 * System.Convert.ToDouble(Condition.Substrate.Material.UltimateStrength.PoundsForcePerSquareInch)),
                ElasticModulusSteel = Pressure.FromGigapascals(200),
                LoadingCoordinate = Condition.Attachment.Position.Coordinate,
                AnchorCoordinates = Condition.Fixture.FixtureHoles.Select(h => h.P1).ToList(),
                FixtureCoordinates = fixtureCoordinates,
                AnchorCrossSectionalArea = Condition.Insert.CrossSectionalArea,
                AnchorDiameter = anchor.Attributes.DiameterNominal
            };

            // Unlike the ledger case, shear here carries the resultant Mz and the actual
            // attachment coordinate.
            var shearNonEccentric = new ModelForcesShear()
            {
                Fx = Condition.Loading.Resultant.Fx,
                Fy = fy,
                Mz = Condition.Loading.Resultant.Mz,
                FixtureHoles = Condition.Fixture.FixtureHoles,
                AttachmentLocation = Condition.Attachment.Position.Coordinate
            };

            return new ConditionForces()
            {
                Axial = axialNonEccentric,
                Shear = shearNonEccentric
            };
        }
        /// <summary>
        /// Builds the tension check inputs only for a mechanical anchor in grouted masonry. Any
        /// other substrate or anchor, or ungrouted masonry, gives an empty ConditionTension. It
        /// relies on Result.Forces, Result.Level and Result.IsSeismic being set by Evaluate first.
        /// </summary>
        private ConditionTension SetupConditionModelAxial()
        {
            if (Condition.Substrate is not SubstrateMasonry substrate)
            {
                return new ConditionTension();
            }

            if (Condition.Anchor is not AnchorMechanical anchor)
            {
                return new ConditionTension();
            }

            // The steel model is built before the grouted check but is used only in the grouted
            // branch. Its per-anchor forces are the solved tension points, and it needs a
            // LoadAxis.Axial entry in SteelStrengths.
            var tensionSteelModel = new ConditionTensionSteel()
            {
                AnchorType = anchor.Type,
                Anchor = anchor.Performance.SteelStrengths[LoadAxis.Axial],
                AnchorForcePoints = Result.Forces.Axial.TensionPoints
            };

            if (substrate.Grouted)
            {
                // The pullout strength is looked up for the current strength level. If the anchor
                // has no entry for that level, strengthPull keeps its type's default value.
                anchor.Performance.PulloutStrengths.TryGetValue(Result.Level, out var strengthPull);

                // Km takes the uncracked coefficient only at level UC and the cracked one
                // otherwise. Steel, breakout and pullout all receive the same tension points.
                return new ConditionTension()
                {
                    Type = anchor.Type,
                    IsGrouted = true,
                    IsSustained = Condition.Options.UseSustainedLoading,
                    Steel = tensionSteelModel,
                    Breakout = new ConditionTensionBreakout()
                    {
                        AnchorForcePoints = Result.Forces.Axial.TensionPoints,
                        AnchorGroup = anchor.Group,
                        AnchorType = anchor.Type,
                        Fpm = substrate.Material.UltimateStrength,
                        Km = Result.Level == StrengthLevel.UC ? anchor.Performance.KcUc : anchor.Performance.KcCr,
                        Heff = anchor.Performance.Embedment.Effective,
                        IsSeismic = Result.IsSeismic,
                        IsServiceLoadCracked = Condition.Environmental.Cracking,
                        SubstrateBoundry = substrate.Edges,
                    },
                    Pullout = new ConditionTensionPullout()
                    {
                        AnchorForcePoints = Result.Forces.Axial.TensionPoints,
                        IsSeismic = Result.IsSeismic,
                        Type = anchor.Type,
                        StrengthPull = strengthPull, //uncracked or cracked
                        Sensitivity = anchor.Performance.Category
                    },
                };
            }

            // Ungrouted masonry falls through to an empty tension condition.
            return new ConditionTension();
        }
        /// <summary>
        /// Builds the shear check inputs for a mechanical anchor in grouted masonry and otherwise
        /// returns an empty ConditionShear. For a ledger, a fixed member outline replaces the
        /// substrate edges for both breakout and pryout, and the ledger spacing is passed along.
        /// </summary>
        private ConditionShear SetupConditionModelShear()
        {
            if (Condition.Substrate is not SubstrateMasonry substrate)
            {
                return new ConditionShear();
            }

            //For a ledger, assume ledger is 8" so 4" from center
            Boundry member;
            var ledgerUsed = false;
            var ledgerSpacing = Length.Zero;

            if (Condition.Fixture is FixtureLedger ledger)
            {
                ledgerUsed = true;
                ledgerSpacing = ledger.Spacing;
                // The outline runs 4 in either side across and 4 ft either side along, making an 8
                // in by 8 ft rectangle centred on the origin.
                member = new Boundry()
                {
                    Outline = new List<PointXY>()
                    {
                        new PointXY(Length.FromInches(4),Length.FromFeet(4)),
                        new PointXY(Length.FromInches(4),Length.FromFeet(-4)),
                        new PointXY(Length.FromInches(-4),Length.FromFeet(-4)),
                        new PointXY(Length.FromInches(-4),Length.FromFeet(4)),
                    }
                };
            }
            else
            {
                // Without a ledger, the substrate's own edges bound breakout and pryout.
                member = substrate.Edges;
            }


            // Each shear point holds three values per anchor. The first is the steel force, which
            // feeds the steel, crushing and pryout checks.
            var forceCasesSteel = Result.Forces.Shear.ShearPoints.Select(SP => (SP.Key, SP.Value.Item1))
                .ToDictionary(a => a.Item1, a => a.Item2); //Steel forces per anchor

            // The second and third values stay paired per anchor and go only to breakout.
            var forceCasesBreakout = Result.Forces.Shear.ShearPoints.Select(SP => (SP.Key, (SP.Value.Item2, SP.Value.Item3)))
                .ToDictionary(a => a.Item1, a => a.Item2); //Combined breakout forces.

            if (Condition.Anchor is AnchorMechanical anchor)
            {
                var shearSteelModel = new ConditionShearSteel()
                {
                    AnchorForcePoints = forceCasesSteel,
                    AnchorType = Condition.Anchor.Type,
                    Anchor = anchor.Performance.SteelStrengths[LoadAxis.Shear],
                    InsertType = Condition.Insert.Type,
                    HasGroutPad = false,
                    IsSeismic = Result.IsSeismic
                };

                // Crushing uses the same per-anchor steel forces and takes Ase from the shear
                // steel entry, so SteelStrengths must contain LoadAxis.Shear.
                var shearCrushingModel = new ConditionShearCrushing()
                {
                    AnchorForcePoints = forceCasesSteel,
                    Fpm = substrate.Material.UltimateStrength,
                    Ase = anchor.Performance.SteelStrengths[LoadAxis.Shear].Ase, //from shear steel strength
                };

                // Only grouted masonry gets a full shear condition. Breakout is set with fixed
                // flags: force case three, constant-stiffness anchors and no welded fixture.
                if (substrate.Grouted)
                {
                    // Pryout reuses a tension breakout model that is fed the shear steel forces
                    // and bounded by member, so a ledger's fixed outline applies there too. Its Km
                    // picks the same UC or CR coefficient as in tension.
                    return new ConditionShear()
                    {
                        Type = anchor.Type,
                        IsGrouted = true,
                        HasLedger = ledgerUsed,
                        LedgerSpacing = ledgerSpacing,
                        Steel = shearSteelModel,
                        Crushing = shearCrushingModel,
                        Breakout = new ConditionShearBreakout()
                        {
                            AnchorShearPoints = forceCasesBreakout,
                            AnchorGroup = anchor.Group,
                            AnchorType = anchor.Type,
                            ForceCaseThree = true,
                            ConstantStiffnessAnchor = true,
                            FixtureWeldToAnchorage = false,
                            FixtureThickness = Condition.Fixture.GetThickness(),
                            DiameterNominal = anchor.Attributes.DiameterNominal,
                            Fpm = Condition.Substrate.Material.UltimateStrength,
                            Member = member,
                            Heff = anchor.Performance.Embedment.Effective,
                            MemberThickness = Condition.Substrate.Thickness,
                            IsServiceLoadCracked = Condition.Environmental.Cracking,
                            UnitForm = substrate.Unit.Form,
                        },
                        Pryout = new ConditionShearPryout()
                        {
                            Heff = anchor.Performance.Embedment.Effective,
                            ModelBreakout = new ConditionTensionBreakout()
                            {
                                AnchorForcePoints = forceCasesSteel,
                                AnchorGroup = anchor.Group,
                                AnchorType = anchor.Type,
                                Fpm = substrate.Material.UltimateStrength,
                                Km = Result.Level == StrengthLevel.UC ? anchor.Performance.KcUc : anchor.Performance.KcCr,
                                Heff = anchor.Performance.Embedment.Effective,
                                IsSeismic = Result.IsSeismic,
                                IsServiceLoadCracked = Condition.Environmental.Cracking,
                                SubstrateBoundry = member,
                            },
                        }
                    };
                }
            }

            // Reached for any anchor that is not an AnchorMechanical, or for ungrouted masonry.
            return new ConditionShear();
        }
        /// <summary>
        /// Cracking in the environmental conditions selects CR, otherwise UC. The level then
        /// chooses the pullout strength entry and the Km coefficient in the tension and pryout
        /// models.
        /// </summary>
        private StrengthLevel SetStrengthLevel()
        {
            if (Condition.Environmental.Cracking)
            {
                return StrengthLevel.CR;
            }

            return StrengthLevel.UC;
        }
        #endregion
    }
}
