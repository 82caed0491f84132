/*
 * Turns the component loads entered in the masonry load wizard into factored load-combination rows
 * and records them under the selected combination code. The Update handler runs the steps in a
 * fixed order. It removes the stored list entry for the current code, calls
 * CalculateLoadCombinations, puts LoadwizardDataCollection into MasonryCMUWall.Instance's
 * dictionary, runs CalculateCustomCombinations, adds a fresh list entry and then moves the tab.
 * CalculateLoadCombinations picks one formula set from the value of _selectedLoadCombination. It
 * walks LoadWizardLoadCombinations in order, so the n-th existing row receives the n-th formula of
 * that set. The rows are changed in place and gathered, with CLf1, CLf2 and CLOmega, onto
 * LoadwizardDataCollection, which the handler then stores.
 */
using Microsoft.Win32;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP.LoadWizard;
using DALRONO.TORMEREX.DataAccess.Repository;
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Shared;
using System.Windows;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using FontAwesome.WPF;
using Image = System.Windows.Controls.Image;
using DevExpress.Xpf.Core;
using Window = System.Windows.Window;
using static DALRONO.TORMEREX.Shared.Utilities;

using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry;
using DevExpress.Xpf.Grid;

using DALRONO.TORMEREX.UIPresentation.Base;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel
{
    public partial class PopupLoadWizardMasonaryViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Handles the wizard's next or update action. obj is the command parameter, and it only
        /// matters at the end, where it decides the tab that opens next. The steps run in a fixed
        /// order: remove the stale list entry, recalculate, store in the dictionary, run the custom
        /// combinations, re-add the list entry, move the tab. Any exception from these steps is
        /// logged by the catch at the end and not passed on, so the caller of this handler never
        /// sees a failure.
        /// </summary>
        private void OnUpdateButtonClick(object obj)
        {
            Logger.LogEvent("Load wizard next or update button clicked");
            // The global flag is set before any work starts, so anything that reads it while the
            // steps below run already sees true. It is set to true again after the steps, and that
            // second assignment is reached only when nothing above it threw.
            Globals.Default.IsFromLoadWizard = true;
            try
            {
                // The record carries the selected code and the number of component-load rows. The
                // null-conditional and the ?? 0 let this log call itself run even when
                // _selectedLoadCombination or LoadWizardComponentLoads is null, so the entry is
                // written before anything can fail on those values.
                Logger.InfoAsync("Starting load wizard update", new Dictionary<string, object>
                            {
                                { "SelectedLoadCombinationValue", _selectedLoadCombination?.Value },
                                { "ComponentLoadsCount", LoadWizardComponentLoads?.Count ?? 0 }
                            });
                // The same business-object property is read again for the Add after the
                // recalculation, so the removal here and that Add both act on whatever collection
                // the property returns.
                var list = MasonryCMUWall.Instance._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO;
                // The Count test only skips the lookup on an empty list. When the list has items
                // but none has an Id equal to the selected code, FirstOrDefault yields null, and
                // that null is what Remove receives.
                if (list.Count > 0)
                {
                    // Removing the first entry for the selected code before recalculating means
                    // the Add further down takes its place rather than sitting beside it. Example:
                    // the list holds entries with Id 2 and Id 5 and code 5 is selected. After this
                    // line only Id 2 remains, and after the Add the list holds Id 2 and a new Id 5
                    // entry with the recalculated rows.
                    list.Remove(list.FirstOrDefault(x => x.Id == _selectedLoadCombination.Value));
                }


                // Recalculates the rows for the selected code and fills LoadwizardDataCollection.
                // That method rethrows its errors, so a failure jumps straight to the catch below
                // and none of the storing, re-adding or tab moves after this call happen.
                CalculateLoadCombinations();
                // The result is keyed by the selected code. For a dictionary, an indexer write
                // adds the key when it is new and replaces the earlier value when the same code is
                // updated again, so repeated Updates keep one entry per code.
                MasonryCMUWall.Instance._loadWizardDataDictionary[_selectedLoadCombination.Value] = LoadwizardDataCollection;

                // Assigns the property its own value. No new rows are created, and whatever the
                // setter does with the value runs once more with the same collection, whose rows
                // were just recalculated in place.
                LoadWizardLoadCombinations = LoadWizardLoadCombinations;
            
            // Runs only after the standard combination rows are recalculated and stored in the
            // dictionary, so it works on the state left by the two steps above.
            CalculateCustomCombinations();
            
            // A new LoadWizardDataCollection wrapper is created on each Update and paired with the
            // selected code's Id. Together with the Remove at the top, this gives the list one
            // fresh entry for the code just recalculated, holding the same
            // LoadwizardDataCollection value that went into the dictionary.
            MasonryCMUWall.Instance._CMUWallBusinessObject.ListLoadwizardDataCollectionfromBO.Add(new LoadWizardDataCollection() { Id = _selectedLoadCombination.Value, LoadwizardDataCollection = LoadwizardDataCollection });
                // The type pattern also rejects a null obj and any other parameter type. Those
                // cases, and a TabItem with any other Name, fall to index 1. Example: a call whose
                // parameter is the tab named "CustomLoadCombination" sets TabControlIndex to 3,
                // while a button that passes a string or nothing sets it to 1.
                if (obj is TabItem tabItem && tabItem.Name == "CustomLoadCombination")
                {
                    TabControlIndex = 3;
                }
                else
                {
                    TabControlIndex = 1;
                }
                // Repeats the flag assignment made at the start of the method. It runs only after
                // every earlier step has succeeded.
                Globals.Default.IsFromLoadWizard = true;

                // Logged only on success. The count is read after the self-assignment of
                // LoadWizardLoadCombinations, so it reports the number of rows in the current
                // collection, not in the fresh collection built inside CalculateLoadCombinations.
                Logger.InfoAsync("Load wizard update completed successfully", new Dictionary<string, object>
                            {
                                { "UpdatedCombinationsCount", LoadWizardLoadCombinations?.Count ?? 0 },
                                { "TabControlIndex", TabControlIndex }
                            });
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown. If the failure came before the Add, the
                // entry removed at the top is not put back, and TabControlIndex keeps whatever
                // value it had before the click.
                Logger.ErrorAsync("Error in function OnUpdateButtonClick", ex);
            }
        }

        /// <summary>
        /// Works out the rows of the selected code's combinations (1 and 4, 2, 3/5/8, 7, 6) from the
        /// component loads and keeps them, with the factors in force, on LoadwizardDataCollection.
        /// The CMU wall's Update runs it, and so does the slab wizard's over the slab's own data.
        /// </summary>
        public void CalculateLoadCombinations()
        {
            // Every branch below pairs rows with formulas by position only. The counter i starts
            // at 1 and rises once for each row of LoadWizardLoadCombinations. A row whose position
            // has no formula in the chosen set is left as it was and is not placed in the new
            // collection. The catch logs any exception and rethrows it, so the caller decides how
            // to recover.
            try
            {
                // Each lookup takes the first component-load row whose Type equals the given text
                // exactly, and returns null when none does. The first formula that then reads the
                // missing row throws NullReferenceException, which the catch logs and rethrows. If
                // LoadWizardLoadCombinations is empty, no formula runs, so a missing row passes
                // without error.
                var Nuz = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Nuz");
                var Vux = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vux");
                var Vuy = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vuy");

                // Muz, Mux and Muy are looked up the same way. Every formula applies the same
                // factors to all six rows, so the six values of one result row always share one
                // load definition and differ only in the component loads they start from.
                var Muz = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muz");
                var Mux = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Mux");
                var Muy = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muy");

                // Codes 1 and 4 share this set of 16 formulas. This branch reads the lookups made
                // above. The other branches look the same rows up again under local names. A code
                // outside 1 to 8 matches no branch at all.
                if (_selectedLoadCombination.Value == 1 || _selectedLoadCombination.Value == 4)
                {
                    // The new collection receives the same row objects that are being changed, in
                    // the same order. Assigning properties through a foreach variable compiles
                    // only for reference types, so these are not copies, and the change is visible
                    // through LoadWizardLoadCombinations as well.
                    ObservableCollection<LoadWizardModel> loadwizardModelCollection = new ObservableCollection<LoadWizardModel>();
                    // i is the one-based position of the row being filled. It advances at the end
                    // of each pass, whether or not a formula matched that position.
                    int i = 1;
                    foreach (LoadWizardModel iteminner in LoadWizardLoadCombinations)
                    {
                        // The if/else-if chain picks at most one formula for each row. Each
                        // matched row is marked read-only before its six values and its definition
                        // text are written.
                        if (i == 1)
                        {
                            iteminner.IsReadonly = true;
                            // Row 1 example: with Nuz.D = 10 and Nuz.F = 2, Nuz becomes 1.4 × 10 +
                            // 1.4 × 2 = 14 + 2.8 = 16.8. The other five forces follow the same
                            // pattern with their own D and F.
                            iteminner.Nuz = Convert.ToDouble(1.4 * Nuz.D + 1.4 * Nuz.F);
                            iteminner.Vux = Convert.ToDouble(1.4 * Vux.D + 1.4 * Vux.F);
                            iteminner.Vuy = Convert.ToDouble(1.4 * Vuy.D + 1.4 * Vuy.F);
                            iteminner.Muz = Convert.ToDouble(1.4 * Muz.D + 1.4 * Muz.F);
                            iteminner.Mux = Convert.ToDouble(1.4 * Mux.D + 1.4 * Mux.F);
                            iteminner.Muy = Convert.ToDouble(1.4 * Muy.D + 1.4 * Muy.F);
                            // LoadDefinition is only the text shown for the row, written by hand
                            // beside each formula. A change to a factor has to be made in the six
                            // force lines and in this string, or the displayed formula will no
                            // longer match the numbers.
                            iteminner.LoadDefinition = "U = 1.4 ( D + F )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 2)
                        {
                            iteminner.IsReadonly = true;
                            // Row 2 example: D = 10, F = 0, T = 0, L = 5, H = 0 and Lr = 2 give
                            // 1.2 × 10 + 1.6 × 5 + 0.5 × 2 = 12 + 8 + 1 = 21.
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz.D + Nuz.F + (Nuz.T)) + 1.6 * (Nuz.L + Nuz.H) + 0.5 * (Nuz.Lr)));
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux.D + Vux.F + (Vux.T)) + 1.6 * (Vux.L + Vux.H) + 0.5 * (Vux.Lr)));
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy.D + Vuy.F + (Vuy.T)) + 1.6 * (Vuy.L + Vuy.H) + 0.5 * (Vuy.Lr)));
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz.D + Muz.F + (Muz.T)) + 1.6 * (Muz.L + Muz.H) + 0.5 * (Muz.Lr)));
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux.D + Mux.F + (Mux.T)) + 1.6 * (Mux.L + Mux.H) + 0.5 * (Mux.Lr)));
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy.D + Muy.F + (Muy.T)) + 1.6 * (Muy.L + Muy.H) + 0.5 * (Muy.Lr)));
                            iteminner.LoadDefinition = "U = 1.2 ( D + F + T ) + 1.6 ( L + H ) + 0.5 ( Lr )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 3)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 3 and 4 keep row 2's first two terms and change only the load
                            // at factor 0.5: S here and R in row 4. With the inputs of the row 2
                            // example and S = 4, Nuz = 12 + 8 + 2 = 22.
                            iteminner.Nuz = Convert.ToDouble(1.2 * (Nuz.D + Nuz.F + (Nuz.T)) + 1.6 * (Nuz.L + Nuz.H) + 0.5 * (Nuz.S));
                            iteminner.Vux = Convert.ToDouble(1.2 * (Vux.D + Vux.F + (Vux.T)) + 1.6 * (Vux.L + Vux.H) + 0.5 * (Vux.S));
                            iteminner.Vuy = Convert.ToDouble(1.2 * (Vuy.D + Vuy.F + (Vuy.T)) + 1.6 * (Vuy.L + Vuy.H) + 0.5 * (Vuy.S));
                            iteminner.Muz = Convert.ToDouble(1.2 * (Muz.D + Muz.F + (Muz.T)) + 1.6 * (Muz.L + Muz.H) + 0.5 * (Muz.S));
                            iteminner.Mux = Convert.ToDouble(1.2 * (Mux.D + Mux.F + (Mux.T)) + 1.6 * (Mux.L + Mux.H) + 0.5 * (Mux.S));
                            iteminner.Muy = Convert.ToDouble(1.2 * (Muy.D + Muy.F + (Muy.T)) + 1.6 * (Muy.L + Muy.H) + 0.5 * (Muy.S));
                            iteminner.LoadDefinition = "U = 1.2 ( D + F + T ) + 1.6 ( L + H ) + 0.5 ( S )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 4)
                        {
                            iteminner.IsReadonly = true;
                            // Row 4 uses R at factor 0.5. With the row 2 inputs and R = 3, Nuz =
                            // 12 + 8 + 1.5 = 21.5.
                            iteminner.Nuz = Convert.ToDouble(1.2 * (Nuz.D + Nuz.F + (Nuz.T)) + 1.6 * (Nuz.L + Nuz.H) + 0.5 * (Nuz.R));
                            iteminner.Vux = Convert.ToDouble(1.2 * (Vux.D + Vux.F + (Vux.T)) + 1.6 * (Vux.L + Vux.H) + 0.5 * (Vux.R));
                            iteminner.Vuy = Convert.ToDouble(1.2 * (Vuy.D + Vuy.F + (Vuy.T)) + 1.6 * (Vuy.L + Vuy.H) + 0.5 * (Vuy.R));
                            iteminner.Muz = Convert.ToDouble(1.2 * (Muz.D + Muz.F + (Muz.T)) + 1.6 * (Muz.L + Muz.H) + 0.5 * (Muz.R));
                            iteminner.Mux = Convert.ToDouble(1.2 * (Mux.D + Mux.F + (Mux.T)) + 1.6 * (Mux.L + Mux.H) + 0.5 * (Mux.R));
                            iteminner.Muy = Convert.ToDouble(1.2 * (Muy.D + Muy.F + (Muy.T)) + 1.6 * (Muy.L + Muy.H) + 0.5 * (Muy.R));
                            iteminner.LoadDefinition = "U = 1.2 ( D + F + T ) + 1.6 ( L + H ) + 0.5 ( R )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 5)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 5 to 7 take L at factor 1.0 and move the 1.6 factor to Lr, S or
                            // R. F, T and H do not appear. Example: D = 10, L = 5 and Lr = 2 give
                            // 12 + 5 + 3.2 = 20.2.
                            iteminner.Nuz = Convert.ToDouble(1.2 * Nuz.D + Nuz.L + 1.6 * (Nuz.Lr));
                            iteminner.Vux = Convert.ToDouble(1.2 * Vux.D + Vux.L + 1.6 * (Vux.Lr));
                            iteminner.Vuy = Convert.ToDouble(1.2 * Vuy.D + Vuy.L + 1.6 * (Vuy.Lr));
                            iteminner.Muz = Convert.ToDouble(1.2 * Muz.D + Muz.L + 1.6 * (Muz.Lr));
                            iteminner.Mux = Convert.ToDouble(1.2 * Mux.D + Mux.L + 1.6 * (Mux.Lr));
                            iteminner.Muy = Convert.ToDouble(1.2 * Muy.D + Muy.L + 1.6 * (Muy.Lr));
                            iteminner.LoadDefinition = "U = 1.2 ( D ) + L + 1.6 ( Lr )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 6)
                        {
                            iteminner.IsReadonly = true;
                            // Row 6 follows the same pattern with S. Example: D = 10, L = 5 and S
                            // = 4 give 12 + 5 + 6.4 = 23.4.
                            iteminner.Nuz = Convert.ToDouble((1.2 * Nuz.D + Nuz.L + 1.6 * Nuz.S));
                            iteminner.Vux = Convert.ToDouble((1.2 * Vux.D + Vux.L + 1.6 * Vux.S));
                            iteminner.Vuy = Convert.ToDouble((1.2 * Vuy.D + Vuy.L + 1.6 * Vuy.S));
                            iteminner.Muz = Convert.ToDouble((1.2 * Muz.D + Muz.L + 1.6 * Muz.S));
                            iteminner.Mux = Convert.ToDouble((1.2 * Mux.D + Mux.L + 1.6 * Mux.S));
                            iteminner.Muy = Convert.ToDouble((1.2 * Muy.D + Muy.L + 1.6 * Muy.S));
                            iteminner.LoadDefinition = "U = 1.2 ( D ) + L + 1.6 ( S )";
                            loadwizardModelCollection.Add(iteminner);

                        }
                        else if (i == 7)
                        {
                            iteminner.IsReadonly = true;
                            // Row 7 follows the same pattern with R. Example: D = 10, L = 5 and R
                            // = 3 give 12 + 5 + 4.8 = 21.8.
                            iteminner.Nuz = Convert.ToDouble((1.2 * Nuz.D + Nuz.L + 1.6 * (Nuz.R)));
                            iteminner.Vux = Convert.ToDouble((1.2 * Vux.D + Vux.L + 1.6 * (Vux.R)));
                            iteminner.Vuy = Convert.ToDouble((1.2 * Vuy.D + Vuy.L + 1.6 * (Vuy.R)));
                            iteminner.Muz = Convert.ToDouble((1.2 * Muz.D + Muz.L + 1.6 * (Muz.R)));
                            iteminner.Mux = Convert.ToDouble((1.2 * Mux.D + Mux.L + 1.6 * (Mux.R)));
                            iteminner.Muy = Convert.ToDouble((1.2 * Muy.D + Muy.L + 1.6 * (Muy.R)));
                            iteminner.LoadDefinition = "U = 1.2 ( D ) + L + 1.6 ( R )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 8)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 8 to 10 add half of W and put 1.6 on Lr, S or R, and L does not
                            // appear. Example: D = 10, W = 6 and Lr = 2 give 12 + 3 + 3.2 = 18.2.
                            iteminner.Nuz = Convert.ToDouble((1.2 * Nuz.D + 0.5 * (Nuz.W) + 1.6 * (Nuz.Lr)));
                            iteminner.Vux = Convert.ToDouble((1.2 * Vux.D + 0.5 * (Vux.W) + 1.6 * (Vux.Lr)));
                            iteminner.Vuy = Convert.ToDouble((1.2 * Vuy.D + 0.5 * (Vuy.W) + 1.6 * (Vuy.Lr)));
                            iteminner.Muz = Convert.ToDouble((1.2 * Muz.D + 0.5 * (Muz.W) + 1.6 * (Muz.Lr)));
                            iteminner.Mux = Convert.ToDouble((1.2 * Mux.D + 0.5 * (Mux.W) + 1.6 * (Mux.Lr)));
                            iteminner.Muy = Convert.ToDouble((1.2 * Muy.D + 0.5 * (Muy.W) + 1.6 * (Muy.Lr)));
                            iteminner.LoadDefinition = "U = 1.2 ( D ) + 0.5 ( W ) + 1.6 ( Lr )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 9)
                        {
                            iteminner.IsReadonly = true;
                            // Row 9 uses S at factor 1.6. Example: D = 10, W = 6 and S = 4 give 12
                            // + 3 + 6.4 = 21.4.
                            iteminner.Nuz = Convert.ToDouble((1.2 * Nuz.D + 0.5 * (Nuz.W) + 1.6 * (Nuz.S)));
                            iteminner.Vux = Convert.ToDouble((1.2 * Vux.D + 0.5 * (Vux.W) + 1.6 * (Vux.S)));
                            iteminner.Vuy = Convert.ToDouble((1.2 * Vuy.D + 0.5 * (Vuy.W) + 1.6 * (Vuy.S)));
                            iteminner.Muz = Convert.ToDouble((1.2 * Muz.D + 0.5 * (Muz.W) + 1.6 * (Muz.S)));
                            iteminner.Mux = Convert.ToDouble((1.2 * Mux.D + 0.5 * (Mux.W) + 1.6 * (Mux.S)));
                            iteminner.Muy = Convert.ToDouble((1.2 * Muy.D + 0.5 * (Muy.W) + 1.6 * (Muy.S)));
                            iteminner.LoadDefinition = "U = 1.2 ( D ) + 0.5 ( W ) + 1.6 ( S )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 10)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((1.2 * Nuz.D + 0.5 * (Nuz.W) + 1.6 * (Nuz.R)));
                            iteminner.Vux = Convert.ToDouble((1.2 * Vux.D + 0.5 * (Vux.W) + 1.6 * (Vux.R)));
                            iteminner.Vuy = Convert.ToDouble((1.2 * Vuy.D + 0.5 * (Vuy.W) + 1.6 * (Vuy.R)));
                            iteminner.Muz = Convert.ToDouble((1.2 * Muz.D + 0.5 * (Muz.W) + 1.6 * (Muz.R)));
                            iteminner.Mux = Convert.ToDouble((1.2 * Mux.D + 0.5 * (Mux.W) + 1.6 * (Mux.R)));
                            iteminner.Muy = Convert.ToDouble((1.2 * Muy.D + 0.5 * (Muy.W) + 1.6 * (Muy.R)));
                            iteminner.LoadDefinition = "U = 1.2 ( D ) + 0.5 ( W ) + 1.6 ( R )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 11)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 11 to 13 take W and L at full value and add half of Lr, S or R.
                            // Example: D = 10, W = 6, L = 5 and Lr = 2 give 12 + 6 + 5 + 1 = 24.
                            iteminner.Nuz = Convert.ToDouble((1.2 * Nuz.D + Nuz.W + Nuz.L + 0.5 * (Nuz.Lr)));
                            iteminner.Vux = Convert.ToDouble((1.2 * Vux.D + Vux.W + Vux.L + 0.5 * (Vux.Lr)));
                            iteminner.Vuy = Convert.ToDouble((1.2 * Vuy.D + Vuy.W + Vuy.L + 0.5 * (Vuy.Lr)));
                            iteminner.Muz = Convert.ToDouble((1.2 * Muz.D + Muz.W + Muz.L + 0.5 * (Muz.Lr)));
                            iteminner.Mux = Convert.ToDouble((1.2 * Mux.D + Mux.W + Mux.L + 0.5 * (Mux.Lr)));
                            iteminner.Muy = Convert.ToDouble((1.2 * Muy.D + Muy.W + Muy.L + 0.5 * (Muy.Lr)));
                            iteminner.LoadDefinition = "U = 1.2 ( D ) + ( W ) + ( L ) + 0.5 ( Lr )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 12)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((1.2 * Nuz.D + Nuz.W + Nuz.L + 0.5 * (Nuz.S)));
                            iteminner.Vux = Convert.ToDouble((1.2 * Vux.D + Vux.W + Vux.L + 0.5 * (Vux.S)));
                            iteminner.Vuy = Convert.ToDouble((1.2 * Vuy.D + Vuy.W + Vuy.L + 0.5 * (Vuy.S)));
                            iteminner.Muz = Convert.ToDouble((1.2 * Muz.D + Muz.W + Muz.L + 0.5 * (Muz.S)));
                            iteminner.Mux = Convert.ToDouble((1.2 * Mux.D + Mux.W + Mux.L + 0.5 * (Mux.S)));
                            iteminner.Muy = Convert.ToDouble((1.2 * Muy.D + Muy.W + Muy.L + 0.5 * (Muy.S)));
                            iteminner.LoadDefinition = "U = 1.2 ( D ) + ( W ) + ( L ) + 0.5 ( S )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 13)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((1.2 * Nuz.D + Nuz.W + Nuz.L + 0.5 * (Nuz.R)));
                            iteminner.Vux = Convert.ToDouble((1.2 * Vux.D + Vux.W + Vux.L + 0.5 * (Vux.R)));
                            iteminner.Vuy = Convert.ToDouble((1.2 * Vuy.D + Vuy.W + Vuy.L + 0.5 * (Vuy.R)));
                            iteminner.Muz = Convert.ToDouble((1.2 * Muz.D + Muz.W + Muz.L + 0.5 * (Muz.R)));
                            iteminner.Mux = Convert.ToDouble((1.2 * Mux.D + Mux.W + Mux.L + 0.5 * (Mux.R)));
                            iteminner.Muy = Convert.ToDouble((1.2 * Muy.D + Muy.W + Muy.L + 0.5 * (Muy.R)));
                            iteminner.LoadDefinition = "U = 1.2 ( D ) + ( W ) + ( L ) + 0.5 ( R )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 14)
                        {
                            iteminner.IsReadonly = true;
                            // Row 14 reads CLOmega at the moment of the call, both in the numbers
                            // and in the LoadDefinition text, so the shown formula carries the
                            // factor actually applied. Example with CLOmega 1.0, D = 10, E = 3, L
                            // = 5 and S = 4: Nuz = 12 + 3 + 5 + 0.8 = 20.8.
                            iteminner.Nuz = Convert.ToDouble((1.2 * Nuz.D + CLOmega * Nuz.E + Nuz.L + 0.2 * (Nuz.S)));
                            iteminner.Vux = Convert.ToDouble((1.2 * Vux.D + CLOmega * Vux.E + Vux.L + 0.2 * (Vux.S)));
                            iteminner.Vuy = Convert.ToDouble((1.2 * Vuy.D + CLOmega * Vuy.E + Vuy.L + 0.2 * (Vuy.S)));
                            iteminner.Muz = Convert.ToDouble((1.2 * Muz.D + CLOmega * Muz.E + Muz.L + 0.2 * (Muz.S)));
                            iteminner.Mux = Convert.ToDouble((1.2 * Mux.D + CLOmega * Mux.E + Mux.L + 0.2 * (Mux.S)));
                            iteminner.Muy = Convert.ToDouble((1.2 * Muy.D + CLOmega * Muy.E + Muy.L + 0.2 * (Muy.S)));
                            iteminner.LoadDefinition = $"U = 1.2 ( D ) + {CLOmega} ( E ) + ( L ) + 0.2 ( S )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 15)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 15 and 16 are the only formulas in this set that take D at 0.9
                            // instead of 1.4 or 1.2. Both add 1.6 H, with W in row 15 or CLOmega ×
                            // E in row 16. Example for row 15: D = 10, W = 6 and H = 1 give 9 + 6
                            // + 1.6 = 16.6.
                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz.D + Nuz.W + 1.6 * (Nuz.H)));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux.D + Vux.W + 1.6 * (Vux.H)));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy.D + Vuy.W + 1.6 * (Vuy.H)));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz.D + Muz.W + 1.6 * (Muz.H)));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux.D + Mux.W + 1.6 * (Mux.H)));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy.D + Muy.W + 1.6 * (Muy.H)));
                            iteminner.LoadDefinition = "U = 0.9 ( D ) + ( W ) + 1.6 ( H )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        else if (i == 16)
                        {
                            iteminner.IsReadonly = true;
                            // Row 16 example with CLOmega 2.0, D = 10, E = 3 and H = 1: Nuz = 9 +
                            // 6 + 1.6 = 16.6. A change to CLOmega changes both this value and the
                            // text written below it.
                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz.D + CLOmega * Nuz.E + 1.6 * (Nuz.H)));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux.D + CLOmega * Vux.E + 1.6 * (Vux.H)));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy.D + CLOmega * Vuy.E + 1.6 * (Vuy.H)));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz.D + CLOmega * Muz.E + 1.6 * (Muz.H)));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux.D + CLOmega * Mux.E + 1.6 * (Mux.H)));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy.D + CLOmega * Muy.E + 1.6 * (Muy.H)));
                            iteminner.LoadDefinition = $"U = 0.9 ( D ) + {CLOmega} ( E ) + 1.6 ( H )";
                            loadwizardModelCollection.Add(iteminner);
                        }

                        // The increment sits outside the if chain. A 17th or later row therefore
                        // only advances i, and is neither recalculated nor added to the new
                        // collection.
                        i++;
                    }


                    // The shared LoadwizardDataCollection object is filled with the new rows and
                    // the factors in force now. The CMU wall's Update then places the same object
                    // in the dictionary and in the business-object list.
                    LoadwizardDataCollection.LoadWizardLoadCombinationsCollection = loadwizardModelCollection;
                    // The three factors are saved beside the rows, so the stored data carries the
                    // values in force when these rows were computed. Of the three, this formula
                    // set reads only CLOmega.
                    LoadwizardDataCollection.CLf1 = CLf1;
                    LoadwizardDataCollection.CLf2 = CLf2;
                    LoadwizardDataCollection.CLOmega = CLOmega;

                }
                else if (_selectedLoadCombination.Value == 2)
                {
                    // Code 2 has eight formulas. A ninth or later row keeps its earlier values and
                    // is left out of the new collection.
                    ObservableCollection<LoadWizardModel> loadwizardModelCollection = new ObservableCollection<LoadWizardModel>();
                    // The six rows are looked up again under local names. They match the same Type
                    // strings as the lookups at the top, so they return the same objects or the
                    // same nulls.
                    var Nuz_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Nuz");
                    var Vux_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vux");
                    var Vuy_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vuy");

                    var Muz_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muz");
                    var Mux_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Mux");
                    var Muy_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muy");
                    int i = 1;
                    foreach (LoadWizardModel iteminner in LoadWizardLoadCombinations)
                    {
                        // Unlike the first branch, these are separate if statements. i holds one
                        // value per pass, so at most one of them runs for any row, just as with
                        // the else-if chain.
                        if (i == 1)
                        {
                            iteminner.IsReadonly = true;
                            // Row 1 example: D = 10 and L = 5 give 1.4 × 10 + 1.7 × 5 = 14 + 8.5 =
                            // 22.5. Rows 2 to 5 and 7 reuse this sum scaled by 0.75.
                            iteminner.Nuz = Convert.ToDouble((1.4 * Nuz_.D + 1.7 * Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((1.4 * Vux_.D + 1.7 * Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((1.4 * Vuy_.D + 1.7 * Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((1.4 * Muz_.D + 1.7 * Muz_.L));
                            iteminner.Mux = Convert.ToDouble((1.4 * Mux_.D + 1.7 * Mux_.L));
                            iteminner.Muy = Convert.ToDouble((1.4 * Muy_.D + 1.7 * Muy_.L));
                            iteminner.LoadDefinition = "U = 1.4 ( D ) + 1.7 ( L )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 2)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 2 to 5 scale row 1's 1.4 D + 1.7 L by 0.75 and then add W or E.
                            // Rows 2 and 3 add them unfactored, and rows 4 and 5 add 1.6 W or 1.4
                            // E. Example for row 2 with the row 1 inputs and W = 6: 0.75 × 22.5 +
                            // 6 = 16.875 + 6 = 22.875.
                            iteminner.Nuz = Convert.ToDouble((0.75 * (1.4 * Nuz_.D + 1.7 * Nuz_.L)) + Nuz_.W);
                            iteminner.Vux = Convert.ToDouble((0.75 * (1.4 * Vux_.D + 1.7 * Vux_.L)) + Vux_.W);
                            iteminner.Vuy = Convert.ToDouble((0.75 * (1.4 * Vuy_.D + 1.7 * Vuy_.L)) + Vuy_.W);
                            iteminner.Muz = Convert.ToDouble((0.75 * (1.4 * Muz_.D + 1.7 * Muz_.L)) + Muz_.W);
                            iteminner.Mux = Convert.ToDouble((0.75 * (1.4 * Mux_.D + 1.7 * Mux_.L)) + Mux_.W);
                            iteminner.Muy = Convert.ToDouble((0.75 * (1.4 * Muy_.D + 1.7 * Muy_.L)) + Muy_.W);
                            iteminner.LoadDefinition = "U = 0.75 ( 1.4 ( D ) + 1.7 ( L ) ) + ( W )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 3)
                        {
                            iteminner.IsReadonly = true;
                            // Row 3 adds E unfactored. With the row 1 inputs and E = 3: 16.875 + 3
                            // = 19.875.
                            iteminner.Nuz = Convert.ToDouble((0.75 * (1.4 * Nuz_.D + 1.7 * Nuz_.L)) + Nuz_.E);
                            iteminner.Vux = Convert.ToDouble((0.75 * (1.4 * Vux_.D + 1.7 * Vux_.L)) + Vux_.E);
                            iteminner.Vuy = Convert.ToDouble((0.75 * (1.4 * Vuy_.D + 1.7 * Vuy_.L)) + Vuy_.E);
                            iteminner.Muz = Convert.ToDouble((0.75 * (1.4 * Muz_.D + 1.7 * Muz_.L)) + Muz_.E);
                            iteminner.Mux = Convert.ToDouble((0.75 * (1.4 * Mux_.D + 1.7 * Mux_.L)) + Mux_.E);
                            iteminner.Muy = Convert.ToDouble((0.75 * (1.4 * Muy_.D + 1.7 * Muy_.L)) + Muy_.E);
                            iteminner.LoadDefinition = "U = 0.75 ( 1.4 ( D ) + 1.7 ( L ) ) + ( E )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 4)
                        {
                            iteminner.IsReadonly = true;
                            // Row 4 example: with W = 6, Nuz = 16.875 + 1.6 × 6 = 16.875 + 9.6 =
                            // 26.475.
                            iteminner.Nuz = Convert.ToDouble((0.75 * (1.4 * Nuz_.D + 1.7 * Nuz_.L)) + 1.6 * (Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((0.75 * (1.4 * Vux_.D + 1.7 * Vux_.L)) + 1.6 * (Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((0.75 * (1.4 * Vuy_.D + 1.7 * Vuy_.L)) + 1.6 * (Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((0.75 * (1.4 * Muz_.D + 1.7 * Muz_.L)) + 1.6 * (Muz_.W));
                            iteminner.Mux = Convert.ToDouble((0.75 * (1.4 * Mux_.D + 1.7 * Mux_.L)) + 1.6 * (Mux_.W));
                            iteminner.Muy = Convert.ToDouble((0.75 * (1.4 * Muy_.D + 1.7 * Muy_.L)) + 1.6 * (Muy_.W));
                            iteminner.LoadDefinition = "U = 0.75 ( 1.4 ( D ) + 1.7 ( L ) ) + 1.6 ( W )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 5)
                        {
                            iteminner.IsReadonly = true;
                            // Row 5 example: with E = 3, Nuz = 16.875 + 1.4 × 3 = 16.875 + 4.2 =
                            // 21.075.
                            iteminner.Nuz = Convert.ToDouble((0.75 * (1.4 * Nuz_.D + 1.7 * Nuz_.L)) + 1.4 * (Nuz_.E));
                            iteminner.Vux = Convert.ToDouble((0.75 * (1.4 * Vux_.D + 1.7 * Vux_.L)) + 1.4 * (Vux_.E));
                            iteminner.Vuy = Convert.ToDouble((0.75 * (1.4 * Vuy_.D + 1.7 * Vuy_.L)) + 1.4 * (Vuy_.E));
                            iteminner.Muz = Convert.ToDouble((0.75 * (1.4 * Muz_.D + 1.7 * Muz_.L)) + 1.4 * (Muz_.E));
                            iteminner.Mux = Convert.ToDouble((0.75 * (1.4 * Mux_.D + 1.7 * Mux_.L)) + 1.4 * (Mux_.E));
                            iteminner.Muy = Convert.ToDouble((0.75 * (1.4 * Muy_.D + 1.7 * Muy_.L)) + 1.4 * (Muy_.E));
                            iteminner.LoadDefinition = "U = 0.75 ( 1.4 ( D ) + 1.7 ( L ) ) + 1.4 ( E )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 6)
                        {
                            iteminner.IsReadonly = true;
                            // Row 6 adds 1.7 H to row 1's sum without the 0.75 scaling. Example: D
                            // = 10, L = 5 and H = 1 give 22.5 + 1.7 = 24.2.
                            iteminner.Nuz = Convert.ToDouble((1.4 * Nuz_.D + 1.7 * Nuz_.L + 1.7 * Nuz_.H));
                            iteminner.Vux = Convert.ToDouble((1.4 * Vux_.D + 1.7 * Vux_.L + 1.7 * Vux_.H));
                            iteminner.Vuy = Convert.ToDouble((1.4 * Vuy_.D + 1.7 * Vuy_.L + 1.7 * Vuy_.H));
                            iteminner.Muz = Convert.ToDouble((1.4 * Muz_.D + 1.7 * Muz_.L + 1.7 * Muz_.H));
                            iteminner.Mux = Convert.ToDouble((1.4 * Mux_.D + 1.7 * Mux_.L + 1.7 * Mux_.H));
                            iteminner.Muy = Convert.ToDouble((1.4 * Muy_.D + 1.7 * Muy_.L + 1.7 * Muy_.H));
                            iteminner.LoadDefinition = "U =  1.4 ( D ) + 1.7 ( L ) + 1.7 ( H )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 7)
                        {
                            iteminner.IsReadonly = true;
                            // Row 7 scales row 1's sum by 0.75 and adds 1.7 T. With T = 2: 16.875
                            // + 3.4 = 20.275.
                            iteminner.Nuz = Convert.ToDouble((0.75 * (1.4 * Nuz_.D + 1.7 * Nuz_.L)) + 1.7 * Nuz_.T);
                            iteminner.Vux = Convert.ToDouble((0.75 * (1.4 * Vux_.D + 1.7 * Vux_.L)) + 1.7 * Vux_.T);
                            iteminner.Vuy = Convert.ToDouble((0.75 * (1.4 * Vuy_.D + 1.7 * Vuy_.L)) + 1.7 * Vuy_.T);
                            iteminner.Muz = Convert.ToDouble((0.75 * (1.4 * Muz_.D + 1.7 * Muz_.L)) + 1.7 * Muz_.T);
                            iteminner.Mux = Convert.ToDouble((0.75 * (1.4 * Mux_.D + 1.7 * Mux_.L)) + 1.7 * Mux_.T);
                            iteminner.Muy = Convert.ToDouble((0.75 * (1.4 * Muy_.D + 1.7 * Muy_.L)) + 1.7 * Muy_.T);
                            iteminner.LoadDefinition = "U = 0.75 ( 1.4 ( D ) + 1.7 ( L ) ) + 1.7 ( T )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 8)
                        {
                            iteminner.IsReadonly = true;
                            // Row 8 combines D and T at 1.4 each and leaves out L. Example: D = 10
                            // and T = 2 give 14 + 2.8 = 16.8.
                            iteminner.Nuz = Convert.ToDouble((1.4 * Nuz_.D + 1.4 * Nuz_.T));
                            iteminner.Vux = Convert.ToDouble((1.4 * Vux_.D + 1.4 * Vux_.T));
                            iteminner.Vuy = Convert.ToDouble((1.4 * Vuy_.D + 1.4 * Vuy_.T));
                            iteminner.Muz = Convert.ToDouble((1.4 * Muz_.D + 1.4 * Muz_.T));
                            iteminner.Mux = Convert.ToDouble((1.4 * Mux_.D + 1.4 * Mux_.T));
                            iteminner.Muy = Convert.ToDouble((1.4 * Muy_.D + 1.4 * Muy_.T));
                            iteminner.LoadDefinition = "U =  1.4 ( D ) + 1.4 ( T )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        // i advances after every row, so rows past the eighth reach none of the
                        // conditions above.
                        i++;
                    }


                    // The store steps are the same as in the first branch.
                    LoadwizardDataCollection.LoadWizardLoadCombinationsCollection = loadwizardModelCollection;
                    // Code 2's formulas read none of the three factors. They are still written, so
                    // the stored data holds the same fields whatever code produced it.
                    LoadwizardDataCollection.CLf1 = CLf1;
                    LoadwizardDataCollection.CLf2 = CLf2;
                    LoadwizardDataCollection.CLOmega = CLOmega;

                }
                else if (_selectedLoadCombination.Value == 3 || _selectedLoadCombination.Value == 5 || _selectedLoadCombination.Value == 8)
                {
                    // Codes 3, 5 and 8 share these 16 formulas. They group D with F, T never
                    // appears, and the factors enter as follows: CLf1 scales L in rows 5 to 7 and
                    // 11 to 14, CLf2 scales S in row 14, and CLOmega scales E in rows 14 and 16.
                    ObservableCollection<LoadWizardModel> loadwizardModelCollection = new ObservableCollection<LoadWizardModel>();
                    var Nuz_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Nuz");
                    var Vux_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vux");
                    var Vuy_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vuy");

                    var Muz_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muz");
                    var Mux_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Mux");
                    var Muy_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muy");
                    int i = 1;
                    foreach (LoadWizardModel iteminner in LoadWizardLoadCombinations)
                    {
                        if (i == 1)
                        {
                            iteminner.IsReadonly = true;
                            // Row 1 example: D = 10 and F = 2 give 1.4 × 10 + 1.4 × 2 = 16.8.
                            iteminner.Nuz = Convert.ToDouble((1.4 * Nuz_.D + 1.4 * Nuz_.F));
                            iteminner.Vux = Convert.ToDouble((1.4 * Vux_.D + 1.4 * Vux_.F));
                            iteminner.Vuy = Convert.ToDouble((1.4 * Vuy_.D + 1.4 * Vuy_.F));
                            iteminner.Muz = Convert.ToDouble((1.4 * Muz_.D + 1.4 * Muz_.F));
                            iteminner.Mux = Convert.ToDouble((1.4 * Mux_.D + 1.4 * Mux_.F));
                            iteminner.Muy = Convert.ToDouble((1.4 * Muy_.D + 1.4 * Muy_.F));
                            iteminner.LoadDefinition = "U = 1.4 ( D ) + 1.4 ( F )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 2)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 2 to 4 differ only in the last term, which is 0.5 times Lr, S
                            // or R. Example for row 2: D = 10, F = 2, L = 5, H = 1 and Lr = 2 give
                            // 1.2 × 12 + 1.6 × 6 + 0.5 × 2 = 14.4 + 9.6 + 1 = 25.
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.L + Nuz_.H) + 0.5 * Nuz_.Lr);
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.L + Vux_.H) + 0.5 * Vux_.Lr);
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.L + Vuy_.H) + 0.5 * Vuy_.Lr);
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.L + Muz_.H) + 0.5 * Muz_.Lr);
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.L + Mux_.H) + 0.5 * Mux_.Lr);
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.L + Muy_.H) + 0.5 * Muy_.Lr);
                            iteminner.LoadDefinition = "U = 1.2 ( D + F ) + 1.6 ( L + H ) + 0.5 ( Lr )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 3)
                        {
                            iteminner.IsReadonly = true;
                            // Row 3 uses S at factor 0.5. With the row 2 inputs and S = 4: 14.4 +
                            // 9.6 + 2 = 26.
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.L + Nuz_.H) + 0.5 * Nuz_.S);
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.L + Vux_.H) + 0.5 * Vux_.S);
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.L + Vuy_.H) + 0.5 * Vuy_.S);
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.L + Muz_.H) + 0.5 * Muz_.S);
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.L + Mux_.H) + 0.5 * Mux_.S);
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.L + Muy_.H) + 0.5 * Muy_.S);
                            iteminner.LoadDefinition = "U = 1.2 ( D + F ) + 1.6 ( L + H ) + 0.5 ( S )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 4)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.L + Nuz_.H) + 0.5 * Nuz_.R);
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.L + Vux_.H) + 0.5 * Vux_.R);
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.L + Vuy_.H) + 0.5 * Vuy_.R);
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.L + Muz_.H) + 0.5 * Muz_.R);
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.L + Mux_.H) + 0.5 * Mux_.R);
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.L + Muy_.H) + 0.5 * Muy_.R);
                            iteminner.LoadDefinition = "U = 1.2 ( D + F ) + 1.6 ( L + H ) + 0.5 ( R )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 5)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 5 to 7 put 1.6 on H and on Lr, S or R, and scale L by CLf1. The
                            // LoadDefinition text embeds CLf1 in its default string form. Example
                            // with CLf1 0.5, D = 10, F = 2, H = 1, Lr = 2 and L = 5: 14.4 + 1.6 +
                            // 3.2 + 2.5 = 21.7.
                            iteminner.Nuz = Convert.ToDouble(((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * Nuz_.H) + 1.6 * Nuz_.Lr + CLf1 * Nuz_.L);
                            iteminner.Vux = Convert.ToDouble(((1.2 * (Vux_.D + Vux_.F)) + 1.6 * Vux_.H) + 1.6 * Vux_.Lr + CLf1 * Vux_.L);
                            iteminner.Vuy = Convert.ToDouble(((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * Vuy_.H) + 1.6 * Vuy_.Lr + CLf1 * Vuy_.L);
                            iteminner.Muz = Convert.ToDouble(((1.2 * (Muz_.D + Muz_.F)) + 1.6 * Muz_.H) + 1.6 * Muz_.Lr + CLf1 * Muz_.L);
                            iteminner.Mux = Convert.ToDouble(((1.2 * (Mux_.D + Mux_.F)) + 1.6 * Mux_.H) + 1.6 * Mux_.Lr + CLf1 * Mux_.L);
                            iteminner.Muy = Convert.ToDouble(((1.2 * (Muy_.D + Muy_.F)) + 1.6 * Muy_.H) + 1.6 * Muy_.Lr + CLf1 * Muy_.L);
                            iteminner.LoadDefinition = $"U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( Lr ) + {CLf1} ( L )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 6)
                        {
                            iteminner.IsReadonly = true;
                            // Row 6 uses S at factor 1.6. With the row 5 inputs and S = 4: 14.4 +
                            // 1.6 + 6.4 + 2.5 = 24.9.
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.H) + 1.6 * (Nuz_.S) + CLf1 * (Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.H) + 1.6 * (Vux_.S) + CLf1 * (Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.H) + 1.6 * (Vuy_.S) + CLf1 * (Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.H) + 1.6 * (Muz_.S) + CLf1 * (Muz_.L));
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.H) + 1.6 * (Mux_.S) + CLf1 * (Mux_.L));
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.H) + 1.6 * (Muy_.S) + CLf1 * (Muy_.L));
                            iteminner.LoadDefinition = $"U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( S ) +  {CLf1} ( L )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 7)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.H) + 1.6 * (Nuz_.R) + CLf1 * (Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.H) + 1.6 * (Vux_.R) + CLf1 * (Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.H) + 1.6 * (Vuy_.R) + CLf1 * (Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.H) + 1.6 * (Muz_.R) + CLf1 * (Muz_.L));
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.H) + 1.6 * (Mux_.R) + CLf1 * (Mux_.L));
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.H) + 1.6 * (Muy_.R) + CLf1 * (Muy_.L));
                            iteminner.LoadDefinition = $"U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( R ) + {CLf1} ( L )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 8)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 8 to 10 leave out L, keep 1.6 H, put 1.6 on Lr, S or R and add
                            // half of W. Example: D = 10, F = 2, H = 1, Lr = 2 and W = 6 give 14.4
                            // + 1.6 + 3.2 + 3 = 22.2.
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.H) + 1.6 * (Nuz_.Lr) + 0.5 * (Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.H) + 1.6 * (Vux_.Lr) + 0.5 * (Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.H) + 1.6 * (Vuy_.Lr) + 0.5 * (Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.H) + 1.6 * (Muz_.Lr) + 0.5 * (Muz_.W));
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.H) + 1.6 * (Mux_.Lr) + 0.5 * (Mux_.W));
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.H) + 1.6 * (Muy_.Lr) + 0.5 * (Muy_.W));
                            iteminner.LoadDefinition = "U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( Lr ) + 0.5 ( W )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 9)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.H) + 1.6 * (Nuz_.S) + 0.5 * (Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.H) + 1.6 * (Vux_.S) + 0.5 * (Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.H) + 1.6 * (Vuy_.S) + 0.5 * (Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.H) + 1.6 * (Muz_.S) + 0.5 * (Muz_.W));
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.H) + 1.6 * (Mux_.S) + 0.5 * (Mux_.W));
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.H) + 1.6 * (Muy_.S) + 0.5 * (Muy_.W));
                            iteminner.LoadDefinition = "U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( S ) + 0.5 ( W )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 10)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.H) + 1.6 * (Nuz_.R) + 0.5 * (Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.H) + 1.6 * (Vux_.R) + 0.5 * (Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.H) + 1.6 * (Vuy_.R) + 0.5 * (Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.H) + 1.6 * (Muz_.R) + 0.5 * (Muz_.W));
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.H) + 1.6 * (Mux_.R) + 0.5 * (Mux_.W));
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.H) + 1.6 * (Muy_.R) + 0.5 * (Muy_.W));
                            iteminner.LoadDefinition = "U = 1.2 ( D + F ) + 1.6 ( H ) + 1.6 ( R ) + 0.5 ( W )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 11)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 11 to 13 take W at full value, half of Lr, S or R, and CLf1 ×
                            // L. Example with CLf1 0.5, D = 10, F = 2, H = 1, Lr = 2, W = 6 and L
                            // = 5: 14.4 + 1.6 + 1 + 6 + 2.5 = 25.5.
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.H) + 0.5 * (Nuz_.Lr) + (Nuz_.W) + CLf1 * (Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.H) + 0.5 * (Vux_.Lr) + (Vux_.W) + CLf1 * (Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.H) + 0.5 * (Vuy_.Lr) + (Vuy_.W) + CLf1 * (Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.H) + 0.5 * (Muz_.Lr) + (Muz_.W) + CLf1 * (Muz_.L));
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.H) + 0.5 * (Mux_.Lr) + (Mux_.W) + CLf1 * (Mux_.L));
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.H) + 0.5 * (Muy_.Lr) + (Muy_.W) + CLf1 * (Muy_.L));
                            iteminner.LoadDefinition = $"U = 1.2 ( D + F ) + 1.6 ( H ) + 0.5 ( Lr ) + ( W ) + {CLf1} ( L )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 12)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.H) + 0.5 * (Nuz_.S) + (Nuz_.W) + CLf1 * (Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.H) + 0.5 * (Vux_.S) + (Vux_.W) + CLf1 * (Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.H) + 0.5 * (Vuy_.S) + (Vuy_.W) + CLf1 * (Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.H) + 0.5 * (Muz_.S) + (Muz_.W) + CLf1 * (Muz_.L));
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.H) + 0.5 * (Mux_.S) + (Mux_.W) + CLf1 * (Mux_.L));
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.H) + 0.5 * (Muy_.S) + (Muy_.W) + CLf1 * (Muy_.L));
                            iteminner.LoadDefinition = $"U = 1.2 ( D + F ) + 1.6 ( H ) + 0.5 ( S ) + ( W ) + {CLf1} ( L )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 13)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.H) + 0.5 * (Nuz_.R) + (Nuz_.W) + CLf1 * (Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.H) + 0.5 * (Vux_.R) + (Vux_.W) + CLf1 * (Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.H) + 0.5 * (Vuy_.R) + (Vuy_.W) + CLf1 * (Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.H) + 0.5 * (Muz_.R) + (Muz_.W) + CLf1 * (Muz_.L));
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.H) + 0.5 * (Mux_.R) + (Mux_.W) + CLf1 * (Mux_.L));
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.H) + 0.5 * (Muy_.R) + (Muy_.W) + CLf1 * (Muy_.L));
                            iteminner.LoadDefinition = $"U = 1.2 ( D + F ) + 1.6 ( H ) + 0.5 ( R ) + ( W ) + {CLf1} ( L )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 14)
                        {
                            iteminner.IsReadonly = true;
                            // Row 14 is the only formula here that reads CLf2, applied to S,
                            // together with CLOmega on E and CLf1 on L. Example with CLf2 0.2,
                            // CLOmega 1.0, CLf1 0.5, D = 10, F = 2, H = 1, S = 4, E = 3 and L = 5:
                            // 14.4 + 1.6 + 0.8 + 3 + 2.5 = 22.3.
                            iteminner.Nuz = Convert.ToDouble((1.2 * (Nuz_.D + Nuz_.F)) + 1.6 * (Nuz_.H) + CLf2 * (Nuz_.S) + CLOmega * (Nuz_.E) + CLf1 * (Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((1.2 * (Vux_.D + Vux_.F)) + 1.6 * (Vux_.H) + CLf2 * (Vux_.S) + CLOmega * (Vux_.E) + CLf1 * (Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((1.2 * (Vuy_.D + Vuy_.F)) + 1.6 * (Vuy_.H) + CLf2 * (Vuy_.S) + CLOmega * (Vuy_.E) + CLf1 * (Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((1.2 * (Muz_.D + Muz_.F)) + 1.6 * (Muz_.H) + CLf2 * (Muz_.S) + CLOmega * (Muz_.E) + CLf1 * (Muz_.L));
                            iteminner.Mux = Convert.ToDouble((1.2 * (Mux_.D + Mux_.F)) + 1.6 * (Mux_.H) + CLf2 * (Mux_.S) + CLOmega * (Mux_.E) + CLf1 * (Mux_.L));
                            iteminner.Muy = Convert.ToDouble((1.2 * (Muy_.D + Muy_.F)) + 1.6 * (Muy_.H) + CLf2 * (Muy_.S) + CLOmega * (Muy_.E) + CLf1 * (Muy_.L));
                            iteminner.LoadDefinition = $"U = 1.2 ( D + F ) + 1.6 ( H ) + {CLf2} ( S ) +  {CLOmega} ( E ) + {CLf1} ( L )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 15)
                        {
                            iteminner.IsReadonly = true;
                            // Row 15 applies 0.9 to D alone and row 16 applies it to D + F.
                            // Example for row 15: D = 10, W = 6 and H = 1 give 9 + 6 + 1.6 = 16.6.
                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + Nuz_.W + 1.6 * (Nuz_.H)));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + Vux_.W + 1.6 * (Vux_.H)));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + Vuy_.W + 1.6 * (Vuy_.H)));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + Muz_.W + 1.6 * (Muz_.H)));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + Mux_.W + 1.6 * (Mux_.H)));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + Muy_.W + 1.6 * (Muy_.H)));
                            iteminner.LoadDefinition = "U = 0.9 ( D ) + ( W ) + 1.6 ( H )";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 16)
                        {
                            iteminner.IsReadonly = true;
                            // Row 16 example with CLOmega 1.0, D = 10, F = 2, E = 3 and H = 1: 0.9
                            // × 12 + 3 + 1.6 = 10.8 + 3 + 1.6 = 15.4.
                            iteminner.Nuz = Convert.ToDouble((0.9 * (Nuz_.D + Nuz_.F)) + CLOmega * (Nuz_.E) + 1.6 * (Nuz_.H));
                            iteminner.Vux = Convert.ToDouble((0.9 * (Vux_.D + Vux_.F)) + CLOmega * (Vux_.E) + 1.6 * (Vux_.H));
                            iteminner.Vuy = Convert.ToDouble((0.9 * (Vuy_.D + Vuy_.F)) + CLOmega * (Vuy_.E) + 1.6 * (Vuy_.H));
                            iteminner.Muz = Convert.ToDouble((0.9 * (Muz_.D + Muz_.F)) + CLOmega * (Muz_.E) + 1.6 * (Muz_.H));
                            iteminner.Mux = Convert.ToDouble((0.9 * (Mux_.D + Mux_.F)) + CLOmega * (Mux_.E) + 1.6 * (Mux_.H));
                            iteminner.Muy = Convert.ToDouble((0.9 * (Muy_.D + Muy_.F)) + CLOmega * (Muy_.E) + 1.6 * (Muy_.H));
                            iteminner.LoadDefinition = $"U = 0.9 ( D + F ) + {CLOmega} ( E ) + 1.6 ( H )";
                            loadwizardModelCollection.Add(iteminner);
                        }

                        // Rows past the sixteenth only advance i here, so they keep their old
                        // values and stay out of the new collection.
                        i++;
                    }


                    // The store steps are the same as above.
                    LoadwizardDataCollection.LoadWizardLoadCombinationsCollection = loadwizardModelCollection;
                    // This formula set reads all three of the factors saved here.
                    LoadwizardDataCollection.CLf1 = CLf1;
                    LoadwizardDataCollection.CLf2 = CLf2;
                    LoadwizardDataCollection.CLOmega = CLOmega;



                }





                else if (_selectedLoadCombination.Value == 7)
                {
                    // Code 7 has 15 formulas built on D, C, LXC, S, W, C7 and E. L, F and H do not
                    // appear. A 16th or later row is left unchanged and not added.
                    ObservableCollection<LoadWizardModel> loadwizardModelCollection = new ObservableCollection<LoadWizardModel>();
                    var Nuz_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Nuz");
                    var Vux_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vux");
                    var Vuy_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vuy");

                    var Muz_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muz");
                    var Mux_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Mux");
                    var Muy_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muy");
                    int i = 1;
                    foreach (LoadWizardModel iteminner in LoadWizardLoadCombinations)
                    {
                        if (i == 1)
                        {
                            iteminner.IsReadonly = true;
                            // The rows come in groups. Rows 1 to 4 put 1.5 on C, rows 5 to 8 put
                            // it on LXC, and rows 9 and 10 put it on S. Within each group D takes
                            // 1.25 and then 0.9. Example for row 1: D = 10, C = 2, LXC = 1 and S =
                            // 4 give 12.5 + 3 + 1 + 4 = 20.5.
                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.5 * Nuz_.C + 1.0 * Nuz_.LXC + 1.0 * Nuz_.S));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.5 * Vux_.C + 1.0 * Vux_.LXC + 1.0 * Vux_.S));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.5 * Vuy_.C + 1.0 * Vuy_.LXC + 1.0 * Vuy_.S));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.5 * Muz_.C + 1.0 * Muz_.LXC + 1.0 * Muz_.S));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.5 * Mux_.C + 1.0 * Mux_.LXC + 1.0 * Mux_.S));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.5 * Muy_.C + 1.0 * Muy_.LXC + 1.0 * Muy_.S));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.5 (C) + 1.0 (LXC) + 1.0 (S)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 2)
                        {
                            iteminner.IsReadonly = true;
                            // Row 2 replaces the full S of row 1 with 0.4 W. Example: D = 10, C =
                            // 2, LXC = 1 and W = 6 give 12.5 + 3 + 1 + 2.4 = 18.9.
                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.5 * Nuz_.C + 1.0 * Nuz_.LXC + 0.4 * Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.5 * Vux_.C + 1.0 * Vux_.LXC + 0.4 * Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.5 * Vuy_.C + 1.0 * Vuy_.LXC + 0.4 * Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.5 * Muz_.C + 1.0 * Muz_.LXC + 0.4 * Muz_.W));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.5 * Mux_.C + 1.0 * Mux_.LXC + 0.4 * Mux_.W));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.5 * Muy_.C + 1.0 * Muy_.LXC + 0.4 * Muy_.W));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.5 (C) + 1.0 (LXC) + 0.4 (W)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 3)
                        {
                            iteminner.IsReadonly = true;
                            // Row 3 repeats row 1 with 0.9 on D. With the row 1 inputs: 9 + 3 + 1
                            // + 4 = 17.
                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.5 * Nuz_.C + 1.0 * Nuz_.LXC + 1.0 * Nuz_.S));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.5 * Vux_.C + 1.0 * Vux_.LXC + 1.0 * Vux_.S));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.5 * Vuy_.C + 1.0 * Vuy_.LXC + 1.0 * Vuy_.S));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.5 * Muz_.C + 1.0 * Muz_.LXC + 1.0 * Muz_.S));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.5 * Mux_.C + 1.0 * Mux_.LXC + 1.0 * Mux_.S));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.5 * Muy_.C + 1.0 * Muy_.LXC + 1.0 * Muy_.S));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.5 (C) + 1.0 (LXC) + 1.0 (S)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 4)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.5 * Nuz_.C + 1.0 * Nuz_.LXC + 0.4 * Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.5 * Vux_.C + 1.0 * Vux_.LXC + 0.4 * Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.5 * Vuy_.C + 1.0 * Vuy_.LXC + 0.4 * Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.5 * Muz_.C + 1.0 * Muz_.LXC + 0.4 * Muz_.W));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.5 * Mux_.C + 1.0 * Mux_.LXC + 0.4 * Mux_.W));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.5 * Muy_.C + 1.0 * Muy_.LXC + 0.4 * Muy_.W));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.5 (C) + 1.0 (LXC) + 0.4 (W)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 5)
                        {
                            iteminner.IsReadonly = true;
                            // Row 5 swaps the factors of C and LXC from row 1. Example: D = 10,
                            // LXC = 1, C = 2 and S = 4 give 12.5 + 1.5 + 2 + 4 = 20.
                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.5 * Nuz_.LXC + 1.0 * Nuz_.C + 1.0 * Nuz_.S));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.5 * Vux_.LXC + 1.0 * Vux_.C + 1.0 * Vux_.S));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.5 * Vuy_.LXC + 1.0 * Vuy_.C + 1.0 * Vuy_.S));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.5 * Muz_.LXC + 1.0 * Muz_.C + 1.0 * Muz_.S));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.5 * Mux_.LXC + 1.0 * Mux_.C + 1.0 * Mux_.S));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.5 * Muy_.LXC + 1.0 * Muy_.C + 1.0 * Muy_.S));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.5 (LXC) + 1.0 (C) + 1.0 (S)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 6)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.5 * Nuz_.LXC + 1.0 * Nuz_.C + 0.4 * Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.5 * Vux_.LXC + 1.0 * Vux_.C + 0.4 * Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.5 * Vuy_.LXC + 1.0 * Vuy_.C + 0.4 * Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.5 * Muz_.LXC + 1.0 * Muz_.C + 0.4 * Muz_.W));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.5 * Mux_.LXC + 1.0 * Mux_.C + 0.4 * Mux_.W));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.5 * Muy_.LXC + 1.0 * Muy_.C + 0.4 * Muy_.W));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.5 (LXC) + 1.0 (C) + 0.4 (W)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 7)
                        {
                            iteminner.IsReadonly = true;
                            // Row 7 repeats row 5 with 0.9 on D. With the row 5 inputs: 9 + 1.5 +
                            // 2 + 4 = 16.5.
                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.5 * Nuz_.LXC + 1.0 * Nuz_.C + 1.0 * Nuz_.S));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.5 * Vux_.LXC + 1.0 * Vux_.C + 1.0 * Vux_.S));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.5 * Vuy_.LXC + 1.0 * Vuy_.C + 1.0 * Vuy_.S));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.5 * Muz_.LXC + 1.0 * Muz_.C + 1.0 * Muz_.S));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.5 * Mux_.LXC + 1.0 * Mux_.C + 1.0 * Mux_.S));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.5 * Muy_.LXC + 1.0 * Muy_.C + 1.0 * Muy_.S));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.5 (LXC) + 1.0 (C) + 1.0 (S)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 8)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.5 * Nuz_.LXC + 1.0 * Nuz_.C + 0.4 * Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.5 * Vux_.LXC + 1.0 * Vux_.C + 0.4 * Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.5 * Vuy_.LXC + 1.0 * Vuy_.C + 0.4 * Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.5 * Muz_.LXC + 1.0 * Muz_.C + 0.4 * Muz_.W));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.5 * Mux_.LXC + 1.0 * Mux_.C + 0.4 * Mux_.W));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.5 * Muy_.LXC + 1.0 * Muy_.C + 0.4 * Muy_.W));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.5 (LXC) + 1.0 (C) + 0.4 (W)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 9)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 9 and 10 put 1.5 on S and take C and LXC at full value. Example
                            // for row 9: D = 10, S = 4, C = 2 and LXC = 1 give 12.5 + 6 + 2 + 1 =
                            // 21.5.
                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.5 * Nuz_.S + 1.0 * Nuz_.C + 1.0 * Nuz_.LXC));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.5 * Vux_.S + 1.0 * Vux_.C + 1.0 * Vux_.LXC));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.5 * Vuy_.S + 1.0 * Vuy_.C + 1.0 * Vuy_.LXC));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.5 * Muz_.S + 1.0 * Muz_.C + 1.0 * Muz_.LXC));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.5 * Mux_.S + 1.0 * Mux_.C + 1.0 * Mux_.LXC));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.5 * Muy_.S + 1.0 * Muy_.C + 1.0 * Muy_.LXC));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.5 (S) + 1.0 (C) + 1.0 (LXC)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 10)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.5 * Nuz_.S + 1.0 * Nuz_.C + 1.0 * Nuz_.LXC));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.5 * Vux_.S + 1.0 * Vux_.C + 1.0 * Vux_.LXC));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.5 * Vuy_.S + 1.0 * Vuy_.C + 1.0 * Vuy_.LXC));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.5 * Muz_.S + 1.0 * Muz_.C + 1.0 * Muz_.LXC));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.5 * Mux_.S + 1.0 * Mux_.C + 1.0 * Mux_.LXC));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.5 * Muy_.S + 1.0 * Muy_.C + 1.0 * Muy_.LXC));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.5 (S) + 1.0 (C) + 1.0 (LXC)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 11)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 11 and 12 put 1.4 on W, take C at full value and add half of
                            // LXC. Example for row 11: D = 10, W = 6, C = 2 and LXC = 1 give 12.5
                            // + 8.4 + 2 + 0.5 = 23.4.
                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.4 * Nuz_.W + 1.0 * Nuz_.C + 0.5 * Nuz_.LXC));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.4 * Vux_.W + 1.0 * Vux_.C + 0.5 * Vux_.LXC));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.4 * Vuy_.W + 1.0 * Vuy_.C + 0.5 * Vuy_.LXC));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.4 * Muz_.W + 1.0 * Muz_.C + 0.5 * Muz_.LXC));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.4 * Mux_.W + 1.0 * Mux_.C + 0.5 * Mux_.LXC));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.4 * Muy_.W + 1.0 * Muy_.C + 0.5 * Muy_.LXC));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.4 (W) + 1.0 (C) + 0.5 (LXC)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 12)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.4 * Nuz_.W + 1.0 * Nuz_.C + 0.5 * Nuz_.LXC));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.4 * Vux_.W + 1.0 * Vux_.C + 0.5 * Vux_.LXC));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.4 * Vuy_.W + 1.0 * Vuy_.C + 0.5 * Vuy_.LXC));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.4 * Muz_.W + 1.0 * Muz_.C + 0.5 * Muz_.LXC));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.4 * Mux_.W + 1.0 * Mux_.C + 0.5 * Mux_.LXC));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.4 * Muy_.W + 1.0 * Muy_.C + 0.5 * Muy_.LXC));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.4 (W) + 1.0 (C) + 0.5 (LXC)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 13)
                        {
                            iteminner.IsReadonly = true;
                            // Rows 13 and 14 add C7 unfactored to 1.25 D or 0.9 D. Example: D = 10
                            // and C7 = 3 give 15.5 in row 13 and 12 in row 14.
                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + Nuz_.C7));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + Vux_.C7));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + Vuy_.C7));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + Muz_.C7));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + Mux_.C7));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + Muy_.C7));
                            iteminner.LoadDefinition = "U = 1.25 (D) + C7";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 14)
                        {
                            iteminner.IsReadonly = true;
                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + Nuz_.C7));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + Vux_.C7));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + Vuy_.C7));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + Muz_.C7));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + Mux_.C7));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + Muy_.C7));
                            iteminner.LoadDefinition = "U = 0.9 (D) + C7";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 15)
                        {
                            iteminner.IsReadonly = true;
                            // Row 15 is the only formula of code 7 that reads one of the three
                            // factors. Example with CLOmega 1.0, D = 10 and E = 3: Nuz = 10 + 3 =
                            // 13.
                            iteminner.Nuz = Convert.ToDouble((1.0 * Nuz_.D + CLOmega * Nuz_.E));
                            iteminner.Vux = Convert.ToDouble((1.0 * Vux_.D + CLOmega * Vux_.E));
                            iteminner.Vuy = Convert.ToDouble((1.0 * Vuy_.D + CLOmega * Vuy_.E));
                            iteminner.Muz = Convert.ToDouble((1.0 * Muz_.D + CLOmega * Muz_.E));
                            iteminner.Mux = Convert.ToDouble((1.0 * Mux_.D + CLOmega * Mux_.E));
                            iteminner.Muy = Convert.ToDouble((1.0 * Muy_.D + CLOmega * Muy_.E));
                            iteminner.LoadDefinition = $"U = 1.0 (D) + {CLOmega} (E)";
                            loadwizardModelCollection.Add(iteminner);
                        }





                        // i advances after every row, so positions past 15 match none of the
                        // conditions.
                        i++;
                    }


                    LoadwizardDataCollection.LoadWizardLoadCombinationsCollection = loadwizardModelCollection;
                    // The factors are stored even though this set reads only CLOmega, so the saved
                    // fields are the same for every code.
                    LoadwizardDataCollection.CLf1 = CLf1;
                    LoadwizardDataCollection.CLf2 = CLf2;
                    LoadwizardDataCollection.CLOmega = CLOmega;

                }
                else if (_selectedLoadCombination.Value == 6)
                {
                    // Code 6 has 15 formulas built on D, L, S, W and E. Row 1 is dead load alone,
                    // and CLOmega enters only rows 14 and 15.
                    ObservableCollection<LoadWizardModel> loadwizardModelCollection = new ObservableCollection<LoadWizardModel>();
                    var Nuz_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Nuz");
                    var Vux_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vux");
                    var Vuy_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vuy");

                    var Muz_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muz");
                    var Mux_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Mux");
                    var Muy_ = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muy");
                    int i = 1;
                    foreach (LoadWizardModel iteminner in LoadWizardLoadCombinations)
                    {
                        if (i == 1)
                        {
                            iteminner.IsReadonly = true;

                            // Row 1 example: D = 10 gives Nuz = 1.4 × 10 = 14.
                            iteminner.Nuz = Convert.ToDouble((1.4 * Nuz_.D));
                            iteminner.Vux = Convert.ToDouble((1.4 * Vux_.D));
                            iteminner.Vuy = Convert.ToDouble((1.4 * Vuy_.D));
                            iteminner.Muz = Convert.ToDouble((1.4 * Muz_.D));
                            iteminner.Mux = Convert.ToDouble((1.4 * Mux_.D));
                            iteminner.Muy = Convert.ToDouble((1.4 * Muy_.D));
                            iteminner.LoadDefinition = "U = 1.4 (D)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 2)
                        {
                            iteminner.IsReadonly = true;

                            // Rows 2 to 5 put 1.5 on L and rows 6 to 9 put it on S. Within each
                            // group the other term is first 1.0 S or L and then 0.4 W, at 1.25 D
                            // and then at 0.9 D. Example for row 2: D = 10, L = 5 and S = 4 give
                            // 12.5 + 7.5 + 4 = 24.
                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.5 * Nuz_.L + 1.0 * Nuz_.S));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.5 * Vux_.L + 1.0 * Vux_.S));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.5 * Vuy_.L + 1.0 * Vuy_.S));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.5 * Muz_.L + 1.0 * Muz_.S));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.5 * Mux_.L + 1.0 * Mux_.S));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.5 * Muy_.L + 1.0 * Muy_.S));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.5 (L) + 1.0 (S)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 3)
                        {
                            iteminner.IsReadonly = true;

                            // Row 3 replaces S with 0.4 W. Example: D = 10, L = 5 and W = 6 give
                            // 12.5 + 7.5 + 2.4 = 22.4.
                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.5 * Nuz_.L + 0.4 * Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.5 * Vux_.L + 0.4 * Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.5 * Vuy_.L + 0.4 * Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.5 * Muz_.L + 0.4 * Muz_.W));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.5 * Mux_.L + 0.4 * Mux_.W));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.5 * Muy_.L + 0.4 * Muy_.W));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.5 (L) + 0.4 (W)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 4)
                        {
                            iteminner.IsReadonly = true;

                            // Row 4 repeats row 2 with 0.9 on D. With the row 2 inputs: 9 + 7.5 +
                            // 4 = 20.5.
                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.5 * Nuz_.L + 1.0 * Nuz_.S));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.5 * Vux_.L + 1.0 * Vux_.S));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.5 * Vuy_.L + 1.0 * Vuy_.S));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.5 * Muz_.L + 1.0 * Muz_.S));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.5 * Mux_.L + 1.0 * Mux_.S));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.5 * Muy_.L + 1.0 * Muy_.S));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.5 (L) + 1.0 (S)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 5)
                        {
                            iteminner.IsReadonly = true;

                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.5 * Nuz_.L + 0.4 * Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.5 * Vux_.L + 0.4 * Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.5 * Vuy_.L + 0.4 * Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.5 * Muz_.L + 0.4 * Muz_.W));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.5 * Mux_.L + 0.4 * Mux_.W));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.5 * Muy_.L + 0.4 * Muy_.W));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.5 (L) + 0.4 (W)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 6)
                        {
                            iteminner.IsReadonly = true;

                            // Row 6 swaps the factors of L and S from row 2. Example: D = 10, S =
                            // 4 and L = 5 give 12.5 + 6 + 5 = 23.5.
                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.5 * Nuz_.S + 1.0 * Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.5 * Vux_.S + 1.0 * Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.5 * Vuy_.S + 1.0 * Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.5 * Muz_.S + 1.0 * Muz_.L));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.5 * Mux_.S + 1.0 * Mux_.L));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.5 * Muy_.S + 1.0 * Muy_.L));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.5 (S) + 1.0 (L)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 7)
                        {
                            iteminner.IsReadonly = true;

                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.5 * Nuz_.S + 0.4 * Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.5 * Vux_.S + 0.4 * Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.5 * Vuy_.S + 0.4 * Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.5 * Muz_.S + 0.4 * Muz_.W));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.5 * Mux_.S + 0.4 * Mux_.W));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.5 * Muy_.S + 0.4 * Muy_.W));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.5 (S) + 0.4 (W)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 8)
                        {
                            iteminner.IsReadonly = true;

                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.5 * Nuz_.S + 1.0 * Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.5 * Vux_.S + 1.0 * Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.5 * Vuy_.S + 1.0 * Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.5 * Muz_.S + 1.0 * Muz_.L));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.5 * Mux_.S + 1.0 * Mux_.L));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.5 * Muy_.S + 1.0 * Muy_.L));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.5 (S) + 1.0 (L)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 9)
                        {
                            iteminner.IsReadonly = true;

                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.5 * Nuz_.S + 0.4 * Nuz_.W));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.5 * Vux_.S + 0.4 * Vux_.W));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.5 * Vuy_.S + 0.4 * Vuy_.W));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.5 * Muz_.S + 0.4 * Muz_.W));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.5 * Mux_.S + 0.4 * Mux_.W));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.5 * Muy_.S + 0.4 * Muy_.W));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.5 (S) + 0.4 (W)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 10)
                        {
                            iteminner.IsReadonly = true;

                            // Rows 10 to 13 put 1.4 on W and add half of L or of S, at 1.25 D in
                            // rows 10 and 11 and at 0.9 D in rows 12 and 13. Example for row 10: D
                            // = 10, W = 6 and L = 5 give 12.5 + 8.4 + 2.5 = 23.4.
                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.4 * Nuz_.W + 0.5 * Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.4 * Vux_.W + 0.5 * Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.4 * Vuy_.W + 0.5 * Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.4 * Muz_.W + 0.5 * Muz_.L));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.4 * Mux_.W + 0.5 * Mux_.L));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.4 * Muy_.W + 0.5 * Muy_.L));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.4 (W) + 0.5 (L)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 11)
                        {
                            iteminner.IsReadonly = true;

                            iteminner.Nuz = Convert.ToDouble((1.25 * Nuz_.D + 1.4 * Nuz_.W + 0.5 * Nuz_.S));
                            iteminner.Vux = Convert.ToDouble((1.25 * Vux_.D + 1.4 * Vux_.W + 0.5 * Vux_.S));
                            iteminner.Vuy = Convert.ToDouble((1.25 * Vuy_.D + 1.4 * Vuy_.W + 0.5 * Vuy_.S));
                            iteminner.Muz = Convert.ToDouble((1.25 * Muz_.D + 1.4 * Muz_.W + 0.5 * Muz_.S));
                            iteminner.Mux = Convert.ToDouble((1.25 * Mux_.D + 1.4 * Mux_.W + 0.5 * Mux_.S));
                            iteminner.Muy = Convert.ToDouble((1.25 * Muy_.D + 1.4 * Muy_.W + 0.5 * Muy_.S));
                            iteminner.LoadDefinition = "U = 1.25 (D) + 1.4 (W) + 0.5 (S)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 12)
                        {
                            iteminner.IsReadonly = true;

                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.4 * Nuz_.W + 0.5 * Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.4 * Vux_.W + 0.5 * Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.4 * Vuy_.W + 0.5 * Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.4 * Muz_.W + 0.5 * Muz_.L));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.4 * Mux_.W + 0.5 * Mux_.L));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.4 * Muy_.W + 0.5 * Muy_.L));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.4 (W) + 0.5 (L)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 13)
                        {
                            iteminner.IsReadonly = true;

                            iteminner.Nuz = Convert.ToDouble((0.9 * Nuz_.D + 1.4 * Nuz_.W + 0.5 * Nuz_.S));
                            iteminner.Vux = Convert.ToDouble((0.9 * Vux_.D + 1.4 * Vux_.W + 0.5 * Vux_.S));
                            iteminner.Vuy = Convert.ToDouble((0.9 * Vuy_.D + 1.4 * Vuy_.W + 0.5 * Vuy_.S));
                            iteminner.Muz = Convert.ToDouble((0.9 * Muz_.D + 1.4 * Muz_.W + 0.5 * Muz_.S));
                            iteminner.Mux = Convert.ToDouble((0.9 * Mux_.D + 1.4 * Mux_.W + 0.5 * Mux_.S));
                            iteminner.Muy = Convert.ToDouble((0.9 * Muy_.D + 1.4 * Muy_.W + 0.5 * Muy_.S));
                            iteminner.LoadDefinition = "U = 0.9 (D) + 1.4 (W) + 0.5 (S)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 14)
                        {
                            iteminner.IsReadonly = true;

                            // Rows 14 and 15 take D at 1.0 with CLOmega × E, plus 0.5 L in row 14
                            // or 0.25 S in row 15. Example with CLOmega 1.0, D = 10 and E = 3: row
                            // 14 with L = 5 gives 10 + 3 + 2.5 = 15.5.
                            iteminner.Nuz = Convert.ToDouble((1.0 * Nuz_.D + CLOmega * Nuz_.E + 0.5 * Nuz_.L));
                            iteminner.Vux = Convert.ToDouble((1.0 * Vux_.D + CLOmega * Vux_.E + 0.5 * Vux_.L));
                            iteminner.Vuy = Convert.ToDouble((1.0 * Vuy_.D + CLOmega * Vuy_.E + 0.5 * Vuy_.L));
                            iteminner.Muz = Convert.ToDouble((1.0 * Muz_.D + CLOmega * Muz_.E + 0.5 * Muz_.L));
                            iteminner.Mux = Convert.ToDouble((1.0 * Mux_.D + CLOmega * Mux_.E + 0.5 * Mux_.L));
                            iteminner.Muy = Convert.ToDouble((1.0 * Muy_.D + CLOmega * Muy_.E + 0.5 * Muy_.L));
                            iteminner.LoadDefinition = $"U = 1.0 (D) + {CLOmega} (E) + 0.5 (L)";
                            loadwizardModelCollection.Add(iteminner);
                        }
                        if (i == 15)
                        {
                            iteminner.IsReadonly = true;

                            // Row 15 example with the row 14 inputs and S = 4: 10 + 3 + 0.25 × 4 =
                            // 14.
                            iteminner.Nuz = Convert.ToDouble((1.0 * Nuz_.D + CLOmega * Nuz_.E + 0.25 * Nuz_.S));
                            iteminner.Vux = Convert.ToDouble((1.0 * Vux_.D + CLOmega * Vux_.E + 0.25 * Vux_.S));
                            iteminner.Vuy = Convert.ToDouble((1.0 * Vuy_.D + CLOmega * Vuy_.E + 0.25 * Vuy_.S));
                            iteminner.Muz = Convert.ToDouble((1.0 * Muz_.D + CLOmega * Muz_.E + 0.25 * Muz_.S));
                            iteminner.Mux = Convert.ToDouble((1.0 * Mux_.D + CLOmega * Mux_.E + 0.25 * Mux_.S));
                            iteminner.Muy = Convert.ToDouble((1.0 * Muy_.D + CLOmega * Muy_.E + 0.25 * Muy_.S));
                            iteminner.LoadDefinition = $"U = 1.0 (D) + {CLOmega} (E) + 0.25 (S)";
                            loadwizardModelCollection.Add(iteminner);
                        }

                        // Rows past the fifteenth only advance i and are left out of the new
                        // collection.
                        i++;
                    }


                    // The store steps are the same as above.
                    LoadwizardDataCollection.LoadWizardLoadCombinationsCollection = loadwizardModelCollection;
                    // This set reads only CLOmega, yet all three factors are saved, as in the
                    // other branches.
                    LoadwizardDataCollection.CLf1 = CLf1;
                    LoadwizardDataCollection.CLf2 = CLf2;
                    LoadwizardDataCollection.CLOmega = CLOmega;

                }

                // Runs after whichever branch ran, and also when the code is outside 1 to 8. In
                // that case no branch touches LoadwizardDataCollection, and it keeps the rows and
                // factors it already held. The ?. and ?? 0 log 0 for a missing row instead of
                // throwing.
                Logger.DebugAsync("Retrieved component loads", new Dictionary<string, object>
                {
                    { "NuzD", Nuz?.D ?? 0 },
                    { "VuxD", Vux?.D ?? 0 },
                    { "VuyD", Vuy?.D ?? 0 }
                });
            }
            catch (Exception ex)
            {
                // The bare throw rethrows the caught exception with its stack trace, so the Update
                // handler's catch receives it after it has been logged here.
                Logger.ErrorAsync($"Error in {nameof(CalculateLoadCombinations)}() method from LoadWizard", ex);
                throw;
            }
        }

    }
}
