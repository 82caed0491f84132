/*
 * Carries the inputs and results of one load-action case as a plain settable data holder: seismic,
 * wind, topography, load and force values, plus a few members computed from them. A copy
 * constructor duplicates another instance member by member, and gives the copy its own Centroid
 * object. Two values are derived on each read rather than stored. IsSeismic tests
 * SeismicCategoryId against a fixed set of SeismicCategoryIds members, and PhiSeismic uses
 * IsSeismic and SeismicConditionN to pick a factor. Several wind, topography and seismic
 * properties start with initializer defaults, which the copy constructor replaces with the
 * source's values.
 */
using System;
using System.Drawing;
using System.Linq;
using DALRONO.TORMEREX.Shared;


namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    public class ActionsDTO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ActionsDTO()
        {
        }

        /// <summary>
        /// Builds an independent copy of source, and a null source throws ArgumentNullException
        /// before any member is assigned. The initializer defaults run first, but every assignment
        /// below overwrites them, so the copy ends up with the source's values and not the
        /// defaults.
        /// </summary>
        public ActionsDTO(ActionsDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // Strings are immutable and the numeric, bool and int members are value types, so
            // plain assignment is enough for them; only Centroid is rebuilt rather than assigned.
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
            // A null Centroid stays null; otherwise a new PointXY is built from the source's, so
            // the two DTOs do not hold the same instance.
            this.Centroid = source.Centroid is null
                ? null
                : new PointXY(source.Centroid);
            // Centroid1 is a System.Drawing.PointF struct, so this assignment copies its X and Y
            // values.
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


        public string SeismicCategory { get; set; }
        public int SeismicCategoryId { get; set; }

        public string SeismicConditionN { get; set; }
        public int SeismicConditionNId { get; set; }

        public string SeismicConditionV { get; set; }
        public int SeismicConditionVId { get; set; }

        public double LoadReversalX { get; set; }
        public double LoadReversalY { get; set; }

        /// <summary>
        /// Report form of LoadReversalX, scaled by 100, so 0.25 is shown as 25. It is read-only and
        /// recomputed on each access, so it follows any later change to LoadReversalX.
        /// </summary>
        public double LoadReversalXReport => LoadReversalX * 100;
        public double LoadReversalYReport => LoadReversalY * 100;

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
        public PointF Centroid1 { get; set; }

        public double ForceX { get; set; }
        public double ForceY { get; set; }
        public double ForceZ { get; set; }
        public double MomentX { get; set; }
        public double MomentY { get; set; }
        public double MomentZ { get; set; }
        public double CriticalAngle { get; set; }
        public string CriticalLoading { get; set; }
        public bool WindLoading { get; set; }
        /// <summary>
        /// Computed on every read from SeismicCategoryId, so it is not stored and needs no copying.
        /// </summary>
        public bool IsSeismic => CheckSeismicConditions();
        /// <summary>
        /// Derived on each read through IsSeismic and SeismicConditionN, so changing either of
        /// those properties changes this value.
        /// </summary>
        public double PhiSeismic => ComputePhiSeimic();
        public string ExposureClassName { get; set; }
        public int ExposureClassId { get; set; }
        public double WindVelocity { get; set; }
        public string SurfaceTypeName { get; set; }
        public int SurfaceTypeId { get; set; }
        public bool IsManualKd { get; set; }
        public double DirectionalityFactor { get; set; } = 0.90;
        public bool ConsiderTopography { get; set; }
        public bool IsUserKzt { get; set; }
        public double UserKzt { get; set; } = 1;
        public int TopographyTypeId { get; set; }
        public double Lh { get; set; } = 20;
        public double Height { get; set; } = 20;
        public double Distance { get; set; } = -20;
        public bool IsGroundElevated { get; set; }
        public double GroundElevation { get; set; }
        public bool IsManualGust { get; set; }
        public double Gust { get; set; } = 0.85;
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
        /// <summary>
        /// These seismic starting values are held until a caller or the copy constructor sets them;
        /// nothing in this class computes them.
        /// </summary>
        public double SeismicForceH { get; set; } = 105448;
        public double SeismicAccelH { get; set; } = 0.392;
        public double SeismicForceV { get; set; } = 158172;
        public double SeismicAccelV { get; set; } = 0.588;
        public double AngleIncrement { get; set; } = 90;
        public double PressureCoefficient { get; set; }
        public double VelocityPressure { get; set; }
        public double ForceCoefficient { get; set; }
        public double GCrV { get; set; }
        public double GCrN { get; set; }
        public double TopoFactor { get; set; }
        public double WindDirectionality { get; set; }
        public double GustFactor { get; set; }
        public double GroundFactor { get; set; }
        public double Topographic_K1 {get;set;}
        public double Topographic_K2 {get;set;}
        public double Topographic_K3 {get;set;}

        /// <summary>
        /// Returns true only when SeismicCategoryId equals one of the four listed
        /// SeismicCategoryIds members, each cast to int. Any other id gives false, and that
        /// includes the default 0 unless one of those members has that value. The array is rebuilt
        /// on each call.
        /// </summary>
        public bool CheckSeismicConditions()
        {
            // Mapping of seismic category ids that correspond to EQ
            if (new[] { (int)SeismicCategoryIds.E2R, (int)SeismicCategoryIds.E2NR, (int)SeismicCategoryIds.E1R, (int)SeismicCategoryIds.E1NR }.Contains(SeismicCategoryId))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns 0.75 when IsSeismic is true and SeismicConditionN is anything other than exactly
        /// "None", and returns 1 otherwise.
        /// </summary>
        private double ComputePhiSeimic()
        {
            // The string test is ordinal and case-sensitive, so "none" or a null SeismicConditionN
            // still counts as a condition. With SeismicCategoryId set to E1R and SeismicConditionN
            // null the result is 0.75; with SeismicConditionN set to "None" it is 1.
            return IsSeismic && SeismicConditionN != "None" ? 0.75 : 1;
        }
    }
}
