/*
 * Checks the strength of a concrete anchorage for one design condition. Evaluate first derives the
 * concrete modification factor and the seismic flag. It then computes per-anchor forces and builds
 * separate input models for the tension, shear, interaction and seismic calculators. The setup
 * methods read the shared Condition, the derived Lambda and IsSeismic, and the results already
 * stored in Forces, Tension and Shear, so Evaluate's order of steps matters. Mechanical and
 * adhesive anchors get different input models, and any other anchor type gets an empty model.
 * DisplayHTML joins the report sections of whichever results were produced.
 */
using DALRONO.TORMEREX.Logic.Solvers.Forces.Axial;
using DALRONO.TORMEREX.Logic.Solvers.Forces.Shear;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Conditions.Standoff;
using DALRONO.TORMEREX.Data.Models.Design.Options;
using DALRONO.TORMEREX.Logic.Standards;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Standard;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Solvers.Forces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

#pragma warning disable

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019
{
    /// <summary>
    /// Anchorage to concrete strength checking on 2019 ACI.
    /// </summary>
    public class StrengthAnchorageACI318v19 : TDesignStandard
    {
        /// <summary>
        /// Sets only the report document title; Lambda, IsSeismic and every result property stay at
        /// their defaults until Evaluate runs.
        /// </summary>
        public StrengthAnchorageACI318v19()
        {
            Document = new StandardDocument
            {
                Title = "ACI 318-19"
            };
        }

        #region Properties

        /// <summary>
        /// Concrete modification factor based on equilibrium density.
        /// </summary>
        public double Lambda { get; private set; }

        /// <summary>
        /// True when the loading's seismic design category requires seismic provisions. Evaluate
        /// sets it before any setup method runs. It is copied into the tension breakout, pullout,
        /// bond and pryout models, and it decides whether the seismic check runs at all.
        /// </summary>
        public bool IsSeismic { get; private set; }

        /// <summary>
        /// Forces which act on the anchors.
        /// Results are listed in metric units.
        /// </summary>
        public ForceResult Forces { get; private set; }

        /// <summary>
        /// Computes the strength of the anchors in tension. Displays steel, pullout, breakout, and side-face blowout.
        /// Results are listed in metric units.
        /// </summary>
        public StrengthTension Tension { get; private set; }

        /// <summary>
        /// Computes the strength of the anchors in shear. Displays steel, pryout, breakout.
        /// Results are listed in metric units.
        /// </summary>
        public StrengthShear Shear { get; private set; }

        /// <summary>
        /// Seismic strength checks.
        /// Results are listed in metric units.
        /// </summary>
        public StrengthSeismic Seismic { get; private set; }

        /// <summary>
        /// Interaction of combined tension and shear.
        /// Results are listed in metric units.
        /// </summary>
        public InteractionEffects Interaction { get; private set; }

        #endregion

        #region Computation Methods

        /// <summary>
        /// Any preliminary calculations or prerequisite calculations are completed.
        /// </summary>
        protected override void Evaluate()
        {
            #region Model Finalize
            // Lambda has to be set before the setup methods are called, because they copy it into
            // the tension breakout, bond and shear breakout models; computing it later would pass
            // them the default of zero.
            Lambda = ACI31819CH19.ComputeLambdaOnEquilibriumDensity(Condition.Substrate.Material.Density);

            // Set early for the same reason as Lambda: the axial and shear setup methods copy
            // IsSeismic into their models, and it gates the seismic step at the end.
            IsSeismic = ACI31819CH17.RequireSeismicProvisions(Condition.Loading.SDC);
            #endregion

            AnalyzeEdgeGeometry();

            ComputeSpacings();

            // Forces must exist before the axial and shear setup methods run. They read
            // Forces.Axial.ForcePoints and Forces.Shear.ShearPoints, and return an empty model
            // when Forces or the needed part is null.
            Forces = new ForceResult
            {
                Condition = SetupConditionModelForces()
            };

            // Tension is only computed when there is a non-zero axial result; otherwise this run
            // does not assign it, and DisplayHTML leaves out the tension section while it is null.
            if (Forces.Axial != null && Forces.Axial.IsNonZero)
                Tension = ACI31819CH17.Tensile.ComputeStrength(SetupConditionModelAxial());

            // Shear follows the same rule as tension: it is only computed when the in-plane shear
            // result is present and non-zero.
            if (Forces.Shear != null && Forces.Shear.IsNonZero)
                Shear = ACI31819CH17.Shear.ComputeStrength(SetupConditionModelShear());

            // Interaction needs both checks, because SetupConditionModelInteraction reads
            // Tension.Utilizations and Shear.Utilizations. Running it when either check was
            // skipped would dereference a null result.
            if (Forces.Axial != null && Forces.Axial.IsNonZero && Forces.Shear != null && Forces.Shear.IsNonZero)
                Interaction = ACI31819CH17.Interaction.ComputeEffects(SetupConditionModelInteraction());

            // The seismic check depends only on the seismic design category, not on which force
            // components are non-zero, so it can run even when tension or shear was skipped.
            if (IsSeismic)
                Seismic = ACI31819CH17.Seismic.ComputeStrength(SetupConditionModelSeismic());

            // Complete is only reached after every applicable check returns; an exception in any
            // earlier step leaves it unset.
            Complete = true;
        }

        #endregion

        #region Setup Methods

        /// <summary>
        /// Sets up the load model for the forces computation.
        /// </summary>
        ConditionForces SetupConditionModelForces()
        {
            // Both force models take the anchor positions from each fixture hole's P1. The axial
            // model uses the out-of-plane load (Fz, Mx, My) together with the concrete and steel
            // stiffness, plus a standoff flag that is true only for a height above zero; a
            // zero-height standoff gives false. The shear model uses the in-plane Fx and Fy with
            // torsion Mz about the attachment position.
            var modelForces = new ConditionForces
            {
                Axial = new ModelForcesAxial
                {
                    AnchorCoordinates = Condition.Fixture.FixtureHoles.Select(h => h.P1).ToList(),
                    Fz = Condition.Loading.Resultant.Fz,
                    Mx = Condition.Loading.Resultant.Mx,
                    My = Condition.Loading.Resultant.My,
                    StrengthConcrete = Condition.Substrate.Material.UltimateStrength,
                    ElasticModulusConcrete = Condition.Substrate.Material.ElasticModulus,
                    ElasticModulusSteel = Condition.Fixture.Material.ElasticModulus,
                    HasStandoff = Condition.Fixture.Standoff.Height > UnitsNet.Length.Zero,
                    LoadingCoordinate = Condition.Attachment.Position.Coordinate
                },

                Shear = new ModelForcesShear
                {
                    FixtureHoles = Condition.Fixture.FixtureHoles,
                    Fx = Condition.Loading.Resultant.Fx,
                    Fy = Condition.Loading.Resultant.Fy,
                    Mz = Condition.Loading.Resultant.Mz,
                    AttachmentLocation = Condition.Attachment.Position.Coordinate
                }
            };

            return modelForces;
        }

        /// <summary>
        /// Sets up the model for the axial tensile checks.
        /// 17.6.1
        /// 17.4.2.2
        /// </summary>
        ConditionTension SetupConditionModelAxial()
        {
            // Rather than throwing, the method returns an empty tension model when there is no
            // condition or no axial force result.
            if (Condition == null)
                return new ConditionTension();

            if (Forces == null || Forces.Axial == null)
                return new ConditionTension();

            var options = (DesignOptionsConcrete)Condition.Options;

            // Matches with the is pattern, so subclasses of AnchorMechanical also take this
            // branch. Steel strength is the anchor's axial steel entry. Breakout takes the
            // effective embedment and the Cac of the first embedment offset, and its Kc always
            // comes from KcCr. Supplemental reinforcement and a plate or washer are fixed to
            // false. The blowout model keeps its default values.
            if (Condition.Anchor is AnchorMechanical mechanical)
                return new ConditionTension
                {
                    Steel = new ConditionTensionSteel
                    {
                        AnchorForcePoints = Forces.Axial.ForcePoints,
                        AnchorType = Condition.Anchor.Type,
                        Anchor = mechanical.Performance.SteelStrengths[LoadAxis.Axial],
                        InsertType = Condition.Insert.Type
                    },
                    Breakout = new ConditionTensionBreakout
                    {
                        AnchorForcePoints = Forces.Axial.ForcePoints,
                        AnchorGroup = Condition.Anchor.Group,
                        AnchorType = Condition.Anchor.Type,
                        AnchorSensitivity = mechanical.Performance.Category,
                        Heff = mechanical.Performance.Embedment.Effective,
                        Cac = mechanical.Performance.Embedment.Offsets[0].Cac,
                        IsSeismic = IsSeismic,
                        SubstrateBoundry = Condition.Substrate.Edges,
                        Lambda = Lambda,
                        Kc = mechanical.Performance.KcCr,
                        IsServiceLoadCracked = Condition.Environmental.Cracking,
                        HasSupplementalReinforcement = false,
                        HasPlateOrWasher = false,
                        Fpc = Condition.Substrate.Material.UltimateStrength
                    },
                    Pullout = new ConditionTensionPullout
                    {
                        AnchorForcePoints = Forces.Axial.ForcePoints,
                        AnchorGroup = Condition.Anchor.Group,
                        AnchorType = Condition.Anchor.Type,
                        Abrg = mechanical.Attributes.Bearing,
                        IsServiceLoadCracked = Condition.Environmental.Cracking,
                        Category = mechanical.Performance.Category,
                        Fpc = Condition.Substrate.Material.UltimateStrength,
                        Strengths = mechanical.Performance.PulloutStrengths,
                        DiameterNominal = mechanical.Attributes.DiameterNominal,
                        IsSeismic = IsSeismic
                    },
                    Blowout = new ConditionTensionBlowout
                    {
                    }
                };

            // For adhesive anchors, Cac is derived from the minimum embedment, the member
            // thickness, the uncracked bond stress at the environmental temperature, and the
            // concrete strength. The same value feeds both breakout and bond, so the two checks
            // use one critical edge distance.
            if (Condition.Anchor is AnchorAdhesive adhesive)
            {
                var Cac = adhesive.Performance.GetCac(
                    adhesive.Performance.EmbedmentMin,
                    Condition.Substrate.Thickness,
                    adhesive.Performance.Taus[Condition.Environmental.Temps][StrengthLevel.UC].Strength,
                    Condition.Substrate.Material.UltimateStrength
                    );

                // Picks the cracked or uncracked effectiveness factor from the environmental
                // cracking flag; for example, Cracking true selects EffectivenessFactorCr. Both
                // breakout and bond get this value.
                double Kc = Condition.Environmental.Cracking ? adhesive.Performance.EffectivenessFactorCr : adhesive.Performance.EffectivenessFactorUc;

                // Breakout and bond both take EmbedmentMin as Heff. The sensitivity category is
                // looked up by the borehole moisture condition, and the bond stresses are the set
                // for the environmental temperature. Steel strength comes from the insert's axial
                // entry, not from the anchor itself.
                return new ConditionTension
                {
                    Steel = new ConditionTensionSteel
                    {
                        AnchorForcePoints = Forces.Axial.ForcePoints,
                        AnchorType = adhesive.Type,
                        InsertType = Condition.Insert.Type,
                        Insert = adhesive.Performance.Inserts[Condition.Insert][LoadAxis.Axial]
                    },
                    Breakout = new ConditionTensionBreakout
                    {
                        AnchorForcePoints = Forces.Axial.ForcePoints,
                        AnchorGroup = adhesive.Group,
                        AnchorType = adhesive.Type,
                        AnchorSensitivity = adhesive.Performance.Categories[Condition.Substrate.Boreholes.Moisture],
                        Fpc = Condition.Substrate.Material.UltimateStrength,
                        Lambda = Lambda,
                        IsSeismic = IsSeismic,
                        Kc = Kc,
                        SubstrateBoundry = Condition.Substrate.Edges,
                        IsServiceLoadCracked = Condition.Environmental.Cracking,

                        HasSupplementalReinforcement = false,
                        HasPlateOrWasher = false,
                        Cac = Cac,
                        Heff = adhesive.Performance.EmbedmentMin
                    },
                    Bond = new ConditionTensionBond
                    {
                        AnchorForcePoints = Forces.Axial.ForcePoints,
                        AnchorType = adhesive.Type,
                        AnchorSensitivity = adhesive.Performance.Categories[Condition.Substrate.Boreholes.Moisture],
                        Fpc = Condition.Substrate.Material.UltimateStrength,
                        DiameterNominal = adhesive.Performance.Diameter,
                        Heff = adhesive.Performance.EmbedmentMin,
                        Lambda = Lambda,
                        IsSeismic = IsSeismic,
                        IsServiceLoadCracked = Condition.Environmental.Cracking,
                        MemberThickness = Condition.Substrate.Thickness,
                        SubstrateBoundry = Condition.Substrate.Edges,
                        Temperature = Condition.Environmental.Temps,
                        Taus = adhesive.Performance.Taus[Condition.Environmental.Temps],
                        Cac = Cac,
                        Kc = Kc,

                        HasSplittingReinforcement = false,
                        ConsiderAdhesiveSpacing = false,
                        Borehole = Condition.Substrate.Boreholes
                    }
                };
            }

            // An anchor that is neither mechanical nor adhesive gets an empty tension model.
            return new ConditionTension();
        }

        /// <summary>
        /// Sets up the model for the shear checks.
        /// 17.7.1
        /// 17.5.2
        /// </summary>
        ConditionShear SetupConditionModelShear()
        {
            // The guards mirror the tension setup: a missing condition or shear result gives an
            // empty model instead of an exception.
            if (Condition == null)
                return new ConditionShear();

            if (Forces == null || Forces.Shear == null)
                return new ConditionShear();

            var options = (DesignOptionsConcrete)Condition.Options;

            // Each ShearPoints entry holds a tuple per anchor. Its first item becomes the anchor
            // force used by the steel and pryout models, and the second and third items go to
            // breakout as a pair. For example, an entry (p, (v, a, b)) gives shears[p] = v here
            // and AnchorShearPoints[p] = (a, b) further down.
            var shears = Forces.Shear.ShearPoints.Select(SP => (SP.Key, SP.Value.Item1)).ToDictionary(v => v.Item1, v => v.Item2);

            // Uses an exact type comparison, so unlike the is pattern in the tension setup, a
            // subclass of AnchorMechanical will not match this branch or the adhesive one and
            // falls through to the empty model.
            if (Condition.Anchor.GetType() == typeof(AnchorMechanical))
            {
                AnchorMechanical inputAnchor = (AnchorMechanical)Condition.Anchor;

                // Steel shear uses the anchor's own shear strength with no insert. The grout-pad
                // flag is set when the standoff is a StandoffGrouted. Breakout records whether the
                // fixture is welded to the anchorage and whether the options force case three.
                // Pryout gets a tension breakout model built like the one in the tension setup,
                // but driven by the shear forces; its bond model and both lug models keep their
                // default values.
                return new ConditionShear
                {
                    Steel = new ConditionShearSteel
                    {
                        AnchorForcePoints = shears,
                        AnchorType = Condition.Anchor.Type,
                        Anchor = inputAnchor.Performance.SteelStrengths[LoadAxis.Shear],
                        InsertType = ClassifyInsertType.None,
                        Insert = new StrengthSteel(),
                        HasGroutPad = Condition.Fixture.Standoff is StandoffGrouted
                    },
                    Breakout = new ConditionShearBreakout
                    {
                        AnchorGroup = Condition.Anchor.Group,
                        AnchorType = Condition.Anchor.Type,
                        Heff = inputAnchor.Performance.Embedment.Effective,
                        AnchorShearPoints = Forces.Shear.ShearPoints.Select(a => (a.Key, (a.Value.Item2, a.Value.Item3))).ToDictionary(v => v.Item1, v => v.Item2),
                        ConstantStiffnessAnchor = true,
                        FixtureWeldToAnchorage = Condition.Fixture.AnchorFixtureConnection == AnchorFixtureConnectionType.Weld,
                        DiameterNominal = inputAnchor.Attributes.DiameterNominal,
                        ServiceLoadCracked = Condition.Environmental.Cracking,
                        Fpc = Condition.Substrate.Material.UltimateStrength,
                        MemberThickness = Condition.Substrate.Thickness,
                        Member = Condition.Substrate.Edges,
                        Lambda = Lambda,
                        FixtureThickness = Condition.Fixture.GetThickness(),
                        ForceCaseThree = options.UseCaseThreeBreakout
                    },
                    Pryout = new ConditionShearPryout
                    {
                        AnchorGroup = Condition.Anchor.Group,
                        AnchorType = Condition.Anchor.Type,
                        Heff = inputAnchor.Performance.Embedment.Effective,
                        IsSeismic = IsSeismic,
                        ModelBreakout = new ConditionTensionBreakout
                        {
                            AnchorForcePoints = shears,
                            AnchorGroup = Condition.Anchor.Group,
                            AnchorType = Condition.Anchor.Type,
                            AnchorSensitivity = inputAnchor.Performance.Category,
                            Heff = inputAnchor.Performance.Embedment.Effective,
                            Cac = inputAnchor.Performance.Embedment.Offsets[0].Cac,
                            IsSeismic = IsSeismic,
                            SubstrateBoundry = Condition.Substrate.Edges,
                            Lambda = Lambda,
                            Kc = inputAnchor.Performance.KcCr,
                            IsServiceLoadCracked = Condition.Environmental.Cracking,
                            HasSupplementalReinforcement = false,
                            HasPlateOrWasher = false,
                            Fpc = Condition.Substrate.Material.UltimateStrength
                        },
                        ModelBond = new ConditionTensionBond
                        {
                        },
                    },
                    Lug = new ConditionShearLug
                    {
                        Bearing = new ConditionShearLugBearing
                        {
                        },
                        Breakout = new ConditionShearLugBreakout
                        {
                        }
                    }
                };
            }

            // Exact type match again, so only an instance whose runtime type is AnchorAdhesive
            // itself uses this branch.
            if (Condition.Anchor.GetType() == typeof(AnchorAdhesive))
            {
                AnchorAdhesive inputAnchor = (AnchorAdhesive)Condition.Anchor;

                // Derives Cac the same way as the tension setup, from the same four inputs. If
                // either computation changes, the other has to change with it, or tension and
                // pryout will use different critical distances.
                var Cac = inputAnchor.Performance.GetCac(
                    inputAnchor.Performance.EmbedmentMin,
                    Condition.Substrate.Thickness,
                    inputAnchor.Performance.Taus[Condition.Environmental.Temps][StrengthLevel.UC].Strength,
                    Condition.Substrate.Material.UltimateStrength
                    );

                // Uses the same cracked/uncracked choice as the tension setup. It feeds both the
                // pryout breakout model and the pryout bond model.
                double Kc = Condition.Environmental.Cracking ? inputAnchor.Performance.EffectivenessFactorCr : inputAnchor.Performance.EffectivenessFactorUc;

                // Steel shear reads the insert's shear strength for the selected insert. Shear
                // breakout takes Heff from the anchor's Embedment and its diameter from the
                // performance data, while both pryout models use EmbedmentMin. Pryout carries a
                // breakout model and a bond model, both driven by the per-anchor shear forces, so
                // it can be checked against both concrete failure modes.
                return new ConditionShear
                {
                    Steel = new ConditionShearSteel
                    {
                        AnchorForcePoints = shears,
                        AnchorType = inputAnchor.Type,
                        InsertType = Condition.Insert.Type,
                        Insert = inputAnchor.Performance.Inserts[Condition.Insert][LoadAxis.Shear],
                        HasGroutPad = Condition.Fixture.Standoff is StandoffGrouted
                    },
                    Breakout = new ConditionShearBreakout
                    {
                        AnchorShearPoints = Forces.Shear.ShearPoints.Select(a => (a.Key, (a.Value.Item2, a.Value.Item3))).ToDictionary(v => v.Item1, v => v.Item2),
                        AnchorType = Condition.Anchor.Type,
                        AnchorGroup = Condition.Anchor.Group,
                        ConstantStiffnessAnchor = true,
                        FixtureWeldToAnchorage = Condition.Fixture.AnchorFixtureConnection == AnchorFixtureConnectionType.Weld,
                        DiameterNominal = inputAnchor.Performance.Diameter,
                        Fpc = Condition.Substrate.Material.UltimateStrength,
                        FixtureThickness = Condition.Fixture.GetThickness(),
                        MemberThickness = Condition.Substrate.Thickness,
                        Member = Condition.Substrate.Edges,
                        Lambda = Lambda,
                        ServiceLoadCracked = Condition.Environmental.Cracking,
                        Heff = inputAnchor.Embedment,
                        ForceCaseThree = options.UseCaseThreeBreakout
                    },
                    Pryout = new ConditionShearPryout
                    {
                        AnchorGroup = Condition.Anchor.Group,
                        AnchorType = Condition.Anchor.Type,
                        Heff = inputAnchor.Performance.EmbedmentMin,
                        IsSeismic = IsSeismic,
                        ModelBreakout = new ConditionTensionBreakout
                        {
                            AnchorForcePoints = shears,
                            AnchorGroup = inputAnchor.Group,
                            AnchorType = inputAnchor.Type,
                            AnchorSensitivity = inputAnchor.Performance.Categories[Condition.Substrate.Boreholes.Moisture],
                            Fpc = Condition.Substrate.Material.UltimateStrength,
                            Lambda = Lambda,
                            IsSeismic = IsSeismic,
                            Kc = Kc,
                            SubstrateBoundry = Condition.Substrate.Edges,
                            IsServiceLoadCracked = Condition.Environmental.Cracking,
                            HasSupplementalReinforcement = false,
                            HasPlateOrWasher = false,
                            Cac = Cac,
                            Heff = inputAnchor.Performance.EmbedmentMin
                        },
                        ModelBond = new ConditionTensionBond
                        {
                            AnchorForcePoints = shears,
                            AnchorType = inputAnchor.Type,
                            AnchorSensitivity = inputAnchor.Performance.Categories[Condition.Substrate.Boreholes.Moisture],
                            Fpc = Condition.Substrate.Material.UltimateStrength,
                            DiameterNominal = inputAnchor.Performance.Diameter,
                            Heff = inputAnchor.Performance.EmbedmentMin,
                            Lambda = Lambda,
                            IsSeismic = IsSeismic,
                            IsServiceLoadCracked = Condition.Environmental.Cracking,
                            MemberThickness = Condition.Substrate.Thickness,
                            SubstrateBoundry = Condition.Substrate.Edges,
                            Temperature = Condition.Environmental.Temps,
                            Taus = inputAnchor.Performance.Taus[Condition.Environmental.Temps],
                            Cac = Cac,
                            Kc = Kc,
                            HasSplittingReinforcement = false,
                            ConsiderAdhesiveSpacing = false
                        }
                    },
                    Lug = new ConditionShearLug
                    {
                        Bearing = new ConditionShearLugBearing
                        {
                        },
                        Breakout = new ConditionShearLugBreakout
                        {
                        }
                    }
                };
            }

            // An anchor of any other runtime type gets an empty shear model.
            return new ConditionShear();
        }

        /// <summary>
        /// Sets up the model to decide on interaction factors.
        /// </summary>
        ConditionInteraction SetupConditionModelInteraction()
        {
            // N and V are the single most utilized tension and shear entries, ranked by Demand
            // over Nominal. For example, ratios of 0.4, 0.7 and 0.55 select the 0.7 entry. First()
            // throws on an empty Utilizations list. A zero nominal with positive demand gives an
            // infinite ratio, which ranks first. The exponent 5/3 (about 1.667) is passed through
            // as the interaction power.
            var model = new ConditionInteraction
            {
                N = Tension.Utilizations.Select(u => u).OrderByDescending(u => u.Demand.Value / u.Nominal.Value).First(),
                V = Shear.Utilizations.Select(u => u).OrderByDescending(u => u.Demand.Value / u.Nominal.Value).First(),
                ConsiderAdvancedInteraction = Condition.Options.UseAdvancedInteraction,
                SigmaExponent = 5.0 / 3.0
            };

            return model;
        }

        /// <summary>
        /// Sets up the condition for seismic.
        /// 17.5.2
        /// 17.6.2
        /// </summary>
        ConditionSeismic SetupConditionModelSeismic()
        {
            // The seismic model carries the loading's design category and the tension and shear
            // ductility modes. Load percent and stretch length are set to zero.
            var load = new ConditionSeismic
            {
                Category = Condition.Loading.SDC,
                Tension = new SeismicModelN
                {
                    DuctilityMode = Condition.Loading.DuctilityN,
                    LoadPercent = 0,
                    StretchLength = UnitsNet.Length.Zero
                },
                Shear = new SeismicModelV
                {
                    DuctilityMode = Condition.Loading.DuctilityV,
                    LoadPercent = 0
                }
            };

            return load;
        }

        /// <summary>
        /// Analyzes the geometry of the anchors with respect to the edges of the member.
        /// </summary>
        Dictionary<PointXY, Dictionary<Edge, UnitsNet.Length>> AnalyzeEdgeGeometry()
        {
            // Builds, for each anchor position, its distance to each of the four substrate bounds.
            Dictionary<PointXY, Dictionary<Edge, UnitsNet.Length>> distances = new Dictionary<PointXY, Dictionary<Edge, UnitsNet.Length>>();

            var anchorLocations = Condition.Fixture.FixtureHoles.Select(h => h.P1).ToList();

            foreach (PointXY anchor in anchorLocations)
            {
                // Distances are signed differences, not absolute values: XP = XMax − X and XM = X
                // − XMin. With XMin 0, XMax 1000 mm and an anchor at X 150 mm, this gives XP 850
                // mm and XM 150 mm. An anchor outside the bounds gets a negative distance.
                Dictionary<Edge, UnitsNet.Length> edgeDistances = new Dictionary<Edge, UnitsNet.Length>();

                // Positives
                edgeDistances.Add(Edge.XP, Condition.Substrate.Edges.XMax - anchor.X);
                edgeDistances.Add(Edge.YP, Condition.Substrate.Edges.YMax - anchor.Y);

                // Negatives
                edgeDistances.Add(Edge.XM, anchor.X - Condition.Substrate.Edges.XMin);
                edgeDistances.Add(Edge.YM, anchor.Y - Condition.Substrate.Edges.YMin);

                distances.Add(anchor, edgeDistances);
            }

            return distances;
        }

        /// <summary>
        /// Records the distance for every unordered pair of anchors exactly once, giving n(n−1)/2
        /// entries; four anchors give six pairs. With fewer than two anchors the loops do not run
        /// and the dictionary is empty.
        /// </summary>
        Dictionary<(PointXY, PointXY), UnitsNet.Length> ComputeSpacings()
        {
            Dictionary<(PointXY, PointXY), UnitsNet.Length> spacings = new Dictionary<(PointXY, PointXY), UnitsNet.Length>();

            var anchorSet = Condition.Fixture.FixtureHoles.Select(h => h.P1).ToList();

            for (int i = 0; i < anchorSet.Count - 1; i++)
            {
                // Starting j at i + 1 skips self-pairs and reversed pairs. Keys are therefore
                // ordered by fixture-hole order, so a lookup with the two points swapped will not
                // find the entry.
                for (int j = (i + 1); j < anchorSet.Count; j++)
                {
                    spacings.Add((anchorSet[i], anchorSet[j]), Spatial.ComputeDistance(anchorSet[i], anchorSet[j]));
                }
            }

            return spacings;
        }

        #endregion

        #region Display Methods

        /// <summary>
        /// Sections are appended in a fixed order: title, forces, tension, shear, interaction,
        /// seismic. A skipped check leaves a null property, and appending a null string adds
        /// nothing, so that section is simply absent.
        /// </summary>
        public override string DisplayHTML(TDesignUnits units)
        {
            var sb = new StringBuilder();

            sb.Append(GetTitleBlockHTML());

            sb.Append(Forces?.DisplayHTML(units));

            sb.Append(Tension?.DisplayHTML(units));

            sb.Append(Shear?.DisplayHTML(units));

            sb.Append(Interaction?.DisplayHTML(units));

            sb.Append(Seismic?.DisplayHTML(units));

            return sb.ToString();
        }

        /// <summary>
        /// Returns a new, empty dictionary on every call, so this standard provides no data
        /// variables.
        /// </summary>
        public override Dictionary<int, DataVar> GetDataVars(TDesignUnits units)
        {
            return new Dictionary<int, DataVar>();
        }

        /// <summary>
        /// Does nothing; this standard sets no display values.
        /// </summary>
        public override void SetDisplayValues(TDesignUnits units)
        {
        }

        #endregion
    }
}
