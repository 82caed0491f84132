/*
 * Builds the tension, shear and interaction sections of a CMU wall calculation summary for
 * binding, reading the current result from the MasonryCMUWall singleton. The constructor registers
 * SwitchSummaryBasedOnGrouting with the messenger and then calls it once, so the sections are
 * rebuilt now and again whenever a bool message arrives under that token. When a result exists,
 * the largest utilization in each group sets that section's percentage, and CreateMasonrySummary
 * reads each failure mode's utilization, capacity and demand by reflection. With no result, all
 * three sections are reset to 0 %. The interaction section copies the tension and shear names and
 * percentages, so it has to be built after them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.CalculationSummary.CMUWall.ViewModel
{
    using ConditionTension = DALRONO.TORMEREX.Logic.Standards.AC058.Conditions.ConditionTension;
    using ConditionShear = DALRONO.TORMEREX.Logic.Standards.AC058.Conditions.ConditionShear;
    /// <summary>
    /// Raises its own PropertyChanged event for the three section properties. GetErrors returns an
    /// empty sequence for every property, and nothing in this class assigns HasErrors, so it stays
    /// false.
    /// </summary>
    public class CalculationSummary_CMUWallViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Backing fields for the bound sections. Refreshes replace these objects with new ones
        /// instead of editing the existing ones.
        /// </summary>
        private MasonryDesignSummary _masonryTension;
        private MasonryDesignSummary _masonryShear;
        private MasonryDesignSummary _masonryInteraction;

        public CalculationSummary_CMUWallViewModel(IApplicationLogger logger) : base(logger)
        {
            // The same recipient key and token are unregistered before Register, so an earlier
            // registration under that pair is removed before the new handler is added.
            Messenger.Default.Unregister("CalculationSummary_CMUWallViewModel", "SwitchSummaryBasedOnGrouting");
            Messenger.Default.Register<bool>("CalculationSummary_CMUWallViewModel", SwitchSummaryBasedOnGrouting, "SwitchSummaryBasedOnGrouting");

            // These placeholders stay visible only where the call below leaves a section alone: a
            // result exists, but that group of the result is null.
            MasonryTension = new MasonryDesignSummary
            {
                SectionName = "Tension",
                SectionPercentage = "0 %"
            };

            MasonryShear = new MasonryDesignSummary
            {
                SectionName = "Shear",
                SectionPercentage = "0 %"
            };

            MasonryInteraction = new MasonryDesignSummary
            {
                SectionName = "Interaction",
                SectionPercentage = "0 %"
            };

            // Fills the sections from the current result right away, so the view has values before
            // any message arrives.
            SwitchSummaryBasedOnGrouting(true);
        }

        /// <summary>
        /// The setter raises PropertyChanged only when the new value differs from the stored one
        /// under !=. MasonryShear and MasonryInteraction follow the same pattern.
        /// </summary>
        public MasonryDesignSummary MasonryTension
        {
            get => _masonryTension;
            set
            {
                if (_masonryTension != value)
                {
                    _masonryTension = value;
                    RaisePropertyChanged(nameof(MasonryTension));
                }
            }
        }

        public MasonryDesignSummary MasonryShear
        {
            get => _masonryShear;
            set
            {
                if (_masonryShear != value)
                {
                    _masonryShear = value;
                    RaisePropertyChanged(nameof(MasonryShear));
                }
            }
        }

        public MasonryDesignSummary MasonryInteraction
        {
            get => _masonryInteraction;
            set
            {
                if (_masonryInteraction != value)
                {
                    _masonryInteraction = value;
                    RaisePropertyChanged(nameof(MasonryInteraction));
                }
            }
        }

        public bool HasErrors { get; }

        #region Methods
        /// <summary>
        /// Serves as both the messenger handler and the constructor's first fill. The
        /// null-conditional chain sends a missing business object, Result or crResult down the
        /// reset branch.
        /// </summary>
        private void SwitchSummaryBasedOnGrouting(bool objectUpdated)
        {
            var CMUWall = MasonryCMUWall.Instance._CMUWallBusinessObject;
            var result = CMUWall?.Result?.crResult;
            if (result != null)
            {
                double utilization;
                if (result.Tension != null)
                {
                    // The cast assumes Tension is a TFailuremodeGroup<ConditionTension>; any other
                    // type throws InvalidCastException. The code takes the highest Utilization
                    // among the non-null entries, and a missing or empty list gives 0. For
                    // example, entries 0.42, 0.87 and 0.15 give 0.87, which CreateMasonrySummary
                    // shows as 87 %.
                    utilization = ((TFailuremodeGroup<ConditionTension>)result.Tension).Utilizations?.Where(v => v != null)
                    .OrderByDescending(x => x.Utilization)
                    .FirstOrDefault()?.Utilization ?? 0;
                    MasonryTension = CreateMasonrySummary(LocalizedText.Tension, result.Tension, utilization);
                    RaisePropertyChanged(nameof(MasonryTension));
                }

                if (result.Shear != null)
                {
                    // Uses the same rule as tension, applied to the shear group and cast to its
                    // ConditionShear type.
                    utilization = ((TFailuremodeGroup<ConditionShear>)result.Shear).Utilizations?.Where(v => v != null)
                    .OrderByDescending(x => x.Utilization)
                    .FirstOrDefault()?.Utilization ?? 0;
                    MasonryShear = CreateMasonrySummary(LocalizedText.Shear, result.Shear, utilization);
                    RaisePropertyChanged(nameof(MasonryShear));
                }
                if (result.Interaction != null)
                {
                    // Interaction holds one UtilizationData instead of a list, so its utilization
                    // is read directly. A null UtilizationData gives 0.
                    double utilizationInteraction = (
                    (TFailuremode<
                        ConditionInteraction,
                        ResultInteraction
                        >)result.Interaction)
                    .UtilizationData?.Utilization ?? 0;
                    // The interaction row shows MasonryTension and MasonryShear as they stand at
                    // this point. These are the sections just rebuilt above, or the earlier ones
                    // if that group of the result was null.
                    string MasonryTensilenotation = string.Empty;
                    string MasonryTensilepercentage = string.Empty;
                    string MasonryShearnotation = string.Empty;
                    string MasonryShearpercentage = string.Empty;
                    if (MasonryTension != null)
                    {
                        MasonryTensilenotation = MasonryTension.SectionName;
                        MasonryTensilepercentage = MasonryTension.SectionPercentage;
                    }
                    if (MasonryShear != null)
                    {
                        MasonryShearnotation = MasonryShear.SectionName;
                        MasonryShearpercentage = MasonryShear.SectionPercentage;
                    }
                    // For example, utilization 0.6543 gives Math.Round(65.43, 2) = 65.43, shown as
                    // 65.43 %. The number is turned into text with the current culture's decimal
                    // separator.
                    var masonryInteraction = new MasonryDesignSummary()
                    {
                        SectionName = LocalizedText.Interaction,
                        SectionPercentage = Math.Round(utilizationInteraction * 100, 2) + " %",
                    };
                    // Shear goes in the capacity columns and tension in the demand columns, with a
                    // blank title and percentage. The row therefore pairs the two sections instead
                    // of describing a single failure mode.
                    masonryInteraction.Evaluations.Add(new Evaluation
                    {
                        Title = " ",
                        Percentage = " ",
                        CapacityNotation = MasonryShearnotation,
                        CapacityValue = MasonryShearpercentage,
                        DemandNotation = MasonryTensilenotation,
                        DemandValue = MasonryTensilepercentage
                    });
                    MasonryInteraction = masonryInteraction;
                    RaisePropertyChanged(nameof(MasonryInteraction));
                }
            }
            else
            {
                //Reset 
                MasonryTension = new MasonryDesignSummary
                {
                    SectionName = LocalizedText.Tension1,
                    SectionPercentage = "0 %",
                    Evaluations = new System.Collections.ObjectModel.ObservableCollection<Evaluation>()
                };

                MasonryShear = new MasonryDesignSummary
                {
                    SectionName = LocalizedText.Shear1,
                    SectionPercentage = "0 %",
                    Evaluations = new System.Collections.ObjectModel.ObservableCollection<Evaluation>()
                };
                MasonryInteraction = new MasonryDesignSummary
                {
                    SectionName = LocalizedText.Interaction,
                    SectionPercentage = "0 %",
                    Evaluations = new System.Collections.ObjectModel.ObservableCollection<Evaluation>()
                };
                // The empty interaction row matches the layout of the computed one: shear in the
                // capacity columns and tension in the demand columns, both at 0 %. This keeps the
                // layout the same when there is no result.
                MasonryInteraction.Evaluations.Add(new Evaluation
                {
                    Title = " ",
                    Percentage = " ",
                    CapacityNotation = LocalizedText.Shear1,
                    CapacityValue = "0 %",
                    DemandNotation = LocalizedText.Tension1,
                    DemandValue = "0 %"
                });
                RaisePropertyChanged(nameof(MasonryTension));
                RaisePropertyChanged(nameof(MasonryShear));
                RaisePropertyChanged(nameof(MasonryInteraction));
            }
        }

        /// <summary>
        /// Maps failure-mode keys from a Failuremodes collection to localized labels. Keys that
        /// share a suffix share a label, so N_Steel and V_Steel both give Steel. Unknown keys,
        /// including null, return an empty string.
        /// </summary>
        public string GetTranslatedText(string title)
        {
            string translatedValue = string.Empty;
            switch (title)
            {
                case "N_Steel":
                    translatedValue = LocalizedText.Steel;
                    break;
                case "N_Breakout":
                    translatedValue = LocalizedText.Breakout;
                    break;
                case "N_Pullout":
                    translatedValue = LocalizedText.Pullout;
                    break;
                case "N_Bond":
                    translatedValue = LocalizedText.Bond;
                    break;
                case "N_Sustained":
                    translatedValue = LocalizedText.Sustained;
                    break;
                case "V_Steel":
                    translatedValue = LocalizedText.Steel;
                    break;
                case "V_Breakout":
                    translatedValue = LocalizedText.Breakout;
                    break;
                case "V_Pryout":
                    translatedValue = LocalizedText.Pryout;
                    break;
                case "V_Crushing":
                    translatedValue = LocalizedText.Crushing;
                    break;
                case "V_Anchorage":
                    translatedValue = LocalizedText.Anchorage;
                    break;
                case "V_Ledger":
                    translatedValue = LocalizedText.Ledger;
                    break;
                case "I_Combination":
                    translatedValue = LocalizedText.Combination;
                    break;

            }
            return translatedValue;
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public IEnumerable GetErrors(string propertyName)
        {
            return Enumerable.Empty<object>();
        }

        #region INotifyDataErrorInfo
        public event System.EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        #endregion

        /// <summary>
        /// Builds one section from a result of unknown type by reflection. It tries three shapes in
        /// order: an Evaluations list, a Failuremodes collection of key/value pairs, then a single
        /// UtilizationData on the result itself. The section percentage comes from the utilization
        /// argument, not from the rows.
        /// </summary>
        private MasonryDesignSummary CreateMasonrySummary(string name, object result, double utilization)
        {
            var masonryDesignSummary = new MasonryDesignSummary
            {
                SectionName = name,
                SectionPercentage = Math.Round(utilization * 100, 2) + " %",
            };

            // With no result, the section keeps only its name and percentage and gets no rows.
            if (result == null) return masonryDesignSummary;

            IEnumerable<object> evaluationsToProcess = null;
            bool isFailuremodes = false;

            // Check if the result has a direct 'Evaluations' property (List directly in TFailuremodeGroup)
            var evaluations = result.GetType().GetProperty("Evaluations")?.GetValue(result) as IEnumerable<object>;
            // Evaluations is used only if it exists and its value can be seen as
            // IEnumerable<object>. A collection of value types cannot, and falls through to the
            // Failuremodes check.
            if (evaluations != null)
            {
                evaluationsToProcess = evaluations;
            }
            else
            {
                // Try accessing the 'Failuremodes' property (Dictionary for interaction results)
                var failuremodes = result.GetType().GetProperty("Failuremodes")?.GetValue(result) as IEnumerable;  // General IEnumerable for dictionaries or lists
                if (failuremodes != null)
                {
                    // extract key-value pairs from failuremodes
                    var keyValuePairs = new List<object>();
                    // Each entry's Key and Value are read by reflection, so the KeyValuePair of
                    // any dictionary works. They are copied into anonymous objects that the loop
                    // below reads back the same way, with isFailuremodes telling it to do so.
                    foreach (var pair in failuremodes)
                    {
                        var keyProperty = pair.GetType().GetProperty("Key");
                        var valueProperty = pair.GetType().GetProperty("Value");
                        string key = keyProperty?.GetValue(pair)?.ToString();
                        var value = valueProperty?.GetValue(pair);
                        keyValuePairs.Add(new { Key = key, Value = value });
                    }
                    evaluationsToProcess = keyValuePairs;
                    isFailuremodes = true;
                }
                else
                {
                    // Fallback: create a single failuremode
                    var utilizationData = result.GetType().GetProperty("UtilizationData")?.GetValue(result);
                    if (utilizationData != null)
                    {
                        // This single item uses the section name as its key while isFailuremodes
                        // stays false. The loop finds no UtilizationData on the anonymous item, so
                        // it takes the result's own UtilizationData. It finds no Title either, so
                        // it uses name as the row title.
                        evaluationsToProcess = new[] { new { Key = name, Value = utilizationData } };
                    }
                }
            }

            // None of the three shapes matched, so the section has no rows.
            if (evaluationsToProcess == null) return masonryDesignSummary;

            foreach (var item in evaluationsToProcess)
            {
                object utilizationData = null;
                string title = string.Empty;

                // For failure modes, the row title is the translated key. A key that
                // GetTranslatedText does not know gives a row with an empty title.
                if (isFailuremodes)
                {
                    var keyProperty = item.GetType().GetProperty("Key");
                    var valueProperty = item.GetType().GetProperty("Value");
                    string key = keyProperty?.GetValue(item)?.ToString();
                    var value = valueProperty?.GetValue(item);
                    utilizationData = value?.GetType().GetProperty("UtilizationData")?.GetValue(value);
                    title = GetTranslatedText(key) ?? string.Empty;
                }
                else
                {
                    // Evaluations list item
                    utilizationData = item.GetType().GetProperty("UtilizationData")?.GetValue(item);
                    // An evaluation without its own UtilizationData takes the parent result's, so
                    // such a row shows the group's overall figures.
                    if (utilizationData == null)
                    {
                        // Try accessing from the parent result
                        utilizationData = result.GetType().GetProperty("UtilizationData")?.GetValue(result);
                    }
                    title = item.GetType().GetProperty("Title")?.GetValue(item)?.ToString() ?? name;
                }

                // Entries without utilization data produce no row.
                if (utilizationData == null) continue;

                double valueEval = Convert.ToDouble(utilizationData.GetType().GetProperty("Utilization")?.GetValue(utilizationData) ?? 0);
                object capacity = utilizationData.GetType().GetProperty("Capacity")?.GetValue(utilizationData) ?? 0;
                object demands = utilizationData.GetType().GetProperty("Demand")?.GetValue(utilizationData) ?? 0;
                string capacityValue = capacity?.GetType().GetProperty("DisplayValue")?.GetValue(capacity)?.ToString() ?? "0";
                string demandValue = demands?.GetType().GetProperty("DisplayValue")?.GetValue(demands)?.ToString() ?? "0";
                double capacityValue1 = capacityValue != null && capacityValue != "0" ? Convert.ToDouble(capacityValue.Split(' ')[0].ToString()) : 0;
                double demandValue1 = demandValue != null && demandValue != "0" ? Convert.ToDouble(demandValue.Split(' ')[0].ToString()) : 0;

                // A row is added only when utilization, capacity or demand is positive. An entry
                // where all three are zero or below is left out.
                if (valueEval > 0 || capacityValue1 > 0 || demandValue1 > 0)
                {
                    string capacityDisplayValue = capacity?.GetType().GetProperty("DisplayValue")?.GetValue(capacity)?.ToString() ?? "0";
                    string demandDisplayValue = demands?.GetType().GetProperty("DisplayValue")?.GetValue(demands)?.ToString() ?? "0";
                    // Removes the "∙ " that follows φ in notations, turning "φ ∙ X" into "φX".
                    string capacityNotation = capacity?.GetType().GetProperty("Notation")?.GetValue(capacity)?.ToString()?.Replace("φ ∙ ", "φ");
                    string demandNotation = demands?.GetType().GetProperty("Notation")?.GetValue(demands)?.ToString()?.Replace("φ ∙ ", "φ");

                    // Capacity and demand values whose leading token is "0" are shown as empty.
                    // CapacityNotation is blanked only when it equals "0", and DemandNotation is
                    // passed as it is and may be null. For example, a utilization of 0.3456 gives
                    // a percentage of 34.56 %.
                    masonryDesignSummary.Evaluations.Add(new Evaluation
                    {
                        Title = title,
                        Percentage = Math.Round(valueEval * 100, 2) + " %",
                        CapacityNotation = capacityNotation != "0" ? capacityNotation : string.Empty,
                        CapacityValue = capacityDisplayValue.Split(' ')[0].ToString() != "0" ? capacityDisplayValue : string.Empty,
                        DemandNotation = demandNotation,
                        DemandValue = demandDisplayValue.Split(' ')[0].ToString() != "0" ? demandDisplayValue : string.Empty
                    });
                }
            }

            return masonryDesignSummary;
        }
    }
}
