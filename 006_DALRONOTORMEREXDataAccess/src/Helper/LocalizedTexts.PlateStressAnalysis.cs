/*
 * Supplies the display texts for plate stress analysis, base plate FEA, housekeeping pad
 * anchorage, material input and related validation messages as string properties on the partial
 * LocalizedTexts class, which implements INotifyPropertyChanged. Every getter checks its own
 * backing field and returns it when it holds visible text; otherwise it returns a built-in English
 * string, so a freshly created object already yields readable labels. Most setters store the value
 * and then hand the exact property name to RaisePropertyChanged. A handful of setters store
 * without that call. The properties share no state with one another and need no call order. Some
 * texts are composite format strings with {0} and {1} placeholders, and three of them form one
 * optimization prompt when put together.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// Every property in this class follows one pattern. The getter returns the stored
        /// translation when it holds any non-whitespace character; otherwise it returns the
        /// built-in English text. Storing null, an empty string or only spaces therefore brings the
        /// English default back.
        /// </summary>
        public string ShearResErrorMessage
        {
            // Reading never changes the field. A translation loaded later is picked up by the next
            // read with no other step needed.
            get
            {
                // IsNullOrWhiteSpace also counts tabs, line breaks and other Unicode whitespace as
                // empty. A translation made only of a newline therefore still yields the English
                // sentence below.
                if (!string.IsNullOrWhiteSpace(shearResErrorMessage))
                    return shearResErrorMessage;
                else
                    return "Can not resolve shear forces for provided design.";
            }
            // The setter stores the value as given, with no trimming or validation. The whitespace
            // check happens only when the text is read.
            set
            {
                // Null is stored as given. Reading back returns the English default, so callers
                // cannot use the property to tell "never set" apart from "set to nothing".
                shearResErrorMessage = value;
                // The name passed here must match the property name exactly, or bound screens will
                // not refresh.
                RaisePropertyChanged("ShearResErrorMessage");
            }
        }

        /// <summary>
        /// This text and the following ForceRes texts each describe one rejected combination of
        /// base plate, anchor rows and moment axis. Each can be translated independently.
        /// </summary>
        public string ForceResErrorMessageNoBPMultiAnchors
        {
            // Like the other ForceRes texts, the English default begins with the capitalized
            // marker "INVALID:". A translation replaces the whole string, marker included, so any
            // screen that shows the marker gets it only from the translation itself.
            get
            {
                if (!string.IsNullOrWhiteSpace(forceResErrorMessageNoBPMultiAnchors))
                    return forceResErrorMessageNoBPMultiAnchors;
                else
                    return "INVALID: No Baseplate and multiple anchors";
            }
            set
            {
                // The assignment has no equality guard. Setting the same text twice still calls
                // RaisePropertyChanged twice.
                forceResErrorMessageNoBPMultiAnchors = value;
                RaisePropertyChanged("ForceResErrorMessageNoBPMultiAnchors");
            }
        }

        /// <summary>
        /// Pairs with ForceResErrorMessageNoBPMomentsY. The English defaults of the two differ only
        /// in the axis letter at the end, X here.
        /// </summary>
        public string ForceResErrorMessageNoBPMomentsX
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(forceResErrorMessageNoBPMomentsX))
                    return forceResErrorMessageNoBPMomentsX;
                else
                    return "INVALID: No Baseplate and Moments X";
            }
            set
            {
                // Each ForceRes text has its own field, so translating this one leaves its Y
                // counterpart and the anchor-row text unchanged.
                forceResErrorMessageNoBPMomentsX = value;
                RaisePropertyChanged("ForceResErrorMessageNoBPMomentsX");
            }
        }

        /// <summary>
        /// Y-axis counterpart of ForceResErrorMessageNoBPMomentsX, with the same getter and setter
        /// shape.
        /// </summary>
        public string ForceResErrorMessageNoBPMomentsY
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(forceResErrorMessageNoBPMomentsY))
                    return forceResErrorMessageNoBPMomentsY;
                else
                    return "INVALID: No Baseplate and Moments Y";
            }
            set
            {
                forceResErrorMessageNoBPMomentsY = value;
                RaisePropertyChanged("ForceResErrorMessageNoBPMomentsY");
            }
        }

        /// <summary>
        /// The default names a baseplate standoff with a single anchor row under moments about X.
        /// The No-BP texts above cover the cases without a base plate.
        /// </summary>
        public string ForceResErrorMessageBPSOSingleRowMomentsX
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(forceResErrorMessageBPSOSingleRowMomentsX))
                    return forceResErrorMessageBPSOSingleRowMomentsX;
                else
                    return "INVALID: Baseplate Standoff with Single Row and Moments X";
            }
            set
            {
                forceResErrorMessageBPSOSingleRowMomentsX = value;
                RaisePropertyChanged("ForceResErrorMessageBPSOSingleRowMomentsX");
            }
        }

        /// <summary>
        /// Y-axis counterpart of ForceResErrorMessageBPSOSingleRowMomentsX. Its field and
        /// notification name end in Y.
        /// </summary>
        public string ForceResErrorMessageBPSOSingleRowMomentsY
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(forceResErrorMessageBPSOSingleRowMomentsY))
                    return forceResErrorMessageBPSOSingleRowMomentsY;
                else
                    return "INVALID: Baseplate Standoff with Single Row and Moments Y";
            }
            set
            {
                forceResErrorMessageBPSOSingleRowMomentsY = value;
                RaisePropertyChanged("ForceResErrorMessageBPSOSingleRowMomentsY");
            }
        }

        /// <summary>
        /// The property name keeps its existing spelling. Bindings and translation keys refer to it
        /// as written, so renaming it breaks them.
        /// </summary>
        public string CurvedApproximiation
        {
            // The English default is spelled "Approximation", unlike the property and field names.
            // Only the returned text shows the corrected spelling.
            get
            {
                if (!string.IsNullOrWhiteSpace(curvedApproximiation))
                    return curvedApproximiation;
                else
                    return "Curved Approximation";
            }
            set
            {
                curvedApproximiation = value;
                RaisePropertyChanged("CurvedApproximiation");
            }
        }

        /// <summary>
        /// Label for the second of the two approximation choices. CurvedApproximiation holds the
        /// first.
        /// </summary>
        public string TrilinearApproximiation
        {
            // The default writes "Tri-linear" with a hyphen, although the property and field names
            // have none.
            get
            {
                if (!string.IsNullOrWhiteSpace(trilinearApproximiation))
                    return trilinearApproximiation;
                else
                    return "Tri-linear Approximation";
            }
            set
            {
                trilinearApproximiation = value;
                RaisePropertyChanged("TrilinearApproximiation");
            }
        }

        /// <summary>
        /// Label text only. Which interaction controls is worked out elsewhere, and this property
        /// just supplies its caption.
        /// </summary>
        public string ControllingInteraction
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(controllingInteraction))
                    return controllingInteraction;
                else
                    return "Controlling Interaction";
            }
            set
            {
                controllingInteraction = value;
                RaisePropertyChanged("ControllingInteraction");
            }
        }

        /// <summary>
        /// First of three parallel "no demand" texts for tension, shear and combined checks. Each
        /// has its own field and notification name.
        /// </summary>
        public string NoTensionDemandFound
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(noTensionDemandFound))
                    return noTensionDemandFound;
                else
                    return "No Tension Demand Found";
            }
            set
            {
                noTensionDemandFound = value;
                RaisePropertyChanged("NoTensionDemandFound");
            }
        }

        /// <summary>
        /// Shear member of the three "no demand" texts. Its default follows the same "No … Demand
        /// Found" wording.
        /// </summary>
        public string NoShearDemandFound
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(noShearDemandFound))
                    return noShearDemandFound;
                else
                    return "No Shear Demand Found";
            }
            set
            {
                noShearDemandFound = value;
                RaisePropertyChanged("NoShearDemandFound");
            }
        }

        /// <summary>
        /// Combined member of the three "no demand" texts. A translation for tension or shear does
        /// not carry over to this one.
        /// </summary>
        public string NoCombinedDemandFound
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(noCombinedDemandFound))
                    return noCombinedDemandFound;
                else
                    return "No Combined Demand Found";
            }
            set
            {
                noCombinedDemandFound = value;
                RaisePropertyChanged("NoCombinedDemandFound");
            }
        }

        /// <summary>
        /// The X and Y centroid messages share the same English default. Each can still carry its
        /// own translation.
        /// </summary>
        public string EquipmentCGxDiameterValueErrorMessage
        {
            // Because this getter and the one for Y return the same default, a screen showing the
            // English text cannot tell which axis raised the message.
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentCGxDiameterValueErrorMessage))
                    return equipmentCGxDiameterValueErrorMessage;
                else
                    return "Centroid outside of the Equipment";
            }
            // The value is stored only when it differs, but a change notification is raised on
            // every assignment, even when nothing changed.
            set
            {
                // For strings, != compares contents ordinally and case-sensitively. "Error"
                // replacing "error" counts as a change and is stored.
                if (value != equipmentCGxDiameterValueErrorMessage)
                {
                    equipmentCGxDiameterValueErrorMessage = value;
                }
                RaisePropertyChanged("EquipmentCGxDiameterValueErrorMessage");
            }
        }


        /// <summary>
        /// Y-axis centroid message. Its setter follows the same pattern as the X one: a guarded
        /// store followed by an unconditional notification.
        /// </summary>
        public string EquipmentCGyDiameterValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentCGyDiameterValueErrorMessage))
                    return equipmentCGyDiameterValueErrorMessage;
                else
                    return "Centroid outside of the Equipment";
            }
            set
            {
                if (value != equipmentCGyDiameterValueErrorMessage)
                {
                    equipmentCGyDiameterValueErrorMessage = value;
                }
                RaisePropertyChanged("EquipmentCGyDiameterValueErrorMessage");
            }
        }


        /// <summary>
        /// Caption for the bending check. HelpBendingCheckToggle holds the longer tooltip that
        /// explains the toggle.
        /// </summary>
        public string BendingCheck
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(bendingCheck))
                    return bendingCheck;
                else
                    return "Bending Check";
            }
            set
            {
                // The guard only skips a redundant write. RaisePropertyChanged below still runs
                // for every assignment.
                if (value != bendingCheck)
                {
                    bendingCheck = value;
                }
                RaisePropertyChanged("BendingCheck");
            }
        }

        /// <summary>
        /// The fallback tooltip is a full sentence. A translation made only of whitespace is
        /// treated as unset and shows this English text.
        /// </summary>
        public string HelpBendingCheckToggle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpBendingCheckToggle))
                    return helpBendingCheckToggle;
                else
                    return "This control deactivates the advanced bending calculations from the Eurocode and only follows North American Standards.";
            }
            set
            {
                if (value != helpBendingCheckToggle)
                {
                    helpBendingCheckToggle = value;
                }
                RaisePropertyChanged("HelpBendingCheckToggle");
            }
        }

        /// <summary>
        /// The default writes "HouseKeeping" with a capital K, while the help and report texts
        /// below use lowercase "housekeeping pad".
        /// </summary>
        public string HouseKeepingPad
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(houseKeepingPad))
                    return houseKeepingPad;
                else
                    return "HouseKeeping Pad";
            }
            set
            {
                // This property has no equality guard, unlike the help texts further down that
                // guard their stores.
                houseKeepingPad = value;
                RaisePropertyChanged("HouseKeepingPad");
            }
        }


        /// <summary>
        /// Pad and slab texts come in pairs: PadThickness with SlabThickness, and PadStrength with
        /// SladStrength.
        /// </summary>
        public string PadThickness
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(padThickness))
                    return padThickness;
                else
                    return "Pad Thickness";
            }
            set
            {
                padThickness = value;
                RaisePropertyChanged("PadThickness");
            }
        }

        /// <summary>
        /// Slab counterpart of PadThickness, stored in the slabThickness field.
        /// </summary>
        public string SlabThickness
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(slabThickness))
                    return slabThickness;
                else
                    return "Slab Thickness";
            }
            set
            {
                slabThickness = value;
                RaisePropertyChanged("SlabThickness");
            }
        }


        /// <summary>
        /// Strength label for the pad. The slab version is SladStrength, whose name is spelled
        /// differently from its field.
        /// </summary>
        public string PadStrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(padStrength))
                    return padStrength;
                else
                    return "Pad Strength";
            }
            set
            {
                padStrength = value;
                RaisePropertyChanged("PadStrength");
            }
        }

        /// <summary>
        /// The getter and setter use the slabStrength field. The property name and the notification
        /// name are both spelled SladStrength, so bindings must use that spelling.
        /// </summary>
        public string SladStrength
        {
            get
            {
                // The field read here is slabStrength, matching the field written by the setter.
                if (!string.IsNullOrWhiteSpace(slabStrength))
                    return slabStrength;
                else
                    return "Slab Strength";
            }
            set
            {
                slabStrength = value;
                RaisePropertyChanged("SladStrength");
            }
        }

        /// <summary>
        /// Caption for the pad-or-slab anchorage choice. Its two options are explained by
        /// HelpAnchorToPad and HelpAnchorToSlab.
        /// </summary>
        public string AnchorTo
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorTo))
                    return anchorTo;
                else
                    return "Anchor To";
            }
            set
            {
                anchorTo = value;
                RaisePropertyChanged("AnchorTo");
            }
        }

        /// <summary>
        /// Tooltip for the housekeeping pad toggle. Its label is the HouseKeepingPad property.
        /// </summary>
        public string HelpHouseKeepingPadToggle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpHouseKeepingPadToggle))
                    return helpHouseKeepingPadToggle;
                else
                    return "Include a concrete topping member that can be directly anchored into or through anchored into a lower structural slab.";
            }
            set
            {
                if (value != helpHouseKeepingPadToggle)
                {
                    helpHouseKeepingPadToggle = value;
                }
                RaisePropertyChanged("HelpHouseKeepingPadToggle");
            }
        }

        /// <summary>
        /// Tooltip for the pad option of AnchorTo. The longer report wording for the same case is
        /// HelpAnchorToPadReportRemark.
        /// </summary>
        public string HelpAnchorToPad
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpAnchorToPad))
                    return helpAnchorToPad;
                else
                    return "Anchor to pad, analysis based only on the pad conditions.";
            }
            set
            {
                if (value != helpAnchorToPad)
                {
                    helpAnchorToPad = value;
                }
                RaisePropertyChanged("HelpAnchorToPad");
            }
        }

        /// <summary>
        /// Tooltip for the slab option. Its default splits the checks: slab geometry for tension
        /// and pad for shear.
        /// </summary>
        public string HelpAnchorToSlab
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpAnchorToSlab))
                    return helpAnchorToSlab;
                else
                    return "Anchor to slab, analysis assumes anchorage through pad into slab and is based on the geometry of the slab for tension and pad for shear.";
            }
            set
            {
                if (value != helpAnchorToSlab)
                {
                    helpAnchorToSlab = value;
                }
                RaisePropertyChanged("HelpAnchorToSlab");
            }
        }

        /// <summary>
        /// The text is a composite format string. {0} receives the actual pad thickness and {1} the
        /// required one. A translation must keep both placeholders, or formatting will drop values
        /// or throw FormatException. For example, 4 and 6 give "Pad thickness 4 is lesser than the
        /// required thickness 6".
        /// </summary>
        public string PadThicknessErrorMessage
        {
            // The getter returns the raw pattern with its placeholders unfilled. The numbers are
            // inserted only when the text is formatted.
            get
            {
                if (!string.IsNullOrWhiteSpace(padThicknessErrorMessage))
                    return padThicknessErrorMessage;
                else
                    return "Pad thickness {0} is lesser than the required thickness {1}";
            }
            set
            {
                // Any string is accepted here, including one with no placeholders. Such a
                // translation formats without error but shows no values.
                if (value != padThicknessErrorMessage)
                {
                    padThicknessErrorMessage = value;
                }
                RaisePropertyChanged("PadThicknessErrorMessage");
            }
        }

        /// <summary>
        /// This note and the two remarks below are longer report texts. Empty or whitespace
        /// translations revert to the English wording.
        /// </summary>
        public string HelpAnchorToSlabReportNote
        {
            // Report-side note for slab anchorage. It is separate from the HelpAnchorToSlab
            // tooltip and from HelpAnchorToSlabReportRemark.
            get
            {
                if (!string.IsNullOrWhiteSpace(helpAnchorToSlabReportNote))
                    return helpAnchorToSlabReportNote;
                else
                    return "Product length is not validated against available size offerings for anchorage through pad to slab designs.";
            }
            set
            {
                if (value != helpAnchorToSlabReportNote)
                {
                    helpAnchorToSlabReportNote = value;
                }
                RaisePropertyChanged("HelpAnchorToSlabReportNote");
            }
        }

        /// <summary>
        /// Report wording for pad anchorage. It parallels the shorter HelpAnchorToPad tooltip but
        /// keeps its own translation.
        /// </summary>
        public string HelpAnchorToPadReportRemark
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpAnchorToPadReportRemark))
                    return helpAnchorToPadReportRemark;
                else
                    return "Equipment anchorage is to the housekeeping pad, analysis is based on the housekeeping pad conditions.";
            }
            set
            {
                if (value != helpAnchorToPadReportRemark)
                {
                    helpAnchorToPadReportRemark = value;
                }
                RaisePropertyChanged("HelpAnchorToPadReportRemark");
            }
        }

        /// <summary>
        /// The English default contains two spaces between sentences. It is returned exactly as
        /// written.
        /// </summary>
        public string HelpAnchorToSlabReportRemark
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpAnchorToSlabReportRemark))
                    return helpAnchorToSlabReportRemark;
                else
                    return "Equipment anchorage is to the slab, analysis assumes anchorage through the housekeeping pad and into the slab.  Slab conditions are used for tension calculations, housekeeping pad conditions are used for the shear calculations.";
            }
            set
            {
                if (value != helpAnchorToSlabReportRemark)
                {
                    helpAnchorToSlabReportRemark = value;
                }
                RaisePropertyChanged("HelpAnchorToSlabReportRemark");
            }
        }

        /// <summary>
        /// The property and notification name keep this spelling, while the English default reads
        /// "Acceleration". Bindings must use the property spelling.
        /// </summary>
        public string UserHardwareAccelaration
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(userHardwareAccelaration))
                    return userHardwareAccelaration;
                else
                    return "User Hardware Acceleration";
            }
            set
            {
                if (value != userHardwareAccelaration)
                {
                    userHardwareAccelaration = value;
                }
                RaisePropertyChanged("UserHardwareAccelaration");
            }
        }

        /// <summary>
        /// Unlike most setters here, this one raises no change notification. A screen already bound
        /// to it keeps showing the old text until it reads the property again.
        /// </summary>
        public string ApplyChangesTitle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(applyChangesTitle))
                    return applyChangesTitle;
                else
                    return "Apply changes";
            }
            // The guard only avoids rewriting an equal value. Since nothing is raised either way,
            // the guard has no visible effect on bound screens.
            set
            {
                if (value != applyChangesTitle)
                {
                    applyChangesTitle = value;
                }
            }
        }

        /// <summary>
        /// This is the question shown before a restart to apply the acceleration setting.
        /// </summary>
        public string ApplyHardwareAccelerationMessage
        {
            get
            {
                // The English default asks for confirmation. A translation that keeps it a yes/no
                // question stays consistent with a confirm-or-cancel prompt.
                if (!string.IsNullOrWhiteSpace(applyHardwareAccelerationMessage))
                    return applyHardwareAccelerationMessage;
                else
                    return "Application needs to restart to apply this changes. Do you want to continue?";
            }
            set
            {
                if (value != applyHardwareAccelerationMessage)
                {
                    applyHardwareAccelerationMessage = value;
                }
                RaisePropertyChanged("ApplyHardwareAccelerationMessage");
            }
        }

        /// <summary>
        /// First of three short status words: Valid, Invalid and Inactive. Each has its own field
        /// and notification.
        /// </summary>
        public string Valid
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(valid))
                    return valid;
                else
                    return "Valid";
            }
            set
            {
                valid = value;
                RaisePropertyChanged("Valid");
            }
        }

        /// <summary>
        /// Status word paired with Valid. Its default is simply "Invalid", not the longer
        /// "INVALID:" marker used by the ForceRes messages.
        /// </summary>
        public string Invalid
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(invalid))
                    return invalid;
                else
                    return "Invalid";
            }
            set
            {
                invalid = value;
                RaisePropertyChanged("Invalid");
            }
        }

        /// <summary>
        /// Third status word. It is stored unconditionally and notified on every assignment.
        /// </summary>
        public string Inactive
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(inactive))
                    return inactive;
                else
                    return "Inactive";
            }
            set
            {
                inactive = value;
                RaisePropertyChanged("Inactive");
            }
        }

        /// <summary>
        /// Pairs with FEAAnalysis. The two defaults read "FEA Disabled" and "FEA Enabled".
        /// </summary>
        public string FEAAnalysisDisabled
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fEAAnalysisDisabled))
                    return fEAAnalysisDisabled;
                else
                    return "FEA Disabled";
            }
            set
            {
                fEAAnalysisDisabled = value;
                RaisePropertyChanged("FEAAnalysisDisabled");
            }
        }

        /// <summary>
        /// Although the property name has no "Enabled" in it, its English default is "FEA Enabled",
        /// the on-state opposite of FEAAnalysisDisabled.
        /// </summary>
        public string FEAAnalysis
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fEAAnalysis))
                    return fEAAnalysis;
                else
                    return "FEA Enabled";
            }
            set
            {
                fEAAnalysis = value;
                RaisePropertyChanged("FEAAnalysis");
            }
        }


        /// <summary>
        /// Generic "Custom" label with no context of its own. The same text serves wherever this
        /// property is bound.
        /// </summary>
        public string Custom
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(custom))
                    return custom;
                else
                    return "Custom";
            }
            set
            {
                custom = value;
                RaisePropertyChanged("Custom");
            }
        }


        /// <summary>
        /// The backing field is named fEAReportRemarke, but the property and its notification use
        /// FEAReportRemark.
        /// </summary>
        public string FEAReportRemark
        {
            get
            {
                // The default is a long two-sentence disclaimer. Its first sentence says plate
                // stiffness against deformation is not verified, and its second says thickness
                // analysis assumes the plate does not deform under load.
                if (!string.IsNullOrWhiteSpace(fEAReportRemarke))
                    return fEAReportRemarke;
                else
                    return "Verification of a sufficiently stiff base plate in respect to base plate deformations is not performed by the TORMEREX Software, this check should be done by a design professional/engineer outside of the TORMEREX Software. The TORMEREX base plate thickness analysis is based on a proof of stresses, the base plate is assumed to not deform under load actions.";
            }
            set
            {
                fEAReportRemarke = value;
                RaisePropertyChanged("FEAReportRemark");
            }
        }
        /// <summary>
        /// Progress text shown while the heatmap loads. Its default ends with an ellipsis, like the
        /// other progress texts below.
        /// </summary>
        public string LoadingHeatmap
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadingHeatmap))
                    return loadingHeatmap;
                else
                    return "Loading Heatmap...";
            }
            set
            {
                loadingHeatmap = value;
                RaisePropertyChanged("LoadingHeatmap");
            }
        }

        public string OptimizedThicknessLoading
        {
            get
            {
                // The field is spelled optimizethicknessLoading, while the property and
                // notification use OptimizedThicknessLoading.
                if (!string.IsNullOrWhiteSpace(optimizethicknessLoading))
                    return optimizethicknessLoading;
                else
                    return "Optimizing baseplate thickness...";
            }
            set
            {
                optimizethicknessLoading = value;
                RaisePropertyChanged("OptimizedThicknessLoading");
            }
        }

        /// <summary>
        /// This setter stores the value without any change notification, so bindings see the new
        /// text only when they read it again.
        /// </summary>
        public string UnitSwitchingProcessing
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(unitSwitchingProcessing))
                    return unitSwitchingProcessing;
                else
                    return "Loading Unit Switch Changes...";
            }
            set
            {
                // Only the field changes here. Bound text stays as it was until the property is
                // read again.
                unitSwitchingProcessing = value;
            }
        }

        /// <summary>
        /// No change notification is raised here either. The text is picked up the next time it is
        /// read.
        /// </summary>
        public string FileSavingInProgress
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fileSavingInProgress))
                    return fileSavingInProgress;
                else
                    return "File saving in-progress...";
            }
            set
            {
                // Same store-only setter as UnitSwitchingProcessing and NavigatingToDisclaimer.
                fileSavingInProgress = value;
            }
        }

        /// <summary>
        /// The field name differs in spelling from the property name. The default is the generic
        /// "Loading...".
        /// </summary>
        public string NavigatingToDisclaimer
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(navigateToDiscliamerPage))
                    return navigateToDiscliamerPage;
                else
                    return "Loading...";
            }
            set
            {
                // As with the other progress texts, no notification is raised when this value is
                // stored.
                navigateToDiscliamerPage = value;
            }
        }

        /// <summary>
        /// Shown when no thinner plate is found. It is a single complete sentence, separate from
        /// the three-piece prompt below.
        /// </summary>
        public string OptimizethicknessMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(optimizethicknessMessage))
                    return optimizethicknessMessage;
                else
                    return "The current base plate thickness is already optimized.";
            }
            set
            {
                optimizethicknessMessage = value;
                RaisePropertyChanged("OptimizethicknessMessage");
            }
        }
        /// <summary>
        /// This text is the first of three pieces joined into one sentence, followed by the
        /// thickness values between them. The trailing space here, and the leading space and comma
        /// in CurrentBasePlateCheck, separate the pieces. A translation should keep this spacing. A
        /// translation that is only spaces counts as unset.
        /// </summary>
        public string CurrentThickness
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(currentThickness))
                    return currentThickness;
                else
                    return "Current Thickness is ";
            }
            set
            {
                currentThickness = value;
                RaisePropertyChanged("CurrentThickness");
            }
        }
        /// <summary>
        /// This is the middle piece of the optimization prompt. It sits between the current
        /// thickness and the optimized thickness.
        /// </summary>
        public string CurrentBasePlateCheck
        {
            // With the three defaults joined around a current value of 12 and an optimized value
            // of 10, the result reads "Current Thickness is 12 , optimized thickness for the
            // current base plate is 10. Would you like to proceed with the change?". The space
            // before the comma appears in that output.
            get
            {
                if (!string.IsNullOrWhiteSpace(currentBasePlateCheck))
                    return currentBasePlateCheck;
                else
                    return " , optimized thickness for the current base plate is ";
            }
            set
            {
                // Each of the three pieces is stored and notified on its own. Changing one leaves
                // the other two, and their fallbacks, untouched.
                currentBasePlateCheck = value;
                RaisePropertyChanged("CurrentBasePlateCheck");
            }
        }
        /// <summary>
        /// This is the closing piece of the optimization prompt. It starts with a period to end the
        /// sentence after the optimized value.
        /// </summary>
        public string ThicknessCheck
        {
            get
            {
                // The check looks at the whole string. A translation such as "." counts as set and
                // replaces the full closing question.
                if (!string.IsNullOrWhiteSpace(thicknessCheck))
                    return thicknessCheck;
                else
                    return ". Would you like to proceed with the change?";
            }
            set
            {
                thicknessCheck = value;
                RaisePropertyChanged("ThicknessCheck");
            }
        }

        public string MaterialEditbutton
        {
            get
            {
                // The field is materialEditButton with a capital B, while the property and
                // notification name use MaterialEditbutton.
                if (!string.IsNullOrWhiteSpace(materialEditButton))
                    return materialEditButton;
                else
                    return "Edit material properties for the base plate.";
            }
            set
            {
                materialEditButton = value;
                RaisePropertyChanged("MaterialEditbutton");
            }
        }

        /// <summary>
        /// First of the material tooltips. The others cover yield strength, elastic modulus, safety
        /// factor and Poisson's ratio, and each pairs with a label property below.
        /// </summary>
        public string MaterialTooltip
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(materialTooltip))
                    return materialTooltip;
                else
                    return "Select a material specification for the base plate.";
            }
            set
            {
                materialTooltip = value;
                RaisePropertyChanged("MaterialTooltip");
            }
        }

        public string YieldStrengthTooltip
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(yieldStrengthTooltip))
                    return yieldStrengthTooltip;
                else
                    return "Define a yield strength for the base plate.";
            }
            set
            {
                yieldStrengthTooltip = value;
                RaisePropertyChanged("YieldStrengthTooltip");
            }
        }

        public string ElasticModulusTooltip
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(elasticModulusTooltip))
                    return elasticModulusTooltip;
                else
                    return "Define an elastic modulus for the base plate.";
            }
            set
            {
                elasticModulusTooltip = value;
                RaisePropertyChanged("ElasticModulusTooltip");
            }
        }

        /// <summary>
        /// The default says the factor reduces material yield strength. It is tooltip wording only,
        /// and no such reduction takes place in this property.
        /// </summary>
        public string SafetyFactorTooltip
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(safetyFactorTooltip))
                    return safetyFactorTooltip;
                else
                    return "Define a safety factor to reduce material yield strength.";
            }
            set
            {
                safetyFactorTooltip = value;
                RaisePropertyChanged("SafetyFactorTooltip");
            }
        }

        /// <summary>
        /// The English default uses a backtick in "Poisson`s", while the PoissonsRatio label uses
        /// an apostrophe.
        /// </summary>
        public string PoissonsRatioTooltip
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(poissonsRatioTooltip))
                    return poissonsRatioTooltip;
                else
                    return "Define a Poisson`s Ratio for the base plate.";
            }
            set
            {
                poissonsRatioTooltip = value;
                RaisePropertyChanged("PoissonsRatioTooltip");
            }
        }

        /// <summary>
        /// Tooltip for the Optimizebutton label. Its default describes running FEA for all
        /// user-defined plate criteria to find a fully utilized thickness.
        /// </summary>
        public string OptimizebuttonTooltip
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(optimizebuttonTooltip))
                    return optimizebuttonTooltip;
                else
                    return "Optimize Thickness will run the FEA calculations for all the user defined criteria set for the base plate (material, thickness, etc.) and determine a thickness that results in a fully utilized base plate.";
            }
            set
            {
                optimizebuttonTooltip = value;
                RaisePropertyChanged("OptimizebuttonTooltip");
            }
        }

        /// <summary>
        /// The English default is all capitals, like the ANALYZE label. A translation is returned
        /// with whatever casing it has.
        /// </summary>
        public string Optimizebutton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(optimizebutton))
                    return optimizebutton;
                else
                    return "OPTIMIZE";
            }
            set
            {
                optimizebutton = value;
                RaisePropertyChanged("Optimizebutton");
            }
        }

        /// <summary>
        /// Tooltip for the stress check action. Its default says FEA runs for the plate criteria
        /// and a stress heatmap is generated.
        /// </summary>
        public string HeatmenuTooltip
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(heatmenuTooltip))
                    return heatmenuTooltip;
                else
                    return "The stress check button will run the FEA calculations for all the user defined criteria set for the base plate (material, thickness, etc.) and generate a stress heatmap.";
            }
            set
            {
                heatmenuTooltip = value;
                RaisePropertyChanged("HeatmenuTooltip");
            }
        }

        /// <summary>
        /// YieldStrength and YieldStress are separate labels with separate fields. Translating one
        /// leaves the other unchanged.
        /// </summary>
        public string YieldStrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(yieldStrength))
                    return yieldStrength;
                else
                    return "Yield Strength";
            }
            set
            {
                yieldStrength = value;
                RaisePropertyChanged("YieldStrength");
            }
        }

        public string StressCheck
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(stressCheck))
                    return stressCheck;
                else
                    return "Stress Check";
            }
            set
            {
                stressCheck = value;
                RaisePropertyChanged("StressCheck");
            }
        }

        public string YieldStress
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(yieldStress))
                    return yieldStress;
                else
                    return "Yield Stress";
            }
            set
            {
                yieldStress = value;
                RaisePropertyChanged("YieldStress");
            }
        }

        public string ElasticModulus
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(elasticModulus))
                    return elasticModulus;
                else
                    return "Elastic Modulus";
            }
            set
            {
                elasticModulus = value;
                RaisePropertyChanged("ElasticModulus");
            }
        }

        public string PoissonsRatio
        {
            get
            {
                // This default uses a straight apostrophe, unlike the backtick in
                // PoissonsRatioTooltip.
                if (!string.IsNullOrWhiteSpace(poissonsRatio))
                    return poissonsRatio;
                else
                    return "Poisson's Ratio";
            }
            set
            {
                poissonsRatio = value;
                RaisePropertyChanged("PoissonsRatio");
            }
        }

        public string SafetyFactor
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(safetyFactor))
                    return safetyFactor;
                else
                    return "Safety Factor";
            }
            set
            {
                safetyFactor = value;
                RaisePropertyChanged("SafetyFactor");
            }
        }

        /// <summary>
        /// Shares its English default with FEAMaxStressIndicator but is stored and notified under
        /// its own name.
        /// </summary>
        public string MaxStress
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(maxStress))
                    return maxStress;
                else
                    return "Max Stress";
            }
            set
            {
                maxStress = value;
                RaisePropertyChanged("MaxStress");
            }
        }


        /// <summary>
        /// The base plate labels from here to PlateAnalysis each follow the plain pattern: an
        /// unconditional store followed by a notification.
        /// </summary>
        public string BasePlateThickness
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(basePlateThickness))
                    return basePlateThickness;
                else
                    return "Base Plate Thickness";
            }
            set
            {
                basePlateThickness = value;
                RaisePropertyChanged("BasePlateThickness");
            }
        }

        public string BasePlateUtilization
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(basePlateUtilization))
                    return basePlateUtilization;
                else
                    return "Base Plate Utilization";
            }
            set
            {
                basePlateUtilization = value;
                RaisePropertyChanged("BasePlateUtilization");
            }
        }

        public string BasePlateAnalysis
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(basePlateAnalysis))
                    return basePlateAnalysis;
                else
                    return "Base Plate Analysis";
            }
            set
            {
                basePlateAnalysis = value;
                RaisePropertyChanged("BasePlateAnalysis");
            }
        }

        /// <summary>
        /// Shorter label than BasePlateAnalysis, with its own field and default.
        /// </summary>
        public string PlateAnalysis
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(plateAnalysis))
                    return plateAnalysis;
                else
                    return "Plate Analysis";
            }
            set
            {
                plateAnalysis = value;
                RaisePropertyChanged("PlateAnalysis");
            }
        }

        public string StressDistribution
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(stressDistribution))
                    return stressDistribution;
                else
                    return "Stress Distribution";
            }
            set
            {
                stressDistribution = value;
                RaisePropertyChanged("StressDistribution");
            }
        }

        public string Analyze
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(analyze))
                    return analyze;
                else
                    return "ANALYZE";
            }
            set
            {
                analyze = value;
                RaisePropertyChanged("Analyze");
            }
        }

        /// <summary>
        /// The property name is spelled StressAnalayzeErrorMessage, while the field is
        /// stressanalyzeErrorMessage. Bindings use the property spelling.
        /// </summary>
        public string StressAnalayzeErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(stressanalyzeErrorMessage))
                    return stressanalyzeErrorMessage;
                else
                    return "Stress Analysis cannot be calculated for the provided design.";
            }
            set
            {
                stressanalyzeErrorMessage = value;
                RaisePropertyChanged("StressAnalayzeErrorMessage");
            }
        }

        /// <summary>
        /// The Poisson's ratio and elastic modulus FEA messages share the same generic English
        /// default.
        /// </summary>
        public string ErrorMessageListFEAPoissonsRatio
        {
            get
            {
                // The generic default gives no reason. Only a translation can make this message
                // specific to Poisson's ratio.
                if (!string.IsNullOrWhiteSpace(errormessagelistFEAPoissonsRatio))
                    return errormessagelistFEAPoissonsRatio;
                else
                    return "FEA Error Message";
            }
            set
            {
                errormessagelistFEAPoissonsRatio = value;
                RaisePropertyChanged("ErrorMessageListFEAPoissonsRatio");
            }
        }

        public string ErrorMessageListFEAElasticModulus
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(errormessagelistFEAElasticModulus))
                    return errormessagelistFEAElasticModulus;
                else
                    return "FEA Error Message";
            }
            set
            {
                errormessagelistFEAElasticModulus = value;
                RaisePropertyChanged("ErrorMessageListFEAElasticModulus");
            }
        }

        /// <summary>
        /// Despite the general name, the English default names one specific case: the profile lying
        /// outside the base plate.
        /// </summary>
        public string ErrormessagefromFEA
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(errormessagefromFEA))
                    return errormessagefromFEA;
                else
                    return "The profile is outside of the base plate.";
            }
            set
            {
                errormessagefromFEA = value;
                RaisePropertyChanged("ErrormessagefromFEA");
            }
        }
        /// <summary>
        /// The default ties custom plate shapes to the anchor type, as EmbeddedPlateWarning does
        /// for headed studs.
        /// </summary>
        public string BaseplateeditorStudTooltip
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(baseplateeditorStudTooltip))
                    return baseplateeditorStudTooltip;
                else
                    return "Custom base plate shapes are not permitted for the selected anchor type.";
            }
            set
            {
                baseplateeditorStudTooltip = value;
                RaisePropertyChanged("BaseplateeditorStudTooltip");
            }
        }

        /// <summary>
        /// Its default asks the user to submit a crash report. It is stored with the same
        /// guard-then-notify pattern as the help texts.
        /// </summary>
        public string ErrorInLoading3D
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(errorInLoading3D))
                    return errorInLoading3D;
                else
                    return "3D model has failed to load properly, please submit a crash report.";
            }
            set
            {
                if (value != errorInLoading3D)
                {
                    errorInLoading3D = value;
                }
                RaisePropertyChanged("ErrorInLoading3D");
            }
        }
        /// <summary>
        /// The text is a format string. {0} is the lower bound and {1} the upper bound. Both
        /// placeholders must survive translation for string.Format to succeed. For example, 0 and
        /// 10 give "Value should be greater than 0 and less than 10". The setter raises no change
        /// notification.
        /// </summary>
        public string ProfileLocationInputLimitErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(profileLocationInputLimitErrorMessage))
                    return profileLocationInputLimitErrorMessage;
                else
                    return "Value should be greater than {0} and less than {1}";
            }
            set
            {
                // No notification is raised, so a validation message already on screen keeps its
                // old pattern until the property is read again.
                profileLocationInputLimitErrorMessage = value;
            }
        }

        /// <summary>
        /// The text is a format string with one placeholder, {0}, for the upper limit. For example,
        /// 5 gives "Value should be less than 5". The setter raises no notification.
        /// </summary>
        public string CGzInputLimitErrorMessage
        {
            // If formatted with one argument, a translation that adds {1} makes string.Format
            // throw FormatException. A translation that drops {0} just omits the number.
            get
            {
                if (!string.IsNullOrWhiteSpace(cGzInputLimitErrorMessage))
                    return cGzInputLimitErrorMessage;
                else
                    return "Value should be less than {0}";
            }
            set
            {
                cGzInputLimitErrorMessage = value;
            }
        }
        /// <summary>
        /// The English default is lowercase "ke".
        /// </summary>
        public string Ke
        {
            // The stored text can be any casing. Only an all-whitespace or null value brings back
            // the lowercase default.
            get
            {
                if (!string.IsNullOrWhiteSpace(ke))
                    return ke;
                else
                    return "ke";
            }
            set
            {
                if (value != ke)
                {
                    ke = value;
                }
                RaisePropertyChanged("Ke");
            }
        }

        /// <summary>
        /// The warning states that the base plate geometry is reset to the default rectangle. The
        /// text only asks the user to confirm; the reset itself happens elsewhere.
        /// </summary>
        public string EmbeddedPlateWarning
        {
            // The prompt ends with a question, so a translation that keeps it a yes/no question
            // matches a confirm-or-cancel choice.
            get
            {
                if (!string.IsNullOrWhiteSpace(embeddedPlateWarning))
                    return embeddedPlateWarning;
                else
                    return "Selection of AWS Headed Stud anchor will reset your baseplate geometry to the default rectangle, Do you want to continue?";
            }
            set
            {
                if (value != embeddedPlateWarning)
                {
                    embeddedPlateWarning = value;
                }
                RaisePropertyChanged("EmbeddedPlateWarning");
            }
        }

        /// <summary>
        /// Label for the grid size input. Its range message is ValidateGridSizeMessageFor2DEditor.
        /// </summary>
        public string GridSize
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(gridSize))
                    return gridSize;
                else
                    return "Grid Size";
            }
            set
            {
                gridSize = value;
                RaisePropertyChanged("GridSize");
            }
        }

        /// <summary>
        /// The default is one sentence with a comma splice and a capital "Please". It is returned
        /// exactly as written when no translation is set.
        /// </summary>
        public string DiscontinuedAnchorErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(discontinuedAnchorErrorMessage))
                    return discontinuedAnchorErrorMessage;
                else
                    return "Selected Anchor is discontinued, Please select the active anchor";
            }
            set
            {
                discontinuedAnchorErrorMessage = value;
                RaisePropertyChanged("DiscontinuedAnchorErrorMessage");
            }
        }
        /// <summary>
        /// The backing field carries an underscore prefix, unlike the others. {0} and {1} are the
        /// lower and upper grid size bounds. For example, 1 and 50 give "Grid Size should be
        /// between 1 and 50".
        /// </summary>
        public string ValidateGridSizeMessageFor2DEditor
        {
            get
            {
                // The same placeholder rule applies here as for the other two-value limit texts.
                // {0} comes before {1} in the English wording.
                if (!string.IsNullOrWhiteSpace(_validateGridSizeMessageFor2DEditor))
                    return _validateGridSizeMessageFor2DEditor;
                else
                    return "Grid Size should be between {0} and {1}";
            }
            set
            {
                _validateGridSizeMessageFor2DEditor = value;
                RaisePropertyChanged("ValidateGridSizeMessageFor2DEditor");
            }
        }

        public string ProfileDimentions
        {
            // The property and field spell "Dimentions", while the English default reads "Profile
            // Dimensions".
            get
            {
                if (!string.IsNullOrWhiteSpace(profileDimentions))
                    return profileDimentions;
                else
                    return "Profile Dimensions";
            }
            set
            {
                if (value != profileDimentions)
                {
                    profileDimentions = value;
                }
                RaisePropertyChanged("ProfileDimentions");
            }
        }

        /// <summary>
        /// {0} is the short-term value and {1} its limit. A translation must keep both
        /// placeholders.
        /// </summary>
        public string ShortTermLimitErrorMessage
        {
            get
            {
                // With 120 and 100 as arguments, the default formats to "Short Term 120 exceeds
                // limit 100".
                if (!string.IsNullOrWhiteSpace(shortTermLimitErrorMessage))
                    return shortTermLimitErrorMessage;
                else
                    return "Short Term {0} exceeds limit {1}";
            }
            set
            {
                shortTermLimitErrorMessage = value;
                RaisePropertyChanged("ShortTermLimitErrorMessage");
            }
        }

        /// <summary>
        /// {0} is the long-term value and {1} its limit. Both placeholders must remain in any
        /// translation.
        /// </summary>
        public string LongTermLimitErrorMessage
        {
            get
            {
                // With 80 and 60 as arguments, the default formats to "Long Term 80 exceeds limit
                // 60".
                if (!string.IsNullOrWhiteSpace(longTermLimitErrorMessage))
                    return longTermLimitErrorMessage;
                else
                    return "Long Term {0} exceeds limit {1}";
            }
            set
            {
                longTermLimitErrorMessage = value;
                RaisePropertyChanged("LongTermLimitErrorMessage");
            }
        }

        /// <summary>
        /// The default capitalizes "OutLines" as in the property name. A translation may use any
        /// casing.
        /// </summary>
        public string MeshOutLines
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(meshOutLines))
                    return meshOutLines;
                else
                    return "Mesh OutLines";
            }
            set
            {
                if (value != meshOutLines)
                {
                    meshOutLines = value;
                }
                RaisePropertyChanged("MeshOutLines");
            }
        }
        public string FEAAnalysisOnYieldStrength
        {
            get
            {
                // The English default writes "YieldStrength" as one word, unlike the "Yield
                // Strength" label.
                if (!string.IsNullOrWhiteSpace(fEAAnalysisOnYieldStrength))
                    return fEAAnalysisOnYieldStrength;
                else
                    return "FEA Analysis On YieldStrength";
            }
            set
            {
                if (value != fEAAnalysisOnYieldStrength)
                {
                    fEAAnalysisOnYieldStrength = value;
                }
                RaisePropertyChanged("FEAAnalysisOnYieldStrength");
            }
        }
        /// <summary>
        /// The English default matches MaxStress, but this text is stored and translated
        /// separately.
        /// </summary>
        public string FEAMaxStressIndicator
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fEAMaxStressIndicator))
                    return fEAMaxStressIndicator;
                else
                    return "Max Stress";
            }
            set
            {
                // The guard skips an equal write, but RaisePropertyChanged below still runs on
                // every assignment, as in the other guarded setters.
                if (value != fEAMaxStressIndicator)
                {
                    fEAMaxStressIndicator = value;
                }
                RaisePropertyChanged("FEAMaxStressIndicator");
            }
        }
    }
}
