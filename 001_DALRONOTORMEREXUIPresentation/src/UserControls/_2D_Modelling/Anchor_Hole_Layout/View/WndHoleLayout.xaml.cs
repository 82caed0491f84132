/*
 * Runs the anchor hole layout editor. It pairs an Eyeshot viewport (hole_Viewport) with a hole
 * grid of node coordinates and a one-row offset grid that holds the pattern eccentricity and slot
 * direction. Grid edits are parsed, rounded and passed to viewport calls such as AddHoleFromGrid,
 * ModifyHoleFromGrid and TranslateAnchors, while buttons, Ctrl shortcuts and pattern dialogs set
 * the viewport command state or build whole patterns. Shared fields link the handlers:
 * m_iHoleCount, refreshed on thread idle, splits real hole rows from the add row and placeholder
 * rows, and Tab flags let key handlers steer the edit-ending handlers. Saving writes the anchor
 * data and offset row into the global plate data and closes the tab.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.NavBar;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.CircularAnchorPattern.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.GridAnchorPattern.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.Settings.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    public partial class WndHoleLayout : UserControl
    {
        #region "Fields"
        /// <summary>
        /// Returned by IsLayoutActive, and it must be true before UpdateDimension will open the
        /// dimension popup.
        /// </summary>
        public bool m_bAnchorLayout;
        /// <summary>
        /// Set and cleared only by the show-anchors check box handlers at the end of this class.
        /// </summary>
        public bool m_bShowAnchors;
        /// <summary>
        /// Set by HoleDataGrid_KeyDown when Tab leaves a coordinate column other than Y.
        /// HoleDataGrid_RowEdit then stores the typed value but skips adding or moving a hole, so
        /// the user can enter Y before anything changes in the viewport.
        /// </summary>
        public bool m_bTabKeyPress;
        /// <summary>
        /// Pending coordinates for the hole being added or moved. They are filled from the typed
        /// text in HoleDataGrid_RowEdit, from the selected row in HoleDataGrid_SelectionChanged,
        /// and from the live cell text in ModifyHole.
        /// </summary>
        private double m_dNewNodeXCoord;
        private double m_dNewNodeYCoord;
        /// <summary>
        /// The eccentricity the viewport's holes are currently shifted by.
        /// GenerateOffsetRectHolePattern uses it as the baseline for each relative translation.
        /// OffsetDataGrid_SelectionChanged seeds it, and it stays 0 until that happens.
        /// </summary>
        private double m_dXEccentricity;
        private double m_dYEccentricity;
        /// <summary>
        /// Record which predefined pattern was generated last. The two pattern buttons set them as
        /// opposites, and OnSave copies them into the globals.
        /// </summary>
        private bool _isCircularPatterSaved;
        private bool _isNbyNPatterSaved;
        /// <summary>
        /// Offset-grid counterpart of m_bTabKeyPress: true after Tab in the X offset column, so
        /// OffsetDataGrid_RowEdit stores X without translating the holes yet.
        /// </summary>
        public bool m_bOffsetTabKeyPress;
        /// <summary>
        /// Last grid-pattern and circular-pattern parameters. Each is passed to its dialog so the
        /// dialog opens with them, and generating one pattern zeroes the other.
        /// </summary>
        private stAnchorPatternData m_stAnchorData;
        private stCircAnchData m_circPatternData;
        /// <summary>
        /// Mirrors the slot direction last chosen in OnSlotTypeChanged: true for XAxis, false for
        /// YAxis.
        /// </summary>
        public bool bSlotInX;
        public ePredefinedLayoutType activeLayout;
        private string _selectedDesignType;
        private IApplicationLogger applicationLogger;
        /// <summary>
        /// Number of nodes in the viewport, as of the last idle tick or
        /// AddAdditionalRowsToDatagrid. Grid handlers treat row index m_iHoleCount as the add row
        /// and anything above it as a placeholder that ignores input.
        /// </summary>
        public int m_iHoleCount;
        /// <summary>
        /// Set once a grid coordinate has been typed or committed. ResetCell repopulates the grid
        /// from the viewport only while this is true.
        /// </summary>
        public bool m_bNodeDataInGridEdited;

        public ObservableCollection<string> listLayoutTypes { get; set; }
        /// <summary>
        /// Filled with every eSlotDirection value by InitializeOffsetData and bound to the slot
        /// combo column.
        /// </summary>
        public ObservableCollection<eSlotDirection> OffsetSlotCollection { get; set; }
        public string SelectedDesignType
        {
            get { return _selectedDesignType; }
            set { _selectedDesignType = value; }
        }

        /// <summary>
        /// Rows of the hole grid. Being observable, adds and removes show up in the grid without
        /// rebinding.
        /// </summary>
        public ObservableCollection<NodeData> m_listNodeData = new ObservableCollection<NodeData>();
        /// <summary>
        /// Always used as a single row, read through index 0. It is a plain List, which raises no
        /// change notifications, so the Update methods clear ItemsSource and set it again to make
        /// the grid show new values.
        /// </summary>
        public List<OffsetVals> listOffsetVal = new List<OffsetVals>();
        /// <summary>
        /// Last accepted X and Y text for the selected row. HoleDataGrid_RowEdit compares against
        /// them to restore bad input, and requires both to be non-empty before the add row becomes
        /// a hole.
        /// </summary>
        private string m_strCurrXVal = string.Empty;
        private string m_strCurrYVal = string.Empty;
        private string m_strCurrNodeNumb = string.Empty;
        /// <summary>
        /// Base folder for the icon image given to each popup window.
        /// </summary>
        public string path = Utilities.GetApplicationFolder();
        /// <summary>
        /// Passed to hole_Viewport.ZoomFit. Zoomfit_Click replaces it with -1800 for one design
        /// type, and nothing here sets it back.
        /// </summary>
        public int nZoomScale = -4000;
        /// <summary>
        /// Decimal places used when rounding grid coordinates and offsets before they are shown or
        /// stored.
        /// </summary>
        public int nDecimalPlaces = Constants.GeomEditorDecimalCount;
        /// <summary>
        /// Starts at 25.4 when ToCurrentDesignUnit is 2 and at 1 otherwise. It is handed to the
        /// settings popup and replaced by the popup's GetGridSize after a save.
        /// </summary>
        public double m_aGridSize = Globals.Default.ToCurrentDesignUnit == 2 ? 25.4 : 1d;
        /// <summary>
        /// Upper bound of the placeholder loop in AddAdditionalRowsToDatagrid, so the grid is
        /// padded to about this many rows.
        /// </summary>
        public int m_iAdditionalHoleCount = 25;
        /// <summary>
        /// Time of the last idle update, used to throttle ComponentDispatcher_ThreadIdle to at most
        /// one run per 300 ms.
        /// </summary>
        private DateTime _lastIdleRun = DateTime.MinValue;
        #endregion "Fields"

        #region "Constructor"
        /// <summary>
        /// Builds the view, binds the view model, sets up the viewport (renderer, front
        /// orthographic view, no action mode, auto-sized grid), then prepares both grids and the
        /// pattern data, sets the column headers and hooks keyboard, idle and viewport error
        /// events. Any exception is logged and swallowed, so a failed setup still leaves a control
        /// instance.
        /// </summary>
        public WndHoleLayout(IApplicationLogger logger, AnchorHoleLayoutViewModel viewModel)
        {
            try
            {
                // Must run first: it creates hole_Viewport and the grids that every later line
                // touches.
                InitializeComponent();
                applicationLogger = logger;
                DataContext = viewModel;

                #region Force Hardware Acceleration

                try
                {
                    //Force Hardware Acceleration
                    hole_Viewport.Renderer = devDept.Eyeshot.Control.rendererType.OpenTK;
                    hole_Viewport.AskForHardwareAcceleration = false;
                }
                catch (devDept.EyeshotException ex)
                {
                    applicationLogger.ErrorAsync("AnchorLayout : Error in ForceHardwareAcceleration AskForHardwareAcceleration " , ex);
                }
                devDept.LicenseManager.Unlock("<EYESHOT-LICENSE-KEY>");

                #endregion Force Hardware Acceleration

                // Starts from an empty scene and fixes a 2D front view in orthographic projection,
                // so grid X/Y values match what is drawn.
                hole_Viewport.Entities.Clear();
                hole_Viewport.SetWindowHandle(this);
                hole_Viewport.SetView(devDept.Eyeshot.viewType.Front);

                hole_Viewport.ActiveViewport.Camera.ProjectionMode = devDept.Eyeshot.projectionType.Orthographic;
                hole_Viewport.AccurateTransparency = false;
                hole_Viewport.ActionMode = devDept.Eyeshot.actionType.None;
                hole_Viewport.Rendered.SilhouettesDrawingMode = devDept.Eyeshot.silhouettesDrawingType.Never;
                hole_Viewport.ActiveViewport.Grid.AutoSize = true;
                
                // Binds the hole and offset grids. It runs before the pattern data is initialised,
                // because the offset row comes from the global plate data, not from these structs.
                InitialzeControls();

                m_stAnchorData.Initialize();
                m_circPatternData.Initialize();

                EccentrX.Header = LocalizedText.EccentrX;
                EccentrY.Header = LocalizedText.EccentrY;
                OffsetSlotCombo.Header = LocalizedText.SlotDirection;
                ID.Header = LocalizedText.ID;
                XCoord.Header = LocalizedText.NodeXCoord;
                YCoord.Header = LocalizedText.NodeYCoord;
                Slot.Header = LocalizedText.Slot;

                // ComponentDispatcher.ThreadIdle is a static event, so the handler is removed
                // while the control is unloaded and added again when it loads.
                ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
                Unloaded += (s, args) => ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
                // Removing before adding keeps exactly one subscription. The constructor has
                // already subscribed, and Loaded can fire again after an Unloaded.
                Loaded += (s, args) => { ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle; ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle; };
                // PreviewKeyDown is tunnelling, so Escape and the Ctrl shortcuts are seen before
                // the grids or the viewport get the key.
                PreviewKeyDown += HandleEsc;
                PreviewKeyDown += OnKeyPress;

                // Subscribe to ErrorOccurred
                hole_Viewport.ErrorOccurred += hole_Viewport_ErrorOccurred;
            }
            catch (devDept.EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException : Exception in function WndHoleLayout: ", ex);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException : Exception in function WndHoleLayout: ", ex);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException : Exception in function WndHoleLayout: ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function WndHoleLayout: " , ex);
            }
        }

        /// <summary>
        /// Logs the message and stack trace that the viewport reports through its ErrorOccurred
        /// event.
        /// </summary>
        private void hole_Viewport_ErrorOccurred(object sender, devDept.Eyeshot.Control.Workspace.ErrorOccurredEventArgs args)
        {
            applicationLogger.ErrorAsync("Args and its properties - Message : " + args.Message + "StackTrace : " + args.StackTrace);
        }

        /// <summary>
        /// On viewport load, moves the mouse cursor and then adjusts the viewport's coordinate
        /// system icon entities.
        /// </summary>
        private void hole_Viewport_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Places the cursor at 45% of the work area in each direction. For example, a 1920
                // by 1040 work area gives (864, 468).
                NativeMethods.SetCursorPos(Convert.ToInt32(SystemParameters.WorkArea.Width * 0.9 / 2), Convert.ToInt32(SystemParameters.WorkArea.Height * 0.9 / 2));
                if (IsInitialized)
                {
                    devDept.Eyeshot.Control.CoordinateSystemIcon csIcon = hole_Viewport.ActiveViewport.CoordinateSystemIcon;
                    if (csIcon.Entities.Count > 0)
                    {
                        csIcon.Entities.RemoveAt(3);
                        #region Set color to black to Yaxis Pole text
                        // Colours the first icon entity black, with its colour taken from the
                        // entity rather than the layer.
                        csIcon.Entities[0].ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
                        csIcon.Entities[0].Color = Color.Black;
                        #endregion
                    }

                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function hole_Viewport_Loaded:", ex); }

        }

        #endregion "Constructor"

        /// <summary>
        /// Escape cancels the current interactive command. It removes the three dynamic preview
        /// entities the viewport keeps while drawing, redraws, and returns to the None command
        /// state.
        /// </summary>
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Escape)
                {
                    hole_Viewport.RemoveEntity(hole_Viewport.m_regDynamicAnchor);
                    hole_Viewport.RemoveEntity(hole_Viewport.tDynamicNodeText);
                    hole_Viewport.RemoveEntity(hole_Viewport.m_DynamicAnchorNumber);
                    hole_Viewport.Invalidate();
                    ResetCommandState(eCommandState.None);
                    EndDrawingOperation();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function HandleEsc: " , ex);
            }
        }

        /// <summary>
        /// Handles Ctrl shortcuts. Each check reads the live key state, not e.Key, so every
        /// combination held at that moment runs, and more than one action can fire on one
        /// keystroke. Nothing here sets e.Handled.
        /// </summary>
        private void OnKeyPress(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(Key.RightCtrl))
                {
                    #region Layout Short cut
                    // Ctrl+1 opens the grid pattern dialog. The main-row digit and the numpad
                    // digit both work.
                    if (e.KeyboardDevice.IsKeyDown(Key.NumPad1) || e.KeyboardDevice.IsKeyDown(Key.D1))
                    {
                        // Key press of  Ctrl + 1
                        buttonAnchorGrid_Click(sender, e);
                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.NumPad2) || e.KeyboardDevice.IsKeyDown(Key.D2))
                    {
                        // Key press of  Ctrl + 2
                        buttonAnchorCircle_Click(sender, e);
                    }
                    #endregion
                    #region Elements Short cut

                    if (e.KeyboardDevice.IsKeyDown(Key.LeftShift) || e.KeyboardDevice.IsKeyDown(Key.RightShift))
                    {
                        // Ctrl+Shift+plus checks the Add toggle before calling its click handler,
                        // so the handler takes the checked branch and enters Add mode, then
                        // unchecks the toggle.
                        if (e.KeyboardDevice.IsKeyDown(Key.Add) || e.KeyboardDevice.IsKeyDown(Key.OemPlus))
                        {
                            // Key press for Ctrl + shift + +
                            buttonAddAnchor.IsChecked = true;
                            AddNode_Click(sender, e);
                            buttonAddAnchor.IsChecked = false;
                        }
                    }

                    if (e.KeyboardDevice.IsKeyDown(Key.LeftShift) || e.KeyboardDevice.IsKeyDown(Key.RightShift))
                    {
                        // Ctrl+Shift+minus does the same for Delete mode.
                        if (e.KeyboardDevice.IsKeyDown(Key.Subtract) || e.KeyboardDevice.IsKeyDown(Key.OemMinus))
                        {
                            // Key press for Ctrl + shift + -
                            buttonDeleteAnchor.IsChecked = true;
                            DeleteNode_Click(sender, e);
                            buttonDeleteAnchor.IsChecked = false;
                        }
                    }

                    if (e.KeyboardDevice.IsKeyDown(Key.Delete))
                    {
                        // Key press for ctr+delete
                        DeleteAll_Click(sender,e);
                    }

                    // Ctrl+period does the same for Move mode.
                    if (e.KeyboardDevice.IsKeyDown(Key.Decimal) || e.KeyboardDevice.IsKeyDown(Key.OemPeriod))
                    {
                        // Key press for Ctrl + .
                        buttonMoveAnchor.IsChecked = true;
                        MoveNode_Click(sender, e);
                        buttonMoveAnchor.IsChecked = false;
                    }
                    // Ctrl+Left and Ctrl+Right rotate by the angle in textboxRotationAngle, and
                    // Ctrl+Up zooms to fit.
                    if (e.KeyboardDevice.IsKeyDown(Key.Left))
                    {
                        //key press for CTRL + left arrow
                        buttonCounterClockWise_Click(sender, e);
                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.Right))
                    {
                        //key press for CTRL + right arrow
                        buttonClockwise_Click(sender, e);
                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.Up))
                    {
                        //key press for CTRL + Up arrow
                        Zoomfit_Click(sender, e);
                    }
                    #endregion

                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : Exception in function OnKeyPPress: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function OnKeyPPress: " , ex);
            }
        }

        /// <summary>
        /// Overrides mouse move so that every move over the loaded control asks the viewport to
        /// refresh its hole data. Before Loaded it does nothing.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                if (!IsLoaded)
                    return;
                hole_Viewport.InitializeHolData();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function OnMouseMove: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function OnMouseMove: " , ex);
            }
        }

        /// <summary>
        /// One click on an offset cell focuses it and opens the offset grid for editing straight
        /// away.
        /// </summary>
        private void Eccentx_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                (sender as UIElement).Focus();
                OffsetGrid.BeginEdit();
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Error in function Eccentx_PreviewMouseDown : " , ex); }
        }

        /// <summary>
        /// Runs on the dispatcher's idle event and keeps the hole count and the enabled state of
        /// the buttons current.
        /// </summary>
        void ComponentDispatcher_ThreadIdle(object sender, EventArgs e)
        {
            try
            {
                // Throttle: idle fires often, so runs closer than 300 ms to the previous one
                // return at once. The cached m_iHoleCount can therefore lag behind the viewport by
                // up to that long.
                if ((DateTime.Now - _lastIdleRun).TotalMilliseconds < 300) return;
                _lastIdleRun = DateTime.Now;
                m_iHoleCount = hole_Viewport.GetNodeCount();
                bool bIsEnabled = (hole_Viewport.GetNodeCount() != 0);

                buttonDeleteAnchor.IsEnabled = bIsEnabled;
                buttonMoveAnchor.IsEnabled = bIsEnabled;
                buttonDeleteAllAnchors.IsEnabled = bIsEnabled;
                // Rotation also needs a non-zero angle. The check compares text, so only the exact
                // string "0" disables it.
                buttonClockwise.IsEnabled = bIsEnabled && textboxRotationAngle.Text != "0";
                buttonCounterClockWise.IsEnabled = bIsEnabled && textboxRotationAngle.Text != "0";
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function ComponentDispatcher_ThreadIdle: " , ex);
            }
            catch (System.OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function ComponentDispatcher_ThreadIdle: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function ComponentDispatcher_ThreadIdle: " , ex);
            }
        }

        public bool IsLayoutActive()
        {
            return m_bAnchorLayout;
        }

        /// <summary>
        /// Binds the hole grid to m_listNodeData and the offset grid to listOffsetVal, and hooks
        /// the edit, key and selection events that the rest of this class depends on. Sorting is
        /// turned off because the handlers treat a row index as a node index.
        /// </summary>
        public void InitialzeControls()
        {
            try
            {
                // The dimension popup starts closed, and only UpdateDimension or
                // ShowDimensionPopup open it.
                DimPopup.IsOpen = false;

                #region "Hole Grid Intialization"
                HoleDataGrid.ItemsSource = m_listNodeData;
                HoleDataGrid.CellEditEnding += HoleDataGrid_RowEdit;
                HoleDataGrid.PreviewKeyDown += HoleDataGrid_KeyDown;
                HoleDataGrid.BeginningEdit += HoleDataGrid_BeginEdit;
                HoleDataGrid.CanUserSortColumns = false;
                MakeNumbcolReadOnly();
                #endregion

                #region "Offset Grid Intialization"

                // Fills listOffsetVal before it becomes ItemsSource, so the offset grid shows its
                // single row when it first binds.
                InitializeOffsetData();
                OffsetGrid.ItemsSource = listOffsetVal;
                OffsetGrid.CellEditEnding += OffsetDataGrid_RowEdit;
                OffsetGrid.PreviewKeyDown += OffsetDataGrid_KeyDown;
                OffsetGrid.SelectionChanged += OffsetDataGrid_SelectionChanged;
                var generatedRow1 = (DataGridRow)OffsetGrid.ItemContainerGenerator.ContainerFromIndex(1);
                #endregion
            }
            catch (devDept.EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function InitialzeControls: " , ex);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function InitialzeControls: " , ex);
            }
            catch (System.OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function InitialzeControls: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function InitialzeControls: " , ex);
            }
        }

        /// <summary>
        /// Fills the slot-direction choices from the enum and adds the single offset row. That row
        /// comes from the saved global holeData when there is plate data, and otherwise is zero
        /// offset with the XAxis slot.
        /// </summary>
        public void InitializeOffsetData()
        {
            try
            {
                OffsetSlotCollection = new ObservableCollection<eSlotDirection>();
                foreach (eSlotDirection enumVal in Enum.GetValues(typeof(eSlotDirection)).Cast<object>().Select(enumVal => (eSlotDirection)enumVal))
                {
                    OffsetSlotCollection.Add(enumVal);
                }
                OffsetSlotCombo.ItemsSource = OffsetSlotCollection;

                // A second call would add a second row. The Update methods act only while the list
                // holds exactly one row.
                if (null != Globals.Default.PlateAndAnchorData)
                    listOffsetVal.Add(new OffsetVals(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX,
                                                                                        Globals.Default.PlateAndAnchorData.holeData.dEccentricInY, Globals.Default.PlateAndAnchorData.holeData.slotDir));
                else
                    listOffsetVal.Add(new OffsetVals(0, 0, eSlotDirection.XAxis));
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function InitializeOffsetData: " , ex);
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function InitializeOffsetData: " , ex); }
        }

        /// <summary>
        /// Slot check box ticked. If the selected row is a real hole, the viewport turns it into a
        /// slotted anchor in the direction currently held in the offset row.
        /// </summary>
        private void HoleDataGrid_OnSlotOptionSelected(object sender, RoutedEventArgs e)
        {
            try
            {
                int nIndex = HoleDataGrid.SelectedIndex;

                CheckBox chk = sender as CheckBox;
                if (nIndex == -1)
                {
                    return;
                }
                else
                {
                    // Placeholder rows beyond the add row cannot hold a slot. The tick is undone
                    // and the event marked handled.
                    if (nIndex > m_iHoleCount)
                    {
                        chk.IsChecked = false;
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        hole_Viewport.ConvertCircularAnchorInToSlottedAnchor(nIndex, listOffsetVal[0].slotDir == eSlotDirection.XAxis);
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function HoleDataGrid_OnSlotOptionSelected: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function HoleDataGrid_OnSlotOptionSelected: " , ex);
            }
        }

        /// <summary>
        /// Slot check box cleared: the selected row's hole goes back to a circular anchor. The only
        /// index check is that some row is selected.
        /// </summary>
        private void HoleDataGrid_OnSlotOptionUnSelected(object sender, RoutedEventArgs e)
        {
            try
            {
                if (HoleDataGrid.SelectedIndex != -1)
                {
                    hole_Viewport.ConvertSlotedAnchorToCircularAnchor(HoleDataGrid.SelectedIndex);
                }

            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Error in function HoleDataGrid_OnSlotOptionUnSelected : " , ex); }
        }

        /// <summary>
        /// Refreshes the node count, adds the add row numbered count+1 with the AddHole text in
        /// both coordinates, then pads with blank rows. The loop runs from count-1 up to
        /// m_iAdditionalHoleCount-1: with 3 holes it adds 23 blanks (indexes 2 to 24), with 0 holes
        /// 26 blanks, and with 25 or more holes none.
        /// </summary>
        public void AddAdditionalRowsToDatagrid()
        {
            try
            {
                m_iHoleCount = hole_Viewport.GetNodeCount();
                m_listNodeData.Add(new NodeData((m_iHoleCount + 1).ToString(), LocalizedText.AddHole, LocalizedText.AddHole, false));
                for (int nRowIndex = m_iHoleCount - 1; nRowIndex < m_iAdditionalHoleCount; nRowIndex++)
                {
                    m_listNodeData.Add(new NodeData());

                }
                HoleDataGrid.ItemsSource = m_listNodeData;
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Error in function AddAdditionalRowsToDatagrid " , ex); }
        }

        /// <summary>
        /// Event handler for the DataGrid's BeginningEdit event.
        /// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Event arguments.</param>
        private void HoleDataGrid_BeginEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            try
            {
                // Get a reference to the DataGrid's cell that triggered the event.
                DataGridRow dataGridRow = e.Row;
                DataGridCell dataGridCell = null;
                if (dataGridRow != null)
                {
                    dataGridCell = e.Column.GetCellContent(dataGridRow).Parent as DataGridCell;
                   
                        if (dataGridCell != null)
                        {
                            // A cell shows a TextBox while editing and a TextBlock otherwise, so
                            // either one is read. Any other content type throws and is logged.
                            string str = (dataGridCell.Content as System.Windows.Controls.TextBox)?.Text ?? ((TextBlock)dataGridCell.Content).Text;
                        if (str == LocalizedText.AddHole)
                        {
                            ((NodeData)dataGridCell.DataContext).nodeXCoord = string.Empty;
                            ((NodeData)dataGridCell.DataContext).nodeYCoord = string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function HoleDataGrid_BeginEdit:" , ex);
            }
        }

        /// <summary>
        /// Commits a typed coordinate. Non-numbers are restored or reset. A valid value is rounded
        /// for display and stored as the pending X or Y. Unless Tab deferred it, the value is then
        /// applied: on the add row it becomes a new hole once both coordinates are set, and on an
        /// existing hole row it moves that hole.
        /// </summary>
        private void HoleDataGrid_RowEdit(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("Anchor layout editor HoleDataGrid_RowEdit triggered");
                if (e.EditAction == DataGridEditAction.Commit)
                {
                    DataGridBoundColumn col = e.Column as DataGridBoundColumn;
                    int nCellIndex = col?.DisplayIndex ?? -1;
                    int nRowIndex = HoleDataGrid.SelectedIndex;

                    // Column 0 is the read-only number column, and rows past the add row are
                    // placeholders, so edits in either are ignored.
                    if (nCellIndex == 0 || nRowIndex > m_iHoleCount)
                        return;
                    if (col != null)
                    {
                        int nModRowIndex = e.Row.GetIndex();
                        double dValue = 0.0;
                        string strEditVal = string.Empty;
                        TextBox textBox = e.EditingElement as TextBox;
                        strEditVal = textBox.Text;
                        // For non-numeric input in X or Y, the text box is first set back to the
                        // last accepted value. If the input already equalled that value, the grid
                        // is reset at once.
                        if (!Double.TryParse(strEditVal, out dValue))
                        {
                            if (nCellIndex == 1)
                            {
                                if (textBox.Text == m_strCurrXVal)
                                {
                                    ResetCell();
                                    return;
                                }
                                else
                                    textBox.Text = m_strCurrXVal;
                            }
                            else if (nCellIndex == 2)
                            {
                                if (textBox.Text == m_strCurrYVal)
                                {
                                    ResetCell();
                                    return;
                                }
                                else
                                    textBox.Text = m_strCurrYVal;
                            }
                            else
                                return;
                        }


                        // strEditVal still holds the typed text, so any non-numeric input reaches
                        // this point and ends in ResetCell, whatever column it came from.
                        if (!Double.TryParse(strEditVal, out dValue))
                        {
                            ResetCell();
                            return;
                        }
                        // Only the displayed text is rounded. The pending coordinate below is
                        // parsed from the unrounded typed text.
                        dValue = Math.Round(dValue, nDecimalPlaces);
                        textBox.Text = dValue.ToString(Constants.GeomEditorDecimalFormat);

                        if (nCellIndex == 1)
                        {
                            m_dNewNodeXCoord = Double.Parse(strEditVal);
                            m_strCurrXVal = strEditVal;
                            m_bNodeDataInGridEdited = true;
                        }
                        else if (nCellIndex == 2)
                        {
                            m_dNewNodeYCoord = Double.Parse(strEditVal);
                            m_strCurrYVal = strEditVal;
                            m_bNodeDataInGridEdited = true;
                        }
                        if (m_bTabKeyPress)
                            return;

                        // The row index is compared with the cached hole count: index m_iHoleCount
                        // is the add row, and lower non-negative indexes are existing holes.
                        if (nRowIndex >= m_iHoleCount)
                        {
                            // The add-row only becomes a hole once both coordinates have been
                            // entered and have moved off the placeholder text.
                            if (m_strCurrXVal != string.Empty && m_strCurrYVal != string.Empty && m_strCurrXVal != LocalizedText.AddHole && m_strCurrYVal != LocalizedText.AddHole)
                            {
                                AddHole();
                                m_bNodeDataInGridEdited = false;
                            }
                        }
                        else if (nRowIndex != -1)
                        {

                            ModifyHole(nRowIndex);
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                applicationLogger.ErrorAsync("IndexOutOfRangeException in function HoleDataGrid_RowEdit:" , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function HoleDataGrid_RowEdit:" , ex);

            }
        }

        /// <summary>
        /// Automatically navigates the DataGrid to an editable
        /// cell inside of the row specified by the rowIndex parameter.
        /// </summary>
        /// <param name="rowIndex"></param>
        public void SetCellFocused(int rowIndex)
        {
            try
            {
                if (!HoleDataGrid.SelectionUnit.Equals(DataGridSelectionUnit.FullRow))
                {
                    throw new ArgumentException("The SelectionUnit of the DataGrid must be set to FullRow.");
                }

                if (rowIndex < 0 || rowIndex > HoleDataGrid.Items.Count - 1)
                {
                    throw new ArgumentException(string.Format("{0} is an invalid row index.", rowIndex));
                }

                // Column 1 (X) is the target. Its reference is taken here so the row can be
                // scrolled horizontally into view.
                object item = HoleDataGrid.Items[rowIndex];
                DataGridColumn dgCol1 = null;
                var col = HoleDataGrid.Columns;
                if (col != null && col.Count > 0)
                {
                    dgCol1 = col[1];
                    if (dgCol1 == null) return;
                }

                HoleDataGrid.SelectedItem = item;
                // With row virtualisation the row may have no container yet. Scrolling it into
                // view makes the grid generate one before the current cell is set.
                if (!(HoleDataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex) is DataGridRow))
                {
                    HoleDataGrid.ScrollIntoView(item, dgCol1);
                    var generatedRow1 = (DataGridRow)HoleDataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex);
                }

                // Sets the current cell to X on the requested row and opens it for editing.
                // ModifyHole uses this to move on to the next row after a successful change.
                HoleDataGrid.CurrentCell = new DataGridCellInfo(HoleDataGrid.Items[rowIndex], HoleDataGrid.Columns[1]);
                //open it for edit
                HoleDataGrid.BeginEdit();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function SetCellFocused" , ex);
            }

        }

        /// <summary>
        /// Allows user to Edit Grid Cell Values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HoleDataGrid_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (HoleDataGrid != null)
                {
                    int gridSelectedIndex = HoleDataGrid.SelectedIndex;
                    DataGridRow row = gridSelectedIndex != -1 ? (DataGridRow)HoleDataGrid.ItemContainerGenerator.ContainerFromIndex(gridSelectedIndex) : null;
                    if (e.Key == System.Windows.Input.Key.Delete && row != null && !row.IsEditing)
                    {
                        applicationLogger.DebugAsync($"AnchorLayout Editor HoleDataGrid_KeyDown: Delete key pressed on row index.", new Dictionary<string, object> { { "RowIndex", gridSelectedIndex } });
                        // Delete on the add row or a placeholder row is swallowed, because those
                        // rows have no node behind them.
                        if (m_iHoleCount <= gridSelectedIndex)
                        {
                            e.Handled = true;
                            return;
                        }

                        if (gridSelectedIndex != -1 && m_listNodeData.Count >= 1)
                        {
                            // The viewport deletes the node and rebuilds the layout. The grid rows
                            // are expected to follow from the viewport, as this handler does not
                            // remove any row itself.
                            hole_Viewport.DeleteNode(gridSelectedIndex);
                            hole_Viewport.UpdateAnchorLayout(true, false);
                        }
                    }
                    else if (e.Key == System.Windows.Input.Key.Return)
                    {
                        e.Handled = false;
                        m_bTabKeyPress = false;
                        return;
                    }
                    else
                    {
                        char ch = GetCharacterForKey(e);
                        string str = ch.ToString();
                        string strKey = e.Key.ToString();
                        // Every key except Delete and Return is swallowed on placeholder rows past
                        // the add row.
                        if (gridSelectedIndex > m_iHoleCount)
                        {
                            e.Handled = true;
                            return;
                        }
                        m_bTabKeyPress = false;
                        // Minus and decimal point are matched by key name, because
                        // GetCharacterForKey returns a space for them.
                        if (char.IsDigit(ch) || strKey == "Subtract" || strKey == "Decimal" || strKey == "Tab")
                        {
                            double dVal = 0.0;
                            if (strKey == "Tab")
                            {
                                string strX = string.Empty;
                                string strY = string.Empty;
                                GetCurrSelCoordinateValues(ref strX, ref strY);
                                // Tab out of the Y column with no X entered, either cached or in
                                // the cell, resets the grid instead of committing. Tab from any
                                // other column sets the deferral flag for HoleDataGrid_RowEdit.
                                if (HoleDataGrid.CurrentCell.Column.DisplayIndex == 2)
                                {
                                    if (m_strCurrXVal == string.Empty && strX == string.Empty)
                                    {
                                        ResetCell();
                                        return;
                                    }
                                }
                                else
                                {
                                    m_bTabKeyPress = true;
                                }
                            }
                            if (char.IsDigit(ch))
                            {
                                if (!double.TryParse(str, out dVal))
                                    return;
                            }
                            m_bNodeDataInGridEdited = true;
                        }
                        else if (char.IsLetter(ch))
                        {
                            e.Handled = true;
                            return;
                        }
                        else
                        {
                            e.Handled = false;
                        }
                    }
                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Error in function HoleDataGrid_KeyDown" , ex); }
        }

        /// <summary>
        /// Builds a NodeData numbered after the last hole from the pending coordinates, and asks
        /// the viewport to add it. If the viewport refuses, the add row's cells get their
        /// placeholder text back.
        /// </summary>
        private void AddHole()
        {
            try
            {
                NodeData nObj = new NodeData();
                if (nObj == null)
                    return;
                nObj.nodeNum = (m_iHoleCount + 1).ToString();
                nObj.nodeXCoord = m_dNewNodeXCoord.ToString(Constants.GeomEditorDecimalFormat);
                nObj.nodeYCoord = m_dNewNodeYCoord.ToString(Constants.GeomEditorDecimalFormat);
                nObj.nodeSlot = false;

                if (!hole_Viewport.AddHoleFromGrid(nObj))
                    ResetNewCell();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function AddHole: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function AddHole: " , ex);
            }
        }

        /// <summary>
        /// Moves the hole at nRowIndex to the coordinates now shown in its cells. The stored row
        /// text is the baseline, and the viewport is called only when a coordinate really changed.
        /// On success the row text is rewritten in the grid format and editing moves to the next
        /// row; on refusal the grid is reset.
        /// </summary>
        private void ModifyHole(int nRowIndex)
        {
            try
            {
                applicationLogger.DebugAsync($"AnchorLayout Editor ModifyHole: Attempting to modify node at index.", new Dictionary<string, object> { { "RowIndex", nRowIndex } });
                if (nRowIndex < m_listNodeData.Count)
                {

                    string sX = string.Empty;
                    string sY = string.Empty;
                    NodeData node = m_listNodeData[nRowIndex];

                    if (node == null)
                    {
                        return;
                    }
                    // Parses the stored text of the row. A row holding placeholder text throws
                    // here, and the catch ends the method.
                    double dX = double.Parse(node.nodeXCoord);
                    double dY = double.Parse(node.nodeYCoord);

                    GetCurrSelCoordinateValues(ref sX, ref sY);
                    // The live cell text is preferred over the pending values when both cells are
                    // non-empty. Otherwise the values cached by HoleDataGrid_RowEdit are used.
                    if (sX != string.Empty && sY != string.Empty)
                    {
                        double.TryParse(sX, out m_dNewNodeXCoord);
                        double.TryParse(sY, out m_dNewNodeYCoord);
                        applicationLogger.DebugAsync($"AnchorLayout Editor ModifyHole: New coordinates.", new Dictionary<string, object> { { "XCoord", m_dNewNodeXCoord }, { "YCoord", m_dNewNodeYCoord } });
                    }
                    if (dX != m_dNewNodeXCoord || dY != m_dNewNodeYCoord)
                    {

                        if (hole_Viewport.ModifyHoleFromGrid(nRowIndex, m_dNewNodeXCoord, m_dNewNodeYCoord))
                        {
                            applicationLogger.InfoAsync($"AnchorLayout Editor ModifyHole: Node at index.", new Dictionary<string, object> { { "dX", dX }, { "dY", dY }, { "NewX", m_dNewNodeXCoord }, { "NewY", m_dNewNodeYCoord } });

                            node.nodeXCoord = m_dNewNodeXCoord.ToString(Constants.GeomEditorDecimalFormat);
                            node.nodeYCoord = m_dNewNodeYCoord.ToString(Constants.GeomEditorDecimalFormat);
                            SetCellFocused(nRowIndex + 1);
                        }
                        else
                        {
                            ResetCell();
                        }
                    }
                }
                else
                    ResetCell();
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Error in function ModifyHole: " , ex); }
        }

        /// <summary>
        /// Maps a WPF Key to a character through its enum name. A one-letter name gives that letter
        /// ("A" gives 'A'), "D" plus one digit gives the digit ("D5" gives '5'), and a "NumPad"
        /// name gives its last character ("NumPad7" gives '7'). Every other key, such as Subtract,
        /// Decimal or Tab, gives a space, which is neither digit nor letter.
        /// </summary>
        private char GetCharacterForKey(System.Windows.Input.KeyEventArgs e)
        {
            char ch = ' ';
            try
            {
                // Get the actual key name from the enum
                string keyName = e.Key.ToString();

                // Check if it's a single character key (a-z, A-Z)
                if (keyName.Length == 1)
                {
                    return keyName[0];
                }
                // Check if it's a digit key (number row)
                else if (keyName.StartsWith("D") && keyName.Length == 2)
                {
                    return keyName[1];
                }
                // Check if it's a numpad key
                else if (keyName.StartsWith("NumPad"))
                {
                    return keyName[keyName.Length - 1];
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                applicationLogger.ErrorAsync("IndexOutOfRangeException in function GetCharacterForKey:" , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function GetCharacterForKey: " , ex);
            }
            return ch;
        }

        /// <summary>
        /// Re sets Command State
        /// </summary>
        /// <param name="estate"></param>
        public void ResetCommandState(eCommandState estate)
        {
            try
            {
                hole_Viewport.SetCommandState(estate);
                buttonAddAnchor.IsChecked = estate == eCommandState.Add;
                buttonDeleteAnchor.IsChecked = estate == eCommandState.Delete;
                buttonMoveAnchor.IsChecked = estate == eCommandState.Move;
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Error in function ResetCommandState: " , ex); }
        }

        /// <summary>
        /// WPF has already flipped the toggle before Click runs, so a checked toggle enters Delete
        /// mode and an unchecked one returns to None.
        /// </summary>
        private void DeleteNode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"AnchorHole Editor DeleteNode_Click: Delete node button clicked.");
                if (buttonDeleteAnchor.IsChecked.GetValueOrDefault())
                    ResetCommandState(eCommandState.Delete);
                else
                    ResetCommandState(eCommandState.None);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function AddHole: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function DeleteNode_Click: " , ex);
            }
        }

        /// <summary>
        /// Same toggle logic for Add mode.
        /// </summary>
        private void AddNode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"AnchorHoleLayout AddNode_Click: Add node button clicked.");
                if (buttonAddAnchor.IsChecked.GetValueOrDefault())
                    ResetCommandState(eCommandState.Add);
                else
                    ResetCommandState(eCommandState.None);
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Error in function AddNode_Click: " , ex); }
        }

        /// <summary>
        /// Removes all graphics in the viewport, leaves any command mode, empties the grid rows,
        /// then rebuilds the viewport layout.
        /// </summary>
        private void DeleteAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"AnchorHoleLayout Editor DeleteAll_Click: Delete all button clicked.");

                hole_Viewport.ClearAllGraphics();
                ResetCommandState(eCommandState.None);
                ClearNodeGrid();
                hole_Viewport.UpdateAnchorLayout(true, false);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function AddHole: " , ex);
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Anchor Editor : Exception in function AddHole: " , ex); }
        }

        /// <summary>
        /// Opens the circular pattern dialog modally, pre-filled with m_circPatternData. If the
        /// dialog asks to generate, the grid-pattern data is zeroed and the pattern flags are
        /// switched. The dialog values are then placed and, on success, copied into the offset
        /// grid. The dialog values are logged whether or not anything was generated.
        /// </summary>
        private void buttonAnchorCircle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"AnchorHoleLayout Editor buttonAnchorCircle_Click: circular anchor pattern button clicked.");
                ResetCommandState(eCommandState.None);
                Window wnd = new Window
                {
                    Content = new popUpCircularAnchorPattern(m_circPatternData),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new BitmapImage(new System.Uri(path + "/Images/braterio-icon_fav.png", System.UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.GridAnchorHeading
                };
                wnd.ShowDialog();

                popUpCircularAnchorPattern dlg = (popUpCircularAnchorPattern)wnd.Content;
                if (dlg.bGeneratePattern)
                {
                    activeLayout = ePredefinedLayoutType.CircularPattern;
                    _isCircularPatterSaved = true;
                    _isNbyNPatterSaved = false;
                    m_stAnchorData.nNumOfRows = 0;
                    m_stAnchorData.nNumOfCols = 0;
                    m_stAnchorData.nSpacinColumns = 0;
                    m_stAnchorData.nSpacingRows = 0;
                    m_stAnchorData.dEccentrictyX = 0;
                    m_stAnchorData.dEccentrictyY = 0;
                    m_stAnchorData.bShellPattern = false;
                    m_stAnchorData.bExcludeCorners = false;
                    // Each argument assigns a dialog value into m_circPatternData before the call,
                    // so the struct keeps the new values even if placement fails.
                    if (hole_Viewport.PutAnchorsInCircularPattern(m_circPatternData.nNumOfAnchors = dlg.nNumOfAnchors,
                                                                                                    m_circPatternData.nRadius = dlg.nRadius,
                                                                                                    m_circPatternData.dEccentricityInX = dlg.dEccentricityInX,
                                                                                                    m_circPatternData.dEccentricityInY = dlg.dEccentricityInY))
                    {
                        UpdateOffsetDataGrid(m_circPatternData.dEccentricityInX, m_circPatternData.dEccentricityInY);
                    }
                }
                applicationLogger.InfoAsync($"Anchor plate Editor buttonAnchorCircle_Click: Circular anchor pattern Anchor count, Pattern Radius, Pattern Eccentricity X and Pattern Eccentricity Y selected.",
                new Dictionary<string, object>
                {
                    { "AnchorCount", dlg.nNumOfAnchors },
                    { "PatternRadius", dlg.nRadius },
                    { "PatternEccentricityX", dlg.dEccentricityInX },
                    { "PatternEccentricityY", dlg.dEccentricityInY }
                });
            }
            catch (devDept.EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function buttonAnchorCircle_Click: " , ex);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function buttonAnchorCircle_Click: " , ex);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function buttonAnchorCircle_Click: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while executing buttonAnchorCircle_Click function: " , ex);
            }
        }

        /// <summary>
        /// Opens the grid pattern dialog modally with m_stAnchorData. When generating, it sets the
        /// shell or exclude-corners type, zeroes the circular data and switches the pattern flags.
        /// The grid data, active layout and offset grid are updated only if the viewport places the
        /// pattern.
        /// </summary>
        private void buttonAnchorGrid_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"AnchorHoleLayout Editor buttonAnchorGrid_Click: Anchor grid button clicked.");

                ResetCommandState(eCommandState.None);
                Window wnd = new Window
                {
                    Content = new popUpGridAnchorPattern(m_stAnchorData),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new BitmapImage(new System.Uri(path + "/Images/braterio-icon_fav.png", System.UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.GridAnchorHeading
                };
                wnd.ShowDialog();

                popUpGridAnchorPattern dlg = (popUpGridAnchorPattern)wnd.Content;
                if (dlg.bGenearetPattern)
                {
                    // Shell wins when both options are set. When neither is set, this method
                    // leaves the viewport's matrix pattern type as it was.
                    if (dlg.bShellPattern)
                    {
                        hole_Viewport.SetMatrixpatternType(ePredefinedLayoutType.Shell);
                    }
                    else if (dlg.bNoCorners)
                    {
                        hole_Viewport.SetMatrixpatternType(ePredefinedLayoutType.ExcludeCorners);
                    }
                    _isNbyNPatterSaved = true;
                    _isCircularPatterSaved = false;
                    m_circPatternData.nNumOfAnchors = 0;
                    m_circPatternData.nRadius = 0;
                    m_circPatternData.dEccentricityInX = 0;
                    m_circPatternData.dEccentricityInY = 0;
                    if (hole_Viewport.PutAnchorsInMatrixPattern(dlg.nNumOfRows,
                    dlg.nNumOfCols, dlg.nYSpacing, dlg.nXSpacing, dlg.dEccentrictyX, dlg.dEccentrictyY, dlg.bShellPattern, dlg.bNoCorners))
                    {
                        m_stAnchorData.nNumOfRows = dlg.nNumOfRows;
                        m_stAnchorData.nNumOfCols = dlg.nNumOfCols;
                        m_stAnchorData.nSpacinColumns = dlg.nXSpacing;
                        m_stAnchorData.nSpacingRows = dlg.nYSpacing;
                        m_stAnchorData.dEccentrictyX = dlg.dEccentrictyX;
                        m_stAnchorData.dEccentrictyY = dlg.dEccentrictyY;
                        m_stAnchorData.bShellPattern = dlg.bShellPattern;
                        m_stAnchorData.bExcludeCorners = dlg.bNoCorners;
                        activeLayout = ePredefinedLayoutType.MatrixPattern;
                        UpdateOffsetDataGrid(m_stAnchorData.dEccentrictyX, m_stAnchorData.dEccentrictyY);
                    }
                }
                applicationLogger.InfoAsync($"Anchor plate Editor buttonAnchorGrid_Click: grid anchor pattern values selected.",
               new Dictionary<string, object>
               {
                    { "NumOfRows", dlg.nNumOfRows },
                    { "NumOfCols", dlg.nNumOfCols },
                    { "SpacingRows", dlg.nYSpacing },
                    { "SpacingColumns", dlg.nXSpacing },
                    { "PatternEccentricityX", dlg.dEccentrictyX },
                    { "PatternEccentricityY", dlg.dEccentrictyY },
                    { "ExcludeCorners", dlg.bNoCorners },
                    { "ShellPattern", dlg.bShellPattern },
               });
            }
            catch (devDept.EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function buttonAnchorGrid_Click: " , ex);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function buttonAnchorGrid_Click: " , ex);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function buttonAnchorGrid_Click: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while executing buttonAnchorGrid_Click function: " , ex);
            }
        }

        /// <summary>
        /// Same toggle logic for Move mode.
        /// </summary>
        private void MoveNode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"AnchorHole Editor MoveNode_Click: Move node button clicked.");
                if (buttonMoveAnchor.IsChecked.GetValueOrDefault())
                    ResetCommandState(eCommandState.Move);
                else
                    ResetCommandState(eCommandState.None);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while executing MoveNode_Click function: " , ex);
            }

        }

        /// <summary>
        /// Rotates every anchor by the entered angle, negated, so 45 clockwise becomes
        /// RotateAnchorLayout(-45). Text that is not a number and angles outside -360 to 360
        /// (inclusive) show an error and rotate nothing.
        /// </summary>
        private void buttonClockwise_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"AnchorHoleLayout Editor RotateClockwise_Click: Rotate clock wise button clicked.");
                ResetCommandState(eCommandState.None);
                double dAngle = 0;
                if (!double.TryParse(textboxRotationAngle.Text, out dAngle))
                {
                    WPFMessageBox.Show(LocalizedText.ZalleVo, "Please enter a valid angle value", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                    return;
                }

                if (dAngle > 360 || dAngle < -360)
                {
                    WPFMessageBox.Show(LocalizedText.ZalleVo, "The angle value should be between -360 to 360", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                    return;
                }
                hole_Viewport.RotateAnchorLayout(-dAngle);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function buttonClockwise_Click: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while executing buttonClockwise_Click function: " , ex);

            }

        }

        /// <summary>
        /// Same checks as the clockwise handler, but the angle is passed unchanged, so 45 becomes
        /// RotateAnchorLayout(45).
        /// </summary>
        private void buttonCounterClockWise_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"AnchorHoleLayout Editor buttonCounterClockWise_Click: Counter clock wise button clicked.");
                ResetCommandState(eCommandState.None);
                double dAngle = 0;
                if (!double.TryParse(textboxRotationAngle.Text, out dAngle))
                {
                    WPFMessageBox.Show(LocalizedText.ZalleVo, "Please enter a valid angle value", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                    return;
                }
                if (dAngle > 360 || dAngle < -360)
                {
                    WPFMessageBox.Show(LocalizedText.ZalleVo, "The angle value should be between -360 to 360", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                    return;
                }
                hole_Viewport.RotateAnchorLayout(dAngle);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function buttonCounterClockWise_Click: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while executing buttonCounterClockWise_Click function: " , ex);

            }
        }

        /// <summary>
        /// Leaves any command mode and fits the view using nZoomScale. For the "Anchorage of
        /// Equipment" design type the scale becomes -1800 first, and it keeps that value for later
        /// calls.
        /// </summary>
        public void Zoomfit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"AnchorHoleLayout Editor Zoomfit_Click: Zoomfit button clicked");
                SelectedDesignType = Globals.Default.CurrentDesignTypeName;
                if (SelectedDesignType == "Anchorage of Equipment")
                {
                    nZoomScale = -1800;
                }
                ResetCommandState(eCommandState.None);
                hole_Viewport.ZoomFit(nZoomScale);
                hole_Viewport.Invalidate();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function Zoomfit_Click: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while executing Zoomfit_Click function: " , ex);
            }
        }

        public void Undo_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.MessageBox.Show("The command is under development", "Development in Progress", MessageBoxButton.OK, MessageBoxImage.Hand);

        }

        /// <summary>
        /// Writes a PDF into the current working directory. It holds a three-column table of every
        /// row in m_listNodeData and, when the render succeeds, an 800 by 800 JPEG of the viewport
        /// saved next to it. The PDF is opened when done, and any exception is logged.
        /// </summary>
        public void PrintNodes_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"AnchorHoleLayout Editor PrintNodes_Click: Print nodes button clicked");
                int n = 1;

                #region "Create Anchor Image Header"
                iTextSharp.text.Image image = null;
                #endregion

                #region "create Table"
                iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(3);
                table.DefaultCell.Padding = 3;
                table.WidthPercentage = 30;
                table.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                table.DefaultCell.BorderWidth = 1;
                iTextSharp.text.pdf.PdfPCell cell_NO = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("No."));
                cell_NO.BackgroundColor = new iTextSharp.text.BaseColor(240, 240, 240);
                table.AddCell(cell_NO);
                iTextSharp.text.pdf.PdfPCell cell_X = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("X"));
                cell_X.BackgroundColor = new iTextSharp.text.BaseColor(240, 240, 240);
                table.AddCell(cell_X);
                iTextSharp.text.pdf.PdfPCell cell_Y = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("Y"));
                cell_Y.BackgroundColor = new iTextSharp.text.BaseColor(240, 240, 240);
                table.AddCell(cell_Y);
                // Every grid row goes into the table, including the add row and placeholder rows.
                foreach (NodeData node in m_listNodeData)
                {
                    table.AddCell(node.nodeNum.ToString());
                    table.AddCell(node.nodeXCoord.ToString());
                    table.AddCell(node.nodeYCoord.ToString());
                }
                string filePath = System.IO.Directory.GetCurrentDirectory() + "\\TORMEREX_Anchor_Hole_Data_";
                string finalPath;
                // Finds the first number whose file does not exist. For example, if _1.pdf and
                // _2.pdf exist, finalPath becomes _3.pdf.
                do
                {
                    finalPath = filePath + n + ".pdf";
                    n++;
                } while (System.IO.File.Exists(finalPath));
                #endregion

                #region "Image Save"
                // The image is numbered separately from the PDF, so the two files can carry
                // different numbers.
                n = 1;
                string imagePath = System.IO.Directory.GetCurrentDirectory() + "\\TORMEREX_Anchor_Hole_Data_";
                string finalImagePath;
                do
                {
                    finalImagePath = imagePath + n + ".jpg";
                    n++;
                } while (System.IO.File.Exists(finalImagePath));

                var bitmap = hole_Viewport.RenderToBitmap(new System.Drawing.Size(800, 800));

                if (bitmap != null)
                {
                    bitmap.Save(finalImagePath);
                    if (System.IO.File.Exists(finalImagePath))
                    {
                        image = iTextSharp.text.Image.GetInstance(finalImagePath);
                        if (image != null)
                        {
                            image.BorderWidth = 1;
                            image.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
                            image.BorderWidthBottom = 1;
                            image.BorderWidthLeft = 1;
                            image.BorderWidthRight = 1;
                            image.BorderWidthTop = 1;
                            image.BorderColor = iTextSharp.text.BaseColor.Black;
                            image.BorderColorBottom = iTextSharp.text.BaseColor.Black;
                            image.BorderColorLeft = iTextSharp.text.BaseColor.Black;
                            image.BorderColorRight = iTextSharp.text.BaseColor.Black;
                            image.BorderColorTop = iTextSharp.text.BaseColor.Black;
                        }
                    }
                }
                #endregion

                using (System.IO.FileStream stream = new System.IO.FileStream(finalPath, System.IO.FileMode.Create))
                {
                    // A2 page with 10-point margins except a zero bottom margin. The writer is
                    // tied to the stream before Open, and Close finishes the file before it is
                    // opened.
                    iTextSharp.text.Document pdfDoc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A2, 10f, 10f, 10f, 0f);

                    iTextSharp.text.pdf.PdfWriter.GetInstance(pdfDoc, stream);

                    pdfDoc.Open();
                    pdfDoc.Add(new iTextSharp.text.Paragraph("Anchor Hole Position Data"));
                    pdfDoc.Add(new iTextSharp.text.Paragraph("\n"));
                    pdfDoc.Add(table);
                    pdfDoc.Add(new iTextSharp.text.Paragraph("\n"));
                    pdfDoc.Add(new iTextSharp.text.Paragraph("Anchor Hole Layout"));
                    pdfDoc.Add(new iTextSharp.text.Paragraph("\n"));
                    if (image != null)
                    {
                        pdfDoc.Add(image);
                    }

                    pdfDoc.Close();
                    stream.Close();

                    // The file is handed to the shell to open only if it exists after writing.
                    // Otherwise a message box reports the failure.
                    if (System.IO.File.Exists(finalPath))
                    {
                        System.Diagnostics.Process startInfo = new System.Diagnostics.Process();
                        startInfo.StartInfo.FileName = "AcroRd32.exe";
                        startInfo.StartInfo.Arguments = finalPath;
                        System.Diagnostics.Process.Start(finalPath);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Failed to generate node data PDF", "Print Node Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function PrintNodes_Click:" , ex);
            }
        }

        public void LayoutType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Supplies an empty NodeData whenever the grid adds a new item, so new rows have a typed
        /// item.
        /// </summary>
        void OnAddingNewItem(object sender, AddingNewItemEventArgs e)
        {
            e.NewItem = new NodeData();
        }

        /// <summary>
        /// Adds a blank row, then writes the AddHole text into the X and Y editing boxes of the
        /// current row and zeroes the pending coordinates. The casts need those cells to hold
        /// TextBoxes, meaning in edit mode; otherwise the cast throws and is logged.
        /// </summary>
        public void AddemptyRow()
        {
            try
            {
                m_listNodeData.Add(new NodeData());

                int nCurRowIndex = HoleDataGrid.Items.IndexOf(HoleDataGrid.CurrentItem);
                var item1 = (DataGridRow)HoleDataGrid.ItemContainerGenerator.ContainerFromIndex(nCurRowIndex);

                DataGridCell dataGridCell = null;
                if (item1 != null)
                {
                    dataGridCell = HoleDataGrid.Columns[1].GetCellContent(item1).Parent as DataGridCell;
                    if (dataGridCell != null)
                    {
                        ((TextBox)dataGridCell.Content).Text = LocalizedText.AddHole;

                    }
                    dataGridCell = HoleDataGrid.Columns[2].GetCellContent(item1).Parent as DataGridCell;
                    if (dataGridCell != null)
                    {
                        ((TextBox)dataGridCell.Content).Text = LocalizedText.AddHole;
                    }
                }
                m_dNewNodeYCoord = 0;
                m_dNewNodeXCoord = 0;
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function AddemptyRow: " , ex); }
        }

        /// <summary>
        /// Puts the AddNode text back into the X and Y cells of the selected row after the viewport
        /// refuses a new hole. The content is accessed dynamically, so it works for any cell
        /// content with a Text property.
        /// </summary>
        public void ResetNewCell()
        {
            try
            {
                if (HoleDataGrid.SelectedIndex == -1)
                    return;

                dynamic item = null;
                DataGridRow row = (DataGridRow)HoleDataGrid.ItemContainerGenerator.ContainerFromIndex(HoleDataGrid.SelectedIndex);
                if (row == null)
                    return;
                DataGridCell dataGridCell = null;
                dataGridCell = HoleDataGrid.Columns[1].GetCellContent(row).Parent as DataGridCell;
                if (dataGridCell != null)
                {
                    item = dataGridCell.Content;
                }
                if (item != null)
                    item.Text = LocalizedText.AddNode;
                dataGridCell = HoleDataGrid.Columns[2].GetCellContent(row).Parent as DataGridCell;
                if (dataGridCell != null)
                {
                    item = dataGridCell.Content;
                }
                if (item != null)
                    item.Text = LocalizedText.AddNode;
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Error in function ResetNewCell: " , ex); }
        }

        /// <summary>
        /// Adds a row supplied by the caller. When it is the first row, column 0 is made read-only
        /// again.
        /// </summary>
        public void AddNodeToGrid(NodeData inNodeData)
        {
            try
            {
                if (inNodeData != null)
                {
                    m_listNodeData.Add(inNodeData);
                }
                if (m_listNodeData.Count == 1)
                {
                    MakeNumbcolReadOnly();
                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Error in function AddNodeToGrid: " , ex); }
        }

        public void MakeNumbcolReadOnly()
        {
            try
            {
                if (HoleDataGrid != null)
                {
                    var col = HoleDataGrid.Columns;
                    if (col != null && col.Count > 0)
                    {
                        DataGridColumn dgCol = col[0];
                        if (dgCol != null)
                            dgCol.IsReadOnly = true;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function MakeNumbcolReadOnly: " , ex);
            }
        }

        /// <summary>
        /// Clears the highlight by painting every realised row white. Rows without a container,
        /// because of virtualisation, are skipped.
        /// </summary>
        public void ResetDataGridBackground()
        {
            try
            {
                System.Windows.Media.Color rowBackground = System.Windows.Media.Color.FromRgb(255, 255, 255);
                for (int nIndex = 0; nIndex < HoleDataGrid.Items.Count; nIndex++)
                {
                    DataGridRow dataGridRow = (DataGridRow)HoleDataGrid.ItemContainerGenerator.ContainerFromIndex(nIndex);
                    if (dataGridRow != null)
                    {
                        dataGridRow.Background = new System.Windows.Media.SolidColorBrush(rowBackground);
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function ResetDataGridBackground: " , ex);
            }
        }

        /// <summary>
        /// Clears all highlights and paints only row nIndex with a fixed highlight colour, so at
        /// most one realised row is highlighted.
        /// </summary>
        public void HighlightNodeEntry(int nIndex)
        {
            try
            {
                if (HoleDataGrid != null)
                {
                    ResetDataGridBackground();
                    DataGridRow dataGridRow = (DataGridRow)HoleDataGrid.ItemContainerGenerator.ContainerFromIndex(nIndex);
                    System.Windows.Media.Color rowSelectedBackground = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FECD74");
                    if (dataGridRow != null)
                    {
                        dataGridRow.Background = new System.Windows.Media.SolidColorBrush(rowSelectedBackground);
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function HighlightNodeEntry: " , ex);
            }
        }

        public void RemoveNodeFromGrid(NodeData inNodeData)
        {
            if (inNodeData != null)
            {
                m_listNodeData?.Remove(inNodeData);
            }
        }

        /// <summary>
        /// Lets the viewport handle its own selection first, then clears the grid selection, the
        /// row highlight and the hole colours, so grid and viewport never show different
        /// highlights.
        /// </summary>
        private void viewportLayout1_SelectionChanged(object sender, devDept.Eyeshot.Control.SelectionChangedEventArgs e)
        {
            hole_Viewport.viewportLayout1_SelectionChanged(sender, e);

            HoleDataGrid.UnselectAll();
            ResetDataGridBackground();
            hole_Viewport.UpdateAnchorHoleWithDefaultColor();
        }

        /// <summary>
        /// Opens the dimension popup with the given value and focuses it, but only while
        /// m_bAnchorLayout is true.
        /// </summary>
        public void UpdateDimension(string strNewVal)
        {
            try
            {
                if (m_bAnchorLayout)
                {
                    DimPopup.IsOpen = true;
                    DimValue.Text = strNewVal;
                    DimValue.Focus();
                    DimValue.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function UpdateDimension: " , ex); }
        }

        public void ClearNodeGrid()
        {
            try
            {
                m_listNodeData?.Clear();
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function ClearNodeGrid: " , ex); }
        }

        public void EndDrawingOperation()
        {
            try
            {
                ResetCommandState(eCommandState.None);
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function EndDrawingOperation : " , ex); }
        }

        /// <summary>
        /// Discards unsaved grid text by having the viewport repopulate the grid. If nothing has
        /// been edited, nothing happens.
        /// </summary>
        public void ResetCell()
        {
            try
            {
                if (m_bNodeDataInGridEdited)
                    hole_Viewport.RepopulateGrid();
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function EndDrawingOperation : " , ex); }
        }

        /// <summary>
        /// Selecting a hole row highlights that hole and caches its coordinates as the pending and
        /// current values. Selecting the add row clears the cached strings, so both coordinates
        /// must be typed before it becomes a hole. Placeholder rows are ignored.
        /// </summary>
        private void HoleDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (HoleDataGrid.SelectedIndex == -1 || HoleDataGrid.SelectedIndex > m_iHoleCount)
                    return;
                ResetDataGridBackground();
                hole_Viewport.HighlightHole(HoleDataGrid.SelectedIndex);

                NodeData n = (NodeData)HoleDataGrid.SelectedItem;
                if (HoleDataGrid.SelectedIndex != m_iHoleCount)
                {
                    Double.TryParse(n.nodeXCoord, out m_dNewNodeXCoord);
                    Double.TryParse(n.nodeYCoord, out m_dNewNodeYCoord);
                    m_strCurrXVal = n.nodeXCoord;
                    m_strCurrYVal = n.nodeYCoord;
                }
                else
                {
                    m_strCurrXVal = string.Empty;
                    m_strCurrYVal = string.Empty;
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function HoleDataGrid_SelectionChanged: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function HoleDataGrid_SelectionChanged:" , ex);

            }
        }

        /// <summary>
        /// Moving to another cell clears selection and highlights in both grid and viewport, then
        /// opens the cell for editing, except in column 3.
        /// </summary>
        private void HoleDataGrid_CurCellChange(object sender, EventArgs e)
        {
            try
            {
                HoleDataGrid.UnselectAll();
                ResetDataGridBackground();
                hole_Viewport.UpdateAnchorHoleWithDefaultColor();
                if (HoleDataGrid.CurrentColumn != HoleDataGrid.Columns[3])
                {
                    HoleDataGrid.BeginEdit();
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function HoleDataGrid_CurCellChange: " , ex);
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function HoleDataGrid_CurCellChange:" , ex); }
        }

        /// <summary>
        /// The offset grid opens the current cell for editing, except in column 2.
        /// </summary>
        private void Offset_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (OffsetGrid.CurrentColumn != OffsetGrid.Columns[2])
                {
                    OffsetGrid.BeginEdit();
                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function Offset_CurrentCellChanged :" , ex); }
        }

        /// <summary>
        /// Reads the text shown in the selected row's X and Y cells, from the editing TextBox or
        /// the TextBlock. If no row is selected or the row has no container, the ref strings keep
        /// their incoming values, so callers pass in empty strings.
        /// </summary>
        public void GetCurrSelCoordinateValues(ref string strX, ref string strY)
        {
            try
            {
                if (HoleDataGrid.SelectedIndex == -1)
                    return;
                object item = null;
                DataGridRow row = (DataGridRow)HoleDataGrid.ItemContainerGenerator.ContainerFromIndex(HoleDataGrid.SelectedIndex);
                if (row == null)
                    return;
                DataGridCell dataGridCell = null;
                dataGridCell = HoleDataGrid.Columns[1].GetCellContent(row).Parent as DataGridCell;
                if (dataGridCell != null)
                {
                    item = dataGridCell.Content;
                }
                if (item != null)
                    strX = (item as System.Windows.Controls.TextBox)?.Text ?? ((TextBlock)item).Text;

                dataGridCell = HoleDataGrid.Columns[2].GetCellContent(row).Parent as DataGridCell;
                if (dataGridCell != null)
                {
                    item = dataGridCell.Content;
                }
                if (item != null)
                    strY = (item as System.Windows.Controls.TextBox)?.Text ?? ((TextBlock)item).Text;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function GetCurrSelCoordinateValues:" , ex);
            }
        }

        /// <summary>
        /// Opens the combo's drop-down as soon as the combo is selected.
        /// </summary>
        public void OnComboSelect(object sender, FrameworkElement e)
        {
            try
            {
                ComboBox cb = (ComboBox)sender;
                object selectedObject = OffsetGrid.CurrentItem;
                cb.AllowDrop = true;
                cb.IsDropDownOpen = true;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function OnComboSelect: " , ex);
            }
        }

        /// <summary>
        /// Index 0 means XAxis and 1 means YAxis, by the enum order in InitializeOffsetData. The
        /// viewport is called only when the choice differs from the stored direction, so choosing
        /// the current one again does nothing.
        /// </summary>
        public void OnSlotTypeChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ComboBox combo = sender as ComboBox;
                object selectedObject = this.OffsetGrid.CurrentItem;

                if ((listOffsetVal != null && listOffsetVal.Count > 0))
                {
                    if (combo.SelectedIndex == 0 && listOffsetVal[0].slotDir != eSlotDirection.XAxis)
                    {
                        bSlotInX = true;
                        listOffsetVal[0].slotDir = eSlotDirection.XAxis;
                        hole_Viewport.ChangeSlotDirection(bSlotInX, !bSlotInX);
                    }
                    else if (combo.SelectedIndex == 1 && listOffsetVal[0].slotDir != eSlotDirection.YAxis)
                    {
                        bSlotInX = false;
                        listOffsetVal[0].slotDir = eSlotDirection.YAxis;
                        hole_Viewport.ChangeSlotDirection(bSlotInX, !bSlotInX);
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function OnSlotTypeChanged: " , ex);
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function OnSlotTypeChanged: " , ex); }
        }

        /// <summary>
        /// Sets the read-only state of offset columns 0 and 1. UpdateOffsetDataGrid locks them
        /// while there is at most one hole.
        /// </summary>
        public void MakeoffsetGridReadOnly(bool bReadOnly)
        {
            try
            {
                if (OffsetGrid != null)
                {
                    var col = OffsetGrid.Columns;
                    if (col != null && col.Count > 0)
                    {
                        DataGridColumn dgCol = col[0];
                        if (dgCol != null)
                            dgCol.IsReadOnly = bReadOnly;
                        dgCol = col[1];
                        if (dgCol != null)
                            dgCol.IsReadOnly = bReadOnly;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function MakeNumbcolReadOnly:" , ex);
            }
        }

        /// <summary>
        /// Replaces the single offset row with the given offsets, rounded, while keeping its slot
        /// direction. It then rebinds the grid and locks the offset columns when the cached hole
        /// count is 1 or less.
        /// </summary>
        public void UpdateOffsetDataGrid(double dXoffset, double dYoffset)
        {
            try
            {
                double dXecc = dXoffset;
                double dYecc = dYoffset;
                if (listOffsetVal != null)
                {
                    if (listOffsetVal.Count == 1)
                    {
                        eSlotDirection objslotDir = listOffsetVal[0].slotDir;
                        listOffsetVal.Clear();
                        listOffsetVal.Add(new OffsetVals(Math.Round(dXecc, nDecimalPlaces), Math.Round(dYecc, nDecimalPlaces), objslotDir));
                        OffsetGrid.ItemsSource = null;
                        OffsetGrid.ItemsSource = listOffsetVal;
                        MakeoffsetGridReadOnly(m_iHoleCount <= 1);
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function UpdateOffsetDataGrid: " , ex);
            }
        }

        /// <summary>
        /// Replaces only the X offset, without rounding, keeping Y and the slot direction, and
        /// rebinds. UpdateYOffset does the same for Y.
        /// </summary>
        public void UpdateXOffset(double dXoffset)
        {
            try
            {
                if (listOffsetVal != null)
                {
                    if (listOffsetVal.Count == 1)
                    {
                        eSlotDirection objslotDir = listOffsetVal[0].slotDir;
                        double dYoffset = listOffsetVal[0].yOffset;
                        listOffsetVal.Clear();
                        listOffsetVal.Add(new OffsetVals(dXoffset, dYoffset, objslotDir));
                        OffsetGrid.ItemsSource = null;
                        OffsetGrid.ItemsSource = listOffsetVal;
                    }
                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function UpdateXOffset: " , ex); }
        }

        public void UpdateYOffset(double dYoffset)
        {
            try
            {
                if (listOffsetVal != null)
                {
                    if (listOffsetVal.Count == 1)
                    {
                        eSlotDirection objslotDir = listOffsetVal[0].slotDir;
                        double dXoffset = listOffsetVal[0].xOffset;
                        listOffsetVal.Clear();
                        listOffsetVal.Add(new OffsetVals(dXoffset, dYoffset, objslotDir));
                        OffsetGrid.ItemsSource = null;
                        OffsetGrid.ItemsSource = listOffsetVal;
                    }
                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function UpdateYOffset: " , ex); }
        }

        /// <summary>
        /// Moves every hole from the current eccentricity to the requested one. Each sign branch
        /// works out to requested minus current, per axis. For example, current 5 and requested 2
        /// gives a shift of -3; current -4 and requested 3 gives 7. If the viewport refuses, the
        /// grid shows the old eccentricity again; on success the requested values become the new
        /// baseline.
        /// </summary>
        private void GenerateOffsetRectHolePattern(double dOffsetX, double dOffsetY)
        {
            try
            {
                double dXOffset = dOffsetX;
                double dYOffset = dOffsetY;

                // When the requested offset is non-zero and the current one is zero, no branch
                // matches, and the shift stays the requested value, which is again requested minus
                // current.
                if (dOffsetX == 0)
                {
                    dXOffset = -m_dXEccentricity;
                }
                else
                {
                    if (dOffsetX > 0 && m_dXEccentricity > 0)
                    {
                        dXOffset = dOffsetX > m_dXEccentricity ? dOffsetX - m_dXEccentricity : -(m_dXEccentricity - dOffsetX);
                    }
                    else if (dOffsetX < 0 && m_dXEccentricity < 0)
                    {
                        dXOffset = dOffsetX > m_dXEccentricity ? dOffsetX - m_dXEccentricity : -(m_dXEccentricity - dOffsetX);
                    }
                    else if (dOffsetX < 0 && m_dXEccentricity > 0)
                     {
                        dXOffset = -(Math.Abs(dOffsetX) + m_dXEccentricity);
                    }
                    else if (dOffsetX > 0 && m_dXEccentricity < 0)
                    {
                        dXOffset = dOffsetX + Math.Abs(m_dXEccentricity);
                    } 
                }
                if (dOffsetY == 0)
                {
                    dYOffset = -m_dYEccentricity;
                }
                else
                {
                    if (dOffsetY > 0 && m_dYEccentricity > 0)
                    {
                        dYOffset = dOffsetY > m_dYEccentricity ? dOffsetY - m_dYEccentricity : -(m_dYEccentricity - dOffsetY);
                    }
                    else if (dOffsetY < 0 && m_dYEccentricity < 0)
                    {
                        dYOffset = dOffsetY > m_dYEccentricity ? dOffsetY - m_dYEccentricity : -(m_dYEccentricity - dOffsetY);
                    }
                    else if (dOffsetY < 0 && m_dYEccentricity > 0)
                    {
                        dYOffset = -(Math.Abs(dOffsetY) + m_dYEccentricity);
                    }
                    else if (dOffsetY > 0 && m_dYEccentricity < 0)
                    {
                        dYOffset = dOffsetY + Math.Abs(m_dYEccentricity);
                    } 
                }
                if (!hole_Viewport.TranslateAnchors(dXOffset, dYOffset))
                {
                    UpdateOffsetDataGrid(m_dXEccentricity, m_dYEccentricity);
                }
                else
                {
                    m_dXEccentricity = dOffsetX;
                    m_dYEccentricity = dOffsetY;
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function GenerateOffsetRectHolePattern: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function GenerateOffsetRectHolePattern:" , ex);
            }
        }

        /// <summary>
        /// Selecting the offset row loads its values as the current eccentricity, the baseline for
        /// the next translation.
        /// </summary>
        private void OffsetDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (OffsetGrid.SelectedIndex == -1)
                    return;

                OffsetVals node = (OffsetVals)OffsetGrid.SelectedItem;
                m_dXEccentricity = node.xOffset;
                m_dYEccentricity = node.yOffset;

            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function OffsetDataGrid_SelectionChanged: " , ex); }
        }

        /// <summary>
        /// Delete on the offset row when not editing moves the holes back to zero eccentricity and
        /// zeroes the row. Letters are blocked. Tab in X sets the deferral flag and Tab in Y clears
        /// it. Return in column 0 or 1 moves focus on and is marked handled, and other keys pass.
        /// </summary>
        void OffsetDataGrid_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                int gridSelectedIndex = OffsetGrid.SelectedIndex;
                DataGridRow row = gridSelectedIndex != -1 ? (DataGridRow)OffsetGrid.ItemContainerGenerator.ContainerFromIndex(gridSelectedIndex) : null;
                if (e.Key == System.Windows.Input.Key.Delete && row != null && !row.IsEditing)
                {
                    GenerateOffsetRectHolePattern(0, 0);
                    UpdateOffsetDataGrid(0, 0);
                }
                else
                {
                    char ch = GetCharacterForKey(e);
                    string str = ch.ToString();
                    string strKey = e.Key.ToString();
                    m_bOffsetTabKeyPress = false;
                    if (char.IsDigit(ch) || strKey == "Subtract" || strKey == "Decimal" || strKey == "Tab")
                    {
                        if (OffsetGrid.CurrentCell.Column.DisplayIndex == 0 && strKey == "Tab")
                        {
                            m_bOffsetTabKeyPress = true;
                        }
                        else if (OffsetGrid.CurrentCell.Column.DisplayIndex == 1 && strKey == "Tab")
                        {
                            m_bOffsetTabKeyPress = false;
                        }
                    }
                    else if (char.IsLetter(ch))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        if (strKey == "Return")
                        {
                            DataGrid dataGrid = e.Source as DataGrid;
                            if (dataGrid != null)
                            {
                                if (OffsetGrid.CurrentCell.Column.DisplayIndex == 0)
                                {
                                    dataGrid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Last));
                                }
                                else if (OffsetGrid.CurrentCell.Column.DisplayIndex == 1)
                                {
                                    dataGrid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                                }
                            }

                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = false;
                        }
                    }
                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function OffsetDataGrid_KeyDown: " , ex); }
        }

        /// <summary>
        /// Commits an offset edit. Non-numbers restore the stored value and stop. A number is
        /// rounded and stored into the single row. Unless Tab deferred the commit, the holes are
        /// then translated to the row's X and Y.
        /// </summary>
        private void OffsetDataGrid_RowEdit(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                if (e.EditAction == DataGridEditAction.Commit)
                {
                    DataGridBoundColumn col = e.Column as DataGridBoundColumn;
                    int nCellIndex = col?.DisplayIndex ?? -1;
                    int nRowIndex = OffsetGrid.SelectedIndex;

                    NodeData node = new NodeData();
                    if (col != null)
                    {
                        int nModRowIndex = e.Row.GetIndex();
                        double dValue = 0.0;
                        string strEditVal = string.Empty;
                        TextBox textBox = e.EditingElement as TextBox;
                        strEditVal = textBox.Text;
                        // If the text is not a number, the stored offset is put back and nothing
                        // is shifted.
                        if (!Double.TryParse(strEditVal, out dValue))
                        {
                            if (nCellIndex == 0)
                            {
                                textBox.Text = listOffsetVal[0].xOffset.ToString();
                            }
                            if (nCellIndex == 1)
                            {
                                textBox.Text = listOffsetVal[0].yOffset.ToString();
                            }
                            return;
                        }

                        dValue = Double.Parse(strEditVal);
                        dValue = Math.Round(dValue, nDecimalPlaces);

                        if (nCellIndex == 0)
                        {
                            listOffsetVal[0].xOffset = dValue;
                        }
                        if (nCellIndex == 1)
                        {
                            listOffsetVal[0].yOffset = dValue;
                        }
                        if (m_bOffsetTabKeyPress)
                            return;
                        GenerateOffsetRectHolePattern(listOffsetVal[0].xOffset, listOffsetVal[0].yOffset);

                    }
                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function OffsetDataGrid_RowEdit: " , ex); }
        }

        private bool IsEmptyNode(NodeData inNode)
        {
            return false;
        }

        /// <summary>
        /// The snap and show-grid check boxes pass their state straight to the viewport. The
        /// show-grid handlers pass 1 as the grid size argument.
        /// </summary>
        private void Snaptogrid_Checked(object sender, RoutedEventArgs e)
        {
            hole_Viewport.Snaptogrid(true);
        }

        private void ShowGrid_Checked(object sender, RoutedEventArgs e)
        {
            hole_Viewport.UpdateBackgroundGrid(true, 1);
        }

        private void Snaptogrid_Unchecked(object sender, RoutedEventArgs e)
        {
            hole_Viewport.Snaptogrid(false);
        }

        private void ShowGrid_Unchecked(object sender, RoutedEventArgs e)
        {
            hole_Viewport.UpdateBackgroundGrid(false, 1);
        }

        /// <summary>
        /// Blocks typed input unless its last character is a digit or the text is exactly a decimal
        /// point.
        /// </summary>
        private void DimValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                if (!char.IsDigit(e.Text, e.Text.Length - 1) && e.Text != ".")
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function DimValue_PreviewTextInput : " , ex); }
        }

        /// <summary>
        /// Closes the dimension popup and hides its text box.
        /// </summary>
        public void HideDimensionPopup()
        {
            try
            {
                DimPopup.IsOpen = false;
                DimValue.Visibility = Visibility.Hidden;
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function HideDimensionPopup : " , ex); }
        }

        /// <summary>
        /// An empty or whitespace value clears the box and keeps focus. Any other value goes to the
        /// viewport as a string, and the popup closes.
        /// </summary>
        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"Anchor Layout btnApply_Click: DimPopup apply button clicked");
                if (string.IsNullOrWhiteSpace(DimValue.Text))
                {
                    DimValue.Clear();
                    DimValue.Focus();
                    return;
                }
                hole_Viewport.DimValue_Updated(DimValue.Text);
                DimPopup.IsOpen = false;
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function btnApply_Click : " , ex); }
        }

        /// <summary>
        /// Closes the popup and clears the entered value without telling the viewport.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"Anchor Layout btnCancel_Click: DimPopup Cancel button clicked");
                DimPopup.IsOpen = false;
                DimValue.EditValue = string.Empty;
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function btnCancel_Click : " , ex); }
        }

        /// <summary>
        /// Unlike UpdateDimension, this opens the popup without checking m_bAnchorLayout, and gives
        /// the box keyboard focus before filling in the value.
        /// </summary>
        public void ShowDimensionPopup(string strNewVal)
        {
            try
            {
                DimPopup.IsOpen = true;
                DimValue.Focusable = true;
                Keyboard.Focus(DimValue);
                DimValue.Text = strNewVal;
                DimValue.Visibility = Visibility.Visible;
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function ShowDimensionPopup: " , ex); }
        }

        private void DimValue_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function DimValue_PreviewKeyUp : " , ex); }
        }

        private void DimPopup_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                DimPopup.Visibility = Visibility.Hidden;
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function DimPopup_LostFocus  : " , ex); }
        }

        /// <summary>
        /// Enter behaves like the Apply button, and Escape closes the popup without sending a
        /// value.
        /// </summary>
        private void DimValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    if (string.IsNullOrWhiteSpace(DimValue.Text))
                    {
                        DimValue.Clear();
                        DimValue.Focus();
                    }
                    else
                    {
                        hole_Viewport.DimValue_Updated(DimValue.Text);
                        DimPopup.IsOpen = false;
                    }
                }
                if (e.Key == Key.Escape)
                {
                    DimPopup.IsOpen = false;
                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function DimValue_KeyDown: " , ex); }
        }

        private void DimValue_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                DimValue.Visibility = Visibility.Hidden;
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Exception in function DimValue_LostFocus : " , ex); }
        }

        private void checkBoxShowAnchors_Checked(object sender, RoutedEventArgs e)
        {
            m_bShowAnchors = true;
        }

        private void checkBoxShowAnchors_Unchecked(object sender, RoutedEventArgs e)
        {
            m_bShowAnchors = false;
        }

        /// <summary>
        /// Passes viewport key presses to the viewport's own handler.
        /// </summary>
        private void viewportLayout1_KeyDown(object sender, KeyEventArgs e)
        {
            hole_Viewport.OnKeyDown(sender, e);
        }

        /// <summary>
        /// Shows an information message box with LocalizedText.ZalleVo as its title text.
        /// </summary>
        public void ShowWarning(string strMsg)
        {
            WPFMessageBox.Show(LocalizedText.ZalleVo, strMsg, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
        }

        /// <summary>
        /// Saves the layout, refusing when there are no anchors. The viewport fills the global
        /// plate data, which goes to the BME or rectangular slab business object while the other is
        /// set to null. The offset row then overwrites the eccentricity and slot fields, the
        /// matching module message is sent, the pattern flags are stored, and the tab closes.
        /// </summary>
        public void OnSave(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"Anchor layout: Save button clicked");
                if (hole_Viewport.GetAnchorCount()== 0)
                {
                    ShowWarning(LocalizedText.DeleteAllAnchors);
                    return;
                }
                // Filled by ref, so the global holds the viewport's anchor data before it is
                // handed to the business objects below.
                hole_Viewport.GetAnchorData(ref Globals.Default.PlateAndAnchorData);
                if (Globals.Default.SelectedDesignPreset.Equals(DesignPresets.BME))
                {
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData = Globals.Default.PlateAndAnchorData;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObjectCopy.PlateAndAnchorData = Globals.Default.PlateAndAnchorData;

                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject = null;
                }
                else
                {
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData = Globals.Default.PlateAndAnchorData;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject = null;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObjectCopy = null;
                }
                // The offset row's values replace whatever GetAnchorData wrote into these holeData
                // fields.
                Globals.Default.PlateAndAnchorData.holeData.dEccentricInX = listOffsetVal[0].xOffset;
                Globals.Default.PlateAndAnchorData.holeData.dEccentricInY = listOffsetVal[0].yOffset;
                Globals.Default.PlateAndAnchorData.holeData.slotDir = listOffsetVal[0].slotDir;
                if (Globals.Default.SelectedDesignPreset.Equals(DesignPresets.BME))
                {
                    Messenger.Default.Send(eActive2DModule.BME);
                }
                else
                {
                    Messenger.Default.Send(eActive2DModule.TSP);
                }
                Globals.Default.IsNbyNLayoutSaved = _isNbyNPatterSaved;
                Globals.Default.IsCircularLayoutSaved = _isCircularPatterSaved;
                CloseAnchorLayoutTab();
            }
            catch (devDept.EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync("EyeshotMemoryLeakException in function OnSave: " , ex);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("EyeshotException in function OnSave: " , ex);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync("OutOfMemoryException in function OnSave: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function OnSave: " , ex);

            }
        }

        /// <summary>
        /// Closes the editor tab without copying any data back to the globals.
        /// </summary>
        public void OnCancel(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"Anchor layout: cancel button clicked");
                CloseAnchorLayoutTab();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function OnCancel: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function OnCancel: " , ex);
            }
        }

        /// <summary>
        /// Opens the settings dialog with the current grid size. After a save, the viewport's snap
        /// and background grid are set from the global holeData, and the grid size is taken from
        /// the dialog.
        /// </summary>
        public void buttonsettings_click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent($"Anchor layout setting pop up button clicked");
                ResetCommandState(eCommandState.None);
                Window wnd = new Window
                {
                    Content = new popUpAnchorHoleSettings(m_aGridSize),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new BitmapImage(new System.Uri(path + "/Images/braterio-icon_fav.png", System.UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.SettingsHeading
                };
                if (wnd != null)
                {
                    wnd.ShowDialog();

                    popUpAnchorHoleSettings dlg = (popUpAnchorHoleSettings)wnd.Content;
                    if (dlg != null)
                    {
                        if (dlg.bSaveSettings)
                        {
                            hole_Viewport.Snaptogrid(Globals.Default.PlateAndAnchorData.holeData.bSnapToGrid);
                            hole_Viewport.UpdateBackgroundGrid(Globals.Default.PlateAndAnchorData.holeData.bShowGrid , Globals.Default.PlateAndAnchorData.holeData.bGridSize);
                            m_aGridSize = dlg.GetGridSize();
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function buttonsettings_click: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function buttonsettings_click: " , ex);
            }
        }

        /// <summary>
        /// Removes the first visible document panel whose caption equals the anchor hole layout
        /// heading, then lets the main window toggle its layout panel and refresh. The last two
        /// steps run even when no panel matched.
        /// </summary>
        private void CloseAnchorLayoutTab()
        {
            try
            {
                MainWindow mWnd = Application.Current.MainWindow as MainWindow;
                var doccontainer = mWnd.DocumentConatainer;

                foreach (DevExpress.Xpf.Docking.BaseLayoutItem item in doccontainer.Items)
                {
                    DevExpress.Xpf.Docking.DocumentPanel docpanel = item as DevExpress.Xpf.Docking.DocumentPanel;
                    if (docpanel != null)
                    {
                        var caption = docpanel.Caption;
                        if (docpanel.Caption == LocalizedText.AnchorHoleLayoutHeading && docpanel.Visibility == Visibility.Visible)
                        {
                            doccontainer.Remove(docpanel);
                            break;
                        }
                    }
                }
                mWnd.CloseTabToggleLayoutPanel();
                mWnd.UpdateLayout();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Anchor Editor : EyeshotException in function CloseAnchorLayoutTab: " , ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function CloseAnchorLayoutTab: " , ex);
            }
        }
    }
}
