#region ******************************** CBP ********************************
//CBP_Layout		-	This file Defines Layout of the CBP model
#endregion

#region using directives
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using devDept;
using devDept.Geometry;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
#endregion

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region ******** CBP_Layout ********
        /// <summary>
        /// Transforms the anchor points held in TempAnchorPointsList for the named pattern and
        /// returns that same list object, so the caller gets the field itself and not a copy. A
        /// one-by-one pattern drops any generated points and is rebuilt as a single anchor. Every
        /// other pattern goes to RotateMatrixPoints. Apart from Const_Custom, each branch makes the
        /// same choice: the two-argument overload with true when no eccentricity shift is needed,
        /// and the one-argument overload otherwise. Names matched by no branch fall to the final
        /// else, which makes that same choice.
        /// </summary>
        List<AnchorPoint> RotateNTranslatePoints(string SelectedPatternTypeName)
        {
            try
            {
                // The == comparisons on strings are ordinal and case-sensitive, so a name that
                // differs only in letter case falls through to the final else branch.
                if (SelectedPatternTypeName == Constants.Const_onebyoneMatrix)
                {
                    TempAnchorPointsList.Clear();
                    // The single anchor sits at the origin with z at -BPThickness, the same depth
                    // the matrix generator uses, and RotateMatrixPoints is not called for it.
                    TempAnchorPointsList.Add(new AnchorPoint(0, 0, -BPThickness, false, false));
                }
                else if ((SelectedPatternTypeName == Constants.Const_twobyones0Matrix || SelectedPatternTypeName == Constants.Const_twobyones1Matrix))
                {
                    if (!IsEccentricityShiftNeeded)
                    {
                        RotateMatrixPoints(AngleOfRotation, true);
                    }
                    else
                    {
                        RotateMatrixPoints(AngleOfRotation);
                    }
                }
                else if ((SelectedPatternTypeName == Constants.Const_threebyones0Matrix || SelectedPatternTypeName == Constants.Const_threebyones1Matrix || SelectedPatternTypeName == Constants.Const_threebyones2Matrix))
                {
                    if (!IsEccentricityShiftNeeded)
                    {
                        RotateMatrixPoints(AngleOfRotation, true);
                    }
                    else
                    {
                        RotateMatrixPoints(AngleOfRotation);
                    }
                }
                else if (SelectedPatternTypeName == Constants.Const_twobytwos0Matrix || SelectedPatternTypeName == Constants.Const_twobytwos2Matrix)
                {
                    if (!IsEccentricityShiftNeeded)
                    {
                        RotateMatrixPoints(AngleOfRotation, true);
                    }
                    else
                    {
                        RotateMatrixPoints(AngleOfRotation);
                    }
                }
                else if (SelectedPatternTypeName == Constants.Const_threebythrees3Matrix || SelectedPatternTypeName == Constants.Const_threebythrees6Matrix)
                {
                    if (!IsEccentricityShiftNeeded)
                    {
                        RotateMatrixPoints(AngleOfRotation, true);
                    }
                    else
                    {
                        RotateMatrixPoints(AngleOfRotation);
                    }
                }
                else if (SelectedPatternTypeName == Constants.Const_fourbyfours0Matrix || SelectedPatternTypeName == Constants.Const_fourbyfours4Matrix || SelectedPatternTypeName == Constants.Const_fourbyfours8Matrix)
                {
                    if (!IsEccentricityShiftNeeded)
                    {
                        RotateMatrixPoints(AngleOfRotation, true);
                    }
                    else
                    {
                        RotateMatrixPoints(AngleOfRotation);
                    }
                }
                else if (SelectedPatternTypeName == Constants.Const_fourbyones0Matrix)
                {
                    if (!IsEccentricityShiftNeeded)
                    {
                        RotateMatrixPoints(AngleOfRotation, true);
                    }
                    else
                    {
                        RotateMatrixPoints(AngleOfRotation);
                    }
                }
                else if (SelectedPatternTypeName == Constants.Const_Custom)
                {
                    // Custom layouts always take the one-argument overload, whatever
                    // IsEccentricityShiftNeeded holds.
                    RotateMatrixPoints(AngleOfRotation);
                }
                else
                {
                    if (!IsEccentricityShiftNeeded)
                    {
                        RotateMatrixPoints(AngleOfRotation, true);
                    }
                    else
                    {
                        RotateMatrixPoints(AngleOfRotation);
                    }
                }

            }
            catch (EyeshotException ex)
            {
                // Failures are logged and a loading-error box is shown, but the method still
                // returns TempAnchorPointsList in whatever state the failed call left it.
                applicationLogger.ErrorAsync("Eyeshot : Error in function RotateNTranslatePoints() : ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function RotateNTranslatePoints(): ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            return TempAnchorPointsList;
        }

        /// <summary>
        /// Clears TempAnchorPointsList and fills it with a rows-by-columns pattern centred on the
        /// origin, all at z = -BPThickness; RotateNTranslatePoints reads the list this fills. The
        /// parity of rows times columns picks the branch. An even product means at least one count
        /// is even, and an odd product means both are odd. Failures are only logged, with no
        /// message box, and the points added before the failure stay in the list.
        /// </summary>
        void GenerateAnchorMatrixPoints(int NumberOfRows, int NumberOfColumns, double Space, Point3D Center)
        {
            try
            {
                double dX = 0;
                double columnSpan = 0, rowSpan = 0;
                double TempX = 0, Tempy = 0;

                TempAnchorPointsList.Clear();
                // With zero rows or zero columns the product is even, and each branch below then
                // adds nothing, so the list stays empty.
                if ((NumberOfRows * NumberOfColumns) % 2 == 0)
                {
                    // An even count along a line leaves no anchor on the centre, so the nearest
                    // pair sits half a spacing from the origin.
                    TempX = Space / 2;

                    columnSpan = Space * (NumberOfColumns - 1);
                    rowSpan = Space * (NumberOfRows - 1);

                    // A zero column span means a single column, or a spacing of 0. Only the Y axis
                    // is then used, with NumberOfRows / 2 symmetric pairs. Four rows at spacing
                    // 100 give y = ±50 and ±150.
                    if (columnSpan == 0)
                    {
                        dX = 0.00;
                        for (int j = 0; j < NumberOfRows / 2; j++)
                        {
                            // For j = 0 both branches give Space / 2, so the split changes no
                            // value.
                            if (j == 0)
                            {
                                Tempy = TempX;
                            }
                            else
                            {
                                Tempy = TempX + (Space * j);
                            }
                            TempAnchorPointsList.Add(new AnchorPoint(dX, Tempy, -BPThickness, false, false));
                            TempAnchorPointsList.Add(new AnchorPoint(dX, -Tempy, -BPThickness, false, false));
                        }
                    }
                    else if (rowSpan == 0)
                    {
                        // A single row mirrors the single column along X, with NumberOfColumns / 2
                        // pairs at ±(Space / 2 + Space × j). Two columns at spacing 80 give x =
                        // ±40.
                        Tempy = 0.00;
                        for (int j = 0; j < NumberOfColumns / 2; j++)
                        {
                            if (j == 0)
                            {
                                dX = TempX;
                            }
                            else
                            {
                                dX = TempX + (Space * j);
                            }
                            TempAnchorPointsList.Add(new AnchorPoint(dX, Tempy, -BPThickness, false, false));
                            TempAnchorPointsList.Add(new AnchorPoint(-dX, Tempy, -BPThickness, false, false));
                        }
                    }
                    else
                    {
                        // The outer loop walks X by row and the inner loop walks Y by column, so
                        // rows lie along X and each axis starts at half the span it walks. A 2x3
                        // grid at spacing 100 gives X = 50 and -50 with Y = 100, 0 and -100.
                        for (int Rows = 0; Rows < NumberOfRows; Rows++)
                        {
                            dX = (rowSpan / 2) - (Rows * Space);
                            for (int Col = 0; Col < NumberOfColumns; Col++)
                            {
                                Tempy = (columnSpan / 2) - (Col * Space);
                                TempAnchorPointsList.Add(new AnchorPoint(dX, Tempy, -BPThickness, false, false));

                            }
                        }
                    }
                }
                else
                {
                    TempX = Space / 2;

                    columnSpan = Space * (NumberOfColumns - 1);
                    rowSpan = Space * (NumberOfRows - 1);

                    // Both counts are odd here, so a single column has its middle anchor on the
                    // origin.
                    if (columnSpan == 0)
                    {
                        TempAnchorPointsList.Add(new AnchorPoint(0, 0, -BPThickness, false, false));

                        dX = 0.00;

                        // j steps by 2, so (rows - 1) / 2 pairs are added, each one spacing
                        // further out. For 3 rows at spacing 100 this gives y = 0 and ±100.
                        for (int j = 0; j < (NumberOfRows - 1); j = j + 2)
                        {
                            // Tempy starts at 0 here, so the first pair sits one spacing out. For
                            // 5 rows at spacing 100 the pairs are at ±100 and ±200.
                            Tempy = Tempy + Space;
                            TempAnchorPointsList.Add(new AnchorPoint(dX, Tempy, -BPThickness, false, false));
                            TempAnchorPointsList.Add(new AnchorPoint(dX, -Tempy, -BPThickness, false, false));
                        }

                    }
                    else if (rowSpan == 0)
                    {
                        // The single row mirrors the single column along X. dX still holds its
                        // starting 0, so 5 columns at spacing 100 give x = 0, ±100 and ±200.
                        TempAnchorPointsList.Add(new AnchorPoint(0, 0, -BPThickness, false, false));

                        Tempy = 0.00;

                        for (int j = 0; j < (NumberOfColumns - 1); j = j + 2)
                        {
                            dX = dX + Space;
                            TempAnchorPointsList.Add(new AnchorPoint(dX, Tempy, -BPThickness, false, false));
                            TempAnchorPointsList.Add(new AnchorPoint(-dX, Tempy, -BPThickness, false, false));
                        }
                    }
                    else
                    {
                        // With both counts odd, the middle row and middle column land on zero, so
                        // the grid includes the origin. A 3 by 3 grid at spacing 100 gives x and y
                        // each in 100, 0 and -100, nine points listed row by row starting from +X.
                        for (int Rows = 0; Rows < NumberOfRows; Rows++)
                        {
                            dX = (rowSpan / 2) - (Rows * Space);
                            for (int Col = 0; Col < NumberOfColumns; Col++)
                            {
                                Tempy = (columnSpan / 2) - (Col * Space);

                                TempAnchorPointsList.Add(new AnchorPoint(dX, Tempy, -BPThickness, false, false));
                            }
                        }
                    }
                }
            }
            catch (EyeshotException ex)
            {
                // Errors here are only logged; no message box is shown.
                applicationLogger.ErrorAsync("Eyeshot : Error in function GenerateAnchorMatrixPoints() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GenerateAnchorMatrixPoints(): ", ex);
            }
        }

        /// <summary>
        /// Replaces TempAnchorPointsList with AnchorCount anchors spaced evenly on a circle about
        /// Center, starting at Rotation degrees and stepping anticlockwise by 360 / AnchorCount
        /// degrees, with z set to BPThickness. An AnchorCount of 0 leaves the list empty, because
        /// the loop that divides by it never runs. For example, 4 anchors with radius 100,
        /// ScaleFactor 1, rotation 0 and centre at the origin give (100, 0), (0, 100), (-100, 0)
        /// and (0, -100).
        /// </summary>
        void GenerateCircularAnchorPoints(int AnchorCount, double Radius, Point3D Center, double Rotation)
        {
            try
            {
                TempAnchorPointsList.Clear();

                // Only the radius is multiplied by ScaleFactor; Center is used as passed.
                Radius = ScaleFactor * Radius;

                double angle;

                // 0.017453292519943295 is π / 180, which turns degrees into radians, so a rotation
                // of 90 gives π / 2.
                angle = 0.017453292519943295 * Rotation;

                for (int i = 0; i < AnchorCount; i++)
                {
                    // The coordinates are rounded to whole numbers. For example, 70.7 becomes 71
                    // and -70.7 becomes -71.
                    int Xposition = (int)Math.Round(Center.X + (Radius * Math.Cos(angle)));
                    // Math.Round with no mode rounds a half to the nearest even whole number, so
                    // 2.5 gives 2 and 3.5 gives 4, before the cast to int.
                    int Yposition = (int)Math.Round(Center.Y + (Radius * Math.Sin(angle)));

                    // The angle advances after the coordinates are taken, so the first anchor sits
                    // exactly at the starting angle.
                    angle = angle + ((2 * Math.PI) / AnchorCount);

                    TempAnchorPointsList.Add(new AnchorPoint(Xposition, Yposition, BPThickness, false, false));

                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GenerateCircularAnchorPoints(): ", ex);
            }
        }

        /// <summary>
        /// Click handler for the profile dimensions button. It sends true under the
        /// "OnSaveProfileCompleted" token, opens HidePopup and calls ShowOrHideProfileDimensions.
        /// The viewport refresh comes last so the redraw reflects the state set just before it.
        /// Errors are only logged.
        /// </summary>
        private void btn_ProfileDimentions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                //updating the popup availability
                HidePopup.IsOpen = true;

                ShowOrHideProfileDimensions();
                ViewportLayout_CBP.Refresh();
            }

            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function btn_ProfileDimentions_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function btn_ProfileDimentions_Click(): ", ex);
            }
        }

        /// <summary>
        /// Appends base plate outline points to BPPointsList; the list is not cleared here. Nothing
        /// is added unless there is a plate (NoBP false) or Globals.Default.IsEmbeddedAnchor is
        /// set. A circular plate gets two points. Any other plate gets a regular polygon of
        /// NumberOfSides vertices at z = -BPThickness, centred on the origin because Center is
        /// reset before use.
        /// </summary>
        void GenerateBPPoints(int NumberOfSides, double SideLength, Point3D Center)
        {
            try
            {
                //Base Plate outer Points
                if (!NoBP || Globals.Default.IsEmbeddedAnchor)
                {
                    if (IsCircularBP)
                    {
                        // A circular plate is stored as its centre and one point SideLength / 2
                        // along X, both at z = 0 rather than at the polygon depth.
                        BPPointsList.Add(new AnchorPoint(0, 0, 0, false, false));
                        BPPointsList.Add(new AnchorPoint(SideLength / 2, 0, 0, false, false));
                    }
                    else
                    {
                        double TempAngle = 0;
                        Center = new Point3D(0, 0, 0);

                        // The start angle is measured from +Y towards +X and depends on the side
                        // count modulo 4; the divisions are integer divisions, which truncate. A
                        // square takes the second case, 90 - 180 / 4 = 45°. A triangle gets 90 -
                        // 270 / 3 = 0°, which puts a vertex on +Y. Seven sides give 270 / 7 = 38,
                        // so 52°, and six sides match no case and start at 0°. A side count of 0
                        // reaches 180 / 0, which throws DivideByZeroException, and the catch below
                        // logs it.
                        if ((NumberOfSides - 3) % 4 == 0)
                        {
                            TempAngle = 90 - (270 / NumberOfSides);
                        }
                        else if ((NumberOfSides - 4) % 4 == 0)
                        {
                            TempAngle = 90 - (180 / NumberOfSides);
                        }
                        else if ((NumberOfSides - 5) % 4 == 0)
                        {
                            TempAngle = 90 - (90 / NumberOfSides);
                        }
                        else
                        {
                            TempAngle = 0;
                        }

                        double angle = 0.017453292519943295 * TempAngle;

                        // This is the circumradius of a regular polygon, s / (2 sin(π / n)); side
                        // 100 with 4 sides gives 100 / (2 × 0.7071) ≈ 70.711.
                        double Radius = SideLength / (2 * Math.Sin(Math.PI / NumberOfSides));
                        for (int i = 0; i < NumberOfSides; i++)
                        {
                            // X takes Sin and Y takes Cos, so the angle runs clockwise from +Y. A
                            // square of side 100 comes out as (50, 50), (50, -50), (-50, -50) and
                            // (-50, 50). Rounding to three decimals turns results such as 49.99999
                            // into 50.
                            double Xposition = Math.Round((Center.X + (Radius * Math.Sin(angle))), 3);
                            double Yposition = Math.Round((Center.Y + (Radius * Math.Cos(angle))), 3);

                            angle = angle + ((2 * Math.PI) / NumberOfSides);

                            BPPointsList.Add(new AnchorPoint(Xposition, Yposition, -BPThickness, false, false));

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GenerateBPPoints(): ", ex);
            }
        }
        #endregion

        /// <summary>
        /// Works out a pivot, formResult, from the global plate and anchor data, then passes every
        /// point of TempAnchorPointsList to RotatePoint with the negated Angle and that pivot, and
        /// puts the results back into the same list object. The pivot starts as the anchor
        /// centroid, holeData.ptAnchorCG. Which replacement follows depends on whether the plate
        /// and the anchor layout are custom and whether IsEccentricityShiftNeeded is set. On
        /// failure it logs and shows a save-error box, and a failure before the final Clear leaves
        /// the list as it was.
        /// </summary>
        void RotateMatrixPoints(double Angle)
        {
            try
            {
                List<AnchorPoint> TempList = new List<AnchorPoint>();
                AnchorPoint formResult = new AnchorPoint();

                formResult.X = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.X;
                formResult.Y = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Y;

                // When neither the plate nor the layout is custom, the pivot is the anchor
                // eccentricity, moved by the plate centroid when a shift is needed. Eccentricity
                // 20 with plate centroid 5 on X gives a pivot X of 25 with the shift and 20
                // without.
                if (!IsCustomBP && !IsCustomAnchorLayout)
                {
                    formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX;
                    formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY;

                    if (IsEccentricityShiftNeeded)
                    {
                        formResult.X = formResult.X + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                        formResult.Y = formResult.Y + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                    }
                }
                else if (IsCustomBP)
                {
                    // Custom plate with a standard layout. Each axis below follows one rule: if
                    // the eccentricity's magnitude, rounded to two decimals, differs from the
                    // signed plate centroid rounded the same way, the pivot becomes the
                    // eccentricity minus the centroid's magnitude. Otherwise that axis keeps the
                    // anchor centroid. Eccentricity 30 with centroid 10 or -10 gives 20, and
                    // eccentricity 10 with centroid 10 keeps the anchor centroid, while 10 with
                    // -10 gives 0.
                    if (!IsCustomAnchorLayout)
                    {
                        if (IsEccentricityShiftNeeded)
                        {
                            // With a shift, the rule applies only if the plate centroid exists and
                            // is off the origin; otherwise the pivot stays at the anchor centroid.
                            if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG != null && (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X != 0 || Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y != 0))
                            {
                                // formResult still holds the anchor centroid here, so this
                                // compares the eccentricity with it on both axes; the branches
                                // that follow each apply the per-axis rule described above.
                                if (Globals.Default.PlateAndAnchorData.holeData.dEccentricInX != formResult.X && Globals.Default.PlateAndAnchorData.holeData.dEccentricInY != formResult.Y)
                                {
                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX), 2) != Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X, 2))
                                    {
                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >= 0)
                                        {
                                            formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                        }
                                        else
                                        {
                                            formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                        }
                                    }

                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInY), 2) != Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y, 2))
                                    {
                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >= 0)
                                        {
                                            formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                        }
                                        else
                                        {
                                            formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                        }
                                    }
                                }
                                else
                                {
                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX), 2) != Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X, 2))
                                    {

                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >= 0)
                                        {
                                            formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                        }
                                        else
                                        {
                                            formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                        }
                                    }

                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInY), 2) != Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y, 2))
                                    {

                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >= 0)
                                        {
                                            formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                        }
                                        else
                                        {
                                            formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a shift the per-axis rule runs with no check that the plate
                            // centroid is off the origin.
                            if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX), 2) != Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X, 2))
                            {
                                if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >= 0)
                                {
                                    formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                }
                                else
                                {
                                    formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                }
                            }

                            if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInY), 2) != Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y, 2))
                            {
                                if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >= 0)
                                {
                                    formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                }
                                else
                                {
                                    formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Custom plate and custom layout: nothing changes unless the plate
                        // centroid exists and is off the origin, so otherwise the pivot stays at
                        // the anchor centroid.
                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG != null && (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X != 0 || Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y != 0))
                        {
                            // When neither eccentricity component equals the anchor centroid's
                            // rounded magnitude, the anchor centroid itself is moved. On each axis
                            // where the eccentricity's magnitude and the plate centroid differ
                            // after rounding, the centroid's magnitude is subtracted, so anchor
                            // centroid 40 with plate centroid -15 gives 25.
                            if (Globals.Default.PlateAndAnchorData.holeData.dEccentricInX != Math.Round(Math.Abs(formResult.X), 2) && Globals.Default.PlateAndAnchorData.holeData.dEccentricInY != Math.Round(Math.Abs(formResult.Y), 2))
                            {
                                if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX), 2) != Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X, 2))
                                {

                                    if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >= 0)
                                    {
                                        formResult.X = formResult.X - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                    }
                                    else
                                    {
                                        formResult.X = formResult.X + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                    }
                                }

                                if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInY), 2) != Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y, 2))
                                {

                                    if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >= 0)
                                    {
                                        formResult.Y = formResult.Y - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                    }
                                    else
                                    {
                                        formResult.Y = formResult.Y + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                    }
                                }
                            }
                            else
                            {
                                // If either component matched, the pivot is rebuilt from the
                                // eccentricity by the custom-plate rule, but only when no shift is
                                // needed; with a shift it stays at the anchor centroid.
                                if (!IsEccentricityShiftNeeded)
                                {
                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX), 2) != Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X, 2))
                                    {
                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >= 0)
                                        {
                                            formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                        }
                                        else
                                        {
                                            formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                        }
                                    }

                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInY), 2) != Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y, 2))
                                    {
                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >= 0)
                                        {
                                            formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                        }
                                        else
                                        {
                                            formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (!IsCustomBP && IsCustomAnchorLayout)
                {
                    // Standard plate with a custom layout. With a shift and a plate centroid off
                    // the origin, each axis becomes the eccentricity plus the centroid's
                    // magnitude, so eccentricity 5 with centroid -20 gives 25. With a shift but no
                    // usable centroid, the pivot stays at the anchor centroid.
                    if (IsEccentricityShiftNeeded)
                    {
                        //Anchor pattern changed
                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG != null && (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X != 0 || Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y != 0))
                        {
                            if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >= 0)
                            {
                                formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                            }
                            else
                            {
                                formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                            }

                            if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >= 0)
                            {
                                formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                            }
                            else
                            {
                                formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                            }
                        }
                    }
                    else
                    {
                        // Without a shift the pivot is the raw eccentricity.
                        formResult.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX;
                        formResult.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY;
                    }
                }

                // Results go into a separate list first, so the loop never reads a point it has
                // already replaced.
                for (int i = 0; i < TempAnchorPointsList.Count; i++)
                {
                    TempList.Add(RotatePoint(-Angle, TempAnchorPointsList[i], formResult));

                }
                // Clear and AddRange refill the existing list rather than assigning a new one, so
                // a reference returned earlier by RotateNTranslatePoints sees the new points.
                TempAnchorPointsList.Clear();
                TempAnchorPointsList.AddRange(TempList);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function RotateMatrixPoints() ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SaveError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
    }

}
