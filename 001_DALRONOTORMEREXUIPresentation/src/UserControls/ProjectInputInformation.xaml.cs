/*
 * Rebuilds the project input screen whenever the design preset changes. The handler reads the new
 * preset from the event arguments and empties the navigation bar groups. For most presets it then
 * adds the input and summary controls, loads the stored values through PopulateData, runs the
 * matching business-logic calculation and sends a layout view model through Messenger.Default to
 * the 2D or 3D model. The business-logic singletons and Globals.Default hold the state shared
 * between this handler, the added controls and the model views. After the switch, unless the
 * Environment setting is "Beta", it adds one to a per-day open count stored as JSON, and any
 * exception is shown, logged with the selected design method and rethrown.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.NavBar;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using RestSharp;
using DALRONO.TORMEREX.AutoUpdate;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling;
using DALRONO.TORMEREX.UIPresentation.UserControls.Modeling.PIR_VisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.LapSplice;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.ShearDowels;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.SpecialMomentFrame;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.SpecialStructuralWall;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.InstallationConditions.StarterBars;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.LapSlice;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.ShearDowels;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.SpecialMomemtFrame;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.SpecialStructuralWall;
using DALRONO.TORMEREX.UIPresentation.UserControls.PIR.LoadConditions.StarterBars;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Application = System.Windows.Application;
using DALRONO.TORMEREX.Services.Request;
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using WPF = DevExpress.XtraPrinting.WPF;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DevExpress.Xpf.Core;
using System.Windows.Forms;
using System.Windows.Threading;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.View;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.Loads;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.CalculationSummary.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel;
using BusinessObjects;
using LapSplice_BusinessLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice;
using ShearDowels_BusinessLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels;
using SpecialMomentFrame_BusinessLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame;
using SpecialStructuralWall_BusinessLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall;
using StarterBar_BusinessLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar;
using RectangularSlab_BusinessLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;
using SoffitOfDeckMember_BusinessLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for ProjectInputInformation.xaml
    /// </summary>
    public partial class ProjectInputInformation : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Public handler for a design preset change. The event arguments must be a Globals.args,
        /// because the preset is read from them with a direct cast. The whole body goes to
        /// InvokeOnUIThreadIfRequired as one delegate with DispatcherPriority.Background, so the
        /// control rebuild, the calculations and the usage counter all run inside that single
        /// delegate.
        /// </summary>
        public void Globals_DesignPresetChanged(object sender, EventArgs e)
        {
            this.InvokeOnUIThreadIfRequired(() =>
            {
                // A single try covers the whole rebuild and the usage counter. A failure in any
                // preset branch therefore also skips the counter update at the end.
                try
                {


                    // This is a direct cast, not an 'as' test. If e is any other EventArgs type,
                    // an InvalidCastException goes straight to the catch below. The preset is
                    // stored in the designPreset member, and the switch and every PopulateData
                    // call read it from there.
                    designPreset = ((Globals.args)(e)).DesignPresets;
                    // Runs before any branch adds controls, so the groups are emptied before the
                    // new preset's controls go in.
                    ClearNavBarGroupItems();

                    // Animation is off only for the ActiveGroup change and is switched back on
                    // straight after. The jump to the installation group therefore happens without
                    // an expand animation, while later group changes still animate.
                    navBarControl1.View.AnimateGroupExpansion = false;
                    navBarControl1.ActiveGroup = navBarGroupInstallationConditions;
                    navBarControl1.View.AnimateGroupExpansion = true;

                    // The five PIR branches (LapSplice, ShearDowels, SpecialMomentFrame,
                    // SpecialStructuralWall, StarterBars) share one order: add controls, set the
                    // 2D image, PopulateData, set CanCalculate and the preset, calculate, then
                    // send a PIR_LayoutViewModel. Because the view model is filled after the
                    // calculation call, the values it carries are the business object's values
                    // after that call; moving the fill above the calculation would change what the
                    // layout receives.
                    switch (designPreset)
                    {
                        case DesignPresets.LapSplice:

                            // The installation, geometric, load and project-detail controls are
                            // resolved from ServiceLocator. The warnings and calculation summary
                            // controls are built with new.
                            SafelyAddItemToGroup(navBarGroupInstallationConditions, ServiceLocator.GetRequiredService<userControlPIRLapSplice>());

                            SafelyAddItemToGroup(navBarGroupGeometricConditions, ServiceLocator.GetRequiredService<PIR_LapSplice_UCGeometricConditions>());

                            SafelyAddItemToGroup(navBarGroupLoadConditions, ServiceLocator.GetRequiredService<userControlLoadConditionsLapSlice>());

                            // Each preset change builds a new WarningsandErrors and calculation
                            // summary control instead of reusing one.
                            SafelyAddItemToGroup(navBarGroupWarningErrors, new WarningsandErrors());
                            SafelyAddItemToGroup(navBarCalculationSummary, new CalculationSummary_LapSplice());
                            SafelyAddItemToGroup(navBarGroupProjectDetails, ServiceLocator.GetRequiredService<DesignSummary>());

                            // The 2D image is set for the preset before PopulateData fills the
                            // controls.
                            PIR_Layout.Instance.Se2DImage(designPreset);
                            // Runs after every group has its control and before CanCalculate is
                            // raised. Whatever PopulateData loads is therefore in place before
                            // CalculateLapSplice runs.
                            PopulateData(designPreset);

                            // Only the lap splice branch calls IsDirty after its calculation; the
                            // other PIR branches stop at the calculation call.
                            LapSplice_BusinessLogic.Instance._lapspliceBusinessObject.CanCalculate = true;
                            LapSplice_BusinessLogic.Instance._lapspliceBusinessObject.SelectedDesignPreset = designPreset;
                            LapSplice_BusinessLogic.Instance.CalculateLapSplice();
                            LapSplice_BusinessLogic.Instance.IsDirty();


                            // A new view model is built on every change, and only the lap splice
                            // properties are set on it. Every other property keeps the value a new
                            // PIR_LayoutViewModel starts with.
                            PIR_LayoutViewModel pir_dataGeo_Lapslice = new PIR_LayoutViewModel();

                            // Both diameters are read through SelectedPIRInsertSize and
                            // SelectedCIPInsertSize. A null selection throws a
                            // NullReferenceException here, which goes to the catch below.
                            pir_dataGeo_Lapslice.PIRNominalDiameter = LapSplice_BusinessLogic.Instance._lapspliceBusinessObject.SelectedPIRInsertSize.DisplayNominalDiameter;
                            pir_dataGeo_Lapslice.CIPNominalDiameter = LapSplice_BusinessLogic.Instance._lapspliceBusinessObject.SelectedCIPInsertSize.DisplayNominalDiameter;
                            pir_dataGeo_Lapslice.BMEndCover = LapSplice_BusinessLogic.Instance._lapspliceBusinessObject.BMEndCover;

                            // Two sets of edge distance and spacing are copied, CIPB and PIB, plus
                            // PIBSpacingPIToCI. All are read after CalculateLapSplice, so they
                            // hold the values the business object has once that call returns.
                            pir_dataGeo_Lapslice.CIPBEdgeDistance = LapSplice_BusinessLogic.Instance._lapspliceBusinessObject.CIPBEdgeDistance;
                            pir_dataGeo_Lapslice.CIPBSpacing = LapSplice_BusinessLogic.Instance._lapspliceBusinessObject.CIPBSpacing;

                            pir_dataGeo_Lapslice.PIBEdgeDistance = LapSplice_BusinessLogic.Instance._lapspliceBusinessObject.PIBEdgeDistance;
                            pir_dataGeo_Lapslice.PIBSpacing = LapSplice_BusinessLogic.Instance._lapspliceBusinessObject.PIBSpacing;
                            pir_dataGeo_Lapslice.PIBSpacingPIToCI = LapSplice_BusinessLogic.Instance._lapspliceBusinessObject.PIBSpacingPIToCI;

                            // Sent only after every property is set, so the receiver gets the
                            // whole set of lap splice values in one message.
                            Messenger.Default.Send(pir_dataGeo_Lapslice);

                            break;

                        // Same order as the lap splice branch, without the IsDirty call.
                        case DesignPresets.ShearDowels:

                            // This branch uses the shear dowel controls, and its calculation
                            // summary is CalculationSummary_ShearDowels.
                            SafelyAddItemToGroup(navBarGroupInstallationConditions, ServiceLocator.GetRequiredService<userControlPIRShearDowels>());

                            SafelyAddItemToGroup(navBarGroupGeometricConditions, ServiceLocator.GetRequiredService<PIR_ShearDowels_UCGeometricConditions>());

                            SafelyAddItemToGroup(navBarGroupLoadConditions, ServiceLocator.GetRequiredService<userControlLoadConditionsShearDowels>());

                            SafelyAddItemToGroup(navBarGroupWarningErrors, new WarningsandErrors());
                            SafelyAddItemToGroup(navBarCalculationSummary, new CalculationSummary_ShearDowels());
                            SafelyAddItemToGroup(navBarGroupProjectDetails, ServiceLocator.GetRequiredService<DesignSummary>());

                            // The 2D image and PopulateData run before CanCalculate is set to
                            // true. This branch does not lower the flag first, so during
                            // population it keeps whatever value it had before this change.
                            PIR_Layout.Instance.Se2DImage(designPreset);
                            PopulateData(designPreset);

                            // CanCalculate and SelectedDesignPreset are set on the working
                            // business object immediately before CalculateShearDowels reads them.
                            ShearDowels_BusinessLogic.Instance._shearDowelsBusinessObject.CanCalculate = true;
                            ShearDowels_BusinessLogic.Instance._shearDowelsBusinessObject.SelectedDesignPreset = designPreset;
                            ShearDowels_BusinessLogic.Instance.CalculateShearDowels();

                            // Shear dowels fill only the properties that apply to them: wall
                            // width, edge distance, X and Y spacing, end cover and diameter.
                            PIR_LayoutViewModel pir_dataGeo_Sheardowels = new PIR_LayoutViewModel();

                            pir_dataGeo_Sheardowels.WallWidth = ShearDowels_BusinessLogic.Instance._shearDowelsBusinessObject.WallWidth;

                            // EdgeDistance goes into PIBEdgeDistance and EndCover into BMEndCover.
                            // Spacing goes into the separate SpacingX and SpacingY properties, not
                            // the single PIBSpacing that the other PIR branches use.
                            pir_dataGeo_Sheardowels.PIBEdgeDistance = ShearDowels_BusinessLogic.Instance._shearDowelsBusinessObject.EdgeDistance;
                            pir_dataGeo_Sheardowels.SpacingX = ShearDowels_BusinessLogic.Instance._shearDowelsBusinessObject.SpacingX;
                            pir_dataGeo_Sheardowels.SpacingY = ShearDowels_BusinessLogic.Instance._shearDowelsBusinessObject.SpacingY;
                            pir_dataGeo_Sheardowels.BMEndCover = ShearDowels_BusinessLogic.Instance._shearDowelsBusinessObject.EndCover;

                            // Read through SelectedInsertSize, so a null selection throws here and
                            // reaches the catch.
                            pir_dataGeo_Sheardowels.SheardowelsnominalDiameter = ShearDowels_BusinessLogic.Instance._shearDowelsBusinessObject.SelectedInsertSize.DisplayNominalDiameter;

                            // Sent after the calculation and after every shear dowel property is
                            // set.
                            Messenger.Default.Send(pir_dataGeo_Sheardowels);
                            break;

                        // Same order as the other PIR branches, using the special moment frame
                        // controls and CalculationSummary_SMF.
                        case DesignPresets.SpecialMomentFrame:

                            SafelyAddItemToGroup(navBarGroupInstallationConditions, ServiceLocator.GetRequiredService<userControlPIRSpecialMomentFrame>());

                            SafelyAddItemToGroup(navBarGroupGeometricConditions, ServiceLocator.GetRequiredService<PIR_SMF_UCGeometricConditions>());

                            SafelyAddItemToGroup(navBarGroupLoadConditions, ServiceLocator.GetRequiredService<userControlLoadConditionsSpecialMomentFrame>());

                            SafelyAddItemToGroup(navBarGroupWarningErrors, new WarningsandErrors());
                            SafelyAddItemToGroup(navBarCalculationSummary, new CalculationSummary_SMF());
                            SafelyAddItemToGroup(navBarGroupProjectDetails, ServiceLocator.GetRequiredService<DesignSummary>());


                            // The 2D image and the stored data are set up before
                            // CalculateSpecialMomentFrame, so the calculation runs on the data
                            // PopulateData has loaded.
                            PIR_Layout.Instance.Se2DImage(designPreset);
                            PopulateData(designPreset);

                            // The preset is written to the business object right before the
                            // calculation, and is not changed again in this branch.
                            SpecialMomentFrame_BusinessLogic.Instance._specialMomentFrameBusinessObject.CanCalculate = true;
                            SpecialMomentFrame_BusinessLogic.Instance._specialMomentFrameBusinessObject.SelectedDesignPreset = designPreset;
                            SpecialMomentFrame_BusinessLogic.Instance.CalculateSpecialMomentFrame();

                            // Only thickness, edge distance, spacing and diameter are set for the
                            // special moment frame layout.
                            PIR_LayoutViewModel pir_SpecialMomentFrame = new PIR_LayoutViewModel();

                            // WallThickness fills the shared Thickness property. EdgeDistance and
                            // Spacing fill the PIB properties.
                            pir_SpecialMomentFrame.Thickness = SpecialMomentFrame_BusinessLogic.Instance._specialMomentFrameBusinessObject.WallThickness;

                            pir_SpecialMomentFrame.PIBEdgeDistance = SpecialMomentFrame_BusinessLogic.Instance._specialMomentFrameBusinessObject.EdgeDistance;
                            pir_SpecialMomentFrame.PIBSpacing = SpecialMomentFrame_BusinessLogic.Instance._specialMomentFrameBusinessObject.Spacing;

                            // Read through SelectedInsertSize, so a null selection throws here.
                            pir_SpecialMomentFrame.SpfwnominalDiameter = SpecialMomentFrame_BusinessLogic.Instance._specialMomentFrameBusinessObject.SelectedInsertSize.DisplayNominalDiameter;

                            // Sent last in this branch, after CalculateSpecialMomentFrame.
                            Messenger.Default.Send(pir_SpecialMomentFrame);

                            break;

                        // Same order as the other PIR branches, using the special structural wall
                        // controls and CalculationSummary_SSW.
                        case DesignPresets.SpecialStructuralWall:

                            SafelyAddItemToGroup(navBarGroupInstallationConditions, ServiceLocator.GetRequiredService<userControlPIRSpecialStructuralWall>());

                            SafelyAddItemToGroup(navBarGroupGeometricConditions, ServiceLocator.GetRequiredService<PIR_SSW_UCGeometricConditions>());

                            SafelyAddItemToGroup(navBarGroupLoadConditions, ServiceLocator.GetRequiredService<userControlLoadConditionsSpecialStructuralWall>());

                            SafelyAddItemToGroup(navBarGroupWarningErrors, new WarningsandErrors());
                            SafelyAddItemToGroup(navBarCalculationSummary, new CalculationSummary_SSW());
                            SafelyAddItemToGroup(navBarGroupProjectDetails, ServiceLocator.GetRequiredService<DesignSummary>());

                            // The 2D image is set and the data loaded before the calculation flags
                            // are set.
                            PIR_Layout.Instance.Se2DImage(designPreset);
                            PopulateData(designPreset);

                            // CanCalculate is set to true and the preset stored, then
                            // CalculateSpecialStructuralWall runs on the loaded data.
                            SpecialStructuralWall_BusinessLogic.Instance._specialStructuralWallBusinessObject.CanCalculate = true;
                            SpecialStructuralWall_BusinessLogic.Instance._specialStructuralWallBusinessObject.SelectedDesignPreset = designPreset;
                            SpecialStructuralWall_BusinessLogic.Instance.CalculateSpecialStructuralWall();


                            // The structural wall layout gets end cover, one edge distance and
                            // spacing pair, thickness and diameter.
                            PIR_LayoutViewModel pir_SpecialStructuralWall = new PIR_LayoutViewModel();
                            pir_SpecialStructuralWall.BMEndCover = SpecialStructuralWall_BusinessLogic.Instance._specialStructuralWallBusinessObject.BMEndCover;

                            // The YE variants of edge distance and spacing are the ones passed on
                            // as PIBEdgeDistance and PIBSpacing.
                            pir_SpecialStructuralWall.PIBEdgeDistance = SpecialStructuralWall_BusinessLogic.Instance._specialStructuralWallBusinessObject.PIBEdgeDistanceYE;
                            pir_SpecialStructuralWall.PIBSpacing = SpecialStructuralWall_BusinessLogic.Instance._specialStructuralWallBusinessObject.PIBSpacingYE;

                            // BMThickness fills the shared Thickness property.
                            pir_SpecialStructuralWall.Thickness = SpecialStructuralWall_BusinessLogic.Instance._specialStructuralWallBusinessObject.BMThickness;

                            // Read through SelectedInsertSize, so a null selection throws here.
                            pir_SpecialStructuralWall.StwnominalDiameter = SpecialStructuralWall_BusinessLogic.Instance._specialStructuralWallBusinessObject.SelectedInsertSize.DisplayNominalDiameter;

                            // Sent last, after the calculation.
                            Messenger.Default.Send(pir_SpecialStructuralWall);
                            break;

                        // StarterBars follows the same PIR order, with one more step at the start.
                        case DesignPresets.StarterBars:

                            // Only the starter bar branch lowers CanCalculate before adding
                            // controls and calling PopulateData, and it raises it again just
                            // before the calculation. Everything done while the controls are added
                            // and filled therefore runs with CanCalculate false on this business
                            // object.
                            StarterBar_BusinessLogic.Instance._starterBarBusinessObject.CanCalculate = false;

                            SafelyAddItemToGroup(navBarGroupInstallationConditions, ServiceLocator.GetRequiredService<userControlPIRStarterBars>());

                            SafelyAddItemToGroup(navBarGroupGeometricConditions, ServiceLocator.GetRequiredService<PIR_StarterBars_UCGeometricConditions>());

                            SafelyAddItemToGroup(navBarGroupLoadConditions, ServiceLocator.GetRequiredService<userControlLoadConditionsStarterBars>());

                            SafelyAddItemToGroup(navBarGroupWarningErrors, new WarningsandErrors());

                            SafelyAddItemToGroup(navBarCalculationSummary, new CalculationSummary_StarterBars());
                            SafelyAddItemToGroup(navBarGroupProjectDetails, ServiceLocator.GetRequiredService<DesignSummary>());

                            // The 2D image and PopulateData still run while CanCalculate is false.
                            PIR_Layout.Instance.Se2DImage(designPreset);
                            PopulateData(designPreset);

                            // The flag goes back to true and the preset is stored, so
                            // CalculateStarterBars runs once on the populated data.
                            StarterBar_BusinessLogic.Instance._starterBarBusinessObject.CanCalculate = true;
                            StarterBar_BusinessLogic.Instance._starterBarBusinessObject.SelectedDesignPreset = designPreset;
                            StarterBar_BusinessLogic.Instance.CalculateStarterBars();

                            // A new view model is built for each change, holding the starter bar
                            // values.
                            PIR_LayoutViewModel pir_dataGeo = new PIR_LayoutViewModel();

                            // EndCover fills BMEndCover. PI_Edge_Distance and PI_Spacing fill the
                            // PIB properties.
                            pir_dataGeo.BMEndCover = StarterBar_BusinessLogic.Instance._starterBarBusinessObject.EndCover;

                            pir_dataGeo.PIBEdgeDistance = StarterBar_BusinessLogic.Instance._starterBarBusinessObject.PI_Edge_Distance;
                            pir_dataGeo.PIBSpacing = StarterBar_BusinessLogic.Instance._starterBarBusinessObject.PI_Spacing;

                            // Thickness and the diameter of the selected insert size finish the
                            // set; a null SelectedInsertSize throws here.
                            pir_dataGeo.Thickness = StarterBar_BusinessLogic.Instance._starterBarBusinessObject.Thickness;

                            pir_dataGeo.StbnominalDiameter = StarterBar_BusinessLogic.Instance._starterBarBusinessObject.SelectedInsertSize.DisplayNominalDiameter;

                            // Sent after CalculateStarterBars, so the layout receives the values
                            // as they stand after that call.
                            Messenger.Default.Send(pir_dataGeo);

                            break;

                        // The rectangular slab branch uses the CBP controls, adds its calculation
                        // summary through a NavBarControlLoader, sets up a 3D slab instead of a 2D
                        // image, and calculates after the view model is sent.
                        case DesignPresets.ReverseSlab:

                            // Built with the main window. Here it is used only to add the
                            // calculation summary control.
                            NavBarControlLoader navBarControlLoaderByReverseSlabPage = new NavBarControlLoader(Application.Current.MainWindow);

                            // IsDataPopulationComplete is reset to false before the controls are
                            // added and PopulateData runs. This branch does not set it back to
                            // true.
                            RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.IsDataPopulationComplete = false;

                            // The installation, geometric and actions controls are resolved from
                            // ServiceLocator for the CBP rectangular slab.
                            SafelyAddItemToGroup(navBarGroupInstallationConditions, ServiceLocator.GetRequiredService<CBP.Installation.RectangularSlab.userControlRectangularslabInstallation>());

                            SafelyAddItemToGroup(navBarGroupGeometricConditions, ServiceLocator.GetRequiredService<UserControls.CBP.Geometric.RectangularSlab.View.userControlRectangularslabGeometric>());

                            SafelyAddItemToGroup(navBarGroupLoadConditions, ServiceLocator.GetRequiredService<UserControls.CBP.Actions.RectangularSlab.View.userControlRectangularslabActions>());

                            // Warnings and project details go in now. The calculation summary goes
                            // in only after PopulateData, through the loader.
                            SafelyAddItemToGroup(navBarGroupWarningErrors, new WarningsandErrors());
                            SafelyAddItemToGroup(navBarGroupProjectDetails, ServiceLocator.GetRequiredService<DesignSummary>());
                            // Runs before the calculation summary is added and before the preset
                            // is stored on the business object.
                            PopulateData(designPreset);

                            // The summary control type is given as a generic argument, and the
                            // loader places it in navBarCalculationSummary.
                            navBarControlLoaderByReverseSlabPage.AddControlToNavBarGroup<CBP.CalculationSummary.RectangularSlab.View.CalculationSummary_RectangularSlab>(navBarCalculationSummary);

                            // The preset is stored before the 3D slab is set up and before the
                            // calculation at the end of the branch.
                            RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedDesignPreset = designPreset;

                            // The 3D concrete slab is set up for the preset before the view model
                            // values are read.
                            CBP_Layout.Instance.Se3DConcreteSlab(designPreset);

                            // Every value below is read from the working business object, not from
                            // _rectangularSlabBusinessObjectCopy.
                            var cbpLayoutViewModel = new CBP._3DVisualModel.RectangularSlab.ViewModel.CBPLayoutViewModel();
                            cbpLayoutViewModel.ForceXAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.ForceXAxis;
                            cbpLayoutViewModel.ForceYAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.ForceYAxis;
                            cbpLayoutViewModel.ForceZAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.ForceZAxis;
                            cbpLayoutViewModel.MomentXAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.MomentXAxis;
                            cbpLayoutViewModel.MomentYAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.MomentYAxis;
                            cbpLayoutViewModel.MomentZAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.MomentZAxis;
                            // Only the four edge distances go through
                            // Utilities.GetDoubleValueOrPositiveInfinity. Forces, moments,
                            // thicknesses and profile data are copied as they are.
                            cbpLayoutViewModel.EdgeCxMinus = Utilities.GetDoubleValueOrPositiveInfinity(RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.EdgeCxMinus);
                            cbpLayoutViewModel.EdgeCxPlus = Utilities.GetDoubleValueOrPositiveInfinity(RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.EdgeCxPlus);
                            cbpLayoutViewModel.EdgeCyMinus = Utilities.GetDoubleValueOrPositiveInfinity(RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.EdgeCyMinus);
                            cbpLayoutViewModel.EdgeCyPlus = Utilities.GetDoubleValueOrPositiveInfinity(RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.EdgeCyPlus);
                            // The thicknesses, plate shape, profile type and member, standoff,
                            // rotation and location are copied one for one. Rotation fills
                            // ProfileRotation and LocationX and LocationY fill the eccentricity
                            // properties.
                            cbpLayoutViewModel.BaseMaterialThickness = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.BaseMaterialThickness;
                            cbpLayoutViewModel.BasePlateThickness = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.BasePlateThickness;
                            cbpLayoutViewModel.SelectedPlateShape = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape;
                            cbpLayoutViewModel.SelectedProfileType = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedProfileType;
                            cbpLayoutViewModel.SelectedProfileMember = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedProfileMember;
                            cbpLayoutViewModel.StandoffDistance = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.StandoffDistance;
                            cbpLayoutViewModel.ProfileRotation = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.Rotation;
                            cbpLayoutViewModel.ProfileEccentrictyX = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.LocationX;
                            cbpLayoutViewModel.ProfileEccentrictyY = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.LocationY;
                            cbpLayoutViewModel.SelectedPatternType = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedPatternType;
                            // The component names come from constants, not from the business
                            // object.
                            cbpLayoutViewModel.Component_Profile = Constants.Const_Component_Profile;
                            cbpLayoutViewModel.Component_BasePlate = Constants.Const_Component_BasePlate;
                            // SelectedHnom is the last value copied before the plate and anchor
                            // data is set up.
                            cbpLayoutViewModel.SelectedHnom = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedHnom;

                            // The global plate and anchor data is taken from
                            // _rectangularSlabBusinessObjectCopy. The grid-size lines below write
                            // both to that global reference and to the working object's
                            // PlateAndAnchorData.
                            Globals.Default.PlateAndAnchorData = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObjectCopy.PlateAndAnchorData;
                            if (Globals.Default.IsNewDesign)
                            { //To adjust the grid size according to change in the unit system.
                                // The grid size is 25.4 only when ToCurrentDesignUnit is 2 and
                                // Globals.Default.SelectedDesignPreset (not the local
                                // designPreset) is ReverseSlab or
                                // CBPRectangularSlabAdhesiveAnchors; otherwise it is 1. For
                                // example, unit 2 with global preset ReverseSlab gives 25.4, while
                                // unit 1 gives 1. A null plateData or holeData throws here.
                                Globals.Default.PlateAndAnchorData.plateData.bGridSize = Globals.Default.ToCurrentDesignUnit == 2 && (Globals.Default.SelectedDesignPreset == DesignPresets.ReverseSlab || Globals.Default.SelectedDesignPreset == DesignPresets.CBPRectangularSlabAdhesiveAnchors) ? 25.4 : 1;
                                Globals.Default.PlateAndAnchorData.holeData.bGridSize = Globals.Default.ToCurrentDesignUnit == 2 && (Globals.Default.SelectedDesignPreset == DesignPresets.ReverseSlab || Globals.Default.SelectedDesignPreset == DesignPresets.CBPRectangularSlabAdhesiveAnchors) ? 25.4 : 1;

                                // The same rule is written to the working business object, so the
                                // working object and the global data hold the same grid size
                                // whether or not they are one instance.
                                RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.bGridSize = Globals.Default.ToCurrentDesignUnit == 2 && (Globals.Default.SelectedDesignPreset == DesignPresets.ReverseSlab || Globals.Default.SelectedDesignPreset == DesignPresets.CBPRectangularSlabAdhesiveAnchors) ? 25.4 : 1;
                                RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.bGridSize = Globals.Default.ToCurrentDesignUnit == 2 && (Globals.Default.SelectedDesignPreset == DesignPresets.ReverseSlab || Globals.Default.SelectedDesignPreset == DesignPresets.CBPRectangularSlabAdhesiveAnchors) ? 25.4 : 1;

                            }

                            // Sent before CalculateRectangularSlab, so it carries the values as
                            // they stood before this calculation.
                            Messenger.Default.Send(cbpLayoutViewModel);

                            // The calculation runs only after the 3D slab and the plate and anchor
                            // data are set up.
                            RectangularSlab_BusinessLogic.Instance.CalculateRectangularSlab();
                            // The setting must be exactly the string "true". A missing key, or
                            // other text such as "True", leaves the FEA view untouched.
                            if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                            {
                                // Inside this case designPreset is always ReverseSlab, so this
                                // test always passes and only the FEAEnabled setting decides.
                                if (designPreset == DesignPresets.ReverseSlab || designPreset == DesignPresets.CBPRectangularSlabAdhesiveAnchors)
                                {
                                    // Runs only after CalculateRectangularSlab has returned.
                                    FEA.FEAOutput3D.Instance.SeFEA3DPlate(designPreset);
                                }
                            }

                            break;

                        // The SODM branch reads its 3D values from
                        // _soffitOfDeckMemberBusinessObjectCopy, but stores the preset and plate
                        // data on the working object. It makes no calculation call.
                        case DesignPresets.SODM:
                            // Reset before the controls are added, and not set back to true in
                            // this branch.
                            SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObject.IsDataPopulationComplete = false;
                            // All six groups get their controls directly, including the
                            // calculation summary, which is built with new.
                            SafelyAddItemToGroup(navBarGroupInstallationConditions, ServiceLocator.GetRequiredService<AnchorageIntoDeckMembers.SoffitOfDeckMember.Installation.View.userControlSODMInstallationView>());
                            SafelyAddItemToGroup(navBarGroupGeometricConditions, ServiceLocator.GetRequiredService<AnchorageIntoDeckMembers.SoffitOfDeckMember.Geometric.View.userControlGeometricSODM>());
                            SafelyAddItemToGroup(navBarGroupLoadConditions, ServiceLocator.GetRequiredService<AnchorageIntoDeckMembers.SoffitOfDeckMember.Actions.View.userControlActionsSODM>());
                            SafelyAddItemToGroup(navBarGroupWarningErrors, new WarningsandErrors());
                            SafelyAddItemToGroup(navBarCalculationSummary, new AnchorageIntoDeckMembers.SoffitOfDeckMember.CalculationSummary.View.userControlCalculationSummarySODM());
                            SafelyAddItemToGroup(navBarGroupProjectDetails, ServiceLocator.GetRequiredService<DesignSummary>());
                            // Runs after all six groups are filled and before the preset is stored
                            // on the business object.
                            PopulateData(designPreset);

                            //Setting the design preset for SODM

                            SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObject.SelectedDesignPreset = designPreset;
                            //3D Visual Model Call
                            userControl3DSODM.Instance.SoffitDeck3DObject(designPreset);

                            // This value holder is resolved from ServiceLocator, while the PIR,
                            // CBP and base mounted branches build theirs with new.
                            var sodmValuesTo3D = ServiceLocator.GetRequiredService<UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.ViewModel.SODMValuesTo3D>();
                            // Every value here comes from the copy object, and is read after the
                            // 3D model has been set up for the preset.
                            sodmValuesTo3D.SelectedBaseMaterialType = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedBaseMaterialType;
                            sodmValuesTo3D.Strength = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.BaseMaterialStrength;
                            sodmValuesTo3D.SelectedState = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedState;
                            sodmValuesTo3D.SelectedSpacingTension = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedSpacingTension;
                            sodmValuesTo3D.SelectedSpacingShear = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedSpacingShear;
                            sodmValuesTo3D.SelectedMethod = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedMethod;
                            sodmValuesTo3D.SelectedDirection = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedDirection;
                            sodmValuesTo3D.SelectedLocation = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedLocation;
                            sodmValuesTo3D.SelectedBaseMaterialFormType = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedBaseMaterialFormType;
                            sodmValuesTo3D.BaseMaterialThickness = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.BaseMaterialThickness;
                            // The load combination, the three forces, the combination set, the
                            // load state, the seismic conditions and the load reversals are all
                            // copied unchanged from the copy object.
                            sodmValuesTo3D.SelectedLoadcombination = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedLoadcombination;
                            sodmValuesTo3D.ForceZAxis = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.ForceZAxis;
                            sodmValuesTo3D.ForceXAxis = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.ForceXAxis;
                            sodmValuesTo3D.ForceYAxis = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.ForceYAxis;
                            sodmValuesTo3D.CombinationSet = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.CombinationSet;
                            sodmValuesTo3D.SelectedLoadState = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedLoadState;
                            sodmValuesTo3D.SelectedSeismicConditionN = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedSeismicConditionN;
                            sodmValuesTo3D.SelectedSeismicConditionV = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedSeismicConditionV;
                            sodmValuesTo3D.LoadReversalX = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.LoadReversalX;
                            sodmValuesTo3D.LoadReversalY = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.LoadReversalY;

                            // The test is on the copy, but the default is written to the working
                            // object: a single anchor at the origin and no plate data. When the
                            // copy already has data, the working object's PlateAndAnchorData is
                            // left as it is.
                            if (SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObjectCopy.PlateAndAnchorData == null)
                            {  //Initially For SODM, we assigned PlateAndAnchorData to default values. if it is empty.
                                SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObject.PlateAndAnchorData = new _2DLayoutData();
                                SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObject.PlateAndAnchorData.holeData = new AnchorHoleLayoutData();
                                SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints = new List<AnchorPoint>();
                                SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Add(new AnchorPoint() { X = 0, Y = 0, Z = 0 });

                            }

                            // The global always receives the working object's PlateAndAnchorData,
                            // whether it was just created above or was already set.
                            Globals.Default.PlateAndAnchorData = SoffitOfDeckMember_BusinessLogic.Instance._soffitOfDeckMemberBusinessObject.PlateAndAnchorData;

                            // The message is the last step before the usage counter; no
                            // calculation follows it in this branch.
                            Messenger.Default.Send(sodmValuesTo3D);

                            break;

                        // Same steps as the ReverseSlab branch, with its own loader and view
                        // model, but with no FEA step.
                        case DesignPresets.CBPRectangularSlabAdhesiveAnchors:

                            // Built with the main window and used only to add the calculation
                            // summary control.
                            NavBarControlLoader navBarControlLoaderByRCBPRectangularSlabAdhesiveAnchorsSlabPage = new NavBarControlLoader(Application.Current.MainWindow);

                            // Reset before the controls are added; not set back to true here.
                            RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.IsDataPopulationComplete = false;

                            SafelyAddItemToGroup(navBarGroupInstallationConditions, ServiceLocator.GetRequiredService<CBP.Installation.RectangularSlab.userControlRectangularslabInstallation>());

                            SafelyAddItemToGroup(navBarGroupGeometricConditions, ServiceLocator.GetRequiredService<UserControls.CBP.Geometric.RectangularSlab.View.userControlRectangularslabGeometric>());

                            SafelyAddItemToGroup(navBarGroupLoadConditions, ServiceLocator.GetRequiredService<UserControls.CBP.Actions.RectangularSlab.View.userControlRectangularslabActions>());

                            SafelyAddItemToGroup(navBarGroupWarningErrors, new WarningsandErrors());
                            SafelyAddItemToGroup(navBarGroupProjectDetails, ServiceLocator.GetRequiredService<DesignSummary>());
                            // PopulateData runs before the calculation summary is added and before
                            // the preset is stored.
                            PopulateData(designPreset);

                            // The summary goes into navBarCalculationSummary through the loader,
                            // after the data has been loaded.
                            navBarControlLoaderByRCBPRectangularSlabAdhesiveAnchorsSlabPage.AddControlToNavBarGroup<CBP.CalculationSummary.RectangularSlab.View.CalculationSummary_RectangularSlab>(navBarCalculationSummary);

                            RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedDesignPreset = designPreset;

                            // The 3D slab is set up for the preset before the view model values
                            // are read.
                            CBP_Layout.Instance.Se3DConcreteSlab(designPreset);

                            // Filled from the working business object with the same mapping as in
                            // the ReverseSlab branch, edge distances included.
                            var cbpLayoutViewModelRectangularSlabAdhesiveAnchors = new CBP._3DVisualModel.RectangularSlab.ViewModel.CBPLayoutViewModel();
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.ForceXAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.ForceXAxis;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.ForceYAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.ForceYAxis;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.ForceZAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.ForceZAxis;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.MomentXAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.MomentXAxis;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.MomentYAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.MomentYAxis;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.MomentZAxis = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.MomentZAxis;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.EdgeCxMinus = Utilities.GetDoubleValueOrPositiveInfinity(RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.EdgeCxMinus);
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.EdgeCxPlus = Utilities.GetDoubleValueOrPositiveInfinity(RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.EdgeCxPlus);
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.EdgeCyMinus = Utilities.GetDoubleValueOrPositiveInfinity(RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.EdgeCyMinus);
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.EdgeCyPlus = Utilities.GetDoubleValueOrPositiveInfinity(RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.EdgeCyPlus);
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.BaseMaterialThickness = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.BaseMaterialThickness;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.BasePlateThickness = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.BasePlateThickness;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.SelectedPlateShape = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.SelectedProfileType = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedProfileType;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.SelectedProfileMember = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedProfileMember;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.StandoffDistance = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.StandoffDistance;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.ProfileRotation = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.Rotation;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.ProfileEccentrictyX = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.LocationX;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.ProfileEccentrictyY = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.LocationY;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.SelectedPatternType = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedPatternType;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.Component_Profile = Constants.Const_Component_Profile;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.Component_BasePlate = Constants.Const_Component_BasePlate;
                            cbpLayoutViewModelRectangularSlabAdhesiveAnchors.SelectedHnom = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.SelectedHnom;

                            // The global data comes from the copy object, while the grid updates
                            // below also write to the working object's data.
                            Globals.Default.PlateAndAnchorData = RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObjectCopy.PlateAndAnchorData;
                            if (Globals.Default.IsNewDesign)
                            { //To adjust the grid size according to change in the unit system.
                                // Same rule as in the ReverseSlab branch: 25.4 when
                                // ToCurrentDesignUnit is 2 and the global preset is one of the two
                                // slab presets, otherwise 1.
                                Globals.Default.PlateAndAnchorData.plateData.bGridSize = Globals.Default.ToCurrentDesignUnit == 2 && (Globals.Default.SelectedDesignPreset == DesignPresets.ReverseSlab || Globals.Default.SelectedDesignPreset == DesignPresets.CBPRectangularSlabAdhesiveAnchors) ? 25.4 : 1;
                                Globals.Default.PlateAndAnchorData.holeData.bGridSize = Globals.Default.ToCurrentDesignUnit == 2 && (Globals.Default.SelectedDesignPreset == DesignPresets.ReverseSlab || Globals.Default.SelectedDesignPreset == DesignPresets.CBPRectangularSlabAdhesiveAnchors) ? 25.4 : 1;

                                // The working object gets the same grid size as the global data.
                                RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.bGridSize = Globals.Default.ToCurrentDesignUnit == 2 && (Globals.Default.SelectedDesignPreset == DesignPresets.ReverseSlab || Globals.Default.SelectedDesignPreset == DesignPresets.CBPRectangularSlabAdhesiveAnchors) ? 25.4 : 1;
                                RectangularSlab_BusinessLogic.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.bGridSize = Globals.Default.ToCurrentDesignUnit == 2 && (Globals.Default.SelectedDesignPreset == DesignPresets.ReverseSlab || Globals.Default.SelectedDesignPreset == DesignPresets.CBPRectangularSlabAdhesiveAnchors) ? 25.4 : 1;

                            }

                            // Sent before the calculation, so it carries the values as they stood
                            // before this calculation.
                            Messenger.Default.Send(cbpLayoutViewModelRectangularSlabAdhesiveAnchors);

                            // Last step of this branch. No FEA view follows, unlike the
                            // ReverseSlab branch.
                            RectangularSlab_BusinessLogic.Instance.CalculateRectangularSlab();

                            break;
                        // Base mounted equipment has its own try/catch that passes every
                        // exception on to the outer catch, which shows and logs it. The day count
                        // below does not run after a failure.
                        case DesignPresets.BaseMountedEquipment:
                            // Four groups (installation, geometric, warnings, project details) get
                            // their controls directly. The loads and calculation summary controls
                            // go in through the loader below.
                            try
                            {
                                // Built with the main window and used for the loads and
                                // calculation summary controls.
                                NavBarControlLoader navBarControlLoaderByWeldedTrayBracket = new NavBarControlLoader(Application.Current.MainWindow);
                                // Reset before the controls are added; not set back to true here.
                                BaseMounted.Instance._baseMountedBusinessObject.IsDataPopulationComplete = false;
                                SafelyAddItemToGroup(navBarGroupInstallationConditions, ServiceLocator.GetRequiredService<BaseMountedEquipment.BaseMounted.Installation.userControlBaseMountedInstallationView>());
                                SafelyAddItemToGroup(navBarGroupGeometricConditions, ServiceLocator.GetRequiredService<BaseMountedEquipment.BaseMounted.Geometric.userControlBaseMountedGeometricView>());
                                SafelyAddItemToGroup(navBarGroupWarningErrors, new WarningsandErrors());
                                SafelyAddItemToGroup(navBarGroupProjectDetails, ServiceLocator.GetRequiredService<DesignSummary>());
                                
                                // This first PopulateData call runs before the loads control
                                // exists.
                                PopulateData(designPreset);

                                // PopulateData for the same preset is also handed to the loader as
                                // a callback with the loads control, so that control can cause the
                                // data to be loaded again.
                                navBarControlLoaderByWeldedTrayBracket.AddControlToNavBarGroup<BaseMountedEquipment.BaseMounted.Loads.userControlBaseMountedLoadsView>(navBarGroupLoadConditions, () => { PopulateData(designPreset); });



                                // The calculation summary is the last control added, into
                                // navBarCalculationSummary.
                                navBarControlLoaderByWeldedTrayBracket.AddControlToNavBarGroup<BaseMountedEquipment.BaseMounted.CalculationSummary.View.CalculationSummary_BaseMounted>(navBarCalculationSummary);

                                // The preset is stored before the 3D model is set up and before
                                // any value below is read.
                                BaseMounted.Instance._baseMountedBusinessObject.SelectedDesignPreset = designPreset;


                                // The 3D equipment model is set up before its values are collected
                                // and sent.
                                userControl3DBME.Instance.BME3DObject(designPreset);

                                // Built with new on each change and filled only from the working
                                // business object, not from a copy.
                                var bmeValuesTo3D = new BMEValuesTo3D();
                                bmeValuesTo3D.SelectedBaseMaterialType = BaseMounted.Instance._baseMountedBusinessObject.SelectedBaseMaterialType;
                                bmeValuesTo3D.BaseMaterialStrength = BaseMounted.Instance._baseMountedBusinessObject.BaseMaterialStrength;
                                bmeValuesTo3D.PadStrength = BaseMounted.Instance._baseMountedBusinessObject.PadStrength;
                                bmeValuesTo3D.IsHouseKeepingPadChecked = BaseMounted.Instance._baseMountedBusinessObject.IsHouseKeepingPadChecked;
                                bmeValuesTo3D.SelectedState = BaseMounted.Instance._baseMountedBusinessObject.SelectedState;
                                bmeValuesTo3D.SelectedEdge = BaseMounted.Instance._baseMountedBusinessObject.SelectedEdge;
                                bmeValuesTo3D.SelectedSpacingTension = BaseMounted.Instance._baseMountedBusinessObject.SelectedSpacingTension;
                                bmeValuesTo3D.SelectedSpacingShear = BaseMounted.Instance._baseMountedBusinessObject.SelectedSpacingShear;
                                bmeValuesTo3D.IsAnchorTension = BaseMounted.Instance._baseMountedBusinessObject.IsAnchorTension;
                                bmeValuesTo3D.IsAnchorShear = BaseMounted.Instance._baseMountedBusinessObject.IsAnchorShear;
                                bmeValuesTo3D.SelectedTemperatureRange = BaseMounted.Instance._baseMountedBusinessObject.SelectedTemperatureRange;
                                bmeValuesTo3D.ShortTerm = BaseMounted.Instance._baseMountedBusinessObject.ShortTerm;
                                bmeValuesTo3D.LongTerm = BaseMounted.Instance._baseMountedBusinessObject.LongTerm;
                                bmeValuesTo3D.SelectedMethod = BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod;
                                bmeValuesTo3D.SelectedDirection = BaseMounted.Instance._baseMountedBusinessObject.SelectedDirection;
                                bmeValuesTo3D.SelectedLocation = BaseMounted.Instance._baseMountedBusinessObject.SelectedLocation;
                                bmeValuesTo3D.SelectedHoleCondition = BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition;
                                bmeValuesTo3D.IsCloslySpaced = BaseMounted.Instance._baseMountedBusinessObject.IsCloslySpaced;
                                bmeValuesTo3D.Is_EQ_Location_Rooftop = BaseMounted.Instance._baseMountedBusinessObject.Is_EQ_Location_Rooftop;
                                bmeValuesTo3D.BuildingLength = BaseMounted.Instance._baseMountedBusinessObject.BuildingLength;
                                bmeValuesTo3D.BuildingWidth = BaseMounted.Instance._baseMountedBusinessObject.BuildingWidth;
                                bmeValuesTo3D.MeanRoofHeight = BaseMounted.Instance._baseMountedBusinessObject.MeanRoofHeight;
                                bmeValuesTo3D.EquipmentElevation = BaseMounted.Instance._baseMountedBusinessObject.EquipmentElevation;
                                // SelectedBaseMaterialFormType and SelectedType are both filled
                                // from SelectedType.
                                bmeValuesTo3D.SelectedBaseMaterialFormType = BaseMounted.Instance._baseMountedBusinessObject.SelectedType;
                                bmeValuesTo3D.SelectedType = BaseMounted.Instance._baseMountedBusinessObject.SelectedType;
                                bmeValuesTo3D.BaseMaterialThickness = BaseMounted.Instance._baseMountedBusinessObject.BaseMaterialThickness;
                                bmeValuesTo3D.PadThickness = BaseMounted.Instance._baseMountedBusinessObject.PadThickness;
                                // The edge distances are copied as they are, with no infinity
                                // conversion as in the slab branches.
                                bmeValuesTo3D.EdgeCxMinus = BaseMounted.Instance._baseMountedBusinessObject.EdgeCxMinus;
                                bmeValuesTo3D.EdgeCxPlus = BaseMounted.Instance._baseMountedBusinessObject.EdgeCxPlus;
                                bmeValuesTo3D.EdgeCyMinus = BaseMounted.Instance._baseMountedBusinessObject.EdgeCyMinus;
                                bmeValuesTo3D.EdgeCyPlus = BaseMounted.Instance._baseMountedBusinessObject.EdgeCyPlus;
                                bmeValuesTo3D.SelectedPlateShape = BaseMounted.Instance._baseMountedBusinessObject.SelectedPlateShape;
                                bmeValuesTo3D.SelectedBPNumberOfSides = BaseMounted.Instance._baseMountedBusinessObject.SelectedBPNumberOfSides;
                                // Strength fills BasePlateStrength.
                                bmeValuesTo3D.BasePlateStrength = BaseMounted.Instance._baseMountedBusinessObject.Strength;
                                bmeValuesTo3D.BasePlateThickness = BaseMounted.Instance._baseMountedBusinessObject.BasePlateThickness;

                                // The equipment weight, shape, size and centre of gravity values
                                // are copied one for one.
                                bmeValuesTo3D.EquipmentWeight = BaseMounted.Instance._baseMountedBusinessObject.EquipmentWeight;
                                bmeValuesTo3D.SelectedEquipmentShape = BaseMounted.Instance._baseMountedBusinessObject.SelectedEquipmentShape;
                                bmeValuesTo3D.EquipmentHeight = BaseMounted.Instance._baseMountedBusinessObject.EquipmentHeight;
                                bmeValuesTo3D.EquipmentLength = BaseMounted.Instance._baseMountedBusinessObject.EquipmentLength;
                                bmeValuesTo3D.EquipmentWidth = BaseMounted.Instance._baseMountedBusinessObject.EquipmentWidth;
                                bmeValuesTo3D.EquipmentDiameter = BaseMounted.Instance._baseMountedBusinessObject.EquipmentDiameter;
                                bmeValuesTo3D.CGx = BaseMounted.Instance._baseMountedBusinessObject.CGx;
                                bmeValuesTo3D.CGy = BaseMounted.Instance._baseMountedBusinessObject.CGy;
                                bmeValuesTo3D.CGz = BaseMounted.Instance._baseMountedBusinessObject.CGz;
                              
                                bmeValuesTo3D.SelectedPatternType = BaseMounted.Instance._baseMountedBusinessObject.SelectedPatternType;
                                bmeValuesTo3D.SelectedLoadcombination = BaseMounted.Instance._baseMountedBusinessObject.SelectedLoadcombination;
                                bmeValuesTo3D.ForceZAxis = BaseMounted.Instance._baseMountedBusinessObject.ForceZAxis;
                                bmeValuesTo3D.ForceXAxis = BaseMounted.Instance._baseMountedBusinessObject.ForceXAxis;
                                bmeValuesTo3D.ForceYAxis = BaseMounted.Instance._baseMountedBusinessObject.ForceYAxis;
                                bmeValuesTo3D.MomentZAxis = BaseMounted.Instance._baseMountedBusinessObject.MomentZAxis;
                                bmeValuesTo3D.MomentXAxis = BaseMounted.Instance._baseMountedBusinessObject.MomentXAxis;
                                bmeValuesTo3D.MomentYAxis = BaseMounted.Instance._baseMountedBusinessObject.MomentYAxis;
                                // The critical loading and angle, combination set, load state and
                                // seismic values are copied unchanged.
                                bmeValuesTo3D.CriticalLoading = BaseMounted.Instance._baseMountedBusinessObject.CriticalLoading;
                                bmeValuesTo3D.CriticalAngle = BaseMounted.Instance._baseMountedBusinessObject.CriticalAngle;
                                bmeValuesTo3D.CombinationSet = BaseMounted.Instance._baseMountedBusinessObject.CombinationSet;
                                bmeValuesTo3D.SelectedLoadState = BaseMounted.Instance._baseMountedBusinessObject.SelectedLoadState;
                                bmeValuesTo3D.SelectedSeismicConditionN = BaseMounted.Instance._baseMountedBusinessObject.SelectedSeismicConditionN;
                                bmeValuesTo3D.SelectedSeismicConditionV = BaseMounted.Instance._baseMountedBusinessObject.SelectedSeismicConditionV;
                                bmeValuesTo3D.LoadReversalX = BaseMounted.Instance._baseMountedBusinessObject.LoadReversalX;
                                bmeValuesTo3D.LoadReversalY = BaseMounted.Instance._baseMountedBusinessObject.LoadReversalY;
                                // The sustained load, loading and anchor flags, base condition and
                                // covers finish the set; the plate and anchor layout is handled
                                // separately below.
                                bmeValuesTo3D.SustainedLoadN = BaseMounted.Instance._baseMountedBusinessObject.SustainedLoadN;
                                bmeValuesTo3D.IsShorttermLoading = BaseMounted.Instance._baseMountedBusinessObject.IsShorttermLoading;
                                bmeValuesTo3D.IsTorquedAnchor = BaseMounted.Instance._baseMountedBusinessObject.IsTorquedAnchor;
                                bmeValuesTo3D.SelectedBaseCondition = BaseMounted.Instance._baseMountedBusinessObject.SelectedBaseCondition;
                                bmeValuesTo3D.CoverBase = BaseMounted.Instance._baseMountedBusinessObject.CoverBase;
                                bmeValuesTo3D.CoverEdge = BaseMounted.Instance._baseMountedBusinessObject.CoverEdge;
                                // Defaults are used only when the working object has no plate and
                                // anchor data. Eight anchors are placed at Z = 1 on a 44 by 32
                                // rectangle: the corners at (±22, ±16) and the mid-side points at
                                // (±22, 0) and (0, ±16).
                                if (BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData == null)
                                {
                                    // The layout, its hole data and the anchor list are all
                                    // created new, so no earlier anchor points carry over.
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData = new _2DLayoutData();
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData = new AnchorHoleLayoutData();
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints = new List<AnchorPoint>();
                                    // The anchors run round the rectangle from (22, 16) down the
                                    // +X side, across the −Y side, up the −X side and back along
                                    // the +Y side.
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Add(new AnchorPoint() { X = 22, Y = 16, Z = 1 });
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Add(new AnchorPoint() { X = 22, Y = 0, Z = 1 });
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Add(new AnchorPoint() { X = 22, Y = -16, Z = 1 });
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Add(new AnchorPoint() { X = 0, Y = -16, Z = 1 });
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Add(new AnchorPoint() { X = -22, Y = -16, Z = 1 });
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Add(new AnchorPoint() { X = -22, Y = 0, Z = 1 });
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Add(new AnchorPoint() { X = -22, Y = 16, Z = 1 });
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints.Add(new AnchorPoint() { X = 0, Y = 16, Z = 1 });
                                   
                                    // The plate outline has five points at Z = 0.5, because the
                                    // first corner (24, −18) is repeated at the end to close a 48
                                    // by 36 rectangle. Each anchor therefore sits 2 units inside
                                    // the plate edge, since 24 − 22 = 2 and 18 − 16 = 2. A base
                                    // material coordinate list is created but left empty.
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.plateData = new PlateLayoutData { listPlateCoordiantes = new List<devDept.Geometry.Point3D>(), listBaseMtlCoordiantes = new List<devDept.Geometry.Point3D>() };
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.Add(new devDept.Geometry.Point3D() { X = 24, Y = -18, Z = .5 });
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.Add(new devDept.Geometry.Point3D() { X = 24, Y = 18, Z = .5 });
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.Add(new devDept.Geometry.Point3D() { X = -24, Y = 18, Z = .5 });
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.Add(new devDept.Geometry.Point3D() { X = -24, Y = -18, Z = .5 });
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.plateData.listPlateCoordiantes.Add(new devDept.Geometry.Point3D() { X = 24, Y = -18, Z = .5 });

                                }
                                // Set after the possible default, so the global data is not null
                                // at this point.
                                Globals.Default.PlateAndAnchorData = BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData;

                                //To adjust the grid size according to change in the unit system.
                                if (Globals.Default.IsNewDesign)
                                {
                                    // Only the hole grid is set, to 1, and only for a new design.
                                    // The plate grid is left as it is, and there is no unit check
                                    // as in the slab branches.
                                    BaseMounted.Instance._baseMountedBusinessObject.PlateAndAnchorData.holeData.bGridSize = 1;
                                }

                                // Sent last in this branch; there is no calculation call here.
                                Messenger.Default.Send(bmeValuesTo3D);
                            }
                            catch (Exception)
                            {
                                // The bare throw keeps the original stack trace when the exception
                                // moves on.
                                throw;
                            }
                            break;
                        // The CMU setup is left wholly to LoadUserControlsCMUWallData; nothing
                        // else in this handler is done for it besides the shared steps before and
                        // after the switch.
                        case DesignPresets.CMU:
                            LoadUserControlsCMUWallData();
                            break;

                        // A preset with no case adds no controls, but the groups have already been
                        // cleared and the usage counter below still runs.
                        default:
                            break;
                    }

                    // ConfigurationManager.AppSettings returns null for a missing key, and null is
                    // not equal to "Beta", so the counter runs unless the setting is exactly
                    // "Beta".
                    if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                    {
                        // The counter is stored under the key "DesignsCount" as a JSON list of
                        // SoftwareUsageCount entries, one for each day on which it is updated.
                        JsonDataRepository _jsonData = new JsonDataRepository(false);
                        var jsonData = _jsonData.GetJsonData("DesignsCount");
                        // One timestamp is taken, so the date comparison and the stored OpenDate
                        // use the same moment.
                        var openDate = DateTime.Now;
                        // A missing record and an empty JSON string both go to the else branch,
                        // which starts a new list.
                        if (jsonData != null && !string.IsNullOrEmpty(jsonData.JsonDataString))
                        {
                            // The whole stored list is read, changed in memory and written back as
                            // a whole.
                            DesignsCountInformation = JsonConvert.DeserializeObject<ObservableCollection<SoftwareUsageCount>>(jsonData.JsonDataString);

                            // Only the last entry is compared, and only by its date. For example,
                            // a last entry dated today with OpenCount 3 becomes 4 with its time
                            // moved to now. If the last entry is from an earlier day, or the list
                            // is empty, a new entry is added instead.
                            if (DesignsCountInformation.Count > 0 && (DesignsCountInformation.Last().OpenDate.Date == openDate.Date))
                            {
                                DesignsCountInformation.Last().OpenDate = openDate;
                                DesignsCountInformation.Last().OpenCount += 1;
                                // After either path, Globals.Default.SoftwareOpenCount equals the
                                // last entry's count.
                                Globals.Default.SoftwareOpenCount = DesignsCountInformation.Last().OpenCount;
                            }
                            else
                            {
                                // A new day's entry starts from Globals.Default.SoftwareOpenCount
                                // plus one, not from 1. For example, with SoftwareOpenCount 7 and
                                // yesterday as the last entry, today's entry is created with 8.
                                DesignsCountInformation.Add(new SoftwareUsageCount
                                {
                                    OpenDate = openDate,
                                    OpenCount = Globals.Default.SoftwareOpenCount + 1
                                });
                                Globals.Default.SoftwareOpenCount = DesignsCountInformation.Last().OpenCount;
                            }

                            // The updated list is written back under the same key, using the Id of
                            // the record read above.
                            string Default = JsonConvert.SerializeObject(DesignsCountInformation);
                            _jsonData.UpdateJsonDataForLangSettings(jsonData.Id, "DesignsCount", Default, "TORMEREX");
                        }
                        else
                        {
                            // First entry: the list holds one item whose count is
                            // SoftwareOpenCount plus one. It is saved with AddOrUpdateJson by key
                            // alone, because jsonData may be null on this path.
                            DesignsCountInformation = new ObservableCollection<SoftwareUsageCount>();
                            DesignsCountInformation.Add(new SoftwareUsageCount
                            {
                                OpenDate = openDate,
                                OpenCount = Globals.Default.SoftwareOpenCount + 1
                            });
                            Globals.Default.SoftwareOpenCount = DesignsCountInformation[0].OpenCount;
                            string Default = JsonConvert.SerializeObject(DesignsCountInformation);
                            _jsonData.AddOrUpdateJson(Default, "DesignsCount");
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Shows ex.Message in an OK-only alert box, with LocalizedText.ZalleVo as the
                    // first argument, before the error is logged.
                    MessageBox.WPFMessageBox.Show(LocalizedText.ZalleVo, ex.Message, MessageBox.WPFMessageBoxButtons.OK, MessageBox.WPFMessageBoxImage.Alert);
                    // The log entry carries the selected design method's name. If
                    // SelectedDesignMethod is null, building this dictionary throws before the
                    // rethrow is reached.
                    applicationLogger.ErrorAsync("Error while global_designPresetChange in ProjectInputInfo page in", ex, new Dictionary<string, object> {
                        {"DesignMethod", Globals.Default.SelectedDesignMethod.Name } 
                    });
                    // The bare throw passes the same exception, with its stack trace, out of the
                    // delegate after it has been shown and logged.
                    throw;
                }
            }, DispatcherPriority.Background);
        }
    }
}
