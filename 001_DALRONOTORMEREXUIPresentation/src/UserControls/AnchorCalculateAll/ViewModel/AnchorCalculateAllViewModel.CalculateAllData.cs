/*
 * Fills the "calculate all" anchor lists for whichever design preset is active, then restores the
 * user's checked anchors and re-enables the UI. AnchorCalculateAllData chooses a repository view
 * by preset, design type and method value, and stores the rows in AnchorSize or
 * MasterAnchorSizeForSODM. It then awaits one of the Load*Datasets methods. Each of those splits
 * the rows by AnchorGroupId and computes extra values for each group in parallel tasks. After
 * those tasks finish, it writes a version into a data file whose name depends on unit, culture and
 * preset options.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DALRONO.TORMEREX.DataAccess.IRepository;
using System;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using System.Linq;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using System.Threading.Tasks;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using System.Data;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel;
using System.Windows.Markup;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {

        #region Public Properties

        /// <summary>
        /// Entry point for the calculate-all view; being async void, callers cannot await it, so
        /// ShowLoadingPanel and CalculateButtonIsEnable are the only visible signal of progress.
        /// Every branch fetches and loads only when GetDataFromFile() returns false or calcallfile
        /// is true. The finally block runs whether or not data was reloaded, so checked selections
        /// are reapplied even when saved data was used.
        /// </summary>
        public async void AnchorCalculateAllData()
        {
           

            // Starts empty rather than null, so MasterAnchorSizeForSODM still gets an empty
            // collection if the soffit query returns null.
            var AnchorSizesforSODM = new ObservableCollection<BusinessObjects.BusinessObjects.AnchorData>();

            // The repository is resolved lazily on first use and kept in the field for later
            // calls.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            try
            {
                // The first three presets form one if/else-if chain, and BaseMounted and
                // MasonryCmuWall are tested by separate ifs after it; each test compares the same
                // enum property against a different member.
                if ((DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset) == Shared.DesignPresets.RectangularSlabAndTopOfDeck)
                {
                    // GetDataFromFile() is the left operand, so it runs every time. Its false
                    // result triggers a reload, and when it returns true a reload still happens if
                    // calcallfile is true.
                    if (GetDataFromFile() == false || calcallfile == true)
                    {
                        // The slab business object's selected method supplies the first repository
                        // argument; SelectedDesignMethod and DesignType come from the shared
                        // globals.
                        Method selectedMethod = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod;

                        // The design type name picks between the AOE and BME row views; any other
                        // name falls to the BME views.
                        if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignTypeName == "Anchorage of Equipment")
                        {
                            // Method values 3 and 38 both select the DM variant of the view; every
                            // other value uses the plain variant.
                            if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue ==3 || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView>(selectedMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                // When the query returns null, AnchorSize is left as it was, so
                                // rows from an earlier run can carry into LoadAnchorDatasets.
                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }
                            else
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEView>(selectedMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }
                        }
                        else
                        {
                            if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3 || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEDMView>(selectedMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEDMView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }
                            else
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView>(selectedMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }

                        }
                        // The loading panel is raised only after the synchronous query above. The
                        // panel therefore covers the dataset calculation, and the finally block
                        // lowers it again.
                        ShowLoadingPanel = true;
                        CalculateButtonIsEnable = false;
                        await LoadAnchorDatasets();
                    }
                }
                else if ((DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset) == Shared.DesignPresets.SoffitOfDeckMember)
                {
                    if (GetDataFromFile() == false || calcallfile == true)
                    {
                        // Soffit rows depend only on the selected design method, not on the slab's
                        // method, design type or base material.
                        var datasetresult = _anchorRepository.GetSoffitAnchorData(DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value);

                        if (datasetresult != null)
                        {
                            AnchorSizesforSODM = datasetresult.ToObservableCollectionFromList<GetSoffitAnchorDataAllView, BusinessObjects.BusinessObjects.AnchorData>();
                        }

                        // LoadSoffitDatasets reads MasterAnchorSizeForSODM rather than AnchorSize,
                        // so this assignment must come before that await.
                        MasterAnchorSizeForSODM = AnchorSizesforSODM;
                        ShowLoadingPanel = true;
                        CalculateButtonIsEnable = false;
                        await LoadSoffitDatasets();
                    }
                }
                else if ((DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset) == Shared.DesignPresets.TopOfDeckAnchor)
                {
                    if (GetDataFromFile() == false || calcallfile == true)
                    {
                        // Top of deck uses the same slab business object and the same four view
                        // choices as the RectangularSlabAndTopOfDeck branch.
                        Method selectedMethod = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod;

                        if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignTypeName == "Anchorage of Equipment")
                        {
                            if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3 || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView>(selectedMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }
                            else
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEView>(selectedMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }
                        }
                        else
                        {
                            if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3 || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEDMView>(selectedMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEDMView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }
                            else
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView>(selectedMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }
                            

                        }
                        // Unlike the RectangularSlabAndTopOfDeck branch, rows whose AnchorFamilyId
                        // is 72 are removed before the datasets are built. For example, families
                        // 10, 72 and 85 leave only 10 and 85.
                        AnchorSize = AnchorSize.Where(a => a.AnchorFamilyId != 72).ToObservableCollection();
                        ShowLoadingPanel = true;
                        CalculateButtonIsEnable = false;
                        // LoadTODMDatasets is the load step for this preset, not
                        // LoadAnchorDatasets.
                        await LoadTODMDatasets();
                    }
                }
                if ((Shared.Globals.Default.SelectedDesignPreset) == Shared.DesignPresets.BaseMounted)
                {
                    if (GetDataFromFile() == false || calcallfile == true)
                    {
                        // Base-mounted equipment takes its method from the BaseMounted business
                        // object but queries the same slab-and-deck views.
                        Method selectedMethod = BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod;

                        if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignTypeName == "Anchorage of Equipment")
                        {
                            if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3 || Shared.Globals.Default.CurrentDesignMethodValue == 38)
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView>(selectedMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEDMView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }
                            else
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEView>(selectedMethod.Value, Shared.Globals.Default.SelectedDesignMethod.Value, Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllAOEView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }
                        }
                        else
                        {
                            if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3 || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEDMView>(selectedMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEDMView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }
                            else
                            {
                                var datasetresult = _anchorRepository.GetAnchorTreeDataForRectangularSlabAndTopOfDeck<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView>(selectedMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignMethod.Value, DALRONO.TORMEREX.Shared.Globals.Default.DesignType, _baseMaterialID, false);

                                if (datasetresult != null)
                                {
                                    AnchorSize = datasetresult.ToObservableCollectionFromList<GetAnchorTreeDataForRectangularSlabAndTopOfDeckAllBMEView, BusinessObjects.BusinessObjects.AnchorData>();
                                }
                            }

                        }
                        // Applies the same family-72 exclusion as the top-of-deck branch, building
                        // the new collection through the constructor instead of
                        // ToObservableCollection.
                        AnchorSize = new ObservableCollection<BusinessObjects.BusinessObjects.AnchorData>(AnchorSize.Where(e => e.AnchorFamilyId != 72).Select(e => e));

                        ShowLoadingPanel = true;
                        CalculateButtonIsEnable = false;
                        await LoadBMEAnchorDatasets();
                    }
                }
                if ((Shared.Globals.Default.SelectedDesignPreset) == Shared.DesignPresets.MasonryCmuWall)
                {
                    if (GetDataFromFile() == false || calcallfile == true)
                    {
                        Method selectedMethod = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod;

                        // Masonry rows come from LoadMasonryAnchorResults rather than the
                        // repository; group 1 goes to MechanicalResults and group 2 to
                        // AdhesiveResults.
                        AnchorSize = LoadMasonryAnchorResults();
                        MechanicalResults = AnchorSize.Where(model => model.AnchorGroupId == 1).ToObservableCollection();
                        // LoadCMUWallAnchorDatasets rebuilds both lists from AnchorSize with the
                        // same filters, so these assignments are replaced once it runs.
                        AdhesiveResults = AnchorSize.Where(model => model.AnchorGroupId == 2).ToObservableCollection();

                        ShowLoadingPanel = true;
                        CalculateButtonIsEnable = false;
                        await LoadCMUWallAnchorDatasets();
                    }
                }
            }
            catch(Exception ex)
            {
                // Exceptions from any branch, including those rethrown by the awaited load
                // methods, are logged here and not propagated, so the finally block still resets
                // the UI.
                applicationLogger.ErrorAsync("Error at AnchorCalculateAllData(): ", ex);
            }

            finally
            {
                // Reapplies the checked anchors from each preset's business-object copy once the
                // lists have been rebuilt or read from file.
                if ((Shared.Globals.Default.SelectedDesignPreset) == Shared.DesignPresets.SoffitOfDeckMember)
                {
                    SetCheckedSoffitAnchor(_soffitOfDeckMemberBusinessObjectCopy);
                }
                else if ((Shared.Globals.Default.SelectedDesignPreset) == DALRONO.TORMEREX.Shared.DesignPresets.RectangularSlabAndTopOfDeck || Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.TopOfDeckAnchor)
                {
                    // Both slab-based presets restore their selection from the same rectangular
                    // slab copy.
                    SetCheckedSelectedAnchor(_rectangularSlabBusinessObjectCopy);
                }
                else if ((Shared.Globals.Default.SelectedDesignPreset) == Shared.DesignPresets.BaseMounted)
                {
                    SetCheckedBMEAnchor(_baseMountedBusinessObjectCopy);
                }
                else if ((Shared.Globals.Default.SelectedDesignPreset) == Shared.DesignPresets.MasonryCmuWall)
                {
                    // The flag is set before SetCheckedSelectedAnchor, so it is already true while
                    // the CMU wall selection is reapplied.
                    Shared.Globals.Default.IsCalcallSetActive = true;
                    SetCheckedSelectedAnchor(_CMUWallBusinessObjectCopy);
                }
                // Runs on success, on a logged failure and when no reload happened, so the button
                // is re-enabled on every path.
                ShowLoadingPanel = false;
                CalculateButtonIsEnable = true;
            }

        }
        /// <summary>
        /// Soffit loading uses only groups 1 (mechanical) and 3 (cast-in-place); rows with any
        /// other AnchorGroupId are left out. The two result lists are filled with extra values
        /// concurrently, and the version file is written only after both tasks finish.
        /// </summary>
        public async Task LoadSoffitDatasets()
        {
            try
            {
                MechanicalResults = MasterAnchorSizeForSODM.Where(model => model.AnchorGroupId == 1).ToObservableCollection();
                CIPResults = MasterAnchorSizeForSODM.Where(model => model.AnchorGroupId == 3).ToObservableCollection();

                // Each task receives its own collection, so the two calculations work on separate
                // lists while running at the same time.
                Task task1 = Task.Factory.StartNew(() =>
                   {
                       GetAdditionalValuesForMechanicalSoffit(MechanicalResults);
                   });
                Task task3 = Task.Factory.StartNew(() =>
                   {
                       GetAdditionalValuesForCIPSoffit(CIPResults);
                   });

                // If either task throws, awaiting WhenAll rethrows it. The catch block then logs
                // the error, and WriteVersion and LoadAnchorDataForSODMFromMasterData are skipped.
                await Task.WhenAll(task1, task3);
                string FilePath = string.Empty;
                // A design unit of 1 selects the plain file name, and any other unit selects the
                // ForMetric name. For example, with unit 1 and culture string en-US, setFilePath
                // receives SoffitAnchorCalculationsData_en-US.xml.
                if (Shared.Globals.Default.CurrentDesignUnit == 1)
                {
                    FilePath = setFilePath(@"SoffitAnchorCalculationsData_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                }
                else
                {
                    FilePath = setFilePath(@"SoffitAnchorCalculationsDataForMetric_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                }
                WriteVersion(FilePath);
                // Runs after the version write, and builds the soffit view data from
                // MasterAnchorSizeForSODM.
                LoadAnchorDataForSODMFromMasterData();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error LoadSoffitDatasets(): ", ex);
            }
        }
        /// <summary>
        /// Wraps the given anchors in an observable collection and runs the adhesive value
        /// calculation on all of them, whatever their group id. Failures are logged and not
        /// rethrown.
        /// </summary>
        public void LoadSelectedAnchorAdditionalPropertiesForMasonry(List<BusinessObjects.BusinessObjects.AnchorData> SelectedAnchors)
        {
            try
            {
                var SelectedMechRst = SelectedAnchors.ToObservableCollection();
                GetAdditionalValuesForAdhesive(SelectedMechRst);
            }
            catch(Exception ex)
            {
                applicationLogger.ErrorAsync("Error in LoadSelectedAnchorAdditionalPropertiesForMasonry():", ex);
            }
        }
        /// <summary>
        /// Splits AnchorSize into mechanical (1), adhesive (2) and cast-in-place (3) lists; rows
        /// with other group ids go into none of them. SetEmbedmentEditable runs before the three
        /// calculations start. The tasks are then awaited together, and only after that is the
        /// version written to a file named by unit, method and culture.
        /// </summary>
        public async Task LoadAnchorDatasets()
        {
            try
            {
                MechanicalResults = AnchorSize.Where(model => model.AnchorGroupId == 1).ToObservableCollection();
                AdhesiveResults = AnchorSize.Where(model => model.AnchorGroupId == 2).ToObservableCollection();
                CIPResults = AnchorSize.Where(model => model.AnchorGroupId == 3).ToObservableCollection();

                // Called before the background calculations start, so it runs before any of them.
                SetEmbedmentEditable();

                Task task1 = Task.Factory.StartNew(() =>
                {
                    GetAdditionalValuesForMechanical(MechanicalResults);
                });
                Task task2 = Task.Factory.StartNew(() =>
                {
                    GetAdditionalValuesForAdhesive(AdhesiveResults);
                });
                Task task3 = Task.Factory.StartNew(() =>
                {
                    GetAdditionalValuesForCIP(CIPResults);

                });

                // A fault in any of the three tasks surfaces here and skips the file-name
                // selection and WriteVersion, leaving the error to the catch block.
                await Task.WhenAll(task1, task2, task3);
                string FilePath = string.Empty;
                // Unit 1 uses the plain names and other units the ForMetric names. Within each,
                // method value 3 picks the CEN file, 38 the TS file and anything else the general
                // file. For example, unit 2 with method 38 and culture string en-US gives
                // AnchorCalculationsTSDataForMetric_en-US.xml.
                if (Shared.Globals.Default.CurrentDesignUnit == 1)
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                    {
                        FilePath = setFilePath(@"AnchorCalculationsCENData_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                    }
                    else if (Shared.Globals.Default.SelectedDesignMethod.Value == 38)
                    {
                        FilePath = setFilePath(@"AnchorCalculationsTSData_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                    }
                    else
                    {
                        FilePath = setFilePath(@"AnchorCalculationsData_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                    }
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                    {
                        FilePath = setFilePath(@"AnchorCalculationsCENDataForMetric_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                    }
                    else if (Shared.Globals.Default.SelectedDesignMethod.Value == 38)
                    {
                        FilePath = setFilePath(@"AnchorCalculationsTSDataForMetric_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                    }
                    else
                    {
                        FilePath = setFilePath(@"AnchorCalculationsDataForMetric_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                    }
                }
                WriteVersion(FilePath);


            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error LoadAnchorDatasets():", ex);


            }
        }

        /// <summary>
        /// CMU wall loading works with groups 1 and 2 only, and runs the mechanical masonry and
        /// adhesive calculations in parallel after SetEmbedmentEditable. The file name depends on
        /// ToCurrentDesignUnit and on the wall's grouting flag.
        /// </summary>
        public async Task LoadCMUWallAnchorDatasets()
        {
            try
            {
                MechanicalResults = AnchorSize.Where(model => model.AnchorGroupId == 1).ToObservableCollection();
                AdhesiveResults = AnchorSize.Where(model => model.AnchorGroupId == 2).ToObservableCollection();

                SetEmbedmentEditable();

                // Mechanical rows go through the masonry-specific calculation, while adhesive rows
                // share GetAdditionalValuesForAdhesive with the slab presets.
                Task task1 = Task.Factory.StartNew(() =>
                {
                    GetAdditionalValuesForMechanicalMasonry(MechanicalResults);
                });
                Task task2 = Task.Factory.StartNew(() =>
                {
                    GetAdditionalValuesForAdhesive(AdhesiveResults);
                });

                // Both calculations must complete before the version is written; if either fails,
                // the catch below logs it and no file is written.
                await Task.WhenAll(task1, task2);

                string FilePath = string.Empty;
                // The unit check reads ToCurrentDesignUnit, unlike the other load methods, which
                // read CurrentDesignUnit.
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // A grouted wall gets the GT file and an ungrouted wall the GF file. For
                    // example, unit 1, grouted, with culture string en-US gives
                    // MasonryGTAnchorCalculationsData_en-US.xml.
                    if (BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.IsMasonryGrouting)
                    {
                        FilePath = setFilePath(@"MasonryGTAnchorCalculationsData_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                    }
                    else
                    {
                        FilePath = setFilePath(@"MasonryGFAnchorCalculationsData_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                    }

                }
                else
                {
                    if (BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.IsMasonryGrouting)
                    {
                        FilePath = setFilePath(@"MasonryGTAnchorCalculationsDataForMetric_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                    }
                    else
                    {
                        FilePath = setFilePath(@"MasonryGFAnchorCalculationsDataForMetric_" + Shared.Globals.Default.CurrentCulture.ToString() + ".xml");
                    }
                }
                // The version is written to whichever of the four masonry file names was chosen
                // above.
                WriteVersion(FilePath);


            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error LoadAnchorDatasets():", ex);


            }
        }

        #endregion


    }
}
