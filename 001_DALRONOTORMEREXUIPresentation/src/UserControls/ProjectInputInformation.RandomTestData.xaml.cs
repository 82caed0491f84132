/*
 * Fills the input view models of the selected design preset with values drawn from the
 * "InstallationConditions", "GeometricConditions" and "LoadConditions" tables in
 * Globals.Default.TestData. For the chosen preset, the method takes the first control in each of
 * the installation, geometric and load navigation groups and reads its DataContext as that
 * preset's view model. It then assigns properties by position: a table row is one input, a column
 * is one sample case, and the same row indexes feed like-named properties across presets. A random
 * column is drawn separately for each table. Errors are logged and rethrown inside each case, then
 * logged again and swallowed by the outer handler.
 */
using System;
using System.Data;
using System.Linq;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.NavBar;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Properties;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.LapSplice;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.LapSlice;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.UIPresentation.Converters;
using DevExpress.Xpo;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.LapSlice;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.LapSplice;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.StarterBars;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.StarterBars;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.StarterBars;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.StarterBars;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.ShearDowels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.ShearDowels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.ShearDowels;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.ShearDowels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.SpecialMomentFrame;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.SpecialMomemtFrame;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.SpecialMomentFrame;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.SpecialStructuralWall;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.SpecialStructuralWall;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.SpecialStructuralWall;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.SpecialStructuralWall;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.SpecialMomentFrame;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.SpecialMomentFrame;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.SpecialStructuralWall;
using System.Security.Policy;
using System.Web;
using System.Security.Cryptography;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.LapSlice;
using BusinessObjects;
using DALRONO.TORMEREX.Shared.Enums;
using static DevExpress.Utils.Svg.CommonSvgImages;
using Label = System.Windows.Controls.Label;
namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for ProjectInputInformation.xaml
    /// </summary>
    public partial class ProjectInputInformation : UserControl
    {
        /// <summary>
        /// The navigation groups must already hold the controls for designPresets, because each
        /// case hard-casts Items[0] to that preset's control type. A mismatch throws
        /// InvalidCastException, which is logged and rethrown by the case and then absorbed by the
        /// outer catch, so callers never see an exception from this method.
        /// </summary>
        private void PopulateTestData(DesignPresets designPresets)
        {
            // An exception rethrown by any case lands here. Properties assigned before the failing
            // statement keep their new values, so a failure can leave the form partly filled with
            // one sample and partly with earlier values.
            try
            {
                // Holds the column index and is redrawn before each table is read. One table's
                // draw therefore never constrains another's.
                int selectedIndex = 0;
                // Presets without a case reach the default branch and leave every view model
                // unchanged.
                switch (designPresets)
                {
                    case DesignPresets.LapSplice:
                        // This is the only case that draws its installation column from 3 rather
                        // than 2, so column 2 of the installation table is never used for lap
                        // splices.
                        try
                        {
                            // If DataContext holds a different view model type, the `as` cast
                            // yields null and the first property assignment below throws
                            // NullReferenceException. That exception goes to this case's catch.
                            userControlPIRLapSpliceViewModel ucILapSlice = ((userControlPIRLapSplice)navBarGroupInstallationConditions.Items[0]).DataContext as userControlPIRLapSpliceViewModel;
                            DataTable installationDT = Globals.Default.TestData.Tables["InstallationConditions"];
                            // Random.Next excludes its upper bound. With 8 columns it returns 3 to
                            // 7. With exactly 3 columns it returns 3, and the row lookups then
                            // throw IndexOutOfRangeException. With fewer than 3 columns Next
                            // itself throws ArgumentOutOfRangeException.
                            selectedIndex = new Random().Next(3, installationDT.Columns.Count);

                            // A list item is picked by prefix. The first four characters of the
                            // cell text are matched against each Name with ordinal, case-sensitive
                            // Contains, and the first item in list order wins. For example, cell
                            // "Abcdef" gives "Abcd". No match sets null, and a cell shorter than
                            // four characters makes Substring throw ArgumentOutOfRangeException.
                            ucILapSlice.SelectedMaterial = ucILapSlice.Materials.FirstOrDefault(m => m.Name.Contains(installationDT.Rows[0][selectedIndex].ToString().Substring(0, 4)));
                            ucILapSlice.LambdaA = (double)Convert.ToDouble(installationDT.Rows[4][selectedIndex]);
                            ucILapSlice.SelectedState = ucILapSlice.States.FirstOrDefault(m => m.Name.Contains(installationDT.Rows[1][selectedIndex].ToString().Substring(0, 4)));
                            // The cell is turned into text first, so Convert.ToInt32(string)
                            // accepts only integer text: "25" gives 25, while "25.5" throws
                            // FormatException.
                            ucILapSlice.Strength = Convert.ToInt32(installationDT.Rows[2][selectedIndex].ToString());
                            ucILapSlice.MaterialTemperature = (double)Convert.ToDouble(installationDT.Rows[3][selectedIndex]);
                            // Boolean text is lower-cased before parsing. Only "true" or "false"
                            // parse; any other text, including an empty cell, throws
                            // FormatException.
                            ucILapSlice.TieReinforcement = Convert.ToBoolean(installationDT.Rows[5][selectedIndex].ToString().ToLower());
                            ucILapSlice.SelectedDrillBitType = ucILapSlice.DrillBitTypes.FirstOrDefault(d => d.Name.Contains(installationDT.Rows[6][selectedIndex].ToString().Substring(0, 4)));
                            // Hole conditions match on just the first two characters. The cell
                            // needs at least two characters, and a short prefix can appear in
                            // several names, so list order decides which one is picked.
                            ucILapSlice.SelectedHoleCondition = ucILapSlice.HoleConditions.FirstOrDefault(h => h.Name.Contains(installationDT.Rows[7][selectedIndex].ToString().Substring(0, 2)));
                            // Convert.ToInt32 on the raw cell parses string cells as integer text.
                            // If the cell holds a double, it is rounded to even instead: 2.5
                            // becomes 2 and 3.5 becomes 4.
                            ucILapSlice.AdhesiveTemp = Convert.ToInt32(installationDT.Rows[8][selectedIndex]);
                            ucILapSlice.RPIRebarCoating = Convert.ToBoolean(installationDT.Rows[9][selectedIndex].ToString().ToLower());
                            // The location factor needs exact double equality between an item's
                            // Value and the parsed cell, with no tolerance. A cell reading "1.0"
                            // matches a Value of 1.0, and no match sets null. The cell is
                            // re-converted inside the lambda for each item tested.
                            ucILapSlice.SelectedRPILocationFactor = ucILapSlice.RPILocationFactors.FirstOrDefault(t => t.Value == Convert.ToDouble(installationDT.Rows[10][selectedIndex]));
                            // Row 11 is converted without ToString. For a string cell,
                            // Convert.ToBoolean(object) still parses "True" or "false" in any
                            // case. For a numeric cell, any nonzero value gives true.
                            ucILapSlice.RpiExcess = Convert.ToBoolean(installationDT.Rows[11][selectedIndex]);
                            ucILapSlice.RPIAsReq = Convert.ToDouble(installationDT.Rows[12][selectedIndex]);
                            ucILapSlice.RPIAsProv = Convert.ToDouble(installationDT.Rows[13][selectedIndex]);
                            // Rows 19 to 22 are assigned before rows 14 to 18, so these statements
                            // follow their own order rather than row order.
                            ucILapSlice.CalculateTraverseReinforcement = Convert.ToBoolean(installationDT.Rows[19][selectedIndex].ToString().ToLower());
                            // Values outside the Int32 range throw OverflowException.
                            ucILapSlice.Atr = Convert.ToInt32(installationDT.Rows[20][selectedIndex]);
                            ucILapSlice.Str = Convert.ToInt32(installationDT.Rows[21][selectedIndex]);
                            ucILapSlice.Ntr = Convert.ToInt32(installationDT.Rows[22][selectedIndex]);
                            // The RCI inputs in rows 14 to 18 pair one-to-one with the RPI inputs
                            // in rows 9 to 13: coating, location factor, excess flag, required
                            // value, provided value.
                            ucILapSlice.RCIRebarCoating = Convert.ToBoolean(installationDT.Rows[14][selectedIndex].ToString().ToLower());
                            ucILapSlice.SelectedRCILocationFactor = ucILapSlice.RCILocationFactors.FirstOrDefault(t => t.Value == Convert.ToDouble(installationDT.Rows[15][selectedIndex]));
                            ucILapSlice.RCIExcess = Convert.ToBoolean(installationDT.Rows[16][selectedIndex]);
                            ucILapSlice.RCIAsReq = Convert.ToDouble(installationDT.Rows[17][selectedIndex]);
                            ucILapSlice.RCIAsProv = Convert.ToDouble(installationDT.Rows[18][selectedIndex]);

                            PIR_LapSplice_UCGeometricConditionsViewModel ucGLapSlice = ((PIR_LapSplice_UCGeometricConditions)navBarGroupGeometricConditions.Items[0]).DataContext as PIR_LapSplice_UCGeometricConditionsViewModel;
                            DataTable geometricDT = Globals.Default.TestData.Tables["GeometricConditions"];
                            // A fresh, independent column draw means the geometric sample usually
                            // comes from a different case than the installation sample. For
                            // example, installation column 5 can be combined with geometric column
                            // 3.
                            selectedIndex = new Random().Next(2, geometricDT.Columns.Count);
                            // Lap splice reads geometric rows 1 and 3 to 7 and never reads rows 0
                            // or 2.
                            ucGLapSlice.BMEndCover = Convert.ToDouble(geometricDT.Rows[7][selectedIndex]);
                            ucGLapSlice.PIBEdgeDistance = Convert.ToDouble(geometricDT.Rows[5][selectedIndex]);
                            ucGLapSlice.PIBSpacing = Convert.ToDouble(geometricDT.Rows[1][selectedIndex]);
                            ucGLapSlice.PIBSpacingPIToCI = Convert.ToDouble(geometricDT.Rows[4][selectedIndex]);
                            ucGLapSlice.CIPBEdgeDistance = Convert.ToDouble(geometricDT.Rows[6][selectedIndex]);
                            ucGLapSlice.CIPBSpacing = Convert.ToDouble(geometricDT.Rows[3][selectedIndex]);

                            userControlLoadConditionsLapSliceViewModel ucLLapSlice = ((userControlLoadConditionsLapSlice)navBarGroupLoadConditions.Items[0]).DataContext as userControlLoadConditionsLapSliceViewModel;
                            DataTable loadDT = Globals.Default.TestData.Tables["LoadConditions"];
                            // The load table gets its own draw from 2, independent of the two
                            // draws above.
                            selectedIndex = new Random().Next(2, loadDT.Columns.Count);

                            // Load rows 0, 1 and 2 select the load condition and the two design
                            // classes, each matched on a four-character prefix.
                            ucLLapSlice.SelectedLoadCondition = ucLLapSlice.LoadConditions.FirstOrDefault(l => l.Name.Contains(loadDT.Rows[0][selectedIndex].ToString().Substring(0, 4)));
                            ucLLapSlice.SelectedDesignClass1 = ucLLapSlice.DesignClass1.FirstOrDefault(l => l.Name.Contains(loadDT.Rows[1][selectedIndex].ToString().Substring(0, 4)));
                            ucLLapSlice.SelectedDesignClass2 = ucLLapSlice.DesignClass2.FirstOrDefault(l => l.Name.Contains(loadDT.Rows[2][selectedIndex].ToString().Substring(0, 4)));
                        }
                        catch (Exception ex)
                        {
                            // The log message names the preset. `throw;` keeps the original stack
                            // trace and passes the exception to the outer catch, which logs it a
                            // second time.
                            applicationLogger.ErrorAsync("Error while populating data LapSlice ", ex);
                            throw;
                        }
                        break;
                    // Shear dowels reads installation rows 0 to 4 and 6 to 13, skipping row 5, and
                    // has no RCI inputs.
                    case DesignPresets.ShearDowels:
                        try
                        {
                            userControlPIRShearDowelsViewModel ucISD = ((userControlPIRShearDowels)navBarGroupInstallationConditions.Items[0]).DataContext as userControlPIRShearDowelsViewModel;
                            DataTable installationDT = Globals.Default.TestData.Tables["InstallationConditions"];
                            // The draw starts at 2 here and in every later case, so column 2 is
                            // eligible.
                            selectedIndex = new Random().Next(2, installationDT.Columns.Count);
                            ucISD.SelectedMaterial = ucISD.Materials.FirstOrDefault(m => m.Name.Contains(installationDT.Rows[0][selectedIndex].ToString().Substring(0, 4)));
                            ucISD.LambdaA = Convert.ToDouble(installationDT.Rows[4][selectedIndex]);
                            ucISD.SelectedState = ucISD.States.FirstOrDefault(m => m.Name.Contains(installationDT.Rows[1][selectedIndex].ToString().Substring(0, 4)));
                            ucISD.Strength = Convert.ToInt32(installationDT.Rows[2][selectedIndex].ToString());
                            ucISD.MaterialTemperature = Convert.ToDouble(installationDT.Rows[3][selectedIndex]);
                            ucISD.SelectedDrillBitType = ucISD.DrillBitTypes.FirstOrDefault(d => d.Name.Contains(installationDT.Rows[6][selectedIndex].ToString().Substring(0, 4)));
                            ucISD.SelectedHoleCondition = ucISD.HoleConditions.FirstOrDefault(h => h.Name.Contains(installationDT.Rows[7][selectedIndex].ToString().Substring(0, 2)));
                            ucISD.AdhesiveTemp = Convert.ToInt32(installationDT.Rows[8][selectedIndex]);
                            ucISD.RPIRebarCoating = Convert.ToBoolean(installationDT.Rows[9][selectedIndex].ToString().ToLower());
                            // This preset stores the matched factor in LocationFactor rather than
                            // in a Selected... property.
                            ucISD.LocationFactor = ucISD.RPILocationFactors.FirstOrDefault(t => t.Value == Convert.ToDouble(installationDT.Rows[10][selectedIndex]));
                            ucISD.RpiExcess = Convert.ToBoolean(installationDT.Rows[11][selectedIndex]);
                            ucISD.RPIAsReq = Convert.ToDouble(installationDT.Rows[12][selectedIndex]);
                            ucISD.RPIAsProv = Convert.ToDouble(installationDT.Rows[13][selectedIndex]);

                            PIR_ShearDowels_UCGeometricConditionsViewModel ucGSD = ((PIR_ShearDowels_UCGeometricConditions)navBarGroupGeometricConditions.Items[0]).DataContext as PIR_ShearDowels_UCGeometricConditionsViewModel;
                            DataTable geometricDT = Globals.Default.TestData.Tables["GeometricConditions"];
                            selectedIndex = new Random().Next(2, geometricDT.Columns.Count);
                            // Shear dowels reads geometric rows 0, 1, 2, 5 and 7, and it is the
                            // only case that uses row 2.
                            ucGSD.WallWidth = Convert.ToDouble(geometricDT.Rows[0][selectedIndex]);
                            ucGSD.EndCover = Convert.ToDouble(geometricDT.Rows[7][selectedIndex]);
                            ucGSD.EdgeDistance = Convert.ToDouble(geometricDT.Rows[5][selectedIndex]);
                            ucGSD.SpacingX = Convert.ToDouble(geometricDT.Rows[1][selectedIndex]);
                            ucGSD.SpacingY = Convert.ToDouble(geometricDT.Rows[2][selectedIndex]);

                            userControlLoadConditionsShearDowelsViewModel ucLSD = ((userControlLoadConditionsShearDowels)navBarGroupLoadConditions.Items[0]).DataContext as userControlLoadConditionsShearDowelsViewModel;
                            DataTable loadDT = Globals.Default.TestData.Tables["LoadConditions"];
                            selectedIndex = new Random().Next(2, loadDT.Columns.Count);
                            // Only load row 0 is used here, so the design class rows do not apply
                            // to shear dowels.
                            ucLSD.SelectedLoadCondition = ucLSD.LoadConditions.FirstOrDefault(l => l.Name.Contains(loadDT.Rows[0][selectedIndex].ToString().Substring(0, 4)));
                        }
                        catch (Exception ex)
                        {
                            // Same handling as the other cases: log with the preset label, then
                            // rethrow to the outer catch.
                            applicationLogger.ErrorAsync("Error while populating data shearDowels ", ex);
                            throw;
                        }
                        break;
                    // The special moment frame case stops at installation row 10 and skips row 5,
                    // so it has no excess or required and provided amounts.
                    case DesignPresets.SpecialMomentFrame:
                        try
                        {
                            userControlPIRSpecialMomentFrameViewModel ucISMF = ((userControlPIRSpecialMomentFrame)navBarGroupInstallationConditions.Items[0]).DataContext as userControlPIRSpecialMomentFrameViewModel;
                            DataTable installationDT = Globals.Default.TestData.Tables["InstallationConditions"];
                            selectedIndex = new Random().Next(2, installationDT.Columns.Count);
                            ucISMF.SelectedMaterial = ucISMF.Materials.FirstOrDefault(m => m.Name.Contains(installationDT.Rows[0][selectedIndex].ToString().Substring(0, 4)));
                            ucISMF.LambdaA = Convert.ToDouble(installationDT.Rows[4][selectedIndex]);
                            ucISMF.SelectedState = ucISMF.States.FirstOrDefault(m => m.Name.Contains(installationDT.Rows[1][selectedIndex].ToString().Substring(0, 4)));
                            // Unlike the lap splice case, Strength is converted from the raw cell
                            // rather than its text. For a string cell the result is the same.
                            ucISMF.Strength = Convert.ToInt32(installationDT.Rows[2][selectedIndex]);
                            ucISMF.MaterialTemperature = Convert.ToDouble(installationDT.Rows[3][selectedIndex]);
                            ucISMF.SelectedDrillBitType = ucISMF.DrillBitTypes.FirstOrDefault(d => d.Name.Contains(installationDT.Rows[6][selectedIndex].ToString().Substring(0, 4)));
                            ucISMF.SelectedHoleCondition = ucISMF.HoleConditions.FirstOrDefault(h => h.Name.Contains(installationDT.Rows[7][selectedIndex].ToString().Substring(0, 2)));
                            ucISMF.AdhesiveTemp = Convert.ToInt32(installationDT.Rows[8][selectedIndex]);
                            ucISMF.RPIRebarCoating = Convert.ToBoolean(installationDT.Rows[9][selectedIndex].ToString().ToLower());
                            ucISMF.LocationFactor = ucISMF.RPILocationFactors.FirstOrDefault(t => t.Value == Convert.ToDouble(installationDT.Rows[10][selectedIndex]));

                            PIR_SMF_UCGeometricConditionsViewModel ucGSMF = ((PIR_SMF_UCGeometricConditions)navBarGroupGeometricConditions.Items[0]).DataContext as PIR_SMF_UCGeometricConditionsViewModel;
                            DataTable geometricDT = Globals.Default.TestData.Tables["GeometricConditions"];
                            selectedIndex = new Random().Next(2, geometricDT.Columns.Count);
                            // Geometric rows 1, 5 and 0 supply spacing, edge distance and wall
                            // thickness.
                            ucGSMF.Spacing = Convert.ToDouble(geometricDT.Rows[1][selectedIndex]);
                            ucGSMF.EdgeDistance = Convert.ToDouble(geometricDT.Rows[5][selectedIndex]);
                            ucGSMF.WallThickness = Convert.ToDouble(geometricDT.Rows[0][selectedIndex]);

                            userControlLoadConditionsSpecialMomentFrameViewModel ucLSMF = ((userControlLoadConditionsSpecialMomentFrame)navBarGroupLoadConditions.Items[0]).DataContext as userControlLoadConditionsSpecialMomentFrameViewModel;
                            DataTable loadDT = Globals.Default.TestData.Tables["LoadConditions"];
                            selectedIndex = new Random().Next(2, loadDT.Columns.Count);

                            // Only the load condition from row 0 is set for this preset.
                            ucLSMF.SelectedLoadCondition = ucLSMF.LoadConditions.FirstOrDefault(l => l.Name.Contains(loadDT.Rows[0][selectedIndex].ToString().Substring(0, 4)));

                        }
                        catch (Exception ex)
                        {
                            // Logged with the SMF label and rethrown.
                            applicationLogger.ErrorAsync("Error while populating data SMF ", ex);
                            throw;
                        }
                        break;
                    // This case reads the same installation rows as the moment frame case, but
                    // rows 9 and 10 go to the YE-suffixed coating property and location factor
                    // list.
                    case DesignPresets.SpecialStructuralWall:
                        try
                        {
                            userControlPIRSpecialstructuralWallViewModel ucISSW = ((userControlPIRSpecialStructuralWall)navBarGroupInstallationConditions.Items[0]).DataContext as userControlPIRSpecialstructuralWallViewModel;
                            DataTable installationDT = Globals.Default.TestData.Tables["InstallationConditions"];
                            selectedIndex = new Random().Next(2, installationDT.Columns.Count);
                            ucISSW.SelectedMaterial = ucISSW.Materials.FirstOrDefault(m => m.Name.Contains(installationDT.Rows[0][selectedIndex].ToString().Substring(0, 4)));
                            ucISSW.LambdaA = Convert.ToDouble(installationDT.Rows[4][selectedIndex]);
                            ucISSW.SelectedState = ucISSW.States.FirstOrDefault(m => m.Name.Contains(installationDT.Rows[1][selectedIndex].ToString().Substring(0, 4)));
                            ucISSW.Strength = Convert.ToInt32(installationDT.Rows[2][selectedIndex]);
                            ucISSW.MaterialTemperature = Convert.ToDouble(installationDT.Rows[3][selectedIndex]);
                            ucISSW.SelectedDrillBitType = ucISSW.DrillBitTypes.FirstOrDefault(d => d.Name.Contains(installationDT.Rows[6][selectedIndex].ToString().Substring(0, 4)));
                            ucISSW.SelectedHoleCondition = ucISSW.HoleConditions.FirstOrDefault(h => h.Name.Contains(installationDT.Rows[7][selectedIndex].ToString().Substring(0, 2)));
                            ucISSW.AdhesiveTemp = Convert.ToInt32(installationDT.Rows[8][selectedIndex]);
                            ucISSW.RPIRebarCoatingYE = Convert.ToBoolean(installationDT.Rows[9][selectedIndex].ToString().ToLower());
                            // The exact-equality match runs against RPILocationFactorsYE, so a
                            // value found only in another factor list still gives null.
                            ucISSW.LocationFactorYE = ucISSW.RPILocationFactorsYE.FirstOrDefault(t => t.Value == Convert.ToDouble(installationDT.Rows[10][selectedIndex]));

                            PIR_SSW_UCGeometricConditionsViewModel ucGSSW = ((PIR_SSW_UCGeometricConditions)navBarGroupGeometricConditions.Items[0]).DataContext as PIR_SSW_UCGeometricConditionsViewModel;
                            DataTable geometricDT = Globals.Default.TestData.Tables["GeometricConditions"];
                            selectedIndex = new Random().Next(2, geometricDT.Columns.Count);
                            // Geometric rows 7, 0, 1 and 5 fill end cover, thickness and the YE
                            // spacing and edge distance.
                            ucGSSW.BMEndCover = Convert.ToDouble(geometricDT.Rows[7][selectedIndex]);
                            ucGSSW.BMThickness = Convert.ToDouble(geometricDT.Rows[0][selectedIndex]);
                            ucGSSW.PIBSpacingYE = Convert.ToDouble(geometricDT.Rows[1][selectedIndex]);
                            ucGSSW.PIBEdgeDistanceYE = Convert.ToDouble(geometricDT.Rows[5][selectedIndex]);

                            userControlLoadConditionsSpecialStructuralWallViewModel ucLSSW = ((userControlLoadConditionsSpecialStructuralWall)navBarGroupLoadConditions.Items[0]).DataContext as userControlLoadConditionsSpecialStructuralWallViewModel;
                            DataTable loadDT = Globals.Default.TestData.Tables["LoadConditions"];
                            selectedIndex = new Random().Next(2, loadDT.Columns.Count);

                            // Load rows 0 and 1 are read. Row 2, the second design class, is not
                            // used for this preset.
                            ucLSSW.SelectedLoadCondition = ucLSSW.LoadConditions.FirstOrDefault(l => l.Name.Contains(loadDT.Rows[0][selectedIndex].ToString().Substring(0, 4)));
                            ucLSSW.SelectedDesignClass1 = ucLSSW.DesignClass1.FirstOrDefault(l => l.Name.Contains(loadDT.Rows[1][selectedIndex].ToString().Substring(0, 4)));
                        }
                        catch (Exception ex)
                        {
                            // Logged with the SSW label and rethrown.
                            applicationLogger.ErrorAsync("Error while populating data SSW ", ex);
                            throw;
                        }
                        break;
                    // Starter bars reads installation rows 0 to 13, like lap splice without the
                    // RCI and transverse rows, but draws its column from 2.
                    case DesignPresets.StarterBars:
                        try
                        {
                            userControlPIRStarterBarsViewModel ucI = ((userControlPIRStarterBars)navBarGroupInstallationConditions.Items[0]).DataContext as userControlPIRStarterBarsViewModel;
                            DataTable dataTableInstallationConditions = Globals.Default.TestData.Tables["InstallationConditions"];
                            selectedIndex = new Random().Next(2, dataTableInstallationConditions.Columns.Count);
                            ucI.SelectedMaterial = ucI.Materials.FirstOrDefault(m => m.Name.Contains(dataTableInstallationConditions.Rows[0][selectedIndex].ToString().Substring(0, 4)));
                            ucI.LambdaA = Convert.ToDouble(dataTableInstallationConditions.Rows[4][selectedIndex]);
                            ucI.SelectedState = ucI.States.FirstOrDefault(m => m.Name.Contains(dataTableInstallationConditions.Rows[1][selectedIndex].ToString().Substring(0, 4)));
                            ucI.Strength = Convert.ToInt32(dataTableInstallationConditions.Rows[2][selectedIndex]);
                            ucI.MaterialTemperature = Convert.ToDouble(dataTableInstallationConditions.Rows[3][selectedIndex]);
                            ucI.TieReinforcement = Convert.ToBoolean(dataTableInstallationConditions.Rows[5][selectedIndex].ToString().ToLower());
                            ucI.SelectedDrillBitType = ucI.DrillBitTypes.FirstOrDefault(d => d.Name.Contains(dataTableInstallationConditions.Rows[6][selectedIndex].ToString().Substring(0, 4)));
                            ucI.SelectedHoleCondition = ucI.HoleConditions.FirstOrDefault(h => h.Name.Contains(dataTableInstallationConditions.Rows[7][selectedIndex].ToString().Substring(0, 2)));
                            ucI.AdhesiveTemp = Convert.ToInt32(dataTableInstallationConditions.Rows[8][selectedIndex]);
                            ucI.RPIRebarCoating = Convert.ToBoolean(dataTableInstallationConditions.Rows[9][selectedIndex].ToString().ToLower());
                            // The matched factor goes to the plural-named
                            // SelectedRPILocationFactors property, using the same exact double
                            // comparison as the other cases.
                            ucI.SelectedRPILocationFactors = ucI.RPILocationFactors.FirstOrDefault(t => t.Value == Convert.ToDouble(dataTableInstallationConditions.Rows[10][selectedIndex]));
                            ucI.RpiExcess = Convert.ToBoolean(dataTableInstallationConditions.Rows[11][selectedIndex]);
                            ucI.RPIAsReq = Convert.ToDouble(dataTableInstallationConditions.Rows[12][selectedIndex]);
                            ucI.RPIAsProv = Convert.ToDouble(dataTableInstallationConditions.Rows[13][selectedIndex]);

                            PIR_StarterBars_UCGeometricConditionsViewModel ucG = ((PIR_StarterBars_UCGeometricConditions)navBarGroupGeometricConditions.Items[0]).DataContext as PIR_StarterBars_UCGeometricConditionsViewModel;
                            DataTable dataTableGeometricConditions = Globals.Default.TestData.Tables["GeometricConditions"];
                            selectedIndex = new Random().Next(2, dataTableGeometricConditions.Columns.Count);
                            // Geometric rows 1, 5, 7 and 0 supply spacing, edge distance, end
                            // cover and thickness.
                            ucG.Spacing = Convert.ToDouble(dataTableGeometricConditions.Rows[1][selectedIndex]);
                            ucG.EdgeDistance = Convert.ToDouble(dataTableGeometricConditions.Rows[5][selectedIndex]);
                            ucG.EndCover = Convert.ToDouble(dataTableGeometricConditions.Rows[7][selectedIndex]);
                            ucG.Thickness = Convert.ToDouble(dataTableGeometricConditions.Rows[0][selectedIndex]);

                            userControlLoadConditionsStarterBarsViewModel ucL = ((userControlLoadConditionsStarterBars)navBarGroupLoadConditions.Items[0]).DataContext as userControlLoadConditionsStarterBarsViewModel;
                            DataTable dataTableLoadConditions = Globals.Default.TestData.Tables["LoadConditions"];
                            // The load table again gets its own draw, independent of the
                            // installation and geometric columns above.
                            selectedIndex = new Random().Next(2, dataTableLoadConditions.Columns.Count);
                            // Load rows 0 and 1 give the load condition and the first design class
                            // by four-character prefix.
                            ucL.SelectedLoadCondition = ucL.LoadConditions.FirstOrDefault(l => l.Name.Contains(dataTableLoadConditions.Rows[0][selectedIndex].ToString().Substring(0, 4)));
                            ucL.SelectedDesignClass1 = ucL.DesignClass1.FirstOrDefault(l => l.Name.Contains(dataTableLoadConditions.Rows[1][selectedIndex].ToString().Substring(0, 4)));
                        }
                        catch (Exception ex)
                        {
                            // Logged with the StarterBars label and rethrown to the outer handler.
                            applicationLogger.ErrorAsync("Error while populating data StarterBars ", ex);
                            throw;
                        }
                        break;
                    // Any other preset value leaves every view model unchanged and logs nothing.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // This is the last stop for any failure, which ends up logged twice. The exception
                // is not rethrown, so the caller carries on with whatever values were already
                // assigned.
                applicationLogger.ErrorAsync("Error in PopulateTestData ", ex);
            }

        }
    }
}
