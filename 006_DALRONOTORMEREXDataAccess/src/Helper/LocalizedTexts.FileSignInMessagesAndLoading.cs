/*
 * Supplies the application's display and message texts as bindable string properties. Each
 * property is backed by a field and falls back to a built-in English text while that field is
 * blank. LoadLocalizedTextsFromDatabase reads one culture's labels and error messages from the
 * localization repository into a shared dictionary. It then writes each entry into the public
 * property of the same name, whose setter raises PropertyChanged so bound views redraw. The static
 * tooltip helpers turn failure-mode enum values into texts read from the shared LocalizedText
 * instance, so they follow whatever culture that instance last loaded. Texts holding {0} or {1}
 * are format strings.
 */
namespace DALRONO.TORMEREX.DataAccess.Helper
{
    using DALRONO.TORMEREX.Core;
    using DALRONO.TORMEREX.DataAccess.IRepository;
    using DALRONO.TORMEREX.Shared;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;

    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        private static readonly object CreationLock = new object();

        /// <summary>
        /// Static and shared by all instances. Each database load replaces it completely.
        /// </summary>
        private static Dictionary<string, string> localizedTextsDictionary = new Dictionary<string, string>();



        /// <summary>
        /// Every text property follows the same pattern. The getter returns the stored value unless
        /// it is null, empty or whitespace, and otherwise returns the hard-coded English default.
        /// Setting a blank value therefore restores the default rather than showing an empty label.
        /// </summary>
        public string PlateStressModel
        {
            get
            {
                // Whitespace counts as blank, so a stored "   " shows "Plate Stress Distribution".
                // Any other value, including leading or trailing spaces, is returned exactly as
                // stored.
                if (!string.IsNullOrWhiteSpace(this.plateStressModel))
                {
                    return plateStressModel;
                }
                else
                {
                    return "Plate Stress Distribution";
                }           
            }

            set
            {
                // string != compares ordinally, and after this if the field equals value either
                // way. The test therefore only skips a redundant write and never blocks a change.
                if (value != this.plateStressModel)
                {
                    this.plateStressModel = value;
                }

                // The change notification is raised even when the value is unchanged, so assigning
                // the same text still refreshes bound views.
                this.RaisePropertyChanged(nameof(PlateStressModel));
            }
        }

        public string PlateStressHoverTextModel
        {
            get
            {
                // Example: a stored single-line translation is returned unchanged, so the hover
                // text then has one line even though the English default has two.
                if (!string.IsNullOrWhiteSpace(this.plateStressHoverTextModel))
                {
                    return plateStressHoverTextModel;
                }
                else
                {
                    // The default spans two lines through Environment.NewLine, so its line break
                    // follows the platform convention. A translation loaded from the database
                    // carries whatever breaks it stores.
                    return $"Heat Map display options - choose between " +
                                                   $"{Environment.NewLine}Stress Distribution" +
                                                   $" to Yield and Stress Distribution to Max";
                }
            }

            set
            {
                if (value != this.plateStressHoverTextModel)
                {
                    this.plateStressHoverTextModel = value;
                }

                this.RaisePropertyChanged(nameof(PlateStressHoverTextModel));
            }
        }

        public string HeatMapButtonHoverText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.heatMapButtonHoverText))
                {
                    return heatMapButtonHoverText;
                }
                else
                {
                    // The literals are joined with +, and the space that ends the first one is
                    // what separates "defined" from "criteria" in the result.
                    return $"The stress check button will run the FEA calculations for all the user defined " +
                                                   $"criteria set for the base plate (material, thickness, etc.) and generate a stress heatmap";
                }
            }

            set
            {
                if (value != this.heatMapButtonHoverText)
                {
                    this.heatMapButtonHoverText = value;
                }

                this.RaisePropertyChanged(nameof(HeatMapButtonHoverText));
            }
        }
        public string ShowOrHideControls
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.showOrHideControls))
                {
                    return showOrHideControls;
                }
                else
                {
                    // The $ prefix fills nothing here, so this is a fixed text. A literal brace
                    // added to it would have to be doubled, as in the base plate angle message.
                    return $"Show or Hide Controls";
                }
            }

            set
            {
                if (value != this.showOrHideControls)
                {
                    this.showOrHideControls = value;
                }


                this.RaisePropertyChanged(nameof(ShowOrHideControls));
            }
        }

        public string ShowOrHideDimensions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.showOrHideDimensions))
                {
                    return showOrHideDimensions;
                }
                else
                {
                    // ShowOrHideControls and ShowOrHideDimensions have separate keys, so a culture
                    // can translate one and leave the other on its English default.
                    return $"Show or Hide Dimensions";
                }
            }

            set
            {
                if (value != this.showOrHideDimensions)
                {
                    this.showOrHideDimensions = value;
                }


                this.RaisePropertyChanged(nameof(ShowOrHideDimensions));
            }
        }
        public string TransparentView
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.transparentView))
                {
                    return transparentView;
                }
                else
                {
                    // Example: with no TransparentView row in the loaded culture, the load finds
                    // no value and never calls the setter, so this default is what the view binds
                    // to.
                    return $"Transparent View";
                }
            }

            set
            {
                if (value != this.transparentView)
                {
                    this.transparentView = value;
                }


                this.RaisePropertyChanged(nameof(TransparentView));
            }
        }



        public string Toggle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.toggle))
                {
                    return toggle;
                }
                else
                {
                    // A generic key such as Toggle is filled by a label row or, when no label has
                    // it, by an error-message row of the same name.
                    return $"Toggle";
                }
            }

            set
            {
                if (value != this.toggle)
                {
                    this.toggle = value;
                }


                this.RaisePropertyChanged(nameof(Toggle));
            }
        }

        public string FEAForceResErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.fEAForceResErrorMessage))
                {
                    return fEAForceResErrorMessage;
                }
                else
                {
                    return $"Cannot load Plate Distribution when FEA Analysis is Disabled.";
                }
            }

            set
            {
                // This setter stores the value unconditionally. The effect is the same as the
                // compare-first setters, since both always raise the notification.
                fEAForceResErrorMessage = value;

                RaisePropertyChanged(nameof(FEAForceResErrorMessage));
            }
        }

        public string FEATimeoutErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.fEATimeoutErrorMessage))
                {
                    return fEATimeoutErrorMessage;
                }
                else
                {
                    return $"Solver timeout: can not resolve for provided design conditions.";
                }
            }

            set
            {
                // Example: assigning "" stores the empty text and notifies, after which the getter
                // serves the solver timeout default again.
                fEATimeoutErrorMessage = value;

                RaisePropertyChanged(nameof(FEATimeoutErrorMessage));
            }
        }

        /// <summary>
        /// The AnchorPlate and BasePlate thickness messages carry different defaults, one about a
        /// failed calculation and one about a plausibility result, so each needs its own row to be
        /// translated.
        /// </summary>
        public string AnchorPlatethicknessErrorMessageFEA
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.anchorPlatethicknessErrorMessageFEA))
                {
                    return anchorPlatethicknessErrorMessageFEA;
                }
                else
                {
                    return $"Due to some error during the calculation, no result could be determined," +
                                                       $" although no plausibility indicates an error.";
                }
            }

            set
            {
                anchorPlatethicknessErrorMessageFEA = value;

                RaisePropertyChanged(nameof(AnchorPlatethicknessErrorMessageFEA));
            }
        }

        public string BasePlatethicknessErrorMessageFEA
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.basePlatethicknessErrorMessageFEA))
                {
                    return basePlatethicknessErrorMessageFEA;
                }
                else
                {
                    return $"No result could be determined through plausibility";
                }
            }

            set
            {
                basePlatethicknessErrorMessageFEA = value;

                RaisePropertyChanged(nameof(BasePlatethicknessErrorMessageFEA));
            }
        }

        public string StressDistributionToMax
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.stressDistributionToMax))
                {
                    return stressDistributionToMax;
                }
                else
                {
                    // Each option label has its own key, while PlateStressHoverTextModel spells
                    // out both option names in its own default. Translating these labels therefore
                    // does not change the hover text.
                    return $"Stress Distribution to Max";
                }
            }

            set
            {
                if (value != this.stressDistributionToMax)
                {
                    this.stressDistributionToMax = value;
                }


                this.RaisePropertyChanged(nameof(StressDistributionToMax));
            }
        }

        public string StressDistributionToYield
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.stressDistributionToYield))
                {
                    return stressDistributionToYield;
                }
                else
                {
                    // Example: a row for StressDistributionToYield that holds only spaces is
                    // skipped by the load's blank test, so the view keeps "Stress Distribution to
                    // Yield" even though the row exists.
                    return $"Stress Distribution to Yield";
                }
            }

            set
            {
                if (value != this.stressDistributionToYield)
                {
                    this.stressDistributionToYield = value;
                }


                this.RaisePropertyChanged(nameof(StressDistributionToYield));
            }
        }

        public string ShearBreakoutCase3
        {
            get
            {
                // The lookup key is the property name ShearBreakoutCase3. The field spelling
                // shearbreakoutCase3 plays no part in loading.
                if (!string.IsNullOrWhiteSpace(this.shearbreakoutCase3))
                {
                    return shearbreakoutCase3;
                }
                else
                {
                    return $"Shear Breakout Case 3 Controls";
                }
            }

            set
            {
                if (value != this.shearbreakoutCase3)
                {
                    this.shearbreakoutCase3 = value;
                }


                this.RaisePropertyChanged(nameof(ShearBreakoutCase3));
            }
        }

        public string ShearBreakoutCase2
        {
            get
            {
                // Cases 1 to 3 have separate keys whose defaults differ only in the digit, so a
                // culture can supply each one independently.
                if (!string.IsNullOrWhiteSpace(this.shearbreakoutCase2))
                {
                    return shearbreakoutCase2;
                }
                else
                {
                    return $"Shear Breakout Case 2 Controls";
                }
            }

            set
            {
                if (value != this.shearbreakoutCase2)
                {
                    this.shearbreakoutCase2 = value;
                }


                this.RaisePropertyChanged(nameof(ShearBreakoutCase2));
            }
        }

        public string ShearBreakoutCase1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.shearbreakoutCase1))
                {
                    return shearbreakoutCase1;
                }
                else
                {
                    return $"Shear Breakout Case 1 Controls";
                }
            }

            set
            {
                if (value != this.shearbreakoutCase1)
                {
                    this.shearbreakoutCase1 = value;
                }


                this.RaisePropertyChanged(nameof(ShearBreakoutCase1));
            }
        }

        public string ShearCase
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.shearCase))
                {
                    return shearCase;
                }
                else
                {
                    // ShearCase is keyed apart from the three breakout case labels, so a culture
                    // that translates those but lacks a ShearCase row still shows the English text
                    // here.
                    return $"Shear Case";
                }
            }

            set
            {
                if (value != this.shearCase)
                {
                    this.shearCase = value;
                }


                this.RaisePropertyChanged(nameof(ShearCase));
            }
        }

        public string Max
        {
            get
            {
                // Example: if both the label set and the error-message set hold a Max row, Max
                // shows the label's text, because error rows only fill keys that are missing.
                if (!string.IsNullOrWhiteSpace(this.max))
                {
                    return max;
                }
                else
                {
                    return $"Max";
                }
            }

            set
            {
                if (value != this.max)
                {
                    this.max = value;
                }


                this.RaisePropertyChanged(nameof(Max));
            }
        }

        public string SingleRowMomentsY
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.singleRowMomentsY))
                {
                    return singleRowMomentsY;
                }
                else
                {
                    // The INVALID: prefix is part of the English default and is not added by code
                    // here, so a translated row supplies its own wording for it.
                    return $"INVALID: Baseplate Standoff with Single Row and Moments Y";
                }
            }

            set
            {
                if (value != this.singleRowMomentsY)
                {
                    this.singleRowMomentsY = value;
                }


                this.RaisePropertyChanged(nameof(SingleRowMomentsY));
            }
        }

        /// <summary>
        /// Mirrors SingleRowMomentsY. The keys and defaults differ only in the axis letter.
        /// </summary>
        public string SingleRowMomentsX
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.singleRowMomentsX))
                {
                    return singleRowMomentsX;
                }
                else
                {
                    return $"INVALID: Baseplate Standoff with Single Row and Moments X";
                }
            }

            set
            {
                if (value != this.singleRowMomentsX)
                {
                    this.singleRowMomentsX = value;
                }


                this.RaisePropertyChanged(nameof(SingleRowMomentsX));
            }
        }

        public string NoBasePlateMomentsY
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.noBasePlateMomentsY))
                {
                    return noBasePlateMomentsY;
                }
                else
                {
                    // The single-row and no-base-plate moment messages form two Y/X pairs of keys.
                    // Each member is translated separately, and a missing one falls back to its
                    // own English default.
                    return $"INVALID: No Baseplate and Moments Y";
                }
            }

            set
            {
                if (value != this.noBasePlateMomentsY)
                {
                    this.noBasePlateMomentsY = value;
                }


                this.RaisePropertyChanged(nameof(NoBasePlateMomentsY));
            }
        }

        public string NoBasePlateMomentsX
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.noBasePlateMomentsX))
                {
                    return noBasePlateMomentsX;
                }
                else
                {
                    return $"INVALID: No Baseplate and Moments X";
                }
            }

            set
            {
                if (value != this.noBasePlateMomentsX)
                {
                    this.noBasePlateMomentsX = value;
                }


                this.RaisePropertyChanged(nameof(NoBasePlateMomentsX));
            }
        }

        public string NoBasePlateMultipleAnchors
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.noBasePlateMultipleAnchors))
                {
                    return noBasePlateMultipleAnchors;
                }
                else
                {
                    // Like the other INVALID: texts, this default has no {0} placeholder, so a
                    // translation need not keep one.
                    return $"INVALID: No Baseplate and multiple anchors";
                }
            }

            set
            {
                if (value != this.noBasePlateMultipleAnchors)
                {
                    this.noBasePlateMultipleAnchors = value;
                }


                this.RaisePropertyChanged(nameof(NoBasePlateMultipleAnchors));
            }
        }

        /// <summary>
        /// The key is this exact spelling, ScrewAnchorsWithGroutpadStanoffWarning, because the load
        /// matches property names character for character.
        /// </summary>
        public string ScrewAnchorsWithGroutpadStanoffWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.screwAnchorsWithGroutpadStanoffWarning))
                {
                    return screwAnchorsWithGroutpadStanoffWarning;
                }
                else
                {
                    return $"Designs with concrete screw anchors and grout pads are assumed to have plate shims supporting the base plate above the surface of the concrete base material prior to installing the appropriate grouting material.";
                }
            }

            set
            {
                screwAnchorsWithGroutpadStanoffWarning = value;

                RaisePropertyChanged(nameof(ScrewAnchorsWithGroutpadStanoffWarning));
            }
        }

        public string BasePlateAngleErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.basePlateAngleErrorMessage))
                {
                    return basePlateAngleErrorMessage;
                }
                else
                {
                    // The doubled braces in the interpolated string produce a literal {0}. That
                    // placeholder is meant for a later string.Format call, so translations must
                    // keep it.
                    return $"BasePlate should not have angles smaller than {{0}} degrees.";
                }
            }

            set
            {
                basePlateAngleErrorMessage = value;

                RaisePropertyChanged(nameof(BasePlateAngleErrorMessage));
            }
        }

        /// <summary>
        /// The key follows the property's spelling, BasePlateDimesionErrorMessage. A row named
        /// after the field's spelling, basePlateDimensionErrorMessage, would never be applied.
        /// </summary>
        public string BasePlateDimesionErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.basePlateDimensionErrorMessage))
                {
                    return basePlateDimensionErrorMessage;
                }
                else
                {
                    // The doubled braces yield a literal {0} placeholder for a later string.Format
                    // call. A translation without it drops the number.
                    return $"BasePlate length or width should not more than {{0}}.";
                }
            }

            set
            {
                basePlateDimensionErrorMessage = value;

                RaisePropertyChanged(nameof(BasePlateDimesionErrorMessage));
            }
        }

        public string ProfileCloseToBPErrorMessage
        {
            get
            {
                // Example: formatting this default with 25 gives "Corners of profile shall have a
                // minimum distance of at least 25.".
                if (!string.IsNullOrWhiteSpace(this.profileCloseToBPErrorMessage))
                {
                    return profileCloseToBPErrorMessage;
                }
                else
                {
                    // The doubled braces yield a literal {0} placeholder for the required
                    // distance, to be filled by string.Format.
                    return $"Corners of profile shall have a minimum distance of at least {{0}}.";
                }
            }

            set
            {
                profileCloseToBPErrorMessage = value;

                RaisePropertyChanged(nameof(ProfileCloseToBPErrorMessage));
            }
        }

        /// <summary>
        /// Uses the same wording as ProfileCloseToBPErrorMessage apart from the subject, but has a
        /// separate key, so the two can be translated apart.
        /// </summary>
        public string PlateCloseToBMErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.plateCloseToBMErrorMessage))
                {
                    return plateCloseToBMErrorMessage;
                }
                else
                {
                    // The doubled braces yield a literal {0} placeholder for the required
                    // distance, to be filled by string.Format.
                    return $"Corners of baseplate shall have a minimum distance of at least {{0}}.";
                }
            }

            set
            {
                plateCloseToBMErrorMessage = value;

                RaisePropertyChanged(nameof(PlateCloseToBMErrorMessage));
            }
        }

        /// <summary>
        /// FeaDataExport and FeaDataExportSuccessfully use separate keys, so the export caption can
        /// be translated while the success message stays in English, or the reverse.
        /// </summary>
        public string FeaDataExport
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(feaDataExport))
                {
                    return feaDataExport;
                }
                else
                {
                    return $"Export FEA Data";
                }
            }

            set
            {
                // Stored without comparison. Assigning null brings back "Export FEA Data" from the
                // getter on the next read.
                feaDataExport = value;

                RaisePropertyChanged(nameof(FeaDataExport));
            }
        }

        public string FeaDataExportSuccessfully
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(feaDataExportSuccessfully))
                {
                    return feaDataExportSuccessfully;
                }
                else
                {
                    return $"FEA Data Exported Successfully";
                }
            }

            set
            {
                feaDataExportSuccessfully = value;

                RaisePropertyChanged(nameof(FeaDataExportSuccessfully));
            }
        }

        /// <summary>
        /// The key is the property name as spelled, NoLoadsForTentionToFEACalculation.
        /// </summary>
        public string NoLoadsForTentionToFEACalculation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(noLoadsForTentionToFEACalculation))
                {
                    return noLoadsForTentionToFEACalculation;
                }
                else
                {
                    return $"FEA should have a Tension force to calculate.";
                }
            }

            set
            {
                noLoadsForTentionToFEACalculation = value;

                RaisePropertyChanged(nameof(NoLoadsForTentionToFEACalculation));
            }
        }

        public string ProcessArgumentInputLimit
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(processArgumentInputLimit))
                {
                    return processArgumentInputLimit;
                }
                else
                {
                    return $"Unable to compute with the given geometry input limits";
                }
            }

            set
            {
                processArgumentInputLimit = value;

                RaisePropertyChanged(nameof(ProcessArgumentInputLimit));
            }
        }

        /// <summary>
        /// The three FEA prerequisite messages, for base plate, profile and standoff type, each
        /// keep their own key and a fixed default with no placeholder to fill.
        /// </summary>
        public string BasePlateRequiredErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.basePlateRequiredErrorMessage))
                {
                    return basePlateRequiredErrorMessage;
                }
                else
                {
                    return $"Base plate required for FEA.";
                }
            }

            set
            {
                basePlateRequiredErrorMessage = value;

                RaisePropertyChanged(nameof(BasePlateRequiredErrorMessage));
            }
        }

        public string ProfileRequiredErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.profileRequiredErrorMessage))
                {
                    return profileRequiredErrorMessage;
                }
                else
                {
                    return $"Profile required for FEA.";
                }
            }

            set
            {
                profileRequiredErrorMessage = value;

                RaisePropertyChanged(nameof(ProfileRequiredErrorMessage));
            }
        }

        public string StandOffTypePermittedFEAErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.standOffTypePermittedFEAErrorMessage))
                {
                    return standOffTypePermittedFEAErrorMessage;
                }
                else
                {
                    return $"Standoff type not permitted with FEA.";
                }
            }

            set
            {
                standOffTypePermittedFEAErrorMessage = value;

                RaisePropertyChanged(nameof(StandOffTypePermittedFEAErrorMessage));
            }
        }

        /// <summary>
        /// The default ends with an exclamation mark. Because getters return stored texts verbatim,
        /// a translation decides its own punctuation.
        /// </summary>
        public string CacheClearedSuccessfulMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.cacheClearedSuccessfulMessage))
                {
                    return cacheClearedSuccessfulMessage;
                }
                else
                {
                    return $"Cache cleared successfully!";
                }
            }

            set
            {
                cacheClearedSuccessfulMessage = value;

                RaisePropertyChanged(nameof(CacheClearedSuccessfulMessage));
            }
        }



        /// <summary>
        /// The compare-first setter returns here after the unconditional ones above. Both kinds
        /// accept the load's write and both notify.
        /// </summary>
        public string HammerDrilledReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.hammerDrilledReports))
                {
                    return hammerDrilledReports;
                }
                else
                {
                    return $"Hammer Drilled";
                }
            }

            set
            {
                if (value != this.hammerDrilledReports)
                {
                    this.hammerDrilledReports = value;
                }


                this.RaisePropertyChanged(nameof(HammerDrilledReports));
            }
        }



        /// <summary>
        /// Overlays the English defaults with culture-specific texts. Labels are loaded first, and
        /// error messages only fill keys the labels lack, so a label wins over an error message
        /// with the same key. Any exception is swallowed, which leaves every property on its
        /// current value, normally its built-in English default. A partial load can leave some
        /// texts translated and others not.
        /// </summary>
        private void LoadLocalizedTextsFromDatabase(Cultures currentCulture)
        {
            // If the labels call throws, the shared dictionary keeps the previous culture's texts.
            // If only the error-message call throws, the new labels are already in the dictionary
            // but no property has been written yet.
            try
            {
                // The repository is resolved lazily on first use, so later loads reuse the same
                // instance instead of asking the service locator again.
                if (this._localizationRepository == null)
                {
                    // When resolving throws, the field stays null and the next load tries again.
                    this._localizationRepository = ServiceLocator.GetRequiredService<ILocalizationRepository>();
                }
                // The static dictionary is replaced outright rather than merged. Texts from a
                // previous culture are dropped, and every instance shares whatever the last load
                // produced.
                localizedTextsDictionary = this._localizationRepository.LoadAllLocalizedLabels(currentCulture);

                // Get Error Messages from ErrorDts 
                var errorMessageDts = this._localizationRepository.LoadAllLocalizedErrorMessages(currentCulture);
                // Duplicate keys are skipped rather than added, because Dictionary.Add would throw
                // on a duplicate and abort the whole load through the catch below.
                foreach (var error in errorMessageDts)
                {
                    // Example: labels {Max: "A"} and errors {Max: "B", Foo: "C"} leave Max as "A"
                    // and add Foo as "C".
                    if (!localizedTextsDictionary.ContainsKey(error.Key))
                    {
                        localizedTextsDictionary.Add(error.Key, error.Value);
                    }
                }

                
                

                // Each public property is matched to a dictionary key by its exact name. Renaming
                // a property silently disconnects it from its stored translation, and it falls
                // back to the English default.
                foreach (var item in this.GetType().GetProperties())
                {
                    // Skipped by name so the reflection pass never tries to write a property
                    // called LocalizedText, and skipped when read-only (a text built from others),
                    // so a stored row of that name cannot end the pass.
                    if (item.Name != "LocalizedText" && item.CanWrite)
                    {
                        // A missing key leaves val null. A missing, empty or whitespace value is
                        // not applied, so the property keeps its previous text instead of being
                        // blanked.
                        localizedTextsDictionary.TryGetValue(item.Name, out string val);
                        if (!string.IsNullOrWhiteSpace(val))
                        {
                            // A writable property of any type other than string or string array
                            // that has a matching key makes SetValue throw. That ends the pass in
                            // the catch and leaves every later property unwritten.
                            PropertyInfo propertyInfo = this.GetType().GetProperty(item.Name);
                            // Array-typed properties are stored as one comma-separated string. For
                            // example, "A,B,C" becomes three elements. Spaces around the commas
                            // are kept, and a translation cannot itself contain a comma.
                            if (item.PropertyType.Name == "String[]")
                            {
                                string[] values = val.Split(',');
                                propertyInfo.SetValue(this, values);
                            }
                            else
                            {
                                // Going through the setter raises PropertyChanged, so bound views
                                // refresh with the loaded culture.
                                propertyInfo.SetValue(this, val);
                            }
                        }
                    }
                }                
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Raised by every setter. A full load raises it once for each property that receives a
        /// non-blank text, whether or not the text changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Initialised with an empty delegate, so raising it never needs a null check.
        /// </summary>
        public static event PropertyChangedEventHandler GlobalPropertyChanged = delegate { };

        /// <summary>
        /// Notifies only this instance's subscribers. It does not raise the static
        /// GlobalPropertyChanged.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            // The handler is read twice. If the last subscriber detaches between the check and the
            // call, this can throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Maps a tension failure mode to its display text through the shared LocalizedText
        /// instance. Any mode without a case falls back to the enum member's name, so new modes
        /// show an untranslated identifier rather than failing.
        /// </summary>
        public static string GetLocalizaedTensionTooltip(TensionTooltip tooltip)
        {
            string value;
            // Example: TensionTooltip.Pullout returns LocalizedText.PulloutStrength, which is that
            // instance's translated text or its English default.
            switch (tooltip)
            {
                case TensionTooltip.Steel:
                    // SteelStrength also serves the shear helper and both masonry helpers, so one
                    // translation covers steel in all four.
                    value = LocalizedText.SteelStrength;
                    break;
                case TensionTooltip.Cbreakout:
                    value = LocalizedText.ConcreteBreakoutStrength;
                    break;
                case TensionTooltip.Pullout:
                    value = LocalizedText.PulloutStrength;
                    break;
                case TensionTooltip.Bond:
                    value = LocalizedText.BondStrength;
                    break;
                case TensionTooltip.SplitCEN:
                    // Of the four helpers, only this one reads SplitCEN and
                    // SideFaceBlowoutStrength.
                    value = LocalizedText.SplitCEN;
                    break;
                case TensionTooltip.SideFaceBlowout:
                    value = LocalizedText.SideFaceBlowoutStrength;
                    break;
                default:
                    // The fallback yields the raw enum identifier, for example "Steel" if that
                    // case were removed.
                    value = tooltip.ToString();
                    break;
            }
            return value;
        }

        /// <summary>
        /// Maps a shear failure mode to its display text. Steel and SteelW use different texts.
        /// Unmapped modes fall back to the enum member's name.
        /// </summary>
        public static string GetLocalizaedShearTooltip(ShearTooltip tooltip)
        {
            // The initial empty string is always overwritten, because every path through the
            // switch, including default, assigns a value.
            string value = string.Empty;
            // Cbreakout maps to the same ConcreteBreakoutStrength text as in the tension helper,
            // so breakout reads alike in both.
            switch (tooltip)
            {
                case ShearTooltip.Steel:
                    value = LocalizedText.SteelStrength;
                    break;
                case ShearTooltip.SteelW:
                    value = LocalizedText.SteelStrengthW;
                    break;
                case ShearTooltip.Cbreakout:
                    value = LocalizedText.ConcreteBreakoutStrength;
                    break;
                case ShearTooltip.Cpyout:
                    // Cpyout, spelled as in the enum, maps to PryoutStrength, the same text the
                    // masonry shear helper uses.
                    value = LocalizedText.PryoutStrength;
                    break;
                default:
                    value = tooltip.ToString();
                    break;
            }
            return value;
        }

        /// <summary>
        /// Masonry tension reuses the concrete tension texts for its shared modes. Unmapped modes
        /// fall back to the enum member's name.
        /// </summary>
        public static string GetLocalizaedMasonryTensionTooltip(MasonryTensionTooltip tooltip)
        {
            string value;
            switch (tooltip)
            {
                case MasonryTensionTooltip.Steel:
                    value = LocalizedText.SteelStrength;
                    break;
                // Masonry breakout shows the concrete breakout text, so these helpers cannot word
                // the two differently.
                case MasonryTensionTooltip.Cbreakout:
                    value = LocalizedText.ConcreteBreakoutStrength;
                    break;
                case MasonryTensionTooltip.Pullout:
                    value = LocalizedText.PulloutStrength;
                    break;
                case MasonryTensionTooltip.Bond:
                    value = LocalizedText.BondStrength;
                    break;
                default:
                    value = tooltip.ToString();
                    break;
            }
            return value;
        }

        /// <summary>
        /// Masonry shear adds crushing, anchorage and ledger texts to the shared steel, breakout
        /// and pryout texts. Unmapped modes fall back to the enum member's name.
        /// </summary>
        public static string GetLocalizaedMasonryShearTooltip(MasonryShearTooltip tooltip)
        {
            string value = string.Empty;
            switch (tooltip)
            {
                case MasonryShearTooltip.Steel:
                    value = LocalizedText.SteelStrength;
                    break;
                case MasonryShearTooltip.Crushing:
                    // Crushing and Anchorage read texts that no other helper in this class uses.
                    value = LocalizedText.Crushing;
                    break;
                case MasonryShearTooltip.Anchorage:
                    value = LocalizedText.Anchorage;
                    break;
                case MasonryShearTooltip.Cbreakout:
                    value = LocalizedText.ConcreteBreakoutStrength;
                    break;
                case MasonryShearTooltip.Cpyout:
                    value = LocalizedText.PryoutStrength;
                    break;
                // The ledgerStrength member, spelled as in the enum, maps to LedgerStrength.
                case MasonryShearTooltip.ledgerStrength:
                    value = LocalizedText.LedgerStrength;
                    break;
                default:
                    value = tooltip.ToString();
                    break;
            }
            return value;
        }

        public string AnchorTypewithBasePlateError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.anchorTypewithBasePlateError))
                {
                    return anchorTypewithBasePlateError;
                }
                else
                {
                    return $"Rod hanger type anchors are not permitted for use with baseplates.";
                }
            }

            set
            {
                if (value != this.anchorTypewithBasePlateError)
                {
                    this.anchorTypewithBasePlateError = value;
                }


                this.RaisePropertyChanged(nameof(AnchorTypewithBasePlateError));
            }
        }

        public string GraphicAdapterMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.graphicAdapterMessage))
                {
                    return graphicAdapterMessage;
                }
                else
                {
                    // The default is joined with + across two literals, and the space after "the"
                    // at the end of the first keeps "the 3D/2D model" apart.
                    return $"A compatible graphics adapter could not be detected to load the " +
                                                   $"3D/2D model. Please ensure your graphics adapter drivers are up-to-date.";
                }
            }

            set
            {
                if (value != this.graphicAdapterMessage)
                {
                    this.graphicAdapterMessage = value;
                }


                this.RaisePropertyChanged(nameof(GraphicAdapterMessage));
            }
        }

        public string InvalidFilePathMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.invalidfilePathMessage))
                {
                    return invalidfilePathMessage;
                }
                else
                {
                    // The key is the property name InvalidFilePathMessage. The field
                    // invalidfilePathMessage differs in case and plays no part in loading.
                    return $"Invalid file path. Please provide a valid location.";
                }
            }

            set
            {
                if (value != this.invalidfilePathMessage)
                {
                    this.invalidfilePathMessage = value;
                }


                this.RaisePropertyChanged(nameof(InvalidFilePathMessage));
            }
        }

        public string FilePathLengthMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.filePathLengthMessage))
                {
                    return filePathLengthMessage;
                }
                else
                {
                    // Neither the length limit nor the path appears in this text, so unlike the
                    // base plate messages it has no {0} placeholder for a translation to keep.
                    return $"The file path is too long. Please choose a shorter path.";
                }
            }

            set
            {
                if (value != this.filePathLengthMessage)
                {
                    this.filePathLengthMessage = value;
                }


                this.RaisePropertyChanged(nameof(FilePathLengthMessage));
            }
        }

        public string WritePermissionMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.writePermissionMessage))
                {
                    return writePermissionMessage;
                }
                else
                {
                    return $"You do not have write permissions for the selected location.";
                }
            }

            set
            {
                if (value != this.writePermissionMessage)
                {
                    this.writePermissionMessage = value;
                }


                this.RaisePropertyChanged(nameof(WritePermissionMessage));
            }
        }

        /// <summary>
        /// The key is FilelockMessage with a lower-case l, as the property is spelled, while the
        /// field is fileLockMessage.
        /// </summary>
        public string FilelockMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.fileLockMessage))
                {
                    return fileLockMessage;
                }
                else
                {
                    return $"The file is currently in use by another process. Please close it before saving.";
                }
            }

            set
            {
                if (value != this.fileLockMessage)
                {
                    this.fileLockMessage = value;
                }


                this.RaisePropertyChanged(nameof(FilelockMessage));
            }
        }

        public string FileReadonlyMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.fileReadonlyMessage))
                {
                    return fileReadonlyMessage;
                }
                else
                {
                    return $"The file is read-only. Please remove the read-only attribute before saving.";
                }
            }

            set
            {
                if (value != this.fileReadonlyMessage)
                {
                    this.fileReadonlyMessage = value;
                }


                this.RaisePropertyChanged(nameof(FileReadonlyMessage));
            }
        }

        /// <summary>
        /// Like the other save-location messages, this is a complete sentence with no placeholder,
        /// so it needs no formatting before display.
        /// </summary>
        public string CheckDiskSpaceMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.checkDiskSpaceMessage))
                {
                    return checkDiskSpaceMessage;
                }
                else
                {
                    return $"Not enough disk space available to save the file.";
                }
            }

            set
            {
                if (value != this.checkDiskSpaceMessage)
                {
                    this.checkDiskSpaceMessage = value;
                }


                this.RaisePropertyChanged(nameof(CheckDiskSpaceMessage));
            }
        }

        public string FileSaveErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.fileSaveErrorMessage))
                {
                    return fileSaveErrorMessage;
                }
                else
                {
                    // This default describes a save that finished but whose file was then not
                    // found. The failed-save wording of FileSaveNoPermissionErrorMessage does not
                    // cover that case.
                    return $"File save operation completed, but the file was not found!.";
                }
            }

            set
            {
                if (value != this.fileSaveErrorMessage)
                {
                    this.fileSaveErrorMessage = value;
                }


                this.RaisePropertyChanged(nameof(FileSaveErrorMessage));
            }
        }

        public string FileSaveNoPermissionErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.fileSaveNoPermissionErrorMessage))
                {
                    return fileSaveNoPermissionErrorMessage;
                }
                else
                {
                    return $"Failed to save the file. Please check if the file is in use or you have permissions.";
                }
            }

            set
            {
                if (value != this.fileSaveNoPermissionErrorMessage)
                {
                    this.fileSaveNoPermissionErrorMessage = value;
                }


                this.RaisePropertyChanged(nameof(FileSaveNoPermissionErrorMessage));
            }
        }

        public string FileCloudSyncErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.filecloudSyncErrorMessage))
                {
                    return filecloudSyncErrorMessage;
                }
                else
                {
                    return $"Cloud sync service (e.g., OneDrive) is not running. Please start it and try again.";
                }
            }

            set
            {
                if (value != this.filecloudSyncErrorMessage)
                {
                    this.filecloudSyncErrorMessage = value;
                }


                this.RaisePropertyChanged(nameof(FileCloudSyncErrorMessage));
            }
        }

        public string ServerResponseEmptyError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.serverResponseEmptyError))
                {
                    return serverResponseEmptyError;
                }
                else
                {
                    // The default names the check whose empty reply it reports, so a translation
                    // replaces that name along with the rest of the text.
                    return $"CheckEmail Returned an empty repsonse from Server!";
                }
            }

            set
            {
                if (value != this.serverResponseEmptyError)
                {
                    this.serverResponseEmptyError = value;
                }


                this.RaisePropertyChanged(nameof(ServerResponseEmptyError));
            }
        }

        public string SignInFailed
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.signInFailed))
                {
                    return signInFailed;
                }
                else
                {
                    // This is the default for a failed sign-in of a registered user. SignUpFailed
                    // and IDPSignUpFailed cover the sign-up side under separate keys.
                    return $"Azure B2C SignIn failed for registered user.!";
                }
            }

            set
            {
                if (value != this.signInFailed)
                {
                    this.signInFailed = value;
                }


                this.RaisePropertyChanged(nameof(SignInFailed));
            }
        }

        public string IDPSignUpFailed
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.iDPSignUpFailed))
                {
                    return iDPSignUpFailed;
                }
                else
                {
                    return $"Please complete azure Sign-up in browser.";
                }
            }

            set
            {
                if (value != this.iDPSignUpFailed)
                {
                    this.iDPSignUpFailed = value;
                }


                this.RaisePropertyChanged(nameof(IDPSignUpFailed));
            }
        }

        public string SignUpFailed
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.signUpFailed))
                {
                    return signUpFailed;
                }
                else
                {
                    return $"Sign-up failed for the New User. Please try again!";
                }
            }

            set
            {
                if (value != this.signUpFailed)
                {
                    this.signUpFailed = value;
                }


                this.RaisePropertyChanged(nameof(SignUpFailed));
            }
        }

        public string HttpFailException
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.httpFailException))
                {
                    return httpFailException;
                }
                else
                {
                    // The default is the same text used by IDPSignUpFailed.
                    return $"Please complete azure Sign-up in browser.";
                }
            }

            set
            {
                if (value != this.httpFailException)
                {
                    this.httpFailException = value;
                }


                this.RaisePropertyChanged(nameof(HttpFailException));
            }
        }

        public string SessionExpire
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.sessionExpire))
                {
                    return sessionExpire;
                }
                else
                {
                    // The default uses a literal \n instead of Environment.NewLine, unlike the
                    // plate stress hover text.
                    return $"Your session has expired. Please connect to the internet to sign in again." +
                                                   $"\nAuthentication Required";
                }
            }

            set
            {
                if (value != this.sessionExpire)
                {
                    this.sessionExpire = value;
                }


                this.RaisePropertyChanged(nameof(SessionExpire));
            }
        }

        public string AzureSignInMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.azureSignInMessage))
                {
                    return azureSignInMessage;
                }
                else
                {
                    // The sign-in, sign-up and saving progress texts are three separate keys, each
                    // shown verbatim, so ellipses and punctuation come from whichever text is in
                    // effect.
                    return $"Redirecting to Azure for Sign In...";
                }
            }

            set
            {
                if (value != this.azureSignInMessage)
                {
                    this.azureSignInMessage = value;
                }


                this.RaisePropertyChanged(nameof(AzureSignInMessage));
            }
        }

        public string AzureSignUpMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.azureSignUpMessage))
                {
                    return azureSignUpMessage;
                }
                else
                {
                    return $"Redirecting to Azure for Sign Up...";
                }
            }

            set
            {
                if (value != this.azureSignUpMessage)
                {
                    this.azureSignUpMessage = value;
                }


                this.RaisePropertyChanged(nameof(AzureSignUpMessage));
            }
        }

        public string AzureSavingMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.azureSavingMessage))
                {
                    return azureSavingMessage;
                }
                else
                {
                    // The … in this default is one ellipsis character, not three dots.
                    return $"Saving your information… Please wait.";
                }
            }

            set
            {
                if (value != this.azureSavingMessage)
                {
                    this.azureSavingMessage = value;
                }


                this.RaisePropertyChanged(nameof(AzureSavingMessage));
            }
        }

        public string DeleteButtonMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.deletebuttonmessage))
                {
                    return deletebuttonmessage;
                }
                else
                {
                    // DeleteButtonMessage and DeleteButtonErrorMessage pair a success text and a
                    // failure text under separate keys, so each can be translated alone.
                    return $"The request is being processed, a confirmation email will be sent upon account deletion.";
                }
            }

            set
            {
                if (value != this.deletebuttonmessage)
                {
                    this.deletebuttonmessage = value;
                }


                this.RaisePropertyChanged(nameof(DeleteButtonMessage));
            }
        }

        public string DeleteButtonErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.deletebuttonErrormessage))
                {
                    return deletebuttonErrormessage;
                }
                else
                {
                    return $"An error occurred while submitting your request. Please try again later.";
                }
            }

            set
            {
                if (value != this.deletebuttonErrormessage)
                {
                    this.deletebuttonErrormessage = value;
                }


                this.RaisePropertyChanged(nameof(DeleteButtonErrorMessage));
            }
        }

        public string ValidateCountRows
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.validateCountRows))
                {
                    return validateCountRows;
                }
                else
                {
                    // The range in this text is display only. The limits themselves are enforced
                    // wherever the message is used.
                    return $"Only values from 1 to 4 are allowed";
                }
            }

            set
            {
                if (value != this.validateCountRows)
                {
                    this.validateCountRows = value;
                }


                this.RaisePropertyChanged(nameof(ValidateCountRows));
            }
        }
        public string ValidateSpacingColumnsImp
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.validateSpacingColumnsImp))
                {
                    return validateSpacingColumnsImp;
                }
                else
                {
                    // The stated limits apply to imperial spacing input. The metric counterpart is
                    // ValidateSpacingColumnsMet.
                    return $"Only values from  0.1 and 32 are allowed";
                }
            }

            set
            {
                if (value != this.validateSpacingColumnsImp)
                {
                    this.validateSpacingColumnsImp = value;
                }


                this.RaisePropertyChanged(nameof(ValidateSpacingColumnsImp));
            }
        }
        public string ValidateSpacingColumnsMet
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.validateSpacingColumnsMet))
                {
                    return validateSpacingColumnsMet;
                }
                else
                {
                    // The stated limits apply to metric spacing input. The imperial counterpart is
                    // ValidateSpacingColumnsImp.
                    return $"Only values from  0.1 and 800 are allowed";
                }
            }

            set
            {
                if (value != this.validateSpacingColumnsMet)
                {
                    this.validateSpacingColumnsMet = value;
                }


                this.RaisePropertyChanged(nameof(ValidateSpacingColumnsMet));
            }
        }

        public string AnchorOnFixrureOrWallErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.anchorOnFixrureOrWallErrorMessage))
                {
                    return anchorOnFixrureOrWallErrorMessage;
                }
                else
                {
                    // Stored without comparison like the other error messages, and keyed by the
                    // property spelling AnchorOnFixrureOrWallErrorMessage.
                    return $"Anchors must be located on the fixture.";
                }
            }

            set
            {
                anchorOnFixrureOrWallErrorMessage = value;

                RaisePropertyChanged(nameof(AnchorOnFixrureOrWallErrorMessage));
            }
        }

        /// <summary>
        /// Example: formatting the default with 30 and 50 gives "Actual anchor head joint distance
        /// 30 must be greater than or equal to 50". The key is the property name, not the field
        /// name anchorOnHeadJointErrorMessage.
        /// </summary>
        public string AnchorToHeadJointDistanceErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.anchorOnHeadJointErrorMessage))
                {
                    return anchorOnHeadJointErrorMessage;
                }
                else
                {
                    // The doubled braces yield literal {0} and {1} placeholders, the actual and
                    // the required head joint distance. Translations must keep both, in whatever
                    // order the language needs.
                    return $"Actual anchor head joint distance {{0}} must be greater than or equal to {{1}}";
                }
            }

            set
            {
                anchorOnHeadJointErrorMessage = value;

                RaisePropertyChanged(nameof(AnchorToHeadJointDistanceErrorMessage));
            }
        }

        public string PassReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.passreports))
                {
                    return passreports;
                }
                else
                {
                    // The default is upper case, matching FailReports, for report output.
                    return $"PASS";
                }
            }

            set
            {
                if (value != this.passreports)
                {
                    this.passreports = value;
                }


                this.RaisePropertyChanged(nameof(PassReports));
            }
        }

        public string FailReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.failreports))
                {
                    return failreports;
                }
                else
                {
                    // Example: a culture with a PassReports row but no FailReports row shows its
                    // translated pass text next to the English FAIL.
                    return $"FAIL";
                }
            }

            set
            {
                if (value != this.failreports)
                {
                    this.failreports = value;
                }


                this.RaisePropertyChanged(nameof(FailReports));
            }
        }
    }
}
