/*
 * Part of the CMUWall_Layout control that samples curves into point lists, decides whether the
 * current selection is a force or moment arrow label, and picks which axis-label display routine
 * to run. The selection check tests three selected-object fields in a fixed priority
 * (SelectedTextLabel, then SelectedText, then SelectedLabel), and only the first one that is
 * non-null and selected is examined. Errors are logged through applicationLogger and turned into a
 * list or a false result rather than thrown.
 */
using DevExpress.CodeParser;
using devDept.Eyeshot;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using Color = System.Drawing.Color;
using Label = devDept.Eyeshot.Control.Labels.Label;
using Material = devDept.Graphics.Material;
using Point3D = devDept.Geometry.Point3D;
using UserControl = System.Windows.Controls.UserControl;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {

        /// <summary>
        /// Approximates the curve with a polyline by sampling it at evenly spaced fractions of its
        /// parameter domain.
        /// </summary>
        private List<Point3D> GenerateSmoothCurvePoints(ICurve Curve)
        {
            var Points = new List<Point3D>();

            try
            {
                int numberOfPoints = 100;

                // The loop bound is inclusive, so 101 points are produced and both curve ends are
                // included: i=0 gives t=0, i=25 gives t=0.25, i=100 gives t=1.
                for (int i = 0; i <= numberOfPoints; i++)
                {
                    double t = (double)i / numberOfPoints;
                    // ParameterAt converts the fraction t into a parameter inside the curve's own
                    // domain before PointAt evaluates the curve there.
                    Points.Add(Curve.PointAt(Curve.Domain.ParameterAt(t)));
                }
            }
            catch (Exception ex)
            {
                // If sampling fails partway, the points gathered so far are still returned, so the
                // list can be empty or short.
                applicationLogger.ErrorAsync("CMUWall - Error in function GenerateSmoothCurvePoints(): ", ex);
            }

            return Points;
        }

        /// <summary>
        /// Returns true when the active selection's identifier contains any of the six straight or
        /// twisted arrow constants for X, Y and Z.
        /// </summary>
        private bool IsMomentForceAxisValueChanged()
        {
            try
            {
                // Once a field here is non-null and selected, the later fields are not consulted,
                // even if they are also selected.
                if (SelectedTextLabel != null && SelectedTextLabel.Selected)
                {
                    if (SelectedTextLabel.Uid.Contains(Shared.Constants.XStraightArrow) || SelectedTextLabel.Uid.Contains(Shared.Constants.YStraightArrow) ||
                    SelectedTextLabel.Uid.Contains(Shared.Constants.ZStraightArrow) || SelectedTextLabel.Uid.Contains(Shared.Constants.XTwsitedArrow) ||
                    SelectedTextLabel.Uid.Contains(Shared.Constants.YTwsitedArrow) || SelectedTextLabel.Uid.Contains(Shared.Constants.ZTwsitedArrow))
                    {
                        return true;
                    }
                    else return false;
                }
                else if (SelectedText != null && SelectedText.Selected)
                {
                    // SelectedText is matched on its LineTypeName, while the two label fields are
                    // matched on Uid.
                    if (SelectedText.LineTypeName.Contains(Shared.Constants.XStraightArrow) || SelectedText.LineTypeName.Contains(Shared.Constants.YStraightArrow) ||
                    SelectedText.LineTypeName.Contains(Shared.Constants.ZStraightArrow) || SelectedText.LineTypeName.Contains(Shared.Constants.XTwsitedArrow) ||
                    SelectedText.LineTypeName.Contains(Shared.Constants.YTwsitedArrow) || SelectedText.LineTypeName.Contains(Shared.Constants.ZTwsitedArrow))
                    {
                        return true;
                    }
                    else return false;
                }
                else if (SelectedLabel != null && SelectedLabel.Selected)
                {
                    if (SelectedLabel.Uid.Contains(Shared.Constants.XStraightArrow) || SelectedLabel.Uid.Contains(Shared.Constants.YStraightArrow) ||
                    SelectedLabel.Uid.Contains(Shared.Constants.ZStraightArrow) || SelectedLabel.Uid.Contains(Shared.Constants.XTwsitedArrow) ||
                    SelectedLabel.Uid.Contains(Shared.Constants.YTwsitedArrow) || SelectedLabel.Uid.Contains(Shared.Constants.ZTwsitedArrow))
                    {
                        return true;
                    }
                    else return false;
                }
                else return false;
            }
            catch (devDept.EyeshotException ex)
            {
                // Eyeshot exceptions are caught before the general handler because the more
                // specific catch must come first; both report no change.
                applicationLogger.ErrorAsync("Eyeshot : Error in function IsMomentForceAxisValueChanged() : ", ex);
                return false;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in IsMomentForceAxisValueChanged(): ", ex);
                return false;
            }
        }

        private void DisplayAxisLabels()
        {
            // Fixture type value 3 selects the ledger labels; a null _valuesTo3D or any other type
            // falls through to the rectangular labels.
            if (_valuesTo3D != null && _valuesTo3D.SelectedFixtureType.Value == 3)
            {
                DisplayAxisLabelsForLedger();
            }
            else
            {
                DisplayAxisLabelsForRectangular();
            }
        }
    }
}
