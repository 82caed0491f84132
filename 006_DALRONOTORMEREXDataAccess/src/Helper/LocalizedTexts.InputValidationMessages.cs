/*
 * Holds the input-validation and design-check message texts of the partial LocalizedTexts class as
 * bindable string properties. Each property keeps an override in its own backing field. The getter
 * returns that override when it holds visible text, and otherwise a built-in English default, so a
 * usable message exists before any localized text is assigned. Every setter stores the incoming
 * value and then calls RaisePropertyChanged with that property's name; no setter rejects null or
 * blank input, which simply makes the getter fall back again. Many defaults carry composite-format
 * items such as {0} and {1} for callers to fill, and the four edge-distance limit defaults are
 * rebuilt on every read from the design unit held in Globals.Default.
 */
using DALRONO.TORMEREX.Shared;
using System.ComponentModel;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// Validation for Base Plate Strength
        /// </summary>
        public string ValidateBasePlateStrengthErrorMessage
        {
            // Returns the stored override if it has visible text, otherwise the fixed default
            // below. For example, an assigned "  " reads back as the default, while "Must be
            // positive" reads back unchanged.
            get
            {
                // IsNullOrWhiteSpace treats null, the empty string and strings made only of
                // spaces, tabs or newlines alike as "no override". This is what lets a blank
                // localized value fall back instead of showing an empty message.
                if (!string.IsNullOrWhiteSpace(validateBasePlateStrengthErrorMessage))
                {
                    return validateBasePlateStrengthErrorMessage;
                }
                else
                {
                    // Fallback for a missing or blank override; it contains no format items, so it
                    // can be shown without formatting.
                    return "Strength should be greater than 0";
                }
            }
            // The notification is raised after the if block, so it fires on every assignment,
            // including one that repeats the current value. The guard only skips the redundant
            // field write.
            set
            {
                // String inequality here is ordinal and case-sensitive. "Strength" and "strength"
                // count as different and are stored, while an identical string leaves the field as
                // it was.
                if (value != validateBasePlateStrengthErrorMessage)
                {
                    validateBasePlateStrengthErrorMessage = value;
                }
                RaisePropertyChanged(nameof(ValidateBasePlateStrengthErrorMessage));
            }
        }
        /// <summary>
        /// Validation for Base Plate Thickness
        /// </summary>
        public string BasePlateThicknessErrorMessage
        {
            // Same read rule as the strength message: the override wins only when it holds a
            // non-whitespace character.
            get
            {
                if (!string.IsNullOrWhiteSpace(basePlateThicknessErrorMessage))
                {
                    return basePlateThicknessErrorMessage;
                }
                else
                {
                    // Default used until a non-blank override is assigned. Setting the property
                    // back to "" or null restores it on the next read.
                    return "Thickness should be greater than 0";
                }
            }
            // Any value is accepted, null included. The getter, not the setter, decides what a
            // blank value means.
            set
            {
                if (value != basePlateThicknessErrorMessage)
                {
                    basePlateThicknessErrorMessage = value;
                }
                RaisePropertyChanged(nameof(BasePlateThicknessErrorMessage));
            }
        }
        /// <summary>
        /// Validation for Base Plate Stand off Distance
        /// </summary>
        public string StandoffDistanceErrorMessage
        {
            // Falls back when the field is null, empty or whitespace, so a cleared translation
            // still yields readable text.
            get
            {
                if (!string.IsNullOrWhiteSpace(standoffDistanceErrorMessage))
                {
                    return standoffDistanceErrorMessage;
                }
                else
                {
                    return "Standoff distance should be greater than 0.";
                }
            }
            // Raises the change notice whether or not the value differed, so a binding re-reads
            // the text even after a same-value assignment.
            set
            {
                if (value != standoffDistanceErrorMessage)
                {
                    standoffDistanceErrorMessage = value;
                }
                RaisePropertyChanged(nameof(StandoffDistanceErrorMessage));
            }
        }

        /// <summary>
        /// Validation for grout strength error message
        /// </summary>
        public string GroutStrengthErrorMessage
        {
            // Override first, built-in default second, the same rule as the other messages in this
            // class.
            get
            {
                if (!string.IsNullOrWhiteSpace(groutStrengthErrorMessage))
                {
                    return groutStrengthErrorMessage;
                }
                else
                {
                    // Two format items: {0} sits after "Grout strength" and {1} after "lower limit
                    // of". Any override should keep both, or formatting with two arguments will
                    // not place them.
                    return "Warning: Grout strength {0} is less that the lower limit of {1}";
                }
            }
            // Unlike the guarded setters above, this one assigns without comparing first. The
            // stored value and the notification end up the same either way.
            set
            {
                groutStrengthErrorMessage = value;
                RaisePropertyChanged(nameof(GroutStrengthErrorMessage));
            }
        }
        /// <summary>
        /// Validation for grout strength hard stop error message
        /// </summary>
        public string GroutStrengthHardstopErrorMessage
        {
            // Returns the hard-stop override when it has visible text, otherwise the default with
            // one format item.
            get
            {
                if (!string.IsNullOrWhiteSpace(groutStrengthHardstopErrorMessage))
                {
                    return groutStrengthHardstopErrorMessage;
                }
                else
                {
                    // Only {0} appears here, so a caller formatting this text supplies a single
                    // argument, the value that follows "below".
                    return "Grout strengths below {0} are not permitted";
                }
            }
            // Plain assignment followed by the notice; null is stored as given and reads back as
            // the default.
            set
            {
                groutStrengthHardstopErrorMessage = value;
                RaisePropertyChanged(nameof(GroutStrengthHardstopErrorMessage));
            }
        }

        /// <summary>
        /// Validation for anchor count when no plate is used
        /// </summary>
        public string NoPlateAnchorCountErrorMessage
        {
            // Override if present, else the fixed default; the result needs no formatting.
            get
            {
                if (!string.IsNullOrWhiteSpace(noPlateAnchorCountErrorMessage))
                {
                    return noPlateAnchorCountErrorMessage;
                }
                else
                {
                    // Plain sentence with no format items, shown as returned.
                    return "Cannot have more than one anchor when plate is None";
                }
            }
            // Stores the value unconditionally and then passes this property's name to
            // RaisePropertyChanged.
            set
            {
                noPlateAnchorCountErrorMessage = value;
                RaisePropertyChanged(nameof(NoPlateAnchorCountErrorMessage));
            }
        }
        /// <summary>
        /// Validation for Base Plate Stand off Distance Max Limit
        /// </summary>
        public string StandoffDistanceMaximumLimitErrorMessage
        {
            // Reads the maximum-limit override, falling back when it is blank.
            get
            {
                if (!string.IsNullOrWhiteSpace(standoffDistanceMaximumLimitErrorMessage))
                {
                    return standoffDistanceMaximumLimitErrorMessage;
                }
                else
                {
                    // One format item {0} follows "greater than". Passing this text to
                    // string.Format with no argument would throw a FormatException, so callers
                    // supply the limit.
                    return "Standoff distance should not be greater than {0}.";
                }
            }
            // Guarded write, unconditional notice, the same shape as the other standoff setter.
            set
            {
                if (value != standoffDistanceMaximumLimitErrorMessage)
                {
                    standoffDistanceMaximumLimitErrorMessage = value;
                }
                RaisePropertyChanged(nameof(StandoffDistanceMaximumLimitErrorMessage));
            }
        }

        /// <summary>
        /// Validation for Steel Profile message
        /// </summary>
        public string SteelProfileErrorMessage
        {
            // Returns the override for this message or the fixed default below.
            get
            {
                if (!string.IsNullOrWhiteSpace(steelProfileErrorMessage))
                {
                    return steelProfileErrorMessage;
                }
                else
                {
                    // The default states its range inside the literal text rather than as format
                    // items, so a caller cannot change the bounds by formatting.
                    return "Rotation should be between  0° - 360°";
                }
            }
            // The comparison prevents only a redundant write; the notice after it still fires each
            // time.
            set
            {
                if (value != steelProfileErrorMessage)
                {
                    steelProfileErrorMessage = value;
                }
                RaisePropertyChanged(nameof(SteelProfileErrorMessage));
            }
        }
        /// <summary>
        /// Validation for LoadReversalXErrorMessage message
        /// </summary>
        public string LoadReversalXErrorMessage
        {
            // Override first, otherwise a default with two format items.
            get
            {
                if (!string.IsNullOrWhiteSpace(loadReversalXErrorMessage))
                {
                    return loadReversalXErrorMessage;
                }
                else
                {
                    // {0} comes before "and" and {1} after it, so a caller formatting this text
                    // passes the two bounds in that order.
                    return "LoadReversalX Should be between {0} and {1}";
                }
            }
            // Stores only a changed value, but always notifies.
            set
            {
                if (value != loadReversalXErrorMessage)
                {
                    loadReversalXErrorMessage = value;
                }
                RaisePropertyChanged(nameof(LoadReversalXErrorMessage));
            }
        }
        /// <summary>
        /// Validation for LoadReversalYErrorMessage message
        /// </summary>
        public string LoadReversalYErrorMessage
        {
            // Same fallback rule as the X-direction message above, with its own backing field so
            // the two can be overridden separately.
            get
            {
                if (!string.IsNullOrWhiteSpace(loadReversalYErrorMessage))
                {
                    return loadReversalYErrorMessage;
                }
                else
                {
                    // Two items in the same order as the X-direction text: {0} first, {1} second.
                    return "LoadReversalY Should be between {0} and {1}";
                }
            }
            set
            {
                if (value != loadReversalYErrorMessage)
                {
                    loadReversalYErrorMessage = value;
                }
                RaisePropertyChanged(nameof(LoadReversalYErrorMessage));
            }
        }

        /// <summary>
        /// Validation for AlphaSusErrorMessage message
        /// </summary>
        public string AlphaSusErrorMessage
        {
            // Returns the override when it has visible text.
            get
            {
                if (!string.IsNullOrWhiteSpace(alphaSusErrorMessage))
                {
                    return alphaSusErrorMessage;
                }
                else
                {
                    // Format items {0} and {1} sit either side of "and"; both must stay in any
                    // override that is formatted with two arguments.
                    return "AlphaSus Should be between {0} and {1}";
                }
            }
            set
            {
                if (value != alphaSusErrorMessage)
                {
                    alphaSusErrorMessage = value;
                }
                RaisePropertyChanged(nameof(AlphaSusErrorMessage));
            }
        }
        /// <summary>
        /// Validation for SustainedLoadNErrorMessage message
        /// </summary>
        public string SustainedLoadNErrorMessage
        {
            // Override if set and not blank, else the default below.
            get
            {
                if (!string.IsNullOrWhiteSpace(sustainedLoadNErrorMessage))
                {
                    return sustainedLoadNErrorMessage;
                }
                else
                {
                    // Two format items, first and second bound in that order.
                    return "SustainedLoadN Should be between {0} and {1}";
                }
            }
            // Guarded assignment, then the notice on every call.
            set
            {
                if (value != sustainedLoadNErrorMessage)
                {
                    sustainedLoadNErrorMessage = value;
                }
                RaisePropertyChanged(nameof(SustainedLoadNErrorMessage));
            }
        }
        /// <summary>
        /// Validation for validateCoverBaseErrorMessage message
        /// </summary>
        public string ValidateCoverBaseErrorMessage
        {
            // Falls back to a default with one format item.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateCoverBaseErrorMessage))
                {
                    return validateCoverBaseErrorMessage;
                }
                else
                {
                    // Only {0} is present, the value that follows "greater than".
                    return "CoverBase should be greater than {0}";
                }
            }
            set
            {
                if (value != validateCoverBaseErrorMessage)
                {
                    validateCoverBaseErrorMessage = value;
                }
                RaisePropertyChanged(nameof(ValidateCoverBaseErrorMessage));
            }
        }
        /// <summary>
        /// Validation for validateDesignNotesErrorMessage
        /// </summary>
        public string ValidateDesignNotesErrorMessage
        {
            // Returns the override or, when it is blank, the fixed sentence below.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateDesignNotesErrorMessage))
                {
                    return validateDesignNotesErrorMessage;
                }
                else
                {
                    // No format items; the text can be shown directly.
                    return "Design notes should not be empty.";
                }
            }
            // Assigns without a comparison. Setting "" stores the empty string, and the getter
            // then returns the default.
            set
            {
                validateDesignNotesErrorMessage = value;
                RaisePropertyChanged(nameof(ValidateDesignNotesErrorMessage));
            }
        }
        /// <summary>
        /// Validation for validateCoverEdgeErrorMessage message
        /// </summary>
        public string ValidateCoverEdgeErrorMessage
        {
            // Same fallback shape as the base-cover message, with a separate field.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateCoverEdgeErrorMessage))
                {
                    return validateCoverEdgeErrorMessage;
                }
                else
                {
                    // One format item {0}, placed after "greater than".
                    return "CoverEdge should be greater than {0}";
                }
            }
            set
            {
                if (value != validateCoverEdgeErrorMessage)
                {
                    validateCoverEdgeErrorMessage = value;
                }
                RaisePropertyChanged(nameof(ValidateCoverEdgeErrorMessage));
            }
        }
        /// <summary>
        /// Validation for validateDiameterMinValueErrorMessage message
        /// </summary>
        public string ValidateDiameterMinValueErrorMessage
        {
            // Override first, default second.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateDiameterMinValueErrorMessage))
                {
                    return validateDiameterMinValueErrorMessage;
                }
                else
                {
                    // {0} then {1}: the text reads "between {0} and {1}", so the lower bound goes
                    // first.
                    return "Diameter Min Value Should be between {0} and {1}";
                }
            }
            set
            {
                if (value != validateDiameterMinValueErrorMessage)
                {
                    validateDiameterMinValueErrorMessage = value;
                }
                RaisePropertyChanged(nameof(ValidateDiameterMinValueErrorMessage));
            }
        }
        /// <summary>
        /// Validation for validateDiameterMaxValueErrorMessage message
        /// </summary>
        public string ValidateDiameterMaxValueErrorMessage
        {
            // Separate field from the minimum-diameter message, so each can be overridden on its
            // own.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateDiameterMaxValueErrorMessage))
                {
                    return validateDiameterMaxValueErrorMessage;
                }
                else
                {
                    // Two format items in the same order as the minimum-diameter text.
                    return "Diameter Max Value Should be between {0} and {1}";
                }
            }
            set
            {
                if (value != validateDiameterMaxValueErrorMessage)
                {
                    validateDiameterMaxValueErrorMessage = value;
                }
                RaisePropertyChanged(nameof(ValidateDiameterMaxValueErrorMessage));
            }
        }
        /// <summary>
        /// Validation for validateEmbedmentMinValueErrorMessage message
        /// </summary>
        public string ValidateEmbedmentMinValueErrorMessage
        {
            // Returns the embedment-minimum override or its default.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateEmbedmentMinValueErrorMessage))
                {
                    return validateEmbedmentMinValueErrorMessage;
                }
                else
                {
                    // Two format items, first and second bound in order.
                    return "Embedment Min Value Should be between {0} and {1}";
                }
            }
            set
            {
                if (value != validateEmbedmentMinValueErrorMessage)
                {
                    validateEmbedmentMinValueErrorMessage = value;
                }
                RaisePropertyChanged(nameof(ValidateEmbedmentMinValueErrorMessage));
            }
        }
        /// <summary>
        /// Validation for validateEmbedmentMaxValueErrorMessage message
        /// </summary>
        public string ValidateEmbedmentMaxValueErrorMessage
        {
            // Override if set and not blank, else the default below.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateEmbedmentMaxValueErrorMessage))
                {
                    return validateEmbedmentMaxValueErrorMessage;
                }
                else
                {
                    // Same two-item layout as the minimum-embedment text.
                    return "Embedment Max Value Should be between {0} and {1}";
                }
            }
            set
            {
                if (value != validateEmbedmentMaxValueErrorMessage)
                {
                    validateEmbedmentMaxValueErrorMessage = value;
                }
                RaisePropertyChanged(nameof(ValidateEmbedmentMaxValueErrorMessage));
            }
        }

        /// <summary>
        /// Validation for Edge distance maximum message
        /// </summary>
        public string EdgeDistanceMaximumErrorMessage
        {
            // Override first, otherwise a default with one format item.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeDistanceMaximumErrorMessage))
                {
                    return edgeDistanceMaximumErrorMessage;
                }
                else
                {
                    // {0} precedes "cannot be greater than 12". The 12 is fixed text, so
                    // formatting fills only the first slot and cannot change the number shown.
                    return "Distance {0} cannot be greater than 12.";
                }
            }
            // Direct assignment followed by the notice; there is no comparison in this setter.
            set
            {
                edgeDistanceMaximumErrorMessage = value;
                RaisePropertyChanged(nameof(EdgeDistanceMaximumErrorMessage));
            }
        }

        /// <summary>
        /// Validation for edgeCxMinusErrorMessage  message
        /// </summary>
        public string EdgeCxMinusErrorMessage
        {
            // Override if present, otherwise a fixed sentence.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCxMinusErrorMessage))
                {
                    return edgeCxMinusErrorMessage;
                }
                else
                {
                    // No format items in this default.
                    return "EdgeCxMinus should not be Empty";
                }
            }
            set
            {
                if (value != edgeCxMinusErrorMessage)
                {
                    edgeCxMinusErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCxMinusErrorMessage));
            }
        }
        /// <summary>
        /// Validation for edgeCxMinusMaxLimitErrorMessage  message
        /// </summary>
        public string EdgeCxMinusMaxLimitErrorMessage
        {
            // A blank override makes the getter build its message below on every read, so the text
            // follows the current design unit without storing anything.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCxMinusMaxLimitErrorMessage))
                {
                    return edgeCxMinusMaxLimitErrorMessage;
                }
                else
                {
                    // Picks 150 when Globals.Default.ToCurrentDesignUnit equals the integer value
                    // of UnitSystem.Imperial, and 3800 for any other value.
                    // LocalizedText.InchMeasurement is placed after both numbers. For example,
                    // with the unit set to Imperial the result is "Edge distance value should be
                    // between 0 ", then the InchMeasurement text, then " and 150 ", then the
                    // InchMeasurement text again.
                    return "Edge distance value should be between 0 " + LocalizedText.InchMeasurement + " " + "and " + (Globals.Default.ToCurrentDesignUnit == (int)TORMEREX.Shared.UnitSystem.Imperial ? 150 : 3800) + " " + LocalizedText.InchMeasurement;
                }
            }
            // Once a non-blank value is stored here, the getter returns it as is and no longer
            // rebuilds the text from the design unit.
            set
            {
                if (value != edgeCxMinusMaxLimitErrorMessage)
                {
                    edgeCxMinusMaxLimitErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCxMinusMaxLimitErrorMessage));
            }
        }
        /// <summary>
        /// Validation for edgeCxMinusCminErrorMessage  message
        /// </summary>
        public string EdgeCxMinusCminErrorMessage
        {
            // Override first, otherwise the four-item default below.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCxMinusCminErrorMessage))
                {
                    return edgeCxMinusCminErrorMessage;
                }
                else
                {
                    // Four format items, two on each side of the "<" sign, so a caller formatting
                    // this text supplies four arguments in order.
                    return "Result not available for the provided edge distance: {0} {1} < {2} {3}";
                }
            }
            // Guarded write; the notice is raised unconditionally afterward.
            set
            {
                if (value != edgeCxMinusCminErrorMessage)
                {
                    edgeCxMinusCminErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCxMinusCminErrorMessage));
            }
        }
        /// <summary>
        /// Validation for edgeCxPlusErrorMessage  message
        /// </summary>
        public string EdgeCxPlusErrorMessage
        {
            // Returns the override or the fixed default below.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCxPlusErrorMessage))
                {
                    return edgeCxPlusErrorMessage;
                }
                else
                {
                    // Plain sentence without format items.
                    return "EdgeCxPlus should not be Empty";
                }
            }
            set
            {
                if (value != edgeCxPlusErrorMessage)
                {
                    edgeCxPlusErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCxPlusErrorMessage));
            }
        }
        /// <summary>
        /// Validation for edgeCxPlusMaxLimitErrorMessage  message
        /// </summary>
        public string EdgeCxPlusMaxLimitErrorMessage
        {
            // Same construction as EdgeCxMinusMaxLimitErrorMessage: the fallback is recomputed on
            // each read.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCxPlusMaxLimitErrorMessage))
                {
                    return edgeCxPlusMaxLimitErrorMessage;
                }
                else
                {
                    // Chooses 150 for the Imperial unit value and 3800 for anything else. For
                    // instance, a non-Imperial unit gives "... and 3800 " followed by
                    // InchMeasurement.
                    return "Edge distance value should be between 0 " + LocalizedText.InchMeasurement + " " + "and " + (Globals.Default.ToCurrentDesignUnit == (int)TORMEREX.Shared.UnitSystem.Imperial ? 150 : 3800) + " " + LocalizedText.InchMeasurement;
                }
            }
            set
            {
                if (value != edgeCxPlusMaxLimitErrorMessage)
                {
                    edgeCxPlusMaxLimitErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCxPlusMaxLimitErrorMessage));
            }
        }
        /// <summary>
        /// Validation for edgeCxPlusCminErrorMessage  message
        /// </summary>
        public string EdgeCxPlusCminErrorMessage
        {
            // Override first, then the shared four-item default.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCxPlusCminErrorMessage))
                {
                    return edgeCxPlusCminErrorMessage;
                }
                else
                {
                    // Same text as the other Cmin defaults, but it is backed by its own field, so
                    // overriding this one leaves the others unchanged.
                    return "Result not available for the provided edge distance: {0} {1} < {2} {3}";
                }
            }
            set
            {
                if (value != edgeCxPlusCminErrorMessage)
                {
                    edgeCxPlusCminErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCxPlusCminErrorMessage));
            }
        }
        /// <summary>
        /// Validation for edgeCyMinusErrorMessage  message
        /// </summary>
        public string EdgeCyMinusErrorMessage
        {
            // Returns the override for this edge or its default.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCyMinusErrorMessage))
                {
                    return edgeCyMinusErrorMessage;
                }
                else
                {
                    // No format items; shown exactly as returned.
                    return "EdgeCyMinus should not be Empty";
                }
            }
            set
            {
                if (value != edgeCyMinusErrorMessage)
                {
                    edgeCyMinusErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCyMinusErrorMessage));
            }
        }
        /// <summary>
        /// Validation for edgeCyMinusMaxLimitErrorMessage  message
        /// </summary>
        public string EdgeCyMinusMaxLimitErrorMessage
        {
            // Fallback rebuilt on each get from the current design unit, like the other MaxLimit
            // messages.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCyMinusMaxLimitErrorMessage))
                {
                    return edgeCyMinusMaxLimitErrorMessage;
                }
                else
                {
                    // 150 when ToCurrentDesignUnit matches UnitSystem.Imperial cast to int, 3800
                    // otherwise, with InchMeasurement after each end of the range.
                    return "Edge distance value should be between 0 " + LocalizedText.InchMeasurement + " " + "and " + (Globals.Default.ToCurrentDesignUnit == (int)TORMEREX.Shared.UnitSystem.Imperial ? 150 : 3800) + " " + LocalizedText.InchMeasurement;
                }
            }
            // A stored non-blank value replaces the computed text until it is set back to
            // something blank.
            set
            {
                if (value != edgeCyMinusMaxLimitErrorMessage)
                {
                    edgeCyMinusMaxLimitErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCyMinusMaxLimitErrorMessage));
            }
        }
        /// <summary>
        /// Validation for edgeCyMinusCminErrorMessage  message
        /// </summary>
        public string EdgeCyMinusCminErrorMessage
        {
            // Override first, else the four-item default.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCyMinusCminErrorMessage))
                {
                    return edgeCyMinusCminErrorMessage;
                }
                else
                {
                    // Four format items around "<", two before and two after.
                    return "Result not available for the provided edge distance: {0} {1} < {2} {3}";
                }
            }
            set
            {
                if (value != edgeCyMinusCminErrorMessage)
                {
                    edgeCyMinusCminErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCyMinusCminErrorMessage));
            }
        }
        /// <summary>
        /// Validation for edgeCyPlusErrorMessage  message
        /// </summary>
        public string EdgeCyPlusErrorMessage
        {
            // Override if non-blank, otherwise the fixed sentence.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCyPlusErrorMessage))
                {
                    return edgeCyPlusErrorMessage;
                }
                else
                {
                    // No format items in this default.
                    return "EdgeCyPlus should not be Empty";
                }
            }
            set
            {
                if (value != edgeCyPlusErrorMessage)
                {
                    edgeCyPlusErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCyPlusErrorMessage));
            }
        }
        /// <summary>
        /// Validation for edgeCyPlusMaxLimitErrorMessage  message
        /// </summary>
        public string EdgeCyPlusMaxLimitErrorMessage
        {
            // The last of the four MaxLimit messages; its fallback is also computed on every read.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCyPlusMaxLimitErrorMessage))
                {
                    return edgeCyPlusMaxLimitErrorMessage;
                }
                else
                {
                    // The same unit choice again: 150 for Imperial, 3800 otherwise, then
                    // InchMeasurement.
                    return "Edge distance value should be between 0 " + LocalizedText.InchMeasurement + " " + "and " + (Globals.Default.ToCurrentDesignUnit == (int)TORMEREX.Shared.UnitSystem.Imperial ? 150 : 3800) + " " + LocalizedText.InchMeasurement;
                }
            }
            set
            {
                if (value != edgeCyPlusMaxLimitErrorMessage)
                {
                    edgeCyPlusMaxLimitErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCyPlusMaxLimitErrorMessage));
            }
        }
        /// <summary>
        /// Validation for edgeCyPlusCminErrorMessage  message
        /// </summary>
        public string EdgeCyPlusCminErrorMessage
        {
            // Override first, else the shared four-item text.
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCyPlusCminErrorMessage))
                {
                    return edgeCyPlusCminErrorMessage;
                }
                else
                {
                    // Four format items, two on each side of "<".
                    return "Result not available for the provided edge distance: {0} {1} < {2} {3}";
                }
            }
            set
            {
                if (value != edgeCyPlusCminErrorMessage)
                {
                    edgeCyPlusCminErrorMessage = value;
                }
                RaisePropertyChanged(nameof(EdgeCyPlusCminErrorMessage));
            }
        }

        /// <summary>
        /// Validation for validateUserName message
        /// </summary>
        public string ValidateUserName
        {
            // Returns the user-name override or the fixed default below.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateUserName))
                {
                    return validateUserName;
                }
                else
                {
                    // Plain text with no format items.
                    return "UserName shouldnot be empty";
                }
            }
            // Stores only a different value, but always raises the notice.
            set
            {
                if (value != validateUserName)
                {
                    validateUserName = value;
                }
                RaisePropertyChanged(nameof(ValidateUserName));
            }
        }

        /// <summary>
        /// Validation for FirstNametooltip message
        /// </summary>
        public string FirstNametooltip
        {
            // Falls back when the field holds only whitespace, so a blank translation still gives
            // a message.
            get
            {
                if (!string.IsNullOrWhiteSpace(firstNametooltip))
                {
                    return firstNametooltip;
                }
                else
                {
                    return "Name should not be Empty";
                }
            }
            // Guarded write, then the notice with this property's name.
            set
            {
                if (value != firstNametooltip)
                {
                    firstNametooltip = value;
                }
                RaisePropertyChanged(nameof(FirstNametooltip));
            }
        }
        /// <summary>
        /// Validation for LastNametooltip message
        /// </summary>
        public string LastNametooltip
        {
            // Override first, otherwise the default below.
            get
            {
                if (!string.IsNullOrWhiteSpace(lastNametooltip))
                {
                    return lastNametooltip;
                }
                else
                {
                    return "LastName should not be Empty";
                }
            }
            set
            {
                if (value != lastNametooltip)
                {
                    lastNametooltip = value;
                }
                RaisePropertyChanged(nameof(LastNametooltip));
            }
        }
        /// <summary>
        /// Validation for OrganizationNametooltip message
        /// </summary>
        public string OrganizationNametooltip
        {
            // Returns the override or the default text.
            get
            {
                if (!string.IsNullOrWhiteSpace(organizationNametooltip))
                {
                    return organizationNametooltip;
                }
                else
                {
                    return "Company should not be Empty";
                }
            }
            set
            {
                if (value != organizationNametooltip)
                {
                    organizationNametooltip = value;
                }
                RaisePropertyChanged(nameof(OrganizationNametooltip));
            }
        }
        /// <summary>
        /// Validation for Titletooltip message
        /// </summary>
        public string Titletooltip
        {
            // Override when it has visible text, else the default.
            get
            {
                if (!string.IsNullOrWhiteSpace(titletooltip))
                {
                    return titletooltip;
                }
                else
                {
                    return "Title should not be Empty";
                }
            }
            set
            {
                if (value != titletooltip)
                {
                    titletooltip = value;
                }
                RaisePropertyChanged(nameof(Titletooltip));
            }
        }
        /// <summary>
        /// Validation for validatePasswordChecks message
        /// </summary>
        public string ValidatePasswordChecks
        {
            // Falls back to the default below when no visible override exists.
            get
            {
                if (!string.IsNullOrWhiteSpace(validatePasswordChecks))
                {
                    return validatePasswordChecks;
                }
                else
                {
                    // No format items; shown as returned.
                    return "Passwords do not match";
                }
            }
            set
            {
                if (value != validatePasswordChecks)
                {
                    validatePasswordChecks = value;
                }
                RaisePropertyChanged(nameof(ValidatePasswordChecks));
            }
        }
        /// <summary>
        /// Validation for validatePhone message
        /// </summary>
        public string ValidatePhone
        {
            // Returns the phone override or its default.
            get
            {
                if (!string.IsNullOrWhiteSpace(validatePhone))
                {
                    return validatePhone;
                }
                else
                {
                    return "Enter valid phone";
                }
            }
            set
            {
                if (value != validatePhone)
                {
                    validatePhone = value;
                }
                RaisePropertyChanged(nameof(ValidatePhone));
            }
        }
        /// <summary>
        /// Validation for validateEmail message
        /// </summary>
        public string ValidateEmail
        {
            // Returns the e-mail override or its default.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateEmail))
                {
                    return validateEmail;
                }
                else
                {
                    return "Enter valid emailID";
                }
            }
            set
            {
                if (value != validateEmail)
                {
                    validateEmail = value;
                }
                RaisePropertyChanged(nameof(ValidateEmail));
            }
        }
        /// <summary>
        /// Validation for validateState message
        /// </summary>
        public string ValidateState
        {
            // Override first, otherwise the fixed sentence.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateState))
                {
                    return validateState;
                }
                else
                {
                    return "State shouldn't be empty";
                }
            }
            set
            {
                if (value != validateState)
                {
                    validateState = value;
                }
                RaisePropertyChanged(nameof(ValidateState));
            }
        }
        /// <summary>
        /// Validation for validateZip message
        /// </summary>
        public string ValidateZip
        {
            // Same fallback rule, with a field separate from ValidateZipCode, so the empty-value
            // and character-rule messages are overridden independently.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateZip))
                {
                    return validateZip;
                }
                else
                {
                    return "Zip shouldn't be empty";
                }
            }
            set
            {
                if (value != validateZip)
                {
                    validateZip = value;
                }
                RaisePropertyChanged(nameof(ValidateZip));
            }
        }
        /// <summary>
        /// Validation for validateZipCode message
        /// </summary>
        public string ValidateZipCode
        {
            // Returns the override or the character-rule default below.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateZipCode))
                {
                    return validateZipCode;
                }
                else
                {
                    return "Only alphanumeric characters are allowed";
                }
            }
            // The guarded write and the notice follow the same order as the other guarded setters.
            set
            {
                if (value != validateZipCode)
                {
                    validateZipCode = value;

                }
                RaisePropertyChanged(nameof(ValidateZipCode));
            }
        }
        /// <summary>
        /// Validation for validateUserProfession message
        /// </summary>
        public string ValidateUserProfession
        {
            // Override if set, else the default below.
            get
            {
                if (!string.IsNullOrWhiteSpace(validateUserProfession))
                {
                    return validateUserProfession;
                }
                else
                {
                    return "Please select your profession";
                }
            }
            set
            {
                if (value != validateUserProfession)
                {
                    validateUserProfession = value;
                }
                RaisePropertyChanged(nameof(ValidateUserProfession));
            }
        }
        /// <summary>
        /// Validation for Base Material Thickness Errormessage message for CBP
        /// </summary>
        public string BaseMaterialThicknessErrorMessageCBP
        {
            // Returns this override, or the two-item default below.
            get
            {
                if (!string.IsNullOrWhiteSpace(baseMaterialThicknessErrorMessageCBP))
                {
                    return baseMaterialThicknessErrorMessageCBP;
                }
                else
                {
                    // {0} follows "thickness" and {1} follows "required thickness", so two
                    // arguments in that order fill it.
                    return "Base material thickness {0} is lesser than the required thickness {1}";
                }
            }
            set
            {
                if (value != baseMaterialThicknessErrorMessageCBP)
                {
                    baseMaterialThicknessErrorMessageCBP = value;
                }
                RaisePropertyChanged(nameof(BaseMaterialThicknessErrorMessageCBP));
            }
        }

        /// <summary>
        /// Validation for Base Material Thickness Errormessage message for SODM
        /// </summary>
        public string BaseMaterialThicknessErrorMessageSODM
        {
            // Same default text as the CBP variant, but a separate field, so overriding one does
            // not change the other.
            get
            {
                if (!string.IsNullOrWhiteSpace(baseMaterialThicknessErrorMessageSODM))
                {
                    return baseMaterialThicknessErrorMessageSODM;
                }
                else
                {
                    return "Base material thickness {0} is lesser than the required thickness {1}";
                }
            }
            // This setter assigns without comparing, unlike the CBP variant. Both still store the
            // value and notify on every call.
            set
            {
                 baseMaterialThicknessErrorMessageSODM = value;

                RaisePropertyChanged(nameof(BaseMaterialThicknessErrorMessageSODM));
            }
        }


        /// <summary>
        /// Validation for Minimum Anchor Spacing Requirement ErrorMessage
        /// </summary>
        public string MinimumAnchorSpacingRequirementErrorMessage
        {
            // Override first, otherwise a default with one format item.
            get
            {
                if (!string.IsNullOrWhiteSpace(minimumAnchorSpacingRequirementErrorMessage))
                {
                    return minimumAnchorSpacingRequirementErrorMessage;
                }
                else
                {
                    // Single item {0}, placed after "requirement of".
                    return "Anchor spacing does not match the desired minimum spacing requirement of {0}.";
                }
            }
            set
            {
                if (value != minimumAnchorSpacingRequirementErrorMessage)
                {
                    minimumAnchorSpacingRequirementErrorMessage = value;
                }
                RaisePropertyChanged(nameof(MinimumAnchorSpacingRequirementErrorMessage));
            }
        }
        /// <summary>
        /// Validation for Minimum Edge Spacing Requirement ErrorMessage
        /// </summary>
        public string MinimumEdgeSpacingRequirementErrorMessage
        {
            // Same layout as the anchor-spacing message, with its own field.
            get
            {
                if (!string.IsNullOrWhiteSpace(minimumEdgeSpacingRequirementErrorMessage))
                {
                    return minimumEdgeSpacingRequirementErrorMessage;
                }
                else
                {
                    // One format item, {0}, for the value after "requirement of".
                    return "Edge spacing does not match the desired minimum spacing requirement of {0}.";
                }
            }
            set
            {
                if (value != minimumEdgeSpacingRequirementErrorMessage)
                {
                    minimumEdgeSpacingRequirementErrorMessage = value;
                }
                RaisePropertyChanged(nameof(MinimumEdgeSpacingRequirementErrorMessage));
            }
        }

        /// <summary>
        /// Valid text
        /// </summary>
        public string ValidText
        {
            // Returns the override or the one-word default.
            get
            {
                if (!string.IsNullOrWhiteSpace(validText))
                {
                    return validText;
                }
                else
                {
                    return "Valid";
                }
            }
            set
            {
                if (value != validText)
                {
                    validText = value;
                }
                // The property name is passed as a literal here rather than through nameof, so
                // renaming the property requires editing this string by hand to keep the notice
                // matched.
                RaisePropertyChanged("ValidText");
            }
        }

        /// <summary>
        /// Invalid design text
        /// </summary>
        public string InvalidDesign
        {
            // Override first, otherwise the default text.
            get
            {
                if (!string.IsNullOrWhiteSpace(invalidDesign))
                {
                    return invalidDesign;
                }
                else
                {
                    return "Invalid design";
                }
            }
            set
            {
                if (value != invalidDesign)
                {
                    invalidDesign = value;
                }
                // Literal name again; it must stay equal to the property name for the notice to
                // refer to this property.
                RaisePropertyChanged("InvalidDesign");
            }
        }

        /// <summary>
        /// Message text with no doc comment; it follows the same override-or-default rule as the
        /// rest.
        /// </summary>
        public string AnchorForceError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorForceError))
                {
                    return anchorForceError;
                }
                else
                {
                    return "No anchor forces present";
                }
            }
            set
            {
                if (value != anchorForceError)
                {
                    anchorForceError = value;
                }
                // Literal property name, with the same renaming rule as ValidText and
                // InvalidDesign.
                RaisePropertyChanged("AnchorForceError");
            }
        }
        /// <summary>
        /// Errror message when with StandOff installation for cbp
        /// </summary>
        public string StandOffConditionErrorMessageForCBP
        {
            // Override if non-blank, otherwise the default below.
            get
            {
                if (!string.IsNullOrWhiteSpace(standOffConditionErrorMessageForCBP))
                {
                    return standOffConditionErrorMessageForCBP;
                }
                else
                {
                    return "Standoff Conditions not permitted for this anchor";
                }
            }
            // Unconditional assignment, then the notice.
            set
            {
                standOffConditionErrorMessageForCBP = value;
                RaisePropertyChanged(nameof(StandOffConditionErrorMessageForCBP));
            }
        }



        /// <summary>
        /// Error message when the product does not meet the temperature requirements for cbp
        /// </summary>
        public string TemperatureRequirementsErrorMessageForCBP
        {
            // Returns the override or the fixed sentence.
            get
            {
                if (!string.IsNullOrWhiteSpace(temperatureRequirementsErrorMessageForCBP))
                {
                    return temperatureRequirementsErrorMessageForCBP;
                }
                else
                {
                    return "Product Does not meet Temperature Requirements";
                }
            }
            // Stores the value as given; a blank value makes the getter fall back.
            set
            {
                temperatureRequirementsErrorMessageForCBP = value;
                RaisePropertyChanged(nameof(TemperatureRequirementsErrorMessageForCBP));
            }
        }

        /// <summary>
        /// Warning text following the same override-or-default rule.
        /// </summary>
        public string BasePlateNotSelectedWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(basePlateNotSelectedWarning))
                {
                    return basePlateNotSelectedWarning;
                }
                else
                {
                    // The leading asterisks and "Warning :" are part of the literal, so callers
                    // show them as returned.
                    return "**Warning : Base plate not selected.";
                }
            }
            set
            {
                basePlateNotSelectedWarning = value;
                RaisePropertyChanged(nameof(BasePlateNotSelectedWarning));
            }
        }
        /// <summary>
        /// Override if it has visible text, else the default below.
        /// </summary>
        public string SustainedLoadErrorMessageForCBP
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(sustainedLoadErrorMessageForCBP))
                {
                    return sustainedLoadErrorMessageForCBP;
                }
                else
                {
                    return "Sustained load is too large for bond strength.";
                }
            }
            set
            {
                sustainedLoadErrorMessageForCBP = value;
                RaisePropertyChanged(nameof(SustainedLoadErrorMessageForCBP));
            }
        }
        /// <summary>
        /// One of five steel-failure messages, each with its own field, so each one can be
        /// localized separately.
        /// </summary>
        public string SteelFailureDoesNotGovernErrorMessageforACI14
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(steelFailureDoesNotGovernErrorMessageforACI14))
                {
                    return steelFailureDoesNotGovernErrorMessageforACI14;
                }
                else
                {
                    // The default cites its section by number inside fixed text; there are no
                    // format items to fill.
                    return "Steel failure does not govern. Section 17.2.3.4.3(a) is not satisfied.";
                }
            }
            set
            {
                steelFailureDoesNotGovernErrorMessageforACI14 = value;
                RaisePropertyChanged(nameof(SteelFailureDoesNotGovernErrorMessageforACI14));
            }
        }
        /// <summary>
        /// Separate field from the other steel-failure variants; it falls back independently of
        /// them.
        /// </summary>
        public string SteelFailureDoesNotGovernErrorMessageforACI19
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(steelFailureDoesNotGovernErrorMessageforACI19))
                {
                    return steelFailureDoesNotGovernErrorMessageforACI19;
                }
                else
                {
                    // Fixed text citing a different section than its sibling variants.
                    return "Steel failure does not govern.  Section 17.10.5.3(a) is not satisfied.";
                }
            }
            set
            {
                steelFailureDoesNotGovernErrorMessageforACI19 = value;
                RaisePropertyChanged(nameof(SteelFailureDoesNotGovernErrorMessageforACI19));
            }
        }
        /// <summary>
        /// Override first, otherwise this variant's own default.
        /// </summary>
        public string SteelFailureDoesNotGovernErrorMessageforACI11
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(steelFailureDoesNotGovernErrorMessageforACI11))
                {
                    return steelFailureDoesNotGovernErrorMessageforACI11;
                }
                else
                {
                    return "Steel failure does not govern. Section D.3.3.4.3(a) is not satisfied.";
                }
            }
            set
            {
                steelFailureDoesNotGovernErrorMessageforACI11 = value;
                RaisePropertyChanged(nameof(SteelFailureDoesNotGovernErrorMessageforACI11));
            }
        }
        /// <summary>
        /// Another steel-failure variant, with its own field and default.
        /// </summary>
        public string SteelFailureDoesNotGovernErrorMessageforCSA
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(steelFailureDoesNotGovernErrorMessageforCSA))
                {
                    return steelFailureDoesNotGovernErrorMessageforCSA;
                }
                else
                {
                    return "Steel failure does not govern. Section D.4.3.5.3(a) is not satisfied.";
                }
            }
            set
            {
                steelFailureDoesNotGovernErrorMessageforCSA = value;
                RaisePropertyChanged(nameof(SteelFailureDoesNotGovernErrorMessageforCSA));
            }
        }
        /// <summary>
        /// This variant's default names no section, unlike the other four.
        /// </summary>
        public string SteelFailureDoesNotGovernErrorMessageforCENandAS
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(steelFailureDoesNotGovernErrorMessageforCENandAS))
                {
                    return steelFailureDoesNotGovernErrorMessageforCENandAS;
                }
                else
                {
                    return "Steel failure does not govern.";
                }
            }
            set
            {
                steelFailureDoesNotGovernErrorMessageforCENandAS = value;
                RaisePropertyChanged(nameof(SteelFailureDoesNotGovernErrorMessageforCENandAS));
            }
        }

        /// <summary>
        /// Returns the override or the cracked-concrete default below.
        /// </summary>
        public string SeismicLoadsWithUnCrackedConcreteErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(seismicLoadsWithUnCrackedConcreteErrorMessage))
                {
                    return seismicLoadsWithUnCrackedConcreteErrorMessage;
                }
                else
                {
                    // Fixed sentence; no format items.
                    return "The concrete state must be assumed as cracked when using Seismic Design Categories C-F";
                }
            }
            set
            {
                seismicLoadsWithUnCrackedConcreteErrorMessage = value;
                RaisePropertyChanged(nameof(SeismicLoadsWithUnCrackedConcreteErrorMessage));
            }
        }
        /// <summary>
        /// Override first, else the fixed default.
        /// </summary>
        public string AlphaSeismicVforSeismicC1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(alphaSeismicVforSeismicC1))
                {
                    return alphaSeismicVforSeismicC1;
                }
                else
                {
                    return "Steel type is not approved for seismic C1";
                }
            }
            set
            {
                alphaSeismicVforSeismicC1 = value;
                RaisePropertyChanged(nameof(AlphaSeismicVforSeismicC1));
            }
        }
        /// <summary>
        /// The same pattern as the C1 message, with a separate field.
        /// </summary>
        public string AlphaSeismicVC2forSeismicC2
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(alphaSeismicVC2forSeismicC2))
                {
                    return alphaSeismicVC2forSeismicC2;
                }
                else
                {
                    return "Steel type is not approved for seismic C2";
                }
            }
            set
            {
                alphaSeismicVC2forSeismicC2 = value;
                RaisePropertyChanged(nameof(AlphaSeismicVC2forSeismicC2));
            }
        }
        /// <summary>
        /// A second cracked-concrete message, stored apart from the general one, so each can carry
        /// different wording.
        /// </summary>
        public string SeismicLoadsWithUnCrackedConcreteErrorMessageforCEN
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(seismicLoadsWithUnCrackedConcreteErrorMessageforCEN))
                {
                    return seismicLoadsWithUnCrackedConcreteErrorMessageforCEN;
                }
                else
                {
                    return "The concrete state must be assumed as cracked when designing for Seismic Performance Categories C1 or C2";
                }
            }
            set
            {
                seismicLoadsWithUnCrackedConcreteErrorMessageforCEN = value;
                RaisePropertyChanged(nameof(SeismicLoadsWithUnCrackedConcreteErrorMessageforCEN));
            }
        }
        /// <summary>
        /// Override if set, else the default below.
        /// </summary>
        public string SeismicNotPermittedStandoffErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(seismicNotPermittedStandoffErrorMessage))
                {
                    return seismicNotPermittedStandoffErrorMessage;
                }
                else
                {
                    return "Standoff installation not permitted with seismic loading.";
                }
            }
            set
            {
                seismicNotPermittedStandoffErrorMessage = value;
                RaisePropertyChanged(nameof(SeismicNotPermittedStandoffErrorMessage));
            }
        }
        /// <summary>
        /// Reads from the perprndicularShearForceErrorMessage field, whose name differs in spelling
        /// from the property; both the getter and the setter use that same field.
        /// </summary>
        public string PerpendicularShearForceErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(perprndicularShearForceErrorMessage))
                {
                    return perprndicularShearForceErrorMessage;
                }
                else
                {
                    return "Anchor Slots are not permitted perpendicular to the shear force direction.";
                }
            }
            set
            {
                perprndicularShearForceErrorMessage = value;
                RaisePropertyChanged(nameof(PerpendicularShearForceErrorMessage));
            }
        }
        /// <summary>
        /// Returns the override or the default below.
        /// </summary>
        public string AnchorOnBasePlateErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorOnBasePlateErrorMessage))
                {
                    return anchorOnBasePlateErrorMessage;
                }
                else
                {
                    return "Anchors are not located on the base plate";
                }
            }
            set
            {
                anchorOnBasePlateErrorMessage = value;
                RaisePropertyChanged(nameof(AnchorOnBasePlateErrorMessage));
            }
        }
        /// <summary>
        /// Override first, otherwise the fixed sentence.
        /// </summary>
        public string AnchorTooCloseToBasePlateEdgeErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorTooCloseToBasePlateEdgeErrorMessage))
                {
                    return anchorTooCloseToBasePlateEdgeErrorMessage;
                }
                else
                {
                    return "Anchors are located too close to base plate edge";
                }
            }
            // Plain assignment followed by the notice; null or blank input makes the getter return
            // the default again.
            set
            {
                anchorTooCloseToBasePlateEdgeErrorMessage = value;
                RaisePropertyChanged(nameof(AnchorTooCloseToBasePlateEdgeErrorMessage));
            }
        }
    }
}
