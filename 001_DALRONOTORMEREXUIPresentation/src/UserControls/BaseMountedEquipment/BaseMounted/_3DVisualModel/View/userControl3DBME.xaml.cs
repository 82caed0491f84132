/*
 * Hosts the Eyeshot 3D viewport for base-mounted equipment. It receives design values and anchor
 * points through Messenger, clamps them and copies them into a BME3DGraphics builder, and keeps
 * that builder as the shared drawing state; the builder draws the concrete, pad, base plate,
 * equipment, anchors, loads and dimensions. Mouse handlers highlight the dimension under the
 * cursor and, on release, open DimPopup for the selected item. OnDimensionValueEdit parses the
 * typed value, updates the builder and sends the change back as BMEValues3DToGeometricControl or
 * BMEValues3DToActionControl messages. Entity LineTypeName and label Uid strings are the keys that
 * link drawn items, toggle buttons and edit branches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using DevExpress.Xpf.Editors;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.BusinessLogic.Codes;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Logging.Interfaces;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using Color = System.Drawing.Color;
using Entity = devDept.Eyeshot.Entities.Entity;
using Material = devDept.Eyeshot.Material;
using MouseButton = System.Windows.Input.MouseButton;
using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View
{
    using BaseMounted = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted;

    /// <summary>
    /// Interaction logic for user3DBME.xaml
    /// </summary>
    public partial class userControl3DBME : UserControl
    {
        #region private variables
        
        // lock instance
        public static readonly object _lockObject = new object();
        /// <summary>
        /// to avoid multiple load of viewport items to workspace
        /// </summary>
        private bool IsViewportLoadingFirstTime = true;
        /// <summary>
        /// Marks that the next InitializeBME3DObject call is a fresh load. OnVauesReceived(None)
        /// and BME3DObject set it to true. InitializeBME3DObject then builds with the new-load
        /// flag, checks all five toggle buttons and clears it, so later property updates keep
        /// whatever toggles the user has changed.
        /// </summary>
        private bool IsNewBMELoading = true;
        /// <summary>
        /// Backing field for Instance. It is static, so every caller of Instance shares the one
        /// control created through the service locator.
        /// </summary>
        private static userControl3DBME _userControl3DBME;
        /// <summary>
        /// Latest values describing the design. Messenger replaces them in OnBMEValuesTo3DReceived.
        /// InitializeBME3DObject reads them through Instance rather than through this, so the drawn
        /// geometry always comes from the singleton's copy.
        /// </summary>
        public BMEValuesTo3D _bMEValuesTo3D;

        public Color BlackColor
        {
            get { return System.Drawing.Color.Black; }
        }
        public Color RedColor
        {
            get { return System.Drawing.Color.Red; }
        }
        public Color GrayColor
        {
            get { return System.Drawing.Color.Gray; }
        }
        public Color YellowColor
        {
            // Opaque color with red 255, green 173 and blue 51. Unlike the three properties above,
            // it is not a named system color.
            get { return System.Drawing.Color.FromArgb(255, 173, 51); }
        }

        #endregion

        //Variable Binding for Dim Editor
        public Entity? SelectedLinearDimension;
        /// <summary>
        /// get selected entity from viewport for mouse up
        /// </summary>
        public Entity SelectedEntity;
        /// <summary>
        /// Label that the last mouse release found selected. OnDimensionValueEdit tests its Uid
        /// whenever SelectedEntity does not match a dimension key, so an edit can be routed from
        /// either the dimension entity or its text label.
        /// </summary>
        public devDept.Eyeshot.Control.Labels.TextOnly SelectedLabel;

        /// <summary>
        /// Length drawn for an edge distance whose value is the infinity symbol.
        /// InitializeBME3DObject rescales it to 3 × ScaleFactor, which is 3 in English units and
        /// 76.2 in metric.
        /// </summary>
        private double EdgeLevy = 3; //3" one time
        /// <summary>
        /// Base plate thickness limits. They clamp only the drawn thickness; the display value
        /// keeps what the user entered. In metric they become 9.525 to 76.2 after scaling by 25.4.
        /// </summary>
        private double BPThicknessUpperLimit = 3;
        private double BPThicknessLowerLimit = 0.375; //3/8"
        /// <summary>
        /// Thickness limits shared by the base material and the housekeeping pad. They are 2 to 36
        /// in English units and 50.8 to 914.4 in metric, and they apply both when values arrive and
        /// when the user edits them.
        /// </summary>
        private double BMThicknessUpperLimit = 36;
        private double BMThicknessLowerLimit = 2;
        /// <summary>
        /// Set to 1.0 for English and 25.4 for metric at the start of every InitializeBME3DObject
        /// call. Until that first call it holds its initial 1.0, so AddCustomEntities, which runs
        /// in the constructor, always builds its dash pattern with 1.0.
        /// </summary>
        private double ScaleFactor = 1.0;

        /// <summary>
        /// Anchor positions converted from the last AnchorPointsBME message.
        /// ShowOrHideAnchorSpacingDimensions uses them to work out how many anchor-to-anchor
        /// dimension names exist along each edge.
        /// </summary>
        List<Point3D> anchorPointsBME = new List<Point3D>();
        /// <summary>
        /// Will hold all the methods to configure the BME geometry in Workspace
        /// </summary>
        BME3DGraphics ObjBMEGraphics;

        /// <summary>
        /// Injected through the constructor. Every catch block in the class reports through it, and
        /// most handlers also log a usage event through it before acting.
        /// </summary>
        private readonly IApplicationLogger applicationLogger;

        /// <summary>
        /// To avoid the Active Tool tip
        /// </summary>
        bool IsPanActive = false;

        /// <summary>
        /// This variable represents Base Plate Thickness 
        /// With UOM
        /// </summary>
        double BPThicknessDisplayValue = 0;
        /// <summary>
        /// Variable representing displayed 
        /// Base Material Height value in [ft/yr] or [mm/m]
        /// </summary>
        double BMThicknessDisplayValue = 0;
        /// <summary>
        /// Variable to hold Custom!! Custom INPUT!! Number
        /// </summary>
        int CustomNumberofSides = 0;

        /// <summary>
        /// Tracks the state of the show/hide toolbar button. It starts false, so the first click
        /// takes the branch that closes HidePopup and sets the flag, and the second click opens the
        /// popup.
        /// </summary>
        bool IsActiveHide = false;

        /// <summary>
        /// Entity currently highlighted under the mouse cursor
        /// </summary>
        private Entity entity;
        /// <summary>
        /// Label currently highlighted under the mouse cursor
        /// </summary>
        private TextOnly labelEntity;

        /// <summary>
        /// Toolbar images, loaded once in CustomToolBarButtons. The showBmp and activeShowBmp pair
        /// is reused each time toolbar button 3 is reset to its idle look in InitializeBME3DObject
        /// and the mouse-up handler.
        /// </summary>
        private BitmapImage HomeImage;
        private BitmapImage ActiveHomeImage;
        private BitmapImage showBmp;
        private BitmapImage activeShowBmp;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public userControl3DBME(IApplicationLogger logger)
        {
            // Any failure during setup is logged and swallowed. The caller, usually the service
            // locator through Instance, still gets a control, which may be only partly configured.
            try
            {
                // InitializeComponent must run first, because the XAML elements used below and by
                // every handler, such as ViewportLayoutBME, DimPopup and HidePopup, are created
                // here.
                InitializeComponent();
               
             
                applicationLogger = logger;

                // Clears the entity list so that later builds start from an empty scene.
                this.ViewportLayoutBME.Entities.Clear();

                //Messager Registration for configuring 3D BME graphics within workspace
                Messenger.Default.Unregister("BMEValuesTo3D");
                // Each registration is preceded by an Unregister of the same token. Creating the
                // control again therefore replaces the earlier handler instead of adding a second
                // one that would rebuild the scene twice per message.
                Messenger.Default.Register<BMEValuesTo3D>("BMEValuesTo3D", OnBMEValuesTo3DReceived);

                Messenger.Default.Unregister("ShowOrHidePopupOnCBPLoad", "ShowOrHidePopupOnCBPLoaded");
                // The third argument is a separate token that pairs with the Unregister call
                // above. Whatever bool arrives, the handler only closes HidePopup.
                Messenger.Default.Register<bool>("ShowOrHidePopupOnCBPLoad", ShowOrHidePopup, "ShowOrHidePopupOnCBPLoaded");
                Messenger.Default.Unregister("AnchorPointsBME");
                // Anchor points arrive separately from the main values and are only stored, not
                // drawn. They feed the count of spacing dimensions shown or hidden.
                Messenger.Default.Register<List<AnchorPoint>>("AnchorPointsBME", OnAnchorPointsBMEReceived);
                // A nested try keeps a renderer or hardware-acceleration failure from aborting the
                // rest of the viewport setup; such a failure is only logged.
                try
                {
                    ViewportLayoutBME.Renderer = rendererType.Direct3D;
                    // Hardware acceleration follows the user's application setting rather than
                    // being forced on.
                    this.ViewportLayoutBME.AskForHardwareAcceleration = Properties.Settings.Default.IsHardwareAccelarationEnable;
                
                }
                catch (devDept.EyeshotException ex)
                {
                    logger.ErrorAsync("BME- Error in ForceHardwareAcceleration AskForHardwareAcceleration ", ex);

                }
                // The grid resizes itself and picks its own step, starting from 5 and capped at 40
                // lines. BME3DObject later sets the step to 10.
                ViewportLayoutBME.ActiveViewport.Grid.AutoSize = true;
                ViewportLayoutBME.ActiveViewport.Grid.AutoStep = true;
                ViewportLayoutBME.ActiveViewport.Grid.Step = 5;
                ViewportLayoutBME.ActiveViewport.Grid.MaxNumberOfLines = 40;
                // CreateControl runs before the Rendered settings and SetView calls that follow
                // it.
                ViewportLayoutBME.CreateControl();
                ViewportLayoutBME.Rendered.PlanarReflections = true;
                ViewportLayoutBME.Rendered.SilhouettesDrawingMode = silhouettesDrawingType.Never;
                logger.InfoAsync("Active Display Adapter Name " + ViewportLayoutBME.RendererName);

                //Initialize Object for BME Graphic
                _ =new BME3DGraphics();
                // Materials and the dotted line type must be registered before any geometry is
                // built, because the builder refers to them by name. The custom toolbar must exist
                // before any handler touches Buttons[3].
                AddCustomEntities();
                CustomizeDefaultEventKeys();
                CustomToolBarButtons();
                ViewportLayoutBME.Rendered.ShowEdges = false;
                // Box selection is the default mode. The mouse-up handler later scans the Selected
                // flags of labels and entities to decide which dimension to edit.
                ViewportLayoutBME.ActionMode = actionType.SelectByBox;

                (ViewportLayoutBME.Rendered as DisplayModeSettingsShaded)!.ShadowMode = shadowType.None;
                // The camera direction (2.81, −4.88, 2.55) is the same vector used by the Home and
                // Zoom-fit handlers, so all three give the same starting view. It is set again
                // after Invalidate.
                ViewportLayoutBME.SetView(new Vector3D(2.81, -4.88, 2.55), false, 0, false);

                ViewportLayoutBME.Invalidate();
                ViewportLayoutBME.SetView(new Vector3D(2.81, -4.88, 2.55), false, 0, false);

                // Registers for eActive2DModule messages under a token made of the prefix and a
                // number from 1 to 9 picked by System.Random at construction.
                Messenger.Default.Register<eActive2DModule>("BMELayoutViewModel" + new System.Random().Next(1, 10),OnReceiveBME2DLayoutData);
            }
            catch (devDept.EyeshotException ex)
            {
                // Eyeshot-specific failures get their own log prefix. The general catch below
                // handles everything else.
                logger.ErrorAsync("Eyeshot : BME- Error in function userControl3DBME() : ", ex);

            }
            catch (Exception ex)
            {
                
                logger.ErrorAsync("BME- Error in  in userControl3DBME ", ex);
            }
        }
        #endregion

        /// <summary>
        /// Get the only instance of the App wide 3D BME page
        /// </summary>
        public static userControl3DBME Instance
        {
            // Double-checked locking. The null test outside the lock keeps later reads lock-free.
            // The test inside the lock stops two threads from resolving two controls. The first
            // resolution also fetches a BMEValuesTo3D from the service locator, so
            // InitializeBME3DObject has values before any message arrives.
            get
            {
                if (_userControl3DBME == null)
                {
                    lock (_lockObject)
                    {
                        if (_userControl3DBME == null)
                        {
                            _userControl3DBME = ServiceLocator.GetRequiredService<userControl3DBME>();
                            // Only the first access sets the values here. After that,
                            // OnBMEValuesTo3DReceived replaces them on the object this property
                            // returns.
                            _userControl3DBME._bMEValuesTo3D = ServiceLocator.GetRequiredService<BMEValuesTo3D>();
                            return _userControl3DBME;
                        }
                        else
                            return _userControl3DBME;
                    }
                }
                else
                    return _userControl3DBME;
            }
        }


        #region Messenger


        /// <summary>
        /// Callback method for BME2DPropertiesTo3D
        /// </summary>
        /// <param name="obj"></param>
        private void OnBMEValuesTo3DReceived(BMEValuesTo3D obj)
        {
            try
            {
                // Storing the values before calling OnVauesReceived matters, because
                // InitializeBME3DObject reads them back through Instance.
                _bMEValuesTo3D = obj;
                // Passing None skips the data-population guard and marks the build as a new load.
                // New values therefore always redraw the whole scene and re-check every toggle.
                OnVauesReceived(BMEProperties.None);
                BME3DGraphics objBMEGraphics = new BME3DGraphics();
                //Changing the Elevation Icons
                ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].Image = new BitmapImage(objBMEGraphics.GetUriFromResource("ToolBar_ArrowIcons/show.png"));
                ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].HoverImage = new BitmapImage(objBMEGraphics.GetUriFromResource("ToolBar_ArrowIcons/active_show.png"));
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function OnBMEValuesTo3DReceived() : ", ex);

            }
            catch (Exception ex)
            {
                
                applicationLogger.ErrorAsync("BME- Error in  in OnBMEValuesTo3DReceived ", ex);
            }
        }

        private void OnAnchorPointsBMEReceived(List<AnchorPoint> obj)
        {
            try
            {                
                BME3DGraphics objBMEGraphics = new();
               // Replaces the whole list. If the conversion throws, the previous points stay, and
               // only the log records the failure.
               anchorPointsBME = objBMEGraphics.ConvertAnchorPointtoPoint3D(obj);
                    
               
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function OnAnchorPointsBMEReceived() : ", ex);
            }
            catch (Exception ex)
            {
                
                applicationLogger.ErrorAsync("BME- Error in  in OnAnchorPointsBMEReceived ", ex);
            }
        }


        /// <summary>
        /// Callback method for Properties
        /// </summary>
        /// <param name="prop"></param>
        public void OnVauesReceived(BMEProperties prop)
        {
            try
            {
                // Property-driven updates are ignored until the business object has finished
                // populating and reports that it can calculate. The None path, used for complete
                // new values, is never blocked.
                if (prop != BMEProperties.None)
                {
                    // Check if data population is complete before processing property changes
                    if (!BaseMounted.Instance._baseMountedBusinessObject.IsDataPopulationComplete || !BaseMounted.Instance._baseMountedBusinessObject.CanCalculate)
                        return;
                }
                //To avoid the Empty Aanchor points by the Messenger
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    // The switch only prepares special cases. Every accepted property, listed here
                    // or not, ends in a full InitializeBME3DObject rebuild.
                    switch (prop)
                    {
                        case BMEProperties.None:
                            {
                                IsNewBMELoading = true;
                                break;
                            }
                        case BMEProperties.IsRotateAnchorPattern:
                            {
                                // Rotates the anchor pattern on the current builder before
                                // InitializeBME3DObject replaces that builder with a new one.
                                AnchorPatternRotation();
                                break;                                
                            }
                    }
                    InitializeBME3DObject();
                }));
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function OnVauesReceived() :", ex);

            }
            catch (Exception ex)
            {
                
                applicationLogger.ErrorAsync("BME- Error in  in OnVauesReceived ", ex);
            }
        }

        public void ShowOrHidePopup(bool _popUp)
        {
            // Closes the dimensions popup whatever value the message carries.
            HidePopup.IsOpen = false;
        }

        #endregion

        #region Functions
        /// <summary>
        /// Clears the scene and resets the grid to a step of 10, without drawing anything. It also
        /// marks the next InitializeBME3DObject call as a new load, so the toggle buttons are
        /// checked again at that point. The preset argument is not read.
        /// </summary>
        public void BME3DObject(DesignPresets designPreset)
        {
            try
            {
                IsNewBMELoading = true;
                this.ViewportLayoutBME.Entities.Clear();

                ViewportLayoutBME.ActiveViewport.Grid.AutoSize = true;
                ViewportLayoutBME.ActiveViewport.Grid.Step = 10; //1' or 1000mm
                ViewportLayoutBME.Entities.Regen();
                ViewportLayoutBME.Invalidate();
                ViewportLayoutBME.ActiveViewport.Rotate.Enabled = true;
                // Re-enables rotate and zoom on the active viewport after the scene has been
                // cleared.
                ViewportLayoutBME.ActiveViewport.Zoom.Enabled = true;
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function BME3DObject() : ", ex);
            }
            catch (Exception ex)
            {
                
                applicationLogger.ErrorAsync("BME - Error in BME3DObject ", ex);
            }
        }

        /// <summary>
        /// Rebuilds the whole 3D scene from Instance._bMEValuesTo3D. It sets the unit scale and
        /// limits, fills a new BME3DGraphics with clamped sizes, shapes, edges, loads and anchor
        /// data, and calls InitializeBMEGeometry. It then either checks all toggle buttons (first
        /// or new load) or reapplies their current states.
        /// </summary>
        public void InitializeBME3DObject()
        {
            try
            {
                //Assumption: if the design unit is English the scale factor is 1, for Metric it is 25.4.
                //Will use this one only for the calculation purpose of 3d views.
                if (Globals.Default.CurrentDesignUnit == (int)DesignUnit.English)
                {
                    // English units keep the same limits as the field initializers: plate 0.375 to
                    // 3, base material 2 to 36, edge length 3.
                    ScaleFactor = 1.0;

                    BPThicknessUpperLimit = ScaleFactor * 3;
                    BPThicknessLowerLimit = ScaleFactor * 0.375;
                    BMThicknessUpperLimit = ScaleFactor * 36;
                    BMThicknessLowerLimit = ScaleFactor * 2;
                    EdgeLevy = ScaleFactor * 3;
                }
                else if (Globals.Default.CurrentDesignUnit == (int)DesignUnit.Metric)
                {
                    // Metric values are the English ones multiplied by 25.4: plate 9.525 to 76.2,
                    // base material 50.8 to 914.4, edge length 76.2. Any other unit value leaves
                    // the scale and limits from the previous call.
                    ScaleFactor = 25.4;

                    BPThicknessUpperLimit = ScaleFactor * 3;
                    BPThicknessLowerLimit = ScaleFactor * 0.375;
                    BMThicknessUpperLimit = ScaleFactor * 36;
                    BMThicknessLowerLimit = ScaleFactor * 2;
                    EdgeLevy = ScaleFactor * 3;
                }

                (ViewportLayoutBME.Rendered as DisplayModeSettingsShaded)!.ShadowMode = shadowType.None;

                // Every call replaces the builder with a fresh one bound to the viewport and the
                // current scale. Any property not copied below keeps whatever the BME3DGraphics
                // constructor gives it.
                ObjBMEGraphics = new BME3DGraphics(ViewportLayoutBME, ScaleFactor);
                #region Setting up Values for BME

                //Base Material Thickness
                if (Instance._bMEValuesTo3D.BaseMaterialThickness > BMThicknessUpperLimit)
                    ObjBMEGraphics.BaseMaterialThickness = BMThicknessUpperLimit;
                else if (Instance._bMEValuesTo3D.BaseMaterialThickness < BMThicknessLowerLimit)
                    ObjBMEGraphics.BaseMaterialThickness = BMThicknessLowerLimit;
                else
                    ObjBMEGraphics.BaseMaterialThickness = Instance._bMEValuesTo3D.BaseMaterialThickness;
                // The display value keeps the unclamped input. In English units a thickness of 40
                // is drawn at 36, while its dimension can still carry 40.
                ObjBMEGraphics.BMThicknessDisplayValue = Instance._bMEValuesTo3D.BaseMaterialThickness;

                //IsHouseKeepingPad
                ObjBMEGraphics.IsHouseKeepingPadChecked = Instance._bMEValuesTo3D.IsHouseKeepingPadChecked;

                //Base Material Thickness
                if (Instance._bMEValuesTo3D.PadThickness > BMThicknessUpperLimit)
                    ObjBMEGraphics.PadThickness = BMThicknessUpperLimit;
                else if (Instance._bMEValuesTo3D.PadThickness < BMThicknessLowerLimit)
                    ObjBMEGraphics.PadThickness = BMThicknessLowerLimit;
                else
                    ObjBMEGraphics.PadThickness = Instance._bMEValuesTo3D.PadThickness;
                // The pad uses the base material limits, so it is clamped the same way, for
                // example 1 becomes 2 in English units.
                ObjBMEGraphics.PadThicknessDisplayValue = Instance._bMEValuesTo3D.PadThickness;
                // Set to 16 for both unit systems; it is not multiplied by ScaleFactor.
                ObjBMEGraphics.AnchorPatternRadius = 16;


                //Base Plate Shape/ Number of Sides     
                if (Instance._bMEValuesTo3D.SelectedPlateShape != null && Instance._bMEValuesTo3D.SelectedPlateShape.Value == 4)
                {
                    // A shape value of 4 means a rectangular plate. Both length and width come
                    // straight from the selected shape.
                    ObjBMEGraphics.NumberOfSides = 4;
                    ObjBMEGraphics.CurrentBasePlateShape = BME3DGraphics.BasePlateShape.Rectangle;
                    ObjBMEGraphics.BasePlateLength = Instance._bMEValuesTo3D.SelectedPlateShape.Length;
                    ObjBMEGraphics.BasePlateWidth = Instance._bMEValuesTo3D.SelectedPlateShape.Width;
                }
                else if (Instance._bMEValuesTo3D.SelectedPlateShape != null && Instance._bMEValuesTo3D.SelectedPlateShape.Value == 2)
                {
                    // A shape value of 2 means a circular plate. Length and radius both hold the
                    // radius, and CircularBPSize holds the diameter: a radius of 6 gives 12.
                    ObjBMEGraphics.NumberOfSides = 2;
                    ObjBMEGraphics.CurrentBasePlateShape = BME3DGraphics.BasePlateShape.Circle;
                    ObjBMEGraphics.BasePlateLength = Instance._bMEValuesTo3D.SelectedPlateShape.Radius;
                    ObjBMEGraphics.BasePlateRadius = Instance._bMEValuesTo3D.SelectedPlateShape.Radius;
                    ObjBMEGraphics.CircularBPSize = (Instance._bMEValuesTo3D.SelectedPlateShape.Radius * 2);
                }
                else
                {
                    // Any other shape value takes its side count from the business object copy. If
                    // that count is 0, it uses CustomNumberofSides, which was last set by a
                    // base-plate edit in OnDimensionValueEdit. Only side counts of 2 and 4 copy
                    // plate dimensions below.
                    if(BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedBPNumberOfSides != 0)
                        ObjBMEGraphics.NumberOfSides = BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedBPNumberOfSides;
                    else
                        ObjBMEGraphics.NumberOfSides = CustomNumberofSides;
                    if (ObjBMEGraphics.NumberOfSides == 2) //Circle
                    {
                        //Checking if the Base Plate is Currently as 'Circle
                        ObjBMEGraphics.BasePlateLength = Instance._bMEValuesTo3D.SelectedPlateShape.Radius;
                        ObjBMEGraphics.BasePlateRadius = Instance._bMEValuesTo3D.SelectedPlateShape.Radius;
                        ObjBMEGraphics.CircularBPSize = (Instance._bMEValuesTo3D.SelectedPlateShape.Radius * 2);                        
                        // In this path the custom circular size is set as well as the circular
                        // size, both as twice the radius.
                        ObjBMEGraphics.CustomCircularBPSize = (Instance._bMEValuesTo3D.SelectedPlateShape.Radius * 2);                        
                    }
                    else if (ObjBMEGraphics.NumberOfSides == 4) //Rectangle
                    {
                        //Checking if the Base Plate is Currently as 'Rectangle'
                        ObjBMEGraphics.BasePlateWidth = Instance._bMEValuesTo3D.SelectedPlateShape.Width;
                        ObjBMEGraphics.BasePlateLength = Instance._bMEValuesTo3D.SelectedPlateShape.Length;
                    }
                }
                    
               

                //Base Plate Thickness
                if (Instance._bMEValuesTo3D.BasePlateThickness > BPThicknessUpperLimit)
                    ObjBMEGraphics.BasePlateThickness = BPThicknessUpperLimit;
                else if (Instance._bMEValuesTo3D.BasePlateThickness < BPThicknessLowerLimit)
                    ObjBMEGraphics.BasePlateThickness = BPThicknessLowerLimit;
                else
                    ObjBMEGraphics.BasePlateThickness = Instance._bMEValuesTo3D.BasePlateThickness;

                // As with the base material, the drawn plate thickness is clamped but the display
                // value is not. A metric thickness of 5 is drawn at 9.525 and shown as 5.
                ObjBMEGraphics.BPThicknessDisplayValue = Instance._bMEValuesTo3D.BasePlateThickness;

                //Equipment Shape
                if (Instance._bMEValuesTo3D.SelectedEquipmentShape != null && Instance._bMEValuesTo3D.SelectedEquipmentShape.EngName.Contains("Rectangular"))
                {
                    // The equipment is drawn as a rectangle only when the English shape name
                    // contains "Rectangular". A null shape or any other name falls through to the
                    // cylinder branch.
                    ObjBMEGraphics.RectangularEquipmentHeight = Instance._bMEValuesTo3D.EquipmentHeight;
                    ObjBMEGraphics.RectangularEquipmentLength = Instance._bMEValuesTo3D.EquipmentLength;
                    ObjBMEGraphics.RectangularEquipmentWidth = Instance._bMEValuesTo3D.EquipmentWidth;
                    ObjBMEGraphics.CurrentEquipmentShape = BME3DGraphics.EquipmentShape.Rectangle;
                }
                else
                {
                    // The cylinder takes a radius while the values carry a diameter, so a diameter
                    // of 30 becomes a radius of 15.
                    ObjBMEGraphics.CylinderEquipmentRadius = Instance._bMEValuesTo3D.EquipmentDiameter / 2;
                    ObjBMEGraphics.CylinderEquipmentHeight = Instance._bMEValuesTo3D.EquipmentHeight;
                    ObjBMEGraphics.CurrentEquipmentShape = BME3DGraphics.EquipmentShape.Cylinder;
                }

                //Center of gravity
                ObjBMEGraphics.CGx = Instance._bMEValuesTo3D.CGx;
                ObjBMEGraphics.CGy = Instance._bMEValuesTo3D.CGy;
                ObjBMEGraphics.CGz = Instance._bMEValuesTo3D.CGz;

                //Edge Distance
                if (Instance._bMEValuesTo3D.EdgeCxMinus != Constants.Const_Infinity_Symbol)
                {
                    ObjBMEGraphics.EdgeCxMinusValue = Convert.ToDouble(Instance._bMEValuesTo3D.EdgeCxMinus);
                    ObjBMEGraphics.IsEdgeCxMinusInfinity = false;
                }
                else
                {
                    // An infinite edge is drawn at EdgeLevy, which is 3 or 76.2, and flagged so
                    // that the builder knows it is infinite.
                    ObjBMEGraphics.EdgeCxMinusValue = EdgeLevy;
                    ObjBMEGraphics.IsEdgeCxMinusInfinity = true;
                }

                if (Instance._bMEValuesTo3D.EdgeCyMinus != Constants.Const_Infinity_Symbol)
                {
                    ObjBMEGraphics.EdgeCyMinusValue = Convert.ToDouble(Instance._bMEValuesTo3D.EdgeCyMinus);
                    ObjBMEGraphics.IsEdgeCyMinusInfinity = false;
                }
                else
                {
                    ObjBMEGraphics.EdgeCyMinusValue = EdgeLevy;
                    ObjBMEGraphics.IsEdgeCyMinusInfinity = true;
                }

                if (Instance._bMEValuesTo3D.EdgeCxPlus != Constants.Const_Infinity_Symbol)
                {
                    ObjBMEGraphics.EdgeCxPlusValue = Convert.ToDouble(Instance._bMEValuesTo3D.EdgeCxPlus);
                    ObjBMEGraphics.IsEdgeCxPlusInfinity = false;
                }
                else
                {
                    ObjBMEGraphics.EdgeCxPlusValue = EdgeLevy;
                    ObjBMEGraphics.IsEdgeCxPlusInfinity = true;
                }

                if (Instance._bMEValuesTo3D.EdgeCyPlus != Constants.Const_Infinity_Symbol)
                {
                    ObjBMEGraphics.EdgeCyPlusValue = Convert.ToDouble(Instance._bMEValuesTo3D.EdgeCyPlus);
                    ObjBMEGraphics.IsEdgeCyPlusInfinity = false;
                }
                else
                {
                    ObjBMEGraphics.EdgeCyPlusValue = EdgeLevy;
                    ObjBMEGraphics.IsEdgeCyPlusInfinity = true;
                }

                //Forces and Moments
                ObjBMEGraphics.ForceXAxis = Instance._bMEValuesTo3D.ForceXAxis;
                ObjBMEGraphics.ForceYAxis = Instance._bMEValuesTo3D.ForceYAxis;
                ObjBMEGraphics.ForceZAxis = Instance._bMEValuesTo3D.ForceZAxis;

                ObjBMEGraphics.MomentXAxis = Instance._bMEValuesTo3D.MomentXAxis;
                ObjBMEGraphics.MomentYAxis = Instance._bMEValuesTo3D.MomentYAxis;
                ObjBMEGraphics.MomentZAxis = Instance._bMEValuesTo3D.MomentZAxis;

                //Sphere
                ObjBMEGraphics.CGSphereRadius = 1.50 * ScaleFactor;
                // The sphere centre sits above the top of the plate by its own radius plus CGz,
                // using the unclamped thicknesses. In English units: 12 + 0.75 + 1.5 + 20 = 34.25.
                double zAxis = Instance._bMEValuesTo3D.BaseMaterialThickness + Instance._bMEValuesTo3D.BasePlateThickness + ObjBMEGraphics.CGSphereRadius + Instance._bMEValuesTo3D.CGz;
                ObjBMEGraphics.CGSphereLocation = new devDept.Geometry.Point3D(Instance._bMEValuesTo3D.CGx, Instance._bMEValuesTo3D.CGy, zAxis);

                //Anchor Presets - For initial Design. Faild scenario of Load Design
                //Anchor Pattern Type
                if (Instance._bMEValuesTo3D.SelectedPatternType != null && Instance._bMEValuesTo3D.SelectedPatternType.EngName != String.Empty)
                    ObjBMEGraphics.SelectedAnchorPatternType = Instance._bMEValuesTo3D.SelectedPatternType.EngName;
                else
                    ObjBMEGraphics.SelectedAnchorPatternType = Constants.AnchorPatternG1;

                //Anchor Embedment Depth
                if (Instance._bMEValuesTo3D.SelectedHnom != null && Instance._bMEValuesTo3D.SelectedHnom.Value > 0)
                    ObjBMEGraphics.AnchorEmbedmentDepth = Instance._bMEValuesTo3D.SelectedHnom.Value;
                else
                    ObjBMEGraphics.AnchorEmbedmentDepth = 0.5 * ScaleFactor;//Default

                #endregion

                #region Anchor Size Diameter

                // Runs after the builder exists, because it writes nut, washer and diameter values
                // into ObjBMEGraphics. Sizes the business object does not supply keep the
                // builder's own values.
                SetAnchorDiameter();
                
                #endregion

                #region Viewport Ininital Loading

                // On a new load the geometry is first built with both load flags set, and all five
                // toggle buttons are checked so every dimension group starts visible.
                if (IsNewBMELoading)
                {
                    IsNewBMELoading = false;
                    ObjBMEGraphics.IsNewBMELoading = true;
                    ObjBMEGraphics.IsViewportLoadingFirstTime = true;
                    ObjBMEGraphics.InitializeBMEGeometry();

                    this.btn_HideBMDimentions.IsChecked = true;
                    this.btn_Equipment.IsChecked = true;
                    this.btn_LoadsDimentions.IsChecked = true;
                    this.btn_AnchorSpacing.IsChecked = true;
                    this.btn_AnchorNumbering.IsChecked = true;

                }
                else if (!IsNewBMELoading)
                {
                    ObjBMEGraphics.IsNewBMELoading = false;
                }

                // On the very first build of the viewport, any open HidePopup is closed, the
                // geometry is built again in first-load mode and the toggles are checked again. On
                // a new load that is not the first, the else branch builds the geometry a second
                // time in normal mode.
                if (IsViewportLoadingFirstTime)
                {
                    if (HidePopup!= null && HidePopup.IsOpen)
                        HidePopup.IsOpen = false;
                    IsViewportLoadingFirstTime = false;
                    ObjBMEGraphics.IsViewportLoadingFirstTime = true;
                    ObjBMEGraphics.InitializeBMEGeometry();

                    this.btn_HideBMDimentions.IsChecked = true;
                    this.btn_Equipment.IsChecked = true;
                    this.btn_LoadsDimentions.IsChecked = true;
                    this.btn_AnchorSpacing.IsChecked = true;
                    this.btn_AnchorNumbering.IsChecked = true;
                }
                else
                {
                    if (HidePopup != null && HidePopup.IsOpen)
                        HidePopup.IsOpen = false;
                    ObjBMEGraphics.IsViewportLoadingFirstTime = false;
                    // In the ordinary update path the geometry is rebuilt, and the current toggle
                    // states are then applied to the rebuilt entities and labels. This keeps what
                    // the user hid still hidden.
                    ObjBMEGraphics.InitializeBMEGeometry();

                    ShowOrHideBaseMaterialDimensions();
                    ShowOrHideEquipmentDimensions();
                    ShowOrHideAnchorSpacingDimensions();
                    ShowOrHideLoadsDimensions();
                    ShowOrHideAnchorNumbering();
                }

                //Center on and Auto hide Logic
               ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].Image = showBmp;
                // Resets toolbar button 3 to its idle icons after every rebuild, matching the
                // state that AutoHideClickEventHandler shows when the popup is closed.
                ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].HoverImage = activeShowBmp;

                #endregion

            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function InitializeBME3DObject() : ", ex);

            }
            catch (Exception ex)
            {
                
                applicationLogger.ErrorAsync("BME- Error in InitializeBME3DObject ", ex);
            }
        }

        public void AnchorPatternRotation()
        {
            // Rotates the anchor pattern on the existing builder by 90 degrees.
            ObjBMEGraphics.AnchorPatternRotationByAngle(90, false);
        }

        /// <summary>
        /// Copies the anchor diameter and the nut and washer sizes from the current BaseMounted
        /// business object into the builder. The source depends on the anchor group: the anchor
        /// size, the insert size, or the first entry of a group-specific additional-properties
        /// list. Nothing is copied when no anchor is selected.
        /// </summary>
        public void SetAnchorDiameter()
        {
            try
            {
                if (BaseMounted.Instance._baseMountedBusinessObject != null)
                {
                    #region ANchor Diameter

                    // Mechanical anchors take every value from the selected anchor size. The
                    // diameter is copied only when it is positive, so a 0 leaves the builder's
                    // previous value.
                    if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor != null && BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorGroupId == ((int)AnchorGroupName.MechanicalAnchors))
                    {
                        if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize != null)
                        {
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorDiameter > 0)
                                ObjBMEGraphics.AnchorDiameter = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorDiameter;
                            ObjBMEGraphics.NutHeight = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.NutHeight;
                            ObjBMEGraphics.WidthAcrossFlats = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WidthAcrossFlats;
                            ObjBMEGraphics.WidthAcrossCorners = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WidthAcrossCorners;
                            ObjBMEGraphics.WasherOD = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WasherOD;
                            ObjBMEGraphics.WasherThickness = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WasherThickness;

                            // The first additional-properties entry overrides all five nut and
                            // washer values only when its NutHeight is positive. For example, an
                            // entry with NutHeight 0 leaves the base anchor-size values in place.
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0 && BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight > 0)
                            {
                                ObjBMEGraphics.NutHeight = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight;
                                ObjBMEGraphics.WidthAcrossFlats = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WidthAcrossFlats;
                                ObjBMEGraphics.WidthAcrossCorners = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WidthAcrossCorners;
                                ObjBMEGraphics.WasherOD = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherOD;
                                ObjBMEGraphics.WasherThickness = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherThickness;
                            }

                        }
                    }
                    else if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor != null && BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorGroupId == ((int)AnchorGroupName.AdhesiveAnchors))
                    {
                        // Adhesive anchors take nut and washer sizes from the anchor size, then
                        // prefer the insert size's adhesive list under the same positive-NutHeight
                        // rule.
                        if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize != null)
                        {
                            ObjBMEGraphics.NutHeight = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.NutHeight;
                            ObjBMEGraphics.WidthAcrossFlats = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WidthAcrossFlats;
                            ObjBMEGraphics.WidthAcrossCorners = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WidthAcrossCorners;
                            ObjBMEGraphics.WasherOD = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WasherOD;
                            ObjBMEGraphics.WasherThickness = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WasherThickness;

                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize?.InsertSizeAdditionalPropertiesForAdhesiveAnchors  != null)
                            {
                                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize?.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0 && BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize?.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight > 0)
                                {
                                    ObjBMEGraphics.NutHeight = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight;
                                    ObjBMEGraphics.WidthAcrossFlats = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossFlats;
                                    ObjBMEGraphics.WidthAcrossCorners = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossCorners;
                                    ObjBMEGraphics.WasherOD = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherOD;
                                    ObjBMEGraphics.WasherThickness = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness;
                                }
                            }

                        }

                        // For adhesive anchors the diameter comes from the insert's nominal
                        // diameter, and only when that diameter is positive.
                        if (BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize != null && BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.NominalDiameter > 0)
                            ObjBMEGraphics.AnchorDiameter = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.NominalDiameter;
                    }
                    else if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor != null && BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorGroupId == ((int)AnchorGroupName.CastInPlaceAnchors))
                    {
                        // Cast-in-place families that IsCastInPlaceBolt recognises read their
                        // hardware from the insert size. All other cast-in-place families read it
                        // from the anchor size.
                        if (IsCastInPlaceBolt(BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor) == true)
                        {
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize != null)
                            {
                                ObjBMEGraphics.NutHeight = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.NutHeight;
                                ObjBMEGraphics.WidthAcrossFlats = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.WidthAcrossFlats;
                                ObjBMEGraphics.WidthAcrossCorners = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.WidthAcrossCorners;
                                ObjBMEGraphics.WasherOD = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.WasherOD;
                                ObjBMEGraphics.WasherThickness = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.WasherThickness;
                            }

                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize?.InsertSizeAdditionalPropertiesForCastInPlaceBolts != null && BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts.Count > 0 && BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight > 0)
                            {
                                ObjBMEGraphics.NutHeight = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutHeight;
                                ObjBMEGraphics.WidthAcrossFlats = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WidthAcrossFlats;
                                ObjBMEGraphics.WidthAcrossCorners = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WidthAcrossCorners;
                                ObjBMEGraphics.WasherOD = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherOD;
                                ObjBMEGraphics.WasherThickness = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].WasherThickness;
                            }
                        }
                        else
                        {
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize != null)
                            {
                                ObjBMEGraphics.NutHeight = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.NutHeight;
                                ObjBMEGraphics.WidthAcrossFlats = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WidthAcrossFlats;
                                ObjBMEGraphics.WidthAcrossCorners = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WidthAcrossCorners;
                                ObjBMEGraphics.WasherOD = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WasherOD;
                                ObjBMEGraphics.WasherThickness = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.WasherThickness;
                            }

                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize?.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null && BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0 && BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight > 0)
                            {
                                ObjBMEGraphics.NutHeight = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight;
                                ObjBMEGraphics.WidthAcrossFlats = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WidthAcrossFlats;
                                ObjBMEGraphics.WidthAcrossCorners = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WidthAcrossCorners;
                                ObjBMEGraphics.WasherOD = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherOD;
                                ObjBMEGraphics.WasherThickness = BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness;
                            }
                        }

                        // For every cast-in-place family the drawn diameter comes from the
                        // insert's nominal diameter, whichever node supplied the nut and washer.
                        if (BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize != null && BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.NominalDiameter > 0)
                            ObjBMEGraphics.AnchorDiameter = BaseMounted.Instance._baseMountedBusinessObject.SelectedInsertSize.NominalDiameter;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function SetAnchorDiameter(): ", ex);
                // Unlike most handlers here, a failure also shows a message box with the exception
                // text, titled with LocalizedText.ZalleVo.
                WPFMessageBox.Show(LocalizedText.ZalleVo, ex.Message, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Returns true only when the family belongs to the cast-in-place group and its ID is one
        /// of the four listed families. A null family returns false.
        /// </summary>
        public bool IsCastInPlaceBolt(AnchorFamily? selectedAnchorFamily)
        {
            if (selectedAnchorFamily == null) return false;
            if (selectedAnchorFamily.AnchorGroupId == ((int)AnchorGroupName.CastInPlaceAnchors))
            {
                //For these AnchorFamily Id we get the size from InsertSize Node not from AnchorSize Node as CipAnchors have size greater than 5/8. Hence InsertSize take over the all the other cast-in-place values
                if (selectedAnchorFamily.AnchorFamilyID == (int)(AnchorFamilyName.WedgeAnchorCastIn) ||
                    selectedAnchorFamily.AnchorFamilyID == (int)(AnchorFamilyName.CastInPlaceBolt) ||
                    selectedAnchorFamily.AnchorFamilyID == (int)(AnchorFamilyName.CastInPlaceBoltDeep) ||
                    selectedAnchorFamily.AnchorFamilyID == (int)(AnchorFamilyName.CastInPlaceHeadedStud)
                )
                    return true;
            }
            return false;


        }

        #endregion

        #region Events

        /// <summary>
        /// Applies the value in DimValue to the dimension the user picked. It finds the dimension
        /// by matching the key string against SelectedEntity.LineTypeName or SelectedLabel.Uid,
        /// reports the change through Messenger, updates the builder and usually redraws. Finally
        /// it closes the popup and reapplies all toggle states.
        /// </summary>
        private void OnDimensionValueEdit()
        {
            try
            {
                // Empty text or a lone decimal separator is rejected: the box is cleared and keeps
                // focus, and the popup stays open.
                if (string.IsNullOrWhiteSpace(DimValue.Text) || DimValue.Text == "." || DimValue.Text == ",")
                {
                    DimValue.Clear();
                    DimValue.Focus();
                }
                else if (DimValue.Text.Contains("-") && IsForceAxisValuesHasChanged() == false)
                {
                    // Set the cursor focus to the text box
                    DimValue.Focus();
                }
                else
                {
                    bool isVertical = true;
                    bool isHorizontal = true;
                    // Parsed with the current culture, matching the separator that
                    // DimValue_PreviewTextInput allowed. A parse failure is caught and logged, and
                    // the popup stays open.
                    double? tempValue = double.Parse(DimValue.Text);

                    // Nothing is changed unless the picked entity or label is still marked
                    // Selected. Otherwise the code goes straight to closing the popup.
                    if ((SelectedEntity != null && SelectedEntity.Selected == true) || (SelectedLabel != null && SelectedLabel.Selected == true))
                    {
                        applicationLogger.LogEvent("OnDimensionValueEdit", new Dictionary<string, object>
                        {
                            { "LineTypeName", SelectedEntity.LineTypeName },
                            { "DimensionValue", DimValue.Text! }
                        });
                        #region Material Height

                        // Base material height is sent first and then clamped for drawing, while
                        // the display value keeps the typed number. In English units, typing 50
                        // draws 36 and shows 50.
                        if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("LDConcreteMaterialHeight")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("LDConcreteMaterialHeight")))
                        {
                            Trigger3DGeometricLayoutHasChanged(Constants.BaseMaterialThickness,tempValue!.Value);
                            if (tempValue!.Value > BMThicknessUpperLimit)
                                ObjBMEGraphics.BaseMaterialThickness = BMThicknessUpperLimit;
                            else if (tempValue!.Value < BMThicknessLowerLimit)
                                ObjBMEGraphics.BaseMaterialThickness = BMThicknessLowerLimit;
                            else
                                ObjBMEGraphics.BaseMaterialThickness = tempValue!.Value;

                            ObjBMEGraphics.BMThicknessDisplayValue = tempValue!.Value;
                            ObjBMEGraphics.InitializeBMEGeometry();
                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("LDCylinderEquipmentHeight")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("LDCylinderEquipmentHeight")))
                        {
                            // These equipment branches send with IsCallBackRequired set and store
                            // the value without rebuilding here. Only the rectangular height
                            // branch below sends without the callback flag and calls
                            // InitializeBMEGeometry itself.
                            Trigger3DGeometricLayoutHasChanged("CylinderEquipmentHeight", tempValue!.Value, true);
                            ObjBMEGraphics.CylinderEquipmentHeight = tempValue!.Value;

                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("LDCylinderEquipmentRadius")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("LDCylinderEquipmentRadius")))
                        {
                            // The edited label shows a radius, but the geometric controls receive
                            // a diameter: typing 6 sends 12 and stores a radius of 6.
                            Trigger3DGeometricLayoutHasChanged("CylinderEquipmentRadius",tempValue!.Value*2,true);
                            ObjBMEGraphics.CylinderEquipmentRadius = tempValue!.Value;
                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("LDRectangularEquipmentWidth")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("LDRectangularEquipmentWidth")))
                        {
                            Trigger3DGeometricLayoutHasChanged("RectangularEquipmentWidth",tempValue!.Value,true);
                            ObjBMEGraphics.RectangularEquipmentWidth = tempValue!.Value;
                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("LDRectangularEquipmentHeight")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("LDRectangularEquipmentHeight")))
                        {
                            Trigger3DGeometricLayoutHasChanged("RectangularEquipmentHeight", tempValue!.Value);
                            ObjBMEGraphics.RectangularEquipmentHeight = tempValue!.Value;
                            ObjBMEGraphics.InitializeBMEGeometry();
                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("LDRectangularEquipmentLength")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("LDRectangularEquipmentLength")))
                        {
                            Trigger3DGeometricLayoutHasChanged("RectangularEquipmentLength", tempValue!.Value,true);
                            ObjBMEGraphics.RectangularEquipmentLength = tempValue!.Value;
                        }
                        #endregion

                        #region Base Plate radius or Base Plate Size

                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("LDBasePlateRadius")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("LDBasePlateRadius")))
                        {
                            // Editing the circular plate size switches the plate shape to Custom.
                            // The typed value is treated as a diameter: typing 16 sends a radius
                            // of 8 and a length of 16, and draws a radius of 8.
                            Trigger3DGeometricLayoutHasChanged("SelectedPlateShape","Custom");
                            Trigger3DGeometricLayoutHasChanged("BasePlateRadius", tempValue!.Value/2);
                            Trigger3DGeometricLayoutHasChanged("BasePlateLength", tempValue!.Value);

                            //Avoiding the special case-> 2 SIDES -> KEEP AS IT IS.
                            CustomNumberofSides = ObjBMEGraphics.NumberOfSides;
                            // The side count is taken from the current builder and stored, so the
                            // next rebuild's custom-shape branch in InitializeBME3DObject keeps
                            // drawing the same shape, including the 2-sided circle.
                            Trigger3DGeometricLayoutHasChanged("BPNumberOfSides", CustomNumberofSides);

                            //Circualr BP Radius
                            ObjBMEGraphics.BasePlateLength = tempValue!.Value/2;
                            ObjBMEGraphics.BasePlateRadius = tempValue!.Value/2;
                            ObjBMEGraphics.InitializeBMEGeometry();
                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("LDBasePlateWidth")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("LDBasePlateWidth")))
                        {
                            // Width edits also switch to Custom and send the unchanged length
                            // along with the new width, so the receiver gets both plate
                            // dimensions.
                            Trigger3DGeometricLayoutHasChanged("SelectedPlateShape", "Custom");
                            Trigger3DGeometricLayoutHasChanged("BasePlateWidth", tempValue!.Value);
                            Trigger3DGeometricLayoutHasChanged("BasePlateLength", ObjBMEGraphics.BasePlateLength);

                            //Avoiding the special case -> 2 SIDES -> KEEP AS IT IS.
                            CustomNumberofSides = ObjBMEGraphics.NumberOfSides;
                            Trigger3DGeometricLayoutHasChanged("BPNumberOfSides", CustomNumberofSides);
                            ObjBMEGraphics.BasePlateWidth = tempValue!.Value;
                            ObjBMEGraphics.BasePlateLength = ObjBMEGraphics.BasePlateLength;
                            ObjBMEGraphics.InitializeBMEGeometry();
                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("LDSqureBasePlateLength")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("LDSqureBasePlateLength")))
                        {
                            // Length edits mirror the width case: the new length is sent together
                            // with the existing width.
                            Trigger3DGeometricLayoutHasChanged("SelectedPlateShape", "Custom");
                            Trigger3DGeometricLayoutHasChanged("BasePlateLength", tempValue!.Value);
                            Trigger3DGeometricLayoutHasChanged("BasePlateWidth", ObjBMEGraphics.BasePlateWidth);
                            
                            //Avoiding the special case-> 2 SIDES -> KEEP AS IT IS.
                            CustomNumberofSides = ObjBMEGraphics.NumberOfSides;
                            Trigger3DGeometricLayoutHasChanged("BPNumberOfSides", CustomNumberofSides);
                            ObjBMEGraphics.BasePlateLength = tempValue!.Value;
                            ObjBMEGraphics.BasePlateWidth = ObjBMEGraphics.BasePlateWidth;
                            ObjBMEGraphics.InitializeBMEGeometry();
                        }

                        #endregion

                        #region Base Plate Thickness

                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("LDBasePlateThickness")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("LDBasePlateThickness")))
                        {
                            // Base plate thickness is clamped only for drawing. A metric entry of
                            // 100 is drawn at 76.2 and displayed as 100.
                            Trigger3DGeometricLayoutHasChanged("BasePlateThickness", tempValue!.Value);
                            if (tempValue!.Value > BPThicknessUpperLimit)
                                ObjBMEGraphics.BasePlateThickness = BPThicknessUpperLimit;
                            else if (tempValue!.Value < BPThicknessLowerLimit)
                                ObjBMEGraphics.BasePlateThickness = BPThicknessLowerLimit;
                            else
                                ObjBMEGraphics.BasePlateThickness = tempValue!.Value;

                            ObjBMEGraphics.BPThicknessDisplayValue = tempValue!.Value;
                            ObjBMEGraphics.InitializeBMEGeometry();
                        }
                        #endregion

                        #region Edge Distances

                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("EdgeCXMinus")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("EdgeCXMinus")))
                        {
                            // Typing a number into an edge distance always makes that edge finite
                            // again, even if it was infinite before.
                            Trigger3DGeometricLayoutHasChanged("EdgeCXMinus", tempValue!.Value);
                            ObjBMEGraphics.EdgeCxMinusValue = tempValue!.Value;
                            ObjBMEGraphics.IsEdgeCxMinusInfinity = false;

                            ObjBMEGraphics.InitializeBMEGeometry();
                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("EdgeCXPlus")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("EdgeCXPlus")))
                        {
                            Trigger3DGeometricLayoutHasChanged("EdgeCXPlus", tempValue!.Value);
                            ObjBMEGraphics.EdgeCxPlusValue = tempValue!.Value;
                            ObjBMEGraphics.IsEdgeCxPlusInfinity = false;

                            ObjBMEGraphics.InitializeBMEGeometry();
                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("EdgeCYMinus")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("EdgeCYMinus")))
                        {
                            Trigger3DGeometricLayoutHasChanged("EdgeCYMinus", tempValue!.Value);
                            ObjBMEGraphics.EdgeCyMinusValue = tempValue!.Value;
                            ObjBMEGraphics.IsEdgeCyMinusInfinity = false;

                            ObjBMEGraphics.InitializeBMEGeometry();
                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("EdgeCYPlus")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("EdgeCYPlus")))
                        {
                            Trigger3DGeometricLayoutHasChanged("EdgeCYPlus", tempValue!.Value);
                            ObjBMEGraphics.EdgeCyPlusValue = tempValue!.Value;
                            ObjBMEGraphics.IsEdgeCyPlusInfinity = false;

                            ObjBMEGraphics.InitializeBMEGeometry();
                        }

                        #endregion

                        #region Anchor to Anchor Distance
                        else if ((SelectedEntity != null && (SelectedEntity.LineTypeName.Contains("EdgeXMinusAnchor2Anchor") || SelectedEntity.LineTypeName.Contains("EdgeYPlusAnchor2Anchor"))) || (SelectedLabel != null && (SelectedLabel.Uid.Contains("EdgeXMinusAnchor2Anchor") || SelectedLabel.Uid.Contains("EdgeYPlusAnchor2Anchor"))))
                        {
                            // The spacing edit moves the anchors in the builder. The pattern
                            // becomes Custom and the hidden custom marker is sent with the
                            // callback flag off.
                            ObjBMEGraphics.IsAnchorSpacingChanged = true;
                            ObjBMEGraphics.RealignAnchorPoints(tempValue!.Value, SelectedEntity as LinearDim);

                            string DialogSelectedPatternType = BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.EngName;

                            //Hide custom string from the script for saving into savedesign portion
                            Trigger3DGeometricLayoutHasChanged(Constants.Const_CustomAnchor, false);

                            string orignalPatternType = BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.OriginalPatternType;
                            // OriginalPatternType records the last non-custom pattern. If the
                            // pattern is already "custom", the earlier original is kept; otherwise
                            // the current name, for example G1, becomes the original.
                            BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType.OriginalPatternType = DialogSelectedPatternType.ToLower() == "custom" ? orignalPatternType : DialogSelectedPatternType;
                            //Triggers the validation messages                            
                            ObjBMEGraphics.SelectedAnchorPatternType = Constants.Const_Custom;

                        }
                        #endregion

                        #region Centriod Eccentricity

                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("CentroidEccentricityHorizontal")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("CentroidEccentricityHorizontal")))
                        {
                            // The centroid offset is applied to the builder, the global load flag
                            // is set, and the change is sent with IsCentroidInside true and no
                            // callback. The vertical branch below does the same for CGy.
                            ObjBMEGraphics.CGx = tempValue!.Value;
                            Globals.Default.IsNewOrSavedDesignLoad = true;
                            Trigger3DGeometricLayoutHasChanged("CentroidEccentricityHorizontal", tempValue!.Value, isHorizontal, false);
                            ObjBMEGraphics.InitializeBMEGeometry();
                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("CentroidEccentricityVertical")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("CentroidEccentricityVertical")))
                        {
                            ObjBMEGraphics.CGy = tempValue!.Value;
                            Globals.Default.IsNewOrSavedDesignLoad = true;
                            Trigger3DGeometricLayoutHasChanged("CentroidEccentricityVertical", tempValue!.Value, isVertical, false);
                            ObjBMEGraphics.InitializeBMEGeometry();
                        }
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("CentroidEccentricityZAxisVerticalDim")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("CentroidEccentricityZAxisVerticalDim")))
                        {
                            // Height of the centre of gravity, sent with the callback flag off.
                            ObjBMEGraphics.CGz = tempValue!.Value;                                                                             
                            Trigger3DGeometricLayoutHasChanged("CentroidEccentricityZAxisVerticalDim", tempValue!.Value, false);
                            ObjBMEGraphics.InitializeBMEGeometry();
                        }

                        #endregion

                        #region HousekeepingPad Height
                        else if ((SelectedEntity != null && SelectedEntity.LineTypeName.Contains("LDLowerConcreteMaterialHeight")) || (SelectedLabel != null && SelectedLabel.Uid.Contains("LDLowerConcreteMaterialHeight")))
                        {
                            // The housekeeping pad edit clamps with the base material limits, like
                            // the base material branch above.
                            Trigger3DGeometricLayoutHasChanged(Constants.PadThickness,tempValue!.Value);
                            if (tempValue!.Value > BMThicknessUpperLimit)
                                ObjBMEGraphics.PadThickness = BMThicknessUpperLimit;
                            else if (tempValue!.Value < BMThicknessLowerLimit)
                                ObjBMEGraphics.PadThickness = BMThicknessLowerLimit;
                            else
                                ObjBMEGraphics.PadThickness = tempValue!.Value;

                            ObjBMEGraphics.PadThicknessDisplayValue = tempValue!.Value;
                            ObjBMEGraphics.InitializeBMEGeometry();
                        }
                        #endregion

                        // Clears the selection so that the next mouse move or release does not
                        // reopen the editor for the same dimension.
                        SelectedEntity.Selected = false;
                    }

                    // Reached for every parsed value, including one whose key matched no branch.
                    DimPopup.IsOpen = false;

                    DimValue.BorderBrush = null;
                }

                // Runs even when the input was rejected, so redrawn entities always take the
                // current toggle states.
                ShowOrHideBaseMaterialDimensions();
                ShowOrHideEquipmentDimensions();
                ShowOrHideAnchorSpacingDimensions();
                ShowOrHideLoadsDimensions();
                ShowOrHideAnchorNumbering();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function OnDimensionValueEdit() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function OnDimensionValueEdit ", ex);
            }
        }

        /// <summary>
        /// Filters each typed fragment against a pattern built for the culture's decimal separator.
        /// A fragment is blocked unless it is made only of digits with at most one separator. For
        /// example, "7" and "." pass under an invariant culture, while "a" is blocked.
        /// </summary>
        private void DimValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Regex regex;

                switch (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                {
                    case ".":
                        // Matches digits, optionally followed by a single period and more digits.
                        // The other cases swap the period for a comma, space or backtick.
                        regex = new Regex("^[0-9]*(?:\\.[0-9]*)?$");
                        break;
                    case ",":
                        regex = new Regex("^[0-9]*(?:\\,[0-9]*)?$");
                        break;
                    case " ":
                        regex = new Regex("^[0-9]*(?:\\ [0-9]*)?$");
                        break;
                    case "`":
                        regex = new Regex("^[0-9]*(?:\\`[0-9]*)?$");
                        break;
                    default:
                        regex = new Regex("^[0-9]*(?:\\.[0-9]*)?$");
                        break;
                }

                // If Text is valid,Dot is not already present,After '-' Sign,ValueChanged is not yet done. Then accept
                if (regex.IsMatch(e.Text))
                {
                    // A period is blocked if the box already holds one. A typed "-" never matches
                    // these patterns, so it is blocked before this check; DimValue_KeyUp sets it
                    // for force and moment values instead.
                    if (e.Text == "." && ((ButtonEdit)sender).Text.Contains(e.Text))
                    { e.Handled = true; }
                    else if (e.Text == "-" && ((ButtonEdit)sender).Text.Contains(e.Text))
                    { e.Handled = true; }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function DimValue_PreviewTextInput ", ex);
            }
        }

        /// <summary>
        /// Enter applies the edit and Escape cancels it. Any other key, including Enter after
        /// applying, recolours or resets the text depending on whether the selected item is a
        /// force, moment or centroid value.
        /// </summary>
        private void DimValue_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)//Enter
                {
                    OnDimensionValueEdit();
                }

                if (e.Key == Key.Escape)
                {
                    // Escape drops the selection reference and clears the box. The entity's
                    // Selected flag is left as it is.
                    SelectedEntity = null;
                    DimPopup.IsOpen = false;
                    ViewportLayoutBME.Invalidate();
                    DimValue.EditValue = string.Empty;
                }
                else
                {
                    // A minus sign shows in bold orange-red for ordinary dimensions, and
                    // OnDimensionValueEdit refuses to apply such text. Typing a separator over an
                    // infinity symbol replaces it with "." and moves the caret to the end.
                    if (IsForceAxisValuesHasChanged() == false)
                    {
                        if (DimValue.Text.Contains("-"))
                        {
                            DimValue.FontWeight = FontWeight.FromOpenTypeWeight(600);
                            DimValue.Foreground = Brushes.OrangeRed;
                        }
                        else if (e.Key == Key.OemPeriod || e.Key == Key.Decimal)
                        {
                            if (DimValue.Text.Contains(Constants.Const_Infinity_Symbol))
                            {
                                DimValue.Text = ".";
                            }
                            DimValue.Select(DimValue.Text.Length, 0);
                        }
                        else
                            DimValue.Foreground = Brushes.Black;
                    }
                    else
                    {
                        // For force, moment and centroid values, the minus key resets the box to a
                        // lone "-" so that a negative number can be typed after it.
                        if (e.Key == Key.OemMinus || e.Key == Key.Subtract)
                        {
                            DimValue.Text = string.Empty;
                            DimValue.Text = "-";
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function DimValue_KeyUp() : ", ex);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function DimValue_KeyUp ", ex);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Same path as pressing Enter in the box.
        /// </summary>
        private void btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("btn_Apply_Click triggered. Invoking OnDimensionValueEdit().");
                OnDimensionValueEdit();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function btn_Apply_Click() : ", ex);
                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function btn_Apply_Click ", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Closes the editor, deselects the picked entity, repaints the viewport and drops the
        /// reference. Any failure is logged.
        /// </summary>
        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("btn_Cancel_Click triggered. Closing the Dimension popup.");
                DimPopup.IsOpen = false;
                SelectedEntity.Selected = false;
                ViewportLayoutBME.Invalidate();
                DimValue.EditValue = string.Empty;
                SelectedEntity = null;
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function btn_Cancel_Click() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function btn_Cancel_Click ", ex);
            }
        }

        /// <summary>
        /// Only the four edge-distance dimensions can be set to infinity. They send
        /// double.PositiveInfinity to the geometric controls and show the infinity symbol. For any
        /// other dimension the popup just closes.
        /// </summary>
        private void btn_Infinity_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("btn_Infinity_Click triggered. Set value to Infinity.");
                if (SelectedEntity.LineTypeName == Constants.Const_EdgeCXPlus || SelectedEntity.LineTypeName == Constants.Const_EdgeCXMinus || SelectedEntity.LineTypeName == Constants.Const_EdgeCYPlus || SelectedEntity.LineTypeName == Constants.Const_EdgeCYMinus)
                {
                    DimValue.Text = Constants.Const_Infinity_Symbol;
                    DimValue.EditValue = Constants.Const_Infinity_Symbol;

                    Trigger3DGeometricLayoutHasChanged(SelectedEntity.LineTypeName, double.PositiveInfinity);
                    SelectedEntity.Selected = false;
                }

                DimPopup.IsOpen = false;
                SelectedEntity.Selected = false;
                DimValue.BorderBrush = null;
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function btnInfinity_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function btnInfinity_Click(): ", ex);
            }
        }

        /// <summary>
        /// Restores the start-up camera direction and returns to box selection, then fits the
        /// scene.
        /// </summary>
        public void HomeViewClickEventHandler(object? sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("HomeViewClickEventHandler triggered. Resetting view to Home.");
                ViewportLayoutBME.EnableToolTip(false);

                ViewportLayoutBME.SetView(new Vector3D(2.81, -4.88, 2.55), false, 0, false);
                ViewportLayoutBME.ActionMode = actionType.SelectByBox;
                LayoutZoomFit(20);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function HomeViewClickEventHandler() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in HomeViewClickEventHandler ", ex);
            }
        }

        /// <summary>
        /// Pan mode itself comes from the toolbar button's built-in behaviour. This handler only
        /// turns tooltips off.
        /// </summary>
        public void PanViewClickEventHandler(object? sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("PanViewClickEventHandler triggered. Disabling tooltips for pan operation.");
                ViewportLayoutBME.EnableToolTip(false);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in PanViewClickEventHandler: ", ex);
            }
        }

        /// <summary>
        /// Resets the view and fits the scene. If the user was panning, it returns to pan mode
        /// after the fit.
        /// </summary>
        public void ZoomFitViewClickEventHandler(object? sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("ZoomFitViewClickEventHandler triggered. Adjusting view to fit all content.");
                ViewportLayoutBME.EnableToolTip(false);
                ViewportLayoutBME.ActionMode = actionType.SelectByBox;
                ViewportLayoutBME.SetView(new Vector3D(2.81, -4.88, 2.55), false, 0, false);

                LayoutZoomFit(20);

                if (IsPanActive)
                {

                    ViewportLayoutBME.ActionMode = actionType.Pan;
                    IsPanActive = true;
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function ZoomFitViewClickEventHandler() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in ZoomFitViewClickEventHandler ", ex);
            }
        }

        /// <summary>
        /// Alternates between opening HidePopup with the active icon and closing it with the idle
        /// icon. IsActiveHide records which branch ran last.
        /// </summary>
        public void AutoHideClickEventHandler(object? sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("AutoHideClickEventHandler triggered. Toggling auto-hide feature.");
                BME3DGraphics objBMEGraphics = new BME3DGraphics();
                ViewportLayoutBME.EnableToolTip(false);
              
                if (IsActiveHide)
                {
                    ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].Image = activeShowBmp;
                    ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].HoverImage = activeShowBmp;
                    IsActiveHide = false;
                    HidePopup.IsOpen = true;
                }
                else
                {
                    ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].Image = showBmp;
                    ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].HoverImage = activeShowBmp;
                    IsActiveHide = true;
                    HidePopup.IsOpen = false;
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function AutoHideClickEventHandler() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in AutoHideClickEventHandler ", ex);
            }
        }

        #endregion

        #region Click Events for Checkboxes

        /// <summary>
        /// Each toggle click opens HidePopup, applies that group's visibility and refreshes the
        /// viewport.
        /// </summary>
        private void btn_HideBMDimentions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.HidePopup.IsOpen = true;
                ShowOrHideBaseMaterialDimensions();
                this.ViewportLayoutBME.Refresh();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function btn_HideBMDimentions_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in btn_HideBMDimentions_Click ", ex);
            }
        }

        private void btn_AnchorSpacing_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                this.HidePopup.IsOpen = true;
                ShowOrHideAnchorSpacingDimensions();
                this.ViewportLayoutBME.Refresh();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function btn_AnchorSpacing_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in btn_AnchorSpacing_Click ", ex);
            }
        }

        private void btn_LoadsDimentions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.HidePopup.IsOpen = true;
                ShowOrHideLoadsDimensions();
                this.ViewportLayoutBME.Refresh();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function btn_LoadsDimentions_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in btn_LoadsDimentions_Click ", ex);
            }
        }

        private void btn_Equipment_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                this.HidePopup.IsOpen = true;
                ShowOrHideEquipmentDimensions();
                this.ViewportLayoutBME.Refresh();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function btn_Equipment_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in btn_Equipment_Click ", ex);
            }
        }

        private void btn_AnchorNumbering_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                this.HidePopup.IsOpen = true;
                ShowOrHideAnchorNumbering();
                this.ViewportLayoutBME.Refresh();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function btn_AnchorNumbering_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in btn_AnchorNumbering_Click ", ex);
            }
        }

        /// <summary>
        /// Shows or hides every label whose Uid is exactly "anchorNumber", following the Anchor
        /// numbering toggle. When no labels exist, nothing changes.
        /// </summary>
        public void ShowOrHideAnchorNumbering()
        {
            try
            {
                bool ischeckedAnchorNumbering = this.btn_AnchorNumbering.IsChecked.Value;
                if (ischeckedAnchorNumbering == true)
                {
                    if (ViewportLayoutBME.ActiveViewport.Labels != null)
                    {
                        if (ViewportLayoutBME.ActiveViewport.Labels.Count() > 0)
                        {
                            foreach (var label in ViewportLayoutBME.ActiveViewport.Labels)
                            {
                                if (label.Uid == "anchorNumber")
                                {
                                    label.Visible = true;
                                }
                            }
                        }
                    }
                }
                else if (ischeckedAnchorNumbering == false)
                {
                    if (ViewportLayoutBME.ActiveViewport.Labels != null)
                    {
                        if (ViewportLayoutBME.ActiveViewport.Labels.Count() > 0)
                        {
                            foreach (var label in ViewportLayoutBME.ActiveViewport.Labels)
                            {
                                if (label.Uid == "anchorNumber")
                                {
                                    label.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function ShowOrHideAnchorNumbering() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in ShowOrHideAnchorNumbering ", ex);
            }
        }

        /// <summary>
        /// When checked, the edge distances and base material height, width and length dimensions
        /// are visible. Matching is by substring, so names that contain these keys are switched
        /// too.
        /// </summary>
        public void ShowOrHideBaseMaterialDimensions()
        {
            try
            {
                if (this.btn_HideBMDimentions.IsChecked.Value == true)
                {
                    HideEntityFromViewport("EdgeCXMinus", true);
                    HideEntityFromViewport("EdgeCXPlus", true);
                    HideEntityFromViewport("EdgeCYMinus", true);
                    HideEntityFromViewport("EdgeCYPlus", true);

                    HideEntityFromViewport("BmHeightDim", true);
                    HideEntityFromViewport("LDConcreteMaterialHeight", true);
                    HideEntityFromViewport("LDConcreteMaterialWidth", true);
                    HideEntityFromViewport("LDConcreteMaterialLength", true);

                }
                else if (this.btn_HideBMDimentions.IsChecked.Value == false)
                {

                    HideEntityFromViewport("EdgeCXMinus", false);
                    HideEntityFromViewport("EdgeCXPlus", false);
                    HideEntityFromViewport("EdgeCYMinus", false);
                    HideEntityFromViewport("EdgeCYPlus", false);

                    HideEntityFromViewport("BmHeightDim", false);
                    HideEntityFromViewport("LDConcreteMaterialHeight", false);
                    HideEntityFromViewport("LDConcreteMaterialWidth", false);
                    HideEntityFromViewport("LDConcreteMaterialLength", false);

                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function ShowOrHideBaseMaterialDimensions() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in ShowOrHideBaseMaterialDimensions ", ex);
            }
        }

        /// <summary>
        /// Works out how many anchor-to-anchor spacing dimensions exist from the stored anchor
        /// points, then switches EdgeXMinusAnchor2Anchor0… and EdgeYPlusAnchor2Anchor0… to follow
        /// the toggle. Three anchors along an edge give indices 0 and 1.
        /// </summary>
        public void ShowOrHideAnchorSpacingDimensions()
        {
            try
            {
                bool isUnShowDimensionToggle = this.btn_AnchorSpacing.IsChecked.Value;
                List<devDept.Geometry.Point3D>? anchorPointsAlongXAxis = null;
                List<devDept.Geometry.Point3D>? anchorPointsAlongYAxis = null;

                BME3DGraphics objBMEGraphics = new BME3DGraphics();

                // Spacing names are computed unless every point shares one X and one Y, which is
                // the case for a single anchor. An empty list gives group counts of 0 and is still
                // filtered.
                if (anchorPointsBME != null)
                    if (anchorPointsBME.GroupBy(t => t.Y).ToList().Count != 1 || anchorPointsBME.GroupBy(t => t.X).ToList().Count != 1)
                    {
                    anchorPointsAlongXAxis = objBMEGraphics.GetFilteredPointList(anchorPointsBME, Constants.XMinus);
                    anchorPointsAlongYAxis = objBMEGraphics.GetFilteredPointList(anchorPointsBME, Constants.YPlus);
                    }
                else
                {
                    anchorPointsAlongXAxis = null;
                    anchorPointsAlongYAxis = null;
                }


                if (anchorPointsAlongXAxis != null)
                {
                    List<devDept.Geometry.Point3D> srtList = anchorPointsAlongXAxis.OrderByDescending(t => t.Y).ToList();
                    // n points along an edge have n−1 gaps, so the loop stops one short of the
                    // count.
                    for (int i = 0; i < srtList.Count - 1; i++)
                    {
                        if (isUnShowDimensionToggle == true)
                        {
                            this.HideEntityFromViewport("EdgeXMinusAnchor2Anchor" + i.ToString(), true);
                        }
                        else
                        {
                            this.HideEntityFromViewport("EdgeXMinusAnchor2Anchor" + i.ToString(), false);
                        }
                    }
                }

                if (anchorPointsAlongYAxis != null)
                {
                    List<devDept.Geometry.Point3D> srtList = anchorPointsAlongYAxis.OrderByDescending(t => t.X).ToList();
                    for (int i = 0; i < srtList.Count - 1; i++)
                    {
                        if (isUnShowDimensionToggle == true)
                        {
                            this.HideEntityFromViewport("EdgeYPlusAnchor2Anchor" + i.ToString(), true);
                        }
                        else
                        {
                            this.HideEntityFromViewport("EdgeYPlusAnchor2Anchor" + i.ToString(), false);
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function ShowOrHideAnchorSpacingDimensions() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in ShowOrHideAnchorSpacingDimensions ", ex);
            }
        }

        /// <summary>
        /// Switches the force and moment arrows, the dotted guide lines, the axis labels and the
        /// six arrow value labels with the Loads toggle, then repaints.
        /// </summary>
        public void ShowOrHideLoadsDimensions()
        {
            try
            {
                bool isUnShowDimensionToggle = this.btn_LoadsDimentions.IsChecked.Value;
                if (isUnShowDimensionToggle == true)
                {
                    HideEntityFromViewport("XStraightArrow", true);
                    HideEntityFromViewport("YStraightArrow", true);
                    HideEntityFromViewport("ZStraightArrow", true);
                    HideEntityFromViewport("DottedLine", true);
                    HideEntityFromViewport("XTwsitedArrow", true);
                    HideEntityFromViewport("YTwsitedArrow", true);
                    HideEntityFromViewport("ZTwsitedArrow", true);
                    HideEntityFromViewport("AxisLabel", true);

                    if (ViewportLayoutBME.ActiveViewport.Labels != null)
                    {
                        if (ViewportLayoutBME.ActiveViewport.Labels.Count() > 0)
                        {
                            foreach (var label in ViewportLayoutBME.ActiveViewport.Labels)
                            {
                                if (label.Uid == "Label" + Constants.XStraightArrow || label.Uid == "Label" + Constants.YStraightArrow || label.Uid == "Label" + Constants.ZStraightArrow || label.Uid == "Label" + Constants.XTwsitedArrow || label.Uid == "Label" + Constants.YTwsitedArrow || label.Uid == "Label" + Constants.ZTwsitedArrow)
                                {
                                    label.Visible = true;
                                }
                            }
                        }
                    }
                }
                else if (isUnShowDimensionToggle == false)
                {
                    HideEntityFromViewport("XStraightArrow", false);
                    HideEntityFromViewport("YStraightArrow", false);
                    HideEntityFromViewport("ZStraightArrow", false);
                    HideEntityFromViewport("DottedLine", false);
                    HideEntityFromViewport("XTwsitedArrow", false);
                    HideEntityFromViewport("YTwsitedArrow", false);
                    HideEntityFromViewport("ZTwsitedArrow", false);
                    HideEntityFromViewport("AxisLabel", false);

                    if (ViewportLayoutBME.ActiveViewport.Labels != null)
                    {
                        if (ViewportLayoutBME.ActiveViewport.Labels.Count() > 0)
                        {
                            foreach (var label in ViewportLayoutBME.ActiveViewport.Labels)
                            {
                                if (label.Uid == "Label" + Constants.XStraightArrow || label.Uid == "Label" + Constants.YStraightArrow || label.Uid == "Label" + Constants.ZStraightArrow || label.Uid == "Label" + Constants.XTwsitedArrow || label.Uid == "Label" + Constants.YTwsitedArrow || label.Uid == "Label" + Constants.ZTwsitedArrow)
                                {
                                    label.Visible = false;
                                }
                            }
                        }
                    }
                }
                ViewportLayoutBME.Invalidate();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function ShowOrHideLoadsDimensions() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in ShowOrHideLoadsDimensions ", ex);
            }
        }

        /// <summary>
        /// Switches the cylinder and rectangular equipment dimensions and the three centroid offset
        /// dimensions with the Equipment toggle.
        /// </summary>
        public void ShowOrHideEquipmentDimensions()
        {
            try
            {
                if (this.btn_Equipment.IsChecked.Value == true)
                {
                    HideEntityFromViewport("LDCylinderEquipmentHeight", true);
                    HideEntityFromViewport("LDCylinderEquipmentRadius", true);
                    HideEntityFromViewport("LDRectangularEquipmentWidth", true);
                    HideEntityFromViewport("LDRectangularEquipmentHeight", true);
                    HideEntityFromViewport("LDRectangularEquipmentLength", true);

                    HideEntityFromViewport("CentroidEccentricityHorizontal", true);
                    HideEntityFromViewport("CentroidEccentricityVertical", true);
                    HideEntityFromViewport("CentroidEccentricityZAxisVerticalDim", true);
                }
                else if (this.btn_Equipment.IsChecked.Value == false)
                {
                    HideEntityFromViewport("LDCylinderEquipmentHeight", false);
                    HideEntityFromViewport("LDCylinderEquipmentRadius", false);
                    HideEntityFromViewport("LDRectangularEquipmentWidth", false);
                    HideEntityFromViewport("LDRectangularEquipmentHeight", false);
                    HideEntityFromViewport("LDRectangularEquipmentLength", false);

                    HideEntityFromViewport("CentroidEccentricityHorizontal", false);
                    HideEntityFromViewport("CentroidEccentricityVertical", false);
                    HideEntityFromViewport("CentroidEccentricityZAxisVerticalDim", false);
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function ShowOrHideEquipmentDimensions() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in ShowOrHideEquipmentDimensions ", ex);
            }
        }

        /// <summary>
        /// Sets the visibility of every entity whose LineTypeName contains the given key, and of
        /// every label whose Uid contains it. The second argument is the visibility to set, so true
        /// shows the items.
        /// </summary>
        public void HideEntityFromViewport(string LineTypeName, bool isVisible = true)
        {
            try
            {
                // Iterates a snapshot of the collection. Because matching is by substring,
                // "EdgeXMinusAnchor2Anchor1" also matches "EdgeXMinusAnchor2Anchor10".
                foreach (var entity in ((ViewportLayoutBME.Entities).ToList()))
                {
                    if (entity.LineTypeName == LineTypeName || (entity.LineTypeName != null && entity.LineTypeName.Contains(LineTypeName)))
                    {
                        entity.Visible = isVisible;
                    }
                }

                foreach (var label in (ViewportLayoutBME.ActiveViewport.Labels.ToList()))
                {

                    if (label.Uid == LineTypeName || (label.Uid != null && label.Uid.Contains(LineTypeName)))
                    {
                        label.Visible = isVisible;
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function HideEntityFromViewport() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function HideEntityFromViewport(): ", ex);
            }
        }

        /// <summary>
        /// Fits the whole scene into the viewport and repaints.
        /// </summary>
        public void LayoutZoomFit(int margin)
        {

            try
            {                                                
                ViewportLayoutBME.ZoomFit(20);                                              
                ViewportLayoutBME.Invalidate();

            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function LayoutZoomFit() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in LayoutZoomFit ", ex);
            }
        }

        #endregion

        /// <summary>
        /// Highlights whatever is under the cursor. It resets the previous highlight to black,
        /// turns a hovered dimension gold, turns an editable label blue and marks it Selected, and
        /// chooses a hand or arrow cursor. It does nothing while any mouse button is held, so drags
        /// for rotate and pan do not repaint highlights.
        /// </summary>
        private void ViewportLayoutBME_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (_isRightButtonDown || _isMiddleButtonDown || _isLeftButtonDown)
            { return; }
            try
            {
                if (!ViewportLayoutBME.IsLoaded)
                    return;

                //Unilateral or bilateral
                int entityIndex = (ViewportLayoutBME != null && e != null ? ViewportLayoutBME.GetEntityUnderMouseCursor(RenderContextUtility.ConvertPoint(ViewportLayoutBME.GetMousePosition(e)), true) : -1);
                // Both lookups return −1 when nothing is under the cursor.
                int labelIndex = (ViewportLayoutBME != null ? ViewportLayoutBME.GetLabelUnderMouseCursor(RenderContextUtility.ConvertPoint(ViewportLayoutBME.GetMousePosition(e)), true) : -1);

                // Pan mode is noted here and stops the highlighting below.
                if (ViewportLayoutBME.ActionMode == actionType.Pan)
                {
                    IsPanActive = true;
                }
                else
                {
                    ViewportLayoutBME.Cursor = Cursors.Arrow;
                    IsPanActive = false;
                }

                // The previously hovered entity goes back to black. Gray items keep their gray.
                if (entity != null)
                {
                    if (entity.Color != Color.Gray)
                    {
                        entity.ColorMethod = colorMethodType.byEntity;
                        entity.Color = Color.Black;
                    }
                }

                if (labelEntity != null)
                {
                    if (labelEntity != null)
                        labelEntity.Color = Brushes.Black;
                }

                #region Trigger Entities
                // Only linear dimensions are turned gold. The force-arrow meshes and their value
                // text only change the cursor.
                if (entityIndex != -1 && IsPanActive == false)
                {
                    //Check if it's a LinearDim
                    entity = (ViewportLayoutBME.Entities[entityIndex]);
                    if (entity != null)
                    {
                        if (entity is LinearDim)
                        {
                            if (entity.Color != Color.Gray)
                            {
                                entity.ColorMethod = colorMethodType.byEntity;
                                entity.Color = Color.FromArgb(255, 215, 0);//Gold color
                            }
                            // The hand cursor is limited to the LDCBDepth dimension; other
                            // dimensions keep the arrow.
                            if (entity.LineTypeName == Constants.LDCBDepth)
                            {
                                ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Hand;
                            }
                            else
                            {
                                ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Arrow;
                            }
                        }
                        else if (entity is devDept.Eyeshot.Entities.Leader || entity is devDept.Eyeshot.Entities.Line)
                        {
                            //Do Nothing
                             
                        }
                        else if (entity is Mesh)
                        {
                            if (entity.LineTypeName == Constants.XStraightArrow || entity.LineTypeName == Constants.YStraightArrow || entity.LineTypeName == Constants.ZStraightArrow)
                            {
                                ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Hand;
                            }
                            else
                            {
                                ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Arrow;
                            }
                        }
                        else if (entity is devDept.Eyeshot.Entities.Text)
                        {
                            if (entity.LineTypeName == Constants.XStraightArrow + "Value" || entity.LineTypeName == Constants.YStraightArrow + "Value" || entity.LineTypeName == Constants.ZStraightArrow + "Value")
                            {
                                ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Hand;
                            }
                            else
                            {
                                ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Arrow;
                            }
                        }
                        else
                        {
                            ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Arrow;
                        }

                        // Records the hovered key on DimValue.
                        DimValue.Uid = entity.LineTypeName;
                    }
                    else
                    {
                        ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Arrow;
                        if (entity != null)
                            if (entity.Color != Color.Gray)
                            {
                                entity.ColorMethod = colorMethodType.byEntity;
                                entity.Color = Color.Black;
                            }
                    }
                }
                else
                {
                    // With nothing under the cursor, the last hovered entity loses its selection
                    // and its highlight.
                    if (entity != null)
                    {
                        entity.Selected = false;
                        if (entity.Color != Color.Gray)
                        {
                            entity.ColorMethod = colorMethodType.byEntity;
                            entity.Color = Color.Black;
                        }
                    }
                }
                #endregion

                #region Trigger Labels
                if (labelIndex != -1 && IsPanActive == false)
                {
                    //Check if it's a LinearDim
                    labelEntity = (TextOnly)ViewportLayoutBME.ActiveViewport.Labels[labelIndex];
                    // Links the hovered label to the first linear dimension whose LineTypeName
                    // contains the label Uid, so both are reset together on the next move.
                    entity = (LinearDim)ViewportLayoutBME.Entities.FirstOrDefault(e1 => e1.LineTypeName != null && e1.LineTypeName.Contains(labelEntity.Uid));

                    if (labelEntity != null)
                    {
                        if (labelEntity != null)
                        {
                            // Only these keys are editable. Marking the label Selected here is
                            // what the mouse-up handler relies on to open DimPopup for that label.
                            if (labelEntity.Uid != null && (labelEntity.Uid.Contains(Constants.Const_EdgeCXMinus) || labelEntity.Uid.Contains(Constants.Const_EdgeCXPlus) || labelEntity.Uid.Contains(Constants.Const_EdgeCYMinus) || labelEntity.Uid.Contains(Constants.Const_EdgeCYPlus) || labelEntity.Uid.Contains("EdgeXMinusAnchor2Anchor") || labelEntity.Uid.Contains("EdgeYPlusAnchor2Anchor") || labelEntity.Uid.Contains(Constants.LDConcreteMaterialHeight) || labelEntity.Uid.Contains(Constants.LDCylinderEquipmentHeight) || labelEntity.Uid.Contains(Constants.LDCylinderEquipmentRadius) || labelEntity.Uid.Contains(Constants.LDRectangularEquipmentWidth) || labelEntity.Uid.Contains(Constants.LDRectangularEquipmentLength) || labelEntity.Uid.Contains(Constants.LDRectangularEquipmentHeight) || labelEntity.Uid.Contains(Constants.LDLowerConcreteMaterialHeight) || labelEntity.Uid.Contains("CentroidEccentricityHorizontal") || labelEntity.Uid.Contains("CentroidEccentricityVertical") || labelEntity.Uid.Contains("CentroidEccentricityZAxisVerticalDim")))
                            {
                                labelEntity.Selected = true;
                                labelEntity.Selectable = true;
                                if (labelEntity.Color != Brushes.Gray)
                                {
                                    labelEntity.Color = Brushes.Blue;
                                }
                                
                                ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Hand;
                            }
                            else
                            {
                                // Labels without an editable key are made unselectable, so a click
                                // cannot open the editor for them.
                                labelEntity.Selectable = false;
                                labelEntity.Selected = false;

                                if (labelEntity.Color != Brushes.Gray)
                                {
                                    labelEntity.Color = Brushes.Black;
                                }
                                
                                ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Hand;
                            }
                        }
                        else
                        {
                            ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Arrow;
                        }

                        // Records the hovered label's key on DimValue.
                        DimValue.Uid = labelEntity.Uid;

                    }
                    else
                    {
                        ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Arrow;
                        if (labelEntity != null)
                            if (labelEntity.Color != Brushes.Gray)
                            {
                                labelEntity.Color = Brushes.Black;
                            }
                    }
                }
                else
                {
                    // With no label under the cursor, the last hovered label is deselected. A
                    // click elsewhere therefore does not open its editor.
                    if (labelEntity != null)
                    {
                        labelEntity.Selected = false;
                        if (labelEntity.Color != Brushes.Gray)
                        {
                            labelEntity.Color = Brushes.Black;
                        }
                    }

                }
                #endregion

                //Show the Default Validation Info on highlighting any dimensions
                if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Count > 0 && entity != null && entity.Color != System.Drawing.Color.FromArgb(255, 215, 0))
                    ObjBMEGraphics.TriggerValidationForUI((PresentationProperties)Globals.Default.ValidationPropertiesUI);

                // Regenerates the labels so their new colors and visibility show in the repaint
                // that follows.
                ViewportLayoutBME.ActiveViewport.Labels.Regen();

                ViewportLayoutBME.Invalidate();
                // Passes the move on to the base UserControl handling after the viewport work.
                base.OnMouseMove(e);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function ViewportLayoutBME_MouseMove() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function ViewportLayoutBME_MouseMove", ex);
            }
        }

        /// <summary>
        /// Sends a force or moment change as BMEValues3DToActionControl, with the property name and
        /// its new signed value.
        /// </summary>
        private void Trigger3DLayoutHasChanged(string PropertyName, double PropertyValue)
        {
            try
            {
                applicationLogger.DebugAsync("Sending value changes on 3D Layout to Action Controls: {PropertyName} = {PropertyValue}");

                Messenger.Default.Send(new BMEValues3DToActionControl
                {
                    PropertyName = PropertyName,
                    PropertyValue = PropertyValue
                });

                applicationLogger.InfoAsync("Trigger3DLayoutHasChanged - Successfully sent property change to Action Controls");
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function Trigger3DLayoutHasChanged() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function Trigger3DLayoutHasChanged", ex);
            }
        }
        /// <summary>
        /// Sends a numeric change to the geometric controls without setting the callback flag.
        /// </summary>
        private void Trigger3DGeometricLayoutHasChanged(string PropertyName, double PropertyValue)
        {
            try
            {
                applicationLogger.DebugAsync("Sending value changes on 3D Layout to geometry Controls: {PropertyName} = {PropertyValue}");

                Messenger.Default.Send(new BMEValues3DToGeometricControl
                {
                    PropertyName = PropertyName,
                    PropertyValue = PropertyValue
                });

                applicationLogger.InfoAsync("Trigger3DGeometricLayoutHasChanged - Successfully sent property change to geometry Controls");
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function Trigger3DGeometricLayoutHasChanged() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function Trigger3DGeometricLayoutHasChanged", ex);
            }
        }


        /// <summary>
        /// Same as above but sets IsCallBackRequired. The equipment dimension edits use this
        /// overload.
        /// </summary>
        private void Trigger3DGeometricLayoutHasChanged(string PropertyName, double PropertyValue, bool IsCallBackRequired)
        {
            try
            {
                applicationLogger.DebugAsync("Sending value changes on 3D Layout to geometry Controls: ");

                Messenger.Default.Send(new BMEValues3DToGeometricControl
                {
                    PropertyName = PropertyName,
                    PropertyValue = PropertyValue,
                    IsCallBackRequired = IsCallBackRequired
                });

                applicationLogger.InfoAsync("Successfully sent property change to geometry Controls");
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function Trigger3DGeometricLayoutHasChanged() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function Trigger3DLayoutHasChanged", ex);
            }
        }

        /// <summary>
        /// Sends a text value, such as the Custom plate shape, in StringPropertyValue.
        /// </summary>
        private void Trigger3DGeometricLayoutHasChanged(string PropertyName, string PropertyValue)
        {
            try
            {
                applicationLogger.DebugAsync("Sending value changes on 3D Layout to geometry Controls with property name and value: ");


                Messenger.Default.Send(new BMEValues3DToGeometricControl
                {
                    PropertyName = PropertyName,
                    StringPropertyValue = PropertyValue
                });

                applicationLogger.InfoAsync("Successfully sent Trigger3DGeometricLayoutHasChanged property change to geometry Controls");
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function Trigger3DGeometricLayoutHasChanged() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function Trigger3DLayoutHasChanged", ex);
            }
        }

        /// <summary>
        /// Sends only a name and the callback flag, with no value.
        /// </summary>
        private void Trigger3DGeometricLayoutHasChanged(string PropertyName, bool CallBack)
        {
            try
            {
                applicationLogger.DebugAsync("Trigger3DGeometricLayoutHasChanged - Sending value changes on 3D Layout to geometry Controls: ");


                Messenger.Default.Send(new BMEValues3DToGeometricControl
                {
                    PropertyName = PropertyName,
                    IsCallBackRequired = CallBack
                });

                applicationLogger.InfoAsync("Successfully sent Trigger3DGeometricLayoutHasChanged property change to geometry Controls");
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function Trigger3DGeometricLayoutHasChanged() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function Trigger3DLayoutHasChanged", ex);
            }
        }

        /// <summary>
        /// Used for centroid edits. It carries the value, the IsCentroidInside flag and the
        /// callback flag together.
        /// </summary>
        private void Trigger3DGeometricLayoutHasChanged(string PropertyName, double PropertyValue, bool IsCentroidInside, bool IsCallBackRequired)
        {
            try
            {
                applicationLogger.DebugAsync("Trigger3DGeometricLayoutHasChanged - Sending value changes on 3D Layout to geometry Controls: ");


                Messenger.Default.Send(new BMEValues3DToGeometricControl
                {
                    PropertyName = PropertyName,
                    PropertyValue = PropertyValue,
                    IsCentroidInside = IsCentroidInside,
                    IsCallBackRequired = IsCallBackRequired
                });

                applicationLogger.InfoAsync("Successfully sent Trigger3DGeometricLayoutHasChanged property change to geometry Controls");
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function Trigger3DGeometricLayoutHasChanged() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function Trigger3DLayoutHasChanged", ex);
            }
        }

        /// <summary>
        /// True when the selected item is a force or moment arrow, or the horizontal or vertical
        /// centroid offset. These are the values that may be negative. Returns false when nothing
        /// is selected or an error is logged.
        /// </summary>
        private bool IsForceAxisValuesHasChanged()
        {
            try
            {
                if (SelectedEntity != null && SelectedEntity.Selected)
                {
                    if (SelectedEntity.LineTypeName.Contains(Constants.XStraightArrow) || SelectedEntity.LineTypeName.Contains(Constants.YStraightArrow) || SelectedEntity.LineTypeName.Contains(Constants.ZStraightArrow) || SelectedEntity.LineTypeName.Contains(Constants.XTwsitedArrow) || SelectedEntity.LineTypeName.Contains(Constants.YTwsitedArrow) || SelectedEntity.LineTypeName.Contains(Constants.ZTwsitedArrow) || SelectedEntity.LineTypeName.Contains("CentroidEccentricityHorizontal") || SelectedEntity.LineTypeName.Contains("CentroidEccentricityVertical"))
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function IsForceAxisValuesHasChanged() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in IsForceAxisValuesHasChanged ", ex);
            }
            return false;
        }

        /// <summary>
        /// Reacts to a 2D module change: it closes both popups, lets the builder process the
        /// SRFrame module, and reapplies all toggle states.
        /// </summary>
        private void OnReceiveBME2DLayoutData(eActive2DModule EActive2DModule)
        {
            try
            {
                if (DimPopup != null && DimPopup.IsOpen)
                    DimPopup.IsOpen = false;
                if (EActive2DModule == eActive2DModule.SRFrame)
                {
                    ObjBMEGraphics.Process2DLayoutData(EActive2DModule);
                }
                if (HidePopup != null && HidePopup.IsOpen)
                    HidePopup.IsOpen = false;
                ShowOrHideBaseMaterialDimensions();
                ShowOrHideEquipmentDimensions();
                ShowOrHideAnchorSpacingDimensions();
                ShowOrHideLoadsDimensions();
                ShowOrHideAnchorNumbering();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function OnReceiveBME2DLayoutData() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in OnReceiveBME2DLayoutData ", ex);
            }
        }

        #region MousePosition
        /// <summary>
        /// Button state shared between mouse down, up and move. MouseMove returns early while any
        /// flag is set.
        /// </summary>
        volatile bool _isLeftButtonDown = false;

        volatile bool _isRightButtonDown = false;

        volatile bool _isMiddleButtonDown = false;

        /// <summary>
        /// Records which button went down, so hover highlighting pauses for the whole drag.
        /// </summary>
        private void ViewportLayoutBME_MouseDown(object? sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
                _isRightButtonDown = true;
            else if (e.ChangedButton == MouseButton.Left)
                _isLeftButtonDown = true;
            else if (e.ChangedButton == MouseButton.Middle)
                _isMiddleButtonDown = true;
        }

        /// <summary>
        /// Clears the released button's flag and then opens the editor for a selected label or
        /// dimension. Clicking a force or moment arrow flips its sign. The Infinity button is
        /// enabled only when an edge distance is picked and there is no housekeeping pad.
        /// </summary>
        private void ViewportLayoutBME_MouseUp(object? sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
                _isRightButtonDown = false;
            else if (e.ChangedButton == MouseButton.Left)
                _isLeftButtonDown = false;
            else if (e.ChangedButton == MouseButton.Middle)
                _isMiddleButtonDown = false;


            
            try
            {
                // Nothing is done until the viewport has loaded.
                if (!ViewportLayoutBME.IsLoaded)
                    return;

                if (ViewportLayoutBME != null && e != null)
                {
                    ViewportLayoutBME.GetEntityUnderMouseCursor(RenderContextUtility.ConvertPoint(ViewportLayoutBME.GetMousePosition(e)), true);
                }

                if (ViewportLayoutBME != null)
                {
                    ViewportLayoutBME.GetLabelUnderMouseCursor(RenderContextUtility.ConvertPoint(ViewportLayoutBME.GetMousePosition(e)), true);

                }

                #region reset

                BME3DGraphics objBMEGraphics = new BME3DGraphics();

                //Changing the Elevation Icons
                ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].Image = showBmp;
                // Resets the icons and the editor defaults before looking for a selected item: 5
                // characters in a 100-wide popup.
                ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].HoverImage = activeShowBmp;
                DimValue.MaxLength = 5;
                DimPopup.Width = 100;

                #endregion

                #region Trigger Label
                // Labels are checked first. A label marked Selected by the hover code opens
                // DimPopup and sets both SelectedLabel and, when a linear dimension matches its
                // Uid, SelectedEntity.
                foreach (var l in ViewportLayoutBME.ActiveViewport.Labels)
                {
                    if (l != null)
                    {
                        var DimText = l as TextOnly;
                        if (DimText != null)
                        {
                            Entity DimEntity = ViewportLayoutBME.Entities.FirstOrDefault(e1 => e1.LineTypeName != null && e1.LineTypeName.Contains(DimText.Uid))!;
                            if (DimText.Selected == true)
                            {
                                // Height dimensions and load values get 7 characters at width 130
                                // in English units and 4 at width 100 in metric. The centroid
                                // offsets get 11 at width 130, and everything else keeps 5 at
                                // width 100.
                                if ((l.Uid == Constants.Const_BmHeightDim || l.Uid == Constants.Const_BpHeightDim) || (l.Uid == "Text" + Constants.XStraightArrow || l.Uid == "Text" + Constants.XTwsitedArrow || l.Uid == "Text" + Constants.YStraightArrow || l.Uid == "Text" + Constants.YTwsitedArrow || l.Uid == "Text" + Constants.ZStraightArrow || l.Uid == "Text" + Constants.ZTwsitedArrow))
                                {
                                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnit.English)
                                    {
                                        DimPopup.Width = 130;
                                        DimValue.MaxLength = 7;
                                    }
                                    else
                                    {
                                        DimPopup.Width = 100;
                                        DimValue.MaxLength = 4;
                                    }
                                }
                                else if (l.Uid == "CentroidEccentricityHorizontal" || l.Uid == "CentroidEccentricityVertical" || l.Uid == "CentroidEccentricityZAxisVerticalDim")
                                {
                                    DimPopup.Width = 130;
                                    DimValue.MaxLength = 11;
                                }
                                else
                                {
                                    DimPopup.Width = 100;
                                    DimValue.MaxLength = 5;
                                }
                                DimPopup.IsOpen = true;

                                SelectedLabel = DimText;
                               
                                if (DimEntity is LinearDim LDim)
                                {
                                    SelectedEntity = LDim;
                                }

                                // The cylinder radius text drops its R prefix: "R6.5" becomes
                                // "6.5".
                                if (l.Uid == Constants.LDCylinderEquipmentRadius)
                                    DimValue.EditValue = DimText.Text.Replace('R', ' ').Trim();
                                else
                                    DimValue.EditValue = DimText.Text.ToString();


                                //Set the cursor focus to the text box 
                                DimValue.Focus();
                                DimValue.Visibility = Visibility.Visible;

                            }

                        }
                        else
                        {
                            ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Arrow;
                        }
                    }
                }
                #endregion

                #region Trigger Entity
                // Then linear dimensions are checked. A selected one opens the editor with its
                // label text, or with its measured distance when no label matches its name.
                foreach (var e1 in ViewportLayoutBME.Entities)
                {
                    if (e1 != null)
                    {
                        if (e1 is LinearDim LDim)
                        {
                            //assigned to modify text
                            TextOnly DimText = ViewportLayoutBME.ActiveViewport.Labels.FirstOrDefault(lbl => lbl.Uid != null && lbl.Uid.Contains(LDim.LineTypeName)) as TextOnly;

                            if (LDim.Selected == true)
                            {
                                if ((LDim.LineTypeName == Constants.Const_BmHeightDim || LDim.LineTypeName == Constants.Const_BpHeightDim) || (LDim.LineTypeName == "Text" + Constants.XStraightArrow || LDim.LineTypeName == "Text" + Constants.XTwsitedArrow || LDim.LineTypeName == "Text" + Constants.YStraightArrow || LDim.LineTypeName == "Text" + Constants.YTwsitedArrow || LDim.LineTypeName == "Text" + Constants.ZStraightArrow || LDim.LineTypeName == "Text" + Constants.ZTwsitedArrow))
                                {
                                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnit.English)
                                    {
                                        DimPopup.Width = 130;
                                        DimValue.MaxLength = 7;
                                    }
                                    else
                                    {
                                        DimPopup.Width = 100;
                                        DimValue.MaxLength = 4;
                                    }
                                }
                                else if (LDim.LineTypeName == "CentroidEccentricityHorizontal" || LDim.LineTypeName == "CentroidEccentricityVertical" || LDim.LineTypeName == "CentroidEccentricityZAxisVerticalDim")
                                {
                                    DimPopup.Width = 130;
                                    DimValue.MaxLength = 11;
                                }
                                else
                                {
                                    DimPopup.Width = 100;
                                    DimValue.MaxLength = 5;
                                }
                                DimPopup.IsOpen = true;

                                if (DimText != null)
                                {
                                    if (DimText.Uid == Constants.LDCylinderEquipmentRadius)
                                        DimValue.EditValue = DimText.Text.Replace('R', ' ').Trim();
                                    else
                                        DimValue.EditValue = DimText.Text!;
                                }
                                else
                                {
                                    //This would be used when the dimension is set to infinity
                                    if (LDim.LineTypeName == Constants.LDCylinderEquipmentRadius)
                                        DimValue.EditValue = LDim.TextString.Replace('R', ' ').Trim();
                                    else
                                        DimValue.EditValue = LDim.Distance;
                                }

                                // The entity loop runs after the label loop, so a selected
                                // dimension here overrides the SelectedEntity set from a label.
                                SelectedEntity = LDim;

                                //Set the cursor focus to the text box 
                                DimValue.Focus();
                                DimValue.Visibility = Visibility.Visible;

                            }
                        }
                        else if (e1 is Mesh mh)
                        {
                            #region Triggering Vector3D
                            //Vector Mesh

                            //Pressed Mouse Entity Selection

                            if (mh.Selected == true)
                            {
                                // A selected force or moment arrow mesh flips the sign of its
                                // value instead of opening the editor.
                                if ((mh.LineTypeName == Constants.Const_BmHeightDim || mh.LineTypeName == Constants.Const_BpHeightDim) || (mh.LineTypeName == "Text" + Constants.XStraightArrow || mh.LineTypeName == "Text" + Constants.XTwsitedArrow || mh.LineTypeName == "Text" + Constants.YStraightArrow || mh.LineTypeName == "Text" + Constants.YTwsitedArrow || mh.LineTypeName == "Text" + Constants.ZStraightArrow || mh.LineTypeName == "Text" + Constants.ZTwsitedArrow))
                                {
                                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnit.English)
                                    {
                                        DimPopup.Width = 130;
                                        DimValue.MaxLength = 7;
                                    }
                                    else
                                    {
                                        DimPopup.Width = 100;
                                        DimValue.MaxLength = 4;
                                    }
                                }
                                else if (mh.LineTypeName == "CentroidEccentricityHorizontal" || mh.LineTypeName == "CentroidEccentricityVertical" || mh.LineTypeName == "CentroidEccentricityZAxisVerticalDim")
                                {
                                    DimPopup.Width = 130;
                                    DimValue.MaxLength = 11;
                                }
                                else
                                {
                                    DimPopup.Width = 100;
                                    DimValue.MaxLength = 5;
                                }

                                double tempValue;
                                // Flips the X force: 250 becomes −250, and 0 is left unchanged.
                                // The new value is reported to the action controls and the arrow
                                // is redrawn. The five branches below do the same for the other
                                // forces and moments.
                                if (mh.LineTypeName == Constants.XStraightArrow)
                                {
                                    tempValue = ObjBMEGraphics.ForceXAxis;
                                    if (tempValue != 0)
                                        tempValue = tempValue * -1;
                                    ObjBMEGraphics.ForceXAxis = tempValue;

                                    Trigger3DLayoutHasChanged(Constants.Const_ForceXAxis, tempValue);
                                    ObjBMEGraphics.DrawStraightArrow(Vector3D.AxisX, tempValue);
                                }
                                else if (mh.LineTypeName == Constants.YStraightArrow)
                                {
                                    tempValue = ObjBMEGraphics.ForceYAxis;
                                    if (tempValue != 0)
                                        tempValue = tempValue * -1;
                                    ObjBMEGraphics.ForceYAxis = tempValue;

                                    Trigger3DLayoutHasChanged(Constants.Const_ForceYAxis, tempValue);

                                    ObjBMEGraphics.DrawStraightArrow(Vector3D.AxisY, tempValue);
                                }
                                else if (mh.LineTypeName == Constants.ZStraightArrow)
                                {
                                    tempValue = ObjBMEGraphics.ForceZAxis;
                                    if (tempValue != 0)
                                        tempValue = tempValue * -1;
                                    ObjBMEGraphics.ForceZAxis = tempValue;

                                    Trigger3DLayoutHasChanged(Constants.Const_ForceZAxis, tempValue);

                                    ObjBMEGraphics.DrawStraightArrow(Vector3D.AxisZ, tempValue);
                                }
                                else if (mh.LineTypeName == Constants.XTwsitedArrow)
                                {
                                    tempValue = ObjBMEGraphics.MomentXAxis;
                                    if (tempValue != 0)
                                        tempValue = tempValue * -1;
                                    ObjBMEGraphics.MomentXAxis = tempValue;

                                    Trigger3DLayoutHasChanged(Constants.Const_MomentXAxis, tempValue);

                                    ObjBMEGraphics.DrawTwistedArrow(Vector3D.AxisX, tempValue);
                                }
                                else if (mh.LineTypeName == Constants.YTwsitedArrow)
                                {
                                    tempValue = ObjBMEGraphics.MomentYAxis;
                                    if (tempValue != 0)
                                        tempValue = tempValue * -1;
                                    ObjBMEGraphics.MomentYAxis = tempValue;

                                    Trigger3DLayoutHasChanged(Constants.Const_MomentYAxis, tempValue);

                                    ObjBMEGraphics.DrawTwistedArrow(Vector3D.AxisY, tempValue);
                                }
                                else if (mh.LineTypeName == Constants.ZTwsitedArrow)
                                {
                                    tempValue = ObjBMEGraphics.MomentZAxis;
                                    if (tempValue != 0)
                                        tempValue = tempValue * -1;
                                    ObjBMEGraphics.MomentZAxis = tempValue;

                                    Trigger3DLayoutHasChanged(Constants.Const_MomentZAxis, tempValue);

                                    ObjBMEGraphics.DrawTwistedArrow(Vector3D.AxisZ, tempValue);
                                }
                            }

                            #endregion
                        }
                        else
                        {
                            ViewportLayoutBME.Cursor = System.Windows.Input.Cursors.Arrow;
                        }
                    }
                }
                #endregion

                #region infinity

                // The Infinity button is enabled only for the four edge distances, and only when
                // the housekeeping pad is off.
                if (SelectedEntity != null)
                {
                    if (SelectedEntity.LineTypeName == Constants.Const_EdgeCXPlus || SelectedEntity.LineTypeName == Constants.Const_EdgeCXMinus || SelectedEntity.LineTypeName == Constants.Const_EdgeCYPlus || SelectedEntity.LineTypeName == Constants.Const_EdgeCYMinus)
                    {
                        if (BaseMounted.Instance._baseMountedBusinessObject.IsHouseKeepingPadChecked == true)
                        {
                            btn_Infinity.IsEnabled = false;
                        }
                        else
                        {
                            btn_Infinity.IsEnabled = true;
                        }
                    }
                    else
                    {
                        btn_Infinity.IsEnabled = false;
                    }

                }
                else
                {
                    btn_Infinity.IsEnabled = false;
                }
                #endregion
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function ViewportLayoutBME MouseUp() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function ViewportLayoutBME MouseUp", ex);

            }
        }



        #endregion


        #region CustomMaterial and Buttons

        /// <summary>
        /// Registers the named materials and the "DottedLine" line type that the geometry builder
        /// refers to. Existing materials and line types are cleared first, so running it again does
        /// not duplicate names.
        /// </summary>
        public void AddCustomEntities()
        {
            try
            {
                #region Custom Material


                //Providing custom materials to the entities
                string baseMaterialHeightMaterialName = "ConcreteBaseMaterial";
                string padHeightMaterialName = "HouseKeepingPadMaterial";

                Material concreteMaterial;

                // Both concrete materials use the same bump texture and differ in name and
                // shininess.
                concreteMaterial = devDept.Eyeshot.Control.Extensions.CreateMaterial(new System.Drawing.Bitmap(Resource.Grey_Bump), baseMaterialHeightMaterialName); //Base Material Thickness
                Material concreteMaterialPad = devDept.Eyeshot.Control.Extensions.CreateMaterial(new System.Drawing.Bitmap(Resource.Grey_Bump), padHeightMaterialName); //HouseKeeping Pad Thickness

                #region Material Property Binding    

                Material steelMaterialForBasePlate;
                Material steelMaterialForProfile;


                steelMaterialForBasePlate = Material.StructuralSteel;
                steelMaterialForProfile = Material.StructuralSteel;


                // The anchor material is chrome with dark ambient and specular colors and a light
                // gray diffuse color.
                Material MaterialAnchorPlate = Material.Chrome;

                concreteMaterial.Shininess = 0.030f;
                concreteMaterialPad.Shininess = 0.020f;
                steelMaterialForProfile.Shininess = 0.010f;

                MaterialAnchorPlate.Environment = 0.1f;
                MaterialAnchorPlate.Ambient = Color.FromArgb(25, 25, 25);
                MaterialAnchorPlate.Diffuse = Color.LightGray;
                MaterialAnchorPlate.Specular = Color.FromArgb(31, 31, 31);
                MaterialAnchorPlate.Shininess = 0.03f; //50/MaxInt

                steelMaterialForBasePlate.Name = "SteelPlateMaterial";
                steelMaterialForProfile.Name = "ProfileMaterial";

                #endregion

                //Setting Custom Material Name
                MaterialAnchorPlate.Name = "anchorMaterial";

                #endregion

                #region Line type

                // The dash length scales with ScaleFactor, but this runs from the constructor
                // while the scale is still 1.0, so dashes and gaps are 0.6.
                float customLenghth = (float)(0.6 * ScaleFactor);

                #endregion

                ViewportLayoutBME.Materials.Clear();
                ViewportLayoutBME.LineTypes.Clear();

                ViewportLayoutBME.Materials.Add(concreteMaterial);
                ViewportLayoutBME.Materials.Add(concreteMaterialPad);
                ViewportLayoutBME.Materials.Add(steelMaterialForBasePlate);
                ViewportLayoutBME.Materials.Add(steelMaterialForProfile);
                ViewportLayoutBME.Materials.Add(MaterialAnchorPlate);

                // The name matches the "DottedLine" key that ShowOrHideLoadsDimensions switches.
                ViewportLayoutBME.LineTypes.Add("DottedLine", new float[] { customLenghth, -customLenghth, customLenghth, -customLenghth });
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in  in function AddMaterials", ex);
            }
        }



        /// <summary>
        /// Pan uses the middle button and rotation the right button, leaving the left button for
        /// selection. The selection shortcuts are switched off by assigning a value of 0.
        /// </summary>
        private void CustomizeDefaultEventKeys()
        {
            try
            {
                ViewportLayoutBME.ActiveViewport.Pan.MouseButton = new devDept.Eyeshot.Control.MouseButton(mouseButtonsZPR.Middle, modifierKeys.None);
                ViewportLayoutBME.ActiveViewport.Rotate.MouseButton = new devDept.Eyeshot.Control.MouseButton(mouseButtonsZPR.Right, modifierKeys.None);

                // Key.None is 0, which is the same as Keys.None in Windows Forms, so each
                // selection shortcut is switched off.
                ViewportLayoutBME.ShortcutKeys.SelectAll = (System.Windows.Forms.Keys)(System.Windows.Input.Key.None);
                ViewportLayoutBME.ShortcutKeys.InvertSelection = (System.Windows.Forms.Keys)(System.Windows.Input.Key.None);
                ViewportLayoutBME.ShortcutKeys.DeleteSelection = (System.Windows.Forms.Keys)(System.Windows.Input.Key.None);
                ViewportLayoutBME.ShortcutKeys.CopySelection = (System.Windows.Forms.Keys)(System.Windows.Input.Key.None);
                ViewportLayoutBME.ShortcutKeys.PasteSelection = (System.Windows.Forms.Keys)(System.Windows.Input.Key.None);
                ViewportLayoutBME.ShortcutKeys.CutSelection = (System.Windows.Forms.Keys)(System.Windows.Input.Key.None);
                ViewportLayoutBME.ShortcutKeys.GroupSelection = (System.Windows.Forms.Keys)(System.Windows.Input.Key.None);
                ViewportLayoutBME.ShortcutKeys.UngroupSelection = (System.Windows.Forms.Keys)(System.Windows.Input.Key.None);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in CustomizeDefaultEventKeys ", ex);
            }
        }

        private void CustomToolBarButtons()
        {
            try
            {
                // Runs only while the viewport still has its two default buttons, so a second call
                // does not wrap the toolbar again.
                if (ViewportLayoutBME.ActiveViewport.ToolBar.Buttons.Count == 2)
                {
                    List<ToolBarButton> CollectionToolbarBtns = new List<ToolBarButton>();

                    //Page- Specific Button - NOTE: No extra ENUM created for Custom Tool Bar buttons
                    HomeImage = BitmapImageCache.OptimizeImageForUIWithGenericPath("Toolbar_buttons/home.png");
                    ActiveHomeImage = BitmapImageCache.OptimizeImageForUIWithGenericPath("Toolbar_buttons/active_home.png");

                    // The new order is Home, the two default buttons, then Show/Hide. Other code
                    // in this class refers to the Show/Hide button as Buttons[3].
                    ToolBarButton ExtraToolBarButton = new ToolBarButton(HomeImage, "HomeButton", "Home",
                        ToolBarButton.styleType.PushButton, true, true, ActiveHomeImage, ActiveHomeImage);

                    //Show Or HIde Dimensions Tool bar Button
                    showBmp = BitmapImageCache.OptimizeImageForUIWithGenericPath("ToolBar_ArrowIcons/show.png");
                    activeShowBmp = BitmapImageCache.OptimizeImageForUIWithGenericPath("ToolBar_ArrowIcons/active_show.png");

                    ToolBarButton AutoHideToolbarBtn = new ToolBarButton(showBmp, "AutohideButton", "Show/Hide Dimensions", ToolBarButton.styleType.PushButton, true, true, activeShowBmp, activeShowBmp);

                    CollectionToolbarBtns.Add(ExtraToolBarButton);
                    CollectionToolbarBtns.Add(ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[0]);
                    CollectionToolbarBtns.Add(ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[1]);
                    CollectionToolbarBtns.Add(AutoHideToolbarBtn);

                    //Clearing the Existing Tool bar in the Active Viewport (Not the Global Buttons!!)
                    ViewportLayoutBME.ActiveViewport.ToolBar.Buttons = new ToolBarButtonList(ViewportLayoutBME.ActiveViewport.ToolBar, CollectionToolbarBtns);

                    //Design Button Size
                    ViewportLayoutBME.ButtonStyle.Size = 25;

                    //Removing Post- eshot Click Functions (Autohide button)
                    ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].Click -= new devDept.Eyeshot.Control.ToolBarButton.ClickEventHandler(AutoHideClickEventHandler);


                    //Adding Tool bar Post -eshot Click functions
                    ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[0].Click += new devDept.Eyeshot.Control.ToolBarButton.ClickEventHandler(HomeViewClickEventHandler);
                    // Handlers are attached by position: Pan to the first default button, Zoom-fit
                    // to the second and Show/Hide to the last.
                    ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[1].Click += new devDept.Eyeshot.Control.ToolBarButton.ClickEventHandler(PanViewClickEventHandler);
                    ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[2].Click += new devDept.Eyeshot.Control.ToolBarButton.ClickEventHandler(ZoomFitViewClickEventHandler);
                    ViewportLayoutBME.ActiveViewport.ToolBar.Buttons[3].Click += new devDept.Eyeshot.Control.ToolBarButton.ClickEventHandler(AutoHideClickEventHandler);
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : BME- Error in function CustomToolBarButtons() : ", ex);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function CustomToolBarButtons", ex);

            }

        }

        #endregion


    }
}
