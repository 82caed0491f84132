using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using Rows = DALRONO.TORMEREX.UIPresentation.ExtensionMethods;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor;
using Microsoft.Extensions.DependencyInjection;
using AnchorData = BusinessObjects.BusinessObjects.AnchorData;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// Services built as App builds them (its collection, the business-logic registrations, the
    /// conventions), AutoMapper initialised as at start-up, and a copy of the shipped Lookups.db
    /// where Globals points before the first connection string is built.
    /// </summary>
    internal static class ProgramFixture
    {
        private static readonly object Gate = new object();
        private static string folder;

        public static void Start()
        {
            lock (Gate)
            {
                bool first = folder == null;
                if (first)
                {
                    folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tormerex-sdf-" + Guid.NewGuid().ToString("N"))).FullName;
                    File.Copy(Path.Combine(AppContext.BaseDirectory, "SDF", "Lookups.db"), Path.Combine(folder, "Lookups.db"));
                    // A hole condition without a picture (ImageID 0) is given the placeholder file drawn by System.Drawing,
                    // which this host lacks (the list came back empty); in this copy they name a picture Lookups.db has not.
                    using var db = new System.Data.SQLite.SQLiteConnection($@"Data Source=""{Path.Combine(folder, "Lookups.db")}"";Version=3;");
                    db.Open();
                    new System.Data.SQLite.SQLiteCommand("UPDATE [vw_HoleConditions_AllCultures] SET ImageID = 1000 + Value", db).ExecuteNonQuery();
                }
                // Tests of other parts point these statics elsewhere (their own folders, a container
                // without the business logic, the masonry switch); every start puts the program's back.
                Globals.Default.SdfFilePath = folder;
                // MainWindow points this at the user's documents; saved designs go there.
                Globals.Default.AppSettingsFolderPath = folder;
                if (first || ServiceLocator.GetService<DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab>() == null)
                {
                    InitializeServices();
                }
                if (CommonDBHelper.ConnString?.Contains(folder) != true)
                {
                    CommonDBHelper.ConnString = $@"Data Source=""{Path.Combine(folder, "Lookups.db")}"";Version=3;";
                }
                if (first)
                {
                    AutoMapperConfiguration.Initialize();
                }
                // The program's app.config switches the masonry module on; the test host has no such file.
                var settings = System.Configuration.ConfigurationManager.AppSettings;
                typeof(System.Collections.Specialized.NameObjectCollectionBase)
                    .GetProperty("IsReadOnly", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(settings, false);
                settings["IsMasonryModuleEnabled"] = "true";
            }
        }

        private static void InitializeServices()
        {
            var services = new ServiceCollection();
            services.ConfigureBusinessLogicServices();
            ServiceLocator.Initialize(ServiceConfigurator.BuildServiceProvider(additionalServices: services));
        }

        /// <summary>
        /// Opens a start template of Lookups.db as the start screen does: the design method chosen there
        /// (ACI 318-19 unless given; values from vw_LoadDesignMethods_AllCultures), in US customary units unless given.
        /// </summary>
        public static void OpenTemplate(string name, int designUnit = 1, int designMethod = 40, string designMethodName = "ACI 318-19")
        {
            Start();
            Globals.Default.SelectedDesignMethod = new DALRONO.TORMEREX.BusinessObject.DesignMethod { Value = designMethod, Name = designMethodName };
            Globals.Default.CurrentDesignMethodValue = designMethod;
            Globals.Default.CurrentDesignMethodName = designMethodName;
            Globals.Default.ToCurrentDesignUnit = Globals.Default.CurrentDesignUnit = designUnit;
            // A new design keeps the method chosen on the start screen (not the template's).
            Globals.Default.IsNewDesign = true;
            StartupProjectMessageHelper.Instance.FileOpen(name, new DesignUnit { Value = designUnit }, true);
        }

        /// <summary>
        /// What the PIR insert selector does when the anchor reaches it (a pick, or the unit switch handing it on): the
        /// adhesive's bar materials, LoadAllInsertMaterialForPIR's rows passed through its unit conversion (their
        /// picture, read by System.Drawing, cannot be loaded here), the one named, then the size named from its sizes.
        /// </summary>
        public static (InsertMaterial Material, InsertSize Size) PIRBar(int anchorFamilyId, string material, string size)
        {
            var rows = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.DataAccess.IRepository.IOpenLibraryRepository>().LoadAllInsertMaterialForPIR(anchorFamilyId)
                .Select(item => new InsertMaterial { FamilyID = item.FamilyId, ProductMaterial = item.ProductMaterial, MaterialYield = item.MaterialYield, AnchorFamilyName = item.AnchorFamilyName });
            var picked = Utilities.ToObservableCollectionFromList<InsertMaterial, InsertMaterial>(rows.ToList()).Single(m => m.ProductMaterial == material);
            return (picked, InsertSize.LoadAllInsertSize(picked).Single(s => s.DisplayNominalDiameter == size));
        }

        /// <summary>
        /// Opens a CMU wall template and calculates it as the screens set up a new wall: grouted, cracked,
        /// closed-end units of the second size, one anchor without a plate outline, the loads Fz and Fy.
        /// </summary>
        public static DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall CalculateWall(string template, double fz, double fy, int designUnit = 1)
        {
            OpenTemplate(template, designUnit);
            var wall = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance;
            var b = wall._CMUWallBusinessObject;
            b.IsMasonryGrouting = b.IsMasonryCracking = true;
            b.SelectedMasonryUnitForm = DALRONO.TORMEREX.BusinessLogic.Models.MasonryUnitForm.GetUnitFormTypes().First(t => t.Value == 1);
            b.SelectedMasonryUnitSize = MasonryUnitSize.GetUnitSizeTypes().First(t => t.Value == 2);
            b.PlateAndAnchorData = new _2DLayoutData { holeData = new AnchorHoleLayoutData { listAnchorPoints = new() { new AnchorPoint() } } };
            Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            Globals.Default.IsPlateExtendsConcrete = false;
            b.LoadFz = fz;
            b.LoadFy = fy;
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            wall.CalculateCMUWall();
            return wall;
        }

        /// <summary>
        /// The masonry anchor selector of the open CMU wall as its constructor and screen set it up (logger, repository, the wall's
        /// method, its messages, loaded), its products the mechanical masonry anchors LoadProducts reads, without the gallery
        /// pictures, which System.Drawing cannot draw here.
        /// </summary>
        public static userControlAnchorSelectorViewModelMasonry MasonryAnchorSelector()
        {
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            var selector = (userControlAnchorSelectorViewModelMasonry)RuntimeHelpers.GetUninitializedObject(typeof(userControlAnchorSelectorViewModelMasonry));
            typeof(DALRONO.TORMEREX.UIPresentation.Base.LoggingViewModelBase).GetField("Logger", own).SetValue(selector, ServiceLocator.GetRequiredService<IApplicationLogger>());
            var anchors = userControlAnchorSelectorViewModelMasonry._anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            var method = selector.SelectedMethod = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod;
            selector.Anchors = new System.Collections.ObjectModel.ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily>(
                anchors.GetMechanicalAnchorsForMasonry(method.Value, Globals.Default.SelectedDesignMethod.Value, Globals.Default.CurrentCulture).Select(a =>
                    new DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily { AnchorFamilyID = a.AnchorFamilyID, AnchorGroupId = a.AnchorGroupID, AnchorTypeID = a.AnchorTypeID, AnchorStatus = a.AnchorStatus }));
            typeof(userControlAnchorSelectorViewModelMasonry).GetMethod("InitializeMessanger", own).Invoke(selector, null);
            selector.previousSelectedAnchorSize = string.Empty;
            selector._isInitialLoad = true;
            return selector;
        }

        /// <summary>
        /// The calculate-all view model of the open soffit, top-of-deck or CMU wall design, set up as its
        /// constructor sets it (logger, repository, base material, the design to calculate on; its
        /// field initialisers look up the main window, which WPF cannot give here), with the rows
        /// AnchorCalculateAllData loads from Lookups.db and their catalogue properties.
        /// </summary>
        public static AnchorCalculateAllViewModel CalculateAll()
        {
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            var vm = (AnchorCalculateAllViewModel)RuntimeHelpers.GetUninitializedObject(typeof(AnchorCalculateAllViewModel));
            typeof(AnchorCalculateAllViewModel).GetField("applicationLogger", own).SetValue(vm, ServiceLocator.GetRequiredService<IApplicationLogger>());
            typeof(AnchorCalculateAllViewModel).GetField("_baseMaterialID", own).SetValue(vm, Globals.Default.BaseMaterialId);
            typeof(AnchorCalculateAllViewModel).GetMethod("ResetAnchorForce", own).Invoke(vm, null);
            var anchors = AnchorCalculateAllViewModel._anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            // A slab's or equipment's tree rows, read through the view T.
            System.Collections.ObjectModel.ObservableCollection<AnchorData> Tree<T>(int method) where T : class =>
                Rows.ToObservableCollectionFromList<T, AnchorData>(anchors.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<T>(
                    method, Globals.Default.SelectedDesignMethod.Value, Globals.Default.DesignType, Globals.Default.BaseMaterialId));
            if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
            {
                vm.MasterAnchorSizeForSODM = Rows.ToObservableCollectionFromList<GetSoffitAnchorDataAllView, AnchorData>(
                    anchors.GetSoffitAnchorData(Globals.Default.SelectedDesignMethod.Value));
                vm.LoadSoffitDatasets().Wait();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
            {
                typeof(AnchorCalculateAllViewModel).GetField("_designM", own).SetValue(vm, new DALRONO.TORMEREX.Data.Models.Conditions.DesignCondition());
                vm.AnchorSize = (System.Collections.ObjectModel.ObservableCollection<AnchorData>)typeof(AnchorCalculateAllViewModel).GetMethod("LoadMasonryAnchorResults", own).Invoke(vm, null);
                vm.LoadCMUWallAnchorDatasets().Wait();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMounted)
            {
                // The equipment's rows: the AOE views (the DM one for EN 1992-4 and AS 5216).
                int method = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value;
                vm.AnchorSize = Globals.Default.CurrentDesignMethodValue is 3 or 38
                    ? Tree<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView>(method)
                    : Tree<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEView>(method);
                vm.LoadBMEAnchorDatasets().Wait();
            }
            else
            {
                // EN 1992-4 and AS 5216 designs read the DM view.
                int method = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value;
                vm.AnchorSize = Globals.Default.CurrentDesignMethodValue is 3 or 38
                    ? Tree<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEDMView>(method)
                    : Tree<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView>(method);
                vm.LoadTODMDatasets().Wait();
            }
            return vm;
        }
    }
}
