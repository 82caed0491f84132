/*
 * Computes a concrete shear breakout check for one edge of an anchor group under one set of anchor
 * shear forces, in either ACI or CSA mode. A caller builds ShearBreakoutCase with a design and a
 * force, sets ActiveEdge, ShearCase, AnchorCaseList and Caone, and then calls Compute. Compute
 * turns the edge into an axis and a sign, then runs the steps in a fixed order: unit factors,
 * resistance factors, the reduced edge distance, the side distance, the basic strength, the
 * projected areas, the modification factors, the demand, and finally capacity and DCR. Each step
 * stores its result in a property that later steps read, so the order inside Compute carries the
 * dependencies. Results remain on the public properties, and IsReported stays false when the
 * capacity is not positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using QuantityType = BusinessObjects.QuantityAttribute.QuantityType;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    /// <summary>
    /// Holds the inputs, intermediate values and results of one breakout check as properties.
    /// ComputeDemand adds onto DemandPerp and DemandPara, which are zero only on a new instance, so
    /// each instance serves a single Compute call.
    /// </summary>
    public class ShearBreakoutCase
    {
        #region ShearBreakout

        #region Properties
        private readonly Design design;
        private readonly Force force;
        /// <summary>
        /// Set together with PhiBreakout from GeneralRequirements.ComputePhiConcreteV; in CSA mode
        /// both multiply the basic strength inside Compute.
        /// </summary>
        public double RCSA;
        /// <summary>
        /// Is +1 for the X+ and Y+ edges and -1 for X- and Y-. ComputeEccentrictyV multiplies each
        /// force by it, so only shear pushing toward the active edge counts.
        /// </summary>
        private double ForceSign;
        /// <summary>
        /// Is X for the X+ and X- edges and Y for the Y+ and Y- edges; it picks which coordinates,
        /// boundaries and spacings run along the edge.
        /// </summary>
        private Axis ActiveAxis;
        #endregion


        #region Outputs

        /// <summary>
        /// Set by GetConstants from the effective design unit; FactorA, FactorB and FactorC are the
        /// leading coefficients of the three basic strength formulas.
        /// </summary>
        public double FactorA { get; private set; }
        public double FactorB { get; private set; }
        public double FactorC { get; private set; }

        /// <summary>
        /// Read by ComputeDemand. With 1, only anchors flagged in AnchorCaseList add demand; with 2
        /// or 3, every anchor adds demand; any other value adds none.
        /// </summary>
        public int ShearCase { get; set; }
        public EdgeEnum ActiveEdge { get; set; }
        /// <summary>
        /// Holds one flag per anchor, in the order of design.Anchor.Coordinates, marking the
        /// anchors in this case. It needs an entry for every anchor index and at least one true
        /// entry, because ComputeCatwoMin takes Min over the flagged anchors and Enumerable.Min
        /// throws on an empty sequence.
        /// </summary>
        public List<bool> AnchorCaseList { get; set; }
        /// <summary>
        /// Edge distance to the active edge, set by the caller before Compute. CaonePrime equals it
        /// unless the multi-edge test in ComputeCaonePrime reduces it.
        /// </summary>
        public double Caone { get; set; }
        public double CaonePrime { get; private set; }

        public double Catwo { get; private set; }

        public double LambdaA { get; private set; }

        public double PhiBreakout { get; private set; }

        public double StrengthBasic { get; private set; }
        /// <summary>
        /// Records which candidate formula gave the smaller basic strength, as chosen in
        /// ComputeBasicStrength.
        /// </summary>
        public ShearConcreteBreakoutStrengthEquation StrengthBasicEquation { get; private set; }

        public double AreaRef { get; private set; }
        public double AreaAct { get; private set; }

        public double StrengthNominal { get; private set; }
        public double BearingLength { get; private set; }

        /// <summary>
        /// Is 2 when the case carries only parallel shear and 1 otherwise; see
        /// ComputeCapacityFactor.
        /// </summary>
        public double CapacityFactor { get; private set; }

        // Adjustment Factors
        public double PsiECV { get; private set; }
        /// <summary>
        /// Uncapped eccentricity factor, kept before PsiECV limits it to 1.
        /// </summary>
        public double PsiECVRaw { get; private set; }

        public double EccentrictyV { get; private set; }
        public double EccentrictyVx { get; private set; }
        public double EccentrictyVy { get; private set; }
        public double PsiEDV { get; private set; }
        public double PsiCV { get; private set; }
        public double PsiHV { get; private set; }
        /// <summary>
        /// Set only when the member is thinner than 1.5 * CaonePrime; otherwise it keeps its
        /// earlier value.
        /// </summary>
        public double PsiHVRaw { get; private set; }

        // Forces in Leader Direction
        public double DemandPerp { get; private set; }

        //Forces in Perpendicular Direction
        public double DemandPara { get; private set; }

        /// <summary>
        /// Overall Demands,  Shear on Anchor/Group/Rebar
        /// </summary>
        public double Demand { get; private set; }
        public double Capacity { get; private set; }

        /// <summary>
        /// Demand over Capacity, rounded to four places away from zero. It keeps its earlier value
        /// when Capacity is not positive.
        /// </summary>
        public double DCR { get; private set; }
        #endregion


        #region States
        public bool EdgeName { get; private set; }
        public bool IsEdgeActive { get; private set; }
        public bool IsReported { get; private set; }
        /// <summary>
        /// True when DCR exceeds 1.0, as set by Validate.
        /// </summary>
        public bool IsOverUtilized { get; private set; }
        public string ActiveEdgeNames { get; private set; }
        #endregion



        /// <summary>
        /// Stores only the design and the force. ActiveEdge, ShearCase, AnchorCaseList and Caone
        /// must be set through their setters before Compute runs.
        /// </summary>
        public ShearBreakoutCase(Design design, Force force)
        {
            this.design = design;
            this.force = force;
        }

        /// <summary>
        /// General Overloaded Method to Execute All Checks
        /// </summary>
        public void Compute()
        {
            // Maps the edge to an axis, a label and a sign. An ActiveEdge outside these four cases
            // leaves all three at their earlier values.
            switch (ActiveEdge)
            {
                case EdgeEnum.YP:
                    ActiveAxis = Axis.Y;
                    ActiveEdgeNames = "Y+";
                    ForceSign = 1;
                    break;
                case EdgeEnum.XP:
                    ActiveAxis = Axis.X;
                    ActiveEdgeNames = "X+";
                    ForceSign = 1;
                    break;
                case EdgeEnum.YM:
                    ActiveAxis = Axis.Y;
                    ActiveEdgeNames = "Y-";
                    ForceSign = -1;
                    break;
                case EdgeEnum.XM:
                    ActiveAxis = Axis.X;
                    ActiveEdgeNames = "X-";
                    ForceSign = -1;
                    break;
            }
            




            // Must run before any strength formula, because the basic strength methods read
            // FactorA, FactorB and FactorC.
            GetConstants();

            (RCSA, PhiBreakout) = GeneralRequirements.ComputePhiConcreteV(design, Failuremode.V_Breakout);

            // CaonePrime feeds AreaRef, AreaAct, the basic strength and every Psi factor, so it is
            // computed before all of them.
            CaonePrime = ComputeCaonePrime();

            Catwo = ComputeCatwoMin();

            LambdaA = GeneralRequirements.ComputeLambdaA(design, anchor: false);

            // BearingLength must exist before ComputeBasicStrength, which uses it in the
            // diameter-dependent formulas.
            BearingLength = ComputeBearingLength();

            StrengthBasic = ComputeBasicStrength();

            // In CSA mode the resistance factors enter here, so Capacity below takes
            // StrengthNominal as it is. In ACI mode PhiBreakout is applied once, at the end.
            if (design.Details.IsCSA())
                StrengthBasic = StrengthBasic * RCSA * PhiBreakout;

            AreaRef = ComputeAreaRef();

            AreaAct = ComputeAreaAct(ActiveAxis);

            // Caps the actual projected area at one full reference area per anchor in the design.
            // For example, two anchors with AreaRef 72 allow at most 144.
            double MaxArea = design.Anchor.Count * AreaRef;

            AreaAct = Math.Min(AreaAct, MaxArea);

            PsiECV = ComputePsiECV();

            PsiEDV = ComputePsiEDV();

            PsiCV = ComputePsiCV();

            PsiHV = ComputePsiHV();

            // Demand must be summed before ComputeCapacityFactor, which reads DemandPerp and
            // DemandPara.
            ComputeDemand();

            CapacityFactor = ComputeCapacityFactor();

            // For a parallel-only case the edge factor is reset to 1.0 after ComputePsiEDV has set
            // it. This has to happen before StrengthNominal is formed.
            if (CapacityFactor == 2.0)
                PsiEDV = 1.0;

            StrengthNominal = ComputeStrengthNominal();

            StrengthNominal *= CapacityFactor;

            // ACI multiplies by PhiBreakout here, while CSA already carries RCSA and PhiBreakout
            // inside StrengthBasic.
            Capacity = design.Details.IsACI()
                     ? Math.Round(PhiBreakout * StrengthNominal, 3)
                     : Math.Round(StrengthNominal, 3);

            // A zero or negative capacity leaves DCR and IsOverUtilized untouched and marks the
            // case as not reported.
            if (Capacity > 0)
            {
                DCR = Demand / Capacity;
                DCR = Math.Round(DCR, 4, MidpointRounding.AwayFromZero);
                Validate();
                IsReported = true;
            }
            else
            {
                IsReported = false;
            }

        }



        /// <summary>
        /// Chooses the path by the length of AnchorCaseList, the per-anchor flag list, not by how
        /// many flags are true.
        /// </summary>
        private double ComputeStrengthNominal()
        {
            if (AnchorCaseList.Count == 1)
                return ComputeStrengthNominalSingle();
            return ComputeStrengthNominalGroup();
        }

        /// <summary>
        /// Nominal strength is (AreaAct / AreaRef) * PsiECV * PsiEDV * PsiCV * PsiHV *
        /// StrengthBasic, rounded to three places. For example, AreaAct 120, AreaRef 144, factors
        /// 0.8, 1, 1.4 and 1, and a basic strength of 10 give 0.8333 * 1.12 * 10 = 9.333.
        /// </summary>
        private double ComputeStrengthNominalSingle()
        {
            return Math.Round((AreaAct / AreaRef) * PsiECV * PsiEDV * PsiCV * PsiHV * StrengthBasic, 3);
        }

        /// <summary>
        /// Uses the same product as the single-anchor path; the group enters through AreaAct and
        /// through the eccentricity in PsiECV.
        /// </summary>
        private double ComputeStrengthNominalGroup()
        {
            return Math.Round((AreaAct / AreaRef) * PsiECV * PsiEDV * PsiCV * PsiHV * StrengthBasic, 3);
        }

        /// <summary>
        /// Returns 2 when CheckShearForceDirection finds no perpendicular demand but some parallel
        /// demand, and 1 otherwise.
        /// </summary>
        private double ComputeCapacityFactor()
        {
            if (CheckShearForceDirection())
                return 2;
            return 1;
        }

        /// <summary>
        /// The reference area is a width of 3 * CaonePrime times a depth of 1.5 * CaonePrime;
        /// CaonePrime 4 gives 72.
        /// </summary>
        private double ComputeAreaRef()
        {
            //CaOnePrime^2 * 4.5
            double areaRef = 4.5 * Math.Pow(CaonePrime, 2);
            return areaRef;
        }

        /// <summary>
        /// Forms the union of the flagged anchors' projected widths along the edge and multiplies
        /// it by the capped depth. For example, with CaonePrime 4 on a Y edge, anchors at X 0 and 8
        /// and wide boundaries, the intervals are [-6, 6] and [2, 14]. The sorted ends -6, 2, 6, 14
        /// give gaps of 8, 4 and 8, all covered, so the width is 20. A thickness of 10 is capped at
        /// 6, giving 120.
        /// </summary>
        private double ComputeAreaAct(Axis axis)
        {
            var DynamicUnitsConversions = new DynamicUnitsConversions();
            double areaActual = 0;
            // The depth of the projected area is the member thickness, capped at 1.5 * CaonePrime.
            double memberThickness = Math.Min(design.Member.Thickness, 1.5 * CaonePrime);

            List<double> AnchorCoordsLimits = new List<double>();
            List<double> uniqueCoordLimits = new List<double>();
            for (int i = 0; i < design.Anchor.Coordinates.Count; i++)
            {
                // Each flagged anchor adds an interval of half-width 1.5 * CaonePrime, clipped to
                // the member boundaries. For Y edges it runs along X, for X edges along Y.
                // AnchorCoordsLimits keeps the ends as min/max pairs, while the second list is
                // sorted.
                if (AnchorCaseList[i])
                {
                    if (axis == Axis.Y)
                    {

                        double xCoord = Convert.ToDouble(design.Anchor.Coordinates[i].X);
                        double YMinBound = Math.Max(design.Member.Boundrys[EdgeEnum.XM], xCoord - 1.5 * CaonePrime);
                        double YMaxBound = Math.Min(design.Member.Boundrys[EdgeEnum.XP], xCoord + 1.5 * CaonePrime);
                        AnchorCoordsLimits.Add(YMinBound);
                        AnchorCoordsLimits.Add(YMaxBound);
                        uniqueCoordLimits.Add(YMinBound);
                        uniqueCoordLimits.Add(YMaxBound);
                    }
                    else if (axis == Axis.X)
                    {
  

                        double YMinBound = Math.Max(design.Member.Boundrys[EdgeEnum.YM], design.Anchor.Coordinates[i].Y - 1.5 * CaonePrime);
                        double YMaxBound = Math.Min(design.Member.Boundrys[EdgeEnum.YP], design.Anchor.Coordinates[i].Y + 1.5 * CaonePrime);
                        AnchorCoordsLimits.Add(YMinBound);
                        AnchorCoordsLimits.Add(YMaxBound);
                        uniqueCoordLimits.Add(YMinBound);
                        uniqueCoordLimits.Add(YMaxBound);
                    }
                }
            }

            // Sorting turns the ends into consecutive gaps. A gap counts once when its midpoint
            // lies strictly inside any anchor's interval, so overlaps are not counted twice, and
            // repeated ends give zero-width gaps that add nothing.
            uniqueCoordLimits.Sort();

            for (int i = 0; i < uniqueCoordLimits.Count - 1; i++)
            {
                double firstCord = uniqueCoordLimits[i];
                double distance = uniqueCoordLimits[i + 1] - firstCord;
                double midPoint = firstCord + distance / 2f;

                // check for midpoint 
                for (int j = 0; j < AnchorCoordsLimits.Count / 2; j++)
                {
                    int startIndex = 2 * j;
                    int endIndex = 2 * j + 1;
                    if (midPoint < AnchorCoordsLimits[endIndex] && midPoint > AnchorCoordsLimits[startIndex])
                    {
                        areaActual += Math.Abs(distance) * memberThickness;
                        break;
                    }
                }
            }

            return areaActual;
        }


        /// <summary>
        /// Applies the shear breakout forumula. Uses cut in half values if 
        /// reinforcement is present and edge check is ignored
        /// </summary>
        private double ComputeBasicStrength()
        {
            // Takes the smaller of the FactorB formula and a diameter-dependent formula. The local
            // names do not follow the method letters: basicStrengthA holds ComputeBasicStrengthB's
            // result.
            double basicStrength;

            double basicStrengthA = ComputeBasicStrengthB(); 
            double anchorDiammeter = design.Anchor.GetDiameter();

            bool isFixtureThicknessGood = false;
            bool isSminGlobalGood = false;
            bool isCatwoGood = false;

            // The FactorC formula replaces the FactorA formula only when the anchor family id is
            // 72 and all three flags hold. The flags are: fixture thickness at least the larger of
            // its minimum and d/2, global minimum spacing above its minimum, and Catwo above 1.5 *
            // hef or the design reinforced.
            if (design.Fixture.Thickness >= Math.Max(Constants.GetVBreakoutFixtureThicknessMin(), (anchorDiammeter / 2)))
                isFixtureThicknessGood = true;

            if (design.Geometry.SminGlobal > Constants.GetVBreakoutSpacingMin())
                isSminGlobalGood = true;

            if ((Catwo > 1.5 * design.Anchor.Attributes.EmbedmentEffective) || design.Reinforcement.IsReinforced)
                isCatwoGood = true;

            
            if (design.Anchor.Classification.AnchorFamilyId == 72 & isFixtureThicknessGood & isSminGlobalGood & isCatwoGood)
            {              
                double basicStrengthB = ComputeBasicStrengthC();
                basicStrength = Math.Round(Math.Min(basicStrengthA, basicStrengthB), 3);

                // The tag marks which candidate was lower; on a tie the strict comparison picks
                // Eq1.
                StrengthBasicEquation = basicStrengthA > basicStrengthB ? ShearConcreteBreakoutStrengthEquation.Eq2 : ShearConcreteBreakoutStrengthEquation.Eq1;
            }
            else
            {
                double basicStrengthC = ComputeBasicStrengthA();
                basicStrength = Math.Round(Math.Min(basicStrengthA, basicStrengthC), 3);

                StrengthBasicEquation = basicStrengthA > basicStrengthC ? ShearConcreteBreakoutStrengthEquation.Eq0 : ShearConcreteBreakoutStrengthEquation.Eq1;
            }

            // The effective unit is ToCurrentDesignUnit when it differs from
            // TempCurrentDesignUnit, and CurrentDesignUnit otherwise. GetConstants picks the unit
            // the same way. Under unit 2 the rounded result is divided by 1000.
            int CurrentDesignUnit = Globals.Default.CurrentDesignUnit;
            if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                CurrentDesignUnit = Globals.Default.ToCurrentDesignUnit;
            if (CurrentDesignUnit == 2)
                basicStrength /= 1000;

            return basicStrength;

        }

        /// <summary>
        /// Makes the same choice as ComputeBasicStrength, but takes the diameter and the FactorA
        /// formula's inputs after Conversion3D. It tests ToCurrentDesignUnit directly, and its
        /// FactorC branch uses unconverted inputs.
        /// </summary>
        private double ComputeBasicStrengthUS() 
        {
            var DynamicUnitsConversions = new DynamicUnitsConversions();
            double basicStrength;

            double basicStrengthA = ComputeBasicStrengthBUS();
            double anchorDiammeter = Convert.ToDouble(DynamicUnitsConversions.Conversion3D(design.Anchor.GetDiameter().ToString(), QuantityType.Distance_Anchor_Diameter));

            bool isFixtureThicknessGood = false;
            bool isSminGlobalGood = false;
            bool isCatwoGood = false;

            if (design.Fixture.Thickness >= Math.Max(Constants.GetVBreakoutFixtureThicknessMin(), (anchorDiammeter / 2)))
                isFixtureThicknessGood = true;

            if (design.Geometry.SminGlobal > Constants.GetVBreakoutSpacingMin())
                isSminGlobalGood = true;

            if ((Catwo > 1.5 * design.Anchor.Attributes.EmbedmentEffective) || design.Reinforcement.IsReinforced)
                isCatwoGood = true;

            if (design.Anchor.Classification.AnchorFamilyId == 72 & isFixtureThicknessGood & isSminGlobalGood & isCatwoGood)
            {             
                double basicStrengthB = ComputeBasicStrengthC();
                basicStrength = Math.Round(Math.Min(basicStrengthA, basicStrengthB), 3);

                StrengthBasicEquation = basicStrengthA > basicStrengthB ? ShearConcreteBreakoutStrengthEquation.Eq2 : ShearConcreteBreakoutStrengthEquation.Eq1;
                if (Globals.Default.ToCurrentDesignUnit == 2)
                    basicStrength /= 1000;

            }
            else
            {
                double basicStrengthC = ComputeBasicStrengthAUS();
                basicStrength = Math.Round(Math.Min(basicStrengthA, basicStrengthC), 3);

                StrengthBasicEquation = basicStrengthA > basicStrengthC ? ShearConcreteBreakoutStrengthEquation.Eq0 : ShearConcreteBreakoutStrengthEquation.Eq1;
                if (Globals.Default.ToCurrentDesignUnit == 2)
                    basicStrength /= 1000;

            }

            return basicStrength;

        }

        private double ComputeBearingLength()
        {
            // Uses the stated effective length when it is positive, and min(hef, 8d) otherwise.
            // For example, d 0.5 and hef 6 give min(6, 4) = 4.
            double diameter = design.Anchor.GetDiameter();
            double bearingLength = 0;

            if (design.Anchor.Attributes.LengthEffective > 0)
                bearingLength = design.Anchor.Attributes.LengthEffective;
            else
                bearingLength = Math.Min(design.Anchor.Attributes.EmbedmentEffective, 8 * diameter);

            return bearingLength;
        }

        private double ComputeBasicStrengthA()
        {
            // Computes FactorA * (le / d)^0.2 * sqrt(d) * LambdaA * sqrt(f'c) * CaonePrime^1.5, so
            // BearingLength and LambdaA must already be set.
            double diameter = design.Anchor.GetDiameter();

            double basicStrengthA = FactorA
                                  * Math.Pow(BearingLength / diameter, 0.2)
                                  * Math.Sqrt(diameter)
                                  * LambdaA
                                  * Math.Sqrt(design.Member.Strength)
                                  * Math.Pow(CaonePrime, 1.5);


            return basicStrengthA;

        }

        private double ComputeBasicStrengthAUS()
        {
            var DynamicUnitsConversions = new DynamicUnitsConversions();
            // Converts the diameter and the concrete strength through their string forms with
            // Conversion3D before applying the FactorA formula.
            double diameter = Convert.ToDouble(DynamicUnitsConversions.Conversion3D(design.Anchor.GetDiameter().ToString(), QuantityType.Distance_Anchor_Diameter));
            double memberStrength = Convert.ToDouble(DynamicUnitsConversions.Conversion3D(design.Member.Strength.ToString(), QuantityType.Pressure));
            double basicStrengthA = FactorA
                                  * Math.Pow(BearingLength / diameter, 0.2)
                                  * Math.Sqrt(diameter)
                                  * LambdaA
                                  * Math.Sqrt(memberStrength)
                                  * Math.Pow(CaonePrime, 1.5);


            return basicStrengthA;

        }

        private void GetConstants()
        {
            // Unit 1 selects 7, 9 and 8 for FactorA, FactorB and FactorC; any other unit selects
            // 0.58, 3.75 and 0.66.
            int CurrentDesignUnit = Globals.Default.CurrentDesignUnit;

            if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                CurrentDesignUnit = Globals.Default.ToCurrentDesignUnit;

            if(CurrentDesignUnit==1)
            {
                FactorA = 7;
                FactorB = 9;
                FactorC = 8;
            }    
            else
            {
               FactorA = 0.58;
               FactorB = 3.75;
               FactorC = 0.66;
            }    
        }

        private void GetConstantsUS() 
        {
            // Holds the same two factor sets, keyed on ToCurrentDesignUnit alone.
            if (Globals.Default.ToCurrentDesignUnit == 1)
            {
                FactorA = 7;
                FactorB = 9;
                FactorC = 8;
            }
            else
            {
                FactorA = 0.58;
                FactorB = 3.75;
                FactorC = 0.66;
            }
        }

        private double ComputeBasicStrengthBUS()
        {
            var DynamicUnitsConversions = new DynamicUnitsConversions();
            // The converted strength is rounded to two places before the square root.
            double Fc = Math.Round(Convert.ToDouble(DynamicUnitsConversions.Conversion3D(design.Member.Strength.ToString(), QuantityType.Pressure)), 2);

            return FactorB * LambdaA * Math.Sqrt(Fc) * Math.Pow(CaonePrime, 1.5);

        }
        private double ComputeBasicStrengthB()
        {

            // Computes FactorB * LambdaA * sqrt(f'c) * CaonePrime^1.5, the candidate that uses
            // neither diameter nor bearing length.
            return FactorB * LambdaA * Math.Sqrt(design.Member.Strength) * Math.Pow(CaonePrime, 1.5);

        }

        private double ComputeBasicStrengthC()
        {
            // Has the same shape as ComputeBasicStrengthA, with FactorC in place of FactorA.
            double diameter = design.Anchor.GetDiameter();
            double basicStrengthC = FactorC
                                  * Math.Pow(BearingLength / diameter, 0.2)
                                  * Math.Sqrt(diameter)
                                  * LambdaA
                                  * Math.Sqrt(design.Member.Strength)
                                  * Math.Pow(CaonePrime, 1.5);

            return basicStrengthC;
        }
        private double ComputeCaonePrime()
        {
            // When anchors sit near both side edges of a thin member, the edge distance used is
            // reduced to the largest of three limits and never exceeds Caone.
            if (CheckIsMutliEdge())
            {
                double condA = ComputeConditionA();
                double condB = ComputeConditionB();
                double condC = ComputeConditionC();

                // For example, Caone 12, a largest side distance of 9, thickness 10 and largest
                // spacing 12 give max(6, 6.667, 4) = 6.667.
                double multiEdgeCaOnePrime = Math.Min(Math.Max(Math.Max(condA, condB), condC), Caone);

                return Math.Round(multiEdgeCaOnePrime, 3); // need to round because precision error multiple middle edges
            }
            // else
            return Caone;
        }



        private double ComputeConditionA()
        {
            // The largest side distance over 1.5.
            double condA = ComputeCatwoMax() / 1.5;
            return condA;
        }

        private double ComputeConditionB()
        {
            // The member thickness over 1.5.
            double condB = design.Member.Thickness / 1.5;
            return condB;
        }

        private double ComputeConditionC()
        {
            // The largest in-case spacing over 3.
            double condC = ComputeGroupSpacingMax() / 3;
            return condC;
        }

        private double ComputePsiECV()
        {
            // For example, an eccentricity of 1.5 with CaonePrime 4.5 gives 1 / (1 + 3 / 13.5) =
            // 0.818. Zero eccentricity gives exactly 1.
            EccentrictyV = ComputeEccentrictyV();
            PsiECVRaw = 1 / (1 + ((2 * EccentrictyV) / (3 * CaonePrime)));
            return Math.Min(PsiECVRaw, 1);
        }

        private double ComputePsiEDV()
        {
            // For example, Catwo 3 with CaonePrime 4 is below 6, so the factor is 0.7 + 0.3 * 0.5
            // = 0.85.
            if (Catwo < (1.5 * CaonePrime))
                return 0.7 + 0.3 * (Catwo / (1.5 * CaonePrime));
            // else
            return 1.0;
        }

        private double ComputePsiCV()
        {
            // StateId 1 takes the factor from the edge reinforcement type, giving 1.0, 1.2 or 1.4,
            // and StateId 2 gives 1.4. Any other id in either switch throws ArgumentException,
            // which propagates out of Compute.
            switch (design.Member.StateId)
            {
                case 1: // cracked
                    switch (design.Member.Reinforcement.TypeEdgeId)
                    {
                        case 1: // none
                            return 1.0;
                        case 2: // no. 4 bar
                            return 1.2;
                        case 3: // no. 5 bar or larger
                            return 1.4;
                        default: //error
                            throw new ArgumentException("Undefined Edge Reinforcement for PsiCV");
                    }


                case 2: // uncracked
                    return 1.4;
                default:
                    throw new ArgumentException("Undefined Concrete State for PsiCV");
            }
        }

        private double ComputePsiHV()
        {
            double psih;
            // For example, CaonePrime 6 and thickness 6 give sqrt(9 / 6) = 1.225; thicknesses of 9
            // or more give 1.
            if (design.Member.Thickness < 1.5 * CaonePrime)
            {
                PsiHVRaw = Math.Sqrt(1.5 * CaonePrime / design.Member.Thickness);
                psih = Math.Max(PsiHVRaw, 1);

            }
            else
            {
                psih = 1;
            }
            return psih;
        }

        private double ComputePsiHVUS()
        {
            var DynamicUnitsConversions = new DynamicUnitsConversions();
            // Converts the member thickness with Conversion3D before applying the same thickness
            // test as ComputePsiHV.
            double memberThickness = Convert.ToDouble(DynamicUnitsConversions.Conversion3D(design.Member.Thickness.ToString(), QuantityType.Distance_Anchor_Diameter));
            double psih;
            if (memberThickness < 1.5 * CaonePrime)
            {
                PsiHVRaw = Math.Sqrt(1.5 * CaonePrime / memberThickness);
                psih = Math.Max(PsiHVRaw, 1);

            }
            else
            {
                psih = 1;
            }
            return psih;
        }

        private bool CheckAnchorReinforcement()
        {
            return false;

        }

        /* 
         1. Computes/Fetches Perpendicular Load
         2. Computes/Fetches Parallel Load

           For each anchor
               For all loads relative to Edge assign to perp and para.
               Sum all positive loads at anchor for Perpendicular.
               Sum all (non directional) loads for Parallel.
        */


        private void ComputeDemand()
        {

            // Perpendicular demand adds only components pushing toward the active edge, negated
            // for X- and Y- so it stays non-negative. Parallel demand adds signed components, so
            // opposite parallel forces cancel.
            for (int i = 0; i < design.Anchor.Count; i++)
            {
                // ShearCase 1 counts only flagged anchors; ShearCase 2 or 3 counts every anchor,
                // whatever AnchorCaseList says.
                if (AnchorCaseList[i] && ShearCase == 1)
                {
                    if (ActiveEdge == EdgeEnum.YP)
                    {
                        if (force.Vy[i] > 0)
                            DemandPerp += force.Vy[i];

                        if (force.Vx[i] != 0)  //we can check for all forces in parallel case.
                            DemandPara += force.Vx[i];
                    }
                    else if (ActiveEdge == EdgeEnum.XP)
                    {
                        if (force.Vy[i] != 0) // we dont care about direction here, we dont need check single edge 
                            DemandPara += force.Vy[i];

                        if (force.Vx[i] > 0)
                            DemandPerp += force.Vx[i];
                    }
                    else if (ActiveEdge == EdgeEnum.YM)
                    {
                        if (force.Vy[i] < 0)
                            DemandPerp += -force.Vy[i];

                        if (force.Vx[i] != 0)
                            DemandPara += force.Vx[i];
                    }
                    else if (ActiveEdge == EdgeEnum.XM)
                    {
                        if (force.Vy[i] != 0) // we dont care about direction here, we dont need check single edge 
                            DemandPara += force.Vy[i];

                        if (force.Vx[i] < 0)
                            DemandPerp += -force.Vx[i];
                    }
                }
                else if (ShearCase == 2 || ShearCase == 3)
                {
                    if (ActiveEdge == EdgeEnum.YP) 
                    {
                        if (force.Vy[i] > 0)
                            DemandPerp += force.Vy[i];

                        if (force.Vx[i] != 0) 
                            DemandPara += force.Vx[i]; 
                    }
                    else if (ActiveEdge == EdgeEnum.XP) 
                    {
                        if (force.Vy[i] != 0) 
                            DemandPara += force.Vy[i];

                        if (force.Vx[i] > 0)
                            DemandPerp += force.Vx[i];
                    }
                    else if (ActiveEdge == EdgeEnum.YM) 
                    {
                        if (force.Vy[i] < 0) 		
                            DemandPerp += -force.Vy[i];

                        if (force.Vx[i] != 0)
                            DemandPara += force.Vx[i];
                    }
                    else if (ActiveEdge == EdgeEnum.XM) 
                    {
                        if (force.Vy[i] != 0) 
                            DemandPara += force.Vy[i];

                        if (force.Vx[i] < 0)
                            DemandPerp += -force.Vx[i];
                    }
                }

            }

            // Resultant of the two sums; for example, perpendicular 3 and parallel -4 give 5.
            Demand = Math.Sqrt(Math.Pow(DemandPerp, 2) + Math.Pow(DemandPara, 2));


        }

        private void ComputeDemandUS()
        {
            // Forms the same sums as ComputeDemand. Demand is formed before the two components are
            // converted and rounded, so it stays in the unconverted unit.
            var DynamicUnitsConversions = new DynamicUnitsConversions();
            for (int i = 0; i < design.Anchor.Count; i++)
            {
                if (AnchorCaseList[i] && ShearCase == 1)
                {
                    if (ActiveEdge == EdgeEnum.YP)
                    {
                        if (force.Vy[i] > 0)
                            DemandPerp += force.Vy[i];

                        if (force.Vx[i] != 0)  //we can check for all forces in parallel case.
                            DemandPara += force.Vx[i];
                    }
                    else if (ActiveEdge == EdgeEnum.XP)
                    {
                        if (force.Vy[i] != 0) // we dont care about direction here, we dont need check single edge 
                            DemandPara += force.Vy[i];

                        if (force.Vx[i] > 0)
                            DemandPerp += force.Vx[i];
                    }
                    else if (ActiveEdge == EdgeEnum.YM)
                    {
                        if (force.Vy[i] < 0)
                            DemandPerp += -force.Vy[i];

                        if (force.Vx[i] != 0)
                            DemandPara += force.Vx[i];
                    }
                    else if (ActiveEdge == EdgeEnum.XM)
                    {
                        if (force.Vy[i] != 0) // we dont care about direction here, we dont need check single edge 
                            DemandPara += force.Vy[i];

                        if (force.Vx[i] < 0)
                            DemandPerp += -force.Vx[i];
                    }
                }
                else if (ShearCase == 2 || ShearCase == 3)
                {
                    if (ActiveEdge == EdgeEnum.YP)
                    {
                        if (force.Vy[i] > 0)
                            DemandPerp += force.Vy[i];

                        if (force.Vx[i] != 0)  //we can check for all forces in parallel case.
                            DemandPara += force.Vx[i];
                    }
                    else if (ActiveEdge == EdgeEnum.XP)
                    {
                        if (force.Vy[i] != 0) // we dont care about direction here, we dont need check single edge 
                            DemandPara += force.Vy[i];

                        if (force.Vx[i] > 0)
                            DemandPerp += force.Vx[i];
                    }
                    else if (ActiveEdge == EdgeEnum.YM)
                    {
                        if (force.Vy[i] < 0)
                            DemandPerp += -force.Vy[i];

                        if (force.Vx[i] != 0)
                            DemandPara += force.Vx[i];
                    }
                    else if (ActiveEdge == EdgeEnum.XM)
                    {
                        if (force.Vy[i] != 0) // we dont care about direction here, we dont need check single edge 
                            DemandPara += force.Vy[i];

                        if (force.Vx[i] < 0)
                            DemandPerp += -force.Vx[i];
                    }
                }

            }

            Demand = Math.Sqrt(Math.Pow(DemandPerp, 2) + Math.Pow(DemandPara, 2));
            DemandPerp = Math.Round(Convert.ToDouble(DynamicUnitsConversions.Conversion3D(DemandPerp.ToString(), QuantityType.Force_SmallPounds)), 3);
            DemandPara = Math.Round(Convert.ToDouble(DynamicUnitsConversions.Conversion3D(DemandPara.ToString(), QuantityType.Force_SmallPounds)), 3);
        }

        private bool CheckShearForceDirection()
        {

            // DemandPerp only collects non-negative terms, so this holds when no shear pushes
            // toward the edge and the parallel sum is nonzero.
            if (DemandPerp <= 0 && DemandPara != 0)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Reports a multi-edge case when the nearest flagged anchor to each side edge and the
        /// member thickness are all below 1.5 * Caone. Side distances come from
        /// AnchorMemberEdgeDistances, while ComputeCatwoMax uses boundary coordinates. With no
        /// flagged anchor both minima stay infinite and the result is false.
        /// </summary>
        private bool CheckIsMutliEdge()
        {
            // check left
            double minLeftEdge = double.PositiveInfinity;
            double minRightEdge = double.PositiveInfinity;

            for (int i = 0; i < design.Anchor.Coordinates.Count; i++)
            {
                if (AnchorCaseList[i])
                {
                    if (ActiveAxis == Axis.X)
                    {
                        minLeftEdge = Math.Min(minLeftEdge,
                            design.Geometry.AnchorMemberEdgeDistances[i][EdgeEnum.YM]);
                        minRightEdge = Math.Min(minRightEdge,
                            design.Geometry.AnchorMemberEdgeDistances[i][EdgeEnum.YP]);
                    }
                    else if (ActiveAxis == Axis.Y)
                    {
                        minLeftEdge = Math.Min(minLeftEdge,
                            design.Geometry.AnchorMemberEdgeDistances[i][EdgeEnum.XM]);
                        minRightEdge = Math.Min(minRightEdge,
                            design.Geometry.AnchorMemberEdgeDistances[i][EdgeEnum.XP]);
                    }

                }

            }
            double ThresholdValue = 1.5 * Caone;

            if ((minLeftEdge < ThresholdValue) && (minRightEdge < ThresholdValue)
                && (design.Member.Thickness < ThresholdValue))
                return true;

            return false;
        }

        /// <summary>
        /// Takes each flagged anchor's distance to both side boundaries, keeps the nearest per
        /// side, and returns the smaller of the two. For example, anchors at Y 2 and 5 in a member
        /// from 0 to 10 give nearest distances 2 and 5, so 2.
        /// </summary>
        private double ComputeCatwoMin()
        {
            // ca2 is measured from the case's anchors to the side edges, whose coordinates the
            // Boundry values hold (as for AreaAct).
            var a = design.Anchor.Coordinates.Where((p, i) => AnchorCaseList[i]).ToList();
            if (ActiveAxis == Axis.X)
                return Math.Min(a.Min(p => p.Y - design.Member.BoundryYM), a.Min(p => design.Member.BoundryYP - p.Y));
            else
                return Math.Min(a.Min(p => p.X - design.Member.BoundryXM), a.Min(p => design.Member.BoundryXP - p.X));
        }

        /// <summary>
        /// Keeps the nearest distance per side and returns the larger of the two; the same anchors
        /// give 5.
        /// </summary>
        private double ComputeCatwoMax()
        {
            var a = design.Anchor.Coordinates.Where((p, i) => AnchorCaseList[i]).ToList();
            if (ActiveAxis == Axis.X)
                return Math.Max(a.Min(p => p.Y - design.Member.BoundryYM), a.Min(p => design.Member.BoundryYP - p.Y));
            else
                return Math.Max(a.Min(p => p.X - design.Member.BoundryXM), a.Min(p => design.Member.BoundryXP - p.X));
        }

        /// <summary>
        /// For each anchor, takes the smallest spacing along the edge to a later anchor, counting
        /// pairs only when both are flagged. A spacing not below 3 * Caone is stored as 0, and the
        /// result is the largest stored value. Anchors 6 apart with Caone 12 give 6, so ConditionC
        /// is 2. Any exception is logged and 0 is returned.
        /// </summary>
        private double ComputeGroupSpacingMax()
        {
            List<double> anchorSpacings = new List<double>();
            double maxSpacing = 0;
            try
            {

                for (int i = 0; i < design.Anchor.Coordinates.Count - 1; i++)
                {
                    double min = 3 * Caone; // Minimum of all anchor spacings for this anchor
                    for (int j = i + 1; j < design.Anchor.Coordinates.Count; j++)
                    {
                        if (AnchorCaseList[i] && AnchorCaseList[j])
                        {
                            if (ActiveAxis == Axis.Y) // perp = Y || Vx
                            {
                                min = Math.Min(design.Geometry.AnchorSpacingsX[i][j], min);
                            }
                            else if (ActiveAxis == Axis.X)
                            {
                                min = Math.Min(design.Geometry.AnchorSpacingsY[i][j], min);
                            }
                        }
                    }
                    if (min < 3 * Caone)
                        anchorSpacings.Add(min);
                    else
                        anchorSpacings.Add(0); // else is default

                }

                maxSpacing = anchorSpacings.Count > 0 ? anchorSpacings.Max() : maxSpacing;
            }
            catch (Exception ex)
            {
                Log.WriteLog("Error in ComputeGroupSpacingMax() : " + ex.StackTrace, LogType.Error);
            }


            return maxSpacing;
        }

        /// <summary>
        /// Eccentricity is the distance along the edge between the force-weighted centroid and the
        /// plain centroid of the anchors loaded toward the active edge. For example, on X+ with
        /// anchors at Y 0 and 6 carrying Vx 3 and 1, the weighted centroid is 6 / 4 = 1.5, the
        /// plain centroid is 3, and the eccentricity is 1.5.
        /// </summary>
        private double ComputeEccentrictyV()
        {
            int totalValidAnchors = 0;
            double totalVxPSiTimesPerp = 0;
            double totalVxPSi = 0;
            double totalPerp = 0;

            for (int i = 0; i < design.Anchor.Count; i++)
            {
                if (ActiveEdge == EdgeEnum.XM || ActiveEdge == EdgeEnum.XP)
                {
                    if (ForceSign * force.Vx[i] > 0)
                    {
                        totalVxPSi += force.Vx[i];
                        totalVxPSiTimesPerp += force.Vx[i] * design.Anchor.Coordinates[i].Y;
                        totalPerp += design.Anchor.Coordinates[i].Y;
                        totalValidAnchors += 1;
                    }  
                }
                else
                {
                    if(ForceSign * force.Vy[i] > 0)
					{
                        totalVxPSi += force.Vy[i];
                        totalVxPSiTimesPerp += force.Vy[i] * design.Anchor.Coordinates[i].X;
                        totalPerp += design.Anchor.Coordinates[i].X;
                        totalValidAnchors += 1;
					}
                }
            }

            double eccentricityV;
            // With no anchor loaded toward the edge the eccentricity is 0, which also avoids
            // dividing by a zero force sum.
            if (totalValidAnchors > 0)
            {
                double Force_moment = totalVxPSiTimesPerp / totalVxPSi;
                double Distance_moment = totalPerp / totalValidAnchors;
                eccentricityV = Math.Abs(Force_moment - Distance_moment);
            }
            else
            {
                eccentricityV = 0;
            }
            return eccentricityV;
        }

        private void Validate()
        {
            // A DCR of exactly 1.0 counts as not over-utilized.
            if (DCR <= 1.0)
                IsOverUtilized = false;
            else
                IsOverUtilized = true;
        }

        #endregion

    }
}
