/*
 * Supplies display strings for grid column headings, licence and update dialogs, equipment and
 * building inputs, input-range error messages and report headings. Each one is a string property
 * that can hold a loaded translation or fall back to built-in English. A getter returns its
 * private field when that field holds any non-blank text; otherwise it returns a fixed English
 * literal, which it does not store. A setter stores the new value in the field and then calls
 * RaisePropertyChanged with the property's own name, so objects bound through
 * INotifyPropertyChanged can re-read the text after a language is loaded. Each property reads and
 * writes only its own field, so the properties can be set in any order and setting one never
 * changes what another returns.
 */
using System.ComponentModel;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// Every property in this class follows one pattern. The getter returns the stored
        /// translation, or the built-in English text when the stored value is null, empty or
        /// whitespace only. The setter stores the value and raises the change notification.
        /// </summary>
        public string FEAProfileOutsidePlate
        {
            // A translation made only of spaces counts as missing, so the English text is shown
            // instead of a blank label.
            get 
            { if (!string.IsNullOrWhiteSpace(feaProfileoutsidePlate))
                    return feaProfileoutsidePlate;
                else
                    return "Profile Extends Outside the Base Plate";
            }
            // Setting this to null or an empty string does not blank the text; the getter falls
            // back to English on the next read.
            set
            {
                // The equality check only guards the assignment. The notification below is raised
                // on every set, even when the value is unchanged, so bound views re-read the text
                // each time.
                if (value != feaProfileoutsidePlate)
                { feaProfileoutsidePlate = value; }
                // The name passed here must match the property name exactly, or bound views
                // listening for this property will not refresh.
                RaisePropertyChanged("FEAProfileOutsidePlate");
            }
        }
        /// <summary>
        /// Heading text that falls back to "Product". Reads never write to the field, so after a
        /// blank value is set the field stays blank and every later read computes the fallback
        /// again.
        /// </summary>
        public string ProductHeader
        {
            get
            {
                // IsNullOrWhiteSpace is true for null, for "" and for text made only of spaces,
                // tabs or line breaks, so all of these read back as "Product". A padded value such
                // as " Produkt " is non-blank and is returned with its spaces intact, because
                // nothing here trims it.
                if (!string.IsNullOrWhiteSpace(productHeader))
                    return productHeader;
                else
                    return "Product";
            }
            set
            {
                // The != operator on strings compares contents ordinally and is case-sensitive.
                // For example, with "Product" stored, setting "product" counts as different, so
                // the lower-case text is stored and is returned from then on.
                if (value != productHeader)
                {
                    productHeader = value;
                }
                // The field is already written before this call, so any read of ProductHeader made
                // during the call returns the new text rather than the old one.
                RaisePropertyChanged("ProductHeader");
            }
        }
        /// <summary>
        /// Falls back to "Material". Setting null stores null, and every read then returns the
        /// English word until a non-blank value is set again.
        /// </summary>
        public string MaterialHeader
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(materialHeader))
                    return materialHeader;
                else
                    return "Material";
            }
            set
            {
                // When the stored value and the new value are both null, the two are equal and the
                // assignment is skipped. The notification on the next line runs anyway.
                if (value != materialHeader)
                {
                    materialHeader = value;
                }
                RaisePropertyChanged("MaterialHeader");
            }
        }
        /// <summary>
        /// The field keeps exactly what was set, blanks included; only the getter substitutes
        /// "Type". The raw field and the property can therefore differ: with "  " stored, the field
        /// is two spaces while the property reads "Type".
        /// </summary>
        public string TypeHeader
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(typeHeader))
                    return typeHeader;
                else
                    return "Type";
            }
            set
            {
                if (value != typeHeader)
                {
                    typeHeader = value;
                }
                RaisePropertyChanged("TypeHeader");
            }
        }
        /// <summary>
        /// Falls back to "Compare". A translation stored as "Compare " keeps its trailing space
        /// when returned, because the getter passes non-blank text through unchanged.
        /// </summary>
        public string CompareHeader
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(compareHeader))
                    return compareHeader;
                else
                    return "Compare";
            }
            set
            {
                if (value != compareHeader)
                {
                    compareHeader = value;
                }
                RaisePropertyChanged("CompareHeader");
            }
        }
        /// <summary>
        /// The fallback is the single letter "N". The property, and the name passed to
        /// RaisePropertyChanged, is spelled Nheader with a lower-case h, unlike ProductHeader and
        /// the other headings above.
        /// </summary>
        public string Nheader
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(nHeader))
                    return nHeader;
                else
                    return "N";
            }
            // A value of one non-blank character is enough to replace the fallback. For example,
            // setting "Q" makes the getter return "Q", not "N".
            set
            {
                if (value != nHeader)
                {
                    nHeader = value;
                }
                // The string passed here is the one listeners receive; keep it in step with
                // whatever the views bind to.
                RaisePropertyChanged("Nheader");
            }
        }
        /// <summary>
        /// Built the same way as Nheader, with "V" as the fallback and notification under the name
        /// "Vheader".
        /// </summary>
        public string Vheader
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(vHeader))
                    return vHeader;
                else
                    return "V";
            }
            set
            {
                if (value != vHeader)
                {
                    vHeader = value;
                }
                RaisePropertyChanged("Vheader");
            }
        }
        /// <summary>
        /// Falls back to "I". Its field, iHeader, is distinct from the fields behind Nheader and
        /// Vheader, so the three letters can be translated independently.
        /// </summary>
        public string Iheader
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(iHeader))
                    return iHeader;
                else
                    return "I";
            }
            set
            {
                if (value != iHeader)
                {
                    iHeader = value;
                }
                RaisePropertyChanged("Iheader");
            }
        }
        /// <summary>
        /// Falls back to "Embedment" whenever its field is blank.
        /// </summary>
        public string EmbedmentHeader
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(embedmentHeader))
                    return embedmentHeader;
                else
                    return "Embedment";
            }
            // Repeating the same non-blank text skips the write but still notifies, so bound views
            // refresh even when nothing changed.
            set
            {
                if (value != embedmentHeader)
                {
                    embedmentHeader = value;
                }
                RaisePropertyChanged("EmbedmentHeader");
            }
        }
        /// <summary>
        /// The English fallback is lower case, matching the symbol as it is written, not a
        /// capitalised label.
        /// </summary>
        public string Hnom
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(hnom))
                    return hnom;
                else
                    return "hnom";
            }
            set
            {
                if (value != hnom)
                {
                    hnom = value;
                }
                // The notification uses the capitalised property name "Hnom", not the lower-case
                // fallback text.
                RaisePropertyChanged("Hnom");
            }
        }
        
        /// <summary>
        /// Falls back to "Valid". A bound view that reads this after a blank value has been set
        /// receives "Valid", never an empty label.
        /// </summary>
        public string ValidHeader
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validHeader))
                    return validHeader;
                else
                    return "Valid";
            }
            set
            {
                if (value != validHeader)
                {
                    validHeader = value;
                }
                RaisePropertyChanged("ValidHeader");
            }
        }
        /// <summary>
        /// Falls back to "Diameter". Its setter compares before writing and notifies
        /// unconditionally, like the headings above.
        /// </summary>
        public string DiameterHeader
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(diameterHeader))
                    return diameterHeader;
                else
                    return "Diameter";
            }
            set
            {
                if (value != diameterHeader)
                {
                    diameterHeader = value;
                }
                RaisePropertyChanged("DiameterHeader");
            }
        }
        /// <summary>
        /// The property is named NO in capitals while its fallback text is "No" in mixed case. The
        /// getter and setter both use the field no.
        /// </summary>
        public string NO
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(no))
                    return no;
                else
                    return "No";
            }
            set
            {
                if (value != no)
                {
                    no = value;
                }
                // The notification string is "NO", matching the property's capitals, not the
                // fallback's spelling.
                RaisePropertyChanged("NO");
            }
        }
        /// <summary>
        /// The fallback is the letter "X", the same as the property name. The getter returns any
        /// non-blank stored value in its place.
        /// </summary>
        public string X
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(x))
                    return x;
                else
                    return "X";
            }
            set
            {
                if (value != x)
                {
                    x = value;
                }
                RaisePropertyChanged("X");
            }
        }
        /// <summary>
        /// Returns "Y" when its field is blank, and notifies under the single-letter name "Y".
        /// </summary>
        public string Y
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(y))
                    return y;
                else
                    return "Y";
            }
            set
            {
                if (value != y)
                {
                    y = value;
                }
                RaisePropertyChanged("Y");
            }
        }
        /// <summary>
        /// The property is Discontinued, but its field is discontinue, without the final d. The
        /// getter, the comparison and the assignment all use that field.
        /// </summary>
        public string Discontinued
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(discontinue))
                    return discontinue;
                else
                    return "Discontinued";
            }
            set
            {
                if (value != discontinue)
                {
                    discontinue = value;
                }
                RaisePropertyChanged("Discontinued");
            }
        }
        /// <summary>
        /// Falls back to "Obsolete". A value of only line breaks counts as blank, so "\r\n" also
        /// reads back as "Obsolete".
        /// </summary>
        public string Obsolete
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(obsolete))
                    return obsolete;
                else
                    return "Obsolete";
            }
            set
            {
                if (value != obsolete)
                {
                    obsolete = value;
                }
                RaisePropertyChanged("Obsolete");
            }
        }
        /// <summary>
        /// Falls back to "USA", the same text as the property name, and notifies under "USA" in
        /// capitals.
        /// </summary>
        public string USA
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(usa))
                    return usa;
                else
                    return "USA";
            }
            set
            {
                if (value != usa)
                {
                    usa = value;
                }
                RaisePropertyChanged("USA");
            }
        }
        
        /// <summary>
        /// The fallback is a hint sentence, "Search for Anchors Eg:Stud Sd2", returned whole
        /// whenever the field is blank. A translation replaces the whole sentence, including the
        /// sample search terms.
        /// </summary>
        public string SearchboxText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(searchboxText))
                    return searchboxText;
                else
                    return "Search for Anchors Eg:Stud Sd2";
            }
            set
            {
                if (value != searchboxText)
                {
                    searchboxText = value;
                }
                RaisePropertyChanged("SearchboxText");
            }
        }
        /// <summary>
        /// The fallback is upper case and ends with a space and an exclamation mark. A translation
        /// is returned exactly as stored, with no change of case.
        /// </summary>
        public string Noresults
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(noresults))
                    return noresults;
                else
                    return "NO RESULTS !";
            }
            set
            {
                if (value != noresults)
                {
                    noresults = value;
                }
                RaisePropertyChanged("Noresults");
            }
        }
        /// <summary>
        /// The property is spelled Licence, while the fallback text spells LICENSE. The getter
        /// returns the literal unchanged.
        /// </summary>
        public string LicenceAgreementHeading
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(licenceAgreementHeading))
                    return licenceAgreementHeading;
                else
                    return "TORMEREX : END USER LICENSE AGREEMENT";
            }
            // Comparison, assignment and notification follow the same order as the other setters:
            // compare, write if different, then always notify.
            set
            {
                if (value != licenceAgreementHeading)
                {
                    licenceAgreementHeading = value;
                }
                RaisePropertyChanged("LicenceAgreementHeading");
            }
        }
        /// <summary>
        /// Falls back to a full acceptance sentence. Any non-blank translation replaces it
        /// entirely.
        /// </summary>
        public string AgreementCheck
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(agreementCheck))
                    return agreementCheck;
                else
                    return "I accept the terms in the license agreement";
            }
            set
            {
                if (value != agreementCheck)
                {
                    agreementCheck = value;
                }
                RaisePropertyChanged("AgreementCheck");
            }
        }
        /// <summary>
        /// Falls back to a full sentence ending with a period. The getter does not append or strip
        /// punctuation from a stored translation.
        /// </summary>
        public string PromotionalContact
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(promotionalContact))
                    return promotionalContact;
                else
                    return "Receive occasional emails about new products, events, and promotions.";
            }
            set
            {
                if (value != promotionalContact)
                {
                    promotionalContact = value;
                }
                RaisePropertyChanged("PromotionalContact");
            }
        }
        /// <summary>
        /// Falls back to the upper-case word "ACCEPT". Setting "" brings the English word back on
        /// the next read, because blank text always yields the fallback.
        /// </summary>
        public string AcceptButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(acceptButton))
                    return acceptButton;
                else
                    return "ACCEPT";
            }
            set
            {
                if (value != acceptButton)
                {
                    acceptButton = value;
                }
                RaisePropertyChanged("AcceptButton");
            }
        }
        /// <summary>
        /// Falls back to "DECLINE", and uses its own field, declineButton, separate from the one
        /// behind AcceptButton.
        /// </summary>
        public string DeclineButton
            {
            get
            {
                if (!string.IsNullOrWhiteSpace(declineButton))
                    return declineButton;
                else
                    return "DECLINE";
            }
            set
            {
                if (value != declineButton)
                {
                    declineButton = value;
                }
                RaisePropertyChanged("DeclineButton");
            }
        }
        /// <summary>
        /// The short caption for the case where no update is available. Its longer body text is
        /// UpdateUnavailableMessage, which is stored and falls back independently.
        /// </summary>
        public string UpdateUnavailableCaption
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(updateUnavailableCaption))
                    return updateUnavailableCaption;
                else
                    return "Update Unavailable";
            }
            set
            {
                if (value != updateUnavailableCaption)
                {
                    updateUnavailableCaption = value;
                }
                RaisePropertyChanged("UpdateUnavailableCaption");
            }
        }
        /// <summary>
        /// Falls back to a full sentence. A translation of this message has no effect on the
        /// caption above, and the caption has none on it.
        /// </summary>
        public string UpdateUnavailableMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(updateUnavailableMessage))
                    return updateUnavailableMessage;
                else
                    return "You have installed the latest version, there is no update available";
            }
            set
            {
                if (value != updateUnavailableMessage)
                {
                    updateUnavailableMessage = value;
                }
                RaisePropertyChanged("UpdateUnavailableMessage");
            }
        }
        /// <summary>
        /// The property is BtnOk while its field is btnOK, with a capital K. Getter and setter both
        /// use that field, and the notification name is "BtnOk".
        /// </summary>
        public string BtnOk
        {
            get
            {


                if (!string.IsNullOrWhiteSpace(btnOK))
                    return btnOK;
                else
                    return "OK";
            }
            set
            {
                if (value != btnOK)
                {
                    btnOK = value;
                }
                RaisePropertyChanged("BtnOk");
            }
        }
        /// <summary>
        /// Falls back to a two-sentence message. It is a plain string with no format placeholders,
        /// so it can be shown as it is.
        /// </summary>
        public string UpdateCheckFailedMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(updateCheckFailedMessage))
                    return updateCheckFailedMessage;
                else
                    return "There is a problem reaching update server. Please check your internet connection and try again later.";
            }
            set
            {
                if (value != updateCheckFailedMessage)
                {
                    updateCheckFailedMessage = value;
                }
                RaisePropertyChanged("UpdateCheckFailedMessage");
            }
        }
        /// <summary>
        /// The caption that goes with UpdateCheckFailedMessage. Each falls back on its own, so a
        /// translated caption can appear above an English message when only one of the two is set.
        /// </summary>
        public string UpdateCheckFailedCaption
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(updateCheckFailedCaption))
                    return updateCheckFailedCaption;
                else
                    return "Update Check Failed";
            }
            set
            {
                if (value != updateCheckFailedCaption)
                {
                    updateCheckFailedCaption = value;
                }
                RaisePropertyChanged("UpdateCheckFailedCaption");
            }
        }

                /// <summary>
                /// Falls back to the upper-case "EQUIPMENT LOCATION". The getter returns the
                /// literal's case unchanged.
                /// </summary>
                public string EquipmentLocation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentLocation))
                    return equipmentLocation;
                else
                    return "EQUIPMENT LOCATION";
            }
            set
            {
                if (value != equipmentLocation)
                {
                    equipmentLocation = value;
                }
                RaisePropertyChanged("EquipmentLocation");
            }
        }
        /// <summary>
        /// Falls back to "Rooftop" whenever its field is blank.
        /// </summary>
        public string Rooftop
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(rooftop))
                    return rooftop;
                else
                    return "Rooftop";
            }
            set
            {
                if (value != rooftop)
                {
                    rooftop = value;
                }
                RaisePropertyChanged("Rooftop");
            }
        }

        /// <summary>
        /// Label text only. The matching range message is BuildingLengthValueErrorMessage, and the
        /// two are translated separately.
        /// </summary>
        public string BuildingLength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(buildingLength))
                    return buildingLength;
                else
                    return "Building Length";
            }
            set
            {
                if (value != buildingLength)
                {
                    buildingLength = value;
                }
                RaisePropertyChanged("BuildingLength");
            }
        }

        /// <summary>
        /// Label that falls back to "Building Width". Its error text is
        /// BuildingWidthValueErrorMessage.
        /// </summary>
        public string BuildingWidth
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(buildingWidth))
                    return buildingWidth;
                else
                    return "Building Width";
            }
            set
            {
                if (value != buildingWidth)
                {
                    buildingWidth = value;
                }
                RaisePropertyChanged("BuildingWidth");
            }
        }

        /// <summary>
        /// Label that falls back to "Mean Roof Height". Its error text,
        /// MeanRoofHeightValueErrorMessage, permits 0.
        /// </summary>
        public string MeanRoofHeight
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(meanRoofHeight))
                    return meanRoofHeight;
                else
                    return "Mean Roof Height";
            }
            set
            {
                if (value != meanRoofHeight)
                {
                    meanRoofHeight = value;
                }
                RaisePropertyChanged("MeanRoofHeight");
            }
        }

        /// <summary>
        /// Label that falls back to "Equipment Elevation". Its error text,
        /// EquipmentElevationValueErrorMessage, also permits 0.
        /// </summary>
        public string EquipmentElevation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentElevation))
                    return equipmentElevation;
                else
                    return "Equipment Elevation";
            }
            set
            {
                if (value != equipmentElevation)
                {
                    equipmentElevation = value;
                }
                RaisePropertyChanged("EquipmentElevation");
            }
        }

        /// <summary>
        /// Falls back to the upper-case "EQUIPMENT". Weight, Shape, Height, Length and Width below
        /// each keep their own fallback.
        /// </summary>
        public string Equipment
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipment))
                    return equipment;
                else
                    return "EQUIPMENT";
            }
            set
            {
                if (value != equipment)
                {
                    equipment = value;
                }
                RaisePropertyChanged("Equipment");
            }
        }

        /// <summary>
        /// Falls back to "Weight". The related range text is EquipmentWeightValueErrorMessage.
        /// </summary>
        public string Weight
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(weight))
                    return weight;
                else
                    return "Weight";
            }
            set
            {
                if (value != weight)
                {
                    weight = value;
                }
                RaisePropertyChanged("Weight");
            }
        }

        /// <summary>
        /// Falls back to "Shape" whenever its field is blank.
        /// </summary>
        public string Shape
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shape))
                    return shape;
                else
                    return "Shape";
            }
            set
            {
                if (value != shape)
                {
                    shape = value;
                }
                RaisePropertyChanged("Shape");
            }
        }

        /// <summary>
        /// Falls back to "Height". The related range text is EquipmentHeightValueErrorMessage.
        /// </summary>
        public string Height
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(height))
                    return height;
                else
                    return "Height";
            }
            set
            {
                if (value != height)
                {
                    height = value;
                }
                RaisePropertyChanged("Height");
            }
        }

        /// <summary>
        /// Falls back to "Length". Its field, length, is separate from the one behind
        /// BuildingLength.
        /// </summary>
        public string Length
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(length))
                    return length;
                else
                    return "Length";
            }
            set
            {
                if (value != length)
                {
                    length = value;
                }
                RaisePropertyChanged("Length");
            }
        }

        /// <summary>
        /// Falls back to "Width". Its field, width, is separate from the one behind BuildingWidth.
        /// </summary>
        public string Width
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(width))
                    return width;
                else
                    return "Width";
            }
            set
            {
                if (value != width)
                {
                    width = value;
                }
                RaisePropertyChanged("Width");
            }
        }

        /// <summary>
        /// The field is cGx, starting in lower case. The fallback text is the property name
        /// exactly, "CGx".
        /// </summary>
        public string CGx
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cGx))
                    return cGx;
                else
                    return "CGx";
            }
            set
            {
                if (value != cGx)
                {
                    cGx = value;
                }
                RaisePropertyChanged("CGx");
            }
        }

        /// <summary>
        /// Built the same way as CGx, over the field cGy, with the fallback "CGy".
        /// </summary>
        public string CGy
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cGy))
                    return cGy;
                else
                    return "CGy";
            }
            set
            {
                if (value != cGy)
                {
                    cGy = value;
                }
                RaisePropertyChanged("CGy");
            }
        }

        /// <summary>
        /// Falls back to "CGz". The range message for this value is EquipmentCGzErrorMessage, which
        /// permits 0.
        /// </summary>
        public string CGz
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cGz))
                    return cGz;
                else
                    return "CGz";
            }
            set
            {
                if (value != cGz)
                {
                    cGz = value;
                }
                RaisePropertyChanged("CGz");
            }
        }

        /// <summary>
        /// The fallback wording gives the accepted range; a translation should state the same
        /// bound.
        /// </summary>
        public string WindVolecityErrorMessage
        {
            get
            {
                // Under this wording, 0 is rejected and 0.1 is accepted. A translation should keep
                // the bound strict.
                if (!string.IsNullOrWhiteSpace(windVolecityErrorMessage))
                    return windVolecityErrorMessage;
                else
                    return "Wind Velocity should be greater than 0";
            }
            set
            {
                if (value != windVolecityErrorMessage)
                {
                    windVolecityErrorMessage = value;
                }
                RaisePropertyChanged("WindVolecityErrorMessage");
            }
        }

        /// <summary>
        /// The fallback asks for one of two load types to be switched on. The property name keeps
        /// the spelling Seisimic, and the notification string matches that spelling.
        /// </summary>
        public string WindAndSeisimicErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(windAndSeisimicErrorMessage))
                    return windAndSeisimicErrorMessage;
                else
                    return "Activate either wind or seismic loading";
            }
            set
            {
                if (value != windAndSeisimicErrorMessage)
                {
                    windAndSeisimicErrorMessage = value;
                }
                RaisePropertyChanged("WindAndSeisimicErrorMessage");
            }
        }



        /// <summary>
        /// The fallback states an interval open at 0 and closed at 1. For example, 0.85 is
        /// accepted, while 0 and 1.2 are not. A translation should keep both bounds.
        /// </summary>
        public string KdValueErrorMessage
        {
            get
            {
                // A translated message is returned as it stands. The getter does not check that it
                // states the same bounds as the English fallback.
                if (!string.IsNullOrWhiteSpace(kdValueErrorMessage))
                    return kdValueErrorMessage;
                else
                    return "Kd should be greater than 0 and less than equal to 1";
            }
            set
            {
                if (value != kdValueErrorMessage)
                {
                    kdValueErrorMessage = value;
                }
                RaisePropertyChanged("KdValueErrorMessage");
            }
        }

        /// <summary>
        /// The wording is strictly greater than 0, so under this text a value of exactly 0 is
        /// outside the range and 0.01 is inside it.
        /// </summary>
        public string KztValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(kztValueErrorMessage))
                    return kztValueErrorMessage;
                else
                    return "Kzt should be greater than 0";
            }
            set
            {
                if (value != kztValueErrorMessage)
                {
                    kztValueErrorMessage = value;
                }
                RaisePropertyChanged("KztValueErrorMessage");
            }
        }

        /// <summary>
        /// The wording is strictly greater than 0, the same bound as the Kzt message.
        /// </summary>
        public string GustEffectValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(gustEffectValueErrorMessage))
                    return gustEffectValueErrorMessage;
                else
                    return "Gust Effect should be greater than 0";
            }
            set
            {
                if (value != gustEffectValueErrorMessage)
                {
                    gustEffectValueErrorMessage = value;
                }
                RaisePropertyChanged("GustEffectValueErrorMessage");
            }
        }



        /// <summary>
        /// Falls back to a strict greater-than-0 message. It is a plain sentence with no
        /// placeholders.
        /// </summary>
        public string SpectralAccelerationValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(spectralAccelerationValueErrorMessage))
                    return spectralAccelerationValueErrorMessage;
                else
                    return "Spectral Acceleration should be greater than 0";
            }
            set
            {
                if (value != spectralAccelerationValueErrorMessage)
                {
                    spectralAccelerationValueErrorMessage = value;
                }
                RaisePropertyChanged("SpectralAccelerationValueErrorMessage");
            }
        }

        /// <summary>
        /// The fallback gives a closed range of 1 to 12. For example, both 1 and 12 are inside it.
        /// </summary>
        public string ResponseFactorValueErrorMessage
        {
            get
            {
                // Worked example from the wording: 0.5 and 13 fall outside the range, while 1, 6
                // and 12 fall inside it.
                if (!string.IsNullOrWhiteSpace(responseFactorValueErrorMessage))
                    return responseFactorValueErrorMessage;
                else
                    return "Response Factor should be >= 1 and <= 12";
            }
            set
            {
                if (value != responseFactorValueErrorMessage)
                {
                    responseFactorValueErrorMessage = value;
                }
                RaisePropertyChanged("ResponseFactorValueErrorMessage");
            }
        }

        /// <summary>
        /// The fallback gives a closed range of 1 to 1.5.
        /// </summary>
        public string ImportanceFactorValueErrorMessage
        {
            get
            {
                // Under this text, 1.25 is inside the range and 1.6 is outside it.
                if (!string.IsNullOrWhiteSpace(importanceFactorValueErrorMessage))
                    return importanceFactorValueErrorMessage;
                else
                    return "Importance Factor should be >=1 and <=1.5";
            }
            set
            {
                if (value != importanceFactorValueErrorMessage)
                {
                    importanceFactorValueErrorMessage = value;
                }
                RaisePropertyChanged("ImportanceFactorValueErrorMessage");
            }
        }

        /// <summary>
        /// The fallback gives a closed range of 1 to 2.5.
        /// </summary>
        public string AmplicationFactorValueErrorMessage
        {
            get
            {
                // The property name and the fallback both keep the spelling Amplication. The
                // notification string matches the property name, so bindings to this name refresh.
                if (!string.IsNullOrWhiteSpace(amplicationFactorValueErrorMessage))
                    return amplicationFactorValueErrorMessage;
                else
                    return "Amplication Factor should be >= 1 and <= 2.5";
            }
            set
            {
                if (value != amplicationFactorValueErrorMessage)
                {
                    amplicationFactorValueErrorMessage = value;
                }
                RaisePropertyChanged("AmplicationFactorValueErrorMessage");
            }
        }

        /// <summary>
        /// The wording sets only a lower bound, inclusive: 1 is accepted and 0.99 is not. No upper
        /// limit is given.
        /// </summary>
        public string OverStrengthValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(overStrengthValueErrorMessage))
                    return overStrengthValueErrorMessage;
                else
                    return "Over Strength should be >= 1";
            }
            set
            {
                if (value != overStrengthValueErrorMessage)
                {
                    overStrengthValueErrorMessage = value;
                }
                RaisePropertyChanged("OverStrengthValueErrorMessage");
            }
        }

        /// <summary>
        /// The fallback gives a range open at 0 and closed at 90, so 90 is accepted and 0 is not.
        /// </summary>
        public string AngleIncrementValueErrorMessage
        {
            get
            {
                // Examples from this text: 15 and 90 are accepted, while 0 and 91 are not.
                if (!string.IsNullOrWhiteSpace(angleIncrementValueErrorMessage))
                    return angleIncrementValueErrorMessage;
                else
                    return "Angle Increment should be > 0 and <=90";
            }
            set
            {
                if (value != angleIncrementValueErrorMessage)
                {
                    angleIncrementValueErrorMessage = value;
                }
                RaisePropertyChanged("AngleIncrementValueErrorMessage");
            }
        }

        /// <summary>
        /// The wording is strictly greater than 0. Compare MeanRoofHeightValueErrorMessage, which
        /// uses greater than or equal.
        /// </summary>
        public string BuildingLengthValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(buildingLengthValueErrorMessage))
                    return buildingLengthValueErrorMessage;
                else
                    return "Building Length should be greater than 0";
            }
            set
            {
                if (value != buildingLengthValueErrorMessage)
                {
                    buildingLengthValueErrorMessage = value;
                }
                RaisePropertyChanged("BuildingLengthValueErrorMessage");
            }
        }

        /// <summary>
        /// The same strict bound as the building length message, with its own field and its own
        /// notification name.
        /// </summary>
        public string BuildingWidthValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(buildingWidthValueErrorMessage))
                    return buildingWidthValueErrorMessage;
                else
                    return "Building Width should be greater than 0";
            }
            set
            {
                if (value != buildingWidthValueErrorMessage)
                {
                    buildingWidthValueErrorMessage = value;
                }
                RaisePropertyChanged("BuildingWidthValueErrorMessage");
            }
        }

        /// <summary>
        /// This text allows 0, unlike the building length and width messages, which require a value
        /// greater than 0.
        /// </summary>
        public string MeanRoofHeightValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(meanRoofHeightValueErrorMessage))
                    return meanRoofHeightValueErrorMessage;
                else
                    return "Mean Roof Height should be greater than or equal to 0";
            }
            set
            {
                if (value != meanRoofHeightValueErrorMessage)
                {
                    meanRoofHeightValueErrorMessage = value;
                }
                RaisePropertyChanged("MeanRoofHeightValueErrorMessage");
            }
        }

        /// <summary>
        /// This text also allows 0.
        /// </summary>
        public string EquipmentElevationValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentElevationValueErrorMessage))
                    return equipmentElevationValueErrorMessage;
                else
                    return "Equipment Elevation should be >= 0";
            }
            set
            {
                if (value != equipmentElevationValueErrorMessage)
                {
                    equipmentElevationValueErrorMessage = value;
                }
                RaisePropertyChanged("EquipmentElevationValueErrorMessage");
            }
        }

        /// <summary>
        /// Falls back to a full sentence ending with a period, unlike the short labels around it.
        /// </summary>
        public string HeightAboveGroundSurfaceAtTheSiteofTheBuilding
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(heightAboveGroundSurfaceAtTheSiteofTheBuilding))
                    return heightAboveGroundSurfaceAtTheSiteofTheBuilding;
                else
                    return "Height above ground surface at the site of the building.";
            }
            set
            {
                if (value != heightAboveGroundSurfaceAtTheSiteofTheBuilding)
                {
                    heightAboveGroundSurfaceAtTheSiteofTheBuilding = value;
                }
                RaisePropertyChanged("HeightAboveGroundSurfaceAtTheSiteofTheBuilding");
            }
        }

        /// <summary>
        /// Falls back to "Building Dimensions". It is a heading text with no range wording.
        /// </summary>
        public string BuildingDimensions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(buildingDimensions))
                    return buildingDimensions;
                else
                    return "Building Dimensions";
            }
            set
            {
                if (value != buildingDimensions)
                {
                    buildingDimensions = value;
                }
                RaisePropertyChanged("BuildingDimensions");
            }
        }

        /// <summary>
        /// The wording is strictly greater than 0. So are the equipment height, length, width and
        /// diameter messages below.
        /// </summary>
        public string EquipmentWeightValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentWeightValueErrorMessage))
                    return equipmentWeightValueErrorMessage;
                else
                    return "Equipment Weight should be greater than 0";
            }
            set
            {
                if (value != equipmentWeightValueErrorMessage)
                {
                    equipmentWeightValueErrorMessage = value;
                }
                RaisePropertyChanged("EquipmentWeightValueErrorMessage");
            }
        }

        /// <summary>
        /// Falls back to a strict greater-than-0 message for equipment height.
        /// </summary>
        public string EquipmentHeightValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentHeightValueErrorMessage))
                    return equipmentHeightValueErrorMessage;
                else
                    return "Equipment Height should be greater than 0";
            }
            set
            {
                if (value != equipmentHeightValueErrorMessage)
                {
                    equipmentHeightValueErrorMessage = value;
                }
                RaisePropertyChanged("EquipmentHeightValueErrorMessage");
            }
        }

        /// <summary>
        /// Falls back to a strict greater-than-0 message for equipment length.
        /// </summary>
        public string EquipmentLengthValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentLengthValueErrorMessage))
                    return equipmentLengthValueErrorMessage;
                else
                    return "Equipment Length should be greater than 0";
            }
            set
            {
                if (value != equipmentLengthValueErrorMessage)
                {
                    equipmentLengthValueErrorMessage = value;
                }
                RaisePropertyChanged("EquipmentLengthValueErrorMessage");
            }
        }

        /// <summary>
        /// Falls back to a strict greater-than-0 message for equipment width.
        /// </summary>
        public string EquipmentWidthValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentWidthValueErrorMessage))
                    return equipmentWidthValueErrorMessage;
                else
                    return "Equipment Width should be greater than 0";
            }
            set
            {
                if (value != equipmentWidthValueErrorMessage)
                {
                    equipmentWidthValueErrorMessage = value;
                }
                RaisePropertyChanged("EquipmentWidthValueErrorMessage");
            }
        }

        /// <summary>
        /// Falls back to a strict greater-than-0 message for equipment diameter.
        /// </summary>
        public string EquipmentDiameterValueErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentDiameterValueErrorMessage))
                    return equipmentDiameterValueErrorMessage;
                else
                    return "Equipment Diameter should be greater than 0";
            }
            set
            {
                if (value != equipmentDiameterValueErrorMessage)
                {
                    equipmentDiameterValueErrorMessage = value;
                }
                RaisePropertyChanged("EquipmentDiameterValueErrorMessage");
            }
        }

        /// <summary>
        /// This text allows 0, while the weight and size messages for equipment require a value
        /// greater than 0.
        /// </summary>
        public string EquipmentCGzErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentCGzErrorMessage))
                    return equipmentCGzErrorMessage;
                else
                    return "CGz must be >= 0";
            }
            set
            {
                if (value != equipmentCGzErrorMessage)
                {
                    equipmentCGzErrorMessage = value;
                }
                RaisePropertyChanged("EquipmentCGzErrorMessage");
            }
        }

        public string CriticalLoading
        {
            // Falls back to "Critical Loading" when its field is blank. The setter below stores
            // the value without comparing it first.
            get
            {
                if (!string.IsNullOrWhiteSpace(criticalLoading))
                    return criticalLoading;
                else
                    return "Critical Loading";
            }
            // Unlike most setters here, this one assigns without comparing first. The result is
            // the same, because notification is raised on every set in either form.
            set
            {
                criticalLoading = value;
                RaisePropertyChanged("CriticalLoading");
            }
        }

        /// <summary>
        /// Like CriticalLoading, its setter assigns without comparing. A blank value is stored as
        /// given, and the getter hides it behind "Critical Angle".
        /// </summary>
        public string CriticalAngle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(criticalAngle))
                    return criticalAngle;
                else
                    return "Critical Angle";
            }
            set
            {
                criticalAngle = value;
                RaisePropertyChanged("CriticalAngle");
            }
        }

        /// <summary>
        /// The fallback holds composite-format placeholders {0} and {1}. A translation must keep
        /// the same numbered placeholders, or the text filled in by the caller will be lost or
        /// misplaced.
        /// </summary>
        public string Titlelbltxt
        {
            get
            {
                // If this text is used as a composite format string, a translation that needs a
                // literal brace must write it as {{ or }}. A lone brace makes string.Format throw
                // a FormatException.
                if (!string.IsNullOrWhiteSpace(titlelbltxt))
                    return titlelbltxt;
                else
                    return "{0} {1} is available!";
            }
            // The extra inner block has no effect; the behaviour is the same as the other setters.
            set
            {
                {
                    if (value != titlelbltxt)
                    {
                        titlelbltxt = value;
                    }
                    RaisePropertyChanged("Titlelbltxt");
                }
            }
        }
        /// <summary>
        /// The fallback holds one placeholder, {0}. A translation must keep it so the filled-in
        /// value still appears.
        /// </summary>
        public string Updatelbltxt
        {
            get
            {
                // Formatted with the argument "App", the fallback reads "A new version of App is
                // available!".
                if (!string.IsNullOrWhiteSpace(updatelbltxt))
                    return updatelbltxt;
                else
                    return "A new version of {0} is available!";
            }
            set
            {
                {
                    if (value != updatelbltxt)
                    {
                        updatelbltxt = value;
                    }
                    RaisePropertyChanged("Updatelbltxt");
                }
            }
        }
        /// <summary>
        /// Falls back to "Release Notes" whenever its field is blank.
        /// </summary>
        public string ReleaseNotes
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(releaseNotes))
                    return releaseNotes;
                else
                    return "Release Notes";
            }
            set
            {
                if (value != releaseNotes)
                {
                    releaseNotes = value;
                }
                RaisePropertyChanged("ReleaseNotes");
            }
        }
        /// <summary>
        /// Falls back to the upper-case "DOWNLOAD". RemindMeLater and SkipThisVersion below follow
        /// the same casing.
        /// </summary>
        public string Download
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(download))
                    return download;
                else
                    return "DOWNLOAD";
            }
            set
            {
                if (value != download)
                {
                    download = value;
                }
                RaisePropertyChanged("Download");
            }
        }
        /// <summary>
        /// Falls back to "REMIND ME LATER", with its own field and its own notification name.
        /// </summary>
        public string RemindMeLater
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(remindMeLater))
                    return remindMeLater;
                else
                    return "REMIND ME LATER";
            }
            set
            {
                if (value != remindMeLater)
                {
                    remindMeLater = value;
                }
                RaisePropertyChanged("RemindMeLater");
            }
        }
        /// <summary>
        /// Falls back to "SKIP THIS VERSION" whenever its field is blank.
        /// </summary>
        public string SkipThisVersion
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(skipThisVersion))
                    return skipThisVersion;
                else
                    return "SKIP THIS VERSION";
            }
            set
            {
                if (value != skipThisVersion)
                {
                    skipThisVersion = value;
                }
                RaisePropertyChanged("SkipThisVersion");
            }
        }
        /// <summary>
        /// The fallback uses three placeholders, {0}, {1} and {2}. A translation may reorder them
        /// to suit its grammar, but it must keep all three indices.
        /// </summary>
        public string Descriptionlbltxt
        {
            get
            {
                // Formatted with "App", "2.1" and "2.0", the fallback reads "App 2.1 is now
                // available. You have version 2.0 installed. Would you like to download it now?".
                // Placeholder {2} is the only one used after the first sentence.
                if (!string.IsNullOrWhiteSpace(descriptionlbltxt))
                    return descriptionlbltxt;
                else
                    return "{0} {1} is now available. You have version {2} installed. Would you like to download it now?";
            }
            set
            {
                if (value != descriptionlbltxt)
                {
                    descriptionlbltxt = value;
                }
                RaisePropertyChanged("Descriptionlbltxt");
            }
        }
        /// <summary>
        /// Falls back to the upper-case "YES". BtnNo below has its own field and fallback.
        /// </summary>
        public string BtnYes
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(btnYes))
                    return btnYes;
                else
                    return "YES";
            }
            set
            {
                if (value != btnYes)
                {
                    btnYes = value;
                }
                RaisePropertyChanged("BtnYes");
            }
        }
        /// <summary>
        /// Falls back to "NO". Its field, btnNo, is separate from the fields behind the other
        /// button texts.
        /// </summary>
        public string BtnNo
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(btnNo))
                    return btnNo;
                else
                    return "NO";
            }
            set
            {
                if (value != btnNo)
                {
                    btnNo = value;
                }
                RaisePropertyChanged("BtnNo");
            }
        }
        /// <summary>
        /// Reads and writes its own field, btnCancel, and notifies under the name "BtnCancel".
        /// </summary>
        public string BtnCancel
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(btnCancel))
                    return btnCancel;
                else
                    return "NO";
            }
            set
            {
                if (value != btnCancel)
                {
                    btnCancel = value;
                }
                RaisePropertyChanged("BtnCancel");
            }
        }
        /// <summary>
        /// Reads and writes its own field, btnClose, and notifies under the name "BtnClose".
        /// </summary>
        public string BtnClose
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(btnClose))
                    return btnClose;
                else
                    return "NO";
            }
            set
            {
                if (value != btnClose)
                {
                    btnClose = value;
                }
                RaisePropertyChanged("BtnClose");
            }
        }

        /// <summary>
        /// Falls back to "Faulty Installation". It pairs with FaultyInstallationMessage, and each
        /// is translated on its own.
        /// </summary>
        public string FaultyInstallationTitle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(faultyInstallationTitle))
                    return faultyInstallationTitle;
                else
                    return "Faulty Installation";
            }
            set
            {
                // The operands are in the reverse order from most setters here. String != gives
                // the same result either way round, so the behaviour is unchanged.
                if (faultyInstallationTitle != value)
                {
                    faultyInstallationTitle = value;
                }
                RaisePropertyChanged("FaultyInstallationTitle");
            }
        }

        /// <summary>
        /// This message is long and is shown as a single dialog text. A translation replaces it
        /// whole, not in parts.
        /// </summary>
        public string FaultyInstallationMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(faultyInstallationMessage))
                    return faultyInstallationMessage;
                else
                    return "Our system has detected an incomplete installation due to missing essential files. To rectify this, we kindly request that you reinstall the TORMEREX application.";
            }
            set
            {
                if (faultyInstallationMessage != value)
                {
                    faultyInstallationMessage = value;
                }
                RaisePropertyChanged("FaultyInstallationMessage");
            }
        }

        public string SelectedAnchor
        {
            // The field is selectedanchor, all in lower case. A blank value stored by the setter
            // below still reads back as "Selected Anchor".
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedanchor))
                    return selectedanchor;
                else
                    return "Selected Anchor";
            }
            // This setter stores the value directly without an equality check; notification is
            // raised on every assignment.
            set
            {
                selectedanchor = value;
                RaisePropertyChanged("SelectedAnchor");
            }
        }

        public string Brand
        {
            // Falls back to "Brand". As with SelectedAnchor, the setter stores the value without
            // comparing it first.
            get
            {
                if (!string.IsNullOrWhiteSpace(brand))
                    return brand;
                else
                    return "Brand";
            }
            // This setter assigns directly, as above.
            set
            {
                brand = value;
                RaisePropertyChanged("Brand");
            }
        }

        /// <summary>
        /// Falls back to "Approval" and uses the field approval, compared before each write.
        /// </summary>
        public string Approval
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(approval))
                    return approval;
                else
                    return "Approval";
            }
            set
            {
                if (value != approval)
                {
                    approval = value;
                }
                RaisePropertyChanged("Approval");
            }
        }
        /// <summary>
        /// Stored in issuedrevision, which is separate from the field behind Approval, so setting
        /// either property never changes what the other returns.
        /// </summary>
        public string IssuedRevision
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(issuedrevision))
                    return issuedrevision;
                else
                    return "Approval";
            }
            set
            {
                if (value != issuedrevision)
                {
                    issuedrevision = value;
                }
                RaisePropertyChanged("IssuedRevision");
            }
        }
        /// <summary>
        /// Reads and writes the field drillmethod, and notifies under the name "DrillMethod".
        /// </summary>
        public string DrillMethod
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(drillmethod))
                    return drillmethod;
                else
                    return "DrillMethod";
            }
            set
            {
                if (value != drillmethod)
                {
                    drillmethod = value;
                }
                RaisePropertyChanged("DrillMethod");
            }
        }

  #region Design report texts

        /// <summary>
        /// The property name and the backing field name differ. Search by the field name when
        /// tracing where this text is loaded.
        /// </summary>
        public string BraterioDesignAssistReports
        {
            get
            {
                // When no translation is loaded, the report heading falls back to the English
                // product title. The version number is appended after "Ver." by the report code.
                if (!string.IsNullOrWhiteSpace(dewaltdesignassistReports))
                    return dewaltdesignassistReports;
                else
                    return "BRATERIO DESIGN ASSIST Ver.";
            }
            set
            {
                // The comparison and assignment use the backing field, while the notification
                // below uses the property name, so the two differ in this property.
                if (value != dewaltdesignassistReports)
                {
                    dewaltdesignassistReports = value;
                }
                RaisePropertyChanged("BraterioDesignAssistReports");
            }
        }

        /// <summary>
        /// Falls back to "Project Number" when its field is blank. It is one of the report heading
        /// texts grouped in this region.
        /// </summary>
        public string ProjectNumberReport
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(projectnumberreport))
                    return projectnumberreport;
                else
                    return "Project Number";
            }
            set
            {
                if (value != projectnumberreport)
                {
                    projectnumberreport = value;
                }
                RaisePropertyChanged("ProjectNumberReport");
            }
        }
        /// <summary>
        /// Falls back to "Project Information". Its field, projectinformationreport, is separate
        /// from the project number field above.
        /// </summary>
        public string ProjectInformationReport
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(projectinformationreport))
                    return projectinformationreport;
                else
                    return "Project Information";
            }
            set
            {
                if (value != projectinformationreport)
                {
                    projectinformationreport = value;
                }
                RaisePropertyChanged("ProjectInformationReport");
            }
        }
        #endregion
    }
}
