/*
 * Holds the inputs and results for one masonry load case as a serializable bag of settable
 * properties: seismic category and conditions, load reversal, forces and moments, wind parameters
 * and factors, and seismic forces and accelerations. A new instance starts from the property
 * initializers, and the copy constructor then replaces those starting values with the values of
 * another instance. Two read-only members, IsSeismic and PhiSeismic, are worked out from the
 * seismic fields each time they are read, and the two report properties scale the load reversal
 * values. Nothing here checks ranges, so any value set from outside is kept as given.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Drawing;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    [Serializable]
    public class Actions
    {
        /// <summary>
        /// Leaves the property initializers in effect, so a new instance starts with
        /// DirectionalityFactor 0.9, UserKzt 1.0, Gust 0.85, AngleIncrement 90.0 and the nonzero
        /// seismic force and acceleration values.
        /// </summary>
        public Actions()
        {

        }

        /// <summary>
        /// The initializers run before this body, and every assignment below then overwrites them,
        /// so the copy ends up with the source's values and not the defaults.
        /// </summary>
        public Actions(Actions source)
        {
            // A null source is rejected here, before any property is read from it.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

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
            // The copy gets its own PointXY object built from the source's, so the two instances
            // do not share one PointXY reference; a null Centroid stays null.
            Centroid = source.Centroid == null ? null : new PointXY(source.Centroid);
            // PointF is a struct, so this assignment copies its X and Y values and the two
            // instances stay independent.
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
        /// Names and ids are stored side by side and nothing keeps them in step. IsSeismic reads
        /// only SeismicCategoryId, and PhiSeismic reads only the SeismicConditionN string.
        /// </summary>
        public string SeismicCategory { get; set; }
        public int SeismicCategoryId { get; set; }
        public string SeismicConditionN { get; set; }
        public int SeismicConditionNId { get; set; }
        public string SeismicConditionV { get; set; }
        public int SeismicConditionVId { get; set; }

        public double LoadReversalX { get; set; }
        public double LoadReversalY { get; set; }

        /// <summary>
        /// Both report values are the stored value times 100, for example LoadReversalX 0.25
        /// reports 25.0. Nothing converts a report value back.
        /// </summary>
        public double LoadReversalXReport { get { return LoadReversalX * 100.0; } }
        public double LoadReversalYReport { get { return LoadReversalY * 100.0; } }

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

        public bool IsManualKd { get; set; }

        /// <summary>
        /// Starting value for a new instance, kept until a caller or the copy constructor sets it.
        /// </summary>
        public double DirectionalityFactor { get; set; } = 0.9;

        public bool ConsiderTopography { get; set; }

        public bool IsUserKzt { get; set; }

        public double UserKzt { get; set; } = 1.0;

        public int TopographyTypeId { get; set; }

        /// <summary>
        /// Lh and Height start at 20.0 and Distance at -20.0; these defaults are overwritten when
        /// copying.
        /// </summary>
        public double Lh { get; set; } = 20.0;

        public double Height { get; set; } = 20.0;

        public double Distance { get; set; } = -20.0;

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

        /// <summary>
        /// The four seismic values below start nonzero, so an instance that never sets them still
        /// carries these figures.
        /// </summary>
        public double SeismicForceH { get; set; } = 105448.0;

        public double SeismicAccelH { get; set; } = 0.392;

        public double SeismicForceV { get; set; } = 158172.0;

        public double SeismicAccelV { get; set; } = 0.588;

        public double WindForceH { get; set; }

        public double WindPressureH { get; set; }

        public double WindForceV { get; set; }

        public double WindPressureV { get; set; }

        /// <summary>
        /// Starting step of 90.0 for a new instance.
        /// </summary>
        public double AngleIncrement { get; set; } = 90.0;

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
        /// Nothing is cached: a change to SeismicCategoryId shows up on the next read.
        /// </summary>
        public bool IsSeismic { get { return CheckSeismicConditions(); } }

        /// <summary>
        /// Also recomputed on each read, through IsSeismic and SeismicConditionN.
        /// </summary>
        public double PhiSeismic { get { return ComputePhiSeimic(); } }

        public bool CheckSeismicConditions()
        {
            // Only these four ids count as seismic. For example, id 3 returns false, and so does
            // 0, the value of an instance whose id was never set.
            if (SeismicCategoryId == 2 || SeismicCategoryId == 4 || SeismicCategoryId == 6 || SeismicCategoryId == 8)
            {
                return true;
            }

            return false;
        }

        private double ComputePhiSeimic()
        {
            // The test is an exact, case-sensitive match against "None", and a null condition does
            // not equal "None". Traces: id 4 with "None" gives 1; id 4 with any other value, null
            // included, gives 0.75; id 3 gives 1 whatever the condition.
            if (IsSeismic && SeismicConditionN != "None")
            {
                return 0.75;
            }

            // The result for any case that is not seismic, or whose condition is exactly "None".
            return 1;
        }

    }

}
