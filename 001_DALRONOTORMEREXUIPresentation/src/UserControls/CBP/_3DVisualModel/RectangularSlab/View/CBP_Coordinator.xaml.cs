/*
 * Resizes a selected Eyeshot linear dimension by shifting point coordinates. It takes the signed
 * gap between the requested value and the dimension's current Distance, halves it, and moves each
 * point in a caller-supplied list by plus or minus that half along the axis the dimension
 * measures. The single method of the partial CBP_Layout control shown here reads the dimension's
 * two extension-line ends to choose the axis: a shared X means a Y measurement, and a shared Y
 * means an X measurement. It then picks a sign case, orders the two ends, and walks the list once.
 * Points are changed in place, the dimension object is only read, and failures are logged through
 * applicationLogger rather than thrown.
 */
using DevExpress.Xpf.LayoutControl;
using DevExpress.XtraSpreadsheet;
using FontAwesome.WPF;
using Microsoft.Extensions.DependencyInjection;
using RestSharp;
using RestSharp.Authenticators;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Converters;
using UnitsNet;

using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Reflection.Emit;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Text.Json;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Linq;
using System.Xml.Serialization;
using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using System.Threading;
using System.Windows.Media.Effects;
using System.Web;
using DevExpress.Xpf.Grid;

using DataTable = System.Data.DataTable;
using Point = System.Windows.Point;
using DataColumn = System.Data.DataColumn;
using Timer = System.Threading.Timer;
using LinearDim = devDept.Eyeshot.Entities.LinearDim;
using Point3D = devDept.Geometry.Point3D;
using Vector3D = devDept.Geometry.Vector3D;
using Object = System.Object;
using Forms = System.Windows.Forms;
using System.Resources;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    public partial class CBP_Layout : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Moves each of the first Count - ReduceCountBy points in PointList by half of
        /// (NewDimensionValue - SelectedDimension.Distance). Whether that half is added or
        /// subtracted depends on where the point lies relative to zero and to a reference
        /// coordinate taken from the dimension's extension-line ends. Nothing is returned; the
        /// result is the mutated list. When both ends sit on one side of zero, they are pushed
        /// apart or together by half each, so the measured span changes by the full difference. For
        /// example, ends at -100 and -300 (Distance 200) with NewDimensionValue 250 become -75 and
        /// -325.
        /// </summary>
        private void AddRemoveSpacingFromSelectedDim(List<devDept.Geometry.Point3D> PointList,devDept.Eyeshot.Entities.LinearDim SelectedDimension, double NewDimensionValue, int ReduceCountBy)
        {
            // Everything below runs inside this try, so any exception ends the walk midway. Points
            // already shifted keep their new coordinates, since nothing here restores them.
            try
            {

               
                // These four locals receive the two extension-line ends after ordering.
                // ExtensionLine1* is the reference end each point is compared against, and
                // ExtensionLine2* is the other one. In the shared-X case only the Y pair takes
                // part in comparisons; in the shared-Y case only the X pair does.
                double ExtensionLine1X = 0.0;
                double ExtensionLine2X = 0.0;
                double ExtensionLine1Y = 0.0;
                double ExtensionLine2Y = 0.0;
                // ld stays null unless a dimension is passed in. It is only read in this method,
                // never written, so the dimension entity keeps its old Distance and extension
                // points after the call.
                LinearDim ld = null;

               
                // With a null SelectedDimension, ld is still null, so the first ld.Distance read
                // below raises a NullReferenceException. The general catch logs it, and no point
                // is moved in that case.
                if (SelectedDimension != null)
                {
                    ld = SelectedDimension;
                }
                // Signed change to apply to the dimension's length. It stays 0.0 when the
                // requested value equals Distance, or when either value is NaN, since every
                // comparison then fails. The loops below still run in that case but add or
                // subtract zero, leaving every point unchanged.
                double valToAddRemove = 0.0;
               // Shrinking case: the difference comes out negative. For example, Distance 200 and
               // NewDimensionValue 180 give -20, so every "add half" step below actually moves a
               // point by -10 and every "subtract half" step by +10.
               if(NewDimensionValue < ld.Distance)
                {
                    valToAddRemove = -(ld.Distance - NewDimensionValue);
                }
               else if(NewDimensionValue > ld.Distance)
                {
                    // Growing case: Distance 200 and NewDimensionValue 250 give +50, so the half
                    // applied below is 25. Together with the branch above, valToAddRemove equals
                    // NewDimensionValue - ld.Distance whenever the two differ.
                    valToAddRemove = NewDimensionValue - ld.Distance;
                }

                // Both extension ends share an X, so the dimension spans along Y and only Y
                // coordinates change in this branch. The inner cases are chosen by the signs of
                // the two end Y values; when both are exactly zero, none of them matches and
                // nothing moves. If the ends share neither X nor Y, neither this branch nor the
                // shared-Y one runs and the list is left as it was.
                if (ld.ExtLine1.X == ld.ExtLine2.X)
                {
                    // Both ends lie below zero. The end nearer zero becomes the reference that
                    // splits negative points into those between it and zero and those beyond it.
                    if(ld.ExtLine1.Y < 0 && ld.ExtLine2.Y< 0)
                    {
                        // Ordering: ExtensionLine1Y gets the less negative end. For example,
                        // ExtLine1.Y = -100 and ExtLine2.Y = -300: since -300 < -100,
                        // ExtensionLine1Y = -100 and ExtensionLine2Y = -300.
                        if (ld.ExtLine2.Y < ld.ExtLine1.Y)
                        {
                             ExtensionLine1X = ld.ExtLine1.X;
                             ExtensionLine1Y = ld.ExtLine1.Y;
                             ExtensionLine2X = ld.ExtLine2.X;
                             ExtensionLine2Y = ld.ExtLine2.Y;
                        }
                        else
                        {
                             // Here ExtLine1.Y is the more negative end (or the two are equal), so
                             // the pair is swapped to keep the less negative Y in ExtensionLine1Y.
                             ExtensionLine1X = ld.ExtLine2.X;
                             ExtensionLine1Y = ld.ExtLine2.Y;
                             ExtensionLine2X = ld.ExtLine1.X;
                             ExtensionLine2Y = ld.ExtLine1.Y;
                        }
                        // The loop covers indices 0 to Count - ReduceCountBy - 1, so the last
                        // ReduceCountBy points are never touched. With ReduceCountBy at or above
                        // Count the body never runs. A negative ReduceCountBy makes the index run
                        // past the end, throwing ArgumentOutOfRangeException after the earlier
                        // points have already moved. Every loop below uses the same bound.
                        for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                        {
                            // For a point at or above zero, -Y is at most zero. Whichever
                            // comparison with the negative reference holds, the nested sign test
                            // sees Y >= 0 and adds the half. So every such point moves by +half,
                            // e.g. 40 becomes 65 when the half is 25.
                            if (PointList[c].Y >= 0)
                            {
                                // -Y equal to the reference picks the non-negative point that
                                // mirrors the reference across zero, e.g. 100 for a reference of
                                // -100. It is treated like every other non-negative point.
                                if (-PointList[c].Y == ExtensionLine1Y)
                                {
                                    if (PointList[c].Y >= 0)
                                    {
                                        // Assigning through the list indexer compiles only because
                                        // Point3D is a reference type, so this changes the point
                                        // object itself. Any other list or entity holding the same
                                        // instance sees the new Y.
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y < 0)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                                else if (-PointList[c].Y > ExtensionLine1Y)
                                {
                                    if (PointList[c].Y >= 0)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y < 0)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                                else if (-PointList[c].Y < ExtensionLine1Y)
                                {
                                    // Non-negative points with -Y below the reference, i.e. Y
                                    // larger than the mirrored reference, also take +half,
                                    // matching the other non-negative cases.
                                    PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;

                                }
                                else if (-PointList[c].Y == ExtensionLine2Y)
                                {
                                    if (PointList[c].Y >= 0)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y < 0)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                            }
                            else if (PointList[c].Y < 0)
                            {
                                // Negative points are compared directly with the reference. Those
                                // at or above it (between the reference and zero) move by +half;
                                // those below it (farther from zero) move by -half. Equality is an
                                // exact double comparison, so a coordinate off by rounding falls
                                // into the > or < case instead.
                                if (PointList[c].Y == ExtensionLine1Y)
                                {

                                    // The reference end itself moves toward zero when growing,
                                    // e.g. -100 becomes -75 with a half of 25.
                                    PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;

                                }
                                else if (PointList[c].Y > ExtensionLine1Y)
                                {

                                    // Points strictly between the reference and zero, such as -50,
                                    // move the same way as the reference end: -50 becomes -25 with
                                    // a half of 25.
                                    PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;

                                }
                                else if (PointList[c].Y < ExtensionLine1Y)
                                {

                                    // Points beyond the reference move the other way. The far end
                                    // -300 becomes -325 with a half of 25, so the span from -100
                                    // to -300 (200) becomes -75 to -325 (250).
                                    PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;

                                }
                                else if (PointList[c].Y == ExtensionLine2Y)
                                {
                                    if (PointList[c].Y >= 0)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y < 0)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                            }
                        }
                    }
                    else if (ld.ExtLine1.Y > 0 && ld.ExtLine2.Y > 0)
                    {
                        // Both ends lie above zero, and ordering puts the smaller Y, the one
                        // nearer zero, into ExtensionLine1Y. For example, ExtLine1.Y = 300 and
                        // ExtLine2.Y = 100: since 100 < 300, ExtensionLine1Y = 100 and
                        // ExtensionLine2Y = 300.
                        if (ld.ExtLine2.Y < ld.ExtLine1.Y)
                        {
                            ExtensionLine1X = ld.ExtLine2.X;
                            ExtensionLine1Y = ld.ExtLine2.Y;
                            ExtensionLine2X = ld.ExtLine1.X;
                            ExtensionLine2Y = ld.ExtLine1.Y;
                        }
                        else
                        {
                            // ExtLine1.Y is already the smaller (or equal) of the two, so it is
                            // kept as the reference.
                            ExtensionLine1X = ld.ExtLine1.X;
                            ExtensionLine1Y = ld.ExtLine1.Y;
                            ExtensionLine2X = ld.ExtLine2.X;
                            ExtensionLine2Y = ld.ExtLine2.Y;
                        }
                        // Same bound as the other loops: points at indices from Count -
                        // ReduceCountBy onward stay as they are.
                        for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                        {
                            // Non-negative points are compared with the positive reference
                            // directly. The point exactly at the reference moves by -half, while
                            // points above it and points between zero and it move by +half.
                            if (PointList[c].Y >= 0)
                            {
                                if (PointList[c].Y == ExtensionLine1Y)
                                {

                                    // The reference end moves toward zero when growing: with
                                    // ExtensionLine1Y = 100 and a half of 25 it becomes 75. The
                                    // far end 300 becomes 325 through the > case, turning an
                                    // original span of 200 into 250.
                                    PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;

                                }
                                else if (PointList[c].Y > ExtensionLine1Y)
                                {
                                    if (PointList[c].Y >= 0)
                                    {
                                        // Points above the reference, including the far end, take
                                        // +half, because the nested sign test sees Y >= 0 for
                                        // every point reaching this case.
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y < 0)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                                else if (PointList[c].Y < ExtensionLine1Y)
                                {

                                    // Points strictly between zero and the reference take +half,
                                    // e.g. 40 becomes 65 with a half of 25. They move the opposite
                                    // way from the reference end itself.
                                    PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;

                                }
                                else if (-PointList[c].Y == ExtensionLine2Y)
                                {
                                    if (PointList[c].Y >= 0)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y < 0)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                            }
                            else if (PointList[c].Y < 0)
                            {
                                // For a negative point -Y is positive. Each comparison with the
                                // positive reference leads to a nested test that sees Y < 0, so
                                // every negative point moves by -half, e.g. -40 becomes -65 with a
                                // half of 25.
                                if (-PointList[c].Y == ExtensionLine1Y)
                                {
                                    if (PointList[c].Y >= 0)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y < 0)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                                else if (-PointList[c].Y > ExtensionLine1Y)
                                {
                                    if (PointList[c].Y >= 0)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y < 0)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                                else if (-PointList[c].Y < ExtensionLine1Y)
                                {

                                    // Negative points whose magnitude is below the reference also
                                    // take -half, the same as the other negative cases.
                                    PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;

                                }
                                else if (PointList[c].Y == ExtensionLine2Y)
                                {
                                    if (PointList[c].Y >= 0)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y < 0)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                            }
                        }
                    }
                    else if (ld.ExtLine1.Y < 0 && ld.ExtLine2.Y > 0)
                    {
                        // The ends straddle zero with ExtLine1 below it, and the end with the
                        // smaller magnitude becomes ExtensionLine1Y. Here that is ExtLine2.Y:
                        // ExtLine1.Y = -300 and ExtLine2.Y = 100 give ExtensionLine1Y = 100 and
                        // ExtensionLine2Y = -300.
                        if (ld.ExtLine2.Y < -ld.ExtLine1.Y)
                        {
                            ExtensionLine1X = ld.ExtLine2.X;
                            ExtensionLine1Y = ld.ExtLine2.Y;
                            ExtensionLine2X = ld.ExtLine1.X;
                            ExtensionLine2Y = ld.ExtLine1.Y;
                            // In the straddling cases the loop sits inside each ordering branch.
                            // Traced case by case, every non-negative point moves by +half and
                            // every negative point by -half, so the split is at zero rather than
                            // at the reference. Ends 100 and -300 (span 400) with
                            // NewDimensionValue 360 give a half of -20, moving them to 80 and -280
                            // (span 360).
                            for (int c= 0;c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                // With the positive reference, each of the equal, greater and
                                // smaller comparisons adds the half for a point at or above zero,
                                // including a point at exactly zero.
                                if (PointList[c].Y >= 0)
                                {
                                    if (PointList[c].Y == ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].Y == ExtensionLine2Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                }
                                else if(PointList[c].Y < 0)
                                {
                                    // Negative points: each comparison of -Y against the positive
                                    // reference ends in subtracting the half.
                                    if (-PointList[c].Y == ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;

                                    }
                                    else if (-PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y == ExtensionLine2Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Otherwise ExtLine1.Y has the smaller magnitude (or the two are
                            // equal), so it becomes the reference. For example, ExtLine1.Y = -100
                            // and ExtLine2.Y = 300 give ExtensionLine1Y = -100 and ExtensionLine2Y
                            // = 300.
                            ExtensionLine1X = ld.ExtLine1.X;
                            ExtensionLine1Y = ld.ExtLine1.Y;
                            ExtensionLine2X = ld.ExtLine2.X;
                            ExtensionLine2Y = ld.ExtLine2.Y;
                            // Same zero split as the other ordering: with ends -100 and 300 and a
                            // half of 25, they become -125 and 325, a span of 450 from 400.
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                if (PointList[c].Y >= 0)
                                {
                                    // With a negative reference, comparing -Y of a non-negative
                                    // point against it reaches an add in every case.
                                    if (-PointList[c].Y == ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].Y == ExtensionLine2Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                }
                                else if (PointList[c].Y < 0)
                                {
                                    // Negative points compared with the negative reference: equal,
                                    // above and below all subtract the half, so -60 with a half of
                                    // 25 becomes -85.
                                    if (PointList[c].Y == ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;

                                    }
                                    else if (PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y == ExtensionLine2Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                            }
                        }
                    }
                    else if(ld.ExtLine1.Y > 0 && ld.ExtLine2.Y < 0 )
                    {
                        // The ends straddle zero with ExtLine1 above it. When the negative end is
                        // smaller in magnitude it becomes the reference: ExtLine1.Y = 250 and
                        // ExtLine2.Y = -50 give ExtensionLine1Y = -50 and ExtensionLine2Y = 250.
                        if (-ld.ExtLine2.Y < ld.ExtLine1.Y)
                        {
                            ExtensionLine1X = ld.ExtLine2.X;
                            ExtensionLine1Y = ld.ExtLine2.Y;
                            ExtensionLine2X = ld.ExtLine1.X;
                            ExtensionLine2Y = ld.ExtLine1.Y;
                            // Each case below resolves by the point's own sign: non-negative Y
                            // moves by +half and negative Y by -half. So 250 and -50 with a half
                            // of 10 become 260 and -60, taking the span from 300 to 320.
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                // Non-negative points: comparing -Y with the negative reference,
                                // equal, greater and smaller all end in the nested Y >= 0 test and
                                // add the half. For example, 50, the mirror of the reference,
                                // becomes 60 with a half of 10.
                                if(PointList[c].Y >= 0)
                                {
                                    if (-PointList[c].Y == ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if(-PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if(-PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].Y == ExtensionLine2Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                                else if(PointList[c].Y < 0)
                                {
                                    // Negative points are compared directly with the negative
                                    // reference, and every outcome reaches the nested Y < 0 test
                                    // and subtracts the half.
                                    if (PointList[c].Y == ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y == ExtensionLine2Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {

                            // Otherwise the positive end ExtLine1.Y has the smaller or equal
                            // magnitude and is kept as the reference, e.g. ExtLine1.Y = 50 with
                            // ExtLine2.Y = -250.
                            ExtensionLine1X = ld.ExtLine1.X;
                            ExtensionLine1Y = ld.ExtLine1.Y;
                            ExtensionLine2X = ld.ExtLine2.X;
                            ExtensionLine2Y = ld.ExtLine2.Y;
                            // Again the result splits at zero: with ends 50 and -250 and a half of
                            // 10, they become 60 and -260.
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                // Non-negative points against the positive reference: equal, above
                                // and below all add the half.
                                if(PointList[c].Y >= 0)
                                {
                                    if (PointList[c].Y == ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if( PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;

                                    }
                                    else if (-PointList[c].Y == ExtensionLine2Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                                else if (PointList[c].Y < 0)
                                {
                                    // Negative points: comparing -Y with the positive reference
                                    // ends in subtracting the half in each case.
                                    if (-PointList[c].Y == ExtensionLine1Y)
                                    {

                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }

                                    }
                                    else if (-PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y == ExtensionLine2Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (ld.ExtLine1.Y != 0 && ld.ExtLine2.Y == 0)
                    {
                        // Only ExtLine2 sits on zero, and the sign of ExtLine1.Y picks the
                        // ordering.
                        if (ld.ExtLine1.Y < 0)
                        {
                            // ExtLine1.Y is negative, so the zero end becomes the reference. For
                            // example, ExtLine1.Y = -200 gives ExtensionLine1Y = 0 and
                            // ExtensionLine2Y = -200.
                            ExtensionLine1X = ld.ExtLine2.X;
                            ExtensionLine1Y = ld.ExtLine2.Y;
                            ExtensionLine2X = ld.ExtLine1.X;
                            ExtensionLine2Y = ld.ExtLine1.Y;
                            for(int c=0;c< PointList.Count - (ReduceCountBy);c++)
                            {
                                // A point at exactly zero matches the reference and adds the half.
                                // A positive point lies above it and adds the half too, so every
                                // non-negative point moves by +half.
                                if(PointList[c].Y >= 0)
                                {
                                    if (PointList[c].Y == ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].Y == ExtensionLine2Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                                else if(PointList[c].Y < 0)
                                {
                                    // For negative points -Y is positive, so against a zero
                                    // reference the > case is taken and the half is subtracted.
                                    // The end -200 becomes -225 with a half of 25 while the zero
                                    // end becomes 25, taking the span from 200 to 250.
                                    if (-PointList[c].Y == ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y == ExtensionLine2Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine1.Y is positive, so it becomes the reference and the zero end
                            // is ExtensionLine2Y, e.g. ExtensionLine1Y = 200 and ExtensionLine2Y =
                            // 0.
                            ExtensionLine1X = ld.ExtLine1.X;
                            ExtensionLine1Y = ld.ExtLine1.Y;
                            ExtensionLine2X = ld.ExtLine2.X;
                            ExtensionLine2Y = ld.ExtLine2.Y;
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                // A non-negative point has -Y at most zero, below the positive
                                // reference, so the < case adds the half. With a half of 25, both
                                // 0 and 200 move up, to 25 and 225.
                                if (PointList[c].Y >= 0)
                                {
                                    if (-PointList[c].Y == ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].Y == ExtensionLine2Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                }
                                else if (PointList[c].Y < 0)
                                {
                                    // A negative point lies below the positive reference, so the <
                                    // case subtracts the half: -40 becomes -65 with a half of 25.
                                    if (PointList[c].Y == ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y == ExtensionLine2Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                }
                            }
                        }
                    }
                    else if(ld.ExtLine1.Y == 0 && ld.ExtLine2.Y != 0)
                    {
                        // Only ExtLine1 sits on zero, and the sign of ExtLine2.Y picks the
                        // ordering.
                        if (ld.ExtLine2.Y < 0)
                        {
                            // A negative ExtLine2.Y becomes the reference, e.g. ExtensionLine1Y =
                            // -150 and ExtensionLine2Y = 0.
                            ExtensionLine1X = ld.ExtLine2.X;
                            ExtensionLine1Y = ld.ExtLine2.Y;
                            ExtensionLine2X = ld.ExtLine1.X;
                            ExtensionLine2Y = ld.ExtLine1.Y;
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                // Non-negative points against the negative reference: every
                                // comparison of -Y adds the half, so the zero end moves to 25 with
                                // a half of 25.
                                if (PointList[c].Y >= 0)
                                {
                                    if (-PointList[c].Y == ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].Y == ExtensionLine2Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                                else if (PointList[c].Y < 0)
                                {
                                    // Negative points against the negative reference: every case
                                    // subtracts the half. So -150 becomes -175 with a half of 25,
                                    // taking the span from 150 to 200.
                                    if (PointList[c].Y == ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y == ExtensionLine2Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ExtLine2.Y is positive, so the zero end ExtLine1 becomes the
                            // reference, e.g. ExtensionLine1Y = 0 and ExtensionLine2Y = 150.
                            ExtensionLine1X = ld.ExtLine1.X;
                            ExtensionLine1Y = ld.ExtLine1.Y;
                            ExtensionLine2X = ld.ExtLine2.X;
                            ExtensionLine2Y = ld.ExtLine2.Y;
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                if (PointList[c].Y >= 0)
                                {
                                    // A point at exactly zero equals the reference and, unlike the
                                    // other zero-reference case, subtracts the half. Positive
                                    // points lie above the reference and add it. With a half of
                                    // 25, 0 becomes -25 and 150 becomes 175, taking the span from
                                    // 150 to 200.
                                    if (PointList[c].Y == ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].Y == ExtensionLine2Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                                else if (PointList[c].Y < 0)
                                {
                                    // Negative points have -Y above zero, so the > case subtracts
                                    // the half.
                                    if (-PointList[c].Y == ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].Y > ExtensionLine1Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].Y < ExtensionLine1Y)
                                    {
                                        PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].Y == ExtensionLine2Y)
                                    {
                                        if (PointList[c].Y >= 0)
                                        {
                                            PointList[c].Y = PointList[c].Y + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].Y < 0)
                                        {
                                            PointList[c].Y = PointList[c].Y - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if(ld.ExtLine1.Y == ld.ExtLine2.Y)
                {
                    // Both ends share a Y, so the dimension spans along X and only X coordinates
                    // change. This branch is reached only when the X values differ, since equal X
                    // values take the branch above. The sign cases repeat the shared-X logic on X,
                    // with the same orderings and per-point choices, compared through
                    // ExtensionLine1X.
                    if (ld.ExtLine1.X < 0 && ld.ExtLine2.X < 0)
                    {
                        // Both X ends lie below zero, and the less negative end becomes
                        // ExtensionLine1X. For example, ExtLine1.X = -80 and ExtLine2.X = -280
                        // give ExtensionLine1X = -80 and ExtensionLine2X = -280.
                        if (ld.ExtLine2.X < ld.ExtLine1.X)
                        {
                            ExtensionLine1X = ld.ExtLine1.X;
                            ExtensionLine1Y = ld.ExtLine1.X;
                            ExtensionLine2X = ld.ExtLine2.X;
                            ExtensionLine2Y = ld.ExtLine2.X;
                        }
                        else
                        {
                            ExtensionLine1X = ld.ExtLine2.X;
                            ExtensionLine1Y = ld.ExtLine2.X;
                            ExtensionLine2X = ld.ExtLine1.X;
                            ExtensionLine2Y = ld.ExtLine1.X;
                        }
                        // Same bound as the Y loops: the last ReduceCountBy points keep their X.
                        for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                        {
                            // Every point at or above zero takes +half on X, whichever comparison
                            // with the negative reference holds.
                            if (PointList[c].X >= 0)
                            {
                                if (-PointList[c].X == ExtensionLine1X)
                                {
                                    if (PointList[c].X >= 0)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X < 0)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                                else if (-PointList[c].X > ExtensionLine1X)
                                {
                                    if (PointList[c].X >= 0)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X < 0)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                                else if (-PointList[c].X < ExtensionLine1X)
                                {
                                    PointList[c].X = PointList[c].X + valToAddRemove / 2.0;

                                }
                                else if (-PointList[c].X == ExtensionLine2X)
                                {
                                    if (PointList[c].X >= 0)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X < 0)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                            }
                            else if (PointList[c].X < 0)
                            {
                                // Negative points at or above the reference take +half on X, and
                                // those below it take -half. Shrink example: a span going from 200
                                // to 180 gives a half of -10, so -80 becomes -90 and -280 becomes
                                // -270.
                                if (PointList[c].X == ExtensionLine1X)
                                {

                                    PointList[c].X = PointList[c].X + valToAddRemove / 2.0;

                                }
                                else if (PointList[c].X > ExtensionLine1X)
                                {

                                    PointList[c].X = PointList[c].X + valToAddRemove / 2.0;

                                }
                                else if (PointList[c].X < ExtensionLine1X)
                                {

                                    PointList[c].X = PointList[c].X - valToAddRemove / 2.0;

                                }
                                else if (PointList[c].X == ExtensionLine2X)
                                {
                                    if (PointList[c].X >= 0)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X < 0)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                            }
                        }
                    }
                    else if (ld.ExtLine1.X > 0 && ld.ExtLine2.X > 0)
                    {
                        // Both X ends lie above zero, and the smaller X becomes ExtensionLine1X,
                        // e.g. 50 against 250.
                        if (ld.ExtLine2.X < ld.ExtLine1.X)
                        {
                            ExtensionLine1X = ld.ExtLine2.X;
                            ExtensionLine1Y = ld.ExtLine2.X;
                            ExtensionLine2X = ld.ExtLine1.X;
                            ExtensionLine2Y = ld.ExtLine1.X;
                        }
                        else
                        {
                            ExtensionLine1X = ld.ExtLine1.X;
                            ExtensionLine1Y = ld.ExtLine1.X;
                            ExtensionLine2X = ld.ExtLine2.X;
                            ExtensionLine2Y = ld.ExtLine2.X;
                        }
                        for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                        {
                            // At exactly the reference a point takes -half; above it or between
                            // zero and it, a point takes +half. With a half of 20, 50 becomes 30
                            // and 250 becomes 270, taking the span from 200 to 240.
                            if (PointList[c].X >= 0)
                            {
                                if (PointList[c].X == ExtensionLine1X)
                                {

                                    PointList[c].X = PointList[c].X - valToAddRemove / 2.0;

                                }
                                else if (PointList[c].X > ExtensionLine1X)
                                {
                                    if (PointList[c].X >= 0)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X < 0)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                                else if (PointList[c].X < ExtensionLine1X)
                                {

                                    PointList[c].X = PointList[c].X + valToAddRemove / 2.0;

                                }
                                else if (-PointList[c].X == ExtensionLine2X)
                                {
                                    if (PointList[c].X >= 0)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X < 0)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                            }
                            else if (PointList[c].X < 0)
                            {
                                // Negative X points all take -half, whatever the comparison of -X
                                // with the positive reference.
                                if (-PointList[c].X == ExtensionLine1X)
                                {
                                    if (PointList[c].X >= 0)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X < 0)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                                else if (-PointList[c].X > ExtensionLine1X)
                                {
                                    if (PointList[c].X >= 0)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X < 0)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                                else if (-PointList[c].X < ExtensionLine1X)
                                {

                                    PointList[c].X = PointList[c].X - valToAddRemove / 2.0;

                                }
                                else if (PointList[c].X == ExtensionLine2X)
                                {
                                    if (PointList[c].X >= 0)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X < 0)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                            }
                        }
                    }
                    else if (ld.ExtLine1.X < 0 && ld.ExtLine2.X > 0)
                    {
                        // The X ends straddle zero with ExtLine1 negative. The end with the
                        // smaller magnitude becomes the reference; here that is ExtLine2.X, e.g.
                        // 100 against -300.
                        if (ld.ExtLine2.X < -ld.ExtLine1.X)
                        {
                            ExtensionLine1X = ld.ExtLine2.X;
                            ExtensionLine1Y = ld.ExtLine2.X;
                            ExtensionLine2X = ld.ExtLine1.X;
                            ExtensionLine2Y = ld.ExtLine1.X;
                            // As in the Y case, every non-negative X moves by +half and every
                            // negative X by -half. With a half of -20, 100 becomes 80 and -300
                            // becomes -280.
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                if (PointList[c].X >= 0)
                                {
                                    if (PointList[c].X == ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;

                                    }
                                    else if (PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X < ExtensionLine1X)
                                    {

                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;

                                    }
                                    else if (-PointList[c].X == ExtensionLine2X)
                                    {

                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;

                                    }
                                }
                                else if (PointList[c].X < 0)
                                {
                                    if (-PointList[c].X == ExtensionLine1X)
                                    {

                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;

                                    }
                                    else if (-PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].X < ExtensionLine1X)
                                    {

                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;

                                    }
                                    else if (PointList[c].X == ExtensionLine2X)
                                    {

                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;

                                    }
                                }
                            }
                        }
                        else
                        {

                            // Otherwise ExtLine1.X, the negative end with the smaller or equal
                            // magnitude, is the reference.
                            ExtensionLine1X = ld.ExtLine1.X;
                            ExtensionLine1Y = ld.ExtLine1.X;
                            ExtensionLine2X = ld.ExtLine2.X;
                            ExtensionLine2Y = ld.ExtLine2.X;
                            // The split is at zero here too: a non-negative X adds the half and a
                            // negative X subtracts it.
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                if (PointList[c].X >= 0)
                                {
                                    if (-PointList[c].X == ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].X == ExtensionLine2X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                }
                                else if (PointList[c].X < 0)
                                {
                                    if (PointList[c].X == ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;

                                    }
                                    else if (PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X == ExtensionLine2X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                            }
                        }
                    }
                    else if (ld.ExtLine1.X > 0 && ld.ExtLine2.X < 0)
                    {
                        // The X ends straddle zero with ExtLine1 positive. The negative end
                        // becomes the reference when its magnitude is smaller, e.g. ExtLine1.X =
                        // 250 and ExtLine2.X = -50.
                        if (-ld.ExtLine2.X < ld.ExtLine1.X)
                        {
                            ExtensionLine1X = ld.ExtLine2.X;
                            ExtensionLine1Y = ld.ExtLine2.X;
                            ExtensionLine2X = ld.ExtLine1.X;
                            ExtensionLine2Y = ld.ExtLine1.X;
                            // Each case resolves by the point's own sign: a non-negative X takes
                            // +half and a negative X takes -half.
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                if (PointList[c].X >= 0)
                                {
                                    if (-PointList[c].X == ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].X == ExtensionLine2X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                                else if (PointList[c].X < 0)
                                {
                                    if (PointList[c].X == ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X == ExtensionLine2X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {

                            // Otherwise the positive end ExtLine1.X, having the smaller or equal
                            // magnitude, is kept as the reference.
                            ExtensionLine1X = ld.ExtLine1.X;
                            ExtensionLine1Y = ld.ExtLine1.X;
                            ExtensionLine2X = ld.ExtLine2.X;
                            ExtensionLine2Y = ld.ExtLine2.X;
                            // Same zero split: equal, above and below the reference all add for X
                            // >= 0 and subtract for X < 0.
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                if (PointList[c].X >= 0)
                                {
                                    if (PointList[c].X == ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].X == ExtensionLine2X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                                else if (PointList[c].X < 0)
                                {
                                    if (-PointList[c].X == ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }

                                    }
                                    else if (-PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X == ExtensionLine2X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (ld.ExtLine1.X != 0 && ld.ExtLine2.X == 0)
                    {
                        // Only ExtLine2.X is zero. With ExtLine1.X negative, the zero end becomes
                        // the reference.
                        if (ld.ExtLine1.X  < 0)
                        {
                            ExtensionLine1X = ld.ExtLine2.X;
                            ExtensionLine1Y = ld.ExtLine2.X;
                            ExtensionLine2X = ld.ExtLine1.X;
                            ExtensionLine2Y = ld.ExtLine1.X;
                            // A non-negative X adds the half, since zero matches the reference and
                            // positive values lie above it. A negative X has -X above zero and
                            // subtracts the half.
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                if (PointList[c].X >= 0)
                                {
                                    if (PointList[c].X == ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].X == ExtensionLine2X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                                else if (PointList[c].X < 0)
                                {
                                    if (-PointList[c].X == ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X == ExtensionLine2X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With ExtLine1.X positive, it is the reference and zero is
                            // ExtensionLine2X.
                            ExtensionLine1X = ld.ExtLine1.X;
                            ExtensionLine1Y = ld.ExtLine1.X;
                            ExtensionLine2X = ld.ExtLine2.X;
                            ExtensionLine2Y = ld.ExtLine2.X;
                            // A non-negative X has -X at most zero, below the reference, and adds
                            // the half. A negative X lies below the reference and subtracts it.
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                if (PointList[c].X >= 0)
                                {
                                    if (-PointList[c].X == ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].X == ExtensionLine2X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                }
                                else if (PointList[c].X < 0)
                                {
                                    if (PointList[c].X == ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X == ExtensionLine2X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                }
                            }
                        }
                    }
                    else if (ld.ExtLine1.X == 0 && ld.ExtLine2.X != 0)
                    {
                        // Only ExtLine1.X is zero, so a negative ExtLine2.X becomes the reference.
                        if (ld.ExtLine2.X < 0)
                        {
                            ExtensionLine1X = ld.ExtLine2.X;
                            ExtensionLine1Y = ld.ExtLine2.X;
                            ExtensionLine2X = ld.ExtLine1.X;
                            ExtensionLine2Y = ld.ExtLine1.X;
                            // Against the negative reference, every non-negative X adds the half
                            // and every negative X subtracts it.
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                if (PointList[c].X >= 0)
                                {
                                    if (-PointList[c].X == ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].X == ExtensionLine2X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                                else if (PointList[c].X < 0)
                                {
                                    if (PointList[c].X == ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X == ExtensionLine2X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With ExtLine2.X positive, the zero end is the reference.
                            ExtensionLine1X = ld.ExtLine1.X;
                            ExtensionLine1Y = ld.ExtLine1.X;
                            ExtensionLine2X = ld.ExtLine2.X;
                            ExtensionLine2Y = ld.ExtLine2.X;
                            for (int c = 0; c < (PointList.Count - (ReduceCountBy)); c++)
                            {
                                if (PointList[c].X >= 0)
                                {
                                    // X exactly zero equals the reference and takes -half. A
                                    // positive X lies above it and takes +half, and a negative X
                                    // has -X above zero and takes -half. With a half of 25, ends 0
                                    // and 150 become -25 and 175.
                                    if (PointList[c].X == ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                    }
                                    else if (-PointList[c].X == ExtensionLine2X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                                else if (PointList[c].X < 0)
                                {
                                    if (-PointList[c].X == ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].X > ExtensionLine1X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                    else if (-PointList[c].X < ExtensionLine1X)
                                    {
                                        PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                    }
                                    else if (PointList[c].X == ExtensionLine2X)
                                    {
                                        if (PointList[c].X >= 0)
                                        {
                                            PointList[c].X = PointList[c].X + valToAddRemove / 2.0;
                                        }
                                        else if (PointList[c].X < 0)
                                        {
                                            PointList[c].X = PointList[c].X - valToAddRemove / 2.0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }catch (devDept.EyeshotException eye)
            {
                // Eyeshot's own exception type is caught first, since the general handler below
                // would otherwise take it. It is logged with an Eyeshot prefix and not rethrown,
                // so the caller receives no exception.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function AddRemoveSpacingFromSelectedDim() : ", eye);
            }
            catch (Exception ex)
            {
                // Any other exception, including the null-dimension and index cases above, is
                // logged and swallowed. Points moved before the throw keep their new coordinates.
                applicationLogger.ErrorAsync("CBP - Error in function AddRemoveSpacingFromSelectedDim(): ", ex);
            }
        }
        

    }
}
