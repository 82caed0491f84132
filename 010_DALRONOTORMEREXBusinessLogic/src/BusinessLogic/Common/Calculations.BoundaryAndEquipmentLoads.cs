/*
 * Tests anchor positions against the base plate outline and computes seismic and wind design loads
 * for base-mounted equipment. The boundary check dedupes the plate corners, treats them in list
 * order as a closed polygon, and returns an inside flag and edge distance for each anchor. The two
 * load methods read their inputs from the AnchorForce they are given and write the results back to
 * it. They also copy those results into the load wizard of the BaseMounted singleton, or zero them
 * there when the wizard's own flag is off. Exceptions in these three methods are logged and not
 * rethrown.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using System.Collections.ObjectModel;
namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common {
  public partial class CommonCalculations {
    /// <summary>
    /// Returns one row per anchor: column 0 is 1 when the anchor lies inside the polygon formed by
    /// the deduplicated base plate points in list order, else 0, and column 1 is the smallest
    /// distance from the anchor to any edge's line. For the square (0,0),(10,0),(10,10),(0,10) and
    /// anchor (2,5), the result row is [1, 2].
    /// </summary>
    internal double[,] BoundryCheck(AnchorForce anchorForce)
    {
      bool _boundryStatus = false;
      double _distance = 0;
      // Sized from the anchor count, so rows for anchors not reached before an exception stay at
      // [0, 0].
      var _placement = new double[anchorForce.AnchorLocations.Count, 2];
      int ii = 0;
      // Duplicates are removed because a repeated consecutive point would form a zero-length edge,
      // which the code below treats as a vertical line through that point.
      var _basePlatePoints = GetDistinctBasePlatePoints(anchorForce);
      int _pointCount = _basePlatePoints.Count;
      double _anchorCount = anchorForce.AnchorLocations.Count;

      // Four per-edge tables indexed by the edge's start point: Int_x and Int_y describe the edge
      // as x = Int_x + y * Int_y for the crossing test, and Slope_x and Slope_y describe it as y =
      // Slope_x + Slope_y * x for the distance test.
      List<double> Int_x = new List<double>();
      for (int i = 0; i < _basePlatePoints.Count; i++)
      {
        Int_x.Add(0);
      }

      var Int_y = new List<double>();
      for (int i = 0; i < _basePlatePoints.Count; i++)
      {
        Int_y.Add(0);
      }

      var Slope_x = new List<double>();
      for (int i = 0; i < _basePlatePoints.Count; i++)
      {
        Slope_x.Add(0);
      }

      var Slope_y = new List<double>();
      for (int i = 0; i < _basePlatePoints.Count; i++)
      {
        Slope_y.Add(0);
      }
      try
      {
        // Edge i runs from point i to point ii, so the last point connects back to point 0.
        for (int i = 0; i < _basePlatePoints.Count; i++)
        {
          if (i == _pointCount - 1) //last point closes the polygon with the first point
          {
            ii = 0;
          }
          else
          {
            ii = i + 1;
          }

          // A horizontal edge has no x = f(y) form; its entries are placeholders, because the
          // crossing test below never selects an edge whose two ends share a y value.
          if (_basePlatePoints[ii].PointY == _basePlatePoints[i].PointY)
          {
            Int_x[i] = _basePlatePoints[i].PointX;
            Int_y[i] = 0;
          }
          else
          {

            // Int_x simplifies to xi - yi * (xj - xi) / (yj - yi), the x where the edge's line
            // meets y = 0, and Int_y is dx/dy along the edge.
            Int_x[i] = _basePlatePoints[i].PointX -
                       _basePlatePoints[i].PointY * _basePlatePoints[ii].PointX /
                       (_basePlatePoints[ii].PointY - _basePlatePoints[i].PointY) +
                       _basePlatePoints[i].PointY * _basePlatePoints[i].PointX /
                       (_basePlatePoints[ii].PointY - _basePlatePoints[i].PointY);
            Int_y[i] = (_basePlatePoints[ii].PointX - _basePlatePoints[i].PointX) /
                       (_basePlatePoints[ii].PointY - _basePlatePoints[i].PointY);
          }

          // A vertical edge has no finite slope, so Slope_x holds its x value and the infinity in
          // Slope_y marks the case for the distance step.
          if (_basePlatePoints[ii].PointX == _basePlatePoints[i].PointX)
          {
            Slope_x[i] = _basePlatePoints[i].PointX;
            Slope_y[i] = double.PositiveInfinity;
          }
          else
          {
            // Slope_y is dy/dx and Slope_x is the y-intercept, found from the edge's end point.
            Slope_y[i] = (_basePlatePoints[ii].PointY - _basePlatePoints[i].PointY) /
                         (_basePlatePoints[ii].PointX - _basePlatePoints[i].PointX);
            Slope_x[i] = _basePlatePoints[ii].PointY - Slope_y[i] * _basePlatePoints[ii].PointX;
          }

          ii = i;
        } //for i
        for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
        {
          _boundryStatus = false;
          // Sentinel start for the minimum; if there are no plate points the inner loop never
          // runs, and each anchor gets [0, 99999999].
          _distance = 99999999.0;
          for (int j = 0; j < _basePlatePoints.Count; j++)
          {
            if (j == _pointCount - 1)
            {
              ii = 0;
            }
            else
            {
              ii = j + 1;
            }
            // Ray-casting test: the edge is used only when it straddles the anchor's y, with one
            // end strictly below and the other at or above, so a vertex shared by two edges is
            // counted once.
            if ((_basePlatePoints[j].PointY < anchorForce.AnchorLocations[i].PointY &&
                 _basePlatePoints[ii].PointY >= anchorForce.AnchorLocations[i].PointY) ^
                (_basePlatePoints[ii].PointY < anchorForce.AnchorLocations[i].PointY &&
                 _basePlatePoints[j].PointY >= anchorForce.AnchorLocations[i].PointY))
            {
              // Each edge crossing to the left of the anchor flips the flag, so an odd count marks
              // the anchor as inside.
              if (anchorForce.AnchorLocations[i].PointY * Int_y[j] + Int_x[j] <
                  anchorForce.AnchorLocations[i].PointX)
              {
                _boundryStatus = !_boundryStatus;
              }
            }
            double myDistance;
            myDistance = 0;
            // Distance is measured to the infinite line carrying the edge, |b + m*x - y| /
            // sqrt(m^2 + 1), or |x - x0| for a vertical line, not to the segment between its end
            // points.
            if (Slope_y[j] == double.PositiveInfinity)
            {
              myDistance = Math.Abs(anchorForce.AnchorLocations[i].PointX - Slope_x[j]);
            }
            else
            {
              myDistance = Math.Abs(Slope_x[j] + Slope_y[j] * anchorForce.AnchorLocations[i].PointX
                                    - anchorForce.AnchorLocations[i].PointY) / Math.Sqrt(Math.Pow(Slope_y[j], 2) + 1);
            }
            _distance = Math.Min(_distance, myDistance);
          }
          _placement[i, 0] = _boundryStatus == false ? 0 : 1;
          _placement[i, 1] = _distance;
        }
      }
      catch (Exception ex)
      {
        // The partly filled array is still returned after logging.
        Log.WriteLog(ex.Message, LogType.Error);
      }
      return _placement;
    }

    /// <summary>
    /// Builds a list of points that are unique after rounding X, Y and Z to six decimals, keeping
    /// the order in which each point first appears.
    /// </summary>
    private List<BasePlatePoint> GetDistinctBasePlatePoints(AnchorForce anchorForce)
    {
      List<BasePlatePoint> uniquePoints = new List<BasePlatePoint>();
      foreach (var item in anchorForce.BasePlatePoints)
      {
        // Linear scan of the points kept so far, so the cost grows with the square of the point
        // count; Z takes part in the match even though the polygon test uses only X and Y.
        var isExist = uniquePoints.Where(x =>
           (Math.Round(x.PointX, 6) == Math.Round(item.PointX, 6) &&
           Math.Round(x.PointY, 6) == Math.Round(item.PointY, 6) &&
           Math.Round(x.PointZ, 6) == Math.Round(item.PointZ, 6))).FirstOrDefault();
        if (isExist == null)
        {
          // New objects holding the rounded coordinates are stored, so the caller's
          // BasePlatePoints are left unchanged.
          BasePlatePoint bp = new BasePlatePoint()
          {
            PointX = Math.Round(item.PointX, 6),
            PointY = Math.Round(item.PointY, 6),
            PointZ = Math.Round(item.PointZ, 6)
          };
          uniquePoints.Add(bp);
        }
      }
      return uniquePoints;
    }

    /// <summary>
    /// Computes the horizontal (V) and vertical (N) seismic accelerations and forces, stores them
    /// on anchorForce and mirrors them into the BMELoadWizard of the BaseMounted singleton.
    /// </summary>
    internal void BMESeismicLoads(AnchorForce anchorForce)
    {
      try
      {
        bool Active_Seismic = anchorForce.ActiveSeismic;
        double LSSpectralAcc = anchorForce.LSSpectralAcc;
        double LSResponse = anchorForce.LSResponse;
        double LSAmplification = anchorForce.LSAmplification;
        double LSImportance = anchorForce.LSImportance;
        double EQElevation = anchorForce.EQElevation;
        double EQWeight = anchorForce.EQWeight;
        double Building_Roof = anchorForce.BuildingRoof;
        bool Active_Rooftop = anchorForce.ActiveRooftop;
        double LSOmega = anchorForce.LSOmega;

        double Centroid_Z_Factor = 0;
        double L_v_max = 0;
        double L_v_min = 0;
        double Seismic_Force_V_Temp = 0;
        double Seismic_Force_N_Temp = 0;
        double L_n_min = 0;
        double Seismic_Accel_V_Temp = 0;
        double Seismic_Accel_N_Temp = 0;

        if (Active_Seismic)
        {
          // The height ratio applies only to rooftop equipment with a nonzero EQElevation; the
          // check on zero also prevents division by zero.
          if (Active_Rooftop == false || EQElevation == 0)
          {
            Centroid_Z_Factor = 0;
          }
          else
          {
            Centroid_Z_Factor = Building_Roof / EQElevation;
          }
          // Base horizontal acceleration scaled by (1 + 2 * Centroid_Z_Factor); for example,
          // amplification 1, spectral acceleration 1, response 2, importance 1 and factor 0 give
          // 0.4 / 2 = 0.2.
          Seismic_Accel_V_Temp = 0.4 * LSAmplification * LSSpectralAcc / (LSResponse / LSImportance) * (1 + 2
              * Centroid_Z_Factor);
          L_v_max = 1.6 * LSSpectralAcc * LSImportance;
          L_v_min = 0.3 * LSSpectralAcc * LSImportance;
          // Clamped to [0.3, 1.6] times spectral acceleration times importance, so the 0.2 above
          // rises to 0.3 and the force becomes 0.3 * EQWeight.
          Seismic_Accel_V_Temp = Math.Min(Math.Max(Seismic_Accel_V_Temp, L_v_min), L_v_max);
          Seismic_Force_V_Temp = Seismic_Accel_V_Temp * EQWeight;
          // The vertical acceleration is fixed at 0.2 times spectral acceleration and, unlike the
          // horizontal value, does not use the importance factor.
          L_n_min = 0.2 * LSSpectralAcc;
          Seismic_Accel_N_Temp = L_n_min;
          Seismic_Force_N_Temp = Seismic_Accel_N_Temp * EQWeight;
          // For these selector values only the horizontal force is multiplied by LSOmega;
          // Acceleration_V keeps the unscaled value.
          if (anchorForce.L_SeismicN.Value == 5 || anchorForce.L_SeismicN.Value == 10
              || anchorForce.L_SeismicV.Value == 4 || anchorForce.L_SeismicV.Value == 8)
          {
            Seismic_Force_V_Temp = LSOmega * Seismic_Force_V_Temp;
          }
        }
        else
        {
          Seismic_Force_V_Temp = 0;
          Seismic_Accel_V_Temp = 0;
          Seismic_Force_N_Temp = 0;
          Seismic_Accel_N_Temp = 0;
        }
        // An exception thrown earlier in the try block skips these assignments, so anchorForce
        // keeps its earlier outputs.
        anchorForce.Seismic_Force_V = Seismic_Force_V_Temp;
        anchorForce.Acceleration_V = Seismic_Accel_V_Temp;
        anchorForce.Seismic_Force_N = Seismic_Force_N_Temp;
        anchorForce.Acceleration_N = Seismic_Accel_N_Temp;
        var BMEContext = BaseMounted.Instance._baseMountedBusinessObject;
        // The wizard's Active_Seismic is checked on its own, separately from
        // anchorForce.ActiveSeismic, so the two can disagree.
        if (BMEContext.BMELoadWizard.Active_Seismic)
        {
          BMEContext.BMELoadWizard.Seismic_Force_V = Seismic_Force_V_Temp;
          BMEContext.BMELoadWizard.Seismic_Accel_V = Seismic_Accel_V_Temp;
          BMEContext.BMELoadWizard.Seismic_Force_N = Seismic_Force_N_Temp;
          BMEContext.BMELoadWizard.Seismic_Accel_N = Seismic_Accel_N_Temp;
        }
        else
        {
          BMEContext.BMELoadWizard.Seismic_Force_V = 0;
          BMEContext.BMELoadWizard.Seismic_Accel_V = 0;
          BMEContext.BMELoadWizard.Seismic_Force_N = 0;
          BMEContext.BMELoadWizard.Seismic_Accel_N = 0;
        }
      }
      catch (Exception ex)
      {
        Log.WriteLog("Error in BMESeismicLoads(): " + ex.Message, LogType.Error);
      }
    }

    /// <summary>
    /// Computes wind pressures and forces for one wind angle (Iteration, in degrees) and stores
    /// them on anchorForce and the BaseMounted wizard.
    /// </summary>
    internal void BMEWindLoads(int Iteration, AnchorForce anchorForce)
    {
      try
      {
        double EQ_Height = anchorForce.EQHeight;
        double EQ_Width = anchorForce.EQ_Width;
        bool Active_Rooftop = anchorForce.ActiveRooftop;
        double Building_Roof = anchorForce.BuildingRoof;
        bool User_Gust = anchorForce.User_Gust;
        int EQ_Shape = anchorForce.EQShape.Value;
        double EQ_Length = anchorForce.EQ_Length;
        double EQ_Diameter = anchorForce.EQ_Diameter;
        int EQ_surface = anchorForce.EQ_Surface.Value;
        double EQElevation = anchorForce.EQElevation;
        double Alpha = 0;
        double Boundry_Height = 0;
        double Wind_Direction = 0;
        double Height = 0;
        double Topo_Factor_Temp = 0;
        double Pressure_Coef = 0;
        double Wind_Velocity = 0;
        double Area_Face = 0;
        double Area_Roof = 0;
        double Wind_Pressure_V = 0;
        double Wind_Force_V = 0;
        double Wind_Force_N = 0;
        double Wind_Pressure_N = 0;
        double GCr_N = 0;
        double GCr_V = 0;
        double Force_Coef = 0;
        // The helpers run in order: Wind_Directionality and Topo_Factor are written to anchorForce
        // before CalcVelocityPressure reads them back.
        Alpha = CalcAlpha(anchorForce);
        Boundry_Height = CalcBoundryHeight(anchorForce);
        Wind_Direction = CalcWindDirectionality(anchorForce);
        anchorForce.Wind_Directionality = Wind_Direction;
        // Uses the equipment's mid-height, with EQ_Height scaled by 1/12 to match EQElevation, and
        // areas below use the squared factor 144.
        Height = EQElevation + EQ_Height * .5 / 12;
        Topo_Factor_Temp = CalcEffectiveHeight(Height, anchorForce);
        anchorForce.Topo_Factor = CalcTopoFactor(Topo_Factor_Temp, anchorForce);
        // Uses the effective height, which is the roof height for rooftop equipment on roofs up to
        // 60 and the mid-height otherwise.
        Pressure_Coef = CalcPressureCoefficient(Topo_Factor_Temp, Boundry_Height, Alpha, anchorForce);
        Wind_Velocity = CalcVelocityPressure(Pressure_Coef, anchorForce.Topo_Factor, anchorForce.Wind_Directionality, anchorForce);
        Area_Face = Calc_Area_Face(Iteration, anchorForce) / 144;
        // Throws for a shape other than 1 or 2, and this happens before any branch runs; the
        // exception is logged and the pressures and forces are not written.
        Area_Roof = CalcAreaRoof(anchorForce);
        if (Active_Rooftop)
        {
          GCr_N = CalcGCrN(Area_Roof, anchorForce);
          // On roofs up to 60, both directions use the rooftop coefficients, and the gust factor
          // on anchorForce is not updated.
          if (Building_Roof <= 60)
          {
            GCr_V = CalcGCrV(Area_Face, anchorForce);
            Wind_Force_V = Wind_Velocity * GCr_V * Area_Face;
            Wind_Pressure_V = Wind_Velocity * GCr_V;
            Wind_Force_N = Wind_Velocity * GCr_N * Area_Roof;
            Wind_Pressure_N = Wind_Velocity * GCr_N;
          }
          else
          {
            // On taller roofs, the horizontal load uses gust and force coefficients, the vertical
            // load keeps GCr_N, and GCr_V stays 0.
            anchorForce.Gust_Factor = CalcGustFactor(User_Gust, anchorForce);
            if (EQ_Shape == 1)
            {
              Force_Coef = CalcForceCoefficientSQR(Iteration, EQ_Height, EQ_Length, EQ_Width, anchorForce);
            }
            else if (EQ_Shape == 2)
            {
              Force_Coef = CalcForceCoefficientRND(EQ_Height, EQ_Diameter, Wind_Velocity, EQ_surface, anchorForce);
            }
            Wind_Force_V = Wind_Velocity * anchorForce.Gust_Factor * Force_Coef * Area_Face;
            Wind_Pressure_V = Wind_Velocity * anchorForce.Gust_Factor * Force_Coef;
            Wind_Force_N = Wind_Velocity * GCr_N * Area_Roof;
            Wind_Pressure_N = Wind_Velocity * GCr_N;
          }
        }
        else
        {
          // Equipment that is not on a rooftop uses a vertical coefficient of 1.
          GCr_N = 1;
          anchorForce.Gust_Factor = CalcGustFactor(User_Gust, anchorForce);
          if (EQ_Shape == 1)
          {
            Force_Coef = CalcForceCoefficientSQR(Iteration, EQ_Height, EQ_Length, EQ_Width, anchorForce);
          }
          else if (EQ_Shape == 2)
          {
            Force_Coef = CalcForceCoefficientRND(EQ_Height, EQ_Diameter, Wind_Velocity, EQ_surface, anchorForce);
          }
          Wind_Force_V = Wind_Velocity * anchorForce.Gust_Factor * Force_Coef * Area_Face;
          Wind_Pressure_V = Wind_Velocity * anchorForce.Gust_Factor * Force_Coef;
          Wind_Force_N = Wind_Velocity * GCr_N * Area_Roof;
          Wind_Pressure_N = Wind_Velocity * GCr_N;
        }
        anchorForce.Wind_Pressure_V = Wind_Pressure_V;
        anchorForce.Wind_Pressure_N = Wind_Pressure_N;
        anchorForce.Wind_Force_V = Wind_Force_V;
        anchorForce.Wind_Force_N = Wind_Force_N;
        var BMEContext = BaseMounted.Instance._baseMountedBusinessObject;
        // When wind loading is off, the wizard's pressures and coefficients are zeroed, but its
        // Topo_Factor, Wind_Directionality and Gust_Factor keep their previous values.
        if (BMEContext.BMELoadWizard.EQ_Wind_Loading)
        {
          BMEContext.BMELoadWizard.Wind_Pressure_V = Wind_Pressure_V;
          BMEContext.BMELoadWizard.Wind_Pressure_N = Wind_Pressure_N;
          BMEContext.BMELoadWizard.Wind_Force_V = Wind_Force_V;
          BMEContext.BMELoadWizard.Wind_Force_N = Wind_Force_N;
          BMEContext.BMELoadWizard.Pressure_Coefficient = Pressure_Coef;
          BMEContext.BMELoadWizard.Velocity_Pressure = Wind_Velocity;
          BMEContext.BMELoadWizard.Force_Coefficient = Force_Coef;
          BMEContext.BMELoadWizard.GCr_N = GCr_N;
          BMEContext.BMELoadWizard.GCr_V = GCr_V;
          BMEContext.BMELoadWizard.Topo_Factor = anchorForce.Topo_Factor;
          BMEContext.BMELoadWizard.Wind_Directionality = anchorForce.Wind_Directionality;
          BMEContext.BMELoadWizard.Gust_Factor = anchorForce.Gust_Factor;
        }
        else
        {
          BMEContext.BMELoadWizard.Wind_Pressure_V = 0;
          BMEContext.BMELoadWizard.Wind_Pressure_N = 0;
          BMEContext.BMELoadWizard.Wind_Force_V = 0;
          BMEContext.BMELoadWizard.Wind_Force_N = 0;
          BMEContext.BMELoadWizard.Pressure_Coefficient = 0;
          BMEContext.BMELoadWizard.Velocity_Pressure = 0;
          BMEContext.BMELoadWizard.Force_Coefficient = 0;
          BMEContext.BMELoadWizard.GCr_N = 0;
          BMEContext.BMELoadWizard.GCr_V = 0;
        }
      }
      catch (Exception ex)
      {
        Log.WriteLog("Error occoured in BMEWindLoads(): " + ex.Message, LogType.Error);
      }
    }

    /// <summary>
    /// Projected face area seen from the given angle: height times the angle-dependent width for
    /// shape 1, height times diameter for shape 2, and 0 for any other shape.
    /// </summary>
    private double Calc_Area_Face(int angle, AnchorForce anchorForce)
    {
      double dArea_Face = 0;
      double EQ_Height = anchorForce.EQHeight;
      double EQ_Diameter = anchorForce.EQ_Diameter;
      if (anchorForce.EQShape.Value == 1)
      {
        double Cur_Length = Calc_Effective_Size(angle, anchorForce);
        dArea_Face = EQ_Height * Cur_Length;
      }
      else if (anchorForce.EQShape.Value == 2)
      {
        dArea_Face = EQ_Height * EQ_Diameter;
      }
      return dArea_Face;
    }

    /// <summary>
    /// Puts the four corners of an EQ_Length by EQ_Width rectangle around the origin, passes them
    /// to Rotate_Coords for the angle, and returns the spread of the resulting X values.
    /// </summary>
    private double Calc_Effective_Size(int angle, AnchorForce anchorForce)
    {
      double EQ_Length = anchorForce.EQ_Length;
      double EQ_Width = anchorForce.EQ_Width;
      var Temp_Point = new ObservableCollection<AnchorLocation>();
      var temp11 = new AnchorLocation { PointX = EQ_Length / 2, PointY = EQ_Width / 2 };
      Temp_Point.Add(temp11);
      var temp12 = new AnchorLocation { PointX = -EQ_Length / 2, PointY = EQ_Width / 2 };
      Temp_Point.Add(temp12);
      var temp13 = new AnchorLocation { PointX = -EQ_Length / 2, PointY = -EQ_Width / 2 };
      Temp_Point.Add(temp13);
      var temp14 = new AnchorLocation { PointX = EQ_Length / 2, PointY = -EQ_Width / 2 };
      Temp_Point.Add(temp14);
      var Bounds = new ObservableCollection<AnchorLocation>();
      // Converts degrees to radians and subtracts a quarter turn, so an angle of 90 gives 0.
      double tempAngle = Convert.ToDouble(angle) / 180 * Math.PI - Math.PI / 2;
      ObservableCollection<AnchorLocation> _temp_Points = Rotate_Coords(Temp_Point, tempAngle);
      // Width across the X axis is the largest X minus the smallest X of the corners returned.
      double Right_Limit = _temp_Points.Max(T => T.PointX);
      double Left_Limit = _temp_Points.Min(T => T.PointX);
      return (Right_Limit - Left_Limit);
    }

    /// <summary>
    /// Maps WindExposure 1, 2 and 3 to 7, 9.5 and 11.5; any other value returns 0.
    /// </summary>
    internal double CalcAlpha(AnchorForce anchorForce)
    {
      double CalcAlphaRet = 0;
      int Wind_Exposure = anchorForce.WindExposure;
      if (Wind_Exposure == 1)
      {
        CalcAlphaRet = 7;
      }
      else if (Wind_Exposure == 2)
      {
        CalcAlphaRet = 9.5;
      }
      else if (Wind_Exposure == 3)
      {
        CalcAlphaRet = 11.5;
      }
      return CalcAlphaRet;
    }

    /// <summary>
    /// Maps WindExposure 1, 2 and 3 to 1200, 900 and 700; any other value returns 0.
    /// </summary>
    internal double CalcBoundryHeight(AnchorForce anchorForce)
    {
      double CalcBoundryHeightRet = 0;
      int Wind_Exposure = anchorForce.WindExposure;
      if (Wind_Exposure == 1)
      {
        CalcBoundryHeightRet = 1200;
      }
      else if (Wind_Exposure == 2)
      {
        CalcBoundryHeightRet = 900;
      }
      else if (Wind_Exposure == 3)
      {
        CalcBoundryHeightRet = 700;
      }
      return CalcBoundryHeightRet;
    }

    /// <summary>
    /// A user-entered value takes precedence; otherwise shape 1 gives 0.9, shape 2 gives 0.95, and
    /// any other shape gives 0, which makes the velocity pressure 0.
    /// </summary>
    internal double CalcWindDirectionality(AnchorForce anchorForce)
    {
      bool User_KD = anchorForce.UserKd;
      double KD_Wind = anchorForce.KdWind;
      int EQ_Shape = anchorForce.EQShape.Value;
      if (User_KD)
      {
        return KD_Wind;
      }
      else
      {
        if (EQ_Shape == 1)
        {
          return 0.9;
        }
        else if (EQ_Shape == 2)
        {
          return 0.95;
        }
      }
      return 0;
    }

    /// <summary>
    /// Rooftop equipment on a roof no higher than 60 uses the roof height; every other case uses
    /// the height passed in.
    /// </summary>
    internal double CalcEffectiveHeight(double Centroid_Z, AnchorForce anchorForce)
    {
      bool Active_Rooftop = anchorForce.ActiveRooftop;
      double Building_Roof = anchorForce.BuildingRoof;
      if (Active_Rooftop)
      {
        if (Building_Roof <= 60)
        {
          return Building_Roof;
        }
      }
      return Centroid_Z;
    }

    /// <summary>
    /// Returns 1 when topography is inactive, the stored anchorForce.Topo_Factor when the user
    /// supplies it, and otherwise (1 + K1 * X * e^(-Z*h/Lh))^2.
    /// </summary>
    internal double CalcTopoFactor(double Height, AnchorForce anchorForce)
    {
      bool Active_Topo = anchorForce.ActiveTopo;
      bool User_Kzt = anchorForce.UserKzt;
      double T_Height = anchorForce.T_Height;
      double T_Lh = anchorForce.T_Lh;
      double T_Distance = anchorForce.T_Distance;
      double V = 0;
      double Z = 0;
      double K1 = 0;
      double X = 0;
      double ExVar = 0;
      if (Active_Topo)
      {
        if (User_Kzt == false)
        {
          var Temp_K = CalcKRatio(anchorForce);
          V = CalcAttenuationV(anchorForce);
          Z = CalcAttenuationZ(anchorForce);
          // Caps the height-to-length ratio at 0.5 by doubling T_Height into T_Lh; this changes
          // only the local copy, not anchorForce.
          if (T_Height / T_Lh > 0.5)
          {
            T_Lh = 2 * T_Height;
          }
          K1 = Temp_K * (T_Height / T_Lh);
          // Falls linearly with horizontal distance and is floored at 0, so far from the feature
          // the factor becomes 1.
          X = 1 - (Math.Abs(T_Distance) / (V * T_Lh));
          if (X < 0) X = 0;
          ExVar = Math.Exp(-Z * Height / T_Lh);
          // Example: hill 1, exposure 1 (ratio 1.3), T_Height 100, T_Lh 100 capped to 200,
          // distance 0, height 0 gives K1 0.65 and a result of 1.65^2 = 2.7225.
          return Math.Pow(1 + K1 * X * ExVar, 2);
        }
        // BMEWindLoads assigns this result back to the same property, so a user-supplied value
        // stays in place.
        return anchorForce.Topo_Factor;
      }
      else
      {
        return 1;
      }
    }

    /// <summary>
    /// Three-by-three table keyed by TType and WindExposure; any pair outside 1 to 3 throws, and
    /// BMEWindLoads catches and logs the exception.
    /// </summary>
    internal double CalcKRatio(AnchorForce anchorForce)
    {
      int hill = anchorForce.TType.Value;
      int wind = anchorForce.WindExposure;
      if (hill == 1)
      {
        if (wind == 1)
        {
          return 1.3;
        }
        else if (wind == 2)
        {
          return 1.45;
        }
        else if (wind == 3)
        {
          return 1.55;
        }
      }
      else if (hill == 2)
      {
        if (wind == 1)
        {
          return 0.75;
        }
        else if (wind == 2)
        {
          return 0.85;
        }
        else if (wind == 3)
        {
          return 0.95;
        }
      }
      else if (hill == 3)
      {
        if (wind == 1)
        {
          return 0.95;
        }
        else if (wind == 2)
        {
          return 1.05;
        }
        else if (wind == 3)
        {
          return 1.15;
        }
      }
      throw new System.Exception("No TopographyType Found.");
    }

    /// <summary>
    /// Returns 4 only for type 2 at a nonnegative distance; every other case, including unknown
    /// types, returns 1.5.
    /// </summary>
    internal double CalcAttenuationV(AnchorForce anchorForce)
    {
      int hill = anchorForce.TType.Value;
      double Temp_Distance = anchorForce.T_Distance;
      if (hill == 1 || hill == 3)
      {
        return 1.5;
      }
      else if (hill == 2)
      {
        if (Temp_Distance >= 0)
        {
          return 4;
        }
        else
        {
          return 1.5;
        }
      }
      return 1.5;
    }

    /// <summary>
    /// Returns 3, 2.5 or 4 for types 1, 2 and 3, and 3 for any other type.
    /// </summary>
    internal double CalcAttenuationZ(AnchorForce anchorForce)
    {
      int hill = anchorForce.TType.Value;
      if (hill == 1)
      {
        return 3;
      }
      else if (hill == 2)
      {
        return 2.5;
      }
      else if (hill == 3)
      {
        return 4;
      }
      return 3;
    }

    /// <summary>
    /// Heights below 15 are treated as 15, and heights above Boundry_Height give a ratio of 1 and
    /// so 2.01. Example: height 30, Boundry_Height 900, Alpha 9.5 gives 2.01 * (1/30)^0.2105 =
    /// 0.982.
    /// </summary>
    internal double CalcPressureCoefficient(double Height, double Boundry_Height, double Alpha, AnchorForce anchorForce)
    {
      if (Height < 15)
      {
        return (2.01 * Math.Pow(15 / Boundry_Height, 2 / Alpha));
      }
      if (Height >= 15 && Height <= Boundry_Height)
      {
        return (2.01 * Math.Pow(Height / Boundry_Height, 2 / Alpha));
      }
      return (2.01 * Math.Pow(Boundry_Height / Boundry_Height, 2 / Alpha));
    }

    /// <summary>
    /// Multiplies a unit-dependent constant by the three coefficients and the square of
    /// anchorForce.Wind_Velocity. Example: 0.00256 * 0.982 * 1 * 0.9 * 100^2 = 22.6.
    /// </summary>
    internal double CalcVelocityPressure(double Pressure_Coefficient, double Topo_Factor,
                                       double Wind_Directionality, AnchorForce anchorForce)
    {
      double Wind_Velocity = anchorForce.Wind_Velocity;
      double pressure = 0.00256;
      // Design unit 2 selects the other constant; every other unit value uses 0.00256.
      if (Globals.Default.CurrentDesignUnit == 2)
      {
        pressure = 0.613;
      }
      else
      {
        pressure = 0.00256;
      }
      return (pressure * Pressure_Coefficient * Topo_Factor * Wind_Directionality * Math.Pow(Wind_Velocity, 2));
    }

    /// <summary>
    /// Plan area of the equipment top, a rectangle for shape 1 and a circle for shape 2, divided by
    /// 144; any other shape throws.
    /// </summary>
    internal double CalcAreaRoof(AnchorForce anchorForce)
    {
      int EQ_Shape = anchorForce.EQShape.Value;
      double EQ_Length = anchorForce.EQ_Length;
      double EQ_Width = anchorForce.EQ_Width;
      double EQ_Diameter = anchorForce.EQ_Diameter;
      if (EQ_Shape == 1)
      {
        return (EQ_Length * EQ_Width / 144);
      }
      else if (EQ_Shape == 2)
      {
        return (Math.PI * Math.Pow(EQ_Diameter / 2, 2) / 144);
      }
      throw new Exception("Invalid equipment shape");
    }

    internal double CalcGCrN(double Area_Roof, AnchorForce anchorForce)
    {
      double Building_Width = anchorForce.Building_Width;
      double Building_Length = anchorForce.Building_Length;

      // Area_Roof is compared with 10% of the building plan
      // area. Below that share the value is 1.5, and above it the value falls linearly toward 1.0
      // at the full building area.
      if (Area_Roof < 0.1 * Building_Width * Building_Length)
      {
        return 1.5;
      }
      // Example: a 100 by 100 building has a 10% threshold of 1000, so Area_Roof 5500 gives (4500
      // / 9000) * -0.5 + 1.5 = 1.25; nothing floors the result for areas beyond the building area.
      return (((Area_Roof - (0.1 * Building_Width * Building_Length))
          / ((Building_Width * Building_Length) - (0.1 * Building_Width * Building_Length))) * -0.5 + 1.5);
    }

    /// <summary>
    /// Same pattern as CalcGCrN, applied to the face area against Building_Width times roof height:
    /// 1.9 below 10% of that area, falling linearly to 1.0 at the full area. Example: 50 by 40 with
    /// Area_Face 1100 gives 1.45.
    /// </summary>
    internal double CalcGCrV(double Area_Face, AnchorForce anchorForce)
    {
      double Building_Width = anchorForce.Building_Width;
      double Height = anchorForce.BuildingRoof;
      if (Area_Face < 0.1 * Building_Width * Height)
      {
        return 1.9;
      }
      return (((Area_Face - (0.1 * Building_Width * Height))
          / ((Building_Width * Height) - (0.1 * Building_Width * Height))) * (1 - 1.9) + 1.9);
    }

    /// <summary>
    /// Returns the user value L_Gust when User_Gust is set, otherwise 0.85.
    /// </summary>
    internal double CalcGustFactor(bool User_Gust, AnchorForce anchorForce)
    {
      double L_Gust = anchorForce.L_Gust;
      if (User_Gust)
      {
        return L_Gust;
      }
      return 0.85;
    }

    /// <summary>
    /// Force coefficient for shape 1, blended between the values for face-on and corner-on wind
    /// according to where the wind angle falls between a face and a corner.
    /// </summary>
    internal double CalcForceCoefficientSQR(int Iteration, double EQ_Height, double EQ_Length,
                                  double EQ_Width, AnchorForce anchorForce)
    {
      double Effective_Height = 0;
      double GammaMax = 0;
      double GammaMin = 0;
      double Gamma1 = 0;
      double Gamma2 = 0;
      double Angle = 0;
      Effective_Height = EQ_Height / Math.Min(EQ_Length, EQ_Width);
      // GammaMax rises from 1.3 at an aspect ratio of 1 or less, to 1.4 at 7, to 2.0 at 25 and
      // above, by linear interpolation inside each band; height 48 on a 12 by 12 base (ratio 4)
      // gives 1.35.
      if (Effective_Height <= 1)
      {
        GammaMax = 1.3;
      }
      else if (Effective_Height >= 25)
      {
        GammaMax = 2;
      }
      else if (Effective_Height <= 7 && Effective_Height > 1)
      {
        GammaMax = (Effective_Height - 1) / (7 - 1) * (1.4 - 1.3) + 1.3;
      }
      else if (Effective_Height <= 25 && Effective_Height > 7)
      {
        GammaMax = (Effective_Height - 7) / (25 - 7) * (2 - 1.4) + 1.4;
      }
      // GammaMin follows the same bands from 1.0 to 1.1 to 1.5; a ratio of 4 gives 1.05.
      if (Effective_Height <= 1)
      {
        GammaMin = 1;
      }
      else if (Effective_Height >= 25)
      {
        GammaMin = 1.5;
      }
      else if (Effective_Height <= 7 && Effective_Height > 1)
      {
        GammaMin = (Effective_Height - 1) / (7 - 1) * (1.1 - 1) + 1;
      }
      else if (Effective_Height <= 25 && Effective_Height > 7)
      {
        GammaMin = (Effective_Height - 7) / (25 - 7) * (1.5 - 1.1) + 1.1;
      }
      // Corner angle in degrees measured from the face the wind meets: atan(L/W) in the quadrants
      // starting at 0 and 180, atan(W/L) in the others, including angles outside 0 to 359.
      if ((Iteration < 90) && (Iteration >= 0))
      {
        Angle = Math.Atan(EQ_Length / 2 / (EQ_Width / 2)) * 180 / Math.PI;
      }
      else if ((Iteration < 180) && (Iteration >= 90))
      {
        Angle = Math.Atan(EQ_Width / 2 / (EQ_Length / 2)) * 180 / Math.PI;
      }
      else if ((Iteration < 270) && (Iteration >= 180))
      {
        Angle = Math.Atan(EQ_Length / 2 / (EQ_Width / 2)) * 180 / Math.PI;
      }
      else
      {
        Angle = Math.Atan(EQ_Width / 2 / (EQ_Length / 2)) * 180 / Math.PI;
      }
      // Offset inside the current quadrant; past the corner angle it is measured back from 90, so
      // the blend peaks at the corner.
      double _Iteration = Iteration % 90;
      if (_Iteration > Angle)
      {
        Gamma1 = 90 - _Iteration;
        Gamma2 = 90 - Angle;
      }
      else
      {
        Gamma1 = _Iteration;
        Gamma2 = Angle;
      }
      // Equals GammaMax when the wind is face-on (Gamma1 0) and GammaMin at the corner. Example:
      // ratio 4, square base (corner 45) and Iteration 30 give 1.35 + (30/45) * (1.05 - 1.35) =
      // 1.15.
      return (Gamma1 / Gamma2 * (GammaMin - GammaMax) + GammaMax);
    }
  }
}
