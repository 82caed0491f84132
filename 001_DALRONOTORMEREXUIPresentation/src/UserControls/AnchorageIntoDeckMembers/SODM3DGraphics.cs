/*
 * Builds and redraws an Eyeshot 3D scene of a fluted steel deck under a concrete slab, with one
 * anchor set from below, its nut and washer, dimension lines, axis lines and force and moment
 * arrows. The three-argument constructor copies the deck sizes and viewport and subscribes
 * TriggerValidationForUI to a messenger key. InitializeDeckGeometry then runs the main path: it
 * builds the half-profiles of concrete and plate, mirrors and extrudes them, turns and shifts them
 * into place, and caches their vertices sorted by X, Y and Z. The dimension, anchor, axis and
 * arrow methods all read those sorted lists and the shared anchor location, so SetSortedCordValues
 * must run before them and the anchor must be placed before the axis lines and arrows. Failures
 * are logged rather than thrown, and they clear the is3DRendered flag that is reported once the
 * build ends.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using devDept;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using Region = devDept.Eyeshot.Entities.Region;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers
{
    /// <summary>
    /// Holds deck sizes, the target Eyeshot Design control and the intermediate meshes and vertex
    /// lists, so each public drawing method depends on the state left by the calls before it.
    /// </summary>
    public class SODM3DGraphics
    {
        #region Public Parameters
        /// <summary>
        /// Only the three-argument constructor assigns this from the service locator, and every
        /// catch block in the class logs through it.
        /// </summary>
        private IApplicationLogger applicationLogger;
        /// <summary>
        /// These three counters are reset and raised by GetSteelDeckPlate and
        /// GetHiddenSteelDeckPlate for the positive-X half of the plate only. The upper count
        /// starts at 0.5 because the first upper flute runs from the centre line to FluteWidthUpper
        /// / 2. Each slope or flat segment that still fits inside XmaxLimit then adds 1.
        /// </summary>
        public double SteelDeckUpperFluteCount;
        public double SteelDeckLowerFluteCount;
        public double SteelDeckSlantEdgeCount;
        public bool IsNewSODMLoading { get; set; }
        public double DeckMemberWidth { get; set; }
        public double DeckMemberLength { get; set; }
        public double DeckConcreteHeight { get; set; }
        public double SteelPlateThinkness { get; set; }
        public double FluteWidthUpper { get; set; }
        public double FluteWidthLower { get; set; }
        public double FluteDepth { get; set; }
        public double FluteSpan { get; set; }
        /// <summary>
        /// Compared with AnchorPlacementType values cast to int, both in GetAnchorByLocation and in
        /// DrawAnchorByLocation. Any value that matches none of them is drawn in the centred
        /// layout.
        /// </summary>
        public int AnchorPlacement { get; set; }
        public double AnchorDiameter { get; set; }
        public double AnchorHeight { get; set; }
        public double ForceXAxis { get; set; }
        public double ForceYAxis { get; set; }
        public double ForceZAxis { get; set; }
        /// <summary>
        /// Set by InitializeDeckGeometry. SetSortedCordValues reads its vertices, and
        /// DrawStraightArrow marks it unselectable, so it must exist before either of them runs.
        /// </summary>
        public Mesh MeshConcreteDeckBlock { get; set; }
        public Mesh MeshSteelDeckPlate { get; set; }
        /// <summary>
        /// Outline that GetSteelDeckPlate builds in profile coordinates, before the extrusion and
        /// the turns. GetHiddenSteelDeckPlate uses a local list with the same name and leaves this
        /// property alone.
        /// </summary>
        public List<Point3D> SteelDeckPlatePoints { get; set; }
        public Mesh SoftfitAnchor { get; set; }
        /// <summary>
        /// Base point of the anchor cylinder, written by GetAnchorByLocation and
        /// DrawAnchorByLocation. The axis lines and both arrow methods place themselves relative to
        /// it.
        /// </summary>
        Point3D SofitAnchorLocation { get; set; }
        /// <summary>
        /// Assigned only in the lower-flute and upper-flute branches. Other placements keep
        /// whatever value it already holds, and DrawAnchorByLocation draws it whenever it is not
        /// null.
        /// </summary>
        public LinearDim SoftfitAnchorLinearDim { get; set; }
        /// <summary>
        /// Closed concrete outline in profile coordinates. GetConcreteDeckBlock clears it and
        /// refills it on each call.
        /// </summary>
        private List<Point3D> ConcreteDeckBlockPoints { get; set; } = new List<Point3D>();
        /// <summary>
        /// These six lists hold the mesh vertices sorted from largest to smallest on one axis, so
        /// FirstOrDefault gives the maximum and LastOrDefault the minimum. They stay null until
        /// SetSortedCordValues runs.
        /// </summary>
        public List<Point3D> ConcreteDeckBlockXDesc { get; set; }
        public List<Point3D> ConcreteDeckBlockYDesc { get; set; }
        public List<Point3D> ConcreteDeckBlockZDesc { get; set; }
        public List<Point3D> SteelDeckPlateXDesc { get; set; }
        public List<Point3D> SteelDeckPlateYDesc { get; set; }
        public List<Point3D> SteelDeckPlateZDesc { get; set; }
        /// <summary>
        /// Eyeshot Design control that receives every entity and label drawn here. ClearViewport
        /// and InitializeDeckGeometry empty it.
        /// </summary>
        public devDept.Eyeshot.Control.Design CurrentViewPort { get; set; }
        public Mesh TempBMMesh { get; set; }
        /// <summary>
        /// While this stays true, InitializeDeckGeometry leaves the DottedLine pattern as it is. No
        /// code in this class sets it to false.
        /// </summary>
        public bool IsViewportLoadingFirstTime { get; set; } = true;
        /// <summary>
        /// The three-argument constructor multiplies this by the scale argument once, so each such
        /// instance starts from 0.5. For example, a scale of 2 gives a text height of 1.0 for every
        /// LinearDim and Text built here.
        /// </summary>
        public double DimensionFontSize = 0.5d;
        public float LineThickness = 1.60f;
        /// <summary>
        /// Fixed line weight for dimension lines. The arrowhead size below is multiplied by
        /// ScaleFactor in both dimension builders.
        /// </summary>
        float DimensionlineThickness = 1.65f;
        float arrowHeadSize = 0.8f;
        /// <summary>
        /// Set true at the start of InitializeDeckGeometry and cleared by failing catch blocks,
        /// including those in the drawing helpers it calls. It is then sent on the
        /// "3DRenderCompleted" key.
        /// </summary>
        bool is3DRendered = true;
        #endregion

        #region Private Parameters
        /// <summary>
        /// Half the deck width. The profile loops walk x from 0 up to this limit and then mirror
        /// the points, so the finished outline spans the full width. For example, a width of 24
        /// gives a limit of 12.
        /// </summary>
        public double XmaxLimit
        {
            get
            {
                return this.DeckMemberWidth / 2;
            }
        }
        /// <summary>
        /// Horizontal run of one sloped web: half of what is left of the span after the upper and
        /// lower flat widths. For example, span 12, upper 6 and lower 4 give 6 - 3 - 2 = 1, so one
        /// period is 6 + 1 + 4 + 1 = 12. Math.Abs keeps the result positive when the flat widths
        /// are wider than the span.
        /// </summary>
        public double SlantEdgeWidth
        {
            get
            {
                return Math.Abs(FluteSpan * 0.5 - FluteWidthUpper * 0.5 - FluteWidthLower * 0.5);
            }
        }
        public Point3D Origin
        {
            get
            {
                return new Point3D(0, 0, 0);
            }
        }
        /// <summary>
        /// Black marks editable dimensions and labels. Gray marks fixed dimensions, hardware and
        /// zero forces, and the orange-like YellowColor marks the anchor and non-zero forces.
        /// </summary>
        public Color BlackColor
        {
            get
            {
                return Color.Black;
            }
        }
        public Color RedColor
        {
            get
            {
                return Color.Red;
            }
        }
        public Color GrayColor
        {
            get
            {
                return Color.Gray;
            }
        }
        public Color YellowColor
        {
            get
            {
                return Color.FromArgb(255, 173, 51);
            }
        }
        double _ScaleFactor;
        /// <summary>
        /// Zero or a negative value falls back to 1, so an instance made with the parameterless
        /// constructor draws at unit scale. For example, setting -2 makes the getter return 1.
        /// </summary>
        public double ScaleFactor
        {
            get { return _ScaleFactor > 0 ? _ScaleFactor : 1; }
            set { _ScaleFactor = value; }
        }

        /// <summary>
        /// Nut and washer sizes, set from outside this class. GetNutMesh and GetWasherMesh turn
        /// them into meshes, and DrawAnchorByLocation and DrawStraightArrow use NutHeight and
        /// WasherThickness as placement offsets.
        /// </summary>
        public double NutHeight { get; set; }
        public double WidthAcrossFlats { get; set; }
        public double WasherOD { get; set; }
        public double WasherThickness { get; set; }
        public double WidthAcrossCorners { get; set; }

        /// <summary>
        /// Nut and Washer hold the last profiles built by GetNutMesh and GetWasherMesh.
        /// </summary>
        private Region Nut;
        private Circle Washer;
        private Region SlottedNutAnchor;

        private Hnom _selectedHnom;
        /// <summary>
        /// GetAnchorByLocation adds Value to the anchor height and uses it as the embed depth above
        /// the plate face. A null selection counts as 0.
        /// </summary>
        public Hnom SelectedHnom
        {
            get { return _selectedHnom; }
            set
            {
                // The reference check only skips assigning the instance that is already stored,
                // and no notification is raised either way.
                if (!ReferenceEquals(value, _selectedHnom))
                {
                    _selectedHnom = value;
                }
            }
        }

        Shared.Utility.DynamicUnitsConversions uc = new Shared.Utility.DynamicUnitsConversions();

        /// <summary>
        /// Hold the last values that Validate read from the business object, one per validated
        /// component.
        /// </summary>
        double _strength; BaseMaterialType _selectedBaseMaterialType; double _loadReversalX; double _loadReversalY;

        /// <summary>
        /// Reads one value from the soffit business object, runs the matching validation, waits for
        /// its result and forwards the message through SendWarningsAndErrorMessages. The switch
        /// matches literal texts, so the constants passed in by InitializeDeckGeometry must hold
        /// exactly these strings for any case to run. Any other text does nothing.
        /// </summary>
        private void Validate(string Component)
        {
            try
            {
                switch (Component)
                {
                    case "STRENGTH":
                        _strength = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.BaseMaterialStrength;
                        _selectedBaseMaterialType = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialType;
                        // Reading .Result blocks the calling thread until the validation task
                        // ends. An exception inside the task comes out as an AggregateException,
                        // which the catch below logs.
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> strength = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.ValidateStrength(_strength, _selectedBaseMaterialType);
                        // Only the strength message is rebuilt with the error parameters. The
                        // load-reversal cases pass only the key and the value.
                        Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(strength.Result.Key, strength.Result.Errorparamters, strength.Result.Value));
                        break;
                    case "LOADREVERSALX":
                        _loadReversalX = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.LoadReversalX;
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> LoadReversalX = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.LoadReversalX(_loadReversalX);
                        Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(LoadReversalX.Result.Key, LoadReversalX.Result.Value));
                        break;

                    case "LOADREVERSALY":
                        _loadReversalY = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.LoadReversalY;
                        Task<BusinessObjects.Messages.ErrorMessage.RandomErrorMessage> LoadReversalY = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.LoadReversalY(_loadReversalY);
                        Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(LoadReversalY.Result.Key, LoadReversalY.Result.Value));
                        break;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function Validate(): ", ex);
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Leaves applicationLogger, CurrentViewPort and the sizes unset, so they must be assigned
        /// before any drawing method can succeed.
        /// </summary>
        public SODM3DGraphics()
        {

        }

        /// <summary>
        /// Copies every deck size from the geometry object. It does not copy the forces, the anchor
        /// sizes or the nut and washer sizes, which must be set separately before
        /// InitializeDeckGeometry.
        /// </summary>
        public SODM3DGraphics(DeckGeometry Geometry, devDept.Eyeshot.Control.Design CurrentViewPortLayout, double ScaleFactor)
        {
            try
            {
                applicationLogger = Core.ServiceLocator.GetRequiredService<IApplicationLogger>();
                this.DeckMemberWidth = Geometry.DeckMemberWidth;
                this.FluteWidthUpper = Geometry.FluteWidthUpper;
                this.FluteWidthLower = Geometry.FluteWidthLower;
                this.FluteDepth = Geometry.FluteDepth;
                this.FluteSpan = Geometry.FluteSpan;
                this.DeckConcreteHeight = Geometry.DeckConcreteHeight;
                this.SteelPlateThinkness = Geometry.SteelPlateThinkness;
                this.DeckMemberLength = Geometry.DeckMemberLength;
                this.CurrentViewPort = CurrentViewPortLayout;
                this.AnchorPlacement = Geometry.AnchorPlacement;
                // The parameter ScaleFactor hides the property here. The next line therefore
                // scales the font by the raw argument, while the property getter applies its
                // fallback of 1.
                this.ScaleFactor = ScaleFactor;
                DimensionFontSize = ScaleFactor * DimensionFontSize;

                // Any registration under this key and token is removed first, and then this
                // instance's handler is registered, so building a new instance leaves one
                // TriggerValidationForUI subscription for the key.
                Messenger.Default.Unregister("SODM_ValidationForUi", "SODM_ValidationForUiComplete");
                Messenger.Default.Register<PresentationProperties>("SODM_ValidationForUi", TriggerValidationForUI, "SODM_ValidationForUiComplete");

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in SODM3DGraphics constructor ", ex);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Removes entities only. Labels stay in the active viewport until InitializeDeckGeometry
        /// clears them.
        /// </summary>
        public void ClearViewport()
        {
            this.CurrentViewPort.Entities.Clear();
        }
        /// <summary>
        /// Rebuilds the whole scene from the current property values. The steps run in this order:
        /// clear the scene, set the dash pattern, build the meshes, sort the vertices, add the
        /// dimensions, the anchor, the axis lines and the arrows, validate, then set the view and
        /// zoom. Exceptions are logged and recorded in is3DRendered, and in the SODM preset that
        /// flag is sent at the end.
        /// </summary>
        public void InitializeDeckGeometry()
        {
            try
            {

                // Reset before drawing, so only failures in this run can turn the reported result
                // false.
                is3DRendered = true;

                // clear the labels
                if (this.CurrentViewPort.ActiveViewport.Labels != null && this.CurrentViewPort.ActiveViewport.Labels.Count > 0)
                {
                    this.CurrentViewPort.ActiveViewport.Labels.Clear();
                }

                // clear the viewport
                this.CurrentViewPort.Entities.Clear();

                // The dash pattern alternates positive dash lengths with negative gap lengths.
                // When the unit setting equals 2 they scale with ScaleFactor, so a scale of 10
                // gives dashes and gaps of 6. Otherwise they stay at 0.6.
                if (!IsViewportLoadingFirstTime)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        float paternVal = (float)(0.6d * ScaleFactor);
                        CurrentViewPort.LineTypes["DottedLine"].Pattern.SetValue(paternVal, 0);
                        CurrentViewPort.LineTypes["DottedLine"].Pattern.SetValue(-paternVal, 1);
                        CurrentViewPort.LineTypes["DottedLine"].Pattern.SetValue(paternVal, 2);
                        CurrentViewPort.LineTypes["DottedLine"].Pattern.SetValue(-paternVal, 3);
                    }
                    else
                    {
                        CurrentViewPort.LineTypes["DottedLine"].Pattern.SetValue(0.6f, 0);
                        CurrentViewPort.LineTypes["DottedLine"].Pattern.SetValue(-0.6f, 1);
                        CurrentViewPort.LineTypes["DottedLine"].Pattern.SetValue(0.6f, 2);
                        CurrentViewPort.LineTypes["DottedLine"].Pattern.SetValue(-0.6f, 3);
                    }
                }

                // Concrete Deck block
                List<Line> ConcreteLines = new List<Line>();
                // Region takes a list of boundary curves. The single CompositeCurve added here
                // forms the closed concrete outline.
                List<ICurve> CondCrete = new List<ICurve>();

                // GetConcreteDeckBlock returns the consecutive edges of the closed, mirrored
                // outline. It returns an empty list if it fails, and the Region built below then
                // has no boundary.
                ConcreteLines.AddRange(GetConcreteDeckBlock());
                CondCrete.Add(new CompositeCurve(ConcreteLines)); // You can add several polylines here aslo

                // The outline lies in XY, with x across the width and y vertical, from -FluteDepth
                // up to DeckConcreteHeight. It is extruded along +Z by DeckMemberLength.
                MeshConcreteDeckBlock = new Region(CondCrete, Plane.XY, false).ExtrudeAsMesh(DeckMemberLength, 0.005, Mesh.natureType.ShrinkWrap);
                // The two quarter turns, about Z and then about Y, send a profile point (x, y, z)
                // to world (z, x, y). After them, world X runs along the deck length, Y across the
                // width and Z up.
                MeshConcreteDeckBlock.Rotate(devDept.Geometry.Utility.DegToRad(90), Vector3D.AxisZ);
                MeshConcreteDeckBlock.Rotate(devDept.Geometry.Utility.DegToRad(90), Vector3D.AxisY);
                // Centres the length about the origin and lifts the block by half the total
                // height. For example, FluteDepth 3 and DeckConcreteHeight 5 give a lift of 4, so
                // Z runs from 1 up to 9, and a length of 20 gives X from -10 to 10.
                MeshConcreteDeckBlock.Translate(-DeckMemberLength / 2d, 0d, (FluteDepth + DeckConcreteHeight) / 2.0d);
                // The named materials must already exist in the viewport's material list for
                // ApplyMaterial to find them.
                MeshConcreteDeckBlock.ApplyMaterial("ConcreteBaseMaterial", textureMappingType.Cubic);

                // Published on the global settings so that code outside this class can reach the
                // current concrete mesh.
                Globals.Default.MeshConcreteDeckBlock = MeshConcreteDeckBlock;

                // GetSteelDeckPlate returns null if it fails. The Rotate call on the next line
                // then throws, the catch below records the failure, and the rest of the build is
                // skipped.
                Mesh MeshSteelDeckPlate = this.GetSteelDeckPlate();
                MeshSteelDeckPlate.Rotate(devDept.Geometry.Utility.DegToRad(90), Vector3D.AxisZ);
                MeshSteelDeckPlate.Rotate(devDept.Geometry.Utility.DegToRad(90), Vector3D.AxisY);
                // The plate gets the same turns and shift as the concrete, minus 0.001 ×
                // ScaleFactor in Z, so its faces do not lie in exactly the same planes as the
                // concrete faces. Its extrusion is 0.5 × ScaleFactor longer, so after the -L/2
                // shift it runs past the concrete on the +X end.
                MeshSteelDeckPlate.Translate(-DeckMemberLength / 2d, 0d, ((FluteDepth + DeckConcreteHeight) / 2.0d) - (double)(0.001 * ScaleFactor));
                MeshSteelDeckPlate.ApplyMaterial("SteelPlateMaterial", textureMappingType.Spherical);
                // The local variable hides the property, so it is copied back here.
                // SetSortedCordValues reads the property, not the local.
                this.MeshSteelDeckPlate = MeshSteelDeckPlate;


                // Drawn Both concret block and steel deck plate 
                // First time Setting the Deck Block Geometry
                this.CurrentViewPort.Entities.Add(MeshConcreteDeckBlock);
                this.CurrentViewPort.Entities.Add(MeshSteelDeckPlate);


                // Must run after both meshes exist and before every call below, because the
                // dimensions, the anchor placement and the arrows all read the sorted vertex
                // lists.
                SetSortedCordValues();
                // Draws the dimensions from the concrete and plate extremes. It must come before
                // the anchor step, which can add its own flute dimension.
                DrawDeckBlockDimensions();

                //Draw default anchor castinsitu 
                DrawAnchorByLocation(this.AnchorPlacement);

                // The axis lines start at SofitAnchorLocation, so they must follow the anchor
                // placement. Drawing the anchor also recomputes that location.
                DrawXYZAxisLines();
                // The arrows use the current force properties. Properties the caller never set
                // stay 0, and those arrows are drawn gray and unselectable.
                DrawStraightArrow(Vector3D.AxisX, this.ForceXAxis);
                DrawStraightArrow(Vector3D.AxisY, this.ForceYAxis);
                DrawStraightArrow(Vector3D.AxisZ, this.ForceZAxis);
                // Runs the strength check and both load-reversal checks. Each one reports its own
                // message and cannot stop the build.
                Validate(DALRONO.TORMEREX.Shared.Constants.Const_Strength);
                Validate(DALRONO.TORMEREX.Shared.Constants.Const_LoadReversalX);
                Validate(DALRONO.TORMEREX.Shared.Constants.Const_LoadReversalY);

                //3D Direction
                this.CurrentViewPort.SetView(new Vector3D(7.5, -7, -4));

                // Fits the whole scene with a margin of 180 and repaints, after the view direction
                // has been set.
                this.LayoutZoomFit(180);
            }
            catch (EyeshotException ex)
            {
                // Only Eyeshot failures are caught here. Other exceptions go to the general catch
                // below, and both paths mark the render as failed.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function InitializeDeckGeometry() : ", ex);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("SODM- Error in InitializeDeckGeometry ", ex);
            }
            // The render result is announced only in the SODM preset. Failures in the helper
            // methods also count, because their own catch blocks clear the same flag.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM)
            {
                Messenger.Default.Send(is3DRendered, "3DRenderCompleted");
            }
        }

        /// <summary>
        /// Builds the anchor cylinder and moves it to the chosen layout. It also records
        /// SofitAnchorLocation and, for the flute layouts, SoftfitAnchorLinearDim. The cylinder is
        /// 4 × ScaleFactor + hNom tall, and its top ends hNom above the chosen plate face. For
        /// example, with scale 1 and hNom 3.25 the height is 7.25, the base is at plateZ - 7.25,
        /// and the mesh is lifted by 3.25, so it spans plateZ - 4 to plateZ + 3.25.
        /// </summary>
        public Mesh GetAnchorByLocation(int AnchorLocation)
        {
            // Draw the generic anchors service the diameter 
            Mesh SofitAnchorMesh = new Mesh();
            // A null SelectedHnom leaves the embed depth at 0, so the anchor top touches the plate
            // face.
            double hNom = 0;
            if (SelectedHnom != null)
            {
                hNom = SelectedHnom.Value;
            }
            // Stored on the property because DrawAnchorByLocation, DrawDimentionUpperFluteAnchor
            // and DrawDimentionLowerFluteAnchor all read AnchorHeight after this call.
            this.AnchorHeight = 4 * ScaleFactor + hNom; 
            try
            {
                // The AnchorDiameter property is passed into the parameter named AnchorRadius, and
                // GetCircualrAnchor halves it. The cylinder's diameter therefore equals
                // AnchorDiameter unless a mechanical-anchor override applies.
                SofitAnchorMesh = GetCircualrAnchor(Plane.XY, this.AnchorDiameter, this.AnchorHeight);
                // LineTypeName acts as a lookup tag here, so RemoveEntityFromViewport(string) can
                // find this mesh by name.
                SofitAnchorMesh.LineTypeName = Shared.Constants.SOFFITAnchor;

                // LastOrDefault in the Z list is the lowest plate vertex and FirstOrDefault the
                // highest. If SetSortedCordValues has not run, the list is null, the access
                // throws, and the method returns the cylinder unplaced.
                if (AnchorLocation == ((int)AnchorPlacementType.AnchorSofit))
                {
                    // Sits a quarter of the upper flute width off the centre line. For example,
                    // FluteWidthUpper 6 gives Y = -1.5, based on the lowest plate face.
                    SofitAnchorLocation = new Point3D(0, (-FluteWidthUpper * 0.25), SteelDeckPlateZDesc.LastOrDefault().Z - AnchorHeight);
                    SofitAnchorMesh.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z + (hNom));
                    this.SoftfitAnchor = SofitAnchorMesh;

                }
                else if (AnchorLocation == ((int)AnchorPlacementType.AnchorSlantEdge))
                {
                    // Sits halfway along the first sloped web. With upper 6 and slant 1, Y = -(3 +
                    // 0.5) = -3.5, based on the highest plate face.
                    SofitAnchorLocation = new Point3D(0, -(FluteWidthUpper * 0.5 + SlantEdgeWidth * .5), SteelDeckPlateZDesc.FirstOrDefault().Z - AnchorHeight);
                    SofitAnchorMesh.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z + (hNom));
                    this.SoftfitAnchor = SofitAnchorMesh;
                }
                else if (AnchorLocation == ((int)AnchorPlacementType.AnchorLowerFlute))
                {
                    // Sits a quarter of the way into the first lower flute. With upper 6, slant 1
                    // and lower 4, Y = -(3 + 1 + 1) = -5.
                    SofitAnchorLocation = new Point3D(0, -((FluteWidthUpper * 0.5 + SlantEdgeWidth + FluteWidthLower * .25)), SteelDeckPlateZDesc.LastOrDefault().Z - AnchorHeight);
                    SofitAnchorMesh.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z + (hNom));
                    this.SoftfitAnchor = SofitAnchorMesh;

                    this.SoftfitAnchorLinearDim = DrawDimentionLowerFluteAnchor();
                }
                else if (AnchorLocation == ((int)AnchorPlacementType.AnchorUpperFlute))
                {
                    // Same Y as the soffit layout, but based on the highest plate face, and it
                    // adds the upper-flute offset dimension.
                    SofitAnchorLocation = new Point3D(0, (-FluteWidthUpper * 0.25), SteelDeckPlateZDesc.FirstOrDefault().Z - AnchorHeight);
                    SofitAnchorMesh.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z + (hNom));
                    this.SoftfitAnchor = SofitAnchorMesh;

                    this.SoftfitAnchorLinearDim = DrawDimentionUpperFluteAnchor();
                }
                else
                {
                    // AnchorCastInsitu
                    SofitAnchorLocation = new Point3D(0, 0, SteelDeckPlateZDesc.LastOrDefault().Z - AnchorHeight);
                    SofitAnchorMesh.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z + (hNom));
                    this.SoftfitAnchor = SofitAnchorMesh;
                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function GetAnchorByLocation() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in GetAnchorByLocation ", ex);
            }
            // The empty mesh made at the start is returned only if the cylinder itself failed. A
            // placement failure returns the cylinder with its location not applied.
            return SofitAnchorMesh;
        }
        /// <summary>
        /// Adds the anchor, and in the flute layouts also a washer and a nut placed directly under
        /// the plate. The nut and washer are added only when both could be built. The anchor is
        /// added in every case, followed by any stored anchor dimension with its separate value
        /// label.
        /// </summary>
        public void DrawAnchorByLocation(int AnchorLocation)
        {
            try
            {
                // Sets AnchorHeight and SofitAnchorLocation, which the nut and washer offsets
                // below depend on.
                Mesh SoftfitAnchor = GetAnchorByLocation(AnchorLocation);
                Mesh NutMesh = new Mesh();
                Mesh WasherMesh = new Mesh();
                // Both meshes start at the origin. GetWasherMesh can overwrite WasherOD, so it
                // runs after GetNutMesh here.
                NutMesh = GetNutMesh(Plane.XY);
                WasherMesh = GetWasherMesh(Plane.XY);

                // If either size set is zero, neither mesh is added. The location computed by
                // GetAnchorByLocation then stays in use.
                if (NutMesh != null && WasherMesh != null)
                {
                    // Repeats the location rules of GetAnchorByLocation, so any change to one must
                    // be made to the other as well.
                    if (AnchorLocation == ((int)AnchorPlacementType.AnchorSofit))
                    {
                        SofitAnchorLocation = new Point3D(0, (-FluteWidthUpper * 0.25), SteelDeckPlateZDesc.LastOrDefault().Z - AnchorHeight);
                    }
                    else if (AnchorLocation == ((int)AnchorPlacementType.AnchorSlantEdge))
                    {
                        SofitAnchorLocation = new Point3D(0, -(FluteWidthUpper * 0.5 + SlantEdgeWidth * .5), SteelDeckPlateZDesc.FirstOrDefault().Z - AnchorHeight);
                    }
                    else if (AnchorLocation == ((int)AnchorPlacementType.AnchorLowerFlute))
                    {
                        SofitAnchorLocation = new Point3D(0, -((FluteWidthUpper * 0.5 + SlantEdgeWidth + FluteWidthLower * .25)), SteelDeckPlateZDesc.LastOrDefault().Z - AnchorHeight);

                        // SofitAnchorLocation.Z + AnchorHeight is the lowest plate Z. The washer
                        // therefore ends at the lower-flute face, and the nut hangs directly below
                        // the washer.
                        NutMesh.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z + (AnchorHeight - (NutHeight + WasherThickness)));
                        WasherMesh.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z + (AnchorHeight - (WasherThickness)));

                        this.CurrentViewPort.Entities.Add(WasherMesh, 0, GrayColor);
                        this.CurrentViewPort.Entities.Add(NutMesh, 0, GrayColor);

                    }
                    else if (AnchorLocation == ((int)AnchorPlacementType.AnchorUpperFlute))
                    {
                        SofitAnchorLocation = new Point3D(0, (-FluteWidthUpper * 0.25), SteelDeckPlateZDesc.FirstOrDefault().Z - AnchorHeight);

                        // Also subtracts the plate thickness, so the washer sits against the
                        // underside of the upper flute. For example, with top 4, thickness 0.05,
                        // washer 0.1 and nut 0.3, the washer spans 3.85–3.95 and the nut
                        // 3.55–3.85.
                        NutMesh.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z + (AnchorHeight - (NutHeight + WasherThickness + SteelPlateThinkness)));
                        WasherMesh.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z + (AnchorHeight - (WasherThickness + SteelPlateThinkness)));

                        this.CurrentViewPort.Entities.Add(WasherMesh, 0, GrayColor);
                        this.CurrentViewPort.Entities.Add(NutMesh, 0, GrayColor);

                    }
                    else
                    {
                        SofitAnchorLocation = new Point3D(0, 0, SteelDeckPlateZDesc.LastOrDefault().Z - AnchorHeight);
                    }
                }

                // Added in every layout, including when nut or washer creation failed.
                this.CurrentViewPort.Entities.Add(SoftfitAnchor, 0, YellowColor);

                // The dimension drawn here may come from an earlier call, because
                // GetAnchorByLocation only updates it for the flute layouts.
                if (SoftfitAnchorLinearDim != null)
                {
                    // Blanks the dimension's own text. A separate TextOnly label, placed one unit
                    // below the dimension line and not scaled, shows the distance.
                    SoftfitAnchorLinearDim.TextOverride = string.Empty;
                    this.CurrentViewPort.Entities.Add(SoftfitAnchorLinearDim, 0, GrayColor);
                    TextOnly SoftfitAnchorLinearDimensionLabel = new TextOnly(new Point3D(SoftfitAnchorLinearDim.DimLinePosition.X, SoftfitAnchorLinearDim.DimLinePosition.Y, SoftfitAnchorLinearDim.DimLinePosition.Z  - 1), SoftfitAnchorLinearDim.Distance.ToString(),
                        new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold), GrayColor);
                    // The label's Uid repeats the dimension's LineTypeName, so the two can be
                    // matched up later.
                    SoftfitAnchorLinearDimensionLabel.Uid = SoftfitAnchorLinearDim.LineTypeName;
                    SoftfitAnchorLinearDimensionLabel.Alignment = ContentAlignment.MiddleCenter;
                    this.CurrentViewPort.ActiveViewport.Labels.Add(SoftfitAnchorLinearDimensionLabel);
                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawAnchorByLocation() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawAnchorByLocation ", ex);
            }
        }

        /// <summary>
        /// Walks the positive-X half of the concrete outline, closes it at XmaxLimit and at the
        /// slab top, and then appends the mirrored half. It returns the consecutive edges. Example
        /// with width 24, upper 6, lower 4, slant 1 and depth 3: (0,0), (3,0), (4,-3), (8,-3),
        /// (9,0); the next step to x = 15 is rejected; then (12,0), (12,H) and (0,H) close the
        /// half.
        /// </summary>
        public List<Line> GetConcreteDeckBlock()
        {
            // set concrete deck block points
            double x = 0;
            double y = 0;
            // Once a step would pass XmaxLimit, this flag turns false and every later step in the
            // same pass is rejected too. The loop stops after the closing points are added.
            bool loopMatch = true;
            int IterationCount = 0;
            double z = 0;

            List<Point3D> points = new List<Point3D>();
            List<Point3D> ReversePoints = new List<Point3D>();
            Mesh MeshConcreteDeckBlock = new Mesh();
            List<Line> lines = new List<Line>();
            // Cleared first, so repeated calls do not pile up points from earlier builds.
            ConcreteDeckBlockPoints?.Clear();

            try
            {
                do
                {
                    // The first pass adds the centre point and the end of the first half upper
                    // flute. Later passes continue from the current x.
                    if (IterationCount == 0)
                    {
                        x = 0;
                        x = 0;
                        points.Add(new Point3D(x, y, z));
                        x = FluteWidthUpper / 2;
                        points.Add(new Point3D(x, y, z));
                        IterationCount++;
                    }

                    // Each step adds its width, keeps the point if x is still within the limit,
                    // and otherwise takes the width back off. The loop only ends once x would pass
                    // XmaxLimit, so the step widths need a positive sum.
                    x = x + SlantEdgeWidth;
                    y = (FluteDepth * -1);
                    // Equality counts as inside, so a profile that ends exactly at the deck edge
                    // keeps its last corner.
                    if (x <= XmaxLimit && loopMatch != false)
                        points.Add(new Point3D(x, y, z));
                    else
                    {
                        // Takes the rejected width back off, so x stays at the last corner that
                        // was accepted. The closing code below starts from that corner.
                        x = x - SlantEdgeWidth;
                        loopMatch = false;
                    }

                    x = x + FluteWidthLower;
                    y = (FluteDepth * -1);
                    if (x <= XmaxLimit && loopMatch != false)
                        points.Add(new Point3D(x, y, z));
                    else
                    {
                        x = x - FluteWidthLower;
                        loopMatch = false;
                    }

                    x = x + SlantEdgeWidth;
                    y = 0;
                    if (x <= XmaxLimit && loopMatch != false)
                        points.Add(new Point3D(x, y, z));
                    else
                    {
                        x = x - SlantEdgeWidth;
                        loopMatch = false;
                    }

                    x = x + FluteWidthUpper;
                    y = 0;
                    if (x <= XmaxLimit && loopMatch != false)
                        points.Add(new Point3D(x, y, z));
                    else
                    {
                        x = x - FluteWidthUpper;
                        loopMatch = false;
                    }

                    // Closes the half outline: a point at the deck edge at the last accepted
                    // height, then the slab top at the edge and at the centre line.
                    if (loopMatch == false)
                    {
                        // Equivalent to x = XmaxLimit. The edge point always lands exactly on half
                        // the deck width.
                        x = x + (XmaxLimit - x);
                        y = points.LastOrDefault().Y;
                        points.Add(new Point3D(x, y, z));

                        // A zero slab height would make the closing points repeat the y = 0 line
                        // and leave a strip with no area. A 0.1 × ScaleFactor top keeps the region
                        // valid.
                        if (DeckConcreteHeight == 0)
                        {
                            points.Add(new Point3D(x, 0.1 * ScaleFactor, z));
                            points.Add(new Point3D(0, 0.1 * ScaleFactor, 0));
                        }
                        else
                        {
                            points.Add(new Point3D(x, DeckConcreteHeight, z));
                            points.Add(new Point3D(0, DeckConcreteHeight, 0));
                        }

                        x = -XmaxLimit;
                    }
                } while (loopMatch != false);

                // Mirrors every point across the centre line by negating X. Y and Z keep their
                // values.
                int i = 0;
                foreach (Point3D p in points)
                {
                    if (points.Count == i)
                    {
                        Point3D _p = new Point3D(p.X, p.Y, p.Z);
                        ReversePoints.Add(_p);
                    }
                    else
                    {
                        Point3D _p = new Point3D(-p.X, p.Y, p.Z);
                        ReversePoints.Add(_p);
                    }
                    i++;
                }

                // Copies the positive half first, so the closed outline starts at (0,0) and runs
                // out to the edge and up to the slab top.
                foreach (Point3D p in points)
                {
                    Point3D _p = new Point3D(p.X, p.Y, p.Z);
                    ConcreteDeckBlockPoints.Add(_p);
                }
                // The reversed mirror starts at the mirror of (0,H), which repeats the last point
                // of the positive half. Starting the copy at index 1 drops that duplicate, and the
                // list then ends at (0,0), which closes the loop.
                ReversePoints.Reverse();
                for (int j = 1; j < ReversePoints.Count; j++)
                {
                    Point3D _p = new Point3D(ReversePoints[j].X, ReversePoints[j].Y, ReversePoints[j].Z);
                    ConcreteDeckBlockPoints.Add(_p);
                }

                // N points give N - 1 edges. The first and last points are both (0,0), so the
                // edges form a closed chain.
                for (int k = 0; k < ConcreteDeckBlockPoints.Count - 1; k++)
                {
                    Line a = new Line(ConcreteDeckBlockPoints[k], ConcreteDeckBlockPoints[k + 1]);
                    lines.Add(a);
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function GetConcreteDeckBlock() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in GetConcreteDeckBlock ", ex);
            }
            return lines;
        }

        /// <summary>
        /// Builds the plate cross-section as a band one thickness deep. The lower surface is walked
        /// outward like the concrete outline, a parallel surface one thickness above it is walked
        /// the same way, and the two are joined and mirrored. The result is extruded
        /// DeckMemberLength + 0.5 × ScaleFactor. It also resets and fills the flute counters and
        /// stores the outline in SteelDeckPlatePoints, and it returns null if anything fails.
        /// </summary>
        public Mesh GetSteelDeckPlate()
        {
            // set concrete deck block points
            double x = 0;
            double y = 0;
            bool loopMatch = true;
            int IterationCount = 0;
            double z = 0;

            // In the ProductPreview preset the plate ends are pushed 0.1 × ScaleFactor outward and
            // upward. Other presets use an offset of 0.
            double PlatePreviewFix = (Globals.Default.SelectedDesignPreset == DesignPresets.ProductPreview) ? (0.1 * ScaleFactor) : (0);

            List<Point3D> points = new List<Point3D>();
            List<Point3D> downstreampoints = new List<Point3D>();
            List<Point3D> ReversePoints = new List<Point3D>();
            Mesh MeshSteelDeckPlate = null;

            #region Process Upstream points
            try
            {
                do
                {
                    if (IterationCount == 0)
                    {
                        x = 0;
                        y = 0;
                        points.Add(new Point3D(x, y, z));
                        x = FluteWidthUpper / 2;
                        points.Add(new Point3D(x, y, z));
                        //Count Set
                        SteelDeckUpperFluteCount = 0.5;
                        // Reset on each call, so the counters describe only this build. The upper
                        // count starts at 0.5 for the half flute at the centre.
                        SteelDeckLowerFluteCount = 0;
                        SteelDeckSlantEdgeCount = 0;
                        IterationCount++;
                    }

                    #region Steel Deck Plate workset
                    // Same stepping as GetConcreteDeckBlock, except that each accepted slope or
                    // flat also raises its counter.
                    x = x + SlantEdgeWidth;
                    y = (FluteDepth * -1);
                    if (x <= XmaxLimit && loopMatch != false)
                    {
                        points.Add(new Point3D(x, y, z));
                        SteelDeckSlantEdgeCount = SteelDeckSlantEdgeCount + 1;
                    }
                    else
                    {
                        x = x - SlantEdgeWidth;
                        loopMatch = false;
                    }

                    x = x + FluteWidthLower;
                    y = (FluteDepth * -1);
                    if (x <= XmaxLimit && loopMatch != false)
                    {
                        points.Add(new Point3D(x, y, z));
                        SteelDeckLowerFluteCount = SteelDeckLowerFluteCount + 1;
                    }
                    else
                    {
                        x = x - FluteWidthLower;
                        loopMatch = false;
                    }

                    x = x + SlantEdgeWidth;
                    y = 0;
                    // Difference is how far the rising slope ends past the deck edge. A negative
                    // value means it still fits.
                    double Difference = x - XmaxLimit;
                    bool IsBoundary = false;
                    // An overshoot of at least 0.0000000000000005 × ScaleFactor and under 0.15 ×
                    // ScaleFactor counts as boundary. For example, with scale 1, Xmax 12 and x
                    // 12.1, Difference is 0.1, so it counts.
                    if (Difference < 0 || (Difference >= 0.0000000000000005 * ScaleFactor && Difference < (0.15 * ScaleFactor)))
                    {
                        IsBoundary = true;
                    }

                    // Outside the SODM preset, a boundary overshoot still adds the rising slope,
                    // so the plate can end slightly past XmaxLimit. In SODM only x ≤ XmaxLimit is
                    // accepted.
                    if (((IsBoundary && Globals.Default.SelectedDesignPreset != DesignPresets.SODM) || x <= XmaxLimit) && loopMatch != false)
                    {
                        points.Add(new Point3D(x, y, z));
                        SteelDeckSlantEdgeCount = SteelDeckSlantEdgeCount + 1;
                    }
                    else
                    {
                        x = x - SlantEdgeWidth;
                        loopMatch = false;
                    }


                    x = x + FluteWidthUpper;
                    y = 0;
                    if (x <= XmaxLimit && loopMatch != false)
                    {
                        points.Add(new Point3D(x, y, z));
                        SteelDeckUpperFluteCount = SteelDeckUpperFluteCount + 1;
                    }
                    else
                    {
                        x = x - FluteWidthUpper;
                        loopMatch = false;
                    }

                    // Closes the lower surface at the deck edge, at the last height reached plus
                    // any preview offset. It then steps up one plate thickness to meet the upper
                    // surface.
                    if (loopMatch == false)
                    {
                        x = x + (XmaxLimit - x);
                        y = points.LastOrDefault().Y + PlatePreviewFix;
                        points.Add(new Point3D(x + PlatePreviewFix, y, z));
                        points.Add(new Point3D(x + PlatePreviewFix, y + SteelPlateThinkness, z));

                        x = -XmaxLimit;
                    }
                    #endregion

                } while (loopMatch != false);
                #endregion

                #region Process downstream point values
                // The second pass builds the upper surface one thickness above. Its corners are
                // shifted so the band keeps its thickness along the slopes.
                IterationCount = 0;
                do
                {
                    if (IterationCount == 0)
                    {
                        // loopMatch is false after the first pass, so it is set back to true
                        // before the second walk starts.
                        loopMatch = true;
                        x = 0;
                        y = SteelPlateThinkness;
                        downstreampoints.Add(new Point3D(x, y, z));
                        // The first upper-surface corner sits one thickness farther out than the
                        // lower one, because the surface above runs parallel to the slope.
                        x = FluteWidthUpper / 2 + SteelPlateThinkness;
                        downstreampoints.Add(new Point3D(x, y, z));
                        IterationCount++;
                    }
                    x = x + SlantEdgeWidth;
                    y = (FluteDepth * -1) + SteelPlateThinkness;
                    if (x <= XmaxLimit && loopMatch != false)
                        downstreampoints.Add(new Point3D(x, y, z));
                    else
                    {
                        x = x - SlantEdgeWidth;
                        loopMatch = false;
                    }

                    // The upper surface's lower flute is two thicknesses narrower and its upper
                    // flat two thicknesses wider. Over a full period both surfaces still advance
                    // by the same width.
                    x = x + (FluteWidthLower - (2 * SteelPlateThinkness));
                    y = (FluteDepth * -1) + SteelPlateThinkness;
                    if (x <= XmaxLimit && loopMatch != false)
                        downstreampoints.Add(new Point3D(x, y, z));
                    else
                    {
                        x = x - (FluteWidthLower - (2 * SteelPlateThinkness));
                        loopMatch = false;
                    }

                    x = x + SlantEdgeWidth;
                    y = SteelPlateThinkness;
                    double Difference = x - XmaxLimit;
                    bool IsBoundary = false;
                    // In this pass the second condition only holds when Difference is below
                    // 0.0000000000000005 × ScaleFactor, so only a rounding-size overshoot counts
                    // as boundary.
                    if (Difference < 0 || (Difference < 0.0000000000000005 * ScaleFactor && Difference <= (0.15 * ScaleFactor)))
                    {
                        IsBoundary = true;
                    }

                    if (((IsBoundary && Globals.Default.SelectedDesignPreset != DesignPresets.SODM) || x <= XmaxLimit) && loopMatch != false)
                    {
                        downstreampoints.Add(new Point3D(x, y, z));
                    }
                    else
                    {
                        x = x - SlantEdgeWidth;
                        loopMatch = false;
                    }

                    x = x + (FluteWidthUpper + (2 * SteelPlateThinkness));
                    y = SteelPlateThinkness;
                    if (x <= XmaxLimit && loopMatch != false)
                        downstreampoints.Add(new Point3D(x, y, z));
                    else
                    {
                        x = x - (FluteWidthUpper + SteelPlateThinkness);
                        loopMatch = false;
                    }

                    // Closes the upper surface at the deck edge at its last height, plus the
                    // preview offset. That point lines up with the top of the lower surface's
                    // closing step.
                    if (loopMatch == false)
                    {
                        x = x + (XmaxLimit - x);
                        y = downstreampoints.LastOrDefault().Y + PlatePreviewFix;
                        downstreampoints.Add(new Point3D(x + PlatePreviewFix, y, z));

                        x = -XmaxLimit;
                    }
                } while (loopMatch != false);
                #endregion

                // The outline starts with the lower surface, in order from the centre line out to
                // the edge and up one thickness.
                SteelDeckPlatePoints = new List<Point3D>();

                foreach (Point3D p in points)
                {
                    SteelDeckPlatePoints.Add(p);
                }

                // After reversing, the upper surface runs from the edge back to the centre. Its
                // first point duplicates the closing point of the lower surface, so the copy below
                // starts at index 1.
                downstreampoints.Reverse();
                downstreampoints.Add(new Point3D(0, 0, z));

                // The last two entries, (0, thickness) and the appended (0,0), are skipped. The
                // top edge then runs straight from +(upper/2 + t) to the mirrored -(upper/2 + t)
                // with no vertex at the centre line, and the mirrored half ends back at (0,0).
                for (int j = 1; j < (downstreampoints.Count - 2); j++)
                {
                    SteelDeckPlatePoints.Add(downstreampoints[j]);
                }

                List<Line> lines = new List<Line>();
                // Every point is mirrored by negating X, and the list is then reversed. The
                // appended half runs from the top-left corner back down to (0,0), which closes the
                // band.
                int i = 0;
                foreach (Point3D p in SteelDeckPlatePoints)
                {
                    if (SteelDeckPlatePoints.Count == i)
                    {
                        ReversePoints.Add(new Point3D(p.X, p.Y, p.Z));
                    }
                    else
                    {
                        ReversePoints.Add(new Point3D(-p.X, p.Y, p.Z));
                    }
                    i++;
                }
                ReversePoints.Reverse();
                for (int j = 0; j < ReversePoints.Count; j++)
                {
                    SteelDeckPlatePoints.Add(ReversePoints[j]);
                }

                // Edges join consecutive points, and the first and last points are both (0,0), so
                // the CompositeCurve is closed.
                for (int j = 0; j < SteelDeckPlatePoints.Count - 1; j++)
                {
                    Line a = new Line(SteelDeckPlatePoints[j], SteelDeckPlatePoints[j + 1]);
                    lines.Add(a);
                }


                // The extrusion runs 0.5 × ScaleFactor longer than the concrete, with a tolerance
                // of 1.
                MeshSteelDeckPlate = new Region(new CompositeCurve(lines), Plane.XY, false).ExtrudeAsMesh(DeckMemberLength + (0.5 * ScaleFactor), 1d, Mesh.natureType.ShrinkWrap);
                
                MeshSteelDeckPlate.Selectable = false; // To avoid wrong selection when dimentions are available
                // Tag that RemoveEntityFromViewport(string) and other lookups by LineTypeName can
                // match.
                MeshSteelDeckPlate.LineTypeName = Shared.Constants.MeshSteelDeckPlate;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function GetSteelDeckPlate() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in GetSteelDeckPlate ", ex);
            }

            // Null when any step failed. InitializeDeckGeometry then fails on its next call on the
            // plate and records the failure.
            return MeshSteelDeckPlate;
        }

        /// <summary>
        /// Same stepping as GetSteelDeckPlate, but with no preview offset and no boundary
        /// tolerance. The outline that is extruded is made from the lower-surface points and their
        /// mirror, and it is extruded DeckMemberLength + 1 × ScaleFactor. It overwrites the three
        /// flute counters, and it returns null if it fails.
        /// </summary>
        public Mesh GetHiddenSteelDeckPlate()
        {
            // set concrete deck block points
            double x = 0;
            double y = 0;
            bool loopMatch = true;
            int IterationCount = 0;
            double z = 0;
            
            List<Point3D> points = new List<Point3D>();
            List<Point3D> downstreampoints = new List<Point3D>();
            List<Point3D> ReversePoints = new List<Point3D>();
            Mesh MeshSteelDeckPlate = null;

            // This local list hides the SteelDeckPlatePoints property, so this method leaves the
            // stored outline unchanged.
            List<Point3D> SteelDeckPlatePoints = new List<Point3D>();
            #region Process Upstream points
            try
            {
                do
                {
                    if (IterationCount == 0)
                    {
                        x = 0;
                        y = 0;
                        points.Add(new Point3D(x, y, z));
                        x = FluteWidthUpper / 2;
                        points.Add(new Point3D(x, y, z));
                        //Count Set
                        SteelDeckUpperFluteCount = 0.5;
                        SteelDeckLowerFluteCount = 0;
                        SteelDeckSlantEdgeCount = 0;
                        IterationCount++;
                    }

                    #region Steel Deck Plate workset
                    x = x + SlantEdgeWidth;
                    y = (FluteDepth * -1);
                    if (x <= XmaxLimit && loopMatch != false)
                    {
                        points.Add(new Point3D(x, y, z));
                        SteelDeckSlantEdgeCount = SteelDeckSlantEdgeCount + 1;
                    }
                    else
                    {
                        x = x - SlantEdgeWidth;
                        loopMatch = false;
                    }

                    x = x + FluteWidthLower;
                    y = (FluteDepth * -1);
                    if (x <= XmaxLimit && loopMatch != false)
                    {
                        points.Add(new Point3D(x, y, z));
                        SteelDeckLowerFluteCount = SteelDeckLowerFluteCount + 1;
                    }
                    else
                    {
                        x = x - FluteWidthLower;
                        loopMatch = false;
                    }

                    x = x + SlantEdgeWidth;
                    y = 0;
                    if (x <= XmaxLimit && loopMatch != false)
                    {
                        points.Add(new Point3D(x, y, z));
                        SteelDeckSlantEdgeCount = SteelDeckSlantEdgeCount + 1;
                    }
                    else
                    {
                        x = x - SlantEdgeWidth;
                        loopMatch = false;
                    }

                    x = x + FluteWidthUpper;
                    y = 0;
                    if (x <= XmaxLimit && loopMatch != false)
                    {
                        points.Add(new Point3D(x, y, z));
                        SteelDeckUpperFluteCount = SteelDeckUpperFluteCount + 1;
                    }
                    else
                    {
                        x = x - FluteWidthUpper;
                        loopMatch = false;
                    }

                    if (loopMatch == false)
                    {
                        // Closes the lower surface at the deck edge and steps up one thickness, as
                        // in GetSteelDeckPlate but without any preview offset.
                        x = x + (XmaxLimit - x);
                        y = points.LastOrDefault().Y;
                        points.Add(new Point3D(x, y, z));
                        points.Add(new Point3D(x, y + SteelPlateThinkness, z));

                        x = -XmaxLimit;
                    }
                    #endregion

                } while (loopMatch != false);
                #endregion

                #region Process downstream point values
                // Walks the parallel upper surface with the same corner shifts as
                // GetSteelDeckPlate.
                IterationCount = 0;
                do
                {
                    if (IterationCount == 0)
                    {
                        loopMatch = true;
                        x = 0;
                        y = SteelPlateThinkness;
                        downstreampoints.Add(new Point3D(x, y, z));
                        x = FluteWidthUpper / 2 + SteelPlateThinkness;
                        downstreampoints.Add(new Point3D(x, y, z));
                        IterationCount++;
                    }
                    x = x + SlantEdgeWidth;
                    y = (FluteDepth * -1) + SteelPlateThinkness;
                    if (x <= XmaxLimit && loopMatch != false)
                        downstreampoints.Add(new Point3D(x, y, z));
                    else
                    {
                        x = x - SlantEdgeWidth;
                        loopMatch = false;
                    }

                    x = x + (FluteWidthLower - (2 * SteelPlateThinkness));
                    y = (FluteDepth * -1) + SteelPlateThinkness;
                    if (x <= XmaxLimit && loopMatch != false)
                        downstreampoints.Add(new Point3D(x, y, z));
                    else
                    {
                        x = x - (FluteWidthLower - (2 * SteelPlateThinkness));
                        loopMatch = false;
                    }

                    x = x + SlantEdgeWidth;
                    y = SteelPlateThinkness;
                    if (x <= XmaxLimit && loopMatch != false)
                        downstreampoints.Add(new Point3D(x, y, z));
                    else
                    {
                        x = x - SlantEdgeWidth;
                        loopMatch = false;
                    }

                    x = x + (FluteWidthUpper + (2 * SteelPlateThinkness));
                    y = SteelPlateThinkness;
                    if (x <= XmaxLimit && loopMatch != false)
                        downstreampoints.Add(new Point3D(x, y, z));
                    else
                    {
                        x = x - (FluteWidthUpper + SteelPlateThinkness);
                        loopMatch = false;
                    }

                    if (loopMatch == false)
                    {
                        x = x + (XmaxLimit - x);
                        y = downstreampoints.LastOrDefault().Y;
                        downstreampoints.Add(new Point3D(x, y, z));
                        x = -XmaxLimit;
                    }
                } while (loopMatch != false);
                #endregion

                // Combines the lower surface with the reversed upper surface, using the same index
                // bounds as GetSteelDeckPlate, into the local list.
                SteelDeckPlatePoints = new List<Point3D>();
                foreach (Point3D p in points)
                {
                    SteelDeckPlatePoints.Add(p);
                }

                downstreampoints.Reverse();
                downstreampoints.Add(new Point3D(0, 0, z));

                for (int j = 1; j < (downstreampoints.Count - 2); j++)
                {
                    SteelDeckPlatePoints.Add(downstreampoints[j]);
                }

                List<Line> lines = new List<Line>();
                
                // Every lower-surface point is mirrored by negating X. The mirror is then reversed
                // and appended to the same list.
                int i = 0;
                foreach (Point3D p in points)
                {
                    if (points.Count == i)
                    {
                        ReversePoints.Add(new Point3D(p.X, p.Y, p.Z));
                    }
                    else
                    {
                        ReversePoints.Add(new Point3D(-p.X, p.Y, p.Z));
                    }
                    i++;
                }
                // After the reversal, the mirrored points run from the far edge back to the
                // centre, so the closing mirror of (0,0) returns the chain to its start.
                ReversePoints.Reverse();
                foreach(var pnt in ReversePoints)
                {
                    points.Add(pnt);
                }
                

                // Replaces the empty list made above. Edges are built only from the lower-surface
                // points and their mirror.
                lines = new List<Line>();
                for (int j = 0; j < points.Count - 1; j++)
                {
                    Line a = new Line(points[j], points[j + 1]);
                    lines.Add(a);
                }

                MeshSteelDeckPlate = new Region(new CompositeCurve(lines), Plane.XY, false).ExtrudeAsMesh(DeckMemberLength + (1 * ScaleFactor), 1d, Mesh.natureType.ShrinkWrap);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function GetHiddenSteelDeckPlate() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in GetHiddenSteelDeckPlate ", ex);
            }

            // Null if any step above threw.
            return MeshSteelDeckPlate;
        }

        
        /// <summary>
        /// Sorts the vertices of the current meshes by X, by Y and by Z, from largest to smallest,
        /// into the Desc lists. The concrete lists are refreshed only in the SODM preset, and
        /// otherwise keep their earlier contents. The plate lists are always refreshed, so
        /// MeshSteelDeckPlate must be set before this runs.
        /// </summary>
        public void SetSortedCordValues()
        {
            try
            {
                // First set conceret deck block geometry
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM)
                {
                    // Each list holds all vertices, so First and Last give the bounding extremes
                    // on that axis. For example, ConcreteDeckBlockXDesc.First().X is
                    // +DeckMemberLength/2 after the shift.
                    ConcreteDeckBlockXDesc = MeshConcreteDeckBlock.Vertices.OrderByDescending(t => t.X).ToList();
                    ConcreteDeckBlockYDesc = MeshConcreteDeckBlock.Vertices.OrderByDescending(t => t.Y).ToList();
                    ConcreteDeckBlockZDesc = MeshConcreteDeckBlock.Vertices.OrderByDescending(t => t.Z).ToList();
                }

                // Followed by deck steel plate
                SteelDeckPlateXDesc = MeshSteelDeckPlate.Vertices.OrderByDescending(t => t.X).ToList();
                SteelDeckPlateYDesc = MeshSteelDeckPlate.Vertices.OrderByDescending(t => t.Y).ToList();
                SteelDeckPlateZDesc = MeshSteelDeckPlate.Vertices.OrderByDescending(t => t.Z).ToList();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function SetSortedCordValues() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in SetSortedCordValues ", ex);
            }
        }

        /// <summary>
        /// Builds a solid cylinder standing on the working plane at the origin, extruded along the
        /// plane normal by AnchorHeight. The parameter named AnchorRadius is used as a diameter.
        /// When the business object's anchor is in group 1 with family 6 or 33, and its first
        /// mechanical-anchor entry has a positive NutHeight, that entry's AnchorDiameterInsert
        /// replaces the diameter. Failures return an empty mesh.
        /// </summary>
        public Mesh GetCircualrAnchor(Plane WorkingPlane, double AnchorRadius, double AnchorHeight)
        {
            Mesh Anchor = new Mesh();
            try
            {
                // The incoming value is treated as a diameter and halved for the circle radius
                // below.
                double AnchorDiameter = AnchorRadius;
                if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                {
                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID == 6 || DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID == 33)
                    {

                        // Only index 0 is read. A non-null but empty list throws here, which the
                        // catch logs, and an empty mesh is returned.
                        if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null
                            && DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutHeight > 0)
                            AnchorDiameter = (double)DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].AnchorDiameterInsert;
                    }
                }

                // Radius is half the chosen diameter. For example, a diameter of 0.5 gives a
                // circle of radius 0.25.
                Circle Profile = new Circle(WorkingPlane, AnchorDiameter / 2);
                Profile.Reverse();
                // The 0.0001 value is the tessellation tolerance, and ShrinkWrap builds a closed
                // solid mesh.
                Anchor = new Region(new ICurve[] { Profile }, WorkingPlane, false).ExtrudeAsMesh(AnchorHeight, 0.0001, Mesh.natureType.ShrinkWrap);
                Anchor.ApplyMaterial("anchorMaterial", textureMappingType.Triplanar);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function GetCircualrAnchor() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in GetCircualrAnchor ", ex);
            }
            return Anchor;
        }

        /// <summary>
        /// Builds a hex nut at the origin, AnchorHeight-independent, from NutHeight and
        /// WidthAcrossCorners. It returns null when either size is not positive, and
        /// DrawAnchorByLocation then adds neither nut nor washer.
        /// </summary>
        public Mesh GetNutMesh(Plane WorkingPlane)
        {
            // If Washer thickness is 0ming then, we will use Nut height values as Washer od 
            double _NutHeight = this.NutHeight; double _WidthAcrossCorners = this.WidthAcrossCorners;
            Mesh NutMesh = null;
            try
            {

                // When there is no washer thickness, the nut's across-corners size is cut to two
                // thirds, so the washer made from the full size shows around it. For example, 0.75
                // becomes 0.5.
                if (this.NutHeight > 0 && this.WasherThickness == 0 && this.WidthAcrossCorners > 0)
                {
                    _WidthAcrossCorners = WidthAcrossCorners / 1.5;
                }

                // For anchor family 60 the nut height is fixed at 0.100, whatever NutHeight says.
                if(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID == 60)
                {
                    _NutHeight = 0.100;    
                }
               
                if (_NutHeight > 0 && _WidthAcrossCorners > 0)
                {
                    // The hexagon's radius is half the across-corners size, so its corners lie on
                    // the circle through WidthAcrossCorners.
                    Nut = Region.CreateHexagon(Plane.XY, _WidthAcrossCorners / 2, false);
                    // Offsetting by 0.0001 and taking the first curve gives a single closed
                    // boundary for the region. PlainMesh is used here instead of ShrinkWrap.
                    NutMesh = new Region(new ICurve[] { Nut.Offset(0.0001, 0.0001)[0] }, Plane.XY, false).ExtrudeAsMesh(_NutHeight, 0.0001, Mesh.natureType.PlainMesh);
                    NutMesh.ApplyMaterial("anchorMaterial", textureMappingType.Triplanar);
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function GetNutMesh() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in GetNutMesh() ", ex);
            }

            // Null when either size was not positive, or when building the mesh threw.
            return NutMesh;
        }

        /// <summary>
        /// Builds a flat round washer at the origin from WasherThickness and WasherOD. It returns
        /// null when either size is not positive.
        /// </summary>
        public Mesh GetWasherMesh(Plane WorkingPlane)
        {
            // If Washer thickness is 0ming then, we will use Nut height values as Washer od 
            double _WasherThickness = this.WasherThickness;
            Mesh WasherMesh = null;
            try
            {

                // When only a nut height is known, the washer becomes half the nut height thick.
                // For example, a nut of 0.4 gives a washer 0.2 thick.
                if (this.NutHeight > 0 && this.WasherThickness == 0)
                {
                    _WasherThickness = NutHeight / 2;
                    // This overwrites the WasherOD property, not a local. The full across-corners
                    // size therefore stays as the washer diameter for later calls too.
                    WasherOD = WidthAcrossCorners;
                }

                // A zero WasherOD with a non-zero thickness still gives null, so no hardware is
                // drawn.
                if (_WasherThickness > 0 && WasherOD > 0)
                {
                    Washer = new Circle(Plane.XY, (WasherOD) / 2);
                    WasherMesh = new Region(new ICurve[] { Washer }, Plane.XY, false).ExtrudeAsMesh(_WasherThickness, 0.0001, Mesh.natureType.ShrinkWrap);
                    WasherMesh.ApplyMaterial("anchorMaterial", textureMappingType.Triplanar);
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function GetWasherMesh() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in GetWasherMesh() ", ex);
            }

            return WasherMesh;
        }

        /// <summary>
        /// Builds a slot-shaped solid: a circular slot curve on SlotDirection, extruded on
        /// WorkingPlane by AnchorHeight. It returns an empty mesh if either step throws.
        /// </summary>
        public Mesh GetOvalShapedAnchor(Plane WorkingPlane, double OvealLength, double OvealRadius, double AnchorHeight, Plane SlotDirection)
        {
            Mesh OvealShapedAnchor = new Mesh();
            try
            {
                var OvelProfile = CompositeCurve.CreateCircularSlot(SlotDirection, 90, OvealLength, OvealRadius);
                OvealShapedAnchor = new Region(new ICurve[] { OvelProfile }, WorkingPlane, false).ExtrudeAsMesh(AnchorHeight, 0.0001, Mesh.natureType.PlainMesh);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function GetOvalShapedAnchor() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in GetOvalShapedAnchor ", ex);
            }
            return OvealShapedAnchor;
        }

        /// <summary>
        /// Fits every entity into view with the given margin, then repaints the control.
        /// </summary>
        public void LayoutZoomFit(int margin)
        {
            try
            {
                // ZoomFit uses the entities present at call time, so anything added later may fall
                // outside the view.
                CurrentViewPort.ZoomFit(margin);
                CurrentViewPort.Invalidate();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function LayoutZoomFit() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in LayoutZoomFit ", ex);
            }
        }

        /// <summary>
        /// Prefixes the file name with the WPF pack-URI path to the application's Resources folder.
        /// The name is appended as given, with no checks.
        /// </summary>
        public Uri GetUriFromResource(string resourceFilename)
        {
            return new Uri("pack://application:,,,/Resources/" + resourceFilename);
        }

        /// <summary>
        /// Draws dotted, unselectable X, Z and Y guide lines starting from SofitAnchorLocation. It
        /// needs the concrete sorted lists and the anchor location set first. The X line ends at
        /// the concrete's largest X plus 3 × ScaleFactor, and the Y line at its largest Y plus 2.5
        /// × ScaleFactor, which are the offsets DrawStraightArrow uses for the X and Y arrows.
        /// </summary>
        public void DrawXYZAxisLines()
        {
            try
            {
                // FirstOrDefault gives the largest X and Y of the concrete, i.e. half the length
                // and half the width after the shift.
                double X = ConcreteDeckBlockXDesc.FirstOrDefault().X;
                double Y = ConcreteDeckBlockYDesc.FirstOrDefault().Y;

                Plane p = Plane.XY;

                // The line is drawn in plane coordinates from (0,0) to (X + 3 × ScaleFactor, 0),
                // then moved to the anchor base.
                Line xLine = new Line(p, new Point2D(0, 0), new Point3D(X + 3 * ScaleFactor, 0, 0));
                xLine.LineTypeMethod = colorMethodType.byEntity;
                xLine.LineWeight = LineThickness;
                xLine.LineTypeName = "DottedLine";
                xLine.Selectable = false;
                xLine.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z);
                CurrentViewPort.Entities.Add(xLine, 0, BlackColor);

                // Z Axis //
                p.Rotate(Math.PI / 2, Vector3D.AxisY, new Point3D(0, 0, 0));
                // The plane turned a quarter turn about Y draws this line along world Z, with a
                // length of 5 × ScaleFactor.
                Line zLine = new Line(p, new Point2D(0, 0), new Point3D(5 * ScaleFactor, 0, 0));
                zLine.LineTypeMethod = colorMethodType.byEntity;
                zLine.LineWeight = LineThickness;
                zLine.LineTypeName = "DottedLine";
                zLine.Selectable = false;
                zLine.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z);
                CurrentViewPort.Entities.Add(zLine, 0, BlackColor);

                // Y Axis //
                p.Rotate(Math.PI / 2, Vector3D.AxisX, new Point3D(0, 0, 0));
                // The anchor Y is subtracted from the length because the line is moved by that
                // same Y afterwards. The end then lands at Y + 2.5 × ScaleFactor.
                Line yLine = new Line(p, new Point2D(0, 0), new Point3D(Y - SofitAnchorLocation.Y + 2.5 * ScaleFactor, 0, 0));
                yLine.LineTypeMethod = colorMethodType.byEntity;
                yLine.LineWeight = LineThickness;
                yLine.LineTypeName = "DottedLine";
                yLine.Selectable = false;
                yLine.Translate(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z);
                CurrentViewPort.Entities.Add(yLine, 0, BlackColor);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawXYZAxisLines() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawXYZAxisLines", ex);
            }

        }

        /// <summary>
        /// Draws one straight force arrow and its value label for the given axis, and removes the
        /// earlier arrow and label for that axis first, so repeated calls replace rather than
        /// stack. A zero force gives a gray, unselectable arrow, and a negative force turns the
        /// arrow half a turn. It needs the concrete mesh, the concrete sorted lists and
        /// SofitAnchorLocation set beforehand.
        /// </summary>
        public void DrawStraightArrow(Vector3D axis, double ForceValue)
        {
            try
            {

                // Zero shows gray, and any other value, positive or negative, shows yellow.
                Color Axiscolour = (ForceValue == 0) ? GrayColor : YellowColor;
                // Zero counts as positive for direction, so a zero arrow keeps the positive
                // orientation.
                bool _IsArrowPositive = (ForceValue >= 0) ? true : false; bool IsSelectable = (ForceValue == 0) ? false : true;

                // Made unselectable on every call so that picks reach the dimensions instead of
                // the slab. This also means MeshConcreteDeckBlock must not be null here.
                MeshConcreteDeckBlock.Selectable = false; // To avoid wrong selection when dimentions are available


                // The largest concrete X and Y set how far past the slab the X and Y arrows stand.
                double X = ConcreteDeckBlockXDesc.FirstOrDefault().X;
                double Y = ConcreteDeckBlockYDesc.FirstOrDefault().Y;

                Point3D arrowCenter = new Point3D(0, 0, 0);
                Vector3D arrowAxis = axis;

                // Create a 3D Straight Arrow  //
                double r = ScaleFactor * 0.12;
                // h is the length argument of CreateArrow. The head's radius is twice the shaft
                // radius r and its length is four times r, so a scale of 1 gives 0.12, 0.24 and
                // 0.48.
                double h = ScaleFactor * 2;
                double r1 = r * 2;
                double hh = r * 4;

                double angleX = devDept.Geometry.Utility.DegToRad(-180);

                int sides = 200;
                LeaderAndText LeaderArrow = null;
                Point3D OffsetPoint = null;
                List<Point3D> leaderpts = new List<Point3D>();

                // The arrow is built at the origin along the requested axis, then moved or turned
                // in the branches below.
                Mesh StraightArrow = Mesh.CreateArrow(arrowCenter, arrowAxis, r, h, r1, hh, sides, Mesh.natureType.ShrinkWrap, Mesh.edgeStyleType.Default);
                StraightArrow.Selectable = IsSelectable;
                // Vector3D comparison picks the branch. Any axis other than X or Y falls through
                // to the Z layout.
                if (Vector3D.AxisX == axis)
                {
                    //Removing the Rendred Twisted Arrow meshes and direction indicators
                    RemoveEntityFromViewport(Shared.Constants.XStraightArrow);
                    // Labels whose Uid is "Label" plus this axis's tag are removed, matching the
                    // Uid given to the new label below.
                    for (int i = 0; i < this.CurrentViewPort.ActiveViewport.Labels.Count; i++)
                    {
                        if (this.CurrentViewPort.ActiveViewport.Labels[i].Uid == "Label" + Shared.Constants.XStraightArrow)
                        {
                            this.CurrentViewPort.ActiveViewport.Labels.Remove(this.CurrentViewPort.ActiveViewport.Labels[i]);
                        }
                    }
                    StraightArrow.LineTypeName = Shared.Constants.XStraightArrow;

                    // Stands 3 × ScaleFactor past the far concrete end, level with the anchor
                    // base.
                    OffsetPoint = new Point3D(X + 3 * ScaleFactor, SofitAnchorLocation.Y, SofitAnchorLocation.Z);
                    // A positive arrow is shifted back 2.4 × ScaleFactor so it stays short of the
                    // label point. A negative one is turned 180° about Z and placed at the point
                    // itself.
                    if (_IsArrowPositive)
                    {
                        StraightArrow.Translate(OffsetPoint.X - 2.4 * ScaleFactor, OffsetPoint.Y, OffsetPoint.Z);
                    }
                    else
                    {
                        StraightArrow.Rotate(angleX, Vector3D.AxisZ);
                        StraightArrow.Translate(OffsetPoint.X, OffsetPoint.Y, OffsetPoint.Z);
                    }

                    // The label shows the ForceXAxis property, not ForceValue, so label and arrow
                    // agree only when the caller passes that property, as InitializeDeckGeometry
                    // does.
                    double TriChordTextValue = ForceXAxis;
                    leaderpts.Add(new Point3D(OffsetPoint.X, OffsetPoint.Y, OffsetPoint.Z));
                    leaderpts.Add(new Point3D(OffsetPoint.X + 1 * ScaleFactor, OffsetPoint.Y - 1 * ScaleFactor, OffsetPoint.Z + 1 * ScaleFactor));
                    leaderpts.Add(new Point3D(OffsetPoint.X + 1 * ScaleFactor, OffsetPoint.Y - 1 * ScaleFactor, OffsetPoint.Z + 1 * ScaleFactor));
                    // Label anchor raised 0.1 × ScaleFactor, with a 20-pixel vertical offset for
                    // the text.
                    LeaderArrow = new LeaderAndText(OffsetPoint.X, OffsetPoint.Y, OffsetPoint.Z + 0.1 * ScaleFactor, TriChordTextValue.ToString(), new Font("Tahoma", 7.5f * 1f, System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(0, 20));
                    LeaderArrow.Uid = "Label" + Shared.Constants.XStraightArrow;
                    LeaderArrow.Selectable = true;

                }
                else if (Vector3D.AxisY == axis)
                {
                    //Removing the Rendred Twisted Arrow meshes and direction indicators
                    RemoveEntityFromViewport(Shared.Constants.YStraightArrow);
                    for (int i = 0; i < this.CurrentViewPort.ActiveViewport.Labels.Count; i++)
                    {
                        if (this.CurrentViewPort.ActiveViewport.Labels[i].Uid == "Label" + Shared.Constants.YStraightArrow)
                        {
                            this.CurrentViewPort.ActiveViewport.Labels.Remove(this.CurrentViewPort.ActiveViewport.Labels[i]);
                        }
                    }
                    StraightArrow.LineTypeName = Shared.Constants.YStraightArrow;

                    // Stands 2.5 × ScaleFactor past the concrete's largest Y, the same Y where the
                    // dotted Y line ends.
                    OffsetPoint = new Point3D(SofitAnchorLocation.X, Y + 2.5 * ScaleFactor, SofitAnchorLocation.Z);
                    if (_IsArrowPositive)
                    {
                        StraightArrow.Translate(OffsetPoint.X, OffsetPoint.Y - 2.4 * ScaleFactor, OffsetPoint.Z);
                    }
                    else
                    {
                        StraightArrow.Rotate(angleX, Vector3D.AxisZ);
                        StraightArrow.Translate(OffsetPoint.X, OffsetPoint.Y, OffsetPoint.Z);
                    }
                    double TriChordTextValue = ForceYAxis;
                    leaderpts.Add(new Point3D(OffsetPoint.X, OffsetPoint.Y, OffsetPoint.Z));
                    leaderpts.Add(new Point3D(OffsetPoint.X - 1 * ScaleFactor, OffsetPoint.Y + 1 * ScaleFactor, OffsetPoint.Z + 1 * ScaleFactor));
                    leaderpts.Add(new Point3D(OffsetPoint.X - 1 * ScaleFactor, OffsetPoint.Y + 1 * ScaleFactor, OffsetPoint.Z + 1 * ScaleFactor));
                    LeaderArrow = new LeaderAndText(OffsetPoint.X, OffsetPoint.Y + 0.1 * ScaleFactor, OffsetPoint.Z + 0.2 * ScaleFactor, TriChordTextValue.ToString(), new Font("Tahoma", 7.5f * 1f, System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(0, 12));
                    LeaderArrow.Uid = "Label" + Shared.Constants.YStraightArrow;
                    LeaderArrow.Selectable = true;

                }
                else
                {
                    //Removing the Rendred Twisted Arrow meshes and direction indicators
                    RemoveEntityFromViewport(Shared.Constants.ZStraightArrow);
                    for (int i = 0; i < this.CurrentViewPort.ActiveViewport.Labels.Count; i++)
                    {
                        if (this.CurrentViewPort.ActiveViewport.Labels[i].Uid == "Label" + Shared.Constants.ZStraightArrow)
                        {
                            this.CurrentViewPort.ActiveViewport.Labels.Remove(this.CurrentViewPort.ActiveViewport.Labels[i]);
                        }
                    }

                    StraightArrow.LineTypeName = Shared.Constants.ZStraightArrow;
                    // Placed below the anchor base by 2.5 × (NutHeight + WasherThickness +
                    // ScaleFactor + 1). For example, nut 0.3, washer 0.1 and scale 1 give 2.5 ×
                    // 2.4 = 6 below.
                    OffsetPoint = new Point3D(SofitAnchorLocation.X, SofitAnchorLocation.Y, SofitAnchorLocation.Z - 2.5 * (NutHeight + WasherThickness + ScaleFactor + 1));

                    // The positive arrow is turned 180° about X and lowered a further 0.55 ×
                    // ScaleFactor. The negative one keeps its built direction and is lowered 3 ×
                    // ScaleFactor.
                    if (_IsArrowPositive)
                    {
                        StraightArrow.Rotate(angleX, Vector3D.AxisX);
                        OffsetPoint.Z = OffsetPoint.Z - 0.55 * ScaleFactor;
                        StraightArrow.Translate(OffsetPoint.X, OffsetPoint.Y, OffsetPoint.Z);

                        leaderpts.Add(new Point3D(OffsetPoint.X, OffsetPoint.Y, OffsetPoint.Z - 2.5 * ScaleFactor));
                        leaderpts.Add(new Point3D(OffsetPoint.X + 0.25 * ScaleFactor, OffsetPoint.Y + 0.25 * ScaleFactor, OffsetPoint.Z - 3 * ScaleFactor));
                        leaderpts.Add(new Point3D(OffsetPoint.X + 0.5 * ScaleFactor, OffsetPoint.Y + 0.5 * ScaleFactor, OffsetPoint.Z - 3.5 * ScaleFactor));
                    }
                    else
                    {
                        StraightArrow.Translate(OffsetPoint.X, OffsetPoint.Y, OffsetPoint.Z - 3 * ScaleFactor);

                        leaderpts.Add(new Point3D(OffsetPoint.X, OffsetPoint.Y, OffsetPoint.Z - 3 * ScaleFactor));
                        leaderpts.Add(new Point3D(OffsetPoint.X + 0.25 * ScaleFactor, OffsetPoint.Y + 0.25 * ScaleFactor, OffsetPoint.Z - 3.5 * ScaleFactor));
                        leaderpts.Add(new Point3D(OffsetPoint.X + 0.5 * ScaleFactor, OffsetPoint.Y + 0.5 * ScaleFactor, OffsetPoint.Z - 4 * ScaleFactor));
                    }
                    double TriChordTextValue = ForceZAxis;
                    LeaderArrow = new LeaderAndText(OffsetPoint.X + 0.25 * ScaleFactor, OffsetPoint.Y + 0.25 * ScaleFactor, OffsetPoint.Z - 2 * ScaleFactor, TriChordTextValue.ToString(), new Font("Tahoma", 7.5f * 1f, System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(35, 10));
                    LeaderArrow.Uid = "Label" + Shared.Constants.ZStraightArrow;
                    LeaderArrow.Selectable = true;
                }
                // Added after the old arrow was removed, so at most one straight arrow per axis
                // tag remains after each call.
                CurrentViewPort.Entities.Add(StraightArrow, 0, Axiscolour);

                // An alpha of 130 out of 255 makes the label fill partly transparent.
                LeaderArrow.FillColor = Color.FromArgb(130, 240, 157, 25);
                LeaderArrow.Alignment = ContentAlignment.BottomCenter;
                this.CurrentViewPort.ActiveViewport.Labels.Add(LeaderArrow);
                this.CurrentViewPort.Invalidate();
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawStraightArrow() : ", ex);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("SODM- Error in DrawStraightArrow", ex);
            }
        }

        /// <summary>
        /// Draws a curved moment arrow: a circle swept 270° around the axis with a cone head.
        /// Positive values turn it 180° to reverse direction. The label text is the local
        /// TriChordTextValue, which holds ForceValue.
        /// </summary>
        public void DrawTwistedArrow(Vector3D axis, double ForceValue)
        {
            try
            {
                // Same colour and selection rules as DrawStraightArrow: zero is gray and
                // unselectable, and zero keeps the positive direction.
                Color Axiscolour = (ForceValue == 0) ? GrayColor : YellowColor;
                bool _IsArrowPositive = (ForceValue >= 0) ? true : false; bool IsSelectable = (ForceValue == 0) ? false : true;

                double X = ConcreteDeckBlockXDesc.FirstOrDefault().X;
                double Y = ConcreteDeckBlockYDesc.FirstOrDefault().Y;

                // d is the sweep radius of the curved shaft, and r, r1 and hh match the straight
                // arrow's shaft radius, head radius and head length.
                double d = ScaleFactor * 1.2;
                double r = ScaleFactor * 0.12;
                double r1 = r * 2;
                double hh = r * 4;
                double offsetangleval = 0.001;
                double a = devDept.Geometry.Utility.DegToRad(270);
                // Cone tilt for the X and Y heads. The Z branch replaces it with +272°.
                double angleX = devDept.Geometry.Utility.DegToRad(-272);
                double angleY = devDept.Geometry.Utility.DegToRad(180);
                int sides = 200;
                double Rhh = hh + r;
                Plane pl = null;
                Vector3D Yaxis = null;
                Vector3D Zaxis = null;
                Vector3D TangetoEdBrch = null;
                Point3D arrowCenter = null;
                Point3D sweepEdgePt = null;
                string LineName = string.Empty;
                List<Point3D> leaderpts = new List<Point3D>();


                LeaderAndText LeaderArrow = null;
                double TriChordTextValue = ForceValue;

                // Unlike DrawStraightArrow, nothing drawn earlier is removed here.
                // RemoveEntityFromViewport(string) with the same LineName tag can take an old
                // twisted arrow away.
                if (Vector3D.AxisX == axis)
                {
                    pl = Plane.XZ;
                    Yaxis = Vector3D.AxisX;
                    Zaxis = Vector3D.AxisZ;
                    TangetoEdBrch = Vector3D.AxisX;
                    // Centred 5 × ScaleFactor past the concrete end and 3.2 × d below the origin.
                    // For example, with scale 1 the Z is -3.84.
                    arrowCenter = new Point3D((SofitAnchorLocation.X + X + 5 * ScaleFactor), SofitAnchorLocation.Y, -d * 3.2);
                    sweepEdgePt = new Point3D(0, 0, d);
                    LineName = Shared.Constants.XTwsitedArrow;

                    leaderpts.Add(new Point3D(arrowCenter.X, arrowCenter.Y, arrowCenter.Z));
                    leaderpts.Add(new Point3D(arrowCenter.X + 0 * ScaleFactor, arrowCenter.Y - 1 * ScaleFactor, arrowCenter.Z + 1 * ScaleFactor));
                    leaderpts.Add(new Point3D(arrowCenter.X + 0 * ScaleFactor, arrowCenter.Y - 2 * ScaleFactor, arrowCenter.Z + 2 * ScaleFactor));
                    LeaderArrow = new LeaderAndText(arrowCenter.X + (Rhh / 2) - 0.1 * ScaleFactor, arrowCenter.Y + 0.1 * ScaleFactor, arrowCenter.Z + 0.3 * ScaleFactor, TriChordTextValue.ToString(), new Font("Tahoma", 7.5f * 1f, System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(23, -10));
                    LeaderArrow.Uid = "Label" + Shared.Constants.XTwsitedArrow;
                    LeaderArrow.Selectable = true;
                }
                else if (Vector3D.AxisY == axis)
                {
                    pl = Plane.YZ;
                    Yaxis = Vector3D.AxisY;
                    Zaxis = Vector3D.AxisZ;
                    TangetoEdBrch = Vector3D.AxisY;
                    // The Y moment arrow stands 10 × ScaleFactor past the concrete's largest Y, at
                    // the same height as the X one.
                    arrowCenter = new Point3D(SofitAnchorLocation.X, (SofitAnchorLocation.Y + Y + 10 * ScaleFactor), -d * 3.2);
                    sweepEdgePt = new Point3D(0, 0, d);
                    LineName = Shared.Constants.YTwsitedArrow;

                    leaderpts.Add(new Point3D(arrowCenter.X, arrowCenter.Y, arrowCenter.Z));
                    leaderpts.Add(new Point3D(arrowCenter.X - 1 * ScaleFactor, arrowCenter.Y + 1 * ScaleFactor, arrowCenter.Z + 1 * ScaleFactor));
                    leaderpts.Add(new Point3D(arrowCenter.X - 2 * ScaleFactor, arrowCenter.Y + 2 * ScaleFactor, arrowCenter.Z + 2 * ScaleFactor));
                    LeaderArrow = new LeaderAndText(arrowCenter.X + 0 * ScaleFactor, arrowCenter.Y + (Rhh / 2), arrowCenter.Z + 0.3 * ScaleFactor, TriChordTextValue.ToString(), new Font("Tahoma", 7.5f * 1f, System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(30, 15));
                    LeaderArrow.Uid = "Label" + Shared.Constants.YTwsitedArrow;
                    LeaderArrow.Selectable = true;
                }
                else
                {
                    // For Z the shaft is swept about world Z in plane ZX. The cone tilts about X,
                    // and the whole arrow sits 7.5 × ScaleFactor below the origin.
                    pl = Plane.ZX;
                    Yaxis = Vector3D.AxisZ;
                    Zaxis = Vector3D.AxisX;
                    TangetoEdBrch = Vector3D.AxisX;                    
                    arrowCenter = new Point3D(-d, SofitAnchorLocation.Y, -(7.5 * ScaleFactor));
                    sweepEdgePt = new Point3D(d, 0, 0);
                    angleX = devDept.Geometry.Utility.DegToRad(272);
                    LineName = Shared.Constants.ZTwsitedArrow;

                    leaderpts.Add(new Point3D(arrowCenter.X, arrowCenter.Y, arrowCenter.Z));
                    leaderpts.Add(new Point3D(arrowCenter.X + 1 * ScaleFactor, arrowCenter.Y - 1 * ScaleFactor, arrowCenter.Z + 1 * ScaleFactor));
                    leaderpts.Add(new Point3D(arrowCenter.X + 2 * ScaleFactor, arrowCenter.Y - 2 * ScaleFactor, arrowCenter.Z + 2 * ScaleFactor));
                    LeaderArrow = new LeaderAndText(arrowCenter.X + 0 * ScaleFactor, arrowCenter.Y - 0.3 * ScaleFactor, arrowCenter.Z + 0.1 * ScaleFactor, TriChordTextValue.ToString(), new Font("Tahoma", 7.5f * 1f, System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(-10, 18));
                    LeaderArrow.Uid = "Label" + Shared.Constants.ZTwsitedArrow;
                    LeaderArrow.Selectable = true;
                }

                // A circle of radius r is swept 270° around the sweep point to form the curved
                // shaft.
                Circle positiveProfile = new Circle(pl, r);
                Region positiveRegion = new Region(new List<ICurve>() { positiveProfile });
                Mesh meshPositive = positiveProfile.RevolveAsMesh(0, a, Yaxis, sweepEdgePt, sides, offsetangleval, Mesh.natureType.ShrinkWrap);
                Mesh arrHeadPositive = Mesh.CreateCone(r1, 0, hh, sides, Mesh.natureType.ShrinkWrap);
                arrHeadPositive.EdgeStyle = Mesh.edgeStyleType.Default;
                // The cone is tilted onto the end of the sweep and merged into the shaft mesh, so
                // both move and colour as one entity.
                arrHeadPositive.Rotate(angleX, TangetoEdBrch);
                meshPositive.MergeWith(arrHeadPositive, false, true);
                meshPositive.LineTypeName = LineName;
                meshPositive.Selectable = IsSelectable;

                // A positive value turns the whole arrow 180° about Zaxis to reverse its sense of
                // rotation, and zero counts as positive.
                if (_IsArrowPositive)
                {
                    meshPositive.Rotate(angleY, Zaxis, new Point3D(0, 0, 0));
                }

                meshPositive.Translate(arrowCenter.X, arrowCenter.Y, arrowCenter.Z + 0.2 * ScaleFactor); // For center positioning Radius X, Radius Y, Full Height of Arrow
                CurrentViewPort.Entities.Add(meshPositive, 0, Axiscolour);
                this.CurrentViewPort.Invalidate();

                LeaderArrow.FillColor = Color.FromArgb(130, 225, 219, 10);
                LeaderArrow.Alignment = ContentAlignment.BottomCenter;
                this.CurrentViewPort.ActiveViewport.Labels.Add(LeaderArrow);
                this.CurrentViewPort.Invalidate();
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawTwistedArrow() : ", ex);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("SODM- Error in DrawTwistedArrow ", ex);
            }
        }

        /// <summary>
        /// A null entity is ignored. Otherwise the entity is removed and the control repainted.
        /// </summary>
        public void RemoveEntityFromViewport(Entity entity)
        {
            try
            {
                if (entity != null)
                {
                    this.CurrentViewPort.Entities.Remove(entity);

                    this.CurrentViewPort.Invalidate();
                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function RemoveEntityFromViewport() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function RemoveEntityFromViewport", ex);
            }
        }

        /// <summary>
        /// Removes only the first entity whose LineTypeName equals the given tag. With two matching
        /// entities, only one goes.
        /// </summary>
        public void RemoveEntityFromViewport(string LineTypeName)
        {
            try
            {
                foreach (Entity entity in this.CurrentViewPort.Entities)
                {
                    if (entity.LineTypeName == LineTypeName)
                    {
                        this.CurrentViewPort.Entities.Remove(entity);

                        this.CurrentViewPort.Invalidate();
                        // The break is also needed because the foreach would throw on its next
                        // step after the collection has changed.
                        break;
                    }
                }

            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function RemoveEntityFromViewport() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in function RemoveEntityFromViewport", ex);
            }
        }

        /// <summary>
        /// Sets the active state of each of the control's eight lights in order, then repaints
        /// once.
        /// </summary>
        public void CameraLightsOnOFF(bool IsLight1, bool IsLight2, bool IsLight3, bool IsLight4, bool IsLight5, bool IsLight6, bool IsLight7, bool IsLight8)
        {
            try
            {
                CurrentViewPort.Light1.Active = IsLight1;
                CurrentViewPort.Light2.Active = IsLight2;
                CurrentViewPort.Light3.Active = IsLight3;
                CurrentViewPort.Light4.Active = IsLight4;
                CurrentViewPort.Light5.Active = IsLight5;
                CurrentViewPort.Light6.Active = IsLight6;
                CurrentViewPort.Light7.Active = IsLight7;
                CurrentViewPort.Light8.Active = IsLight8;

                CurrentViewPort.Invalidate();
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function CameraLightsOnOFF() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in CameraLightsOnOFF ", ex);
            }
        }
        #endregion

        #region Orthogonal Dimensions with geometry
        /// <summary>
        /// Adds seven dimensions in a fixed order: concrete depth, plate height, total width, total
        /// length, upper flute width, lower flute width and flute span. Each has its built-in text
        /// blanked and a separate TextOnly label paired through the same Uid. If any builder
        /// returns null, the next line throws, and the catch skips every dimension after it.
        /// </summary>
        public void DrawDeckBlockDimensions()
        {
            try
            {
                //Concrete Deck block 
                LinearDim dDim = DrawConcreteDepth();
                // The dimension's own text is blanked so that only the separate Tahoma label,
                // placed with its own offsets, shows the value.
                dDim.TextOverride = string.Empty;
                this.CurrentViewPort.Entities.Add(dDim, 0, BlackColor);
                // Label 1.5 × ScaleFactor beside the depth dimension. It is black and selectable,
                // as the depth is the only editable dimension.
                TextOnly SlabEdgeLinearDimensionLabelDDim = new TextOnly(new Point3D(dDim.DimLinePosition.X, dDim.DimLinePosition.Y + 1.5 * ScaleFactor, dDim.DimLinePosition.Z),
                    dDim.Distance.ToString(),
                    new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), Color.Black);
                SlabEdgeLinearDimensionLabelDDim.Uid = dDim.LineTypeName;
                SlabEdgeLinearDimensionLabelDDim.Selectable = true;
                SlabEdgeLinearDimensionLabelDDim.Alignment = ContentAlignment.MiddleCenter;
                this.CurrentViewPort.ActiveViewport.Labels.Add(SlabEdgeLinearDimensionLabelDDim);



                // The plate height label shows FluteDepth itself, not the dimension's measured
                // Distance.
                LinearDim heightDim = DrawSteelDeckHeight();
                heightDim.TextOverride = string.Empty;
                this.CurrentViewPort.Entities.Add(heightDim, 0, GrayColor);
                // The label's Z comes from the dimension's second extension line, lowered 1.5 ×
                // ScaleFactor.
                TextOnly SlabEdgeLinearDimensionLabelDHeight = new TextOnly(new Point3D(heightDim.DimLinePosition.X, heightDim.DimLinePosition.Y - 1 * ScaleFactor, heightDim.ExtLine2.Z - 1.5 * ScaleFactor),
                    FluteDepth.ToString(),
                    new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), GrayColor);
                SlabEdgeLinearDimensionLabelDHeight.Uid = heightDim.LineTypeName;
                SlabEdgeLinearDimensionLabelDHeight.Alignment = ContentAlignment.MiddleCenter;
                this.CurrentViewPort.ActiveViewport.Labels.Add(SlabEdgeLinearDimensionLabelDHeight);


                double TotalWidth = dDim.Distance;
                LinearDim wDim = DrawConcreteTotalWidth();
                wDim.TextOverride = string.Empty;
                this.CurrentViewPort.Entities.Add(wDim, 0, GrayColor);
                // The width label is moved 1 × ScaleFactor along X, and unlike most labels here it
                // keeps the default alignment.
                TextOnly SlabEdgeLinearDimensionLabelWDim = new TextOnly(new Point3D(wDim.DimLinePosition.X - 1 * ScaleFactor, wDim.DimLinePosition.Y, wDim.ExtLine2.Z),
                    wDim.Distance.ToString(),
                    new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), GrayColor);
                SlabEdgeLinearDimensionLabelWDim.Uid = wDim.LineTypeName;
                this.CurrentViewPort.ActiveViewport.Labels.Add(SlabEdgeLinearDimensionLabelWDim);


                LinearDim lDim = DrawConcreteTotalLength();
                lDim.TextOverride = string.Empty;
                this.CurrentViewPort.Entities.Add(lDim, 0, GrayColor);
                TextOnly SlabEdgeLinearDimensionLabelLDim = new TextOnly(new Point3D(lDim.DimLinePosition.X, lDim.DimLinePosition.Y - 1 * ScaleFactor, lDim.ExtLine2.Z),
                    lDim.Distance.ToString(),
                    new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), GrayColor);
                SlabEdgeLinearDimensionLabelLDim.Uid = lDim.LineTypeName;
                this.CurrentViewPort.ActiveViewport.Labels.Add(SlabEdgeLinearDimensionLabelLDim);



                // The upper-flute, lower-flute and span labels sit 1.2 × ScaleFactor above or 1 ×
                // ScaleFactor below their dimension lines.
                LinearDim wUDim = DrawSteelDeckUpperFluteWidth();
                wUDim.TextOverride = string.Empty;
                this.CurrentViewPort.Entities.Add(wUDim, 0, GrayColor);
                TextOnly SlabEdgeLinearDimensionLabelWUDim = new TextOnly(new Point3D(wUDim.DimLinePosition.X, wUDim.DimLinePosition.Y, wUDim.DimLinePosition.Z + 1.2 * ScaleFactor),
                    wUDim.Distance.ToString(),
                    new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), GrayColor);
                SlabEdgeLinearDimensionLabelWUDim.Uid = wUDim.LineTypeName;
                SlabEdgeLinearDimensionLabelWUDim.Alignment = ContentAlignment.MiddleCenter;
                this.CurrentViewPort.ActiveViewport.Labels.Add(SlabEdgeLinearDimensionLabelWUDim);

                LinearDim wLDim = DrawSteelDeckLowerFluteWidth();
                wLDim.TextOverride = string.Empty;
                this.CurrentViewPort.Entities.Add(wLDim, 0, GrayColor);
                TextOnly SlabEdgeLinearDimensionLabelWLDim = new TextOnly(new Point3D(wLDim.DimLinePosition.X, wLDim.DimLinePosition.Y, wLDim.DimLinePosition.Z - 1 * ScaleFactor),
                    wLDim.Distance.ToString(),
                    new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), GrayColor);
                SlabEdgeLinearDimensionLabelWLDim.Uid = wLDim.LineTypeName;
                SlabEdgeLinearDimensionLabelWLDim.Alignment = ContentAlignment.MiddleCenter;
                this.CurrentViewPort.ActiveViewport.Labels.Add(SlabEdgeLinearDimensionLabelWLDim);

                LinearDim wSDim = DrawSteelDeckFluteSpanWidth();
                wSDim.TextOverride = string.Empty;
                this.CurrentViewPort.Entities.Add(wSDim, 0, GrayColor);
                TextOnly SlabEdgeLinearDimensionLabelWSDim = new TextOnly(new Point3D(wSDim.DimLinePosition.X, wSDim.DimLinePosition.Y, wSDim.DimLinePosition.Z + 1.2 * ScaleFactor),
                    wSDim.Distance.ToString(),
                    new Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), GrayColor);
                SlabEdgeLinearDimensionLabelWSDim.Uid = wSDim.LineTypeName;
                SlabEdgeLinearDimensionLabelWSDim.Alignment = ContentAlignment.MiddleCenter;
                this.CurrentViewPort.ActiveViewport.Labels.Add(SlabEdgeLinearDimensionLabelWSDim);

            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawDeckBlockDimensions() : ", ex);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("SODM- Error in DrawDeckBlockDimensions ", ex);
            }
        }

        /// <summary>
        /// Measures the full concrete width along Y at the smallest-X end, 0.1 × ScaleFactor below
        /// the slab top. For example, a deck width of 24 gives 24. The line sits 1.5 × ScaleFactor
        /// past that end.
        /// </summary>
        public LinearDim DrawConcreteTotalWidth()
        {
            LinearDim Dim = null;
            try
            {
                Point3D Startpoint = new Point3D();
                Point3D Endpoint = new Point3D();
                Point3D DimpositionPoint = new Point3D();
                // LastOrDefault in the X list is the smallest X, i.e. -DeckMemberLength/2 after
                // the shift.
                Startpoint.X = ConcreteDeckBlockXDesc.LastOrDefault().X;
                Startpoint.Y = ConcreteDeckBlockYDesc.FirstOrDefault().Y;
                Startpoint.Z = ConcreteDeckBlockZDesc.FirstOrDefault().Z - 0.1 * ScaleFactor;

                Endpoint.X = ConcreteDeckBlockXDesc.LastOrDefault().X;
                Endpoint.Y = ConcreteDeckBlockYDesc.LastOrDefault().Y;
                Endpoint.Z = ConcreteDeckBlockZDesc.FirstOrDefault().Z - 0.1 * ScaleFactor;

                DimpositionPoint.X = ConcreteDeckBlockXDesc.LastOrDefault().X - 1.5 * ScaleFactor;
                DimpositionPoint.Y = 0;
                DimpositionPoint.Z = 0;

                // Plane YX with a text gap of -1.5, drawn as non-editable gray.
                Dim = DrawLinearDimension(Plane.YX, Startpoint, Endpoint, DimpositionPoint, 2, Shared.Constants.LDCBWidth, -1.5, false);

            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawConcreteTotalWidth() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawConcreteTotalWidth() ", ex);
            }
            return Dim;
        }
        /// <summary>
        /// Measures the full concrete length along X at the smallest-Y side, just below the slab
        /// top. For example, a length of 20 gives 20.
        /// </summary>
        public LinearDim DrawConcreteTotalLength()
        {
            LinearDim Dim = null;
            try
            {
                Point3D Startpoint = new Point3D();
                Point3D Endpoint = new Point3D();
                Point3D DimpositionPoint = new Point3D();
                Startpoint.X = ConcreteDeckBlockXDesc.LastOrDefault().X;
                Startpoint.Y = ConcreteDeckBlockYDesc.LastOrDefault().Y;
                Startpoint.Z = ConcreteDeckBlockZDesc.FirstOrDefault().Z - 0.1 * ScaleFactor;

                Endpoint.X = ConcreteDeckBlockXDesc.FirstOrDefault().X;
                Endpoint.Y = ConcreteDeckBlockYDesc.LastOrDefault().Y;
                Endpoint.Z = ConcreteDeckBlockZDesc.FirstOrDefault().Z - 0.1 * ScaleFactor;

                DimpositionPoint.X = 0;
                DimpositionPoint.Y = ConcreteDeckBlockYDesc.LastOrDefault().Y - 1.5 * ScaleFactor;
                DimpositionPoint.Z = 0;
                // The dimension line sits 1.5 × ScaleFactor outside the smallest-Y face.
                Dim = DrawLinearDimension(Plane.XY, Startpoint, Endpoint, DimpositionPoint, 2, Shared.Constants.LDCBLength, -1.5, false);
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawConcreteTotalLength() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawConcreteTotalLength() ", ex);
            }
            return Dim;
        }
        /// <summary>
        /// Measures the slab from its top down by DeckConcreteHeight at the corner of largest X and
        /// Y. For example, a top at 9 with a height of 5 gives 9 to 4, with text at Z 6.5.
        /// </summary>
        public LinearDim DrawConcreteDepth()
        {
            LinearDim Dim = null;
            try
            {
                Point3D Startpoint = new Point3D();
                Point3D Endpoint = new Point3D();
                Point3D DimpositionPoint = new Point3D();
                Startpoint.X = ConcreteDeckBlockXDesc.FirstOrDefault().X;
                Startpoint.Y = ConcreteDeckBlockYDesc.FirstOrDefault().Y;
                Startpoint.Z = ConcreteDeckBlockZDesc.FirstOrDefault().Z;

                Endpoint.X = ConcreteDeckBlockXDesc.FirstOrDefault().X;
                Endpoint.Y = ConcreteDeckBlockYDesc.FirstOrDefault().Y;
                // The end point is taken from DeckConcreteHeight, not from a vertex, so the value
                // shown always equals that property.
                Endpoint.Z = Startpoint.Z - DeckConcreteHeight;

                DimpositionPoint.X = ConcreteDeckBlockXDesc.FirstOrDefault().X + 1.5 * ScaleFactor;
                DimpositionPoint.Y = ConcreteDeckBlockYDesc.FirstOrDefault().Y + 1.5 * ScaleFactor;
                DimpositionPoint.Z = Endpoint.Z + DeckConcreteHeight * 0.5;

                // The only dimension built as editable, so it is black and selectable.
                // TriggerValidationForUI can turn it red.
                Dim = DrawLinearDimension(Plane.ZY, Startpoint, Endpoint, DimpositionPoint, 2, Shared.Constants.LDCBDepth, 1, true);
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawConcreteDepth() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawConcreteDepth() ", ex);
            }
            return Dim;
        }

        /// <summary>
        /// Measures the neighbouring upper flute on the negative-Y side, at the plate's far X end,
        /// two thicknesses below the plate top. With span 12 and upper width 6 it runs from Y -9 to
        /// -15, with its text centred at -12.
        /// </summary>
        public LinearDim DrawSteelDeckUpperFluteWidth()
        {
            LinearDim Dim = null;
            try
            {
                Point3D Startpoint = new Point3D();
                Point3D Endpoint = new Point3D();
                Point3D DimpositionPoint = new Point3D();
                Startpoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                // upper/2 + lower + 2 × slant equals FluteSpan - upper/2, which is where the next
                // upper flute begins.
                Startpoint.Y = -(FluteWidthUpper / 2 + FluteWidthLower + (2 * SlantEdgeWidth));
                Startpoint.Z = SteelDeckPlateZDesc.FirstOrDefault().Z - 2 * (SteelPlateThinkness);

                Endpoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                Endpoint.Y = -(FluteWidthUpper / 2 + FluteWidthLower + (2 * SlantEdgeWidth) + FluteWidthUpper);
                Endpoint.Z = SteelDeckPlateZDesc.FirstOrDefault().Z - 2 * (SteelPlateThinkness);

                DimpositionPoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                // The text sits at -FluteSpan, the centre of that neighbouring flute.
                DimpositionPoint.Y = (-(FluteWidthUpper + FluteWidthLower + (2 * SlantEdgeWidth)));
                DimpositionPoint.Z = ((ConcreteDeckBlockXDesc.FirstOrDefault().Z + DeckConcreteHeight + 1 * ScaleFactor));


                Dim = DrawLinearDimension(Plane.YZ, Startpoint, Endpoint, DimpositionPoint, 2, Shared.Constants.LDSDUpperFluteWidth, 0.4, false);
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawSteelDeckUpperFluteWidth() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawSteelDeckUpperFluteWidth() ", ex);
            }
            return Dim;
        }

        /// <summary>
        /// Measures the first lower flute on the positive-Y side, at the plate's far X end, just
        /// above the lowest plate face. With upper 6, slant 1 and lower 4 it runs from Y 4 to 8.
        /// </summary>
        public LinearDim DrawSteelDeckLowerFluteWidth()
        {
            LinearDim Dim = null;
            try
            {
                Point3D Startpoint = new Point3D();
                Point3D Endpoint = new Point3D();
                Point3D DimpositionPoint = new Point3D();
                Startpoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                Startpoint.Y = FluteWidthUpper / 2 + SlantEdgeWidth;
                // 1.3 thicknesses above the lowest plate vertex, so the dimension line sits just
                // above the lower-flute plate.
                Startpoint.Z = SteelDeckPlateZDesc.LastOrDefault().Z + SteelPlateThinkness * 1.3;

                Endpoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                Endpoint.Y = FluteWidthUpper / 2 + SlantEdgeWidth + FluteWidthLower;
                Endpoint.Z = SteelDeckPlateZDesc.LastOrDefault().Z + SteelPlateThinkness * 1.3;

                DimpositionPoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                DimpositionPoint.Y = Startpoint.Y + FluteWidthLower / 2;
                DimpositionPoint.Z = SteelDeckPlateZDesc.LastOrDefault().Z - 1d * ScaleFactor;

                Dim = DrawLinearDimension(Plane.YZ, Startpoint, Endpoint, DimpositionPoint, 2, Shared.Constants.LDSDLowerFluteWidth, -0.9, false);
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawSteelDeckLowerFluteWidth() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawSteelDeckLowerFluteWidth() ", ex);
            }
            return Dim;
        }
        /// <summary>
        /// Measures one full flute period along Y, from the centre line to FluteSpan. With upper 6,
        /// lower 4 and slant 1 this is 0 to 12, with text at 6.
        /// </summary>
        public LinearDim DrawSteelDeckFluteSpanWidth()
        {
            LinearDim Dim = null;
            try
            {
                Point3D Startpoint = new Point3D();
                Point3D Endpoint = new Point3D();
                Point3D DimpositionPoint = new Point3D();
                Startpoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                Startpoint.Y = 0;
                Startpoint.Z = SteelDeckPlateZDesc.FirstOrDefault().Z - 2 * (SteelPlateThinkness);

                Endpoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                Endpoint.Y = FluteWidthUpper + (SlantEdgeWidth * 2) + FluteWidthLower;
                Endpoint.Z = SteelDeckPlateZDesc.FirstOrDefault().Z - 2 * (SteelPlateThinkness);

                DimpositionPoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                DimpositionPoint.Y = (FluteWidthUpper + (SlantEdgeWidth * 2) + FluteWidthLower) / 2;
                DimpositionPoint.Z = ((ConcreteDeckBlockXDesc.FirstOrDefault().Z + DeckConcreteHeight + 1 * ScaleFactor));


                Dim = DrawLinearDimension(Plane.YZ, Startpoint, Endpoint, DimpositionPoint, 2, Shared.Constants.LDSDFluteSpanWidth, 0.4, false);
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawSteelDeckFluteSpanWidth() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawSteelDeckFluteSpanWidth() ", ex);
            }
            return Dim;
        }

        /// <summary>
        /// Measures FluteDepth vertically at the plate's smallest-Y edge, from one thickness above
        /// the lowest plate vertex. For example, a lowest vertex at 1, thickness 0.05 and depth 3
        /// give 1.05 to 4.05.
        /// </summary>
        public LinearDim DrawSteelDeckHeight()
        {
            LinearDim Dim = null;
            try
            {
                Point3D Startpoint = new Point3D();
                Point3D Endpoint = new Point3D();
                Point3D DimpositionPoint = new Point3D();
                Startpoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                Startpoint.Y = SteelDeckPlateYDesc.LastOrDefault().Y;
                Startpoint.Z = SteelDeckPlateZDesc.LastOrDefault().Z + SteelPlateThinkness;

                Endpoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                Endpoint.Y = SteelDeckPlateYDesc.LastOrDefault().Y;
                // The span is exactly FluteDepth whatever the mesh holds, which is why
                // DrawDeckBlockDimensions can label it with FluteDepth.
                Endpoint.Z = SteelDeckPlateZDesc.LastOrDefault().Z + FluteDepth + SteelPlateThinkness;

                DimpositionPoint.X = SteelDeckPlateXDesc.FirstOrDefault().X;
                DimpositionPoint.Y = -(SteelDeckPlateYDesc.FirstOrDefault().Y + 1.5 * ScaleFactor);
                DimpositionPoint.Z = (SteelDeckPlateZDesc.LastOrDefault().Z + FluteDepth + SteelPlateThinkness) * 0.7;

                Dim = DrawLinearDimension(Plane.ZY, Startpoint, Endpoint, DimpositionPoint, 2, Shared.Constants.LDSDHeight, -1.8, false);
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawSteelDeckHeight() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawSteelDeckHeight() ", ex);
            }
            return Dim;
        }

        /// <summary>
        /// Measures the anchor's Y offset from the centre line in the upper-flute layout, i.e.
        /// FluteWidthUpper / 4, so an upper width of 6 gives 1.5. The line hangs 1.5 × ScaleFactor
        /// below the anchor base.
        /// </summary>
        public LinearDim DrawDimentionUpperFluteAnchor()
        {
            LinearDim Dim = null;
            try
            {

                Point3D Startpoint = new Point3D();
                Point3D Endpoint = new Point3D();
                Point3D DimpositionPoint = new Point3D();
                Startpoint.X = 0;
                Startpoint.Y = 0;
                Startpoint.Z = FluteDepth + 0.2 * ScaleFactor;

                Endpoint.X = 0;
                // Matches the Y that GetAnchorByLocation uses for the upper-flute anchor.
                Endpoint.Y = -(FluteWidthUpper * 0.25);
                Endpoint.Z = FluteDepth + SteelPlateThinkness;

                DimpositionPoint.X = 0;
                DimpositionPoint.Y = -((FluteWidthUpper * 0.25) / 2);
                DimpositionPoint.Z = SteelDeckPlateZDesc.FirstOrDefault().Z - AnchorHeight - 1.5 * ScaleFactor;

                Dim = DrawLinearDimension(Plane.YZ, Startpoint, Endpoint, DimpositionPoint, 2, Shared.Constants.LDUpperFluteAnchor, -0.8, false);
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawDimentionUpperFluteAnchor() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawDimentionUpperFluteAnchor() ", ex);
            }
            return Dim;
        }

        /// <summary>
        /// Measures from the start of the first lower flute to the lower-flute anchor along Y, i.e.
        /// FluteWidthLower / 4. For example, with upper 6 and slant 1 it runs from -4 to -5.
        /// </summary>
        public LinearDim DrawDimentionLowerFluteAnchor()
        {
            LinearDim Dim = null;
            try
            {

                Point3D Startpoint = new Point3D();
                Point3D Endpoint = new Point3D();
                Point3D DimpositionPoint = new Point3D();
                Startpoint.X = 0;
                // Starts where the slope meets the lower flute, -(upper/2 + slant), on the
                // negative side where the anchor stands.
                Startpoint.Y = -((FluteWidthUpper * 0.5 + SlantEdgeWidth));
                Startpoint.Z = (NutHeight + WasherThickness);

                Endpoint.X = 0;
                Endpoint.Y = -(FluteWidthUpper * 0.5 + SlantEdgeWidth + FluteWidthLower * .25);
                Endpoint.Z = SteelPlateThinkness;

                DimpositionPoint.X = 0;
                DimpositionPoint.Y = -((FluteWidthUpper * 0.5 + SlantEdgeWidth) + (FluteWidthLower * .25 / 2));
                DimpositionPoint.Z = SteelDeckPlateZDesc.LastOrDefault().Z - AnchorHeight - 1 * ScaleFactor; 

                Dim = DrawLinearDimension(Plane.YZ, Startpoint, Endpoint, DimpositionPoint, 2, Shared.Constants.LDLowerFluteAnchor, -0.9, false);
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawDimentionLowerFluteAnchor() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawDimentionLowerFluteAnchor() ", ex);
            }
            return Dim;
        }


        /// <summary>
        /// Uses the same Y span as the lower-flute dimension, with its text 3 × ScaleFactor below
        /// the origin and the slant-edge tag.
        /// </summary>
        public LinearDim DrawDimentionSlantEdgeFluteAnchor()
        {
            LinearDim Dim = null;
            try
            {

                Point3D Startpoint = new Point3D();
                Point3D Endpoint = new Point3D();
                Point3D DimpositionPoint = new Point3D();
                Startpoint.X = 0;
                Startpoint.Y = -((FluteWidthUpper * 0.5 + SlantEdgeWidth));
                Startpoint.Z = (FluteDepth + DeckConcreteHeight);

                Endpoint.X = 0;
                Endpoint.Y = -(FluteWidthUpper * 0.5 + SlantEdgeWidth + FluteWidthLower * .25);
                Endpoint.Z = FluteDepth + SteelPlateThinkness;

                DimpositionPoint.X = 0;
                DimpositionPoint.Y = -((FluteWidthUpper * 0.5 + SlantEdgeWidth) + (FluteWidthLower * .25 / 2));
                DimpositionPoint.Z = - (3 * ScaleFactor); 

                Dim = DrawLinearDimension(Plane.YZ, Startpoint, Endpoint, DimpositionPoint, 2, Shared.Constants.LDSlantEdgeAnchor, -0.9, false);
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawDimentionSlantEdgeFluteAnchor() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawDimentionSlantEdgeFluteAnchor() ", ex);
            }
            return Dim;
        }

        /// <summary>
        /// Builds one LinearDim in the given plane between the two points, with the dimension line
        /// through DimTextPosition. The text height is DimensionFontSize, the gap is DimTextGap ×
        /// ScaleFactor, there are no arrowheads, and the dimension always faces the camera.
        /// Editable dimensions are black and selectable and the rest gray. The caller adds the
        /// result, and null comes back on failure.
        /// </summary>
        public LinearDim DrawLinearDimension(Plane ViewPortPlane, Point3D StartPoint, Point3D EndPoint, Point3D DimTextPosition, double Thickness, string DimLineTypeName, double DimTextGap, bool IsEditable)
        {

            try
            {
                // In each builder above, Plane.YZ and Plane.XY measure along the plane's first
                // axis, so points that also differ on another axis still show only that axis's
                // distance.
                LinearDim dim = new LinearDim(ViewPortPlane, StartPoint, EndPoint, DimTextPosition, DimensionFontSize);
                dim.LineTypeName = DimLineTypeName;
                // The gap scales with the scene. For example, -1.5 at scale 2 becomes -3.
                dim.TextGap = DimTextGap * ScaleFactor;
                dim.DimLinePosition = DimTextPosition;
                // Billboard keeps the dimension turned toward the camera as the view rotates.
                dim.Billboard = true;
                dim.LeftArrowhead = arrowheadType.Invisible;
                dim.RightArrowhead = arrowheadType.Invisible;
                dim.Selectable = IsEditable;

                dim.LineWeightMethod = colorMethodType.byEntity;
                dim.LineWeight = DimensionlineThickness;

                dim.ArrowheadSize = arrowHeadSize * ScaleFactor;
                dim.Translate(0, 0, 0);
                // Colour is set per entity here. The Entities.Add calls in DrawDeckBlockDimensions
                // pass their own colour as well.
                if (IsEditable)
                {
                    dim.Color = BlackColor;
                }
                else
                {
                    dim.Color = GrayColor;
                }
                return dim;
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawLinearDimension() : ", ex);
                // Returns null after logging. Callers that set TextOverride on the result then
                // throw and fall into their own catch.
                return null;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawLinearDimension() ", ex);
                return null;
            }
        }

        /// <summary>
        /// Builds a dimension along the line between the two points in the XY plane. Its plane uses
        /// that direction and its in-plane perpendicular, and its text sits one ScaleFactor off the
        /// midpoint in X and Y, at height Thickness. Null comes back on failure.
        /// </summary>
        public LinearDim DrawAlignedDimension(Point3D StartPoint, Point3D EndPoint, float Thickness, string DimLineTypeName, double DimTextGap, bool IsEditable)
        {
            try
            {

                // This sets Z to 0 on the caller's own point objects, so the caller sees the
                // change.
                StartPoint.Z = 0;
                EndPoint.Z = 0;
                Vector3D dimVector = new Vector3D(StartPoint, EndPoint);
                // Crossing Z with the direction gives the perpendicular in XY, which serves as the
                // second axis of the dimension plane.
                Vector3D zProject = Vector3D.Cross(Vector3D.AxisZ, dimVector);

                Segment2D mySegment = new Segment2D(StartPoint, EndPoint);
                // The Thickness argument is used as the text position's Z.
                Point3D lineUpLocation = new Point3D(mySegment.MidPoint.X + 1 * ScaleFactor, mySegment.MidPoint.Y + 1 * ScaleFactor, Thickness);
                LinearDim dim = new LinearDim(new Plane(StartPoint, dimVector, zProject), StartPoint, EndPoint, lineUpLocation, DimensionFontSize);
                dim.LineTypeName = DimLineTypeName;
                dim.TextGap = DimTextGap * ScaleFactor;
                dim.Billboard = true;
                dim.LeftArrowhead = arrowheadType.Invisible;
                dim.RightArrowhead = arrowheadType.Invisible;

                dim.LineWeightMethod = colorMethodType.byEntity;
                dim.LineWeight = DimensionlineThickness;
                dim.ArrowheadSize = arrowHeadSize * ScaleFactor;
                dim.Selectable = IsEditable;
                dim.Translate(0, 0, 0);

                if (IsEditable)
                {
                    dim.Color = BlackColor;
                }
                else
                {
                    dim.Color = GrayColor;
                }

                return dim;
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawAlignedDimension() : ", ex);
                return null;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawAlignedDimension ", ex);
                return null;
            }
        }

        /// <summary>
        /// Draws a dotted leader with no arrowhead through the given points and a billboard value
        /// text at its last point. The text is tagged LineTypeName + "Value" and is yellow when the
        /// value is non-zero. The point list must not be empty, since the last point is read three
        /// times.
        /// </summary>
        public void DrawForceAxisDimensions(List<Point3D> listPoints, double AxisForceValue, string LineTypeName, bool IsEditable)
        {
            try
            {
                Leader _leader = new Leader(Plane.XY, listPoints);
                // A zero arrowhead size leaves the leader as a plain polyline.
                _leader.ArrowheadSize = 0;
                _leader.Selectable = false;
                _leader.LineWeightMethod = colorMethodType.byEntity;
                _leader.LineWeight = LineThickness;
                _leader.LineTypeName = "DottedLine";

                Point3D TextPt;
                // Text for the Z arrow goes 0.35 × ScaleFactor below the leader's end, and for
                // other axes the same distance above.
                if (LineTypeName == Shared.Constants.ZStraightArrow)
                {
                    TextPt = new Point3D(listPoints.LastOrDefault().X, listPoints.LastOrDefault().Y, listPoints.LastOrDefault().Z - 0.35 * ScaleFactor);
                }
                else
                {
                    TextPt = new Point3D(listPoints.LastOrDefault().X, listPoints.LastOrDefault().Y, listPoints.LastOrDefault().Z + 0.35 * ScaleFactor);
                }

                Text _text = new Text(TextPt, AxisForceValue.ToString(), DimensionFontSize)
                {
                    Billboard = true,
                    LineTypeName = LineTypeName + "Value",
                    Selectable = IsEditable
                };
                this.CurrentViewPort.Entities.Add(_leader, 0, BlackColor);
                // Zero values show black here, unlike the arrows, which show gray for zero.
                this.CurrentViewPort.Entities.Add(_text, 0, AxisForceValue != 0 ? YellowColor : BlackColor);

                this.CurrentViewPort.Invalidate();
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function DrawForceAxisDimensions() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawForceAxisDimensions ", ex);
            }
        }

        /// <summary>
        /// Messenger handler for "SODM_ValidationForUi". It resets every red LinearDim to black,
        /// then reddens the concrete depth dimension for each "BaseMaterialThickness" entry in the
        /// 3D error list. Resetting first means errors that have cleared lose their highlight. It
        /// runs only in the SODM preset with a non-empty scene.
        /// </summary>
        public void TriggerValidationForUI(PresentationProperties anchorForceObj)
        {
            try
            {
                // The preset check stops handlers left from other presets from recolouring a scene
                // they did not build.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SODM && CurrentViewPort != null && CurrentViewPort.Entities != null && CurrentViewPort.Entities.Count() > 0)
                {
                    foreach (Entity entity in CurrentViewPort.Entities)
                    {
                        // Only dimensions currently red are touched, so gray, fixed dimensions
                        // keep their colour.
                        if (entity is LinearDim)
                        {
                            LinearDim _linearDim = (LinearDim)entity;
                            if (_linearDim.Color == Color.Red)
                            {
                                _linearDim.ColorMethod = colorMethodType.byEntity;
                                _linearDim.Color = Color.Black;
                            }
                        }
                    }

                    // An empty or null error list leaves every dimension in the colour set by the
                    // reset above.
                    if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Count > 0)
                    {
                        for (int i = 0; i < Globals.Default.ErrorList3D.Count; i++)
                        {
                            // Each matching entry runs the same lookup, so duplicate entries just
                            // colour the same entity red again.
                            if (Globals.Default.ErrorList3D[i] == "BaseMaterialThickness")
                            {
                                // Matches by substring of LineTypeName, so the depth dimension is
                                // found only if the LDCBDepth constant's text contains this
                                // substring.
                                Entity _entity = CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("LDConcreteDeckBlockDepth"));
                                if (_entity != null)
                                {
                                    _entity.ColorMethod = colorMethodType.byEntity;
                                    _entity.Color = Color.Red;
                                }
                            }
                        }
                    }

                    // One repaint after all colour changes, rather than one per entity.
                    CurrentViewPort.Invalidate();
                }
            }
            catch (EyeshotException ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : SODM- Error in function TriggerValidationForUI() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in TriggerValidationForUI ", ex);
            }
        }

        #endregion
    }
}
