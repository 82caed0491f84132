/*
 * A serializable holder for one design's loading input: seismic category and conditions, applied
 * forces and moments, anchor installation flags, wind and seismic parameters and the wind and
 * seismic values derived from them. The copy constructor copies the settable properties one at a
 * time, so a second instance can be edited without touching the first. IsSeismic and PhiSeismic
 * are not stored; they are worked out from SeismicCategoryId and SeismicConditionN each time they
 * are read. Eleven properties have initializers, so a new object starts with preset wind and
 * seismic values instead of zero.
 */
namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    using System;
    using DALRONO.TORMEREX.Shared;

    /// <summary>
    /// Formatter-based serialization of this type also needs each member type, PointXY included, to
    /// be serializable.
    /// </summary>
    [System.Serializable]
    public class Actions
    {
        /// <summary>
        /// Leaves the initializer defaults in place, for example DirectionalityFactor 0.9 and Gust
        /// 0.85. Properties without an initializer start at zero, false or null.
        /// </summary>
        public Actions()
        {
        }

        /// <summary>
        /// The property initializers run before this body, and each of those values is then
        /// overwritten from the source. A property added later must also be copied here, or the
        /// copy silently keeps its default.
        /// </summary>
        public Actions(Actions source)
        {
            if (source == null)
            {
                // A null source is rejected before any property is read.
                throw new ArgumentNullException("source");
            }

            this.SeismicCategory = source.SeismicCategory;
            this.SeismicCategoryId = source.SeismicCategoryId;
            this.SeismicConditionN = source.SeismicConditionN;
            this.SeismicConditionNId = source.SeismicConditionNId;
            this.SeismicConditionV = source.SeismicConditionV;
            this.SeismicConditionVId = source.SeismicConditionVId;
            this.LoadReversalX = source.LoadReversalX;
            this.LoadReversalY = source.LoadReversalY;
            this.SustainedN = source.SustainedN;

            this.DisplacementN = source.DisplacementN;
            this.DisplacementV = source.DisplacementV;

            this.IsFilledHoles = source.IsFilledHoles;
            this.IsTorqued = source.IsTorqued;
            this.IsReducedTorqued = source.IsReducedTorqued;
            this.IsShortTerm = source.IsShortTerm;
            this.IsBendingCheck = source.IsBendingCheck;
            this.LoadCombination = source.LoadCombination;
            this.SelectedWorkingLifeValue = source.SelectedWorkingLifeValue;
            this.LoadCombinationId = source.LoadCombinationId;
            this.LoadSet = source.LoadSet;

            // The copy gets its own PointXY built from the source's, so later changes to one
            // Centroid don't show in the other. A null Centroid stays null.
            this.Centroid = (source.Centroid != null) ? new PointXY(source.Centroid) : null ;

            // PointF is a struct, so plain assignment already gives an independent value.
            this.Centroid1 = source.Centroid1;
            this.ForceX = source.ForceX;
            this.ForceY = source.ForceY;
            this.ForceZ = source.ForceZ;
            this.MomentX = source.MomentX;
            this.MomentY = source.MomentY;
            this.MomentZ = source.MomentZ;
            this.CriticalAngle = source.CriticalAngle;
            this.CriticalLoading = source.CriticalLoading;
            this.WindLoading = source.WindLoading;
            this.ExposureClassName = source.ExposureClassName;
            this.ExposureClassId = source.ExposureClassId;
            this.WindVelocity = source.WindVelocity;
            this.SurfaceTypeName = source.SurfaceTypeName;
            this.SurfaceTypeId = source.SurfaceTypeId;
            this.IsManualKd = source.IsManualKd;
            this.DirectionalityFactor = source.DirectionalityFactor;
            this.ConsiderTopography = source.ConsiderTopography;
            this.IsUserKzt = source.IsUserKzt;
            this.UserKzt = source.UserKzt;
            this.TopographyTypeId = source.TopographyTypeId;
            this.Lh = source.Lh;
            this.Height = source.Height;
            this.Distance = source.Distance;
            this.IsGroundElevated = source.IsGroundElevated;
            this.GroundElevation = source.GroundElevation;
            this.IsManualGust = source.IsManualGust;
            this.Gust = source.Gust;
            this.IsActiveSeismic = source.IsActiveSeismic;
            this.SpectralAcceleration = source.SpectralAcceleration;
            this.ReponseFactor = source.ReponseFactor;
            this.ImportanceFactor = source.ImportanceFactor;
            this.AmplificationFactor = source.AmplificationFactor;
            this.OverStrengthFactor = source.OverStrengthFactor;
            
            this.WindForceH = source.WindForceH;
            this.WindPressureH = source.WindPressureH;
            this.WindForceV = source.WindForceV;
            this.WindPressureV = source.WindPressureV;
            
            this.SeismicForceH = source.SeismicForceH;
            this.SeismicAccelH = source.SeismicAccelH;
            this.SeismicForceV = source.SeismicForceV;
            this.SeismicAccelV = source.SeismicAccelV;
            this.AngleIncrement = source.AngleIncrement;

            this.PressureCoefficient = source.PressureCoefficient;
            this.VelocityPressure = source.VelocityPressure;
            this.ForceCoefficient = source.ForceCoefficient;
            this.GCrV = source.GCrV;
            this.GCrN = source.GCrN;

            this.TopoFactor = source.TopoFactor;
            this.WindDirectionality = source.WindDirectionality;
            this.GustFactor = source.GustFactor;
            this.GroundFactor = source.GroundFactor;

            this.Topographic_K1 = source.Topographic_K1;
            this.Topographic_K2 = source.Topographic_K2;
            this.Topographic_K3 = source.Topographic_K3;

        }

        /// <summary>
        /// A fresh object starts with these values. The copy constructor replaces them with the
        /// source's, so they only matter for objects built with the parameterless constructor.
        /// </summary>
        public double DirectionalityFactor { get; set; } = 0.9d;
        public double UserKzt { get; set; } = 1d;
        public double Lh { get; set; } = 20d;
        public double Height { get; set; } = 20d;
        public double Distance { get; set; } = -20d;
        public double Gust { get; set; } = 0.85d;
        public double SeismicForceH { get; set; } = 105448d;
        public double SeismicAccelH { get; set; } = 0.392d;
        public double SeismicForceV { get; set; } = 158172d;
        public double SeismicAccelV { get; set; } = 0.588d;
        public double AngleIncrement { get; set; } = 90d;


        public string SeismicCategory { get; set; }
        public int SeismicCategoryId { get; set; }
        public string SeismicConditionN { get; set; }
        public int SeismicConditionNId { get; set; }
        public string SeismicConditionV { get; set; }
        public int SeismicConditionVId { get; set; }
        public double LoadReversalX { get; set; }
        public double LoadReversalY { get; set; }
        /// <summary>
        /// Reports show the stored fraction scaled by 100. For example, LoadReversalX 0.25 reads as
        /// 25 here. There is no setter, so the value always follows LoadReversalX.
        /// </summary>
        public double LoadReversalXReport { get { return this.LoadReversalX * 100; } }
        public double LoadReversalYReport { get { return this.LoadReversalY * 100; } }
        public double SustainedN { get; set; }
        public double DisplacementN { get; set; }
        public double DisplacementV { get; set; }
        public bool IsFilledHoles { get; set; }
        public bool IsTorqued { get; set; }
        public bool IsReducedTorqued { get; set; }
        public bool IsShortTerm { get; set; }
        public bool IsBendingCheck { get; set; }
        public string LoadCombination { get; set; }
        public int SelectedWorkingLifeValue { get; set; }
        public int LoadCombinationId { get; set; }
        public string LoadSet { get; set; }
        public PointXY Centroid { get; set; }
        public System.Drawing.PointF Centroid1 { get; set; }
        public double ForceX { get; set; }
        public double ForceY { get; set; }
        public double ForceZ { get; set; }
        public double MomentX { get; set; }
        public double MomentY { get; set; }
        public double MomentZ { get; set; }
        public double CriticalAngle { get; set; }
        public string CriticalLoading { get; set; }
        public bool WindLoading { get; set; }
        public string ExposureClassName { get; set; }
        public int ExposureClassId { get; set; }
        public double WindVelocity { get; set; }
        public string SurfaceTypeName { get; set; }
        public int SurfaceTypeId { get; set; }
        public bool IsManualKd { get; set; }
        public bool ConsiderTopography { get; set; }
        public bool IsUserKzt { get; set; }
        public int TopographyTypeId { get; set; }
        public bool IsGroundElevated { get; set; }
        public double GroundElevation { get; set; }
        public bool IsManualGust { get; set; }
        public bool IsActiveSeismic { get; set; }
        public double SpectralAcceleration { get; set; }
        public double ReponseFactor { get; set; }
        public double ImportanceFactor { get; set; }
        public double AmplificationFactor { get; set; }
        public double OverStrengthFactor { get; set; }
        public double WindForceH { get; set; }
        public double WindPressureH { get; set; }
        public double WindForceV { get; set; }
        public double WindPressureV { get; set; }
        public double PressureCoefficient { get; set; }
        public double VelocityPressure { get; set; }
        public double ForceCoefficient { get; set; }
        public double GCrV { get; set; }
        public double GCrN { get; set; }
        public double TopoFactor { get; set; }
        public double WindDirectionality { get; set; }
        public double GustFactor { get; set; }
        public double GroundFactor { get; set; }

        public double Topographic_K1 { get; set; }
        public double Topographic_K2 { get; set; }
        public double Topographic_K3 { get; set; }
        /// <summary>
        /// This is worked out again on each read, so a change to SeismicCategoryId shows up at
        /// once.
        /// </summary>
        public bool IsSeismic { get { return this.CheckSeismicConditions(); } }
        /// <summary>
        /// This is worked out on each read from IsSeismic and SeismicConditionN.
        /// </summary>
        public double PhiSeismic { get { return this.ComputePhiSeimic(); } }
        /// <summary>
        /// Only category ids 2, 4, 6 and 8 count as seismic. Any other id, including the default 0,
        /// returns false.
        /// </summary>
        public bool CheckSeismicConditions()
        {
            if (SeismicCategoryId == 2 || SeismicCategoryId == 4 || SeismicCategoryId == 6 || SeismicCategoryId==8 )
                return true;

            return false;
        }

        /// <summary>
        /// Returns 0.75 when the category is seismic and SeismicConditionN is anything other than
        /// exactly "None", and 1 otherwise. The comparison is ordinal and case-sensitive, and a
        /// null condition is not equal to "None". For example, id 4 with "None" gives 1, id 4 with
        /// a null condition gives 0.75, and id 3 gives 1 whatever the condition.
        /// </summary>
        private double ComputePhiSeimic()
        {
            if (IsSeismic && SeismicConditionN != "None")
                return 0.75d;

            return 1d;
        }

    }
}
