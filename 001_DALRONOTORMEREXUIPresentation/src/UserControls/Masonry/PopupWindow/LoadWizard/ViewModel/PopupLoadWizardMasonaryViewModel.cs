/*
 * Backs a load-wizard popup for a masonry wall. It builds a list of load-combination formula
 * strings for the combination set held in _selectedLoadCombination, and seeds the user-defined and
 * custom lists with one selected, editable entry each. The apply handlers pick the chosen entry
 * from a list. The standard set is recorded in the shared MasonryCMUWall business object and
 * broadcast through Messenger. User and custom entries go to UserDefined. Other handlers write the
 * user list to an XML file, or remove an entry after a Yes/No/Cancel prompt and move the selection
 * to a neighbouring entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP.LoadWizard;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel
{
    public partial class PopupLoadWizardMasonaryViewModel: LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Part of the INotifyDataErrorInfo contract: bindings subscribe to it to learn that the
        /// validation errors for a property have changed.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        #region Event Methods

        /// <summary>
        /// Rebuilds LoadWizardLoadCombinations from _selectedLoadCombination.Value. Values 1 and 4
        /// give 16 formulas, 2 gives 8, 3, 5 and 8 give 16, 7 gives 15 and 6 gives 15. In every
        /// branch only the first formula passes true as the second argument to CreateLoadModel.
        /// CLOmega, CLf1 and CLf2 are formatted into the text when the list is built, so the list
        /// must be rebuilt to pick up a later change to them.
        /// </summary>
        public void CreateLoadDefinitions()
        {
            try
            {
                // The log call tolerates a null _selectedLoadCombination through ?., but the value
                // checks below do not: a null selection throws there, and the catch logs and
                // rethrows it.
                Logger.InfoAsync("Starting load definitions creation",
                    new Dictionary<string, object>
                    {
                        ["SelectedLoadCombinationValue"] = _selectedLoadCombination?.Value,
                        ["DesignMethod"] = Globals.Default.SelectedDesignMethod?.Value
                    });

                // A fresh collection replaces the previous one, so a value matching no branch
                // leaves an empty list rather than the previous set.
                LoadWizardLoadCombinations = new ObservableCollection<LoadWizardModel>();

                // Values 1 and 4 share exactly the same formula list.
                if (_selectedLoadCombination.Value == 1 || _selectedLoadCombination.Value == 4)
                {

                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.4 ( D + F )", true, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D + F + T ) + 1.6 ( L + H ) + 0.5 ( Lr )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D + F + T ) + 1.6 ( L + H ) + 0.5 ( S )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D + F + T ) + 1.6 ( L + H ) + 0.5 ( R )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D ) + L + 1.6 ( Lr )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D ) + L + 1.6 ( S )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D ) + L + 1.6 ( R )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D ) + 0.5 ( W ) + 1.6 ( Lr )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D ) + 0.5 ( W ) + 1.6 ( S )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D ) + 0.5 ( W ) + 1.6 ( R )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D ) + ( W ) + ( L ) + 0.5 ( Lr )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D ) + ( W ) + ( L ) + 0.5 ( S )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D ) + ( W ) + ( L ) + 0.5 ( R )", false, true));
                    // CLOmega's current text replaces {0` as the multiplier of E.
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 1.2 ( D ) + {0} ( E ) + ( L ) + 0.2 ( S )", CLOmega), false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 ( D ) + ( W ) + 1.6 ( H )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 0.9 ( D ) + {0} ( E ) + 1.6 ( H )", CLOmega), false, true));
                }
                else if (_selectedLoadCombination.Value == 2)
                {

                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.4 ( D ) + 1.7 ( L )", true, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.75 ( 1.4 ( D ) + 1.7 ( L ) ) + ( W )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.75 ( 1.4 ( D ) + 1.7 ( L ) ) + ( E )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.75 ( 1.4 ( D ) + 1.7 ( L ) ) + 1.6 ( W )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.75 ( 1.4 ( D ) + 1.7 ( L ) ) + 1.4 ( E )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.4 ( D ) + 1.7 ( L ) + 1.7 ( H )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.75 ( 1.4 ( D ) + 1.7 ( L ) ) + 1.7 ( T )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.4 ( D ) + 1.4 ( T )", false, true));
                }
                else if (_selectedLoadCombination.Value == 3 || _selectedLoadCombination.Value == 5 || _selectedLoadCombination.Value == 8)
                {

                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.4 ( D ) + 1.4 ( F )", true, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D + F ) + 1.6 ( L + H ) + 0.5 ( Lr )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D + F ) + 1.6 ( L + H ) + 0.5 ( S )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D + F ) + 1.6 ( L + H ) + 0.5 ( R )", false, true));
                    // CLf1 is placed in {0} as the factor on L; the same pattern follows in the
                    // next formulas.
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( Lr ) + {0} ( L )", CLf1), false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( S ) + {0} ( L )", CLf1), false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( R ) + {0} ( L )", CLf1), false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( Lr ) + 0.5 ( W )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( S ) + 0.5 ( W )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( R ) + 0.5 ( W )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 1.2 ( D + F ) + 1.6 ( H ) + 0.5 ( Lr ) + ( W ) + {0} ( L )", CLf1), false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 1.2 ( D + F ) + 1.6 ( H ) + 0.5 ( S ) + ( W ) + {0} ( L )", CLf1), false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 1.2 ( D + F ) + 1.6 ( H ) + 0.5 ( R ) + ( W ) + {0} ( L )", CLf1), false, true));
                    // Three placeholders are filled in order: {0} is CLf2 on S, {1} is CLOmega on
                    // E and {2} is CLf1 on L.
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 1.2 ( D + F ) + 1.6 ( H ) + {0} ( S ) + {1} ( E ) + {2} ( L )", CLf2, CLOmega, CLf1), false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 ( D ) + ( W ) + 1.6 ( H )", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 0.9 ( D + F ) + {0} ( E ) + 1.6 ( H )", CLOmega), false, true));

                }
                else if (_selectedLoadCombination.Value == 7)
                {
                    // This set uses the letters C and LXC in place of the L, F, H and T terms used
                    // by the other sets.
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.5 (C) + 1.0 (LXC) + 1.0 (S)", true, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.5 (C) + 1.0 (LXC) + 0.4 (W)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.5 (C) + 1.0 (LXC) + 1.0 (S)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.5 (C) + 1.0 (LXC) + 0.4 (W)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.5 (LXC) + 1.0 (C) + 1.0 (S)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.5 (LXC) + 1.0 (C) + 0.4 (W)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.5 (LXC) + 1.0 (C) + 1.0 (S)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.5 (LXC) + 1.0 (C) + 0.4 (W)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.5(S) + 1.0 (C) + 1.0 (LXC)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.5 (S) + 1.0 (C) + 1.0 (LXC)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.4 (W) + 1.0 (C) + 0.5 (LXC)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.4 (W) + 1.0 (C) + 0.5 (LXC)", false, true));
                    // "C7" stays literal text in the definition; nothing is substituted into it.
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + C7", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + C7", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 1.0 (D) + {0} (E)", CLOmega), false, true));
                }
                else if (_selectedLoadCombination.Value == 6)
                {
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.4 (D)", true, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.5 (L) + 1.0 (S)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.5 (L) + 0.4 (W)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.5 (L) + 1.0 (S)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.5 (L) + 0.4 (W)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.5 (S) + 1.0 (L)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.5 (S) + 0.4 (W)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.5 (S) + 1.0 (L)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.5 (S) + 0.4 (W)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.4 (W) + 0.5 (L)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 1.25 (D) + 1.4 (W) + 0.5 (S)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.4 (W) + 0.5 (L)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel("U = 0.9 (D) + 1.4 (W) + 0.5 (S)", false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 1.0 (D) + {0} (E) + 0.5 (L)", CLOmega), false, true));
                    LoadWizardLoadCombinations.Add(CreateLoadModel(string.Format("U = 1.0 (D) + {0} (E) + 0.25 (S)", CLOmega), false, true));
                }
                else
                {
                    // Any other value, including 0, leaves the list empty and disables both
                    // buttons. This method does not set them back to true in the other branches.
                    IsComponentLoadsButtonEnable = false;
                    IsApplyButtonEnable = false;
                }

                // The list is never null at this point, so the ?? 0 fallback only matters for
                // defensive logging.
                Logger.InfoAsync("Load definitions created successfully",
                    new Dictionary<string, object>
                    {
                        ["LoadCombinationsCount"] = LoadWizardLoadCombinations?.Count ?? 0,
                        ["IsComponentLoadsButtonEnabled"] = IsComponentLoadsButtonEnable,
                        ["IsApplyButtonEnabled"] = IsApplyButtonEnable
                    });
            }
            catch (Exception ex)
            {
                // The exception is rethrown, so the caller sees the failure, unlike the click
                // handlers below, which log and swallow errors.
                Logger.ErrorAsync($"Error in {nameof(CreateLoadDefinitions)}() method from LoadWizard", ex);
                throw;
            }
        }

        /// <summary>
        /// Replaces any existing user entries with a single selected, editable entry whose
        /// definition is the localized default text.
        /// </summary>
        public void CreateUserDefinedDefinitions()
        {
            Logger.InfoAsync("Entered method CreateUserDefinedDefinitions to initialize user-defined load combinations.",
                null);

            UserLoadWizardLoadCombinations = new ObservableCollection<LoadWizardModel>
            {
                new LoadWizardModel
                {
                    IsSelected = true,
                    IsReadonly = false,
                    LoadDefinition = LocalizedText.UserDefinedLoad
                }
            };
        }

        /// <summary>
        /// Replaces the custom list with a single selected, editable entry whose definition text is
        /// "D,1".
        /// </summary>
        public void CreateCustomDefinedDefinitions()
        {
            CustomLoadWizardLoadCombinations = new ObservableCollection<LoadWizardModel>();

            CustomLoadWizardLoadCombinations.Add(new LoadWizardModel()
            {
                IsSelected = true,
                IsReadonly = false,
                LoadDefinition = "D,1"
            });

        }

        /// <summary>
        /// Each time the control loads, it reruns LoadValues.
        /// </summary>
        public void OnUserControlLoaded()
        {
            LoadValues();
        }

        /// <summary>
        /// Records the chosen standard set in the shared business object under its combination Id,
        /// stores CLOmega as text, broadcasts the selected formula, hides the component grid and
        /// then closes through the cancel handler. Errors are logged and swallowed, so on failure
        /// the popup stays open.
        /// </summary>
        public void OnApplyButtonClick()
        {
            try
            {
                Logger.LogCommand("Load wizard standard combinations OnApplyButtonClick","LoadWizard",
                    "LoadWizard",new Dictionary<string, object>
                    {
                        ["SelectedLoadCombination"] = _selectedLoadCombination?.Value,
                        ["CLOmega"] = CLOmega,
                        ["LoadWizardDataCollection"] = LoadwizardDataCollection
                    });

                var ListLoadwizardDataCollectionfromBO = MasonryCMUWall.Instance._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO;

                // Drops the stored entry for the same Id before adding the new one below. The list
                // therefore keeps one entry per Id, provided it started that way, since only the
                // first match is removed. For example, applying set 3 twice replaces the Id 3
                // entry instead of duplicating it.
                if (ListLoadwizardDataCollectionfromBO.Count > 0 && ListLoadwizardDataCollectionfromBO.Any(lw => lw.Id == _selectedLoadCombination.Value))
                {
                    ListLoadwizardDataCollectionfromBO.Remove(ListLoadwizardDataCollectionfromBO.FirstOrDefault(x => x.Id == _selectedLoadCombination.Value));
                }

                // The business object holds CLOmega as a string, so it is converted here.
                MasonryCMUWall.Instance._CMUWallBusinessObject.CLOmega = CLOmega.ToString();
                // This is the first entry with IsSelected, or null if none is selected. A null is
                // still sent below.
                var selectedLoadValues = LoadWizardLoadCombinations.FirstOrDefault(i => i.IsSelected);

                MasonryCMUWall.Instance._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO.Add(new LoadWizardDataCollection
                {
                    Id = _selectedLoadCombination.Value,
                    LoadwizardDataCollection = LoadwizardDataCollection
                });

                // Messenger.Default.Send runs on a thread-pool task, so its receivers are invoked
                // off the calling thread.
                Task loadWizardDataCollection = Task.Factory.StartNew(() =>
                {
                    Messenger.Default.Send(selectedLoadValues);
                });

                // The task returned by WhenAll is not awaited, so execution continues at once
                // without waiting for the send. Exceptions thrown by the send do not reach the
                // catch below.
                Task.WhenAll(loadWizardDataCollection);

                // The component loads grid is collapsed so that it does not stay open after an
                // apply.
                if (ComponentLoadsGridVisibility == Visibility.Visible)
                {
                    ComponentLoadsGridVisibility = Visibility.Collapsed;
                }

                Logger.InfoAsync("Load values applied successfully",
                    new Dictionary<string, object>
                    {
                        ["SelectedLoadValues"] = selectedLoadValues?.LoadDefinition,
                        ["CLOmega"] = CLOmega
                    });

                // Closing goes through the cancel handler once the values have been stored and
                // sent.
                OnCancelButtonClick();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error in {nameof(OnApplyButtonClick)}() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// obj is the user-defined entry that was clicked. When obj is null, the entry currently
        /// selected in the user list is applied instead.
        /// </summary>
        public void OnApplyCtxMenuClick(object obj)
        {
            LoadWizardModel resultSelectedLoadValues;
            Logger.LogEvent("Load wizard custom resultants apply button clicked");

            // The flag is cleared before any other step, whatever the outcome of the apply.
            Globals.Default.IsLoadWizardLoaded = false;

            if (obj != null)
            {
                bool ResultCountMsg = false;
                // The cast and the lookups in this block sit outside the try, so a
                // non-LoadWizardModel argument or an entry missing from the list throws to the
                // caller.
                resultSelectedLoadValues = (LoadWizardModel)obj;
                // Counts every entry with the same definition text, the clicked entry included.
                // For example, two entries both reading "D,1" give a count of 2, which marks the
                // click as a duplicate.
                ResultCountMsg = UserLoadWizardLoadCombinations.Count(i => i.LoadDefinition == resultSelectedLoadValues.LoadDefinition) > 1 ? true : false;

                Logger.LogCommand("OnApplyCtxMenuClick", "LoadWizard", "LoadWizard",new Dictionary<string, object>
                {
                    ["SelectedLoadValues"] = resultSelectedLoadValues?.LoadDefinition,
                    ["IsDuplicate"] = ResultCountMsg
                });

                if (!ResultCountMsg)
                {
                    // Set IsSelected ot true to selected item
                    int selectedIndex = UserLoadWizardLoadCombinations.IndexOf(resultSelectedLoadValues);
                    // IndexOf returns -1 if obj is not an element of
                    // UserLoadWizardLoadCombinations, and ElementAt then throws
                    // ArgumentOutOfRangeException.
                    var output = UserLoadWizardLoadCombinations.ElementAt(selectedIndex);
                    output.IsSelected = true;
                }
                else
                {
                    // set result load values is null
                    resultSelectedLoadValues = null;
                }
            }
            else
            {
                // FirstOrDefault yields null when no user entry is selected, and that null is
                // passed on.
                resultSelectedLoadValues = UserLoadWizardLoadCombinations.FirstOrDefault<LoadWizardModel>(i => i.IsSelected);
            }

            try
            {
                // UserDefined does the actual apply; only exceptions from this call are caught and
                // logged here.
                UserDefined(resultSelectedLoadValues);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error in {nameof(OnApplyCtxMenuClick)}() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// Applies the first selected custom entry, or null if none is selected, through the same
        /// UserDefined path as the user-defined list.
        /// </summary>
        public void OnApplyCustomCombinationsButtonClick()
        {
            try
            {
                Logger.LogEvent("Load wizard custom combinations apply button clicked");

                var customSelectedLoadValues = CustomLoadWizardLoadCombinations.FirstOrDefault<LoadWizardModel>(i => i.IsSelected);
                UserDefined(customSelectedLoadValues);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error in {nameof(OnApplyCustomCombinationsButtonClick)}() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// Writes the current user-defined list as XML to UserDefinedLoads.xml under
        /// Globals.Default.EnvironmentPath, overwriting any existing file. The full path is kept in
        /// the xml field.
        /// </summary>
        public void OnImportButtonClick()
        {
            try
            {
                Logger.LogEvent("Entered OnImportButtonClick method from LoadWizard to import user-defined loads.");

                // XmlSerializer writes the public read/write members of each LoadWizardModel, so
                // only those survive in the file.
                XmlSerializer serializer = new XmlSerializer(typeof(ObservableCollection<LoadWizardModel>));

                string filename = "UserDefinedLoads.xml";

                xml = System.IO.Path.Combine(Globals.Default.EnvironmentPath, filename);

                // The StreamWriter(path) constructor truncates an existing file. Disposing the
                // writer at the end of the using block also closes it.
                using (TextWriter textWriter = new StreamWriter(xml))
                {
                    serializer.Serialize(textWriter, UserLoadWizardLoadCombinations);

                    Logger.InfoAsync("User-defined loads serialized to " + xml + " successfully.");

                    textWriter.Flush();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error in {nameof(OnImportButtonClick)}() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// obj must be a non-null LoadWizardModel; the cast and the IsSelected read happen before
        /// the try, so a bad argument throws to the caller.
        /// </summary>
        public void OnDeleteCtxMenuClick(object obj)
        {
            LoadWizardModel selectedLoadValues = (LoadWizardModel)obj;
            // Whether the entry was selected is captured before the prompt, because the selection
            // logic below depends on the state before any removal.
            bool isSelected = selectedLoadValues.IsSelected;

            try
            {
                // Cancel and No are handled alike; only Yes removes the entry.
                WPFMessageBoxResult result = WPFMessageBox.Show(LocalizedText.ZalleVo, "Are you sure you want to delete?", WPFMessageBoxButtons.YesNoCancel);

                Logger.LogCommand("OnDeleteCtxMenuClick", "LoadWizard",
                    "LoadWizard", new Dictionary<string, object>
                    {
                        ["SelectedLoadDefinition"] = selectedLoadValues.LoadDefinition,
                        ["UserLWIsselected"] = isSelected,
                        ["Result"] = result
                    });

                switch (result)
                {
                    case WPFMessageBoxResult.Cancel:
                    case WPFMessageBoxResult.No:
                        // On a cancelled delete of an unselected entry, the element whose index is
                        // the third space-separated word of the definition is marked selected. For
                        // example, a definition whose third word is "2" selects index 2. A
                        // definition with fewer than three words throws IndexOutOfRangeException,
                        // which the catch logs.
                        if (!isSelected)
                        {
                            var definitionWords = selectedLoadValues.LoadDefinition.Split(' ');
                            var output = UserLoadWizardLoadCombinations.ElementAt<LoadWizardModel>(Utilities.ToInt(definitionWords[2]));
                            output.IsSelected = true;
                        }
                        break;
                    case WPFMessageBoxResult.Yes:
                        // The index is taken before removal so that the neighbour to select can be
                        // found afterwards.
                        int selectedIndex = UserLoadWizardLoadCombinations.IndexOf(selectedLoadValues);
                        UserLoadWizardLoadCombinations.Remove(selectedLoadValues);
                        // When the deleted selected entry was the last one, the new last entry is
                        // selected. For example, with 3 entries and index 2 deleted, Count becomes
                        // 2, which equals the index, so index 1 is selected. Deleting the only
                        // entry gives Count - 1 = -1, and ElementAt throws into the catch.
                        if (isSelected && selectedIndex == UserLoadWizardLoadCombinations.Count)
                        {
                            var output = UserLoadWizardLoadCombinations.ElementAt<LoadWizardModel>(UserLoadWizardLoadCombinations.Count - 1);
                            output.IsSelected = true;
                        }
                        else if (isSelected)
                        {
                            // Otherwise the entry that slid into the removed slot is selected. For
                            // example, deleting index 0 of 3 selects the entry that was at index
                            // 1.
                            var output = UserLoadWizardLoadCombinations.ElementAt<LoadWizardModel>(selectedIndex);
                            output.IsSelected = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error in {nameof(OnDeleteCtxMenuClick)}() method from LoadWizard", ex);
            }
        }

        /// <summary>
        /// Works the same way as OnDeleteCtxMenuClick but on CustomLoadWizardLoadCombinations, with
        /// the same preconditions on obj and on the definition text.
        /// </summary>
        public void OnDeleteCustomClick(object obj)
        {
            LoadWizardModel selectedLoadValues = (LoadWizardModel)obj;
            bool isSelected = selectedLoadValues.IsSelected;

            try
            {
                WPFMessageBoxResult result = WPFMessageBox.Show(LocalizedText.ZalleVo, "Are you sure you want to delete?", WPFMessageBoxButtons.YesNoCancel);

                Logger.LogCommand("OnDeleteCustomClick", "LoadWizard",
                    "LoadWizard", new Dictionary<string, object>()
                {
                    ["SelectedLoadDefinition"] = selectedLoadValues.LoadDefinition,
                    ["UserLWIsselected"] = isSelected,
                    ["Result"] = result
                });

                switch (result)
                {
                    case WPFMessageBoxResult.Cancel:
                    case WPFMessageBoxResult.No:
                        if (!isSelected)
                        {
                            var definitionWords = selectedLoadValues.LoadDefinition.Split(' ');
                            // A custom definition such as "D,1" has no spaces, so definitionWords
                            // has a single element and indexing [2] throws; the catch logs it.
                            var output = CustomLoadWizardLoadCombinations.ElementAt<LoadWizardModel>(Utilities.ToInt(definitionWords[2]));
                            output.IsSelected = true;
                        }
                        break;
                    case WPFMessageBoxResult.Yes:
                        int selectedIndex = CustomLoadWizardLoadCombinations.IndexOf(selectedLoadValues);
                        CustomLoadWizardLoadCombinations.Remove(selectedLoadValues);
                        // As in the user-defined list, deleting the selected last entry selects
                        // the new last one, and deleting the only entry throws into the catch.
                        if (isSelected && selectedIndex == CustomLoadWizardLoadCombinations.Count)
                        {
                            var output = CustomLoadWizardLoadCombinations.ElementAt<LoadWizardModel>(CustomLoadWizardLoadCombinations.Count - 1);
                            output.IsSelected = true;
                        }
                        else if (isSelected)
                        {
                            var output = CustomLoadWizardLoadCombinations.ElementAt<LoadWizardModel>(selectedIndex);
                            output.IsSelected = true;
                        }
                        break;
                }


            }
            catch (Exception ex)
            {
                // Errors, including those raised by the index lookups above, are logged and not
                // rethrown.
                Logger.ErrorAsync($"Error in {nameof(OnDeleteCustomClick)}() method from LoadWizard", ex);
            }
        }

        #endregion 
    }

}
