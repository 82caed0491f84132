/*
 * Hosts an Eyeshot 3D viewport that draws finite-element stress results as a colored plate mesh,
 * with toolbar buttons, popups and checkboxes that change how the result is shown. The constructor
 * sets up the viewport and its four toolbar buttons and hooks InitializeScene. Once the scene
 * exists, and again whenever a heat map radio button is checked,
 * LoadHeatmapBySelectedFeaHeatmapType runs LoadFEAHeatMap. LoadFEAHeatMap turns the first load
 * case's vertices and von Mises stresses into a mesh colored per vertex, plus anchor-number and
 * max-stress labels, scaled either to the peak stress or to a yield limit. The label toggles find
 * those labels by the Uid strings set there and copy checkbox state into Globals.Default, and
 * several handlers first close extra document tabs through CloseTabs.
 */
#pragma warning disable IDE0017, IDE0059, IDE0028
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.FEA.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using Microsoft.Win32;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.FEA
{
    /// <summary>
    /// Interaction logic for FEAOutput3D.xaml
    /// </summary>
    public partial class FEAOutput3D : UserControl
    {

        #region Member Variables

        /// <summary>
        /// The wrapped mesh that is actually added to the viewport; it is kept so the next
        /// LoadFEAHeatMap call can remove it before building a new one.
        /// </summary>
        MultiColorMapMesh _multiColoredMesh;
        /// <summary>
        /// Mesh with one RGB color per vertex that LoadFEAHeatMap builds and _multiColoredMesh
        /// wraps; it is kept so the next load can remove it and start again.
        /// </summary>
        Mesh _baseMesh;
        /// <summary>
        /// Shared model handed to the constructor by Instance; it is built with its defaults and is
        /// not filled in by this class.
        /// </summary>
        private static readonly FEAOutputModel _fEAOutputModel = new FEAOutputModel();
        /// <summary>
        /// Single instance created lazily by Instance under _lockObject.
        /// </summary>
        private static FEAOutput3D _fEAOutput3D;
        private static readonly object _lockObject = new object();
        /// <summary>
        /// Replaced in the constructor by the DataContext taken from the service locator, so the
        /// handlers use that object.
        /// </summary>
        private FEALayoutViewModel _fEALayoutViewModel = ServiceLocator.GetRequiredService<FEALayoutViewModel>();
        /// <summary>
        /// Written by ShowOrHideMeshOutLines to follow the mesh-outline checkbox.
        /// </summary>
        private bool _isTriangleVisible = true;
        private readonly bool _isActiveHide = true;
        private FEAOutputModel _fEAOutput = new FEAOutputModel();
        /// <summary>
        /// Yield strength given to the constructor; the yield heat map uses it only when both it
        /// and _safetyFactor are above zero.
        /// </summary>
        private readonly double _yieldStrength;
        /// <summary>
        /// Factor multiplied with _yieldStrength to set the top of the color scale in the yield
        /// heat map.
        /// </summary>
        private readonly double _safetyFactor;
        /// <summary>
        /// Set from the isActive argument at the start of LoadFEAHeatMap and read there to choose
        /// between scaling to yield and scaling to the peak stress.
        /// </summary>
        private bool _isHeatMapShowForYieldStrength;
        private IApplicationLogger applicationLogger;

        #endregion

        #region Constructors
        /// <summary>
        /// Builds the viewport and wires its toolbar. Any failure is only logged, so the control
        /// can end up partly set up rather than failing to construct. strength and safetyFactorVal
        /// default to 0, which makes the yield heat map fall back to the rectangular slab business
        /// object.
        /// </summary>
        public FEAOutput3D(FEAOutputModel FEAResolverResult, double strength = 0, double safetyFactorVal = 0)
        {
            try
            {
                // Must run first, because every later line works on Design_FEA, which this call
                // creates.
                InitializeComponent();
                applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
                DataContext = ServiceLocator.GetRequiredService<FEALayoutViewModel>();
                _fEAOutput = FEAResolverResult;
                _yieldStrength = strength;
                _safetyFactor = safetyFactorVal;
                _isHeatMapShowForYieldStrength = false;
                devDept.LicenseManager.Unlock("YOUR-EYESHOT-LICENSE-KEY");
                // The field now points at the same object the XAML bindings see through
                // DataContext.
                _fEALayoutViewModel = (FEALayoutViewModel)DataContext;
                Design_FEA.Entities.Clear();
                Design_FEA.ActionMode = devDept.Eyeshot.actionType.None;
                Design_FEA.Invalidate();
                Design_FEA.Rendered.ShadowMode = devDept.Graphics.shadowType.None;
                Design_FEA.Rendered.ShowEdges = false;
                Design_FEA.Renderer = devDept.Eyeshot.Control.rendererType.Native;
                Design_FEA.AskForHardwareAcceleration = Properties.Settings.Default.IsHardwareAccelarationEnable;
                Design_FEA.ActiveViewport.Grid.Visible = false;
                // The new toolbar keeps only the existing Home button at index 0, then adds
                // show/hide controls at 1, heat map at 2 and export at 3. Every handler below
                // reaches its button by these indices.
                var buttonList = new List<devDept.Eyeshot.Control.ToolBarButton> { Design_FEA.ActiveViewport.ToolBar.Buttons[0] }; // Home
                var _object1 = BitmapImageCache.OptimizeImageForUI("show.png");
                var _object1Active = BitmapImageCache.OptimizeImageForUI("active_show.png");
                buttonList.Add(new devDept.Eyeshot.Control.ToolBarButton(_object1, "AutohideButton", "Show or Hide Controls", devDept.Eyeshot.Control.ToolBarButton.styleType.ToggleButton, true, true, _object1Active, _object1Active));
                var _object2 = BitmapImageCache.OptimizeImageForUI("Heatmap_Inactive.png");
                var _object2Active = BitmapImageCache.OptimizeImageForUI("Heatmap_Active.png");
                var title = string.Format(LocalizedText.PlateStressHoverTextModel, Environment.NewLine);
                buttonList.Add(new devDept.Eyeshot.Control.ToolBarButton(_object2, "PlateAnalysisOnYieldStrength", title, devDept.Eyeshot.Control.ToolBarButton.styleType.ToggleButton, true, true, _object2Active, _object2Active));
                var _object3 = BitmapImageCache.OptimizeImageForUI("download.png");
                var _object3Active = BitmapImageCache.OptimizeImageForUI("active_download.png");
                buttonList.Add(new devDept.Eyeshot.Control.ToolBarButton(_object3, "ExportFEAData", LocalizedText.FeaDataExport, devDept.Eyeshot.Control.ToolBarButton.styleType.ToggleButton, true, true, _object3Active, _object3Active)); //exportData

                // Replaces the whole toolbar with the four-button list, so any other built-in
                // buttons are dropped.
                Design_FEA.ActiveViewport.ToolBar.Buttons = new devDept.Eyeshot.Control.ToolBarButtonList(Design_FEA.ActiveViewport.ToolBar, buttonList);
                Design_FEA.ActiveViewport.ToolBar.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                // Runs after the toolbar is assigned and before the Click handlers are attached to
                // Buttons[0] to Buttons[3].
                Design_FEA.CompileUserInterfaceElements();
                // Each handler is removed before it is added, so one click never runs the same
                // handler twice.
                Design_FEA.ActiveViewport.ToolBar.Buttons[1].Click -= ShowOrHideControlsEventhandler;
                Design_FEA.ActiveViewport.ToolBar.Buttons[2].Click -= FEAAnalysisOnYieldStrengthViewClickEventHandler;
                Design_FEA.ActiveViewport.ToolBar.Buttons[0].Click += HomeViewClickEventHandler; // Home
                Design_FEA.ActiveViewport.ToolBar.Buttons[2].Click += FEAAnalysisOnYieldStrengthViewClickEventHandler;
                Design_FEA.ActiveViewport.ToolBar.Buttons[1].Click += ShowOrHideControlsEventhandler;
                Design_FEA.ActiveViewport.ToolBar.Buttons[3].Click -= ExportFEADataEventHandler;
                Design_FEA.ActiveViewport.ToolBar.Buttons[3].Click += ExportFEADataEventHandler; //exportData
                // Any mouse press in the viewport closes the open popups (see
                // ShowOrHidePopupMouseEventHandler).
                Design_FEA.MouseDown += new System.Windows.Input.MouseButtonEventHandler(ShowOrHidePopupMouseEventHandler);

                Design_FEA.ButtonStyle.Size = 25;
                Design_FEA.FontSize = 12.0;
                Design_FEA.ActiveViewport.Camera.ProjectionMode = devDept.Eyeshot.projectionType.Perspective;
                Design_FEA.ActiveViewport.DisplayMode = devDept.Eyeshot.displayType.Shaded;
                Design_FEA.Invalidate();
                // The heat map is built when the viewport initializes its scene, not here; by then
                // the toolbar and legend it writes to exist.
                Design_FEA.InitializeScene += LoadFEAModel;
            }
            catch (devDept.EyeshotException ex)
            {
                // Logged without awaiting and not rethrown, so construction carries on.
                applicationLogger.ErrorAsync("FEA : EyeshotException in function FEAOutput3D: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function FEAOutput3D(): ", ex);
            }
        }
        /// <summary>
        /// Lazily creates one shared control with double-checked locking: the outer null check
        /// skips the lock once the instance exists, and the inner check stops two threads that both
        /// passed the outer check from building two controls. The instance is built from the static
        /// _fEAOutputModel with zero strength and safety factor.
        /// </summary>
        public static FEAOutput3D Instance
        {
            get
            {
                if (_fEAOutput3D == null)
                {
                    lock (_lockObject)
                    {
                        if (_fEAOutput3D == null)
                        {
                            _fEAOutput3D = new FEAOutput3D(_fEAOutputModel);
                            return _fEAOutput3D;
                        }
                        else
                        {
                            return _fEAOutput3D;
                        }
                    }
                }
                else
                {
                    return _fEAOutput3D;
                }
            }
        }
        #endregion Constructors

        #region Events

        /// <summary>
        /// Asks the user for a target .txt file under the app settings folder's FEAData subfolder
        /// and has the view model write the heat map data there. A success message appears only
        /// when CreateFEADataFile returns true. Cancelling the dialog or a false return shows
        /// nothing, and exceptions are only logged.
        /// </summary>
        private void ExportFEADataEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("ExportFEADataEventHandler - Exporting Finite Element Analysis data");
                Design_FEA.EnableToolTip(false);
                string documentFolder = Path.Combine(Globals.Default.AppSettingsFolderPath, "FEAData");
                SaveFileDialog saveFileDialog = new()
                {
                    InitialDirectory = documentFolder,
                    FileName = "FEAHeatmapData.txt",
                    Title = LocalizedText.FeaDataExport,
                    CheckPathExists = true,
                    DefaultExt = "txt",
                    Filter = "txt files (*.txt)|*.txt",
                    FilterIndex = 2,
                    RestoreDirectory = true
                };
                // ShowDialog returns bool?, so only an explicit true (the user pressed Save) goes
                // on; false and null both skip the export.
                if (saveFileDialog.ShowDialog(Window.GetWindow(this)) == true)
                {
                    string fileName = saveFileDialog.FileName;
                    bool isFeaDataCreated = _fEALayoutViewModel.CreateFEADataFile(fileName);
                    if (isFeaDataCreated)
                    {
                        WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.FeaDataExportSuccessfully, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function ExportFEADataEventHandler: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function ExportFEADataEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// A press anywhere in the viewport closes whichever of the two popups is open and resets
        /// that popup's toolbar icon. A popup that is already closed is left alone.
        /// </summary>
        private void ShowOrHidePopupMouseEventHandler(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Design_FEA.EnableToolTip(false);
                // Closes the show/hide controls popup and puts button 1 back to its idle image.
                if (_fEALayoutViewModel.IsAutoHidePopupOpen == true)
                {
                    _fEALayoutViewModel.IsAutoHidePopupOpen = false;
                    Design_FEA.ActiveViewport.ToolBar.Buttons[1].Image = BitmapImageCache.OptimizeImageForUI("show.png");
                    Design_FEA.ActiveViewport.ToolBar.Buttons[1].HoverImage = BitmapImageCache.OptimizeImageForUI("active_show.png");
                }
                // Closes the heat map type popup attached to button 2.
                if (FEAHeatmapType.IsOpen == true)
                {
                    FEAHeatmapType.IsOpen = false;
                    Design_FEA.ActiveViewport.ToolBar.Buttons[2].Image = BitmapImageCache.OptimizeImageForUI("Heatmap_Active.png");
                    Design_FEA.ActiveViewport.ToolBar.Buttons[2].HoverImage = BitmapImageCache.OptimizeImageForUI("Heatmap_Active.png");
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function ShowOrHidePopupMouseEventHandler: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function ShowOrHidePopupMouseEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Switches the viewport to the view picked on the view cube. Front and Back also zoom to
        /// fit with a margin of 60, so the plate fills the view when seen face-on. Every other view
        /// keeps the current zoom.
        /// </summary>
        private void ViewCubeIcon_Click(object sender, devDept.Eyeshot.Control.Workspace.ViewChangedEventArgs e)
        {
            try
            {
                switch (e.ViewType)
                {
                    case devDept.Eyeshot.viewType.Front:
                        Design_FEA.SetView(devDept.Eyeshot.viewType.Front);
                        Design_FEA.ZoomFit(60);
                        Design_FEA.Invalidate();
                        break;
                    case devDept.Eyeshot.viewType.Back:
                        Design_FEA.SetView(devDept.Eyeshot.viewType.Back);
                        Design_FEA.ZoomFit(60);
                        Design_FEA.Invalidate();
                        break;
                    default:
                        Design_FEA.SetView(e.ViewType);
                        Design_FEA.Invalidate();
                        break;
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function ViewCubeIcon_Click: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function ViewCubeIcon_Click(): ", ex);
            }
        }
        /// <summary>
        /// Resets the viewport for a new plate. It removes every entity, turns rotate and zoom back
        /// on, switches to pick selection and clears the yield heat map flag. designPreset is not
        /// read.
        /// </summary>
        public void SeFEA3DPlate(DesignPresets designPreset)
        {
            try
            {
                Design_FEA.Entities.Clear();
                Design_FEA.Entities.Regen();
                Design_FEA.Invalidate();
                Design_FEA.ActiveViewport.Rotate.Enabled = true;
                Design_FEA.ActiveViewport.Zoom.Enabled = true;
                Design_FEA.ActionMode = devDept.Eyeshot.actionType.SelectVisibleByPick;
                _isHeatMapShowForYieldStrength = false;
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function SeFEA3DPlate: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function SeFEA3DPlate(): ", ex);
            }
        }
        /// <summary>
        /// Handler for InitializeScene; it rebuilds the heat map for whichever type is currently
        /// selected in Globals.Default.
        /// </summary>
        public void LoadFEAModel(object sender, EventArgs e)
        {
            LoadHeatmapBySelectedFeaHeatmapType();
        }
        /// <summary>
        /// Toolbar button 1 toggles the controls popup. The view model flag drives the popup, and
        /// the button image is swapped so the active icon shows while the popup is open.
        /// </summary>
        private void ShowOrHideControlsEventhandler(object sender, EventArgs e)
        {
            try
            {
                Design_FEA.EnableToolTip(false);
                applicationLogger.LogEvent("ShowOrHideControlsEventhandler");
                if (_fEALayoutViewModel.IsAutoHidePopupOpen == true)
                {
                    _fEALayoutViewModel.IsAutoHidePopupOpen = false;
                    Design_FEA.ActiveViewport.ToolBar.Buttons[1].Image = BitmapImageCache.OptimizeImageForUI("show.png");
                    Design_FEA.ActiveViewport.ToolBar.Buttons[1].HoverImage = BitmapImageCache.OptimizeImageForUI("active_show.png");
                }
                else
                {
                    _fEALayoutViewModel.IsAutoHidePopupOpen = true;
                    Design_FEA.ActiveViewport.ToolBar.Buttons[1].Image = BitmapImageCache.OptimizeImageForUI("active_show.png");
                    Design_FEA.ActiveViewport.ToolBar.Buttons[1].HoverImage = BitmapImageCache.OptimizeImageForUI("active_show.png");
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function ShowOrHideControlsEventhandler : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function ShowOrHideControlsEventhandler(): ", ex);
            }
        }
        /// <summary>
        /// Builds a WPF pack URI to a file in the application's Resources/ToolBar_ArrowIcons
        /// folder. The name is appended as given, with no check that the resource exists.
        /// </summary>
        Uri GetUriFromResource(string ResourceFilename)
        {
            Uri uri = new Uri("pack://application:,,,/Resources/ToolBar_ArrowIcons/" + ResourceFilename);
            return uri;
        }

        /// <summary>
        /// Mesh-outline checkbox handler. It closes extra tabs, then applies the checkbox state to
        /// the display mode and refreshes the viewport.
        /// </summary>
        private void btn_HideTriangles_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("btn_HideTriangles_Click - Show or hide mesh outlines on model");
                // To close all the additional views when user checks or unchecks mesh outlines.
                CloseTabs();
                // Sets the popup flag to open so changing the checkbox does not dismiss the
                // controls popup it sits in.
                _fEALayoutViewModel.IsAutoHidePopupOpen = true;
                ShowOrHideMeshOutLines();
                Design_FEA.Refresh();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function btn_HideTriangles_Click : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in btn_HideTriangles_Click(): ", ex);
            }
        }
        /// <summary>
        /// Anchor-numbering checkbox handler. It closes extra tabs, keeps the controls popup open,
        /// then shows or hides the anchor labels.
        /// </summary>
        private void btn_AnchorNumbering_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("btn_AnchorNumbering_Click - Show or hide anchor numbering on model");
                // To close all the additional views when user checks or unchecks anchors with numbering.
                CloseTabs();
                _fEALayoutViewModel.IsAutoHidePopupOpen = true;
                ShowOrHideAnchorNumbering();
                Design_FEA.Refresh();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function btn_AnchorNumbering_Click : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in btn_AnchorNumbering_Click(): ", ex);
            }
        }
        /// <summary>
        /// Shows or hides every viewport label whose Uid is "anchorNumber", as set in
        /// LoadFEAHeatMap, to match the checkbox. The state is also stored in Globals.Default. With
        /// no labels, nothing changes beyond that stored flag.
        /// </summary>
        public void ShowOrHideAnchorNumbering()
        {
            try
            {
                // IsChecked is bool?; the cast assumes the checkbox never holds the indeterminate
                // (null) state, which would throw here and only be logged.
                var check = (bool)btn_FEAAnchorNumbering.IsChecked;
                Globals.Default.IsFEAAnchorNumberingChecked = check;
                if (check == true && Design_FEA.ActiveViewport.Labels != null && Design_FEA.ActiveViewport.Labels.Count() > 0)
                {
                    foreach (var obj in Design_FEA.ActiveViewport.Labels)
                    {
                        // The Uid is read through UIElement, which is how these labels carry the
                        // tag set when they were created.
                        if (((System.Windows.UIElement)obj).Uid == "anchorNumber")
                        {
                            obj.Visible = true;
                        }
                    }
                }
                if (check == false && Design_FEA.ActiveViewport.Labels != null && Design_FEA.ActiveViewport.Labels.Count() > 0)
                {
                    foreach (var obj in Design_FEA.ActiveViewport.Labels)
                    {
                        if (((System.Windows.UIElement)obj).Uid == "anchorNumber")
                        {
                            obj.Visible = false;
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function ShowOrHideAnchorNumbering : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function FEA ShowOrHideAnchorNumbering(): ", ex);
            }
        }
        /// <summary>
        /// Maps the mesh-outline checkbox to the viewport display mode: checked uses Shaded and
        /// unchecked uses Rendered. The state is copied to Globals.Default and _isTriangleVisible.
        /// </summary>
        public void ShowOrHideMeshOutLines()
        {
            try
            {
                var check = (bool)btn_HideTriangles.IsChecked;
                Globals.Default.IsFEAMeshOutlinesChecked = check;

                if (check == true)
                {
                    _isTriangleVisible = true;
                    Design_FEA.ActiveViewport.DisplayMode = devDept.Eyeshot.displayType.Shaded;
                    Design_FEA.Refresh();
                }
                else
                {
                    _isTriangleVisible = false;
                    Design_FEA.ActiveViewport.DisplayMode = devDept.Eyeshot.displayType.Rendered;
                    Design_FEA.Refresh();
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function ShowOrHideMeshOutLines : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function FEA ShowOrHideMeshOutLines(): ", ex);
            }
        }

        /// <summary>
        /// Toolbar Home button. It returns to pick selection and the front view, then zooms to fit
        /// with a margin of 60, as in the load path.
        /// </summary>
        public void HomeViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("HomeViewClickEventHandler");
                Design_FEA.EnableToolTip(false);
                Design_FEA.ActionMode = devDept.Eyeshot.actionType.SelectVisibleByPick;
                Design_FEA.SetView(devDept.Eyeshot.viewType.Front);
                Design_FEA.ZoomFit(60);
                Design_FEA.Invalidate();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function HomeViewClickEventHandler : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in HomeViewClickEventHandler(): ", ex);
            }
        }

        #endregion

        #region Private Methods       
        /// <summary>
        /// Rebuilds the stress heat map from _fEAOutput. It first removes the previous meshes, then
        /// colors each vertex by its von Mises stress from the first load case, builds the
        /// triangles, and adds the anchor-number and max-stress labels. isActive true scales colors
        /// to the yield limit (yield strength times safety factor); false scales them to the
        /// highest computed stress. With no vertices or no triangles, it instead closes the
        /// "FEAModel" tabs in the main window.
        /// </summary>
        private void LoadFEAHeatMap(bool isActive)
        {
            try
            {
                _isHeatMapShowForYieldStrength = isActive;
                // Old meshes are removed before any data check, so an empty result still clears
                // the previous picture.
                if (_multiColoredMesh != null)
                {
                    Design_FEA.Entities.Remove(_multiColoredMesh);
                }
                if (_baseMesh != null)
                {
                    Design_FEA.Entities.Remove(_baseMesh);
                }
                _baseMesh = null;
                _multiColoredMesh = null;
                // Requires at least one vertex and one triangle. LoadCaseResultList[0] and its
                // StressList are then read without their own checks.
                if (_fEAOutput != null && _fEAOutput.VertexList != null && _fEAOutput.VertexList.Count > 0 && _fEAOutput.TriangleList != null && _fEAOutput.TriangleList.Count > 0)
                {

                    devDept.Geometry.Point3D[] vertexArray = new devDept.Geometry.Point3D[_fEAOutput.VertexList.Count];
                    devDept.Geometry.IndexTriangle[] triangleArray = new devDept.Geometry.IndexTriangle[_fEAOutput.TriangleList.Count];
                    _baseMesh = new Mesh(Mesh.natureType.MulticolorSmooth);
                    // Peak von Mises stress of the first load case, in display units; it is the
                    // default top of the color scale.
                    var MaxStressPoint = UnitConversions.ConvertFEAOutputPressures(_fEAOutput.LoadCaseResultList[0].StressList.Max(o => o.VonMisesStress));
                    // The same peak, kept separately for the max label text, so the label still
                    // shows the real peak when MaxStressPoint is replaced by the yield limit
                    // below.
                    var valueToBeShown = UnitConversions.ConvertFEAOutputPressures(_fEAOutput.LoadCaseResultList[0].StressList.Max(o => o.VonMisesStress));
                    // Metric values keep two decimals and imperial values are rounded to whole
                    // numbers, matching the legend format strings set further down.
                    valueToBeShown = Globals.Default.ToCurrentDesignUnit == BusinessLogic.Codes.DesignUnit.Metric ? System.Math.Round(valueToBeShown, 2) : System.Math.Round(valueToBeShown);
                    // Finds the vertex carrying the peak by comparing converted stresses to the
                    // converted maximum. When several vertices tie, the first one in StressList is
                    // used.
                    var maxVertexId = _fEAOutput.LoadCaseResultList[0].StressList.FirstOrDefault(v => UnitConversions.ConvertFEAOutputPressures(v.VonMisesStress) == MaxStressPoint).Vertex_ID;
                    var legend = Design_FEA.ActiveViewport.Legends.ToList().FirstOrDefault();
                    var hoverTextModel = string.Format(LocalizedText.PlateStressHoverTextModel, Environment.NewLine);
                    // In yield mode the top of the scale becomes the allowed stress, so stresses
                    // beyond it land above the color range. After this if/else the flag holds the
                    // opposite of isActive.
                    if (_isHeatMapShowForYieldStrength == true)
                    {
                        _isHeatMapShowForYieldStrength = false;
                        // Both constructor values must be positive to be used. Otherwise the
                        // strength and safety factor of the RectangularSlab instance's business
                        // object are used.
                        if (_yieldStrength > 0 && _safetyFactor > 0)
                        {
                            MaxStressPoint = _yieldStrength * _safetyFactor;
                        }
                        else
                        {
                            MaxStressPoint = RectangularSlab.Instance._rectangularSlabBusinessObject.Strength * RectangularSlab.Instance._rectangularSlabBusinessObject.SafetyFactor;
                        }
                        Design_FEA.ActiveViewport.ToolBar.Buttons[2].ToolTipText = hoverTextModel;
                        legend.Title = LocalizedText.StressDistributionToYield;
                    }
                    else
                    {
                        Design_FEA.ActiveViewport.ToolBar.Buttons[2].ToolTipText = hoverTextModel;
                        legend.Title = LocalizedText.StressDistributionToMax;
                        _isHeatMapShowForYieldStrength = true;
                    }
                    devDept.Geometry.Point3D maxStressPointXYZ = null;
                    for (int i = 0; i < _fEAOutput.VertexList.Count; i++)
                    {
                        var valueX = _fEAOutput.VertexList[i] != null ? UnitConversions.ConvertFEAOutputLengths(_fEAOutput.VertexList[i].X) : 0;
                        var valueY = _fEAOutput.VertexList[i] != null ? UnitConversions.ConvertFEAOutputLengths(_fEAOutput.VertexList[i].Y) : 0;
                        var valueZ = _fEAOutput.VertexList[i] != null ? UnitConversions.ConvertFEAOutputLengths(_fEAOutput.VertexList[i].Z) : 0;
                        // Despite its name, Z_axis holds this vertex's converted von Mises stress,
                        // found by matching Vertex_ID to the vertex ID.
                        var Z_axis = UnitConversions.ConvertFEAOutputPressures(_fEAOutput.LoadCaseResultList[0].StressList.FirstOrDefault(m1 => m1.Vertex_ID == _fEAOutput.VertexList[i].ID).VonMisesStress);

                        double minOldRange = 0;
                        double maxOldRange = 1021;
                        double minNewRange = 0;
                        // Maps the stress linearly onto color ids 0 to 1021 relative to
                        // MaxStressPoint. Example: stress 250 with a top of 500 gives 0.5 × 1021 =
                        // 510.5, which Math.Round's default half-to-even rule makes 510. In yield
                        // mode with a limit of 400, a stress of 500 gives 1276.25, which rounds to
                        // 1276 and is past the range.
                        double rgbId = System.Math.Round(minOldRange + (((Z_axis - minNewRange) / (MaxStressPoint - minNewRange)) * (maxOldRange - minOldRange)), 0);
                        // Looks up the color whose RGBId equals the computed id; ids with no entry
                        // leave rgbCode null.
                        var rgbCode = Globals.Default.RGBCodes.FirstOrDefault(az => az.RGBId == rgbId);
                        int R = 0;
                        int G = 0;
                        // Default color is pure blue, used when no table entry matches and the id
                        // is not above the range.
                        int B = 255;

                        // Ids above 1021, meaning stress over the scale top, are painted pure red
                        // unless the table has an entry for that id, which would override it
                        // below.
                        if (rgbId > maxOldRange)
                        {
                            R = 255;
                            G = 0;
                            B = 0;
                        }

                        // Remembers the position of the peak-stress vertex for the max label.
                        if (_fEAOutput.VertexList[i].ID == maxVertexId)
                        {
                            maxStressPointXYZ = new devDept.Geometry.Point3D(valueX, valueY, valueZ);
                        }
                        if (rgbCode != null)
                        {
                            R = rgbCode.R;
                            G = rgbCode.G;
                            B = rgbCode.B;
                        }
                        // PointRGB is stored in the Point3D array, so each vertex carries its own
                        // color into the multicolor mesh.
                        vertexArray[i] = new devDept.Geometry.PointRGB(valueX, valueY, valueZ, (byte)R, (byte)G, (byte)B);
                    }

                    // Each triangle entry holds three indexes into vertexArray, which follows the
                    // order of VertexList.
                    for (int Numberoftriangles = 0; Numberoftriangles < _fEAOutput.TriangleList.Count; Numberoftriangles++)
                    {
                        int _p1 = _fEAOutput.TriangleList[Numberoftriangles][0];
                        int _p2 = _fEAOutput.TriangleList[Numberoftriangles][1];
                        int _p3 = _fEAOutput.TriangleList[Numberoftriangles][2];
                        devDept.Geometry.SmoothTriangle tr1 = new devDept.Geometry.SmoothTriangle(_p1, _p2, _p3);
                        triangleArray[Numberoftriangles] = tr1;
                    }
                    _baseMesh.Vertices = vertexArray;
                    _baseMesh.Triangles = triangleArray;
                    _baseMesh.Selectable = false;
                    // Pushes the chosen scale top (peak or yield limit) to the view model.
                    _fEALayoutViewModel.MaxStressPoint = MaxStressPoint;
                    var legendSubtitle = Globals.Default.ToCurrentDesignUnit == BusinessLogic.Codes.DesignUnit.Metric ? LocalizedText.PSIMetric : LocalizedText.PSIImp;
                    // Subtitle is the stress unit in parentheses, metric or imperial according to
                    // the current design unit.
                    _fEALayoutViewModel.LegendSubtitle = Globals.Default.ToCurrentDesignUnit == BusinessLogic.Codes.DesignUnit.Metric ? "(" + LocalizedText.PSIMetric + ")" : "(" + LocalizedText.PSIImp + ")".FormatWith(System.Drawing.FontStyle.Italic);
                    LegendControl.Subtitle = _fEALayoutViewModel.LegendSubtitle.FormatWith(System.Drawing.FontStyle.Italic);
                    if (Globals.Default.ToCurrentDesignUnit == BusinessLogic.Codes.DesignUnit.Metric)
                    {
                        // Legend numbers use up to two decimals in metric, with separate positive,
                        // negative and zero sections so zero prints as "0".
                        LegendControl.FormatString = "{0:0.##;-0.##;0}";
                    }
                    else
                    {
                        // Imperial legend values are shown as whole numbers.
                        LegendControl.FormatString = "{0:0;-0;0}";
                    }
                    LegendControl.Position = new System.Drawing.Point(8, 42);
                    LegendControl.ColorTable = devDept.Eyeshot.Control.Legend.RedToBlue9;
                    // Only this wrapper is added to Entities; it is built from _baseMesh, drawn in
                    // dark gray and made unselectable.
                    _multiColoredMesh = new MultiColorMapMesh(_baseMesh);
                    _multiColoredMesh.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
                    _multiColoredMesh.Color = System.Drawing.Color.DarkGray;
                    _multiColoredMesh.Selectable = false;
                    Design_FEA.Entities.Add(_multiColoredMesh);
                    List<AnchorPoint> anchorPointslist = new List<AnchorPoint>();
                    // Anchor positions come from the shared plate data in Globals.Default; a null
                    // list means no anchor labels.
                    anchorPointslist = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints;

                    System.Drawing.Font font = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);
                    if (anchorPointslist != null)
                    {
                        for (int j = 0; j < anchorPointslist.Count; j++)
                        {
                            AnchorPoint anchorPoint = new AnchorPoint();
                            anchorPoint.X = anchorPointslist[j].X;
                            anchorPoint.Y = anchorPointslist[j].Y;
                            anchorPoint.Z = anchorPointslist[j].Z;
                            LeaderAndText leaderAndText = null;
                            // Labels are numbered from 1 in list order and placed at the anchor's
                            // X and Y with Z 0, with a leader 10 units up.
                            leaderAndText = new LeaderAndText(anchorPoint.X, anchorPoint.Y, 0, (j + 1).ToString(), font, System.Drawing.Color.White, new devDept.Geometry.Vector2D(0, 10));
                            // ShowOrHideAnchorNumbering finds these labels by this Uid.
                            leaderAndText.Uid = "anchorNumber";
                            leaderAndText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                            leaderAndText.FillColor = System.Drawing.Color.FromArgb(150, 0, 0, 0);
                            leaderAndText.Selectable = false;
                            leaderAndText.AutoHide = false;
                            // New labels take the anchor-numbering checkbox state at creation
                            // time.
                            leaderAndText.Visible = btn_FEAAnchorNumbering.IsChecked.Value;
                            Design_FEA.ActiveViewport.Labels.Add(leaderAndText);
                        }
                    }

                    // Added only when the peak vertex was found in VertexList. Its leader is 22
                    // units long, so it sits above the anchor numbers, and its text joins the Max
                    // caption, the rounded peak and the unit.
                    if (maxStressPointXYZ != null)
                    {
                        LeaderAndText leaderAndText1 = null;
                        _fEALayoutViewModel.MaxStressPoint = MaxStressPoint;
                        leaderAndText1 = new LeaderAndText(maxStressPointXYZ.X, maxStressPointXYZ.Y, 0, LocalizedText.Max + ", " + valueToBeShown.ToString() + " " + legendSubtitle.ToString(), font, System.Drawing.Color.White, new devDept.Geometry.Vector2D(0, 22));
                        // ShowOrHideMaxStressIndicator finds this label by this Uid.
                        leaderAndText1.Uid = "maxStressPoint";
                        leaderAndText1.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                        leaderAndText1.FillColor = System.Drawing.Color.FromArgb(150, 0, 0, 0);
                        leaderAndText1.Selectable = false;
                        leaderAndText1.AutoHide = false;
                        leaderAndText1.Visible = btn_MaxStressIndicator.IsChecked.Value;
                        Design_FEA.ActiveViewport.Labels.Add(leaderAndText1);
                    }
                    // Labels are regenerated before the view is reset so the new ones are drawn
                    // with the front view and zoom fit.
                    Design_FEA.ActiveViewport.Labels.Regen();
                    Design_FEA.SetView(devDept.Eyeshot.viewType.Front, false, Design_FEA.AnimateCamera);
                    Design_FEA.ZoomFit(60);
                    Design_FEA.Invalidate();
                }
                else
                {
                    // Takes the first application window as MainWindow and closes every tab named
                    // "FEAModel", because there is no result to show.
                    var additionalBaseTabList = (System.Windows.Application.Current.Windows[0] as MainWindow).DocumentConatainer.Items.Where(x => x.Name == "FEAModel").ToList();
                    if (additionalBaseTabList != null && additionalBaseTabList.Count > 0)
                    {
                        additionalBaseTabList.ForEach(x => x.Closed = true);
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function LoadFEAHeatMap : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function LoadFEAHeatMap(): ", ex);
            }
        }

        /// <summary>
        /// Toolbar button 2 toggles the heat map type popup and swaps its images. It then checks
        /// the radio button that matches the heat map type stored in Globals.Default so the popup
        /// opens showing the current choice.
        /// </summary>
        private void FEAAnalysisOnYieldStrengthViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                Design_FEA.EnableToolTip(false);
                if (FEAHeatmapType.IsOpen == true)
                {
                    FEAHeatmapType.IsOpen = false;
                    Design_FEA.ActiveViewport.ToolBar.Buttons[2].Image = BitmapImageCache.OptimizeImageForUI("Heatmap_Inactive.png");
                    Design_FEA.ActiveViewport.ToolBar.Buttons[2].HoverImage = BitmapImageCache.OptimizeImageForUI("Heatmap_Active.png");
                }
                else
                {
                    FEAHeatmapType.IsOpen = true;
                    Design_FEA.ActiveViewport.ToolBar.Buttons[2].Image = BitmapImageCache.OptimizeImageForUI("Heatmap_Active.png");
                    Design_FEA.ActiveViewport.ToolBar.Buttons[2].HoverImage = BitmapImageCache.OptimizeImageForUI("Heatmap_Active.png");
                }
                // Any value other than StressDistributionToYield checks the peak-stress radio
                // button.
                if (Globals.Default.SelectedFeaHeatmapType == DALRONO.TORMEREX.Shared.FeaHeatmapType.StressDistributionToYield)
                {
                    rbtnStressDistributionToYield.IsChecked = true;
                }
                else
                {
                    rbtnStressDistributionToMax.IsChecked = true;
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function FEAAnalysisOnYieldStrengthViewClickEventHandler : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in FEAAnalysisOnYieldStrengthViewClickEventHandler(): ", ex);
            }
        }

        /// <summary>
        /// Max-stress checkbox handler. It closes extra tabs, keeps the controls popup open, then
        /// shows or hides the max-stress label.
        /// </summary>
        private void btn_MaxStressIndicator_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("btn_MaxStressIndicator_Click - Show or hide max stress indicator on model");
                // To close all the additional views when user checks or unchecks the max stress indicator.
                CloseTabs();
                _fEALayoutViewModel.IsAutoHidePopupOpen = true;
                ShowOrHideMaxStressIndicator();
                Design_FEA.Refresh();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function btn_MaxStressIndicator_Click : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in btn_MaxStressIndicator_Click(): ", ex);
            }
        }

        /// <summary>
        /// Shows or hides the label tagged "maxStressPoint" to match the checkbox and stores the
        /// state in Globals.Default. When no such label exists, as when no peak vertex was found,
        /// only the stored flag changes.
        /// </summary>
        public void ShowOrHideMaxStressIndicator()
        {
            try
            {
                // Like the other toggles, this cast assumes the checkbox is never left in its null
                // state.
                var check = (bool)btn_MaxStressIndicator.IsChecked;
                Globals.Default.IsFEAMaxStressIndicatorChecked = check;
                if (check == true && Design_FEA.ActiveViewport.Labels != null && Design_FEA.ActiveViewport.Labels.Count() > 0)
                {
                    if (Design_FEA.ActiveViewport.Labels.FirstOrDefault(l => l.Uid == "maxStressPoint") != null)
                    {
                        foreach (var obj in Design_FEA.ActiveViewport.Labels)
                        {
                            if (((System.Windows.UIElement)obj).Uid == "maxStressPoint")
                            {
                                obj.Visible = true;
                            }
                        }
                    }
                }
                if (check == false && Design_FEA.ActiveViewport.Labels != null && Design_FEA.ActiveViewport.Labels.Count() > 0)
                {
                    if (Design_FEA.ActiveViewport.Labels.FirstOrDefault(l => l.Uid == "maxStressPoint") != null)
                    {
                        foreach (var obj in Design_FEA.ActiveViewport.Labels)
                        {
                            if (((System.Windows.UIElement)obj).Uid == "maxStressPoint")
                            {
                                obj.Visible = false;
                            }
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function ShowOrHideMaxStressIndicator : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function FEA ShowOrHideAnchorNumbering(): ", ex);
            }
        }



        /// <summary>
        /// Closes extra document tabs in the main window. It keeps the Visual Model tab and the
        /// tabs named ApprovalReport, AnchorsTab, TechnicalLiterature and FEAModel. The loop runs
        /// once for each tab beyond the first, and each pass closes the first tab not in that kept
        /// set, so at most tabsCount - 1 tabs are closed. It assumes Windows[0] is the MainWindow;
        /// any exception is only logged.
        /// </summary>
        private void CloseTabs()
        {
            try
            {
                var mainWindow = System.Windows.Application.Current.Windows[0] as MainWindow;
                var tabsCount = mainWindow.DocumentConatainer.Items.Count;
                if (tabsCount > 1)
                {
                    for (int counter = 1; counter < tabsCount; counter++)
                    {
                        // Each pass searches again from the start of Items, picking the first tab
                        // that is neither the visual model nor one of the named tabs.
                        var tabToBeClosed = mainWindow.DocumentConatainer.Items.FirstOrDefault(p => p.ActualCaption != LocalizedText.VisualModel
                        && p.Name != "ApprovalReport" && p.Name != "AnchorsTab" && p.Name != "TechnicalLiterature" && p.Name != "FEAModel");
                        if (tabToBeClosed != null) tabToBeClosed.Closed = true;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function CloseTabs(): ", ex);
            }
        }
        /// <summary>
        /// When the mouse leaves the controls popup it closes, and button 1 goes back to its idle
        /// image.
        /// </summary>
        private void HidePopup_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                _fEALayoutViewModel.IsAutoHidePopupOpen = false;
                Design_FEA.ActiveViewport.ToolBar.Buttons[1].Image = BitmapImageCache.OptimizeImageForUI("show.png");
                Design_FEA.ActiveViewport.ToolBar.Buttons[1].HoverImage = BitmapImageCache.OptimizeImageForUI("active_show.png");
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot - FEA : Exception in function HidePopup_MouseLeave : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function HidePopup_MouseLeave(): ", ex);
            }
        }

        /// <summary>
        /// When the mouse leaves the heat map type popup it closes, and button 2 shows its inactive
        /// image again.
        /// </summary>
        private void FEAHeatmapType_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                FEAHeatmapType.IsOpen = false;
                Design_FEA.ActiveViewport.ToolBar.Buttons[2].Image = BitmapImageCache.OptimizeImageForUI("Heatmap_Inactive.png");
                Design_FEA.ActiveViewport.ToolBar.Buttons[2].HoverImage = BitmapImageCache.OptimizeImageForUI("Heatmap_Active.png");
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot - FEA : Exception in function FEAHeatmapType_MouseLeave : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function FEAHeatmapType_MouseLeave(): ", ex);
            }
        }
        /// <summary>
        /// Stores the chosen heat map type in Globals.Default and rebuilds the heat map. Only the
        /// yield radio button in the checked state selects yield; any other sender gives the
        /// peak-stress type. Extra tabs are closed first because the views they show no longer
        /// match the new heat map.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("RadioButton_Checked - Load heatmap type based on selection of radiobutton");
                // To close all the additional views when user changes the heatmap type.
                CloseTabs();
                // The sender is assumed to be a RadioButton; any other sender leaves rb null and
                // the exception is only logged.
                RadioButton rb = sender as RadioButton;
                if (rb.Name == "rbtnStressDistributionToYield" && rb.IsChecked == true)
                {
                    Globals.Default.SelectedFeaHeatmapType = DALRONO.TORMEREX.Shared.FeaHeatmapType.StressDistributionToYield;
                }
                else
                {
                    Globals.Default.SelectedFeaHeatmapType = DALRONO.TORMEREX.Shared.FeaHeatmapType.StressDistributionToMax;
                }
                LoadHeatmapBySelectedFeaHeatmapType();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("FEA : EyeshotException in function RadioButton_Checked: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function RadioButton_Checked(): ", ex);
            }
        }

        /// <summary>
        /// Builds the heat map for the type stored in Globals.Default and checks the matching radio
        /// button, so the popup reflects what is drawn. Any other type value leaves the viewport
        /// unchanged.
        /// </summary>
        private void LoadHeatmapBySelectedFeaHeatmapType()
        {
            try
            {
                switch (Globals.Default.SelectedFeaHeatmapType)
                {
                    case DALRONO.TORMEREX.Shared.FeaHeatmapType.StressDistributionToYield:
                        // true selects yield scaling in LoadFEAHeatMap.
                        LoadFEAHeatMap(true);
                        rbtnStressDistributionToYield.IsChecked = true;
                        break;
                    case DALRONO.TORMEREX.Shared.FeaHeatmapType.StressDistributionToMax:
                        // false scales the colors to the highest computed stress.
                        LoadFEAHeatMap(false);
                        rbtnStressDistributionToMax.IsChecked = true;
                        break;
                    default:
                        break;
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot - FEA : Exception in function LoadHeatmapBySelectedFeaHeatmapType: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("FEA: Error in function LoadHeatmapBySelectedFeaHeatmapType(): ", ex);
            }
        }
        #endregion
    }
}
