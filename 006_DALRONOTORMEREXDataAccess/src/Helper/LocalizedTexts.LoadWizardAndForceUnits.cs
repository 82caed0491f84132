/*
 * Holds the display text for the load-component, combination and resultant screens as bindable
 * string properties, along with force, moment, seismic and percentage labels. Most properties pair
 * a backing field with a getter that returns the field, or a built-in English string when the
 * field is null, empty or whitespace. A translation file fills those fields through the setters.
 * The selector properties, such as Unitlbs, Unitftlb, SeismicConditionN and SustainedLoadN, return
 * none of their own text. Their getters choose between a pair of other properties using
 * Shared.Globals.Default.ToCurrentDesignUnit or CurrentDesignMethodValue at the moment of the
 * read. Every setter ends by calling RaisePropertyChanged with its own property name.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// JsonProperty lets a translation file fill this through the setter. The getter
        /// substitutes the English default whenever the stored text is null, empty or whitespace,
        /// so a translation can never blank out a label.
        /// </summary>
        [JsonProperty]
        public string Seismicheader
        {
            // Newtonsoft serializes through this getter. Writing out an instance whose field is
            // still blank therefore puts "SEISMIC" in the file, not an empty entry, so a saved
            // translation file gets the English fallback.
            get
            {
                // IsNullOrWhiteSpace rather than a null check means a translation entry of "" or
                // spaces still shows the English text.
                if (string.IsNullOrWhiteSpace(seismicheader))
                {
                    return "SEISMIC";
                }
                else
                    return seismicheader;
            }
            // Assigning null or "" here restores the default. The field becomes blank, and the
            // next read returns "SEISMIC" again with no extra reset step.
            set
            {
                seismicheader = value;
                // The string passed must match the property name exactly, or bindings to this
                // property will not refresh.
                RaisePropertyChanged("Seismicheader");
            }
        }

        /// <summary>
        /// The attribute has no name argument, so the property name itself is the JSON key. A
        /// translation file supplies this text under "LoadComponents".
        /// </summary>
        [JsonProperty]
        public string LoadComponents
        {
            get
            {
                // Text with outer spaces, such as " Load Components ", is not whitespace-only and
                // is returned untrimmed. Only a value with no visible character falls back to the
                // English string.
                if (string.IsNullOrWhiteSpace(loadComponents))
                {
                    return "Load Components";
                }
                else
                    return loadComponents;
            }
            set
            {
                // This setter does not compare old and new values. Assigning the same text twice
                // stores it twice and raises two change notifications.
                loadComponents = value;
                RaisePropertyChanged("LoadComponents");
            }
        }

        [JsonProperty]
        public string LoadComponentsdescription
        {
            get
            {
                // The long default is a single literal, so a translation that leaves this field
                // blank shows the whole English paragraph, not part of it.
                if (string.IsNullOrWhiteSpace(loadComponentsdescription))
                {
                    // The long description defaults are displayed as one block. A translation
                    // replaces the whole text, not part of it.
                    return "Enter the component load values from each contributing load type along each axis direction in the table shown below or use the import feature to quickly populate the table from a file.";
                }
                else
                    return loadComponentsdescription;
            }
            set
            {
                loadComponentsdescription = value;
                RaisePropertyChanged("LoadComponentsdescription");
            }
        }


        /// <summary>
        /// Import holds the short button caption. The sentences that explain importing live under
        /// other keys, such as LoadComponentsdescription and NextTooltip.
        /// </summary>
        [JsonProperty]
        public string Import
        {
            get
            {
                if (string.IsNullOrWhiteSpace(import))
                {
                    return "IMPORT";
                }
                else
                    return import;
            }
            set
            {
                import = value;
                // The notification goes out after the field is written. A handler that reads
                // Import during the notification sees the new text, or "IMPORT" if the new text
                // was blank.
                RaisePropertyChanged("Import");
            }
        }

        /// <summary>
        /// The JSON key is "New", the property name. The stored text sits in the field new1.
        /// </summary>
        [JsonProperty]
        public string New
        {
            get
            {
                if (string.IsNullOrWhiteSpace(new1))
                {
                    // Unlike the other fallbacks, this one is computed. It upper-cases whatever
                    // NewMenuItem currently returns, so a translated menu entry also changes this
                    // label. For example, a NewMenuItem of "New" gives "NEW". ToUpper uses the
                    // current culture's casing rules.
                    return NewMenuItem.ToUpper();
                }
                else
                    return new1;
            }
            set
            {
                // Setting a non-blank value here breaks the link to NewMenuItem. From then on the
                // getter returns new1 as given, with no upper-casing.
                new1 = value;
                RaisePropertyChanged("New");
            }
        }

        [JsonProperty]
        public string NextTooltip
        {
            get
            {
                if (string.IsNullOrWhiteSpace(nextTooltip))
                {
                    // Despite the name, the default text describes opening a saved component table
                    // from disk, not moving to a next step. Go by the text when deciding which
                    // control shows it.
                    return "Open a pre-defined load component table from your file system.";
                }
                else
                    return nextTooltip;
            }
            set
            {
                nextTooltip = value;
                RaisePropertyChanged("NextTooltip");
            }
        }

        [JsonProperty]
        public string ExcelTemplate
        {
            get
            {
                if (string.IsNullOrWhiteSpace(excelTemplate))
                {
                    // The default reads as a tooltip sentence even though the property name does
                    // not say so. Translations should keep it a full sentence.
                    return "Open an Excel template file for easy load component definitions.";
                }
                else
                    return excelTemplate;
            }
            set
            {
                excelTemplate = value;
                RaisePropertyChanged("ExcelTemplate");
            }
        }

        /// <summary>
        /// ClearTooltip holds the explanatory sentence. The short "CLEAR" caption is the separate
        /// Clear property further down, so each is translated on its own.
        /// </summary>
        [JsonProperty]
        public string ClearTooltip
        {
            get
            {
                if (string.IsNullOrWhiteSpace(clearTooltip))
                {
                    return "Reset all table values to default.";
                }
                else
                    return clearTooltip;
            }
            set
            {
                clearTooltip = value;
                RaisePropertyChanged("ClearTooltip");
            }
        }

        [JsonProperty]
        public string NewTooltip
        {
            get
            {
                if (string.IsNullOrWhiteSpace(newTooltip))
                {
                    // This describes producing resultant loads from the component table. It pairs
                    // with the New caption, but the two share no field and no fallback.
                    return "Generate new resultant loads from your defined load components.";
                }
                else
                    return newTooltip;
            }
            set
            {
                newTooltip = value;
                RaisePropertyChanged("NewTooltip");
            }
        }

        [JsonProperty]
        public string ComponentValues
        {
            get
            {
                // A heading that is separate from VariableValues and ComponentValues-like wording
                // elsewhere. Only this field feeds it.
                if (string.IsNullOrWhiteSpace(componentValues))
                {
                    return "Component Values";
                }
                else
                    return componentValues;
            }
            set
            {
                componentValues = value;
                RaisePropertyChanged("ComponentValues");
            }
        }

        /// <summary>
        /// From here through LiveExclusiveCrane, each property labels one load type. Each reads
        /// only its own field, so translating one type leaves the others on their English defaults.
        /// </summary>
        [JsonProperty]
        public string Dead
        {
            get
            {
                if (string.IsNullOrWhiteSpace(dead))
                {
                    return "Dead";
                }
                else
                    return dead;
            }
            set
            {
                dead = value;
                RaisePropertyChanged("Dead");
            }
        }

        [JsonProperty]
        public string Fluid
        {
            get
            {
                if (string.IsNullOrWhiteSpace(fluid))
                {
                    return "Fluid";
                }
                else
                    return fluid;
            }
            set
            {
                fluid = value;
                RaisePropertyChanged("Fluid");
            }
        }

        [JsonProperty]
        public string Thermal
        {
            get
            {
                if (string.IsNullOrWhiteSpace(thermal))
                {
                    return "Thermal";
                }
                else
                    return thermal;
            }
            set
            {
                thermal = value;
                RaisePropertyChanged("Thermal");
            }
        }

        /// <summary>
        /// Translating Live does not change RoofLive or LiveExclusiveCrane. Each keeps its own key
        /// and its own English fallback until it is translated too.
        /// </summary>
        [JsonProperty]
        public string Live
        {
            get
            {
                if (string.IsNullOrWhiteSpace(live))
                {
                    return "Live";
                }
                else
                    return live;
            }
            set
            {
                live = value;
                RaisePropertyChanged("Live");
            }
        }

        /// <summary>
        /// Heave follows the same blank-to-English rule as the other load types and takes no input
        /// from the unit system or the design method.
        /// </summary>
        [JsonProperty]
        public string Heave
        {
            get
            {
                if (string.IsNullOrWhiteSpace(heave))
                {
                    return "Heave";
                }
                else
                    return heave;
            }
            set
            {
                heave = value;
                RaisePropertyChanged("Heave");
            }
        }

        [JsonProperty]
        public string RoofLive
        {
            get
            {
                if (string.IsNullOrWhiteSpace(roofLive))
                {
                    return "Roof Live";
                }
                else
                    return roofLive;
            }
            set
            {
                roofLive = value;
                RaisePropertyChanged("RoofLive");
            }
        }

        [JsonProperty]
        public string Rain
        {
            get
            {
                if (string.IsNullOrWhiteSpace(rain))
                {
                    return "Rain";
                }
                else
                    return rain;
            }
            set
            {
                rain = value;
                RaisePropertyChanged("Rain");
            }
        }

        /// <summary>
        /// Earthquake is a load-type label and is separate from Seismicheader and the seismic
        /// condition labels below. Translating it leaves those unchanged.
        /// </summary>
        [JsonProperty]
        public string Earthquake
        {
            get
            {
                if (string.IsNullOrWhiteSpace(earthquake))
                {
                    return "Earthquake";
                }
                else
                    return earthquake;
            }
            set
            {
                earthquake = value;
                RaisePropertyChanged("Earthquake");
            }
        }

        [JsonProperty]
        public string Snow
        {
            get
            {
                if (string.IsNullOrWhiteSpace(snow))
                {
                    return "Snow";
                }
                else
                    return snow;
            }
            set
            {
                snow = value;
                RaisePropertyChanged("Snow");
            }
        }

        /// <summary>
        /// Crane, CraneBumperImpact and LiveExclusiveCrane all start with related English words,
        /// but they are three independent keys with no shared fallback.
        /// </summary>
        [JsonProperty]
        public string Crane
        {
            get
            {
                if (string.IsNullOrWhiteSpace(crane))
                {
                    return "Crane";
                }
                else
                    return crane;
            }
            set
            {
                crane = value;
                RaisePropertyChanged("Crane");
            }
        }

        [JsonProperty]
        public string CraneBumperImpact
        {
            get
            {
                if (string.IsNullOrWhiteSpace(craneBumperImpact))
                {
                    return "Crane Bumper Impact";
                }
                else
                    return craneBumperImpact;
            }
            set
            {
                craneBumperImpact = value;
                RaisePropertyChanged("CraneBumperImpact");
            }
        }

        [JsonProperty]
        public string LiveExclusiveCrane
        {
            get
            {
                if (string.IsNullOrWhiteSpace(liveExclusiveCrane))
                {
                    return "Live Exclusive Crane";
                }
                else
                    return liveExclusiveCrane;
            }
            set
            {
                liveExclusiveCrane = value;
                RaisePropertyChanged("LiveExclusiveCrane");
            }
        }

        /// <summary>
        /// This is the short tab heading. The long explanatory paragraph for the same tab is
        /// StandardCombinationsdescription, which has its own key.
        /// </summary>
        [JsonProperty]
        public string StandardCombinations
        {
            get
            {
                if (string.IsNullOrWhiteSpace(standardCombinations))
                {
                    return "Standard Combinations";
                }
                else
                    return standardCombinations;
            }
            set
            {
                standardCombinations = value;
                RaisePropertyChanged("StandardCombinations");
            }
        }

        [JsonProperty]
        public string StandardCombinationsdescription
        {
            get
            {
                if (string.IsNullOrWhiteSpace(standardCombinationsdescription))
                {
                    // The same closing sentence appears in the custom resultant and custom
                    // combination descriptions. Translators need to update all three to keep the
                    // wording consistent.
                    return "Select from pre-defined factored combinations generated from the load components defined on the first tab. Press calculate to see design utilizations for all loading conditions, select a row and click apply to activate the resultant loads to your current design conditions.";
                }
                else
                    return standardCombinationsdescription;
            }
            set
            {
                standardCombinationsdescription = value;
                RaisePropertyChanged("StandardCombinationsdescription");
            }
        }

        /// <summary>
        /// ResultantDefinition is a heading distinct from ResultantDescription below. The two
        /// differ by one word in English and must not be swapped when matching keys.
        /// </summary>
        [JsonProperty]
        public string ResultantDefinition
        {
            get
            {
                if (string.IsNullOrWhiteSpace(resultantDefinition))
                {
                    return "Resultant Definition";
                }
                else
                    return resultantDefinition;
            }
            set
            {
                resultantDefinition = value;
                RaisePropertyChanged("ResultantDefinition");
            }
        }

        [JsonProperty]
        public string CustomResultants
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customResultants))
                {
                    return "Custom Resultants";
                }
                else
                    return customResultants;
            }
            set
            {
                customResultants = value;
                RaisePropertyChanged("CustomResultants");
            }
        }

        /// <summary>
        /// The add-row caption stays mixed case by default, unlike the all-capitals button captions
        /// such as IMPORT and CLEAR.
        /// </summary>
        [JsonProperty]
        public string AddResultant
        {
            get
            {
                if (string.IsNullOrWhiteSpace(addResultant))
                {
                    return "Add Resultant";
                }
                else
                    return addResultant;
            }
            set
            {
                addResultant = value;
                RaisePropertyChanged("AddResultant");
            }
        }


        [JsonProperty]
        public string CustomResultantsDescription
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customResultantsDescription))
                {
                    // This shares its closing sentence about calculate and apply with
                    // StandardCombinationsdescription. Its opening instead refers to resultants
                    // entered from external sources rather than ones generated from components.
                    return "Enter your custom pre-defined load resultants in the table below generated from external sources. Press calculate to see design utilizations for all loading conditions, select a row and click apply to activate the resultant loads to your current design conditions.";
                }
                else
                    return customResultantsDescription;
            }
            set
            {
                customResultantsDescription = value;
                RaisePropertyChanged("CustomResultantsDescription");
            }
        }

        /// <summary>
        /// This is the short column-style heading "Resultant Description". It is not the long
        /// CustomResultantsDescription paragraph above, despite the similar names.
        /// </summary>
        [JsonProperty]
        public string ResultantDescription
        {
            get
            {
                if (string.IsNullOrWhiteSpace(resultantDescription))
                {
                    return "Resultant Description";
                }
                else
                    return resultantDescription;
            }
            set
            {
                resultantDescription = value;
                RaisePropertyChanged("ResultantDescription");
            }
        }

        [JsonProperty]
        public string CustomCombinations
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customCombinations))
                {
                    return "Custom Combinations";
                }
                else
                    return customCombinations;
            }
            set
            {
                customCombinations = value;
                RaisePropertyChanged("CustomCombinations");
            }
        }

        [JsonProperty]
        public string CustomCombinationsDescription
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customCombinationsDescription))
                {
                    // The opening refers to entering coefficient values per load type. This is
                    // what separates it from the other two combination paragraphs that share its
                    // last sentence.
                    return "Enter coefficient values for each load type to generate a new factored resultant from the load components defined on the first tab. Press calculate to see design utilizations for all loading conditions, select a row and click apply to activate the resultant loads to your current design conditions.";
                }
                else
                    return customCombinationsDescription;
            }
            set
            {
                customCombinationsDescription = value;
                RaisePropertyChanged("CustomCombinationsDescription");
            }
        }

        [JsonProperty]
        public string Inputloadcombinations
        {
            get
            {
                if (string.IsNullOrWhiteSpace(inputloadcombinations))
                {
                    // A prompt-style label. It is independent of CustomCombinations and
                    // CustomCombinationsDescription, though all three appear to concern user
                    // combinations by their default text.
                    return "Input your load combinations";
                }
                else
                    return inputloadcombinations;
            }
            set
            {
                inputloadcombinations = value;
                RaisePropertyChanged("Inputloadcombinations");
            }
        }

        [JsonProperty]
        public string VariableValues
        {
            get
            {
                if (string.IsNullOrWhiteSpace(variableValues))
                {
                    return "Variable Values";
                }
                else
                    return variableValues;
            }
            set
            {
                variableValues = value;
                RaisePropertyChanged("VariableValues");
            }
        }

        /// <summary>
        /// Clear holds the short button caption. The longer explanation of resetting values is
        /// ClearTooltip above.
        /// </summary>
        [JsonProperty]
        public string Clear
        {
            get
            {
                if (string.IsNullOrWhiteSpace(clear))
                {
                    return "CLEAR";
                }
                else
                    return clear;
            }
            set
            {
                clear = value;
                RaisePropertyChanged("Clear");
            }
        }

        [JsonProperty]
        public string LoadInputs
        {
            get
            {
                if (string.IsNullOrWhiteSpace(loadInputs))
                {
                    return "Load Inputs";
                }
                else
                    return loadInputs;
            }
            set
            {
                loadInputs = value;
                RaisePropertyChanged("LoadInputs");
            }
        }

        /// <summary>
        /// The default is a full instruction rather than a single noun. A translation replaces the
        /// whole phrase.
        /// </summary>
        [JsonProperty]
        public string SelectLoadCombinationDefinition
        {
            get
            {
                if (string.IsNullOrWhiteSpace(selectLoadCombinationDefinition))
                {
                    return "Select Load Combination Definition";
                }
                else
                    return selectLoadCombinationDefinition;
            }
            set
            {
                selectLoadCombinationDefinition = value;
                RaisePropertyChanged("SelectLoadCombinationDefinition");
            }
        }

        /// <summary>
        /// OpenButtonText is the caption only. The sentence about opening a saved table is in
        /// NextTooltip, so the two must be translated separately.
        /// </summary>
        [JsonProperty]
        public string OpenButtonText
        {
            get
            {
                if (string.IsNullOrWhiteSpace(openButtonText))
                {
                    return "OPEN";
                }
                else
                    return openButtonText;
            }
            set
            {
                openButtonText = value;
                RaisePropertyChanged("OpenButtonText");
            }
        }

        [JsonProperty]
        public string ResultsinASD
        {
            get
            {
                if (string.IsNullOrWhiteSpace(resultsinASD))
                {
                    // This reads only its own field and does not switch with the design method or
                    // the unit system, unlike the selector properties further down.
                    return "Results in ASD";
                }
                else
                    return resultsinASD;
            }
            set
            {
                resultsinASD = value;
                RaisePropertyChanged("ResultsinASD");
            }
        }

        [JsonProperty]
        public string ResultantLoads
        {
            get
            {
                if (string.IsNullOrWhiteSpace(resultantLoads))
                {
                    // All capitals by default, like LOADING FACTORS. Whatever casing a translation
                    // uses is shown exactly as supplied, because nothing here changes case.
                    return "RESULTANT LOADS";
                }
                else
                    return resultantLoads;
            }
            set
            {
                resultantLoads = value;
                RaisePropertyChanged("ResultantLoads");
            }
        }

        /// <summary>
        /// The six axis labels run Z, X, Y for force and then Z, X, Y for moment. Each has its own
        /// key and none of them carries a unit. Unit text is held in the Unit properties below.
        /// </summary>
        [JsonProperty]
        public string ForceZAxis
        {
            get
            {
                if (string.IsNullOrWhiteSpace(forceZAxis))
                {
                    return "Force Z Axis";
                }
                else
                    return forceZAxis;
            }
            set
            {
                forceZAxis = value;
                RaisePropertyChanged("ForceZAxis");
            }
        }

        [JsonProperty]
        public string ForceXAxis
        {
            get
            {
                if (string.IsNullOrWhiteSpace(forceXAxis))
                {
                    return "Force X Axis";
                }
                else
                    return forceXAxis;
            }
            set
            {
                forceXAxis = value;
                RaisePropertyChanged("ForceXAxis");
            }
        }

        [JsonProperty]
        public string ForceYAxis
        {
            get
            {
                if (string.IsNullOrWhiteSpace(forceYAxis))
                {
                    return "Force Y Axis";
                }
                else
                    return forceYAxis;
            }
            set
            {
                forceYAxis = value;
                RaisePropertyChanged("ForceYAxis");
            }
        }

        /// <summary>
        /// The moment axis labels mirror the force axis labels one to one. Translating ForceZAxis
        /// does not translate MomentZAxis.
        /// </summary>
        [JsonProperty]
        public string MomentZAxis
        {
            get
            {
                if (string.IsNullOrWhiteSpace(momentZAxis))
                {
                    return "Moment Z Axis";
                }
                else
                    return momentZAxis;
            }
            set
            {
                momentZAxis = value;
                RaisePropertyChanged("MomentZAxis");
            }
        }

        [JsonProperty]
        public string MomentXAxis
        {
            get
            {
                if (string.IsNullOrWhiteSpace(momentXAxis))
                {
                    return "Moment X Axis";
                }
                else
                    return momentXAxis;
            }
            set
            {
                momentXAxis = value;
                RaisePropertyChanged("MomentXAxis");
            }
        }

        [JsonProperty]
        public string MomentYAxis
        {
            get
            {
                if (string.IsNullOrWhiteSpace(momentYAxis))
                {
                    return "Moment Y Axis";
                }
                else
                    return momentYAxis;
            }
            set
            {
                momentYAxis = value;
                RaisePropertyChanged("MomentYAxis");
            }
        }

        [JsonProperty]
        public string CombinationSet
        {
            get
            {
                if (string.IsNullOrWhiteSpace(combinationSet))
                {
                    // A plain heading with the usual fallback. An empty or whitespace entry in a
                    // translation file leaves "Combination Set" showing.
                    return "Combination Set";
                }
                else
                    return combinationSet;
            }
            set
            {
                combinationSet = value;
                RaisePropertyChanged("CombinationSet");
            }
        }

        /// <summary>
        /// The getter never returns unitlbs. It always goes through UnitlbsImp or UnitlbsMetric, so
        /// their English fallbacks apply here too.
        /// </summary>
        [JsonProperty]
        public string Unitlbs
        {
            // The label written on serialization is whichever one is selected at that moment. For
            // example, with ToCurrentDesignUnit at 1 and unitlbsImp blank, the file receives
            // "lbf". With any other value and unitlbsMetric blank, it receives "kN".
            get
            {
                // ToCurrentDesignUnit equal to 1 means imperial. Any other value, including 0 or
                // an unexpected code, shows the metric label.
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitlbsImp;
                }
                else
                {
                    return UnitlbsMetric;
                }
            }
            set
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // The equality check only skips a redundant assignment. RaisePropertyChanged
                    // runs on every set, which makes bound views re-read the getter and pick up
                    // the current unit system.
                    if (value != unitlbs)
                    {
                        unitlbs = value;
                    }

                    RaisePropertyChanged("Unitlbs");
                }
                else
                {
                    if (value != unitlbs)
                    {
                        unitlbs = value;
                    }

                    RaisePropertyChanged("Unitlbs");
                }

            }
        }
        /// <summary>
        /// This is the imperial source for Unitlbs, UnitlbsEqWt and, through their getters, any
        /// label that switches on ToCurrentDesignUnit. Changing its default changes all of them.
        /// </summary>
        [JsonProperty]
        public string UnitlbsImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbsImp))
                {
                    return "lbf";
                }
                else
                    return unitlbsImp;
            }
            // This setter's notification names only UnitlbsImp. Nothing here raises one for
            // Unitlbs or UnitlbsEqWt, although both read this value.
            set
            {
                unitlbsImp = value;
                RaisePropertyChanged("UnitlbsImp");
            }
        }

        [JsonProperty]
        public string UnitlbsMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbsMetric))
                {
                    // Unitlbs returns this for any ToCurrentDesignUnit other than 1. For example,
                    // 0 and 2 both give "kN" when unitlbsMetric is blank.
                    return "kN";
                }
                else
                    return unitlbsMetric;
            }
            set
            {
                unitlbsMetric = value;
                RaisePropertyChanged("UnitlbsMetric");
            }
        }

        /// <summary>
        /// In metric mode this borrows WeightMeasurementMetric, not UnitlbsMetric, so the
        /// equivalent-weight label can differ from the force label. In imperial mode both share
        /// UnitlbsImp.
        /// </summary>
        [JsonProperty]
        public string UnitlbsEqWt
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitlbsImp;
                }
                else
                {
                    // Under metric, the result is whatever WeightMeasurementMetric returns. Its
                    // own fallback rules decide the text, not the "kN" default of UnitlbsMetric.
                    return WeightMeasurementMetric;
                }
            }
            // unitlbseqwt is stored but never read by the getter above. Translate UnitlbsImp or
            // WeightMeasurementMetric to change what is shown.
            set
            {
                unitlbseqwt = value;
                RaisePropertyChanged("UnitlbsEqWt");
            }
        }
        [JsonProperty]
        public string Unitlb
        {
            // This is the singular counterpart to Unitlbs. With blank fields it gives "lb" under
            // imperial and "kN" otherwise. Unitlb and Unitlbs therefore match under metric but
            // read "lb" versus "lbf" under imperial.
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitlbImp;
                }
                else
                {
                    return UnitlbMetric;
                }
            }
            set
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != unitlb)
                    {
                        unitlb = value;
                    }

                    RaisePropertyChanged("Unitlb");
                }
                else
                {
                    if (value != unitlb)
                    {
                        unitlb = value;
                    }

                    RaisePropertyChanged("Unitlb");
                }

            }
        }

        [JsonProperty]
        public string UnitlbImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbImp))
                {
                    // This is the singular "lb" without the trailing f. It is the text Unitlb
                    // shows under imperial, and it differs from the "lbf" of UnitlbsImp.
                    return "lb";
                }
                else
                    return unitlbImp;
            }
            set
            {
                unitlbImp = value;
                RaisePropertyChanged("UnitlbImp");
            }
        }

        /// <summary>
        /// This shares its "kN" default with UnitlbsMetric and UnitlbfMetric, but each is
        /// translated independently.
        /// </summary>
        [JsonProperty]
        public string UnitlbMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbMetric))
                {
                    return "kN";
                }
                else
                    return unitlbMetric;
            }
            set
            {
                unitlbMetric = value;
                RaisePropertyChanged("UnitlbMetric");
            }

        }
        [JsonProperty]
        public string UnitlbInBrace
        {
            // The getter reads the global unit setting on every call. After the unit system
            // changes, the next read returns the other label, but a bound view only re-reads it
            // when a change notification for UnitlbInBrace is raised.
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // With ToCurrentDesignUnit at 1 and blank fields, this gives "(lb)". Otherwise
                    // it gives "(kN)". The parentheses come from the brace properties, not from
                    // this getter.
                    return UnitlbImpInBrace;
                }
                else
                {
                    return UnitlbMetricInBrace;
                }
            }
            set
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != unitlbInBrace)
                    {
                        unitlbInBrace = value;
                    }

                    RaisePropertyChanged("UnitlbInBrace");
                }
                else
                {
                    if (value != unitlbInBrace)
                    {
                        unitlbInBrace = value;
                    }

                    RaisePropertyChanged("UnitlbInBrace");
                }

            }
        }

        /// <summary>
        /// The brackets are part of the stored text. Bindings show this value as-is, so a
        /// translation must include its own parentheses.
        /// </summary>
        [JsonProperty]
        public string UnitlbImpInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbImpInBrace))
                {
                    return "(lb)";
                }
                else
                    return unitlbImpInBrace;
            }
            set
            {
                unitlbImpInBrace = value;
                RaisePropertyChanged("UnitlbImpInBrace");
            }
        }

        [JsonProperty]
        public string UnitlbMetricInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbMetricInBrace))
                {
                    return "(kN)";
                }
                else
                    return unitlbMetricInBrace;
            }
            set
            {
                unitlbMetricInBrace = value;
                RaisePropertyChanged("UnitlbMetricInBrace");
            }

        }

        /// <summary>
        /// Despite the name, the defaults behind this are moment units: "(lbf-in)" or "(kN-m)". Do
        /// not swap it with UnitlbInBrace, which carries force units.
        /// </summary>
        [JsonProperty]
        public string UnitlbsInBrace
        {
            // Example: with ToCurrentDesignUnit at 1 and unitlbsImpInBrace blank, this returns
            // "(lbf-in)". With 0 it returns "(kN-m)".
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitlbsImpInBrace;
                }
                else
                {
                    return UnitlbsMetricInBrace;
                }
            }
            set
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != unitlbsInBrace)
                    {
                        unitlbsInBrace = value;
                    }

                    RaisePropertyChanged("UnitlbsInBrace");
                }
                else
                {
                    if (value != unitlbsInBrace)
                    {
                        unitlbsInBrace = value;
                    }

                    RaisePropertyChanged("UnitlbsInBrace");
                }

            }
        }

        [JsonProperty]
        public string UnitlbsImpInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbsImpInBrace))
                {
                    // The imperial moment default pairs pound-force with inches. This is
                    // UnitftlbsImp's "lbf-in" in brackets, but each is stored and translated
                    // separately.
                    return "(lbf-in)";
                }
                else
                    return unitlbsImpInBrace;
            }
            set
            {
                unitlbsImpInBrace = value;
                RaisePropertyChanged("UnitlbsImpInBrace");
            }
        }

        [JsonProperty]
        public string UnitlbsMetricInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbsMetricInBrace))
                {
                    // This matches UnitftlbsMetric's "kN-m" with brackets added. It is a separate
                    // key, so translating one leaves the other unchanged.
                    return "(kN-m)";
                }
                else
                    return unitlbsMetricInBrace;
            }
            set
            {
                unitlbsMetricInBrace = value;
                RaisePropertyChanged("UnitlbsMetricInBrace");
            }

        }

        /// <summary>
        /// The getter reuses the single-force brace labels, giving "(lb)" or "(kN)" by default.
        /// Translating UnitlbImpInBrace or UnitlbMetricInBrace therefore also changes this label.
        /// </summary>
        [JsonProperty]
        public string UnitsCBP
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitlbImpInBrace;
                }
                else
                {
                    return UnitlbMetricInBrace;
                }
            }
            // Unlike the other selector setters, this one has no unit-system branch. It compares,
            // stores into unitsCBP and notifies regardless of ToCurrentDesignUnit.
            set
            {
                if (value != unitsCBP)
                {
                    unitsCBP = value;
                }
                RaisePropertyChanged("UnitsCBP");
            }
        }

        /// <summary>
        /// Under metric units this resolves to UnitlbTODMMetric, whose default is empty, so the
        /// label disappears unless a translation fills it.
        /// </summary>
        [JsonProperty]
        public string UnitlbTODM
        {
            // With blank fields, imperial gives "lb" and metric gives an empty string. Any text
            // assembled around this label must still read correctly when it is empty.
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitlbTODMImp;
                }
                else
                {
                    return UnitlbTODMMetric;
                }
            }
            set
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != unitlbTODM)
                    {
                        unitlbTODM = value;
                    }

                    RaisePropertyChanged("UnitlbTODM");
                }
                else
                {
                    if (value != unitlbTODM)
                    {
                        unitlbTODM = value;
                    }

                    RaisePropertyChanged("UnitlbTODM");
                }

            }
        }

        [JsonProperty]
        public string UnitlbTODMImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbTODMImp))
                {
                    // The imperial default matches UnitlbImp's "lb", but translating UnitlbImp
                    // does not change this label.
                    return "lb";
                }
                else
                    return unitlbTODMImp;
            }
            set
            {
                unitlbTODMImp = value;
                RaisePropertyChanged("UnitlbTODMImp");
            }
        }

        [JsonProperty]
        public string UnitlbTODMMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbTODMMetri))
                {
                    // The empty default is intentional output, not a missing entry. A
                    // whitespace-only translation also ends up here.
                    return string.Empty;
                }
                else
                    return unitlbTODMMetri;
            }
            set
            {
                unitlbTODMMetri = value;
                // The notification uses the property name UnitlbTODMMetric, which is what bindings
                // observe, rather than the name of the backing field.
                RaisePropertyChanged("UnitlbTODMMetric");
            }
        }

        [JsonProperty]
        public string Unitftlbs
        {
            // This is the plural moment label. With blank fields it reads "lbf-in" under imperial
            // and "kN-m" otherwise.
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitftlbsImp;
                }
                else
                {
                    return UnitftlbsMetric;
                }
            }
            set
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != unitftlbs)
                    {
                        unitftlbs = value;
                    }

                    RaisePropertyChanged("Unitftlbs");
                }
                else
                {
                    if (value != unitftlbs)
                    {
                        unitftlbs = value;
                    }

                    RaisePropertyChanged("Unitftlbs");
                }
            }
        }

        [JsonProperty]
        public string UnitftlbsImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitftlbsImp))
                {
                    return "lbf-in";
                }
                else
                    return unitftlbsImp;
            }
            set
            {
                unitftlbsImp = value;
                RaisePropertyChanged("UnitftlbsImp");
            }
        }

        /// <summary>
        /// This is the report spelling, "in-lbf", kept separate from the on-screen "lbf-in" in
        /// UnitftlbsImp. Translating one does not affect the other.
        /// </summary>
        [JsonProperty]
        public string UnitftlbsImpReport
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitftlbsImpReport))
                {
                    return "in-lbf";
                }
                else
                    return unitftlbsImpReport;
            }
            set
            {
                unitftlbsImpReport = value;
                RaisePropertyChanged("UnitftlbsImpReport");
            }
        }

        [JsonProperty]
        public string UnitftlbsMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitftlbsMetric))
                {
                    // UnitftlbMetric has the same "kN-m" default under a separate key. Unitftlbs
                    // and Unitftlb can therefore diverge under metric once either one is
                    // translated.
                    return "kN-m";
                }
                else
                    return unitftlbsMetric;
            }
            set
            {
                unitftlbsMetric = value;
                RaisePropertyChanged("UnitftlbsMetric");
            }
        }

        /// <summary>
        /// This keeps its own metric default, "kNm" without a hyphen, so masonry labels can be
        /// translated apart from Unitftlbs.
        /// </summary>
        [JsonProperty]
        public string MasonryUnitftlbs
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // Example: with ToCurrentDesignUnit at 0 and both masonry fields blank, this
                    // gives "kNm", while Unitftlbs under the same setting gives "kN-m".
                    return MasonryUnitftlbsImp;
                }
                else
                {
                    return MasonryUnitftlbsMetric;
                }
            }
            set
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != masonryunitftlbs)
                    {
                        masonryunitftlbs = value;
                    }

                    RaisePropertyChanged("MasonryUnitftlbs");
                }
                else
                {
                    if (value != masonryunitftlbs)
                    {
                        masonryunitftlbs = value;
                    }

                    RaisePropertyChanged("MasonryUnitftlbs");
                }
            }
        }

        [JsonProperty]
        public string MasonryUnitftlbsImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(masonryunitftlbsImp))
                {
                    // Under imperial, the masonry default matches UnitftlbsImp's "lbf-in". By
                    // default only the metric text differs between the two.
                    return "lbf-in";
                }
                else
                    return masonryunitftlbsImp;
            }
            set
            {
                masonryunitftlbsImp = value;
                RaisePropertyChanged("MasonryUnitftlbsImp");
            }
        }


        [JsonProperty]
        public string MasonryUnitftlbsMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(masonryunitftlbsMetric))
                {
                    return "kNm";
                }
                else
                    return masonryunitftlbsMetric;
            }
            set
            {
                masonryunitftlbsMetric = value;
                RaisePropertyChanged("MasonryUnitftlbsMetric");
            }
        }
        [JsonProperty]
        public string Unitftlb
        {
            // With blank fields this gives "in-lb" under imperial and "kN-m" otherwise. The metric
            // text matches Unitftlbs, but the imperial text reverses its order.
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitftlbImp;
                }
                else
                {
                    return UnitftlbMetric;
                }
            }
            set
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != unitftlb)
                    {
                        unitftlb = value;
                    }

                    RaisePropertyChanged("Unitftlb");
                }
                else
                {
                    if (value != unitftlb)
                    {
                        unitftlb = value;
                    }

                    RaisePropertyChanged("Unitftlb");
                }
            }
        }

        /// <summary>
        /// The imperial default "in-lb" differs from UnitftlbsImp's "lbf-in", so the singular and
        /// plural moment labels read differently unless both are translated.
        /// </summary>
        [JsonProperty]
        public string UnitftlbImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitftlbImp))
                {
                    return "in-lb";
                }
                else
                    return unitftlbImp;
            }
            set
            {
                unitftlbImp = value;
                RaisePropertyChanged("UnitftlbImp");
            }
        }

        [JsonProperty]
        public string UnitftlbMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitftlbMetric))
                {
                    return "kN-m";
                }
                else
                    return unitftlbMetric;
            }
            set
            {
                unitftlbMetric = value;
                RaisePropertyChanged("UnitftlbMetric");
            }
        }
        /// <summary>
        /// The metric brace default is "(Nm)", while UnitftlbMetric defaults to "kN-m". The two
        /// labels name different magnitudes and are not interchangeable.
        /// </summary>
        [JsonProperty]
        public string UnitftlbInBrace
        {
            // Example: under imperial with blank fields this gives "(in-lb)", the bracketed form
            // of UnitftlbImp's default. Under any other unit value it gives "(Nm)".
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitftlbImpInBrace;
                }
                else
                {
                    return UnitftlbMetricInBrace;
                }
            }
            set
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != unitftlbInBrace)
                    {
                        unitftlbInBrace = value;
                    }

                    RaisePropertyChanged("UnitftlbInBrace");
                }
                else
                {
                    if (value != unitftlbInBrace)
                    {
                        unitftlbInBrace = value;
                    }

                    RaisePropertyChanged("UnitftlbInBrace");
                }
            }
        }

        [JsonProperty]
        public string UnitftlbImpInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitftlbImpInBrace))
                {
                    // This bracket text is stored independently of UnitftlbImp. Translating
                    // "in-lb" there does not update "(in-lb)" here.
                    return "(in-lb)";
                }
                else
                    return unitftlbImpInBrace;
            }
            set
            {
                unitftlbImpInBrace = value;
                RaisePropertyChanged("UnitftlbImpInBrace");
            }
        }

        [JsonProperty]
        public string UnitftlbMetricInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitftlbMetricInBrace))
                {
                    return "(Nm)";
                }
                else
                    return unitftlbMetricInBrace;
            }
            set
            {
                unitftlbMetricInBrace = value;
                RaisePropertyChanged("UnitftlbMetricInBrace");
            }
        }
        [JsonProperty]
        public string Unitlbf
        {
            // With blank fields this gives "lbf" or "kN", the same defaults Unitlbs resolves to.
            // It reaches them through the separate UnitlbfImp and UnitlbfMetric keys.
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitlbfImp;
                }
                else
                {
                    return UnitlbfMetric;
                }
            }
            set
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != unitlbf)
                    {
                        unitlbf = value;
                    }

                    RaisePropertyChanged("Unitlbf");
                }
                else
                {
                    if (value != unitlbf)
                    {
                        unitlbf = value;
                    }

                    RaisePropertyChanged("Unitlbf");
                }
            }
        }

        /// <summary>
        /// This is the same "lbf" default as UnitlbsImp but a separate translation key. Editing one
        /// does not update the other.
        /// </summary>
        [JsonProperty]
        public string UnitlbfImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbfImp))
                {
                    return "lbf";
                }
                else
                    return unitlbfImp;
            }
            set
            {
                unitlbfImp = value;
                RaisePropertyChanged("UnitlbfImp");
            }
        }

        [JsonProperty]
        public string UnitlbfMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitlbfMetric))
                {
                    // This is the metric half of Unitlbf, returned whenever ToCurrentDesignUnit is
                    // anything but 1.
                    return "kN";
                }
                else
                    return unitlbfMetric;
            }
            set
            {
                unitlbfMetric = value;
                RaisePropertyChanged("UnitlbfMetric");
            }
        }

        [JsonProperty]
        public string LoadingFactors
        {
            get
            {
                if (string.IsNullOrWhiteSpace(loadingFactors))
                {
                    // All capitals by default, like RESULTANT LOADS. A translation is shown
                    // exactly as supplied, with no case change applied.
                    return "LOADING FACTORS";
                }
                else
                    return loadingFactors;
            }
            set
            {
                loadingFactors = value;
                RaisePropertyChanged("LoadingFactors");
            }
        }

        /// <summary>
        /// The English fallback reads "Seismic Design" even though the property is named LoadState.
        /// Keep that in mind when matching translation keys to labels.
        /// </summary>
        [JsonProperty]
        public string LoadState
        {
            get
            {
                if (string.IsNullOrWhiteSpace(loadState))
                {
                    return "Seismic Design";
                }
                else
                    return loadState;
            }
            set
            {
                loadState = value;
                RaisePropertyChanged("LoadState");
            }
        }

        [JsonProperty]
        public string SeismicConditionN
        {
            get
            {
                // Design method values 3 and 38 select the CEN wording; every other value,
                // including 0, falls through to the ACI wording.
                if (Shared.Globals.Default.CurrentDesignMethodValue == 3 || Shared.Globals.Default.CurrentDesignMethodValue == 38)
                {
                    // Example: a CurrentDesignMethodValue of 38 with seismicConditionCEN blank
                    // returns "Seismic Condition". A value of 1 returns "Seismic Condition (N)"
                    // from the ACI property.
                    return SeismicConditionCEN;
                }
                else
                {
                    return SeismicConditionACI;
                }
            }
            set
            {
                // The stored seismicConditionN is never read by the getter. To change the shown
                // text, set SeismicConditionCEN or SeismicConditionACI instead.
                if (Shared.Globals.Default.CurrentDesignMethodValue == 3 || Shared.Globals.Default.CurrentDesignMethodValue == 38)
                {
                    if (value != seismicConditionN)
                    {
                        seismicConditionN = value;
                    }

                    RaisePropertyChanged("SeismicConditionN");
                }
                else
                {
                    if (value != seismicConditionN)
                    {
                        seismicConditionN = value;
                    }

                    RaisePropertyChanged("SeismicConditionN");
                }
            }
        }

        [JsonProperty]
        public string SeismicConditionCEN
        {
            get
            {
                if (string.IsNullOrWhiteSpace(seismicConditionCEN))
                {
                    // The CEN default has no axis suffix. SeismicConditionN shows it only for
                    // design method values 3 and 38.
                    return "Seismic Condition";
                }
                else
                    return seismicConditionCEN;
            }
            set
            {
                seismicConditionCEN = value;
                RaisePropertyChanged("SeismicConditionCEN");
            }
        }

        [JsonProperty]
        public string SeismicConditionACI
        {
            get
            {
                if (string.IsNullOrWhiteSpace(seismicConditionACI))
                {
                    // The ACI default carries "(N)", while the CEN default above has no suffix. A
                    // translation should preserve that distinction if it matters to the layout.
                    return "Seismic Condition (N)";
                }
                else
                    return seismicConditionACI;
            }
            set
            {
                seismicConditionACI = value;
                RaisePropertyChanged("SeismicConditionACI");
            }
        }

        /// <summary>
        /// This is a two-element label rather than a single string. The standard is chosen by the
        /// same 3-or-38 test as SeismicConditionN, so both variants must keep the same shape for
        /// bindings that index into it.
        /// </summary>
        [JsonProperty]
        public string[] SustainedLoadN
        {
            // The getter returns the chosen array itself, not a copy. Once a translation has
            // filled that field, changing an element of the result changes the stored array seen
            // by every later read.
            get
            {
                if (Shared.Globals.Default.CurrentDesignMethodValue == 3 || Shared.Globals.Default.CurrentDesignMethodValue == 38)
                {
                    return SustainedLoadNCEN;
                }
                else
                {
                    return SustainedLoadNACI;
                }
            }
            set
            {
                // Assigning here stores into sustainedLoadN, which the getter never returns. The
                // visible label only changes through SustainedLoadNCEN or SustainedLoadNACI.
                if (Shared.Globals.Default.CurrentDesignMethodValue == 3 || Shared.Globals.Default.CurrentDesignMethodValue == 38)
                {
                    if (value != sustainedLoadN)
                    {
                        sustainedLoadN = value;
                    }

                    RaisePropertyChanged("SustainedLoadN");
                }
                else
                {
                    if (value != sustainedLoadN)
                    {
                        sustainedLoadN = value;
                    }

                    RaisePropertyChanged("SustainedLoadN");
                }
            }
        }

        [JsonProperty]
        public string[] SustainedLoadNCEN
        {
            get
            {
                if (sustainedLoadNCEN == null || sustainedLoadNCEN.Length < 0)
                {
                    // A fresh array is built on every read, so a caller that edits the returned
                    // elements does not alter the default seen by later reads.
                    string[] arrayS = { "α", "sus" };
                    return arrayS;
                }
                else
                    return sustainedLoadNCEN;
            }
            set
            {
                // Assigning null brings back the fallback array on the next read. An assigned
                // array is kept as the caller's own instance, so later edits to it by the caller
                // show through this property.
                sustainedLoadNCEN = value;
                RaisePropertyChanged("SustainedLoadNCEN");
            }
        }

        [JsonProperty]
        public string[] SustainedLoadNACI
        {
            get
            {
                if (sustainedLoadNACI == null || sustainedLoadNACI.Length < 0)
                {
                    // The second element is string.Empty, so a binding to index 1 shows nothing
                    // under ACI unless a translation supplies it.
                    string[] arrayS = { "Sustained Load (N)", string.Empty};
                    return arrayS;
                }
                else
                    return sustainedLoadNACI;
            }
            set
            {
                // The setter accepts an array of any length as given. Code that reads index 1 of
                // the result fails if a translation supplies fewer than two elements.
                sustainedLoadNACI = value;
                RaisePropertyChanged("SustainedLoadNACI");
            }
        }

        /// <summary>
        /// Unlike SeismicConditionN, this label does not switch on the design method. It reads only
        /// its own field, with "(V)" in its default.
        /// </summary>
        [JsonProperty]
        public string SeismicConditionV
        {
            get
            {
                if (string.IsNullOrWhiteSpace(seismicConditionV))
                {
                    return "Seismic Condition (V)";
                }
                else
                    return seismicConditionV;
            }
            set
            {
                seismicConditionV = value;
                RaisePropertyChanged("SeismicConditionV");
            }
        }

        /// <summary>
        /// The X and Y reversal labels are independent keys. Translating one leaves the other on
        /// its English default.
        /// </summary>
        [JsonProperty]
        public string LoadReversalX
        {
            get
            {
                if (string.IsNullOrWhiteSpace(loadReversalX))
                {
                    return "Load Reversal (X)";
                }
                else
                    return loadReversalX;
            }
            set
            {
                loadReversalX = value;
                RaisePropertyChanged("LoadReversalX");
            }
        }

        [JsonProperty]
        public string LoadReversalY
        {
            get
            {
                if (string.IsNullOrWhiteSpace(loadReversalY))
                {
                    return "Load Reversal (Y)";
                }
                else
                    return loadReversalY;
            }
            set
            {
                loadReversalY = value;
                RaisePropertyChanged("LoadReversalY");
            }
        }

        /// <summary>
        /// This is a plain symbol with no unit-system switch, shown the same in imperial and
        /// metric.
        /// </summary>
        [JsonProperty]
        public string UnitPercentage
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitPercentage))
                {
                    return "%";
                }
                else
                    return unitPercentage;
            }
            set
            {
                // A blank assignment keeps "%" showing, because the fallback is applied on read.
                // There is no way to display an empty percentage label through this property.
                unitPercentage = value;
                RaisePropertyChanged("UnitPercentage");
            }
        }

        [JsonProperty]
        public string ShortTermLoading
        {
            get
            {
                if (string.IsNullOrWhiteSpace(shortTermLoading))
                {
                    return "Short Term Loading";
                }
                else
                    return shortTermLoading;
            }
            // Assigning whitespace such as " " stores it as given. The getter still shows "Short
            // Term Loading", because the blank test runs on every read rather than on assignment.
            set
            {
                shortTermLoading = value;
                RaisePropertyChanged("ShortTermLoading");
            }
        }
    }
}
