/*
 * Supplies caption texts for a user interface. Most properties return the translation held in
 * their backing field when it has any non-whitespace character, and otherwise an English literal.
 * Every setter stores the assigned text, in some cases after an equality check, and then calls
 * RaisePropertyChanged with the property name written as a string. A few section headings are
 * upper-cased when read. The length-unit label reads Globals.Default.ToCurrentDesignUnit on each
 * access and returns the imperial or metric caption property. The temperature label derives from
 * the same setting without reading stored text.
 */
using System;
using System.ComponentModel;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {

       
         /// <summary>
         /// Caption pattern used by every property below: a translated text wins, and a null, empty
         /// or whitespace-only text falls back to the English literal. So assigning "" or "  "
         /// restores the default instead of blanking the caption.
         /// </summary>
         public string TorquedAnchor
        {
            get
            {
                // IsNullOrWhiteSpace only looks for content and does not trim. A stored " Torqued
                // Anchor " passes the test and is returned with its spaces, while "", "   " or a
                // lone tab reach the literal below.
                if (!string.IsNullOrWhiteSpace(torquedAnchor))
                {
                    return torquedAnchor;
                }
                else
                {
                    // The literal is returned, not written back, so torquedAnchor stays null or
                    // blank. Assigning a translation later replaces this text on the next read
                    // with no reset step.
                    return "Torqued Anchor";
                }
            }
            // Stores the text as given, with no trimming, and always raises the change notice so
            // bound controls re-read the getter.
            set
            {
                torquedAnchor = value;
                RaisePropertyChanged("TorquedAnchor");
            }
        }
        

        /// <summary>
        /// The property and field names are spelled as they stand, and bindings refer to them by
        /// that spelling, so renaming either one breaks those bindings.
        /// </summary>
        public string BaseCondtion
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(baseCondtion))
                {
                    return baseCondtion;
                }
                else
                {
                    // The displayed default is spelled "Condition" even though the property and
                    // field are spelled "Condtion". What the user sees and the name bindings use
                    // are independent of each other.
                    return "Base Condition";
                }
            }
            set
            {
                baseCondtion = value;
                // This string literal is not checked by the compiler against the property it
                // names. It has to keep matching BaseCondtion letter for letter, misspelling
                // included, for the notice to refer to this property.
                RaisePropertyChanged("BaseCondtion");
            }
        }

        /// <summary>
        /// "Cover - Base" and CoverEdge's "Cover - Edge" share a prefix but have separate fields
        /// and notices. A translation assigned to one leaves the other on its default.
        /// </summary>
        public string CoverBase
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(coverBase))
                {
                    return coverBase;
                }
                else
                {
                    return "Cover - Base";
                }
            }
            set
            {
                // No equality check here. Assigning "Cover" twice stores it twice and calls
                // RaisePropertyChanged twice.
                coverBase = value;
                RaisePropertyChanged("CoverBase");
            }
        }

        /// <summary>
        /// The fallback uses the same " - " separator as CoverBase. A translated value is shown
        /// exactly as stored, so any separator must be part of the translation.
        /// </summary>
        public string CoverEdge
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(coverEdge))
                {
                    return coverEdge;
                }
                else
                {
                    return "Cover - Edge";
                }
            }
            set
            {
                coverEdge = value;
                RaisePropertyChanged("CoverEdge");
            }
        }

        /// <summary>
        /// Unit label for lengths, chosen each time it is read. A ToCurrentDesignUnit of 1 gives
        /// the imperial caption; any other value, including 0, gives the metric one. With no
        /// translations set, unit 1 shows "in" and unit 2 shows "mm".
        /// </summary>
        public string InchMeasurement
        {
            get
            {
                // The unit system is read at every access, so switching units changes the label on
                // the next read. Bindings only see the switch after a change notice for
                // InchMeasurement.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                    return InchMeasurementImp;
                else
                    return InchMeasurementMetric;
            }
            // Both branches do the same thing. The stored value is not what the getter returns,
            // because the getter always delegates to InchMeasurementImp or InchMeasurementMetric.
            set
            {
                // Nothing reads inchMeasurement in the getter. Whatever is stored here, the next
                // read returns InchMeasurementImp or InchMeasurementMetric for the unit in effect
                // at that moment.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    inchMeasurement = value;
                    // The notice for InchMeasurement makes a bound reader call the getter again,
                    // which picks the caption again. For example, after ToCurrentDesignUnit moves
                    // from 1 to 2, a fresh read gives InchMeasurementMetric, "mm" by default,
                    // instead of "in".
                    RaisePropertyChanged("InchMeasurement");

                }
                else
                {
                    inchMeasurement = value;
                    RaisePropertyChanged("InchMeasurement");
                }
            }
        }

        /// <summary>
        /// Temperature unit label, fixed by the unit system. A ToCurrentDesignUnit of 2 gives "°",
        /// and every other value gives "F".
        /// </summary>
        public string TempMeasurement
        {
            get
            {
                // This checks for 2, while InchMeasurement checks for 1. With a unit value outside
                // 1 and 2, lengths show the metric caption and temperature shows "F".
                if (Globals.Default.ToCurrentDesignUnit ==2)
                {
                    // The metric branch returns only the degree sign, with no letter. The other
                    // branch returns the letter with no degree sign. Neither text comes from
                    // tempMeasurement or from any translation.
                    return "°";
                }
                else
                {
                    return "F";
                }
            }
            // The stored text is never returned by the getter above, so a translation assigned
            // here does not change the displayed label.
            set
            {
                // The setter tests for 1 while the getter tests for 2. Both branches store and
                // notify in the same way, so what the setter does does not depend on the unit
                // value.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    tempMeasurement = value;
                    RaisePropertyChanged("TempMeasurement");

                }
                else
                {
                    tempMeasurement = value;
                    RaisePropertyChanged("TempMeasurement");
                }
            }
        }


        /// <summary>
        /// Imperial length caption, read by InchMeasurement when the unit is 1. It falls back to
        /// "in".
        /// </summary>
        public string InchMeasurementImp
        {
            get
            {
                // This getter does not look at ToCurrentDesignUnit. InchMeasurementImp returns its
                // own text under any unit, and only InchMeasurement chooses between it and the
                // metric caption.
                if (!string.IsNullOrWhiteSpace(inchMeasurementImp))
                {
                    return inchMeasurementImp;
                }
                else
                {
                    return "in";
                }
            }
            set
            {
                inchMeasurementImp = value;
                // This notice names InchMeasurementImp and not InchMeasurement. A control bound to
                // InchMeasurement with unit 1 keeps showing the old text until a notice for
                // InchMeasurement is raised, for instance by assigning InchMeasurement.
                RaisePropertyChanged("InchMeasurementImp");
            }
        }


        /// <summary>
        /// Metric length caption, read by InchMeasurement when the unit is not 1. It falls back to
        /// "mm".
        /// </summary>
        public string InchMeasurementMetric
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(inchMeasurementMetric))
                {
                    return inchMeasurementMetric;
                }
                else
                {
                    return "mm";
                }
            }
            set
            {
                // If ToCurrentDesignUnit is 2 and "Millimeter" is assigned here, a fresh read of
                // InchMeasurement returns "Millimeter". A binding to InchMeasurement still only
                // refreshes on its own notice, not on this one.
                inchMeasurementMetric = value;
                RaisePropertyChanged("InchMeasurementMetric");
            }
        }


        /// <summary>
        /// The default has no space before the parenthesis, "Displacement(N)", while the ductility
        /// captions read "Ductility (N)". Translations are shown exactly as stored, so the two
        /// families need not match.
        /// </summary>
        public string DisplacementN
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(displacementN))
                {
                    return displacementN;
                }
                else
                {
                    return "Displacement(N)";
                }
            }
            set
            {
                displacementN = value;
                RaisePropertyChanged("DisplacementN");
            }
        }

        /// <summary>
        /// Shares the "Displacement(" form with DisplacementN and differs only in the letter inside
        /// the parentheses, N against V. Each has its own field and notice.
        /// </summary>
        public string DisplacementV
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(displacementV))
                {
                    return displacementV;
                }
                else
                {
                    return "Displacement(V)";
                }
            }
            set
            {
                displacementV = value;
                RaisePropertyChanged("DisplacementV");
            }
        }

        /// <summary>
        /// Plain-store setter, like the captions before it. The stored text is returned unchanged
        /// by the getter unless it is blank.
        /// </summary>
        public string FilledHoles
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(filledHoles))
                {
                    return filledHoles;
                }
                else
                {
                    return "Filled Holes";
                }
            }
            set
            {
                filledHoles = value;
                RaisePropertyChanged("FilledHoles");
            }
        }

        /// <summary>
        /// Fx, Fy, Fz, Mx, My and Mz each fall back to their own property name as caption text. All
        /// six use the compare-then-store setter.
        /// </summary>
        public string Fx
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fx))
                {
                    return fx;
                }
                else
                {
                    return "Fx";
                }
            }
            // The comparison only skips a redundant store. The change notice is raised even when
            // the value is unchanged, so callers may get notices without a real change.
            set
            {
                // The string != operator compares content with case sensitivity, so a stored "Fx"
                // and an assigned "FX" differ and the store happens. A stored null and an assigned
                // "" also differ, yet the getter shows "Fx" for both.
                if (value != fx) { fx = value; }
                RaisePropertyChanged("Fx");
            }
        }

        public string Fy
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fy))
                {
                    return fy;
                }
                else
                {
                    return "Fy";
                }
            }
            set
            {
                // Same setter shape as Fx. Assigning the text already held skips the store but not
                // the notice, so listeners can still see a call for Fy with no change.
                if (value != fy) { fy = value; }
                RaisePropertyChanged("Fy");
            }
        }


        public string Fz
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fz))
                {
                    return fz;
                }
                else
                {
                    return "Fz";
                }
            }
            set
            {
                // Assigning null over a translated Fz stores null, and the next read returns the
                // literal "Fz" again.
                if (value != fz) { fz = value; }
                RaisePropertyChanged("Fz");
            }
        }

        public string Mx
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(mx))
                {
                    return mx;
                }
                else
                {
                    return "Mx";
                }
            }
            set
            {
                // The moment captions use the same guard as the force captions, so a
                // whitespace-only Mx translation is treated as absent.
                if (value != mx) { mx = value; }
                RaisePropertyChanged("Mx");
            }
        }

        public string My
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(my))
                {
                    return my;
                }
                else
                {
                    return "My";
                }
            }
            set
            {
                // Equal texts skip only the assignment, not the notice.
                if (value != my) { my = value; }
                RaisePropertyChanged("My");
            }
        }

        public string Mz
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(mz))
                {
                    return mz;
                }
                else
                {
                    return "Mz";
                }
            }
            set
            {
                // A stored " Mz" with a leading space is returned as " Mz" because it is not
                // whitespace-only. Only all-blank values are replaced by the literal.
                if (value != mz) { mz = value; }
                RaisePropertyChanged("Mz");
            }
        }

        /// <summary>
        /// Falls back to the same "Fy" text as the Fy property, so the two captions read alike
        /// until one of them is translated.
        /// </summary>
        public string FyLinear
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fyLinear))
                {
                    return fyLinear;
                }
                else
                {
                    return "Fy";
                }
            }
            set
            {
                // FyLinear and Fy keep separate fields. Translating FyLinear calls
                // RaisePropertyChanged for "FyLinear" only, and controls bound to Fy keep their
                // text.
                if (value != fyLinear) { fyLinear = value; }
                RaisePropertyChanged("FyLinear");
            }
        }

        /// <summary>
        /// A translated heading is upper-cased with the current culture's casing rules, so it
        /// matches the all-caps default. Example: "Hinweise" is shown as "HINWEISE".
        /// </summary>
        public string Considerations
        {
            get
            {
                // The blank test runs before ToUpper, so a null field never reaches the ToUpper
                // call and cannot throw there. It goes straight to the literal instead.
                if (!string.IsNullOrWhiteSpace(considerations))
                {
                    return considerations.ToUpper();
                }
                else
                {
                    return "CONSIDERATIONS";
                }
            }
            set
            {
                // The field keeps the casing as assigned, so assigning "Hinweise" stores
                // "Hinweise". The upper-casing is done again on each read.
                if (value != considerations) { considerations = value; }
                RaisePropertyChanged("Considerations");
            }
        }

        /// <summary>
        /// The fallback "Seismic Category" drops the word "Design" found in the property name. The
        /// caption and the name are unrelated to each other.
        /// </summary>
        public string SeismicDesignCategory
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(seismicDesignCategory))
                {
                    return seismicDesignCategory;
                }
                else
                {
                    return "Seismic Category";
                }
            }
            set
            {
                seismicDesignCategory = value;
                RaisePropertyChanged("SeismicDesignCategory");
            }
        }

        /// <summary>
        /// The (N) suffix in the default pairs with the Tension part of the name, and the shear
        /// caption below uses (V).
        /// </summary>
        public string SeismicDuctilityTension
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(seismicDuctilityTension))
                {
                    return seismicDuctilityTension;
                }
                else
                {
                    return "Ductility (N)";
                }
            }
            set
            {
                seismicDuctilityTension = value;
                RaisePropertyChanged("SeismicDuctilityTension");
            }
        }

        /// <summary>
        /// Separate field from SeismicDuctilityTension. The two defaults differ only in the letter
        /// inside the parentheses.
        /// </summary>
        public string SeismicDuctilityShear
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(seismicDuctilityShear))
                {
                    return seismicDuctilityShear;
                }
                else
                {
                    return "Ductility (V)";
                }
            }
            set
            {
                seismicDuctilityShear = value;
                RaisePropertyChanged("SeismicDuctilityShear");
            }
        }

        /// <summary>
        /// The default starts with "Check", so the displayed text does not read the same as the
        /// "Consider" property name.
        /// </summary>
        public string ConsiderSeismicReversal
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(considerSeismicReversal))
                {
                    return considerSeismicReversal;
                }
                else
                {
                    return "Check Seismic Reversal";
                }
            }
            set
            {
                considerSeismicReversal = value;
                RaisePropertyChanged("ConsiderSeismicReversal");
            }
        }

        public string ConsiderSustainedLoading
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(considerSustainedLoading))
                {
                    return considerSustainedLoading;
                }
                else
                {
                    // The same "Check" wording as the seismic reversal caption. The short-term
                    // caption below has no such prefix.
                    return "Check Sustained Loading";
                }
            }
            set
            {
                considerSustainedLoading = value;
                RaisePropertyChanged("ConsiderSustainedLoading");
            }
        }

        public string ConsiderShortTermLoading
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(considerShortTermLoading))
                {
                    return considerShortTermLoading;
                }
                else
                {
                    // Unlike its two neighbours, this default has no "Check" prefix and reads just
                    // "Short Term Loading".
                    return "Short Term Loading";
                }
            }
            set
            {
                considerShortTermLoading = value;
                RaisePropertyChanged("ConsiderShortTermLoading");
            }
        }
        public string ConsiderAdvancedInteraction
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(considerAdvancedInteraction))
                {
                    return considerAdvancedInteraction;
                }
                else
                {
                    return "Advanced Interaction";
                }
            }
            set
            {
                // Of the Consider captions, this one compares before storing, while the three
                // above assign unconditionally. All four raise the notice on every assignment.
                if (value != considerAdvancedInteraction) { considerAdvancedInteraction = value; }
                RaisePropertyChanged("ConsiderAdvancedInteraction");
            }
        }

        /// <summary>
        /// Captions for the pattern generator. The rectangular, circular and rotate dialogs each
        /// have their own GENERATE and CANCEL captions, so each dialog can be translated on its
        /// own.
        /// </summary>
        public string SideCount
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(sideCount))
                {
                    return sideCount;
                }
                else
                {
                    return "Side Count";
                }
            }
            set
            {
                // Plain-store setter. A whitespace-only translation is kept in sideCount, but the
                // getter shows "Side Count" for it.
                sideCount = value;
                RaisePropertyChanged("SideCount");
            }
        }

        public string SideLength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(sideLength))
                {
                    return sideLength;
                }
                else
                {
                    // The generator captions keep their default words apart, "Side Count" and
                    // "Side Length". Each one is replaced only by its own translation.
                    return "Side Length";
                }
            }
            set
            {
                sideLength = value;
                RaisePropertyChanged("SideLength");
            }
        }

        public string GenerateButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(generateButton))
                {
                    return generateButton;
                }
                else
                {
                    // The default is in capitals, but a translation is returned as given.
                    // "Generieren" is shown as typed, not upper-cased as Considerations would do.
                    return "GENERATE";
                }
            }
            set
            {
                generateButton = value;
                RaisePropertyChanged("GenerateButton");
            }
        }

        public string CancelButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cancelButton))
                {
                    return cancelButton;
                }
                else
                {
                    // This is one of three "CANCEL" defaults, with CircularCancelButton and
                    // RotateCancel. Each keeps its own field, so translating one leaves the others
                    // on "CANCEL".
                    return "CANCEL";
                }
            }
            set
            {
                cancelButton = value;
                RaisePropertyChanged("CancelButton");
            }
        }

        public string Radius
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(radius))
                {
                    return radius;
                }
                else
                {
                    // "Radius" is the plain caption. PatternRadius has its own default, "Pattern
                    // Radius", and its own field.
                    return "Radius";
                }
            }
            set
            {
                radius = value;
                RaisePropertyChanged("Radius");
            }
        }

        /// <summary>
        /// Same default as GenerateButton but a separate field, so translating one does not change
        /// the other.
        /// </summary>
        public string CircularGenerateButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(circularGenerateButton))
                {
                    return circularGenerateButton;
                }
                else
                {
                    return "GENERATE";
                }
            }
            set
            {
                circularGenerateButton = value;
                RaisePropertyChanged("CircularGenerateButton");
            }
        }

        public string CircularCancelButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(circularCancelButton))
                {
                    return circularCancelButton;
                }
                else
                {
                    // The same literal as CancelButton, but the notice names CircularCancelButton,
                    // so only bindings to this property are told of a change.
                    return "CANCEL";
                }
            }
            set
            {
                circularCancelButton = value;
                RaisePropertyChanged("CircularCancelButton");
            }
        }

        public string RotationAngle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(rotationAngle))
                {
                    return rotationAngle;
                }
                else
                {
                    // Plain-store caption for the rotate dialog. Its default has no unit, and the
                    // angle unit comes from DegMeasurement.
                    return "Rotation Angle";
                }
            }
            set
            {
                rotationAngle = value;
                RaisePropertyChanged("RotationAngle");
            }
        }

        public string RotationDirection
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(rotationDirection))
                {
                    return rotationDirection;
                }
                else
                {
                    // Follows the same fallback rule as RotationAngle. The two captions are
                    // independent of each other.
                    return "Rotation Direction";
                }
            }
            set
            {
                rotationDirection = value;
                RaisePropertyChanged("RotationDirection");
            }
        }

        /// <summary>
        /// Angle unit caption. Unlike the length and temperature labels, it does not depend on the
        /// unit system.
        /// </summary>
        public string DegMeasurement
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(degMeasurement))
                {
                    return degMeasurement;
                }
                else
                {
                    // The angle fallback is the text "deg", not a degree sign. TempMeasurement, in
                    // contrast, returns "°" when the unit is 2.
                    return "deg";
                }
            }
            set
            {
                degMeasurement = value;
                RaisePropertyChanged("DegMeasurement");
            }
        }

        public string RotateButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(rotateButton))
                {
                    return rotateButton;
                }
                else
                {
                    // Rotate dialog confirm button. Its default in capitals is not enforced on
                    // translations.
                    return "ROTATE";
                }
            }
            set
            {
                rotateButton = value;
                RaisePropertyChanged("RotateButton");
            }
        }

        public string RotateCancel
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(rotateCancel))
                {
                    return rotateCancel;
                }
                else
                {
                    // This property has no "Button" suffix, unlike CancelButton and
                    // CircularCancelButton. Bindings have to use the name as spelled here.
                    return "CANCEL";
                }
            }
            set
            {
                rotateCancel = value;
                RaisePropertyChanged("RotateCancel");
            }
        }

        public string CountRows
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(countRows))
                {
                    return countRows;
                }
                else
                {
                    // The count and spacing captions share a "<quantity> - <axis>" form in their
                    // defaults, for example "Count - Rows" and "Spacing - Columns". Translations
                    // need not keep that form.
                    return "Count - Rows";
                }
            }
            set
            {
                countRows = value;
                RaisePropertyChanged("CountRows");
            }
        }

        public string CountColumns
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(countColumns))
                {
                    return countColumns;
                }
                else
                {
                    // Columns counterpart of CountRows, with a separate field and notice.
                    return "Count - Columns";
                }
            }
            set
            {
                countColumns = value;
                RaisePropertyChanged("CountColumns");
            }
        }

        public string SpacingRows
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(spacingRows))
                {
                    return spacingRows;
                }
                else
                {
                    // The default uses the same dash form as the count captions above.
                    return "Spacing - Rows";
                }
            }
            set
            {
                spacingRows = value;
                RaisePropertyChanged("SpacingRows");
            }
        }

        public string SpacingColumns
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(spacingColumns))
                {
                    return spacingColumns;
                }
                else
                {
                    // Plain-store setter. Assigning "" returns the caption to "Spacing - Columns".
                    return "Spacing - Columns";
                }
            }
            set
            {
                spacingColumns = value;
                RaisePropertyChanged("SpacingColumns");
            }
        }

        public string PatternEccentrictyX
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(patternEccentrictyX))
                {
                    return patternEccentrictyX;
                }
                else
                {
                    // The displayed default spells "Eccentricity" correctly, while the property
                    // and field names lack the second "i".
                    return "Pattern Eccentricity X";
                }
            }
            set
            {
                patternEccentrictyX = value;
                // The literal copies the misspelt property name. Changing either one alone makes
                // the notice name a property that does not exist under that spelling.
                RaisePropertyChanged("PatternEccentrictyX");
            }
        }

        public string PatternEccentrictyY
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(patternEccentrictyY))
                {
                    return patternEccentrictyY;
                }
                else
                {
                    return "Pattern Eccentricity Y";
                }
            }
            set
            {
                patternEccentrictyY = value;
                // Y counterpart of PatternEccentrictyX, with the same misspelling carried in its
                // name and notice literal.
                RaisePropertyChanged("PatternEccentrictyY");
            }
        }

        public string ExcludeCorners
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(excludeCorners))
                {
                    return excludeCorners;
                }
                else
                {
                    // Plain-store caption with the usual fallback. A translation with surrounding
                    // spaces is returned with those spaces.
                    return "Exclude Corners";
                }
            }
            set
            {
                excludeCorners = value;
                RaisePropertyChanged("ExcludeCorners");
            }
        }

        public string ShellPattern
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shellPattern))
                {
                    return shellPattern;
                }
                else
                {
                    // Same fallback rule as the captions above. ShellPattern uses an unconditional
                    // store.
                    return "Shell Pattern";
                }
            }
            set
            {
                shellPattern = value;
                RaisePropertyChanged("ShellPattern");
            }
        }

        /// <summary>
        /// ON and OFF default to upper case, but a translated value is returned as given, without
        /// upper-casing.
        /// </summary>
        public string On
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(on))
                {
                    return on;
                }
                else
                {
                    // For translations, the capitals in "ON" and "OFF" hold only for the defaults.
                    // A translated "Ein" is returned as "Ein".
                    return "ON";
                }
            }
            set
            {
                on = value;
                RaisePropertyChanged("On");
            }
        }

        public string Off
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(off))
                {
                    return off;
                }
                else
                {
                    // This is the counterpart of On, with a separate field, so the two can be
                    // translated one at a time.
                    return "OFF";
                }
            }
            set
            {
                off = value;
                RaisePropertyChanged("Off");
            }
        }

        public string AnchorCount
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorCount))
                {
                    return anchorCount;
                }
                else
                {
                    // Plain-store caption. Its default shares no text with the pattern captions
                    // around it.
                    return "Anchor Count";
                }
            }
            set
            {
                anchorCount = value;
                RaisePropertyChanged("AnchorCount");
            }
        }

        public string PatternRadius
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(patternRadius))
                {
                    return patternRadius;
                }
                else
                {
                    // Separate from Radius. A translation of Radius does not change this caption,
                    // and the reverse holds too.
                    return "Pattern Radius";
                }
            }
            set
            {
                patternRadius = value;
                RaisePropertyChanged("PatternRadius");
            }
        }
        /// <summary>
        /// Section heading, upper-cased like Considerations, so any translation is shown in
        /// capitals.
        /// </summary>
        public string Masonry
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonry))
                {
                    // ToUpper without an argument uses the current culture's casing rules.
                    // "Mauerwerk" reads back as "MAUERWERK", and under a Turkish culture a
                    // lowercase "i" becomes a dotted capital "İ".
                    return masonry.ToUpper();
                }
                else
                {
                    return "MASONRY";
                }
            }
            set
            {
                // The setter compares before storing, unlike Fixture's setter, but both raise
                // their notice on every assignment.
                if (value != masonry) { masonry = value; }
                RaisePropertyChanged("Masonry");
            }
        }
        public string MasonryStructure
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryStructure))
                {
                    return masonryStructure;
                }
                else
                {
                    // The default is just "Structure", without the "Masonry" prefix that the
                    // property name carries.
                    return "Structure";
                }
            }
            set
            {
                if (value != masonryStructure) { masonryStructure = value; }
                RaisePropertyChanged("MasonryStructure");
            }
        }
        public string MasonryUnitForm
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryUnitForm))
                {
                    return masonryUnitForm;
                }
                else
                {
                    // Compare-then-store setter. "Unit Form" is returned until a non-blank
                    // translation is assigned.
                    return "Unit Form";
                }
            }
            set
            {
                if (value != masonryUnitForm) { masonryUnitForm = value; }
                RaisePropertyChanged("MasonryUnitForm");
            }
        }
        public string MasonryUnitSize
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryUnitSize))
                {
                    return masonryUnitSize;
                }
                else
                {
                    // Same fallback rule. MasonryUnitSize and MasonryUnitForm have separate
                    // fields.
                    return "Unit Size";
                }
            }
            set
            {
                if (value != masonryUnitSize) { masonryUnitSize = value; }
                RaisePropertyChanged("MasonryUnitSize");
            }
        }
        public string MasonryStrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryStrength))
                {
                    return masonryStrength;
                }
                else
                {
                    // The default "Strength" is a generic word. It is tied to masonry only by the
                    // property name.
                    return "Strength";
                }
            }
            set
            {
                if (value != masonryStrength) { masonryStrength = value; }
                RaisePropertyChanged("MasonryStrength");
            }
        }
        public string MasonryCracking
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryCracking))
                {
                    return masonryCracking;
                }
                else
                {
                    // Compare-then-store setter, as with the other masonry captions above it.
                    return "Cracking";
                }
            }
            set
            {
                if (value != masonryCracking) { masonryCracking = value; }
                RaisePropertyChanged("MasonryCracking");
            }
        }
        public string MasonryGrouting
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryGrouting))
                {
                    return masonryGrouting;
                }
                else
                {
                    return "Grouting";
                }
            }
            set
            {
                // MasonryGrouting assigns without comparing, unlike the other masonry captions
                // above it. The visible outcome is the same: the field holds the new text and a
                // notice is raised.
                masonryGrouting = value;
                RaisePropertyChanged("MasonryGrouting");
            }
        }


        /// <summary>
        /// Upper-cased heading; the default is already in capitals.
        /// </summary>
        public string Fixture
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fixture))
                {
                    return fixture.ToUpper();
                }
                else
                {
                    return "FIXTURE";
                }
            }
            set
            {
                // Unlike Masonry, this setter assigns without comparing. The field holds the text
                // as typed, and only reads are upper-cased.
                fixture = value;
                RaisePropertyChanged("Fixture");
            }
        }

        public string FixtureLocation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fixtureLocation))
                {
                    return fixtureLocation;
                }
                else
                {
                    // "Location" is the short on-screen form. ReportFixtureLocation defaults to
                    // the longer "Fixture Location".
                    return "Location";
                }
            }
            set
            {
                if (value != fixtureLocation) { fixtureLocation = value; }
                RaisePropertyChanged("FixtureLocation");
            }
        }


        public string FixtureType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fixtureType))
                {
                    return fixtureType;
                }
                else
                {
                    // The fallback "Type" is the same text as AttachmentType's default. Each has
                    // its own field and notice.
                    return "Type";
                }
            }
            set
            {
                if (value != fixtureType) { fixtureType = value; }
                RaisePropertyChanged("FixtureType");
            }
        }


        /// <summary>
        /// Defaults to the generic "Size", the same text as AttachmentSize. The two stay separate
        /// fields so they can be translated differently.
        /// </summary>
        public string LedgerSize
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(ledgerSize))
                {
                    return ledgerSize;
                }
                else
                {
                    return "Size";
                }
            }
            set
            {
                if (value != ledgerSize) { ledgerSize = value; }
                RaisePropertyChanged("LedgerSize");
            }
        }

        public string FixThickness
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fixThickness))
                {
                    return fixThickness;
                }
                else
                {
                    // The default is "Thickness", without the "Fix" prefix that appears in the
                    // property name.
                    return "Thickness";
                }
            }
            set
            {
                if (value != fixThickness) { fixThickness = value; }
                RaisePropertyChanged("FixThickness");
            }
        }


        public string LedgerOrientation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(ledgerOrientation))
                {
                    return ledgerOrientation;
                }
                else
                {
                    // The default is "Orientation". It uses the compare-then-store setter like
                    // LedgerSize.
                    return "Orientation";
                }
            }
            set
            {
                if (value != ledgerOrientation) { ledgerOrientation = value; }
                RaisePropertyChanged("LedgerOrientation");
            }
        }


        public string FixtureMaterial
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fixtureMaterial))
                {
                    return fixtureMaterial;
                }
                else
                {
                    // Shares the "Material" default with AttachmentMaterial, with separate fields
                    // so they can be translated apart.
                    return "Material";
                }
            }
            set
            {
                if (value != fixtureMaterial) { fixtureMaterial = value; }
                RaisePropertyChanged("FixtureMaterial");
            }
        }


        /// <summary>
        /// Edge distance captions. XM and XP are the negative and positive sides along x, and YM
        /// and YP along y, as the "Cx-", "Cx+", "Cy-" and "Cy+" defaults show.
        /// </summary>
        public string FixtureEdgeXM
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fixtureEdgeXM))
                {
                    return fixtureEdgeXM;
                }
                else
                {
                    return "Edge Cx-";
                }
            }
            set
            {
                // The edge captions use an unconditional store, while most fixture captions above
                // compare first. Both kinds raise the notice on every assignment.
                fixtureEdgeXM = value;
                RaisePropertyChanged("FixtureEdgeXM");
            }
        }

        public string FixtureEdgeXP
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fixtureEdgeXP))
                {
                    return fixtureEdgeXP;
                }
                else
                {
                    // The positive-x edge default is "Edge Cx+".
                    return "Edge Cx+";
                }
            }
            set
            {
                fixtureEdgeXP = value;
                RaisePropertyChanged("FixtureEdgeXP");
            }
        }


        public string FixtureEdgeYM
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fixtureEdgeYM))
                {
                    return fixtureEdgeYM;
                }
                else
                {
                    // The negative-y edge default is "Edge Cy-".
                    return "Edge Cy-";
                }
            }
            set
            {
                fixtureEdgeYM = value;
                RaisePropertyChanged("FixtureEdgeYM");
            }
        }

        public string FixtureEdgeYP
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fixtureEdgeYP))
                {
                    return fixtureEdgeYP;
                }
                else
                {
                    // The positive-y edge default is "Edge Cy+". Each of the four edge captions
                    // falls back on its own.
                    return "Edge Cy+";
                }
            }
            set
            {
                fixtureEdgeYP = value;
                RaisePropertyChanged("FixtureEdgeYP");
            }
        }


        /// <summary>
        /// This heading defaults to capitals but is not upper-cased, so a translation keeps its own
        /// casing, unlike Fixture and Installation.
        /// </summary>
        public string Attachment
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(attachment))
                {
                    return attachment;
                }
                else
                {
                    return "ATTACHMENT";
                }
            }
            set
            {
                // Compare-then-store setter. A translated heading is shown in the case it was
                // typed in.
                if (value != attachment) { attachment = value; }
                RaisePropertyChanged("Attachment");
            }
        }
        public string AttachmentType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(attachmentType))
                {
                    return attachmentType;
                }
                else
                {
                    // The same "Type" default as FixtureType, kept in a separate attachmentType
                    // field.
                    return "Type";
                }
            }
            set
            {
                if (value != attachmentType) { attachmentType = value; }
                RaisePropertyChanged("AttachmentType");
            }
        }
        public string AttachmentSize
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(attachmentSize))
                {
                    return attachmentSize;
                }
                else
                {
                    return "Size";
                }
            }
            set
            {
                // Plain-store setter, unlike the compare setters on its neighbours. Either way the
                // notice fires on each assignment.
                attachmentSize = value;
                RaisePropertyChanged("AttachmentSize");
            }
        }
        public string AttacPosition
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(attacPosition))
                {
                    return attacPosition;
                }
                else
                {
                    return "Position";
                }
            }
            set
            {
                if (value != attacPosition) { attacPosition = value; }
                // Property, field and notice literal all use the shortened "Attac" spelling.
                // Bindings must use that spelling too.
                RaisePropertyChanged("AttacPosition");
            }
        }
        public string AttachmentMaterial
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(attachmentMaterial))
                {
                    return attachmentMaterial;
                }
                else
                {
                    return "Material";
                }
            }
            set
            {
                if (value != attachmentMaterial) { attachmentMaterial = value; }
                RaisePropertyChanged("AttachmentMaterial");
            }
        }

        /// <summary>
        /// Upper-cased heading, as with Fixture and Masonry.
        /// </summary>
        public string Installation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installation))
                {
                    // Upper-casing is done on the read, so the stored installation text keeps its
                    // own case.
                    return installation.ToUpper();
                }
                else
                {
                    return "INSTALLATION";
                }
            }
            set
            {
                if (value != installation) { installation = value; }
                RaisePropertyChanged("Installation");
            }
        }

        public string Layout
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(layout))
                {
                    return layout;
                }
                else
                {
                    // Plain caption whose default is the property name. It uses the
                    // compare-then-store setter.
                    return "Layout";
                }
            }
            set
            {
                if (value != layout) { layout = value; }
                RaisePropertyChanged("Layout");
            }
        }

        public string BoreholeMoistureLevel
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(boreholeMoistureLevel))
                {
                    return boreholeMoistureLevel;
                }
                else
                {
                    // The default drops the "Borehole" prefix and reads "Moisture Level".
                    return "Moisture Level";
                }
            }
            set
            {
                if (value != boreholeMoistureLevel) { boreholeMoistureLevel = value; }
                RaisePropertyChanged("BoreholeMoistureLevel");
            }
        }

        /// <summary>
        /// The default carries its numbering prefix inside the text, so a translation must supply
        /// its own prefix if one is wanted.
        /// </summary>
        public string MasonryCondition
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryCondition))
                {
                    return masonryCondition;
                }
                else
                {
                    return "4 .Masonry Conditions";
                }
            }
            set
            {
                if (value != masonryCondition) { masonryCondition = value; }
                RaisePropertyChanged("MasonryCondition");
            }
        }
        public string UnitType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(unitType))
                {
                    return unitType;
                }
                else
                {
                    // The default matches the property name split into words.
                    return "Unit Type";
                }
            }
            set
            {
                if (value != unitType) { unitType = value; }
                RaisePropertyChanged("UnitType");
            }
        }
        public string UnitState
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(unitState))
                {
                    return unitState;
                }
                else
                {
                    // The same fallback rule as UnitType, with its own field.
                    return "Unit State";
                }
            }
            set
            {
                if (value != unitState) { unitState = value; }
                RaisePropertyChanged("UnitState");
            }
        }
        public string Wall
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(wall))
                {
                    return wall;
                }
                else
                {
                    // The default is the property name itself. A whitespace-only translation is
                    // ignored when reading.
                    return "Wall";
                }
            }
            set
            {
                if (value != wall) { wall = value; }
                RaisePropertyChanged("Wall");
            }
        }
        public string Resultant
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(resultant))
                {
                    return resultant;
                }
                else
                {
                    // Compare-then-store setter. The notice literal matches the property name.
                    return "Resultant";
                }
            }
            set
            {
                if (value != resultant) { resultant = value; }
                RaisePropertyChanged("Resultant");
            }
        }
        public string Cracked
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cracked))
                {
                    return cracked;
                }
                else
                {
                    // The default "Cracked" pairs with UnCracked below. Each has its own field.
                    return "Cracked";
                }
            }
            set
            {
                if (value != cracked) { cracked = value; }
                RaisePropertyChanged("Cracked");
            }
        }
        public string UnCracked
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(unCracked))
                {
                    return unCracked;
                }
                else
                {
                    // The default keeps the capital C inside "UnCracked", the same casing as the
                    // property name.
                    return "UnCracked";
                }
            }
            set
            {
                if (value != unCracked) { unCracked = value; }
                RaisePropertyChanged("UnCracked");
            }
        }
        public string Grouted
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(grouted))
                {
                    return grouted;
                }
                else
                {
                    // The default is "Grouted", the counterpart of Hollow below.
                    return "Grouted";
                }
            }
            set
            {
                if (value != grouted) { grouted = value; }
                RaisePropertyChanged("Grouted");
            }
        }
        public string Hollow
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(hollow))
                {
                    return hollow;
                }
                else
                {
                    // The default is "Hollow". It follows the usual fallback rule with a
                    // compare-then-store setter.
                    return "Hollow";
                }
            }
            set
            {
                if (value != hollow) { hollow = value; }
                RaisePropertyChanged("Hollow");
            }
        }

        /// <summary>
        /// Report-side captions. They are longer than the on-screen "Type" and "Location" so they
        /// still read clearly without the section heading.
        /// </summary>
        public string ReportFixtureType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(reportFixtureType))
                {
                    return reportFixtureType;
                }
                else
                {
                    return "Fixture Type";
                }
            }
            set
            {
                if (value != reportFixtureType) { reportFixtureType = value; }
                RaisePropertyChanged("ReportFixtureType");
            }
        }
        public string ReportFixtureLocation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(reportFixtureLocation))
                {
                    return reportFixtureLocation;
                }
                else
                {
                    // The longer report caption is separate from FixtureLocation's "Location", so
                    // translating the on-screen caption leaves the report one unchanged.
                    return "Fixture Location";
                }
            }
            set
            {
                if (value != reportFixtureLocation) { reportFixtureLocation = value; }
                RaisePropertyChanged("ReportFixtureLocation");
            }
        }

        public string TensionProof
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(tensionProof))
                {
                    return tensionProof;
                }
                else
                {
                    // The default is plural, "Tension Proofs", while the property name is
                    // singular.
                    return "Tension Proofs";
                }
            }
            set
            {
                if (value != tensionProof) { tensionProof = value; }
                RaisePropertyChanged("TensionProof");
            }
        }
        public string ShearProof
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shearProof))
                {
                    return shearProof;
                }
                else
                {
                    // The default is plural, "Shear Proofs", like TensionProof's.
                    return "Shear Proofs";
                }
            }
            set
            {
                if (value != shearProof) { shearProof = value; }
                RaisePropertyChanged("ShearProof");
            }
        }
        public string Temperature
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(temperature))
                {
                    return temperature;
                }
                else
                {
                    // This is a caption word and is separate from TempMeasurement. That unit
                    // symbol does not read this field.
                    return "Temperature";
                }
            }
            set
            {
                if (value != temperature) { temperature = value; }
                RaisePropertyChanged("Temperature");
            }
        }
        public string SteelBasePlate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(steelBasePlate))
                {
                    return steelBasePlate;
                }
                else
                {
                    // The default writes "Baseplate" as one word, while the property name splits
                    // it as BasePlate.
                    return "Steel Baseplate";
                }
            }
            set
            {
                if (value != steelBasePlate) { steelBasePlate = value; }
                RaisePropertyChanged("SteelBasePlate");
            }
        }

        public string GeometricConstraints
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(geometricConstraints))
                {
                    return geometricConstraints;
                }
                else
                {
                    // The default is the property name split into words. It uses a
                    // compare-then-store setter.
                    return "Geometric Constraints";
                }
            }
            set
            {
                if (value != geometricConstraints) { geometricConstraints = value; }
                RaisePropertyChanged("GeometricConstraints");
            }
        }

        public string UserDefined
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(userDefined))
                {
                    return userDefined;
                }
                else
                {
                    // The default is "User Defined". A blank translation leaves that text in
                    // place.
                    return "User Defined";
                }
            }
            set
            {
                if (value != userDefined) { userDefined = value; }
                RaisePropertyChanged("UserDefined");
            }
        }

        public string NormalWeightConcrete
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(normalWeightConcrete))
                {
                    return normalWeightConcrete;
                }
                else
                {
                    // A full caption for the concrete type. NormalWeight below holds a shorter
                    // fragment with its own punctuation.
                    return "Normal Weight Concrete";
                }
            }
            set
            {
                if (value != normalWeightConcrete) { normalWeightConcrete = value; }
                RaisePropertyChanged("NormalWeightConcrete");
            }
        }

        /// <summary>
        /// The default keeps its leading and trailing commas and spaces, so it can be spliced
        /// between other text. A translation should keep the same punctuation to read the same.
        /// </summary>
        public string NormalWeight
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(normalWeight))
                {
                    return normalWeight;
                }
                else
                {
                    // The surrounding commas and spaces are not whitespace-only, so a translation
                    // such as ", Normalbeton ," passes the guard with its punctuation kept. A
                    // translation of just spaces falls back to this literal.
                    return ", Normal Weight ,";
                }
            }
            set
            {
                if (value != normalWeight) { normalWeight = value; }
                RaisePropertyChanged("NormalWeight");
            }
        }

        public string Satisfied
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(satisfied))
                {
                    return satisfied;
                }
                else
                {
                    // Result word. A translation is returned unchanged, including any surrounding
                    // spaces.
                    return "Satisfied";
                }
            }
            set
            {
                if (value != satisfied) { satisfied = value; }
                RaisePropertyChanged("Satisfied");
            }
        }

        public string NotSatisfied
        {
            get
            {
                // The field is spelled notsatisfied, all lower-case, while the property is
                // NotSatisfied.
                if (!string.IsNullOrWhiteSpace(notsatisfied))
                {
                    return notsatisfied;
                }
                else
                {
                    return "Not Satisfied";
                }
            }
            set
            {
                if (value != notsatisfied) { notsatisfied = value; }
                RaisePropertyChanged("NotSatisfied");
            }
        }

        public string SandLightWeightConcrete
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(sandLightWeightConcrete))
                {
                    return sandLightWeightConcrete;
                }
                else
                {
                    // The default keeps "Light Weight" as two words, as does
                    // AllLightWeightConcrete.
                    return "Sand Light Weight Concrete";
                }
            }
            set
            {
                if (value != sandLightWeightConcrete) { sandLightWeightConcrete = value; }
                RaisePropertyChanged("SandLightWeightConcrete");
            }
        }

        public string AllLightWeightConcrete
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(allLightWeightConcrete))
                {
                    return allLightWeightConcrete;
                }
                else
                {
                    // The same wording pattern as SandLightWeightConcrete, with "All" in place of
                    // "Sand".
                    return "All Light Weight Concrete";
                }
            }
            set
            {
                if (value != allLightWeightConcrete) { allLightWeightConcrete = value; }
                RaisePropertyChanged("AllLightWeightConcrete");
            }
        }
        /// <summary>
        /// Display words for boolean values. The defaults are lower-case "true" and "false", and a
        /// translation replaces only the displayed word, not the boolean itself.
        /// </summary>
        public string True
        {
            get
            {
                // The fields are named true1 and false1 because true and false are C# keywords and
                // cannot be used as identifiers.
                if (!string.IsNullOrWhiteSpace(true1))
                {
                    return true1;
                }
                else
                {
                    // The default "true" is lower-case, unlike bool.ToString(), which gives
                    // "True". The shown word comes from this property, not from formatting a bool.
                    return "true";
                }
            }
            set
            {
                if (value != true1) { true1 = value; }
                RaisePropertyChanged("True");
            }
        }
        public string False
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(false1))
                {
                    return false1;
                }
                else
                {
                    // The default "false" is lower-case, matching True's default.
                    return "false";
                }
            }
            set
            {
                if (value != false1) { false1 = value; }
                RaisePropertyChanged("False");
            }
        }


        #region Common Messages


        /// <summary>
        /// Disclaimer sentences used in the report. Their defaults are full sentences or sentence
        /// fragments that are placed next to other text.
        /// </summary>
        public string Inputdataandresults
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(inputdataandresults))
                {
                    return inputdataandresults;
                }
                else
                {
                    // The default sentence has no closing full stop. Any punctuation after it has
                    // to be supplied where the text is placed.
                    return "Input data and results must be checked for agreement with the existing conditions";
                }
            }
            set
            {
                if (value != inputdataandresults) { inputdataandresults = value; }
                RaisePropertyChanged("Inputdataandresults");
            }
        }
        public string LoadReversal
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadReversal))
                {
                    return loadReversal;
                }
                else
                {
                    // The default is "Load Reversal", separate from ConsiderSeismicReversal's
                    // "Check Seismic Reversal".
                    return "Load Reversal";
                }
            }
            set
            {
                if (value != loadReversal) { loadReversal = value; }
                RaisePropertyChanged("LoadReversal");
            }
        }
        /// <summary>
        /// The default is a fragment starting with lower-case "the", so it reads as the
        /// continuation of a preceding sentence.
        /// </summary>
        public string Standardsandguidelines
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(standardsandguidelines))
                {
                    return standardsandguidelines;
                }

                // The same fallback as the else branches elsewhere, written without an else; it is
                // reached only when no usable translation is stored.
                return "the standards and guidelines and must be checked for plausibility";
            }
            set
            {
                if (value != standardsandguidelines) { standardsandguidelines = value; }
                // Compare-then-store setter. The notice literal has to match the property's
                // lower-case spelling.
                RaisePropertyChanged("Standardsandguidelines");
            }
        }
        public string SteelVerification
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(steelverification))
                {
                    return steelverification;
                }
                else
                {
                    // The field is spelled steelverification, all lower-case, while the property
                    // is SteelVerification.
                    return "Steel Verification";
                }
            }
            set
            {
                if (value != steelverification) { steelverification = value; }
                RaisePropertyChanged("SteelVerification");
            }
        }
        #endregion
    }
}
