/*
 * Carries the inputs for a shear breakout check of an anchor group: anchor positions with their X
 * and Y shear forces, anchor size and embedment, fixture and member geometry, concrete factors and
 * reinforcement options. ConditionShearBreakoutCase adds the case, edge, edge distances and anchor
 * spacings on top of these.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Conditions.Substrates;
using DALRONO.TORMEREX.Data.Models.Design;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Logic.Geometry;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.ACI31819CH17.Shear.Breakout;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    /// <summary>
    /// Because it derives from ConditionShearBreakout, it carries every base input too. Calling the
    /// inherited Clone on it returns a ConditionShearBreakoutCase.
    /// </summary>
    public class ConditionShearBreakoutCase : ConditionShearBreakout
    {
        public ShearBreakoutCase Case { get; set; }
        public Edge Edge { get; set; }


        public Variable<Length> Caone { get; set; }
        public Variable<Length> CatwoA { get; set; }
        public Variable<Length> CatwoB { get; set; }
        public Variable<Length> SpacingMax { get; set; }

        /// <summary>
        /// Starts as an empty list, while the Variable properties above have no initializer and
        /// stay null until they are assigned.
        /// </summary>
        public List<Length> AnchorSpacings { get; set; } = [];
    }

    public class ConditionShearBreakout : ICloneable
    {
        /// <summary>
        /// Each anchor location maps to its shear forces along X and Y. The key is the point, so
        /// duplicate points collapse into one entry.
        /// </summary>
        public Dictionary<PointXY, (Force forceX, Force forceY)> AnchorShearPoints { get; set; } = [];
        public ClassifyAnchorGroup AnchorGroup { get; set; }
        public ClassifyAnchorType AnchorType { get; set; }
        public Length DiameterNominal { get; set; } = Length.Zero;
        public Length Heff { get; set; } = Length.Zero;
        public Length FixtureThickness { get; set; } = Length.Zero;
        public Boundry Member { get; set; } = new();
        public Pressure Fpc { get; set; } = Pressure.Zero;
        public bool ConstantStiffnessAnchor { get; set; }
        public bool FixtureWeldToAnchorage { get; set; }
        public Length MemberThickness { get; set; } = Length.Zero;

        public double Lambda { get; set; }
        public bool ServiceLoadCracked { get; set; }

        public ReinforcementLevel ReinforcementLevel { get; set; }
        public bool ReinforcedCorners { get; set; }
        public bool ForceCaseThree { get; set; }

        /// <summary>
        /// MemberwiseClone gives a shallow copy. The clone and the original share the same
        /// AnchorShearPoints dictionary, and for a case object the same AnchorSpacings list, so
        /// adding or removing entries through one is seen by the other.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
