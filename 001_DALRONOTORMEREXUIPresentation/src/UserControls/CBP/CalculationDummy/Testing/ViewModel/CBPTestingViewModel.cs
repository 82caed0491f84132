using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.Testing.ViewModel
{
    using Edge = DALRONO.TORMEREX.BusinessLogic.Models.Edge;
    public class CBPTestingViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {

        /// <summary>
        /// Null until the background load publishes a list. It also stays null if the workbook
        /// yields no tables or loading fails.
        /// </summary>
        private ObservableCollection<CBPModel> _data;
        /// <summary>
        /// Commands are created before the load starts, so they exist as soon as the view model
        /// does. The load task is started but never awaited, so the constructor returns at once and
        /// Data is set later from the worker thread. The task built by Task.WhenAll is never
        /// observed; errors are handled inside LoadDataFromExcel.
        /// </summary>
        public CBPTestingViewModel(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
            var loadExcelTask = Task.Factory.StartNew(() =>
            {
                LoadDataFromExcel();
            });
            var loadingExcelTask = Task.WhenAll(loadExcelTask);
           
        }

        private void LoadDataFromExcel()
        {
            try
            {
                ObservableCollection<CBPModel> model = new ObservableCollection<CBPModel>();
                // A null result, or a data set with no tables, skips the block below entirely:
                // Data keeps its previous value and no message is shown.
                DataSet testdataSet = LoadTestData.LoadDataFromExcel(DesignPresets.CbpTest, "C:\\TORMEREX Test Cases\\CBP.xlsx");
                if (testdataSet != null && testdataSet.Tables.Count > 0)
                {
                    DataTable installTable = testdataSet.Tables["Installation"];
                    DataTable geometricTable = testdataSet.Tables["Geometric"];
                    DataTable actionTable = testdataSet.Tables["Action"];
                    // All three sheets must exist and hold at least one row. Otherwise the thrown
                    // message, "Invalid Test Data.", reaches the user through the catch below.
                    if (installTable == null || installTable.Rows.Count == 0 || geometricTable == null || geometricTable.Rows.Count == 0 || actionTable == null || actionTable.Rows.Count == 0)
                        throw new Exception("Invalid Test Data.");
                    // The Installation sheet's row count drives the loop, and row i of each sheet
                    // forms one case. If Geometric or Action has fewer rows, indexing throws and
                    // the whole load is abandoned, since Data is only assigned after the loop.
                    for (int i = 0; i < installTable.Rows.Count; i++)
                    {
                        CBPModel cbpModel = new CBPModel();
                        //Installation Table
                        cbpModel.IsAnchorShear = Convert.ToBoolean(installTable.Rows[i]["IsAnchorShear"]);
                        cbpModel.IsAnchorTension = Convert.ToBoolean(installTable.Rows[i]["IsAnchorTension"]);
                        cbpModel.IsCloslySpaced = Convert.ToBoolean(installTable.Rows[i]["IsCloslySpaced"]);
                        cbpModel.IsSupplemental = Convert.ToBoolean(installTable.Rows[i]["IsSupplemental"]);
                        cbpModel.LongTerm = installTable.Rows[i]["LongTerm"].ToString();
                        cbpModel.ShortTerm = installTable.Rows[i]["ShortTerm"].ToString();    
                        cbpModel.Strength = Convert.ToDouble(installTable.Rows[i]["Strength"]);
                        cbpModel.SelectedDirection = new Direction() { Value = Convert.ToInt32(installTable.Rows[i]["SelectedDirection"]) };
                        cbpModel.SelectedEdge = new Edge() { Value = Convert.ToInt32(installTable.Rows[i]["SelectedEdge"]) };
                        cbpModel.SelectedHoleCondition = new HoleCondition() { Value = installTable.Rows[i]["SelectedHoleCondition"].ToString() };
                        cbpModel.SelectedLoadState = new LoadState() { Value = Convert.ToInt32(installTable.Rows[i]["SelectedLoadState"]) } ;
                        cbpModel.SelectedLocation = installTable.Rows[i]["SelectedLocation"].ToString();
                        cbpModel.SelectedMethod = new Method() { Value = Convert.ToInt32(installTable.Rows[i]["SelectedMethod"]) };
                        cbpModel.SelectedSpacingShear = new SpacingShear() { Value = Convert.ToInt32(installTable.Rows[i]["SelectedSpacingShear"]) };
                        cbpModel.SelectedSpacingTension = new SpacingTension() { Value = Convert.ToInt32(installTable.Rows[i]["SelectedSpacingTension"]) } ;
                        cbpModel.SelectedTemperatureRange = new TemperatureRange() { ShortTermValue = (double)(Convert.ToInt32(installTable.Rows[i]["SelectedTemperatureRangeShortTermValue"])), LongTermValue = (double)(Convert.ToInt32(installTable.Rows[i]["SelectedTemperatureRangeLongTermValue"])) };
                        // Strength limits also go through Convert.ToInt32 before the cast, so
                        // fractional limits arrive rounded.
                        cbpModel.SelectedType = new BusinessLogic.Models.BaseMaterialType() { Value = Convert.ToInt32(installTable.Rows[i]["SelectedBaseMaterialType"]), StrengthMaximum = (double)(Convert.ToInt32( installTable.Rows[i]["StrengthMaximum"])), StrengthMinimum = (double)(Convert.ToInt32(installTable.Rows[i]["StrengthMinimum"])) };
                        cbpModel.SelectedState = new State() { Value = installTable.Rows[i]["SelectedState"].ToString() };
                        //Geometric Table
                        cbpModel.BaseMaterialThickness = Convert.ToDouble(geometricTable.Rows[i]["BaseMaterialThickness"]);
                        cbpModel.BasePlateThickness = Convert.ToDouble(geometricTable.Rows[i]["BasePlateThickness"]);
                        cbpModel.DegofRestraint = Convert.ToInt32(geometricTable.Rows[i]["DegofRestraint"]);
                        cbpModel.EdgeCxMinus = geometricTable.Rows[i]["EdgeCxMinus"].ToString();
                        cbpModel.EdgeCxPlus = geometricTable.Rows[i]["EdgeCxPlus"].ToString();
                        cbpModel.EdgeCyMinus = geometricTable.Rows[i]["EdgeCyMinus"].ToString();
                        cbpModel.EdgeCyPlus = geometricTable.Rows[i]["EdgeCyPlus"].ToString();
                        cbpModel.GroutStrength = Convert.ToInt32(geometricTable.Rows[i]["GroutStrength"]);
                        cbpModel.IsEdgeCxMinus = Convert.ToBoolean(geometricTable.Rows[i]["IsEdgeCxMinus"]);
                        cbpModel.IsEdgeCxPlus = Convert.ToBoolean(geometricTable.Rows[i]["IsEdgeCxPlus"]);
                        cbpModel.IsEdgeCyMinus = Convert.ToBoolean(geometricTable.Rows[i]["IsEdgeCyMinus"]);
                        cbpModel.IsEdgeCyPlus = Convert.ToBoolean(geometricTable.Rows[i]["IsEdgeCyPlus"]);
                        cbpModel.LocationX = Convert.ToDouble(geometricTable.Rows[i]["LocationX"]);
                        cbpModel.LocationY = Convert.ToDouble(geometricTable.Rows[i]["LocationY"]);
                        cbpModel.SelectedPatternType = new PatternType() { Value = Convert.ToInt32(geometricTable.Rows[i]["SelectedPatternType"]) };
                        cbpModel.SelectedPlateShape = new PlateShape() { Value = Convert.ToInt32(geometricTable.Rows[i]["SelectedPlateShape"]) };
                        cbpModel.SelectedProfileMember = new ProfileMember() { Value = Convert.ToInt32(geometricTable.Rows[i]["SelectedProfileMember"]) };
                        cbpModel.SelectedProfileType = new ProfileType() { Value = Convert.ToInt32(geometricTable.Rows[i]["SelectedProfileType"]) };
                        cbpModel.SelectedStandoffType = new StandoffType() { Value = Convert.ToInt32(geometricTable.Rows[i]["SelectedStandoffType"]) };
                        ((IuserControlRectangularslabGeometricViewModel)cbpModel).SelectedType = new BusinessLogic.Models.BaseMaterialForm() { Value = Convert.ToInt32(geometricTable.Rows[i]["SelectedType"]) };
                        cbpModel.StandoffDistance = Convert.ToDouble(geometricTable.Rows[i]["StandoffDistance"]);
                        ((IuserControlRectangularslabGeometricViewModel)cbpModel).Strength = Convert.ToInt32(geometricTable.Rows[i]["Strength"]);
                        //Action
                        cbpModel.CoverBase = Convert.ToDouble(actionTable.Rows[i]["CoverBase"]);
                        cbpModel.CoverEdge = Convert.ToDouble(actionTable.Rows[i]["CoverEdge"]);
                        cbpModel.ForceXAxis = Convert.ToDouble(actionTable.Rows[i]["ForceXAxis"]);
                        cbpModel.ForceYAxis = Convert.ToDouble(actionTable.Rows[i]["ForceYAxis"]);
                        cbpModel.ForceZAxis = Convert.ToDouble(actionTable.Rows[i]["ForceZAxis"]);
                        cbpModel.IsResultsinASD = Convert.ToBoolean(actionTable.Rows[i]["IsResultsinASD"]);
                        cbpModel.IsShorttermLoading = Convert.ToBoolean(actionTable.Rows[i]["IsShorttermLoading"]);
                        cbpModel.IsTorquedAnchor = Convert.ToBoolean(actionTable.Rows[i]["IsTorquedAnchor"]);
                        cbpModel.LoadReversalX = Convert.ToInt32(actionTable.Rows[i]["LoadReversalX"]);
                        cbpModel.LoadReversalY = Convert.ToInt32(actionTable.Rows[i]["LoadReversalY"]);
                        cbpModel.MomentXAxis = Convert.ToDouble(actionTable.Rows[i]["MomentXAxis"]);
                        cbpModel.MomentYAxis = Convert.ToDouble(actionTable.Rows[i]["MomentYAxis"]);
                        cbpModel.MomentZAxis = Convert.ToDouble(actionTable.Rows[i]["MomentZAxis"]);
                        cbpModel.SelectedBaseCondition = new BaseCondition() { Value = Convert.ToInt32(actionTable.Rows[i]["SelectedBaseCondition"]) };
                        cbpModel.SelectedLoadcombination = new LoadCombination() { Value = Convert.ToInt32(actionTable.Rows[i]["SelectedLoadcombination"]) };
                        // Replaces the LoadState set from the Installation sheet earlier in this
                        // row.
                        cbpModel.SelectedLoadState = new LoadState() { Value = Convert.ToInt32(actionTable.Rows[i]["SelectedLoadState"]) };
                        // This column is named SeismicConditionNSelected, unlike the
                        // Selected-prefixed pattern of its neighbours.
                        cbpModel.SelectedSeismicConditionN = new SeismicConditionN() { Value = Convert.ToInt32(actionTable.Rows[i]["SeismicConditionNSelected"]) };
                        cbpModel.SelectedSeismicConditionV = new SeismicConditionV() { Value = Convert.ToInt32(actionTable.Rows[i]["SelectedSeismicConditionV"]) };
                        cbpModel.SustainedLoadN = Convert.ToInt32(actionTable.Rows[i]["SustainedLoadN"]);
                        model.Add(cbpModel);
                    }
                    // Published in one assignment, so a bound grid never sees a half-filled list.
                    // The setter runs on the background thread and raises PropertyChanged there.
                    Data = model;
                }
            }
            catch (Exception ex)
            {
                // The load runs off the UI thread, and a WPF window must be shown on the
                // dispatcher's thread. Invoke blocks the worker until the box is closed.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    WPFMessageBox.Show("Error", "Error while loading data." + Environment.NewLine + ex.Message, WPFMessageBoxButtons.OK);

                });
            }
        }

        #region Commands
        public ICommand Calculate { get; set; }
        public ICommand CloseButtonCommand { get; set; }
        public ICommand DragCommand { get; set; }
        private void InitializeCommands()
        {
            Logger.DebugAsync(
            "Initializing commands for CBPTesting",
            new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });
            CloseButtonCommand = CreateCommand(() => OnCloseButtonClick(), () => true, nameof(CloseButtonCommand));
            // Built directly as a CustomCommand with object-parameter handlers, unlike the other
            // two commands, which go through CreateCommand.
            DragCommand = new CustomCommand(OnDragClick, CanDrag);
            Calculate = CreateCommand(() => OnCalculate(), () => true, nameof(Calculate));
            Logger.DebugAsync("Commands initialized successfully");
        }

        private bool CanDrag(object obj)
        {
            return true;
        }

        private void OnDragClick(object obj)
        {
            try
            {
                // SingleOrDefault throws if more than one window reports IsActive; the catch logs
                // that. With no active window the drag is skipped.
                var parentWindow = Application.Current.Windows
                                            .OfType<Window>()
                                            .SingleOrDefault(x => x.IsActive);

                if (parentWindow == null)
                {
                    return;
                }
                // WPF's DragMove throws InvalidOperationException unless the left mouse button is
                // down, and that is logged below as well.
                parentWindow.DragMove();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while CBP testing OnDragClick", ex);
            }
        }

        private void OnCloseButtonClick()
        {
            try
            {
                Logger.LogEvent("CBP testing close button clicked");
                // Closes whichever window is active when the command runs, which is the test
                // window when its own button is clicked.
                var parentWindow = Application.Current.Windows
                                    .OfType<Window>()
                                    .SingleOrDefault(x => x.IsActive);
                if (parentWindow == null)
                {
                    return;
                }
                parentWindow.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while CBP testing OnCloseButtonClick", ex);
            }
        }

        /// <summary>
        /// Applies each loaded test case to the open slab design and calculates it: the inputs of
        /// the three sheets are set on the design's properties of the same name without a
        /// calculation each, then the design is calculated once and its tension, shear and
        /// interaction utilisations are shown in the case's row (N, V, I).
        /// </summary>
        private void OnCalculate()
        {
            try
            {
                // The slab and its design object are shared instances. Properties with no matching
                // CBPModel property keep whatever value they held before, from an earlier case or
                // from the UI.
                var slab = BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance;
                var design = slab._rectangularSlabBusinessObject;
                // When Data is still null, the loop runs over an empty collection and nothing
                // happens.
                foreach (CBPModel testCase in Data ?? new ObservableCollection<CBPModel>())
                {
                    design.CanCalculate = false;
                    foreach (PropertyInfo input in typeof(CBPModel).GetProperties())
                    {
                        PropertyInfo target = design.GetType().GetProperty(input.Name);
                        // A same-named property of an incompatible type is skipped without notice.
                        // Reflection applies no numeric widening, so an int source such as
                        // DegofRestraint is not written into a double target.
                        if (target != null && target.CanWrite && target.PropertyType.IsAssignableFrom(input.PropertyType))
                        {
                            target.SetValue(design, input.GetValue(testCase));
                        }
                    }
                    // The two SelectedType inputs: the base material type (Installation sheet) and the
                    // base material form (Geometric sheet), which the design holds as SelectedType.
                    design.SelectedBaseMaterialType = testCase.SelectedType;
                    design.SelectedType = ((IuserControlRectangularslabGeometricViewModel)testCase).SelectedType;
                    design.CanCalculate = true;
                    slab.CalculateRectangularSlab();
                    testCase.N = design.result.Tension.DCR;
                    testCase.V = design.result.Shear.DCR;
                    testCase.I = design.result.Interaction.Interact;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while CBP testing OnCalculate", ex);
            }
        }


        #endregion
        /// <summary>
        /// Replacing the whole collection raises "Data", so a bound grid rebinds to the new list.
        /// </summary>
        public ObservableCollection<CBPModel> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this class's own PropertyChanged event, which is the one the Data setter uses.
        /// With no subscriber nothing happens.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
