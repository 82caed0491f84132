/*
 * Holds one set of load and action inputs for a masonry calculation: seismic category and
 * conditions, load-reversal fractions, applied forces and moments, and wind and seismic parameters
 * with their derived coefficients. Most members are plain settable properties. A few carry nonzero
 * defaults that a new instance starts with. The copy constructor duplicates every settable
 * property. IsSeismic, PhiSeismic and the two report values are recomputed on each read from
 * stored properties, so they need no copying and always follow the current inputs.
 */
using System;
using System.Drawing;
using DALRONO.TORMEREX.Shared;
namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    public class ActionsDTO
    {
        public string SeismicCategory { get; set; }

        public int SeismicCategoryId { get; set; }

        public string SeismicConditionN { get; set; }

        public int SeismicConditionNId { get; set; }

        public string SeismicConditionV { get; set; }

        public int SeismicConditionVId { get; set; }

        public double LoadReversalX { get; set; }

        public double LoadReversalY { get; set; }

        /// <summary>
        /// Computed on each read as a percentage of the stored fraction, e.g. LoadReversalX 0.35
        /// gives 35; it is never stored, so setting LoadReversalX is the only way to change it.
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

        public string ExposureClassName { get; set; }

        public int ExposureClassId { get; set; }

        public double WindVelocity { get; set; }

        public string SurfaceTypeName { get; set; }

        public int SurfaceTypeId { get; set; }

        /// <summary>
        /// When IsManualKd is set, DirectionalityFactor holds the user value; a new instance starts
        /// at 0.9 until it is overwritten, including by the copy constructor.
        /// </summary>
        public bool IsManualKd { get; set; }
        public double DirectionalityFactor { get; set; } = 0.9;

        public bool ConsiderTopography { get; set; }

        /// <summary>
        /// UserKzt starts at 1, so an instance that turns on IsUserKzt without setting a value
        /// carries a factor of 1.
        /// </summary>
        public bool IsUserKzt { get; set; }
        public double UserKzt { get; set; } = 1;

        public int TopographyTypeId { get; set; }

        /// <summary>
        /// These three start at 20, 20 and -20 on a new instance; Distance is the only default here
        /// that is negative.
        /// </summary>
        public double Lh { get; set; } = 20;
        public double Height { get; set; } = 20;
        public double Distance { get; set; } = -20;

        public bool IsGroundElevated { get; set; }

        public double GroundElevation { get; set; }

        public bool IsManualGust { get; set; }
        /// <summary>
        /// Gust starts at 0.85 on a new instance and is meant to be read alongside IsManualGust.
        /// </summary>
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
        /// The four seismic force and acceleration values below start with fixed nonzero defaults,
        /// so a new instance reports them until they are assigned.
        /// </summary>
        public double SeismicForceH { get; set; } = 105448;

        public double SeismicAccelH { get; set; } = 0.392;
        public double SeismicForceV { get; set; } = 158172;
        public double SeismicAccelV { get; set; } = 0.588;

        /// <summary>
        /// AngleIncrement starts at 90 on a new instance.
        /// </summary>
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

        public double Topographic_K1 { get; set; }

        public double Topographic_K2 { get; set; }

        public double Topographic_K3 { get; set; }

        public ActionsDTO()
        {
        }

        /// <summary>
        /// Copies every settable property from source and throws ArgumentNullException on a null
        /// source. The computed members (IsSeismic, PhiSeismic and the report values) need no
        /// copying because they are derived on read. A property added to the class must also be
        /// added here, or copies will carry its default.
        /// </summary>
        public ActionsDTO(ActionsDTO source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            SeismicCategory = source.SeismicCategory;
            SeismicCategoryId = source.SeismicCategoryId;
            SeismicConditionN = source.SeismicConditionN;
            SeismicConditionNId = source.SeismicConditionNId;
            SeismicConditionV = source.SeismicConditionV;
            SeismicConditionVId = source.SeismicConditionVId;
            LoadReversalX = source.LoadReversalX;
            LoadReversalY = source.LoadReversalY;
            SustainedN = source.SustainedN;
            DisplacementN = source.DisplacementN;
            DisplacementV = source.DisplacementV;
            IsFilledHoles = source.IsFilledHoles;
            IsTorqued = source.IsTorqued;
            IsReducedTorqued = source.IsReducedTorqued;
            IsShortTerm = source.IsShortTerm;
            IsBendingCheck = source.IsBendingCheck;
            LoadCombination = source.LoadCombination;
            SelectedWorkingLifeValue = source.SelectedWorkingLifeValue;
            LoadCombinationId = source.LoadCombinationId;
            LoadSet = source.LoadSet;
            // A new PointXY is built from the source centroid, so the copy does not hold the same
            // Centroid reference. A null source centroid falls back to default(PointXY).
            Centroid = source.Centroid != null ? new PointXY(source.Centroid) : default(PointXY);
            // PointF is a value type, so plain assignment already gives the copy its own value.
            Centroid1 = source.Centroid1;
            ForceX = source.ForceX;
            ForceY = source.ForceY;
            ForceZ = source.ForceZ;
            MomentX = source.MomentX;
            MomentY = source.MomentY;
            MomentZ = source.MomentZ;
            CriticalAngle = source.CriticalAngle;
            CriticalLoading = source.CriticalLoading;
            WindLoading = source.WindLoading;
            ExposureClassName = source.ExposureClassName;
            ExposureClassId = source.ExposureClassId;
            WindVelocity = source.WindVelocity;
            SurfaceTypeName = source.SurfaceTypeName;
            SurfaceTypeId = source.SurfaceTypeId;
            IsManualKd = source.IsManualKd;
            DirectionalityFactor = source.DirectionalityFactor;
            ConsiderTopography = source.ConsiderTopography;
            IsUserKzt = source.IsUserKzt;
            UserKzt = source.UserKzt;
            TopographyTypeId = source.TopographyTypeId;
            Lh = source.Lh;
            Height = source.Height;
            Distance = source.Distance;
            IsGroundElevated = source.IsGroundElevated;
            GroundElevation = source.GroundElevation;
            IsManualGust = source.IsManualGust;
            Gust = source.Gust;
            IsActiveSeismic = source.IsActiveSeismic;
            SpectralAcceleration = source.SpectralAcceleration;
            ReponseFactor = source.ReponseFactor;
            ImportanceFactor = source.ImportanceFactor;
            AmplificationFactor = source.AmplificationFactor;
            OverStrengthFactor = source.OverStrengthFactor;
            WindForceH = source.WindForceH;
            WindPressureH = source.WindPressureH;
            WindForceV = source.WindForceV;
            WindPressureV = source.WindPressureV;
            SeismicForceH = source.SeismicForceH;
            SeismicAccelH = source.SeismicAccelH;
            SeismicForceV = source.SeismicForceV;
            SeismicAccelV = source.SeismicAccelV;
            AngleIncrement = source.AngleIncrement;
            PressureCoefficient = source.PressureCoefficient;
            VelocityPressure = source.VelocityPressure;
            ForceCoefficient = source.ForceCoefficient;
            GCrV = source.GCrV;
            GCrN = source.GCrN;
            TopoFactor = source.TopoFactor;
            WindDirectionality = source.WindDirectionality;
            GustFactor = source.GustFactor;
            GroundFactor = source.GroundFactor;
            Topographic_K1 = source.Topographic_K1;
            Topographic_K2 = source.Topographic_K2;
            Topographic_K3 = source.Topographic_K3;
        }

        /// <summary>
        /// Evaluated on every read, so changing SeismicCategoryId changes IsSeismic and PhiSeismic
        /// immediately.
        /// </summary>
        public bool IsSeismic => CheckSeismicConditions();

        public double PhiSeismic => ComputePhiSeimic();

        public bool CheckSeismicConditions()
        {
            // True only for the ids 2, 4, 6 and 8; e.g. 4 gives true and 3, 5 or 0 give false.
            if (SeismicCategoryId == 2 || SeismicCategoryId == 4 || SeismicCategoryId == 6 || SeismicCategoryId == 8) return true;
            return false;
        }

        private double ComputePhiSeimic()
        {
            // Gives 0.75 only when the category is seismic and SeismicConditionN is not the exact
            // string "None". For example, id 6 with "None" gives 1, and id 5 gives 1 whatever the
            // condition is. A null SeismicConditionN differs from "None", so id 6 with a null
            // condition gives 0.75.
            return (IsSeismic && SeismicConditionN != "None") ? 0.75 : 1;
        }
    }
}
