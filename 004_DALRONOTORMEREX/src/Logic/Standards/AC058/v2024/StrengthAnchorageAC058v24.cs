/*
 * Checks an anchor attachment in a masonry substrate for strength under tension, shear and their
 * combination. Evaluate first confirms that every part of the design condition is present, then
 * sets the seismic flag and a cracked or uncracked strength level, and solves the load into
 * per-anchor forces stored in Result.Forces. The tension and shear setup helpers read those force
 * points along with the adhesive's performance tables, so the force step and the strength level
 * must come before them. Each failure mode's utilization is gathered in Result.Utlizations, an
 * interaction entry is added when both loads act, and that whole set decides Satisfied. The
 * display and data-variable methods only report what Evaluate left in Result.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Standard;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;
using DALRONO.TORMEREX.Logic.Solvers.Forces;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths;
using ConditionInteraction = DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions.ConditionInteraction;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019;
using InteractionEffects = DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths.InteractionEffects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024
{
    /// <summary>
    /// Condition, Satisfied, Complete and Document are inherited; this class reads Condition and
    /// writes its findings both to the inherited flags and to Result.
    /// </summary>
    public class StrengthAnchorageAC058v24 : TDesignStandard
    {
        #region Properties

        /// <summary>
        /// Created along with the instance, so the reporting methods can reach Result before
        /// Evaluate has run. Evaluate replaces its Forces, Tension, Shear and Interaction parts and
        /// adds to its utilization table.
        /// </summary>
        public Masonry.AC58.Strengths.StrengthResult Result { get; set; } = new Masonry.AC58.Strengths.StrengthResult();

        #endregion

        #region TDesignStandard

        /// <summary>
        /// Fills only the Document metadata that identifies the standard. No design data is touched
        /// until Evaluate runs.
        /// </summary>
        public StrengthAnchorageAC058v24() : base()
        {
            Document = new StandardDocument
            {
                Number = $"AC58 (24) 2nd Edition",
                Title = $"ACCEPTANCE CRITERIA FOR ADHESIVE ANCHORS IN CRACKED AND UNCRACKED MASONRY ELEMENTS",
                Summary = $"The purpose of this accepatance criteria is to establish requirements for adhesive anchors in masonry elements to be addressed in an ICC Evaluation Service, LLC (ICC-ES) evaluation report under the 2024, 2021, 2018, 2015, and 2012 International Building Code (IBC) and the 2024, 2021, 2018, 2015, and 2012 International Residential Code (IRC) Basis of evaluation are Section 104.11 of the 2024 IBC, Section R104.2.2 of the 2024 IRC, Section 104.11 of the 2021 IBC and earlier editions, and Section R104.11 of the 2021 IRC and earlier editions. The reason for the development of these criteria is to provide guidlines for the evaluation of alternative anchors to those addressed by the code (IBC or IRC). See Appendix A of this criteria for requirements for adhesive anchors in masonry elements to be addressed in an evaluation report under the National Building Code of Canada 2020 (NBCC).",
                DateRevised = new DateTime(2024, 1, 1),
                DatePublished = new DateTime(2025, 4, 1),
                URL = $"https://icc-es.org/acceptance-criteria/ac58-24-2nd-edition/"
            };
        }
        /// <summary>
        /// Builds one HTML fragment: the title block first, then forces, tension, shear and
        /// interaction, in the order a reader follows the check.
        /// </summary>
        public override string DisplayHTML(TDesignUnits units)
        {
            StringBuilder html = new StringBuilder();

            html.Append(GetTitleBlockHTML());

            // The force section comes before the checks because both the tension and the shear
            // sections are computed from the per-anchor forces it reports.
            html.Append(Result.Forces.DisplayHTML(units));

            html.Append(Result.Tension.DisplayHTML(units));

            html.Append(Result.Shear.DisplayHTML(units));

            html.Append(Result.Interaction.DisplayHTML(units));

            return html.ToString();
        }

        /// <summary>
        /// Forces are not refreshed here; only the three strength sections prepare their values for
        /// the given units.
        /// </summary>
        public override void SetDisplayValues(TDesignUnits units)
        {
            Result.Tension.SetDisplayValues(units);

            Result.Shear.SetDisplayValues(units);

            Result.Interaction.SetDisplayValues(units);
        }

        /// <summary>
        /// Returns only tension and shear variables; forces and interaction add none.
        /// </summary>
        public override Dictionary<int, DataVar> GetDataVars(TDesignUnits units)
        {
            Dictionary<int, DataVar> tensionVars = Result.Tension.GetDataVars(units);

            Dictionary<int, DataVar> shearVars = Result.Shear.GetDataVars(units);

            // The two sets must use distinct integer keys, because ToDictionary throws on a key
            // that appears twice.
            return tensionVars.Concat(shearVars).ToDictionary(s => s.Key, s => s.Value);
        }

        /// <summary>
        /// The order matters: the seismic flag and the strength level feed the tension and shear
        /// models, and both setups read Result.Forces, so the force step must run first.
        /// </summary>
        protected override void Evaluate()
        {
            // If any part of the condition is missing, the method returns early, leaving Complete
            // and Satisfied as they were and Result unchanged.
            if (Condition.Insert == null || Condition.Anchor == null || Condition.Fixture == null || Condition.Substrate == null || Condition.Attachment == null || Condition.Environmental == null || Condition.Options == null || Condition.Loading == null) { return; }

            // The seismic decision comes from the seismic design category, using the ACI 318
            // chapter 17 rule, and is passed to every tension and shear sub-check as IsSeismic.
            Result.IsSeismic = ACI31819CH17.RequireSeismicProvisions(Condition.Loading.SDC);

            // The level only picks between the uncracked and cracked effectiveness factors and
            // strength table rows used further down.
            Result.Level = SetStrengthLevel();

            // Forces
            Result.Forces = new ForceResult
            {
                Condition = SetupConditionModelForces()
            };

            // Axial
            if (Result.Forces.Axial != null && Result.Forces.Axial.IsNonZero)
            {
                // A tension check is built only for a non-zero axial result; otherwise
                // Result.Tension keeps its earlier value and adds no utilizations.
                Result.Tension = new StrengthTension
                {
                    Condition = SetupConditionModelAxial()
                };

                // Each tension failure mode is recorded under its own key, so the final check sees
                // every mode on its own and not only the worst one.
                AddFailureModeUtilizations(Result.Tension.Failuremodes);
            }

            // Shear
            if (Result.Forces.Shear != null && Result.Forces.Shear.IsNonZero)
            {
                Result.Shear = new StrengthShear
                {
                    Condition = SetupConditionModelShear()
                };

                AddFailureModeUtilizations(Result.Shear.Failuremodes);
            }

            // Interaction applies only when both axial and shear are non-zero. It takes the
            // largest tension utilization and the largest shear utilization as N and V; a null
            // utilization list gives a default UtlizationInfo. With tension modes at 0.4 and 0.7
            // and shear modes at 0.5 and 0.3, N is 0.7 and V is 0.5.
            if (Result.Forces.Axial != null && Result.Forces.Axial.IsNonZero && Result.Forces.Shear != null && Result.Forces.Shear.IsNonZero)
            {
                // Interaction
                ConditionInteraction interaction = new ConditionInteraction
                {
                    ConsiderAdvancedInteraction = Condition.Options.UseAdvancedInteraction,
                    N = Result.Tension.Utilizations?.Where(x => x != null)?.OrderByDescending(x => x.Utilization)?.First() ?? new UtlizationInfo(),
                    V = Result.Shear.Utilizations?.Where(x => x != null)?.OrderByDescending(x => x.Utilization)?.First() ?? new UtlizationInfo()
                };

                // Interaction
                Result.Interaction = new InteractionEffects
                {
                    Reference = "17.8",
                    Title = "Interaction of Tension and Shear Loading",
                    Condition = interaction
                };

                // The combined result is stored under its own failure-mode key, so the
                // load-combination check treats interaction like any single mode.
                Result.Utlizations.Add(FailureModeType.I_Combination, Result.Interaction.UtilizationData);
            }

            // Satisfied
            Satisfied = AC5824CH03.CheckLoadCombinationDesignStrengthRequirements(Result.Utlizations.Values.ToList());

            // Result keeps its own copy of the outcome, so reports built from Result alone still
            // show it.
            Result.IsSatisfied = Satisfied;

            // Complete
            Complete = true;

            // Complete is set only on the full path; the early return at the top never reaches
            // this point.
            Result.IsComplete = Complete;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Turns the resultant load into the inputs for the axial and shear force solvers. A ledger
        /// fixture is reduced to a line load over its spacing; any other fixture passes the
        /// resultant components through unchanged. The masonry modulus is taken as 900 times f'm
        /// (for example, 1,500 psi gives 1,350,000 psi), and steel is fixed at 200 GPa.
        /// </summary>
        private ConditionForces SetupConditionModelForces()
        {

            // The outline is copied so that it can be closed or reordered here.
            List<Geometry.PointXY> fixtureCoordinates = Condition.Fixture.Vertices.Outline.ToList();

            // The list is a copy of the fixture's outline, so appending or reversing here leaves
            // Condition.Fixture.Vertices.Outline as it was. An outline of fewer than 5 points
            // gets its first vertex appended to close it; a 4-corner plate becomes 5 points ending
            // where it started. Longer outlines are only reversed, which flips their winding
            // order.
            if (fixtureCoordinates.Count < 5)
            {
                fixtureCoordinates.Add(Condition.Fixture.Vertices.Outline[0]);
            }
            else
            {
                fixtureCoordinates.Reverse();
            }
            // With no usable anchor diameter, an empty force model is returned, and the axial and
            // shear null checks in Evaluate decide whether any check runs.
            if (!TryGetAnchorDiameter(out UnitsNet.Length anchorDiameter)) { return new ConditionForces(); }

            // Ledger
            if (Condition.Fixture is Data.Models.Conditions.Fixtures.FixtureLedger ledgerFixture)
            {
                // The load per unit length times the ledger spacing gives the force on one anchor
                // line. For example, 100 lbf/ft over a 2 ft spacing gives Fp = 200 lbf.
                UnitsNet.Force Fp = Condition.Loading.Resultant.Dy * ledgerFixture.Spacing;
                // The moment arm is half of the leg perpendicular to the wall. For a 4 in leg this
                // gives Mp = -200 lbf × 2 in = -400 lbf·in.
                UnitsNet.Torque Mp = -Fp * (ledgerFixture.LegPerp / 2.0);

                // A ledger at the bottom flips the sign, so the example above becomes +400 lbf·in.
                if (ledgerFixture.OrientationBottom)
                {
                    Mp *= -1;
                }

                // For a ledger, the axial model carries only the moment Mx, with Fz and My zero.
                // The shear model carries Fx with Fp as Fy and no torsion, and the attachment
                // location is left at the default point.
                return new ConditionForces
                {
                    Axial = new Solvers.Forces.Axial.ModelForcesAxial
                    {
                        Fz = UnitsNet.Force.Zero,
                        Mx = Mp,
                        My = UnitsNet.Torque.Zero,
                        HasStandoff = false,
                        StrengthConcrete = Condition.Substrate.Material.UltimateStrength,
                        ElasticModulusConcrete = UnitsNet.Pressure.FromPoundsForcePerSquareInch(900 * Condition.Substrate.Material.UltimateStrength.PoundsForcePerSquareInch),
                        ElasticModulusSteel = UnitsNet.Pressure.FromGigapascals(200),
                        LoadingCoordinate = Condition.Attachment.Position.Coordinate,
                        AnchorCoordinates = Condition.Fixture.FixtureHoles.Select(h => h.P1).ToList(),
                        FixtureCoordinates = fixtureCoordinates,
                        AnchorCrossSectionalArea = Condition.Insert.CrossSectionalArea,
                        AnchorDiameter = anchorDiameter
                    },
                    Shear = new Solvers.Forces.Shear.ModelForcesShear
                    {
                        Fx = Condition.Loading.Resultant.Fx,
                        Fy = Fp,
                        Mz = UnitsNet.Torque.Zero,
                        FixtureHoles = Condition.Fixture.FixtureHoles,
                        AttachmentLocation = new Geometry.PointXY(),
                    }
                };
            }

            // For other fixtures, all six resultant components go straight into the two solvers,
            // and shear is applied at the attachment position.
            return new ConditionForces
            {
                Axial = new Solvers.Forces.Axial.ModelForcesAxial
                {
                    Fz = Condition.Loading.Resultant.Fz,
                    Mx = Condition.Loading.Resultant.Mx,
                    My = Condition.Loading.Resultant.My,
                    HasStandoff = false,
                    StrengthConcrete = Condition.Substrate.Material.UltimateStrength,
                    ElasticModulusConcrete = UnitsNet.Pressure.FromPoundsForcePerSquareInch(900 * Convert.ToDouble(Condition.Substrate.Material.UltimateStrength.PoundsForcePerSquareInch)),
                    ElasticModulusSteel = UnitsNet.Pressure.FromGigapascals(200),
                    LoadingCoordinate = Condition.Attachment.Position.Coordinate,
                    AnchorCoordinates = Condition.Fixture.FixtureHoles.Select(h => h.P1).ToList(),
                    FixtureCoordinates = fixtureCoordinates,
                    AnchorCrossSectionalArea = Condition.Insert.CrossSectionalArea,
                    AnchorDiameter = anchorDiameter
                },
                Shear = new Solvers.Forces.Shear.ModelForcesShear
                {
                    Fx = Condition.Loading.Resultant.Fx,
                    Fy = Condition.Loading.Resultant.Fy,
                    Mz = Condition.Loading.Resultant.Mz,
                    FixtureHoles = Condition.Fixture.FixtureHoles,
                    AttachmentLocation = Condition.Attachment.Position.Coordinate,
                }
            };
        }
        /// <summary>
        /// Builds the tension model for an adhesive anchor. Grouted masonry gets concrete-style
        /// breakout and bond checks driven by the bond-stress table; ungrouted masonry gets a
        /// single pullout check driven by the anchor strength table. Any other anchor type yields
        /// an empty ConditionTension.
        /// </summary>
        private ConditionTension SetupConditionModelAxial()
        {

            // Substrate
            Data.Models.Conditions.Substrates.SubstrateMasonry? substrateMasonry = Condition.Substrate as Data.Models.Conditions.Substrates.SubstrateMasonry;

            // substrateMasonry comes from an as-cast, so the masonry properties read below depend
            // on Condition.Substrate being a SubstrateMasonry.
            if (Condition.Anchor is AnchorAdhesive adhesive)
            {
                // Steel
                var insert = adhesive.Performance.Inserts.First();
                // Only the first insert entry of the performance table is used, and its axial
                // values feed the steel check.
                var steel = new ConditionTensionSteel
                {
                    AnchorType = adhesive.Type,
                    InsertType = insert.Key.Type,
                    Insert = insert.Value[LoadAxis.Axial],
                    AnchorForcePoints = Result.Forces.Axial.TensionPoints,
                };

                // The grouted flag decides which failure modes exist at all: grouted masonry gets
                // breakout and bond, ungrouted gets pullout only.
                if (substrateMasonry.Grouted)
                {
                    // The first row, in table order, whose short-term and long-term temperatures
                    // both reach the service temperatures is used, so the rows must be ordered
                    // from least to most tolerant. When no row qualifies, the default pair with a
                    // null key results and the empty defaults below are used.
                    var strengthByTemp = adhesive.Performance.Taus.FirstOrDefault(d => d.Key.ShortTerm >= Condition.Environmental.Temps.ShortTerm && d.Key.LongTerm >= Condition.Environmental.Temps.LongTerm);

                    // These defaults stand in when no temperature row qualifies, so the bond check
                    // then receives an empty table.
                    var temp = new Data.Models.Tables.Performance.ServiceTemp();
                    var bonds = new Dictionary<StrengthLevel, Data.Models.Tables.Performance.StrengthBond>();

                    // A null key shows that FirstOrDefault found no row, since the default pair's
                    // key is null.
                    if (strengthByTemp.Key != null)
                    {
                        temp = strengthByTemp.Key;
                        bonds = strengthByTemp.Value;
                    }

                    // Km takes the uncracked factor only at level UC; every other level uses the
                    // cracked factor. Breakout and bond share the same tension points, embedment
                    // and edges.
                    return new ConditionTension
                    {
                        Type = adhesive.Type,
                        IsGrouted = true,
                        IsSustained = Condition.Options.UseSustainedLoading,
                        Steel = steel,
                        Breakout = new ConditionTensionBreakout
                        {
                            AnchorForcePoints = Result.Forces.Axial.TensionPoints,
                            AnchorGroup = adhesive.Group,
                            AnchorType = adhesive.Type,
                            Fpm = substrateMasonry.Material.UltimateStrength,
                            Km = Result.Level == StrengthLevel.UC ? adhesive.Performance.EffectivenessFactorUc : adhesive.Performance.EffectivenessFactorCr,
                            Heff = adhesive.Embedment,
                            IsSeismic = Result.IsSeismic,
                            IsServiceLoadCracked = Condition.Environmental.Cracking,
                            SubstrateBoundry = substrateMasonry.Edges
                        },
                        Bond = new ConditionTensionBond
                        {
                            AnchorForcePoints = Result.Forces.Axial.TensionPoints,
                            AnchorSensitivity = adhesive.Performance.Categories[Condition.Substrate.Boreholes.Moisture],
                            Fpm = substrateMasonry.Material.UltimateStrength,
                            IsSeismic = Result.IsSeismic,
                            IsSustained = Condition.Options.UseSustainedLoading,
                            IsServiceLoadCracked = Condition.Environmental.Cracking,
                            SubstrateBoundry = substrateMasonry.Edges,
                            Heff = adhesive.Embedment,
                            DiameterNominal = adhesive.Performance.Diameter,
                            Taus = bonds,
                            Borehole = substrateMasonry.Boreholes.Moisture,
                        }
                    };
                }
                else
                {
                    // The same first-qualifying-row rule applies to the ungrouted strength table.
                    // The default pair with a null key results when no row covers both service
                    // temperatures.
                    var strengthByTemp = adhesive.Performance.Strengths.FirstOrDefault(d => d.Key.ShortTerm >= Condition.Environmental.Temps.ShortTerm && d.Key.LongTerm >= Condition.Environmental.Temps.LongTerm);

                    var temp = new Data.Models.Tables.Performance.ServiceTemp();
                    var strengths = new Dictionary<StrengthLevel, Data.Models.Tables.Performance.StrengthAnchor>();

                    if (strengthByTemp.Key != null)
                    {
                        temp = strengthByTemp.Key;
                        strengths = strengthByTemp.Value;
                    }

                    // Seismic level uses the cracked rating
                    bool result = Result.Level == StrengthLevel.EQ ? strengths.TryGetValue(StrengthLevel.CR, out var strength) : strengths.TryGetValue(Result.Level, out strength);

                    // When the strength table has no entry for the level, pullout receives a
                    // default StrengthAnchor. For level EQ the cracked entry is looked up, as the
                    // comment above states.
                    return new ConditionTension
                    {
                        Type = adhesive.Type,
                        IsGrouted = false,
                        IsSustained = Condition.Options.UseSustainedLoading,
                        Steel = steel,
                        Pullout = new ConditionTensionPullout
                        {
                            AnchorForcePoints = Result.Forces.Axial.TensionPoints,
                            IsSeismic = Result.IsSeismic,
                            IsSustained = Condition.Options.UseSustainedLoading,
                            MoistureLevel = Condition.Substrate.Boreholes.Moisture,
                            Strength = result ? strength : new Data.Models.Tables.Performance.StrengthAnchor(),
                            Type = adhesive.Type,
                            Sensitivity = adhesive.Performance.Categories[Condition.Substrate.Boreholes.Moisture],
                            SubstrateBoundry = substrateMasonry.Edges
                        }
                    };
                }
            }

            // This result has no Steel, Breakout, Bond or Pullout set.
            return new ConditionTension();
        }
        /// <summary>
        /// Builds the shear model for an adhesive anchor from the solved shear points. It adds
        /// steel and crushing checks, then either grouted breakout and pryout, or an ungrouted
        /// anchorage check. A ledger fixture replaces the substrate edges with a fixed boundary for
        /// the grouted checks.
        /// </summary>
        private ConditionShear SetupConditionModelShear()
        {

            Data.Models.Conditions.Substrates.SubstrateMasonry? substrateMasonry = Condition.Substrate as Data.Models.Conditions.Substrates.SubstrateMasonry;

            // Masonry Boundry
            var substrateBoundry = new Geometry.Boundry();
            // These ledger values reach only the grouted branch; the ungrouted model always
            // reports HasLedger as false.
            bool ledger = false;
            UnitsNet.Length spacing = UnitsNet.Length.Zero;
            // Any fixture other than a ledger falls through to the substrate's own edges.
            if (Condition.Fixture is Data.Models.Conditions.Fixtures.FixtureLedger ledgerFixture)
            {
                ledger = true;
                spacing = ledgerFixture.Spacing;
                // The boundary is centred on the origin, 8 in wide (X ±4 in) and 8 ft tall (Y ±4
                // ft).
                substrateBoundry = new Geometry.Boundry
                {
                    Outline = new List<Geometry.PointXY> {
                    new Geometry.PointXY{X = UnitsNet.Length.FromInches(4), Y = UnitsNet.Length.FromFeet(4)},
                    new Geometry.PointXY{X = UnitsNet.Length.FromInches(4), Y = UnitsNet.Length.FromFeet(-4)},
                    new Geometry.PointXY{X = UnitsNet.Length.FromInches(-4), Y = UnitsNet.Length.FromFeet(-4)},
                    new Geometry.PointXY{X = UnitsNet.Length.FromInches(-4), Y = UnitsNet.Length.FromFeet(4)}
                    }
                };
            }
            else
            {
                // This path assumes a masonry substrate, as substrateMasonry is the as-cast
                // result.
                substrateBoundry = substrateMasonry.Edges;
            }

            // Anchor vs steel force/moment and combined steel/moment
            Dictionary<Geometry.PointXY, UnitsNet.Force> anchorForcePoints = Result.Forces.Shear.ShearPoints.Select(SP => (SP.Key, SP.Value.Item1)).ToDictionary(a => a.Item1, a => a.Item2);
            // Each shear point value is a triple: its first item became anchorForcePoints above,
            // and the second and third items are kept together here as the pair the breakout check
            // reads.
            Dictionary<Geometry.PointXY, (UnitsNet.Force, UnitsNet.Force)> steelForcePoints = Result.Forces.Shear.ShearPoints.Select(SP => (SP.Key, (SP.Value.Item2, SP.Value.Item3))).ToDictionary(a => a.Item1, a => a.Item2);

            // Anchor
            if (Condition.Anchor is AnchorAdhesive adhesive)
            {
                // Steel
                var insert = adhesive.Performance.Inserts.First();
                // As in the tension setup, only the first insert entry is used, here with its
                // shear values. No anchor object is passed, and a grout pad is never assumed.
                var steel = new ConditionShearSteel
                {
                    AnchorForcePoints = anchorForcePoints,
                    AnchorType = Condition.Anchor.Type,
                    Anchor = null,
                    InsertType = Condition.Insert.Type,
                    Insert = insert.Value[LoadAxis.Shear],
                    HasGroutPad = false,
                    IsSeismic = Result.IsSeismic
                };

                // Concrete crushing
                ConditionShearCrushing crushing = new ConditionShearCrushing
                {
                    AnchorForcePoints = anchorForcePoints,
                    Fpm = substrateMasonry.Material.UltimateStrength,
                    Ase = Condition.Insert.CrossSectionalArea
                };

                // The grouted branch checks the first temperature row of the bond-stress table
                // that covers both service temperatures; with no such row, the bond table stays
                // empty.
                if (substrateMasonry.Grouted)
                {
                    var strengthByTemp = adhesive.Performance.Taus.FirstOrDefault(d => d.Key.ShortTerm >= Condition.Environmental.Temps.ShortTerm && d.Key.LongTerm >= Condition.Environmental.Temps.LongTerm);

                    var temp = new Data.Models.Tables.Performance.ServiceTemp();
                    var bonds = new Dictionary<StrengthLevel, Data.Models.Tables.Performance.StrengthBond>();

                    if (strengthByTemp.Key != null)
                    {
                        temp = strengthByTemp.Key;
                        bonds = strengthByTemp.Value;
                    }

                    // Breakout uses the paired steel forces, while the pryout sub-models reuse the
                    // tension breakout and bond forms with the single-force anchor points. Both
                    // sub-models use the ledger-aware boundary, and Km follows the same
                    // UC-or-cracked rule as in tension.
                    return new ConditionShear
                    {
                        Type = adhesive.Type,
                        IsGrouted = true,
                        HasLedger = ledger,
                        LedgerSpacing = spacing,
                        Steel = steel,
                        Crushing = crushing,
                        Breakout = new ConditionShearBreakout
                        {
                            AnchorShearPoints = steelForcePoints,
                            AnchorGroup = adhesive.Group,
                            AnchorType = adhesive.Type,
                            ForceCaseThree = true,
                            ConstantStiffnessAnchor = true,
                            FixtureWeldToAnchorage = false,
                            FixtureThickness = Condition.Fixture.GetThickness(),
                            DiameterNominal = adhesive.Performance.Diameter,
                            Fpm = Condition.Substrate.Material.UltimateStrength,
                            Member = substrateBoundry,
                            Heff = adhesive.Embedment,
                            MemberThickness = Condition.Substrate.Thickness,
                            IsServiceLoadCracked = Condition.Environmental.Cracking,
                            UnitForm = substrateMasonry.Unit.Form
                        },
                        Pryout = new ConditionShearPryout
                        {
                            Heff = adhesive.Embedment,
                            ModelBreakout = new ConditionTensionBreakout
                            {
                                AnchorForcePoints = anchorForcePoints,
                                AnchorGroup = adhesive.Group,
                                AnchorType = adhesive.Type,
                                Fpm = substrateMasonry.Material.UltimateStrength,
                                Km = Result.Level == StrengthLevel.UC ? adhesive.Performance.EffectivenessFactorUc : adhesive.Performance.EffectivenessFactorCr,
                                Heff = adhesive.Embedment,
                                IsSeismic = Result.IsSeismic,
                                IsServiceLoadCracked = Condition.Environmental.Cracking,
                                SubstrateBoundry = substrateBoundry
                            },
                            ModelBond = new ConditionTensionBond
                            {
                                AnchorForcePoints = anchorForcePoints,
                                AnchorSensitivity = adhesive.Performance.Categories[Condition.Substrate.Boreholes.Moisture],
                                Fpm = substrateMasonry.Material.UltimateStrength,
                                IsSeismic = Result.IsSeismic,
                                IsServiceLoadCracked = Condition.Environmental.Cracking,
                                IsSustained = Condition.Options.UseSustainedLoading,
                                SubstrateBoundry = substrateBoundry,
                                Heff = adhesive.Embedment,
                                DiameterNominal = adhesive.Performance.Diameter,
                                Taus = bonds,
                                Borehole = Condition.Substrate.Boreholes.Moisture,
                            }
                        }
                    };
                }
                else
                {
                    // Ungrouted shear uses the same first qualifying row of the anchor strength
                    // table as ungrouted tension.
                    var strengthByTemp = adhesive.Performance.Strengths.FirstOrDefault(d => d.Key.ShortTerm >= Condition.Environmental.Temps.ShortTerm && d.Key.LongTerm >= Condition.Environmental.Temps.LongTerm);

                    var temp = new Data.Models.Tables.Performance.ServiceTemp();
                    var strengths = new Dictionary<StrengthLevel, Data.Models.Tables.Performance.StrengthAnchor>();

                    if (strengthByTemp.Key != null)
                    {
                        temp = strengthByTemp.Key;
                        strengths = strengthByTemp.Value;
                    }

                    // Seismic level uses the cracked rating
                    bool result = Result.Level == StrengthLevel.EQ ? strengths.TryGetValue(StrengthLevel.CR, out var strength) : strengths.TryGetValue(Result.Level, out strength);

                    // The anchorage check takes the table strength for the level, with EQ mapped
                    // to CR, or a default StrengthAnchor when none exists. Its edges always come
                    // from the substrate, never from the ledger boundary.
                    return new ConditionShear
                    {
                        Type = adhesive.Type,
                        IsGrouted = false,
                        HasLedger = false,
                        Steel = steel,
                        Crushing = crushing,
                        Anchorage = new ConditionShearAnchorage
                        {
                            AnchorForcePoints = anchorForcePoints,
                            IsSeismic = Result.IsSeismic,
                            MoistureLevel = Condition.Substrate.Boreholes.Moisture,
                            Diameter = adhesive.Performance.Diameter,
                            Strength = result ? strength : new Data.Models.Tables.Performance.StrengthAnchor(),
                            SubstrateBoundry = substrateMasonry.Edges
                        }
                    };
                }
            }

            // Reached for non-adhesive anchors; this result has no Steel, Crushing, Breakout,
            // Pryout or Anchorage set.
            return new ConditionShear();
        }

        /// <summary>
        /// Copies each failure mode's utilization into Result.Utlizations under the mode's key,
        /// which feeds both the interaction pick and the final load-combination check.
        /// </summary>
        private void AddFailureModeUtilizations(Dictionary<FailureModeType, DALRONO.TORMEREX.Data.Models.Design.Reports.IFailuremode?>? failureModes)
        {
            // A null dictionary records nothing, so the final check sees no modes from that side.
            if (failureModes == null) { return; }

            foreach (var mode in failureModes)
            {
                // A negative infinite utilization is reset to 0; a positive infinite one is kept,
                // so that failure mode governs the combined check and the interaction.
                if (mode.Value?.UtilizationData?.Utilization == double.NegativeInfinity)
                {
                    // Zeroing the value lets the mode count as unused instead of pulling the
                    // largest-utilization ordering to the bottom.
                    mode.Value.UtilizationData.Utilization = 0;
                }

                // A mode with a null value is still added, with null utilization data, and the
                // interaction step filters those entries out with Where(x => x != null).
                Result.Utlizations.Add(mode.Key, mode.Value?.UtilizationData);
            }
        }

        /// <summary>
        /// Gives the diameter the axial force solver needs. Only adhesive and mechanical anchors
        /// can supply one; for any other type, false is returned and the diameter is zero.
        /// </summary>
        private bool TryGetAnchorDiameter(out UnitsNet.Length anchorDiameter)
        {
            anchorDiameter = UnitsNet.Length.Zero;

            if (Condition.Anchor is AnchorAdhesive adhesive)
            {
                anchorDiameter = adhesive.Performance.Diameter;
                return true;
            }

            // A mechanical anchor counts only if its nominal diameter exists and is not zero.
            // Missing attributes give zero and therefore false.
            if (Condition.Anchor is AnchorMechanical mechanical)
            {
                anchorDiameter = mechanical.Attributes?.DiameterNominal ?? UnitsNet.Length.Zero;
                return anchorDiameter != UnitsNet.Length.Zero;
            }

            // Reached for any anchor type other than adhesive or mechanical, so the force setup
            // returns an empty model.
            return false;
        }

        /// <summary>
        /// Builds a factor table for a mechanical anchor: sustained and saturated-water factors are
        /// 1.0, filled and submerged water are 0.0, and both seismic factors take the given value.
        /// </summary>
        private static Dictionary<Data.Models.AlphaFactor, double> CreateMechanicalAlphaFactors(double alphaSeismic)
        {
            return new Dictionary<Data.Models.AlphaFactor, double>
            {
                { Data.Models.AlphaFactor.Sustained, 1.0 },
                { Data.Models.AlphaFactor.SeismicN, alphaSeismic },
                { Data.Models.AlphaFactor.SeismicV, alphaSeismic },
                { Data.Models.AlphaFactor.WaterSat, 1.0 },
                { Data.Models.AlphaFactor.WaterFil, 0.0 },
                { Data.Models.AlphaFactor.WaterSub, 0.0 }
            };
        }

        /// <summary>
        /// A cracked environment selects CR, and anything else selects UC. This level then chooses
        /// the effectiveness factor and the strength table row in the tension and shear setups.
        /// </summary>
        private StrengthLevel SetStrengthLevel()
        {
            if (!Condition.Environmental.Cracking)
            {
                return StrengthLevel.UC;
            }

            return StrengthLevel.CR;
        }
        #endregion
    }
}
