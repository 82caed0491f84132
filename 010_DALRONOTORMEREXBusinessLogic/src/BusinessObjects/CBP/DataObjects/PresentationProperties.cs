/*
 * Holds spacing and edge minimums, global Cmin and Smin values, a point list and a set of string
 * keys for a design. The copy constructor builds a new point list and copies each PointXY through
 * its own copy constructor, so moving points in a copy leaves the source unchanged. Design's copy
 * constructor uses it for its PresentationProperties.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    [Serializable]
    public class PresentationProperties
    {
        public PresentationProperties()
        {
        }

        public PresentationProperties(PresentationProperties source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            this.MinSpacing = source.MinSpacing;
            this.MinEdging = source.MinEdging;
            this.Geometry_CminGlobal = source.Geometry_CminGlobal;
            this.Geometry_SminGlobal = source.Geometry_SminGlobal;
            // A null source list becomes an empty list, so Coordinates in a copy is never null
            // even when the source's was.
            this.Coordinates = source.Coordinates != null ? source.Coordinates.Select(point => new PointXY(point)).ToList() : new List<PointXY>();
        }
        /// <summary>
        /// Unlike MinEdging this is nullable, and the copy keeps a null as null, so anything that
        /// reads it must handle having no value.
        /// </summary>
        public double? MinSpacing { get; set; }

        public double MinEdging { get; set; }

        public List<PointXY> Coordinates { get; set; } = new List<PointXY>();

        public double Geometry_CminGlobal { get; set; }

        public double Geometry_SminGlobal { get; set; }

        /// <summary>
        /// The validation checks the 3D layout runs by name (Shared.Constants sends the same names).
        /// </summary>
        public const string SINGLE_ANCHOR_NO_BP = "SINGLE_ANCHOR_NO_BP", STAND_OFF_CONDITION = "STAND_OFF_CONDITION", StandOffDim = "StandOffDim", SAFETYFACTOR = "SAFETYFACTOR";
        /// <summary>
        /// Each value is spelled exactly like its constant's name, mixed case included, so changing
        /// one string changes the key it matches.
        /// </summary>
        public const string BasePlateThickness = "BasePlateThickness", BASEPLATESTRENGTH = "BASEPLATESTRENGTH", BASEPLATE_MINIMUM_ANGLE = "BASEPLATE_MINIMUM_ANGLE", LONGTERM = "LONGTERM";
        public const string SHORTTERM = "SHORTTERM", EdgeCXMinus = "EdgeCXMinus", MomentXAxis = "MomentXAxis", MomentYAxis = "MomentYAxis";
        public const string MomentZAxis = "MomentZAxis", COVEREDGE = "COVEREDGE", COVERBASE = "COVERBASE", ELASTICMODULUS = "ELASTICMODULUS";
        public const string POISSONSRATIO = "POISSONSRATIO", ROTATION = "ROTATION", SUSTAINEDLOADN = "SUSTAINEDLOADN", STRENGTH = "STRENGTH";
        public const string YIELDSTRENGTH = "YIELDSTRENGTH", LOADREVERSALX = "LOADREVERSALX", LOADREVERSALY = "LOADREVERSALY", GROUTSTRENGTH = "GROUTSTRENGTH";
    }
}
