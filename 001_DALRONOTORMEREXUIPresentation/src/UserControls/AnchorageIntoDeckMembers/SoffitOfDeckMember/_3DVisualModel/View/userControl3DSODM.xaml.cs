using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DevExpress.Xpf.Editors;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.ViewModel;
using LinearDim = devDept.Eyeshot.Entities.LinearDim;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Text = devDept.Eyeshot.Entities.Text;
using SoffitOfDeckMemberLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View
{
    public partial class userControl3DSODM : UserControl
    {
        /// <summary>
        /// Backing field for the shared instance. It is assigned only once, inside Instance, while
        /// _lockObject is held.
        /// </summary>
        private static userControl3DSODM _userControl3DSODM;

        /// <summary>
        /// Guards the first creation of the shared instance in Instance. Because it is public and
        /// static, any other code that locks on it also blocks that creation.
        /// </summary>
        public static readonly object _lockObject = new object();

        /// <summary>
        /// Values the model is drawn from. Instance first fills it from the service locator, and
        /// each "SODMValuesTo3D" message replaces it on the receiving object.
        /// InitializeSODM3DObject reads it through Instance rather than through this object.
        /// </summary>
        public SODMValuesTo3D _sODMValuesTo3D;

        /// <summary>
        /// Fixed colour getters; each read returns a System.Drawing.Color value and keeps no state.
        /// YellowColor is the RGB value (255, 173, 51).
        /// </summary>
        public System.Drawing.Color BlackColor
        {
            get { return System.Drawing.Color.Black; }
        }
        public System.Drawing.Color RedColor
        {
            get { return System.Drawing.Color.Red; }
        }
        public System.Drawing.Color GrayColor
        {
            get { return System.Drawing.Color.Gray; }
        }
        public System.Drawing.Color YellowColor
        {
            get { return System.Drawing.Color.FromArgb(255, 173, 51); }
        }

        public devDept.Eyeshot.Entities.Entity SelectedLinearDimension = null;
        /// <summary>
        /// Entity whose value is being edited in DimPopup. MouseUp sets it for a selected LinearDim
        /// or Text, OnDimensionValueEdit and IsForceAxisValuesHasChanged read it, and Escape or
        /// Cancel clears it. Note the spelling: SelectedEntity, further down, is a separate field
        /// that tracks the hovered entity.
        /// </summary>
        public devDept.Eyeshot.Entities.Entity SelectedEnity = null;
        /// <summary>
        /// TextOnly label opened for editing in MouseUp. OnDimensionValueEdit checks it when
        /// neither an entity nor a LeaderAndText label is selected, and routes it only when its Uid
        /// contains "LDConcreteDeckBlockDepth".
        /// </summary>
        public devDept.Eyeshot.Control.Labels.TextOnly SelectedTextLabel = null;
        /// <summary>
        /// Graphics object rebuilt by every InitializeSODM3DObject call. It stays null until the
        /// first build, yet Initilize3DModel, MouseMove validation and the arrow clicks in MouseUp
        /// dereference it.
        /// </summary>
        public SODM3DGraphics ObjSODMGraphics;

        private readonly IApplicationLogger applicationLogger;
        /// <summary>
        /// Toolbar images, loaded once by CustomToolBarButtons. AutoHideClickEventHandler,
        /// TransparentView and ResetTransparentView swap the show and transparent pairs so the
        /// toggle state is visible.
        /// </summary>
        private BitmapImage HomeImage;
        private BitmapImage ActiveHomeImage;
        private BitmapImage showBmp;
        private BitmapImage activeShowBmp;
        private BitmapImage transparentBmp;
        private BitmapImage activeTransparentBmp;
        /// <summary>
        /// Digit limit chosen in MouseUp (7 or 4 by design unit, 5 for other LeaderAndText labels).
        /// DimValue_EditValueChanged computes its own limit and does not read this field.
        /// </summary>
        int maxDigits;

        /// <summary>
        /// Re-entry guard for DimValue_EditValueChanged. Writing EditValue inside that handler
        /// raises the event again, and this flag makes the nested call return at once.
        /// </summary>
        bool isUpdating = false;
        /// <summary>
        /// Mouse button states, set by MouseDown and cleared by MouseUp. MouseMove returns at once
        /// while any of them is true, so hover highlighting pauses during a right-button rotate or
        /// a middle-button pan.
        /// </summary>
        private volatile bool _isLeftButtonDown;
        private volatile bool _isRightButtonDown;
        private volatile bool _isMiddleButtonDown;
        /// <summary>
        /// Holds the one item whose popup is open; a new list is created each time a popup opens.
        /// While it is non-empty, the next MouseUp closes the popup, deselects the edited item and
        /// sets this back to null.
        /// </summary>
        public ArrayList ArrLst;
        /// <summary>
        /// True while the viewport's ActionMode is Pan, as seen by MouseMove. It suppresses hover
        /// highlighting, and ZoomFitViewClickEventHandler uses it to switch back to Pan after
        /// resetting to select-by-box.
        /// </summary>
        public bool IsPanActive = false;
        /// <summary>
        /// Both loading flags start true, so the first InitializeSODM3DObject runs the first-time
        /// geometry setup and checks all three dimension toggle buttons.
        /// </summary>
        public bool IsViewportLoadingFirstTime = true;
        public bool IsNewSODMLoading = true;
        /// <summary>
        /// Entity currently under the cursor. MouseMove highlights it gold and returns it to black
        /// on the next move; MouseUp can also point it at the LinearDim behind an edited text
        /// label.
        /// </summary>
        public devDept.Eyeshot.Entities.Entity SelectedEntity = null;
        /// <summary>
        /// Last LeaderAndText label found under the cursor. MouseMove deselects it when the cursor
        /// leaves all labels.
        /// </summary>
        public devDept.Eyeshot.Control.Labels.LeaderAndText entLabel = null;
        /// <summary>
        /// LeaderAndText label opened for editing by MouseUp. OnDimensionValueEdit routes its value
        /// by Uid, and IsForceAxisValuesHasChanged reads it when no entity is selected.
        /// </summary>
        public devDept.Eyeshot.Control.Labels.LeaderAndText SelectedLabel = null;
        /// <summary>
        /// Last TextOnly label found under the cursor. MouseMove turns it dark blue while hovered
        /// and back to black afterwards, unless its colour is Gray.
        /// </summary>
        public devDept.Eyeshot.Control.Labels.TextOnly textOnlyLabel = null;
        /// <summary>
        /// Tells which look TransparentView applies next. TransparentView(false) applies the
        /// concrete material and sets this to true; TransparentView(true) makes the block
        /// translucent and sets it to false. The toolbar click passes the current value, so each
        /// click flips the look: after a rebuild it is true, one click makes the block translucent,
        /// and a second click makes it solid again.
        /// </summary>
        public bool IsActiveTransparent = false;
        /// <summary>
        /// Thickness limits in base units, recomputed by InitializeSODM3DObject as the base value
        /// times ScaleFactor.
        /// </summary>
        public double BPThicknessUpperLimit = 3;
        public double BPThicknessLowerLimit = 0.375;
        public double BMThicknessUpperLimit = 36;
        public double BMThicknessLowerLimit = 2;
        /// <summary>
        /// Either 1.0 or 25.4, chosen from the design unit in InitializeSODM3DObject. It multiplies
        /// the anchor hardware sizes and the thickness limits. AddCustomEntities runs in the
        /// constructor while this is still 1.0.
        /// </summary>
        public double ScaleFactor = 1.0;
        /// <summary>
        /// True while HidePopup is closed. AutoHideClickEventHandler toggles it together with the
        /// popup and the image of button 3.
        /// </summary>
        public bool IsActiveHide = true;

        public userControl3DSODM(IApplicationLogger logger)
        {
            // InitializeComponent must run first because every later line uses XAML-named elements
            // such as ViewportLayoutSODM and HidePopup.
            InitializeComponent();
            // The class logger comes from the service locator; the injected logger is used only in
            // the outer catch below.
            applicationLogger = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<IApplicationLogger>();
            ViewportLayoutSODM.Entities.Clear();
            try
            {
                // Each registration is preceded by an Unregister for the same name and token, so a
                // second construction replaces the handler instead of adding another one beside
                // it.
                Messenger.Default.Unregister("SODMValuesTo3D");
                Messenger.Default.Register<SODMValuesTo3D>("SODMValuesTo3D", OnSODMValuesTo3DReceived);
                Messenger.Default.Unregister("ShowOrHidePopupOnCBPLoad", "ShowOrHidePopupOnCBPLoaded");
                Messenger.Default.Register<bool>("ShowOrHidePopupOnCBPLoad", ShowOrHidePopup, "ShowOrHidePopupOnCBPLoaded");
                Messenger.Default.Unregister("InitilizeSODMModelByUnitSwitch", "Call3DDataRender");
                // A unit switch arrives as this message and rebuilds the model through
                // Initilize3DModel.
                Messenger.Default.Register<bool>("InitilizeSODMModelByUnitSwitch", Initilize3DModel, "Call3DDataRender");
                // Renderer errors get their own try, so a failure here is logged and the grid,
                // material and toolbar setup below still runs.
                try
                {
                    // The renderer and the hardware-acceleration request are assigned before
                    // CreateControl creates the control. The acceleration request follows the user
                    // setting IsHardwareAccelarationEnable.
                    ViewportLayoutSODM.Renderer = devDept.Eyeshot.Control.rendererType.Direct3D;
                    ViewportLayoutSODM.AskForHardwareAcceleration = DALRONO.TORMEREX.UIPresentation.Properties.Settings.Default.IsHardwareAccelarationEnable;

                }
                catch (devDept.EyeshotException ex)
                {
                    applicationLogger.ErrorAsync("SODM- Error in ForceHardwareAcceleration AskForDirect3DLevel9_3 AskForHardwareAcceleration ", ex);
                }
                // The grid sizes itself to the model and chooses its own step, starting from a
                // step of 5 with at most 40 lines.
                ViewportLayoutSODM.ActiveViewport.Grid.AutoSize = true;
                ViewportLayoutSODM.ActiveViewport.Grid.AutoStep = true;
                ViewportLayoutSODM.ActiveViewport.Grid.Step = 5;
                ViewportLayoutSODM.ActiveViewport.Grid.MaxNumberOfLines = 40;
                ViewportLayoutSODM.CreateControl();
                ViewportLayoutSODM.Rendered.SilhouettesDrawingMode = devDept.Eyeshot.silhouettesDrawingType.Never;
                applicationLogger.InfoAsync("Active Display Adapter Name " + ViewportLayoutSODM.RendererName);
                // Registers "ConcreteBaseMaterial" and the "DottedLine" line type. TransparentView
                // later assigns that material by name, so this must run before any model build.
                AddCustomEntities();
                CustomizeDefaultEventKeys();
                // Replaces the two default toolbar buttons with five. The hard-coded Buttons[3]
                // and Buttons[4] used by other handlers depend on this layout.
                CustomToolBarButtons();
                ViewportLayoutSODM.Rendered.ShowEdges = false;
                ViewportLayoutSODM.ActionMode = devDept.Eyeshot.actionType.SelectByBox;
                ViewportLayoutSODM.Rendered.ShadowMode = devDept.Graphics.shadowType.None;
                // This camera direction is the same one the home and zoom-fit buttons restore.
                ViewportLayoutSODM.SetView(new devDept.Geometry.Vector3D(7.5, -7.0, -4), false);
                ViewportLayoutSODM.Invalidate();
            }
            //Exception capture added for EXC-166683
            catch (Exception ex)
            {
                logger.ErrorAsync("Error occured in userControl3DSODM Constructor :", ex);
            }
        }
        /// <summary>
        /// Ignores its argument and always closes HidePopup.
        /// </summary>
        public void ShowOrHidePopup(bool _popUp)
        {
            HidePopup.IsOpen = false;
        }

        /// <summary>
        /// Lazy shared instance with double-checked locking: the null test outside the lock skips
        /// locking once the instance exists, and the test inside stops two threads from both
        /// creating it. The first call resolves the control from the service locator, which runs
        /// the constructor and its message registrations, and gives it a SODMValuesTo3D from the
        /// same locator.
        /// </summary>
        public static userControl3DSODM Instance
        {
            get
            {
                if (_userControl3DSODM == null)
                {
                    lock (_lockObject)
                    {
                        if (_userControl3DSODM == null)
                        {
                            _userControl3DSODM = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<userControl3DSODM>();
                            _userControl3DSODM._sODMValuesTo3D = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<SODMValuesTo3D>();
                            return _userControl3DSODM;
                        }
                        else
                            return _userControl3DSODM;
                    }
                }
                else
                    return _userControl3DSODM;
            }
        }

        /// <summary>
        /// Stores the incoming values on this object and starts a redraw as a new load. Passing
        /// Unknown also skips the data-ready check in OnVauesReceived.
        /// </summary>
        private void OnSODMValuesTo3DReceived(SODMValuesTo3D obj)
        {
            try
            {
                this._sODMValuesTo3D = obj;
                OnVauesReceived(SODMProperties.Unknown);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function OnSODMValuesTo3DReceived() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in OnSODMValuesTo3DReceived ", ex);
            }
        }
        /// <summary>
        /// For any property other than Unknown, the redraw waits for the business object: if data
        /// population is not complete or CanCalculate is false, it returns without drawing. Unknown
        /// marks a new load, so InitializeSODM3DObject runs the first-load geometry path and checks
        /// the three dimension toggles. Dispatcher.Invoke runs the build on the UI thread and
        /// blocks the caller until it finishes.
        /// </summary>
        public void OnVauesReceived(SODMProperties prop)
        {
            try
            {
                if (prop != SODMProperties.Unknown)
                {
                    if (!SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.IsDataPopulationComplete || !SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.CanCalculate)
                    {
                        return;
                    }
                }

                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                 {
                     if (prop == SODMProperties.Unknown)
                     {
                         IsNewSODMLoading = true;
                     }
                     InitializeSODM3DObject();
                 }));
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function OnVauesReceived() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in OnVauesReceived ", ex);
            }
        }
        /// <summary>
        /// Clears the viewport and resets the grid, enabling rotate and zoom again. It marks the
        /// next build as a new load and the transparency flag as false. The designPreset argument
        /// is not read.
        /// </summary>
        public void SoffitDeck3DObject(DesignPresets designPreset)
        {
            try
            {
                IsNewSODMLoading = true;
                IsActiveTransparent = false;
                ViewportLayoutSODM.Entities.Clear();
                ViewportLayoutSODM.ActiveViewport.Grid.AutoSize = true;
                ViewportLayoutSODM.ActiveViewport.Grid.Step = 5;
                ViewportLayoutSODM.Entities.Regen();
                ViewportLayoutSODM.Invalidate();
                ViewportLayoutSODM.ActiveViewport.Rotate.Enabled = true;
                ViewportLayoutSODM.ActiveViewport.Zoom.Enabled = true;
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function SoffitDeck3DObject() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in SoffitDeck3DObject ", ex);
            }
        }
        /// <summary>
        /// Commits the popup value. Blank text or a lone "." clears the box and keeps it focused.
        /// Text with "-" is accepted only when the target is a straight force arrow; otherwise
        /// focus returns and the popup stays open. The parsed value goes to the first selected
        /// target: SelectedEnity, then SelectedLabel, then a depth SelectedTextLabel. Force arrows
        /// send the matching force constant, and the depth dimension sends BaseMaterialThickness.
        /// Any parse failure reaches the general catch, so the popup stays open.
        /// </summary>
        private void OnDimensionValueEdit()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(DimValue.Text) || DimValue.Text == ".")
                {
                    DimValue.Clear();
                    DimValue.Focus();
                    return;
                }

                if (DimValue.Text.Contains("-") && !IsForceAxisValuesHasChanged())
                {
                    DimValue.Focus();
                    return;
                }

                // Parsed with the current culture, so "12,5" reads as 12.5 only where the comma is
                // the decimal separator. For example, "-40" on an X arrow parses to -40 and is
                // sent as Const_ForceXAxis.
                double oldDimVal = Convert.ToDouble(DimValue.Text);

                if (SelectedEnity != null && SelectedEnity.Selected)
                {
                    applicationLogger.InfoAsync("OnDimensionValueEdit", new Dictionary<string, object>() { { "LineTypeName", SelectedEntity.LineTypeName }, { "DimensionValue", DimValue.Text } });
                    if (SelectedEnity != null && SelectedEnity.LineTypeName.Contains("XStraightArrow"))
                    {
                        Trigger3DLayoutHasChanged(Constants.Const_ForceXAxis, oldDimVal);
                    }
                    else if (SelectedEnity != null && SelectedEnity.LineTypeName.Contains("YStraightArrow"))
                    {
                        Trigger3DLayoutHasChanged(Constants.Const_ForceYAxis, oldDimVal);
                    }
                    else if (SelectedEnity != null && SelectedEnity.LineTypeName.Contains("ZStraightArrow"))
                    {
                        Trigger3DLayoutHasChanged(Constants.Const_ForceZAxis, oldDimVal);
                    }
                    else if ((SelectedEnity != null && SelectedEnity.LineTypeName.Contains("LDConcreteDeckBlockDepth")) || (SelectedTextLabel != null && SelectedTextLabel.Uid.Contains("LDConcreteDeckBlockDepth")))
                    {
                        Trigger3DGeometricLayoutHasChanged(Constants.BaseMaterialThickness, oldDimVal);
                    }
                    // Only the entity path deselects its target here; in the label paths the
                    // labels stay Selected until the next MouseMove or MouseUp changes them.
                    if (SelectedEnity != null)
                        SelectedEnity.Selected = false;
                }
                else if (SelectedLabel != null && SelectedLabel.Selected)
                {
                    applicationLogger.InfoAsync("OnDimensionValueEdit", new Dictionary<string, object>() { { "Uid", SelectedLabel.Uid }, { "DimensionValue", DimValue.Text } });
                    if (SelectedLabel.Uid.Contains("XStraightArrow"))
                    {
                        Trigger3DLayoutHasChanged(Constants.Const_ForceXAxis, oldDimVal);
                    }
                    else if (SelectedLabel.Uid.Contains("YStraightArrow"))
                    {
                        Trigger3DLayoutHasChanged(Constants.Const_ForceYAxis, oldDimVal);
                    }
                    else if (SelectedLabel.Uid.Contains("ZStraightArrow"))
                    {
                        Trigger3DLayoutHasChanged(Constants.Const_ForceZAxis, oldDimVal);
                    }
                    else if (SelectedLabel.Uid.Contains("LDConcreteDeckBlockDepth"))
                    {
                        Trigger3DGeometricLayoutHasChanged(Constants.BaseMaterialThickness, oldDimVal);
                    }
                }
                else if (SelectedTextLabel != null && SelectedTextLabel.Selected && SelectedTextLabel.Uid.Contains("LDConcreteDeckBlockDepth"))
                {
                    applicationLogger.InfoAsync("OnDimensionValueEdit", new Dictionary<string, object>() { { "LineTypeName", SelectedTextLabel.Uid }, { "DimensionValue", DimValue.Text } });
                    Trigger3DGeometricLayoutHasChanged(Constants.BaseMaterialThickness, oldDimVal);
                }
                // After any routed edit, the popup closes and the three toggle states are applied
                // again to whatever entities and labels the viewport now holds.
                DimPopup.IsOpen = false;
                DimValue.BorderBrush = null;
                ShowOrHideBaseMaterialDimensions();
                ShowOrHideLocationDimensions();
                ShowOrHideLoadDimensions();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function OnDimensionValueEdit() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function OnDimensionValueEdit ", ex);
            }
        }
        /// <summary>
        /// Despite its name, it tells whether the edit target is a straight force arrow, the only
        /// kind that may take a minus sign. A selected SelectedEnity decides by its line type name.
        /// Otherwise SelectedLabel decides by its Uid, and its Selected state is not checked.
        /// Twisted arrows, no target, or an exception all give false.
        /// </summary>
        private bool IsForceAxisValuesHasChanged()
        {
            try
            {
                if (SelectedEnity != null && SelectedEnity.Selected)
                {
                    if (SelectedEnity.LineTypeName.Contains(Constants.XStraightArrow) || SelectedEnity.LineTypeName.Contains(Constants.YStraightArrow) || SelectedEnity.LineTypeName.Contains(Constants.ZStraightArrow))
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else if (SelectedLabel != null)
                {
                    if (SelectedLabel.Uid.Contains(Constants.XStraightArrow) || SelectedLabel.Uid.Contains(Constants.YStraightArrow) || SelectedLabel.Uid.Contains(Constants.ZStraightArrow))
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function IsForceAxisValuesHasChanged() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in IsForceAxisValuesHasChanged ", ex);
            }
            return false;

        }
        /// <summary>
        /// Rebuilds the whole model from Instance._sODMValuesTo3D and the business object's
        /// selected anchor. It sets the scale, clears entities and most labels, builds the
        /// DeckGeometry, and then picks where the anchor hardware sizes come from. It creates
        /// SODM3DGraphics, runs InitializeDeckGeometry according to the loading flags, and finally
        /// restores the solid concrete look. LastIndex is never changed, so the error log always
        /// shows 0.
        /// </summary>
        public void InitializeSODM3DObject()

        {
            int LastIndex = 0;
            try
            {
                // Design unit 1 keeps a scale of 1.0 and unit 2 uses 25.4; any other unit keeps
                // the previous ScaleFactor. With unit 2 the limits become 76.2 and 9.525 for BP,
                // and 914.4 and 50.8 for BM.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    ScaleFactor = 1.0;
                    BPThicknessUpperLimit = ScaleFactor * 3;
                    BPThicknessLowerLimit = ScaleFactor * 0.375;
                    BMThicknessUpperLimit = ScaleFactor * 36;
                    BMThicknessLowerLimit = ScaleFactor * 2;
                }
                else if (Globals.Default.ToCurrentDesignUnit == 2)
                {
                    ScaleFactor = 25.4;
                    BPThicknessUpperLimit = ScaleFactor * 3;
                    BPThicknessLowerLimit = ScaleFactor * 0.375;
                    BMThicknessUpperLimit = ScaleFactor * 36;
                    BMThicknessLowerLimit = ScaleFactor * 2;
                }
                // Every entity is removed, but labels are pruned separately below.
                ViewportLayoutSODM.Entities.Clear();
                if (ViewportLayoutSODM.ActiveViewport.Labels != null && ViewportLayoutSODM.ActiveViewport.Labels.Count > 0)
                {
                    // The loop runs backwards so that removing a label does not shift the index of
                    // one not yet checked. The six "Label"+arrow labels stay through the rebuild,
                    // and all other labels are removed.
                    for (var j = ViewportLayoutSODM.ActiveViewport.Labels.Count - 1; j >= 0; j--)
                    {
                        if (ViewportLayoutSODM.ActiveViewport.Labels[j].Uid != "Label" + Constants.XStraightArrow &&
                            ViewportLayoutSODM.ActiveViewport.Labels[j].Uid != "Label" + Constants.YStraightArrow &&
                            ViewportLayoutSODM.ActiveViewport.Labels[j].Uid != "Label" + Constants.XTwsitedArrow &&
                            ViewportLayoutSODM.ActiveViewport.Labels[j].Uid != "Label" + Constants.YTwsitedArrow &&
                            ViewportLayoutSODM.ActiveViewport.Labels[j].Uid != "Label" + Constants.ZTwsitedArrow &&
                            ViewportLayoutSODM.ActiveViewport.Labels[j].Uid != "Label" + Constants.ZStraightArrow)
                        {
                            ViewportLayoutSODM.ActiveViewport.Labels.Remove(ViewportLayoutSODM.ActiveViewport.Labels[j]);
                        }
                    }
                }
                ViewportLayoutSODM.Rendered.ShadowMode = devDept.Graphics.shadowType.None;
                ///Intialize deck geometry
                DeckGeometry dg;
                // Deck geometry takes the selected form type name, the scale and the base material
                // thickness. The thickness is assigned as received, without ScaleFactor.
                dg = new DeckGeometry(Instance._sODMValuesTo3D.SelectedBaseMaterialFormType.Name, ScaleFactor);
                dg.DeckConcreteHeight = Instance._sODMValuesTo3D.BaseMaterialThickness;
                ///Intialize SODM3Dgraphics to create and do calculations in 3D model
                if (SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize != null
                    && SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 1
                    && SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null
                    && SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0
                    && SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight > 0)

                {
                    ObjSODMGraphics = new SODM3DGraphics(dg, ViewportLayoutSODM, ScaleFactor)
                    {
                        AnchorDiameter = GetAnchorDiameterFromGlobal(),
                        NutHeight = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight,
                        WidthAcrossFlats = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WidthAcrossFlats,
                        WidthAcrossCorners = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WidthAcrossCorners,
                        WasherOD = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherOD,
                        WasherThickness = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].WasherThickness,
                        AnchorPlacement = Instance._sODMValuesTo3D.SelectedLocation.Value,
                        ForceXAxis = Instance._sODMValuesTo3D.ForceXAxis,
                        ForceYAxis = Instance._sODMValuesTo3D.ForceYAxis,
                        ForceZAxis = Instance._sODMValuesTo3D.ForceZAxis,
                        SelectedHnom = Instance._sODMValuesTo3D.SelectedHnom,
                    };
                }
                else if (SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize != null
                    && SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 1
                    && SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null
                    && SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0
                    && SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight > 0)
                {
                    ObjSODMGraphics = new SODM3DGraphics(dg, ViewportLayoutSODM, ScaleFactor)
                    {
                        AnchorDiameter = GetAnchorDiameterFromGlobal(),
                        NutHeight = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight,
                        WidthAcrossFlats = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WidthAcrossFlats,
                        WidthAcrossCorners = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WidthAcrossCorners,
                        WasherOD = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherOD,
                        WasherThickness = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness,
                        AnchorPlacement = Instance._sODMValuesTo3D.SelectedLocation.Value,
                        ForceXAxis = Instance._sODMValuesTo3D.ForceXAxis,
                        ForceYAxis = Instance._sODMValuesTo3D.ForceYAxis,
                        ForceZAxis = Instance._sODMValuesTo3D.ForceZAxis,
                        SelectedHnom = Instance._sODMValuesTo3D.SelectedHnom,
                    };
                }
                else
                {
                    // Fallback for groups 1 and 3: hardware sizes are read straight off the
                    // selected anchor size, still scaled.
                    if (SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor != null
                        && SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize != null
                        && (SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 1 ||
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 3))
                    {
                        ObjSODMGraphics = new SODM3DGraphics(dg, ViewportLayoutSODM, ScaleFactor)
                        {
                            AnchorDiameter = GetAnchorDiameterFromGlobal(),
                            NutHeight = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.NutHeight,
                            WidthAcrossFlats = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.WidthAcrossFlats,
                            WidthAcrossCorners = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.WidthAcrossCorners,
                            WasherOD = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.WasherOD,
                            WasherThickness = ScaleFactor * SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.WasherThickness,
                            AnchorPlacement = Instance._sODMValuesTo3D.SelectedLocation.Value,
                            ForceXAxis = Instance._sODMValuesTo3D.ForceXAxis,
                            ForceYAxis = Instance._sODMValuesTo3D.ForceYAxis,
                            ForceZAxis = Instance._sODMValuesTo3D.ForceZAxis,
                            SelectedHnom = Instance._sODMValuesTo3D.SelectedHnom,
                        };
                    }
                    else
                        ObjSODMGraphics = new SODM3DGraphics(dg, ViewportLayoutSODM, ScaleFactor)
                        {
                            AnchorDiameter = GetAnchorDiameterFromGlobal(),
                            AnchorPlacement = Instance._sODMValuesTo3D.SelectedLocation.Value,
                            ForceXAxis = Instance._sODMValuesTo3D.ForceXAxis,
                            ForceYAxis = Instance._sODMValuesTo3D.ForceYAxis,
                            ForceZAxis = Instance._sODMValuesTo3D.ForceZAxis,
                            SelectedHnom = Instance._sODMValuesTo3D.SelectedHnom,
                        };
                }
                // A new load runs the geometry setup with both first-time flags and checks all
                // three toggles. When the viewport has loaded before, the else branch of the next
                // block then runs InitializeDeckGeometry a second time, with the viewport flag
                // false, and reapplies the toggles.
                if (IsNewSODMLoading)
                {
                    IsNewSODMLoading = false;
                    ObjSODMGraphics.IsNewSODMLoading = true;
                    ObjSODMGraphics.IsViewportLoadingFirstTime = true;
                    ObjSODMGraphics.InitializeDeckGeometry();
                    btn_HideBMDimentions.IsChecked = true;
                    btn_HideLocationDimentions.IsChecked = true;
                    btn_LoadsDimentions.IsChecked = true;
                }
                else if (!IsNewSODMLoading)
                {
                    ObjSODMGraphics.IsNewSODMLoading = false;
                }
                // First build since construction or since a unit switch: geometry is set up with
                // the first-time flag, and the three dimension groups are switched back on by
                // checking their buttons.
                if (IsViewportLoadingFirstTime)
                {
                    IsViewportLoadingFirstTime = false;
                    ObjSODMGraphics.IsViewportLoadingFirstTime = true;
                    ObjSODMGraphics.InitializeDeckGeometry();
                    btn_HideBMDimentions.IsChecked = true;
                    btn_HideLocationDimentions.IsChecked = true;
                    btn_LoadsDimentions.IsChecked = true;
                }
                else
                {
                    // Later builds keep the user's toggle choices by applying the current button
                    // states to the new entities.
                    ObjSODMGraphics.IsViewportLoadingFirstTime = false;
                    ObjSODMGraphics.InitializeDeckGeometry();
                    ShowOrHideBaseMaterialDimensions();
                    ShowOrHideLocationDimensions();
                    ShowOrHideLoadDimensions();
                }
                // Every rebuild ends with the textured concrete block and IsActiveTransparent set
                // to true, so the next transparent-button click makes the block translucent.
                TransparentView(false);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function InitializeSODM3DObject() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in InitializeSODM3DObject " + LastIndex.ToString() + " ", ex);
            }
        }
        /// <summary>
        /// Anchor diameter for the model, with 0.2 when no positive size is found. Group 1 uses the
        /// anchor size diameter and group 2 the insert nominal diameter. Group 3 tries the insert
        /// first and falls back to the anchor size; for example, an insert diameter of 0 with an
        /// anchor diameter of 0.5 gives 0.5. The result is not multiplied by ScaleFactor, and an
        /// exception, such as a missing SelectedAnchor, is logged and still returns 0.2.
        /// </summary>
        public double GetAnchorDiameterFromGlobal()
        {
            double anchorDiameter = 0.2;
            try
            {
                if (SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject != null)
                {
                    if (SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 1) //1 for Mechanical Anchors
                    {
                        if (
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize != null &&
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorDiameter > 0)
                        {
                            anchorDiameter = SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorDiameter;
                        }
                    }
                    else if (SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                    {
                        if (SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedInsertSize != null && SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedInsertSize.NominalDiameter > 0)
                        {
                            anchorDiameter = SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedInsertSize.NominalDiameter;
                        }
                    }
                    else if (SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 3)
                    {
                        if (
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedInsertSize != null &&
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedInsertSize.NominalDiameter > 0)
                        {
                            anchorDiameter = SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedInsertSize.NominalDiameter;
                        }
                        else if (
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize != null &&
                            SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorDiameter > 0)
                        {
                            anchorDiameter = SoffitOfDeckMemberLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorDiameter;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function GetAnchorDiameterFromGlobal ", ex);
            }
            return anchorDiameter;
        }
        /// <summary>
        /// Filters each typed chunk before it reaches the box. The pattern allows digits and at
        /// most one culture decimal separator within that chunk, and unknown separators fall back
        /// to ".". It checks only e.Text and not the full box text, which is why a second "." is
        /// refused by the Contains test below. Setting Handled to true drops the character: "7"
        /// passes, while "a" or "-" is dropped.
        /// </summary>
        private void DimValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Regex regex;
                switch (global::System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                {
                    case ".":
                        regex = new Regex(@"^[0-9]*(?:\.[0-9]*)?$");
                        break;
                    case ",":
                        regex = new Regex(@"^[0-9]*(?:\,[0-9]*)?$");
                        break;
                    case " ":
                        regex = new Regex(@"^[0-9]*(?:\ [0-9]*)?$");
                        break;
                    case "`":
                        regex = new Regex(@"^[0-9]*(?:\`[0-9]*)?$");
                        break;
                    default:
                        regex = new Regex(@"^[0-9]*(?:\.[0-9]*)?$");
                        break;
                }
                if (regex.IsMatch(e.Text))
                {
                    if ((e.Text == ".") && ((ButtonEdit)sender).Text.Contains(e.Text))
                    {
                        e.Handled = true;
                    }
                    else if ((e.Text == "-") && ((ButtonEdit)sender).Text.Contains(e.Text))
                    {
                        e.Handled = true;
                    }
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
                applicationLogger.ErrorAsync("SODM- Error in function DimValue_PreviewTextInput ", ex);
            }
        }
        /// <summary>
        /// Enter commits and Escape abandons. Escape makes the edited entity unselectable rather
        /// than deselecting it, and closes and clears the popup. For targets other than straight
        /// force arrows, other keys colour the text bold orange-red once it contains "-". A period
        /// replaces text that holds the infinity symbol with "." and moves the caret to the end.
        /// Any other key turns the text black.
        /// </summary>
        private void DimValue_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == System.Windows.Input.Key.Return)
                {
                    OnDimensionValueEdit();
                }
                else if (e.Key == System.Windows.Input.Key.Escape)
                {
                    if (SelectedEnity != null)
                    {
                        SelectedEnity.Selectable = false;
                        SelectedEnity = null;
                    }
                    DimPopup.IsOpen = false;
                    ViewportLayoutSODM.Invalidate();
                    DimValue.EditValue = string.Empty;
                    SelectedLabel = null;
                }
                else if (!IsForceAxisValuesHasChanged())
                {
                    if (DimValue.Text.Contains("-"))
                    {
                        DimValue.FontWeight = FontWeight.FromOpenTypeWeight(600);
                        DimValue.Foreground = System.Windows.Media.Brushes.OrangeRed;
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
                    {
                        DimValue.Foreground = System.Windows.Media.Brushes.Black;
                    }
                }
                else if (e.Key == System.Windows.Input.Key.OemMinus || e.Key == System.Windows.Input.Key.Subtract)
                {
                    DimValue.Text = string.Empty;
                    DimValue.Text = "-";
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DimValue_KeyUp() : ", ex);
                DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.Error, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingError, DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxButtons.OK, DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function DimValue_KeyUp ", ex);
                DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.Error, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingError, DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxButtons.OK, DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// Same commit path as pressing Enter in the box.
        /// </summary>
        private void btn_Apply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof(btn_Apply_Click));
                OnDimensionValueEdit();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function btn_Apply_Click() : ", ex);
                DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.Error, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingError, DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxButtons.OK, DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxImage.Alert);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function btn_Apply_Click ", ex);
                DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingError, DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxButtons.OK, DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// Closes the popup and deselects both possible targets so hover and the next click start
        /// clean. ArrLst is left as it is, so the next MouseUp runs its close step once more.
        /// </summary>
        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof(btn_Cancel_Click));
                DimPopup.IsOpen = false;
                if (SelectedEnity != null)
                {
                    SelectedEnity.Selected = false;
                }
                if (SelectedLabel != null)
                {
                    SelectedLabel.Selected = false;
                }
                ViewportLayoutSODM.Invalidate();
                DimValue.EditValue = string.Empty;
                SelectedEnity = null;
                SelectedLabel = null;
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function btn_Cancel_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function btn_Cancel_Click ", ex);
            }
        }
        /// <summary>
        /// Hover feedback, which also prepares clicks: MouseUp opens the popup only for items this
        /// handler has marked Selected. The previous hovered dimension is reset to black, then the
        /// new hit is handled. A LinearDim turns gold, and the depth dimension gets a hand cursor.
        /// Leader and Line entities become Selected. Straight-arrow meshes get a hand cursor.
        /// Labels for force arrows and the depth TextOnly become Selected and Selectable. All of
        /// this is skipped in Pan mode or while a mouse button is held.
        /// </summary>
        private void ViewportLayoutSODM_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isRightButtonDown || _isMiddleButtonDown || _isLeftButtonDown)
            {
                return;
            }
            try
            {
                if (!ViewportLayoutSODM.IsLoaded)
                {
                    return;
                }
                // Both hit tests return an index into Entities or Labels, or -1 when nothing is
                // under the cursor or no event args were given.
                int entArg = ViewportLayoutSODM != null && e != null ? ViewportLayoutSODM.GetEntityUnderMouseCursor(devDept.Graphics.RenderContextUtility.ConvertPoint(ViewportLayoutSODM.GetMousePosition(e)), true) : -1;

                int IndexofTopEntLabel = ViewportLayoutSODM != null && e != null ? ViewportLayoutSODM.GetLabelUnderMouseCursor(devDept.Graphics.RenderContextUtility.ConvertPoint(ViewportLayoutSODM.GetMousePosition(e)), true) : -1;

                if (ViewportLayoutSODM.ActionMode == devDept.Eyeshot.actionType.Pan)
                {
                    IsPanActive = true;
                }
                else
                {
                    ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Arrow;
                    IsPanActive = false;
                }

                if (SelectedEntity != null)
                {
                    if (SelectedEntity is LinearDim || SelectedEntity is devDept.Eyeshot.Entities.Leader || SelectedEntity is Text)
                    {
                        SelectedEntity.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                        SelectedEntity.Color = System.Drawing.Color.Black;
                    }
                }

                if (textOnlyLabel != null)
                {
                    // The depth text label goes back to black unless it is Gray; a Gray label
                    // keeps its colour here and when hovered.
                    if (textOnlyLabel != null && textOnlyLabel.Uid != null && textOnlyLabel.Uid.Contains(Constants.LDCBDepth) && textOnlyLabel.Color != System.Windows.Media.Brushes.Gray)
                    {
                        textOnlyLabel.Color = System.Windows.Media.Brushes.Black;
                    }
                }

                //entity
                if (entArg != -1 && !IsPanActive)
                {
                    SelectedEntity = ViewportLayoutSODM.Entities[entArg];
                    if (SelectedEntity != null)
                    {
                        if (SelectedEntity is LinearDim)
                        {
                            SelectedEntity.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            SelectedEntity.Color = System.Drawing.Color.FromArgb(255, 215, 0);
                            if (SelectedEntity.LineTypeName == Constants.LDCBDepth)
                            {
                                ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Hand;
                            }
                            else
                            {
                                ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Arrow;
                            }
                        }
                        else if (SelectedEntity is devDept.Eyeshot.Entities.Leader)
                        {
                            SelectedEntity.Selected = true;
                        }
                        else if (SelectedEntity is devDept.Eyeshot.Entities.Line)
                        {
                            SelectedEntity.Selected = true;
                        }
                        else if (SelectedEntity is devDept.Eyeshot.Entities.Mesh)
                        {
                            if (SelectedEntity.LineTypeName == Constants.XStraightArrow || SelectedEntity.LineTypeName == Constants.YStraightArrow || SelectedEntity.LineTypeName == Constants.ZStraightArrow)
                            {
                                ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Hand;
                            }
                            else
                            {
                                ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Arrow;
                            }
                        }
                        else
                            ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Arrow;
                    }
                }
                else
                {
                    if (SelectedEntity != null)
                    {
                        if (SelectedEntity is LinearDim ||
                            SelectedEntity is devDept.Eyeshot.Entities.Leader ||
                            SelectedEntity is Text)
                        {
                            SelectedEntity.Selected = false;
                            SelectedEntity.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                            SelectedEntity.Color = System.Drawing.Color.Black;
                        }
                    }
                }

                //label
                if (IndexofTopEntLabel != -1 && !IsPanActive)
                {
                    var lbl = ViewportLayoutSODM.ActiveViewport.Labels[IndexofTopEntLabel];
                    if (lbl != null)
                    {
                        if (lbl != null && lbl is devDept.Eyeshot.Control.Labels.LeaderAndText)
                        {
                            entLabel = (devDept.Eyeshot.Control.Labels.LeaderAndText)lbl;
                            if (entLabel.Uid != null)
                            {
                                // Only force-arrow leader labels become selectable. Hovering any
                                // other leader label deselects it and turns spherical rotation
                                // back on.
                                if (entLabel.Uid.Contains(Constants.XStraightArrow) || entLabel.Uid.Contains(Constants.YStraightArrow) || entLabel.Uid.Contains(Constants.ZStraightArrow) || entLabel.Uid.Contains(Constants.XTwsitedArrow) || entLabel.Uid.Contains(Constants.YTwsitedArrow) || entLabel.Uid.Contains(Constants.ZTwsitedArrow))
                                {
                                    entLabel.Selected = true;
                                    entLabel.Selectable = true;
                                    ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Hand;
                                }
                                else
                                {
                                    entLabel.Selected = false;
                                    ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Arrow;
                                    ViewportLayoutSODM.ActiveViewport.Rotate.RotationMode = devDept.Eyeshot.rotationType.Spherical;
                                    ViewportLayoutSODM.ActiveViewport.Rotate.Enabled = true;
                                }
                            }
                            else
                            {
                                entLabel.Selected = false;
                                ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Arrow;
                                ViewportLayoutSODM.ActiveViewport.Rotate.RotationMode = devDept.Eyeshot.rotationType.Spherical;
                                ViewportLayoutSODM.ActiveViewport.Rotate.Enabled = true;
                            }
                        }
                        var lbl1 = ViewportLayoutSODM.ActiveViewport.Labels[IndexofTopEntLabel];
                        if (lbl1 != null && lbl1 is devDept.Eyeshot.Control.Labels.TextOnly)
                        {
                            textOnlyLabel = (devDept.Eyeshot.Control.Labels.TextOnly)lbl1;
                            if (textOnlyLabel.Uid != null && textOnlyLabel.Uid.Contains(Constants.LDCBDepth))
                            {
                                textOnlyLabel.Selected = true;
                                textOnlyLabel.Selectable = true;
                                if (textOnlyLabel.Color != System.Windows.Media.Brushes.Gray)
                                {
                                    textOnlyLabel.Color = System.Windows.Media.Brushes.DarkBlue;
                                }
                                ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Hand;
                            }
                            else if (entLabel != null && entLabel.Uid != null && !entLabel.Uid.Contains(Constants.XStraightArrow) && !entLabel.Uid.Contains(Constants.YStraightArrow) && !entLabel.Uid.Contains(Constants.ZStraightArrow) && !entLabel.Uid.Contains(Constants.XTwsitedArrow) && !entLabel.Uid.Contains(Constants.YTwsitedArrow) && !entLabel.Uid.Contains(Constants.ZTwsitedArrow))
                            {
                                {
                                    textOnlyLabel.Selectable = false;
                                    textOnlyLabel.Selected = false;
                                    if (textOnlyLabel.Color != System.Windows.Media.Brushes.Gray)
                                    {
                                        textOnlyLabel.Color = System.Windows.Media.Brushes.Black;
                                    }
                                    ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Hand;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (entLabel != null)
                    {
                        if (entLabel != null)
                        {
                            entLabel.Selected = false;
                        }
                    }

                    if (textOnlyLabel != null)
                    {
                        if (textOnlyLabel != null)
                        {
                            textOnlyLabel.Selected = false;
                        }
                    }
                }
                // When validation errors are listed and the hovered entity is not
                // gold-highlighted, validation colouring is applied again through ObjSODMGraphics,
                // which the black reset above could otherwise overwrite. ObjSODMGraphics must
                // already exist.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ErrorList3D != null
                    && DALRONO.TORMEREX.Shared.Globals.Default.ErrorList3D.Count > 0
                    && SelectedEntity != null
                    && SelectedEntity.Color != System.Drawing.Color.FromArgb(255, 215, 0)
                    )
                {
                    ObjSODMGraphics.TriggerValidationForUI((DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.PresentationProperties)Globals.Default.ValidationPropertiesUI);
                }

                // Labels are regenerated before Invalidate so the selection and colour changes
                // made above appear in this frame.
                ViewportLayoutSODM.ActiveViewport.Labels.Regen();
                ViewportLayoutSODM.Invalidate();

                // Hands the event on to the UserControl's own mouse-move handling after the
                // viewport work.
                base.OnMouseMove(e);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function ViewportLayoutSODM_MouseMove() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function ViewportLayoutSODM_MouseMove ", ex);
            }
        }
        /// <summary>
        /// To write changes to user control
        /// </summary>
        /// <param name="PropertyName"></param>
        /// <param name="PropertyValue"></param>
        //Publisher
        private void Trigger3DLayoutHasChanged(string PropertyName, double PropertyValue)
        {
            try
            {
                // Publishes a force edit as a SODMValues3DToActionControl message. Nothing in this
                // class redraws after the send; the model changes only when new values come back
                // through the registered messages.
                Messenger.Default.Send<SODMValues3DToActionControl>(new SODMValues3DToActionControl()
                {
                    PropertyName = PropertyName,
                    PropertyValue = PropertyValue
                });
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function Trigger3DLayoutHasChanged() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function Trigger3DLayoutHasChanged ", ex);
            }
        }
                /// <summary>
        /// To write changes to user control GeomController
        /// </summary>
        /// <param name="PropertyName"></param>
        /// <param name="PropertyValue"></param>
        //Publisher
        private void Trigger3DGeometricLayoutHasChanged(string PropertyName, double PropertyValue)
        {
            try
            {
                // Same as Trigger3DLayoutHasChanged but with the SODMValues3DToGeometricControl
                // message type, used here only for the base material thickness.
                Messenger.Default.Send<SODMValues3DToGeometricControl>(new SODMValues3DToGeometricControl()
                {
                    PropertyName = PropertyName,
                    PropertyValue = PropertyValue
                });
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function Trigger3DGeometricLayoutHasChanged() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function Trigger3DGeometricLayoutHasChanged ", ex);
            }
        }
        /// <summary>
        /// Returns to select-by-box mode, the constructor's camera direction, and a zoom fit with a
        /// margin of 180. Tooltips are turned off on every toolbar click.
        /// </summary>
        public void HomeViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof(HomeViewClickEventHandler));
                ViewportLayoutSODM.EnableToolTip(false);
                ViewportLayoutSODM.ActionMode = devDept.Eyeshot.actionType.SelectByBox;
                ViewportLayoutSODM.SetView(new devDept.Geometry.Vector3D(7.5, -7.0, -4), false);
                LayoutZoomFit(180);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function HomeViewClickEventHandler() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in HomeViewClickEventHandler ", ex);
            }
        }
        /// <summary>
        /// Only turns tooltips off and logs the click; this handler does not change ActionMode
        /// itself.
        /// </summary>
        public void PanViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof(PanViewClickEventHandler));
                ViewportLayoutSODM.EnableToolTip(false);
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function PanViewClickEventHandler() : ", ex);
            }
        }
        /// <summary>
        /// Same reset as home, except that Pan mode is switched back on afterwards if it was
        /// active, so zoom fit does not leave pan.
        /// </summary>
        public void ZoomFitViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof(ZoomFitViewClickEventHandler));
                ViewportLayoutSODM.EnableToolTip(false);
                ViewportLayoutSODM.ActionMode = devDept.Eyeshot.actionType.SelectByBox;
                ViewportLayoutSODM.SetView(new devDept.Geometry.Vector3D(7.5, -7.0, -4), false);
                LayoutZoomFit(180);
                if (IsPanActive)
                {
                    ViewportLayoutSODM.ActionMode = devDept.Eyeshot.actionType.Pan;
                    IsPanActive = true;
                }
            }

            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function ZoomFitViewClickEventHandler() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in ZoomFitViewClickEventHandler ", ex);
            }
        }
        /// <summary>
        /// Toggles the show/hide button at index 3. When IsActiveHide is true, the button shows the
        /// active image, HidePopup opens and the flag becomes false; the next click restores the
        /// plain image and closes the popup. The hover image stays the active one in both states.
        /// </summary>
        public void AutoHideClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                applicationLogger.LogEvent(nameof(AutoHideClickEventHandler));
                ViewportLayoutSODM.EnableToolTip(false);
                if (IsActiveHide)//means showing all dimension labels so user clicked on Hide
                {
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[3].Image = activeShowBmp;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[3].HoverImage = activeShowBmp;
                    IsActiveHide = false;
                    HidePopup.IsOpen = true;
                }
                else
                {
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[3].Image = showBmp;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[3].HoverImage = activeShowBmp;
                    IsActiveHide = true;
                    HidePopup.IsOpen = false;
                }
            }

            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function AutoHideClickEventHandler() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in AutoHideClickEventHandler() ", ex);
            }
        }
        public void TransparentViewClickEventHandler(object sender, EventArgs e)
        {
            try
            {

                applicationLogger.LogEvent(nameof(TransparentViewClickEventHandler));
                // Passing the current flag makes each click flip the look, as described at
                // IsActiveTransparent.
                TransparentView(IsActiveTransparent);
            }

            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function TransparentViewClickEventHandler() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in TransparentViewClickEventHandler ", ex);
            }
        }
        /// <summary>
        /// Restyles the shared concrete block mesh from Globals rather than an entity found in the
        /// viewport. The mesh is removed and added again around each style change. True clears its
        /// material and makes it white at alpha 127 with no edges; false maps the texture
        /// spherically and assigns "ConcreteBaseMaterial". If the mesh is null, only the flag and
        /// the image of button 4 change.
        /// </summary>
        public void TransparentView(bool isActive)
        {
            try
            {
                devDept.Eyeshot.Entities.Mesh mage =  DALRONO.TORMEREX.Shared.Globals.Default.MeshConcreteDeckBlock;
                ViewportLayoutSODM.EnableToolTip(false);
                if (isActive)
                {
                    IsActiveTransparent = false;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[4].Image = activeTransparentBmp;
                    ViewportLayoutSODM.Entities.Remove(mage);
                    if (mage != null)
                    {
                        mage.RemoveMaterial();
                        mage.Color = System.Drawing.Color.FromArgb(127, System.Drawing.Color.White);
                        mage.EdgeStyle = devDept.Eyeshot.Entities.Mesh.edgeStyleType.None;
                    }
                    if (mage != null)
                    {
                        ViewportLayoutSODM.Entities.AddRange(new devDept.Eyeshot.Entities.Entity[] { mage });
                    }
                    ViewportLayoutSODM.Invalidate();
                }
                else
                {
                    IsActiveTransparent = true;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[4].Image = transparentBmp;
                    ViewportLayoutSODM.Entities.Remove(mage);
                    if (mage != null)
                    {
                        mage.ApplyTextureMapping(devDept.Geometry.textureMappingType.Spherical);
                        mage.MaterialName = "ConcreteBaseMaterial";
                        mage.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                    }
                    if (mage != null)
                    {
                        ViewportLayoutSODM.Entities.AddRange(new devDept.Eyeshot.Entities.Entity[] { mage });
                    }
                    // Only the material path regenerates entities before redrawing; the
                    // translucent path just invalidates.
                    ViewportLayoutSODM.Entities.Regen();
                    ViewportLayoutSODM.Invalidate();
                }
                // The highlight is set to the background colour and the UI elements are recompiled
                // so that the new toolbar image shows up.
                ViewportLayoutSODM.ButtonStyle.HighlightColor = ViewportLayoutSODM.ActiveViewport.Background.TopColor;
                ViewportLayoutSODM.CompileUserInterfaceElements();
            }

            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function TransparentView() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function TransparentView(): ", ex);
            }
        }
        private void btn_HideBMDimentions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each toggle button keeps HidePopup open, applies its own group's visibility from
                // its checked state, and refreshes the viewport.
                HidePopup.IsOpen = true;
                ShowOrHideBaseMaterialDimensions();
                ViewportLayoutSODM.Refresh();
            }

            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function btn_HideBMDimentions_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function btn_HideBMDimentions_Click ", ex);
            }
        }
        private void btn_HideLocationDimentions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                HidePopup.IsOpen = true;
                ShowOrHideLocationDimensions();
                ViewportLayoutSODM.Refresh();
            }

            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function btn_HideLocationDimentions_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function btn_HideLocationDimentions_Click ", ex);
            }
        }
        private void btn_LoadsDimentions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                HidePopup.IsOpen = true;
                ShowOrHideLoadDimensions();
                ViewportLayoutSODM.Refresh();
            }

            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function btn_LoadsDimentions_Click() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function btn_LoadsDimentions_Click ", ex);
            }
        }
        public void LayoutZoomFit(int margin)
        {
            try
            {

                // Fits all entities in view with the margin passed in; home and zoom fit use 180.
                ViewportLayoutSODM.ZoomFit(ViewportLayoutSODM.Entities, false, margin);
                ViewportLayoutSODM.Invalidate();
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function LayoutZoomFit() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in LayoutZoomFit ", ex);
            }
        }
        /// <summary>
        /// Despite its name, it sets Visible to isVisible, so true shows the matches. Entities
        /// match by line type name and labels by Uid, either exactly or as a substring. For
        /// example, "XStraightArrow" also matches a label whose Uid is "LabelXStraightArrow". Both
        /// loops walk ToList copies of the collections.
        /// </summary>
        public void HideEntityFromViewport(string LineTypeName, bool isVisible = true)
        {
            try
            {
                foreach (var entity in ViewportLayoutSODM.Entities.ToList())
                {
                    if (entity.LineTypeName == LineTypeName || (entity.LineTypeName != null && entity.LineTypeName.Contains(LineTypeName)))
                    {
                        entity.Visible = isVisible;
                    }
                }
                foreach (var label in ViewportLayoutSODM.ActiveViewport.Labels.ToList())
                {
                    if ((label.Uid == LineTypeName || (label.Uid != null && label.Uid.Contains(LineTypeName))))
                    {
                        label.Visible = isVisible;
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function HideEntityFromViewport() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function HideEntityFromViewport(): ", ex);
            }
        }
        public void ShowOrHideBaseMaterialDimensions()
        {
            try
            {
                // A checked button shows the group and an unchecked one hides it. IsChecked.Value
                // assumes the toggle is never left in the null state.
                if (btn_HideBMDimentions.IsChecked.Value)
                {
                    HideEntityFromViewport("EdgeCXMinus", true);
                    HideEntityFromViewport("EdgeCXPlus", true);
                    HideEntityFromViewport("EdgeCYMinus", true);
                    HideEntityFromViewport("EdgeCYPlus", true);
                    HideEntityFromViewport("LDConcreteDeckBlockWidth", true);
                    HideEntityFromViewport("LDConcreteDeckBlockLength", true);
                    HideEntityFromViewport("LDConcreteDeckBlockDepth", true);
                }
                else
                {
                    HideEntityFromViewport("EdgeCXMinus", false);
                    HideEntityFromViewport("EdgeCXPlus", false);
                    HideEntityFromViewport("EdgeCYMinus", false);
                    HideEntityFromViewport("EdgeCYPlus", false);
                    HideEntityFromViewport("LDConcreteDeckBlockWidth", false);
                    HideEntityFromViewport("LDConcreteDeckBlockLength", false);
                    HideEntityFromViewport("LDConcreteDeckBlockDepth", false);
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function ShowOrHideBaseMaterialDimensions() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function ShowOrHideBaseMaterialDimensions: ", ex);
            }
        }
        public void ShowOrHideLocationDimensions()
        {
            try
            {
                // Location group: deck flute widths, deck height and the three anchor-position
                // dimensions, shown or hidden together.
                if (btn_HideLocationDimentions.IsChecked.Value)
                {
                    HideEntityFromViewport("LDSteelDeckUpperFluteWidth", true);
                    HideEntityFromViewport("LDSteelDeckLowerFluteWidth", true);
                    HideEntityFromViewport("LDSteelDeckFluteSpanWidth", true);
                    HideEntityFromViewport("LDSteelDeckHeight", true);
                    HideEntityFromViewport("LDUpperFluteAnchor", true);
                    HideEntityFromViewport("LDLowerFluteAnchor", true);
                    HideEntityFromViewport("LDSlantEdgeAnchor", true);
                }
                else
                {
                    HideEntityFromViewport("LDSteelDeckUpperFluteWidth", false);
                    HideEntityFromViewport("LDSteelDeckLowerFluteWidth", false);
                    HideEntityFromViewport("LDSteelDeckFluteSpanWidth", false);
                    HideEntityFromViewport("LDSteelDeckHeight", false);
                    HideEntityFromViewport("LDUpperFluteAnchor", false);
                    HideEntityFromViewport("LDLowerFluteAnchor", false);
                    HideEntityFromViewport("LDSlantEdgeAnchor", false);
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function ShowOrHideLocationDimensions() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function ShowOrHideLocationDimensions: ", ex);
            }
        }
        public void ShowOrHideLoadDimensions()
        {
            try
            {
                // Load group: straight and twisted arrows, dotted lines and axis labels. Labels
                // whose Uid equals "Label" plus an arrow constant are also set directly in the
                // loop below.
                if (btn_LoadsDimentions.IsChecked.Value)
                {
                    HideEntityFromViewport("XStraightArrow", true);
                    HideEntityFromViewport("YStraightArrow", true);
                    HideEntityFromViewport("ZStraightArrow", true);
                    HideEntityFromViewport("DottedLine", true);
                    HideEntityFromViewport("XTwsitedArrow", true);
                    HideEntityFromViewport("YTwsitedArrow", true);
                    HideEntityFromViewport("ZTwsitedArrow", true);
                    HideEntityFromViewport("AxisLabel", true);
                    if (ViewportLayoutSODM.ActiveViewport.Labels != null && ViewportLayoutSODM.ActiveViewport.Labels.Count() > 0)
                    {
                        foreach (devDept.Eyeshot.Control.Labels.Label item in ViewportLayoutSODM.ActiveViewport.Labels)
                        {
                            if (item.Uid == "Label" + Constants.XStraightArrow ||
                                item.Uid == "Label" + Constants.YStraightArrow ||
                                item.Uid == "Label" + Constants.ZStraightArrow ||
                                item.Uid == "Label" + Constants.XTwsitedArrow ||
                                item.Uid == "Label" + Constants.YTwsitedArrow ||
                                item.Uid == "Label" + Constants.ZTwsitedArrow)
                                item.Visible = true;
                        }
                    }
                }
                else
                {
                    HideEntityFromViewport("XStraightArrow", false);
                    HideEntityFromViewport("YStraightArrow", false);
                    HideEntityFromViewport("ZStraightArrow", false);
                    HideEntityFromViewport("DottedLine", false);
                    HideEntityFromViewport("XTwsitedArrow", false);
                    HideEntityFromViewport("YTwsitedArrow", false);
                    HideEntityFromViewport("ZTwsitedArrow", false);
                    HideEntityFromViewport("AxisLabel", false);
                    if (ViewportLayoutSODM.ActiveViewport.Labels != null && ViewportLayoutSODM.ActiveViewport.Labels.Count() > 0)
                    {
                        foreach (devDept.Eyeshot.Control.Labels.Label item in ViewportLayoutSODM.ActiveViewport.Labels)
                        {
                            if (item.Uid == "Label" + Constants.XStraightArrow ||
                                item.Uid == "Label" + Constants.YStraightArrow ||
                                item.Uid == "Label" + Constants.ZStraightArrow ||
                                item.Uid == "Label" + Constants.XTwsitedArrow ||
                                item.Uid == "Label" + Constants.YTwsitedArrow ||
                                item.Uid == "Label" + Constants.ZTwsitedArrow)
                                item.Visible = false;
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function ShowOrHideLoadDimensions() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function ShowOrHideLoadDimensions: ", ex);
            }
        }
        /// <summary>
        /// Only records which button went down. MouseMove reads these flags to pause hover work
        /// during a drag.
        /// </summary>
        private void ViewportLayoutSODM_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
            {
                _isRightButtonDown = true;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                _isLeftButtonDown = true;
            }
            else if (e.ChangedButton == MouseButton.Middle)
            {
                _isMiddleButtonDown = true;
            }
        }
        /// <summary>
        /// Clears the released button's flag before anything that can return early, so a flag is
        /// never left set. It then closes any open popup, scans labels and then entities for items
        /// MouseMove marked Selected, and opens DimPopup for them. A selected straight-arrow mesh
        /// instead sends its force with the sign flipped. When several items are selected, the last
        /// one found is the one left in ArrLst.
        /// </summary>
        private void ViewportLayoutSODM_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
            {
                _isRightButtonDown = false;
            }
            else if (e.ChangedButton == MouseButton.Left)
            {
                _isLeftButtonDown = false;
            }
            else if (e.ChangedButton == MouseButton.Middle)
            {
                _isMiddleButtonDown = false;
            }
            try
            {
                if (!ViewportLayoutSODM.IsLoaded)
                {
                    return;
                }
                if (ViewportLayoutSODM != null)
                {
                    // These hit-test results are not stored; selection comes from the Selected
                    // flags already set during hover.
                    ViewportLayoutSODM.GetMousePosition(e);
                    ViewportLayoutSODM.GetEntityUnderMouseCursor(devDept.Graphics.RenderContextUtility.ConvertPoint(ViewportLayoutSODM.GetMousePosition(e)), true);
                }
                if (ViewportLayoutSODM != null)
                {
                    ViewportLayoutSODM.GetMousePosition(e);
                    ViewportLayoutSODM.GetLabelUnderMouseCursor(devDept.Graphics.RenderContextUtility.ConvertPoint(ViewportLayoutSODM.GetMousePosition(e)), true);
                }
                ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[3].Image = showBmp;
                ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[3].HoverImage = activeShowBmp;
                // A popup left open from the previous click is closed, and only the first non-null
                // target among SelectedEnity, SelectedLabel and SelectedTextLabel is deselected.
                if (ArrLst != null && ArrLst.Count > 0)
                {
                    DimPopup.IsOpen = false;
                    if (SelectedEnity != null)
                    {
                        SelectedEnity.Selected = false;
                    }
                    else if (SelectedLabel != null)
                    {
                        SelectedLabel.Selected = false;
                    }
                    else if (SelectedTextLabel != null)
                    {
                        SelectedTextLabel.Selected = false;
                    }
                    ViewportLayoutSODM.Invalidate();
                    DimValue.EditValue = string.Empty;
                    ArrLst = null;
                }
                for (int labelIndex = 0; labelIndex < ViewportLayoutSODM.ActiveViewport.Labels.Count; labelIndex++)
                {
                    var lbl = ViewportLayoutSODM.ActiveViewport.Labels[labelIndex];
                    if (lbl != null)
                    {
                        if (lbl is devDept.Eyeshot.Control.Labels.LeaderAndText)
                        {
                            devDept.Eyeshot.Control.Labels.LeaderAndText entDim = (devDept.Eyeshot.Control.Labels.LeaderAndText)lbl;
                            if (entDim.Selected)
                            {
                                // Force-arrow labels get 7 digits and width 130 in unit 1, and 4
                                // digits and width 100 otherwise. Other leader labels get width
                                // 100 and 5 digits. The handler is removed before being added so
                                // it stays attached only once.
                                if (entDim.Uid == "Label" + Constants.XStraightArrow || entDim.Uid == "Label" + Constants.XTwsitedArrow || entDim.Uid == "Label" + Constants.YStraightArrow || entDim.Uid == "Label" + Constants.YTwsitedArrow || entDim.Uid == "Label" + Constants.ZStraightArrow || entDim.Uid == "Label" + Constants.ZTwsitedArrow)
                                {
                                    maxDigits = Globals.Default.ToCurrentDesignUnit == 1 ? 7 : 4;
                                    DimPopup.Width = Globals.Default.ToCurrentDesignUnit == 1 ? 130 : 100;
                                    DimValue.EditValueChanged -= DimValue_EditValueChanged;
                                    DimValue.EditValueChanged += DimValue_EditValueChanged;
                                }
                                else
                                {
                                    DimPopup.Width = 100;
                                    maxDigits = 5;
                                    DimValue.EditValueChanged -= DimValue_EditValueChanged;
                                    DimValue.EditValueChanged += DimValue_EditValueChanged;
                                }
                                DimPopup.IsOpen = true;
                                DimValue.EditValue = entDim.Text;
                                SelectedLabel = entDim;
                                DimValue.Focus();
                                DimValue.Visibility = Visibility.Visible;
                                ArrLst = new ArrayList();
                                ArrLst.Add(entDim);
                            }
                        }
                        else
                        {
                            if (lbl is devDept.Eyeshot.Control.Labels.TextOnly)
                            {
                                // Non-arrow text labels edit through the first entity whose line
                                // type name contains the label's Uid. When that entity is a
                                // LinearDim it becomes SelectedEntity, the hover field, not
                                // SelectedEnity.
                                if (lbl.Uid != null && !lbl.Uid.Contains(Constants.XStraightArrow) && !lbl.Uid.Contains(Constants.YStraightArrow) && !lbl.Uid.Contains(Constants.ZStraightArrow) && !lbl.Uid.Contains(Constants.XTwsitedArrow) && !lbl.Uid.Contains(Constants.YTwsitedArrow) && !lbl.Uid.Contains(Constants.ZTwsitedArrow))
                                {
                                    devDept.Eyeshot.Control.Labels.TextOnly entDimText = (devDept.Eyeshot.Control.Labels.TextOnly)lbl;
                                    var SelEnt = ViewportLayoutSODM.Entities.FirstOrDefault(e1 => e1.LineTypeName != null && e1.LineTypeName.Contains(entDimText.Uid));
                                    if (lbl.Selected)
                                    {
                                        if (SelEnt is LinearDim)
                                        {
                                            SelectedEntity = (LinearDim)SelEnt;
                                        }
                                        DimPopup.IsOpen = true;
                                        DimValue.EditValue = entDimText.Text;
                                        SelectedTextLabel = entDimText;
                                        DimValue.Focus();
                                        DimValue.Visibility = Visibility.Visible;
                                        ArrLst = new ArrayList();
                                        ArrLst.Add(entDimText);
                                    }
                                }
                            }
                        }
                    }
                }
                for (int entArg = 0; entArg < ViewportLayoutSODM.Entities.Count; entArg++)
                {
                    var ent = ViewportLayoutSODM.Entities[entArg];
                    // Runs for every entity, so whatever digit limit and popup width the label
                    // scan set are replaced by the unit defaults here.
                    maxDigits = Globals.Default.ToCurrentDesignUnit == 1 ? 7 : 4;
                    DimPopup.Width = Globals.Default.ToCurrentDesignUnit == 1 ? 130 : 100;
                    DimValue.EditValueChanged -= DimValue_EditValueChanged;
                    DimValue.EditValueChanged += DimValue_EditValueChanged;

                    if (ent != null)
                    {
                        if (ent is LinearDim)
                        {
                            devDept.Eyeshot.Entities.LinearDim entDimArr = (devDept.Eyeshot.Entities.LinearDim)ent;
                            if (entDimArr.Selected)
                            {
                                DimPopup.IsOpen = true;
                                DimValue.EditValue = entDimArr.TextString;
                                SelectedEnity = entDimArr;
                                DimValue.Focus();
                                DimValue.Visibility = Visibility.Visible;
                                ArrLst = new ArrayList();
                                ArrLst.Add(entDimArr);
                            }
                        }
                        else
                        {
                            if (ent is Text)
                            {
                                Text entDimText = (devDept.Eyeshot.Entities.Text)ent;
                                if (entDimText.Selected)
                                {
                                    DimPopup.IsOpen = true;
                                    DimValue.EditValue = entDimText.TextString;
                                    SelectedEnity = entDimText;
                                    DimValue.Focus();
                                    DimValue.Visibility = Visibility.Visible;
                                    ArrLst = new ArrayList();
                                    ArrLst.Add(entDimText);
                                }
                            }
                            else
                            {
                                if (ent is devDept.Eyeshot.Entities.Mesh)
                                {
                                    devDept.Eyeshot.Entities.Mesh meshDimArr = (devDept.Eyeshot.Entities.Mesh)ent;
                                    if (meshDimArr.Selected)
                                    {
                                        // Clicking a straight arrow reverses that force at once,
                                        // without the popup. For example, a ForceXAxis of 250 is
                                        // sent as -250, and 0 is sent unchanged rather than
                                        // multiplied.
                                        double forceCalVal;
                                        if (meshDimArr.LineTypeName == Constants.XStraightArrow)
                                        {
                                            forceCalVal = ObjSODMGraphics.ForceXAxis;
                                            if (forceCalVal != 0)
                                            {
                                                forceCalVal *= -1;
                                            }
                                            Trigger3DLayoutHasChanged(Constants.Const_ForceXAxis, forceCalVal);
                                        }
                                        else if (meshDimArr.LineTypeName == Constants.YStraightArrow)
                                        {
                                            forceCalVal = ObjSODMGraphics.ForceYAxis;
                                            if (forceCalVal != 0)
                                            {
                                                forceCalVal *= -1;
                                            }
                                            Trigger3DLayoutHasChanged(Constants.Const_ForceYAxis, forceCalVal);
                                        }
                                        else if (meshDimArr.LineTypeName == Constants.ZStraightArrow)
                                        {
                                            forceCalVal = ObjSODMGraphics.ForceZAxis;
                                            if (forceCalVal != 0)
                                            {
                                                forceCalVal *= -1;
                                            }
                                            Trigger3DLayoutHasChanged(Constants.Const_ForceZAxis, forceCalVal);
                                        }
                                    }
                                }
                                else
                                    ViewportLayoutSODM.Cursor = System.Windows.Input.Cursors.Arrow;
                            }
                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function ViewportLayoutSODM_MouseUp() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function ViewportLayoutSODM_MouseUp", ex);
            }

        }
        /// <summary>
        /// Trims the typed value as it changes. It returns when a trim is already in progress, when
        /// the value is null, or when the box lacks keyboard focus. Because of that last check,
        /// MouseUp can load a label's text before calling Focus without the text being trimmed. The
        /// integer-digit limit is 7 for design unit 1 and 4 otherwise.
        /// </summary>
        private void DimValue_EditValueChanged(object sender, EventArgs args)
        {
            if (isUpdating) return;
            if (DimValue.EditValue == null) return;

            string currentText = DimValue.EditValue.ToString();
            if (!DimValue.IsKeyboardFocusWithin) return;
            isUpdating = true;

            int maxIntegerDigits = Globals.Default.ToCurrentDesignUnit == 1 ? 7 : 4;

            // Keeps a leading minus, the integer digits up to the limit and two decimals.
            string finalValue = Utilities.TrimDimensionInput(currentText, maxIntegerDigits);

            // The value is written back only when trimming changed it, and the caret then moves to
            // the end so typing continues after the kept digits.
            if (currentText != finalValue)
            {
                DimValue.EditValue = finalValue;

                // Keep cursor at the end
                DimValue.CaretIndex = finalValue.Length;
            }

            isUpdating = false;
        }
        private Uri GetUriFromResource(string ResourceFilename)
        {
            return new Uri("pack://application:,,,/Resources/ToolBar_ArrowIcons/" + ResourceFilename);
        }
        /// <summary>
        /// Reapplies the look that matches the current IsActiveTransparent without flipping it,
        /// unlike TransparentView. True keeps the textured block and false the translucent one. The
        /// material is changed only while the selected preset is SoffitOfDeckMember, but the mesh
        /// is re-added either way.
        /// </summary>
        private void ResetTransparentView()
        {
            try
            {
                devDept.Eyeshot.Entities.Mesh mage = DALRONO.TORMEREX.Shared.Globals.Default.MeshConcreteDeckBlock;
                if (IsActiveTransparent)
                {
                    IsActiveTransparent = true;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[4].Image = transparentBmp;
                    ViewportLayoutSODM.Entities.Remove(mage);
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember && mage != null)
                    {
                        mage.ApplyTextureMapping(devDept.Geometry.textureMappingType.Spherical);
                        mage.MaterialName = "ConcreteBaseMaterial";
                        mage.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                    }
                    if (mage != null)
                    {
                        ViewportLayoutSODM.Entities.AddRange(new devDept.Eyeshot.Entities.Entity[] { mage });
                    }
                }
                else
                {
                    IsActiveTransparent = false;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[4].Image = activeTransparentBmp;
                    ViewportLayoutSODM.Entities.Remove(mage);
                    if (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember && mage != null)
                    {
                        mage.RemoveMaterial();
                        mage.Color = System.Drawing.Color.FromArgb(127, System.Drawing.Color.White);
                        mage.EdgeStyle = devDept.Eyeshot.Entities.Mesh.edgeStyleType.None;
                    }
                    if (mage != null)
                    {
                        ViewportLayoutSODM.Entities.AddRange(new devDept.Eyeshot.Entities.Entity[] { mage });
                    }
                }
                ViewportLayoutSODM.Entities.Regen();
                ViewportLayoutSODM.Invalidate();
                ViewportLayoutSODM.ButtonStyle.HighlightColor = ViewportLayoutSODM.ActiveViewport.Background.TopColor;
                ViewportLayoutSODM.CompileUserInterfaceElements();
            }

            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function ResetTransparentView() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function ResetTransparentView(): ", ex);
            }
        }

        /// <summary>
        /// Runs on the unit-switch message, and only while the SoffitOfDeckMember preset is
        /// selected. It forces the first-time path so the scale and limits are recomputed for the
        /// new unit and all three dimension toggles are checked again. ObjSODMGraphics must exist
        /// from an earlier build, because its flag is set before the rebuild. Afterwards
        /// IsViewportLoadingFirstTime is true again, so the next build also takes the first-time
        /// path.
        /// </summary>
        private void Initilize3DModel(bool UnitSwitch)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    IsViewportLoadingFirstTime = true;
                    ObjSODMGraphics.IsViewportLoadingFirstTime = true;
                    InitializeSODM3DObject();
                    IsViewportLoadingFirstTime = true;
                    ObjSODMGraphics.IsViewportLoadingFirstTime = false;
                }
            }

            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function Initilize3DModel() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function Initilize3DModel(): ", ex);
            }
        }

        /// <summary>
        /// Initialize all materials
        /// </summary>
        public void AddCustomEntities()
        {
            try
            {
                //------------------------MATERIAL-------------------------------------
                ViewportLayoutSODM.Materials?.Clear();
                // The name given here is the one TransparentView and ResetTransparentView assign
                // to the concrete block mesh.
                string materialName = "ConcreteBaseMaterial";
                devDept.Eyeshot.Material materialFromImage = devDept.Eyeshot.Control.Extensions.CreateMaterial(
                                                            new Bitmap(Resource.Grey_Bump),
                                                            materialName);
                devDept.Eyeshot.Material mtlPlateMaterial = devDept.Eyeshot.Material.StructuralSteel;
                devDept.Eyeshot.Material mtlCeeProfileMaterial = devDept.Eyeshot.Material.StructuralSteel;
                devDept.Eyeshot.Material mtlMeasurement = devDept.Eyeshot.Material.Chrome;
                mtlCeeProfileMaterial.Shininess = 0.01f;
                materialFromImage.Shininess = 0.03f;
                mtlMeasurement.Environment = 0.1f;
                mtlMeasurement.Ambient = System.Drawing.Color.FromArgb(25, 25, 25);
                mtlMeasurement.Diffuse = System.Drawing.Color.LightGray;
                mtlMeasurement.Specular = System.Drawing.Color.FromArgb(31, 31, 31);
                mtlMeasurement.Shininess = 0.03f;
                mtlPlateMaterial.Name = "SteelPlateMaterial";
                mtlCeeProfileMaterial.Name = "ProfileMaterial";
                mtlMeasurement.Name = "anchorMaterial";
                // Dash length follows ScaleFactor at call time; from the constructor that is 1.0,
                // so each dash and gap is 0.6.
                float dashSize = (float)(0.6 * ScaleFactor);
                ViewportLayoutSODM.Materials.Add(materialFromImage);
                ViewportLayoutSODM.Materials.Add(mtlPlateMaterial);
                ViewportLayoutSODM.Materials.Add(mtlCeeProfileMaterial);
                ViewportLayoutSODM.Materials.Add(mtlMeasurement);
                ////--------------------------LINE TYPE---------------------------------
                ViewportLayoutSODM.LineTypes.Clear();
                // The pattern alternates a positive dash and a negative gap, giving two dash-gap
                // pairs of equal length.
                ViewportLayoutSODM.LineTypes.Add("DottedLine", new float[] { dashSize, -dashSize, dashSize, -dashSize });
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function AddMaterials() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function AddMaterials", ex);
            }
        }

        private void CustomizeDefaultEventKeys()
        {
            try
            {
                // Pan moves to the middle button and rotate to the right button, matching the
                // button flags that pause hover work in MouseMove.
                ViewportLayoutSODM.ActiveViewport.Pan.MouseButton = new devDept.Eyeshot.Control.MouseButton(devDept.Eyeshot.Control.mouseButtonsZPR.Middle, devDept.Eyeshot.Control.modifierKeys.None);
                ViewportLayoutSODM.ActiveViewport.Rotate.MouseButton = new devDept.Eyeshot.Control.MouseButton(devDept.Eyeshot.Control.mouseButtonsZPR.Right, devDept.Eyeshot.Control.modifierKeys.None);
                // The selection and clipboard shortcuts are set to Keys.None, so keyboard commands
                // cannot select, delete, copy, paste, cut or group the model entities.
                ViewportLayoutSODM.ShortcutKeys.SelectAll = System.Windows.Forms.Keys.None;
                ViewportLayoutSODM.ShortcutKeys.InvertSelection = System.Windows.Forms.Keys.None;
                ViewportLayoutSODM.ShortcutKeys.DeleteSelection = System.Windows.Forms.Keys.None;
                ViewportLayoutSODM.ShortcutKeys.CopySelection = System.Windows.Forms.Keys.None;
                ViewportLayoutSODM.ShortcutKeys.PasteSelection = System.Windows.Forms.Keys.None;
                ViewportLayoutSODM.ShortcutKeys.CutSelection = System.Windows.Forms.Keys.None;
                ViewportLayoutSODM.ShortcutKeys.GroupSelection = System.Windows.Forms.Keys.None;
                ViewportLayoutSODM.ShortcutKeys.UngroupSelection = System.Windows.Forms.Keys.None;
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function CustomizeDefaultEventKeys() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in CustomizeDefaultEventKeys ", ex);
            }
        }

        private void CustomToolBarButtons()
        {
            try
            {
                // Runs only while the toolbar still has its two default buttons, so a second call
                // adds nothing.
                if (ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons.Count == 2)
                {
                    var toolbars = new System.Collections.Generic.List<devDept.Eyeshot.Control.ToolBarButton>();
                    HomeImage = Utility.BitmapImageCache.OptimizeImageForUIWithGenericPath("Toolbar_buttons/home.png");
                    ActiveHomeImage = Utility.BitmapImageCache.OptimizeImageForUIWithGenericPath("Toolbar_buttons/active_home.png");
                    devDept.Eyeshot.Control.ToolBarButton HomeIconButton = new devDept.Eyeshot.Control.ToolBarButton(
                                                                            HomeImage,
                                                                            "HomeButton",
                                                                            "Home",
                                                                            devDept.Eyeshot.Control.ToolBarButton.styleType.ToggleButton,
                                                                            true,
                                                                            true,
                                                                            ActiveHomeImage,
                                                                            ActiveHomeImage);

                    showBmp = Utility.BitmapImageCache.OptimizeImageForUIWithGenericPath("ToolBar_ArrowIcons/show.png");
                    activeShowBmp = Utility.BitmapImageCache.OptimizeImageForUIWithGenericPath("ToolBar_ArrowIcons/active_show.png");

                    // The final order is Home at 0, the two default buttons at 1 and 2, show/hide
                    // at 3 and transparent at 4. The Click hookups below and the Buttons[3] and
                    // Buttons[4] references elsewhere rely on this order.
                    toolbars.Add(HomeIconButton);
                    toolbars.Add(ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[0]);
                    toolbars.Add(ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[1]);

                    toolbars.Add(new devDept.Eyeshot.Control.ToolBarButton(showBmp,
                               "AutohideButton",
                               "Show/Hide Dimensions",
                               devDept.Eyeshot.Control.ToolBarButton.styleType.ToggleButton, true, true,
                               activeShowBmp,
                               activeShowBmp));

                    //Transparent view add
                    transparentBmp = Utility.BitmapImageCache.OptimizeImageForUI("transparent2.png");
                    activeTransparentBmp = Utility.BitmapImageCache.OptimizeImageForUI("active_transparent2.png");
                    toolbars.Add(new devDept.Eyeshot.Control.ToolBarButton(transparentBmp,
                               "transparent",
                               "Transparent View",
                               devDept.Eyeshot.Control.ToolBarButton.styleType.ToggleButton, true, true,
                               activeTransparentBmp,
                               activeTransparentBmp));

                    // Replaces the whole button list at once with the five buttons built above.
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons = new devDept.Eyeshot.Control.ToolBarButtonList(ViewportLayoutSODM.ActiveViewport.ToolBar, toolbars);
                    ViewportLayoutSODM.ButtonStyle.Size = 25;
                    IsActiveTransparent = false;
                    // Handlers 3 and 4 are removed before being added so each stays attached only
                    // once. Buttons 0 to 2 are subscribed without a prior removal.
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[4].Click -= TransparentViewClickEventHandler;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[3].Click -= AutoHideClickEventHandler;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[0].Click += HomeViewClickEventHandler;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[1].Click += PanViewClickEventHandler;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[2].Click += ZoomFitViewClickEventHandler;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[3].Click += AutoHideClickEventHandler;
                    ViewportLayoutSODM.ActiveViewport.ToolBar.Buttons[4].Click += TransparentViewClickEventHandler;
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function CustomToolBarButtons() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function CustomToolBarButtons ", ex);
            }
        }
    }
}
