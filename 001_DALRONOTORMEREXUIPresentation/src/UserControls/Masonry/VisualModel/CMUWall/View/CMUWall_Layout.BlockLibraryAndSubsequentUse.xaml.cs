/*
 * Builds the reusable CMU block geometry for the Eyeshot viewport and, each time a masonry input
 * changes, resets the scale-dependent drawing constants, maps the entered forces and moments onto
 * the model's axes, and packs the changed value into a fresh CMUWall_LayoutOutput.
 * EnsureBlockLibrary registers named blocks once, and Place drops references to those names into
 * an entity list. Initialize3DObjectForSubSequentUse reads the shared _valuesTo3D inputs, writes
 * shared fields such as the edge distances, infinity flags and axis load values, and may redraw a
 * single load arrow. It then publishes the output object and refreshes the visibility of
 * dimensions, loads and anchor numbering, in that order.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static DALRONO.TORMEREX.Shared.Constants;
using Button = System.Windows.Controls.Button;
using Color = System.Drawing.Color;
using DataType = System.ComponentModel.DataAnnotations.DataType;
using ListBox = System.Windows.Controls.ListBox;
using TextBox = System.Windows.Controls.TextBox;
using Vector3D = devDept.Geometry.Vector3D;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using FixtureLocation = CMUWallLookupTableColumns.FixtureLocation;
    using FixtureType = CMUWallLookupTableColumns.FixtureType;
    using AttachmentType = CMUWallLookupTableColumns.FixtureType;
    public partial class CMUWall_Layout : System.Windows.Controls.UserControl
    {
        #region Private Methods

        /// <summary>
        /// Adds one block reference with zero rotation at (x, y, z). The block is looked up by
        /// name, so blockName has to match an entry in the viewport's block collection, such as one
        /// registered by EnsureBlockLibrary. The reference takes its colour from its layer, uses
        /// the "wall" line type and is not selectable, so viewport picking passes through the wall
        /// units.
        /// </summary>
        private void Place(EntityList ents, string blockName, double x, double y, double z)
        {
            ents.Add(new BlockReference(x, y, z, blockName, 0.0)
            {
                ColorMethod = colorMethodType.byLayer,
                Selectable = false,
                LineTypeName = "wall"
            });
        }

        /// <summary>
        /// Registers every CMU unit shape the wall layout can reference, each as a single-entity
        /// block in the viewport's block collection. A block is built only when its name is
        /// missing. Repeated calls therefore add nothing, and blocks that already exist keep the
        /// geometry they were built with, even if BlockH or BlockL have changed since. Full-length
        /// shapes take BlockL, and most half shapes take HalfBlockL.
        /// </summary>
        private void EnsureBlockLibrary()
        {
            var blocks = ViewportLayout_CMUWall.Blocks;

            // Local helper that closes over the viewport's block collection; the name check makes
            // registration idempotent per name.
            void AddBlock(string name, Entity ent)
            {
                if (blocks.Contains(name)) 
                    return;

                var block = new devDept.Eyeshot.Entities.Block(name);
                // The entity is made unselectable before it goes into the block, so the geometry
                // inside every reference also ignores picks.
                ent.Selectable = false;
                block.Entities.Add(ent);
                blocks.Add(block);
            }

            // The full unit is built with four cores at full height and length; the other shapes
            // come from their own builders with the same height.
            AddBlock("CMU_FULL",
                this.CreateStructureBlock(coreCount: 4, BlockH, BlockL));

            AddBlock("CMU_HALF_L",
                this.CreateOpenLeftHalfBlockForEndless(BlockH, HalfBlockL));

            AddBlock("CMU_OPENEND_FULL",
                this.CreateOpenBothEndsBlock(BlockH, BlockL));

            AddBlock("CMU_CORNER_L",
            this.CreateLeftCornerBlock(
                BlockH,
                BlockL,
                openLeft: false)
            );

            AddBlock(
                "CMU_CORNER_R",
                this.CreateCornerRightBlock(BlockH, BlockL, openLeft: true));

            AddBlock(
                "CMU_RUNNING_L",
                this.CreateRunningLeftBlock(BlockH, BlockL));

            AddBlock(
                "CMU_RUNNING_R",
                this.CreateRunningRightBlock(BlockH, BlockL));

            AddBlock("CMU_ENDLESS_LEFT_H",
                this.CreateOpenEndLeftHalfBlockForEndlessBond(BlockH, HalfBlockL));

            // Unlike the other half shapes, this builder receives only the height and no length
            // argument.
            AddBlock("CMU_ENDLESS_RIGHT_H",
                this.CreateOpenRightHalfBlockForEndless(BlockH));

            AddBlock("CMU_OPENEND_LEFT_H",
                this.CreateOpenEndRightHalfBlockForRightRunningBond(BlockH, HalfBlockL));

            AddBlock("CMU_OPENRUNNING_LEFT_H",
                this.CreateOpenLeftHalfBlockForLeftRunning(BlockH, HalfBlockL));

            AddBlock("CMU_OPENEND_RUNNING_LEFT_H",
                this.CreateOpenEndLeftHalfBlockForRunningLeftBond(BlockH, HalfBlockL));

            AddBlock("CMU_OPEN_RUNNING_RIGHT_H",
                this.CreateOpenHalfBlockForRightRunning(BlockH, HalfBlockL));

            AddBlock("CMU_OPENEND_RUNNING_H",
                this.CreateOpenEndHalfBlockForRightRunningRightBond(BlockH, HalfBlockL));
        }

        /// <summary>
        /// Runs after a single masonry property changes; Prop says which one. It first rescales
        /// every drawing constant for the current design unit and rebuilds the axis load mapping.
        /// It then fills only the output fields tied to Prop, adjusting shared edge state or
        /// redrawing one arrow where needed. Finally it publishes the output and refreshes the
        /// overlays. The output object is new on each call, so fields that the matching case does
        /// not set keep their defaults.
        /// </summary>
        private void Initialize3DObjectForSubSequentUse(MasonryProperties Prop)
        {
            // A fresh output per call, so nothing from an earlier property change leaks into this
            // one.
            CMUWall_LayoutOutput _Layout = new CMUWall_LayoutOutput();
            // Constants below are written in inches and multiplied by 25.4 in metric, turning them
            // into millimetres. For example, BPThicknessUpperLimit is 2.0 in imperial and 50.8 in
            // metric.
            ScaleFactor = Globals.Default.ToCurrentDesignUnit == (int)UnitType.Metric ? 25.4 : 1.0;
            BPThicknessUpperLimit = ScaleFactor * 2.0;
            BPThicknessLowerLimit = ScaleFactor * 0.375;
            // The base material upper limit uses a different number per unit before scaling: 36 in
            // imperial, and 25 × 25.4 = 635 in metric.
            BMThicknessUpperLimit = ScaleFactor * (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Metric ? 25 : 36);
            BMThicknessLowerLimit = ScaleFactor * 2.0;
            DimensionCorrectionFactor = ScaleFactor * 0.137;
            DimensionCorrectionFactor2 = ScaleFactor * 2.0;
            DimensionFontSize = ScaleFactor * 0.5;
            EdgeXLevy = ScaleFactor * 16.0;
            EdgeYLevy = ScaleFactor * 20.0;
            DefaultEdgeWithZero = ScaleFactor * 1.0;
            // EdgeUpperLimit and EdgeLowerLimit give the edge range, 8 to 150 in imperial and
            // 203.2 to 3810 in metric.
            EdgeUpperLimit = ScaleFactor * 150.0;
            EdgeLowerLimit = ScaleFactor * 8.0;
            AnchorDiameter = ScaleFactor * 0.25;
            ProfileThickness = ScaleFactor * 0.375;
            AnchorEmbedmentDepth = ScaleFactor * 1.0;
            BasePlateTop = ScaleFactor * 0.25;
            DefaultDimTextGap = ScaleFactor * 1.0;
            WebT = ScaleFactor * 0.75;

            // Called after ScaleFactor is set, so any geometry it derives can use the current
            // unit. The null-conditional passes null when _valuesTo3D itself is null.
            UpdateMasonryUnitGeometryParameters(_valuesTo3D?.SelectedMasonryUnitSize);

            JointH = ScaleFactor * 0.375;   // Joint thickness	
            cornerR = ScaleFactor * 0.625;   // Corner radius	
            // Geometric tolerance that also scales, becoming 0.00254 in metric.
            deviation = 0.0001 * ScaleFactor;
            earL = ScaleFactor * 0.5; // 0.5

            // --- Choose a stroke tied to model units
            float dashUnit = (float)(0.6 * ScaleFactor); // e.g., 0.6 model units per dash

            // The line type is fetched from the viewport's collection and edited in place, so
            // every entity drawn with "DottedLine" picks up the new dash length.
            var dotted = ViewportLayout_CMUWall.LineTypes["DottedLine"];
            // Skips the edit when the line type or its pattern is absent. Indexes 0 to 3 are
            // written, so the pattern needs at least four entries; positive entries draw and
            // negative entries leave a gap.
            if (dotted?.Pattern != null)
            {
                dotted.Pattern[0] = dashUnit;   // draw
                dotted.Pattern[1] = -dashUnit;  // space
                dotted.Pattern[2] = dashUnit;   // draw
                dotted.Pattern[3] = -dashUnit;  // space
            }

            // Maps the user's load components onto the model axes for the whole frame. A ledger
            // takes its X force from FxLedger and puts FyLinear on both Y and Z, leaving the
            // moment fields as they were. Otherwise the mapping depends on the fixture location.
            if (_valuesTo3D.SelectedFixtureType.Value == (int)AttachmentType.Ledger)
            {
                ForceXAxisValue = Instance._valuesTo3D.FxLedger;
                ForceYAxisValue = ForceZAxisValue = Instance._valuesTo3D.FyLinear;
            }
            else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.TopCenter)
            {
                ForceXAxisValue = Instance._valuesTo3D.Fx;
                ForceYAxisValue = Instance._valuesTo3D.Fz;
                ForceZAxisValue = Instance._valuesTo3D.Fy;

                MomentXAxisValue = Instance._valuesTo3D.Mx;
                MomentYAxisValue = Instance._valuesTo3D.Mz;
                MomentZAxisValue = Instance._valuesTo3D.My;
            }
            else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.BottomCenter)
            {
                ForceXAxisValue = Instance._valuesTo3D.Fx;
                ForceYAxisValue = Instance._valuesTo3D.Fy;
                ForceZAxisValue = Instance._valuesTo3D.Fz;

                MomentXAxisValue = Instance._valuesTo3D.Mx;
                MomentYAxisValue = Instance._valuesTo3D.My;
                MomentZAxisValue = Instance._valuesTo3D.Mz;
            }
            else
            {
                ForceXAxisValue = Instance._valuesTo3D.Fz;
                ForceYAxisValue = Instance._valuesTo3D.Fx;
                ForceZAxisValue = Instance._valuesTo3D.Fy;

                MomentXAxisValue = Instance._valuesTo3D.Mz;
                MomentYAxisValue = Instance._valuesTo3D.Mx;
                MomentZAxisValue = Instance._valuesTo3D.My;
            }

            // Each case fills only the output fields for the changed property, and a few cases
            // also update shared edge state or redraw one arrow.
            switch (Prop)
            {
                // A fixture type change resends the whole fixture description: plate thickness,
                // profile type and member, eccentricities, rotation and layout pattern.
                case MasonryProperties.SelectedFixtureType:
                    _Layout.CMUWall_LayoutComponent = Const_Component_BasePlate;
                    _Layout.CMUWall_LayoutOutputName = Const_MasonryFixtureType;
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.SelectedFixtureType.Value;
                    // A fixture type value of 1 fixes the plate thickness at 0.25 in imperial or
                    // 6.35 in metric; any other type uses the entered FixtureThickness.
                    _Layout.CMUWall_BasePlateThickness = _valuesTo3D.SelectedFixtureType.Value == 1 ? 0.25 * ScaleFactor : Instance._valuesTo3D.FixtureThickness;
                    _Layout.CMUWall_LayoutProfileType = Instance._valuesTo3D.SelectedAttachmentType;
                    _Layout.CMUWall_LayoutProfileMember = Instance._valuesTo3D.SelectedAttachmentSize;
                    _Layout.CMUWall_LayoutProfileEccentrictyX = Instance._valuesTo3D.LocationX;
                    _Layout.CMUWall_LayoutProfileEccentrictyY = Instance._valuesTo3D.LocationY;
                    // Rotation is stored as a flag here: a value of 1 becomes 90 degrees, and
                    // anything else becomes 0.
                    if (Instance._valuesTo3D.Rotation == 1)
                    {
                        _Layout.CMUWall_LayoutProfileRotation = 90.0;
                    }
                    else
                    {
                        _Layout.CMUWall_LayoutProfileRotation = 0.0;
                    }
                    _Layout.CMUWall_LayoutPatternType = Instance._valuesTo3D.SelectedLayoutPattern;
                    // The null-conditional leaves the anchor pattern name null when no layout
                    // pattern is selected.
                    SelectedAnchorPatternName = Instance._valuesTo3D.SelectedLayoutPattern?.Name;
                    // Plate move state and the edge-side flag are cleared, so the edge checks
                    // below and in later unit-size changes start from the default side.
                    IsBasePlateMove = false;
                    Isedgecyplus = false; //check base plate long

                    // Fixture type value 2 at a left or right location falls back to default edges
                    // before the location-specific values below overwrite some of them.
                    if (_valuesTo3D.SelectedFixtureType.Value == 2)
                    {
                        if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right ||
                            _valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Left)
                        {
                            SetDefaultEdge();                            
                        }
                    }
                    // Only when the type changed while at top center are all four edges marked
                    // infinite; those flags tell the edge logic to show EdgeXLevy or EdgeYLevy.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.TopCenter && _valuesTo3D.fixtureTypeChanged) 
                    {
                        IsEdgeCyMinusInfinity = IsEdgeCyPlusInfinity = IsEdgeCxPlusInfinity = IsEdgeCxMinusInfinity = true;
                    }
                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Left)
                    {
                        // At the left location, both Y edges become half the block width for a
                        // base plate and DefaultEdgeVal for any other type.
                        EdgeCyPlusValue = EdgeCyMinusValue = _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.BasePlate ? BlockW / 2.0 : DefaultEdgeVal;
                    }
                    else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right)
                    {
                        // At the right location, a rectangular custom plate keeps its entered X
                        // edges. Positive infinity is replaced by EdgeXLevy and also raises the
                        // matching infinity flag. For example, FixtureEdgeXM = ∞ gives
                        // EdgeCxMinusValue = 16 in imperial with IsEdgeCxMinusInfinity = true.
                        if (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.RectangularCustomPlate)
                        {
                            EdgeCxMinusValue = (_valuesTo3D.FixtureEdgeXM == Double.PositiveInfinity) ? EdgeXLevy : _valuesTo3D.FixtureEdgeXM;
                            EdgeCxPlusValue = (_valuesTo3D.FixtureEdgeXP == Double.PositiveInfinity) ? EdgeXLevy : _valuesTo3D.FixtureEdgeXP;
                            IsEdgeCxMinusInfinity = _valuesTo3D.FixtureEdgeXM == Double.PositiveInfinity;
                            IsEdgeCxPlusInfinity = _valuesTo3D.FixtureEdgeXP == Double.PositiveInfinity;
                        }
                        else
                        {
                            // Other fixture types at the right location put both X edges at half
                            // the block width for a base plate, or at DefaultEdgeVal.
                            EdgeCxPlusValue = EdgeCxMinusValue = _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.BasePlate ? BlockW / 2.0 : DefaultEdgeVal;
                        }
                    }
                    break;
                case MasonryProperties.SelectedLayoutPatternType:
                    _Layout.CMUWall_LayoutComponent = Const_LayoutPattern;
                    // With no pattern selected only the component is sent; the output name and
                    // value stay at their defaults.
                    if (Instance._valuesTo3D.SelectedLayoutPattern != null)
                    {
                        _Layout.CMUWall_LayoutOutputName = Const_LayoutPattern;
                        _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.SelectedLayoutPattern.Value;
                        _Layout.CMUWall_LayoutPatternType = Instance._valuesTo3D.SelectedLayoutPattern;
                        SelectedAnchorPatternName = Instance._valuesTo3D.SelectedLayoutPattern?.Name;
                    }
                    break;
                case MasonryProperties.ProfileRotation:
                    _Layout.CMUWall_LayoutOutputName = Const_ProfileRotation;
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.Rotation;
                    // Unlike the fixture type case, the raw Rotation value is passed through here
                    // with no 0/90 conversion.
                    _Layout.CMUWall_LayoutProfileRotation = Instance._valuesTo3D.Rotation;
                    _Layout.CMUWall_LayoutProfileType = Instance._valuesTo3D.SelectedAttachmentType;
                    _Layout.CMUWall_LayoutProfileMember = Instance._valuesTo3D.SelectedAttachmentSize;
                    break;
                case MasonryProperties.ProfileEccentrictyX:
                    _Layout.CMUWall_LayoutOutputName = Const_ProfileEccentrictyX;
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.LocationX;
                    _Layout.CMUWall_LayoutProfileEccentrictyX = Instance._valuesTo3D.LocationX;
                    _Layout.CMUWall_LayoutProfileType = Instance._valuesTo3D.SelectedAttachmentType;
                    _Layout.CMUWall_LayoutProfileMember = Instance._valuesTo3D.SelectedAttachmentSize;
                    break;
                case MasonryProperties.ProfileEccentrictyY:
                    _Layout.CMUWall_LayoutOutputName = Const_ProfileEccentrictyY;
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.LocationY;
                    _Layout.CMUWall_LayoutProfileEccentrictyY = Instance._valuesTo3D.LocationY;
                    _Layout.CMUWall_LayoutProfileType = Instance._valuesTo3D.SelectedAttachmentType;
                    _Layout.CMUWall_LayoutProfileMember = Instance._valuesTo3D.SelectedAttachmentSize;
                    break;
                // A profile type or member change resends every profile field, so the receiver can
                // rebuild the profile from this output alone.
                case MasonryProperties.ProfileTypeProperty:
                case MasonryProperties.ProfileMemberProperty:
                    _Layout.CMUWall_LayoutComponent = Const_Component_Profile;
                    _Layout.CMUWall_LayoutProfileType = Instance._valuesTo3D.SelectedAttachmentType;
                    _Layout.CMUWall_LayoutProfileMember = Instance._valuesTo3D.SelectedAttachmentSize;
                    _Layout.CMUWall_LayoutProfileRotation = Instance._valuesTo3D.Rotation;
                    _Layout.CMUWall_LayoutProfileEccentrictyX = Instance._valuesTo3D.LocationX;
                    _Layout.CMUWall_LayoutProfileEccentrictyY = Instance._valuesTo3D.LocationY;
                    break;
                // Sends only the component, a fixed output name and the current pattern; no value
                // is set.
                case MasonryProperties.AnchorRotationPattern:
                    _Layout.CMUWall_LayoutComponent = Const_Component_AnchorRotation;
                    _Layout.CMUWall_LayoutOutputName = Const_Rotation90_Y;
                    _Layout.CMUWall_LayoutPatternType = _valuesTo3D.SelectedLayoutPattern;
                    break;
                case MasonryProperties.FixtureEdgeXMinus:
                case MasonryProperties.FixtureEdgeXMinusValue:
                    _Layout.CMUWall_LayoutOutputName = Const_CXMinus;
                    _Layout.CMUWall_LayoutOutputValue = Convert.ToDouble(Instance._valuesTo3D.FixtureEdgeXM);
                    break;
                case MasonryProperties.FixtureEdgeXPlus:
                case MasonryProperties.FixtureEdgeXPlusValue:
                    _Layout.CMUWall_LayoutOutputName = Const_CXPlus;
                    _Layout.CMUWall_LayoutOutputValue = Convert.ToDouble(Instance._valuesTo3D.FixtureEdgeXP);
                    break;
                case MasonryProperties.FixtureEdgeYMinus:
                case MasonryProperties.FixtureEdgeYMinusValue:
                    _Layout.CMUWall_LayoutOutputName = Const_CYMinus;
                    _Layout.CMUWall_LayoutOutputValue = Convert.ToDouble(Instance._valuesTo3D.FixtureEdgeYM);
                    break;
                case MasonryProperties.FixtureEdgeYPlus:
                case MasonryProperties.FixtureEdgeYPlusValue:
                    _Layout.CMUWall_LayoutOutputName = Const_CYPlus;
                    _Layout.CMUWall_LayoutOutputValue = Convert.ToDouble(Instance._valuesTo3D.FixtureEdgeYP);
                    break;
                // The selected nominal height from the inputs is what ends up in the output.
                case MasonryProperties.Hnom:
                    _Layout.CMUWall_LayoutSelectedHnom = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom();
                    _Layout.CMUWall_LayoutSelectedHnom = Instance._valuesTo3D.SelectedHnom;
                    break;
                case MasonryProperties.SelectedMasonryStructure:
                    _Layout.CMUWall_LayoutComponent = Const_MasonryStructure;
                    // Structure, unit form and unit size are read without null checks, so these
                    // cases expect a selection to exist when they fire.
                    _Layout.CMUWall_LayoutOutputName = Instance._valuesTo3D.SelectedMasonryStructure.Name;
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.SelectedMasonryStructure.Value;
                    break;
                case MasonryProperties.SelectedMasonryUnitForm:
                    _Layout.CMUWall_LayoutComponent = Const_MasonryUnitForm;
                    _Layout.CMUWall_LayoutOutputName = Instance._valuesTo3D.SelectedMasonryUnitForm.Name;
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.SelectedMasonryUnitForm.Value;
                    _Layout.CMUWall_LayoutOutputMasonryUnitForm = Instance._valuesTo3D.SelectedMasonryUnitForm;
                    break;
                case MasonryProperties.SelectedMasonryUnitSize:
                    _Layout.CMUWall_LayoutComponent = Const_MasonryUnitSize;
                    _Layout.CMUWall_LayoutOutputName = Instance._valuesTo3D.SelectedMasonryUnitSize.Name;
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.SelectedMasonryUnitSize.Value;
                    _Layout.CMUWall_LayoutOutputUnitSize = Instance._valuesTo3D.SelectedMasonryUnitSize;
                    // For a base plate, the edge at the active side is re-centred on the new unit.
                    // At the left location both Y edges become half the unit width, and at the
                    // right location both X edges do. For example, a 7.625 wide unit gives 3.8125.
                    // The remaining edges keep their values.
                    if (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.BasePlate)
                    {
                        EdgeCyPlusValue = _valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Left ? _valuesTo3D.SelectedMasonryUnitSize.Width / 2.0 : EdgeCyPlusValue;
                        EdgeCyMinusValue = _valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Left ? _valuesTo3D.SelectedMasonryUnitSize.Width / 2.0 : EdgeCyMinusValue;
                        EdgeCxPlusValue = _valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right ? _valuesTo3D.SelectedMasonryUnitSize.Width / 2.0 : EdgeCxPlusValue;
                        EdgeCxMinusValue = _valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right ? _valuesTo3D.SelectedMasonryUnitSize.Width / 2.0 : EdgeCxMinusValue;
                    }
                    else if (_valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.RectangularCustomPlate)
                    {
                        // For a rectangular custom plate at the left location, the Y edges are
                        // reset to default when both still equal the default, or when the tracked
                        // edge no longer fits the new unit. Isedgecyplus chooses between the plus
                        // and minus edges for the check.
                        if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Left)
                        {
                            if (DefaultEdgeVal == EdgeCyPlusValue && DefaultEdgeVal == EdgeCyMinusValue ||
                                    (Isedgecyplus == true && EdgeCyPlusValue > _valuesTo3D.SelectedMasonryUnitSize.Width)
                                    || (Isedgecyplus == false && EdgeCyMinusValue > _valuesTo3D.SelectedMasonryUnitSize.Width))
                            {
                                SetDefaultEdge();
                                EdgeCyPlusValue = EdgeCyMinusValue = DefaultEdgeVal;
                                // This break leaves the whole switch, so the SetDefaultEdge call
                                // after the location checks is skipped on this path.
                                break;
                            }
                        }
                        if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right)
                        {
                            // Same fit check for the right location, applied to the X edges and
                            // still keyed on Isedgecyplus.
                            if (DefaultEdgeVal == EdgeCxPlusValue && DefaultEdgeVal == EdgeCxMinusValue ||
                                (Isedgecyplus == true && EdgeCxPlusValue > _valuesTo3D.SelectedMasonryUnitSize.Width)
                                || (Isedgecyplus == false && EdgeCxMinusValue > _valuesTo3D.SelectedMasonryUnitSize.Width))
                            {
                                SetDefaultEdge();
                                EdgeCxPlusValue = EdgeCxMinusValue = DefaultEdgeVal;
                                break;
                            }
                        }
                        // Reached when neither location reset fired, so a rectangular custom plate
                        // gets SetDefaultEdge on every unit size change.
                        SetDefaultEdge();
                    }
                    break;
                case MasonryProperties.IsMasonryGrouting:
                    _Layout.CMUWall_LayoutOutputName = Const_MasonryGrouting;
                    _Layout.CMUWall_LayoutOutputGrouting = Instance._valuesTo3D.IsMasonryGrouting;
                    break;
                // A location change sends the location value and current pattern, clears the plate
                // move and edge-side state, and then rebuilds the edge distances for the new
                // location.
                case MasonryProperties.SelectedFixtureLocation:
                    _Layout.CMUWall_LayoutOutputName = Const_FixtureLocation;
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.SelectedFixtureLocation.Value;
                    _Layout.CMUWall_LayoutPatternType = Instance._valuesTo3D.SelectedLayoutPattern;
                    IsBasePlateMove = false;
                    Isedgecyplus = false; //hcheck base plate
                    // A rectangular custom plate first applies its own location defaults; the
                    // location blocks below can still overwrite individual edges.
                    if (_valuesTo3D.SelectedFixtureType?.Value == (int)FixtureType.RectangularCustomPlate)
                    {
                        ApplyRectangularCustomPlateLocationDefaults(_valuesTo3D.SelectedFixtureLocation);
                    }

                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.TopCenter)
                    {
                        // EdgeXLevy and EdgeYLevy already include ScaleFactor, so they are used
                        // as they are: 16 in imperial and 16 × 25.4 in metric.
                        EdgeCxPlusValue = EdgeCxMinusValue = EdgeXLevy;
                        // At top center both X edges are infinite. The plus Y edge keeps an
                        // entered finite value only for a rectangular custom plate; otherwise it
                        // shows EdgeYLevy as infinite.
                        IsEdgeCxPlusInfinity = IsEdgeCxMinusInfinity = true;
                        if (_valuesTo3D.SelectedFixtureType?.Value == (int)FixtureType.RectangularCustomPlate)
                        {
                            if (_valuesTo3D.FixtureEdgeYP != Double.PositiveInfinity)
                            {
                                EdgeCyPlusValue = _valuesTo3D.FixtureEdgeYP;
                                IsEdgeCyPlusInfinity = false;
                            }
                            else
                            {
                                EdgeCyPlusValue = EdgeYLevy;
                                IsEdgeCyPlusInfinity = true;
                            }
                        }
                        else
                        {
                            EdgeCyPlusValue = EdgeYLevy;
                            IsEdgeCyPlusInfinity = true;
                        }

                        // The minus Y edge keeps an entered finite value for both base plates and
                        // rectangular custom plates; any other type, or an infinite entry, shows
                        // EdgeYLevy flagged as infinite.
                        if (_valuesTo3D.SelectedFixtureType?.Value == (int)FixtureType.BasePlate || _valuesTo3D.SelectedFixtureType?.Value == (int)FixtureType.RectangularCustomPlate)
                        {
                            if (_valuesTo3D.FixtureEdgeYM != Double.PositiveInfinity)
                            {
                                EdgeCyMinusValue = _valuesTo3D.FixtureEdgeYM;
                                IsEdgeCyMinusInfinity = false;
                            }
                            else
                            {
                                EdgeCyMinusValue = EdgeYLevy;
                                IsEdgeCyMinusInfinity = true;
                            }
                        }
                        else
                        {
                            EdgeCyMinusValue = EdgeYLevy;
                            IsEdgeCyMinusInfinity = true;
                        }
                    }
                    // For location value 2, edges are reset to default. The X edges then become
                    // infinite at EdgeXLevy, and the Y edges become half the block width for a
                    // base plate or DefaultEdgeVal otherwise.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == 2)
                    {
                        SetDefaultEdge();
                        EdgeCxPlusValue = EdgeCxMinusValue = EdgeXLevy;
                        EdgeCyPlusValue = EdgeCyMinusValue = _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.BasePlate ? BlockW / 2.0 : DefaultEdgeVal;
                        IsEdgeCxPlusInfinity = IsEdgeCxMinusInfinity = true;
                    }
                    else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right)
                    {
                        // At the right location the X edges are set from the plate type, and the Y
                        // edges follow the same finite-or-EdgeYLevy rule as at top center.
                        SetDefaultEdge();
                        EdgeCxPlusValue = EdgeCxMinusValue = _valuesTo3D.SelectedFixtureType.Value == (int)FixtureType.BasePlate ? BlockW / 2.0 : DefaultEdgeVal;
                        if (_valuesTo3D.SelectedFixtureType?.Value == (int)FixtureType.RectangularCustomPlate)
                        {
                            if (_valuesTo3D.FixtureEdgeYP != Double.PositiveInfinity)
                            {
                                EdgeCyPlusValue = _valuesTo3D.FixtureEdgeYP;
                                IsEdgeCyPlusInfinity = false;
                            }
                            else
                            {
                                EdgeCyPlusValue = EdgeYLevy;
                                IsEdgeCyPlusInfinity = true;
                            }
                        }
                        else
                        {
                            EdgeCyPlusValue = EdgeYLevy;
                            IsEdgeCyPlusInfinity = true;
                        }
                        if (_valuesTo3D.SelectedFixtureType?.Value == (int)FixtureType.BasePlate || _valuesTo3D.SelectedFixtureType?.Value == (int)FixtureType.RectangularCustomPlate)
                        {
                            if (_valuesTo3D.FixtureEdgeYM != Double.PositiveInfinity)
                            {
                                EdgeCyMinusValue = _valuesTo3D.FixtureEdgeYM;
                                IsEdgeCyMinusInfinity = false;
                            }
                            else
                            {
                                EdgeCyMinusValue = EdgeYLevy;
                                IsEdgeCyMinusInfinity = true;
                            }
                        }
                        else
                        {
                            EdgeCyMinusValue = EdgeYLevy;
                            IsEdgeCyMinusInfinity = true;
                        }
                    }
                    break;
                // The single-axis cases below update only one axis value and redraw only that
                // arrow, following the same axis mapping as the block above the switch. At the
                // right location the entered X force is drawn along Y, using FxLedger for a
                // ledger.
                case MasonryProperties.ForceXAxis:
                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right)
                    {
                        ForceYAxisValue = _valuesTo3D.SelectedFixtureType.Value == (int)AttachmentType.Ledger ? _valuesTo3D.FxLedger : _valuesTo3D.Fx;
                        DrawStraightArrow(Vector3D.AxisY, ForceYAxisValue);
                    }
                    else
                    {
                        ForceXAxisValue = _valuesTo3D.SelectedFixtureType.Value == (int)AttachmentType.Ledger ? _valuesTo3D.FxLedger : _valuesTo3D.Fx;
                        DrawStraightArrow(Vector3D.AxisX, ForceXAxisValue);
                    }
                    break;
                case MasonryProperties.ForceYAxis:
                    // The entered Y force goes on the model Z axis at top center or right, and on
                    // Y elsewhere.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.TopCenter ||
                        _valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right)
                    {
                        ForceZAxisValue = _valuesTo3D.Fy;
                        DrawStraightArrow(Vector3D.AxisZ, ForceZAxisValue);
                    }
                    else
                    {
                        ForceYAxisValue = _valuesTo3D.Fy;
                        DrawStraightArrow(Vector3D.AxisY, ForceYAxisValue);
                    }
                    break;
                case MasonryProperties.ForceZAxis:
                    // The entered Z force goes on Y at top center, and on X at right, where a
                    // ledger uses FxLedger instead of Fz. Elsewhere it stays on Z.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.TopCenter)
                    {
                        ForceYAxisValue = _valuesTo3D.Fz;
                        DrawStraightArrow(Vector3D.AxisY, ForceYAxisValue);
                    }
                    else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right)
                    {
                        ForceXAxisValue = _valuesTo3D.SelectedFixtureType.Value == (int)AttachmentType.Ledger ? _valuesTo3D.FxLedger : _valuesTo3D.Fz;
                        DrawStraightArrow(Vector3D.AxisX, ForceXAxisValue);
                    }
                    else
                    {
                        ForceZAxisValue = _valuesTo3D.Fz;
                        DrawStraightArrow(Vector3D.AxisZ, ForceZAxisValue);
                    }
                    break;
                // Moments follow the force mapping but are drawn as twisted arrows: at the right
                // location, Mx goes on Y.
                case MasonryProperties.MomentXAxis:
                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right)
                    {
                        MomentYAxisValue = _valuesTo3D.Mx;
                        DrawTwistedArrow(Vector3D.AxisY, MomentYAxisValue);
                    }
                    else
                    {
                        MomentXAxisValue = _valuesTo3D.Mx;
                        DrawTwistedArrow(Vector3D.AxisX, MomentXAxisValue);
                    }
                    break;
                case MasonryProperties.MomentYAxis:
                    // My goes on Z at top center or right, and on Y elsewhere.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.TopCenter ||
                        _valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right)
                    {
                        MomentZAxisValue = _valuesTo3D.My;
                        DrawTwistedArrow(Vector3D.AxisZ, MomentZAxisValue);
                    }
                    else
                    {
                        MomentYAxisValue = _valuesTo3D.My;
                        DrawTwistedArrow(Vector3D.AxisY, MomentYAxisValue);
                    }
                    break;
                case MasonryProperties.MomentZAxis:
                    // Mz goes on Y at top center, on X at right, and stays on Z elsewhere.
                    if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.TopCenter)
                    {
                        MomentYAxisValue = _valuesTo3D.Mz;
                        DrawTwistedArrow(Vector3D.AxisY, MomentYAxisValue);
                    }
                    else if (_valuesTo3D.SelectedFixtureLocation.Value == (int)FixtureLocation.Right)
                    {
                        MomentXAxisValue = _valuesTo3D.Mz;
                        DrawTwistedArrow(Vector3D.AxisX, MomentXAxisValue);
                    }
                    else
                    {
                        MomentZAxisValue = _valuesTo3D.Mz;
                        DrawTwistedArrow(Vector3D.AxisZ, MomentZAxisValue);
                    }
                    break;
                case MasonryProperties.ForceYAxisLinear:
                    // The linear Y load is always drawn on the model Z axis, whatever the
                    // location.
                    ForceZAxisValue = _valuesTo3D.FyLinear;
                    DrawStraightArrow(Vector3D.AxisZ, ForceZAxisValue);
                    break;
                case MasonryProperties.SelectedLedgerSize:
                    // Only the output name is set for a ledger size change; the value stays at its
                    // default.
                    _Layout.CMUWall_LayoutOutputName = "SelectedLedgerSize";
                    break;
                case MasonryProperties.SelectedLedgerOrientation:
                    _Layout.CMUWall_LayoutOutputName = "SelectedLedgerOrientation";
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.SelectedLedgerOrientation.Value;
                    break;
                case MasonryProperties.FixtureThickness:
                    _Layout.CMUWall_LayoutOutputName = "FixtureThickness";
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.FixtureThickness;
                    break;
                case MasonryProperties.FixtureHeight:
                    _Layout.CMUWall_LayoutOutputName = "FixtureHeight";
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.FixtureHeight;
                    break;
                case MasonryProperties.FixtureWidth:
                    _Layout.CMUWall_LayoutOutputName = "FixtureWidth";
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.FixtureWidth;
                    break;
                case MasonryProperties.EccentricityX:
                    _Layout.CMUWall_LayoutOutputName = "EccentricityX";
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.EccentricityX;
                    break;
                case MasonryProperties.EccentricityY:
                    _Layout.CMUWall_LayoutOutputName = "EccentricityY";
                    _Layout.CMUWall_LayoutOutputValue = Instance._valuesTo3D.EccentricityY;
                    break;
            }

            // The post-switch order matters: the transparent view is reset and the output is
            // published before each overlay recomputes its visibility from the updated shared
            // state.
            ResetTransparentView();
            On_CMUWall_LayoutOutValues(_Layout);
            ShowOrHideBasePlateDimensions();
            ShowOrHideBaseMaterialDimensions();
            ShowOrHideAnchorSpacingDimensions();
            ShowOrHideLoads();
            ShowOrHideAnchorNumbering();
            ShowOrHideProfileDimensions();
        }
        #endregion
    }
}
