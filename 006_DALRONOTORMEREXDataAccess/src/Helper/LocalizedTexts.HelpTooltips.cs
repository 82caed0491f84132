/*
 * Supplies English fallback captions and help texts as string properties of LocalizedTexts, so
 * anything that reads them gets readable text even when no translated value has been assigned.
 * Each property reads its own backing field and returns it only when it holds at least one
 * non-whitespace character. Null, empty or whitespace-only values make the getter return a
 * hard-coded English sentence instead. Each setter stores the new value only when its contents
 * differ from the stored one, then calls RaisePropertyChanged with the property's name whether or
 * not anything changed. No two properties share a field, so they can be assigned in any order and
 * independently of one another.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// Caption for the report's overall pass message. A read of this property never yields null
        /// or blank text, because unusable content is replaced by the English sentence below, so
        /// callers need no null or empty check before displaying it.
        /// </summary>
        public string AnchorDesignReports
        {
            // Worked example: with the field null the check fails and the English sentence is
            // returned. After assigning a translated sentence, that sentence comes back instead.
            // After assigning "   " (three spaces) the English sentence wins again, because
            // whitespace-only text counts as missing.
            get
            {
                // IsNullOrWhiteSpace treats null, the empty string and strings made only of
                // whitespace characters such as spaces, tabs or line breaks alike, so all three
                // take the fallback branch.
                if (!string.IsNullOrWhiteSpace(anchordesignreports))
                {
                    return anchordesignreports;
                }
                else
                {
                    // The fallback lives in the getter, not in the field, so the field stays null
                    // until something is assigned, and clearing the field later brings this text
                    // back.
                    return "ANCHOR DESIGN CRITERIA IS SATISFIED";
                }
            }
            // Any string is accepted, including null and whitespace. Nothing is trimmed or
            // validated here; such values are kept in the field but hidden by the getter's
            // fallback.
            set
            {
                // String inequality in C# compares contents ordinally and case-sensitively.
                // Assigning "anchor design criteria is satisfied" therefore replaces a stored
                // upper-case value, while assigning an identical string, even as a separate
                // instance, leaves the field as it is.
                if (value != anchordesignreports)
                {
                    anchordesignreports = value;
                }
                // The notification sits outside the if, so it fires on every assignment, including
                // when the value was equal and nothing changed; assigning the same text twice
                // raises it twice. The name is a string literal and has to be edited by hand if
                // the property is renamed.
                RaisePropertyChanged("AnchorDesignReports");
            }
        }
        /// <summary>
        /// Heading text for the shear-loading part of the design proof. The backing field is named
        /// differently from the property; the literal sent with the change notification follows the
        /// property name, not the field.
        /// </summary>
        public string DesignProofShearLoadingReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(designProofshearReports))
                {
                    return designProofshearReports;
                }
                else
                {
                    // Short fallback label. Any assigned translation replaces it as soon as the
                    // translation contains at least one non-whitespace character.
                    return "Design Proof Shear Loading";
                }
            }
            set
            {
                if (value != designProofshearReports)
                {
                    designProofshearReports = value;
                }
                // Raised even when the setter left the field unchanged, so listeners cannot take
                // the notification as proof that the text is different.
                RaisePropertyChanged("DesignProofShearLoadingReports");
            }
        }

        /// <summary>
        /// Short report label, held in a field of its own and shown only when that field has a
        /// non-whitespace character.
        /// </summary>
        public string ControlsReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(controlsreports))
                {
                    return controlsreports;
                }
                else
                {
                    // Assigning "Controls" explicitly stores it in the field; the getter then
                    // returns the stored copy, which reads the same as this default.
                    return "Controls";
                }
            }
            set
            {
                if (value != controlsreports)
                {
                    controlsreports = value;
                }
                // Setting null is the way to return this label to its English default; the
                // notification still fires, so anything listening re-reads the getter and picks up
                // the fallback.
                RaisePropertyChanged("ControlsReports");
            }
        }
        /// <summary>
        /// Report label similar in wording to ControlsReports but kept in a separate field, so
        /// assigning one never affects the other.
        /// </summary>
        public string ControllingReports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(controllingreports))
                {
                    return controllingreports;
                }
                else
                {
                    // Fallback used until a non-blank value is assigned to the property.
                    return "Controlling";
                }
            }
            set
            {
                if (value != controllingreports)
                {
                    controllingreports = value;
                }
                // Fires even if the assigned text equals the stored text, for example when
                // "Controlling" is set twice in a row.
                RaisePropertyChanged("ControllingReports");
            }
        }
        /// <summary>
        /// Returns a message pattern with a {0} placeholder rather than a finished sentence; the
        /// value for the slot has to be supplied by whatever code formats it.
        /// </summary>
        public string StandoffConditionWithClamping
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(standoffConditionWithClamping))
                {
                    return standoffConditionWithClamping;
                }
                else
                {
                    // If passed to string.Format with one argument, say 1.5, this yields "Standoff
                    // distance should be greater than or equal to 1.5". A translation should keep
                    // the {0} token; with one argument, a token such as {1} makes string.Format
                    // throw FormatException.
                    return "Standoff distance should be greater than or equal to {0}";
                }
            }
            set
            {
                if (value != standoffConditionWithClamping)
                {
                    standoffConditionWithClamping = value;
                }
                // The literal matches the property name exactly, including case, because listeners
                // receive this string as the name of the changed property.
                RaisePropertyChanged("StandoffConditionWithClamping");
            }
        }
        /// <summary>
        /// Companion message to StandoffConditionWithClamping, with its own field and the same
        /// single {0} placeholder.
        /// </summary>
        public string StandoffConditionOversized
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(standoffConditionOversized))
                {
                    return standoffConditionOversized;
                }
                else
                {
                    // A format pattern, not a final message: the placeholder stays as the literal
                    // text {0} unless the caller formats it.
                    return "Standoff distance should be equal to {0}";
                }
            }
            set
            {
                if (value != standoffConditionOversized)
                {
                    standoffConditionOversized = value;
                }
                // Notification runs after the optional store, so a listener that reads the
                // property in response already sees the new value or its fallback.
                RaisePropertyChanged("StandoffConditionOversized");
            }
        }

        /// <summary>
        /// Help text for the base-material type selection. Every Help property below follows the
        /// same pattern: fallback on blank, store on change, notify on every set.
        /// </summary>
        public string HelpMaterialType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMaterialType))
                {
                    return helpMaterialType;
                }
                else
                {
                    // Returned unchanged while the field is null, empty or whitespace-only.
                    return "The Type field defines the design of the base material aggregate composition and densities.";
                }
            }
            set
            {
                if (value != helpMaterialType)
                {
                    helpMaterialType = value;
                }
                RaisePropertyChanged("HelpMaterialType");
            }
        }
        /// <summary>
        /// Help text for the concrete strength input. It is independent of HelpBasePlateStrength
        /// and HelpMasonryStrength, each of which has its own field and fallback.
        /// </summary>
        public string HelpMaterialStrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMaterialStrength))
                {
                    return helpMaterialStrength;
                }
                else
                {
                    // English default describing the compressive cylinder strength field.
                    return "The Strength field defines the design value for the concrete compressive cylinder strength.";
                }
            }
            set
            {
                if (value != helpMaterialStrength)
                {
                    helpMaterialStrength = value;
                }
                RaisePropertyChanged("HelpMaterialStrength");
            }
        }
        /// <summary>
        /// Help text about the cracking assumption for the base material. HelpHoleConditionsState
        /// is a separate property with a different default despite the similar name.
        /// </summary>
        public string HelpMaterialState
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMaterialState))
                {
                    return helpMaterialState;
                }
                else
                {
                    // Fallback used until a non-blank value is assigned.
                    return "The State field defines the design assumption about the concrete state during service loading (cracking).";
                }
            }
            set
            {
                if (value != helpMaterialState)
                {
                    helpMaterialState = value;
                }
                RaisePropertyChanged("HelpMaterialState");
            }
        }
        /// <summary>
        /// Help text for the supplementary-reinforcement toggle that concerns splitting.
        /// </summary>
        public string HelpReinforcementSplittingToggle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpReinforcementSplittingToggle))
                {
                    return helpReinforcementSplittingToggle;
                }
                else
                {
                    return "The Supplemental toggle defines if the design has additional supplementary reinforcement to control splitting.";
                }
            }
            set
            {
                // Compared by content, so a freshly built string with the same characters counts
                // as equal and the stored value is kept.
                if (value != helpReinforcementSplittingToggle)
                {
                    helpReinforcementSplittingToggle = value;
                }
                RaisePropertyChanged("HelpReinforcementSplittingToggle");
            }
        }
        /// <summary>
        /// Help text for supplementary reinforcement against edge breakout in shear, distinct from
        /// the splitting toggle above.
        /// </summary>
        public string HelpReinforcementEdge
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpReinforcementEdge))
                {
                    return helpReinforcementEdge;
                }
                else
                {
                    // Single-sentence default returned whenever the stored value is blank.
                    return "The Edge field defines if the design has additional supplementary reinforcement to control edge breakout in shear loading.";
                }
            }
            set
            {
                if (value != helpReinforcementEdge)
                {
                    helpReinforcementEdge = value;
                }
                RaisePropertyChanged("HelpReinforcementEdge");
            }
        }
        /// <summary>
        /// Help text for the anchor-reinforcement toggle under tension; the shear counterpart is
        /// HelpReinforcementAnchorShearToggle.
        /// </summary>
        public string HelpReinforcementAnchorTensionToggle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpReinforcementAnchorTensionToggle))
                {
                    return helpReinforcementAnchorTensionToggle;
                }
                else
                {
                    // English default used until a translated value is assigned.
                    return "The Anchor Tension toggle defines if the design has enough anchor reinforcement to preclude tension breakout failure.";
                }
            }
            set
            {
                if (value != helpReinforcementAnchorTensionToggle)
                {
                    helpReinforcementAnchorTensionToggle = value;
                }
                RaisePropertyChanged("HelpReinforcementAnchorTensionToggle");
            }
        }
        /// <summary>
        /// The property name carries underscores around the N while its field does not; only the
        /// property name is visible to readers and to the notification.
        /// </summary>
        public string HelpReinforcementBreakout_N_Toggle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpReinforcementBreakoutNToggle))
                {
                    return helpReinforcementBreakoutNToggle;
                }
                else
                {
                    // The default calls this the Spacing Tension toggle even though the property
                    // name speaks of breakout; the name and the text can be changed independently.
                    return "The Spacing Tension toggle defines if the design has additional anchor reinforcement within the concrete breakout cone in tension.";
                }
            }
            set
            {
                if (value != helpReinforcementBreakoutNToggle)
                {
                    helpReinforcementBreakoutNToggle = value;
                }
                // The literal keeps the underscores of HelpReinforcementBreakout_N_Toggle; writing
                // the field's spelling here would send a name that does not match this property.
                RaisePropertyChanged("HelpReinforcementBreakout_N_Toggle");
            }
        }
        /// <summary>
        /// Help text for the anchor-reinforcement toggle under shear, paired with the tension
        /// property above.
        /// </summary>
        public string HelpReinforcementAnchorShearToggle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpReinforcementAnchorShearToggle))
                {
                    return helpReinforcementAnchorShearToggle;
                }
                else
                {
                    // Default returned while the field is null, empty or whitespace-only.
                    return "The Anchor Shear toggle defines if the design has enough anchor reinforcement to preclude shear breakout failure.";
                }
            }
            set
            {
                if (value != helpReinforcementAnchorShearToggle)
                {
                    helpReinforcementAnchorShearToggle = value;
                }
                // Raised on every assignment, equal or not.
                RaisePropertyChanged("HelpReinforcementAnchorShearToggle");
            }
        }
        /// <summary>
        /// Despite its generic name, this property's default concerns corner reinforcement and the
        /// basic shear breakout calculation for welded headed studs.
        /// </summary>
        public string HelpReinforcementToggle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpReinforcementToggle))
                {
                    return helpReinforcementToggle;
                }
                else
                {
                    // English fallback; assigning a translation overrides it without altering this
                    // literal.
                    return "Corner reinforcement toggle affects the basic shear concrete breakout calculations for cast-in place headed studs welded to the base plate.";
                }
            }
            set
            {
                if (value != helpReinforcementToggle)
                {
                    helpReinforcementToggle = value;
                }
                RaisePropertyChanged("HelpReinforcementToggle");
            }
        }
        /// <summary>
        /// Shear counterpart of HelpReinforcementBreakout_N_Toggle, with the same underscore
        /// naming.
        /// </summary>
        public string HelpReinforcementBreakout_V_Toggle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpReinforcementBreakoutVToggle))
                {
                    return helpReinforcementBreakoutVToggle;
                }
                else
                {
                    // The default calls this the Spacing Shear toggle, mirroring the Spacing
                    // Tension wording of the N variant.
                    return "The Spacing Shear toggle defines if the design has additional anchor reinforcement within the concrete breakout cone in shear.";
                }
            }
            set
            {
                if (value != helpReinforcementBreakoutVToggle)
                {
                    helpReinforcementBreakoutVToggle = value;
                }
                // Literal must keep the _V_ underscores to match the property name.
                RaisePropertyChanged("HelpReinforcementBreakout_V_Toggle");
            }
        }
        /// <summary>
        /// Help text for the short-term temperature limit. HelpResultantLoadingFactorShortTerm is a
        /// different property with an unrelated default.
        /// </summary>
        public string HelpEnvironmentalShortTerm
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpEnvironmentalShortTerm))
                {
                    return helpEnvironmentalShortTerm;
                }
                else
                {
                    // The default ends with a closing parenthesis and no period; whatever text is
                    // assigned is returned verbatim, without adding punctuation.
                    return "The Short-Term field defines the maximum elevated concrete temperatures that occur over brief intervals during service conditions (e.g. diurnal cycling)";
                }
            }
            set
            {
                if (value != helpEnvironmentalShortTerm)
                {
                    helpEnvironmentalShortTerm = value;
                }
                RaisePropertyChanged("HelpEnvironmentalShortTerm");
            }
        }
        /// <summary>
        /// Long-term temperature counterpart of HelpEnvironmentalShortTerm, held in its own field.
        /// </summary>
        public string HelpEnvironmentalLongTerm
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpEnvironmentalLongTerm))
                {
                    return helpEnvironmentalLongTerm;
                }
                else
                {
                    // Fallback returned when nothing non-blank has been stored.
                    return "The Long-Term field defines the maximum elevated concrete temperatures that occur over extended intervals during service conditions. (e.g. two or more weeks)";
                }
            }
            set
            {
                if (value != helpEnvironmentalLongTerm)
                {
                    helpEnvironmentalLongTerm = value;
                }
                RaisePropertyChanged("HelpEnvironmentalLongTerm");
            }
        }
        /// <summary>
        /// Help text for the drilling-method selection.
        /// </summary>
        public string HelpHoleConditionsMethod
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpHoleConditionsMethod))
                {
                    return helpHoleConditionsMethod;
                }
                else
                {
                    // English default used until a translation is assigned.
                    return "The Method field defines the drilling methodology used to form the hole which influences the anchor performance.";
                }
            }
            set
            {
                if (value != helpHoleConditionsMethod)
                {
                    helpHoleConditionsMethod = value;
                }
                RaisePropertyChanged("HelpHoleConditionsMethod");
            }
        }
        /// <summary>
        /// Help text for the installation-direction selection.
        /// </summary>
        public string HelpHoleConditionsDirection
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpHoleConditionsDirection))
                {
                    return helpHoleConditionsDirection;
                }
                else
                {
                    // Default returned while the field is blank.
                    return "The Direction field defines the direction in which the anchor will be installed.";
                }
            }
            set
            {
                if (value != helpHoleConditionsDirection)
                {
                    helpHoleConditionsDirection = value;
                }
                RaisePropertyChanged("HelpHoleConditionsDirection");
            }
        }
        /// <summary>
        /// Help text for the hole-condition state, which concerns moisture during installation
        /// rather than cracking.
        /// </summary>
        public string HelpHoleConditionsState
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpHoleConditionsState))
                {
                    return helpHoleConditionsState;
                }
                else
                {
                    // Longer default; assigned replacements are not length-checked, so very long
                    // translations are returned as given.
                    return "The State field defines the conditions during which anchor installation will occur and considers adverse effects on the bond strength due to the moisture level of the base material.";
                }
            }
            set
            {
                if (value != helpHoleConditionsState)
                {
                    helpHoleConditionsState = value;
                }
                RaisePropertyChanged("HelpHoleConditionsState");
            }
        }
        /// <summary>
        /// Help text for the closely-spaced toggle.
        /// </summary>
        public string HelpHoleConditionsCloselySpacedToggle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpHoleConditionsCloselySpacedToggle))
                {
                    return helpHoleConditionsCloselySpacedToggle;
                }
                else
                {
                    // Fallback returned while the stored value is blank.
                    return "The Closely Spaced toggle runs an additional calculation check to determine if an increasing factor can be applied to the bond strength capacity.";
                }
            }
            set
            {
                if (value != helpHoleConditionsCloselySpacedToggle)
                {
                    helpHoleConditionsCloselySpacedToggle = value;
                }
                RaisePropertyChanged("HelpHoleConditionsCloselySpacedToggle");
            }
        }
        /// <summary>
        /// Help text for the reduced-torque toggle.
        /// </summary>
        public string HelpReducedTorque
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpReducedTorque))
                {
                    return helpReducedTorque;
                }
                else
                {
                    // The default holds two sentences in one literal, separated by two spaces;
                    // assigned text is likewise returned exactly as stored, with no trimming or
                    // re-spacing.
                    return "The Reduced Torque toggle allows adhesive anchor edge distances less than five anchor diameters.  The maximum installation torque must be reduced in accordance with the product Evaluation Service Report for edge distances less than five anchor diameters.";
                }
            }
            set
            {
                if (value != helpReducedTorque)
                {
                    helpReducedTorque = value;
                }
                RaisePropertyChanged("HelpReducedTorque");
            }
        }
        /// <summary>
        /// Help text for the base-material shape selection; HelpBasePlateShape and
        /// HelpSteelProfileShape are separate properties.
        /// </summary>
        public string HelpMaterialShape
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMaterialShape))
                {
                    return helpMaterialShape;
                }
                else
                {
                    // English default used until a non-blank value is assigned.
                    return "The shape field defines the geometric shape of the base material.";
                }
            }
            set
            {
                if (value != helpMaterialShape)
                {
                    helpMaterialShape = value;
                }
                RaisePropertyChanged("HelpMaterialShape");
            }
        }
        /// <summary>
        /// Help text for the base-material thickness, measured as depth from the mounting surface
        /// per the default text.
        /// </summary>
        public string HelpMaterialThickness
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMaterialThickness))
                {
                    return helpMaterialThickness;
                }
                else
                {
                    // Returned while the field is null, empty or whitespace-only.
                    return "The Thickness field defines the distance as a depth from the mounting surface to the opposite surface of the base material member.";
                }
            }
            set
            {
                if (value != helpMaterialThickness)
                {
                    helpMaterialThickness = value;
                }
                RaisePropertyChanged("HelpMaterialThickness");
            }
        }
        /// <summary>
        /// Help text for the edge toggle; the numeric edge input has its own text in
        /// HelpMaterialEdgeDistance.
        /// </summary>
        public string HelpMaterialEdgeToggle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMaterialEdgeToggle))
                {
                    return helpMaterialEdgeToggle;
                }
                else
                {
                    // Default for the toggle, independent of the edge-distance text below.
                    return "The Edge Toggle defines if the edge direction should be considered in the calculations.";
                }
            }
            set
            {
                if (value != helpMaterialEdgeToggle)
                {
                    helpMaterialEdgeToggle = value;
                }
                RaisePropertyChanged("HelpMaterialEdgeToggle");
            }
        }
        /// <summary>
        /// Help text for the edge-distance input.
        /// </summary>
        public string HelpMaterialEdgeDistance
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMaterialEdgeDistance))
                {
                    return helpMaterialEdgeDistance;
                }
                else
                {
                    // Fallback wording keeps EDGE DISTANCE in capitals; a translation is returned
                    // with whatever casing it was given.
                    return "The EDGE DISTANCE field defines the positive offset distance along each axis from the furthest anchor centerline to the free edge of the base member.";
                }
            }
            set
            {
                if (value != helpMaterialEdgeDistance)
                {
                    helpMaterialEdgeDistance = value;
                }
                RaisePropertyChanged("HelpMaterialEdgeDistance");
            }
        }
        /// <summary>
        /// Help text for the base-plate shape selection.
        /// </summary>
        public string HelpBasePlateShape
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpBasePlateShape))
                {
                    return helpBasePlateShape;
                }
                else
                {
                    // The note in parentheses is plain text; parentheses and colons have no
                    // formatting meaning, only curly braces would if the text were formatted.
                    return "The shape field defines the geometric shape of the of the mounted base plate. (Note: Modifying dimensions will convert to a custom shape)";
                }
            }
            set
            {
                if (value != helpBasePlateShape)
                {
                    helpBasePlateShape = value;
                }
                RaisePropertyChanged("HelpBasePlateShape");
            }
        }
        /// <summary>
        /// Help text for the base-plate edit-geometry button; the anchor-layout button has its own
        /// property, HelpSteelLayoutEditGeometryButton.
        /// </summary>
        public string HelpBasePlateEditGeometryButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpBasePlateEditGeometryButton))
                {
                    return helpBasePlateEditGeometryButton;
                }
                else
                {
                    // Default returned until a translation is stored.
                    return "The edit geometry button allows the modification and custom definition of the baseplate geometry.";
                }
            }
            set
            {
                if (value != helpBasePlateEditGeometryButton)
                {
                    helpBasePlateEditGeometryButton = value;
                }
                RaisePropertyChanged("HelpBasePlateEditGeometryButton");
            }
        }
        /// <summary>
        /// Help text for the base-plate strength input, kept apart from the concrete and masonry
        /// strength texts.
        /// </summary>
        public string HelpBasePlateStrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpBasePlateStrength))
                {
                    return helpBasePlateStrength;
                }
                else
                {
                    // English fallback returned while the field is blank.
                    return "The Strength field defines the properties allows the modification and custom definition of the baseplate geometry.";
                }
            }
            set
            {
                if (value != helpBasePlateStrength)
                {
                    helpBasePlateStrength = value;
                }
                RaisePropertyChanged("HelpBasePlateStrength");
            }
        }
        /// <summary>
        /// Help text for the base-plate thickness input.
        /// </summary>
        public string HelpBasePlateThickness
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpBasePlateThickness))
                {
                    return helpBasePlateThickness;
                }
                else
                {
                    // Default shown while no non-blank value has been assigned.
                    return "The Thickness field defines the z-depth of the baseplate geometry. All plates are defined with constant thickness.";
                }
            }
            set
            {
                if (value != helpBasePlateThickness)
                {
                    helpBasePlateThickness = value;
                }
                RaisePropertyChanged("HelpBasePlateThickness");
            }
        }
        /// <summary>
        /// Help text for the standoff type. The StandoffCondition properties near the top hold the
        /// messages with a {0} slot; this one is plain text.
        /// </summary>
        public string HelpBasePlateStandOff
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpBasePlateStandOff))
                {
                    return helpBasePlateStandOff;
                }
                else
                {
                    // Fallback returned whenever the stored value is blank.
                    return "The Standoff field defines the type of bending condition that creates a lever arm under shear loading.";
                }
            }
            set
            {
                if (value != helpBasePlateStandOff)
                {
                    helpBasePlateStandOff = value;
                }
                RaisePropertyChanged("HelpBasePlateStandOff");
            }
        }
        /// <summary>
        /// Help text for the base-plate height above the concrete surface.
        /// </summary>
        public string HelpBasePlateHeight
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpBasePlateHeight))
                {
                    return helpBasePlateHeight;
                }
                else
                {
                    // Default used until a non-blank value is set.
                    return "The Height field defines the offset distance of the baseplate from the concrete surface.";
                }
            }
            set
            {
                if (value != helpBasePlateHeight)
                {
                    helpBasePlateHeight = value;
                }
                RaisePropertyChanged("HelpBasePlateHeight");
            }
        }
        /// <summary>
        /// Help text for the fixture restraint selection.
        /// </summary>
        public string HelpBasePlateRestraint
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpBasePlateRestraint))
                {
                    return helpBasePlateRestraint;
                }
                else
                {
                    // English default returned while the field is blank.
                    return "The Restraint field describes if the fixture can freely rotate.";
                }
            }
            set
            {
                if (value != helpBasePlateRestraint)
                {
                    helpBasePlateRestraint = value;
                }
                RaisePropertyChanged("HelpBasePlateRestraint");
            }
        }
        /// <summary>
        /// Help text for the steel-profile shape selection, separate from the material and
        /// base-plate shape texts.
        /// </summary>
        public string HelpSteelProfileShape
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpSteelProfileShape))
                {
                    return helpSteelProfileShape;
                }
                else
                {
                    // Default returned until a translation is assigned.
                    return "The Shape field defines the type of profile member.";
                }
            }
            set
            {
                if (value != helpSteelProfileShape)
                {
                    helpSteelProfileShape = value;
                }
                RaisePropertyChanged("HelpSteelProfileShape");
            }
        }
        /// <summary>
        /// Help text for the profile member size.
        /// </summary>
        public string HelpSteelProfileMember
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpSteelProfileMember))
                {
                    return helpSteelProfileMember;
                }
                else
                {
                    // Fallback returned while the field is null, empty or whitespace-only.
                    return "The member field defines the dimensional size of the profile shape selected.";
                }
            }
            set
            {
                if (value != helpSteelProfileMember)
                {
                    helpSteelProfileMember = value;
                }
                RaisePropertyChanged("HelpSteelProfileMember");
            }
        }
        /// <summary>
        /// Help text for the profile rotation.
        /// </summary>
        public string HelpSteelProfileRotation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpSteelProfileRotation))
                {
                    return helpSteelProfileRotation;
                }
                else
                {
                    // The default states the angle convention, counterclockwise from the Y+ axis;
                    // a translation should keep the same convention so the text still matches the
                    // input.
                    return "The Rotation field defines the angle of the member counterclockwise from Y+ axis.";
                }
            }
            set
            {
                if (value != helpSteelProfileRotation)
                {
                    helpSteelProfileRotation = value;
                }
                RaisePropertyChanged("HelpSteelProfileRotation");
            }
        }
        /// <summary>
        /// Help text for the profile position relative to the base plate.
        /// </summary>
        public string HelpSteelProfilePosition
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpSteelProfilePosition))
                {
                    return helpSteelProfilePosition;
                }
                else
                {
                    // Default used while no usable value is stored.
                    return "The Position field defines the eccentricity of the member from the centroid of the baseplate.";
                }
            }
            set
            {
                if (value != helpSteelProfilePosition)
                {
                    helpSteelProfilePosition = value;
                }
                RaisePropertyChanged("HelpSteelProfilePosition");
            }
        }
        /// <summary>
        /// Help text for the anchor layout pattern selection.
        /// </summary>
        public string HelpSteelLayoutPattern
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpSteelLayoutPattern))
                {
                    return helpSteelLayoutPattern;
                }
                else
                {
                    // The parenthesised parts such as (Column x Row, Slot Count) are literal text,
                    // not placeholders; only curly-brace tokens have meaning to string.Format, and
                    // this default has none.
                    return "The Pattern field defines preset layout of the anchors and slotting conditions. (Column x Row, Slot Count) or (Anchors, Radius) (Note: Modifying dimensions will convert to a custom layout)";
                }
            }
            set
            {
                if (value != helpSteelLayoutPattern)
                {
                    helpSteelLayoutPattern = value;
                }
                RaisePropertyChanged("HelpSteelLayoutPattern");
            }
        }
        /// <summary>
        /// Help text for the pattern-rotate button.
        /// </summary>
        public string HelpSteelLayoutPatternRotate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpSteelLayoutPatternRotate))
                {
                    return helpSteelLayoutPatternRotate;
                }
                else
                {
                    // Default returned until a non-blank value is set.
                    return "The Pattern Rotate button transforms the anchor pattern by 90 degrees clockwise.";
                }
            }
            set
            {
                if (value != helpSteelLayoutPatternRotate)
                {
                    helpSteelLayoutPatternRotate = value;
                }
                RaisePropertyChanged("HelpSteelLayoutPatternRotate");
            }
        }
        /// <summary>
        /// Help text for the edit-geometry button of the anchor layout, independent of
        /// HelpBasePlateEditGeometryButton.
        /// </summary>
        public string HelpSteelLayoutEditGeometryButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpSteelLayoutEditGeometryButton))
                {
                    return helpSteelLayoutEditGeometryButton;
                }
                else
                {
                    // English fallback for the anchor-layout geometry button.
                    return "The Edit Geometry button allows the modification and custom definition of the anchor layout geometry.";
                }
            }
            set
            {
                if (value != helpSteelLayoutEditGeometryButton)
                {
                    helpSteelLayoutEditGeometryButton = value;
                }
                RaisePropertyChanged("HelpSteelLayoutEditGeometryButton");
            }
        }
        /// <summary>
        /// Help text for the anchor-count display.
        /// </summary>
        public string HelpSteelLayoutCount
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpSteelLayoutCount))
                {
                    return helpSteelLayoutCount;
                }
                else
                {
                    // Default returned while the field is blank.
                    return "The Count field displays the total number of anchors in the design model.";
                }
            }
            set
            {
                if (value != helpSteelLayoutCount)
                {
                    helpSteelLayoutCount = value;
                }
                RaisePropertyChanged("HelpSteelLayoutCount");
            }
        }
        /// <summary>
        /// Help text for the load-wizard button.
        /// </summary>
        public string HelpResultantLoadWizardButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadWizardButton))
                {
                    return helpResultantLoadWizardButton;
                }
                else
                {
                    // The default ends with a carriage return and line feed, which are returned as
                    // part of the text. A replacement consisting only of "\r\n" counts as
                    // whitespace and brings this default back.
                    return "The Load Wizard Button opens a window to enter load components for standard or custom combination sets.\r\n";
                }
            }
            set
            {
                if (value != helpResultantLoadWizardButton)
                {
                    helpResultantLoadWizardButton = value;
                }
                RaisePropertyChanged("HelpResultantLoadWizardButton");
            }
        }
        /// <summary>
        /// Help text for the load-combination set.
        /// </summary>
        public string HelpResultantLoadCombinationSet
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadCombinationSet))
                {
                    return helpResultantLoadCombinationSet;
                }
                else
                {
                    // Fallback returned while nothing usable is stored.
                    return "The Combination Set field defines the selected combination set chosen from the load wizard.";
                }
            }
            set
            {
                if (value != helpResultantLoadCombinationSet)
                {
                    helpResultantLoadCombinationSet = value;
                }
                RaisePropertyChanged("HelpResultantLoadCombinationSet");
            }
        }
        /// <summary>
        /// Help text for the axial load inputs.
        /// </summary>
        public string HelpResultantLoadAxial
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadAxial))
                {
                    return helpResultantLoadAxial;
                }
                else
                {
                    // Default used until a translation is assigned.
                    return "The Axial Load fields define the force applied to the design in the X Y or Z directions.";
                }
            }
            set
            {
                if (value != helpResultantLoadAxial)
                {
                    helpResultantLoadAxial = value;
                }
                RaisePropertyChanged("HelpResultantLoadAxial");
            }
        }
        /// <summary>
        /// Help text for the applied-moment inputs.
        /// </summary>
        public string HelpResultantLoadAppliedMoment
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadAppliedMoment))
                {
                    return helpResultantLoadAppliedMoment;
                }
                else
                {
                    // Returned when the field is blank; unlike most defaults, it ends without a
                    // period.
                    return "The Applied Moment fields define the moment applied about the X, Y or Z axis";
                }
            }
            set
            {
                if (value != helpResultantLoadAppliedMoment)
                {
                    helpResultantLoadAppliedMoment = value;
                }
                RaisePropertyChanged("HelpResultantLoadAppliedMoment");
            }
        }
        /// <summary>
        /// Help property whose fallback is the single word FyLinear rather than a sentence, so an
        /// unset value shows just that label.
        /// </summary>
        public string HelpResultantFyLinear
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantFyLinear))
                {
                    return helpResultantFyLinear;
                }
                else
                {
                    // Returned while the field is null, empty or whitespace-only.
                    return "FyLinear";
                }
            }
            set
            {
                if (value != helpResultantFyLinear)
                {
                    helpResultantFyLinear = value;
                }
                RaisePropertyChanged("HelpResultantFyLinear");
            }
        }
        /// <summary>
        /// Help text for the seismic design category.
        /// </summary>
        public string HelpResultantLoadingFactorSeismicDesign
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadingFactorSeismicDesign))
                {
                    return helpResultantLoadingFactorSeismicDesign;
                }
                else
                {
                    // The apostrophe in region’s is the typographic character U+2019, not the
                    // ASCII quote, so a search for "region's" with a plain apostrophe will not
                    // find this literal.
                    return "The Seismic Design field defines the region’s seismic design category for which the anchorage is located.";
                }
            }
            set
            {
                if (value != helpResultantLoadingFactorSeismicDesign)
                {
                    helpResultantLoadingFactorSeismicDesign = value;
                }
                RaisePropertyChanged("HelpResultantLoadingFactorSeismicDesign");
            }
        }
        /// <summary>
        /// Help text for the seismic condition under tension; the shear variant is the _V property
        /// below.
        /// </summary>
        public string HelpResultantLoadingFactorSeismicCondition_N
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadingFactorSeismicConditionN))
                {
                    return helpResultantLoadingFactorSeismicConditionN;
                }
                else
                {
                    // Default used until a non-blank value is assigned.
                    return "The Seismic Condition (N) field defines the element within the design that will yield under tension loading.";
                }
            }
            set
            {
                if (value != helpResultantLoadingFactorSeismicConditionN)
                {
                    helpResultantLoadingFactorSeismicConditionN = value;
                }
                // The literal keeps the _N suffix of the property name, which the field name
                // leaves out.
                RaisePropertyChanged("HelpResultantLoadingFactorSeismicCondition_N");
            }
        }
        /// <summary>
        /// Shear counterpart of HelpResultantLoadingFactorSeismicCondition_N, with its own field.
        /// </summary>
        public string HelpResultantLoadingFactorSeismicCondition_V
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadingFactorSeismicConditionV))
                {
                    return helpResultantLoadingFactorSeismicConditionV;
                }
                else
                {
                    // Fallback returned while the stored value is blank.
                    return "The Seismic Condition (V) field defines the element within the design that will yield under shear loading.";
                }
            }
            set
            {
                if (value != helpResultantLoadingFactorSeismicConditionV)
                {
                    helpResultantLoadingFactorSeismicConditionV = value;
                }
                // Literal must keep the _V suffix so it matches the property name.
                RaisePropertyChanged("HelpResultantLoadingFactorSeismicCondition_V");
            }
        }
        /// <summary>
        /// Help text for the load-reversal inputs.
        /// </summary>
        public string HelpResultantLoadingFactorReversal
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadingFactorReversal))
                {
                    return helpResultantLoadingFactorReversal;
                }
                else
                {
                    // English default returned until a translation is stored.
                    return "The Reversal fields define a percentage of Axial Loads and recalculates the design with loading applied in the opposite direction.";
                }
            }
            set
            {
                if (value != helpResultantLoadingFactorReversal)
                {
                    helpResultantLoadingFactorReversal = value;
                }
                RaisePropertyChanged("HelpResultantLoadingFactorReversal");
            }
        }
        /// <summary>
        /// Help text for the sustained-load percentage.
        /// </summary>
        public string HelpResultantLoadingFactorSustained
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadingFactorSustained))
                {
                    return helpResultantLoadingFactorSustained;
                }
                else
                {
                    // Default shown while no non-blank value has been assigned.
                    return "The Sustained field defines the percentage of the axial tension load to be used in the supplemental verification check.";
                }
            }
            set
            {
                if (value != helpResultantLoadingFactorSustained)
                {
                    helpResultantLoadingFactorSustained = value;
                }
                RaisePropertyChanged("HelpResultantLoadingFactorSustained");
            }
        }
        /// <summary>
        /// Help text for the short-term loading toggle, separate from HelpEnvironmentalShortTerm,
        /// which concerns temperature.
        /// </summary>
        public string HelpResultantLoadingFactorShortTerm
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadingFactorShortTerm))
                {
                    return helpResultantLoadingFactorShortTerm;
                }
                else
                {
                    // Fallback returned while the field is blank.
                    return "The Short-Term toggle defines that the source of loading only stems from short period dynamic loads e.g. Wind, Earthquake, Seismic.";
                }
            }
            set
            {
                if (value != helpResultantLoadingFactorShortTerm)
                {
                    helpResultantLoadingFactorShortTerm = value;
                }
                RaisePropertyChanged("HelpResultantLoadingFactorShortTerm");
            }
        }
        /// <summary>
        /// Help text for the torqued-anchor toggle.
        /// </summary>
        public string HelpResultantLoadingFactorTorqued
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadingFactorTorqued))
                {
                    return helpResultantLoadingFactorTorqued;
                }
                else
                {
                    // Default used until a non-blank value is set.
                    return "The Torqued Anchor toggle defines if the anchor will be torqued.";
                }
            }
            set
            {
                if (value != helpResultantLoadingFactorTorqued)
                {
                    helpResultantLoadingFactorTorqued = value;
                }
                RaisePropertyChanged("HelpResultantLoadingFactorTorqued");
            }
        }
        /// <summary>
        /// Help text for the exposure selection.
        /// </summary>
        public string HelpResultantLoadingFactorExposure
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadingFactorExposure))
                {
                    return helpResultantLoadingFactorExposure;
                }
                else
                {
                    // Returned while the field is null, empty or whitespace-only.
                    return "The Exposure field defines the concrete contact environment for reinforcement cover considerations.";
                }
            }
            set
            {
                if (value != helpResultantLoadingFactorExposure)
                {
                    helpResultantLoadingFactorExposure = value;
                }
                RaisePropertyChanged("HelpResultantLoadingFactorExposure");
            }
        }
        /// <summary>
        /// Help text for the base cover display, paired with HelpResultantLoadingFactorCoverEdge.
        /// </summary>
        public string HelpResultantLoadingFactorCoverBase
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadingFactorCoverBase))
                {
                    return helpResultantLoadingFactorCoverBase;
                }
                else
                {
                    // Default returned until a translation is assigned.
                    return "The Cover Base field displays the minimum distance from the edge of the anchor head to the surface of the concrete thickness.";
                }
            }
            set
            {
                if (value != helpResultantLoadingFactorCoverBase)
                {
                    helpResultantLoadingFactorCoverBase = value;
                }
                RaisePropertyChanged("HelpResultantLoadingFactorCoverBase");
            }
        }
        /// <summary>
        /// Help text for the edge cover display.
        /// </summary>
        public string HelpResultantLoadingFactorCoverEdge
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpResultantLoadingFactorCoverEdge))
                {
                    return helpResultantLoadingFactorCoverEdge;
                }
                else
                {
                    // English fallback returned while the field is blank.
                    return "The Cover Edge field displays the minimum distance from the edge of the anchor head to the edge of the concrete slab.";
                }
            }
            set
            {
                if (value != helpResultantLoadingFactorCoverEdge)
                {
                    helpResultantLoadingFactorCoverEdge = value;
                }
                RaisePropertyChanged("HelpResultantLoadingFactorCoverEdge");
            }
        }
        /// <summary>
        /// Help text for the masonry structure selection; the masonry and fixture defaults from
        /// here on end with "\r\n".
        /// </summary>
        public string HelpMasonryStructure
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMasonryStructure))
                {
                    return helpMasonryStructure;
                }
                else
                {
                    // A long default kept on one literal line; the trailing line break is part of
                    // the returned text.
                    return "The Structure Selection changes how the wall pattern generates, and how the anchorage dimensions display on the wall. Endless assumes a centered pattern on a unit, Left and right positions the anchors from an end of wall or control joint location.\r\n";
                }
            }
            set
            {
                if (value != helpMasonryStructure)
                {
                    helpMasonryStructure = value;
                }
                RaisePropertyChanged("HelpMasonryStructure");
            }
        }
        /// <summary>
        /// Help text for the masonry unit form.
        /// </summary>
        public string HelpMasonryUnitForm
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMasonryUnitForm))
                {
                    return helpMasonryUnitForm;
                }
                else
                {
                    // Fallback includes the trailing carriage return and line feed.
                    return "The Unit Form Selection changes the internal cross-sectional Geometry of the CMU to consider head joint voids.\r\n";
                }
            }
            set
            {
                if (value != helpMasonryUnitForm)
                {
                    helpMasonryUnitForm = value;
                }
                RaisePropertyChanged("HelpMasonryUnitForm");
            }
        }
        /// <summary>
        /// Help text for the masonry unit size.
        /// </summary>
        public string HelpMasonryUnitSize
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMasonryUnitSize))
                {
                    return helpMasonryUnitSize;
                }
                else
                {
                    // Returned while the field is blank, with its trailing line break.
                    return "The Unit Size Selection changes the width of the CMU wall construction.\r\n";
                }
            }
            set
            {
                if (value != helpMasonryUnitSize)
                {
                    helpMasonryUnitSize = value;
                }
                RaisePropertyChanged("HelpMasonryUnitSize");
            }
        }
        /// <summary>
        /// Help text for the masonry strength input, independent of the concrete and base-plate
        /// strength texts.
        /// </summary>
        public string HelpMasonryStrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMasonryStrength))
                {
                    return helpMasonryStrength;
                }
                else
                {
                    // Default returned until a non-blank value is stored.
                    return "The Strength Input reflects the controlling strength of the Unit, Mortar and Grouting of wall assembly.\r\n";
                }
            }
            set
            {
                if (value != helpMasonryStrength)
                {
                    helpMasonryStrength = value;
                }
                RaisePropertyChanged("HelpMasonryStrength");
            }
        }
        /// <summary>
        /// Help text for the grouting toggle.
        /// </summary>
        public string HelpMasonryGrouting
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMasonryGrouting))
                {
                    return helpMasonryGrouting;
                }
                else
                {
                    // The default spells out both toggle states, Yes and No, in English; a
                    // translation carries its own wording.
                    return "The Grouting Toggle indicates if the cells are grout filled (Yes) or Hollow (No)\r\n";
                }
            }
            set
            {
                if (value != helpMasonryGrouting)
                {
                    helpMasonryGrouting = value;
                }
                RaisePropertyChanged("HelpMasonryGrouting");
            }
        }
        /// <summary>
        /// Help text for the masonry cracking toggle, separate from HelpMaterialState for concrete.
        /// </summary>
        public string HelpMasonryCracking
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpMasonryCracking))
                {
                    return helpMasonryCracking;
                }
                else
                {
                    // Fallback returned while the field is blank.
                    return "The Cracking Toggle indicates if the design considers cracking to occur during service load conditions.\r\n";
                }
            }
            set
            {
                if (value != helpMasonryCracking)
                {
                    helpMasonryCracking = value;
                }
                RaisePropertyChanged("HelpMasonryCracking");
            }
        }
        /// <summary>
        /// Help text for the fixture location on the masonry wall.
        /// </summary>
        public string HelpFixtureLocation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpFixtureLocation))
                {
                    return helpFixtureLocation;
                }
                else
                {
                    // Default used until a translation is assigned.
                    return "The Location Selection changes the surface of the masonry wall the fixture anchors to.\r\n";
                }
            }
            set
            {
                if (value != helpFixtureLocation)
                {
                    helpFixtureLocation = value;
                }
                RaisePropertyChanged("HelpFixtureLocation");
            }
        }
        /// <summary>
        /// Help text for the fixture type selection.
        /// </summary>
        public string HelpFixtureType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpFixtureType))
                {
                    return helpFixtureType;
                }
                else
                {
                    // Returned while the field is null, empty or whitespace-only.
                    return "The Fixture Type Selection changes what class of fixture the design uses.\r\n";
                }
            }
            set
            {
                if (value != helpFixtureType)
                {
                    helpFixtureType = value;
                }
                RaisePropertyChanged("HelpFixtureType");
            }
        }
        /// <summary>
        /// Help property for the ledger size; its fallback is a short phrase with no trailing line
        /// break.
        /// </summary>
        public string HelpFixtureLedgerSize
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpFixtureLedgerSize))
                {
                    return helpFixtureLedgerSize;
                }
                else
                {
                    // Returned as written until a non-blank value is assigned.
                    return "The Construction FixtureSize.";
                }
            }
            set
            {
                if (value != helpFixtureLedgerSize)
                {
                    helpFixtureLedgerSize = value;
                }
                RaisePropertyChanged("HelpFixtureLedgerSize");
            }
        }
        /// <summary>
        /// Help text for the fixture plate thickness, independent of HelpBasePlateThickness.
        /// </summary>
        public string HelpFixturePlateThickness
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpFixturePlateThickness))
                {
                    return helpFixturePlateThickness;
                }
                else
                {
                    // Default returned while the field is blank, including its trailing line
                    // break.
                    return "The Fixture Thickness Input defines the nominal thickness of the fixture plate.\r\n";
                }
            }
            set
            {
                if (value != helpFixturePlateThickness)
                {
                    helpFixturePlateThickness = value;
                }
                // As with every setter here, the notification fires even when the new text equals
                // the stored text.
                RaisePropertyChanged("HelpFixturePlateThickness");
            }
        }
    }
}
