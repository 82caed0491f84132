/*
 * Holds the English default labels, report headings and validation messages for one localized-text
 * object, and each can be replaced by an assigned translation. Every property reads a backing
 * field and falls back to built-in English when that field has no visible text. The label setters
 * raise PropertyChanged so that bound views pick up a new language. Some fallbacks are picked at
 * read time from Globals.Default, by unit system or by design method, so one property can return
 * different text as those settings change. Many error texts are string.Format templates, and a
 * static lookup maps LocalizedErrorMessage members onto two of them.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.ComponentModel;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// Every text property follows one rule: an assigned value that is null, empty or
        /// whitespace-only counts as absent, and the English default is returned instead. Storing
        /// "" or " " therefore restores the default and never shows a blank label.
        /// </summary>
        public string LoadConditionsDesignClass
        {
            // Readers always go through this getter, and it only reads: it neither writes the
            // fallback into the field nor raises any event, so bindings and reports can call it as
            // often as they like. The property name differs from its default words, so look it up
            // as LoadConditionsDesignClass, not as Splice Class.
            get
            {
                if (!string.IsNullOrWhiteSpace(loadConditionsDesignClass))
                {
                    return loadConditionsDesignClass;
                }
                // The fallback is a literal built on each read and never cached in the field. If "
                // " was assigned, the field keeps those two spaces while every reader sees "Splice
                // Class". Assigning a real translation later replaces it at once.
                return "Splice Class";
            }
            set
            {
                // The value is stored as given, with no trimming, length limit or equality check,
                // so assigning the same text twice raises the notification twice. A text with
                // leading spaces such as " Klasse" is kept and shown with them, because only
                // all-whitespace text falls back.
                loadConditionsDesignClass = value;
                // Bound views refresh on this notification. The name passed must match the
                // property name exactly, or bindings stay stale.
                RaisePropertyChanged("LoadConditionsDesignClass");
            }
        }

        public string Calculations
        {
            // Here the default text equals the property name, so a blank translation and an
            // unassigned one look the same on screen.
            get
            {
                if (!string.IsNullOrWhiteSpace(calculations))
                {
                    return calculations;
                }
                return "Calculations";
            }
            set
            {
                calculations = value;
                // The store happens before the notification, so a handler that reads Calculations
                // while handling PropertyChanged already sees the new text. Swapping the two lines
                // would hand listeners the old value.
                RaisePropertyChanged("Calculations");
            }
        }

        /// <summary>
        /// This default reads as a development-length heading, while
        /// CalPostInstalledReinforcementLP just below gives the splice-length heading. The names
        /// differ only by the LP suffix, so choosing the wrong one swaps the two headings on
        /// screen.
        /// </summary>
        public string CalPostInstalledReinforcement
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calPostInstalledReinforcement))
                {
                    return calPostInstalledReinforcement;
                }
                return "Development Length - Post-Installed Reinforcement";
            }
            set
            {
                calPostInstalledReinforcement = value;
                RaisePropertyChanged("CalPostInstalledReinforcement");
            }
        }

        public string CalPostInstalledReinforcementLP
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calPostInstalledReinforcementLP))
                {
                    return calPostInstalledReinforcementLP;
                }
                return "Splice Length - Post-Installed Reinforcement";
            }
            set
            {
                calPostInstalledReinforcementLP = value;
                RaisePropertyChanged("CalPostInstalledReinforcementLP");
            }
        }

        /// <summary>
        /// The default here is the single word "SpliceLength", while CalResultsSummarySpliceLength
        /// further down defaults to "Splice Length". They are separate fields, so each needs its
        /// own translation.
        /// </summary>
        public string CalSpliceLength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calSpliceLength))
                {
                    return calSpliceLength;
                }
                return "SpliceLength";
            }
            set
            {
                calSpliceLength = value;
                RaisePropertyChanged("CalSpliceLength");
            }
        }

        public string CalRemarksandWarnings
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calRemarksandWarnings))
                {
                    return calRemarksandWarnings;
                }
                return "Remarks and Warnings";
            }
            set
            {
                calRemarksandWarnings = value;
                RaisePropertyChanged("CalRemarksandWarnings");
            }
        }

        /// <summary>
        /// A complete sentence with no format items, so callers show it as is. Passing it through
        /// string.Format would leave it unchanged unless a translation adds braces, which would
        /// make the call throw. Its setter notifies, like the labels around it and unlike most
        /// error messages further down.
        /// </summary>
        public string CrackedConcreteStateError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(crackedConcreteStateError))
                {
                    return crackedConcreteStateError;
                }
                return "The selected anchor size is not permitted for design in cracked concrete.";
            }
            set
            {
                crackedConcreteStateError = value;
                RaisePropertyChanged("CrackedConcreteStateError");
            }
        }

        /// <summary>
        /// This heading and CalculationsDesignCase below each have their own field and notification
        /// name. Translating one leaves the other in English until it is assigned too.
        /// </summary>
        public string CalculationsDesignStandard
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calculationsDesignStandard))
                {
                    return calculationsDesignStandard;
                }
                return "Per Design Standard";
            }
            set
            {
                calculationsDesignStandard = value;
                RaisePropertyChanged("CalculationsDesignStandard");
            }
        }

        public string CalculationsDesignCase
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calculationsDesignCase))
                {
                    return calculationsDesignCase;
                }
                return "Design Case";
            }
            set
            {
                calculationsDesignCase = value;
                RaisePropertyChanged("CalculationsDesignCase");
            }
        }

        /// <summary>
        /// Defaults to the cast-in counterpart of CalPostInstalledReinforcementLP. The two
        /// splice-length headings differ only in the reinforcement type named after the dash.
        /// </summary>
        public string CalCastInReinforcement
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calCastInReinforcement))
                {
                    return calCastInReinforcement;
                }
                return "Splice Length - Cast-In Reinforcement";
            }
            set
            {
                calCastInReinforcement = value;
                RaisePropertyChanged("CalCastInReinforcement");
            }
        }

        public string CalCIPExcessReinforcementFactor
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calCIPExcessReinforcementFactor))
                {
                    return calCIPExcessReinforcementFactor;
                }
                return "Excess Reinforcement Factor";
            }
            set
            {
                calCIPExcessReinforcementFactor = value;
                RaisePropertyChanged("CalCIPExcessReinforcementFactor");
            }
        }

        /// <summary>
        /// Together with the two properties that follow, this forms a results-summary heading with
        /// its splice-length and development-length rows. All three fall back independently, so a
        /// partial translation can mix languages within one summary.
        /// </summary>
        public string CalResultsSummary
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calResultsSummary))
                {
                    return calResultsSummary;
                }
                return "Results Summary";
            }
            set
            {
                calResultsSummary = value;
                RaisePropertyChanged("CalResultsSummary");
            }
        }

        public string CalResultsSummarySpliceLength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calResultsSummarySpliceLength))
                {
                    return calResultsSummarySpliceLength;
                }
                return "Splice Length";
            }
            set
            {
                calResultsSummarySpliceLength = value;
                RaisePropertyChanged("CalResultsSummarySpliceLength");
            }
        }

        public string CalResultsSummaryDevelopmentLength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calResultsSummaryDevelopmentLength))
                {
                    return calResultsSummaryDevelopmentLength;
                }
                return "Development Length";
            }
            set
            {
                calResultsSummaryDevelopmentLength = value;
                RaisePropertyChanged("CalResultsSummaryDevelopmentLength");
            }
        }

        public string CalDrillingLength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calDrillingLength))
                {
                    return calDrillingLength;
                }
                return "Drilling Length";
            }
            set
            {
                calDrillingLength = value;
                RaisePropertyChanged("CalDrillingLength");
            }
        }

        /// <summary>
        /// This and the three properties below label factors and checks in the calculation output.
        /// None of them carries a value or placeholder, so the caller shows the factor numbers
        /// beside them.
        /// </summary>
        public string CalConfiningReinforcementFactor
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calConfiningReinforcementFactor))
                {
                    return calConfiningReinforcementFactor;
                }
                return "Confining Reinforcement Factor";
            }
            set
            {
                calConfiningReinforcementFactor = value;
                RaisePropertyChanged("CalConfiningReinforcementFactor");
            }
        }

        public string CalFactorforconcretecompressivestrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calFactorforconcretecompressivestrength))
                {
                    return calFactorforconcretecompressivestrength;
                }
                return "Factor for concrete compressive strength";
            }
            set
            {
                calFactorforconcretecompressivestrength = value;
                RaisePropertyChanged("CalFactorforconcretecompressivestrength");
            }
        }

        /// <summary>
        /// The default includes its own question mark, so a caller placing it before an answer adds
        /// no punctuation. A translation replaces the mark along with the words.
        /// </summary>
        public string CalRebarYieldingLikelytoOccur
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calRebarYieldingLikelytoOccur))
                {
                    return calRebarYieldingLikelytoOccur;
                }
                return "Rebar Yielding Likely to Occur?";
            }
            set
            {
                calRebarYieldingLikelytoOccur = value;
                RaisePropertyChanged("CalRebarYieldingLikelytoOccur");
            }
        }

        public string CalIncreasingFactorDuetoYielding
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calIncreasingFactorDuetoYielding))
                {
                    return calIncreasingFactorDuetoYielding;
                }
                return "Increasing Factor Due to Yielding";
            }
            set
            {
                calIncreasingFactorDuetoYielding = value;
                RaisePropertyChanged("CalIncreasingFactorDuetoYielding");
            }
        }

        /// <summary>
        /// Properties from here whose names end in Reports supply report headings under the same
        /// field-or-fallback rule. A report rendered before any translation is assigned prints
        /// these English defaults.
        /// </summary>
        public string CombinedPullOutConcreteStrengthReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(combinedPullOutConcreteStrengthReports))
                {
                    return combinedPullOutConcreteStrengthReports;
                }
                return "Combined Pull-Out and Concrete Strength";
            }
            set
            {
                combinedPullOutConcreteStrengthReports = value;
                RaisePropertyChanged("CombinedPullOutConcreteStrengthReports");
            }
        }

        public string SplittingReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(splittingReports))
                {
                    return splittingReports;
                }
                return "Splitting";
            }
            set
            {
                splittingReports = value;
                RaisePropertyChanged("SplittingReports");
            }
        }

        public string SustainedLoadingReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(sustainedLoadingReports))
                {
                    return sustainedLoadingReports;
                }
                return "Sustained Loading";
            }
            set
            {
                sustainedLoadingReports = value;
                RaisePropertyChanged("SustainedLoadingReports");
            }
        }

        /// <summary>
        /// Category and type are kept as two headings with their own fields and notification names,
        /// so a report can translate them independently.
        /// </summary>
        public string SeismicDesignCategoryReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(seismicDesignCategoryReports))
                {
                    return seismicDesignCategoryReports;
                }
                return "Seismic Design Category";
            }
            set
            {
                seismicDesignCategoryReports = value;
                RaisePropertyChanged("SeismicDesignCategoryReports");
            }
        }

        public string SeismicDesignTypeReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(seismicDesignTypeReports))
                {
                    return seismicDesignTypeReports;
                }
                return "Seismic Design Type";
            }
            set
            {
                seismicDesignTypeReports = value;
                RaisePropertyChanged("SeismicDesignTypeReports");
            }
        }

        public string CastInPlaceReinforcementBarsReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(castInPlaceReinforcementBarsReports))
                {
                    return castInPlaceReinforcementBarsReports;
                }
                return "Cast-In Place Reinforcement Bars";
            }
            set
            {
                castInPlaceReinforcementBarsReports = value;
                RaisePropertyChanged("CastInPlaceReinforcementBarsReports");
            }
        }

        public string InServiceTemperatureReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(inServiceTemperatureReports))
                {
                    return inServiceTemperatureReports;
                }
                return "In-Service Temperature";
            }
            set
            {
                inServiceTemperatureReports = value;
                RaisePropertyChanged("InServiceTemperatureReports");
            }
        }

        public string ShorttermLoadingonlyReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shorttermLoadingonlyReports))
                {
                    return shorttermLoadingonlyReports;
                }
                return "Short-term Loading only";
            }
            set
            {
                shorttermLoadingonlyReports = value;
                RaisePropertyChanged("ShorttermLoadingonlyReports");
            }
        }

        public string CloselySpacedAdhesiveAnchorsReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(closelySpacedAdhesiveAnchorsReports))
                {
                    return closelySpacedAdhesiveAnchorsReports;
                }
                return "Closely Spaced Adhesive Anchors";
            }
            set
            {
                closelySpacedAdhesiveAnchorsReports = value;
                RaisePropertyChanged("CloselySpacedAdhesiveAnchorsReports");
            }
        }

        /// <summary>
        /// The symbol Wp is part of the text itself, after a comma, so a translation that changes
        /// only the word must retype the symbol to keep it.
        /// </summary>
        public string WeightWpReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(weightWpReports))
                {
                    return weightWpReports;
                }
                return "Weight, Wp";
            }
            set
            {
                weightWpReports = value;
                RaisePropertyChanged("WeightWpReports");
            }
        }

        public string SustainedLoadBondStrengthReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(sustainedLoadBondStrengthReports))
                {
                    return sustainedLoadBondStrengthReports;
                }
                return "Sustained Load Bond Strength";
            }
            set
            {
                sustainedLoadBondStrengthReports = value;
                RaisePropertyChanged("SustainedLoadBondStrengthReports");
            }
        }

        /// <summary>
        /// Concatenating a step of 15 with the default yields "15° intervals". The text is a suffix
        /// rather than a template, so a translation can change only what follows the number and
        /// cannot move it.
        /// </summary>
        public string IntervalsReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(intervalsReports))
                {
                    return intervalsReports;
                }
                // Starts with the degree sign and no number. The caller is expected to put the
                // angle step in front.
                return "° intervals";
            }
            set
            {
                intervalsReports = value;
                RaisePropertyChanged("IntervalsReports");
            }
        }

        public string VariablesOrCoefficientsReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(variablesOrCoefficientsReports))
                {
                    return variablesOrCoefficientsReports;
                }
                return "Variables/Coefficients";
            }
            set
            {
                variablesOrCoefficientsReports = value;
                RaisePropertyChanged("VariablesOrCoefficientsReports");
            }
        }

        /// <summary>
        /// Symbol-only headers such as this z/h and the G below are stored like any other text. A
        /// translation of " G " keeps its spaces, because only all-whitespace values fall back.
        /// </summary>
        public string ZbyHReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(zbyHReports))
                {
                    return zbyHReports;
                }
                return "z/h";
            }
            set
            {
                zbyHReports = value;
                RaisePropertyChanged("ZbyHReports");
            }
        }

        public string GHeaderReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(gHeaderReports))
                {
                    return gHeaderReports;
                }
                return "G";
            }
            set
            {
                gHeaderReports = value;
                RaisePropertyChanged("GHeaderReports");
            }
        }

        public string TopograhicFactorReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(topograhicFactorReports))
                {
                    return topograhicFactorReports;
                }
                return "Topograhic Factor";
            }
            set
            {
                topograhicFactorReports = value;
                RaisePropertyChanged("TopograhicFactorReports");
            }
        }

        public string GustEffectFactorReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(gustEffectFactorReports))
                {
                    return gustEffectFactorReports;
                }
                return "Gust-Effect Factor";
            }
            set
            {
                gustEffectFactorReports = value;
                RaisePropertyChanged("GustEffectFactorReports");
            }
        }

        public string DistanceUpwindofCrestatHalfHeightofHillorescarpmentReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(distanceUpwindofCrestatHalfHeightofHillorescarpmentReports))
                {
                    return distanceUpwindofCrestatHalfHeightofHillorescarpmentReports;
                }
                return "Distance upwind of crest at half height of hill/escarpment";
            }
            set
            {
                distanceUpwindofCrestatHalfHeightofHillorescarpmentReports = value;
                RaisePropertyChanged("DistanceUpwindofCrestatHalfHeightofHillorescarpmentReports");
            }
        }

        public string HorizontalDistancefromtheSitetotheTopoftheCrestReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(horizontalDistancefromtheSitetotheTopoftheCrestReports))
                {
                    return horizontalDistancefromtheSitetotheTopoftheCrestReports;
                }
                return "Horizontal distance from the site to the top of the crest";
            }
            set
            {
                horizontalDistancefromtheSitetotheTopoftheCrestReports = value;
                RaisePropertyChanged("HorizontalDistancefromtheSitetotheTopoftheCrestReports");
            }
        }

        public string TopographyTypeReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(topographyTypeReports))
                {
                    return topographyTypeReports;
                }
                return "Topography Type";
            }
            set
            {
                topographyTypeReports = value;
                RaisePropertyChanged("TopographyTypeReports");
            }
        }
        /// <summary>
        /// The asterisk in the default is literal text, not a format item, and string.Format leaves
        /// it alone. This horizontal variant and the vertical one below differ only in their
        /// parenthesised word, so each needs its own translation.
        /// </summary>
        public string GustEffectFactorExtPressureCoefficientHorizReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(gustEffectFactorExtPressureCoefficientHorizReports))
                {
                    return gustEffectFactorExtPressureCoefficientHorizReports;
                }
                return "Gust-Effect Factor*Ext. Pressure Coefficient (horiz.)";
            }
            set
            {
                gustEffectFactorExtPressureCoefficientHorizReports = value;
                RaisePropertyChanged("GustEffectFactorExtPressureCoefficientHorizReports");
            }
        }

        public string GustEffectFactorExtPressureCoefficientVertReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(gustEffectFactorExtPressureCoefficientVertReports))
                {
                    return gustEffectFactorExtPressureCoefficientVertReports;
                }
                return "Gust-Effect Factor*Ext. Pressure Coefficient (vert.)";
            }
            set
            {
                gustEffectFactorExtPressureCoefficientVertReports = value;
                RaisePropertyChanged("GustEffectFactorExtPressureCoefficientVertReports");
            }
        }

        /// <summary>
        /// A fixed notice with no placeholders that callers show as is. Like the labels above, its
        /// setter notifies, so a translation assigned late still reaches a bound view.
        /// </summary>
        public string DesignNotesInformationText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(designNotesInformationText))
                {
                    return designNotesInformationText;
                }
                return "NOTE: Design Specification text is copied to clipboard!!";
            }
            set
            {
                designNotesInformationText = value;
                RaisePropertyChanged("DesignNotesInformationText");
            }
        }
        /// <summary>
        /// This setter and most of the error-message setters below raise no notification. A
        /// translation assigned after a control has bound to the text stays hidden until the text
        /// is read again.
        /// </summary>
        public string PoissonsRatioErrorMessage
        {
            // Callers pass the lower and upper limits as the two arguments. For example,
            // string.Format with 0 and 0.5 gives "Poissons ratio should be between 0 and 0.5". The
            // numbers are rendered in the current culture, so 0.5 may appear as 0,5.
            get
            {
                if (!string.IsNullOrWhiteSpace(poissonsRatioErrorMessage))
                {
                    return poissonsRatioErrorMessage;
                }
                // Placeholders {0} and {1} are filled with the lower and upper limits by
                // string.Format, so a translation must keep both indices.
                return "Poissons ratio should be between {0} and {1}";
            }
            set
            {
                poissonsRatioErrorMessage = value;
            }
        }

        /// <summary>
        /// Uses the same two-limit template as the Poisson message. With 1000 and 2000 it reads
        /// "Elastic modulus should be between 1000 and 2000".
        /// </summary>
        public string EModulusErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(emodulusErrorMessage))
                {
                    return emodulusErrorMessage;
                }
                return "Elastic modulus should be between {0} and {1}";
            }
            set
            {
                emodulusErrorMessage = value;
            }
        }

        /// <summary>
        /// The default ends with a space after {1}, and that space stays in the formatted text:
        /// limits 5 and 50 give "Plate thickness should be between 5 and 50 " with a trailing
        /// blank.
        /// </summary>
        public string BPThicknessErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(bPThicknessErrorMessage))
                {
                    return bPThicknessErrorMessage;
                }
                return "Plate thickness should be between {0} and {1} ";
            }
            set
            {
                bPThicknessErrorMessage = value;
            }
        }

        /// <summary>
        /// With arguments 3, 5 and 60 the default reads "Fixture thickness 3 must be between 5 and
        /// 60 ", ending in the same trailing space as the plate message.
        /// </summary>
        public string MasonryFixtureThicknessErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryFixtureThicknessErrorMessage))
                {
                    return masonryFixtureThicknessErrorMessage;
                }
                // {0} is the entered thickness, and {1} and {2} are the limits. A translation with
                // fewer indices drops values, and one with a higher index makes string.Format
                // throw.
                return "Fixture thickness {0} must be between {1} and {2} ";
            }
            set
            {
                masonryFixtureThicknessErrorMessage = value;
            }
        }

        /// <summary>
        /// With 10 and 20 the default reads "Short Term 10 should be greater than Long Term 20", so
        /// callers must pass the short-term value first.
        /// </summary>
        public string MasonryTempServiceRangeErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryTempServiceRangeErrorMessage))
                {
                    return masonryTempServiceRangeErrorMessage;
                }
                // {0} is the short-term value and {1} the long-term value.
                return "Short Term {0} should be greater than Long Term {1}";
            }
            set
            {
                masonryTempServiceRangeErrorMessage = value;
            }
        }

        /// <summary>
        /// Once any non-blank translation is stored, it is returned under both unit systems, so one
        /// translated sentence has to suit whichever degree figure applies. The unit check below
        /// shapes only the English fallback.
        /// </summary>
        public string MasonryTempServiceRangeLimitErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryTempServiceRangeLimitErrorMessage))
                {
                    return masonryTempServiceRangeLimitErrorMessage;
                }
                // Fallback depends on the unit system at the moment of reading, so the same
                // property yields different text after the unit system changes. No change
                // notification is raised when that happens, and bound controls keep the old text
                // until they read it again.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)UnitSystem.Imperial)
                {
                    // The imperial text and the other text differ only in the degree figure, which
                    // is written into the string rather than passed as a placeholder, so callers
                    // format nothing here.
                    return "Short Term Temperature must be 20 degrees warmer than Long Term temperature.";
                }
                return "Short Term Temperature must be 6.7 degrees warmer than Long Term temperature.";

            }
            set
            {
                masonryTempServiceRangeLimitErrorMessage = value;
            }
        }

    
        /// <summary>
        /// As with the temperature message, a stored translation wins over both unit-dependent
        /// defaults. Only when the field is blank does the unit check decide which format mask
        /// appears in the text.
        /// </summary>
        public string MasonryEccentricityYErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryEccentricityYErrorMessage))
                {
                    return masonryEccentricityYErrorMessage;
                }
                // The two format masks differ by unit system: three decimals under English units
                // and one decimal otherwise. The fallback is chosen each time it is read.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)UnitSystem.Imperial)
                {
                    return "Eccentricity Y must be in the format 99.999";
                }
                else
                    return "Eccentricity Y must be in the format 9999.9";
            }
            set
            {
                masonryEccentricityYErrorMessage = value;
            }
        }

        /// <summary>
        /// Mirrors the Y message with only the axis letter changed. It has its own field, so
        /// translating Y does not translate X.
        /// </summary>
        public string MasonryEccentricityXErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryEccentricityXErrorMessage))
                {
                    return masonryEccentricityXErrorMessage;
                }
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)UnitSystem.Imperial)
                {
                    return "Eccentricity X must be in the format 99.999";
                }
                else
                    return "Eccentricity X must be in the format 9999.9";
            }
            set
            {
                masonryEccentricityXErrorMessage = value;
            }
        }

        /// <summary>
        /// Uses the same two-limit template. With 1.5 and 3 it reads "Safety factor should be
        /// between 1.5 and 3", with the decimal separator taken from the current culture.
        /// </summary>
        public string SafetyFactorErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(safetyFactorErrorMessage))
                {
                    return safetyFactorErrorMessage;
                }
                return "Safety factor should be between {0} and {1}";
            }
            set
            {
                safetyFactorErrorMessage = value;
            }
        }

        /// <summary>
        /// A plain sentence with no placeholders, unlike the limit message below. Its setter does
        /// notify, so a bound view shows a translation assigned later.
        /// </summary>
        public string YieldStrengthErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(yieldStrengthErrorMessage))
                {
                    return yieldStrengthErrorMessage;
                }
                return "Maxstress is greater than Yield strength";
            }
            set
            {
                yieldStrengthErrorMessage = value;
                RaisePropertyChanged("YieldStrengthErrorMessage");
            }
        }

        /// <summary>
        /// Takes the lower and upper yield-strength limits as {0} and {1}. With 250 and 500 it
        /// reads "Yield strength should be between 250 and 500".
        /// </summary>
        public string YieldStrengthLimitErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(yieldStrengthLimitErrorMessage))
                {
                    return yieldStrengthLimitErrorMessage;
                }
                return "Yield strength should be between {0} and {1}";
            }
            set
            {
                yieldStrengthLimitErrorMessage = value;
                RaisePropertyChanged("YieldStrengthLimitErrorMessage");
            }
        }
        /// <summary>
        /// With 300 and 270 the default reads "Base plate stress 300 exceeds the factored base
        /// plate yield strength 270", so callers pass the stress first.
        /// </summary>
        public string MaxStressLimitErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(maxStressLimitErrorMessage))
                {
                    return maxStressLimitErrorMessage;
                }
                // {0} is the computed stress and {1} the factored yield strength.
                return "Base plate stress {0} exceeds the factored base plate yield strength {1}";
            }
            set
            {
                maxStressLimitErrorMessage = value;
                RaisePropertyChanged("MaxStressLimitErrorMessage");
            }
        }

        /// <summary>
        /// Takes one argument: with "A" it reads "Lambda A Must Equal 1". The 1 is fixed in the
        /// text. This is one of the two texts that GetLocalizedErrorMessages can return.
        /// </summary>
        public string PIRStarterBarLambdaAErrorMessage1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRStarterBarLambdaAErrorMessage1))
                {
                    return pIRStarterBarLambdaAErrorMessage1;
                }
                return "Lambda {0} Must Equal 1";
            }
            set
            {
                pIRStarterBarLambdaAErrorMessage1 = value;
            }
        }

        /// <summary>
        /// With "A", 0.5 and 1.5 the default reads "Lambda A Outside Permitted Range [ 0.5 ... 1.5
        /// ]". The spaces inside the brackets are part of the template.
        /// </summary>
        public string PIRStarterBarLambdaAErrorMessage2
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRStarterBarLambdaAErrorMessage2))
                {
                    return pIRStarterBarLambdaAErrorMessage2;
                }
                // {0} names the lambda and {1}..{2} is the permitted range.
                return "Lambda {0} Outside Permitted Range [ {1} ... {2} ]";
            }
            set
            {
                pIRStarterBarLambdaAErrorMessage2 = value;
            }
        }

        /// <summary>
        /// Needs four arguments. With 20, "MPa", 16 and 50 it reads "Base Material Strength 20 MPa
        /// Outside Permitted Range [ 16 MPa ... 50 MPa ]". Passing only three makes string.Format
        /// throw, because {3} then has no value.
        /// </summary>
        public string PIRStarterBarValidateStrengthErrorMessage1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRStarterBarValidateStrengthErrorMessage1))
                {
                    return pIRStarterBarValidateStrengthErrorMessage1;
                }
                // {1} is the unit and is repeated after each number: {0} value, {2} lower limit,
                // {3} upper limit.
                return "Base Material Strength {0} {1} Outside Permitted Range [ {2} {1} ... {3} {1} ]";
            }
            set
            {
                pIRStarterBarValidateStrengthErrorMessage1 = value;
                RaisePropertyChanged("PIRStarterBarValidateStrengthErrorMessage1");
            }
        }
        public string PIRStarterBarValidateStrengthErrorMessage2
        {
            get
            {
                // The backing field set below is never read here, so this always returns the fixed
                // English text whatever translation is assigned. Placeholders: {0} entered value,
                // {1} required value, {2} unit, which appears after both numbers.
                return "Base Material Strength {0} {2} Must Equal {1} {2}";
            }
            set
            {
                pIRStarterBarValidateStrengthErrorMessage2 = value;
            }
        }
        /// <summary>
        /// A prompt with no placeholders, which callers show directly. Its setter raises no
        /// notification.
        /// </summary>
        public string DesignNameErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(designNameErrorMessage))
                {
                    return designNameErrorMessage;
                }
                return "Enter design name";
            }
            set
            {
                designNameErrorMessage = value;
            }
        }
        public string DesignNameValidErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(designNameValidErrorMessage))
                {
                    return designNameValidErrorMessage;
                }
                // The backslash and the double quote are escaped in the C# literal, so the
                // displayed list reads \ / : * ? " < > |.
                return "A filename cannot contain any of the following characters: \\ / : * ? \" < > |";
            }
            set
            {
                designNameValidErrorMessage = value;
            }
        }
        /// <summary>
        /// A plain sentence with no values, so this text by itself cannot show either the provided
        /// amount or the required one.
        /// </summary>
        public string ExcessReinErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(excessReinErrorMessage))
                {
                    return excessReinErrorMessage;
                }
                return "Excess provided can not be lesser than required";
            }
            set
            {
                excessReinErrorMessage = value;
            }
        }

        /// <summary>
        /// With 120, 14 and 110 it reads "Base Material Temperature 120 °F Outside Permitted Range
        /// [ 14 °F ... 110 °F ]". Numbers passed in another unit would still be labelled °F.
        /// </summary>
        public string PIRStarterBarValidateMaterialTemperatureErrorMessage1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRStarterBarValidateMaterialTemperatureErrorMessage1))
                {
                    return pIRStarterBarValidateMaterialTemperatureErrorMessage1;
                }
                // The °F unit is fixed in the default text whatever the current unit system is.
                return "Base Material Temperature {0} °F Outside Permitted Range [ {1} °F ... {2} °F ]";
            }
            set
            {
                pIRStarterBarValidateMaterialTemperatureErrorMessage1 = value;
            }
        }

        /// <summary>
        /// Atr, Str and Ntr below share one pattern: a single {0} holding the threshold. Passing 0
        /// gives "Atr should be greater than 0".
        /// </summary>
        public string PIRLapSpliceValidateAtrErrorMessage1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRLapSpliceValidateAtrErrorMessage1))
                {
                    return pIRLapSpliceValidateAtrErrorMessage1;
                }
                return "Atr should be greater than {0}";
            }
            set
            {
                pIRLapSpliceValidateAtrErrorMessage1 = value;
            }
        }

        public string PIRLapSpliceValidateStrErrorMessage1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRLapSpliceValidateStrErrorMessage1))
                {
                    return pIRLapSpliceValidateStrErrorMessage1;
                }
                return "Str should be greater than {0}";
            }
            set
            {
                pIRLapSpliceValidateStrErrorMessage1 = value;
            }
        }

        public string PIRLapSpliceValidateNtrErrorMessage1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRLapSpliceValidateNtrErrorMessage1))
                {
                    return pIRLapSpliceValidateNtrErrorMessage1;
                }
                return "Ntr should be greater than {0}";
            }
            set
            {
                pIRLapSpliceValidateNtrErrorMessage1 = value;
            }
        }

        /// <summary>
        /// With 40, 41 and 110 it reads "Adhesive Temperature 40 °F Outside Permitted Range [ 41 °F
        /// ... 110 °F ]".
        /// </summary>
        public string PIRStarterBarValidateAdhesiveTemperatureError1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRStarterBarValidateAdhesiveTemperatureError1))
                {
                    return pIRStarterBarValidateAdhesiveTemperatureError1;
                }
                // The °F unit is fixed in the default text whatever the current unit system is.
                return "Adhesive Temperature {0} °F Outside Permitted Range [ {1} °F ... {2} °F ]";
            }
            set
            {
                pIRStarterBarValidateAdhesiveTemperatureError1 = value;
            }
        }

        public string PIRStarterBarValidateEndCoverErrorMessage1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRStarterBarValidateEndCoverErrorMessage1))
                {
                    return pIRStarterBarValidateEndCoverErrorMessage1;
                }
                // The default reads value {0} less than {1}, so argument order matters for the
                // comparison it states.
                return "End Cover {0} < Post Installed Bar Spacing {1} ";
            }
            set
            {
                pIRStarterBarValidateEndCoverErrorMessage1 = value;
            }
        }

        public string PIRStarterBarValidateEdgeDistanceErrorMessage1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRStarterBarValidateEdgeDistanceErrorMessage1))
                {
                    return pIRStarterBarValidateEdgeDistanceErrorMessage1;
                }
                // {0} is the actual value and {1} the minimum, giving a reading like 40 < 50.
                return "Edge Distance is Below Minimum Permitted Value : {0}  < {1} ";
            }
            set
            {
                pIRStarterBarValidateEdgeDistanceErrorMessage1 = value;
            }
        }

        /// <summary>
        /// Has the same shape as the edge-distance text, with two spaces before the less-than sign.
        /// With 60 and 75 it ends "Minimum Permitted Value : 60  &lt; 75 ".
        /// </summary>
        public string PIRStarterBarValidateSpacingErrorMessage1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRStarterBarValidateSpacingErrorMessage1))
                {
                    return pIRStarterBarValidateSpacingErrorMessage1;
                }
                return "Post Installed Bar Spacing is Below Minimum Permitted Value : {0}  < {1} ";
            }
            set
            {
                pIRStarterBarValidateSpacingErrorMessage1 = value;
            }
        }

        /// <summary>
        /// The name mentions the drill bit type, but the default concerns drilling length. Callers
        /// still select the text by this property name.
        /// </summary>
        public string PIRStarterBarPostValidateDrillBitTypeErrorMessage1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRStarterBarPostValidateDrillBitTypeErrorMessage1))
                {
                    return pIRStarterBarPostValidateDrillBitTypeErrorMessage1;
                }
                // {0} is the drilling length and {1} the permitted maximum.
                return "Drilling Length {0}  is Above Maximum Permitted Value {1} ";
            }
            set
            {
                pIRStarterBarPostValidateDrillBitTypeErrorMessage1 = value;
            }
        }

        public string PIRStarterBarPostValidateThicknessErrorMessage1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pIRStarterBarPostValidateThicknessErrorMessage1))
                {
                    return pIRStarterBarPostValidateThicknessErrorMessage1;
                }
                // {0} is the actual thickness and {1} the required thickness.
                return "Base Material Thickness {0} does not meet required Thickness {1} ";
            }
            set
            {
                pIRStarterBarPostValidateThicknessErrorMessage1 = value;
            }
        }

        /// <summary>
        /// Maps an enum member to the translated text on the shared LocalizedText instance. Only
        /// the two lambda messages are mapped; any other member throws, so adding a new enum entry
        /// needs a new case here first.
        /// </summary>
        public static string GetLocalizedErrorMessages(LocalizedErrorMessage localizedErrorMessage)
        {
            // Every reachable path either assigns a value or throws, so this empty start value is
            // never returned.
            string errorText = string.Empty;

            // Each case reads the instance property rather than its field, so the result is the
            // stored translation when one is set and the English fallback otherwise, never blank.
            // The returned text is still a template, and the caller fills {0}, or {0} to {2},
            // itself.
            switch (localizedErrorMessage)
            {
                case LocalizedErrorMessage.PIRStarterBarLambdaAErrorMessage1:
                    errorText = LocalizedText.PIRStarterBarLambdaAErrorMessage1;
                    break;

                case LocalizedErrorMessage.PIRStarterBarLambdaAErrorMessage2:
                    errorText = LocalizedText.PIRStarterBarLambdaAErrorMessage2;
                    break;

                default:
                    // The throw is the guard for unmapped members, so callers get an exception
                    // rather than an empty message.
                    throw new ArgumentException(string.Format("Localized Error Message not defined for : {0} ", localizedErrorMessage));
            }

            return errorText;
        }

        /// <summary>
        /// Unlike most error texts here, this one notifies bindings on assignment, so a translation
        /// set late still reaches bound validation text.
        /// </summary>
        public string TemperatureErrorMessage
        {
            // With 14 and 110 the default reads "Enter a valid temperature between 14 and 110".
            // The short-term and long-term properties below return this same template.
            get
            {
                if (!string.IsNullOrWhiteSpace(temperatureErrorMessage))
                {
                    return temperatureErrorMessage;
                }
                return "Enter a valid temperature between {0} and {1}";
            }
            set
            {
                // The guard skips only the store; the notification still fires on every
                // assignment, even when the value is the same.
                if (value != temperatureErrorMessage)
                {
                    temperatureErrorMessage = value;
                }
                // Getters on the short- and long-term properties below forward to this one, but
                // only this name is raised, so bindings to those two names are not refreshed by
                // this setter.
                RaisePropertyChanged("TemperatureErrorMessage");
            }
        }

        /// <summary>
        /// Shares the temperature text and its {0}/{1} range placeholders. It has no setter, so it
        /// cannot be translated apart from TemperatureErrorMessage.
        /// </summary>
        public string ShortTermTemperatureErrorMessage
        {
            // Calls the public getter, not the field, so a blank stored text still yields the
            // English fallback here.
            get
            {
                return TemperatureErrorMessage;
            }
        }

        /// <summary>
        /// Has the same body as the short-term property, so both always return the same string, and
        /// only the caller's arguments make the two messages differ.
        /// </summary>
        public string LongTermTemperatureErrorMessage
        {
            get
            {
                return TemperatureErrorMessage;
            }
        }

        /// <summary>
        /// Takes one argument: passing "abc" gives "Value abc could not be converted/empty".
        /// </summary>
        public string ValidationRuleError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validationRuleError))
                {
                    return validationRuleError;
                }
                return "Value {0} could not be converted/empty";
            }
            set
            {
                // The notification fires even when the value is unchanged.
                if (value != validationRuleError)
                {
                    validationRuleError = value;
                }
                RaisePropertyChanged("ValidationRuleError");
            }
        }

        public string ValidateStrengthMessageForRectangularSlab
        {
            get
            {
                // Only the two listed design methods pick the cylinder-strength text; every other
                // method value, including unknown ones, falls through to the ACI text.
                if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == Convert.ToInt32(DALRONO.TORMEREX.Shared.Enums.DesignMethod.KWU_CD_CN)
                    || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == Convert.ToInt32(DALRONO.TORMEREX.Shared.Enums.DesignMethod.KWU_RD_CN))
                {
                    // Returns through the CEN property, so that property's own override and
                    // cylinder-strength fallback apply here. The getter itself raises nothing when
                    // the design method changes.
                    return ValidateStrengthMessageForCENRectangularSlab;
                }
                else
                {
                    // The ACI property picks its fallback by unit system, so this branch depends
                    // on two global settings at once: the design method here and the unit system
                    // there.
                    return ValidateStrengthMessageForACIRectangularSlab;
                }
            }
            set
            {
                // Both branches store into the same field and raise the same notification. The
                // getter never reads this field, so a value assigned here does not change what the
                // getter returns; it goes only through the CEN or ACI properties.
                if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == Convert.ToInt32(DALRONO.TORMEREX.Shared.Enums.DesignMethod.KWU_CD_CN)
                    || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == Convert.ToInt32(DALRONO.TORMEREX.Shared.Enums.DesignMethod.KWU_RD_CN))
                {
                    if (value != validateStrengthMessageForRectangularSlab)
                    {
                        validateStrengthMessageForRectangularSlab = value;
                    }
                    RaisePropertyChanged("ValidateStrengthMessageForRectangularSlab");
                }
                else
                {
                    if (value != validateStrengthMessageForRectangularSlab)
                    {
                        validateStrengthMessageForRectangularSlab = value;
                    }
                    RaisePropertyChanged("ValidateStrengthMessageForRectangularSlab");
                }
            }
        }

        public string ValidateStrengthMessageForCENRectangularSlab
        {
            get
            {
                // This empty value is replaced on the next line, so the fallback is always the
                // cylinder-strength text with {0} and {1} for the range.
                string localizedString = string.Empty;
                localizedString = "Cylinder Strength should be between {0} and {1}";
                if (!string.IsNullOrWhiteSpace(validateStrengthMessageForCENRectangularSlab))
                {
                    return validateStrengthMessageForCENRectangularSlab;
                }
                return localizedString;
            }
            set
            {
                // Raises only the CEN name. A view bound to
                // ValidateStrengthMessageForRectangularSlab is refreshed only when that name is
                // raised, which happens in its own setter.
                validateStrengthMessageForCENRectangularSlab = value;
                RaisePropertyChanged("ValidateStrengthMessageForCENRectangularSlab");
            }
        }

        public string ValidateStrengthMessageForACIRectangularSlab
        {
            get
            {
                string localizedString = string.Empty;
                // The English default is built before the override check, so it depends on the
                // unit system each time it is read. The limits are fixed in the text rather than
                // passed as {0} and {1}, so a changed range must be edited here for both unit
                // systems.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == (int)UnitSystem.Imperial)
                {
                    localizedString = "Strength should be between 2500 and 10000";
                }
                else
                {
                    localizedString = "Strength should be between 17.24 and 68.95";
                }
                // The default is built before this override check, so a stored translation wins
                // under both unit systems and the computed default is discarded.
                if (!string.IsNullOrWhiteSpace(validateStrengthMessageForACIRectangularSlab))
                {
                    return validateStrengthMessageForACIRectangularSlab;
                }
                return localizedString;
            }
            set
            {
                validateStrengthMessageForACIRectangularSlab = value;
                // Only the ACI name is raised here, mirroring the CEN setter, so views bound to
                // the combined property are not refreshed by this assignment.
                RaisePropertyChanged("ValidateStrengthMessageForACIRectangularSlab");
            }
        }

        /// <summary>
        /// {0} and {1} are the strength limits, filled by the caller, unlike the fixed numbers in
        /// the ACI variant.
        /// </summary>
        public string ValidateStrengthMessageForSODM
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validateStrengthMessageForSODM))
                {
                    return validateStrengthMessageForSODM;
                }
                // With 2000 and 8000 the default reads "Strength should be between 2000 and 8000".
                // It matches the ACI wording, but here the caller supplies the numbers as
                // arguments.
                return "Strength should be between {0} and {1}";
            }
            set
            {
                // The notification fires even when the value is unchanged.
                if (value != validateStrengthMessageForSODM)
                {
                    validateStrengthMessageForSODM = value;
                }
                RaisePropertyChanged("ValidateStrengthMessageForSODM");
            }
        }
    }
}
