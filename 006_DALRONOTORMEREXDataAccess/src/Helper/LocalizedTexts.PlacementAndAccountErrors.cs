/*
 * Supplies the user-facing texts for placement, geometry, loading, material-strength, sign-in,
 * profile and licensing messages as string properties of the partial LocalizedTexts class. Each
 * getter returns its backing field when that field holds non-whitespace text, and otherwise
 * returns a hard-coded English default, so an unset or blanked translation still yields a readable
 * message. Setters store the new text, and most then pass the property's own name to
 * RaisePropertyChanged. Many defaults are composite format strings with {0}, {1} and similar slots
 * that a caller fills in. Four selector properties read Globals.Default.CurrentDesignMethodValue
 * on every get and return either the CEN- or the ACI-prefixed variant, and each variant keeps its
 * own field.
 */
using System.ComponentModel;

using System.Runtime.CompilerServices;

using System.Runtime.CompilerServices;








using System.ComponentModel;

using System.Runtime.CompilerServices;



namespace DALRONO.TORMEREX.DataAccess.Helper

{
    public partial class LocalizedTexts : INotifyPropertyChanged

   {

        /// <summary>
        /// Holds four format slots. For example, string.Format with 40, "mm", 50, "mm" on the
        /// default yields "Anchor fixture edge distance 40 mm must be greater or equal to fixture
        /// edge distance limit 50 mm.", so a translation must keep all four slots. Otherwise that
        /// call throws FormatException once a slot index exceeds the argument count.
        /// </summary>
        public string AnchorTooCloseToFixtureEdgeErrorMessage

        {

            get

            {

                // Null, empty and whitespace-only values all count as unset. Assigning "   "
                // therefore makes the next read return the English default below rather than the
                // blank text.
                if (!(string.IsNullOrWhiteSpace(anchorTooCloseToFixtureEdgeErrorMessage)))

                    return anchorTooCloseToFixtureEdgeErrorMessage;



                return "Anchor fixture edge distance {0} {1} must be greater or equal to fixture edge distance limit {2} {3}.";

            }

            set

            {

                // The setter stores whatever it receives, null included. Assigning null is how a
                // caller falls back to the default, because the getter checks the field on every
                // read.
                anchorTooCloseToFixtureEdgeErrorMessage = value;

                // The compiler does not check this literal, so renaming the property means editing
                // this string as well, or listeners keyed on the new name will not match.
                RaisePropertyChanged("AnchorTooCloseToFixtureEdgeErrorMessage");

            }

        }





        /// <summary>
        /// Has no format slots. If it is passed to string.Format, extra arguments are ignored, but
        /// a translation containing a single literal brace would throw FormatException unless the
        /// brace is doubled.
        /// </summary>
        public string ProfileTooCloseToBasePlateEdgeErrorMessage

        {

            get

            {

                // Same fallback rule as the other getters: only text with at least one
                // non-whitespace character overrides the default.
                if (!(string.IsNullOrWhiteSpace(profileTooCloseToBasePlateEdgeErrorMessage)))

                    return profileTooCloseToBasePlateEdgeErrorMessage;



                return "Profile is located too close to base plate edge";

            }

            set

            {

                profileTooCloseToBasePlateEdgeErrorMessage = value;

                RaisePropertyChanged("ProfileTooCloseToBasePlateEdgeErrorMessage");

            }

        }



        /// <summary>
        /// Plain message with no slots. The override lives in anchorOutsideErrorMessage and is
        /// reset to the default by assigning null or whitespace.
        /// </summary>
        public string AnchorOutsideErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(anchorOutsideErrorMessage)))

                    return anchorOutsideErrorMessage;



                return "A anchor is outside of the anchor plate";

            }

            set

            {

                anchorOutsideErrorMessage = value;

                RaisePropertyChanged("AnchorOutsideErrorMessage");

            }

        }



        /// <summary>
        /// The property is spelled "Prodile", while its field is profileOutsideAnchorErrorMessage.
        /// Code that binds to it or raises its change must use the property spelling exactly as
        /// written.
        /// </summary>
        public string ProdileOutsideAnchorErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(profileOutsideAnchorErrorMessage)))

                    return profileOutsideAnchorErrorMessage;



                return "The profile is outside of the anchor plate";

            }

            set

            {

                profileOutsideAnchorErrorMessage = value;

                // The notification string follows the property spelling "Prodile...", not the
                // field spelling, and has to stay in step with the property name.
                RaisePropertyChanged("ProdileOutsideAnchorErrorMessage");

            }

        }



        /// <summary>
        /// Plain message with no slots. The override comes from
        /// plateThicknessNotCalculatedErrorMessage, with the usual whitespace fallback.
        /// </summary>
        public string PlateThicknessNotCalculatedErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(plateThicknessNotCalculatedErrorMessage)))

                    return plateThicknessNotCalculatedErrorMessage;



                return "The anchor plate thickness could not be calculated";

            }

            set

            {

                plateThicknessNotCalculatedErrorMessage = value;

                RaisePropertyChanged("PlateThicknessNotCalculatedErrorMessage");

            }

        }



        /// <summary>
        /// Another "Prodile" property, backed by profileAnchorInvalidErrorMessage. The default text
        /// refers to the anchorplate rather than the profile, and it is returned unchanged whenever
        /// the field is blank.
        /// </summary>
        public string ProdileAnchorInvalidErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(profileAnchorInvalidErrorMessage)))

                    return profileAnchorInvalidErrorMessage;



                return "The anchorplate is invalid";

            }

            set

            {

                profileAnchorInvalidErrorMessage = value;

                RaisePropertyChanged("ProdileAnchorInvalidErrorMessage");

            }

        }



        /// <summary>
        /// C2 and C1 (next property) are independent pairs of property and field. Overriding one
        /// leaves the other on its own default, so a translation set must supply both.
        /// </summary>
        public string AnchorDisplacementC2ErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(anchorDisplacementC2ErrorMessage)))

                    return anchorDisplacementC2ErrorMessage;



                return "Anchor is not approved for C2 Design.";

            }

            set

            {

                anchorDisplacementC2ErrorMessage = value;

                RaisePropertyChanged("AnchorDisplacementC2ErrorMessage");

            }

        }



        /// <summary>
        /// Counterpart of the C2 message, with its own field anchorDisplacementC1ErrorMessage. The
        /// default differs only in the C1 label.
        /// </summary>
        public string AnchorDisplacementC1ErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(anchorDisplacementC1ErrorMessage)))

                    return anchorDisplacementC1ErrorMessage;



                return "Anchor is not approved for C1 Design.";

            }

            set

            {

                anchorDisplacementC1ErrorMessage = value;

                RaisePropertyChanged("AnchorDisplacementC1ErrorMessage");

            }

        }

        /// <summary>
        /// The general form of the approval message, without a design label. It is stored in
        /// anchorNotApprovedErrorMessage, separately from the C1 and C2 texts.
        /// </summary>
        public string AnchorNotApprovedErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(anchorNotApprovedErrorMessage)))

                    return anchorNotApprovedErrorMessage;



                return "Anchor is not approved for this Design.";

            }

            set

            {

                anchorNotApprovedErrorMessage = value;

                RaisePropertyChanged("AnchorNotApprovedErrorMessage");

            }

        }

        /// <summary>
        /// Plain message with no slots. Because it has no braces, it can be shown directly without
        /// formatting.
        /// </summary>
        public string TorsionLoadingErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(torsionLoadingErrorMessage)))

                    return torsionLoadingErrorMessage;



                return "Torsion Loading is not permitted with slotted holes.";

            }

            set

            {

                torsionLoadingErrorMessage = value;

                RaisePropertyChanged("TorsionLoadingErrorMessage");

            }

        }



        /// <summary>
        /// Has one slot followed by a literal percent sign. With 30 as the argument, string.Format
        /// gives "Sustained tension loading 30% and Short Term Loading cannot be applied
        /// simultaneously". Only braces are special in composite formatting, so the % needs no
        /// escaping.
        /// </summary>
        public string SustainedTensionAndShortTermLoadingErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(sustainedTensionAndShortTermLoadingErrorMessage)))

                    return sustainedTensionAndShortTermLoadingErrorMessage;



                return "Sustained tension loading {0}% and Short Term Loading cannot be applied simultaneously";

            }

            set

            {

                sustainedTensionAndShortTermLoadingErrorMessage = value;

                RaisePropertyChanged("SustainedTensionAndShortTermLoadingErrorMessage");

            }

        }



        /// <summary>
        /// The single slot sits inside parentheses. With 50 as the argument, the default gives
        /// "Embedment (50) is below minimum limit".
        /// </summary>
        public string EmbedmentBelowMinimumLimitErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(embedmentBelowMinimumLimitErrorMessage)))

                    return embedmentBelowMinimumLimitErrorMessage;



                return "Embedment ({0}) is below minimum limit";

            }

            set

            {

                // Stores the text only. The getter's whitespace fallback still decides what the
                // next read returns.
                embedmentBelowMinimumLimitErrorMessage = value;

            }

        }



        /// <summary>
        /// The name carries no ErrorMessage suffix, but the getter and setter follow the same
        /// field-or-default shape as the rest. The default has no slots.
        /// </summary>
        public string NoLoadingConditionsDefined

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(noLoadingConditionsDefined)))

                    return noLoadingConditionsDefined;



                return "No loading conditions defined.";

            }

            set

            {

                noLoadingConditionsDefined = value;

            }

        }

        /// <summary>
        /// Mirror of the below-minimum embedment text, with the same single slot in parentheses.
        /// With 500 as the argument, it reads "Embedment (500) is above maximum limit".
        /// </summary>
        public string EmbedmentAboveMaximumLimitErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(embedmentAboveMaximumLimitErrorMessage)))

                    return embedmentAboveMaximumLimitErrorMessage;



                return "Embedment ({0}) is above maximum limit";

            }

            set

            {

                embedmentAboveMaximumLimitErrorMessage = value;

                RaisePropertyChanged("EmbedmentAboveMaximumLimitErrorMessage");

            }

        }



        /// <summary>
        /// The field is designOverutilized with a lower-case u, while the property and its
        /// notification string use DesignOverUtilized. Keep the literal matched to the property,
        /// not to the field.
        /// </summary>
        public string DesignOverUtilized

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(designOverutilized)))

                    return designOverutilized;



                return "This design is over utilized.";

            }

            set

            {

                designOverutilized = value;

                RaisePropertyChanged("DesignOverUtilized");

            }

        }

        /// <summary>
        /// Plain message with no slots, overridable through clampingRequiredError.
        /// </summary>
        public string ClampingRequiredError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(clampingRequiredError)))

                    return clampingRequiredError;



                return "Clamping is required for selected anchor.";

            }

            set

            {

                clampingRequiredError = value;

                RaisePropertyChanged("ClampingRequiredError");

            }

        }

        /// <summary>
        /// Plain message with no slots. The property name writes StandOff in two words, while the
        /// default text writes standoff as one.
        /// </summary>
        public string BasePlateStandOffError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(basePlateStandOffError)))

                    return basePlateStandOffError;



                return "Baseplate standoff is not permitted for selected anchor.";

            }

            set

            {

                basePlateStandOffError = value;

                RaisePropertyChanged("BasePlateStandOffError");

            }

        }



        /// <summary>
        /// N and V (next property) are separate input-validation texts with separate fields,
        /// designDisplacementNError and designDisplacementVError. The property names add
        /// ErrorMessage, but the field names do not.
        /// </summary>
        public string DesignDisplacementNErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(designDisplacementNError)))

                    return designDisplacementNError;



                return "Please enter a valid displacement value for N.";

            }

            set

            {

                designDisplacementNError = value;

                RaisePropertyChanged("DesignDisplacementNErrorMessage");

            }

        }



        /// <summary>
        /// Counterpart of the N message, differing only in the final letter of the default.
        /// </summary>
        public string DesignDisplacementVErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(designDisplacementVError)))

                    return designDisplacementVError;



                return "Please enter a valid displacement value for V.";

            }

            set

            {

                designDisplacementVError = value;

                RaisePropertyChanged("DesignDisplacementVErrorMessage");

            }

        }



        /// <summary>
        /// X-axis text. The Y-axis counterpart further down follows the same pattern with its own
        /// field, so each axis is translated on its own.
        /// </summary>
        public string AppliedShearLoadEccentricityXAxisErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(appliedShearLoadEccentricityXAxisErrorMessage)))

                    return appliedShearLoadEccentricityXAxisErrorMessage;



                return "Applied shear load eccentricity (X-Axis) is not permitted for single anchor designs";

            }

            set

            {

                appliedShearLoadEccentricityXAxisErrorMessage = value;

                RaisePropertyChanged("AppliedShearLoadEccentricityXAxisErrorMessage");

            }

        }



        /// <summary>
        /// Selector property: it holds no text of its own on the read path, and returns whichever
        /// variant suits the current design method.
        /// </summary>
        public string ConcreteCompressiveStrengthErrorMessage

        {

            get

            {

                // Design method values 3 and 38 pick the CEN variant, and every other value, zero
                // included, picks the ACI variant. Because the global is read on each get,
                // changing the design method changes what this returns on the next read, with no
                // call here. For example, with 38 the default is "Concrete Compressive Cylinder
                // Strengths below {0} are not permitted."
                if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3

                    || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)

                    return CENConcreteCompressiveStrengthErrorMessage;



                return ACIConcreteCompressiveStrengthErrorMessage;

            }

            set

            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3

                    || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)

                {

                    // The comparison is by string value, and the notification below is raised in
                    // both branches even when the assignment was skipped because the value was
                    // unchanged.
                    if (value != concreteCompressiveStrengthErrorMessage)

                        concreteCompressiveStrengthErrorMessage = value;



                    RaisePropertyChanged("ConcreteCompressiveStrengthErrorMessage");

                }

                else

                {

                    if (value != concreteCompressiveStrengthErrorMessage)

                        concreteCompressiveStrengthErrorMessage = value;



                    RaisePropertyChanged("ConcreteCompressiveStrengthErrorMessage");

                }

            }

        }



        /// <summary>
        /// The local errorStr is set to string.Empty and then overwritten straight away, so the
        /// effective default is the cylinder-strength sentence. Its one slot takes the limit: with
        /// 20, it reads "Concrete Compressive Cylinder Strengths below 20 are not permitted."
        /// </summary>
        public string CENConcreteCompressiveStrengthErrorMessage

        {

            get

            {

                string errorStr = string.Empty;

                errorStr = "Concrete Compressive Cylinder Strengths below {0} are not permitted.";

                // A stored CEN override wins over the built-in sentence only when it has
                // non-whitespace text, as for the plain properties.
                if (!(string.IsNullOrWhiteSpace(cenConcreteCompressiveStrengthErrorMessage)))

                    return cenConcreteCompressiveStrengthErrorMessage;



                return errorStr;

            }

            set

            {

                cenConcreteCompressiveStrengthErrorMessage = value;

                RaisePropertyChanged("CENConcreteCompressiveStrengthErrorMessage");

            }

        }



        /// <summary>
        /// The ACI default differs from the CEN one only by lacking the word "Cylinder". It also
        /// keeps one slot, so both variants can be formatted with the same single argument.
        /// </summary>
        public string ACIConcreteCompressiveStrengthErrorMessage

        {

            get

            {

                string errorStr = string.Empty;

                errorStr = "Concrete Compressive Strengths below {0} are not permitted.";

                if (!(string.IsNullOrWhiteSpace(aciConcreteCompressiveStrengthErrorMessage)))

                    return aciConcreteCompressiveStrengthErrorMessage;



                return errorStr;

            }

            set

            {

                aciConcreteCompressiveStrengthErrorMessage = value;

                RaisePropertyChanged("ACIConcreteCompressiveStrengthErrorMessage");

            }

        }



        /// <summary>
        /// Plain message with no slots, overridable through forceMaximumError.
        /// </summary>
        public string ForceMaximumError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(forceMaximumError)))

                    return forceMaximumError;



                return "Unable to resolve forces.";

            }

            set

            {

                forceMaximumError = value;

                RaisePropertyChanged("ForceMaximumError");

            }

        }



        /// <summary>
        /// Holds two slots. With 45 and "mm", the default yields "Result Not Available for Provided
        /// Edge Distance: 45 mm". SAmin (next property) uses the same two-slot shape for spacing.
        /// </summary>
        public string CAMinErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(cAMinErrorMessage)))

                    return cAMinErrorMessage;



                return "Result Not Available for Provided Edge Distance: {0} {1}";

            }

            set

            {

                cAMinErrorMessage = value;

                RaisePropertyChanged("CAMinErrorMessage");

            }

        }

        /// <summary>
        /// The spacing counterpart of the edge-distance text. The property is spelled SAmin, and
        /// its notification string uses that exact casing.
        /// </summary>
        public string SAminErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(sAminErrorMessage)))

                    return sAminErrorMessage;



                return "Result Not Available for Provided Spacing Distance: {0} {1}";

            }

            set

            {

                sAminErrorMessage = value;

                RaisePropertyChanged("SAminErrorMessage");

            }

        }



        /// <summary>
        /// Unlike the SAmin text, this one has no unit slots. {0} is the actual spacing and {1} the
        /// minimum, so with 60 and 80 it reads "Actual anchor spacing 60 must be greater than or
        /// equal to minimum spacing 80."
        /// </summary>
        public string MasonrySAminErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(masonrySAminErrorMessage)))

                    return masonrySAminErrorMessage;



                return "Actual anchor spacing {0} must be greater than or equal to minimum spacing {1}.";

            }

            set

            {

                masonrySAminErrorMessage = value;

                RaisePropertyChanged("MasonrySAminErrorMessage");

            }

        }



        /// <summary>
        /// Holds two slots joined by the word "and". With 100 and 200, it reads "Result Not
        /// Available for Provided Wall Thickness: 100 and 200".
        /// </summary>
        public string WallThicknessErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(wallThicknessErrorMessage)))

                    return wallThicknessErrorMessage;



                return "Result Not Available for Provided Wall Thickness: {0} and {1}";

            }

            set

            {

                wallThicknessErrorMessage = value;

                RaisePropertyChanged("WallThicknessErrorMessage");

            }

        }

        /// <summary>
        /// Plain message with no slots. It is separate from NoLoadingConditionsDefined above, and
        /// each has its own field.
        /// </summary>
        public string NoLoadsEnteredErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(noLoadsEnteredErrorMessage)))

                    return noLoadsEnteredErrorMessage;



                return "No loads have been entered.";

            }

            set

            {

                noLoadsEnteredErrorMessage = value;

                RaisePropertyChanged("NoLoadsEnteredErrorMessage");

            }

        }



        /// <summary>
        /// Its one slot is the required temperature difference. With 10 as the argument, the
        /// default reads "Short Term Temperature must be 10 degrees warmer than long term
        /// temperature".
        /// </summary>
        public string LongTermShortTermTemperatureComparisionErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(longTermShortTermTemperatureComparisionErrorMessage)))

                    return longTermShortTermTemperatureComparisionErrorMessage;



                return "Short Term Temperature must be {0} degrees warmer than long term temperature";

            }

            set

            {

                longTermShortTermTemperatureComparisionErrorMessage = value;

                RaisePropertyChanged("LongTermShortTermTemperatureComparisionErrorMessage");

            }

        }



        /// <summary>
        /// A note rather than an error. The property is spelled NoteOverStrenghtFactor, while the
        /// field is noteOverStrengthFactor, and the notification string follows the property
        /// spelling.
        /// </summary>
        public string NoteOverStrenghtFactor

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(noteOverStrengthFactor)))

                    return noteOverStrengthFactor;



                return "Note: Include overstrength factor in input loads";

            }

            set

            {

                noteOverStrengthFactor = value;

                RaisePropertyChanged("NoteOverStrenghtFactor");

            }

        }





        /// <summary>
        /// Selector with the same rule as ConcreteCompressiveStrengthErrorMessage: 3 or 38 returns
        /// the CEN warning, and anything else returns the ACI warning. The choice is made afresh on
        /// every read.
        /// </summary>
        public string BaseMaterialStrengthLessThanTestStrengthErrorMessage

        {

            get

            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3

                    || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)

                    return CENBaseMaterialStrengthLessThanTestStrengthErrorMessage;



                return ACIBaseMaterialStrengthLessThanTestStrengthErrorMessage;

            }

            set

            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3

                    || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)

                {

                    // The setter writes to the selector's own field in either branch. The two
                    // branches are identical, so the design method does not affect what is stored.
                    if (value != baseMaterialStrengthLessThanTestStrengthErrorMessage)

                        baseMaterialStrengthLessThanTestStrengthErrorMessage = value;



                    RaisePropertyChanged("BaseMaterialStrengthLessThanTestStrengthErrorMessage");

                }

                else

                {

                    if (value != baseMaterialStrengthLessThanTestStrengthErrorMessage)

                        baseMaterialStrengthLessThanTestStrengthErrorMessage = value;



                    RaisePropertyChanged("BaseMaterialStrengthLessThanTestStrengthErrorMessage");

                }

            }

        }



        /// <summary>
        /// Holds two slots. With 15 and 20, the CEN default reads "Warning: Concrete Compressive
        /// Cylinder Strength 15 is less than lower limit 20." The message starts with "Warning:",
        /// unlike most others in this part.
        /// </summary>
        public string CENBaseMaterialStrengthLessThanTestStrengthErrorMessage

        {

            get

            {

                string errorStr = string.Empty;

                errorStr = "Warning: Concrete Compressive Cylinder Strength {0} is less than lower limit {1}.";

                if (!(string.IsNullOrWhiteSpace(cenBaseMaterialStrengthLessThanTestStrengthErrorMessage)))

                    return cenBaseMaterialStrengthLessThanTestStrengthErrorMessage;



                return errorStr;

            }

            set

            {

                cenBaseMaterialStrengthLessThanTestStrengthErrorMessage = value;

                RaisePropertyChanged("CENBaseMaterialStrengthLessThanTestStrengthErrorMessage");

            }

        }



        /// <summary>
        /// Same two slots as the CEN warning, without "Cylinder". Both variants can therefore take
        /// the same argument pair.
        /// </summary>
        public string ACIBaseMaterialStrengthLessThanTestStrengthErrorMessage

        {

            get

            {

                string errorStr = string.Empty;

                errorStr = "Warning: Concrete Compressive Strength {0} is less than lower limit {1}.";

                if (!(string.IsNullOrWhiteSpace(aciBaseMaterialStrengthLessThanTestStrengthErrorMessage)))

                    return aciBaseMaterialStrengthLessThanTestStrengthErrorMessage;



                return errorStr;

            }

            set

            {

                aciBaseMaterialStrengthLessThanTestStrengthErrorMessage = value;

                RaisePropertyChanged("ACIBaseMaterialStrengthLessThanTestStrengthErrorMessage");

            }

        }



        /// <summary>
        /// Selector for the cast-in-place upper-limit text. Without overrides, the CEN and ACI
        /// defaults are word-for-word equal, so the design-method switch only makes a visible
        /// difference once one variant's field is set.
        /// </summary>
        public string BaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage

        {

            get

            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3

                    || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)

                    return CENBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage;



                return ACIBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage;

            }

            set

            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3

                    || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)

                {

                    // The backing field here is spelled Strength, while the property and its
                    // notification use Strenght. Keep the literal in step with the property.
                    if (value != baseMaterialStrengthForCastInPlaceAnchorsErrorMessage)

                        baseMaterialStrengthForCastInPlaceAnchorsErrorMessage = value;



                    RaisePropertyChanged("BaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage");

                }

                else

                {

                    if (value != baseMaterialStrengthForCastInPlaceAnchorsErrorMessage)

                        baseMaterialStrengthForCastInPlaceAnchorsErrorMessage = value;



                    RaisePropertyChanged("BaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage");

                }

            }

        }



        /// <summary>
        /// Two slots: the value first and the upper limit second. With 60 and 50, it reads
        /// "Concrete Compressive Strength 60 is greater than upper limit 50."
        /// </summary>
        public string CENBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage

        {

            get

            {

                string errorStr = string.Empty;

                errorStr = "Concrete Compressive Strength {0} is greater than upper limit {1}.";

                if (!(string.IsNullOrWhiteSpace(cenBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage)))

                    return cenBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage;



                return errorStr;

            }

            set

            {

                cenBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage = value;

                RaisePropertyChanged("CENBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage");

            }

        }



        /// <summary>
        /// The default is identical to the CEN variant. It is overridden independently through
        /// aciBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage.
        /// </summary>
        public string ACIBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage

        {

            get

            {

                string errorStr = string.Empty;

                errorStr = "Concrete Compressive Strength {0} is greater than upper limit {1}.";

                if (!(string.IsNullOrWhiteSpace(aciBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage)))

                    return aciBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage;



                return errorStr;

            }

            set

            {

                aciBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage = value;

                RaisePropertyChanged("ACIBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage");

            }

        }



        /// <summary>
        /// Selector for the non-cast-in-place text, with the same 3-or-38 rule. Its two variant
        /// defaults also match the cast-in-place ones word for word, so only field overrides tell
        /// the four texts apart.
        /// </summary>
        public string BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage

        {

            get

            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3

                    || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)

                    return CENBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage;



                return ACIBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage;

            }

            set

            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 3

                    || DALRONO.TORMEREX.Shared.Globals.Default.CurrentDesignMethodValue == 38)

                {

                    if (value != baseMaterialStrengthForNonCastInPlaceAnchorsErrorMessage)

                        baseMaterialStrengthForNonCastInPlaceAnchorsErrorMessage = value;



                    RaisePropertyChanged("BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage");

                }

                else

                {

                    if (value != baseMaterialStrengthForNonCastInPlaceAnchorsErrorMessage)

                        baseMaterialStrengthForNonCastInPlaceAnchorsErrorMessage = value;



                    RaisePropertyChanged("BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage");

                }

            }

        }



        /// <summary>
        /// Same two-slot sentence as the other upper-limit texts, backed by its own CEN
        /// non-cast-in-place field.
        /// </summary>
        public string CENBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage

        {

            get

            {

                string errorStr = string.Empty;

                errorStr = "Concrete Compressive Strength {0} is greater than upper limit {1}.";

                if (!(string.IsNullOrWhiteSpace(cenBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage)))

                    return cenBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage;



                return errorStr;

            }

            set

            {

                cenBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage = value;

                RaisePropertyChanged("CENBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage");

            }

        }



        /// <summary>
        /// The ACI non-cast-in-place variant, with the default again identical to its CEN partner.
        /// </summary>
        public string ACIBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage

        {

            get

            {

                string errorStr = string.Empty;

                errorStr = "Concrete Compressive Strength {0} is greater than upper limit {1}.";

                if (!(string.IsNullOrWhiteSpace(aciBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage)))

                    return aciBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage;



                return errorStr;

            }

            set

            {

                aciBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage = value;

                RaisePropertyChanged("ACIBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage");

            }

        }



        /// <summary>
        /// The Y-axis counterpart of the X-axis eccentricity text. Its field and notification are
        /// separate, so both must be translated.
        /// </summary>
        public string AppliedShearLoadEccentricityYAxisErrorMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(appliedShearLoadEccentricityYAxisErrorMessage)))

                    return appliedShearLoadEccentricityYAxisErrorMessage;



                return "Applied shear load eccentricity (Y-Axis) is not permitted for single anchor designs";

            }

            set

            {

                appliedShearLoadEccentricityYAxisErrorMessage = value;

                RaisePropertyChanged("AppliedShearLoadEccentricityYAxisErrorMessage");

            }

        }



        /// <summary>
        /// The "1" texts carry two slots and the "2" texts carry three, where the third slot adds
        /// the other limit. With 40 and 50, this default yields "Minimum Edge Distance Selected
        /// Camin: 40  does not meet minimum required Cmin: 50 ". The double space and the trailing
        /// space survive formatting.
        /// </summary>
        public string SpacingAndEdgeErrorMessageCmin1

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(spacingAndEdgeErrorMessageCmin1)))

                    return spacingAndEdgeErrorMessageCmin1;



                return "Minimum Edge Distance Selected Camin: {0}  does not meet minimum required Cmin: {1} ";

            }

            set

            {

                spacingAndEdgeErrorMessageCmin1 = value;

                RaisePropertyChanged("SpacingAndEdgeErrorMessageCmin1");

            }

        }



        /// <summary>
        /// Adds a third slot for Samin. With 40, 50 and 60, it reads "... Cmin: 50  with a value of
        /// Samin: 60 ", so callers must pass three arguments.
        /// </summary>
        public string SpacingAndEdgeErrorMessageCmin2

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(spacingAndEdgeErrorMessageCmin2)))

                    return spacingAndEdgeErrorMessageCmin2;



                return "Minimum Edge Distance Selected Camin: {0}  does not meet minimum required Cmin: {1}  with a value of Samin: {2} ";

            }

            set

            {

                spacingAndEdgeErrorMessageCmin2 = value;

                RaisePropertyChanged("SpacingAndEdgeErrorMessageCmin2");

            }

        }



        /// <summary>
        /// The spacing form of the Cmin1 text: {0} is the selected Samin and {1} the required Smin,
        /// with the same spacing quirks kept in the default.
        /// </summary>
        public string SpacingAndEdgeErrorMessageSmin1

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(spacingAndEdgeErrorMessageSmin1)))

                    return spacingAndEdgeErrorMessageSmin1;



                return "Minimum Anchor Spacing Selected Samin: {0}  does not meet minimum required Smin: {1} ";

            }

            set

            {

                spacingAndEdgeErrorMessageSmin1 = value;

                RaisePropertyChanged("SpacingAndEdgeErrorMessageSmin1");

            }

        }



        /// <summary>
        /// Three slots, where the third is the Camin value. Calling it with only two arguments
        /// makes string.Format throw FormatException when it reaches {2}.
        /// </summary>
        public string SpacingAndEdgeErrorMessageSmin2

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(spacingAndEdgeErrorMessageSmin2)))

                    return spacingAndEdgeErrorMessageSmin2;



                return "Minimum Anchor Spacing Selected Samin: {0}  does not meet minimum required Smin: {1}  with a value of Camin: {2} ";

            }

            set

            {

                spacingAndEdgeErrorMessageSmin2 = value;

                RaisePropertyChanged("SpacingAndEdgeErrorMessageSmin2");

            }

        }



        /// <summary>
        /// Location and size (next property) are separate plain texts with no slots, backed by
        /// deckLocationErrorMessageForSODM and deckSizeErrorMessageForSODM.
        /// </summary>
        public string DeckLocationErrorMessageForSODM

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(deckLocationErrorMessageForSODM)))

                    return deckLocationErrorMessageForSODM;



                return "Anchor not permitted at this Deck Location.";

            }

            set

            {

                deckLocationErrorMessageForSODM = value;

                RaisePropertyChanged("DeckLocationErrorMessageForSODM");

            }

        }

        /// <summary>
        /// The size counterpart of the deck-location text. It has the same shape and its own field.
        /// </summary>
        public string DeckSizeErrorMessageForSODM

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(deckSizeErrorMessageForSODM)))

                    return deckSizeErrorMessageForSODM;



                return "Anchor not permitted for selected Deck Size.";

            }

            set

            {

                deckSizeErrorMessageForSODM = value;

                RaisePropertyChanged("DeckSizeErrorMessageForSODM");

            }

        }

        /// <summary>
        /// From here on, setters assign only when the value differs, but they raise the
        /// notification on every call, so assigning an identical string still notifies.
        /// </summary>
        public string SignInError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(signInError)))

                    return signInError;

                return "Unable to SignIn, Please try again!";

            }

            set

            {

                // String inequality compares by value, so assigning an equal but separate string
                // instance skips the store. The fallback to the default still applies when the
                // stored text is blank.
                if (value != signInError)

                {

                    signInError = value;

                }

                RaisePropertyChanged("SignInError");

            }

        }

        /// <summary>
        /// Plain text with no slots, using the compare-then-notify setter.
        /// </summary>
        public string InternetConnectionError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(internetConnectionError)))

                    return internetConnectionError;

                return "No Internet connection available!";

            }

            set

            {

                if (value != internetConnectionError)

                {

                    internetConnectionError = value;

                }

                RaisePropertyChanged("InternetConnectionError");

            }

        }

        /// <summary>
        /// A success message kept alongside the error texts. The property name is all lower-case
        /// after the first letter, and the notification string matches it.
        /// </summary>
        public string Profileupdatesuccessmessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(profileupdatesuccessmessage)))

                    return profileupdatesuccessmessage;

                return "Profile Updated Successfully!";

            }

            set

            {

                if (value != profileupdatesuccessmessage)

                {

                    profileupdatesuccessmessage = value;

                }

                RaisePropertyChanged("Profileupdatesuccessmessage");

            }

        }



        /// <summary>
        /// The default is returned as written whenever invalidCredentialsError is blank.
        /// </summary>
        public string InvalidCredentialsError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(invalidCredentialsError)))

                    return invalidCredentialsError;

                return "invalid crednetials error. Please close the application and try again!";

            }

            set

            {

                if (value != invalidCredentialsError)

                {

                    invalidCredentialsError = value;

                }

                RaisePropertyChanged("InvalidCredentialsError");

            }

        }

        /// <summary>
        /// Plain text with no slots, backed by unauthorizedError.
        /// </summary>
        public string UnauthorizedError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(unauthorizedError)))

                    return unauthorizedError;

                return "Unauthorized Access. Please try again!";

            }

            set

            {

                if (value != unauthorizedError)

                {

                    unauthorizedError = value;

                }

                RaisePropertyChanged("UnauthorizedError");

            }

        }

        /// <summary>
        /// Despite the property name, the default text reports a file that another process already
        /// has open. Go by the returned text when reusing it.
        /// </summary>
        public string UserProfileMessage

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(userProfileMessage)))

                    return userProfileMessage;

                return "The file already being opened by another process.";

            }

            set

            {

                if (value != userProfileMessage)

                {

                    userProfileMessage = value;

                }

                RaisePropertyChanged("UserProfileMessage");

            }

        }

        /// <summary>
        /// Plain failure text for account deletion, backed by userDelete.
        /// </summary>
        public string UserDelete

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(userDelete)))

                    return userDelete;

                return "Unable to delete user account.";

            }

            set

            {

                if (value != userDelete)

                {

                    userDelete = value;

                }

                RaisePropertyChanged("UserDelete");

            }

        }

        /// <summary>
        /// The failure counterpart of Profileupdatesuccessmessage. Its fields are separate, so one
        /// can be translated without the other.
        /// </summary>
        public string ProfileUpdate

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(profileUpdate)))

                    return profileUpdate;

                return "Unable to update user profile information.";

            }

            set

            {

                if (value != profileUpdate)

                {

                    profileUpdate = value;

                }

                RaisePropertyChanged("ProfileUpdate");

            }

        }

        /// <summary>
        /// The field is named unauthorizedSignFirst, without the "In". The default contains
        /// typographic double quotes around Email Key, which must survive the source file's
        /// encoding.
        /// </summary>
        public string UnauthorizedSignInFirst

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(unauthorizedSignFirst)))

                    return unauthorizedSignFirst;

                return "Please SignIn and then click “Email Key” to get license key.";

            }

            set

            {

                if (value != unauthorizedSignFirst)

                {

                    unauthorizedSignFirst = value;

                }

                RaisePropertyChanged("UnauthorizedSignInFirst");

            }

        }

        /// <summary>
        /// Plain text with no slots, backed by licenseMismatchError.
        /// </summary>
        public string LicenseMismatchError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(licenseMismatchError)))

                    return licenseMismatchError;

                return "License key provided not associated with user!";

            }

            set

            {

                if (value != licenseMismatchError)

                {

                    licenseMismatchError = value;

                }

                RaisePropertyChanged("LicenseMismatchError");

            }

        }

        /// <summary>
        /// LicenseError and ActivationError share the same default sentence, but each has its own
        /// field, so overriding one leaves the other on the English text.
        /// </summary>
        public string LicenseError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(licenseError)))

                    return licenseError;

                return "Unable to activate license key, please try again!";

            }

            set

            {

                if (value != licenseError)

                {

                    licenseError = value;

                }

                RaisePropertyChanged("LicenseError");

            }

        }

        /// <summary>
        /// The property and field use the "Licence" spelling, and the notification string matches
        /// it.
        /// </summary>
        public string LicenceInUse

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(licenceInUse)))

                    return licenceInUse;

                return "License key is already in use!";

            }

            set

            {

                if (value != licenceInUse)

                {

                    licenceInUse = value;

                }

                RaisePropertyChanged("LicenceInUse");

            }

        }

        /// <summary>
        /// Plain text with no slots. It is separate from ActivationError below, which has a
        /// different default.
        /// </summary>
        public string ActivationFail

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(activationFail)))

                    return activationFail;

                return "Fail to activate given license key!";

            }

            set

            {

                if (value != activationFail)

                {

                    activationFail = value;

                }

                RaisePropertyChanged("ActivationFail");

            }

        }

        /// <summary>
        /// The default is identical to LicenseError's and is overridable independently through
        /// activationError.
        /// </summary>
        public string ActivationError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(activationError)))

                    return activationError;

                return "Unable to activate license key, please try again!";

            }

            set

            {

                if (value != activationError)

                {

                    activationError = value;

                }

                RaisePropertyChanged("ActivationError");

            }

        }

        /// <summary>
        /// General request-failure text with no slots, backed by processError.
        /// </summary>
        public string ProcessError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(processError)))

                    return processError;

                return "Error occurred during request processing!";

            }

            set

            {

                if (value != processError)

                {

                    processError = value;

                }

                RaisePropertyChanged("ProcessError");

            }

        }

        /// <summary>
        /// Plain text with no slots, backed by emailExistError.
        /// </summary>
        public string EmailExistError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(emailExistError)))

                    return emailExistError;

                return "Given email id is already registered in our system!";

            }

            set

            {

                if (value != emailExistError)

                {

                    emailExistError = value;

                }

                RaisePropertyChanged("EmailExistError");

            }

        }

        /// <summary>
        /// Plain text with no slots, backed by createError.
        /// </summary>
        public string CreateError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(createError)))

                    return createError;

                return "Unable to create account, please try again!";

            }

            set

            {

                if (value != createError)

                {

                    createError = value;

                }

                RaisePropertyChanged("CreateError");

            }

        }

        /// <summary>
        /// The default begins with a lower-case word and has no format slots. The field is
        /// oldversion in lower case, while the notification uses the property name OldVersion.
        /// </summary>
        public string OldVersion

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(oldversion)))

                    return oldversion;

                return "obsolete. Please download and install the latest software version.";

            }

            set

            {

                if (value != oldversion)

                {

                    oldversion = value;

                }

                RaisePropertyChanged("OldVersion");

            }

        }

        /// <summary>
        /// The name is spelled "Eror", and the field and notification string use the same spelling,
        /// so all three must change together.
        /// </summary>
        public string RequestTimeoutEror

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(requestTimeoutEror)))

                    return requestTimeoutEror;

                return "Request timed out. Please try again after sometime.";

            }

            set

            {

                if (value != requestTimeoutEror)

                {

                    requestTimeoutEror = value;

                }

                RaisePropertyChanged("RequestTimeoutEror");

            }

        }

        /// <summary>
        /// Last text in this part. It has the same field-or-default getter and the same
        /// compare-then-always-notify setter as the other account texts.
        /// </summary>
        public string ServerError

        {

            get

            {

                if (!(string.IsNullOrWhiteSpace(serverError)))

                    return serverError;

                return "Server is unavailable at the moment. Please contact support.";

            }

            set

            {

                if (value != serverError)

                {

                    serverError = value;

                }

                RaisePropertyChanged("ServerError");

            }

        }

    }

}
