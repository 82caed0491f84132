/*
 * Shows one of five annotated reinforcement diagrams in an Eyeshot viewport and lets the user edit
 * the values printed on its dimensions. Se2DImage clears the viewport, stores the chosen design
 * preset and calls the matching Show…Dialgram method, which places a background picture, LinearDim
 * dimensions, leaders and diameter labels at fixed coordinates and keeps them in fields. Values
 * arrive through Messenger in a chain: the view-model message rewrites the dimension texts and
 * registers the result handler, which rewrites them from the business-object singletons and
 * registers the traverse-reinforcement toggle. Picking a dimension opens a popup whose mask is
 * taken from the dimension's line type name, and Apply or Return writes the typed value back and
 * sends it as a PIRGeometric message.
 */
#region References

using DevExpress.Xpf.Docking;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;

using DevExpress.Xpf.Editors;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using devDept.Eyeshot;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using Color = System.Drawing.Color;
using Label = devDept.Eyeshot.Control.Labels.Label;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using UnitsNet;
using Binding = DevExpress.Xpf.Core.Native.Binding;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling.PIR_VisualModel.ViewModel;
using DALRONO.TORMEREX.Core;
using FontStyle = System.Drawing.FontStyle;
using DALRONO.TORMEREX.Logging.Interfaces;
using devDept.Graphics;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.UIPresentation.Properties;

#endregion

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Modeling
{
    /// <summary>
    /// Interaction logic for PIR_Layout.xaml
    /// </summary>
    public partial class PIR_Layout : UserControl
    {
        /// <summary>
        /// Single shared instance of the layout
        /// </summary>
        public static PIR_Layout Instance
        {
            get
            {
                // Double-checked locking: the unlocked test skips the lock once the instance
                // exists, and the second test inside the lock stops two threads that both saw null
                // from each building a control.
                if (_pirLayout == null)
                {
                    lock (_lockObject)
                    {
                        if (_pirLayout == null)
                        {
                            // The first access runs the private constructor, so it has to happen
                            // on a WPF UI thread, after ServiceLocator can supply the view model
                            // and the logger.
                            _pirLayout = new PIR_Layout();
                        }
                    }
                }
                return _pirLayout;
            }
        }

        #region Private Methods

        /// <summary>
        /// dimPopup lost focus event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DimPopup_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// View port layut size change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewportLayout_PIR_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The constructor turns off mouse zoom, pan and rotate, so refitting on every resize
            // is what keeps the whole diagram visible at the new size.
            LayoutZoomFit(120);
            
        }

        /// <summary>
        /// viewportLayout mouse move event for change mouse cursor when mouse hover on entity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewportLayout_PIR_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Picking is skipped until the viewport is loaded.
                if (!viewportLayout_PIR.IsLoaded)
                {
                    return;
                }

                // GetEntityUnderMouseCursor returns an index into Entities, or -1 when nothing is
                // under the cursor; the position is taken relative to this control and converted
                // to the renderer's point type.
                int ent = viewportLayout_PIR.GetEntityUnderMouseCursor(RenderContextUtility.ConvertPoint(e.GetPosition(this)), true);

                // The cursor is reset on every move, so it goes back to an arrow as soon as the
                // pointer leaves a dimension.
                viewportLayout_PIR.Cursor = System.Windows.Input.Cursors.Arrow;

                if (ent != -1)
                {
                    // Only LinearDim entities get the hand cursor, marking them as the things a
                    // click can pick; the picture, leaders and dotted lines keep the arrow.
                    if (viewportLayout_PIR.Entities[ent] is LinearDim)
                    {
                        viewportLayout_PIR.Cursor = System.Windows.Input.Cursors.Hand;
                    }
                    viewportLayout_PIR.Invalidate();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in viewportLayout_PIR_MouseMove ", ex);
            }
        }

        #endregion

        /// <summary>
        /// Returns the plane of the virtual layout
        /// </summary>
        public Plane Plane { get => plane; set => plane = value; }

        /// <summary>
        /// Set the plane
        /// </summary>
        /// <param name="p1">centre</param>
        /// <param name="p2">x</param>
        /// <param name="p3">y</param>
        public void SetPlane(Point3D p1, Point3D p2, Point3D p3)
        {
            // The points are stored in the fields and the shared plane is rebuilt from them, with
            // p1 as origin, p2 on the x direction and p3 fixing the y side; Pictureplot calls this
            // before building each picture.
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;

            plane = new Plane(p1, p2, p3);
        }

        public int WindowState { get; private set; }

        /// <summary>
        /// Datevalidation
        /// </summary>
        private ConcurrentDictionary<String, List<String>> _PropertyErrors
        = new ConcurrentDictionary<String, List<String>>();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged =
        delegate { };

        /// <summary>
        /// Guards creation of the single instance in Instance; it is public, so other code can lock
        /// on the same object.
        /// </summary>
        public static readonly object _lockObject = new object();
        /// <summary>
        /// Holds the single instance; it is set once inside Instance and nothing here clears it.
        /// </summary>
        private static PIR_Layout _pirLayout;
        /// <summary>
        /// Last view model received under the "PIR_Layout" token; it is set before
        /// OnCalculationResultReceived1 is registered, because that registration happens inside the
        /// view-model handler.
        /// </summary>
        private static PIR_LayoutViewModel _pIR_LayoutViewModel;

        #region Class Level Variables / Private Fields

        /// <summary>
        /// Plane built by SetPlane, used by Pictureplot as the plane of the background picture and
        /// exposed through the Plane property.
        /// </summary>
        private Plane plane;
        /// <summary>
        /// The three points last passed to SetPlane.
        /// </summary>
        private Point3D p1, p2, p3;

        /// <summary>
        /// Dimension entities for all diagrams, plus ld_Selected for the one open in the popup.
        /// Each group is filled only when its diagram method runs, so the others stay null or keep
        /// entities from an earlier drawing. The lps fields come from ShowLapSliceDiagram, ssb from
        /// ShowStarterBarsDialgram, ssw from ShowSPStructuralDialgram, ssd from
        /// ShowShearDowelsDialgram and spm from ShowSPMomentDialgram, except ssb_sb_PI_Y_Vertical,
        /// which ShowShearDowelsDialgram builds.
        /// </summary>
        private LinearDim
        ld_Selected,
        lps_le_Horizontal,
        lps_ld_spi_Horizontal,
        lps_sb_CIP_Horizontal,
        lps_sb_PI_CIP_Horizontal,
        lps_sb_PI_Horizontal,
        lps_str_Horizontal,
        lps_C1,
        lps_CB_CIP_Vertical,
        lps_CB_PI_Vertical,
        lps_CB_CIP_Anchor_Vertical,
        lps_cb_PI_AnchorPlate_Vertical,
        lps_sb_PI_CIP_Vertical,
        lps_sb_PI_CIP_AnchorPlate_Vertical,

        ssb_sb_PI_Horizontal_Anchor, // start bar
        ssb_h_Vertical,
        ssb_ld_Vertical,
        ssb_c1_Vertical,
        ssb_cb_PI_Vertical,

        ssw_sb_PI_Horizontal, // special structural wall
        ssw_cb_PI_Horizontal,
        ssw_h_Vertical,
        ssw_ld_Vertical,
        ssw_c1_Vertical,


        ssd_ld_Horizontal, // shear dowel
        ssd_ww_Horizontal,
        ssd_c1_Horizontal,
        ssd_sb_PI_X_R_Horizontal,
        ssb_sb_PI_Y_Vertical,
        ssd_edge_Horizontal,

        spm_wc_Horizontal, //special moment frame  horizontal
        spm_ld_Horizontal,
        spm_sb_PI_Vertical,
        spm_cb_PI_Horizontal;

        /// <summary>
        /// Diameter labels, one per diagram and two for lap splices; they sit in the active
        /// viewport's Labels list, so Entities.Clear alone does not remove them.
        /// </summary>
        private devDept.Eyeshot.Control.Labels.LeaderAndText
        CIPReinforcement_Diameter,
        PIReinforcement_Diameter,

        ssb_PIReinforcement_Diameter, //special start bar Diameter
        spm_PIRReinforcement_Diameter, //special moment frame Diameter
        ssw_PIRReinforcement_Diameter, //special structural wall Diameter
        ssd_PIReinforcement_Diameter; //special shear dowel daigram daimeter

        /// <summary>
        /// Holds the dimension opened in the popup; a non-empty list tells SelectionChanged that an
        /// earlier popup must be closed first, and Escape, Cancel and that handler set it back to
        /// null.
        /// </summary>
        private System.Collections.ArrayList arr;

        /// <summary>
        /// Preset of the diagram last drawn by Se2DImage; both message handlers branch on it to
        /// decide which fields to fill.
        /// </summary>
        private DesignPresets _designPreset;
        /// <summary>
        /// Logger resolved in the constructor; every catch block in the class reports through it.
        /// </summary>
        private IApplicationLogger applicationLogger;

        #endregion

        #region Constructor

        private PIR_Layout()
        {
            // InitializeComponent has to run first, because the lines below use viewportLayout_PIR
            // and the other elements it creates.
            InitializeComponent();

            // The data context comes from the service locator; the view model passed in
            // "PIR_Layout" messages is kept separately in _pIR_LayoutViewModel.
            this.DataContext = ServiceLocator.GetRequiredService<PIR_LayoutViewModel>();
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            // The Eyeshot license manager is unlocked before the viewport control is created.
            devDept.LicenseManager.Unlock("YOUR-EYESHOT-LICENSE-KEY");

            try
            {
                // Renderer and hardware acceleration must be chosen before CreateControl; an
                // EyeshotException here is logged and construction carries on.
                viewportLayout_PIR.Renderer = rendererType.OpenGL;
                viewportLayout_PIR.AskForHardwareAcceleration = Settings.Default.IsHardwareAccelarationEnable;
            }
            catch (devDept.EyeshotException e)
            {
                applicationLogger.ErrorAsync("Error in ForceHardwareAcceleration AskForDirect3DLevel9_3 AskForHardwareAcceleration ", e);
            }
            // CreateControl builds the render control, and the view settings that follow apply to
            // it.
            viewportLayout_PIR.CreateControl();

            // Pick selection makes a click select the visible entity under the cursor, which
            // raises SelectionChanged and opens the value popup.
            viewportLayout_PIR.ActionMode = actionType.SelectVisibleByPick;

            viewportLayout_PIR.Invalidate();
            // Zoom, rotate and pan are switched off so the user cannot move the fixed diagram; the
            // view changes only through ZoomFit and SetView in code.
            viewportLayout_PIR.ActiveViewport.Zoom.Enabled = false;
            viewportLayout_PIR.ActiveViewport.Rotate.Enabled = false;
            viewportLayout_PIR.ActiveViewport.Pan.Enabled = false;
            // Shadows and silhouettes are off, so the flat picture and dimensions render without
            // shading or extra edges.
            viewportLayout_PIR.Rendered.ShadowMode = shadowType.None;
            viewportLayout_PIR.Rendered.SilhouettesDrawingMode = silhouettesDrawingType.Never;
            applicationLogger.InfoAsync("Active Display Adapter Name " + viewportLayout_PIR.RendererName, null);

            // Pattern for the "DottedLine" line type used by the callout lines: positive entries
            // are dashes and negative entries gaps, so 0.6 on, 0.6 off, repeated.
            float f = 0.6f;
            viewportLayout_PIR.LineTypes.Add("DottedLine", new[] { f, -f, f, -f });
            // Registered under the name "Arial", but the font is the first family name of the
            // control's own FontFamily, bold, at height 1.
            viewportLayout_PIR.TextStyles.Add("Arial", new TextStyle(viewportLayout_PIR.FontFamily.FamilyNames.FirstOrDefault().Value.ToString(), fontStyle.Bold, 1.0));
            // Unregister with the same token runs before Register; OnPIRLapSpliceMessageReceived
            // is the start of the message chain that fills the diagram's values.
            Messenger.Default.Unregister("PIR_Layout");
            Messenger.Default.Register<PIR_LayoutViewModel>("PIR_Layout", OnPIRLapSpliceMessageReceived);
            LayoutZoomFit(120);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This Method Used for LayoutZoom Fit
        /// </summary>
        public void LayoutZoomFit(int margin)
        {
           // Fits every entity into view with 120 as the ZoomFit argument and redraws; a failure
           // is logged rather than thrown, so callers never see it.
           try
            {
                viewportLayout_PIR.ZoomFit(120);
                viewportLayout_PIR.Invalidate();
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync("PIR- Error in LayoutZoomFit ", e);
            }
        }

        /// <summary>
        /// This Method Used for OnCalculateTraverseReinforcement
        /// </summary>
        /// <param name="__calculateTraverseReinforcement"></param>

        private void OnCalculateTraverseReinforcement(bool __calculateTraverseReinforcement)
        {
            try
            {
                    // Receives the bool sent under the "Installation_viewmodel" token, which
                    // OnCalculationResultReceived1 registers: true shows the
                    // traverse-reinforcement dimension, false hides it. If the lap-splice diagram
                    // has not been drawn, lps_str_Horizontal is null, and the exception is logged
                    // together with the flag.
                    if (__calculateTraverseReinforcement)
                    {

                        lps_str_Horizontal.Visible = true;
                        viewportLayout_PIR.Invalidate();

                    }
                    else
                    {
                        lps_str_Horizontal.Visible = false;
                        viewportLayout_PIR.Invalidate();
                    }
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync("PIR- Error in OnCalculateTraverseReinforcement ", e, new Dictionary<string, object> { ["IsCalculateTraverseReinforcement"] = __calculateTraverseReinforcement });
            }
        }
        /// <summary>
        /// This Method Used for OnPIRLapSpliceMessageReceived
        /// </summary>
        /// <param name="_objpirlayoutviewmodel"></param>
        private void OnPIRLapSpliceMessageReceived(PIR_LayoutViewModel _objpirlayoutviewmodel)
        {
            try
            {
                // The view model is stored in the static field so that
                // OnCalculationResultReceived1 can later write the drilling and development
                // lengths back into it.
                _pIR_LayoutViewModel = _objpirlayoutviewmodel;
                var ReinforcementShape = Globals.Default.SelectedDesignPreset;
                Entity[] entities = Array.Empty<Entity>();
                // _designPreset comes from Se2DImage, so only the diagram now on screen is filled.
                // A preset that matches no branch leaves entities empty, so nothing is added, and
                // the handler still regenerates, registers the result handler and refits.
                if (_designPreset == DesignPresets.LapSplices)
                {
                    // Lap-splice texts come from the view model, except drilling length,
                    // development length and the traverse value, which are read from the LapSplice
                    // business-object singleton.
                    lps_sb_CIP_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.CIPBSpacing);
                    lps_sb_PI_CIP_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.PIBSpacingPIToCI);
                    // This view-model value is overwritten a few lines down by the business
                    // object's Str, so the business value is the one that shows.
                    lps_str_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.Str);
                    lps_CB_CIP_Anchor_Vertical.TextOverride = Convert.ToString(_pIR_LayoutViewModel.CIPBEdgeDistance);
                    lps_cb_PI_AnchorPlate_Vertical.TextOverride = Convert.ToString(_pIR_LayoutViewModel.PIBEdgeDistance);
                    lps_C1.TextOverride = Convert.ToString(_pIR_LayoutViewModel.BMEndCover);
                    lps_sb_PI_CIP_AnchorPlate_Vertical.TextOverride = Convert.ToString(_pIR_LayoutViewModel.PIBSpacingPIToCI);
                    lps_sb_PI_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.PIBSpacing);
                    CIPReinforcement_Diameter.Text = Convert.ToString(_pIR_LayoutViewModel.PIRNominalDiameter);
                    PIReinforcement_Diameter.Text = Convert.ToString(_pIR_LayoutViewModel.CIPNominalDiameter);
                    lps_le_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DrillingLength);
                    lps_ld_spi_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DevelopmentLength);
                    lps_str_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Str);
                    // Here the traverse dimension is only ever hidden; making it visible again is
                    // left to OnCalculateTraverseReinforcement or to the fresh entity that
                    // Se2DImage builds.
                    if (!BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.CalculateTraverseReinforcement)
                    {
                        lps_str_Horizontal.Visible = false;
                        viewportLayout_PIR.Invalidate();
                    }
                    // The viewport is cleared only in Se2DImage. Dimensions and labels already
                    // in the viewport are not added again.
                    entities = new Entity[]
                    {
                    lps_sb_CIP_Horizontal,
                    lps_sb_PI_CIP_Horizontal,
                    lps_sb_PI_Horizontal,
                    lps_str_Horizontal,
                    lps_C1,
                    lps_CB_CIP_Anchor_Vertical,
                    lps_cb_PI_AnchorPlate_Vertical,
                    lps_sb_PI_CIP_AnchorPlate_Vertical,
                    lps_le_Horizontal,
                    lps_ld_spi_Horizontal,
                    lps_str_Horizontal
                    };

                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(PIReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(PIReinforcement_Diameter);
                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(CIPReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(CIPReinforcement_Diameter);
                }
                else if (_designPreset == DesignPresets.StarterBars)
                {

                    // Starter bars take thickness, end cover, spacing, edge distance and diameter
                    // from the view model, but development length from the LapSplice business
                    // object.
                    ssb_h_Vertical.TextOverride = Convert.ToString(_pIR_LayoutViewModel.Thickness);
                    ssb_c1_Vertical.TextOverride = Convert.ToString(_pIR_LayoutViewModel.BMEndCover);
                    ssb_sb_PI_Horizontal_Anchor.TextOverride = Convert.ToString(_pIR_LayoutViewModel.PIBSpacing);
                    ssb_cb_PI_Vertical.TextOverride = Convert.ToString(_pIR_LayoutViewModel.PIBEdgeDistance);
                    ssb_PIReinforcement_Diameter.Text = Convert.ToString(_pIR_LayoutViewModel.StbnominalDiameter);
                    ssb_ld_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DevelopmentLength);
                    entities = new Entity[]
                    {
                    ssb_sb_PI_Horizontal_Anchor,
                    ssb_h_Vertical,
                    ssb_c1_Vertical,
                    ssb_cb_PI_Vertical,
                    ssb_ld_Vertical
                    };

                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(ssb_PIReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(ssb_PIReinforcement_Diameter);
                }
                else if (_designPreset == DesignPresets.SpecialStructuralWall)
                {
                    // The structural-wall branch also reads development length from the LapSplice
                    // business object; everything else comes from the view model.
                    ssw_ld_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DevelopmentLength);
                    ssw_sb_PI_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.PIBSpacing);
                    ssw_cb_PI_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.PIBEdgeDistance);
                    ssw_h_Vertical.TextOverride = Convert.ToString(_pIR_LayoutViewModel.Thickness);
                    ssw_c1_Vertical.TextOverride = Convert.ToString(_pIR_LayoutViewModel.BMEndCover);
                    ssw_PIRReinforcement_Diameter.Text = Convert.ToString(_pIR_LayoutViewModel.StwnominalDiameter);
                    entities = new Entity[]
                    {
                    ssw_sb_PI_Horizontal,
                    ssw_cb_PI_Horizontal,
                    ssw_h_Vertical,
                    ssw_c1_Vertical,
                    ssw_ld_Vertical
                    };

                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(ssw_PIRReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(ssw_PIRReinforcement_Diameter);
                }
                else if (_designPreset == DesignPresets.ShearDowels)
                {
                    // Shear dowels fill both spacing dimensions, X and Y; the Y one is the field
                    // named ssb_sb_PI_Y_Vertical.
                    ssd_ld_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DevelopmentLength);
                    ssd_ww_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.WallWidth);
                    ssd_c1_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.BMEndCover);
                    ssd_edge_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.PIBEdgeDistance);
                    ssd_sb_PI_X_R_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.SpacingX);
                    ssb_sb_PI_Y_Vertical.TextOverride = Convert.ToString(_pIR_LayoutViewModel.SpacingY);
                    ssd_PIReinforcement_Diameter.Text = Convert.ToString(_pIR_LayoutViewModel.SheardowelsnominalDiameter);
                    entities = new Entity[]
                    {
                    ssd_ww_Horizontal,
                    ssd_c1_Horizontal,
                    ssd_sb_PI_X_R_Horizontal,
                    ssb_sb_PI_Y_Vertical,
                    ssd_edge_Horizontal,
                    ssd_ld_Horizontal
                    };
                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(ssd_PIReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(ssd_PIReinforcement_Diameter);

                }
                else if (_designPreset == DesignPresets.SpecialMomentFrame)
                {
                    // In the moment-frame branch development length comes from the view model
                    // rather than from a business object.
                    spm_ld_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.DevelopmentLength);
                    spm_wc_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.Thickness);
                    spm_sb_PI_Vertical.TextOverride = Convert.ToString(_pIR_LayoutViewModel.PIBSpacing);
                    spm_cb_PI_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.PIBEdgeDistance);
                    spm_PIRReinforcement_Diameter.Text = Convert.ToString(_pIR_LayoutViewModel.SpfwnominalDiameter);
                    entities = new Entity[]
                    {
                    spm_wc_Horizontal,
                    spm_sb_PI_Vertical,
                    spm_cb_PI_Horizontal,
                    spm_ld_Horizontal
                    };
                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(spm_PIRReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(spm_PIRReinforcement_Diameter);
                }
                // Distinct drops the second lps_str_Horizontal in the lap-splice array (11 items,
                // 10 distinct), and the Contains filter skips anything Se2DImage already added, so
                // right after a redraw this adds nothing; it only adds an entity that has left the
                // viewport.
                viewportLayout_PIR.Entities.AddRange(entities.Distinct().Where(en => !viewportLayout_PIR.Entities.Contains(en)).ToArray());
                // Regen shows the new text of the dimensions and labels already in the viewport.
                viewportLayout_PIR.Entities.Regen();
                viewportLayout_PIR.ActiveViewport.Labels.Regen();
                viewportLayout_PIR.Invalidate();
                // The result handler is registered only once a view-model message has been
                // handled, so result messages sent before that are not received here.
                Messenger.Default.Unregister("PIR_Layout1");
                Messenger.Default.Register<PIRResultMessage>("PIR_Layout1", this.OnCalculationResultReceived1);
                LayoutZoomFit(120);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in OnPIRLapSpliceMessageReceived ", ex, new Dictionary<string, object> { ["DesignPreset"] = _designPreset, ["PIRLayoutViewmodel"] = _objpirlayoutviewmodel });
            }
        }

        /// <summary>
        /// This Method Used for OnCalculationResultReceived1
        /// </summary>
        /// <param name="obj"></param>
        private void OnCalculationResultReceived1(PIRResultMessage obj)
        {
            try
            {

                // The traverse toggle is registered here, so it exists only after the first result
                // message has been handled.
                Messenger.Default.Unregister("Installation_viewmodel");
                Messenger.Default.Register<bool>("Installation_viewmodel", this.OnCalculateTraverseReinforcement);
                // The result's lengths are copied into the stored view model, which is non-null
                // here because this handler is registered from the handler that sets it.
                _pIR_LayoutViewModel.DrillingLength = obj.DrillingLength;
                _pIR_LayoutViewModel.DevelopmentLength = obj.DevelopmentLength;
                var ReinforcementShape = Globals.Default.SelectedDesignPreset;
                Entity[] entities = Array.Empty<Entity>();
                // Every lap-splice text in this branch is read from the LapSplice business object,
                // so a result message overwrites the values that the view-model handler wrote.
                if (_designPreset == DesignPresets.LapSplices)
                {
                    lps_le_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DrillingLength);
                    lps_ld_spi_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DevelopmentLength);
                    lps_str_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Str);
                    lps_sb_CIP_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.CIPBSpacing);
                    lps_sb_PI_CIP_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.PIBSpacingPIToCI);
                    lps_str_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Str);
                    lps_CB_CIP_Anchor_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.CIPBEdgeDistance);
                    lps_cb_PI_AnchorPlate_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.PIBEdgeDistance);
                    lps_C1.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.BMEndCover);
                    lps_sb_PI_CIP_AnchorPlate_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.PIBSpacingPIToCI);
                    lps_sb_PI_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.PIBSpacing);
                    CIPReinforcement_Diameter.Text = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.DisplayNominalDiameter);
                    PIReinforcement_Diameter.Text = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedCIPInsertSize.DisplayNominalDiameter);
                    // As in the view-model handler, the traverse dimension can be hidden here but
                    // is never shown again.
                    if (!BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.CalculateTraverseReinforcement)
                    {
                        lps_str_Horizontal.Visible = false;
                        viewportLayout_PIR.Invalidate();
                    }

                    entities = new Entity[]
                    {
                    lps_le_Horizontal,
                    lps_ld_spi_Horizontal,
                    lps_str_Horizontal,
                    lps_sb_CIP_Horizontal,
                    lps_sb_PI_CIP_Horizontal,
                    lps_sb_PI_Horizontal,
                    lps_str_Horizontal,
                    lps_C1,
                    lps_CB_CIP_Anchor_Vertical,
                    lps_cb_PI_AnchorPlate_Vertical,
                    lps_sb_PI_CIP_AnchorPlate_Vertical
                    };
                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(PIReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(PIReinforcement_Diameter);
                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(CIPReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(CIPReinforcement_Diameter);
                }
                else if (_designPreset == DesignPresets.StarterBars)
                {
                    ssb_ld_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DevelopmentLength);
                    // Starter-bar values come from the StarterBar business object, except
                    // development length, which is read from LapSplice.
                    ssb_h_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Thickness);
                    ssb_c1_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.EndCover);
                    ssb_sb_PI_Horizontal_Anchor.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.PI_Spacing);
                    ssb_cb_PI_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.PI_Edge_Distance);
                    // The null-conditional keeps a missing selected insert size from throwing at
                    // this point.
                    ssb_PIReinforcement_Diameter.Text = Convert.ToString(BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.SelectedInsertSize?.DisplayNominalDiameter);

                    entities = new Entity[]
                    {
                    ssb_ld_Vertical,
                    ssb_sb_PI_Horizontal_Anchor,
                    ssb_h_Vertical,
                    ssb_c1_Vertical,
                    ssb_cb_PI_Vertical
                    };
                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(ssb_PIReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(ssb_PIReinforcement_Diameter);
                }
                else if (_designPreset == DesignPresets.SpecialStructuralWall)
                {
                    ssw_ld_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DevelopmentLength);
                    // Structural-wall values come from the SpecialStructuralWall business object,
                    // its YE spacing and edge distance among them, with development length again
                    // from LapSplice.
                    ssw_sb_PI_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.PIBSpacingYE);
                    ssw_cb_PI_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.PIBEdgeDistanceYE);
                    ssw_h_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.BMThickness);
                    ssw_c1_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.BMEndCover);
                    ssw_PIRReinforcement_Diameter.Text = Convert.ToString(BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedInsertSize?.DisplayNominalDiameter);

                    entities = new Entity[]
                    {
                    ssw_ld_Vertical,
                    ssw_sb_PI_Horizontal,
                    ssw_cb_PI_Horizontal,
                    ssw_h_Vertical,
                    ssw_c1_Vertical
                    };
                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(ssw_PIRReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(ssw_PIRReinforcement_Diameter);
                }
                else if (_designPreset == DesignPresets.ShearDowels)
                {
                    ssd_ld_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DevelopmentLength);
                    // Shear-dowel values come from the ShearDowels business object, development
                    // length from LapSplice.
                    ssd_ww_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.WallWidth);
                    ssd_c1_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.EndCover);
                    ssd_edge_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.EdgeDistance);
                    ssd_sb_PI_X_R_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SpacingX);
                    ssb_sb_PI_Y_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SpacingY);
                    ssd_PIReinforcement_Diameter.Text = Convert.ToString(BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedInsertSize?.DisplayNominalDiameter);

                    entities = new Entity[]
                   {
                    ssd_ld_Horizontal,
                    ssd_ww_Horizontal,
                    ssd_c1_Horizontal,
                    ssd_sb_PI_X_R_Horizontal,
                    ssb_sb_PI_Y_Vertical,
                    ssd_edge_Horizontal
                   };
                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(ssd_PIReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(ssd_PIReinforcement_Diameter);
                }
                else if (_designPreset == DesignPresets.SpecialMomentFrame)
                {
                    // Development length comes from the view model, which the lines above just set
                    // from the result message; the other moment-frame values come from the
                    // SpecialMomentFrame business object.
                    spm_ld_Horizontal.TextOverride = Convert.ToString(_pIR_LayoutViewModel.DevelopmentLength);
                    spm_wc_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.WallThickness);
                    spm_sb_PI_Vertical.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Spacing);
                    spm_cb_PI_Horizontal.TextOverride = Convert.ToString(BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.EdgeDistance);
                    spm_PIRReinforcement_Diameter.Text = Convert.ToString(BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedInsertSize?.DisplayNominalDiameter);

                    entities = new Entity[]
                    {
                    spm_ld_Horizontal,
                    spm_wc_Horizontal,
                    spm_sb_PI_Vertical,
                    spm_cb_PI_Horizontal
                    };
                    if (!viewportLayout_PIR.ActiveViewport.Labels.Contains(spm_PIRReinforcement_Diameter)) viewportLayout_PIR.ActiveViewport.Labels.Add(spm_PIRReinforcement_Diameter);
                }
                // Same de-duplication as in the view-model handler: each entity is added once and
                // only if the viewport lacks it.
                viewportLayout_PIR.Entities.AddRange(entities.Distinct().Where(en => !viewportLayout_PIR.Entities.Contains(en)).ToArray());
                // Regen shows the new text of the dimensions and labels already in the viewport.
                viewportLayout_PIR.Entities.Regen();
                viewportLayout_PIR.ActiveViewport.Labels.Regen();
                // The view is refitted to the updated dimensions and labels.
                viewportLayout_PIR.Invalidate();
                LayoutZoomFit(120);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in OnCalculationResultReceived1 ", ex, new Dictionary<string, object> { ["DesignPreset"] = _designPreset, ["DrillingLength"] = obj?.DrillingLength, ["DevelopmentLength"] = obj?.DevelopmentLength });
            }
        }
        #endregion

        #region Method To Draw 2D image
        /// <summary>
        /// This Method Used for Se2DImage
        /// </summary>
        /// <param name="designPreset"></param>
        public void Se2DImage(DesignPresets designPreset)
        {
            try
            {
               // Entities and labels are both cleared, so every dimension and label of the
               // previous diagram leaves the viewport, although the fields keep referring to them
               // until a diagram method replaces them.
               viewportLayout_PIR.Entities.Clear();
            viewportLayout_PIR.ActiveViewport.Labels.Clear();
            // The preset is stored before drawing because both message handlers branch on it.
            _designPreset = designPreset;
            switch (designPreset)
            {
                case DesignPresets.LapSplices:
                ShowLapSliceDiagram(viewportLayout_PIR);
                break;
                case DesignPresets.ShearDowels:
                ShowShearDowelsDialgram(viewportLayout_PIR);
                break;
                case DesignPresets.SpecialMomentFrame:
                ShowSPMomentDialgram(viewportLayout_PIR);
                break;
                case DesignPresets.SpecialStructuralWall:
                ShowSPStructuralDialgram(viewportLayout_PIR);
                break;
                case DesignPresets.StarterBars:
                ShowStarterBarsDialgram(viewportLayout_PIR);
                break;
                // An unlisted preset falls back to the lap-splice drawing, but _designPreset keeps
                // the unlisted value, so the message handlers match no branch and write no values.
                default:
                ShowLapSliceDiagram(viewportLayout_PIR);
                    break;
            }
            viewportLayout_PIR.Invalidate();
            // Zoom stays off; SetView to Top makes the XY drawing face the camera, and the last
            // fit brings the whole picture into view.
            viewportLayout_PIR.ActiveViewport.Zoom.Enabled = false;
            viewportLayout_PIR.SetView(viewType.Top,false,false,0,false);
            viewportLayout_PIR.Invalidate();
            LayoutZoomFit(120);
        }
        catch (Exception ex)
{
    applicationLogger.ErrorAsync("PIR- Error in Se2DImage ", ex, new Dictionary<string, object> { ["DesignPreset"] = designPreset });
}
        }

        /// <summary>
        /// Picturetopl entity
        /// </summary>
        /// <param name="PIR_Image">input param</param>
        public Picture Pictureplot(System.Drawing.Image PIR_Image)
        {
            try
            {
                // Draw picture
                Point3D p1 = new Point3D(0, 0, 0);
                // These three points lie on the XY plane: origin at zero, x along (100, 0, 0) and
                // y toward (0, 20, 0). They shadow the fields of the same name, and SetPlane
                // copies them into those fields.
                Point3D p2 = new Point3D(100, 0, 0);
                Point3D p3 = new Point3D(0, 20, 0);

                SetPlane(p1, p2, p3);

                using (MemoryStream ms = new MemoryStream())
                {
                    PIR_Image.Save(ms, ImageFormat.Jpeg);
                }

                // The picture is 270 by 162 drawing units on that plane, built from the image's
                // bytes.
                Picture pic3 = new Picture(plane, 270, 162, devDept.Eyeshot.Control.Extensions.ToByteArray(PIR_Image));
                // The picture is shifted by (-130, -45, 0). Dimensions, leaders and labels in the
                // diagram methods use hard-coded coordinates in this same frame, so moving or
                // resizing the picture means moving all of them too.
                pic3.Translate(-65 - 65, -22 - 23, 0);
                // No edge, no lighting and not selectable, so it shows as a flat backdrop and a
                // click on it selects nothing.
                pic3.DrawEdge = false;
                pic3.Lighted = false;
                pic3.Selectable = false;
                return pic3;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in Pictureplot ", ex);
                // Returns null after logging, and the diagram method puts that value into its
                // entity array unchanged.
                return null;
            }

        }
        /// <summary>
        /// show lap splis daigram event
        /// </summary>
        /// <param name="viewportIn"></param>
        /// <returns></returns>
        public int ShowLapSliceDiagram(Design viewportIn)
        {
            // res starts at 0 and nothing changes it, so the method returns 0 whether drawing
            // succeeds or fails.
            int res = 0;
            try
            {
                
                // Each dimension is built at local coordinates, tagged with a LineTypeName
                // constant that SelectionChanged and the popup mask read to tell which value it
                // shows, and then translated over the picture. Example: this one spans (0, 10) to
                // (123, -8) with its line at (61, -30); moving by (-108, 12, 1) puts it from
                // (-108, 22) to (15, 4), one unit above the picture's plane.
                lps_le_Horizontal = PutHorizontalLinearDim(new Point2D(0, +10.00), new Point2D(123.00, -8.00), new Point2D(61, -30));
                lps_le_Horizontal.LineTypeName = Constants.Const_DrillingLength;
                // Drilling and development length are not selectable, matching SelectionChanged,
                // which never opens the popup for those two tags.
                lps_le_Horizontal.Selectable = false;
                // Text starts as "0" until a message handler writes the real value.
                lps_le_Horizontal.TextOverride = "0";
                lps_le_Horizontal.Translate(-108.00, +12.00, 1);

                lps_ld_spi_Horizontal = PutHorizontalLinearDim(new Point2D(0, +10.00), new Point2D(110.00, -3.00), new Point2D(55, -20));
                lps_ld_spi_Horizontal.LineTypeName = Constants.Const_DevelopmentLength;
                lps_ld_spi_Horizontal.Selectable = false;
                lps_ld_spi_Horizontal.TextOverride = "0";
                lps_ld_spi_Horizontal.Translate(-108.00, +12.00, 1);

                lps_sb_CIP_Horizontal = PutHorizontalLinearDim(new Point2D(0, +3.00), new Point2D(40, 3.00), new Point2D(20, -20));
                lps_sb_CIP_Horizontal.LineTypeName = Constants.Const_CIPBSpacing;
                lps_sb_CIP_Horizontal.TextOverride = "0";
                // Input dimensions are selectable, so a click selects them and SelectionChanged
                // opens the popup for them.
                lps_sb_CIP_Horizontal.Selectable = true;
                lps_sb_CIP_Horizontal.Translate(65 - 1, 10 + 1, +1);

                lps_sb_PI_CIP_Horizontal = PutHorizontalLinearDim(new Point2D(0, +3.00), new Point2D(13, 12.00), new Point2D(12, -20));
                lps_sb_PI_CIP_Horizontal.LineTypeName = Constants.Const_PIBSpacingPIToCI;
                lps_sb_PI_CIP_Horizontal.TextOverride = "0";
                lps_sb_PI_CIP_Horizontal.Selectable = true;
                lps_sb_PI_CIP_Horizontal.Translate(65 + 39, 10 + 1, +1);

                lps_sb_PI_Horizontal = PutHorizontalLinearDim(new Point2D(0, -10.00), new Point2D(40, -10.00), new Point2D(+20, +20));
                lps_sb_PI_Horizontal.LineTypeName = Constants.Const_PIBSpacing;
                lps_sb_PI_Horizontal.TextOverride = "0";
                lps_sb_PI_Horizontal.Selectable = true;
                lps_sb_PI_Horizontal.Translate(65 + 11, 50 + 10, +1);

                // The traverse-reinforcement dimension; OnCalculateTraverseReinforcement toggles
                // it, and the message handlers hide it when CalculateTraverseReinforcement is off.
                lps_str_Horizontal = PutHorizontalLinearDim(new Point2D(0, -1.00), new Point2D(14, -1.00), new Point2D(-3, +20));
                lps_str_Horizontal.LineTypeName = Constants.Const_RPIRStr;
                lps_str_Horizontal.TextOverride = "0";
                lps_str_Horizontal.Selectable = true;
                lps_str_Horizontal.Translate(-65 - 23, 65 + 1, +1);

                lps_C1 = PutHorizontalLinearDim(new Point2D(0, -9.00), new Point2D(13, -9.00), new Point2D(12, -20));
                lps_C1.LineTypeName = Constants.Const_BMEndCover;
                lps_C1.TextOverride = "0";
                lps_C1.Selectable = true;
                lps_C1.Translate(2, 10 + 2, +1);

                // Vertical dimensions come from PutVerticalLinearDim, whose plane is turned a
                // quarter turn so the dimension measures along world Y.
                lps_CB_CIP_Anchor_Vertical = PutVerticalLinearDim(new Point3D(+10, -6, 0), new Point3D(0, 6, 0), new Point3D(-7, +5, 0));
                lps_CB_CIP_Anchor_Vertical.LineTypeName = Constants.Const_CIPBEdgeDistance;
                lps_CB_CIP_Anchor_Vertical.TextOverride = "0";
                lps_CB_CIP_Anchor_Vertical.Selectable = true;
                lps_CB_CIP_Anchor_Vertical.Translate(51, 63, +1);

                lps_cb_PI_AnchorPlate_Vertical = PutVerticalLinearDim(new Point3D(-10, -11, 0), new Point3D(0, 10, 0), new Point3D(7, 0, 0));
                lps_cb_PI_AnchorPlate_Vertical.LineTypeName = Constants.Const_PIBEdgeDistance;
                lps_cb_PI_AnchorPlate_Vertical.Translate(129, 59, +1);
                lps_cb_PI_AnchorPlate_Vertical.Selectable = true;
                lps_cb_PI_AnchorPlate_Vertical.TextOverride = "0";

                lps_sb_PI_CIP_AnchorPlate_Vertical = PutVerticalLinearDim(new Point3D(+23, -5, 0), new Point3D(0, 5, 0), new Point3D(-7, -5, 0));
                lps_sb_PI_CIP_AnchorPlate_Vertical.LineTypeName = Constants.Const_PIBSpacingPIToCI;
                lps_sb_PI_CIP_AnchorPlate_Vertical.TextOverride = "0";
                lps_sb_PI_CIP_AnchorPlate_Vertical.Selectable = true;
                lps_sb_PI_CIP_AnchorPlate_Vertical.Translate(51, 52, +1);

                // anchor plate
                Leader anchorplat = new Leader(Plane.XY,
                                 new Point3D() { X = 0, Y = 0, Z = 0 },
                                 new Point3D() { X = 0, Y = 20 + 40, Z = 0 },
                                 new Point3D() { X = 0, Y = 0, Z = 0 }
                                 );

                // Each diameter callout is an arrowed leader, a dotted horizontal line at its top
                // and a text label just past the line's end. Here the leader reaches (0, 60) and
                // is moved by (32, 50), so its top is at (32, 110); line c, 30 long, moved to (32,
                // 110), ends at (62, 110); the label sits at (65, 108).
                anchorplat.Arrowhead = arrowheadType.Filled;
                anchorplat.ArrowheadSize = 5;
                anchorplat.ColorMethod = colorMethodType.byEntity;
                anchorplat.Color = Color.Black;
                anchorplat.Translate(32, 25 + 10 + 15, 1);

                // anchor plate
                Line c = new Line(new Segment2D(
                                new devDept.Geometry.Point2D(30, +0),
                                new devDept.Geometry.Point2D(+0, +0)));
                // Uses the "DottedLine" type registered in the constructor; byEntity lets the
                // black color set on the line take effect.
                c.LineTypeName = "DottedLine";
                c.ColorMethod = colorMethodType.byEntity;
                c.Color = Color.Black;
                c.Translate(32, 110, 1);
                //diameter start bar
                string effectiveMaterialArea = string.Format("0.2", string.Empty);
                var textPos1 = new Point3D(65, 108, 0);
                // The label's font is built from this control's own font family, style, weight and
                // size.
                Font f1 = UtilityEx.GetFont(this.FontFamily, this.FontStyle, this.FontWeight, this.FontSize, 1f);
                // Labels go into the viewport's label list, not the entity list. Each diagram
                // method creates new ones; the message handlers add them only when missing.
                CIPReinforcement_Diameter = new devDept.Eyeshot.Control.Labels.LeaderAndText(textPos1, "0", f1, System.Drawing.Color.Black, 0, 0);

                // anchor plate
                Leader anchorplat1 = new Leader(Plane.XY,
                                new Point3D() { X = 0, Y = 0, Z = 0 },
                                new Point3D() { X = 0, Y = 20 + 50, Z = 0 },
                                new Point3D() { X = 0, Y = 0, Z = 0 }
                                );

                // Second callout: the leader reaches (0, 70) and is moved by (-5, 60), so its top
                // is at (-5, 130); line d, 40 long, runs from there to (35, 130), and the label is
                // at (36, 128).
                anchorplat1.Arrowhead = arrowheadType.Filled;
                anchorplat1.ArrowheadSize = 5;
                anchorplat1.ColorMethod = colorMethodType.byEntity;
                anchorplat1.Color = Color.Black;
                anchorplat1.Translate(65-70, 60, 1);


                // anchor plate
                Line d = new Line(new Segment2D(
                                new devDept.Geometry.Point2D(40, +0 ),
                                new devDept.Geometry.Point2D(+0,+0 )));
                d.LineTypeName = "DottedLine";
                d.ColorMethod = colorMethodType.byEntity;
                d.Color = Color.Black;
                d.Translate(65-70, 130, 1);

                //diameter start bar
                string effectiveMaterialArea1 = string.Format("0.2", string.Empty);
                var textPos2 = new Point3D(36, 128, 0);
                Font f2 = UtilityEx.GetFont(this.FontFamily, this.FontStyle, this.FontWeight, this.FontSize, 1f);
                PIReinforcement_Diameter = new devDept.Eyeshot.Control.Labels.LeaderAndText(textPos2, "0", f2, System.Drawing.Color.Black, 0, 0);
                //draw plan2d image
                var entities = new Entity[]
                {
                Pictureplot(Resource.anchor_tech_rebar_alts_2_lap_splice_b_no_text_1000x700),
                lps_le_Horizontal,
                lps_ld_spi_Horizontal,
                lps_sb_CIP_Horizontal,
                lps_sb_PI_CIP_Horizontal,
                lps_sb_PI_Horizontal,
                lps_str_Horizontal,
                lps_C1,
                lps_CB_CIP_Anchor_Vertical,
                lps_cb_PI_AnchorPlate_Vertical,
                lps_sb_PI_CIP_AnchorPlate_Vertical,
                anchorplat,
                c,
                anchorplat1,
                d
                };
                // Se2DImage always passes viewportLayout_PIR here, which is the viewport the
                // message handlers later update through the same fields.
                viewportIn.Entities.AddRange(entities);
                viewportIn.ActiveViewport.Labels.Add(PIReinforcement_Diameter);
                viewportIn.ActiveViewport.Labels.Add(CIPReinforcement_Diameter);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in ShowLapSliceDiagram ", ex);
            }
            return res;
        }

        /// <summary>
        /// /show starter bards dialgram
        /// </summary>
        /// <param name="vieportIn"></param>
        /// <returns></returns>
        public int ShowStarterBarsDialgram(Design vieportIn)
        {
            // Same pattern as the lap-splice diagram: tagged dimensions, one diameter callout and
            // one label at fixed coordinates, returning 0 in every case.
            int res = 0;
            try
            {

                // Example: the spacing dimension spans (0, 0) to (44, 0) with its line at (22,
                // -33); moving by (63, 14, 10) puts it from (63, 14) to (107, 14), ten units above
                // the picture.
                ssb_sb_PI_Horizontal_Anchor = PutHorizontalLinearDim(new Point2D(0, 0), new Point2D(44, 0), new Point2D(22, -33));
                ssb_sb_PI_Horizontal_Anchor.LineTypeName = Constants.Const_PIBSpacing;
                ssb_sb_PI_Horizontal_Anchor.TextOverride = "0";
                ssb_sb_PI_Horizontal_Anchor.Translate(35 + 28, 15 - 1, 10);

                // The vertical dimensions here start at z = 0 or 1 and are all lifted by 10
                // through their Translate calls.
                ssb_h_Vertical = PutVerticalLinearDim(new Point3D(0, -30, 1), new Point3D(0, 29.5, 1), new Point3D(-12, 0, 1));
                ssb_h_Vertical.LineTypeName = Constants.Const_Thickness;
                ssb_h_Vertical.TextOverride = "0";
                ssb_h_Vertical.Translate(-90 -25, -6.2, 10);

                // Development length is not selectable, so no popup opens for it.
                ssb_ld_Vertical = PutVerticalLinearDim(new Point3D(-45, -28, 0), new Point3D(0.5, +26, 0), new Point3D(15, 0, 0));
                ssb_ld_Vertical.LineTypeName = Constants.Const_DevelopmentLength; ;
                ssb_ld_Vertical.Selectable = false;
                ssb_ld_Vertical.TextOverride = "0";
                ssb_ld_Vertical.Translate(8.5, -2.55, 10);

                ssb_c1_Vertical = PutVerticalLinearDim(new Point3D(+1, -3, 0), new Point3D(-45, 2.8, 0), new Point3D(15, -10, 0));
                ssb_c1_Vertical.LineTypeName = Constants.Const_BMEndCover;
                ssb_c1_Vertical.TextOverride = "0";
                ssb_c1_Vertical.Translate(8.5, -33.25, 10);

                ssb_cb_PI_Vertical = PutVerticalLinearDim(new Point3D(14, -14, 1), new Point3D(-3, 14, 1), new Point3D(-20, 0, 1));
                ssb_cb_PI_Vertical.LineTypeName = Constants.Const_PIBEdgeDistance;
                ssb_cb_PI_Vertical.TextOverride = "0";
                ssb_cb_PI_Vertical.Translate(36 + 9, 13 + 55, 10);

                //diameter start bar
                Leader diameter = new Leader(Plane.XY,
                                 new Point3D() { X = 0, Y = 0, Z = 0 },
                                new Point3D() { X = 0, Y = 20 + 10, Z = 0 },
                               new Point3D() { X = 0, Y = 0, Z = 0 });
                // Callout: the leader, 30 long, is moved by (-72, 82), so its top is at (-72,
                // 112); line c runs from there to (-42, 112), and the label sits at (-41, 110).
                diameter.LineTypeName = Constants.Const_PIReinforcementdiamenter;
                diameter.Arrowhead = arrowheadType.Filled;
                diameter.ArrowheadSize = 5;
                diameter.ColorMethod = colorMethodType.byEntity;
                diameter.Color = Color.Black;
                diameter.Translate(-84 + 12, 82, 1);

                Line c = new Line(new Segment2D(new Point3D(+30, +0, 0), new Point3D(0, +0, 0)));
                c.LineTypeName = "DottedLine";
                c.ColorMethod = colorMethodType.byEntity;
                c.Color = System.Drawing.Color.Black;
                c.Translate(-84 + 12, 112, 1);

                //diameter start bar
                string effectiveMaterialArea = string.Format("0.2", string.Empty);
                var textPos1 = new Point3D(-30 - 11, 110, 0);
                Font f1 = UtilityEx.GetFont(this.FontFamily, this.FontStyle, this.FontWeight, this.FontSize, 1f);
                ssb_PIReinforcement_Diameter = new devDept.Eyeshot.Control.Labels.LeaderAndText(textPos1, "0", f1, System.Drawing.Color.Black, 0, 0);

                //draw plan2d image
                var entities = new Entity[]
                {
                Pictureplot(Resource.anchor_tech_rebar_alts_2_starter_bars_1000x700),
                ssb_sb_PI_Horizontal_Anchor,
                ssb_h_Vertical,
                ssb_ld_Vertical,
                ssb_c1_Vertical,
                ssb_cb_PI_Vertical,
                diameter,
                c
                };
                vieportIn.Entities.AddRange(entities);
                vieportIn.ActiveViewport.Labels.Add(ssb_PIReinforcement_Diameter);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in ShowStarterBarsDialgram ", ex);
            }
            return res;
        }

        /// <summary>
        /// show sheared dowel dialgram
        /// </summary>
        /// <param name="vieportIn"></param>
        /// <returns></returns>
        public int ShowShearDowelsDialgram(Design vieportIn)
        {
            int res = 0;
            try
            {
                // This development-length dimension is not marked unselectable here;
                // SelectionChanged marks it unselectable the first time it is found selected and
                // opens no popup for it.
                ssd_ld_Horizontal = PutHorizontalLinearDim(new Point2D(0, -12), new Point2D(43, -7), new Point2D(22, -10 + 10));
                ssd_ld_Horizontal.LineTypeName = Constants.Const_DevelopmentLength; ;
                ssd_ld_Horizontal.TextOverride = "0";
                ssd_ld_Horizontal.Translate(-100, 93, 10);

                // The wall-width span runs 55 units at y = 4.75; moving by (-112, -19, 10) puts it
                // from (-112, -14.25) to (-57, -14.25).
                ssd_ww_Horizontal = PutHorizontalLinearDim(new Point2D(0, 4.75), new Point2D(55, 4.75), new Point2D(28, -10));
                ssd_ww_Horizontal.LineTypeName = Constants.Const_WallWidth;
                ssd_ww_Horizontal.TextOverride = "0";
                ssd_ww_Horizontal.Translate(-112, -19, 10);

                ssd_c1_Horizontal = PutHorizontalLinearDim(new Point2D(0, -7), new Point2D(11.8, -7), new Point2D(-6, -10 + 10));
                ssd_c1_Horizontal.LineTypeName = Constants.Const_BMEndCover;
                ssd_c1_Horizontal.Translate(-111.8, 93, 10);
                ssd_c1_Horizontal.TextOverride = "0";
                // ssd_c1_Horizontal and ssd_edge_Horizontal, the two shortest spans here at about
                // 11.8 and 13.25 units, draw their arrows outside the extension lines.
                ssd_c1_Horizontal.ArrowsLocation = elementPositionType.Outside;

                ssd_sb_PI_X_R_Horizontal = PutHorizontalLinearDim(new Point2D(0, 14), new Point2D(46, 14), new Point2D(23, -20));
                ssd_sb_PI_X_R_Horizontal.LineTypeName = Constants.Const_PIBSpacingX;
                ssd_sb_PI_X_R_Horizontal.TextOverride = "0";
                ssd_sb_PI_X_R_Horizontal.Translate(18 + 45, -10, 10);

                ssd_edge_Horizontal = PutHorizontalLinearDim(new Point2D(0.5, -1), new Point2D(13.75, 4), new Point2D(0, +20));
                ssd_edge_Horizontal.LineTypeName = Constants.Const_PIBEdgeDistance;
                ssd_edge_Horizontal.TextOverride = "0";
                ssd_edge_Horizontal.Translate(95 + 12 + 1, 80, 10);
                ssd_edge_Horizontal.ArrowsLocation = elementPositionType.Outside;

                //diameter start bar
                Leader diameter = new Leader(Plane.XY,
                                 new Point3D() { X = 0, Y = 0, Z = 0 },
                                new Point3D() { X = 0, Y = 20 + 10, Z = 0 },
                               new Point3D() { X = 0, Y = 0, Z = 0 });
                // Callout: the leader, 30 long, is moved by (-32, 82), so its top is at (-32,
                // 112); line c ends at (-2, 112), and the label sits at (-1, 110).
                diameter.LineTypeName = Constants.Const_PIReinforcementdiamenter;
                diameter.Arrowhead = arrowheadType.Filled;
                diameter.ArrowheadSize = 5;
                diameter.ColorMethod = colorMethodType.byEntity;
                diameter.Color = Color.Black;
                diameter.Translate(-32, 82, 1);

                Line c = new Line(new Segment2D(new Point3D(+30, +0, 0), new Point3D(0, +0, 0)));
                c.LineTypeName = "DottedLine";
                c.ColorMethod = colorMethodType.byEntity;
                c.Color = System.Drawing.Color.Black;
                c.Translate(-32, 112, 1);

                //diameter start bar
                var textPos1 = new Point3D(-1, 110, 0);
                Font f1 = UtilityEx.GetFont(this.FontFamily, this.FontStyle, this.FontWeight, this.FontSize, 1f);
                ssd_PIReinforcement_Diameter = new devDept.Eyeshot.Control.Labels.LeaderAndText(textPos1, "0", f1, System.Drawing.Color.Black, 0, 0);

                // The Y spacing dimension belongs to this diagram despite its prefix; its
                // Const_PIBSpacingY tag gives the popup a mask of its own, separate from the X
                // spacing.
                ssb_sb_PI_Y_Vertical = PutVerticalLinearDim(new Point3D(0, -17, 15), new Point3D(0, 18, 15), new Point3D(20, 0, 2));
                ssb_sb_PI_Y_Vertical.LineTypeName = Constants.Const_PIBSpacingY;
                ssb_sb_PI_Y_Vertical.TextOverride = "0";
                ssb_sb_PI_Y_Vertical.Translate(100 - 5 + 12, 22, 10);

                //draw plan2d image
                var entities = new Entity[]
                {
                Pictureplot(Resource.anchor_tech_rebar_alts_2_shear_dowels_b_1000x700),
                ssd_ld_Horizontal,
                ssd_ww_Horizontal,
                ssd_c1_Horizontal,
                ssd_sb_PI_X_R_Horizontal,
                ssb_sb_PI_Y_Vertical,
                ssd_edge_Horizontal,
                diameter,
                c
                };
                vieportIn.Entities.AddRange(entities);
                vieportIn.ActiveViewport.Labels.Add(ssd_PIReinforcement_Diameter);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in ShowShearDowelsDialgram ", ex);
            }
            return res;
        }

        /// <summary>
        /// show special moan daigram
        /// </summary>
        /// <param name="vieportIn"></param>
        /// <returns></returns>
        public int ShowSPMomentDialgram(Design vieportIn)
        {
            // Same pattern for the moment-frame diagram; its width dimension is tagged
            // Const_Thickness, so the popup sends it under the same name as the other thickness
            // dimensions.
            int res = 0;
            try
            {

                spm_wc_Horizontal = PutHorizontalLinearDim(new Point2D(0.5, 0), new Point2D(78, 0), new Point2D(37, -20));
                spm_wc_Horizontal.LineTypeName = Constants.Const_Thickness;
                spm_wc_Horizontal.Translate(-47, -10, 10);
                spm_wc_Horizontal.TextOverride = "0";

                // Development length, spanning (0, -17) to (99.83, 23), is not selectable and gets
                // no popup.
                spm_ld_Horizontal = PutHorizontalLinearDim(new Point2D(0, -17), new Point2D(99.83, +23), new Point2D(47, 30));
                spm_ld_Horizontal.LineTypeName = Constants.Const_DevelopmentLength; ;
                spm_ld_Horizontal.Selectable = false;
                spm_ld_Horizontal.TextOverride = "0";
                spm_ld_Horizontal.Translate(-69, 60, 10);

                spm_cb_PI_Horizontal = PutHorizontalLinearDim(new Point2D(-0.5, 1), new Point2D(12, -11), new Point2D(-5, -20));
                spm_cb_PI_Horizontal.LineTypeName = Constants.Const_PIBEdgeDistance;
                spm_cb_PI_Horizontal.TextOverride = "0";
                spm_cb_PI_Horizontal.Translate(33+60 + 28, 27, 10);

                // Vertical spacing between y = 8 and y = -7, 15 units apart, moved by (121, 36,
                // 10) to the right of the picture.
                spm_sb_PI_Vertical = PutVerticalLinearDim(new Point3D(0, 8, 0), new Point3D(0, -7, 0), new Point3D(18, 8, 0));
                spm_sb_PI_Vertical.LineTypeName = Constants.Const_PIBSpacing;
                spm_sb_PI_Vertical.TextOverride = "0";
                spm_sb_PI_Vertical.Translate(33 + 60 + 28, 21 + 15, 10);

                //diameter start bar
                Leader diameter = new Leader(Plane.XY,
                                 new Point3D() { X = 0, Y = 0, Z = 0 },
                                new Point3D() { X = 0, Y = 60, Z = 0 },
                               new Point3D() { X = 0, Y = 0, Z = 0 });
                // Callout: the leader, 60 long, is moved by (44, 47), so its top is at (44, 107);
                // line c ends at (74, 107), and the label sits at (75, 104).
                diameter.LineTypeName = Constants.Const_PIReinforcementdiamenter;
                diameter.Arrowhead = arrowheadType.Filled;
                diameter.ArrowheadSize = 5;
                diameter.ColorMethod = colorMethodType.byEntity;
                diameter.Color = Color.Black;
                diameter.Translate(44, 21 + 10 + 16, 1);

                Line c = new Line(new Segment2D(new Point3D(30, +0, 0), new Point3D(0, +0, 0)));
                c.LineTypeName = "DottedLine";
                c.ColorMethod = colorMethodType.byEntity;
                c.Color = System.Drawing.Color.Black;
                c.Translate(44, 107, 1);

                //diameter start bar
                string effectiveMaterialArea = string.Format("0.2", string.Empty);
                var textPos1 = new Point3D(75, 104, 0);
                Font f1 = UtilityEx.GetFont(this.FontFamily, this.FontStyle, this.FontWeight, this.FontSize, 1f);
                spm_PIRReinforcement_Diameter = new devDept.Eyeshot.Control.Labels.LeaderAndText(textPos1, "0", f1, System.Drawing.Color.Black, 0, 0);

                //draw plan2d image
                var entities = new Entity[]
                {
                Pictureplot(Resource.anchor_tech_rebar_alts_2_special_moment_frame_1000x700),
                spm_wc_Horizontal,
                spm_ld_Horizontal,
                spm_sb_PI_Vertical,
                spm_cb_PI_Horizontal,
                diameter,
                c
                };
                vieportIn.Entities.AddRange(entities);
                vieportIn.ActiveViewport.Labels.Add(spm_PIRReinforcement_Diameter);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in ShowSPMomentDialgram ", ex);
            }
            return res;
        }

        /// <summary>
        /// sow sp structure dialgram
        /// </summary>
        /// <param name="vieportIn"></param>
        /// <returns></returns>
        public int ShowSPStructuralDialgram(Design vieportIn)
        {
            // Same pattern for the structural-wall diagram.
            int res = 0;
            try
            {

                // Every dimension's text is overridden, so its geometric span only decides where
                // the arrows and extension lines are drawn.
                ssw_cb_PI_Horizontal = PutHorizontalLinearDim(new Point2D(0, 0), new Point2D(25, 8), new Point2D(27, -20));
                ssw_cb_PI_Horizontal.LineTypeName = Constants.Const_PIBEdgeDistance;
                ssw_cb_PI_Horizontal.TextOverride = "0";
                ssw_cb_PI_Horizontal.Translate(-120, -19.75, 10);

                ssw_sb_PI_Horizontal = PutHorizontalLinearDim(new Point2D(0, 10), new Point2D(35.0, 9.6), new Point2D(17, -19));
                ssw_sb_PI_Horizontal.LineTypeName = Constants.Const_PIBSpacing;
                ssw_sb_PI_Horizontal.TextOverride = "0";
                ssw_sb_PI_Horizontal.Translate(-60, -21.5, 10);

                ssw_h_Vertical = PutVerticalLinearDim(new Point3D(+1, -22, 0), new Point3D(1, 22.5, 0), new Point3D(12, 0, 0));
                ssw_h_Vertical.LineTypeName = Constants.Const_Thickness;
                ssw_h_Vertical.TextOverride = "0";
                ssw_h_Vertical.Translate(127, 0.75, 10);

                // Development length is not selectable, so no popup opens for it.
                ssw_ld_Vertical = PutVerticalLinearDim(new Point3D(21, -18, 0), new Point3D(0, 17.5, 0), new Point3D(-10, 0, 0));
                ssw_ld_Vertical.LineTypeName = Constants.Const_DevelopmentLength; ;
                ssw_ld_Vertical.Selectable = false;
                ssw_ld_Vertical.TextOverride = "0";
                ssw_ld_Vertical.Translate(-118, 3.5+2, 10);

                ssw_c1_Vertical = PutVerticalLinearDim(new Point3D(-1, -4, 0), new Point3D(0, 4.5, 0), new Point3D(-10, -5, 0));
                ssw_c1_Vertical.LineTypeName = Constants.Const_BMEndCover;
                ssw_c1_Vertical.TextOverride = "0";
                ssw_c1_Vertical.Translate(-118, -17.25, 10);

                //diameter start bar
                Leader diameter = new Leader(Plane.XY,
                                 new Point3D() { X = 0, Y = 0, Z = 0 },
                                new Point3D() { X = 0, Y = 30 + 10, Z = 0 },
                               new Point3D() { X = 0, Y = 0, Z = 0 });
                // Callout: the leader, 40 long, is moved by (46, 73), so its top is at (46, 113);
                // line c ends at (76, 113), and the label sits at (77, 111).
                diameter.LineTypeName = Constants.Const_PIReinforcementdiamenter;
                diameter.Arrowhead = arrowheadType.Filled;
                diameter.ArrowheadSize = 5;
                diameter.ColorMethod = colorMethodType.byEntity;
                diameter.Color = Color.Black;
                diameter.Translate(46, 73, 1);

                Line c = new Line(new Segment2D(new Point3D(30, +0, 0), new Point3D(0, +0, 0)));
                c.LineTypeName = "DottedLine";
                c.ColorMethod = colorMethodType.byEntity;
                c.Color = System.Drawing.Color.Black;
                c.Translate(46, 113, 1);

                //diameter start bar
                string effectiveMaterialArea = string.Format("0.2", string.Empty);
                var textPos1 = new Point3D(77, 111, 0);
                Font f1 = UtilityEx.GetFont(this.FontFamily, this.FontStyle, this.FontWeight, this.FontSize, 1f);
                ssw_PIRReinforcement_Diameter = new devDept.Eyeshot.Control.Labels.LeaderAndText(textPos1, "0", f1, System.Drawing.Color.Black, 0, 0);

                //draw plan2d image
                var entities = new Entity[]
                {
                Pictureplot(Resource.anchor_tech_rebar_alts_2_special_structural_wall_1000x700),
                ssw_sb_PI_Horizontal,
                ssw_cb_PI_Horizontal,
                ssw_h_Vertical,
                ssw_ld_Vertical,
                ssw_c1_Vertical,
                diameter,
                c
                };
                vieportIn.Entities.AddRange(entities);
                vieportIn.ActiveViewport.Labels.Add(ssw_PIRReinforcement_Diameter);

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in ShowSPStructuralDialgram ", ex);
            }
            return res;
        }

        public LinearDim PutHorizontalLinearDim(Point2D point1, Point2D point2, Point2D point3)
        {
            try
            {
                // Builds the dimension on the world XY plane from the two measured points and a
                // point for the dimension line, with text height 7. On failure it logs and returns
                // null, and the caller's next property set on that null throws inside the caller's
                // own try.
                LinearDim linear = new LinearDim(Plane.XY, point1, point2, point3, 7);
                // byEntity makes the dimension use its own color.
                linear.ColorMethod = colorMethodType.byEntity;
                return linear;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in PutHorizontalLinearDim ", ex, new Dictionary<string, object> { ["point1"] = point1, ["point2"] = point2, ["point3"] = point3 });
                return null;
            }
        }

        public LinearDim PutVerticalLinearDim(Point3D point1, Point3D point2, Point3D point3)
        {
            try
            {
                // A quarter turn about Z through the origin points the plane's x axis along world
                // Y, so the dimension measures vertically. Unlike the horizontal helper, this sets
                // Selectable and leaves ColorMethod alone.
                Plane plane = Plane.XY;
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                LinearDim linear = new LinearDim(plane, point1, point2, point3, 7);
                linear.Selectable = true;
                return linear;

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in PutVerticalLinearDim ", ex, new Dictionary<string, object> { ["point1"] = point1, ["point2"] = point2, ["point3"] = point3 });
                return null;
            }
        }
        #endregion
        #region dimvalue editvalue changed event
        /// <summary>
        /// VALIDATION FOR EDIT VALUE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DimValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            applicationLogger.LogEvent("DimValue_PreviewTextInput", null);
            Regex regex = null;
            // The pattern follows the current culture's decimal separator and allows digits with
            // at most one separator. For ".", "12" and "12.5" pass while "a" and "1.2.3" fail;
            // separators not listed fall back to the "." pattern.
            switch (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
            {
                case ".": //For United States and Japan
                    regex = new Regex("^[0-9]*(?:\\.[0-9]*)?$");
                    break;
                case ",": // For Russia. Spain and Uzbek
                    regex = new Regex("^[0-9]*(?:\\,[0-9]*)?$");
                    break;
                case " ": //For France
                    regex = new Regex("^[0-9]*(?:\\ [0-9]*)?$");
                    break;
                case "`": //For Switzerland
                    regex = new Regex("^[0-9]*(?:\\`[0-9]*)?$");
                    break;
                default:
                    regex = new Regex("^[0-9]*(?:\\.[0-9]*)?$");
                    break;
            }

            // e.Text is only the newly typed chunk, and Handled = true drops it. A "." is also
            // dropped when the box already has one, so typing "." after "1." leaves "1.". The
            // sender must be a ButtonEdit, and nothing here catches a failed cast.
            if (regex.IsMatch(e.Text))
            {
                if ((e.Text != ".") || (!((ButtonEdit)sender).Text.Contains(e.Text)))
                    e.Handled = false;
                else
                    e.Handled = true;
            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// selection changed event and assign movement property to figure with setting mask
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewportLayout_PIR_SelectionChanged(object sender, devDept.Eyeshot.Control.SelectionChangedEventArgs e)
        {
            try
            {
                //Below if condition users for close the pupup if the visible is true when we redirect the another tab with out edit the value in dimvalue textbox
                if (!viewportLayout_PIR.IsLoaded)
                {
                    return;
                }
                // A non-empty arr means a popup from an earlier pick is still open; it is closed
                // and that dimension deselected before the new selection is read.
                if (arr != null)
                {
                    if (arr.Count > 0)
                    {
                        DimPopup.IsOpen = false;
                        if (ld_Selected != null)
                        {
                            ld_Selected.Selected = false;
                        }

                        viewportLayout_PIR.Invalidate();
                        DimValue.EditValue = string.Empty;
                        arr = null;
                    }
                }

                // Every entity is scanned; if several dimensions are selected, each rewrites the
                // popup, ld_Selected and arr, so the last one in Entities order wins.
                for (int i = 0; i < viewportLayout_PIR.Entities.Count; i++)
                {
                    var ent = viewportLayout_PIR.Entities[i];
                    if (ent is LinearDim)
                    {
                        LinearDim dimension = (LinearDim)ent;
                        if (dimension.Selected == true)
                        {
                            // The mask is cleared first; if the dimension's tag matches none of
                            // the checks below, it stays empty, and Apply or Return then change
                            // the drawing but send no message.
                            DimValue.Mask = string.Empty;
                            // Drilling and development length are turned unselectable on their
                            // first pick and never open the popup.
                            if (ent.LineTypeName == Constants.Const_DrillingLength || ent.LineTypeName == Constants.Const_DevelopmentLength)
                            {
                                dimension.Selectable = false;
                            }
                            else
                            {
                                DimPopup.IsOpen = true;
                                DimPopup.Opacity = 1d;
                                // The popup starts from the dimension's current text string.
                                DimValue.EditValue = dimension.TextString;
                                ld_Selected = dimension;
                                DimValue.Visibility = Visibility.Visible;

                                // arr is rebuilt with this one dimension, marking that a popup is
                                // open.
                                arr = new ArrayList();
                                arr.Add(dimension);

                                //assign selected entity's linetype to mask
                                if (ent.LineTypeName == Constants.Const_CIPBEdgeDistance)
                                {
                                    // The mask is set to the same constant as the tag, so
                                    // DimValue.Mask carries the dimension's name into
                                    // PIRGeometric.geometricName when the value is applied.
                                    DimValue.Mask = Constants.Const_CIPBEdgeDistance;
                                }
                                if (ent.LineTypeName == Constants.Const_PIBEdgeDistance)
                                {
                                    DimValue.Mask = Constants.Const_PIBEdgeDistance;
                                }
                                if (ent.LineTypeName == Constants.Const_CIPBSpacing)
                                {
                                    DimValue.Mask = Constants.Const_CIPBSpacing;
                                }

                                if (ent.LineTypeName == Constants.Const_PIBSpacing)
                                {
                                    DimValue.Mask = Constants.Const_PIBSpacing;
                                }

                                if (ent.LineTypeName == Constants.Const_PIBSpacingPIToCI)
                                {
                                    DimValue.Mask = Constants.Const_PIBSpacingPIToCI;
                                }
                                if (ent.LineTypeName == Constants.Const_BMEndCover)
                                {
                                    DimValue.Mask = Constants.Const_BMEndCover;
                                }
                                if (ent.LineTypeName == Constants.Const_RPIRStr)
                                {
                                    DimValue.Mask = Constants.Const_RPIRStr;
                                }

                                if (ent.LineTypeName == Constants.Const_WallWidth)
                                {
                                    DimValue.Mask = Constants.Const_WallWidth;
                                }

                                if (ent.LineTypeName == Constants.Const_Thickness)
                                {
                                    DimValue.Mask = Constants.Const_Thickness;
                                }


                                //shear dowel
                                if (ent.LineTypeName == Constants.Const_PIBSpacingX)
                                {
                                    DimValue.Mask = Constants.Const_PIBSpacingX;
                                }
                                if (ent.LineTypeName == Constants.Const_PIBSpacingY)
                                {
                                    DimValue.Mask = Constants.Const_PIBSpacingY;
                                }
                            }
                        }
                    }
                }

                // Focus moves to the value box so typing goes straight into the popup; the view is
                // then refitted.
                DimValue.Focus();
                LayoutZoomFit(120);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in viewportLayout_PIR_SelectionChanged ", ex);
            }
        }

        #endregion

        #region  dialog box key event
        /// <summary>
        /// key event for dialog box 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DimValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("DimValue_KeyDown", null);
                // Return commits the value the same way as the Apply button, and Escape cancels
                // the same way as Cancel.
                if (e.Key == Key.Return)
                {
                    //while selecting entity causing issue on value change so added below blank value for value change only.
                    if (string.IsNullOrWhiteSpace(DimValue.Text) || DimValue.Text == ".")
                    {
                        // An empty box or a lone "." gets a warning; the box is cleared and
                        // refocused, and nothing is sent.
                        WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.ValidValueWarning, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                        DimValue.Clear();
                        DimValue.Focus();
                        string geometric = string.Empty;
                        return;
                    }
                    PIRGeometric geometricmessage = new PIRGeometric();
                    geometricmessage.geometricName = DimValue.Mask;
                    geometricmessage.geometricvalue = Convert.ToDouble(DimValue.Text);
                    if (ld_Selected != null)
                    {
                        // The drawing shows the typed text at once, whatever the receiver of the
                        // message does with the value.
                        ld_Selected.TextOverride = DimValue.Text;

                        ld_Selected.Selected = false;
                        viewportLayout_PIR.Entities.Add(ld_Selected);
                    }

                    viewportLayout_PIR.Invalidate();
                    DimPopup.IsOpen = false;

                    // Only a tagged dimension sends PIRGeometric; with an empty mask the change
                    // stays in the drawing alone.
                    if (DimValue.Mask != string.Empty)
                    {
                        Messenger.Default.Send<PIRGeometric>(geometricmessage);
                    }
                }
                if (e.Key == Key.Escape)
                {
                    DimPopup.IsOpen = false;
                    if (ld_Selected != null)
                    {
                        ld_Selected.Selected = false;
                    }

                    viewportLayout_PIR.Invalidate();
                    DimValue.EditValue = string.Empty;
                    arr = null;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in DimValue_KeyDown ", ex, new Dictionary<string, object> { ["KeyDown"] = e.Key });
            }
        }
        #endregion

        /// <summary>
        /// Apply button click event for apply the value to figure
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("PIR btnApply_Click: DimValue popup apply button clicked", null);                
                // Mirrors the Return branch of DimValue_KeyDown, so the two have to be changed
                // together.
                if (string.IsNullOrWhiteSpace(DimValue.Text) || DimValue.Text == ".")
                {
                    WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.ValidValueWarning, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                    DimValue.Clear();
                    DimValue.Focus();
                    string geometric = string.Empty;
                    return;
                }
                PIRGeometric geometricmessage = new PIRGeometric();
                PIRResultMessage reinforcementproperty = new PIRResultMessage();
                geometricmessage.geometricName = DimValue.Mask;
                // Parsing follows the current culture as in DimValue_KeyDown; a parse failure is
                // logged and leaves the popup open.
                geometricmessage.geometricvalue = Convert.ToDouble(DimValue.Text);
                if (ld_Selected != null)
                {
                    ld_Selected.Selected = false;
                    ld_Selected.TextOverride = DimValue.Text;
                    viewportLayout_PIR.Entities.Add(ld_Selected);
                }
                
                viewportLayout_PIR.Invalidate();
                DimPopup.IsOpen = false;
                if (DimValue.Mask != string.Empty)
                {
                    //dimvalue mask name and value is send to viewmodel via message
                    Messenger.Default.Send(geometricmessage);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in btnApply_Click ", ex);
            }
        }

        /// <summary>
        /// cancel button click event for change the visibility close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("PIR btnCancel_Click: DimValue popup cancel button clicked", null);
                // Closes the popup without changing the dimension's text, and resets arr so the
                // next selection change does not try to close this popup again.
                DimPopup.IsOpen = false;
                if (ld_Selected != null)
                {
                    ld_Selected.Selected = false;
                }

                viewportLayout_PIR.Invalidate();
                DimValue.EditValue = string.Empty;
                arr = null;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR- Error in btnCancel_Click ", ex);
            }
        }
    }
}
