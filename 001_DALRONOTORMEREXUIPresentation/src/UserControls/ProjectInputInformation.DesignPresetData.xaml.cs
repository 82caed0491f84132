/*
 * Restores a stored design into the input panels of the project input control. Values are pushed
 * from each preset's singleton business object copy into the view models bound to the first item
 * of the installation, geometric, load and project-detail nav bar groups. PopulateData first
 * checks the nav bar, then takes _syncLock, resets Globals.Default flags and relabels two group
 * headers before a switch picks the filling code for the preset. Globals.Default is both read
 * (design method, design type, application start, new design) and written (unit and Hnom switch
 * flags, FEA result and status, edit flags), so when this runs relative to code that sets those
 * flags decides which branches are taken. The slab case also forwards the filled panel values to
 * the 3D view through Messenger, and the masonry wall case hands its work to PopulateCMUWalldata.
 */
using devDept.Eyeshot.Collections;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Docking;
using DevExpress.XtraPrinting;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Actions.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Geometric.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.Installation.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Geometric.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Installation.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Loads.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Actions.RectangularSlab;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Geometric.RectangularSlab;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Installation.RectangularSlab;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.LapSplice;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.ShearDowels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.SpecialMomentFrame;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.SpecialStructuralWall;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.StarterBars;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.LapSlice;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.ShearDowels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.SpecialMomentFrame;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.SpecialStructuralWall;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.StarterBars;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    using DesignMethodType = global::DALRONO.TORMEREX.BusinessLogic.DesignMethodType;
    using StandoffTypes = global::DALRONO.TORMEREX.BusinessLogic.StandoffTypes;
    using PlateShapes = global::DALRONO.TORMEREX.BusinessLogic.PlateShapes;
    using DesignType = global::DALRONO.TORMEREX.BusinessLogic.Codes.DesignType;
    using LoadState = global::DALRONO.TORMEREX.BusinessLogic.Codes.LoadState;
    /// <summary>
    /// Interaction logic for ProjectInputInformation.xaml
    /// </summary>
    public partial class ProjectInputInformation : UserControl
    {
        /// <summary>
        /// Fills the installation, geometry, load and project-detail panels from the stored copy of
        /// the design for the given preset. Each case reads its values from that preset's business
        /// object copy. Each case logs and rethrows its own errors, and the outer catch logs them
        /// again and swallows them, so callers of this method never see an exception from it.
        /// </summary>
        private void PopulateData(DesignPresets designPresets)
        {
            // The lock sits inside this try, so an exception from any case first unwinds out of
            // the lock statement, which releases _syncLock, and only then reaches the outer catch.
            // A failed populate therefore never leaves the lock held.
            try
            {
                // If the nav bar groups are not ready, nothing is touched, not even the global
                // flags set below.
                if (!ValidateNavBarControls())
                {
                    // ValidateNavBarControls runs before the lock and is not repeated inside it,
                    // so each preset case still checks the groups it reads instead of relying on
                    // this earlier result.
                    return; // stop populating if controls are missing
                }
                // The panel writes and the global flag resets happen under _syncLock. Any other
                // code that takes the same lock cannot run in the middle of a populate.
                lock (_syncLock)
                {
                    // The method value is captured once here. Later checks read
                    // CurrentDesignMethodValue in some places and SelectedDesignMethod.Value in
                    // others; the two agree unless the selection changes elsewhere during this
                    // call.
                    Globals.Default.CurrentDesignMethodValue = Globals.Default.SelectedDesignMethod.Value;
                    // These flags are reset so that filling the panels is not treated as a unit
                    // switch or as a switched Hnom coming from a saved file.
                    Globals.Default.MainUnitSwitched = false;
                    // UnitSwitchForAnchorGallery is cleared in the same step as MainUnitSwitched.
                    // Both unit-switch signals are therefore false before the first panel setter
                    // of any case runs, including the masonry wall case that fills through
                    // PopulateCMUWalldata.
                    Globals.Default.UnitSwitchForAnchorGallery = false;
                    // This reset runs on every call that passes the nav bar check. A value left by
                    // an earlier load therefore does not carry over into the panels filled now.
                    Globals.Default._isSwitchedHnomFromSavedFile = false;
                    // Construction-load designs relabel two groups. Only the header text changes;
                    // the same panels and view models are used.
                    if (Globals.Default.DesignType == (int)DesignType.ConstructionLoad)
                    {
                        // DesignType is held as an int and compared with the ConstructionLoad
                        // member cast to int. Any other value, including one never set, takes the
                        // else branch and gets the usual headers.
                        navBarGroupInstallationConditions.Header = "CONSTRUCTION";
                        // Both headers are replaced together, so the two groups never show
                        // construction wording on one and the usual wording on the other.
                        navBarGroupLoadConditions.Header = "LOADING";
                    }
                    else
                    {
                        // The headers are plain properties set in code. The else branch is what
                        // restores the usual labels after a construction-load design was shown;
                        // without it the construction wording would stay on every later design.
                        navBarGroupInstallationConditions.Header = "INSTALLATION";
                        navBarGroupLoadConditions.Header = "LOADS";
                    }
                    // The geometric group is shown for every preset, including those that set no
                    // geometric values here.
                    navBarGroupGeometricConditions.IsVisible = true;

                    // Every case reads the first item of each nav bar group and expects that
                    // item's DataContext to be the view model type for the preset. If the type
                    // does not match, the lookup yields null and that case stops filling from that
                    // point on.
                    switch (designPresets)
                    {
                        #region Lap Splice Design Preset

                        // Lap splice restores the most PIR fields: both the RPI and RCI groups,
                        // the transverse values Atr, Str and Ntr, and two design classes. Each
                        // later panel is fetched only after the earlier one is filled, so a
                        // missing load panel still leaves installation and geometry written.
                        case DesignPresets.LapSplice:
                            {
                                // Every early exit of this case passes through this try: return,
                                // break and exceptions alike. Only exceptions reach the catch,
                                // where the design method name is attached before the rethrow.
                                try
                                {
                                    // Returning here instead of breaking makes no difference,
                                    // because nothing runs after the switch. In both cases the
                                    // lock is released and no panel is changed.
                                    if (navBarGroupInstallationConditions.Items.Count == 0)
                                    {
                                        return;
                                    }
                                    // The installation panel is filled first. If its DataContext
                                    // is missing, the geometric, load and detail panels are not
                                    // filled either.
                                    userControlPIRLapSpliceViewModel dataContextInstallationConditions = SafeGetDataContext<userControlPIRLapSpliceViewModel>(navBarGroupInstallationConditions.Items[0]);
                                    // Only Items[0] of the installation group is read. If more
                                    // panels sit in that group, they are never filled here. The
                                    // generic argument of SafeGetDataContext fixes the view model
                                    // type this preset expects.
                                    if (dataContextInstallationConditions == null)
                                    {
                                        // This break leaves the whole switch, not only the if.
                                        // Control runs to the end of the lock block and the method
                                        // returns with nothing written to any panel.
                                        break;
                                    }

                                    // All values come from the copy, not from the working business
                                    // object. If the copy is null, every panel keeps its current
                                    // values.
                                    if (LapSplice.Instance?._lapspliceBusinessObjectCopy is not null)
                                    {
                                        // Each lambda reads LapSplice.Instance again instead of
                                        // using a captured local, so it sees whatever the
                                        // singleton holds when the lambda runs. With a stored
                                        // material of null, the predicate compares every list
                                        // Value with null.
                                        SafelySetProperty(() =>
                                        {
                                            // Lookup items are matched by Value against the
                                            // panel's own list. The item assigned is therefore the
                                            // instance the combo box holds, not the stored object.
                                            dataContextInstallationConditions.SelectedMaterial =
                                            FindFirstOrDefault(dataContextInstallationConditions.Materials, t =>
                                                t.Value == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedMaterial?.Value);
                                        });
                                        // Each assignment is wrapped in its own SafelySetProperty
                                        // call, so the order of the statements is the order in
                                        // which the view model setters fire.
                                        SafelySetProperty(() => { dataContextInstallationConditions.LambdaA = LapSplice.Instance._lapspliceBusinessObjectCopy.LambdaA; });
                                        // States are matched by Value, so the saved entry is found
                                        // even if the panel's list was rebuilt with new item
                                        // instances, as long as the Value is unchanged. A stored
                                        // Value that is not in States gives no match.
                                        SafelySetProperty(() =>
                                        {
                                            dataContextInstallationConditions.SelectedState =
                                            FindFirstOrDefault(dataContextInstallationConditions.States, t => t.Value == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedState.Value);
                                        });
                                        // Strength is copied as stored. Unlike the starter bar
                                        // case, a stored zero is not replaced here, so this panel
                                        // can receive 0.
                                        SafelySetProperty(() => { dataContextInstallationConditions.Strength = LapSplice.Instance._lapspliceBusinessObjectCopy.Strength; });
                                        // TieReinforcement is a plain copy placed between strength
                                        // and the drill bit lookup. Moving it changes only the
                                        // order in which the panel's setters fire.
                                        SafelySetProperty(() => { dataContextInstallationConditions.TieReinforcement = LapSplice.Instance._lapspliceBusinessObjectCopy.TieReinforcement; });

                                        // Drill bit type is restored before hole condition. If the
                                        // drill bit setter rebuilds HoleConditions, the next
                                        // lookup runs against the list as that setter left it.
                                        SafelySetProperty(() =>
                                        {
                                            dataContextInstallationConditions.SelectedDrillBitType =
                                            FindFirstOrDefault(dataContextInstallationConditions.DrillBitTypes, t => t.Value == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedDrillBitType.Value);
                                        });
                                        SafelySetProperty(() =>
                                        {
                                            dataContextInstallationConditions.SelectedHoleCondition =
                                            FindFirstOrDefault(dataContextInstallationConditions.HoleConditions, t => t.Value == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedHoleCondition.Value);
                                        });

                                        // The RPI fields are restored as one run: coating,
                                        // location factor, excess flag, then the required and
                                        // provided areas. The RCI run further down repeats this
                                        // shape against its own properties and list.
                                        SafelySetProperty(() => { dataContextInstallationConditions.RPIRebarCoating = LapSplice.Instance._lapspliceBusinessObjectCopy.RPIRebarCoating; });
                                        // The RPI location factor is looked up in
                                        // RPILocationFactors. That list is separate from
                                        // RCILocationFactors, which the RCI run uses for its own
                                        // factor.
                                        SafelySetProperty(() =>
                                        {
                                            dataContextInstallationConditions.SelectedRPILocationFactor =
                                            FindFirstOrDefault(dataContextInstallationConditions.RPILocationFactors, t => t.Value == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedRPILocationFactor.Value);
                                        });
                                        // RpiExcess is written before RPIAsReq and RPIAsProv. A
                                        // setter of either area that reads the excess flag
                                        // therefore already sees the stored one.
                                        SafelySetProperty(() => { dataContextInstallationConditions.RpiExcess = LapSplice.Instance._lapspliceBusinessObjectCopy.RpiExcess; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.RPIAsReq = LapSplice.Instance._lapspliceBusinessObjectCopy.RPIAsReq; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.RPIAsProv = LapSplice.Instance._lapspliceBusinessObjectCopy.RPIAsProv; });

                                        // The calculate flag comes before Atr, Str and Ntr, so the
                                        // three transverse values are written after the flag
                                        // already holds its stored state.
                                        SafelySetProperty(() => { dataContextInstallationConditions.CalculateTraverseReinforcement = LapSplice.Instance._lapspliceBusinessObjectCopy.CalculateTraverseReinforcement; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.Atr = LapSplice.Instance._lapspliceBusinessObjectCopy.Atr; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.Str = LapSplice.Instance._lapspliceBusinessObjectCopy.Str; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.Ntr = LapSplice.Instance._lapspliceBusinessObjectCopy.Ntr; });
                                        // RCIRebarCoating starts the RCI run. The run mirrors the
                                        // RPI run above field for field, with RCILocationFactors
                                        // as its lookup list.
                                        SafelySetProperty(() => { dataContextInstallationConditions.RCIRebarCoating = LapSplice.Instance._lapspliceBusinessObjectCopy.RCIRebarCoating; });
                                        SafelySetProperty(() =>
                                        {
                                            dataContextInstallationConditions.SelectedRCILocationFactor =
                                            FindFirstOrDefault(dataContextInstallationConditions.RCILocationFactors, t => t.Value == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedRCILocationFactor.Value);
                                        });
                                        // RCIExcess, RCIAsReq and RCIAsProv are copied unchanged,
                                        // in the same order as their RPI counterparts.
                                        SafelySetProperty(() => { dataContextInstallationConditions.RCIExcess = LapSplice.Instance._lapspliceBusinessObjectCopy.RCIExcess; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.RCIAsReq = LapSplice.Instance._lapspliceBusinessObjectCopy.RCIAsReq; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.RCIAsProv = LapSplice.Instance._lapspliceBusinessObjectCopy.RCIAsProv; });

                                        // Geometric values are set only after all installation
                                        // values. A setter in one panel that reads another panel
                                        // sees the installation side already filled.
                                        PIR_LapSplice_UCGeometricConditionsViewModel dataContextGeometricConditions = SafeGetDataContext<PIR_LapSplice_UCGeometricConditionsViewModel>(navBarGroupGeometricConditions.Items[0]);
                                        // A missing geometric view model ends the case after the
                                        // installation panel has been fully written. That panel is
                                        // not rolled back, so it keeps the loaded values while
                                        // geometry and loads keep their old ones.
                                        if (dataContextGeometricConditions == null)
                                        {
                                            break;
                                        }
                                        // The lap splice geometry has two sets. BMEndCover and the
                                        // PIB edge distance and spacings come first, then the CIPB
                                        // edge distance and spacing, with PIBSpacingPIToCI written
                                        // between them.
                                        SafelySetProperty(() => { dataContextGeometricConditions.BMEndCover = LapSplice.Instance._lapspliceBusinessObjectCopy.BMEndCover; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.PIBEdgeDistance = LapSplice.Instance._lapspliceBusinessObjectCopy.PIBEdgeDistance; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.PIBSpacing = LapSplice.Instance._lapspliceBusinessObjectCopy.PIBSpacing; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.PIBSpacingPIToCI = LapSplice.Instance._lapspliceBusinessObjectCopy.PIBSpacingPIToCI; });
                                        // The CIPB values are the last geometric writes, after
                                        // every PIB value, so a CIPB setter that looks at the PIB
                                        // side sees it already loaded.
                                        SafelySetProperty(() => { dataContextGeometricConditions.CIPBEdgeDistance = LapSplice.Instance._lapspliceBusinessObjectCopy.CIPBEdgeDistance; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.CIPBSpacing = LapSplice.Instance._lapspliceBusinessObjectCopy.CIPBSpacing; });

                                        // Load conditions are filled after geometry. If their view
                                        // model is missing, the project details are skipped as
                                        // well.
                                        userControlLoadConditionsLapSliceViewModel dataContextLoadConditions = SafeGetDataContext<userControlLoadConditionsLapSliceViewModel>(navBarGroupLoadConditions.Items[0]);
                                        if (dataContextLoadConditions == null)
                                        {
                                            // Like the break for geometry, this keeps installation
                                            // and geometry as written and skips only the loads and
                                            // the project details.
                                            break;
                                        }
                                        // The load condition is written before the two design
                                        // classes. If a load condition setter changes the class
                                        // lists, the class lookups below run against the changed
                                        // lists.
                                        SafelySetProperty(() =>
                                        {
                                            dataContextLoadConditions.SelectedLoadCondition =
                                             FindFirstOrDefault(dataContextLoadConditions.LoadConditions, t => t.Value == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedLoadCondition.Value);
                                        });
                                        SafelySetProperty(() =>
                                        {
                                            // Lap splice is the only preset that restores
                                            // SelectedDesignClass2. The structural wall and
                                            // starter bar cases restore only class 1, and shear
                                            // dowels and special moment frames restore neither.
                                            dataContextLoadConditions.SelectedDesignClass1 =
                                            FindFirstOrDefault(dataContextLoadConditions.DesignClass1, t => t.Value == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedDesignClass1.Value);
                                        });
                                        SafelySetProperty(() =>
                                        {
                                            dataContextLoadConditions.SelectedDesignClass2 =
                                            FindFirstOrDefault(dataContextLoadConditions.DesignClass2, t => t.Value == LapSplice.Instance._lapspliceBusinessObjectCopy.SelectedDesignClass2.Value);
                                        });
                                        // Project details are written only during application
                                        // start. In any other load, the summary panel keeps what
                                        // is already in it.
                                        if (Globals.Default.IsApplicationStart)
                                        {
                                            // Every preset fills the same DesignSummaryViewModel
                                            // type; only the business object the values are read
                                            // from differs between the cases.
                                            DesignSummaryViewModel dataContextSummary = SafeGetDataContext<DesignSummaryViewModel>(navBarGroupProjectDetails.Items[0]);
                                            if (dataContextSummary == null)
                                            {
                                                // A missing summary ends the case, and everything
                                                // written before it stays on the panels.
                                                break;
                                            }

                                            // The summary fields are plain copies with no lookup,
                                            // so a null string in the copy reaches the summary as
                                            // null.
                                            SafelySetProperty(() => { dataContextSummary.DesignName = LapSplice.Instance._lapspliceBusinessObjectCopy.DesignName; });
                                            // An empty or whitespace date becomes null. Any other
                                            // text is parsed with the current culture, so a date
                                            // saved in another culture's format can be read
                                            // differently or fail to parse.
                                            SafelySetProperty(() => { dataContextSummary.DesignDate = string.IsNullOrWhiteSpace(LapSplice.Instance._lapspliceBusinessObjectCopy.DesignDate) ? (DateTime?)null : DateTime.Parse(LapSplice.Instance._lapspliceBusinessObjectCopy.DesignDate, CultureInfo.CurrentCulture); });
                                            // ProjectName and ProjectAddress describe the project,
                                            // while Company, ProjectEngineer, Address, Phone and
                                            // Email are separate fields. Each is copied from the
                                            // copy's property of the same name.
                                            SafelySetProperty(() => { dataContextSummary.ProjectName = LapSplice.Instance._lapspliceBusinessObjectCopy.ProjectName; });
                                            SafelySetProperty(() => { dataContextSummary.ProjectAddress = LapSplice.Instance._lapspliceBusinessObjectCopy.ProjectAddress; });
                                            SafelySetProperty(() => { dataContextSummary.Company = LapSplice.Instance._lapspliceBusinessObjectCopy.Company; });
                                            SafelySetProperty(() => { dataContextSummary.ProjectEngineer = LapSplice.Instance._lapspliceBusinessObjectCopy.ProjectEngineer; });
                                            SafelySetProperty(() => { dataContextSummary.Address = LapSplice.Instance._lapspliceBusinessObjectCopy.Address; });
                                            SafelySetProperty(() => { dataContextSummary.Phone = LapSplice.Instance._lapspliceBusinessObjectCopy.Phone; });
                                            SafelySetProperty(() => { dataContextSummary.Email = LapSplice.Instance._lapspliceBusinessObjectCopy.Email; });
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The result of ErrorAsync is not awaited, so the throw below
                                    // runs without waiting for the log call to finish. Only the
                                    // method name is attached as context; the message text names
                                    // the case.
                                    applicationLogger.ErrorAsync("Error while PopulateData LapSlice in ", ex, new Dictionary<string, object>
                                    {
                                        {"DesignMethod", Globals.Default.SelectedDesignMethod.Name}
                                    });
                                    // throw; rethrows the same exception with its stack trace
                                    // intact. The outer log entry therefore still points at the
                                    // line inside this case that failed.
                                    throw;
                                }
                            }
                            // This break is reached after a full fill, after a null copy, and when
                            // the details are skipped because IsApplicationStart is false.
                            break;

                        #endregion Lap Splice Design Preset

                        #region ShearDowels Design Preset

                        // The shear dowel case follows the same installation, geometry, load and
                        // details order as lap splice, but with a smaller field set.
                        case DesignPresets.ShearDowels:
                            {
                                try
                                {
                                    if (navBarGroupInstallationConditions.Items.Count == 0)
                                    {
                                        return;
                                    }

                                    userControlPIRShearDowelsViewModel dataContextInstallationConditions = SafeGetDataContext<userControlPIRShearDowelsViewModel>(navBarGroupInstallationConditions.Items[0]);
                                    if (dataContextInstallationConditions == null)
                                    {
                                        break;
                                    }

                                    // Every value in this case is read from
                                    // _shearDowelsBusinessObjectCopy. The working shear dowel
                                    // object is not read anywhere in this case.
                                    if (ShearDowels.Instance?._shearDowelsBusinessObjectCopy is not null)
                                    {
                                        // The null-conditional on the stored selection means a
                                        // missing stored item compares as null against each list
                                        // Value.
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedMaterial = FindFirstOrDefault(dataContextInstallationConditions.Materials, t => t.Value == ShearDowels.Instance._shearDowelsBusinessObjectCopy.SelectedMaterial?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationConditions.LambdaA = ShearDowels.Instance._shearDowelsBusinessObjectCopy.LambdaA; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedState = FindFirstOrDefault(dataContextInstallationConditions.States, t => t.Value == ShearDowels.Instance._shearDowelsBusinessObjectCopy.SelectedState?.Value); });
                                        // Shear dowels have no tie reinforcement field, so the run
                                        // goes straight from strength to the drill bit and hole
                                        // condition lookups.
                                        SafelySetProperty(() => { dataContextInstallationConditions.Strength = ShearDowels.Instance._shearDowelsBusinessObjectCopy.Strength; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedDrillBitType = FindFirstOrDefault(dataContextInstallationConditions.DrillBitTypes, t => t.Value == ShearDowels.Instance._shearDowelsBusinessObjectCopy.SelectedDrillBitType?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedHoleCondition = FindFirstOrDefault(dataContextInstallationConditions.HoleConditions, t => t.Value == ShearDowels.Instance._shearDowelsBusinessObjectCopy.SelectedHoleCondition?.Value); });
                                        // Shear dowels keep a single coating and location factor
                                        // pair. There is no RCI run and no transverse
                                        // reinforcement in this case.
                                        SafelySetProperty(() => { dataContextInstallationConditions.RPIRebarCoating = ShearDowels.Instance._shearDowelsBusinessObjectCopy.RPIRebarCoating; });
                                        // The stored LocationFactor is matched against the RPI
                                        // location factor list and assigned to LocationFactor.
                                        SafelySetProperty(() => { dataContextInstallationConditions.LocationFactor = FindFirstOrDefault(dataContextInstallationConditions.RPILocationFactors, t => t.Value == ShearDowels.Instance._shearDowelsBusinessObjectCopy.LocationFactor?.Value); });
                                        // The excess flag and both areas follow the lap splice
                                        // order: RpiExcess first, then RPIAsReq, then RPIAsProv.
                                        SafelySetProperty(() => { dataContextInstallationConditions.RpiExcess = ShearDowels.Instance._shearDowelsBusinessObjectCopy.RpiExcess; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.RPIAsReq = ShearDowels.Instance._shearDowelsBusinessObjectCopy.RPIAsReq; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.RPIAsProv = ShearDowels.Instance._shearDowelsBusinessObjectCopy.RPIAsProv; });

                                        PIR_ShearDowels_UCGeometricConditionsViewModel dataContextGeometricConditions = SafeGetDataContext<PIR_ShearDowels_UCGeometricConditionsViewModel>(navBarGroupGeometricConditions.Items[0]);
                                        if (dataContextGeometricConditions == null)
                                        {
                                            break;
                                        }
                                        // The shear dowel geometry starts with WallWidth, followed
                                        // by end cover, edge distance and the two spacings, each
                                        // copied without change.
                                        SafelySetProperty(() => { dataContextGeometricConditions.WallWidth = ShearDowels.Instance._shearDowelsBusinessObjectCopy.WallWidth; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.EndCover = ShearDowels.Instance._shearDowelsBusinessObjectCopy.EndCover; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.EdgeDistance = ShearDowels.Instance._shearDowelsBusinessObjectCopy.EdgeDistance; });
                                        // SpacingX is written before SpacingY. A setter that
                                        // checks one spacing against the other sees the X value
                                        // updated first.
                                        SafelySetProperty(() => { dataContextGeometricConditions.SpacingX = ShearDowels.Instance._shearDowelsBusinessObjectCopy.SpacingX; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.SpacingY = ShearDowels.Instance._shearDowelsBusinessObjectCopy.SpacingY; });

                                        userControlLoadConditionsShearDowelsViewModel dataContextLoadConditions = SafeGetDataContext<userControlLoadConditionsShearDowelsViewModel>(navBarGroupLoadConditions.Items[0]);
                                        if (dataContextLoadConditions == null)
                                        {
                                            break;
                                        }
                                        // Only the load condition is restored for shear dowels; no
                                        // design class is read from this copy.
                                        SafelySetProperty(() => { dataContextLoadConditions.SelectedLoadCondition = FindFirstOrDefault(dataContextLoadConditions.LoadConditions, t => t.Value == ShearDowels.Instance._shearDowelsBusinessObjectCopy.SelectedLoadCondition?.Value); });
                                        if (Globals.Default.IsApplicationStart)
                                        {
                                            DesignSummaryViewModel dataContextDetailsShearDowels = SafeGetDataContext<DesignSummaryViewModel>(navBarGroupProjectDetails.Items[0]);
                                            if (dataContextDetailsShearDowels == null)
                                            {
                                                break;
                                            }

                                            SafelySetProperty(() => { dataContextDetailsShearDowels.DesignName = ShearDowels.Instance._shearDowelsBusinessObjectCopy.DesignName; });
                                            // The null branch needs no cast here, because the
                                            // conditional takes its type from the DateTime?
                                            // target. The result is the same as the cast form used
                                            // in the lap splice case.
                                            SafelySetProperty(() => { dataContextDetailsShearDowels.DesignDate = string.IsNullOrWhiteSpace(ShearDowels.Instance._shearDowelsBusinessObjectCopy.DesignDate) ? null : DateTime.Parse(ShearDowels.Instance._shearDowelsBusinessObjectCopy.DesignDate, CultureInfo.CurrentCulture); });
                                            SafelySetProperty(() => { dataContextDetailsShearDowels.ProjectName = ShearDowels.Instance._shearDowelsBusinessObjectCopy.ProjectName; });
                                            SafelySetProperty(() => { dataContextDetailsShearDowels.ProjectAddress = ShearDowels.Instance._shearDowelsBusinessObjectCopy.ProjectAddress; });
                                            SafelySetProperty(() => { dataContextDetailsShearDowels.Company = ShearDowels.Instance._shearDowelsBusinessObjectCopy.Company; });
                                            SafelySetProperty(() => { dataContextDetailsShearDowels.ProjectEngineer = ShearDowels.Instance._shearDowelsBusinessObjectCopy.ProjectEngineer; });
                                            SafelySetProperty(() => { dataContextDetailsShearDowels.Address = ShearDowels.Instance._shearDowelsBusinessObjectCopy.Address; });
                                            SafelySetProperty(() => { dataContextDetailsShearDowels.Phone = ShearDowels.Instance._shearDowelsBusinessObjectCopy.Phone; });
                                            SafelySetProperty(() => { dataContextDetailsShearDowels.Email = ShearDowels.Instance._shearDowelsBusinessObjectCopy.Email; });
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The log message names shear dowels. The context again holds
                                    // only the design method name, not the preset.
                                    applicationLogger.ErrorAsync("Error while PopulateData ShearDowels ", ex, new Dictionary<string, object>
                                    {
                                        {"DesignMethod", Globals.Default.SelectedDesignMethod.Name}
                                    });
                                    throw;
                                }
                            }
                            break;

                        #endregion ShearDowels Design Preset

                        #region Special Moment Frame Design Preset

                        // The special moment frame case has no excess or area fields. Only the
                        // location factor is carried over from the RPI group.
                        case DesignPresets.SpecialMomentFrame:
                            {
                                try
                                {
                                    if (navBarGroupInstallationConditions.Items.Count == 0)
                                    {
                                        return;
                                    }
                                    userControlPIRSpecialMomentFrameViewModel dataContextInstallationConditions = SafeGetDataContext<userControlPIRSpecialMomentFrameViewModel>(navBarGroupInstallationConditions.Items[0]);

                                    if (dataContextInstallationConditions == null)
                                    {
                                        break;
                                    }

                                    // All frame values come from
                                    // _specialMomentFrameBusinessObjectCopy. A null copy skips
                                    // every panel of this case, including geometry and loads.
                                    if (SpecialMomentFrame.Instance?._specialMomentFrameBusinessObjectCopy is not null)
                                    {
                                        // The frame installation run has eight values: material,
                                        // LambdaA, state, strength, drill bit, hole condition,
                                        // coating and location factor.
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedMaterial = FindFirstOrDefault(dataContextInstallationConditions.Materials, t => t.Value == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.SelectedMaterial?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationConditions.LambdaA = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.LambdaA; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedState = FindFirstOrDefault(dataContextInstallationConditions.States, t => t.Value == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.SelectedState?.Value); });
                                        // Strength is copied without the zero check that the
                                        // starter bar case applies.
                                        SafelySetProperty(() => { dataContextInstallationConditions.Strength = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.Strength; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedDrillBitType = FindFirstOrDefault(dataContextInstallationConditions.DrillBitTypes, t => t.Value == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.SelectedDrillBitType?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedHoleCondition = FindFirstOrDefault(dataContextInstallationConditions.HoleConditions, t => t.Value == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.SelectedHoleCondition?.Value); });
                                        // RPIRebarCoating and the LocationFactor below are the
                                        // only RPI values for this preset. No excess flag or area
                                        // is restored.
                                        SafelySetProperty(() => { dataContextInstallationConditions.RPIRebarCoating = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.RPIRebarCoating; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.LocationFactor = FindFirstOrDefault(dataContextInstallationConditions.RPILocationFactors, t => t.Value == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.LocationFactor?.Value); });

                                        PIR_SMF_UCGeometricConditionsViewModel dataContextGeometricConditions = SafeGetDataContext<PIR_SMF_UCGeometricConditionsViewModel>(navBarGroupGeometricConditions.Items[0]);
                                        if (dataContextGeometricConditions == null)
                                        {
                                            break;
                                        }
                                        // The frame geometry is three plain copies, in the order
                                        // Spacing, EdgeDistance, WallThickness.
                                        SafelySetProperty(() => { dataContextGeometricConditions.Spacing = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.Spacing; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.EdgeDistance = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.EdgeDistance; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.WallThickness = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.WallThickness; });

                                        userControlLoadConditionsSpecialMomentFrameViewModel dataContextLoadConditions = SafeGetDataContext<userControlLoadConditionsSpecialMomentFrameViewModel>(navBarGroupLoadConditions.Items[0]);
                                        if (dataContextLoadConditions == null)
                                        {
                                            break;
                                        }
                                        // Only the load condition is restored here; no design
                                        // class is read from the frame copy.
                                        SafelySetProperty(() => { dataContextLoadConditions.SelectedLoadCondition = FindFirstOrDefault(dataContextLoadConditions.LoadConditions, t => t.Value == SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.SelectedLoadCondition?.Value); });

                                        if (Globals.Default.IsApplicationStart)
                                        {
                                            DesignSummaryViewModel dataContextDetailsSMF = SafeGetDataContext<DesignSummaryViewModel>(navBarGroupProjectDetails.Items[0]);
                                            if (dataContextDetailsSMF == null)
                                            {
                                                break;
                                            }

                                            SafelySetProperty(() => { dataContextDetailsSMF.DesignName = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.DesignName; });
                                            SafelySetProperty(() => { dataContextDetailsSMF.DesignDate = string.IsNullOrWhiteSpace(SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.DesignDate) ? null : DateTime.Parse(SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.DesignDate, CultureInfo.CurrentCulture); });
                                            SafelySetProperty(() => { dataContextDetailsSMF.ProjectName = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.ProjectName; });
                                            SafelySetProperty(() => { dataContextDetailsSMF.ProjectAddress = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.ProjectAddress; });
                                            SafelySetProperty(() => { dataContextDetailsSMF.Company = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.Company; });
                                            SafelySetProperty(() => { dataContextDetailsSMF.ProjectEngineer = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.ProjectEngineer; });
                                            SafelySetProperty(() => { dataContextDetailsSMF.Address = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.Address; });
                                            SafelySetProperty(() => { dataContextDetailsSMF.Phone = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.Phone; });
                                            SafelySetProperty(() => { dataContextDetailsSMF.Email = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.Email; });
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // This case tags its log message with the short form SMF
                                    // instead of the full preset name.
                                    applicationLogger.ErrorAsync("Error while populate data SMF ", ex, new Dictionary<string, object>
                                    {
                                        {"DesignMethod", Globals.Default.SelectedDesignMethod.Name}
                                    });
                                    throw;
                                }
                            }
                            break;

                        #endregion Special Moment Frame Design Preset

                        #region Special Structural Wall Design Preset

                        // The special structural wall case uses the YE-suffixed coating, location
                        // factor, spacing and edge distance properties instead of the plain ones.
                        case DesignPresets.SpecialStructuralWall:
                            {
                                try
                                {
                                    if (navBarGroupInstallationConditions.Items.Count == 0)
                                    {
                                        return;
                                    }

                                    userControlPIRSpecialstructuralWallViewModel dataContextInstallationConditions = SafeGetDataContext<userControlPIRSpecialstructuralWallViewModel>(navBarGroupInstallationConditions.Items[0]);
                                    if (dataContextInstallationConditions == null)
                                    {
                                        break;
                                    }

                                    // Values in this case come only from
                                    // _specialStructuralWallBusinessObjectCopy; the working wall
                                    // object is not read.
                                    if (SpecialStructuralWall.Instance?._specialStructuralWallBusinessObjectCopy is not null)
                                    {
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedMaterial = FindFirstOrDefault(dataContextInstallationConditions.Materials, t => t.Value == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedMaterial?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationConditions.LambdaA = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.LambdaA; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedState = FindFirstOrDefault(dataContextInstallationConditions.States, t => t.Value == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedState?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationConditions.Strength = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.Strength; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedDrillBitType = FindFirstOrDefault(dataContextInstallationConditions.DrillBitTypes, t => t.Value == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedDrillBitType?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedHoleCondition = FindFirstOrDefault(dataContextInstallationConditions.HoleConditions, t => t.Value == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedHoleCondition?.Value); });
                                        // The coating is both read from and written to the
                                        // YE-suffixed property. The plain RPIRebarCoating on the
                                        // panel is not touched by this case.
                                        SafelySetProperty(() => { dataContextInstallationConditions.RPIRebarCoatingYE = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.RPIRebarCoatingYE; });
                                        // The factor is looked up in RPILocationFactorsYE, not in
                                        // RPILocationFactors, and stored in LocationFactorYE.
                                        SafelySetProperty(() => { dataContextInstallationConditions.LocationFactorYE = FindFirstOrDefault(dataContextInstallationConditions.RPILocationFactorsYE, t => t.Value == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.LocationFactorYE?.Value); });

                                        PIR_SSW_UCGeometricConditionsViewModel dataContextGeometricConditions = SafeGetDataContext<PIR_SSW_UCGeometricConditionsViewModel>(navBarGroupGeometricConditions.Items[0]);
                                        if (dataContextGeometricConditions == null)
                                        {
                                            break;
                                        }
                                        // The wall geometry restores BMEndCover and BMThickness
                                        // first, then the YE spacing and edge distance.
                                        SafelySetProperty(() => { dataContextGeometricConditions.BMEndCover = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.BMEndCover; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.BMThickness = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.BMThickness; });
                                        // PIBSpacingYE is written before PIBEdgeDistanceYE, so a
                                        // setter that relates the two sees the spacing updated
                                        // first.
                                        SafelySetProperty(() => { dataContextGeometricConditions.PIBSpacingYE = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.PIBSpacingYE; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.PIBEdgeDistanceYE = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.PIBEdgeDistanceYE; });

                                        userControlLoadConditionsSpecialStructuralWallViewModel dataContextLoadConditions = SafeGetDataContext<userControlLoadConditionsSpecialStructuralWallViewModel>(navBarGroupLoadConditions.Items[0]);
                                        if (dataContextLoadConditions == null)
                                        {
                                            break;
                                        }
                                        SafelySetProperty(() => { dataContextLoadConditions.SelectedLoadCondition = FindFirstOrDefault(dataContextLoadConditions.LoadConditions, t => t.Value == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedLoadCondition?.Value); });
                                        // Load condition and design class 1 are restored in that
                                        // order, so the class lookup runs after the condition
                                        // setter has fired.
                                        SafelySetProperty(() => { dataContextLoadConditions.SelectedDesignClass1 = FindFirstOrDefault(dataContextLoadConditions.DesignClass1, t => t.Value == SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.SelectedDesignClass1?.Value); });

                                        if (Globals.Default.IsApplicationStart)
                                        {
                                            DesignSummaryViewModel dataContextDetailsStructuralWall = SafeGetDataContext<DesignSummaryViewModel>(navBarGroupProjectDetails.Items[0]);
                                            if (dataContextDetailsStructuralWall == null)
                                            {
                                                break;
                                            }
                                            SafelySetProperty(() => { dataContextDetailsStructuralWall.DesignName = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.DesignName; });
                                            SafelySetProperty(() => { dataContextDetailsStructuralWall.DesignDate = string.IsNullOrWhiteSpace(SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.DesignDate) ? null : DateTime.Parse(SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.DesignDate, CultureInfo.CurrentCulture); });
                                            SafelySetProperty(() => { dataContextDetailsStructuralWall.ProjectName = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.ProjectName; });
                                            SafelySetProperty(() => { dataContextDetailsStructuralWall.ProjectAddress = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.ProjectAddress; });
                                            SafelySetProperty(() => { dataContextDetailsStructuralWall.Company = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.Company; });
                                            SafelySetProperty(() => { dataContextDetailsStructuralWall.ProjectEngineer = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.ProjectEngineer; });
                                            SafelySetProperty(() => { dataContextDetailsStructuralWall.Address = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.Address; });
                                            SafelySetProperty(() => { dataContextDetailsStructuralWall.Phone = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.Phone; });
                                            SafelySetProperty(() => { dataContextDetailsStructuralWall.Email = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.Email; });
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // As with SMF, the log message uses a short tag, SSW, and the
                                    // context holds only the method name.
                                    applicationLogger.ErrorAsync("Error while populate data SSW ", ex, new Dictionary<string, object>
                                    {
                                        {"DesignMethod", Globals.Default.SelectedDesignMethod.Name}
                                    });
                                    throw;
                                }
                            }
                            break;

                        #endregion Special Structural Wall Design Preset

                        #region Starter Bars Design Preset

                        // The starter bar copy uses different property names from the panel:
                        // Base_Material_Strength, PI_Coated, PI_Psi_T, PI_Excess_Reinforcement,
                        // PI_Area_Required, PI_Area_Provided, PI_Spacing and PI_Edge_Distance.
                        case DesignPresets.StarterBars:
                            {
                                try
                                {
                                    if (navBarGroupInstallationConditions.Items.Count == 0)
                                    {
                                        return;
                                    }

                                    userControlPIRStarterBarsViewModel dataContextInstallationConditions = SafeGetDataContext<userControlPIRStarterBarsViewModel>(navBarGroupInstallationConditions.Items[0]);
                                    if (dataContextInstallationConditions == null)
                                    {
                                        break;
                                    }

                                    // Starter bar values come from _starterBarBusinessObjectCopy.
                                    // Several of its fields use a PI_ prefix where the panel uses
                                    // other names.
                                    if (StarterBar.Instance?._starterBarBusinessObjectCopy is not null)
                                    {
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedMaterial = FindFirstOrDefault(dataContextInstallationConditions.Materials, t => t.Value == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedMaterial?.Value); });
                                        // LambdaA has the same name on the copy and on the panel,
                                        // unlike strength, coating and the area fields of this
                                        // preset.
                                        SafelySetProperty(() => { dataContextInstallationConditions.LambdaA = StarterBar.Instance._starterBarBusinessObjectCopy.LambdaA; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedState = FindFirstOrDefault(dataContextInstallationConditions.States, t => t.Value == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedState?.Value); });
                                        // A stored strength of 0 is shown as 1.0, so the panel
                                        // never receives zero. Any other value, for example 4000,
                                        // is passed through unchanged.
                                        SafelySetProperty(() => { dataContextInstallationConditions.Strength = StarterBar.Instance._starterBarBusinessObjectCopy.Base_Material_Strength == 0 ? 1.0 : StarterBar.Instance._starterBarBusinessObjectCopy.Base_Material_Strength; });
                                        // Starter bars, like lap splice, restore TieReinforcement;
                                        // the other PIR presets do not.
                                        SafelySetProperty(() => { dataContextInstallationConditions.TieReinforcement = StarterBar.Instance._starterBarBusinessObjectCopy.TieReinforcement; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedDrillBitType = FindFirstOrDefault(dataContextInstallationConditions.DrillBitTypes, t => t.Value == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedDrillBitType?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedHoleCondition = FindFirstOrDefault(dataContextInstallationConditions.HoleConditions, t => t.Value == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedHoleCondition?.Value); });
                                        // PI_Coated feeds the panel's RPIRebarCoating, so the
                                        // panel keeps its lap-splice-style property name while the
                                        // copy uses its own.
                                        SafelySetProperty(() => { dataContextInstallationConditions.RPIRebarCoating = StarterBar.Instance._starterBarBusinessObjectCopy.PI_Coated; });
                                        // The location factor is matched directly against PI_Psi_T
                                        // instead of against a stored selection's Value.
                                        SafelySetProperty(() => { dataContextInstallationConditions.SelectedRPILocationFactors = FindFirstOrDefault(dataContextInstallationConditions.RPILocationFactors, t => t.Value == StarterBar.Instance._starterBarBusinessObjectCopy?.PI_Psi_T); });
                                        // PI_Excess_Reinforcement, PI_Area_Required and
                                        // PI_Area_Provided map to RpiExcess, RPIAsReq and
                                        // RPIAsProv, in that order.
                                        SafelySetProperty(() => { dataContextInstallationConditions.RpiExcess = StarterBar.Instance._starterBarBusinessObjectCopy.PI_Excess_Reinforcement; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.RPIAsReq = StarterBar.Instance._starterBarBusinessObjectCopy.PI_Area_Required; });
                                        SafelySetProperty(() => { dataContextInstallationConditions.RPIAsProv = StarterBar.Instance._starterBarBusinessObjectCopy.PI_Area_Provided; });

                                        PIR_StarterBars_UCGeometricConditionsViewModel dataContextGeometricConditions = SafeGetDataContext<PIR_StarterBars_UCGeometricConditionsViewModel>(navBarGroupGeometricConditions.Items[0]);
                                        if (dataContextGeometricConditions == null)
                                        {
                                            break;
                                        }
                                        // PI_Spacing and PI_Edge_Distance map to the panel's
                                        // Spacing and EdgeDistance. EndCover and Thickness keep
                                        // the same names on both sides.
                                        SafelySetProperty(() => { dataContextGeometricConditions.Spacing = StarterBar.Instance._starterBarBusinessObjectCopy.PI_Spacing; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.EdgeDistance = StarterBar.Instance._starterBarBusinessObjectCopy.PI_Edge_Distance; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.EndCover = StarterBar.Instance._starterBarBusinessObjectCopy.EndCover; });
                                        SafelySetProperty(() => { dataContextGeometricConditions.Thickness = StarterBar.Instance._starterBarBusinessObjectCopy.Thickness; });

                                        userControlLoadConditionsStarterBarsViewModel dataContextLoadConditions = SafeGetDataContext<userControlLoadConditionsStarterBarsViewModel>(navBarGroupLoadConditions.Items[0]);
                                        if (dataContextLoadConditions == null)
                                        {
                                            break;
                                        }
                                        // The load condition is restored before design class 1,
                                        // the same order as in the structural wall case.
                                        SafelySetProperty(() => { dataContextLoadConditions.SelectedLoadCondition = FindFirstOrDefault(dataContextLoadConditions.LoadConditions, t => t.Value == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedLoadCondition?.Value); });
                                        SafelySetProperty(() => { dataContextLoadConditions.SelectedDesignClass1 = FindFirstOrDefault(dataContextLoadConditions.DesignClass1, t => t.Value == StarterBar.Instance._starterBarBusinessObjectCopy.SelectedDesignClass1?.Value); });

                                        if (Globals.Default.IsApplicationStart)
                                        {
                                            DesignSummaryViewModel dataContextDetailsStarterBars = SafeGetDataContext<DesignSummaryViewModel>(navBarGroupProjectDetails.Items[0]);
                                            if (dataContextDetailsStarterBars == null)
                                            {
                                                break;
                                            }

                                            SafelySetProperty(() => { dataContextDetailsStarterBars.DesignName = StarterBar.Instance._starterBarBusinessObjectCopy.DesignName; });
                                            SafelySetProperty(() => { dataContextDetailsStarterBars.DesignDate = string.IsNullOrWhiteSpace(StarterBar.Instance._starterBarBusinessObjectCopy.DesignDate) ? null : DateTime.Parse(StarterBar.Instance._starterBarBusinessObjectCopy.DesignDate, CultureInfo.CurrentCulture); });
                                            SafelySetProperty(() => { dataContextDetailsStarterBars.ProjectName = StarterBar.Instance._starterBarBusinessObjectCopy.ProjectName; });
                                            SafelySetProperty(() => { dataContextDetailsStarterBars.ProjectAddress = StarterBar.Instance._starterBarBusinessObjectCopy.ProjectAddress; });
                                            SafelySetProperty(() => { dataContextDetailsStarterBars.Company = StarterBar.Instance._starterBarBusinessObjectCopy.Company; });
                                            SafelySetProperty(() => { dataContextDetailsStarterBars.ProjectEngineer = StarterBar.Instance._starterBarBusinessObjectCopy.ProjectEngineer; });
                                            SafelySetProperty(() => { dataContextDetailsStarterBars.Address = StarterBar.Instance._starterBarBusinessObjectCopy.Address; });
                                            SafelySetProperty(() => { dataContextDetailsStarterBars.Phone = StarterBar.Instance._starterBarBusinessObjectCopy.Phone; });
                                            SafelySetProperty(() => { dataContextDetailsStarterBars.Email = StarterBar.Instance._starterBarBusinessObjectCopy.Email; });
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    applicationLogger.ErrorAsync("Error while populateData StarterBars ", ex, new Dictionary<string, object>
                                    {
                                        {"DesignMethod", Globals.Default.SelectedDesignMethod.Name}
                                    });
                                    throw;
                                }
                            }
                            break;

                        #endregion Starter Bars Design Preset

                        #region Rectangular Slab and Decked Slab Design Preset

                        // Rectangular and decked slabs share the same view models and the same
                        // filling code.
                        case DesignPresets.RectangularSlab:
                        case DesignPresets.DeckedSlab:
                            {
                                try
                                {
                                    if (navBarGroupInstallationConditions.Items.Count == 0)
                                    {
                                        return;
                                    }

                                    // One installation view model type serves both slab presets,
                                    // so the same lookup works whether designPresets is
                                    // RectangularSlab or DeckedSlab.
                                    userControlRectangularSlabInstallationViewModel dataContextInstallationRectangleSlab = SafeGetDataContext<userControlRectangularSlabInstallationViewModel>(navBarGroupInstallationConditions.Items[0]);
                                    if (dataContextInstallationRectangleSlab == null)
                                    {
                                        break;
                                    }

                                    // The copy supplies every value in this case. The working
                                    // _rectangularSlabBusinessObject is written for IsFirstLoad,
                                    // CallCount and the FEA output, and read for FEAStatus.
                                    if (RectangularSlab.Instance?._rectangularSlabBusinessObjectCopy is not null)
                                    {
                                        // IsFirstLoad and CallCount are reset on both the copy and
                                        // the working object before any panel setter runs. Setters
                                        // that consult these fields during the load therefore see
                                        // a first-load state.
                                        RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsFirstLoad = RectangularSlab.Instance._rectangularSlabBusinessObject.IsFirstLoad = true;
                                        // In a chained assignment the right-hand target is
                                        // assigned first and the same value then goes to the left
                                        // one. Both objects end with CallCount 0, as they end with
                                        // IsFirstLoad true.
                                        RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.CallCount = RectangularSlab.Instance._rectangularSlabBusinessObject.CallCount = 0;
                                        // The installation SelectedType is restored from the
                                        // copy's SelectedBaseMaterialType. The copy's own
                                        // SelectedType feeds the geometric panel further down.
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedType = FindFirstOrDefault(dataContextInstallationRectangleSlab.Types, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedBaseMaterialType?.Value); });
                                        // This Strength comes from BaseMaterialStrength. The
                                        // geometric panel has a Strength of its own, restored from
                                        // the copy's Strength.
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.Strength = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.BaseMaterialStrength; });
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedState = FindFirstOrDefault(dataContextInstallationRectangleSlab.States, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedState?.Value); });
                                        // IsSupplemental and IsCENSupplemental are two separate
                                        // flags, each copied as stored.
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.IsSupplemental = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsSupplemental; });
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.IsCENSupplemental = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsCENSupplemental; });
                                        // Edge and the two spacing selections are each matched by
                                        // Value in their own list: Edges, SpacingTensions and
                                        // SpacingShears.
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedEdge = FindFirstOrDefault(dataContextInstallationRectangleSlab.Edges, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedEdge?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedSpacingTension = FindFirstOrDefault(dataContextInstallationRectangleSlab.SpacingTensions, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedSpacingTension?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedSpacingShear = FindFirstOrDefault(dataContextInstallationRectangleSlab.SpacingShears, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedSpacingShear?.Value); });
                                        // IsAnchorTension, IsAnchorShear and IsCornerReinforced
                                        // are plain flag copies.
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.IsAnchorTension = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsAnchorTension; });
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.IsAnchorShear = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsAnchorShear; });
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.IsCornerReinforced = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsCornerReinforced; });

                                        // The temperature range is matched by ID, not by Value.
                                        var temperature = FindFirstOrDefault(dataContextInstallationRectangleSlab.TemperatureRanges, t => t.ID == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedTemperatureRange?.ID);
                                        // Short-term and long-term values are taken from the file
                                        // only when the stored range is found in the list.
                                        if (temperature != null)
                                        {
                                            // The range found above is held in the local
                                            // temperature, so this lambda assigns it without
                                            // repeating the lookup.
                                            SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedTemperatureRange = temperature; });
                                            // The terms are written after the range. If the range
                                            // setter fills in default terms, these two lines
                                            // overwrite them with the stored text.
                                            SafelySetProperty(() => { dataContextInstallationRectangleSlab.ShortTerm = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ShortTerm; });
                                            SafelySetProperty(() => { dataContextInstallationRectangleSlab.LongTerm = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.LongTerm; });
                                        }
                                        else
                                        {
                                            // Fallback: the range with ID 4 and the fixed strings
                                            // "176" and "110". These two strings are assigned
                                            // directly, not through SafelySetProperty.
                                            SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedTemperatureRange = dataContextInstallationRectangleSlab.TemperatureRanges.FirstOrDefault(t => t.ID == 4); });
                                            // ShortTerm and LongTerm are strings on the panel, so
                                            // the fallback values are given as text.
                                            dataContextInstallationRectangleSlab.ShortTerm = "176";
                                            dataContextInstallationRectangleSlab.LongTerm = "110";
                                        }
                                        // Method and direction are each matched by Value in
                                        // Methods and Directions.
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedMethod = FindFirstOrDefault(dataContextInstallationRectangleSlab.Methods, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedMethod?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedDirection = FindFirstOrDefault(dataContextInstallationRectangleSlab.Directions, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedDirection?.Value); });
                                        // SelectedLocation is assigned as stored, with no lookup
                                        // in a list. The soffit case, by contrast, looks its
                                        // location up by Value.
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedLocation = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedLocation; });
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedHoleCondition = FindFirstOrDefault(dataContextInstallationRectangleSlab.HoleConditions, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedHoleCondition?.Value); });
                                        // IsCloslySpaced is a plain flag copy. The 3D push at the
                                        // end of this case reads it back from the panel.
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.IsCloslySpaced = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsCloslySpaced; });

                                        // For loads that are not at application start, and for
                                        // methods other than Torqued and ETEG, reduced torque is
                                        // forced on and the saved flag is ignored.
                                        if (!Globals.Default.IsApplicationStart && Globals.Default.CurrentDesignMethodValue != (int)DesignMethodType.Torqued && Globals.Default.CurrentDesignMethodValue != (int)DesignMethodType.ETEG)
                                        {
                                            // Example: a file saved with IsReducedTorque false and
                                            // loaded outside application start with the method set
                                            // to QuickCheck ends with IsReducedTorque true. At
                                            // application start, or with Torqued or ETEG, the
                                            // stored false is kept. This assignment is direct,
                                            // outside SafelySetProperty.
                                            dataContextInstallationRectangleSlab.IsReducedTorque = true;
                                        }
                                        else
                                        {
                                            SafelySetProperty(() => { dataContextInstallationRectangleSlab.IsReducedTorque = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsReducedTorque; });
                                        }
                                        // IsTorquedAnchor is copied as stored for every method,
                                        // without the forcing rule applied to IsReducedTorque just
                                        // above.
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.IsTorquedAnchor = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsTorquedAnchor; });
                                        // Base condition is matched by Value in BaseConditions.
                                        // CoverBase and CoverEdge are plain copies that follow it.
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.SelectedBaseCondition = FindFirstOrDefault(dataContextInstallationRectangleSlab.BaseConditions, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedBaseCondition?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.CoverBase = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.CoverBase; });
                                        SafelySetProperty(() => { dataContextInstallationRectangleSlab.CoverEdge = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.CoverEdge; });

                                        // The slab geometric view model is fetched only after the
                                        // installation panel is fully written.
                                        userControlRectangularslabGeometricViewModel dataContextGeometricRectangleSlab = SafeGetDataContext<userControlRectangularslabGeometricViewModel>(navBarGroupGeometricConditions.Items[0]);
                                        if (dataContextGeometricRectangleSlab == null)
                                        {
                                            break;
                                        }
                                        // The geometric SelectedType is restored from the copy's
                                        // SelectedType, not from SelectedBaseMaterialType, which
                                        // went to the installation panel.
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedType = FindFirstOrDefault(dataContextGeometricRectangleSlab.Types, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedType?.Value); });
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.BaseMaterialThickness = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.BaseMaterialThickness; });
                                        // Each edge distance is written just before its own IsEdge
                                        // flag, in the order Cx-, Cx+, Cy-, Cy+.
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.EdgeCxMinus = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.EdgeCxMinus; });
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.IsEdgeCxMinus = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsEdgeCxMinus; });
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.EdgeCxPlus = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.EdgeCxPlus; });
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.IsEdgeCxPlus = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsEdgeCxPlus; });
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.EdgeCyMinus = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.EdgeCyMinus; });
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.IsEdgeCyMinus = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsEdgeCyMinus; });
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.EdgeCyPlus = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.EdgeCyPlus; });
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.IsEdgeCyPlus = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsEdgeCyPlus; });
                                        // The plate shape is matched by Value in PlateShapes. The
                                        // item found is then given the stored OriginalPlateShape
                                        // on the next line.
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedPlateShape = FindFirstOrDefault(dataContextGeometricRectangleSlab.PlateShapes, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedPlateShape?.Value); });
                                        // This writes OriginalPlateShape onto the item held in the
                                        // panel's list, so that list entry itself is changed.
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedPlateShape.OriginalPlateShape = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedPlateShape.OriginalPlateShape; });
                                        // This Strength and BasePlateThickness belong to the
                                        // plate. The Strength is the copy's Strength, not the base
                                        // material strength used in the installation panel.
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.Strength = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.Strength; });
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.BasePlateThickness = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.BasePlateThickness; });

                                        // The standoff type is set before the test below reads
                                        // SelectedStandoffType back from the panel, so the test
                                        // sees the item the panel holds, not the stored object.
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedStandoffType = FindFirstOrDefault(dataContextGeometricRectangleSlab.StandoffTypes, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedStandoffType?.Value); });
                                        // The stored standoff distance is loaded only when a
                                        // standoff type is selected and its Value is neither 1 nor
                                        // 3. Otherwise the panel keeps its current distance.
                                        if (dataContextGeometricRectangleSlab.SelectedStandoffType != null && dataContextGeometricRectangleSlab.SelectedStandoffType.Value != 1 && dataContextGeometricRectangleSlab.SelectedStandoffType.Value != 3)
                                        {
                                            // Example: a looked-up standoff type with Value 2 gets
                                            // the stored StandoffDistance. Value 1 or 3, or no
                                            // match, leaves the panel's distance as it was.
                                            SafelySetProperty(() => { dataContextGeometricRectangleSlab.StandoffDistance = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.StandoffDistance; });
                                        }
                                        // DegofRestraint and GroutStrength are copied for every
                                        // standoff type, without the test applied to the distance
                                        // above.
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.DegofRestraint = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DegofRestraint; });
                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.GroutStrength = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.GroutStrength; });

                                        // The setting must be exactly the string "true". The
                                        // comparison is case-sensitive, and a missing key counts
                                        // as off.
                                        if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                                        {
                                            if (designPresets == DesignPresets.RectangularSlab || designPresets == DesignPresets.DeckedSlab)
                                            {
                                                // With a non-empty material list, either the stored
                                                // selection is applied or, if none is stored, the
                                                // first material is chosen.
                                                if (dataContextGeometricRectangleSlab.PlateMaterials != null && dataContextGeometricRectangleSlab.PlateMaterials.Count > 0)
                                                {
                                                    if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedPlateMaterial != null)
                                                    {
                                                        // The stored plate material object is assigned
                                                        // itself, not the list item. Only the Name is copied
                                                        // from the list entry with the same PlateMaterialId.
                                                        PlateMaterial plateMaterialItem = FindFirstOrDefault(dataContextGeometricRectangleSlab.PlateMaterials, t => t.PlateMaterialId == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedPlateMaterial?.PlateMaterialId);
                                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedPlateMaterial = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedPlateMaterial; });
                                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedPlateMaterial.Name = plateMaterialItem.Name; });
                                                        // The previous selection is set to the same value so
                                                        // that later change tracking starts from the loaded
                                                        // material.
                                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.PreviousSelectedMaterialValue = dataContextGeometricRectangleSlab.SelectedPlateMaterial; });
                                                    }
                                                    else
                                                    {
                                                        // With no stored plate material, the first material
                                                        // in the list is selected.
                                                        SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedPlateMaterial = dataContextGeometricRectangleSlab.PlateMaterials.FirstOrDefault(); });
                                                    }
                                                }
                                                else
                                                {
                                                    SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedPlateMaterial = dataContextGeometricRectangleSlab.PlateMaterials.FirstOrDefault(); });
                                                }
                                            }
                                        }
                                        // Everything from here on runs only when the copy has a
                                        // profile type: profile and pattern values, FEA reset,
                                        // bending check, loads, project details and the 3D push.
                                        // Without a stored profile type none of these are filled.
                                        if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedProfileType != null)
                                        {
                                            // The profile type is matched by Value in
                                            // ProfileTypes.
                                            SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedProfileType = FindFirstOrDefault(dataContextGeometricRectangleSlab.ProfileTypes, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedProfileType?.Value); });
                                            if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedProfileMember != null)
                                            {
                                                // A null stored profile member leaves the panel's
                                                // current member in place.
                                                SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedProfileMember = FindFirstOrDefault(dataContextGeometricRectangleSlab.ProfileMembers, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedProfileMember?.Value); });
                                            }
                                            // Rotation, LocationX, LocationY and Count are plain
                                            // copies written after the profile selections.
                                            SafelySetProperty(() => { dataContextGeometricRectangleSlab.Rotation = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.Rotation; });
                                            SafelySetProperty(() => { dataContextGeometricRectangleSlab.LocationX = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.LocationX; });
                                            SafelySetProperty(() => { dataContextGeometricRectangleSlab.LocationY = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.LocationY; });
                                            SafelySetProperty(() => { dataContextGeometricRectangleSlab.Count = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.Count; });
                                            // The pattern type is matched by Value in
                                            // PatternTypes, after Count has already been restored.
                                            SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedPatternType = FindFirstOrDefault(dataContextGeometricRectangleSlab.PatternTypes, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedPatternType?.Value); });
                                            // This writes OriginalPatternType onto the item held
                                            // in the pattern list, as was done for the plate
                                            // shape.
                                            SafelySetProperty(() => { dataContextGeometricRectangleSlab.SelectedPatternType.OriginalPatternType = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedPatternType.OriginalPatternType; });

                                            // The FEA reset applies only to saved designs, not to
                                            // new ones.
                                            if (!Globals.Default.IsNewDesign && ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                                            {
                                                if ((designPresets == DesignPresets.RectangularSlab || designPresets == DesignPresets.DeckedSlab))
                                                {
                                                    // A saved design never opens with an old FEA result.
                                                    // The result is cleared on both the global and the
                                                    // working business object, and the status is taken
                                                    // from the working object.
                                                    Globals.Default.FEAResult = RectangularSlab.Instance._rectangularSlabBusinessObject.FEAOutput = null;
                                                    // FEAStatus goes to Globals.Default after FEAOutput
                                                    // is cleared. It is taken from the working object as
                                                    // it stands at that point; this method does not
                                                    // change FEAStatus on the object.
                                                    SafelySetProperty(() => { Globals.Default.FEAStatus = RectangularSlab.Instance._rectangularSlabBusinessObject.FEAStatus; });
                                                }
                                            }

                                            if (!Globals.Default.IsApplicationStart && Globals.Default.CurrentDesignMethodValue != (int)DesignMethodType.Torqued && Globals.Default.CurrentDesignMethodValue != (int)DesignMethodType.ETEG)
                                            {
                                                // This direct assignment follows the same rule as
                                                // reduced torque: outside application start and for
                                                // methods other than Torqued and ETEG, the bending
                                                // check is on whatever the file says.
                                                dataContextGeometricRectangleSlab.IsBendingCheck = true;
                                            }
                                            else if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ApplicationVersion != null)
                                            {
                                                // new Version throws on text that is not a dotted
                                                // number. That exception reaches the case catch, is
                                                // rethrown, and the rest of this slab populate is
                                                // skipped.
                                                Version version = new Version(RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ApplicationVersion);
                                                Version compareVersion = new Version("1.5.3.2");
                                                if (version < compareVersion && RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedStandoffType.Value == (int)StandoffTypes.Thin_Base_PlateorZPlate)
                                                {
                                                    dataContextGeometricRectangleSlab.IsBendingCheck = true;
                                                }
                                                else
                                                {
                                                    SafelySetProperty(() => { dataContextGeometricRectangleSlab.IsBendingCheck = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsBendingCheck; });
                                                }
                                            }
                                            else
                                            {
                                                // With no stored ApplicationVersion, the stored
                                                // IsBendingCheck is used for every standoff type.
                                                SafelySetProperty(() => { dataContextGeometricRectangleSlab.IsBendingCheck = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsBendingCheck; });
                                            }
                                            // For slabs, the first item of the load group carries
                                            // an actions view model rather than a load-conditions
                                            // one.
                                            userControlRectangularslabActionsViewModel dataContextActionsRectangleSlab = SafeGetDataContext<userControlRectangularslabActionsViewModel>(navBarGroupLoadConditions.Items[0]);
                                            if (dataContextActionsRectangleSlab == null)
                                            {
                                                break;
                                            }
                                            // If the stored load combination is not in the list,
                                            // the first combination is used instead.
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedLoadcombination = FindFirstOrDefault(dataContextActionsRectangleSlab.LoadCombinations, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedLoadcombination?.Value); });
                                            if (dataContextActionsRectangleSlab.SelectedLoadcombination == null)
                                            {
                                                SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedLoadcombination = dataContextActionsRectangleSlab.LoadCombinations.FirstOrDefault(); });
                                            }
                                            // The working life is used only by the ETEG method.
                                            // With no stored working life, the first list entry is
                                            // chosen.
                                            if (Globals.Default.CurrentDesignMethodValue == (int)DesignMethodType.ETEG)
                                            {
                                                // With ETEG and a stored working life, it is matched
                                                // by Value in AnchorWorkingLife. Other methods leave
                                                // the working life selection untouched.
                                                if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedWorkingLife != null)
                                                {
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedWorkingLife = FindFirstOrDefault(dataContextActionsRectangleSlab.AnchorWorkingLife, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedWorkingLife?.Value); });
                                                }
                                                else
                                                {
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedWorkingLife = dataContextActionsRectangleSlab.AnchorWorkingLife.FirstOrDefault(); });
                                                }
                                            }
                                            // IsResultsinASD, the three forces and the three
                                            // moments are plain copies, written in the order Z, X,
                                            // Y for both forces and moments.
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.IsResultsinASD = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsResultsinASD; });
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.ForceZAxis = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ForceZAxis; });
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.ForceXAxis = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ForceXAxis; });
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.ForceYAxis = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ForceYAxis; });
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.MomentZAxis = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.MomentZAxis; });
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.MomentXAxis = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.MomentXAxis; });
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.MomentYAxis = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.MomentYAxis; });
                                            // CombinationSet is written after all forces and
                                            // moments.
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.CombinationSet = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.CombinationSet; });
                                            // The stored load state is read into a local once, so
                                            // the collapse test below reads it without going back
                                            // to the copy.
                                            var loadState = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedLoadState;
                                            // For NonTorqued and QuickCheck the stored load state
                                            // is collapsed. Tensile, Shear, Combined or
                                            // Combined_Interaction all become
                                            // Combined_Interaction; any other state, or none,
                                            // becomes NoPrequalification.
                                            if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.NonTorqued || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.QuickCheck)
                                            {
                                                // Example: a stored Shear state under QuickCheck
                                                // becomes Combined_Interaction, and a stored null
                                                // becomes NoPrequalification. Both picks look up the
                                                // panel's LoadStates by enum value, not by the
                                                // stored item.
                                                if (loadState != null && (loadState.Value == (int)LoadState.Tensile || loadState.Value == (int)LoadState.Shear || loadState.Value == (int)LoadState.Combined || loadState.Value == (int)LoadState.Combined_Interaction))
                                                {
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedLoadState = dataContextActionsRectangleSlab.LoadStates.FirstOrDefault(a => a.Value == (int)LoadState.Combined_Interaction); });
                                                }
                                                else
                                                {
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedLoadState = dataContextActionsRectangleSlab.LoadStates.FirstOrDefault(a => a.Value == (int)LoadState.NoPrequalification); });
                                                }
                                            }
                                            else
                                            {
                                                // Other methods restore the stored load state as
                                                // saved.
                                                SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedLoadState = FindFirstOrDefault(dataContextActionsRectangleSlab.LoadStates, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedLoadState?.Value); });
                                            }
                                            // The stored tension seismic condition is applied only
                                            // if present. A value not found in the list also falls
                                            // through to the default below.
                                            if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedSeismicConditionN != null)
                                            {
                                                // The stored tension condition is matched by Value
                                                // in SeismicConditionsN.
                                                SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionN = FindFirstOrDefault(dataContextActionsRectangleSlab.SeismicConditionsN, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedSeismicConditionN?.Value); });
                                            }
                                            // Default tension seismic condition: Torqued and ETEG
                                            // take the first list entry. Other methods take the
                                            // first entry whose name contains "(b)", compared in
                                            // lower case.
                                            if (dataContextActionsRectangleSlab.SelectedSeismicConditionN == null)
                                            {
                                                // For Torqued and ETEG the fallback is simply the
                                                // first SeismicConditionsN entry.
                                                if (Globals.Default.CurrentDesignMethodValue == (int)DesignMethodType.Torqued || Globals.Default.CurrentDesignMethodValue == (int)DesignMethodType.ETEG)
                                                {
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionN = dataContextActionsRectangleSlab.SeismicConditionsN.FirstOrDefault(); });
                                                }
                                                else
                                                {
                                                    // Names are lowered with ToLower before the Contains
                                                    // test, so a name with "(B)" also matches. If no
                                                    // name contains it, no entry is selected.
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionN = dataContextActionsRectangleSlab.SeismicConditionsN.FirstOrDefault(t => t.Name.ToLower().Contains("(b)")); });
                                                }
                                            }
                                            if (RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedSeismicConditionV != null)
                                            {
                                                SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionV = FindFirstOrDefault(dataContextActionsRectangleSlab.SeismicConditionsV, t => t.Value == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedSeismicConditionV?.Value); });
                                            }
                                            // The shear seismic default follows the same rule as
                                            // the tension one.
                                            if (dataContextActionsRectangleSlab.SelectedSeismicConditionV == null)
                                            {
                                                if (Globals.Default.CurrentDesignMethodValue == (int)DesignMethodType.Torqued || Globals.Default.CurrentDesignMethodValue == (int)DesignMethodType.ETEG)
                                                {
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionV = dataContextActionsRectangleSlab.SeismicConditionsV.FirstOrDefault(); });
                                                }
                                                else
                                                {
                                                    // The shear fallback applies the same name test to
                                                    // SeismicConditionsV.
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionV = dataContextActionsRectangleSlab.SeismicConditionsV.FirstOrDefault(t => t.Name.ToLower().Contains("(b)")); });
                                                }
                                            }
                                            // For a new design, the seismic conditions are then
                                            // overwritten with fixed list entries for each method
                                            // value. This replaces anything chosen above. Torqued
                                            // and ETEG instead load the stored displacements.
                                            if (Globals.Default.IsNewDesign)
                                            {
                                                // The first two branches compare with the raw method
                                                // values 1 and 2 rather than named DesignMethodType
                                                // members. Each branch picks fixed list Values, not
                                                // the stored selections.
                                                if (Globals.Default.SelectedDesignMethod.Value == 1)
                                                {
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionN = dataContextActionsRectangleSlab.SeismicConditionsN.FirstOrDefault(t => t.Value == 4); });
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionV = dataContextActionsRectangleSlab.SeismicConditionsV.FirstOrDefault(t => t.Value == 3); });
                                                }
                                                else if (Globals.Default.SelectedDesignMethod.Value == 2)
                                                {
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionN = dataContextActionsRectangleSlab.SeismicConditionsN.FirstOrDefault(t => t.Value == 9); });
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionV = dataContextActionsRectangleSlab.SeismicConditionsV.FirstOrDefault(t => t.Value == 7); });
                                                }
                                                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.Torqued || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ETEG)
                                                {
                                                    // For a new Torqued or ETEG design, the seismic
                                                    // selections chosen above stay and only
                                                    // DisplacementN and DisplacementV are loaded.
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.DisplacementN = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DisplacementN; });
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.DisplacementV = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DisplacementV; });
                                                }
                                                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                                                {
                                                    // Method value 40 gets its own fixed pair of N and V
                                                    // entries.
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionN = dataContextActionsRectangleSlab.SeismicConditionsN.FirstOrDefault(t => t.Value == 25); });
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionV = dataContextActionsRectangleSlab.SeismicConditionsV.FirstOrDefault(t => t.Value == 15); });
                                                }
                                                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.QuickCheck)
                                                {
                                                    // QuickCheck has a fixed pair as well. No branch
                                                    // here names NonTorqued, which the soffit case
                                                    // handles with its own pair.
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionN = dataContextActionsRectangleSlab.SeismicConditionsN.FirstOrDefault(t => t.Value == 29); });
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.SelectedSeismicConditionV = dataContextActionsRectangleSlab.SeismicConditionsV.FirstOrDefault(t => t.Value == 19); });
                                                }
                                            }
                                            else
                                            {
                                                // Saved Torqued and ETEG designs keep their stored
                                                // displacements. For other methods the displacement
                                                // fields are not touched.
                                                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.Torqued || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ETEG)
                                                {
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.DisplacementN = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DisplacementN; });
                                                    SafelySetProperty(() => { dataContextActionsRectangleSlab.DisplacementV = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DisplacementV; });
                                                }
                                            }
                                            // Filled holes are restored only for Torqued and ETEG.
                                            if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.Torqued || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.ETEG)
                                            {
                                                // Other methods leave IsFilledHoles as the panel
                                                // already had it.
                                                SafelySetProperty(() => { dataContextActionsRectangleSlab.IsFilledHoles = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsFilledHoles; });
                                            }

                                            if (Globals.Default.SelectedDesignMethod.Value != (int)DesignMethodType.Torqued || Globals.Default.SelectedDesignMethod.Value != (int)DesignMethodType.ETEG)
                                            {
                                                SafelySetProperty(() => { dataContextActionsRectangleSlab.IsTrilinear = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsTrilinearInteraction; });
                                            }
                                            // Load reversals, sustained load and the short-term
                                            // flag are copied for every method.
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.LoadReversalX = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.LoadReversalX; });
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.LoadReversalY = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.LoadReversalY; });
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.SustainedLoadN = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SustainedLoadN; });
                                            SafelySetProperty(() => { dataContextActionsRectangleSlab.IsShorttermLoading = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.IsShorttermLoading; });

                                            //set Gapped Beam value when the load is loaded from file
                                            if (dataContextGeometricRectangleSlab.SelectedPlateShape.Value == (int)PlateShapes.GappedBeam)
                                            {
                                                // A gapped beam plate loaded from a file starts as
                                                // not edited, so the stored plate and anchor layout
                                                // is kept.
                                                Globals.Default.IsEditedPlateAndAnchor = false;
                                            }

                                            if (Globals.Default.IsApplicationStart)
                                            {
                                                DesignSummaryViewModel dataContextDetailsRectangleSlab = SafeGetDataContext<DesignSummaryViewModel>(navBarGroupProjectDetails.Items[0]);
                                                if (dataContextDetailsRectangleSlab == null)
                                                {
                                                    break;
                                                }
                                                SafelySetProperty(() => { dataContextDetailsRectangleSlab.DesignName = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignName; });
                                                SafelySetProperty(() => { dataContextDetailsRectangleSlab.DesignDate = string.IsNullOrWhiteSpace(RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignDate) ? null : DateTime.Parse(RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignDate, CultureInfo.CurrentCulture); });
                                                SafelySetProperty(() => { dataContextDetailsRectangleSlab.ProjectName = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ProjectName; });
                                                SafelySetProperty(() => { dataContextDetailsRectangleSlab.ProjectAddress = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ProjectAddress; });
                                                SafelySetProperty(() => { dataContextDetailsRectangleSlab.Company = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.Company; });
                                                SafelySetProperty(() => { dataContextDetailsRectangleSlab.ProjectEngineer = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ProjectEngineer; });
                                                SafelySetProperty(() => { dataContextDetailsRectangleSlab.Address = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.Address; });
                                                SafelySetProperty(() => { dataContextDetailsRectangleSlab.Phone = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.Phone; });
                                                SafelySetProperty(() => { dataContextDetailsRectangleSlab.Email = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.Email; });
                                            }
                                            // The 3D values are pushed from a separate task that
                                            // is not awaited. PopulateData can return, and release
                                            // the lock, before the message is sent. The values are
                                            // read from the panel view models at the moment the
                                            // task runs.
                                            Task.Factory.StartNew(() =>
                                             {
                                                 // Exceptions inside the task are caught and logged
                                                 // here and never reach the populate catches. The
                                                 // task object is not kept, so nothing else observes
                                                 // its outcome.
                                                 try
                                                 {
                                                     // Resolve the visualization ViewModel from DI
                                                     ValuesTo3D _3DViewModel = ServiceLocator.GetRequiredService<ValuesTo3D>();

                                                     // Installation values are read back from the panel,
                                                     // not from the copy. The 3D model therefore receives
                                                     // what the setters left, including the fallback
                                                     // temperature range and terms.
                                                     _3DViewModel.SelectedBaseMaterialType = dataContextInstallationRectangleSlab.SelectedType;
                                                     _3DViewModel.BaseMaterialStrength = dataContextInstallationRectangleSlab.Strength;
                                                     _3DViewModel.SelectedState = dataContextInstallationRectangleSlab.SelectedState;
                                                     _3DViewModel.IsSupplemental = dataContextInstallationRectangleSlab.IsSupplemental;
                                                     _3DViewModel.IsCENSupplemental = dataContextInstallationRectangleSlab.IsCENSupplemental;
                                                     _3DViewModel.SelectedEdge = dataContextInstallationRectangleSlab.SelectedEdge;
                                                     _3DViewModel.SelectedSpacingTension = dataContextInstallationRectangleSlab.SelectedSpacingTension;
                                                     _3DViewModel.SelectedSpacingShear = dataContextInstallationRectangleSlab.SelectedSpacingShear;
                                                     _3DViewModel.IsAnchorTension = dataContextInstallationRectangleSlab.IsAnchorTension;
                                                     _3DViewModel.IsAnchorShear = dataContextInstallationRectangleSlab.IsAnchorShear;
                                                     _3DViewModel.SelectedTemperatureRange = dataContextInstallationRectangleSlab.SelectedTemperatureRange;
                                                     _3DViewModel.ShortTerm = dataContextInstallationRectangleSlab.ShortTerm;
                                                     _3DViewModel.LongTerm = dataContextInstallationRectangleSlab.LongTerm;
                                                     _3DViewModel.SelectedMethod = dataContextInstallationRectangleSlab.SelectedMethod;
                                                     _3DViewModel.SelectedDirection = dataContextInstallationRectangleSlab.SelectedDirection;
                                                     _3DViewModel.SelectedLocation = dataContextInstallationRectangleSlab.SelectedLocation;
                                                     _3DViewModel.SelectedHoleCondition = dataContextInstallationRectangleSlab.SelectedHoleCondition;
                                                     _3DViewModel.IsCloslySpaced = dataContextInstallationRectangleSlab.IsCloslySpaced;
                                                     _3DViewModel.IsTorquedAnchor = dataContextInstallationRectangleSlab.IsTorquedAnchor;
                                                     _3DViewModel.SelectedBaseCondition = dataContextInstallationRectangleSlab.SelectedBaseCondition;
                                                     _3DViewModel.CoverBase = dataContextInstallationRectangleSlab.CoverBase;
                                                     _3DViewModel.CoverEdge = dataContextInstallationRectangleSlab.CoverEdge;

                                                     // The geometric SelectedType goes to
                                                     // SelectedBaseMaterialFormType, while the
                                                     // installation SelectedType went to
                                                     // SelectedBaseMaterialType above.
                                                     _3DViewModel.SelectedBaseMaterialFormType = dataContextGeometricRectangleSlab.SelectedType;
                                                     _3DViewModel.BaseMaterialThickness = dataContextGeometricRectangleSlab.BaseMaterialThickness;
                                                     _3DViewModel.BasePlateThickness = dataContextGeometricRectangleSlab.BasePlateThickness;
                                                     _3DViewModel.SelectedPlateShape = dataContextGeometricRectangleSlab.SelectedPlateShape;
                                                     // The plate Strength is sent under the name
                                                     // BasePlateStrength.
                                                     _3DViewModel.BasePlateStrength = dataContextGeometricRectangleSlab.Strength;
                                                     // Each edge distance passes through
                                                     // Utilities.GetDoubleValueOrPositiveInfinity on its
                                                     // way to the 3D model; the panel values are not
                                                     // changed. The IsEdge flags are not sent.
                                                     _3DViewModel.EdgeCxMinus = Utilities.GetDoubleValueOrPositiveInfinity(dataContextGeometricRectangleSlab.EdgeCxMinus);
                                                     _3DViewModel.EdgeCxPlus = Utilities.GetDoubleValueOrPositiveInfinity(dataContextGeometricRectangleSlab.EdgeCxPlus);
                                                     _3DViewModel.EdgeCyMinus = Utilities.GetDoubleValueOrPositiveInfinity(dataContextGeometricRectangleSlab.EdgeCyMinus);
                                                     _3DViewModel.EdgeCyPlus = Utilities.GetDoubleValueOrPositiveInfinity(dataContextGeometricRectangleSlab.EdgeCyPlus);
                                                     // Standoff type, grout strength, distance and
                                                     // restraint are sent for every standoff type,
                                                     // including when the distance was not restored
                                                     // above.
                                                     _3DViewModel.SelectedStandoffType = dataContextGeometricRectangleSlab.SelectedStandoffType;
                                                     _3DViewModel.GroutStrength = dataContextGeometricRectangleSlab.GroutStrength;
                                                     _3DViewModel.StandoffDistance = dataContextGeometricRectangleSlab.StandoffDistance;
                                                     _3DViewModel.DegofRestraint = dataContextGeometricRectangleSlab.DegofRestraint;
                                                     // Profile and pattern values are sent as they stand
                                                     // on the panel. Plate material, Count and
                                                     // IsBendingCheck are not part of this push.
                                                     _3DViewModel.SelectedProfileType = dataContextGeometricRectangleSlab.SelectedProfileType;
                                                     _3DViewModel.SelectedProfileMember = dataContextGeometricRectangleSlab.SelectedProfileMember;
                                                     _3DViewModel.Rotation = dataContextGeometricRectangleSlab.Rotation;
                                                     _3DViewModel.LocationX = dataContextGeometricRectangleSlab.LocationX;
                                                     _3DViewModel.LocationY = dataContextGeometricRectangleSlab.LocationY;
                                                     _3DViewModel.SelectedPatternType = dataContextGeometricRectangleSlab.SelectedPatternType;

                                                     // The load state and seismic selections sent are
                                                     // those resolved above, after any collapse, fallback
                                                     // or new-design override.
                                                     _3DViewModel.SelectedLoadcombination = dataContextActionsRectangleSlab.SelectedLoadcombination;
                                                     _3DViewModel.IsResultsinASD = dataContextActionsRectangleSlab.IsResultsinASD;
                                                     _3DViewModel.ForceZAxis = dataContextActionsRectangleSlab.ForceZAxis;
                                                     _3DViewModel.ForceXAxis = dataContextActionsRectangleSlab.ForceXAxis;
                                                     _3DViewModel.ForceYAxis = dataContextActionsRectangleSlab.ForceYAxis;
                                                     _3DViewModel.MomentZAxis = dataContextActionsRectangleSlab.MomentZAxis;
                                                     _3DViewModel.MomentXAxis = dataContextActionsRectangleSlab.MomentXAxis;
                                                     _3DViewModel.MomentYAxis = dataContextActionsRectangleSlab.MomentYAxis;
                                                     _3DViewModel.CombinationSet = dataContextActionsRectangleSlab.CombinationSet;
                                                     _3DViewModel.SelectedLoadState = dataContextActionsRectangleSlab.SelectedLoadState;
                                                     _3DViewModel.SelectedSeismicConditionN = dataContextActionsRectangleSlab.SelectedSeismicConditionN;
                                                     _3DViewModel.SelectedSeismicConditionV = dataContextActionsRectangleSlab.SelectedSeismicConditionV;
                                                     // Working life, displacements, IsFilledHoles and
                                                     // IsTrilinear are not sent to the 3D model.
                                                     _3DViewModel.LoadReversalX = dataContextActionsRectangleSlab.LoadReversalX;
                                                     _3DViewModel.LoadReversalY = dataContextActionsRectangleSlab.LoadReversalY;
                                                     _3DViewModel.SustainedLoadN = dataContextActionsRectangleSlab.SustainedLoadN;
                                                     _3DViewModel.IsShorttermLoading = dataContextActionsRectangleSlab.IsShorttermLoading;

                                                     // The token "InitialValuesOnCBPLoad" must match the
                                                     // receiver's registration, or the 3D view gets
                                                     // nothing.
                                                     Messenger.Default.Send(_3DViewModel, "InitialValuesOnCBPLoad");
                                                 }
                                                 catch (Exception ex)
                                                 {
                                                     // This log call adds the preset to the context,
                                                     // which the case-level catches do not.
                                                     applicationLogger.ErrorAsync("Error occured in PopulateData(): For ", ex, new Dictionary<string, object>
                                                     {
                                                         {"DesignMethod", Globals.Default.SelectedDesignMethod.Name},
                                                         {"DesignPreset", Globals.Default.SelectedDesignPreset.ToString()}
                                                     });
                                                 }
                                             });
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    applicationLogger.ErrorAsync("Error while populate data RectangularSlab ", ex, new Dictionary<string, object>
                                    {
                                        {"DesignMethod", Globals.Default.SelectedDesignMethod.Name}
                                    });
                                    throw;
                                }
                            }
                            break;

                        #endregion Rectangular Slab and Decked Slab Design Preset

                        #region Soffit Of Deck Member Design Preset

                        // Soffit of deck checks each group's item count before reading Items[0],
                        // and stops at the first empty group.
                        case DesignPresets.SoffitOfDeckMember:
                            {
                                try
                                {
                                    // The soffit case checks each group for items before reading
                                    // its Items[0]. An empty group ends the case, leaving earlier
                                    // panels written.
                                    if (navBarGroupInstallationConditions.Items.Count == 0)
                                    {
                                        break;
                                    }

                                    userControlSODMInstallationViewModel dataContextInstallationSODM = SafeGetDataContext<userControlSODMInstallationViewModel>(navBarGroupInstallationConditions.Items[0]);
                                    if (dataContextInstallationSODM == null)
                                    {
                                        break;
                                    }

                                    // Soffit values come only from
                                    // _soffitOfDeckMemberBusinessObjectCopy.
                                    if (SoffitOfDeckMember.Instance?._soffitOfDeckMemberBusinessObjectCopy is not null)
                                    {
                                        // The installation SelectedBaseMaterialType is matched in
                                        // Types. The geometric panel below uses
                                        // SelectedBaseMaterialFormType from the same copy.
                                        SafelySetProperty(() => { dataContextInstallationSODM.SelectedBaseMaterialType = FindFirstOrDefault(dataContextInstallationSODM.Types, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedBaseMaterialType?.Value); });
                                        // Strength is taken from the copy's BaseMaterialStrength.
                                        SafelySetProperty(() => { dataContextInstallationSODM.Strength = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.BaseMaterialStrength; });
                                        SafelySetProperty(() => { dataContextInstallationSODM.SelectedState = FindFirstOrDefault(dataContextInstallationSODM.States, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedState?.Value); });
                                        // Spacing tension and shear are matched in SpacingTensions
                                        // and SpacingShears. No edge, temperature or supplemental
                                        // value is restored for this preset.
                                        SafelySetProperty(() => { dataContextInstallationSODM.SelectedSpacingTension = FindFirstOrDefault(dataContextInstallationSODM.SpacingTensions, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedSpacingTension?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationSODM.SelectedSpacingShear = FindFirstOrDefault(dataContextInstallationSODM.SpacingShears, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedSpacingShear?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationSODM.SelectedMethod = FindFirstOrDefault(dataContextInstallationSODM.Methods, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedMethod?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationSODM.SelectedDirection = FindFirstOrDefault(dataContextInstallationSODM.Directions, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedDirection?.Value); });
                                        // Location is looked up by Value in Locations here,
                                        // whereas the slab and base mounted cases assign the
                                        // stored object.
                                        SafelySetProperty(() => { dataContextInstallationSODM.SelectedLocation = FindFirstOrDefault(dataContextInstallationSODM.Locations, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedLocation?.Value); });

                                        if (navBarGroupGeometricConditions.Items.Count == 0)
                                        {
                                            break;
                                        }

                                        userControlGeometricSODMViewModel dataContextGeometricSODM = SafeGetDataContext<userControlGeometricSODMViewModel>(navBarGroupGeometricConditions.Items[0]);
                                        if (dataContextGeometricSODM == null)
                                        {
                                            break;
                                        }

                                        // The soffit geometric panel receives only two values: the
                                        // form type and the thickness.
                                        SafelySetProperty(() => { dataContextGeometricSODM.SelectedBaseMaterialFormType = FindFirstOrDefault(dataContextGeometricSODM.Types, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedBaseMaterialFormType?.Value); });
                                        SafelySetProperty(() => { dataContextGeometricSODM.BaseMaterialThickness = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.BaseMaterialThickness; });

                                        if (navBarGroupLoadConditions.Items.Count == 0)
                                        {
                                            break;
                                        }

                                        // As for slabs, the first item of the load group carries
                                        // an actions view model.
                                        userControlActionsSODMViewModel dataContextActionsSODM = SafeGetDataContext<userControlActionsSODMViewModel>(navBarGroupLoadConditions.Items[0]);
                                        if (dataContextActionsSODM == null)
                                        {
                                            break;
                                        }

                                        // If the stored load combination is not in the list, the
                                        // first combination is used instead.
                                        SafelySetProperty(() => { dataContextActionsSODM.SelectedLoadcombination = FindFirstOrDefault(dataContextActionsSODM.LoadCombinations, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedLoadcombination?.Value); });
                                        if (dataContextActionsSODM.SelectedLoadcombination == null)
                                        {
                                            SafelySetProperty(() => { dataContextActionsSODM.SelectedLoadcombination = dataContextActionsSODM.LoadCombinations.FirstOrDefault(); });
                                        }
                                        // Soffit loads restore three forces and CombinationSet. No
                                        // moments and no ASD flag are read from this copy.
                                        SafelySetProperty(() => { dataContextActionsSODM.ForceZAxis = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.ForceZAxis; });
                                        SafelySetProperty(() => { dataContextActionsSODM.ForceXAxis = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.ForceXAxis; });
                                        SafelySetProperty(() => { dataContextActionsSODM.ForceYAxis = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.ForceYAxis; });
                                        SafelySetProperty(() => { dataContextActionsSODM.CombinationSet = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.CombinationSet; });
                                        // The local holds the stored state for the collapse test,
                                        // as in the slab case.
                                        var loadState = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedLoadState;
                                        // For NonTorqued and QuickCheck the stored load state is
                                        // collapsed in the same way as for slabs.
                                        if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.NonTorqued || Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.QuickCheck)
                                        {
                                            // Example: a stored Combined state under NonTorqued
                                            // becomes Combined_Interaction, and a stored null
                                            // becomes NoPrequalification.
                                            if (loadState != null && (loadState.Value == (int)LoadState.Tensile || loadState.Value == (int)LoadState.Shear || loadState.Value == (int)LoadState.Combined || loadState.Value == (int)LoadState.Combined_Interaction))
                                            {
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedLoadState = dataContextActionsSODM.LoadStates.FirstOrDefault(a => a.Value == (int)LoadState.Combined_Interaction); });
                                            }
                                            else
                                            {
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedLoadState = dataContextActionsSODM.LoadStates.FirstOrDefault(a => a.Value == (int)LoadState.NoPrequalification); });
                                            }
                                        }
                                        else
                                        {
                                            // Other methods match the stored state by Value in
                                            // LoadStates.
                                            SafelySetProperty(() => { dataContextActionsSODM.SelectedLoadState = FindFirstOrDefault(dataContextActionsSODM.LoadStates, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedLoadState?.Value); });
                                        }
                                        // If a stored seismic condition is not found, it falls
                                        // back to the first list entry. There is no "(b)" name
                                        // rule here.
                                        SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionN = FindFirstOrDefault(dataContextActionsSODM.SeismicConditionsN, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedSeismicConditionN?.Value); });
                                        // Both seismic lookups run before either fallback, so N
                                        // and V are each resolved on their own.
                                        SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionV = FindFirstOrDefault(dataContextActionsSODM.SeismicConditionsV, t => t.Value == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedSeismicConditionV?.Value); });
                                        if (dataContextActionsSODM.SelectedSeismicConditionN == null)
                                        {
                                            SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionN = dataContextActionsSODM.SeismicConditionsN.FirstOrDefault(); });
                                        }
                                        if (dataContextActionsSODM.SelectedSeismicConditionV == null)
                                        {
                                            SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionV = dataContextActionsSODM.SeismicConditionsV.FirstOrDefault(); });
                                        }
                                        // Load reversals are copied after the seismic fallbacks
                                        // and before the new-design override.
                                        SafelySetProperty(() => { dataContextActionsSODM.LoadReversalX = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.LoadReversalX; });
                                        SafelySetProperty(() => { dataContextActionsSODM.LoadReversalY = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.LoadReversalY; });
                                        // A new soffit design overwrites the seismic conditions
                                        // with fixed entries per method value. Unlike slabs,
                                        // NonTorqued has its own pair here.
                                        if (Globals.Default.IsNewDesign)
                                        {
                                            // For a new design every branch replaces the seismic
                                            // selections. No branch loads displacements here,
                                            // unlike the slab case.
                                            if (Globals.Default.SelectedDesignMethod.Value == 1)
                                            {
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionN = dataContextActionsSODM.SeismicConditionsN.FirstOrDefault(t => t.Value == 4); });
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionV = dataContextActionsSODM.SeismicConditionsV.FirstOrDefault(t => t.Value == 3); });
                                            }
                                            else if (Globals.Default.SelectedDesignMethod.Value == 2)
                                            {
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionN = dataContextActionsSODM.SeismicConditionsN.FirstOrDefault(t => t.Value == 9); });
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionV = dataContextActionsSODM.SeismicConditionsV.FirstOrDefault(t => t.Value == 7); });
                                            }
                                            else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.NonTorqued)
                                            {
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionN = dataContextActionsSODM.SeismicConditionsN.FirstOrDefault(t => t.Value == 12); });
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionV = dataContextActionsSODM.SeismicConditionsV.FirstOrDefault(t => t.Value == 10); });
                                            }
                                            else if (Globals.Default.SelectedDesignMethod.Value == 40)
                                            {
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionN = dataContextActionsSODM.SeismicConditionsN.FirstOrDefault(t => t.Value == 25); });
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionV = dataContextActionsSODM.SeismicConditionsV.FirstOrDefault(t => t.Value == 15); });
                                            }
                                            else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignMethodType.QuickCheck)
                                            {
                                                // The QuickCheck pair here differs from the one the
                                                // slab case uses.
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionN = dataContextActionsSODM.SeismicConditionsN.FirstOrDefault(t => t.Value == 28); });
                                                SafelySetProperty(() => { dataContextActionsSODM.SelectedSeismicConditionV = dataContextActionsSODM.SeismicConditionsV.FirstOrDefault(t => t.Value == 18); });
                                            }
                                        }
                                        if (Globals.Default.SelectedDesignMethod.Value != (int)DesignMethodType.Torqued || Globals.Default.SelectedDesignMethod.Value != (int)DesignMethodType.ETEG)
                                        {
                                            SafelySetProperty(() => { dataContextActionsSODM.IsTrilinear = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.IsTrilinearInteraction; });
                                        }

                                        // The project-detail group is checked for items before it
                                        // is read; unlike the slab case, an empty group only ends
                                        // this block.
                                        if (Globals.Default.IsApplicationStart)
                                        {
                                            if (navBarGroupProjectDetails.Items.Count == 0)
                                            {
                                                break;
                                            }

                                            DesignSummaryViewModel dataContextDetailsRectangleSlab = SafeGetDataContext<DesignSummaryViewModel>(navBarGroupProjectDetails.Items[0]);
                                            if (dataContextDetailsRectangleSlab == null)
                                            {
                                                break;
                                            }
                                            // The summary is filled from the soffit copy, although
                                            // the local keeps the name
                                            // dataContextDetailsRectangleSlab.
                                            SafelySetProperty(() => { dataContextDetailsRectangleSlab.DesignName = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.DesignName; });
                                            SafelySetProperty(() => { dataContextDetailsRectangleSlab.DesignDate = string.IsNullOrWhiteSpace(SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.DesignDate) ? null : DateTime.Parse(SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.DesignDate, CultureInfo.CurrentCulture); });
                                            SafelySetProperty(() => { dataContextDetailsRectangleSlab.ProjectName = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.ProjectName; });
                                            SafelySetProperty(() => { dataContextDetailsRectangleSlab.ProjectAddress = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.ProjectAddress; });
                                            SafelySetProperty(() => { dataContextDetailsRectangleSlab.Company = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.Company; });
                                            SafelySetProperty(() => { dataContextDetailsRectangleSlab.ProjectEngineer = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.ProjectEngineer; });
                                            SafelySetProperty(() => { dataContextDetailsRectangleSlab.Address = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.Address; });
                                            SafelySetProperty(() => { dataContextDetailsRectangleSlab.Phone = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.Phone; });
                                            SafelySetProperty(() => { dataContextDetailsRectangleSlab.Email = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.Email; });
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    applicationLogger.ErrorAsync("Error while populate data SoffitOfDeckMember in ", e, new Dictionary<string, object>
                                    {
                                        {"DesignMethod", Globals.Default.SelectedDesignMethod.Name}
                                    });
                                    throw;
                                }
                            }
                            break;

                        #endregion Soffit Of Deck Member Design Preset

                        #region Base Mounted Equipment Design Preset

                        // Base mounted equipment adds pad, building and equipment fields and
                        // applies its own defaults when the load is not at application start.
                        case DesignPresets.BaseMounted:
                            {
                                try
                                {
                                    // An empty installation group breaks out of the switch; with
                                    // nothing after it, this ends the call.
                                    if (navBarGroupInstallationConditions.Items.Count == 0)
                                    {
                                        break;
                                    }

                                    userControlBaseMountedInstallationViewModel dataContextInstallationBaseMounted = SafeGetDataContext<userControlBaseMountedInstallationViewModel>(navBarGroupInstallationConditions.Items[0]);
                                    if (dataContextInstallationBaseMounted == null)
                                    {
                                        break;
                                    }

                                    // Most values come from _baseMountedBusinessObjectCopy. Only
                                    // the project details at the end read the working
                                    // _baseMountedBusinessObject.
                                    if (BaseMounted.Instance?._baseMountedBusinessObjectCopy is not null)
                                    {
                                        // The installation SelectedType takes the copy's
                                        // SelectedBaseMaterialType, as in the slab case.
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedType = FindFirstOrDefault(dataContextInstallationBaseMounted.Types, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedBaseMaterialType?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.Strength = BaseMounted.Instance._baseMountedBusinessObjectCopy.BaseMaterialStrength; });
                                        // PadStrength is specific to base mounted equipment and is
                                        // restored right after the base material strength.
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.PadStrength = BaseMounted.Instance._baseMountedBusinessObjectCopy.PadStrength; });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedState = FindFirstOrDefault(dataContextInstallationBaseMounted.States, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedState?.Value); });
                                        // Only IsSupplemental is restored here; this preset has no
                                        // CEN supplemental flag.
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.IsSupplemental = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsSupplemental; });
                                        // The stored edge is read without a null check. If it is
                                        // null, only this assignment is affected, as far as
                                        // SafelySetProperty contains it.
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedEdge = FindFirstOrDefault(dataContextInstallationBaseMounted.Edges, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedEdge.Value); });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedSpacingTension = FindFirstOrDefault(dataContextInstallationBaseMounted.SpacingTensions, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedSpacingTension?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedSpacingShear = FindFirstOrDefault(dataContextInstallationBaseMounted.SpacingShears, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedSpacingShear?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.IsAnchorTension = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsAnchorTension; });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.IsAnchorShear = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsAnchorShear; });
                                        // Temperature is matched by ID, with the same fallback to
                                        // ID 4 and the fixed strings "176" and "110" as for slabs.
                                        var temperature = FindFirstOrDefault(dataContextInstallationBaseMounted.TemperatureRanges, t => t.ID == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedTemperatureRange?.ID);
                                        if (temperature != null)
                                        {
                                            // The range found above is assigned directly, and the
                                            // stored terms follow it.
                                            SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedTemperatureRange = temperature; });
                                            SafelySetProperty(() => { dataContextInstallationBaseMounted.ShortTerm = BaseMounted.Instance._baseMountedBusinessObjectCopy.ShortTerm; });
                                            SafelySetProperty(() => { dataContextInstallationBaseMounted.LongTerm = BaseMounted.Instance._baseMountedBusinessObjectCopy.LongTerm; });
                                        }
                                        else
                                        {
                                            SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedTemperatureRange = dataContextInstallationBaseMounted.TemperatureRanges.FirstOrDefault(t => t.ID == 4); });
                                            dataContextInstallationBaseMounted.ShortTerm = "176";
                                            dataContextInstallationBaseMounted.LongTerm = "110";
                                        }
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedMethod = FindFirstOrDefault(dataContextInstallationBaseMounted.Methods, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedMethod?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedDirection = FindFirstOrDefault(dataContextInstallationBaseMounted.Directions, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedDirection?.Value); });
                                        // SelectedLocation is assigned as stored, with no lookup,
                                        // as in the slab case.
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedLocation = BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedLocation; });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedHoleCondition = FindFirstOrDefault(dataContextInstallationBaseMounted.HoleConditions, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedHoleCondition?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.IsCloslySpaced = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsCloslySpaced; });
                                        // Outside application start, reduced torque is forced on
                                        // and the housekeeping pad is forced off, whatever the
                                        // file holds.
                                        if (!Globals.Default.IsApplicationStart)
                                        {
                                            // Example: a file with IsReducedTorque false and
                                            // IsHouseKeepingPadChecked true, loaded outside
                                            // application start, shows reduced torque on and the
                                            // pad off. The anchor-to test below still sees the
                                            // stored true.
                                            dataContextInstallationBaseMounted.IsReducedTorque = true;
                                            dataContextInstallationBaseMounted.IsHouseKeepingPadChecked = false;
                                        }
                                        else
                                        {
                                            SafelySetProperty(() => { dataContextInstallationBaseMounted.IsReducedTorque = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsReducedTorque; });
                                            SafelySetProperty(() => { dataContextInstallationBaseMounted.IsHouseKeepingPadChecked = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsHouseKeepingPadChecked; });
                                        }
                                        // This test reads the stored flag, not the panel. The
                                        // anchor-to choice therefore follows the file even when
                                        // the panel flag was just forced off.
                                        if (BaseMounted.Instance._baseMountedBusinessObjectCopy.IsHouseKeepingPadChecked)
                                        {
                                            // With a stored pad, the stored anchor-to item is
                                            // matched by Value in AnchorToItems.
                                            SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedAnchorTo = FindFirstOrDefault(dataContextInstallationBaseMounted.AnchorToItems, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedAnchorTo?.Value); });
                                        }
                                        else
                                        {
                                            // Without a housekeeping pad, anchor-to is set to the
                                            // first list item.
                                            SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedAnchorTo = dataContextInstallationBaseMounted.AnchorToItems.FirstOrDefault(); });
                                        }

                                        // The rooftop flag, the building dimensions, the mean roof
                                        // height and the equipment elevation are plain copies.
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.Is_EQ_Location_Rooftop = BaseMounted.Instance._baseMountedBusinessObjectCopy.Is_EQ_Location_Rooftop; });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.BuildingLength = BaseMounted.Instance._baseMountedBusinessObjectCopy.BuildingLength; });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.BuildingWidth = BaseMounted.Instance._baseMountedBusinessObjectCopy.BuildingWidth; });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.MeanRoofHeight = BaseMounted.Instance._baseMountedBusinessObjectCopy.MeanRoofHeight; });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.EquipmentElevation = BaseMounted.Instance._baseMountedBusinessObjectCopy.EquipmentElevation; });
                                        // IsTorquedAnchor, base condition and covers follow, in
                                        // the same order as in the slab installation panel.
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.IsTorquedAnchor = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsTorquedAnchor; });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.SelectedBaseCondition = FindFirstOrDefault(dataContextInstallationBaseMounted.BaseConditions, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedBaseCondition?.Value); });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.CoverBase = BaseMounted.Instance._baseMountedBusinessObjectCopy.CoverBase; });
                                        SafelySetProperty(() => { dataContextInstallationBaseMounted.CoverEdge = BaseMounted.Instance._baseMountedBusinessObjectCopy.CoverEdge; });

                                        // Without a geometric item, geometry, loads and details
                                        // are all skipped, while installation stays written.
                                        if (navBarGroupGeometricConditions.Items.Count == 0)
                                        {
                                            break;
                                        }

                                        userControlBaseMountedGeometricViewModel dataContextGeometricBaseMounted = SafeGetDataContext<userControlBaseMountedGeometricViewModel>(navBarGroupGeometricConditions.Items[0]);
                                        if (dataContextGeometricBaseMounted == null)
                                        {
                                            break;
                                        }
                                        // The geometric SelectedType takes the copy's
                                        // SelectedType.
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.SelectedType = FindFirstOrDefault(dataContextGeometricBaseMounted.Types, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedType?.Value); });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.BaseMaterialThickness = BaseMounted.Instance._baseMountedBusinessObjectCopy.BaseMaterialThickness; });
                                        // PadThickness is restored next to BaseMaterialThickness.
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.PadThickness = BaseMounted.Instance._baseMountedBusinessObjectCopy.PadThickness; });
                                        // Edge distances are restored here, but their IsEdge flags
                                        // are set later, after Count and the
                                        // IsNewOrSavedDesignLoad reset.
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.EdgeCxMinus = BaseMounted.Instance._baseMountedBusinessObjectCopy.EdgeCxMinus; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.EdgeCxPlus = BaseMounted.Instance._baseMountedBusinessObjectCopy.EdgeCxPlus; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.EdgeCyMinus = BaseMounted.Instance._baseMountedBusinessObjectCopy.EdgeCyMinus; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.EdgeCyPlus = BaseMounted.Instance._baseMountedBusinessObjectCopy.EdgeCyPlus; });
                                        // The stored plate shape object is assigned itself, not
                                        // looked up in a list.
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.SelectedPlateShape = BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedPlateShape; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.Strength = BaseMounted.Instance._baseMountedBusinessObjectCopy.Strength; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.BasePlateThickness = BaseMounted.Instance._baseMountedBusinessObjectCopy.BasePlateThickness; });
                                        // The equipment block is weight, shape, height, length,
                                        // width and diameter. Only the shape is a lookup, matched
                                        // by Value in EquipmentShapes.
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.EquipmentWeight = BaseMounted.Instance._baseMountedBusinessObjectCopy.EquipmentWeight; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.SelectedEquipmentShape = FindFirstOrDefault(dataContextGeometricBaseMounted.EquipmentShapes, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedEquipmentShape?.Value); });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.EquipmentHeight = BaseMounted.Instance._baseMountedBusinessObjectCopy.EquipmentHeight; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.EquipmentLength = BaseMounted.Instance._baseMountedBusinessObjectCopy.EquipmentLength; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.EquipmentWidth = BaseMounted.Instance._baseMountedBusinessObjectCopy.EquipmentWidth; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.EquipmentDiameter = BaseMounted.Instance._baseMountedBusinessObjectCopy.EquipmentDiameter; });
                                        // The plate shape dimensions are overwritten from the
                                        // equipment size: length and width as stored, and radius
                                        // as half the diameter. For example, a diameter of 24
                                        // gives a radius of 12.
                                        if (dataContextGeometricBaseMounted.SelectedPlateShape != null)
                                        {
                                            SafelySetProperty(() => { dataContextGeometricBaseMounted.SelectedPlateShape.Length = BaseMounted.Instance._baseMountedBusinessObjectCopy.EquipmentLength; });
                                            SafelySetProperty(() => { dataContextGeometricBaseMounted.SelectedPlateShape.Width = BaseMounted.Instance._baseMountedBusinessObjectCopy.EquipmentWidth; });
                                            SafelySetProperty(() => { dataContextGeometricBaseMounted.SelectedPlateShape.Radius = (BaseMounted.Instance._baseMountedBusinessObjectCopy.EquipmentDiameter / 2); });
                                        }
                                        // The two CG-inside flags are written before CGx, CGy and
                                        // CGz.
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.IsCGxInsideEquipment = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsCGxInsideEquipment; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.IsCGyInsideEquipment = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsCGyInsideEquipment; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.CGx = BaseMounted.Instance._baseMountedBusinessObjectCopy.CGx; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.CGy = BaseMounted.Instance._baseMountedBusinessObjectCopy.CGy; });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.CGz = BaseMounted.Instance._baseMountedBusinessObjectCopy.CGz; });

                                        // The pattern is matched by Value with plain
                                        // FirstOrDefault. The OriginalPatternType is then written
                                        // onto that list item.
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.SelectedPatternType = dataContextGeometricBaseMounted.PatternTypes.FirstOrDefault(t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedPatternType.Value); });
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.SelectedPatternType.OriginalPatternType = BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedPatternType.OriginalPatternType; });
                                        // Count is written after the pattern type and its
                                        // OriginalPatternType.
                                        SafelySetProperty(() => { dataContextGeometricBaseMounted.Count = BaseMounted.Instance._baseMountedBusinessObjectCopy.Count; });
                                        // The new-or-saved load flag is cleared here, before the
                                        // edge flags and loads are set. Setters that run after
                                        // this line see it as false.
                                        Globals.Default.IsNewOrSavedDesignLoad = false;
                                        // Outside application start, the edge flags are reset to
                                        // only Cy+ on, and the saved flags are ignored.
                                        if (!Globals.Default.IsApplicationStart)
                                        {
                                            // Example: a file with only Cx- flagged, loaded
                                            // outside application start, shows only Cy+ flagged.
                                            // The stored edge distances written earlier are kept.
                                            dataContextGeometricBaseMounted.IsEdgeCxMinus = false;
                                            dataContextGeometricBaseMounted.IsEdgeCxPlus = false;
                                            dataContextGeometricBaseMounted.IsEdgeCyMinus = false;
                                            dataContextGeometricBaseMounted.IsEdgeCyPlus = true;
                                        }
                                        else
                                        {
                                            SafelySetProperty(() => { dataContextGeometricBaseMounted.IsEdgeCxMinus = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsEdgeCxMinus; });
                                            SafelySetProperty(() => { dataContextGeometricBaseMounted.IsEdgeCxPlus = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsEdgeCxPlus; });
                                            SafelySetProperty(() => { dataContextGeometricBaseMounted.IsEdgeCyMinus = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsEdgeCyMinus; });
                                            SafelySetProperty(() => { dataContextGeometricBaseMounted.IsEdgeCyPlus = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsEdgeCyPlus; });
                                        }
                                        if (navBarGroupLoadConditions.Items.Count == 0)
                                        {
                                            break;
                                        }

                                        // The base mounted load group holds a loads view model,
                                        // which also carries critical loading and angle fields.
                                        userControlBaseMountedLoadsViewModel dataContextLoadsBaseMounted = SafeGetDataContext<userControlBaseMountedLoadsViewModel>(navBarGroupLoadConditions.Items[0]);
                                        if (dataContextLoadsBaseMounted == null)
                                        {
                                            break;
                                        }

                                        // If the stored load combination is not found, the first
                                        // combination is used.
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.SelectedLoadcombination = FindFirstOrDefault(dataContextLoadsBaseMounted.LoadCombinations, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedLoadcombination?.Value); });
                                        if (dataContextLoadsBaseMounted.SelectedLoadcombination == null)
                                        {
                                            SafelySetProperty(() => { dataContextLoadsBaseMounted.SelectedLoadcombination = dataContextLoadsBaseMounted.LoadCombinations.FirstOrDefault(); });
                                        }
                                        // ASD flag, forces and moments are plain copies, in the
                                        // same order as in the slab case.
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.IsResultsinASD = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsResultsinASD; });
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.ForceZAxis = BaseMounted.Instance._baseMountedBusinessObjectCopy.ForceZAxis; });
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.ForceXAxis = BaseMounted.Instance._baseMountedBusinessObjectCopy.ForceXAxis; });
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.ForceYAxis = BaseMounted.Instance._baseMountedBusinessObjectCopy.ForceYAxis; });
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.MomentZAxis = BaseMounted.Instance._baseMountedBusinessObjectCopy.MomentZAxis; });
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.MomentXAxis = BaseMounted.Instance._baseMountedBusinessObjectCopy.MomentXAxis; });
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.MomentYAxis = BaseMounted.Instance._baseMountedBusinessObjectCopy.MomentYAxis; });
                                        // CriticalLoading and CriticalAngle are restored only for
                                        // base mounted equipment.
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.CriticalLoading = BaseMounted.Instance._baseMountedBusinessObjectCopy.CriticalLoading; });
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.CriticalAngle = BaseMounted.Instance._baseMountedBusinessObjectCopy.CriticalAngle; });
                                        // The load state is matched by Value for every method. The
                                        // NonTorqued and QuickCheck collapse used for slabs and
                                        // soffit members is not applied here.
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.SelectedLoadState = FindFirstOrDefault(dataContextLoadsBaseMounted.LoadStates, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedLoadState?.Value); });
                                        // Method value 40 always uses fixed seismic entries,
                                        // ignoring the file.
                                        if (Globals.Default.SelectedDesignMethod.Value == 40)
                                        {
                                            SafelySetProperty(() => { dataContextLoadsBaseMounted.SelectedSeismicConditionN = dataContextLoadsBaseMounted.SeismicConditionsN.FirstOrDefault(t => t.Value == 26); });
                                            SafelySetProperty(() => { dataContextLoadsBaseMounted.SelectedSeismicConditionV = dataContextLoadsBaseMounted.SeismicConditionsV.FirstOrDefault(t => t.Value == 16); });
                                        }
                                        else
                                        {
                                            // The tension condition is matched by Value. A null
                                            // stored condition compares as null and, when nothing
                                            // matches, the "(b)" name rule below is used.
                                            SafelySetProperty(() => { dataContextLoadsBaseMounted.SelectedSeismicConditionN = FindFirstOrDefault(dataContextLoadsBaseMounted.SeismicConditionsN, t => t.Value == BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedSeismicConditionN?.Value); });
                                            if (dataContextLoadsBaseMounted.SelectedSeismicConditionN == null)
                                            {
                                                SafelySetProperty(() => { dataContextLoadsBaseMounted.SelectedSeismicConditionN = dataContextLoadsBaseMounted.SeismicConditionsN.FirstOrDefault(t => t.Name.ToLower().Contains("(b)")); });
                                            }
                                            // When no shear seismic condition is stored, the entry
                                            // with Value 1 is looked for. If that also fails, the
                                            // "(b)" name rule below applies.
                                            SafelySetProperty(() => { dataContextLoadsBaseMounted.SelectedSeismicConditionV = FindFirstOrDefault(dataContextLoadsBaseMounted.SeismicConditionsV, t => t.Value == (BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedSeismicConditionV != null ? BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedSeismicConditionV?.Value : 1)); });
                                            if (dataContextLoadsBaseMounted.SelectedSeismicConditionV == null)
                                            {
                                                SafelySetProperty(() => { dataContextLoadsBaseMounted.SelectedSeismicConditionV = dataContextLoadsBaseMounted.SeismicConditionsV.FirstOrDefault(t => t.Name.ToLower().Contains("(b)")); });
                                            }
                                        }
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.LoadReversalX = BaseMounted.Instance._baseMountedBusinessObjectCopy.LoadReversalX; });
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.LoadReversalY = BaseMounted.Instance._baseMountedBusinessObjectCopy.LoadReversalY; });
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.SustainedLoadN = BaseMounted.Instance._baseMountedBusinessObjectCopy.SustainedLoadN; });
                                        SafelySetProperty(() => { dataContextLoadsBaseMounted.IsShorttermLoading = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsShorttermLoading; });
                                        if (Globals.Default.SelectedDesignMethod.Value != (int)DesignMethodType.Torqued || Globals.Default.SelectedDesignMethod.Value != (int)DesignMethodType.ETEG)
                                        {
                                            SafelySetProperty(() => { dataContextLoadsBaseMounted.IsTrilinear = BaseMounted.Instance._baseMountedBusinessObjectCopy.IsTrilinearInteraction; });
                                        }
                                        // The project-detail group is checked for items before it
                                        // is read.
                                        if (Globals.Default.IsApplicationStart)
                                        {
                                            if (navBarGroupProjectDetails.Items.Count == 0)
                                            {
                                                break;
                                            }

                                            DesignSummaryViewModel dataContextDetailsBME = SafeGetDataContext<DesignSummaryViewModel>(navBarGroupProjectDetails.Items[0]);
                                            if (dataContextDetailsBME == null)
                                            {
                                                break;
                                            }
                                            // Project details here come from the working business
                                            // object, not from the copy used for every other field
                                            // in this case.
                                            SafelySetProperty(() => { dataContextDetailsBME.DesignName = BaseMounted.Instance._baseMountedBusinessObject.DesignName; });
                                            // The date comes from the working object too, and goes
                                            // through the same whitespace check and
                                            // current-culture parse as in the other presets.
                                            SafelySetProperty(() => { dataContextDetailsBME.DesignDate = string.IsNullOrWhiteSpace(BaseMounted.Instance._baseMountedBusinessObject.DesignDate) ? null : DateTime.Parse(BaseMounted.Instance._baseMountedBusinessObject.DesignDate, CultureInfo.CurrentCulture); });
                                            SafelySetProperty(() => { dataContextDetailsBME.ProjectName = BaseMounted.Instance._baseMountedBusinessObject.ProjectName; });
                                            SafelySetProperty(() => { dataContextDetailsBME.ProjectAddress = BaseMounted.Instance._baseMountedBusinessObject.ProjectAddress; });
                                            SafelySetProperty(() => { dataContextDetailsBME.Company = BaseMounted.Instance._baseMountedBusinessObject.Company; });
                                            SafelySetProperty(() => { dataContextDetailsBME.ProjectEngineer = BaseMounted.Instance._baseMountedBusinessObject.ProjectEngineer; });
                                            SafelySetProperty(() => { dataContextDetailsBME.Address = BaseMounted.Instance._baseMountedBusinessObject.Address; });
                                            SafelySetProperty(() => { dataContextDetailsBME.Phone = BaseMounted.Instance._baseMountedBusinessObject.Phone; });
                                            SafelySetProperty(() => { dataContextDetailsBME.Email = BaseMounted.Instance._baseMountedBusinessObject.Email; });
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    applicationLogger.ErrorAsync("Error while populate data for Base Mounted Equipment in ", ex, new Dictionary<string, object>
                                    {
                                        {"DesignMethod", Globals.Default.SelectedDesignMethod.Name}
                                    });
                                    throw;
                                }
                            }
                            break;

                        #endregion Base Mounted Design Preset

                        #region Concrete Masonry Unit - Wall Design Preset

                        // Only this case hands its filling to another method. It still runs inside
                        // _syncLock, after the flag resets and header changes made for every
                        // preset.
                        case DesignPresets.ConcreteMasonryUnitWall:
                            {
                                // The concrete masonry unit wall is filled by its own method, and
                                // this case adds no error handling of its own.
                                PopulateCMUWalldata();
                            }
                            break;

                            #endregion Concrete Masonry Unit - Wall Design Preset
                    }
                }

            }
            catch (Exception ex)
            {
                // This catch swallows everything, including what the preset cases rethrow. A
                // failed populate leaves the panels partly filled and gives the caller no signal.
                applicationLogger.ErrorAsync("Error in PopulateData", ex, null);
            }
        }
    }
}
