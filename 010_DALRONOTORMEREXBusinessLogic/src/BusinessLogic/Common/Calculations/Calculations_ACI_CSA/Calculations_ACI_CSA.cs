using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using devDept.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    /// <summary>
    /// This class is responsible to do calculations
    /// </summary>
    public class Calculations_ACI_CSA
    {
        #region Variables
        public RectangularSlabBusinessObject _rectangularSlabBusinessObject;
        /// <summary>
        /// The logger is resolved when the instance is created, so the service must already be
        /// registered by then.
        /// </summary>
        private IApplicationLogger? applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        private static readonly object _lockObject = new();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public Calculations_ACI_CSA() {
            Messenger.Default.Send(_rectangularSlabBusinessObject, "ResetCalculations");
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Sorts nodes anticlockwise.
        /// </summary>
        /// <param name="a">Point A.</param>
        /// <param name="B">Point B.</param>
        /// <returns>An integer indicating whether Point A is before, same, or after Point B in a sorted order.</returns>
        public int SortNodesAntiClockwise(Point3D a, Point3D B)
        {
            try
            {
                // Atan2 returns angles in (−π, π], so the order starts just past the negative X
                // axis. Points at the same angle compare equal whatever their distance from the
                // origin.
                var angleA = Math.Atan2(a.Y - Point3D.Origin.Y, a.X - Point3D.Origin.X);
                var angleB = Math.Atan2(B.Y - Point3D.Origin.Y, B.X - Point3D.Origin.X);
                if (angleA < angleB)
                    return -1;
                else if (angleA > angleB)
                    return 1;
                return 0;
            }
            catch (Exception ex)
            {
                // A failure is logged and returns 0, which the sort treats as equal order.
                applicationLogger.ErrorAsync("Exception in function SortNodesAntiClockwise:" + ex.Message + ex.StackTrace, ex);
                return 0;
            }
        }
        /// <summary>
        /// Calculate the wind load on the equipment/ tank.
        /// </summary>
        /// <param name="iteration">The iteration number.</param>
        /// <param name="design">The design object.</param>
        internal void BMEWindLoads(double iteration, Design design)
        {
            try
            {

                double Wind_Pressure_V = 0;
                double Alpha = 0;
                double BoundryHeight = 0;
                double Effective_Height = 0;
                double Pressure_Coefficient = 0;
                double Velocity_Pressure = 0;
                double Area_Face = 0;
                double Area_Roof = 0;
                double GCr_N = 0;
                double GCr_V = 0;
                double Wind_Force_V = 0;
                double Wind_Pressure_N = 0;
                double Wind_Force_N = 0;
                double Force_Coefficient = 0;


                double EQ_Height = design.Equipment.Height;
                double EQ_Width = design.Equipment.Width;
                bool EQ_RooftopActive = design.Equipment.IsRoofTop;
                double EQ_BuildingRoof = design.Equipment.RoofHeight;
                bool User_Gust = design.Actions.IsManualGust;
                int EQ_Shape = design.Equipment.ShapeId;
                double EQ_Length = design.Equipment.Length;
                double EQ_Diameter = design.Equipment.Diameter;
                int EQ_Surface = design.Actions.SurfaceTypeId;
                double UnitH = design.Equipment.Elevation;

                Alpha = CalcAlpha(design.Actions.ExposureClassId);
                BoundryHeight = CalcBoundryHeight(design.Actions.ExposureClassId);
                design.Actions.WindDirectionality = CalcWindDirectionality(design.Actions.IsManualKd, design.Actions.DirectionalityFactor, design.Equipment.ShapeId, EQ_RooftopActive);
                // The centroid is the elevation plus the equipment height divided by a constant.
                // For rooftop cases CalcEffectiveHeight may replace it with the roof height.
                Effective_Height = CalcEffectiveHeight(UnitH + EQ_Height / Constants.BME_Winds_Const1(), design.Equipment.IsRoofTop, design.Equipment.RoofHeight);
                design.Actions.TopoFactor = CalcTopoFactor(Effective_Height, design);
                Pressure_Coefficient = CalcPressureCoefficient(Effective_Height, BoundryHeight, Alpha);
                var groundElevationFactor = CalcGroundElevationFactor(design);
                design.Actions.GroundFactor = groundElevationFactor;
                // Velocity pressure scales with the square of wind speed. Doubling the speed gives
                // four times the pressure and forces.
                Velocity_Pressure = CalcVelocityPressure(Pressure_Coefficient, design.Actions.TopoFactor, design.Actions.WindDirectionality, design.Actions.WindVelocity, groundElevationFactor);
                Area_Face = Calc_Area_Face(iteration, design) / Constants.BME_Winds_Const3();
                // CalcAreaRoof throws for any shape other than 1 or 2. The catch below then logs
                // it, and nothing is written to the design or the wizard.
                Area_Roof = CalcAreaRoof(design);
                if (EQ_RooftopActive == true)
                {
                    GCr_N = CalcGCrN(Area_Roof, design.Equipment.BuildingWidth, design.Equipment.BuildingLength);
                    // This condition must match the one in CalcEffectiveHeight. Both choose roof
                    // height and the GCr coefficients together. Otherwise the centroid height and
                    // the gust and force coefficients are used.
                    if (EQ_BuildingRoof <= Constants.BME_Winds_Const2() || Globals.Default.CurrentDesignMethodValue == 40)
                    {
                        GCr_V = CalcGCrV(Area_Face, design.Equipment.BuildingWidth, design.Equipment.RoofHeight);
                        Wind_Force_V = Velocity_Pressure * GCr_V * Area_Face;
                        Wind_Pressure_V = Velocity_Pressure * GCr_V;
                        Wind_Force_N = Velocity_Pressure * GCr_N * Area_Roof;
                        Wind_Pressure_N = Velocity_Pressure * GCr_N;
                    }
                    else
                    {
                        design.Actions.GustFactor = CalcGustFactor(User_Gust, design.Actions.Gust);
                        // Only shapes 1 and 2 set a force coefficient. Any other shape leaves it
                        // at 0, and the face force and pressure become 0.
                        if (EQ_Shape == 1)
                        {
                            Force_Coefficient = CalcForceCoefficientSQR(iteration, EQ_Height, EQ_Length, EQ_Width);
                        }
                        else if (EQ_Shape == 2)
                        {
                            Force_Coefficient = CalcForceCoefficientRND(EQ_Height, EQ_Diameter, Velocity_Pressure, EQ_Surface);
                        }
                        Wind_Force_V = Velocity_Pressure * design.Actions.GustFactor * Force_Coefficient * Area_Face;
                        Wind_Pressure_V = Velocity_Pressure * design.Actions.GustFactor * Force_Coefficient;
                        // On this path GCr_N comes from the roof rule while the face load uses
                        // gust and force coefficients. GCr_V stays 0 and is reported that way.
                        Wind_Force_N = Velocity_Pressure * GCr_N * Area_Roof;
                        Wind_Pressure_N = Velocity_Pressure * GCr_N;
                    }
                }
                else
                {
                    // Equipment that is not on a roof uses a fixed roof coefficient of 1.0, and
                    // GCr_V stays 0.
                    GCr_N = 1.0;
                    design.Actions.GustFactor = CalcGustFactor(User_Gust, design.Actions.Gust);
                    if (EQ_Shape == 1)
                    {
                        Force_Coefficient = CalcForceCoefficientSQR(iteration, EQ_Height, EQ_Length, EQ_Width);
                    }
                    else if (EQ_Shape == 2)
                    {
                        Force_Coefficient = CalcForceCoefficientRND(EQ_Height, EQ_Diameter, Velocity_Pressure, EQ_Surface);
                    }
                    Wind_Force_V = Velocity_Pressure * design.Actions.GustFactor * Force_Coefficient * Area_Face;
                    Wind_Pressure_V = Velocity_Pressure * design.Actions.GustFactor * Force_Coefficient;
                    Wind_Force_N = Velocity_Pressure * GCr_N * Area_Roof;
                    Wind_Pressure_N = Velocity_Pressure * GCr_N;
                }
                // 0.613 V^2 A is in N: metric wind forces go on in kN, the unit of the design's forces.
                Wind_Force_V /= Constants.MetricKiloFactor();
                Wind_Force_N /= Constants.MetricKiloFactor();
                design.Actions.WindPressureV = Wind_Pressure_V;
                design.Actions.WindPressureH = Wind_Pressure_N;
                design.Actions.WindForceV = Wind_Force_V;
                design.Actions.WindForceH = Wind_Force_N;

                if (BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.EQ_Wind_Loading)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_V = Wind_Pressure_V;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_N = Wind_Pressure_N;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_V = Wind_Force_V;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_N = Wind_Force_N;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Pressure_Coefficient = Pressure_Coefficient;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Velocity_Pressure = Velocity_Pressure;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Force_Coefficient = Force_Coefficient;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.GCr_N = GCr_N;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.GCr_V = GCr_V;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Alpha = Alpha;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.BoundryHeight = BoundryHeight;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.GroundElevationUI = design.Actions.GroundFactor;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Topo_Factor = design.Actions.TopoFactor;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Topographic_FactorK1 = design.Actions.Topographic_K1;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Topographic_FactorK2 = design.Actions.Topographic_K2;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Topographic_FactorK3 = design.Actions.Topographic_K3;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Directionality = design.Actions.WindDirectionality;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Gust_Factor = design.Actions.GustFactor;
                }
                else
                {
                    // With wind loading off only these fields are zeroed. Ground, topographic,
                    // directionality and gust values in the wizard keep their earlier contents.
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_V = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Pressure_N = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_V = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Wind_Force_N = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Pressure_Coefficient = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Velocity_Pressure = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Force_Coefficient = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.GCr_N = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.GCr_V = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Alpha = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.BoundryHeight = 0;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occoured in BMEWindLoads(): " + ex.Message, ex);
            }
        }

        private double CalcGroundElevationFactor(Design design)
        {
            if (design.Actions.IsGroundElevated && Globals.Default.CurrentDesignMethodValue == 40)
            {
                // The factor is e^(−3.62e-5·z), rounded to two places. For example, z = 1000 gives
                // e^(−0.0362) = 0.9644, which becomes 0.96. It applies only when ground elevation
                // is set and the design method value is 40; otherwise it is 1.
                return Math.Round(Math.Exp(-3.62e-5 * design.Actions.GroundElevation), 2);
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Triggered when calculations are completed.
        /// </summary>
        /// <param name="canReportPreviewClose">Indicates if the report preview can be closed.</param>
        /// <remarks>
        /// This method is responsible for performing actions after calculations are completed.
        /// It updates the FEA status and triggers the closing of the FEA model if necessary.
        /// </remarks>
        public void CalculationsTriggered(bool canReportPreviewClose)
        {
            // The flags are set before the message is sent, so handlers of "CalculationsCompleted"
            // see the updated FEA state.
            Globals.Default.IsFEAStatusChange = Globals.Default.IsLangChanged;
            Globals.Default.CloseFEAModel = true;
            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(canReportPreviewClose, "CalculationsCompleted");
        }

        /// <summary>
        /// Calculates the area of the face based on the angle and design.
        /// </summary>
        /// <param name="angle">The angle of the face.</param>
        /// <param name="design">The design of the equipment.</param>
        /// <returns>The calculated area of the face.</returns>
        public static double Calc_Area_Face(double angle, Design design)
        {
            double a = 0;
            double height = design.Equipment.Height;
            double diameter = design.Equipment.Diameter;
            if (design.Equipment.ShapeId == 1)
            {
                double effectiveSize = Calc_Effective_Size(angle, design.Equipment.Length, design.Equipment.Width);
                a = height * effectiveSize;
            }
            else if (design.Equipment.ShapeId == 2)
            {
                // Round equipment presents its full diameter from every direction, so the angle is
                // ignored. Shapes other than 1 and 2 give an area of 0.
                a = height * diameter;
            }
            return a;
        }

        /// <summary>
        /// Calculates the effective size of a rectangular equipment based on the angle of rotation.
        /// </summary>
        /// <param name="angle">The angle of rotation in degrees.</param>
        /// <param name="eQ_Length">The length of the equipment.</param>
        /// <param name="eQ_Width">The width of the equipment.</param>
        /// <returns>The maximum X-coordinate of the rotated coordinates minus the minimum X-coordinate.</returns>
        public static double Calc_Effective_Size(double angle, double eQ_Length, double eQ_Width)
        {
            List<PointXY> coordinates = new List<PointXY>();
            // The corners are cast to float, so the projected span carries single precision into
            // the face area.
            coordinates.Add(new PointXY((float)eQ_Length / 2, (float)eQ_Width / 2));
            coordinates.Add(new PointXY((float)(-eQ_Length) / 2, (float)eQ_Width / 2));
            coordinates.Add(new PointXY((float)(-eQ_Length) / 2, (float)(-eQ_Width) / 2));
            coordinates.Add(new PointXY((float)eQ_Length / 2, (float)-eQ_Width / 2));
            var rotatedCoordinates = new List<PointXY>();
            // The 90° shift makes an input angle of 90 a zero rotation, so the span then runs
            // along the length axis. The span is max X minus min X of the rotated corners. For a 4
            // × 2 rectangle it runs from 2 (width axis) up to about 4.47 on the diagonal.
            var radianAngle = Convert.ToDouble(angle) / 180 * Math.PI - (Math.PI / 2);
            rotatedCoordinates = ForcesUtility.RotateCoordinates(coordinates, radianAngle);
            double _maxX = rotatedCoordinates.Max(t => t.X);
            double _minX = rotatedCoordinates.Min(t => t.X);
            return _maxX - _minX;
        }

        /// <summary>
        /// Calculates the alpha value based on the wind exposure level.
        /// </summary>
        /// <param name="windExposure">The wind exposure level.</param>
        /// <returns>The calculated alpha value.</returns>
        public static double CalcAlpha(int windExposure)
        {
            // Exposure ids other than 1 to 3 leave alpha at 0. This makes 2/α infinite in
            // CalcPressureCoefficient.
            double a = 0;
            int id = windExposure;
            if (id == 1)
                a = 7;
            else if (id == 2)
                a = 9.5;
            else if (id == 3)
                a = 11.5;
            return a;
        }

        /// <summary>
        /// Calculates the boundry height based on the wind exposure level.
        /// </summary>
        /// <param name="windExposure">The wind exposure level.</param>
        /// <returns>The calculated boundry height.</returns>
        public static double CalcBoundryHeight(int windExposure)
        {
            // Exposure ids other than 1 to 3 give a boundary height of 0.
            double a = 0;
            int id = windExposure;
            if (id == 1)
                a = Constants.BME_Boundry_Height_Const1();
            else if (id == 2)
                a = Constants.BME_Boundry_Height_Const2();
            else if (id == 3)
                a = Constants.BME_Boundry_Height_Const3();
            return a;
        }

        /// <summary>
        /// Calculates the wind directionality based on the given parameters.
        /// </summary>
        /// <param name="isManualKd">Indicates whether the wind directionality factor is set manually.</param>
        /// <param name="directionalityFactor">The wind directionality factor.</param>
        /// <param name="shapeId">The shape ID of the object.</param>
        /// <param name="isRoofTop">Indicates whether the object is a rooftop.</param>
        /// <returns>The calculated wind directionality value.</returns>
        public static double CalcWindDirectionality(bool isManualKd, double directionalityFactor, int shapeId, bool isRoofTop)
        {
            double a;
            // A manual Kd always overrides the computed value. Without it, rooftop equipment takes
            // 0.85 only under design method value 40. A shape other than 1 or 2 gives 0, which
            // zeroes the velocity pressure.
            if (isManualKd)
                a = directionalityFactor;
            else if (Globals.Default.CurrentDesignMethodValue == 40)
            {
                if (isRoofTop)
                    a = 0.85;
                else if (shapeId == 1)
                    a = 0.9;
                else if (shapeId == 2)
                    a = 1.0;
                else a = 0.0;
            }
            else
            {
                if (shapeId == 1)
                    a = 0.9;
                else if (shapeId == 2)
                    a = 0.95;
                else a = 0.0;
            }
            return a;
        }

        /// <summary>
        /// Calculates the effective height of a building based on the given parameters.
        /// </summary>
        /// <param name="centroid_Z">The Z-coordinate of the centroid.</param>
        /// <param name="activeRooftop">Indicates whether the rooftop is active.</param>
        /// <param name="buildingRoof">The height of the building roof.</param>
        /// <returns>The effective height of the building.</returns>
        public static double CalcEffectiveHeight(double centroid_Z, bool activeRooftop, double buildingRoof)
        {
            // This returns the roof height instead of the centroid only for rooftop equipment with
            // a low roof or design method value 40. It must stay in step with the branch test in
            // BMEWindLoads.
            if (activeRooftop)
                if (buildingRoof <= Constants.BME_Winds_Const2() || Globals.Default.CurrentDesignMethodValue == 40)
                    return buildingRoof;
                else
                    return centroid_Z;
            else return centroid_Z;
        }

        /// <summary>
        /// Calculates the topographic factor based on the height and design parameters.
        /// </summary>
        /// <param name="height">The height of the structure.</param>
        /// <param name="design">The design object containing the topographic parameters.</param>
        /// <returns>The calculated topographic factor.</returns>
        public static double CalcTopoFactor(double height, Design design)
        {
            double H = design.Actions.Height;
            double Lh = design.Actions.Lh;
            double x = design.Actions.Distance;
            double Att_Val_V = 0;
            double Att_Val_Z = 0;
            double K1 = 0;
            double K2 = 0;
            double K3 = 0;
            if (design.Actions.ConsiderTopography)
            {
                if (design.Actions.IsUserKzt == false)
                {
                    // CalcKRatio runs first and throws for an unknown topography type. That
                    // happens before the zero attenuation returned for such a type can reach the
                    // division in K2.
                    double k_Ratio = CalcKRatio(design.Actions.TopographyTypeId, design.Actions.ExposureClassId);
                    Att_Val_V = CalcAttenuationV(design.Actions.TopographyTypeId, design.Actions.Distance);
                    Att_Val_Z = CalcAttenuationZ(design.Actions.TopographyTypeId);
                    // Steep features use Lh = 2H, which keeps H/Lh, and so K1, at no more than
                    // half the k ratio.
                    if (H / Lh > 0.5)
                    {
                        Lh = 2 * H;
                    }
                    K1 = k_Ratio * (H / Lh);
                    K2 = 1 - (Math.Abs(x) / (Att_Val_V * Lh));
                    // Beyond the attenuation distance the linear decay would turn negative. The
                    // clamp at zero gives K2 = 0 and Kzt = 1 there.
                    if (K2 < 0)
                    {
                        K2 = 0;
                    }
                    K3 = Math.Exp(-Att_Val_Z * height / Lh);
                    // K1 to K3 on the design are written only in this branch. With topography off
                    // or a user Kzt they keep their earlier values, and those values are still
                    // copied to the load wizard.
                    design.Actions.Topographic_K1 = K1;
                    design.Actions.Topographic_K2 = K2;
                    design.Actions.Topographic_K3 = K3;
                    // Kzt = (1 + K1·K2·K3)². Take topography type 1, exposure 1, H = 20, Lh = 100,
                    // x = 0 and height 10. Then K1 = 1.3 × 0.2 = 0.26, K2 = 1 and K3 = e^(−0.3) =
                    // 0.741, so Kzt = 1.1926² = 1.42.
                    return Math.Pow((1 + K1 * K2 * K3), 2);
                }
                else
                {
                    return design.Actions.UserKzt;
                }
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Calculates the K ratio based on the topography type ID and exposure class ID.
        /// </summary>
        /// <param name="topographyTypeId">The topography type ID.</param>
        /// <param name="exposureClassId">The exposure class ID.</param>
        /// <returns>The calculated K ratio.</returns>
        /// <exception cref="Exception">Thrown when no TopographyType is found.</exception>
        public static double CalcKRatio(int topographyTypeId, int exposureClassId)
        {
            if (topographyTypeId == 1)
            {
                if (exposureClassId == 1)
                    return 1.3;
                else if (exposureClassId == 2)
                    return 1.45;
                else if (exposureClassId == 3)
                    return 1.55;
            }
            else if (topographyTypeId == 2)
            {
                if (exposureClassId == 1)
                    return 0.75;
                else if (exposureClassId == 2)
                    return 0.85;
                else if (exposureClassId == 3)
                    return 0.95;
            }
            else if (topographyTypeId == 3)
            {
                if (exposureClassId == 1)
                    return 0.95;
                else if (exposureClassId == 2)
                    return 1.05;
                else if (exposureClassId == 3)
                    return 1.15;
            }
            throw new Exception("No TopographyType Found.");
        }

        /// <summary>
        /// Calculates the attenuation V based on the topography type ID and distance.
        /// </summary>
        /// <param name="topographyTypeId">The topography type ID.</param>
        /// <param name="distance">The distance value.</param>
        /// <returns>The calculated attenuation V value.</returns>
        public static double CalcAttenuationV(int topographyTypeId, double distance)
        {
            switch (topographyTypeId)
            {
                case 1:
                case 3:
                    return 1.5;
                // For type 2 the decay length is longer at or beyond the crest (distance ≥ 0) than
                // upwind of it.
                case 2:
                    if (distance >= 0)
                        return 4.0;
                    else return 1.5;
                // An unknown type returns 0. Callers must reject such a type before dividing by
                // this value.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Calculates the attenuation Z based on the topography type ID.
        /// </summary>
        /// <param name="topographyTypeId">The type of topography.</param>
        /// <returns>The calculated attenuation Z value.</returns>
        public static double CalcAttenuationZ(int topographyTypeId)
        {
            switch (topographyTypeId)
            {
                case 1:
                    return 3.0;
                case 2:
                    return 2.5;
                case 3:
                    return 4.0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Calculates the pressure coefficient based on the height, boundry height, and alpha values.
        /// </summary>
        /// <param name="height">The height of the structure.</param>
        /// <param name="boundry_Height">The boundry height of the structure.</param>
        /// <param name="alpha">The alpha value.</param>
        /// <returns>The calculated pressure coefficient.</returns>
        public static double CalcPressureCoefficient(double height, double boundry_Height, double alpha)
        {
            if (height < Constants.BME_Pressure_Coefficient())
                return 2.01 * Math.Pow((Constants.BME_Pressure_Coefficient() / boundry_Height), (2.0 / alpha));
            else
                return 2.01 * Math.Pow((height / boundry_Height), (2.0 / alpha));
        }

        /// <summary>
        /// Calculates the velocity pressure based on the given parameters.
        /// </summary>
        /// <param name="pressure_Coefficient">The pressure coefficient.</param>
        /// <param name="topo_Factor">The topo factor.</param>
        /// <param name="wind_Directionality">The wind directionality.</param>
        /// <param name="wind_Velocity">The wind velocity.</param>
        /// <param name="groundElevationFactor">The ground elevation factor.</param>
        /// <returns>The calculated velocity pressure.</returns>
        public static double CalcVelocityPressure(double pressure_Coefficient, double topo_Factor, double wind_Directionality, double wind_Velocity, double groundElevationFactor)
        {
            return Constants.BME_Velocity_Pressure() * pressure_Coefficient * topo_Factor * wind_Directionality * groundElevationFactor * Math.Pow(wind_Velocity, 2);
        }

        /// <summary>
        /// Calculates the roof area based on the shape ID and dimensions of the equipment.
        /// </summary>
        /// <param name="design">The design object containing the equipment information.</param>
        /// <returns>The calculated roof area.</returns>
        /// <exception cref="Exception">Thrown when an invalid equipment shape is provided.</exception>
        public static double CalcAreaRoof(Design design)
        {
            var shapeId = design.Equipment.ShapeId;
            var length = design.Equipment.Length;
            var width = design.Equipment.Width;
            var diameter = design.Equipment.Diameter;
            switch (shapeId)
            {
                case 1:
                    // Both roof areas are divided by the same constant as the face area, so every
                    // area enters the force formulas in one unit.
                    return length * width / Constants.BME_Winds_Const3();
                case 2:
                    return Math.PI * Math.Pow((diameter / 2), 2) / Constants.BME_Winds_Const3();
                default:
                    throw new Exception("Invalid equipment shape");
            }
        }

        /// <summary>
        /// Calculates the GCrN value based on the given area roof, building width, and building length.
        /// </summary>
        /// <param name="area_Roof">The area of the roof.</param>
        /// <param name="building_Width">The width of the building.</param>
        /// <param name="building_Length">The length of the building.</param>
        /// <returns>The calculated GCrN value.</returns>
        public static double CalcGCrN(double area_Roof, double building_Width, double building_Length)
        {
            if (area_Roof >= 0.1 * building_Width * building_Length)
            {
                // The roof coefficient falls linearly from 1.5 when the area reaches 10% of the
                // building plan area to 1.0 at the full plan area, and keeps falling beyond that.
                // With a plan area of 100 and area_Roof = 55, it is (45/90) × (−0.5) +
                // 1.5 = 1.25.
                return ((area_Roof - (0.1 * building_Width * building_Length)) / ((building_Width * building_Length) - (0.1 * building_Width * building_Length))) * (-0.5) + 1.5;
            }
            else
            {
                return 1.5;
            }
        }

        /// <summary>
        /// Calculates the value of GCrV based on the given parameters.
        /// </summary>
        /// <param name="area_Face">The area of the face.</param>
        /// <param name="building_Width">The width of the building.</param>
        /// <param name="building_Roof_Height">The height of the building roof.</param>
        /// <returns>The calculated value of GCrV.</returns>
        public static double CalcGCrV(double area_Face, double building_Width, double building_Roof_Height)
        {
            if (area_Face >= 0.1 * building_Width * building_Roof_Height)
            {
                // The same linear rule runs from 1.9 down to 1.0 against the building's width ×
                // roof height. With an elevation area of 100 and 55 measured, it is 0.5 × (−0.9) +
                // 1.9 = 1.45.
                return ((area_Face - (0.1 * building_Width * building_Roof_Height)) / ((building_Width * building_Roof_Height) - (0.1 * building_Width * building_Roof_Height))) * (-0.9) + 1.9;
            }
            else
            {
                return 1.9;
            }
        }

        /// <summary>
        /// Calculates the gust factor based on the user input.
        /// </summary>
        /// <param name="user_Gust">A boolean value indicating whether the user has provided a gust value.</param>
        /// <param name="l_Gust">The gust value provided by the user.</param>
        /// <returns>The calculated gust factor.</returns>
        public static double CalcGustFactor(bool user_Gust, double l_Gust)
        {
            // Without a user value the gust factor is always 0.85.
            if (user_Gust)
                return l_Gust;
            else
                return 0.85;
        }

        /// <summary>
        /// Calculates the force coefficient for a square equipment based on the given parameters.
        /// </summary>
        /// <param name="iteration">The iteration number.</param>
        /// <param name="eQ_Height">The height of the equipment.</param>
        /// <param name="eQ_Length">The length of the equipment.</param>
        /// <param name="eQ_Width">The width of the equipment.</param>
        /// <returns>The calculated force coefficient.</returns>
        public static double CalcForceCoefficientSQR(double iteration, double eQ_Height, double eQ_Length, double eQ_Width)
        {
            double a = 0;
            double _gamma_Max = 0;
            double _gamma_Min = 0;
            double _face_Angle = 0;
            double _angle = 0;
            double _calc_Angle = 0;
            double _calc_Total_Angle = 0;
            // The slenderness ratio uses the smaller plan side. Height 8 on a 4 × 2 base gives a =
            // 4, which means 1.35 on the first curve and 1.05 on the second.
            a = eQ_Height / Math.Min(eQ_Length, eQ_Width);

            if (a <= 1)
            {
                _gamma_Max = 1.3;
            }
            else if (a >= 25)
            {
                _gamma_Max = 2;
            }
            else if (a <= 7 && a > 1)
            {
                // Linear between ratios 1 and 7, from 1.3 to 1.4, then from 1.4 to 2.0 up to ratio
                // 25. The end values are held outside that range.
                _gamma_Max = (((a - 1) / 6) * 0.1) + 1.3;
            }
            else if (a <= 25 && a > 7)
            {
                _gamma_Max = (((a - 7) / 18) * 0.6) + 1.4;
            }

            if (a <= 1)
            {
                _gamma_Min = 1;
            }
            else if (a >= 25)
            {
                _gamma_Min = 1.5;
            }
            else if (a <= 7 && a > 1)
            {
                _gamma_Min = (((a - 1) / 6) * 0.1) + 1;
            }
            else if (a <= 25 && a > 7)
            {
                _gamma_Min = (((a - 7) / 18) * 0.4) + 1.1;
            }

            // The corner angle swaps length and width every 90°, because the face seen first
            // alternates between the two sides as the wind turns.
            if (iteration < 90 && iteration >= 0)
            {
                _angle = Math.Atan(((eQ_Length) / 2) / ((eQ_Width) / 2)) * (180 / Math.PI);
            }
            else if (iteration < 180 && iteration >= 90)
            {
                _angle = Math.Atan(((eQ_Width) / 2) / ((eQ_Length) / 2)) * (180 / Math.PI);
            }
            else if (iteration < 270 && iteration >= 180)
            {
                _angle = Math.Atan(((eQ_Length) / 2) / ((eQ_Width) / 2)) * (180 / Math.PI);
            }
            else
            {
                _angle = Math.Atan(((eQ_Width) / 2) / ((eQ_Length) / 2)) * (180 / Math.PI);
            }
            // Only the angle within the current quadrant matters. Past the corner angle the
            // measure is taken from the next face, so the blend drops back toward the face value
            // as 90° is approached.
            _calc_Angle = (iteration % 90);
            if (_calc_Angle > _angle)
            {
                _face_Angle = 90 - _calc_Angle;
                _calc_Total_Angle = (90 - _angle);
            }
            else
            {
                _face_Angle = _calc_Angle;
                _calc_Total_Angle = _angle;
            }
            // Blends two curves by wind angle: at 0° it gives the _gamma_Max value, at the
            // corner angle _angle it gives _gamma_Min, and it falls back to _gamma_Max at
            // 90°. For example, L = 4, W = 2 and iteration 30 give _angle = atan(2/1) = 63.43°.
            // The fraction is 30/63.43 = 0.473, so with a = 4 the result is 1.35 + 0.473 × (1.05 −
            // 1.35) = 1.208.
            return ((_face_Angle / _calc_Total_Angle) * (_gamma_Min - _gamma_Max)) + _gamma_Max;
        }

        /// <summary>
        /// Calculates the force coefficient for a round equipment based on the given parameters.
        /// </summary>
        /// <param name="eQ_Height">The height of the equipment.</param>
        /// <param name="eQ_Diameter">The diameter of the equipment.</param>
        /// <param name="velocity_Pressure">The velocity pressure of the wind.</param>
        /// <param name="eQ_Surface">The surface type of the equipment.</param>
        /// <returns>The calculated force coefficient.</returns>
        public static double CalcForceCoefficientRND(double eQ_Height, double eQ_Diameter, double velocity_Pressure, int eQ_Surface)
        {
            double _ratio = 0;
            _ratio = eQ_Height / eQ_Diameter;

            // The product of diameter and √qz chooses between the surface-dependent tables and a
            // single table. The surface id matters only above the threshold.
            if ((eQ_Diameter / Constants.BME_Force_Coefficient_RND_Const1()) * Math.Sqrt(velocity_Pressure) > Constants.BME_Force_Coefficient_RND_Const2())
            {
                if (eQ_Surface == 1)
                {
                    if (_ratio <= 1)
                    {
                        return 0.5;
                    }
                    else if (_ratio >= 25)
                    {
                        return 0.7;
                    }
                    else if (_ratio <= 7 && _ratio > 1)
                    {
                        // Each table interpolates linearly in height/diameter between the
                        // breakpoints 1, 7 and 25. For example, ratio 4 on surface 1 gives 0.5 +
                        // 0.5 × 0.1 = 0.55.
                        return (((_ratio - 1) / 6) * 0.1) + 0.5;
                    }
                    else if (_ratio <= 25 && _ratio > 7)
                    {
                        return (((_ratio - 7) / 18) * 0.1) + 0.6;
                    }
                }
                else if (eQ_Surface == 2)
                {
                    if (_ratio <= 1)
                    {
                        return 0.7;
                    }
                    else if (_ratio >= 25)
                    {
                        return 0.9;
                    }
                    else if (_ratio <= 7 && _ratio > 1)
                    {
                        return (((_ratio - 1) / 6) * 0.1) + 0.7;
                    }
                    else if (_ratio <= 25 && _ratio > 7)
                    {
                        return (((_ratio - 7) / 18) * 0.1) + 0.8;
                    }
                }
                else if (eQ_Surface == 3)
                {
                    if (_ratio <= 1)
                    {
                        return 0.8;
                    }
                    else if (_ratio >= 25)
                    {
                        return 1.2;
                    }
                    else if (_ratio <= 7 && _ratio > 1)
                    {
                        return (((_ratio - 1) / 6) * 0.2) + 0.8;
                    }
                    else if (_ratio <= 25 && _ratio > 7)
                    {
                        return (((_ratio - 7) / 18) * 0.2) + 1;
                    }
                }
            }
            else
            {
                if (_ratio <= 1)
                {
                    return 0.7;
                }
                else if (_ratio >= 25)
                {
                    return 1.2;
                }
                else if (_ratio <= 7 && _ratio > 1)
                {
                    return (((_ratio - 1) / 6) * 0.1) + 0.7;
                }
                else if (_ratio <= 25 && _ratio > 7)
                {
                    return (((_ratio - 7) / 18) * 0.4) + 0.8;
                }
            }
            return _ratio;
        }
        #endregion

        #region Seismic Methods

        /// <summary>
        /// Calculates the seismic loads for a base-mounted equipment design.
        /// </summary>
        /// <param name="design">The design object containing the equipment and actions.</param>
        internal void BMESeismicLoads(Design design)
        {
            try
            {
                double _aEv = 0;
                double _aEh = 0;
                double _weightFactor = 0;
                double _maxAccFactor = 0;
                double _seismicForceV = 0;
                double _minAccFactor = 0;
                double _seismicForceH = 0;
                if (design.Actions.IsActiveSeismic)
                {
                    _weightFactor = 0;
                    if (design.Equipment.RoofHeight > 0)
                    {
                        // The height ratio is capped at 1, so equipment above roof level gets the
                        // same factor as equipment at the roof. A roof height of zero or less
                        // leaves the factor at 0 and avoids the division.
                        _weightFactor = Math.Min(design.Equipment.Elevation / design.Equipment.RoofHeight, 1);
                    }
                    var _responseFactor = design.Actions.ReponseFactor / design.Actions.ImportanceFactor;
                    // aEv = 0.4 · amplification · Sa / (R/I) · (1 + 2·z/h). With amplification 1,
                    // Sa = 1, R = 2.5, I = 1 and z/h = 0.5 this gives 0.16 × 2 = 0.32, which lies
                    // inside the clamp [0.3, 1.6].
                    _aEv = (0.4) * design.Actions.AmplificationFactor * design.Actions.SpectralAcceleration / (_responseFactor) * (1 + 2 * _weightFactor);
                    _maxAccFactor = (1.6) * design.Actions.SpectralAcceleration * design.Actions.ImportanceFactor;
                    _minAccFactor = (0.3) * design.Actions.SpectralAcceleration * design.Actions.ImportanceFactor;
                    _aEv = Math.Min(Math.Max(_aEv, _minAccFactor), _maxAccFactor);
                    _seismicForceV = (_aEv * design.Equipment.Weight);
                    // The horizontal acceleration is 0.2·Sa with no importance factor, no height
                    // factor and no clamp.
                    _aEh = (0.2) * design.Actions.SpectralAcceleration;
                    _seismicForceH = _aEh * design.Equipment.Weight;
                    // These condition ids are the only ones that scale the force by the
                    // overstrength factor. The horizontal force is never scaled.
                    if (design.Actions.SeismicConditionNId == 5 || design.Actions.SeismicConditionNId == 10 || design.Actions.SeismicConditionNId == 26 || design.Actions.SeismicConditionVId == 4 || design.Actions.SeismicConditionVId == 8 || design.Actions.SeismicConditionVId == 16)
                    {
                        _seismicForceV = design.Actions.OverStrengthFactor * _seismicForceV;
                    }


                }
                else
                {
                    _seismicForceV = 0;
                    _aEv = 0;
                    _seismicForceH = 0;
                    _aEh = 0;
                }


                design.Actions.SeismicForceV = _seismicForceV;
                design.Actions.SeismicAccelV = _aEv;
                design.Actions.SeismicForceH = _seismicForceH;
                design.Actions.SeismicAccelH = _aEh;

                if (BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Active_Seismic)
                {
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_V = _seismicForceV;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_V = _aEv;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_N = _seismicForceH;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_N = _aEh;
                }
                else
                {
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_V = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_V = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Force_N = 0;
                    BaseMounted.Instance._baseMountedBusinessObject.BMELoadWizard.Seismic_Accel_N = 0;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in BMESeismicLoads(): " + ex.Message, ex);
            }
        }

        #endregion

    }

}
