/*
 * Builds the CMU wall input screen. It fills the navigation bar groups with the construction,
 * loads, warnings and project-detail controls, repairs saved fixture dimensions, populates the
 * design preset and adds the calculation summary. It then copies loads, edge distances, fixture
 * geometry, attachment and layout values into a CMUWallValuesTo3D message, makes sure
 * plate-and-anchor data exists, sends the message and runs the CMU wall calculation. Both methods
 * share state through the MasonryCMUWall singleton, which holds a working business object and a
 * copy, and the normalizer writes its repaired dimensions into both.
 */
using DevExpress;
using DevExpress.DataAccess.JsonSource.Native;
using DevExpress.Xpf;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.PdfViewer;
using DevExpress.Xpf.PdfViewer.Themes;
using DevExpress.XtraPrinting;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Converters;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.CalculationSummary.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.CalculationSummary.CMUWall.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads.CMUWall.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using UnitsNet;
using UnitsNet.Units;
using DALRONO.TORMEREX.Shared.Enums;
using static DALRONO.TORMEREX.Shared.Globals;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Path = System.IO.Path;
using VerticalAlignment = System.Windows.VerticalAlignment;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for ProjectInputInformation.xaml
    /// </summary>
    public partial class ProjectInputInformation : UserControl
    {
        /// <summary>
        /// The order of steps matters here: dimensions are normalized before PopulateData runs and
        /// before FixtureHeight and FixtureWidth are read into the 3D message, so every later step
        /// sees the repaired values.
        /// </summary>
        private void LoadUserControlsCMUWallData()
        {
            try
            {
                NavBarControlLoader navbarLoader = new NavBarControlLoader(System.Windows.Application.Current.MainWindow);
                // Marks population as incomplete on the working object before any control or data
                // is loaded.
                MasonryCMUWall.Instance._CMUWallBusinessObject.IsDataPopulationComplete = false;
                // Load Installation Condition
                SafelyAddItemToGroup(navBarGroupInstallationConditions, 
                    ServiceLocator.GetRequiredService<userControlCMUWallConstruction>());
                SafelyAddItemToGroup(navBarGroupLoadConditions,
                    ServiceLocator.GetRequiredService<userControlCMUWallActionsView>());
                // Load Warning And Error
                SafelyAddItemToGroup(navBarGroupWarningErrors, new WarningsandErrors());
                // Load Project Detail
                SafelyAddItemToGroup(navBarGroupProjectDetails, ServiceLocator.GetRequiredService<DesignSummary>());
                // Must come before PopulateData and before the fixture height and width are read
                // below; otherwise NaN or missing plate sizes from a saved design would reach the
                // 3D views and the summary.
                NormalizeSavedCMUWallFixtureDimensions();
                PopulateData(designPreset);
                // Load Calculation Summary
                navbarLoader.AddControlToNavBarGroup<CalculationSummary_CMUWall>(navBarCalculationSummary, null);
                MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedDesignPreset = designPreset;
                Masonry.VisualModel.CMUWall.View.CMUWall_Layout.Instance.Se3DConcreteSlab(designPreset);
                CMUWallValuesTo3D cmUWallValuesTo3D = new CMUWallValuesTo3D();
                // Fixture type value 3 takes the ledger load as Fx. Every other value takes
                // LoadFx, and FxLedger is still sent separately below.
                cmUWallValuesTo3D.Fx = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedFixtureType.Value == 3 ? MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFxLedger : MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFx;
                cmUWallValuesTo3D.Fy = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFy;
                cmUWallValuesTo3D.Fz = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFz;
                cmUWallValuesTo3D.Mx = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadMx;
                cmUWallValuesTo3D.My = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadMy;
                cmUWallValuesTo3D.Mz = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadMz;
                cmUWallValuesTo3D.FyLinear = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFyLinear;
                cmUWallValuesTo3D.FxLedger = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LoadFxLedger;
                cmUWallValuesTo3D.FixtureEdgeXM = DALRONO.TORMEREX.Shared.Utilities.GetDoubleValueOrPositiveInfinity(MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureEdgeXM);
                cmUWallValuesTo3D.FixtureEdgeXP = DALRONO.TORMEREX.Shared.Utilities.GetDoubleValueOrPositiveInfinity(MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureEdgeXP);
                cmUWallValuesTo3D.FixtureEdgeYM = DALRONO.TORMEREX.Shared.Utilities.GetDoubleValueOrPositiveInfinity(MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureEdgeYM);
                cmUWallValuesTo3D.FixtureEdgeYP = DALRONO.TORMEREX.Shared.Utilities.GetDoubleValueOrPositiveInfinity(MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureEdgeYP);
                cmUWallValuesTo3D.DefaultEdgeValue = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.DefaultEdgeValue;
                cmUWallValuesTo3D.IsEdgeCyPlus = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.IsEdgeCyPlus;
                cmUWallValuesTo3D.SelectedFixtureType = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedFixtureType;
                cmUWallValuesTo3D.FixtureThickness = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.FixtureThickness;
                // Height and width come from the working object, while the neighbouring fields
                // come from the copy. After normalization both objects hold the same repaired
                // dimensions.
                cmUWallValuesTo3D.FixtureHeight = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureHeight;
                cmUWallValuesTo3D.FixtureWidth = MasonryCMUWall.Instance._CMUWallBusinessObject.FixtureWidth;
                cmUWallValuesTo3D.SelectedAttachmentType = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAttachmentType;
                cmUWallValuesTo3D.SelectedAttachmentSize = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedAttachmentSize;
                cmUWallValuesTo3D.Rotation = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.Rotation;
                cmUWallValuesTo3D.LocationX = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LocationX;
                cmUWallValuesTo3D.LocationY = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.LocationY;
                cmUWallValuesTo3D.AnchorRotation = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.AnchorRotation;
                cmUWallValuesTo3D.SelectedLayoutPattern = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedLayoutPattern;
                cmUWallValuesTo3D.EccentricityX = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.EccentricityX;
                cmUWallValuesTo3D.EccentricityY = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.EccentricityY;
                cmUWallValuesTo3D.SelectedHnom = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedHnom;
                // The global plate data is taken from the copy first. If the copy has none, a
                // default layout is built on the working object and published in its place.
                Globals.Default.PlateAndAnchorData = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.PlateAndAnchorData;
                if (MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.PlateAndAnchorData == null)
                {
                    int ToCurrentDesignUnit = Globals.Default.ToCurrentDesignUnit;
                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData = new _2DLayoutData();
                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.holeData = new AnchorHoleLayoutData();
                    // The default layout has a single anchor point offset by the fixture thickness
                    // along negative Y. For example, a thickness of 0.5 gives the point (0, -0.5,
                    // 0).
                    MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData.holeData.listAnchorPoints = new List<AnchorPoint>() { new AnchorPoint() {X= 0, Y = -cmUWallValuesTo3D.FixtureThickness, Z = 0 } };
                    Globals.Default.PlateAndAnchorData = MasonryCMUWall.Instance._CMUWallBusinessObject.PlateAndAnchorData;
                }
                // The message is sent only after every field and the global plate data are set,
                // and the calculation runs after that.
                Messenger.Default.Send(cmUWallValuesTo3D);
                MasonryCMUWall.Instance.CalculateCMUWall();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. Controls already added to navigation
                // groups before a failure stay in place.
                applicationLogger.ErrorAsync("Error while LoadUserControlsCMUWallData in ProjectInputInfo page in", ex);
            }
        }

        /// <summary>
        /// If existing database designs reached selection summary with null/NaN dimensions
        /// (for example, Engineering Manager opening an Installer's design), recover the
        /// saved plate dimensions before displaying the 3D views or project summary.
        /// </summary>
        private static void NormalizeSavedCMUWallFixtureDimensions()
        {
            // Both objects are read once from the singleton. The repaired values are written back
            // to both at the end.
            var cmuWallBusinessObject = MasonryCMUWall.Instance._CMUWallBusinessObject;
            var cmuWallBusinessObjectCopy = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy;

            // Returns early for a new design, a null working object, a null copy or a fixture type
            // other than 2 (a null copy makes the comparison false). It also returns when both
            // dimensions are already finite and positive. Because && binds tighter than ||, a
            // height of 6 with a NaN width still falls through to the repair.
            if (Globals.Default.IsNewDesign ||
                cmuWallBusinessObject == null ||
                cmuWallBusinessObjectCopy?.SelectedFixtureType?.Value != 2 ||
                IsFinitePositive(cmuWallBusinessObjectCopy.FixtureHeight) &&
                IsFinitePositive(cmuWallBusinessObjectCopy.FixtureWidth))
            {
                return;
            }

            // These reads are replaced, because the call below assigns both out parameters whether
            // it succeeds or not.
            double fixtureHeight = cmuWallBusinessObjectCopy.FixtureHeight;
            double fixtureWidth = cmuWallBusinessObjectCopy.FixtureWidth;

            // Null when no fixture location is selected. It is passed to the calculator as is.
            int? fixtureLocation = cmuWallBusinessObjectCopy.SelectedFixtureLocation?.Value;

            // The plate coordinate list may be null when plate data or its plate section is
            // missing. On success, the calculator's height and width are used without further
            // checks.
            if (!CMUWallFixtureDimensionCalculator.TryGetFixtureDimensions(
                    cmuWallBusinessObjectCopy.PlateAndAnchorData?.plateData?.listPlateCoordiantes,
                    fixtureLocation,
                    out fixtureHeight,
                    out fixtureWidth))
            {
                // A design unit value of 2 selects 203.2 and any other value selects 8. Each
                // dimension is then replaced only if it is not finite and positive.
                double fallbackDimension = Globals.Default.ToCurrentDesignUnit == 2
                    ? 203.2d
                    : 8d;

                // Each dimension is checked on its own. With a height of 10 and a NaN width in a
                // non-2 unit, the height stays 10 and the width becomes 8.
                if (!IsFinitePositive(fixtureHeight))
                {
                    fixtureHeight = fallbackDimension;
                }

                if (!IsFinitePositive(fixtureWidth))
                {
                    fixtureWidth = fallbackDimension;
                }
            }

            // Both objects get the same values, so code reading either one agrees. The 3D message
            // above reads height and width from the working object.
            cmuWallBusinessObject.FixtureHeight = fixtureHeight;
            cmuWallBusinessObject.FixtureWidth = fixtureWidth;
            cmuWallBusinessObjectCopy.FixtureHeight = fixtureHeight;
            cmuWallBusinessObjectCopy.FixtureWidth = fixtureWidth;
        }

        /// <summary>
        /// Rejects NaN, both infinities, zero and negative values.
        /// </summary>
        private static bool IsFinitePositive(double value)
            => IsFinite(value) && value > 0d;

        private static bool IsFinite(double value)
            => !double.IsNaN(value) && !double.IsInfinity(value);

        private void SetSingleInstanceProjectTypesToNull()
        {
        }
    }
}
