/*
 * Supplies user-facing error, warning and label texts as string properties, each backed by its own
 * field and given an English fallback written into the getter. A getter returns its field only
 * when that field contains a non-whitespace character. Assigning null, an empty string or blanks
 * therefore brings the fallback back on the next read, and no getter ever returns null. All but
 * three setters call RaisePropertyChanged with the property's own name: some store only when the
 * value differs yet notify on every call, and the rest store and notify unconditionally. Several
 * texts carry {0} or {1} composite-format placeholders, so any replacement must keep the same
 * indices. Each getter reads only its own field, so the properties can be assigned in any order.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the forbiddenError.
        /// </summary>
        public string ForbiddenError
        {
            get
            {
                // IsNullOrWhiteSpace treats null, "" and strings of only spaces, tabs or newlines
                // alike. After ForbiddenError = "   " the field still holds the three spaces, but
                // this getter answers with the fallback sentence below.
                if (!string.IsNullOrWhiteSpace(forbiddenError))
                {
                    return forbiddenError;
                }
                // The literal is returned as is, with no lookup or formatting. A view shows this
                // text for the error until some non-blank value has been assigned.
                return "Unable to establish connection with Registration server. Please contact support.";
            }
            set
            {
                // String != compares characters ordinally, so assigning an equal string skips the
                // store, while "Error" replacing "error" counts as a change and is stored.
                if (value != forbiddenError)
                {
                    forbiddenError = value;
                }
                // This call sits outside the if, so it runs on every assignment, even one that
                // repeats the current text. A reader that rereads the property after a blank
                // assignment gets the fallback rather than the blank.
                this.RaisePropertyChanged("ForbiddenError");
            }
        }

        /// <summary>
        /// Gets or sets the createFailError.
        /// </summary>
        public string CreateFailError
        {
            get
            {
                // A value made only of a tab or newline also counts as blank here, so a field
                // holding "\t" makes this getter return the fallback below.
                if (!string.IsNullOrWhiteSpace(createFailError))
                {
                    return createFailError;
                }
                return "Fail to create account, please try again!";
            }
            set
            {
                // The compare-then-store step only avoids rewriting an equal string; it does not
                // suppress the notification that follows.
                if (value != createFailError)
                {
                    createFailError = value;
                }
                // The name passed is a literal, not derived from the property. Renaming
                // CreateFailError therefore requires editing this string by hand to keep the two
                // equal.
                this.RaisePropertyChanged("CreateFailError");
            }
        }

        /// <summary>
        /// Gets or sets the stateError.
        /// </summary>
        public string StateError
        {
            get
            {
                // Non-blank text in stateError wins over the literal, so whatever the field holds,
                // the returned value is never null or blank.
                if (!string.IsNullOrWhiteSpace(stateError))
                {
                    return stateError;
                }
                // StateError, ZipCodeError and StateAndZipCodeError each keep their own field, so
                // localizing one leaves the other two on their current text or fallback.
                return "Enter a valid State";
            }
            set
            {
                if (value != stateError)
                {
                    stateError = value;
                }
                this.RaisePropertyChanged("StateError");
            }
        }

        /// <summary>
        /// Gets or sets the zipCodeError.
        /// </summary>
        public string ZipCodeError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(zipCodeError))
                {
                    return zipCodeError;
                }
                return "Enter a valid ZipCode";
            }
            set
            {
                if (value != zipCodeError)
                {
                    // When the current text is non-null, assigning null differs from it and is
                    // stored. The next read then returns "Enter a valid ZipCode" instead of null.
                    zipCodeError = value;
                }
                this.RaisePropertyChanged("ZipCodeError");
            }
        }

        /// <summary>
        /// Gets or sets the stateAndZipCodeError.
        /// </summary>
        public string StateAndZipCodeError
        {
            get
            {
                // The field read is stateAndzipCodeError, with a lower-case z, while the property
                // and the name passed to RaisePropertyChanged both use StateAndZipCodeError.
                if (!string.IsNullOrWhiteSpace(stateAndzipCodeError))
                {
                    return stateAndzipCodeError;
                }
                return "Enter a valid State and ZipCode";
            }
            set
            {
                if (value != stateAndzipCodeError)
                {
                    stateAndzipCodeError = value;
                }
                this.RaisePropertyChanged("StateAndZipCodeError");
            }
        }

        /// <summary>
        /// Gets or sets the licenseGenerateKeyError.
        /// </summary>
        public string LicenseGenerateKeyError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(licenseGenerateKeyError))
                {
                    return licenseGenerateKeyError;
                }
                // The getter does no trimming, so a non-blank value such as "  Key failed " comes
                // back with its surrounding spaces intact.
                return "Unable to issue license key!";
            }
            set
            {
                if (value != licenseGenerateKeyError)
                {
                    // This is reached only when the incoming text differs from the stored one,
                    // compared character by character with case counted.
                    licenseGenerateKeyError = value;
                }
                this.RaisePropertyChanged("LicenseGenerateKeyError");
            }
        }

        /// <summary>
        /// Gets or sets the applicationRegisterError.
        /// </summary>
        public string ApplicationRegisterError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(applicationRegisterError))
                {
                    return applicationRegisterError;
                }
                return "Application is registered!";
            }
            set
            {
                if (value != applicationRegisterError)
                {
                    applicationRegisterError = value;
                }
                this.RaisePropertyChanged("ApplicationRegisterError");
            }
        }
        /// <summary>
        /// Gets or sets the LoadingError.
        /// </summary>
        public string LoadingError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadingError))
                {
                    return loadingError;
                }
                return "Error while loading data";
            }
            set
            {
                if (value != loadingError)
                {
                    loadingError = value;
                }
                this.RaisePropertyChanged("LoadingError");
            }
        }

        /// <summary>
        /// Gets or sets the anchorRequest.
        /// </summary>
        public string AnchorRequest
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorRequest))
                {
                    return anchorRequest;
                }
                // Like every getter in this class, this one reads no other property, so its result
                // depends on anchorRequest alone.
                return "Please set the Anchor and Base plate points";
            }
            set
            {
                if (value != anchorRequest)
                {
                    anchorRequest = value;
                }
                this.RaisePropertyChanged("AnchorRequest");
            }
        }

        /// <summary>
        /// Gets or sets the message for changes to be saved or not.
        /// </summary>
        public string SaveError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(saveError))
                {
                    return saveError;
                }
                // This fallback is a question rather than an error statement. The setter stores
                // whatever text it is given without checking its form.
                return "Do you want to save changes?";
            }
            set
            {
                if (value != saveError)
                {
                    saveError = value;
                }
                // This fires even when the assigned prompt equals the stored one, because it sits
                // after the inequality check, not inside it.
                this.RaisePropertyChanged("SaveError");
            }
        }

        /// <summary>
        /// Gets or sets the alertUser.
        /// </summary>
        public string AlertUser
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(alertUser))
                {
                    return alertUser;
                }
                return "Unauthorized user profile, Application will be closed.";
            }
            set
            {
                if (value != alertUser)
                {
                    alertUser = value;
                }
                this.RaisePropertyChanged("AlertUser");
            }
        }

        /// <summary>
        /// Gets or sets the drillWarning.
        /// </summary>
        public string DrillWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(drillWarning))
                {
                    return drillWarning;
                }
                // This text and SelectedHoleConditionWarning live in separate fields, so changing
                // one never alters what the other returns.
                return "Changing the drilling method will reset and filter the available products.";
            }
            set
            {
                if (value != drillWarning)
                {
                    drillWarning = value;
                }
                this.RaisePropertyChanged("DrillWarning");
            }
        }

        /// <summary>
        /// Gets or sets the selectedHoleConditionWarning.
        /// </summary>
        public string SelectedHoleConditionWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedHoleConditionWarning))
                {
                    return selectedHoleConditionWarning;
                }
                return "Changing the selected hole condition will reset and filter the available products.";
            }
            set
            {
                // This setter stores without comparing first. Observably it matches the
                // compare-then-store setters above, since both end with an unconditional
                // notification.
                selectedHoleConditionWarning = value;
                this.RaisePropertyChanged("SelectedHoleConditionWarning");
            }
        }

        /// <summary>
        /// Gets or sets the holeConditionWarning.
        /// </summary>
        public string HoleConditionWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(holeConditionWarning))
                {
                    return holeConditionWarning;
                }
                // HoleConditionWarning and HoleLocationWarning have separate fields and fallbacks;
                // their default texts differ only by "Location/".
                return "Product is not valid for the selected Hole Condition.";
            }
            set
            {
                // Storing whitespace keeps the whitespace in the field, but reads still give the
                // fallback because the getter tests for blank content.
                holeConditionWarning = value;
                this.RaisePropertyChanged("HoleConditionWarning");
            }
        }

        /// <summary>
        /// Gets or sets the holeLocationWarning.
        /// </summary>
        public string HoleLocationWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(holeLocationWarning))
                {
                    return holeLocationWarning;
                }
                return "Product is not valid for the selected Hole Location/Condition.";
            }
            set
            {
                holeLocationWarning = value;
                // The notification is raised on every assignment, including one that repeats the
                // same warning text.
                this.RaisePropertyChanged("HoleLocationWarning");
            }
        }

        /// <summary>
        /// Gets or sets the sendPwdError.
        /// </summary>
        public string SendPwdError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(sendPwdError))
                {
                    return sendPwdError;
                }
                // SendPwdError and ResetPwdError hold separate fields, so one can be localized
                // without touching the other.
                return "Error while sending password";
            }
            set
            {
                if (value != sendPwdError)
                {
                    sendPwdError = value;
                }
                this.RaisePropertyChanged("SendPwdError");
            }
        }

        /// <summary>
        /// Gets or sets the savingError.
        /// </summary>
        public string SavingError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(savingError))
                {
                    return savingError;
                }
                return "Error while saving";
            }
            set
            {
                if (value != savingError)
                {
                    savingError = value;
                }
                this.RaisePropertyChanged("SavingError");
            }
        }

        /// <summary>
        /// Gets or sets the startUpError.
        /// </summary>
        public string StartUpError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(startUpError))
                {
                    return startUpError;
                }
                return "Error while settingup startup";
            }
            set
            {
                if (value != startUpError)
                {
                    startUpError = value;
                }
                this.RaisePropertyChanged("StartUpError");
            }
        }

        /// <summary>
        /// Gets or sets the docLoadError.
        /// </summary>
        public string DocLoadError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(docLoadError))
                {
                    return docLoadError;
                }
                return "Error while loading requested document";
            }
            set
            {
                if (value != docLoadError)
                {
                    docLoadError = value;
                }
                this.RaisePropertyChanged("DocLoadError");
            }
        }

        /// <summary>
        /// Gets or sets the docValidationError.
        /// </summary>
        public string DocValidationError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(docValidationError))
                {
                    return docValidationError;
                }
                return "Error while Validation process";
            }
            set
            {
                if (value != docValidationError)
                {
                    docValidationError = value;
                }
                this.RaisePropertyChanged("DocValidationError");
            }
        }

        /// <summary>
        /// Gets or sets the generalNotesError.
        /// </summary>
        public string GeneralNotesError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(generalNotesError))
                {
                    return generalNotesError;
                }
                // GeneralNotesError and the GeneralNotes label further down are distinct
                // properties with distinct fields and fallbacks.
                return "Error occurred while retrieving General Notes";
            }
            set
            {
                if (value != generalNotesError)
                {
                    generalNotesError = value;
                }
                this.RaisePropertyChanged("GeneralNotesError");
            }
        }

        /// <summary>
        /// Gets or sets the specificationTextLoadingError.
        /// </summary>
        public string SpecificationTextLoadingError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(specificationTextLoadingError))
                {
                    return specificationTextLoadingError;
                }
                return "Error occurred while retrieving Specification Text";
            }
            set
            {
                // No RaisePropertyChanged call is made here. A binding already showing this text
                // keeps the old value and picks up the new one only when it next reads the
                // property.
                specificationTextLoadingError = value;
            }
        }

        /// <summary>
        /// Gets or sets the specification Text.
        /// </summary>
        public string SpecificationText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(specificationText))
                {
                    return specificationText;
                }
                // SpecificationText is a heading separate from SpecificationTextLoadingError, and
                // each reads only its own field.
                return "SPECIFICATION TEXT";
            }
            set
            {
                // This setter also stores without notifying, so the heading changes in a bound
                // view only when that view reads the property again.
                specificationText = value;
            }
        }
        /// <summary>
        /// Gets or sets the helpPDFLoadingError.
        /// </summary>
        public string HelpPDFLoadingError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpPDFLoadingError))
                {
                    return helpPDFLoadingError;
                }
                return "Error occurred while retrieving Help PDF";
            }
            set
            {
                // This is the third setter in the class with no notification; assigning a
                // localized text changes only what later reads return.
                helpPDFLoadingError = value;
            }
        }

        /// <summary>
        /// Gets or sets the reportCloseError.
        /// </summary>
        public string ReportCloseError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(reportCloseError))
                {
                    return reportCloseError;
                }
                return "Error occurred while closing the report tab.";
            }
            set
            {
                if (value != reportCloseError)
                {
                    reportCloseError = value;
                }
                this.RaisePropertyChanged("ReportCloseError");
            }
        }

        /// <summary>
        /// Gets or sets the validValueWarning.
        /// </summary>
        public string ValidValueWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validValueWarning))
                {
                    return validValueWarning;
                }
                // The fallback has no placeholder, so the same text is returned whichever value
                // was rejected.
                return "Please enter a valid value";
            }
            set
            {
                if (value != validValueWarning)
                {
                    validValueWarning = value;
                }
                this.RaisePropertyChanged("ValidValueWarning");
            }
        }

        /// <summary>
        /// Gets or sets the reportGenerationError.
        /// </summary>
        public string ReportGenerationError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(reportGenerationError))
                {
                    return reportGenerationError;
                }
                return "Error occurred while generating report";
            }
            set
            {
                if (value != reportGenerationError)
                {
                    reportGenerationError = value;
                }
                this.RaisePropertyChanged("ReportGenerationError");
            }
        }

        /// <summary>
        /// Gets or sets the reportGenerationHoleConditionError.
        /// </summary>
        public string ReportGenerationHoleConditionError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(reportGenerationHoleConditionError))
                {
                    return reportGenerationHoleConditionError;
                }
                return "Cannot compare the selected Anchors";
            }
            set
            {
                if (value != reportGenerationHoleConditionError)
                {
                    reportGenerationHoleConditionError = value;
                }
                this.RaisePropertyChanged("ReportGenerationHoleConditionError");
            }
        }

        /// <summary>
        /// Gets or sets the setActiveError.
        /// </summary>
        public string SetActiveError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(setActiveError))
                {
                    return setActiveError;
                }
                // SetActiveError, SetActiveErrorHollow and DrillBitTypeValidation each have their
                // own field, so a translation assigned to one does not reach the others.
                return "Diamond Core Drilled doesnt support the selected Anchor material and diameter";
            }
            set
            {
                if (value != setActiveError)
                {
                    setActiveError = value;
                }
                this.RaisePropertyChanged("SetActiveError");
            }
        }

        /// <summary>
        /// Gets or sets the drillBitTypeValidation.
        /// </summary>
        public string DrillBitTypeValidation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(drillBitTypeValidation))
                {
                    return drillBitTypeValidation;
                }
                return "Diamond Core Drilled is not permitted for the selected anchor.";
            }
            set
            {
                if (value != drillBitTypeValidation)
                {
                    drillBitTypeValidation = value;
                }
                this.RaisePropertyChanged("DrillBitTypeValidation");
            }
        }

        /// <summary>
        /// Gets or sets the setActiveErrorHollow.
        /// </summary>
        public string SetActiveErrorHollow
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(setActiveErrorHollow))
                {
                    return setActiveErrorHollow;
                }
                return "Hollow Core Drilled doesnt support the selected Anchor material and diameter";
            }
            set
            {
                if (value != setActiveErrorHollow)
                {
                    setActiveErrorHollow = value;
                }
                this.RaisePropertyChanged("SetActiveErrorHollow");
            }
        }

        /// <summary>
        /// Gets or sets the printWarning.
        /// </summary>
        public string PrintWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printWarning))
                {
                    return printWarning;
                }
                return "Please select at least one design to print.";
            }
            set
            {
                if (value != printWarning)
                {
                    printWarning = value;
                }
                this.RaisePropertyChanged("PrintWarning");
            }
        }

        /// <summary>
        /// Gets or sets the recentFileError.
        /// </summary>
        public string RecentFileError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(recentFileError))
                {
                    return recentFileError;
                }
                // RecentFileError has no placeholder, unlike RecentFilePermissionError below, so
                // its text can be shown without formatting.
                return "Error while recent project list update";
            }
            set
            {
                if (value != recentFileError)
                {
                    recentFileError = value;
                }
                this.RaisePropertyChanged("RecentFileError");
            }
        }

        /// <summary>
        /// Gets or sets the recentFilePermissionError.
        /// </summary>
        public string RecentFilePermissionError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(recentFilePermissionError))
                {
                    return recentFilePermissionError;
                }
                // {0} is a composite-format slot. For example, string.Format with this text and
                // C:\Work yields "...insufficient permissions to access C:\Work. Please
                // review...".
                return "Failed to update the Recent Files list due to insufficient permissions to access {0}. Please review the file or folder access permissions.";
            }
            set
            {
                if (value != recentFilePermissionError)
                {
                    recentFilePermissionError = value;
                }
                // A replacement must keep {0}. string.Format throws FormatException when the text
                // names an index with no matching argument, and drops the path silently when the
                // placeholder is absent.
                this.RaisePropertyChanged("RecentFilePermissionError");
            }
        }

        /// <summary>
        /// Gets or sets the userNotExistError.
        /// </summary>
        public string UserNotExistError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(userNotExistError))
                {
                    return userNotExistError;
                }
                // The apostrophe in this fallback is the typographic U+2019 character, not ASCII;
                // the getter returns it unchanged.
                return "User doesn’t exists";
            }
            set
            {
                if (value != userNotExistError)
                {
                    userNotExistError = value;
                }
                this.RaisePropertyChanged("UserNotExistError");
            }
        }

        /// <summary>
        /// Gets or sets the userNameProcessError.
        /// </summary>
        public string UserNameProcessError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(userNameProcessError))
                {
                    return userNameProcessError;
                }
                return "Unable to process, please try again!";
            }
            set
            {
                if (value != userNameProcessError)
                {
                    userNameProcessError = value;
                }
                this.RaisePropertyChanged("UserNameProcessError");
            }
        }

        /// <summary>
        /// Gets or sets the resetPwdError.
        /// </summary>
        public string ResetPwdError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(resetPwdError))
                {
                    return resetPwdError;
                }
                return "Unable to reset password, please try again!";
            }
            set
            {
                if (value != resetPwdError)
                {
                    resetPwdError = value;
                }
                this.RaisePropertyChanged("ResetPwdError");
            }
        }

        /// <summary>
        /// Gets or sets the Error.
        /// </summary>
        public string Error
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(error))
                {
                    return error;
                }
                // The fallback is the upper-case word ERROR, and no casing transform is applied on
                // the way out.
                return "ERROR";
            }
            set
            {
                if (value != error)
                {
                    error = value;
                }
                this.RaisePropertyChanged("Error");
            }
        }

        /// <summary>
        /// Gets or sets the ShowNodes.
        /// </summary>
        public string ShowNodes
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(showNodes))
                {
                    return showNodes;
                }
                return "SHOW NEAREST NODES";
            }
            set
            {
                if (value != showNodes)
                {
                    showNodes = value;
                }
                this.RaisePropertyChanged("ShowNodes");
            }
        }

        /// <summary>
        /// Gets or sets the BraterioDesignAssist.
        /// </summary>
        public string BraterioDesignAssist
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(braterioDesignAssist))
                {
                    return braterioDesignAssist;
                }
                return "BRATERIO DESIGN ASSIST";
            }
            set
            {
                if (value != braterioDesignAssist)
                {
                    braterioDesignAssist = value;
                }
                this.RaisePropertyChanged("BraterioDesignAssist");
            }
        }

        /// <summary>
        /// Gets or sets the PrivacyPolicy.
        /// </summary>
        public string PrivacyPolicy
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(privacyPolicy))
                {
                    return privacyPolicy;
                }
                return "PRIVACY POLICY";
            }
            set
            {
                if (value != privacyPolicy)
                {
                    privacyPolicy = value;
                }
                this.RaisePropertyChanged("PrivacyPolicy");
            }
        }

        /// <summary>
        /// Gets or sets the LicenseKeyNotValid.
        /// </summary>
        public string LicenseKeyNotValid
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(licenseKeyNotValid))
                {
                    return licenseKeyNotValid;
                }
                // LicenseKeyNotValid, LicenceValidationError and LicenceGenerationError each have
                // their own field and fallback, so assigning one leaves the other two as they
                // were.
                return "Your software license key is not valid, please login into the application with newly generated license key.";
            }
            set
            {
                if (value != licenseKeyNotValid)
                {
                    licenseKeyNotValid = value;
                }
                this.RaisePropertyChanged("LicenseKeyNotValid");
            }
        }

        /// <summary>
        /// Gets or sets the EndUserLicence.
        /// </summary>
        public string EndUserLicence
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(endUserLicence))
                {
                    return endUserLicence;
                }
                // EndUserLicence and EndUserLicense, further down, are separate properties with
                // separate fields. This one falls back to upper case, the other to "End User
                // License".
                return "END USER LICENCE";
            }
            set
            {
                if (value != endUserLicence)
                {
                    endUserLicence = value;
                }
                this.RaisePropertyChanged("EndUserLicence");
            }
        }

        /// <summary>
        /// Gets or sets the Reports.
        /// </summary>
        public string Reports
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(reports))
                {
                    return reports;
                }
                // Reports and Report, further down, are independent: each reads its own field, and
                // their fallbacks differ in case and plurality.
                return "REPORTS";
            }
            set
            {
                if (value != reports)
                {
                    reports = value;
                }
                this.RaisePropertyChanged("Reports");
            }
        }

        /// <summary>
        /// Gets or sets the 3DValidation AnchorToProfile3DComponentsError Message.
        /// </summary>
        public string AnchorToProfile3DComponentsErrorMessage
        {
            get
            {
                // The field name ends in ComponentErrorMessage (singular) while the property ends
                // in ComponentsErrorMessage. Both the getter and the setter use this field.
                if (!string.IsNullOrWhiteSpace(anchorToProfile3DComponentErrorMessage))
                {
                    return anchorToProfile3DComponentErrorMessage;
                }
                return "Profile overlaps an anchor(s).";
            }
            set
            {
                if (value != anchorToProfile3DComponentErrorMessage)
                {
                    anchorToProfile3DComponentErrorMessage = value;
                }
                // The name passed matches the plural property name, not the singular field name.
                this.RaisePropertyChanged("AnchorToProfile3DComponentsErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the AnchorToAttachment3DComponentError Message.
        /// </summary>
        public string AnchorToAttachment3DComponentsErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorToAttachment3DComponentErrorMessage))
                {
                    return anchorToAttachment3DComponentErrorMessage;
                }
                return "Anchors must not intersect the Attachment.";
            }
            set
            {
                if (value != anchorToAttachment3DComponentErrorMessage)
                {
                    anchorToAttachment3DComponentErrorMessage = value;
                }
                this.RaisePropertyChanged("AnchorToAttachment3DComponentsErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the AnchorToLedger3DComponent Error Message.
        /// </summary>
        public string AnchorToLedger3DComponentsErrorMessage
        {
            get
            {
                // This follows the same naming shape as the other anchor checks: the field ends in
                // Component and the property in Components.
                if (!string.IsNullOrWhiteSpace(anchorToLedger3DComponentErrorMessage))
                {
                    return anchorToLedger3DComponentErrorMessage;
                }
                return "Anchor intersects with the ledger.";
            }
            set
            {
                if (value != anchorToLedger3DComponentErrorMessage)
                {
                    anchorToLedger3DComponentErrorMessage = value;
                }
                this.RaisePropertyChanged("AnchorToLedger3DComponentsErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the RodToMaterial3DComponent Error Message.
        /// </summary>
        public string RodToMaterial3DComponentErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(rodToMaterial3DComponentErrorMessage))
                {
                    return rodToMaterial3DComponentErrorMessage;
                }
                // {0} takes the required thickness. For example, formatting with "4 in" gives
                // "...minimum thickness requirement of 4 in."
                return "Wall thickness does not match the desired minimum thickness requirement of {0}.";
            }
            set
            {
                if (value != rodToMaterial3DComponentErrorMessage)
                {
                    rodToMaterial3DComponentErrorMessage = value;
                }
                this.RaisePropertyChanged("RodToMaterial3DComponentErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the NominalEmbedment and Maximum Embedment error message.
        /// </summary>
        public string MasonryAnchorEmbedmentErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(masonryAnchorEmbedmentErrorMessage))
                {
                    return masonryAnchorEmbedmentErrorMessage;
                }
                // This takes two arguments in order. For example, string.Format with "3.25" and
                // "3.00" gives "The Nominal Embedment 3.25 must be less than or equal to maximum
                // embedment 3.00."
                return "The Nominal Embedment {0} must be less than or equal to maximum embedment {1}.";
            }
            set
            {
                if (value != masonryAnchorEmbedmentErrorMessage)
                {
                    masonryAnchorEmbedmentErrorMessage = value;
                }
                this.RaisePropertyChanged("MasonryAnchorEmbedmentErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the 3DValidation AnchorToEquipment3DComponentsError Message.
        /// </summary>
        public string AnchorToEquipment3DComponentsErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorToEquipment3DComponentErrorMessage))
                {
                    return anchorToEquipment3DComponentErrorMessage;
                }
                return "Equipment overlaps anchor(s).";
            }
            set
            {
                if (value != anchorToEquipment3DComponentErrorMessage)
                {
                    anchorToEquipment3DComponentErrorMessage = value;
                }
                this.RaisePropertyChanged("AnchorToEquipment3DComponentsErrorMessage");
            }
        }

        #region 3DValidations
        /// <summary>
        /// Gets or sets the 3DValidation ProfileToPlate3DComponentsError Message.
        /// </summary>
        public string ProfileToPlate3DComponentsErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(profileToPlate3DComponentErrorMessage))
                {
                    return profileToPlate3DComponentErrorMessage;
                }
                // The field for ProfileToPlate3DComponentsErrorMessage is
                // profileToPlate3DComponentErrorMessage, whereas
                // PlateToMaterial3DComponentsErrorMessage below uses a field whose name matches
                // its property.
                return "Profile extends outside of base plate.";
            }
            set
            {
                if (value != profileToPlate3DComponentErrorMessage)
                {
                    profileToPlate3DComponentErrorMessage = value;
                }
                this.RaisePropertyChanged("ProfileToPlate3DComponentsErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the 3DValidation ProfileToAttachment3DComponentsError Message.
        /// </summary>
        public string ProfileToAttachment3DComponentsErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(profileToAttachment3DComponentErrorMessage))
                {
                    return profileToAttachment3DComponentErrorMessage;
                }
                return "Attachment must be located on the fixture.";
            }
            set
            {
                if (value != profileToAttachment3DComponentErrorMessage)
                {
                    profileToAttachment3DComponentErrorMessage = value;
                }
                this.RaisePropertyChanged("ProfileToAttachment3DComponentsErrorMessage");
            }
        }


        /// <summary>
        /// Gets or sets the 3DValidation PlateToMaterial3DComponentsError Message.
        /// </summary>
        public string PlateToMaterial3DComponentsErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(plateToMaterial3DComponentsErrorMessage))
                {
                    return plateToMaterial3DComponentsErrorMessage;
                }
                return "Plate extends outside of the base material.";
            }
            set
            {
                if (value != plateToMaterial3DComponentsErrorMessage)
                {
                    plateToMaterial3DComponentsErrorMessage = value;
                }
                this.RaisePropertyChanged("PlateToMaterial3DComponentsErrorMessage");
            }
        }
        /// <summary>
        /// Gets or sets the 3DValidation FixtureExtendsToWallError Message.
        /// </summary>
        public string FixtureExtendsToWallErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fixtureExtendsToWallErrorMessage))
                {
                    return fixtureExtendsToWallErrorMessage;
                }
                return "Fixture extends outside of the wall.";
            }
            set
            {
                if (value != fixtureExtendsToWallErrorMessage)
                {
                    fixtureExtendsToWallErrorMessage = value;
                }
                this.RaisePropertyChanged("FixtureExtendsToWallErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the Ωo Value error message.
        /// </summary>
        public string ValidateLoadWizardOmegaErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validateLoadWizardOmegaErrorMessage))
                {
                    return validateLoadWizardOmegaErrorMessage;
                }
                // The Ω is a non-ASCII character, so the source encoding must preserve it. With 1
                // and 3 as arguments the text reads "Ωo Value Should be between 1 and 3".
                return "Ωo Value Should be between {0} and {1}";
            }
            set
            {
                if (value != validateLoadWizardOmegaErrorMessage)
                {
                    validateLoadWizardOmegaErrorMessage = value;
                }
                this.RaisePropertyChanged("ValidateLoadWizardOmegaErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the RdRo Value error message.
        /// </summary>
        public string ValidateLoadWizardRdroErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validateLoadWizardRdroErrorMessage))
                {
                    return validateLoadWizardRdroErrorMessage;
                }
                // {0} is the lower bound and {1} the upper. A replacement text that reverses them
                // in the sentence still receives the arguments by index, not by position in the
                // text.
                return "RdRo Value Should be between {0} and {1}";
            }
            set
            {
                if (value != validateLoadWizardRdroErrorMessage)
                {
                    validateLoadWizardRdroErrorMessage = value;
                }
                this.RaisePropertyChanged("ValidateLoadWizardRdroErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the ClF1 Value error message.
        /// </summary>
        public string ValidateLoadWizardCLf1ErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validateLoadWizardCLf1ErrorMessage))
                {
                    return validateLoadWizardCLf1ErrorMessage;
                }
                // This fallback has the same two-slot form as the CLf2 text below; only the
                // leading label and the backing field differ.
                return "CLf1 Value Should be between {0} and {1}";
            }
            set
            {
                if (value != validateLoadWizardCLf1ErrorMessage)
                {
                    validateLoadWizardCLf1ErrorMessage = value;
                }
                this.RaisePropertyChanged("ValidateLoadWizardCLf1ErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the ClF2 Value error message.
        /// </summary>
        public string ValidateLoadWizardCLf2ErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validateLoadWizardCLf2ErrorMessage))
                {
                    return validateLoadWizardCLf2ErrorMessage;
                }
                // A replacement that uses {2} with only two arguments supplied makes string.Format
                // throw FormatException.
                return "CLf2 Value Should be between {0} and {1}";
            }
            set
            {
                if (value != validateLoadWizardCLf2ErrorMessage)
                {
                    validateLoadWizardCLf2ErrorMessage = value;
                }
                this.RaisePropertyChanged("ValidateLoadWizardCLf2ErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the BaseMaterialState Message.
        /// </summary>
        public string BaseMaterialStateErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(baseMaterialStateErrorMessage))
                {
                    return baseMaterialStateErrorMessage;
                }
                // The long fallback is returned intact; the getter places no length limit on
                // either the stored text or this literal.
                return "When designing for a seismic design category other than non-seismic, cracked concrete must be selected as the base material state.";
            }
            set
            {
                // This setter stores unconditionally. From here to the end of the class, every
                // setter follows this store-then-notify form without a comparison.
                baseMaterialStateErrorMessage = value;
                this.RaisePropertyChanged("BaseMaterialStateErrorMessage");
            }
        }

        /// <summary>
        /// Gets or sets the compare count error.
        /// </summary>
        public string CompareCountError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(compareCountError))
                {
                    return compareCountError;
                }
                // The number 3 appears only inside this text, and nothing in this property limits
                // a selection count. Any change to the permitted count has to be written into this
                // literal by hand.
                return "Maximum 3 anchors could be selected for comparison";
            }
            set
            {
                compareCountError = value;
                // This call omits the "this." qualifier used earlier; both forms invoke the same
                // instance method.
                RaisePropertyChanged("CompareCountError");
            }
        }


        /// <summary>
        /// Gets or sets the compare braterio count error message.
        /// </summary>
        public string BraterioAnchorMandatoryError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(braterioAnchorMandatoryError))
                {
                    return braterioAnchorMandatoryError;
                }
                // This property holds message text only; it inspects no selection.
                return "At least one BRATERIO anchor should be selected for comparison";
            }
            set
            {
                braterioAnchorMandatoryError = value;
                RaisePropertyChanged("BraterioAnchorMandatoryError");
            }
        }

        /// <summary>
        /// Gets or sets the compare anchor report error.
        /// </summary>
        public string CompareAnchorReportError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(compareAnchorReportError))
                {
                    return compareAnchorReportError;
                }
                return "Error occoured while generating compare anchor report";
            }
            set
            {
                compareAnchorReportError = value;
                RaisePropertyChanged("CompareAnchorReportError");
            }
        }

        /// <summary>
        /// This is the backing store for CompareAnchorReportProgress. Until a non-blank value is
        /// assigned to it, the getter below yields the fallback text.
        /// </summary>
        private string compareAnchorReportProgress;

        /// <summary>
        /// Gets or sets the progress text shown while the compare anchor report is generated.
        /// </summary>
        public string CompareAnchorReportProgress
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(compareAnchorReportProgress))
                {
                    return compareAnchorReportProgress;
                }
                // This fallback ends in an ellipsis and is returned whenever
                // compareAnchorReportProgress is null or blank.
                return "Generating compare anchor report...";
            }
            set
            {
                compareAnchorReportProgress = value;
                RaisePropertyChanged("CompareAnchorReportProgress");
            }
        }

        /// <summary>
        /// Gets or sets the compare invalid anchor report error.
        /// </summary>
        public string CompareInvalidAnchorReportError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(compareInvalidAnchorReportError))
                {
                    return compareInvalidAnchorReportError;
                }
                return "Only valid anchors can be compared.";
            }
            set
            {
                compareInvalidAnchorReportError = value;
                RaisePropertyChanged("CompareInvalidAnchorReportError");
            }
        }

        /// <summary>
        /// Gets or sets the licence generation error
        /// </summary>
        public string LicenceGenerationError
        {
            get
            {
                // The field read is licenseGenerationError, spelled with "s", while the property
                // and its notification use "Licence".
                if (!string.IsNullOrWhiteSpace(licenseGenerationError))
                {
                    return licenseGenerationError;
                }
                return "Unable to validate License key information , Please try again!";
            }
            set
            {
                licenseGenerationError = value;
                RaisePropertyChanged("LicenceGenerationError");
            }
        }

        /// <summary>
        /// This has no doc comment but follows the same getter rule. A blank licenceValidationError
        /// yields "Error while Validating licence key".
        /// </summary>
        public string LicenceValidationError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(licenceValidationError))
                {
                    return licenceValidationError;
                }
                return "Error while Validating licence key";
            }
            set
            {
                licenceValidationError = value;
                RaisePropertyChanged("LicenceValidationError");
            }
        }

        /// <summary>
        /// Competitor report failures have their own text, separate from CompareAnchorReportError,
        /// so each can be localized independently.
        /// </summary>
        public string CompetitorReportError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(competitorReportError))
                {
                    return competitorReportError;
                }
                return "Error occurred While generating competitor report";
            }
            set
            {
                competitorReportError = value;
                RaisePropertyChanged("CompetitorReportError");
            }
        }

        public string ImageChangeError
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(imageChangeError))
                {
                    return imageChangeError;
                }
                return "Error while change image in startup";
            }
            set
            {
                imageChangeError = value;
                RaisePropertyChanged("ImageChangeError");
            }
        }

        public string ComingSoon
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(comingSoon))
                {
                    return comingSoon;
                }
                return "Coming Soon";
            }
            set
            {
                comingSoon = value;
                RaisePropertyChanged("ComingSoon");
            }
        }

        /// <summary>
        /// This message and the two Validate…ErrorMessage properties after it hold only text; none
        /// of them inspects a name or address value.
        /// </summary>
        public string ValidateDesignNameErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validateDesignNameErrorMessage))
                {
                    return validateDesignNameErrorMessage;
                }
                return "Design Name should not be empty";
            }
            set
            {
                validateDesignNameErrorMessage = value;
                RaisePropertyChanged("ValidateDesignNameErrorMessage");
            }
        }

        public string ValidateProjectNameErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validateProjectNameErrorMessage))
                {
                    return validateProjectNameErrorMessage;
                }
                return "Project Name should not be empty";
            }
            set
            {
                validateProjectNameErrorMessage = value;
                RaisePropertyChanged("ValidateProjectNameErrorMessage");
            }
        }

        public string ValidateProjectAddressErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validateProjectAddressErrorMessage))
                {
                    return validateProjectAddressErrorMessage;
                }
                return "Project Address should not be empty";
            }
            set
            {
                validateProjectAddressErrorMessage = value;
                RaisePropertyChanged("ValidateProjectAddressErrorMessage");
            }
        }

        /// <summary>
        /// A stored name made only of spaces is treated as unset, so the property reads "Untitled"
        /// in that case.
        /// </summary>
        public string Untitled
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(untitled))
                {
                    return untitled;
                }
                return "Untitled";
            }
            set
            {
                untitled = value;
                RaisePropertyChanged("Untitled");
            }
        }

        /// <summary>
        /// The three moment messages differ only in the axis letter, and each reads its own field,
        /// so X, Y and Z can be localized separately.
        /// </summary>
        public string ValidateMomentZErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validateMomentZErrorMessage))
                {
                    return validateMomentZErrorMessage;
                }
                return "MomentZ can not be permitted";
            }
            set
            {
                validateMomentZErrorMessage = value;
                RaisePropertyChanged("ValidateMomentZErrorMessage");
            }
        }

        public string ValidateMomentYErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validateMomentYErrorMessage))
                {
                    return validateMomentYErrorMessage;
                }
                return "MomentY can not be permitted";
            }
            set
            {
                validateMomentYErrorMessage = value;
                RaisePropertyChanged("ValidateMomentYErrorMessage");
            }
        }

        public string ValidateMomentXErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(validateMomentXErrorMessage))
                {
                    return validateMomentXErrorMessage;
                }
                return "MomentX can not be permitted";
            }
            set
            {
                validateMomentXErrorMessage = value;
                RaisePropertyChanged("ValidateMomentXErrorMessage");
            }
        }

        #endregion

        /// <summary>
        /// Gets and sets the localized anchors tab
        /// </summary>
        public string AnchorsTab
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorsTab))
                {
                    return anchorsTab;
                }
                return "Anchors";
            }
            set
            {
                anchorsTab = value;
                RaisePropertyChanged("AnchorsTab");
            }
        }

        /// <summary>
        /// Gets and sets the localized report
        /// </summary>
        public string Report
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(report))
                {
                    return report;
                }
                return "Report";
            }
            set
            {
                report = value;
                RaisePropertyChanged("Report");
            }
        }

        /// <summary>
        /// Gets and sets the localized anchor specification
        /// </summary>
        public string AnchorSpecification
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorSpecification))
                {
                    return anchorSpecification;
                }
                // The fallback begins with a space. Because the getter returns literals
                // unmodified, the space is part of what readers receive.
                return " Anchor Specification";
            }
            set
            {
                anchorSpecification = value;
                RaisePropertyChanged("AnchorSpecification");
            }
        }
        /// <summary>
        /// Gets and sets the localized generalNotes
        /// </summary>
        public string GeneralNotes
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(generalNotes))
                {
                    return generalNotes;
                }
                return "General Notes";
            }
            set
            {
                generalNotes = value;
                RaisePropertyChanged("GeneralNotes");
            }
        }
        /// <summary>
        /// Gets and sets the localized end user license
        /// </summary>
        public string EndUserLicense
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(endUserLicense))
                {
                    return endUserLicense;
                }
                // This is independent of EndUserLicence; assigning either leaves the other's text
                // unchanged.
                return "End User License";
            }
            set
            {
                endUserLicense = value;
                RaisePropertyChanged("EndUserLicense");
            }
        }

        /// <summary>
        /// Gets and sets the localized license info.
        /// </summary>
        public string LicenseInfo
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(licenseInfo))
                {
                    return licenseInfo;
                }
                // {0} takes the key text. For example, formatting with "ABCD-1234" gives "License
                // Key ABCD-1234".
                return "License Key {0}";
            }
            set
            {
                licenseInfo = value;
                RaisePropertyChanged("LicenseInfo");
            }
        }

        /// <summary>
        /// Gets and sets the localized version.
        /// </summary>
        public string Version
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(version))
                {
                    return version;
                }
                return "Version";
            }
            set
            {
                version = value;
                RaisePropertyChanged("Version");
            }
        }

        /// <summary>
        /// Gets and sets the localized userDefinedLoad.
        /// </summary>
        public string UserDefinedLoad
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(userDefinedLoad))
                {
                    return userDefinedLoad;
                }
                return "User Defined Loads";
            }
            set
            {
                userDefinedLoad = value;
                RaisePropertyChanged("UserDefinedLoad");
            }
        }

        /// <summary>
        /// Gets and sets the localized duplicate result description.
        /// </summary>
        public string DuplicateResultantdescription
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(duplicateResultantdescription))
                {
                    return duplicateResultantdescription;
                }
                return "Duplicate Resultant description";
            }
            set
            {
                duplicateResultantdescription = value;
                RaisePropertyChanged("DuplicateResultantdescription");
            }
        }

        /// <summary>
        /// Gets and sets the localized  sign in.
        /// </summary>
        public string IsSignedin
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(isSignedin))
                {
                    return isSignedin;
                }
                // The fallback is returned exactly as written, lower case and all, with no subject
                // added by the getter.
                return "is signed in";
            }
            set
            {
                isSignedin = value;
                RaisePropertyChanged("IsSignedin");
            }
        }

        /// <summary>
        /// Gets and sets the localized Seismic.
        /// </summary>
        public string Seismic
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(seismic))
                {
                    return seismic;
                }
                // Seismic and Wind are separate labels with separate fields; setting one does not
                // notify for the other.
                return "Seismic";
            }
            set
            {
                seismic = value;
                RaisePropertyChanged("Seismic");
            }
        }

        /// <summary>
        /// Gets and sets the localized Wind.
        /// </summary>
        public string Wind
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(wind))
                {
                    return wind;
                }
                return "Wind";
            }
            set
            {
                wind = value;
                RaisePropertyChanged("Wind");
            }
        }

        /// <summary>
        /// Gets and sets the localized hnomLabel.
        /// </summary>
        public string HnomLabel
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(hnomLabel))
                {
                    return hnomLabel;
                }
                // The h/nom and h/ef labels are plain literals: the slash is not interpreted, and
                // neither contains a placeholder, so no formatting is needed.
                return "h/nom";
            }
            set
            {
                hnomLabel = value;
                RaisePropertyChanged("HnomLabel");
            }
        }

        /// <summary>
        /// Gets and sets the localized hefLabel.
        /// </summary>
        public string HefLabel
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(hefLabel))
                {
                    return hefLabel;
                }
                return "h/ef";
            }
            set
            {
                hefLabel = value;
                RaisePropertyChanged("HefLabel");
            }
        }
    }
}
