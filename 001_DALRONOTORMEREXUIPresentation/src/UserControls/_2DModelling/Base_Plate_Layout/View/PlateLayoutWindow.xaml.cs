/*
 * Hosts the 2D base-plate editor: an Eyeshot viewport (plate_Viewport) that draws and edits plate
 * nodes, beside a DataGrid bound to m_listNodeData that lists the same nodes as number, X and Y.
 * Toolbar clicks and Ctrl shortcuts switch the viewport between add, delete and move modes through
 * ReSetCommandState, or build polygon and circular plates from modal popups. Grid edits pass
 * through key filtering and commit validation, then reach AddNode or ModifyNode, where the
 * viewport accepts or rejects the coordinates. An idle handler keeps button states in step with
 * the viewport. Save copies the viewport's plate data into Globals.Default and closes the document
 * tab.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using DevExpress.Xpf.Docking;
using F = System.IO.File;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Linq;
using Image = iTextSharp.text.Image;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Controls;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using devDept;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using DataGrid = System.Windows.Controls.DataGrid;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Base_Plate_Layout.ViewModel;
using devDept.Eyeshot;
using IApplicationLogger = DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger;
using devDept.Eyeshot.Entities;
using Color = System.Windows.Media.Color;
using System.Windows.Media;
using Window = System.Windows.Window;
using System.Text.Json;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using static DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;
using Utilities = DALRONO.TORMEREX.Shared.Utilities;
using eUnitType = DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;

namespace DALRONO.TORMEREX.UIPresentation.UserControls._2DModelling.Base_Plate_Layout.View
{
    /// <summary>
    /// Interaction logic for PlateLayoutWindow.xaml
    /// </summary>
    public partial class PlateLayoutWindow : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Holds the design type name copied from Globals.Default.CurrentDesignTypeName each time
        /// zoom fit runs. Within this control, the zoom scale check in Zoomfit_Click is its only
        /// reader.
        /// </summary>
        public string SelectedDesignType
        {
            get { return _selectedDesignType; }
            set { _selectedDesignType = value; }
        }

        public ObservableCollection<string> listLayoutTypes { get; set; }
        private IApplicationLogger applicationLogger;
        private static PlateLayoutWindow _PlateLayoutWindow;
        /// <summary>
        /// lock object to make this thread safe.
        /// </summary>
        public static readonly object _lockObject = new object();
        /// <summary>
        /// Lazily creates one shared control using double-checked locking. The unlocked null test
        /// skips the lock once an instance exists. The second test inside the lock stops two
        /// threads that both saw null from each building an instance. Every branch returns the same
        /// static field.
        /// </summary>
        public static PlateLayoutWindow Instance
        {
            get
            {
                if (_PlateLayoutWindow == null)
                {
                    lock (_lockObject)
                    {
                        if (_PlateLayoutWindow == null)
                        {
                            _PlateLayoutWindow = new PlateLayoutWindow();
                            return _PlateLayoutWindow;
                        }
                        else
                        {
                            return _PlateLayoutWindow;
                        }
                    }
                }
                else
                {
                    return _PlateLayoutWindow;
                }
            }
        }

        /// <summary>
        /// Collection of node data added/modified through graphical editor
        /// </summary>
        public ObservableCollection<NodeData> m_listNodeData = new ObservableCollection<NodeData>();

        /// <summary>
        /// Last accepted X and Y text for the selected row. A non-numeric commit puts this text
        /// back into the editor. Selecting the add-node row clears both, so a new node needs two
        /// fresh entries before AddNode runs.
        /// </summary>
        private string m_strCurrXVal = string.Empty;
        private string m_strCurrYVal = string.Empty;
        private string m_strCurrNodeNumb = string.Empty;
        private bool m_bAnchorLayout;
        /// <summary>
        /// Scale passed to the viewport's ZoomFit. Zoomfit_Click changes it to -1800 for the
        /// "Anchorage of Equipment" design type and nothing sets it back, so the change lasts for
        /// the life of this instance.
        /// </summary>
        private int nZoomScale = -4000;
        /// <summary>
        /// Set when Tab leaves any coordinate column other than Y. While it is set, a committed
        /// cell edit only records its value and skips adding or modifying the node, so X can be
        /// typed and tabbed past before Y completes the row. Return and every other accepted key
        /// clear it.
        /// </summary>
        private bool m_bTabKeyPress = false;

        /// <summary>
        /// Upper bound of the filler-row loop in AddAdditionalRowsToDatagrid. With 4 nodes the loop
        /// runs from 3 to 24 and appends 22 empty rows below the add-node row.
        /// </summary>
        private int m_iAdditionalNodeCount = 25;
        /// <summary>
        /// Number of decimal digits kept when a committed grid value is rounded for display.
        /// </summary>
        private int nDecimalPlaces = Constants.GeomEditorDecimalCount;
        /// <summary>
        /// Pending coordinates for the node being added or modified. They are filled from the
        /// selected row, from committed cells and from live cell text, and then read by AddNode and
        /// ModifyNode.
        /// </summary>
        private double m_dNewNodeXCoord;
        private double m_dNewNodeYCoord;
        /// <summary>
        /// Sides count and side length from the last generated polygon. They are passed back into
        /// the polygon popup so it reopens with those values, and they are zeroed when a circular
        /// plate is generated.
        /// </summary>
        private stPlatePolygonData m_stPolygonData;
        /// <summary>
        /// Radius from the last circular popup, offered again when that popup reopens. It is reset
        /// to 0 after a polygon plate is generated. It is stored before the size limit is checked,
        /// so a rejected radius is still offered next time.
        /// </summary>
        private double m_dCircPlateRadius;
        /// <summary>
        /// Node count cached from the viewport on every dispatcher idle and when filler rows are
        /// added. Grid row indexes are compared against it: rows below it are nodes, the row equal
        /// to it is the add-node row, and rows above it are filler.
        /// </summary>
        private int m_iNodeCount;
        /// <summary>
        /// Application folder used to build the icon path for every popup window.
        /// </summary>
        private string path = Utilities.GetApplicationFolder();
        /// <summary>
        /// Marks that grid text may differ from the viewport's nodes. ResetCell repopulates the
        /// grid from the viewport only while this is set, and ResetCell itself never clears it.
        /// </summary>
        private bool m_bNodeDataInGridEdited = false;
        /// <summary>
        /// Grid size handed to the settings popup. It is set once per instance from the design unit
        /// (25.4 for inch, 1 otherwise), and afterwards only from the popup's saved result.
        /// </summary>
        private double m_bGridSize = Globals.Default.ToCurrentDesignUnit == (int)eUnitType.Inch ? 25.4 : 1;
        private string _selectedDesignType;
        private bool m_bInitialZoomFit = false;


        public PlateLayoutWindow()
        {
            // Sets things up in this order: XAML controls, view model as data context, logger,
            // renderer, an empty top orthographic view with reference axis and auto-sized grid,
            // grid bindings, and finally the dispatcher and key handlers. Every exception is
            // logged and not rethrown, so the constructor returns even when a step fails; all
            // steps after the failing one are skipped.
            try
            {

                InitializeComponent();
                DataContext = ServiceLocator.GetRequiredService<BasePlateLayoutViewModel>();
                applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
                // Renderer failures are logged here and setup carries on, so the view, camera and
                // grid still get configured.
                try
                {
                    plate_Viewport.Renderer = rendererType.DirectX;
                    plate_Viewport.AskForHardwareAcceleration = false;
                }
                catch (EyeshotException ex)
                {
                    applicationLogger.ErrorAsync($"BasePlate Layout : Error in ForceHardwareAcceleration AskForHardwareAcceleration ", ex);
                }
                plate_Viewport.Entities.Clear();

                plate_Viewport.SetWindowHandle(this);

                plate_Viewport.SetView(viewType.Top);
                
                plate_Viewport.ActiveViewport.Camera.ProjectionMode = projectionType.Orthographic;
                plate_Viewport.AccurateTransparency = false;
                plate_Viewport.ActionMode = actionType.None;
                plate_Viewport.Rendered.SilhouettesDrawingMode = silhouettesDrawingType.Disabled;
                plate_Viewport.ShowRefAxis();
                plate_Viewport.ActiveViewport.Grid.AutoSize = true;
                
                InitialzeControls();
                // ComponentDispatcher.ThreadIdle is a static event, so the handler is removed
                // while the window is unloaded and added again when it loads. Both key handlers
                // are attached once in the constructor, so the singleton never registers them
                // twice.
                ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
                Unloaded += (s, args) => ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
                Loaded += (s, args) => { ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle; ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle; };
                PreviewKeyDown += HandleEsc;
                PreviewKeyDown += OnKeyPress;
                // Prepares the polygon data before PolygonPlate_Click first hands it to the popup.
                m_stPolygonData.Initialize();
            }
            catch (EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotMemoryLeakException in function PlateLayoutWindow: ", ex);

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function PlateLayoutWindow: ", ex);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : OutOfMemoryException in function PlateLayoutWindow: ", ex);

            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function PlateLayoutWindow : ", e);
            }
        }

        private void plate_Viewport_Loaded(object sender, RoutedEventArgs e)
        {
            // Moves the mouse to 45 percent of the work area's width and height; a 1920 by 1040
            // work area gives 864, 468. If the coordinate-system icon has any entities, it then
            // removes the entity at index 3 and gives the first entity a by-layer colour method
            // and black colour.
            try
            {
                NativeMethods.SetCursorPos(Convert.ToInt32(SystemParameters.WorkArea.Width * 0.9 / 2), Convert.ToInt32(SystemParameters.WorkArea.Height * 0.9 / 2));
          

                CoordinateSystemIcon csi = plate_Viewport.ActiveViewport.CoordinateSystemIcon;
                if (csi.Entities.Count > 0)
                {
                    // Removing index 3 first does not shift index 0, so the recolour below still
                    // targets the first entity.
                    csi.Entities.RemoveAt(3);
                    csi.Entities[0].ColorMethod = colorMethodType.byLayer;
                    csi.Entities[0].Color = System.Drawing.Color.Black;
                }


            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function plate_Viewport_Loaded: ", ex);
            }
            catch (Exception exception)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function plate_Viewport_Loaded:", exception);
            }
        }
        /// <summary>
        /// OnMouseMove function to handle the notification
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            // Each mouse move re-initialises viewport graphics, but only once the control has
            // loaded; earlier moves are ignored.
            if (!IsLoaded)
            {
                return;
            }
            plate_Viewport.InitializeGraphics();                     
        }

        /// <summary>
        /// Handle canceling of the command using Escape
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            // Escape returns the viewport to no command and unchecks the add, delete and move
            // toggles through ReSetCommandState. The key is not marked handled, so OnKeyPress,
            // which is attached after this handler, and the focused element still receive it.
            if (e.Key == Key.Escape)
            {
                ReSetCommandState(eCommandState.csNone);
            }
        }

        private void OnKeyPress(object sender, KeyEventArgs e)
        {
            // Ctrl shortcuts: 1 for polygon plate, 2 for circular plate, Shift with plus to add a
            // node, Shift with minus to delete a node, Delete to clear all, period to move a node,
            // Left to rotate anticlockwise, Right to rotate clockwise, Up to zoom fit. Every test
            // is a separate if on the keyboard's current state, so one press can fire several
            // actions. Only Up marks the event handled.
            try
            {
                if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(Key.RightCtrl))
                {
                    if (e.KeyboardDevice.IsKeyDown(Key.NumPad1) || e.KeyboardDevice.IsKeyDown(Key.D1))
                    {
                        PolygonPlate_Click(sender, e);
                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.NumPad2) || e.KeyboardDevice.IsKeyDown(Key.D2))
                    {
                        CircularPlate_Click(sender, e);
                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.LeftShift) || e.KeyboardDevice.IsKeyDown(Key.RightShift))
                    {
                        if (e.KeyboardDevice.IsKeyDown(Key.Add) || e.KeyboardDevice.IsKeyDown(Key.OemPlus))
                        {
                            // Checking the toggle first makes AddNode_Click take its checked
                            // branch and enter add-node mode. The toggle is then unchecked in
                            // code; setting IsChecked does not raise Click, so the handler does
                            // not run again.
                            buttonAddNode.IsChecked = true;
                            AddNode_Click(sender, e);
                            buttonAddNode.IsChecked = false;

                        }
                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.LeftShift) || e.KeyboardDevice.IsKeyDown(Key.RightShift))
                    {
                        if (e.KeyboardDevice.IsKeyDown(Key.Subtract) || e.KeyboardDevice.IsKeyDown(Key.OemMinus))
                        {

                            // Same pattern as adding, driving DeleteNode_Click into delete-node
                            // mode.
                            buttonDeleteNode.IsChecked = true;
                            DeleteNode_Click(sender, e);
                            buttonDeleteNode.IsChecked = false;
                        }
                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.Delete))
                    {
                        DeleteAll_Click(sender, e);
                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.Decimal) || e.KeyboardDevice.IsKeyDown(Key.OemPeriod))
                    {
                        // Same pattern for move-node mode through MoveNode_Click.
                        buttonMoveNode.IsChecked = true;
                        MoveNode_Click(sender, e);
                        buttonMoveNode.IsChecked = false;

                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.Left))
                    {
                        RotateAntiClockwise_Click(sender, e);
                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.Right))
                    {
                        RotateClockwise_Click(sender, e);
                    }
                    if (e.KeyboardDevice.IsKeyDown(Key.Up))
                    {
                        // Marked handled before zooming, so the Up arrow's normal key handling
                        // does not also run.
                        e.Handled = true;
                        Zoomfit_Click(sender, e);
                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function OnKeyPress: ", ex);
            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function OnKeyPress : ", exception);
            }
        }
        private void ToggleButtonState(System.Windows.Controls.Primitives.ToggleButton button, bool state)
        {

            if (button != null)
            {
                button.IsChecked = state;
            }
        }


        public void OnSave(object sender, RoutedEventArgs e)
        {
            // Commits the editor in this order. The viewport writes its plate data into
            // Globals.Default.PlateAndAnchorData by ref. The same object is assigned to the
            // rectangular slab business object. The 2D layout flag is raised. A message names the
            // next 2D module. The tab is closed last, after every value has been read from the
            // viewport.
            try
            {

                applicationLogger.LogEvent($"BasePlateLayout: Save button clicked");
                plate_Viewport.GetPlateData(ref Globals.Default.PlateAndAnchorData);

                //update business object.
                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData = Globals.Default.PlateAndAnchorData;

                //update 2D layout flag
                plate_Viewport.is2DLayoutUpdate = true;

                // The wall anchor preset sends BasePlateLayout; every other preset sends
                // BasePlate.
                if (Globals.Default.SelectedDesignPreset.Equals(DesignPresets.Wall_Anchor))
                {
                    Messenger.Default.Send(eActive2DModule.BasePlateLayout);
                }
                else
                {
                    Messenger.Default.Send(eActive2DModule.BasePlate);
                }
                
                ClosePlateLayoutTab();
            }
            catch (EyeshotMemoryLeakException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotMemoryLeakException in function OnSave: ", ex);

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function OnSave: ", ex);
            }
            catch (OutOfMemoryException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : OutOfMemoryException in function OnSave: ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function OnSave : ", ex);

            }

        }

        public void OnCancel(object sender, RoutedEventArgs e)
        {
            // Closes the tab without calling GetPlateData or sending a module message, unlike
            // OnSave.
            try
            {
                applicationLogger.LogEvent($"BasePlateLayout: Cancel button clicked, closing 2D window.");
                ClosePlateLayoutTab();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function OnCancel: ", ex);
            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function OnCancel : ", exception);
            }
        }

        #region Node Data Grid Events
        private void ComponentDispatcher_ThreadIdle(object sender, EventArgs e)
        {
            // Recomputes button states every time the dispatcher goes idle, from the viewport's
            // node count and layout type. The General layout type, which CircularPlate_Click sets,
            // disables node editing and rotation but allows saving. Other layouts enable delete
            // and move when there is at least one node, enable rotation when there is a region and
            // the angle text is not "0", and enable save at three nodes. For example, 2 nodes, a
            // region and angle "15" enable delete, move and rotation, but not save.
            try
            {
                m_iNodeCount = plate_Viewport.GetNodeCount();
                if (plate_Viewport.GetCurrentLayoutType() == eLayoutType.General)
                {
                    buttonDeleteNode.IsEnabled = false;
                    buttonDeleteAllNodes.IsEnabled = false;
                    buttonAddNode.IsEnabled = false;
                    buttonClockwise.IsEnabled = false;
                    buttonCounterClockWise.IsEnabled = false;
                    textboxRotationAngle.IsEnabled = false;
                    buttonMoveNode.IsEnabled = false;
                    btnLayoutSave.IsEnabled = true;

                }
                else
                {
                    buttonDeleteNode.IsEnabled = true;
                    buttonDeleteAllNodes.IsEnabled = true;
                    buttonAddNode.IsEnabled = true;
                    buttonClockwise.IsEnabled = true;
                    buttonCounterClockWise.IsEnabled = true;
                    textboxRotationAngle.IsEnabled = true;
                    bool bNodePresent = m_iNodeCount == 0 ? false : true;
                    buttonDeleteNode.IsEnabled = bNodePresent;
                    buttonMoveNode.IsEnabled = bNodePresent;
                    bool bRegionPresent = plate_Viewport.IsRegionPresent() ? true : false;
                    textboxRotationAngle.IsEnabled = bRegionPresent;
                    // This is a literal text test: "0" disables both rotate buttons, while any
                    // other text, such as "0.0", leaves them enabled.
                    buttonClockwise.IsEnabled = bRegionPresent && textboxRotationAngle.Text != "0";
                    buttonCounterClockWise.IsEnabled = bRegionPresent && textboxRotationAngle.Text != "0";

                    if (m_iNodeCount < 3)
                    {
                        btnLayoutSave.IsEnabled = false;
                    }
                    else
                    {
                        btnLayoutSave.IsEnabled = true;
                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function ComponentDispatcher_ThreadIdle: ", ex);
            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function ComponentDispatcher_ThreadIdle : ", exception);
            }

        }
        private void SetButtonStates(bool state, params Control[] controls)
        {
            try
            {
                if (controls != null && controls.Length > 0)
                {
                    foreach (var control in controls)
                    {
                        control.IsEnabled = state;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function SetButtonStates : ", ex);
            }


        }
        /// <summary>
        /// Initialize Controls on this page and attach events
        /// </summary>
        public void InitialzeControls()
        {
            // Binds the grid to m_listNodeData, wires commit validation, key filtering and
            // edit-start handling, and then locks the number column. The constructor calls it
            // once; a second call would attach each grid handler again.
            try
            {
                NodeDataGrid.ItemsSource = m_listNodeData;
                // Shortcuts come from the control's own PreviewKeyDown, which tunnels before the
                // grid's, so the grid gets only the cell key filter.
                NodeDataGrid.CellEditEnding += NodeDataGrid_RowEdit;
                NodeDataGrid.PreviewKeyDown += NodeDataGrid_KeyDown;
                NodeDataGrid.BeginningEdit += NodeDataGrid_BeginEdit;
                MakeNumbcolReadOnly();

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function InitialzeControls: ", ex);
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function InitializeControls : ", e);
            }
        }
        /// <summary>
        /// Maps a Key name to one character. One-letter names give the letter (A gives 'A').
        /// Two-character names starting with D give the digit (D5 gives '5'). NumPad names give
        /// their last character (NumPad7 gives '7'). Everything else, such as Decimal, Tab or F5,
        /// gives a space, which the key filter treats as neither digit nor letter.
        /// </summary>
        private char GetCharacterForKey(KeyEventArgs e)
        {
            try
            {
                string keyString = e.Key.ToString();

                if (keyString.Length == 1)
                {
                    return keyString[0]; // For letters
                }
                else if (keyString.StartsWith("D") && keyString.Length == 2)
                {
                    return keyString[1]; // For digits in the row
                }
                else if (keyString.StartsWith("NumPad"))
                {
                    return keyString[keyString.Length - 1]; // For numpad digits
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function GetCharacterForKey : ", ex);
            }

            return ' '; // Invalid character
        }

        #region Cell Data test

        public void ResetCell()
        {
            // Discards grid text by asking the viewport to repopulate the grid. This happens only
            // when m_bNodeDataInGridEdited says the grid may differ from the viewport.
            try
            {
                if (m_bNodeDataInGridEdited)
                {
                    plate_Viewport.RepopulateGrid();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function ResetCell : ", ex);
            }
        }
        #endregion



        private void NodeDataGrid_BeginEdit(object sender, System.Windows.Controls.DataGridBeginningEditEventArgs e)
        {
            // When editing starts on a cell that displays the add-node placeholder, both X and Y
            // of that row's NodeData are blanked, even if only one column is edited. The editor
            // then opens empty instead of holding the placeholder text.
            try
            {
                var dtgrid = e.Row;
                System.Windows.Controls.DataGridCell cell = null;
                if (dtgrid != null)
                {
                    var content = e.Column.GetCellContent(dtgrid);
                    if (content != null && content.Parent != null)
                    {
                        cell = content.Parent as System.Windows.Controls.DataGridCell;
                        if (cell != null)
                        {
                            if (((System.Windows.Controls.TextBlock)cell.Content).Text == LocalizedText.AddNode)
                            {
                                ((NodeData)cell.DataContext).X = string.Empty;
                                ((NodeData)cell.DataContext).Y = string.Empty;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function NodeDataGrid_BeginEdit : ", ex);
            }
        }
        /// <summary>
        /// Event to handle data grid selection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NodeDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Selecting a node row loads its X and Y into the pending coordinates and the
            // remembered strings. Selecting the add-node row, whose index equals the node count,
            // clears the remembered strings. With no selection, or on a filler row, the method
            // returns after the background reset. Otherwise the viewport highlights the row index,
            // including the add-node row. With 5 nodes, rows 0 to 4 are nodes, row 5 is the add
            // row, and row 6 returns early.
            try
            {
                ResetDataGridBackground();
                int nRowIndex = this.NodeDataGrid.SelectedIndex;

                if (nRowIndex == -1 || nRowIndex > m_iNodeCount) { return; }

                NodeData selNodeData = (NodeData)this.NodeDataGrid.SelectedItem;
                if (nRowIndex != m_iNodeCount)
                {

                    // TryParse leaves 0 in the pending coordinate when the cell text is not a
                    // number.
                    double.TryParse(selNodeData.X, out m_dNewNodeXCoord);
                    double.TryParse(selNodeData.Y, out m_dNewNodeYCoord);
                    m_strCurrXVal = selNodeData.X;
                    m_strCurrYVal = selNodeData.Y;
                }
                else
                {
                    m_strCurrXVal = string.Empty;
                    m_strCurrYVal = string.Empty;
                }
                plate_Viewport.Highlightnode(nRowIndex);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function NodeDataGrid_SelectionChanged : ", ex);
            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function NodeDataGrid_SelectionChanged : ", exception);
            }
        }

        private void NodeDataGrid_CurCellChange(object sender, EventArgs e)
        {
            // On a current-cell change the grid drops its selection and row highlighting, anchor
            // holes return to their default colour, and the new current cell goes straight into
            // edit mode.
            try
            {
                NodeDataGrid.UnselectAll();
                ResetDataGridBackground();
                plate_Viewport.UpdateAnchorHoleWithDefaultColor();
                NodeDataGrid.BeginEdit();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function NodeDataGrid_CurCellChange: ", ex);
            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function NodeDataGrid_CurCellChange", exception);
            }
        }
        /// <summary>
        /// Event Handler to alter column header property!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NodeDataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            try
            {
                ResourceDictionary resourceDict = new ResourceDictionary();
                resourceDict.Source = new Uri("/BraterioDesignAssist;component/Resources/MainAppResources.xaml", UriKind.RelativeOrAbsolute);

                if (e.PropertyName == "X" || e.PropertyName == "Y")
                {
                    ((DataGridTextColumn)e.Column).HeaderStyle = resourceDict["DGUnitsHeaderStyle"] as Style;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function NodeDataGrid_AutoGeneratingColumn", ex);
            }
        }
        /// <summary>
        /// Event handler to validate data edited in data  rid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NodeDataGrid_RowEdit(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Validates a committed X or Y cell and turns it into a node change. Cancelled edits,
            // the number column and filler rows are ignored. Non-numeric text is replaced by the
            // last accepted value, and numbers above 4999.5 trigger ResetCell. A valid number is
            // rounded for display and recorded. An add-row edit then adds the node once both
            // coordinates hold real values, and a node-row edit calls ModifyNode, unless a pending
            // Tab defers both. Failures are logged and shown in a message box.
            try
            {
                applicationLogger.LogEvent($"BasePlate Editor NodeDataGrid_RowEdit triggered");

                if (e.EditAction == DataGridEditAction.Commit)
                {

                    //Get the current column's index to identify whether it is X or Y coordinate
                    DataGridBoundColumn column = e.Column as DataGridBoundColumn;
                    int nColIndex = column.DisplayIndex;
                    int nRowIndex = NodeDataGrid.SelectedIndex;
                    // Display index 0 is the node number. A row index above the node count is a
                    // filler row.
                    if (nColIndex == 0 || nRowIndex > m_iNodeCount) { return; }
                    if (column != null)
                    {
                        int nEditingRowIndex = e.Row.GetIndex();
                        double dCoordVal = 0.0;
                        string strNewVal = string.Empty;
                        TextBox textBox = e.EditingElement as TextBox;
                        strNewVal = textBox.Text;
                        // For a non-numeric commit that matches the remembered text, ResetCell
                        // runs and the method returns. One case is an empty cell on the add row,
                        // whose remembered text is empty. Otherwise the editor text is set back to
                        // the remembered value: typing "abc" over "10" shows "10" again.
                        if (!double.TryParse(strNewVal, out dCoordVal))
                        {
                            //If a non number val is entered
                            if (nColIndex == 1)
                            {
                                if (textBox.Text == m_strCurrXVal)
                                {
                                    //no modifications done
                                    ResetCell();
                                    return;
                                }
                                else
                                {
                                    textBox.Text = m_strCurrXVal;
                                }
                            }
                            else if (nColIndex == 2)
                            {
                                if (textBox.Text == m_strCurrYVal)
                                {
                                    //no modifications done
                                    ResetCell();
                                    return;
                                }
                                else
                                {
                                    textBox.Text = m_strCurrYVal;
                                }
                            }
                        }

                        // Non-numeric input always returns here after being reverted, so only
                        // numbers reach the checks below.
                        if (!double.TryParse(strNewVal, out dCoordVal))
                        {
                            return;
                        }

                        // 5000 is reset and rejected, while 4999.5 is kept.
                        if (!string.IsNullOrEmpty(strNewVal) && Double.Parse(strNewVal) > 4999.5)
                        {
                            ResetCell();
                            return;
                        }

                        // The editor shows the rounded value, while the pending coordinate below
                        // is parsed from the typed text.
                        dCoordVal = Math.Round(dCoordVal, nDecimalPlaces);
                        textBox.Text = dCoordVal.ToString(Constants.GeomEditorDecimalFormat);

                        // Column 1 is X and column 2 is Y by display index. Either one sets the
                        // edited flag, so a later ResetCell repopulates the grid.
                        if (nColIndex == 1)
                        {
                            m_dNewNodeXCoord = Double.Parse(strNewVal);
                            m_strCurrXVal = strNewVal;
                            m_bNodeDataInGridEdited = true;
                        }
                        else if (nColIndex == 2)
                        {
                            m_dNewNodeYCoord = Double.Parse(strNewVal);
                            m_strCurrYVal = strNewVal;
                            m_bNodeDataInGridEdited = true;
                        }
                        // With a Tab pending, the value is only recorded; the node change waits
                        // for a commit made without Tab.
                        if (m_bTabKeyPress)
                            return;
                        //Either add a new node or modify a newly drawn node
                        if (nRowIndex >= m_iNodeCount)
                        {
                            // Both values must be entered, and neither may still be the
                            // placeholder that the add row shows before the user types into it.
                            if (m_strCurrXVal != string.Empty && m_strCurrYVal != string.Empty && m_strCurrXVal != LocalizedText.AddNode && m_strCurrYVal != LocalizedText.AddNode)
                            {
                                // AddNode appends the row only if the viewport accepts the node.
                                // The edited flag is cleared either way.
                                AddNode();
                                m_bNodeDataInGridEdited = false;
                            }
                        }
                        else if (nRowIndex != -1)
                        {
                            // An existing node row is sent to ModifyNode, which compares the new
                            // values with the stored ones and asks the viewport to accept the
                            // change.
                            ModifyNode(nRowIndex);
                        }

                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function NodeDataGrid_RowEdit: ", ex);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function NodeDataGrid_RowEdit : ", ex);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        private void NodeDataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Previews keys typed into the grid. Delete on a node row that is not being edited
            // deletes that node in the viewport and redraws; on the add or filler rows it is
            // swallowed. Return passes through and clears the Tab flag. On filler rows every other
            // key is swallowed. Digits, Subtract, Decimal and Tab mark the grid as edited, letters
            // are blocked, and other keys pass. For example, A is blocked, D5 passes as '5', and
            // OemMinus passes as a space.
            try
            {
                if (NodeDataGrid != null)
                {
                    //Get the currently selected row
                    int rowIndex = NodeDataGrid.SelectedIndex;

                    // ContainerFromIndex gives null for a row whose container has not been
                    // generated; Delete is then handled as an ordinary key in the else branch.
                    DataGridRow dgRow = rowIndex != -1 ? (DataGridRow)NodeDataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex) : null;
                    if (e.Key == Key.Delete && dgRow != null && !dgRow.IsEditing)
                    {

                        applicationLogger.DebugAsync("BasePlate Editor NodeDataGrid_KeyDown: Delete key pressed on row index.", new Dictionary<string, object>
                        {
                                { "RowIndex", rowIndex }
                        });


                        // Rows at or beyond the node count hold no viewport node, so the key is
                        // consumed and nothing is deleted. With 3 nodes, Delete on row 3 (the add
                        // row) does nothing.
                        if (m_iNodeCount <= rowIndex)
                        {
                            e.Handled = true;
                            return;

                        }

                        // Deletion goes through the viewport; the grid list is not changed here.
                        if (rowIndex != -1 && m_listNodeData.Count >= 1)
                        {
                            plate_Viewport.DeleteNode(rowIndex);
                            //Refresh Layout panel
                            plate_Viewport.Show2DLayout(false, true);
                        }
                    }
                    else
                    {
                        if (e.Key == Key.Return)
                        {
                            e.Handled = false;
                            m_bTabKeyPress = false;
                            return;
                        }

                        char chKeyPressed = GetCharacterForKey(e);
                        string strKeyString = chKeyPressed.ToString();
                        string strProperKeyString = e.Key.ToString();
                        // Filler rows below the add row swallow every remaining key.
                        if (rowIndex > m_iNodeCount)
                        {
                            e.Handled = true;
                            return;
                        }



                        m_bTabKeyPress = false;

                        if (char.IsDigit(chKeyPressed) || strProperKeyString == "Subtract" || strProperKeyString == "Decimal" || strProperKeyString == "Tab")
                        {
                            // User entered a proper value in this cell field of the datagrid
                            // Check if x-cell is updated to prevent invalid entry before hitting tab key
                            double dKeyData = 0;
                            // Tab out of the Y column, with no X either remembered or typed, calls
                            // ResetCell and returns without setting the edited flag. Tab from any
                            // other column sets the deferral flag that NodeDataGrid_RowEdit reads.
                            if (strProperKeyString == "Tab")
                            {
                                string strNewXVal = string.Empty;
                                string strNewYVal = string.Empty;
                                GetCurrSelCoordinateValues(ref strNewXVal, ref strNewYVal);

                                //else set a flag indicating tab key has been pressed
                                if (NodeDataGrid.CurrentCell.Column.DisplayIndex == 2)
                                {
                                    if (m_strCurrXVal == string.Empty && strNewXVal == string.Empty)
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
                            if (Char.IsDigit(chKeyPressed) && !double.TryParse(strKeyString, out dKeyData))
                            {
                                return;
                            }
                            m_bNodeDataInGridEdited = true;
                        }
                        else
                        {
                            //Invalid value typed in, block letters
                            if (Char.IsLetter(chKeyPressed))
                            {
                                e.Handled = true;
                                return;
                            }
                            // Keys that are neither accepted characters nor letters, such as
                            // OemMinus or the arrow keys, which map to a space, pass through to
                            // the cell.
                            e.Handled = false;
                        }

                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function NodeDataGrid_KeyDown: ", ex);
            }
            catch (Exception exception)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function NodeDataGrid_KeyDown", exception);
            }
        }
        private void AddNode()
        {
            // Builds the next node from the pending coordinates, numbered node count plus one and
            // formatted with the editor's decimal format. With 3 nodes and pending values 10 and
            // 20, the candidate is node "4". The viewport validates and adds it. Only on
            // acceptance is the row appended to the grid list; otherwise ResetCell restores the
            // grid.
            try
            {
                NodeData addedNodeData = new NodeData
                {
                    No = (m_iNodeCount + 1).ToString(),
                    X = m_dNewNodeXCoord.ToString(Constants.GeomEditorDecimalFormat),
                    Y = m_dNewNodeYCoord.ToString(Constants.GeomEditorDecimalFormat)
                };
                if (addedNodeData == null) { return; }
                if (plate_Viewport.AddNodeFromGrid(addedNodeData))
                {
                    m_listNodeData.Add(addedNodeData);
                }
                else
                {
                    ResetCell();
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function AddNode : ", ex);
            }
        }
        public void SetCellFocused(int rowIndex)
        {
            // Moves editing to the X column of a row. It requires full-row selection and an index
            // within the items; otherwise it throws ArgumentException, which the catch logs. The
            // row is selected, scrolled into view when its container does not exist yet, made
            // current on column 1, and put into edit mode. ModifyNode passes the next index, so
            // after row 2 changes, editing continues at row 3.
            try
            {
                if (!NodeDataGrid.SelectionUnit.Equals(DataGridSelectionUnit.FullRow))
                {
                    throw new ArgumentException("The SelectionUnit of the DataGrid must be set to FullRow.");
                }
                if (rowIndex < 0 || rowIndex > NodeDataGrid.Items.Count - 1)
                {
                    throw new ArgumentException(string.Format("{0} is an invalid row index.", rowIndex));
                }
                object item = NodeDataGrid.Items[rowIndex];
                DataGridColumn firstColumn = null;
                var columns = NodeDataGrid.Columns;
                if (columns != null && columns.Count > 0)
                {
                    // Column 1 is the X column. It is both the scroll target and the column of the
                    // new current cell.
                    firstColumn = columns[1];
                    if (firstColumn == null)
                    {
                        return;
                    }
                }

                NodeDataGrid.SelectedItem = item;
                if (!(NodeDataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex) is DataGridRow rowContainer))
                {
                    NodeDataGrid.ScrollIntoView(item, firstColumn);
                    rowContainer = (DataGridRow)NodeDataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex);
                }

                NodeDataGrid.CurrentCell = new DataGridCellInfo(NodeDataGrid.Items[rowIndex], NodeDataGrid.Columns[1]);
                NodeDataGrid.BeginEdit();

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function SetCellFocused : ", ex);
            }
        }

        private void ModifyNode(int nRowIndex)
        {
            // Applies a grid edit to an existing node. Stored X and Y are parsed from the row's
            // NodeData. New values come from the live cell text when both cells are non-empty;
            // otherwise the pending coordinates stay as they are. Values are compared exactly, so
            // stored "10.00" against a new 10 counts as unchanged and nothing happens. A change
            // the viewport accepts is written back formatted, and focus moves to the next row; a
            // rejected change triggers ResetCell.
            try
            {
                applicationLogger.DebugAsync("BasePlate Editor ModifyNode: Attempting to modify node at index.", new Dictionary<string, object>
                {
                    { "RowIndex", nRowIndex }
                });
                if (nRowIndex < m_listNodeData.Count)
                {

                    NodeData modifyNodeData = m_listNodeData[nRowIndex];
                    if (modifyNodeData == null) { return; }
                    //Get current X, Y coordinate values
                    double dX = double.Parse(modifyNodeData.X);
                    double dY = double.Parse(modifyNodeData.Y);
                    //Get the new modified X and Y coordinate
                    string strXCoord = string.Empty;
                    string strYCoord = string.Empty;

                    GetCurrSelCoordinateValues(ref strXCoord, ref strYCoord);
                    // If either cell is empty, the pending coordinates from the last selection or
                    // commit are used instead.
                    if (strXCoord != string.Empty && strYCoord != string.Empty)
                    {
                        double.TryParse(strXCoord, out m_dNewNodeXCoord);
                        double.TryParse(strYCoord, out m_dNewNodeYCoord);
                        applicationLogger.DebugAsync("BasePlate Editor ModifyNode: New coordinates.", new Dictionary<string, object>
                        {
                                { "XCoord", m_dNewNodeXCoord },
                                { "YCoord", m_dNewNodeYCoord }
                        });

                    }
                    //See if coordinates are changed
                    if (dX != m_dNewNodeXCoord || dY != m_dNewNodeYCoord)
                    {
                        // See if the new coordinates are acceptable or not
                        if (plate_Viewport.ModifyNodeFromGrid(nRowIndex, m_dNewNodeXCoord, m_dNewNodeYCoord))
                        {
                            applicationLogger.InfoAsync($"BasePlate Editor ModifyNode: Node at index.)", new Dictionary<string, object>
                            {
                                { "RowIndex", nRowIndex },
                                {"dX",dX },
                                {"dY",dY },
                                { "NewX", m_dNewNodeXCoord },
                                { "NewY", m_dNewNodeYCoord }
                            });
                            //valid modifications --> replace the original co-ordinate with the new values
                            modifyNodeData.X = m_dNewNodeXCoord.ToString(Constants.GeomEditorDecimalFormat);
                            modifyNodeData.Y = m_dNewNodeYCoord.ToString(Constants.GeomEditorDecimalFormat);
                            SetCellFocused(nRowIndex + 1);
                        }
                        else //Invalid modifications --> reset the data grid with the original values
                        {
                            ResetCell();
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function ModifyNode : ", ex);

            }
        }
        public void EnableDisableLayoutControls(bool bEnable)
        {
            // Sets the add, delete, move and both rotate buttons together. While the idle handler
            // is attached, it recomputes these same flags, so a value set here holds only until
            // the dispatcher next goes idle.
            try
            {
                buttonAddNode.IsEnabled = bEnable;
                buttonDeleteNode.IsEnabled = bEnable;
                buttonMoveNode.IsEnabled = bEnable;
                buttonCounterClockWise.IsEnabled = bEnable;
                buttonClockwise.IsEnabled = bEnable;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function EnableDisableLayoutControls : ", ex);
            }

        }
        /// <summary>
        /// Function to reset command sate extensively
        /// </summary>
        /// <param name="eStateIn"></param>
        private void ReSetCommandState(eCommandState eStateIn)
        {
            // Puts the viewport into the given command state and checks only the matching toggle,
            // so add, delete and move stay mutually exclusive; csNone unchecks all three. The
            // layout is redrawn afterwards.
            try
            {
                plate_Viewport.SetCommandState(eStateIn);
                buttonAddNode.IsChecked = eStateIn == eCommandState.csAddNode ? true : false;
                buttonDeleteNode.IsChecked = eStateIn == eCommandState.csDeleteNode ? true : false;
                buttonMoveNode.IsChecked = eStateIn == eCommandState.csMoveNode ? true : false;
                plate_Viewport.Show2DLayout(true, false);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function ReSetCommandState: ", ex);
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function ReSetCommandState : ", e);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handle Delete Node Mouse Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteNode_Click(object sender, RoutedEventArgs e)
        {
            // Follows the toggle: checked enters delete-node mode, unchecked returns to no
            // command. The other two toggles are unchecked by ReSetCommandState.
            try
            {
                applicationLogger.LogEvent("DeleteNode_Click: Delete node button clicked.");
                if (buttonDeleteNode.IsChecked == true)
                {
                    ReSetCommandState(eCommandState.csDeleteNode);
                }
                else
                {
                    ReSetCommandState(eCommandState.csNone);

                }
            }
            catch (Exception e1)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function DeleteNode_Click : ", e1);
            }
        }
        /// <summary>
        /// Handle Add Node button mouse click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddNode_Click(object sender, RoutedEventArgs e)
        {
            // Same toggle rule for add-node mode: checked arms it, unchecked ends every command.
            try
            {
                applicationLogger.LogEvent("BasePlate Editor AddNode_Click: Add node button clicked.");
                if (buttonAddNode.IsChecked == true)
                {
                    ReSetCommandState(eCommandState.csAddNode);

                }
                else
                {
                    ReSetCommandState(eCommandState.csNone);

                }

            }
            catch (Exception e1)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function AddNode_Click : ", e1);
            }
        }

        /// <summary>
        /// Deletes all the node from Screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteAll_Click(object sender, RoutedEventArgs e)
        {
            // Clears all viewport data first, then ends the active command and unchecks the mode
            // toggles on the empty layout.
            try
            {
                applicationLogger.LogEvent("BasePlate Editor DeleteAll_Click: Delete all button clicked.");
                plate_Viewport.ClearAllData();
                ReSetCommandState(eCommandState.csNone);

            }
            catch (Exception e1)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function DeleteAll_Click : ", e1);
            }

        }
        /// <summary>
        /// Handle move node button mouse click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveNode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same toggle rule for move-node mode.
                applicationLogger.LogEvent("BasePlate Editor MoveNode_Click: Move node button clicked.");
                if (buttonMoveNode.IsChecked == true)
                {
                    ReSetCommandState(eCommandState.csMoveNode);

                }
                else
                {
                    ReSetCommandState(eCommandState.csNone);

                }
            }
            catch (Exception e1)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function MoveNode_Click : ", e1);
            }
        }
        /// <summary>
        /// Handle Rotate Clockwise Object Mouse Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RotateClockwise_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reads the angle box, which must parse and lie within -360 to 360 inclusive, and
                // rotates by its negative, which makes a positive viewport angle anticlockwise.
                // "30" rotates by -30; "400" is refused with a message. The command state is reset
                // before validation, so a refused angle still ends any active mode.
                applicationLogger.LogEvent("BasePlate Editor RotateClockwise_Click: Rotate clock wise button clicked.");
                ReSetCommandState(eCommandState.csNone);
                double dAngle = 0;
                if (!(double.TryParse(textboxRotationAngle.Text, out dAngle)))
                {
                    WPFMessageBox.Show(LocalizedText.ZalleVo, "Please enter a valid angle value", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                    return;
                }
                if ((dAngle > 360.0) || dAngle < -360)
                {
                    WPFMessageBox.Show(LocalizedText.ZalleVo, "The angle value should be between -360 to 360", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                    return;
                }
                // The sign flip is the only difference from the anticlockwise handler.
                plate_Viewport.RotateAnchorPlate(-dAngle);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function RotateClockwise_Click: ", ex);

            }
            catch (Exception e1)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function RotateClockwise_Click : ", e1);
            }
        }
        /// <summary>
        /// Handle Rotate Anticlock Wise Mouse Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RotateAntiClockwise_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same validation as the clockwise handler, but the angle is passed unchanged:
                // "30" rotates by 30.
                applicationLogger.LogEvent("BasePlate Editor RotateAntiClockWise_Click: Rotate anti clock wise button clicked.");
                ReSetCommandState(eCommandState.csNone);
                double dAngle = 0;
                if (!(double.TryParse(textboxRotationAngle.Text, out dAngle)))
                {
                    WPFMessageBox.Show(LocalizedText.ZalleVo, "Please enter a valid angle value", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                    return;
                }
                if ((dAngle > 360.0) || dAngle < -360)
                {
                    WPFMessageBox.Show(LocalizedText.ZalleVo, "The angle value should be between -360 to 360", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                    return;
                }
                plate_Viewport.RotateAnchorPlate(dAngle);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function RotateAntiClockwise_Click: ", ex);

            }
            catch (Exception e1)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function RotateAntiClockwise_Click : ", e1);
            }
        }
        /// <summary>
        /// Handle polygon plate Mouse Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PolygonPlate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the regular-polygon popup modally, seeded with the last polygon data.
                // After the popup closes, the plate is built only if GeneratePolygon succeeds and
                // yields no more than 30 points. More points show an error and leave the layout
                // unchanged.
                applicationLogger.LogEvent("BasePlate Editor PolygonPlate_Click: Polygon plate button clicked.");
                ReSetCommandState(eCommandState.csNone);

                List<Point3D> listBasePlatePoints = new List<Point3D>();
                // Open the Popup Window
                Window wndCreatePlate = new Window
                {
                    Content = new CBP.PopupWindow.RegularPolygonPlate.View.popUpRegularPolygonPlate(m_stPolygonData),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = System.Windows.Application.Current.MainWindow,
                    Icon = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(path + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.CalculateForcesHeading
                };
                // ShowDialog blocks until the popup closes, so the results below are read from the
                // finished popup.
                _ = wndCreatePlate.ShowDialog();

                CBP.PopupWindow.RegularPolygonPlate.View.popUpRegularPolygonPlate popUpPolygonPlate = wndCreatePlate.Content as CBP.PopupWindow.RegularPolygonPlate.View.popUpRegularPolygonPlate;
                if (popUpPolygonPlate != null && popUpPolygonPlate.GeneratePolygon())
                {
                    if (popUpPolygonPlate.m_listBasePlatePoints.Count > 30)
                    {
                        plate_Viewport.ShowError(LocalizedText.AddAnotherNode);

                        return;
                    }

                    // On success the circle radius is cleared and sides and length are remembered
                    // for the next opening. The viewport then receives the points and the polygon
                    // layout type, and the layout is redrawn.
                    m_dCircPlateRadius = 0.0;
                    m_stPolygonData.nNumOfSides = popUpPolygonPlate.nNumOfSides;
                    m_stPolygonData.dSideLength = popUpPolygonPlate.dSideLength;
                    applicationLogger.InfoAsync($"BasePlate Editor Polygon generated with no. of sides and side length", new Dictionary<string, object>
                    {
                            { "NumOfSides", popUpPolygonPlate.nNumOfSides },
                            { "SideLength", popUpPolygonPlate.dSideLength }
                    });

                    plate_Viewport.SetPlateCoordinates(popUpPolygonPlate.m_listBasePlatePoints);
                    plate_Viewport.SetLayoutType(eLayoutType.PolygonPlate);
                    plate_Viewport.Show2DLayout(false, true);

                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function PolygonPlate_Click: ", ex);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function PolygonPlateClick : ", exception);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Handle circular plate Mouse Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CircularPlate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the circular-plate popup modally with the last radius. If GenerateCircle
                // succeeds, the polygon data is zeroed, the radius is stored, and it is checked
                // against half of a unit-dependent maximum.
                applicationLogger.LogEvent("BasePlate Editor CircularPlate_Click: Circular plate button clicked.");
                ReSetCommandState(eCommandState.csNone);

                // Open the Popup Window
                Window wndPopUpCircPlate = new Window
                {
                    Content = new CBP.PopupWindow.CircularPlate.View.popUpCircularPlate(m_dCircPlateRadius),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = System.Windows.Application.Current.MainWindow,
                    Icon = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(path + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.CalculateForcesHeading
                };
                _ = wndPopUpCircPlate.ShowDialog();

                // Get the confirmation of the added points
                CBP.PopupWindow.CircularPlate.View.popUpCircularPlate popUpCircPlateWindow = wndPopUpCircPlate.Content as CBP.PopupWindow.CircularPlate.View.popUpCircularPlate;

                if (popUpCircPlateWindow.GenerateCircle())
                {
                    m_stPolygonData.nNumOfSides = 0;
                    m_stPolygonData.dSideLength = 0;
                    m_dCircPlateRadius = popUpCircPlateWindow.GetRadius();
                    applicationLogger.InfoAsync($"BasePlate Editor CircularPlate_Click: Radius selected.", new Dictionary<string, object>
                    {
                            { "Radius", m_dCircPlateRadius }
                    });

                    double dMaxVal = 99999;
                    //if mm then use it as is
                    if (Globals.Default.ToCurrentDesignUnit == (int)eUnitType.Millimeter)
                        dMaxVal = 9999;
                    // The maximum is 9999 for millimetres (limit 4999.5) and 99999 otherwise
                    // (limit 49999.5). A radius of 5000 mm is refused with an error and nothing is
                    // drawn.
                    if ((m_dCircPlateRadius) > dMaxVal / 2)
                    {
                        string strErrorString = string.Format(LocalizedText.RadiusMaxlimit, m_dCircPlateRadius, dMaxVal / 2);
                        plate_Viewport.ShowError(strErrorString);
                        return;
                    }
                    // Circular plates use the General layout type, under which the idle handler
                    // disables node editing and rotation; the circle is centred on the origin.
                    plate_Viewport.SetLayoutType(eLayoutType.General);
                    plate_Viewport.DrawCircularPlate(Point3D.Origin, m_dCircPlateRadius);
                }
                else
                {
                    return;
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function CircularPlate_Click: ", ex);

            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function CircularPlate_Click Method : ", exception);
            }
        }
        /// <summary>
        /// Handle settings Mouse Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void buttonsettings_Click(object sender, RoutedEventArgs e)
        {
            applicationLogger.LogEvent("BasePlate Editor buttonsettings_Click: Settings button clicked");
            // Opens the settings popup with the current grid size, ending any active command
            // first. When the popup reports a save, snap-to-grid, the background grid and the node
            // draw mode are applied from the shared plate data in Globals.Default, and the popup's
            // grid size is kept for the next opening.
            try
            {
                ReSetCommandState(eCommandState.csNone);

                // Open the Popup Window
                Window wndSettings = new Window
                {
                    Content = new CBP.PopupWindow.Settings.View.popUpBasePlateSettings(m_bGridSize),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = System.Windows.Application.Current.MainWindow,
                    Icon = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(path + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.CalculateForcesHeading
                };

                if (wndSettings != null)
                {
                    _ = wndSettings.ShowDialog();

                    // Get the confirmation of the settings
                    CBP.PopupWindow.Settings.View.popUpBasePlateSettings popUpWindow = wndSettings.Content as CBP.PopupWindow.Settings.View.popUpBasePlateSettings;
                    // A popup closed without saving changes nothing, including the kept grid size.
                    if (popUpWindow != null && popUpWindow.bSaveSettings)
                    {
                        plate_Viewport.Snaptogrid(Globals.Default.PlateAndAnchorData.plateData.bSnapToGrid);
                        plate_Viewport.UpdateBackgroundGrid(Globals.Default.PlateAndAnchorData.plateData.bShowGrid, Globals.Default.PlateAndAnchorData.plateData.bGridSize);
                        plate_Viewport.SetLayoutMode(Globals.Default.PlateAndAnchorData.plateData.eNodeDrawMode);
                        m_bGridSize = popUpWindow.GetGridSize();
                        applicationLogger.DebugAsync($"BasePlate Editor buttonsettings_Click: Grid Size updated.", new Dictionary<string, object>
                        {
                                { "GridSize", m_bGridSize }
                        });
                    }
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function buttonsettings_Click: ", ex);
            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function btnSettings Click : ", exception);
            }
        }
        /// <summary>
        /// Handle Zoom Fit mouse click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Zoomfit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Refreshes SelectedDesignType from the globals, ends any command, fits the view
                // using nZoomScale, and invalidates the viewport so it repaints.
                applicationLogger.LogEvent("BasePlate Editor Zoomfit_Click: Zoomfit button clicked");

                SelectedDesignType = Globals.Default.CurrentDesignTypeName;
                if (SelectedDesignType == "Anchorage of Equipment")
                {
                    nZoomScale = -1800;
                }
               

                ReSetCommandState(eCommandState.csNone);
                plate_Viewport.ZoomFit(nZoomScale);
                plate_Viewport.Invalidate();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : EyeshotException in function Zoomfit_Click: ", ex);

            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function Zoomfit_Click : ", exception);
            }
        }
        /// <summary>
        /// Handles undo mouse click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Undo_Click(object sender, RoutedEventArgs e)
        {
            _ = System.Windows.MessageBox.Show("The command is under development", "Development in Progress", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        /// <summary>
        /// Handle printing of the nodes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PrintNodes_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exports the node list to a PDF in the current working directory. The PDF holds a
                // three-column table of number, X and Y at 30 percent width, followed by an 800 by
                // 800 viewport snapshot saved as a separate file beside it. The PDF and image
                // names are numbered independently from 1, so they can end up with different
                // numbers. The finished PDF is opened with Process.Start, or a message reports
                // that it is missing.
                applicationLogger.LogEvent("BasePlate Editor PrintNodes_Click: Print nodes button clicked");

                int count = 1;
                Image jpg = null;
                PdfPTable table = new PdfPTable(3);
                table.DefaultCell.Padding = 3;
                table.WidthPercentage = 30;
                table.HorizontalAlignment = Element.ALIGN_LEFT;
                table.DefaultCell.BorderWidth = 1;

                AddHeaderCell(table, "No.");
                AddHeaderCell(table, "X");
                AddHeaderCell(table, "Y");
                foreach (NodeData nodeData in m_listNodeData)
                {
                    // Filler rows and the add-node row carry empty or placeholder values and are
                    // left out of the table.
                    if (nodeData == null || string.IsNullOrEmpty(nodeData.No) || string.IsNullOrEmpty(nodeData.X) || string.IsNullOrEmpty(nodeData.Y) || nodeData.X == LocalizedText.AddNode || nodeData.Y == LocalizedText.AddNode)
                    {
                        continue;
                    }
                    table.AddCell(nodeData.No.ToString());
                    table.AddCell(nodeData.X.ToString());
                    table.AddCell(nodeData.Y.ToString());
                }

                string filepath = Directory.GetCurrentDirectory();
                string filename = GenerateUniqueFilePath(filepath, "TORMEREX_Anchor_Plate_Node_Data", "pdf", ref count);

                count = 1;
                string imagename = GenerateUniqueFilePath(filepath, "TORMEREX_Anchor_Plate_Node_Data", "jpg", ref count);

                // When RenderToBitmap gives null, no image file is saved and the PDF is written
                // without a picture.
                Bitmap bitmap = plate_Viewport.RenderToBitmap(new System.Drawing.Size(800, 800));
                if (bitmap != null)
                {
                    bitmap.Save(imagename);
                    jpg = CreateImageInstance(imagename);
                    if (jpg != null)
                    {
                        jpg.BorderWidthBottom = 1;
                        jpg.BorderWidthLeft = 1;
                        jpg.BorderWidthRight = 1;
                        jpg.BorderWidthTop = 1;
                        jpg.BorderColorBottom = BaseColor.Black;
                        jpg.BorderColorLeft = BaseColor.Black;
                        jpg.BorderColorRight = BaseColor.Black;
                        jpg.BorderColorTop = BaseColor.Black;
                    }
                }

                // The document is A2 with 10-point margins except the bottom. It is closed before
                // the existence check, so its content has been written by then.
                using (FileStream stream = new FileStream(filename, FileMode.Create))
                {
                    Document pdfDoc = new Document(PageSize.A2, 10f, 10f, 10f, 0.0f);
                    PdfWriter.GetInstance(pdfDoc, stream);
                    pdfDoc.Open();
                    pdfDoc.Add(new Paragraph("Anchor Plate Node Position Data"));
                    pdfDoc.Add(new Paragraph("\n"));
                    pdfDoc.Add(table);
                    pdfDoc.Add(new Paragraph("\n"));
                    pdfDoc.Add(new Paragraph("Anchor Hole Layout"));
                    pdfDoc.Add(new Paragraph("\n"));
                    if (jpg != null)
                    {
                        pdfDoc.Add(jpg);
                    }
                    pdfDoc.Close();
                    stream.Close();

                    if (F.Exists(filename))
                    {
                        System.Diagnostics.Process.Start(filename);
                    }
                    else
                    {
                        _ = System.Windows.MessageBox.Show("Failed to generate node data PDF", "Print Node Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function PrintNodes_Click : ", exception);
            }
        }

        private void AddHeaderCell(PdfPTable table, string text)
        {
            // Adds a header cell with a fixed background colour. Body cells use the table's
            // default cell, with padding 3 and border width 1.
            try
            {
                PdfPCell cell = new PdfPCell(new Phrase(text));
                cell.BackgroundColor = new BaseColor(240, 240, 240);
                table.AddCell(cell);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function AddHeaderCell : ", ex);
            }
        }

        private string GenerateUniqueFilePath(string folderPath, string baseFileName, string extension, ref int counter)
        {
            // Tries baseName_counter.extension in the folder, incrementing counter after each try,
            // until a name does not exist. The counter is left one past the returned number: with
            // _1 taken and _2 free, it returns _2 and counter becomes 3. On an exception, the last
            // name built is returned, which may be empty.
            string filePath = string.Empty;
            try
            {
                do
                {
                    filePath = Path.Combine(folderPath, $"{baseFileName}_{counter}.{extension}");
                    counter++;
                } while (F.Exists(filePath));
                return filePath;
            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function GenerateUniqueFilePath: ", exception);
            }
            return filePath;
        }

        private Image CreateImageInstance(string imagePath)
        {
            // Loads the saved snapshot as a PDF image with a one-unit black bottom border. It
            // returns null when the file is missing or loading fails, and the PDF is then written
            // without an image.
            try
            {
                if (!F.Exists(imagePath))
                {
                    return null;
                }
                Image image = Image.GetInstance(imagePath);
                image.BorderWidth = 1;
                image.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
                image.BorderColor = BaseColor.Black;
                return image;
            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function CreateImageInstance: ", exception);
            }
            return null;
        }

        private void OpenPdfFile(string filePath)
        {
            if (F.Exists(filePath))
            {
                try
                {
                    System.Diagnostics.Process.Start(filePath);
                }
                catch
                {
                    _ = System.Windows.MessageBox.Show("Failed to open the generated PDF file.", "Print Node Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            else
            {
                _ = System.Windows.MessageBox.Show("Failed to generate node data PDF", "Print Node Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }


        void EnableDisableProfileEceentricityControls(bool benable)
        {

        }
        #endregion
        /// <summary>
        /// this function adds the layout panel row to the grid
        /// </summary>
        public void AddemptyRow()
        {
            // Appends one blank NodeData row to the grid list.
            try
            {
                m_listNodeData.Add(new NodeData());
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function AddemptyRow : ", ex);
            }

        }
        public void RemoveRecentRow()
        {
            // Removes the last row of the grid list; an empty list is left alone.
            try
            {
                if (this.m_listNodeData?.Count > 0)
                {
                    this.m_listNodeData?.RemoveAt(this.m_listNodeData.Count - 1);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function RemoveRecentRow : ", ex);

            }
        }
        /// <summary>
        /// Function to add additional rows
        /// </summary>
        public void AddAdditionalRowsToDatagrid()
        {
            try
            {
                // Appends the add-node row and the filler rows below the nodes. For non-General
                // layouts, the node count is refreshed and a row numbered count plus one, showing
                // the placeholder in X and Y, is added. General layouts get no add row and
                // read-only coordinate columns, and keep the last cached count.
                bool isGeneralType = plate_Viewport.GetCurrentLayoutType() == eLayoutType.General;

                if (!isGeneralType)
                {
                    m_iNodeCount = plate_Viewport.GetNodeCount();
                    m_listNodeData.Add(new NodeData((m_iNodeCount + 1).ToString(), LocalizedText.AddNode, LocalizedText.AddNode));

                }
                // Applied after the add row is added and before the filler rows. In General
                // layouts X and Y become read-only, while the node rows still display.
                MakeGridReadOnly(isGeneralType);

                // The loop adds 26 minus the node count rows: 22 for 4 nodes, 26 for none, and
                // none once the count reaches 26.
                for (int ctr = m_iNodeCount - 1; ctr < m_iAdditionalNodeCount; ctr++)
                {
                    m_listNodeData.Add(new NodeData());
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function AddAdditionalRowsToDatagrid : ", ex);
            }
        }

        /// <summary>
        /// Function to add the new entered node data to the collection list
        /// </summary>
        /// <param name="inNodeData"></param>
        public void AddNodeToGrid(NodeData inNodeData)
        {
            try
            {
                // Appends a node row when one is given. Once the list holds exactly one row, the
                // number column is made read-only again, which covers the first row added to an
                // empty list.
                if (inNodeData != null)
                {
                    m_listNodeData.Add(inNodeData);
                }
                //Deactivating editable nature of data grid
                if (m_listNodeData.Count == 1)
                {
                    MakeNumbcolReadOnly();

                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function AddNodeToGrid : ", ex);
            }
        }

        public void MakeGridReadOnly(bool bReadOnly)
        {
            // Column 0, the node number, is always read-only; columns 1 and 2, X and Y, follow the
            // argument. Once any columns exist, all three indexes are expected to be present.
            try
            {
                if (NodeDataGrid != null)
                {
                    var columns = NodeDataGrid.Columns;
                    if (columns != null && columns.Count > 0)
                    {
                        var temp = columns[0];
                        if (temp != null)
                        {
                            temp.IsReadOnly = true;
                        }
                        temp = columns[1];
                        if (temp != null)
                        {
                            temp.IsReadOnly = bReadOnly;
                        }

                        temp = columns[2];
                        if (temp != null)
                        {
                            temp.IsReadOnly = bReadOnly;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function MakeGridReadOnly : ", ex);

            }
        }

        public void MakeNumbcolReadOnly()
        {
            // Locks only the number column and leaves X and Y as they are.
            try
            {
                if (NodeDataGrid != null)
                {
                    var columns = NodeDataGrid.Columns;
                    if (columns != null && columns.Count > 0)
                    {
                        var temp = columns[0];
                        if (temp != null)
                        {
                            temp.IsReadOnly = true;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function MakeNumbcolReadOnly : ", ex);
            }
        }
        /// <summary>
        /// Function to remove the node data from the collection list
        /// </summary>
        /// <param name="inNodeData"></param>
        public void RemoveNodeFromGrid(NodeData inNodeData)
        {
            // Removes the first list entry equal to the given row; a null argument does nothing.
            try
            {
                if (inNodeData != null)
                {
                    this.m_listNodeData?.Remove(inNodeData);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function RemoveNodeFromGrid : ", ex);
            }
        }
        /// <summary>
        /// Selection changed event of the 3D viewport
        /// also resets the highlighted color of the datagrid entry 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void plate_Viewport_SelectionChanged(object sender, devDept.Eyeshot.Control.SelectionChangedEventArgs e)
        {
            // Ignored until loaded. The grid's selection, the row highlighting and the anchor hole
            // colours are reset before the viewport's own selection handler runs.
            if (!IsLoaded)
            {
                return;
            }
            NodeDataGrid.UnselectAll();
            ResetDataGridBackground();
            plate_Viewport.UpdateAnchorHoleWithDefaultColor();
            plate_Viewport.OnSelectionChanged(sender, e);
        }
        /// <summary>
        /// Keydown over viewport
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void plate_Viewport_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Passes key presses over the viewport straight to the viewport's own handler.
            plate_Viewport.OnKeyDown(sender, e);
        }
        /// <summary>
        /// clears al the nodes data from data grid
        /// </summary>
        public void ClearNodeGrid()
        {
            // Empties the grid list, including the add-node and filler rows.
            this.m_listNodeData?.Clear();
        }

        public void EndDrawingOperation()
        {
            // Public entry for ending the current drawing command, which also unchecks every mode
            // toggle.
            ReSetCommandState(eCommandState.csNone);
        }
        /// <summary>
        /// Remove the highlighted row from the data grid
        /// </summary>
        public void ResetDataGridBackground()
        {
            // Paints every row that has a generated container with the default row brush. Rows
            // without a container are skipped, so only rows that exist as visuals change.
            try
            {
                Color rowAlertColor = Color.FromRgb(254, 255, 255);
                if (NodeDataGrid?.Items != null)
                {
                    if (NodeDataGrid?.Items.Count > 0)
                    {
                        for (int ctr = 0; ctr < NodeDataGrid?.Items.Count; ctr++)
                        {
                            DataGridRow row = (DataGridRow)NodeDataGrid.ItemContainerGenerator.ContainerFromIndex(ctr);
                            if (row != null)
                            {
                                row.Background = new SolidColorBrush(rowAlertColor);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function ResetDataGridBackground : ", ex);
            }
        }
        public void HighlightNodeEntry(int nIndex)
        {
            // Clears all row highlights, then paints the row at the given index with the highlight
            // colour if its container exists. The grid's selection is not changed.
            try
            {
                if (NodeDataGrid != null)
                {
                    ResetDataGridBackground();
                    DataGridRow row = (DataGridRow)NodeDataGrid.ItemContainerGenerator.ContainerFromIndex(nIndex);
                    Color rowAlertColor = (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FECD74"); ;
                    if (row != null)
                    {
                        row.Background = new SolidColorBrush(rowAlertColor);
                    }

                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function HighLightNodeEntry : ", ex);
            }
        }

        public void GetCurrSelCoordinateValues(ref string strXCoord, ref string strYCoord)
        {
            // Reads the X and Y text shown in the selected row: a TextBox while the cell is being
            // edited, a TextBlock otherwise, so uncommitted typing is included. The ref arguments
            // keep their incoming values when nothing is selected or the row has no container;
            // callers pass empty strings and test for them afterwards.
            try
            {
                if (NodeDataGrid.SelectedIndex == -1)
                {
                    return;
                }
                object cellText = null;
                var dtgrid = (DataGridRow)NodeDataGrid.ItemContainerGenerator.ContainerFromIndex(NodeDataGrid.SelectedIndex);
                if (dtgrid == null) { return; }
                System.Windows.Controls.DataGridCell cell = null;

                cell = NodeDataGrid.Columns[1].GetCellContent(dtgrid).Parent as System.Windows.Controls.DataGridCell;
                if (cell != null)
                {
                    cellText = cell.Content;
                }
                if (cellText != null)
                {

                    strXCoord = cellText is TextBox ? ((TextBox)cellText).Text : ((TextBlock)cellText).Text;
                }
                cell = NodeDataGrid.Columns[2].GetCellContent(dtgrid).Parent as System.Windows.Controls.DataGridCell;
                if (cell != null)
                {
                    cellText = cell.Content;
                }
                if (cellText != null)
                {

                    strYCoord = cellText is TextBox ? ((TextBox)cellText).Text : ((TextBlock)cellText).Text;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function GetCurrSelCoordinateValues : ", ex);
            }
        }
        public void ResetNewCell()
        {
            // Writes the add-node placeholder into the X and Y cells of the selected row,
            // expecting both cells to be in edit mode as TextBoxes. With no selection, or no
            // container for the row, the grid is left unchanged.
            try
            {
                if (NodeDataGrid.SelectedIndex == -1)
                {
                    return;
                }
                object cellText = null;
                var dtgrid = (DataGridRow)NodeDataGrid.ItemContainerGenerator.ContainerFromIndex(NodeDataGrid.SelectedIndex);
                if (dtgrid == null) { return; }
                System.Windows.Controls.DataGridCell cell = null;

                cell = NodeDataGrid.Columns[1].GetCellContent(dtgrid).Parent as System.Windows.Controls.DataGridCell;
                if (cell != null)
                {
                    cellText = cell.Content;
                }
                if (cellText != null)
                {
                    ((TextBox)cellText).Text = LocalizedText.AddNode;
                }
                cell = NodeDataGrid.Columns[2].GetCellContent(dtgrid).Parent as System.Windows.Controls.DataGridCell;
                if (cell != null)
                {
                    cellText = cell.Content;
                }
                if (cellText != null)
                {
                    ((TextBox)cellText).Text = LocalizedText.AddNode;
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function ResetNewCell : ", ex);
            }
        }
        private void SetCellText(DataGridRow row, int columnIndex, string text)
        {
            try
            {
                if (row != null)
                {
                    if (NodeDataGrid?.Columns.Count > 0 && columnIndex != -1)
                    {
                        TextBox textBox = NodeDataGrid.Columns[columnIndex].GetCellContent(row) as TextBox;
                        if (textBox != null)
                        {
                            textBox.Text = text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function SetCellText : ", ex);
            }
        }
        /// <summary>
        /// Button click event to launch anchor holes graphical editor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAnchorLayout_Editor_Click(object sender, RoutedEventArgs e)
        {
            // Writes the viewport's plate data into Globals.Default before any window closes. It
            // then shows the hole layout control, taken from the service locator, in a modal
            // borderless window owned by the main window.
            try
            {
                //set values modified in plate layout back to globals
                plate_Viewport.GetPlateData(ref Globals.Default.PlateAndAnchorData);

                // A separate window hosting this control is closed before the hole layout dialog
                // opens modally over the main window.
                var window = Window.GetWindow(this);
                if (window != null && window != System.Windows.Application.Current.MainWindow)
                {
                    window.Close();
                }
                Window wndAnchorLayout = new Window
                {
                    Content = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<WndHoleLayout>(),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = System.Windows.Application.Current.MainWindow,
                    Icon = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(path + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.WndPlateLayout
                };
                _ = wndAnchorLayout.ShowDialog();

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function btnAnchorLayout_Editor_Click: ", ex);
            }
            catch (Exception exception)

            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function btnAnchorLayout_Editor_Click : ", exception);
            }
        }
        #region Settings button call back
        /// <summary>
        /// Snap to grid event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Snaptogrid_Checked(object sender, RoutedEventArgs e)
        {
            // Snap follows the checkbox directly in the viewport, separately from the settings
            // popup.
            plate_Viewport.Snaptogrid(true);
        }
        /// <summary>
        /// Show grid event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowGrid_Checked(object sender, RoutedEventArgs e)
        {
            // Shows the background grid with size 1, regardless of m_bGridSize.
            plate_Viewport.UpdateBackgroundGrid(true, 1);
        }
        /// <summary>
        /// Snap to grid unchecking event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Snaptogrid_Unchecked(object sender, RoutedEventArgs e)
        {
            // Turns snapping off directly in the viewport.
            plate_Viewport.Snaptogrid(false);
        }
        /// <summary>
        /// Show grid event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowGrid_Unchecked(object sender, RoutedEventArgs e)
        {
            // Hides the background grid, again passing size 1.
            plate_Viewport.UpdateBackgroundGrid(false, 1);
        }
        #endregion Settings button call back

        private void ClosePlateLayoutTab()
        {
            // Removes the first visible panel in the main window's document group whose caption is
            // the base plate heading, stopping after one match. It then tells the main window to
            // toggle its layout panel and refresh. The application's main window is cast to
            // MainWindow; if it is another type, the cast throws and the exception is logged.
            try
            {
                MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
                DocumentGroup documentGroup = (mainWindow.DocumentConatainer);
                foreach (BaseLayoutItem item in documentGroup.Items)
                {
                    DocumentPanel docPanel = item as DocumentPanel;
                    if (docPanel != null)
                    {
                        if (docPanel.Caption == LocalizedText.BasePlateHeading && docPanel.Visibility == Visibility.Visible)
                        {
                            documentGroup.Remove(docPanel);
                            break;
                        }
                    }
                }
                mainWindow.CloseTabToggleLayoutPanel();
                mainWindow.UpdateLayout();
                

            }
            catch (Exception e1)
            {
                applicationLogger.ErrorAsync($"BasePlate Editor : Exception in function ClosePlateLayoutTab : ", e1);
            }
        }
    }
}
