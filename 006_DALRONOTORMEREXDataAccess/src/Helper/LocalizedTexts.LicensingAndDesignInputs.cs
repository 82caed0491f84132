/*
 * Holds display texts for licensing, account and design-input screens as string properties on an
 * INotifyPropertyChanged class. Each getter returns the stored text when it holds a non-blank
 * value and otherwise an English default written in the getter, so no getter returns null or a
 * blank string. Each setter stores the value and calls RaisePropertyChanged with the property's
 * own name, even when the new text equals the old. The one getter that does more is
 * SpacingTension, which reads Globals.Default.CurrentDesignMethodValue on every read and forwards
 * to SpacingTensionCEN or SpacingTensionACI.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// HminLabel, CminLabel and SminLabel fall back to "h/min", "c/min" and "s/min". Their
        /// setters assign without comparing first, and they end the same way as the
        /// compare-then-assign setters below: the field holds the new text and the notification is
        /// sent.
        /// </summary>
        public string HminLabel
        {
            // IsNullOrWhiteSpace treats "  " the same as null, so a stored value of spaces yields
            // "h/min". Text that has at least one visible character is returned as stored, with no
            // trimming.
            get { return !string.IsNullOrWhiteSpace(hminLabel) ? hminLabel : "h/min"; }
            set { hminLabel = value; RaisePropertyChanged(nameof(HminLabel)); }
        }

        public string CminLabel
        {
            get { return !string.IsNullOrWhiteSpace(cminLabel) ? cminLabel : "c/min"; }
            set { cminLabel = value; RaisePropertyChanged(nameof(CminLabel)); }
        }

        public string SminLabel
        {
            get { return !string.IsNullOrWhiteSpace(sminLabel) ? sminLabel : "s/min"; }
            set { sminLabel = value; RaisePropertyChanged(nameof(SminLabel)); }
        }

		/// <summary>
		/// In this setter the if guards only the assignment. RaisePropertyChanged sits outside it,
		/// so setting the same text again still notifies listeners. Most setters down to
		/// ReducedTorque share this shape.
		/// </summary>
		public string LicenseSuccess
		{
			get
			{
				// Setting null, "" or whitespace leaves the field blank, and this check then
				// returns the English default. Clearing a translation therefore brings back
				// English rather than an empty label.
				if (!string.IsNullOrWhiteSpace(licenseSuccess))
				{
					return licenseSuccess;
				}
				return "License key is successfully activated!";
			}
			set
			{
				if (value != licenseSuccess) licenseSuccess = value;
				RaisePropertyChanged(nameof(LicenseSuccess));
			}
		}
		/// <summary>
		/// The default ends with "to " and a trailing space, so it is an unfinished sentence that
		/// needs something after it. A translation used in the same place should end the same way.
		/// </summary>
		public string LicenceRegisterSuccess
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(licenceRegisterSuccess))
				{
					return licenceRegisterSuccess;
				}
				return "Successfully emailed license key to ";
			}
			set
			{
				if (value != licenceRegisterSuccess) licenceRegisterSuccess = value;
				RaisePropertyChanged(nameof(LicenceRegisterSuccess));
			}
		}
		/// <summary>
		/// PasswordSuccess and SecretAnswerError each read their own field, so translating one
		/// leaves the other on its default.
		/// </summary>
		public string PasswordSuccess
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(passwordSuccess))
				{
					return passwordSuccess;
				}
				return "Password reset successfully!";
			}
			set
			{
				if (value != passwordSuccess) passwordSuccess = value;
				RaisePropertyChanged(nameof(PasswordSuccess));
			}
		}
		public string SecretAnswerError
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(secretAnswerError))
				{
					return secretAnswerError;
				}
				return "Invalid answer for secret question, please try with correct one!";
			}
			set
			{
				if (value != secretAnswerError) secretAnswerError = value;
				RaisePropertyChanged(nameof(SecretAnswerError));
			}
		}
		public string ActivationProcess
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(activationProcess))
				{
					return activationProcess;
				}
				return "Activation Process";
			}
			set
			{
				if (value != activationProcess) activationProcess = value;
				RaisePropertyChanged(nameof(ActivationProcess));
			}
		}
		/// <summary>
		/// The default contains the composite-format placeholder {0} where the number of days goes.
		/// A replacement text should keep exactly that placeholder, because String.Format throws
		/// FormatException when a text names {1} but gets only one argument.
		/// </summary>
		public string PreTrialMessage
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(preTrialMessage))
				{
					return preTrialMessage;
				}
				return "Your trial will expire in {0} days.";
			}
			set
			{
				if (value != preTrialMessage) preTrialMessage = value;
				RaisePropertyChanged(nameof(PreTrialMessage));
			}
		}
		public string DaysRemaining
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(daysRemaining))
				{
					return daysRemaining;
				}
				return "Days Remaining";
			}
			set
			{
				if (value != daysRemaining) daysRemaining = value;
				RaisePropertyChanged(nameof(DaysRemaining));
			}
		}
		/// <summary>
		/// ActivationRequired, ActivationMsg1 and LicenceMsg1 are separate fields with separate
		/// notifications, so a screen that shows them together gets each one updated on its own.
		/// </summary>
		public string ActivationRequired
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(activationRequired))
				{
					return activationRequired;
				}
				return "Activation Required";
			}
			set
			{
				if (value != activationRequired) activationRequired = value;
				RaisePropertyChanged(nameof(ActivationRequired));
			}
		}
		/// <summary>
		/// The default starts in lower case, in the middle of a sentence, so it reads as the
		/// continuation of text placed before it. The 30-day figure is part of the literal and is
		/// not read from any value.
		/// </summary>
		public string ActivationMsg1
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(activationMsg1))
				{
					return activationMsg1;
				}
				return "tool beyond the 30-day trial period, you must register get the Licence Key and activate it.";
			}
			set
			{
				if (value != activationMsg1) activationMsg1 = value;
				RaisePropertyChanged(nameof(ActivationMsg1));
			}
		}
		public string LicenceMsg1
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(licenceMsg1))
				{
					return licenceMsg1;
				}
				return "Your trial version of TORMEREX has expired";
			}
			set
			{
				if (value != licenceMsg1) licenceMsg1 = value;
				RaisePropertyChanged(nameof(LicenceMsg1));
			}
		}
		/// <summary>
		/// The button captions from NewAccountButton through BackButton default to upper-case text.
		/// The case comes only from the default literal, so a stored translation is shown in
		/// whatever case it was written.
		/// </summary>
		public string NewAccountButton
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(newAccountButton))
				{
					return newAccountButton;
				}
				return "NEW ACCOUNT";
			}
			set
			{
				if (value != newAccountButton) newAccountButton = value;
				RaisePropertyChanged(nameof(NewAccountButton));
			}
		}
		public string EnterLicenceButton
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(enterLicenceButton))
				{
					return enterLicenceButton;
				}
				return "ENTER LICENSE";
			}
			set
			{
				if (value != enterLicenceButton) enterLicenceButton = value;
				RaisePropertyChanged(nameof(EnterLicenceButton));
			}
		}
		public string ContinueButton
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(continueButton))
				{
					return continueButton;
				}
				return "CONTINUE TRIAL";
			}
			set
			{
				if (value != continueButton) continueButton = value;
				RaisePropertyChanged(nameof(ContinueButton));
			}
		}
		public string ActivateButton
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(activateButton))
				{
					return activateButton;
				}
				return "ACTIVATE";
			}
			set
			{
				if (value != activateButton) activateButton = value;
				RaisePropertyChanged(nameof(ActivateButton));
			}
		}
		public string BackButton
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(backButton))
				{
					return backButton;
				}
				return "BACK";
			}
			set
			{
				if (value != backButton) backButton = value;
				RaisePropertyChanged(nameof(BackButton));
			}
		}
		/// <summary>
		/// SaveButton defaults to "SAVE", while UserInfoSaveButton further down reads a different
		/// field and defaults to "Save". Translating one does not change the other.
		/// </summary>
		public string SaveButton
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(saveButton))
				{
					return saveButton;
				}
				return "SAVE";
			}
			set
			{
				if (value != saveButton) saveButton = value;
				RaisePropertyChanged(nameof(SaveButton));
			}
		}
		public string EmailKeyButton
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(emailKeyButton))
				{
					return emailKeyButton;
				}
				return "EMAIL KEY";
			}
			set
			{
				if (value != emailKeyButton) emailKeyButton = value;
				RaisePropertyChanged(nameof(EmailKeyButton));
			}
		}
		/// <summary>
		/// FirstEmailKeyText, EmailKeyURL and SecondEmailKeyText default to the opening word, a web
		/// address and the closing phrase of one sentence. Each is stored and notified on its own,
		/// so changing one part does not refresh the other two.
		/// </summary>
		public string FirstEmailKeyText
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(firstemailKeyText))
				{
					return firstemailKeyText;
				}
				return "Visit";
			}
			set
			{
				if (value != firstemailKeyText) firstemailKeyText = value;
				RaisePropertyChanged(nameof(FirstEmailKeyText));
			}
		}
		/// <summary>
		/// The address follows the same fallback rule as the captions. A blank stored value brings
		/// back the built-in address rather than an empty link.
		/// </summary>
		public string EmailKeyURL
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(emailKeyURL))
				{
					return emailKeyURL;
				}
				return "https://product-registration.example/login";
			}
			set
			{
				if (value != emailKeyURL) emailKeyURL = value;
				RaisePropertyChanged(nameof(EmailKeyURL));
			}
		}
		public string SecondEmailKeyText
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(secondemailKeyText))
				{
					return secondemailKeyText;
				}
				return "for a license key.";
			}
			set
			{
				if (value != secondemailKeyText) secondemailKeyText = value;
				RaisePropertyChanged(nameof(SecondEmailKeyText));
			}
		}
		/// <summary>
		/// LoginButton and SignIn both default to "SIGN IN" but read different fields. A
		/// translation set on one does not appear on the other.
		/// </summary>
		public string LoginButton
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(loginButton))
				{
					return loginButton;
				}
				return "SIGN IN";
			}
			set
			{
				if (value != loginButton) loginButton = value;
				RaisePropertyChanged(nameof(LoginButton));
			}
		}
		/// <summary>
		/// This holds a label text, not a credential. Its default has a leading space and a
		/// trailing " *". Both are returned exactly as written because nothing here trims.
		/// </summary>
		public string Password
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(password))
				{
					return password;
				}
				return " Password *";
			}
			set
			{
				if (value != password) password = value;
				RaisePropertyChanged(nameof(Password));
			}
		}
        /// <summary>
        /// NextButton works like the captions above. A blank value shows "NEXT".
        /// </summary>
        public string NextButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(nextButton))
                {
                    return nextButton;
                }
                return "NEXT";
            }
            set
            {
                if (value != nextButton) nextButton = value;
                RaisePropertyChanged(nameof(NextButton));
            }
        }
        /// <summary>
        /// From here the setters are written on one line. Because there are no braces around the
        /// if, the comparison still guards only the assignment, and RaisePropertyChanged runs on
        /// every set.
        /// </summary>
        public string LicenseKeyHeader
        {
            get
            {
                if(!string.IsNullOrWhiteSpace(licenseKeyHeader))
                {
                    return licenseKeyHeader;
                }
                return "License Key";
            }
            set { if (value != licenseKeyHeader) licenseKeyHeader = value;  RaisePropertyChanged(nameof(LicenseKeyHeader)); }
        }
        /// <summary>
        /// UserRegistrationHeader, AdditionalInfoHeader and ForgotPasswordHeader are title texts in
        /// mixed case, unlike the upper-case button captions.
        /// </summary>
        public string UserRegistrationHeader
        {
            get
            {
                if(!string.IsNullOrWhiteSpace(userRegistrationHeader))
                {
                    return userRegistrationHeader;
                }
                return "New Account Registration";
            }
            set { if (value != userRegistrationHeader) userRegistrationHeader = value; RaisePropertyChanged(nameof(UserRegistrationHeader)); }
        }
        public string AdditionalInfoHeader
        {
            get
            {
                if(!string.IsNullOrWhiteSpace(additionalInfoHeader))
                {
                    return additionalInfoHeader;
                }
                return "User Additional Information";
            }
            set { if (value != additionalInfoHeader) additionalInfoHeader = value; RaisePropertyChanged(nameof(AdditionalInfoHeader)); }
        }
        public string UserInfoSaveButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(userInfoSaveButton))
                {
                    return userInfoSaveButton;
                }
                return "Save";
            }
            set { if (value != userInfoSaveButton) userInfoSaveButton = value; RaisePropertyChanged(nameof(UserInfoSaveButton)); }
        }
        public string CreateAccountButton
        {
            get
            {
                if(!string.IsNullOrWhiteSpace(createAccountButton))
                {
                    return createAccountButton;
                }
                return "CREATE ACCOUNT";
            }
            set { if (value != createAccountButton) createAccountButton = value; RaisePropertyChanged(nameof(CreateAccountButton)); }
        }
        public string ForgotPasswordHeader
        {
            get
            {
                if(!string.IsNullOrWhiteSpace(forgotPasswordHeader))
                {
                    return forgotPasswordHeader;
                }
                return "Forgot Password";
            }
            set { if (value != forgotPasswordHeader) forgotPasswordHeader = value; RaisePropertyChanged(nameof(ForgotPasswordHeader)); }
        }
        public string SignIn
        {
            get
            {
                if(!string.IsNullOrWhiteSpace(signIn))
                {
                    return signIn;
                }
                return "SIGN IN";
            }
            set { if (value != signIn) signIn = value; RaisePropertyChanged(nameof(SignIn)); }
        }
        /// <summary>
        /// ProvideLicenseKey and LicenseKeyHeader are separate fields with different defaults. One
        /// can be translated while the other stays in English.
        /// </summary>
        public string ProvideLicenseKey
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(provideLicenseKey))
                {
                    return provideLicenseKey;
                }
                return "Provide license key";
            }
            set { if (value != provideLicenseKey) provideLicenseKey = value; RaisePropertyChanged(nameof(ProvideLicenseKey)); }
        }
        /// <summary>
        /// The default starts with "* ", the same marker that ends the Password label default, so
        /// the two are written to be read together.
        /// </summary>
        public string ReqFields
        {
            get
            {
                if(!string.IsNullOrWhiteSpace(reqFields))
                {
                    return reqFields;
                }
                return "* Required Fields";
            }
            set { if (value != reqFields) reqFields = value; RaisePropertyChanged(nameof(ReqFields)); }
        }
        /// <summary>
        /// AlreadyHavAccount is the exact property name a binding must use. The field is
        /// alreadyHavAccount.
        /// </summary>
        public string AlreadyHavAccount
        {
            get
            {
                if(!string.IsNullOrWhiteSpace(alreadyHavAccount))
                {
                    return alreadyHavAccount;
                }
                return "Already have an account?";
            }
            set { if (value != alreadyHavAccount) alreadyHavAccount = value; RaisePropertyChanged(nameof(AlreadyHavAccount)); }
        }
        public string MoreInfoAboutUser
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(moreInfoAboutUser))
                {
                    return moreInfoAboutUser;
                }
                return "We need to know more about you as part of Sign-up!";
            }
            set { if (value != moreInfoAboutUser) moreInfoAboutUser = value; RaisePropertyChanged(nameof(MoreInfoAboutUser)); }
        }
        public string EnterEmail
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(enterEmail))
                {
                    return enterEmail;
                }
                return "Please enter your Email here";
            }
            set { if (value != enterEmail) enterEmail = value; RaisePropertyChanged(nameof(EnterEmail)); }
        }
        /// <summary>
        /// EmailContinueButton defaults to mixed-case "Continue", while ContinueButton defaults to
        /// "CONTINUE TRIAL". They are unrelated fields.
        /// </summary>
        public string EmailContinueButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(emailContinueButton))
                {
                    return emailContinueButton;
                }
                return "Continue";
            }
            set { if (value != emailContinueButton) emailContinueButton = value; RaisePropertyChanged(nameof(EmailContinueButton)); }
        }


        /// <summary>
        /// This is the longest default in the class. Like every other getter it returns the text
        /// whole, and nothing here shortens or wraps it.
        /// </summary>
        public string Required
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(required))
                {
                    return required;
                }
                return "* Required: In order to facilitate our communication of critical application information we require an email address as well as regional location to identify your user account";
            }
            set { if (value != required) required = value; RaisePropertyChanged(nameof(Required)); }
        }
        /// <summary>
        /// PrivacyPolicyLine and PrivacyPolicyLine2 default to a lead-in phrase and the caption
        /// that follows it. They are stored separately, so a translation must set both to stay
        /// consistent.
        /// </summary>
        public string PrivacyPolicyLine
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(privacyPolicyLine))
                {
                    return privacyPolicyLine;
                }
                return "For additional information see our";
            }
            set { if (value != privacyPolicyLine) privacyPolicyLine = value; RaisePropertyChanged(nameof(PrivacyPolicyLine)); }
        }
        public string PrivacyPolicyLine2
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(privacyPolicyLine2))
                {
                    return privacyPolicyLine2;
                }
                return "Privacy Policy";
            }
            set { if (value != privacyPolicyLine2) privacyPolicyLine2 = value; RaisePropertyChanged(nameof(PrivacyPolicyLine2)); }
        }
        /// <summary>
        /// DeleteConfirmation is phrased as a yes-or-no question, so a translation should stay a
        /// question.
        /// </summary>
        public string DeleteConfirmation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(deleteConfirmation))
                {
                    return deleteConfirmation;
                }
                return "Do you want to delete account?";
            }
            set { if (value != deleteConfirmation) deleteConfirmation = value; RaisePropertyChanged(nameof(DeleteConfirmation)); }
        }
        /// <summary>
        /// Inside this class an unqualified Type resolves to this string property, because member
        /// lookup finds it before any type of that name.
        /// </summary>
        public string Type
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(type))
                {
                    return type;
                }
                return "Type";
            }
            set { if (value != type) type = value; RaisePropertyChanged(nameof(Type)); }
        }
        /// <summary>
        /// Reinforcements defaults to an upper-case section header. Supplemental and Edge below are
        /// the mixed-case item labels.
        /// </summary>
        public string Reinforcements
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(reinforcements))
                {
                    return reinforcements;
                }
                return "REINFORCEMENTS";
            }
            set { if (value != reinforcements) reinforcements = value; RaisePropertyChanged(nameof(Reinforcements)); }
        }
        public string Supplemental
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(supplemental))
                {
                    return supplemental;
                }
                return "Supplemental";
            }
            set { if (value != supplemental) supplemental = value; RaisePropertyChanged(nameof(Supplemental)); }
        }
        public string Edge
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(edge))
                {
                    return edge;
                }
                return "Edge";
            }
            set { if (value != edge) edge = value; RaisePropertyChanged(nameof(Edge)); }
        }
        /// <summary>
        /// SpacingTension has no default of its own. On each read the getter chooses between two
        /// other properties, so the text it returns can change even when this property is never
        /// set.
        /// </summary>
        public string SpacingTension
        {
            get
            {
                // The values 3 and 38 select SpacingTensionCEN, whose default is "Spacing". Any
                // other value selects SpacingTensionACI, whose default is "Spacing Tension". For
                // example, with the value 38 and nothing stored, the label reads "Spacing"; with
                // any other value it reads "Spacing Tension".
                if(Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)//For CEN Std
                {
                    return SpacingTensionCEN;
                }
                else
                {
                    // A binding re-reads this getter only after RaisePropertyChanged is called for
                    // SpacingTension. Setting SpacingTensionCEN or SpacingTensionACI notifies only
                    // under their own names, and nothing here notifies when the design method
                    // value changes.
                    return SpacingTensionACI;
                }

            }
            set { 
                  if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                  {
                    if (value != spacingTension) spacingTension = value; RaisePropertyChanged(nameof(SpacingTension)); 
                  }
                  else
                  {
                    if (value != spacingTension) spacingTension = value; RaisePropertyChanged(nameof(SpacingTension)); 
                  }
                }
        }
		/// <summary>
		/// This is the source text for SpacingTension when the design method value is 3 or 38. Its
		/// setter assigns without comparing.
		/// </summary>
		public string SpacingTensionCEN
		{
	        get
	        {
	            if (!string.IsNullOrWhiteSpace(spacingTensionCEN))
	            {
	                return spacingTensionCEN;
	            }
	            return "Spacing";
	        }
	        set { spacingTensionCEN = value; RaisePropertyChanged(nameof(SpacingTensionCEN)); }
		}

		/// <summary>
		/// This is the source text for SpacingTension under every other design method value. Its
		/// default is "Spacing Tension".
		/// </summary>
		public string SpacingTensionACI
		{
	        get
	        {
	            if (!string.IsNullOrWhiteSpace(spacingTensionACI))
	            {
	                return spacingTensionACI;
	            }
	            return "Spacing Tension";
	        }
	        set { spacingTensionACI = value; RaisePropertyChanged(nameof(SpacingTensionACI)); }
		}
        /// <summary>
        /// Unlike SpacingTension, SpacingShear does not depend on the design method and reads one
        /// stored field.
        /// </summary>
        public string SpacingShear
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(spacingShear))
                {
                    return spacingShear;
                }
                return "Spacing Shear";
            }
            set { if (value != spacingShear) spacingShear = value; RaisePropertyChanged(nameof(SpacingShear)); }
        }
        /// <summary>
        /// AnchorTension and AnchorShear are a pair like SpacingTension and SpacingShear, but
        /// neither depends on the design method.
        /// </summary>
        public string AnchorTension
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorTension))
                {
                    return anchorTension;
                }
                return "Anchor Tension";
            }
            set { if (value != anchorTension) anchorTension = value; RaisePropertyChanged(nameof(AnchorTension)); }
        }
        public string AnchorShear
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorShear))
                {
                    return anchorShear;
                }
                return "Anchor Shear";
            }
            set { if (value != anchorShear) anchorShear = value; RaisePropertyChanged(nameof(AnchorShear)); }
        }
        public string Corner
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(corner))
                {
                    return corner;
                }
                return "Corner";
            }
            set { if (value != corner) corner = value; RaisePropertyChanged(nameof(Corner)); }
        }
        /// <summary>
        /// TemperatureServiceRange defaults to an upper-case section header, and TemperatureRange
        /// to the mixed-case field label under it. They are separate fields.
        /// </summary>
        public string TemperatureServiceRange
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(temperatureServiceRange))
                {
                    return temperatureServiceRange;
                }
                return "TEMPERATURE SERVICE RANGE";
            }
            set { if (value != temperatureServiceRange) temperatureServiceRange = value; RaisePropertyChanged(nameof(TemperatureServiceRange)); }
        }
        public string TemperatureRange
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(temperatureRange))
                {
                    return temperatureRange;
                }
                return "Temperature Range";
            }
            set { if (value != temperatureRange) temperatureRange = value; RaisePropertyChanged(nameof(TemperatureRange)); }
        }
        /// <summary>
        /// ShortTerm and LongTerm are independent labels. Translating one leaves the other
        /// unchanged.
        /// </summary>
        public string ShortTerm
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shortTerm))
                {
                    return shortTerm;
                }
                return "Short Term";
            }
            set { if (value != shortTerm) shortTerm = value; RaisePropertyChanged(nameof(ShortTerm)); }
        }
        public string LongTerm
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(longTerm))
                {
                    return longTerm;
                }
                return "Long Term";
            }
            set { if (value != longTerm) longTerm = value; RaisePropertyChanged(nameof(LongTerm)); }
        }
        /// <summary>
        /// HoleConditions and Cover default to upper-case headers. Method, Direction and Location
        /// below are the mixed-case labels.
        /// </summary>
        public string HoleConditions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(holeConditions))
                {
                    return holeConditions;
                }
                return "HOLE CONDITIONS";
            }
            set { if (value != holeConditions) holeConditions = value; RaisePropertyChanged(nameof(HoleConditions)); }
        }
        public string Cover
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cover))
                {
                    return cover;
                }
                return "COVER";
            }
            set { if (value != cover) cover = value; RaisePropertyChanged(nameof(Cover)); }
        }
        public string Method
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(method))
                {
                    return method;
                }
                return "Method";
            }
            set { if (value != method) method = value; RaisePropertyChanged(nameof(Method)); }
        }
        public string Direction
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(direction))
                {
                    return direction;
                }
                return "Direction";
            }
            set { if (value != direction) direction = value; RaisePropertyChanged(nameof(Direction)); }
        }
        public string Location
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(location))
                {
                    return location;
                }
                return "Location";
            }
            set { if (value != location) location = value; RaisePropertyChanged(nameof(Location)); }
        }
        /// <summary>
        /// CloslySpaced is the exact property name a binding must use. Its field is closlyspaced,
        /// and its default is the text "Closely Spaced".
        /// </summary>
        public string CloslySpaced
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(closlyspaced))
                {
                    return closlyspaced;
                }
                return "Closely Spaced";
            }
            set { if (value != closlyspaced) closlyspaced = value; RaisePropertyChanged(nameof(CloslySpaced)); }
        }
        public string ReducedTorque
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(reducedTorque))
                {
                    return reducedTorque;
                }
                return "Reduced Torque";
            }
            set { if (value != reducedTorque) reducedTorque = value; RaisePropertyChanged(nameof(ReducedTorque)); }
        }
		/// <summary>
		/// From Spacings to the end of the class, each setter assigns with no comparison and then
		/// calls RaisePropertyChanged.
		/// </summary>
		public string Spacings
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(spacings))
                {
                    return spacings;
                }

                return "Spacings";
            }
            set { spacings = value; RaisePropertyChanged(nameof(Spacings));
            }
        }

        public string LblThickness
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(lblThickness))
                {
                    return lblThickness;
                }

                return "Thickness";
            }
            set { lblThickness = value; RaisePropertyChanged(nameof(LblThickness));
            }
        }

        public string Clearances
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(clearances))
                {
                    return clearances;
                }

                return "Clearances";

            }
            set { clearances = value; RaisePropertyChanged(nameof(Clearances)); }
        }

        /// <summary>
        /// DesignValid is only a label text. Its getter computes nothing and always returns either
        /// the stored text or "Design Valid".
        /// </summary>
        public string DesignValid
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(designValid))
                {
                    return designValid;
                }

                return "Design Valid";

            }
            set { designValid = value; RaisePropertyChanged(nameof(DesignValid)); }
        }

        /// <summary>
        /// EdgeCxMinus and CxMinus read different fields, edgeCxMinus and eCxMinus. The first
        /// defaults to the caption "Edge Cx-" and the second to the short form "c/x-". The same
        /// pairing repeats for Cx+, Cy- and Cy+.
        /// </summary>
        public string EdgeCxMinus
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCxMinus))
                {
                    return edgeCxMinus;
                }
                return "Edge Cx-";
            }
            set { edgeCxMinus = value; RaisePropertyChanged(nameof(EdgeCxMinus)); }
        }

        /// <summary>
        /// This property is backed by eCxMinus, a field not named after the property. Keep that
        /// field when renaming. CxPlus, CyMinus and CyPlus follow the same pattern with eCxPlus,
        /// eCyMinus and eCyPlus.
        /// </summary>
        public string CxMinus
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(eCxMinus))
                {
                    return eCxMinus;
                }
                return "c/x-";
            }
            set { eCxMinus = value; RaisePropertyChanged(nameof(CxMinus)); }
        }

        public string EdgeCxPlus
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCxPlus))
                {
                    return edgeCxPlus;
                }
                return "Edge Cx+";
            }
            set { edgeCxPlus = value; RaisePropertyChanged(nameof(EdgeCxPlus)); }
        }

        public string CxPlus
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(eCxPlus))
                {
                    return eCxPlus;
                }
                return "c/x+";
            }
            set { eCxPlus = value; RaisePropertyChanged(nameof(CxPlus)); }
        }
        
        public string EdgeCyMinus
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCyMinus))
                {
                    return edgeCyMinus;
                }
                return "Edge Cy-";
            }
            set { edgeCyMinus = value; RaisePropertyChanged(nameof(EdgeCyMinus)); }
        }

        public string CyMinus
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(eCyMinus))
                {
                    return eCyMinus;
                }
                return "c/y-";
            }
            set { eCyMinus = value; RaisePropertyChanged(nameof(CyMinus)); }
        }

        public string EdgeCyPlus
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCyPlus))
                {
                    return edgeCyPlus;
                }
                return "Edge Cy+";
            }
            set { edgeCyPlus = value; RaisePropertyChanged(nameof(EdgeCyPlus)); }
        }

        public string CyPlus
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(eCyPlus))
                {
                    return eCyPlus;
                }
                return "c/y+";
            }
            set { eCyPlus = value; RaisePropertyChanged(nameof(CyPlus)); }
        }

        /// <summary>
        /// The default is a single degree sign, which passes the whitespace check. A translation
        /// made of a lone space would fall back to it.
        /// </summary>
        public string UnitDegrees
        {
            get 
            {
                if(!string.IsNullOrWhiteSpace(unitDegrees))
                {
                    return unitDegrees;
                }

                return "°";
            }
            set { unitDegrees = value; RaisePropertyChanged(nameof(UnitDegrees)); }
        }

        /// <summary>
        /// BASEPLATE is the exact property name, backed by bASEPLATE. Its default has a space in
        /// it: "BASE PLATE".
        /// </summary>
        public string BASEPLATE
        {
            get
            {
                if(!string.IsNullOrWhiteSpace(bASEPLATE))
                {
                    return bASEPLATE;
                }

                return "BASE PLATE";
            }
            set { bASEPLATE = value; RaisePropertyChanged(nameof(BASEPLATE)); }
        }
       
		public string PlateShape
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(plateShape))
				{
					return plateShape;
				}

				return "Plate Shape";

			}
			set { plateShape = value; RaisePropertyChanged(nameof(PlateShape)); }
		}
		
		/// <summary>
		/// EditGeometry defaults to "Edit Geometry" and EditButtonText to "EDIT". They are separate
		/// fields, so the header and the button caption are translated on their own.
		/// </summary>
		public string EditGeometry
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(editGeometry))
				{
					return editGeometry;
				}

				return "Edit Geometry";

			}
			set { editGeometry = value; RaisePropertyChanged(nameof(EditGeometry)); }
		}

		public string EditButtonText
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(editButtonText))
				{
					return editButtonText;
				}

				return "EDIT";

			}
			set { editButtonText = value; RaisePropertyChanged(nameof(EditButtonText)); }
		}

		/// <summary>
		/// StandoffType and StandoffDistance are independent labels, each with its own field and
		/// notification.
		/// </summary>
		public string StandoffType
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(standoffType))
				{
					return standoffType;
				}

				return "Standoff Type";

			}
			set { standoffType = value; RaisePropertyChanged(nameof(StandoffType)); }
		}

		public string StandoffDistance
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(standoffDistance))
				{
					return standoffDistance;
				}

				return "Standoff Distance";

			}
			set { standoffDistance = value; RaisePropertyChanged(nameof(StandoffDistance)); }
		}

		/// <summary>
		/// DegofRestraint is the exact property name, backed by degofRestraint. Its default reads
		/// "Deg of Restraint".
		/// </summary>
		public string DegofRestraint
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(degofRestraint))
				{
					return degofRestraint;
				}

				return "Deg of Restraint";

			}
			set { degofRestraint = value; RaisePropertyChanged(nameof(DegofRestraint)); }
		}

		public string GroutStrength
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(groutStrength))
				{
					return groutStrength;
				}

				return "Grout Strength";

			}
			set { groutStrength = value; RaisePropertyChanged(nameof(GroutStrength)); }
		}

		/// <summary>
		/// SteelProfile defaults to a group label. ProfileType and ProfileMember below are its
		/// field labels, each stored separately.
		/// </summary>
		public string SteelProfile
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(steelProfile))
				{
					return steelProfile;
				}

				return "Steel Profile";

			}
			set { steelProfile = value; RaisePropertyChanged(nameof(SteelProfile)); }
		}

		public string ProfileType
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(profileType))
				{
					return profileType;
				}

				return "Profile Type";

			}
			set { profileType = value; RaisePropertyChanged(nameof(ProfileType)); }
		}

		public string ProfileMember
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(profileMember))
				{
					return profileMember;
				}

				return "Profile Member";

			}
			set { profileMember = value; RaisePropertyChanged(nameof(ProfileMember)); }
		}

		public string Rotation
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(rotation))
				{
					return rotation;
				}

				return "Rotation";

			}
			set { rotation = value; RaisePropertyChanged(nameof(Rotation)); }
		}

		/// <summary>
		/// LocationX and LocationY are separate from the earlier Location property. Translating
		/// Location leaves their defaults in place.
		/// </summary>
		public string LocationX
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(locationX))
				{
					return locationX;
				}

				return "Location X";

			}
			set { locationX = value; RaisePropertyChanged(nameof(LocationX)); }
		}

		public string LocationY
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(locationY))
				{
					return locationY;
				}

				return "Location Y";

			}
			set { locationY = value; RaisePropertyChanged(nameof(LocationY)); }
		}

		/// <summary>
		/// Anchor defaults to an upper-case header, like BASEPLATE and DesignLoads.
		/// </summary>
		public string Anchor
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(anchor))
				{
					return anchor;
				}

				return "ANCHOR";

			}
			set { anchor = value; RaisePropertyChanged(nameof(Anchor)); }
		}
		
		public string PatternType
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(patternType))
				{
					return patternType;
				}

				return "Pattern Type";

			}
			set { patternType = value; RaisePropertyChanged(nameof(PatternType)); }
		}

		public string EditLayout
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(editLayout))
				{
					return editLayout;
				}

				return "Edit Layout";

			}
			set { editLayout = value; RaisePropertyChanged(nameof(EditLayout)); }
		}

		/// <summary>
		/// Count is a label string, not a number of items. Its getter returns only the stored text
		/// or "Count".
		/// </summary>
		public string Count
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(count))
				{
					return count;
				}

				return "Count";

			}
			set { count = value; RaisePropertyChanged(nameof(Count)); }
		}
		
		public string DesignLoads
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(designLoads))
				{
					return designLoads;
				}

				return "DESIGN LOADS";
			}
			set { designLoads = value; RaisePropertyChanged(nameof(DesignLoads)); }
		}
		
		public string LoadCombination
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(loadCombination))
				{
					return loadCombination;
				}

				return "Load Combination";

			}
			set { loadCombination = value; RaisePropertyChanged(nameof(LoadCombination)); }
		}

		/// <summary>
		/// WorkingLife is a field label, while the two validation properties below hold whole
		/// messages shown with it.
		/// </summary>
		public string WorkingLife
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(workingLife))
				{
					return workingLife;
				}

				return "Working Life";

			}
            set { workingLife = value; RaisePropertyChanged(nameof(WorkingLife)); }
		}

		/// <summary>
		/// The "100 year" figure is part of the default text and nothing formats it in. A
		/// translation shows whatever figure it contains.
		/// </summary>
		public string WorkingLifeValidation
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(workingLifeValidation))
				{
					return workingLifeValidation;
				}

				return "The selected anchor does not have design information for 100 year working life.";

			}
			set { workingLifeValidation = value; RaisePropertyChanged(nameof(WorkingLifeValidation)); }
		}

		/// <summary>
		/// This default is a separate message from WorkingLifeValidation with its own field, so the
		/// two can be translated independently.
		/// </summary>
		public string WorkingLifeValidationForMechanicalAnchors
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(workingLifeValidationForMechanicalAnchors))
				{
					return workingLifeValidationForMechanicalAnchors;
				}

				return "There is no 100 year working life design information in the database.";

			}
			set { workingLifeValidationForMechanicalAnchors = value; RaisePropertyChanged(nameof(WorkingLifeValidationForMechanicalAnchors)); }
		}

		/// <summary>
		/// LoadWizard is a plain caption with its own field. Setting it does not notify any other
		/// property.
		/// </summary>
		public string LoadWizard
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(loadWizard))
				{
					return loadWizard;
				}

				return "Load Wizard";

			}
			set { loadWizard = value; RaisePropertyChanged(nameof(LoadWizard)); }
		}

		/// <summary>
		/// Common defaults to an upper-case group header, in the same style as DesignLoads.
		/// </summary>
		public string Common
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(common))
				{
					return common;
				}

				return "COMMON";
			}
			set { common = value; RaisePropertyChanged(nameof(Common)); }
		}

		/// <summary>
		/// WindsHeader reads windsHeader and defaults to "WIND". Like the other setters from
		/// Spacings on, its setter assigns and notifies without comparing.
		/// </summary>
		public string WindsHeader
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(windsHeader))
				{
					return windsHeader;
				}
				return "WIND";
			}
			set { windsHeader = value; RaisePropertyChanged(nameof(WindsHeader)); }
		}		
    }
}
