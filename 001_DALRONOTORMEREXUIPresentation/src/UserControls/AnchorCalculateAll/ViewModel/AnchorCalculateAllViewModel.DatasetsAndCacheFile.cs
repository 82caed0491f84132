/*
 * Fills the anchor result collections for the design screens and keeps a version stamp in the
 * matching cached XML calculation files. GetDataFromFile builds a storage key from the design
 * preset, the unit, the design method and, for masonry, the grouting flag. It reads JSON through
 * the analytics repository, filters the anchors, and splits them by AnchorGroupId into
 * MechanicalResults, AdhesiveResults and CIPResults, which AnchorSize and the other view model
 * parts share. The Load...Datasets methods split the current AnchorSize the same way, run three
 * group routines in parallel, then stamp the file that setFilePath locates. CheckVersion later
 * compares that stamp. Failures are logged, not thrown.
 */
using DevExpress.Xpf.Docking;
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;

using System.Xml;
using Repository = DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML.Repository;
using AnchorData = BusinessObjects.BusinessObjects.AnchorData;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using AnchorGroupName = global::DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroupName;
    using ListOfDesignMethods = global::DALRONO.TORMEREX.BusinessLogic.Codes.ListOfDesignMethods;
    using AnchorFilterStatus = global::DALRONO.TORMEREX.BusinessLogic.Codes.AnchorFilterStatus;
    using AnchorBrand = global::DALRONO.TORMEREX.BusinessLogic.Codes.AnchorBrand;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        #region Methods       
        /// <summary>
        /// Load Anchor data to Datasets
        /// </summary>
        public async Task LoadTODMDatasets()
        {
            // The whole method sits in one try, so a failure in a parallel task is logged too. It
            // surfaces when WhenAll is awaited, and in that case no version stamp is written.
            try
            {
                // Get Anchor results for Mechanical        
                MechanicalResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Mechanical).ToObservableCollection();
                // Get Anchor results for Adhesive            
                AdhesiveResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Adhesive).ToObservableCollection();
                // Get Anchor results for CIP            
                CIPResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.CIP).ToObservableCollection();
                // Runs after the three group lists are rebuilt from AnchorSize and before the
                // tasks start, so it works on the freshly filtered lists.
                SetEmbedmentEditable();
                #region Tasks array
                // Each group is processed on its own thread-pool task. Every anchor has a single
                // AnchorGroupId, so no item appears in more than one of the three lists.
                System.Threading.Tasks.Task[] tasksArray =
                {
                    Task.Factory.StartNew(() =>
                    {
                        // The lambda reads the MechanicalResults property when the task runs, not
                        // when it is created. Reassigning the property in between would change
                        // which list gets processed.
                        GetAdditionalValuesForMechanical(MechanicalResults);

                    }),
                    Task.Factory.StartNew(() =>
                    {
                        GetAdditionalValuesForAdhesive(AdhesiveResults);
                    }),
                    Task.Factory.StartNew(() =>
                    {
                        GetAdditionalValuesForCIP(CIPResults);
                    })
                };

                // Resumes only after all three tasks finish. If any task threw, its exception is
                // rethrown here and lands in the catch, skipping WriteVersion.
                await Task.WhenAll(tasksArray);
                #endregion


                // CurrentDesignUnit 1 selects the English-unit file and any other value selects
                // the metric file. The culture's string form is appended, so a culture that prints
                // as en-US gives TODMAnchorCalculationsData_en-US.xml.
                string fileName = string.Empty;
                if (Globals.Default.CurrentDesignUnit == 1)
                    fileName = setFilePath("TODMAnchorCalculationsData_" + Globals.Default.CurrentCulture.ToString() + ".xml");
                else
                    fileName = setFilePath("TODMAnchorCalculationsDataForMetric_" + Globals.Default.CurrentCulture.ToString() + ".xml");

                // WriteVersion loads the file before editing it, so the file must already exist.
                // Once stamped, CheckVersion on the same path returns true.
                WriteVersion(fileName);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the returned task completes
                // normally even when loading failed.
                applicationLogger.ErrorAsync("Error LoadTODMDatasets():", ex);
            }
        }


        /// <summary>
        /// Load Anchor data to Datasets
        /// </summary>
        public async Task LoadBMEAnchorDatasets()
        {
            // Same flow as LoadTODMDatasets, but it uses the base mounted equipment routines and
            // file names.
            try
            {
                // Get Anchor results for Mechanical        
                MechanicalResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Mechanical).ToObservableCollection();
                // Get Anchor results for Adhesive            
                AdhesiveResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Adhesive).ToObservableCollection();
                // Get Anchor results for CIP            
                CIPResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.CIP).ToObservableCollection();
                // Called before the BME tasks start, on the lists just rebuilt from AnchorSize.
                SetEmbedmentEditable();
                #region Tasks array
                // As in LoadTODMDatasets, the three group lists are processed concurrently and
                // each task touches only its own list.
                System.Threading.Tasks.Task[] tasksArray =
                {
                    Task.Factory.StartNew(() =>
                    {
                        GetAdditionalValuesForMechanicalBME(MechanicalResults);

                    }),
                    Task.Factory.StartNew(() =>
                    {
                        GetAdditionalValuesForAdhesiveBME(AdhesiveResults);
                    }),
                    Task.Factory.StartNew(() =>
                    {
                        GetAdditionalValuesForCIPBME(CIPResults);
                    })
                };

                // A task exception is rethrown here and caught below, so the BME file keeps its
                // previous version stamp.
                await Task.WhenAll(tasksArray);
                #endregion


                string fileName = string.Empty;
                // Unit 1 gives BMECalculationsData_ plus the culture, and any other unit gives
                // BMECalculationsDataForMetric_ plus the culture.
                if (Globals.Default.CurrentDesignUnit == 1)
                    fileName = setFilePath("BMECalculationsData_" + Globals.Default.CurrentCulture.ToString() + ".xml");
                else
                    fileName = setFilePath("BMECalculationsDataForMetric_" + Globals.Default.CurrentCulture.ToString() + ".xml");

                // Stamps the BME cache file with the current version. A missing file makes
                // WriteVersion log an error instead of creating the file.
                WriteVersion(fileName);
            }
            catch (Exception ex)
            {
                // Logged and swallowed, like the TODM loader.
                applicationLogger.ErrorAsync("Error LoadAnchorDatasets():", ex);
            }
        }
        /// <summary>
        /// To get the anchor calculations path
        /// </summary>
        /// <param name="desiredFileName">desired file name</param>
        /// <returns>path</returns>
        public string setFilePath(string desiredFileName)
        {
            try
            {
                Repository _repository = new Repository();
                string defaultPath;
                // The path is the local application data folder, then a fixed vendor folder, then
                // the configured AppSettingsFolder, then the file name. Path.Combine only joins
                // the parts; it neither creates folders nor checks that the file exists.
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Northwind Fastening");
                defaultPath = Path.Combine(path, Globals.Default.AppSettingsFolder, desiredFileName);
                return defaultPath;
            }
            catch (Exception exc)
            {
                applicationLogger.ErrorAsync("Error occured in setFilePath : ", exc);
                // On failure an empty string is returned. WriteVersion and CheckVersion then fail
                // to load it and log their own error, and CheckVersion returns false.
                return string.Empty;
            }
        }

        /// <summary>
        /// Loads the XML file, sets or creates the VersionNumber text to the current _version, and
        /// saves the document back to the same path.
        /// </summary>
        public void WriteVersion(string fileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fileName);

                // The XPath matches a VersionNumber child of a Version element anywhere in the
                // document. SelectSingleNode returns only the first match, so only that one is
                // updated.
                XmlNode versionNode = doc.SelectSingleNode("//Version/VersionNumber");
                if (versionNode != null)
                {
                    //Update Node
                    versionNode.InnerText = _version.ToString();
                }
                else
                {
                    //Add New Node
                    XmlNode newNode = doc.CreateNode(XmlNodeType.Element, "Version", null);

                    // When no stamp exists, a new Version element holding one VersionNumber
                    // element is built. Later searches then find the stamp.
                    XmlNode versionNumberNode = doc.CreateElement("VersionNumber");
                    versionNumberNode.InnerText = _version.ToString();
                    newNode.AppendChild(versionNumberNode);

                    // Appended as the last child of the root element. A file without a root
                    // element already fails in Load.
                    doc.DocumentElement.AppendChild(newNode);
                }

                // Overwrites the same file in place. Load, parse and save errors are logged rather
                // than thrown.
                doc.Save(fileName);
            }
            catch (Exception exc)
            {
                applicationLogger.ErrorAsync("Error occured in WriteVersion : ", exc);
            }
        }

        /// <summary>
        /// Returns true only when the file loads, has a Version/VersionNumber node, and that node's
        /// text equals _version.ToString(). A missing file, invalid XML or a missing node each give
        /// false.
        /// </summary>
        public bool CheckVersion(string fileName)
        {
            try
            {
                string versionNumner = string.Empty;

                XmlDocument doc = new XmlDocument();
                doc.Load(fileName);

                XmlNode versionNode = doc.SelectSingleNode("//Version/VersionNumber");
                if (versionNode != null)
                {
                    versionNumner = versionNode.InnerText;
                    // This is ordinal string equality, so texts such as 1.0 and 1.00 count as
                    // different versions.
                    if (_version.ToString() == versionNumner)
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                applicationLogger.ErrorAsync("Error occured in CheckVersion : ", exc);
                return false;
            }
        }

        public void UnregisterMessengers()
        {
            try
            {
                // Returns early while the document container still holds an item named AnchorsTab.
                // The four subscriptions are removed only once that tab is gone.
                if (Form.DocumentConatainer.Items.FirstOrDefault((BaseLayoutItem p) => p.Name == "AnchorsTab") != null)
                    return;

                Messenger.Default.Unregister("AnchorCalculateAllViewModel5", "CBPCheckedAnchorChanged");
                Messenger.Default.Unregister("AnchorCalculateAllViewModel3", "SoffitCheckedAnchorChanged");
                Messenger.Default.Unregister("AnchorCalculateAllViewModel4", "BMECheckedAnchorChanged");
                Messenger.Default.Unregister("ChangeLanguageAnchorcalculateallRegister", "OnLanguageChange");
            }
            catch (Exception exc)
            {
                applicationLogger.ErrorAsync("Error occured in UnregisterMessengers : ", exc);
            }
        }
        /// <summary>
        /// Returns true only when the branch for the current preset finds non-empty JSON and fills
        /// the collections. It returns false when no branch succeeds or when an exception is
        /// thrown.
        /// </summary>
        public bool GetDataFromFile()
        {
            try
            {
                // The override below takes effect only when ToCurrentDesignUnit differs from both
                // TempCurrentDesignUnit and CurrentDesignUnit. For example, Current 1, To 2 and
                // Temp 1 give unit 2, but if Temp is also 2 the unit stays 1.
                int unit = Globals.Default.CurrentDesignUnit;
                LoadFile _load = new LoadFile();
                // The repository is resolved from the service locator on first use and kept in the
                // field for later calls.
                if (analyticsRepository == null)
                {
                    analyticsRepository = ServiceLocator.GetRequiredService<IAnalyticsRepository>();
                }
                if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit &&
                    Globals.Default.CurrentDesignUnit != Globals.Default.ToCurrentDesignUnit)
                {
                    unit = Globals.Default.ToCurrentDesignUnit;
                }
                // These preset checks are separate ifs. A matching preset whose JSON is missing or
                // empty falls through the remaining checks and ends at the final return false.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.AnchorCalculation)
                {
                    string fileNameKey = string.Empty;
                    if (unit == 1)//english
                    {
                        // If SelectedDesignMethod is null, this line throws and the catch returns
                        // false. The CEN and TSCalculation methods get their own keys; every other
                        // method uses the plain key.
                        if (Globals.Default.SelectedDesignMethod.Value == ((int)ListOfDesignMethods.CEN))
                        {
                            fileNameKey = "AnchorCalculationsCENData_" + Globals.Default.CurrentCulture.ToString();
                        }
                        else if (Globals.Default.SelectedDesignMethod.Value == ((int)ListOfDesignMethods.TSCalculation))
                        {
                            fileNameKey = "AnchorCalculationsTSData_" + Globals.Default.CurrentCulture.ToString();
                        }
                        else
                        {
                            fileNameKey = "AnchorCalculationsData_" + Globals.Default.CurrentCulture.ToString();
                        }
                    }
                    else
                    {
                        if (Globals.Default.SelectedDesignMethod.Value == ((int)ListOfDesignMethods.CEN))
                        {
                            // For example, metric units with CEN give the key
                            // AnchorCalculationsCENDataForMetric_ followed by the culture.
                            fileNameKey = "AnchorCalculationsCENDataForMetric_" + Globals.Default.CurrentCulture.ToString();
                        }
                        else if (Globals.Default.SelectedDesignMethod.Value == ((int)ListOfDesignMethods.TSCalculation))
                        {
                            fileNameKey = "AnchorCalculationsTSDataForMetric_" + Globals.Default.CurrentCulture.ToString();
                        }
                        else
                        {
                            fileNameKey = "AnchorCalculationsDataForMetric_" + Globals.Default.CurrentCulture.ToString();
                        }
                    }
                    // A key without a file extension is passed to the repository, unlike the XML
                    // paths that setFilePath builds.
                    var jsonData = analyticsRepository.GetJsonData(fileNameKey);
                    if (jsonData is not null && !string.IsNullOrEmpty(jsonData.JsonDataString))
                    {
                        AnchorSize = _load.DeserializeJson<ObservableCollection<AnchorData>>(jsonData.JsonDataString);
                        // Keeps every anchor whose status is not the RectangularSlab filter
                        // status. Anchors with that status are kept only when their family matches
                        // the anchor selected in the rectangular slab copy. For example, selected
                        // family 12 keeps family 12 and drops family 13.
                        AnchorSize = new ObservableCollection<AnchorData>(AnchorSize.Where(e => e.AnchorStatus != (int)AnchorFilterStatus.RectangularSlab || e.AnchorFamilyId == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchor.AnchorFamilyID));
                        if (Globals.Default.SelectedDesignMethod.Value == (int)ListOfDesignMethods.TS || Globals.Default.SelectedDesignMethod.Value == (int)ListOfDesignMethods.TSLowRise)
                        {
                            // Under the TS or TSLowRise methods, anchors with AnchorFamilyId 79
                            // are removed as well.
                            AnchorSize = new ObservableCollection<AnchorData>(AnchorSize.Where(a => a.AnchorFamilyId != 79));
                        }
                        // The JSON branches return after this split without running the per-group
                        // routines that the Load...Datasets methods run.
                        MechanicalResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Mechanical).ToObservableCollection();
                        // Get Anchor results for Adhesive            
                        AdhesiveResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Adhesive).ToObservableCollection();
                        // Get Anchor results for CIP            
                        CIPResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.CIP).ToObservableCollection();
                        SetEmbedmentEditable();
                        return true;
                    }
                }

                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    string fileNameKey = string.Empty;
                    if (unit == 1)//english
                    {
                        fileNameKey = "SoffitAnchorCalculationsData_" + Globals.Default.CurrentCulture.ToString();
                    }
                    else
                    {

                        fileNameKey = "SoffitAnchorCalculationsDataForMetric_" + Globals.Default.CurrentCulture.ToString();
                    }
                    var jsonData = analyticsRepository.GetJsonData(fileNameKey);
                    if (jsonData is not null && !string.IsNullOrEmpty(jsonData.JsonDataString))
                    {
                        // Soffit data goes into MasterAnchorSizeForSODM instead of AnchorSize. The
                        // helper below then derives the working lists from it.
                        MasterAnchorSizeForSODM = _load.DeserializeJson<ObservableCollection<AnchorData>>(jsonData.JsonDataString);
                        // An anchor is kept when its status is not SoffitOfDeckMember or its
                        // family matches the selected soffit anchor, and also when the method is
                        // null or not TS/TSLowRise, or its family is not 79. A null
                        // SelectedDesignMethod is tolerated here.
                        MasterAnchorSizeForSODM = new ObservableCollection<AnchorData>(MasterAnchorSizeForSODM.Where(e => (e.AnchorStatus != (int)AnchorFilterStatus.SoffitOfDeckMember || e.AnchorFamilyId == SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorFamilyID) && (Globals.Default.SelectedDesignMethod == null || (Globals.Default.SelectedDesignMethod.Value != (int)ListOfDesignMethods.TS && Globals.Default.SelectedDesignMethod.Value != (int)ListOfDesignMethods.TSLowRise)
                        || e.AnchorFamilyId != 79)));
                        // The helper's result is returned directly, so an empty filtered list
                        // yields false.
                        return LoadAnchorDataForSODMFromMasterData();
                    }

                }

                if (Globals.Default.SelectedDesignPreset == DesignPresets.TopOfDeckMember)
                {
                    string fileNameKey = string.Empty;
                    if (unit == 1)//english
                    {

                        fileNameKey = "TODMAnchorCalculationsData_" + Globals.Default.CurrentCulture.ToString();
                    }
                    else
                    {

                        fileNameKey = "TODMAnchorCalculationsDataForMetric_" + Globals.Default.CurrentCulture.ToString();
                    }
                    var jsonData = analyticsRepository.GetJsonData(fileNameKey);
                    if (jsonData is not null && !string.IsNullOrEmpty(jsonData.JsonDataString))
                    {
                        AnchorSize = _load.DeserializeJson<ObservableCollection<AnchorData>>(jsonData.JsonDataString);
                        // Anchors with TopOfDeckMember status are matched against the family
                        // selected in RectangularSlab.Instance's copy, the same source as the
                        // anchor calculation branch.
                        AnchorSize = new ObservableCollection<AnchorData>(AnchorSize.Where(e => e.AnchorStatus != (int)AnchorFilterStatus.TopOfDeckMember || e.AnchorFamilyId == RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedAnchor.AnchorFamilyID));
                        if (Globals.Default.SelectedDesignMethod.Value == (int)ListOfDesignMethods.TS || Globals.Default.SelectedDesignMethod.Value == (int)ListOfDesignMethods.TSLowRise)
                        {
                            AnchorSize = new ObservableCollection<AnchorData>(AnchorSize.Where(a => a.AnchorFamilyId != 79));
                        }
                        MechanicalResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Mechanical).ToObservableCollection();
                        AdhesiveResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Adhesive).ToObservableCollection();
                        CIPResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.CIP).ToObservableCollection();
                        SetEmbedmentEditable();
                        return true;
                    }
                }

                if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    string fileNameKey = string.Empty;
                    if (unit == 1)//english
                    {

                        fileNameKey = "BMECalculationsData_" + Globals.Default.CurrentCulture.ToString();
                    }
                    else
                    {

                        fileNameKey = "BMECalculationsDataForMetric_" + Globals.Default.CurrentCulture.ToString();
                    }
                    var jsonData = analyticsRepository.GetJsonData(fileNameKey);

                    if (jsonData is not null && !string.IsNullOrEmpty(jsonData.JsonDataString))
                    {
                        AnchorSize = _load.DeserializeJson<ObservableCollection<AnchorData>>(jsonData.JsonDataString);
                        // An anchor is kept when it is neither Fe brand nor BaseMountedEquipment
                        // status, or when its family matches the selected BME anchor. For example,
                        // an Fe anchor of family 5 survives only if family 5 is selected. There is
                        // no family-79 filter in this branch.
                        AnchorSize = new ObservableCollection<AnchorData>(AnchorSize.Where(e => (e.AnchorBrandId != (int)AnchorBrand.Fe && e.AnchorStatus != (int)AnchorFilterStatus.BaseMountedEquipment) || e.AnchorFamilyId == BaseMounted.Instance._baseMountedBusinessObject.SelectedAnchor.AnchorFamilyID));
                        MechanicalResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Mechanical).ToObservableCollection();
                        AdhesiveResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Adhesive).ToObservableCollection();
                        CIPResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.CIP).ToObservableCollection();
                        SetEmbedmentEditable();
                        return true;

                    }
                }

                if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
                {
                    string fileNameKey = string.Empty;
                    if (unit == 1)//english
                    {
                        // The grouting flag picks the GT key when true and the GF key when false,
                        // for both units.
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.IsMasonryGrouting)
                        {
                            fileNameKey = "MasonryGTAnchorCalculationsData_" + Globals.Default.CurrentCulture.ToString();
                        }
                        else
                        {
                            fileNameKey = "MasonryGFAnchorCalculationsData_" + Globals.Default.CurrentCulture.ToString();
                        }
                    }
                    else
                    {

                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.IsMasonryGrouting)
                        {
                            fileNameKey = "MasonryGTAnchorCalculationsDataForMetric_" + Globals.Default.CurrentCulture.ToString();
                        }
                        else
                        {
                            fileNameKey = "MasonryGFAnchorCalculationsDataForMetric_" + Globals.Default.CurrentCulture.ToString();
                        }
                    }
                    var jsonData = analyticsRepository.GetJsonData(fileNameKey);
                    // The JSON is only checked for presence. The anchors themselves come from
                    // LoadMasonryAnchorResults, not from deserializing jsonData.
                    if (jsonData is not null && !string.IsNullOrEmpty(jsonData.JsonDataString))
                    {
                        AnchorSize = LoadMasonryAnchorResults();
                        MechanicalResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Mechanical).ToObservableCollection();
                        // CIPResults is not reassigned in this branch, so it keeps whatever it
                        // held before.
                        AdhesiveResults = AnchorSize.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Adhesive).ToObservableCollection();
                        foreach (var adhesive in AdhesiveResults)
                        {
                            // Each adhesive's Embedment is reset to its InitialEmbedment as text
                            // before SetEmbedmentEditable runs.
                            adhesive.Embedment = adhesive.InitialEmbedment.ToString();
                        }
                        SetEmbedmentEditable();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error GetDataFromFile():", ex);
                return false;
            }
            // Reached when no preset matches, or when the matching branch found no JSON.
            return false;
        }
        /// <summary>
        /// Splits the master soffit list into MechanicalResults and CIPResults. AnchorSize becomes
        /// the mechanical and CIP anchors only, and AdhesiveResults is left untouched. Returns
        /// false when the master list is null or empty.
        /// </summary>
        private bool LoadAnchorDataForSODMFromMasterData()
        {
            try
            {
                if (MasterAnchorSizeForSODM != null && MasterAnchorSizeForSODM.Any())
                {
                    MechanicalResults = MasterAnchorSizeForSODM.Where(model => model.AnchorGroupId == (int)AnchorGroupName.Mechanical).ToObservableCollection();
                    CIPResults = MasterAnchorSizeForSODM.Where(p => p.AnchorGroupId == (int)AnchorGroupName.CIP).ToObservableCollection();
                    // Filtering keeps the master list's order, so AnchorSize keeps mechanical and
                    // CIP anchors interleaved as stored.
                    AnchorSize = MasterAnchorSizeForSODM.Where(x => x.AnchorGroupId == (int)AnchorGroupName.Mechanical || x.AnchorGroupId == (int)AnchorGroupName.CIP).ToObservableCollection();

                    return true;
                }
            }
            catch (Exception exc)
            {
                applicationLogger.ErrorAsync("Error occured in LoadAnchorDataForSODMFromMasterData : ", exc);
            }
            return false;
        }
        #endregion
    }
}
