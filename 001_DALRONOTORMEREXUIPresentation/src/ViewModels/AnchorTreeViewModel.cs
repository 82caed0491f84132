/*
 * Backs the anchor tree view. It loads anchor rows from a static repository, groups them into a
 * group/type/connection-style/material/size hierarchy bound as AnchorGroups, and writes
 * calculation results back onto the matching size. Most work arrives through Messenger tokens
 * registered in the constructor: drilling-method and filter messages reload the whole tree, and
 * calculation results update one size before being sent on. The static initialize must run before
 * the masonry constructor path or a filter message, since those use the repository directly. The
 * expand and context-menu commands either set expansion flags level by level or forward the
 * clicked size.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.Messages.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorsTree.Filters.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using FilterLevel = DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree.FilterLevelDTO;
using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorGroup;
using ContextMenuOption = DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree.ContextMenuOptionDTO;
namespace DALRONO.TORMEREX.UIPresentation.ViewModels
{
    public class AnchorTreeViewModel: PropertyChangedBase
    {
        DataSet dsAnchorTree;
        /// <summary>
        /// Static, so one repository is shared by every instance. It is set by initialize, or by
        /// OnDrillingMethodReceived from the service locator if it is still null when that handler
        /// runs.
        /// </summary>
        private static IAnchorRepository _anchorRepository;
        private IApplicationLogger applicationLogger;
        private AnchorSize _selectedItem;
        /// <summary>
        /// Call before constructing with the masonry preset or before a filter message arrives,
        /// because those paths use _anchorRepository with no service-locator fallback.
        /// </summary>
        public static void initialize(IAnchorRepository anchorRepository)
        {
            _anchorRepository = anchorRepository;
        }
        public AnchorTreeViewModel(DesignPresets designPreset, IApplicationLogger logger)
        {
            // Assigned before InitializeCommands because that method logs through
            // applicationLogger at its start and end.
            applicationLogger = logger;
            InitializeCommands();
            // Each token is passed to Unregister before this instance registers its handler on it.
            // For the calculation-result token, the second key "CBPCalculationCompleted" is given
            // to both Unregister and Register.
            Messenger.Default.Unregister("AnchorTreeFilters");
            Messenger.Default.Register<AnchorTreeFilterMessage>("AnchorTreeFilters", OnAnchorTreeFilters);

            Messenger.Default.Unregister("OnDrillingMethodReceived");
            Messenger.Default.Register<Method>("OnDrillingMethodReceived", OnDrillingMethodReceived);

            Messenger.Default.Unregister("CBPCalculationResultReceivedAnchorTree", "CBPCalculationCompleted");
            Messenger.Default.Register<RectangularSlabBusinessObject>("CBPCalculationResultReceivedAnchorTree", OnCBPCalculationResultReceivedAnchorTree, "CBPCalculationCompleted");

            // Masonry only: loads rows with drilling method value 1 and publishes just group names
            // and ids as the application-wide "AnchorTreeData" resource. AnchorGroups itself is
            // not set by this branch.
            if (designPreset == DesignPresets.Masonry)
            {
                var MasonyData = _anchorRepository.GetAnchorTreeData(Globals.Default.SelectedDesignMethod.Value, Globals.Default.CurrentCulture, 1);
                var AnchorGroups = new ObservableCollection<AnchorGroup>(MasonyData.Select(dto => new AnchorGroup()
                {
                    Name = dto.AnchorGroup,
                    Value = dto.AnchorGroupId,
                }));
                Application.Current.Resources["AnchorTreeData"] = AnchorGroups;
            }

            // Applies default level 3 (groups and types open). AnchorGroups has not been assigned
            // yet in the constructor, so FilterAnchorTree finds it null and sets no flags at this
            // point.
            OnExpandCommandClick(new FilterLevel() { Name = "Expand To Family" ,Value = 3});
            // Values 1 to 5 match the switch cases in OnExpandCommandClick; each step opens one
            // more level, from all closed up to materials open so sizes show.
            ExpandTo = new ObservableCollection<FilterLevel>()
            {
                new FilterLevel() { Value = 1, Name = "Collapse All" },
                new FilterLevel() { Value = 2, Name = "Expand To Type" },
                new FilterLevel() { Value = 3, Name = "Expand To Family" },
                new FilterLevel() { Value = 4, Name = "Expand To Material/Connection Style" },
                new FilterLevel() { Value = 5, Name = "Expand To Sizing" }
            };

            // Option values are read back in OnCtxMenuClicked: 1 forwards the clicked size, 2
            // shows a message box.
            CtxMenuOptions = new ObservableCollection<ContextMenuOption>()
            {
                new ContextMenuOption{Value=1, Name= "Set Active" },
                new ContextMenuOption{Value=2, Name= "Custom Anchor" }
            };


        }
        /// <summary>
        /// Raises PropertyChanged on every set, including when the same item is assigned again.
        /// </summary>
        public AnchorSize SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }
        private ObservableCollection<FilterLevel> _expandTo;
        public ObservableCollection<FilterLevel> ExpandTo
        {
            get { return _expandTo; }
            set { _expandTo = value; RaisePropertyChanged("ExpandTo"); }
        }

        private ObservableCollection<ContextMenuOption> _ctxMenuOptions;
        public ObservableCollection<ContextMenuOption> CtxMenuOptions
        {
            get { return _ctxMenuOptions; }
            set { _ctxMenuOptions = value; RaisePropertyChanged("CtxMenuOptions"); }
        }

        private ObservableCollection<AnchorGroup> _anchorGroups;
        /// <summary>
        /// Root collection of the tree. OnDrillingMethodReceived and OnAnchorTreeFilters replace it
        /// whole rather than editing it, and each assignment raises PropertyChanged so bindings
        /// pick up the new collection.
        /// </summary>
        public ObservableCollection<AnchorGroup> AnchorGroups
        {
            get { return _anchorGroups; }
            set { _anchorGroups = value; RaisePropertyChanged("AnchorGroups"); }
        }

        private ObservableCollection<Group> _groups;
        public ObservableCollection<Group> Groups
        {
            get { return _groups; }
            set { _groups = value; RaisePropertyChanged("Groups"); }
        }
        /// <summary>
        /// Reloads the tree for the received drilling method, passing obj.Value as the method
        /// argument. The repository and logger are fetched from the service locator when still
        /// null, so this handler runs even if initialize was never called.
        /// </summary>
        private void OnDrillingMethodReceived(Method obj)
        {
            if (_anchorRepository == null) 
            { 
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            if (applicationLogger == null)
            {
                applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            }

            ObservableCollection<AnchorSize> observableCollectionAnchor = new ObservableCollection<AnchorSize>();

            // Rows come back as AnchorTreeDataView and are converted into a flat collection of
            // AnchorSize. GetAnchorGroupsData then groups those sizes into the nested AnchorGroup
            // hierarchy.
            observableCollectionAnchor = _anchorRepository.GetAnchorTreeData(Globals.Default.SelectedDesignMethod.Value, Globals.Default.CurrentCulture, obj.Value).ToObservableCollectionFromList<AnchorTreeDataView, AnchorSize>();

            AnchorGroups = observableCollectionAnchor.GetAnchorGroupsData();                   


        }

        /// <summary>
        /// Walks all five levels and sets the three output strings of each size to "0". ToList
        /// copies each level before ForEach, so the loops run over snapshots of the collections.
        /// </summary>
        private void CalculateAnchorGroupd(ref ObservableCollection<AnchorGroup> anchorGroups)
        {
            anchorGroups.ToList().ForEach(a =>
                            {
                                a.AnchorType.ToList().ForEach(b =>
                                {
                                    b.AnchorConnectionstyles.ToList().ForEach(c =>
                                    {
                                        c.AnchorMaterials.ToList().ForEach(d =>
                                        {
                                            d.AnchorSizes.ToList().ForEach(e =>
                                            {
                                                e.OutputValue1 = "0";
                                                e.OutputValue2 = "0";
                                                e.OutputValue3 = "0";
                                            });

                                        });
                                    });
                                });
                            });
        }   
        /// <summary>
        /// Rebuilds the tree from GetAnchorTreeData using design method, culture and method value
        /// 1. If anything throws, the error is logged and AnchorGroups keeps its previous
        /// collection, because the assignment is never reached.
        /// </summary>
        private void OnAnchorTreeFilters(AnchorTreeFilterMessage obj)
        {
            ObservableCollection<AnchorSize> observableCollectionAnchor = new ObservableCollection<AnchorSize>();
            try
            {
                bool showValidOnly = obj.IsShowValidOnly;

                if (obj.SelectedApplication != null)
                {
                    int applicationValue = obj.SelectedApplication.Value;
                }

                if (obj.SelectedAnchorGroup != null)
                {
                    int anchorGroupValue = obj.SelectedAnchorGroup.Value;
                }

                if (obj.SelectedAnchorType != null)
                {
                    int anchorTypeValue = obj.SelectedAnchorType.Value;
                }

                if (obj.SelectedApproval1 != null)
                {
                    int approval1Value = obj.SelectedApproval1.Value;
                }

                if (obj.SelectedApproval2 != null)
                {
                    int approval2Value = obj.SelectedApproval2.Value;
                }

                if (obj.SelectedApprovalCondition != null)
                {
                    int approvalConditionValue = obj.SelectedApprovalCondition.Value;
                }

                if (obj.SelectedAnchorStyle != null)
                {
                    int anchorStyleValue = obj.SelectedAnchorStyle.Value;
                }

                double diameterMin = obj.DiameterMinValue;
                double diameterMax = obj.DiameterMaxValue;

                double embedmentMin = obj.EmbedmentMinValue;
                double embedmentMax = obj.EmbedmentMaxValue;

                observableCollectionAnchor = _anchorRepository.GetAnchorTreeData(Globals.Default.SelectedDesignMethod.Value, Globals.Default.CurrentCulture, 1).ToObservableCollectionFromList<AnchorTreeDataView, AnchorSize>();

                AnchorGroups = observableCollectionAnchor.GetAnchorGroupsData();


            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function OnAnchorTreeFilters", ex);
            }

        }
        /// <summary>
        /// Handles a finished calculation. It locates the anchor size the result belongs to and
        /// stores the tension, shear and interaction ratios as percentages with a valid or invalid
        /// image for each. The message is then re-sent on "CBPCheckedAnchorChanged".
        /// </summary>
        private void OnCBPCalculationResultReceivedAnchorTree(RectangularSlabBusinessObject obj)
        {
            try
            {
                AnchorSize anchorSize = null;
                var anchors = new Utility.RectangularSlab.SelectedAnchorDetails();
                anchorSize = anchors.GetSelectedItemDetails(obj);




                if (anchorSize != null)
                {
                    // Ratios become percentages rounded to 2 decimals. For example, a DCR of
                    // 1.0052 gives 100.52, which is above 100 and selects the invalid image. A
                    // value of exactly 100 still counts as valid.
                    double tensionvalue1 = Math.Round(obj.result.Tension.DCR * 100, 2);
                    double shearvalue1 = Math.Round(obj.result.Shear.DCR * 100, 2);
                    double interactionValue = Math.Round(obj.result.Interaction.Interact * 100, 2);
                    anchorSize.Image1 = (tensionvalue1 > 100) ? AnchorSize._invalidImage : AnchorSize._validImage;
                    anchorSize.Image2 = (shearvalue1 > 100) ? AnchorSize._invalidImage : AnchorSize._validImage;
                    anchorSize.Image3 = (interactionValue > 100) ? AnchorSize._invalidImage : AnchorSize._validImage;


                    // Stored via double.ToString, so the text uses the current culture's decimal
                    // separator.
                    anchorSize.OutputValue3 = interactionValue.ToString();
                    anchorSize.OutputValue1 = tensionvalue1.ToString();
                    anchorSize.OutputValue2 = shearvalue1.ToString();

                }
                // The result is forwarded even when no matching anchor size is found, so listeners
                // on "CBPCheckedAnchorChanged" (the calculate-all list) always receive it.
                Messenger.Default.Send(obj, "CBPCheckedAnchorChanged");
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error while updating results to Anchor Tree: ", ex);
            }
        }

        #region Commands 

        public ICommand FilterCommand { get; set; }
        public ICommand ExpandCommand { get; set; }
        public ICommand CtxMenuCommand { get; set; }


        /// <summary>
        /// Creates all three commands before the view binds to them. The expand and context-menu
        /// commands always report that they can execute.
        /// </summary>
        private void InitializeCommands()
        {

            applicationLogger.DebugAsync("Initializing commands for AnchorTree", new Dictionary<string, object>
                {
                    ["ViewModelType"] = GetType().FullName
                });
            FilterCommand = new CustomCommand(OnFiltersLoaded, CanFilter);
            ExpandCommand = new CustomCommand(obj =>
            {
                OnExpandCommandClick(obj);
            },
            obj =>
            {
                return true;
            });
            CtxMenuCommand = new CustomCommand(obj =>
            {
                OnCtxMenuClicked(obj);
            },
            obj =>
            {
                return true;
            });

            applicationLogger.DebugAsync("Commands initialized successfully", null);
        }
        /// <summary>
        /// obj must be a SetActiveAnchor carrying the chosen menu option and the clicked size. Any
        /// other type, or null, throws, and the catch only logs it. Option 1 sends the size on
        /// "SelectedAnchorSizeFromAnchorTree", option 2 shows a message box, and other values do
        /// nothing.
        /// </summary>
        private void OnCtxMenuClicked(object obj)
        {
            try
            {
                applicationLogger.LogEvent("Anchor tree CtxMenu clicked");
                if ((int)((SetActiveAnchor)obj).ContextMenuOption.Value == 1)
                {
                    var Anchor = (((SetActiveAnchor)obj).AnchorSize);
                    if (Anchor != null)
                    {
                        Messenger.Default.Send(Anchor, "SelectedAnchorSizeFromAnchorTree");
                    }
                    else
                    {
                        applicationLogger.DebugAsync("Unable to find the Selected Anchor from Anchor Tree.");
                    }
                }
                else if ((int)((SetActiveAnchor)obj).ContextMenuOption.Value == 2)
                {
                    WPFMessageBox.Show(LocalizedText.CustomAnchorHeading, LocalizedText.ComingSoon, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function OnCtxMenuClicked", ex);
            }
        }


        private bool CanFilter(object obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the filter dialog modally, owned by the main window and centred on screen.
        /// ShowDialog blocks until the dialog closes. The icon URI is built from the application
        /// folder path.
        /// </summary>
        private void OnFiltersLoaded(object obj)
        {
            try
            {
                string imageFolderPath = DALRONO.TORMEREX.Shared.Utilities.GetApplicationFolder();
                Window newWindow = new Window()
                {
                    Content = new AnchorFilters(),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = Application.Current.MainWindow,
                    Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri(imageFolderPath + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = "Anchor Filter"
                };
                newWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function OnFiltersLoaded", ex);
            }
        }

        /// <summary>
        /// Public so the constructor and ExpandCommand share it. Anything that is not a
        /// FilterLevel, or a level outside 1 to 5, is ignored. For example, level 4 opens groups,
        /// types and connection styles but leaves materials closed, so the sizes under them stay
        /// hidden.
        /// </summary>
        public void OnExpandCommandClick(object obj)
        {
            try
            {
             applicationLogger.LogEvent("Anchor tree expand command clicked");
             if (obj is FilterLevel filterLevel)
             {
                 switch (filterLevel?.Value)
                 {
                        case 1:
                            FilterAnchorTree(isGroupExpanded: false, isTypeExpand: false, isFamilyExpand: false, isMaterialExpand: false);
                            break;
                        case 2:
                            FilterAnchorTree(isGroupExpanded: true, isTypeExpand: false, isFamilyExpand: false, isMaterialExpand: false);
                            break;
                        case 3:
                            FilterAnchorTree(isGroupExpanded: true, isTypeExpand: true, isFamilyExpand: false, isMaterialExpand: false);
                            break;
                        case 4:
                            FilterAnchorTree(isGroupExpanded: true, isTypeExpand: true, isFamilyExpand: true, isMaterialExpand: false);
                            break;
                        case 5:
                            FilterAnchorTree(isGroupExpanded: true, isTypeExpand: true, isFamilyExpand: true, isMaterialExpand: true);
                            break;
                        default:
                            break;
                    }
            }
            }
            catch (Exception ex)
            {
            applicationLogger.ErrorAsync("Error in function OnExpandCommandClick", ex);
            // Unlike the other catch blocks here, this one also shows a message box, so an
            // expansion failure reaches the user as well as the log.
            WPFMessageBox.Show(LocalizedText.Error, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Each flag controls one level, in order: groups, types, connection styles and materials.
        /// Sizes have no flag of their own. The Select calls are used only for their assignment
        /// side effects. The trailing ToList calls force those assignments to run, since deferred
        /// LINQ would otherwise set nothing.
        /// </summary>
        private void FilterAnchorTree(bool isGroupExpanded, bool isTypeExpand, bool isFamilyExpand, bool isMaterialExpand)
        {
            if(AnchorGroups != null)
            {
                AnchorGroups.Select(G => G.IsGroupExpanded = isGroupExpanded).ToList();
                AnchorGroups.Select(G => G.AnchorType.Select(T => T.IsGroupExpanded = isTypeExpand).ToList()).ToList();
                AnchorGroups.Select(G => G.AnchorType.Select(T => T.AnchorConnectionstyles.Select(S => S.IsGroupExpanded = isFamilyExpand).ToList()).ToList()).ToList();
                AnchorGroups.Select(G => G.AnchorType.Select(T => T.AnchorConnectionstyles.Select(S => S.AnchorMaterials.Select(M => M.IsGroupExpanded = isMaterialExpand).ToList()).ToList()).ToList()).ToList();
            }
        }
        #endregion


    }


}
