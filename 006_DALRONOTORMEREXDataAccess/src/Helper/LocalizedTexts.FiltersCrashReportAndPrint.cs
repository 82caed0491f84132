/*
 * Supplies display texts for filter panels, the crash report form, user profile forms, print and
 * report dialogs and hole layout editing, each as a string property of the partial LocalizedTexts
 * class. Every property except PrintDesignReportCaption has a getter that returns its backing
 * field when that holds visible text, and otherwise a fixed English default, so a reader never
 * gets null or a blank string. Each setter writes the new value to the field and then calls
 * RaisePropertyChanged with the property's name, whether or not the value changed. Most setters
 * write only after an inequality check, but the result is the same either way.
 * PrintDesignReportCaption is read-only and is derived from PrintDesign on each read.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// Example of the fallback: after VerificationOfModes is set to two spaces, the field holds
        /// those spaces, but the getter reports the English default because the check treats them
        /// as blank. Assigning null or an empty string behaves the same way, so clearing a property
        /// is how a caller returns it to its default text.
        /// </summary>
        public string VerificationOfModes
        {
            get
            {
                // IsNullOrWhiteSpace is true for null, for an empty string and for any string made
                // only of white-space characters such as spaces, tabs or line breaks. A single
                // visible character is enough for the stored value to be returned instead.
                if (!String.IsNullOrWhiteSpace(verificationofmodes))
                    return verificationofmodes;
                else
                    return "Verification of Modes Other Than Steel";
            }
            set
            {
                // The comparison uses string value equality, which is ordinal and case sensitive,
                // so "Modes" and "modes" differ and the later one is stored. When the values are
                // equal the write is skipped, which leaves the field as it would have been anyway.
                if (value != verificationofmodes)
                {
                    verificationofmodes = value;

                }
                // The call sits after the if block rather than inside it, so a notification goes
                // out for this name on every assignment, including one that repeats the current
                // value. Setting the same text twice produces two calls.
                RaisePropertyChanged("VerificationOfModes");
            }
        }
        /// <summary>
        /// Follows the same fallback and notify pattern as the property above. Only the field, the
        /// default text and the name literal differ, and the same holds for each property from here
        /// up to PrintDesignReportCaption.
        /// </summary>
        public string ShowValidOnly {

            get
            {
                if (!String.IsNullOrWhiteSpace(showValidOnly))
                    return showValidOnly;
                else
                    return "Show Valid Only";
            }
            set
            {
                if (value != showValidOnly)
                {
                    showValidOnly = value;

                }
                // The string handed to RaisePropertyChanged is written by hand and must equal the
                // property name character for character. Renaming ShowValidOnly without changing
                // this literal would announce a name that no longer exists on the class.
                RaisePropertyChanged("ShowValidOnly");
            }
        }
        /// <summary>
        /// The default text is the same single word as the property name, so reading Application
        /// before any non-blank value is assigned yields "Application".
        /// </summary>
        public string Application
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(application))
                    return application;
                else
                    return "Application";
            }
            set
            {
                if (value != application)
                {
                    application = value;

                }
                RaisePropertyChanged("Application");
            }
        }
        public string ProductCategories
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(productCategories))
                    return productCategories;
                else
                    return "Product Categories";
            }
            set
            {
                if (value != productCategories)
                {
                    productCategories = value;

                }
                RaisePropertyChanged("ProductCategories");
            }
        }
        /// <summary>
        /// As with the other setters, assigning null after a text was stored replaces that text
        /// with null. The next read then falls back to "Group", so null is never handed out by the
        /// getter.
        /// </summary>
        public string Group
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(group))
                    return group;
                else
                    return "Group";
            }
            set
            {
                if (value != group)
                {
                    group = value;

                }
                RaisePropertyChanged("Group");
            }
        }
        public string ProductRatings
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(productRatings))
                    return productRatings;
                else
                    return "Product Ratings";
            }
            set
            {
                if (value != productRatings)
                {
                    productRatings = value;

                }
                RaisePropertyChanged("ProductRatings");
            }
        }
        /// <summary>
        /// Approval1 and Approval2 each keep their own field, so giving one a translated text
        /// leaves the other on its default. The two defaults differ only by the trailing digit.
        /// </summary>
        public string Approval1
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(approval1))
                    return approval1;
                else
                    return "Approval 1";
            }
            set
            {
                if (value != approval1)
                {
                    approval1 = value;

                }
                RaisePropertyChanged("Approval1");
            }
        }
        public string Approval2
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(approval2))
                    return approval2;
                else
                    return "Approval 2";
            }
            set
            {
                if (value != approval2)
                {
                    approval2 = value;

                }
                RaisePropertyChanged("Approval2");
            }
        }
        public string Style
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(style))
                    return style;
                else
                    return "Style";
            }
            set
            {
                if (value != style)
                {
                    style = value;

                }
                RaisePropertyChanged("Style");
            }
        }
        public string ProductAttributes
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(productAttributes))
                    return productAttributes;
                else
                    return "Product Attributes";
            }
            set
            {
                if (value != productAttributes)
                {
                    productAttributes = value;

                }
                RaisePropertyChanged("ProductAttributes");
            }
        }
        /// <summary>
        /// The default is "Material" rather than the property name. The same is true for
        /// AnchorMinimum and AnchorMaximum below, whose defaults are "Minimum" and "Maximum", so
        /// the property name cannot be read off the displayed default.
        /// </summary>
        public string AnchorMaterial
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(anchorMaterial))
                    return anchorMaterial;
                else
                    return "Material";
            }
            set
            {
                if (value != anchorMaterial)
                {
                    anchorMaterial = value;

                }
                RaisePropertyChanged("AnchorMaterial");
            }
        }
        public string ProductSizing
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(productSizing))
                    return productSizing;
                else
                    return "Product Sizing";
            }
            set
            {
                if (value != productSizing)
                {
                    productSizing = value;

                }
                RaisePropertyChanged("ProductSizing");
            }
        }
        public string AnchorMinimum
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(anchorMinimum))
                    return anchorMinimum;
                else
                    return "Minimum";
            }
            set
            {
                if (value != anchorMinimum)
                {
                    anchorMinimum = value;

                }
                RaisePropertyChanged("AnchorMinimum");
            }
        }
        public string AnchorMaximum
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(anchorMaximum))
                    return anchorMaximum;
                else
                    return "Maximum";
            }
            set
            {
                if (value != anchorMaximum)
                {
                    anchorMaximum = value;

                }
                RaisePropertyChanged("AnchorMaximum");
            }
        }

        public string Diameter
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(diameter))
                    return diameter;
                else
                    return "Diameter";
            }
            set
            {
                if (value != diameter)
                {
                    diameter = value;

                }
                RaisePropertyChanged("Diameter");
            }
        }
        public string Embedment
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(embedment))
                    return embedment;
                else
                    return "Embedment";
            }
            set
            {
                if (value != embedment)
                {
                    embedment = value;

                }
                RaisePropertyChanged("Embedment");
            }
        }
        /// <summary>
        /// Embedment and NominalEmbedment have separate fields. Setting Embedment does not change
        /// what NominalEmbedment reports, even though one default text contains the other.
        /// </summary>
        public string NominalEmbedment
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(nominalEmbedment))
                    return nominalEmbedment;
                else
                    return "Nominal Embedment";
            }
            set
            {
                if (value != nominalEmbedment)
                {
                    nominalEmbedment = value;

                }
                RaisePropertyChanged("NominalEmbedment");
            }
        }
        /// <summary>
        /// Button captions in this group default to upper-case words such as "RESET" and "APPLY".
        /// The getter applies no casing of its own, so an assigned override is shown exactly in the
        /// case it was given.
        /// </summary>
        public string ResetButton
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(resetButton))
                    return resetButton;
                else
                    return "RESET";
            }
            set
            {
                if (value != resetButton)
                {
                    resetButton = value;

                }
                RaisePropertyChanged("ResetButton");
            }
        }
        /// <summary>
        /// The setter's notification for "ApplyButton" is raised even when the assigned caption
        /// equals the current one, as it is for every setter here.
        /// </summary>
        public string ApplyButton
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(applyButton))
                    return applyButton;
                else
                    return "APPLY";
            }
            set
            {
                if (value != applyButton)
                {
                    applyButton = value;

                }
                RaisePropertyChanged("ApplyButton");
            }
        }

        public string CrashReport
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(crashReport))
                    return crashReport;
                else
                    return "Crash Report";
            }
            set
            {
                if (value != crashReport)
                {
                    crashReport = value;

                }
                RaisePropertyChanged("CrashReport");
            }
        }
        /// <summary>
        /// The default begins with a space character, which the getter returns verbatim. An
        /// assigned override is also returned without trimming, so any leading space it needs must
        /// be part of the assigned text.
        /// </summary>
        public string CrashLine
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(crashLine))
                    return crashLine;
                else
                    return " tool has detected that the application has unexpectedly quit.";
            }
            set
            {
                if (value != crashLine)
                {
                    crashLine = value;

                }
                RaisePropertyChanged("CrashLine");
            }
        }
        /// <summary>
        /// The default is a full paragraph that names the application by a fixed English name. It
        /// is returned only while crashLineDefault is blank, and any non-blank override replaces
        /// the whole paragraph, not just part of it.
        /// </summary>
        public string CrashLineDefault
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(crashLineDefault))
                    return crashLineDefault;
                else
                    return "It looks like the BRICKSTONE DESIGN ASSIST application crashed on your system. Please take a minute to describe the issue you are encountering in as much details as possible. Your submission will help us improve BRICKSTONE DESIGN ASSIST!";
            }
            set
            {
                if (value != crashLineDefault)
                {
                    crashLineDefault = value;

                }
                RaisePropertyChanged("CrashLineDefault");
            }
        }

        /// <summary>
        /// CrashLine1 and CrashLine are independent: each has its own field and default, and
        /// setting one neither changes nor notifies for the other.
        /// </summary>
        public string CrashLine1
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(crashLine1))
                    return crashLine1;
                else
                    return "Application has quit unexpectedly. We are sorry for the inconvenience and would appreciate a detailed description of the last actions you've taken before this problem occurred. A crash report has been generated we will use this crash report to investigate the problem for possible solutions.";
            }
            set
            {
                if (value != crashLine1)
                {
                    crashLine1 = value;

                }
                RaisePropertyChanged("CrashLine1");
            }
        }
        /// <summary>
        /// TellMoreDefault and TellMore below hold different texts in separate fields. Only
        /// TellMore's default carries a leading space, which is returned as is.
        /// </summary>
        public string TellMoreDefault
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(tellMoreDefault))
                    return tellMoreDefault;
                else
                    return "Please give us more details about the problem";
            }
            set
            {
                if (value != tellMoreDefault)
                {
                    tellMoreDefault = value;

                }
                RaisePropertyChanged("TellMoreDefault");
            }
        }
        public string TellMore
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(tellMore))
                    return tellMore;
                else
                    return " Please tell us more";
            }
            set
            {
                if (value != tellMore)
                {
                    tellMore = value;

                }
                RaisePropertyChanged("TellMore");
            }
        }
        public string PGDetailsConfig
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(pgDetailsConfig))
                    return pgDetailsConfig;
                else
                    return "Program Details and System Configuration";
            }
            set
            {
                if (value != pgDetailsConfig)
                {
                    pgDetailsConfig = value;

                }
                RaisePropertyChanged("PGDetailsConfig");
            }
        }
        /// <summary>
        /// Another default with a leading space. As with CrashLine, the getter never trims white
        /// space inside a non-blank value, while a value made only of spaces falls back to this
        /// default.
        /// </summary>
        public string CrashCheck
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(crashCheck))
                    return crashCheck;
                else
                    return " Always send crash reports automatically.";
            }
            set
            {
                if (value != crashCheck)
                {
                    crashCheck = value;

                }
                RaisePropertyChanged("CrashCheck");
            }
        }

        /// <summary>
        /// The default caption is written without an apostrophe. A localized override may use any
        /// characters, since the getter returns it unchanged.
        /// </summary>
        public string DontSendButton
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(dontSendButton))
                    return dontSendButton;
                else
                    return "DONT SEND";
            }
            set
            {
                if (value != dontSendButton)
                {
                    dontSendButton = value;

                }
                RaisePropertyChanged("DontSendButton");
            }
        }

        public string SendButton
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(sendButton))
                    return sendButton;
                else
                    return "SEND REPORT";
            }
            set
            {
                if (value != sendButton)
                {
                    sendButton = value;

                }
                RaisePropertyChanged("SendButton");
            }
        }
        /// <summary>
        /// The default is upper case, "REPORT A BUG", unlike the mixed-case CrashReport default;
        /// the two are separate texts with separate fields.
        /// </summary>
        public string CrashHeading
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(crashHeading))
                    return crashHeading;
                else
                    return "REPORT A BUG";
            }
            set
            {
                if (value != crashHeading)
                {
                    crashHeading = value;

                }
                RaisePropertyChanged("CrashHeading");
            }
        }
        /// <summary>
        /// The user profile captions below follow the same fallback rule. UserCancel, like several
        /// later properties, defaults to "CANCEL" but stores its override separately from them.
        /// </summary>
        public string UserProfile
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(userProfile))
                    return userProfile;
                else
                    return "User Profile";
            }
            set
            {
                if (value != userProfile)
                {
                    userProfile = value;

                }
                RaisePropertyChanged("UserProfile");
            }
        }
        public string UserSave
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(userSave))
                    return userSave;
                else
                    return "SAVE PROFILE";
            }
            set
            {
                if (value != userSave)
                {
                    userSave = value;

                }
                RaisePropertyChanged("UserSave");
            }
        }
        public string UserCancel
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(userCancel))
                    return userCancel;
                else
                    return "CANCEL";
            }
            set
            {
                if (value != userCancel)
                {
                    userCancel = value;

                }
                RaisePropertyChanged("UserCancel");
            }
        }
        public string UserDeleteAccount
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(userDeleteAccount))
                    return userDeleteAccount;
                else
                    return "DELETE ACCOUNT";
            }
            set
            {
                if (value != userDeleteAccount)
                {
                    userDeleteAccount = value;
                }
                RaisePropertyChanged("UserDeleteAccount");
            }
        }
        /// <summary>
        /// The getter always yields a non-null string: either a non-blank stored value or "PRINT
        /// DESIGN". PrintDesignReportCaption reads this property rather than the field, so it sees
        /// the same fallback.
        /// </summary>
        public string PrintDesign
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printDesign))
                    return printDesign;
                else
                    return "PRINT DESIGN";
            }
            set
            {
                if (value != printDesign)
                {
                    printDesign = value;
                }
                // Only the name "PrintDesign" is announced here. No notification is made under
                // PrintDesignReportCaption, even though that caption is derived from this value.
                RaisePropertyChanged("PrintDesign");
            }
        }
        /// <summary>
        /// A read-only caption computed from PrintDesign on every read and kept in
        /// printDesignReportCaption, which the getter then returns. With no setter, the caption can
        /// change only through PrintDesign.
        /// </summary>
        public string PrintDesignReportCaption
        {
            get
            {
                // Because the PrintDesign getter never returns null, this branch runs on each
                // read, and the cached field is overwritten with a fresh result every time.
                if (PrintDesign != null)
                {
                    // Lowering first matters because TextInfo.ToTitleCase leaves words that are
                    // entirely upper case unchanged. With the default, "PRINT DESIGN" becomes
                    // "print design" and then "Print Design", whereas title-casing alone would
                    // return "PRINT DESIGN". Both steps follow CurrentCulture, so the result can
                    // vary with culture rules, for example the dotted and dotless i under Turkish
                    // culture.
                    printDesignReportCaption = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(PrintDesign.ToLower());
                }
                // The value returned is the one just computed, so two reads separated by a change
                // to PrintDesign give different captions.
                return printDesignReportCaption;

            }
        }
        /// <summary>
        /// PrintDesignHeader, PrintDesign and PrintDesignReport are three separate texts with
        /// separate fields; only PrintDesign feeds the derived caption.
        /// </summary>
        public string PrintDesignHeader
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printDesignHeader))
                    return printDesignHeader;
                else
                    return "PRINT DESIGN REPORT";
            }
            set
            {
                if (value != printDesignHeader)
                {
                    printDesignHeader = value;
                }
                RaisePropertyChanged("PrintDesignHeader");
            }
        }
        /// <summary>
        /// The property name and its default text keep the spelling Comparision, so code that
        /// refers to it by name must use that spelling.
        /// </summary>
        public string ComparisionAnchorInfo
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(comparisionAnchorInfo))
                {
                    return comparisionAnchorInfo;
                }
                else
                    return "Comparision anchor not available";
            }
            set
            {
                // Unlike most setters, this one assigns without an equality check. The stored
                // result is the same, since writing an equal string leaves the field with an equal
                // value, and the notification follows either way.
                comparisionAnchorInfo = value;
                // nameof produces the string "ComparisionAnchorInfo" at compile time, so renaming
                // the property also updates the announced name. The hand-written literals used by
                // the other setters do not get that update.
                RaisePropertyChanged(nameof(ComparisionAnchorInfo));
            }
        }
        /// <summary>
        /// ShortReport and FullReport are independent texts: assigning one leaves the other on its
        /// current value or default.
        /// </summary>
        public string ShortReport
        {


            get
            {
                if (!String.IsNullOrWhiteSpace(shortReport))
                {
                    return shortReport;
                }

                else
                    return "Short Summary Report";
            }
            set
            {
                if (value != shortReport)
                {
                    shortReport = value;
                }
                RaisePropertyChanged("ShortReport");
            }
        }
        public string FullReport
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(fullReport))
                    return fullReport;
                else
                    return "Full Summary Report";
            }
            set
            {
                if (value != fullReport)
                {
                    fullReport = value;
                }
                RaisePropertyChanged("FullReport");
            }
        }

        public string ProjectDataSummary
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(projectDataSummary))
                    return projectDataSummary;
                else
                    return "Project Data and Summary";
            }
            set
            {
                if (value != projectDataSummary)
                {
                    projectDataSummary = value;
                }
                RaisePropertyChanged("ProjectDataSummary");
            }

        }
        public string GeoLoadInfo
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(geoLoadInfo))
                    return geoLoadInfo;
                else
                    return "Geometry and Load Information";
            }
            set
            {
                if (value != geoLoadInfo)
                {
                    geoLoadInfo = value;
                }
                RaisePropertyChanged("GeoLoadInfo");
            }
        }
        public string DetailResults
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(detailResults))
                    return detailResults;
                else
                    return "Detailed Results";
            }
            set
            {
                if (value != detailResults)
                {
                    detailResults = value;
                }
                RaisePropertyChanged("DetailResults");
            }
        }
        public string RefDoc
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(refDoc))
                    return refDoc;
                else
                    return "Reference Documentation";
            }
            set
            {
                if (value != refDoc)
                {
                    refDoc = value;
                }
                RaisePropertyChanged("RefDoc");
            }
        }
        public string ApprovalReport
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(approvalReport))
                    return approvalReport;
                else
                    return "Approval Report";
            }
            set
            {
                if (value != approvalReport)
                {
                    approvalReport = value;
                }
                RaisePropertyChanged("ApprovalReport");
            }
        }

        public string TechLiterature
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(techLiterature))
                    return techLiterature;
                else
                    return "Technical Literature";
            }
            set
            {
                if (value != techLiterature)
                {
                    techLiterature = value;
                }
                RaisePropertyChanged("TechLiterature");
            }
        }
        /// <summary>
        /// Another setter without an equality check. It differs from ComparisionAnchorInfo in
        /// passing a string literal rather than nameof, so this literal has to be kept in step with
        /// the property name by hand.
        /// </summary>
        public string IncludeCompetitorAnchorReport
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(includeCompetitorAnchorReport))
                    return includeCompetitorAnchorReport;
                else
                    return "Include Competitor Anchor Report";
            }
            set
            {
                includeCompetitorAnchorReport = value;
                RaisePropertyChanged("IncludeCompetitorAnchorReport");
            }
        }

        public string InstCard
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(instCard))
                    return instCard;
                else
                    return "Instruction Card";
            }
            set
            {
                if (value != instCard)
                {
                    instCard = value;
                }
                RaisePropertyChanged("InstCard");
            }
        }

        /// <summary>
        /// RepCancel defaults to "CANCEL", as do UserCancel, PrintCancel, PrintCancelButton and
        /// CancelHoleLayout. Each has its own field, so translating one leaves the others showing
        /// their own stored text or default.
        /// </summary>
        public string RepCancel
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(repCancel))
                    return repCancel;
                else
                    return "CANCEL";
            }
            set
            {
                if (value != repCancel)
                {
                    repCancel = value;
                }
                RaisePropertyChanged("RepCancel");
            }
        }

        public string RepGenerate
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(repGenerate))
                    return repGenerate;
                else
                    return "GENERATE";
            }
            set
            {
                if (value != repGenerate)
                {
                    repGenerate = value;
                }
                RaisePropertyChanged("RepGenerate");
            }
        }


        /// <summary>
        /// The default ends in a space and an asterisk, which are part of the text itself. The
        /// getter adds nothing, so an override that should keep the asterisk must include it.
        /// </summary>
        public string Name
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(name))
                    return name;
                else
                    return "Name *";
            }
            set
            {
                if (value != name)
                {
                    name = value;
                }
                RaisePropertyChanged("Name");
            }
        }
        public string LastName
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(lastName))
                    return lastName;
                else
                    return "Last Name *";
            }
            set
            {
                if (value != lastName)
                {
                    lastName = value;
                }
                RaisePropertyChanged("LastName");
            }
        }
        /// <summary>
        /// Address1 and Address2 default to the property name itself, written without a space
        /// before the digit.
        /// </summary>
        public string Address1
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(address1))
                    return address1;
                else
                    return "Address1";
            }
            set
            {
                if (value != address1)
                {
                    address1 = value;
                }
                RaisePropertyChanged("Address1");
            }
        }
        public string Address2
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(address2))
                    return address2;
                else
                    return "Address2";
            }
            set
            {
                if (value != address2)
                {
                    address2 = value;
                }
                RaisePropertyChanged("Address2");
            }
        }
        /// <summary>
        /// City, Address1, Address2, Email and Mobile carry no asterisk in their defaults. Name,
        /// LastName, State1, Zip, Email1, Answer, the three password prompts, SecretQuestion and
        /// Country do.
        /// </summary>
        public string City
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(city))
                    return city;
                else
                    return "City";
            }
            set
            {
                if (value != city)
                {
                    city = value;
                }
                RaisePropertyChanged("City");
            }
        }
        /// <summary>
        /// The digit appears in the property name State1 and the field state1 but not in the
        /// default text "State *".
        /// </summary>
        public string State1
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(state1))
                    return state1;
                else
                    return "State *";
            }
            set
            {
                if (value != state1)
                {
                    state1 = value;
                }
                RaisePropertyChanged("State1");
            }
        }
        public string Zip
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(zip))
                    return zip;
                else
                    return "Zip *";
            }
            set
            {
                if (value != zip)
                {
                    zip = value;
                }
                RaisePropertyChanged("Zip");
            }
        }
        /// <summary>
        /// Email and Email1 are separate texts: Email defaults to "Email" while Email1 defaults to
        /// "Email *". Setting one does not change the other.
        /// </summary>
        public string Email
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(email))
                    return email;
                else
                    return "Email";
            }
            set
            {
                if (value != email)
                {
                    email = value;
                }
                RaisePropertyChanged("Email");
            }
        }
        public string Mobile
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(mobile))
                    return mobile;
                else
                    return "Mobile";
            }
            set
            {
                if (value != mobile)
                {
                    mobile = value;
                }
                RaisePropertyChanged("Mobile");
            }
        }
        public string Email1
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(email1))
                    return email1;
                else
                    return "Email *";
            }
            set
            {
                if (value != email1)
                {
                    email1 = value;
                }
                RaisePropertyChanged("Email1");
            }
        }
        public string Answer
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(answer))
                    return answer;
                else
                    return "Answer *";
            }
            set
            {
                if (value != answer)
                {
                    answer = value;
                }
                RaisePropertyChanged("Answer");
            }
        }
        /// <summary>
        /// The fields confirmuserpassword, newpassword and userpassword are all lower case while
        /// the property names are mixed case. The notification carries the property name, so a
        /// listener matching on "ConfirmUserPassword" is not affected by the field spelling.
        /// </summary>
        public string ConfirmUserPassword
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(confirmuserpassword))
                    return confirmuserpassword;
                else
                    return "Confirm your password *";
            }
            set
            {
                if (value != confirmuserpassword)
                {
                    confirmuserpassword = value;
                }
                RaisePropertyChanged("ConfirmUserPassword");
            }
        }
        public string NewPassword
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(newpassword))
                    return newpassword;
                else
                    return "New password *";
            }
            set
            {

                if (value != newpassword)
                {
                    newpassword = value;
                }
                RaisePropertyChanged("NewPassword");
            }
        }
        public string UserPassword
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(userpassword))
                    return userpassword;
                else
                    return "Enter your password *";
            }
            set
            {
                if (value != userpassword)
                {
                    userpassword = value;
                }
                RaisePropertyChanged("UserPassword");
            }
        }
        /// <summary>
        /// The default "SecretQuestion *" repeats the property name with no space between the
        /// words, followed by a space and an asterisk.
        /// </summary>
        public string SecretQuestion
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(secretquestion))
                    return secretquestion;
                else
                    return "SecretQuestion *";
            }
            set
            {
                if (value != secretquestion)
                {
                    secretquestion = value;
                }
                RaisePropertyChanged("SecretQuestion");
            }
        }
        public string Country
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(country))
                    return country;
                else
                    return "Country *";
            }
            set
            {
                if (value != country)
                {
                    country = value;
                }
                RaisePropertyChanged("Country");
            }
        }
        /// <summary>
        /// PrintProjectHeader defaults to the mixed-case "Print Project Summary", while LabelHeader
        /// below defaults to "PRINT PROJECT". The two are stored and notified separately.
        /// </summary>
        public string PrintProjectHeader
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printProjectHeader))
                    return printProjectHeader;
                else
                    return "Print Project Summary";
            }
            set
            {
                if (value != printProjectHeader)
                {
                    printProjectHeader = value;
                }
                RaisePropertyChanged("PrintProjectHeader");
            }
        }

        public string LabelHeader
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(labelHeader))
                    return labelHeader;
                else
                    return "PRINT PROJECT";
            }
            set
            {
                if (value != labelHeader)
                {
                    labelHeader = value;
                }
                RaisePropertyChanged("LabelHeader");
            }
        }
        public string Processing
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(processing))
                    return processing;
                else
                    return "Processing";
            }
            set
            {
                if (value != processing)
                {
                    processing = value;
                }
                RaisePropertyChanged("Processing");
            }
        }
        public string PrintNote
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printNote))
                    return printNote;
                else
                    return "Select the designs you would like to include in the Project Print.";
            }
            set
            {
                if (value != printNote)
                {
                    printNote = value;
                }
                RaisePropertyChanged("PrintNote");
            }
        }
        /// <summary>
        /// The default contains the composite-format placeholder {0}. If a caller passes the text
        /// to String.Format with the value 3, the result is "3 of 10 Project files selected.", and
        /// a replacement text needs its own {0} for the number to appear. A replacement containing
        /// {1} given only one argument would make String.Format throw a FormatException.
        /// </summary>
        public string SelectedItemsInformation
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(selectedItemsInformation))
                    return selectedItemsInformation;
                else
                 return "{0} of 10 Project files selected.";
            }
            set
            {
                if (value != selectedItemsInformation)
                {
                    selectedItemsInformation = value;
                }
                RaisePropertyChanged("SelectedItemsInformation");
            }
        }
      
        /// <summary>
        /// Also a format string: its trailing {0} is where a String.Format argument would be
        /// placed, and the getter itself never formats it. Braces meant literally in an override
        /// must be doubled as {{ and }} if the text is formatted.
        /// </summary>
        public string PrintProjectFilesNameContainingError
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printProjectFilesNameContainingError))
                    return printProjectFilesNameContainingError;
                else
                    return "We discovered the following files with errors. Please review these files. {0}";
            }
            set
            {
                if (value != printProjectFilesNameContainingError)
                {
                    printProjectFilesNameContainingError = value;
                }
                RaisePropertyChanged("PrintProjectFilesNameContainingError");
            }
        }

        public string PrintDesignName
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printDesignName))
                    return printDesignName;
                else
                    return "Design Name";
            }
            set
            {
                if (value != printDesignName)
                {
                    printDesignName = value;
                }
                RaisePropertyChanged("PrintDesignName");
            }
        }
        public string PrintDesignDate
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printDesignDate))
                    return printDesignDate;
                else
                    return "Design Date";
            }
            set
            {
                if (value != printDesignDate)
                {
                    printDesignDate = value;
                }
                RaisePropertyChanged("PrintDesignDate");
            }
        }
        public string PrintDesignType
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printDesignType))
                    return printDesignType;
                else
                    return "Design Type";
            }
            set
            {
                if (value != printDesignType)
                {
                    printDesignType = value;
                }
                RaisePropertyChanged("PrintDesignType");
            }
        }
        /// <summary>
        /// PrintNext and PrintNextButton both default to "NEXT", and PrintCancel and
        /// PrintCancelButton both to "CANCEL". Yet each pair uses two fields and two notification
        /// names, so an override has to be set on the property the caller actually reads.
        /// </summary>
        public string PrintNext
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printNext))
                    return printNext;
                else
                    return "NEXT";
            }
            set
            {
                if (value != printNext)
                {
                    printNext = value;
                }
                RaisePropertyChanged("PrintNext");
            }
        }
        public string PrintCancel
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printCancel))
                    return printCancel;
                else
                    return "CANCEL";
            }
            set
            {
                if (value != printCancel)
                {
                    printCancel = value;
                }
                RaisePropertyChanged("PrintCancel");
            }
        }




        /// <summary>
        /// The properties from here to DesignerName supply labels with fixed English defaults such
        /// as "Project Name". None of them carries an asterisk, unlike the Name and Zip defaults
        /// above.
        /// </summary>
        public string ProjCoverInfo
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(projCoverInfo))
                    return projCoverInfo;
                else
                    return "Project Cover Page Information";
            }
            set
            {
                if (value != projCoverInfo)
                {
                    projCoverInfo = value;
                }
                RaisePropertyChanged("ProjCoverInfo");
            }
        }
        public string ProjName
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(projName))
                    return projName;
                else
                    return "Project Name";
            }
            set
            {
                if (value != projName)
                {
                    projName = value;
                }
                RaisePropertyChanged("ProjName");
            }
        }
        public string ProjCountry
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(projCountry))
                    return projCountry;
                else
                    return "Project Country";
            }
            set
            {
                if (value != projCountry)
                {
                    projCountry = value;
                }
                RaisePropertyChanged("ProjCountry");
            }
        }
        public string ProjState
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(projState))
                    return projState;
                else
                    return "Project State";
            }
            set
            {
                if (value != projState)
                {
                    projState = value;
                }
                RaisePropertyChanged("ProjState");
            }
        }
        public string ProjAreaCode
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(projAreaCode))
                    return projAreaCode;
                else
                    return "Project Area Code";
            }
            set
            {
                if (value != projAreaCode)
                {
                    projAreaCode = value;
                }
                RaisePropertyChanged("ProjAreaCode");
            }
        }
        public string ProjAddress
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(projAddress))
                    return projAddress;
                else
                    return "Project Street Address";
            }
            set
            {
                if (value != projAddress)
                {
                    projAddress = value;
                }
                RaisePropertyChanged("ProjAddress");
            }
        }
        public string DesignerTitle
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(designerTitle))
                    return designerTitle;
                else
                    return "Designer Title";
            }
            set
            {
                if (value != designerTitle)
                {
                    designerTitle = value;
                }
                RaisePropertyChanged("DesignerTitle");
            }
        }
        public string DesignerCompany
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(designerCompany))
                    return designerCompany;
                else
                    return "Designer Company";
            }
            set
            {
                if (value != designerCompany)
                {
                    designerCompany = value;
                }
                RaisePropertyChanged("DesignerCompany");
            }
        }
        public string ContactEmail
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(contactEmail))
                    return contactEmail;
                else
                    return "Contact Email";
            }
            set
            {
                if (value != contactEmail)
                {
                    contactEmail = value;
                }
                RaisePropertyChanged("ContactEmail");
            }
        }
        public string ContactPhone
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(contactPhone))
                    return contactPhone;
                else
                    return "Contact Phone";
            }
            set
            {
                if (value != contactPhone)
                {
                    contactPhone = value;
                }
                RaisePropertyChanged("ContactPhone");
            }
        }
        public string ProjectNotes
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(projectNotes))
                    return projectNotes;
                else
                    return "Project Notes";
            }
            set
            {
                if (value != projectNotes)
                {
                    projectNotes = value;
                }
                RaisePropertyChanged("ProjectNotes");
            }
        }

        public string DesignerName
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(designerName))
                    return designerName;
                else
                    return "Designer Name";
            }
            set
            {
                if (value != designerName)
                {
                    designerName = value;
                }
                RaisePropertyChanged("DesignerName");
            }
        }

        /// <summary>
        /// PreviousButton and PrintNextButton use upper-case defaults. The field behind
        /// PrintNextButton is printnextButton, distinct from printNext used by PrintNext.
        /// </summary>
        public string PreviousButton
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(previousButton))
                    return previousButton;
                else
                    return "PREVIOUS";
            }
            set
            {
                if (value != previousButton)
                {
                    previousButton = value;
                }
                RaisePropertyChanged("PreviousButton");
            }
        }

        public string PrintNextButton
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printnextButton))
                    return printnextButton;
                else
                    return "NEXT";
            }
            set
            {
                if (value != printnextButton)
                {
                    printnextButton = value;
                }
                RaisePropertyChanged("PrintNextButton");
            }
        }
        public string PrintCancelButton
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printcancelButton))
                    return printcancelButton;
                else
                    return "CANCEL";
            }
            set
            {
                if (value != printcancelButton)
                {
                    printcancelButton = value;
                }
                RaisePropertyChanged("PrintCancelButton");
            }
        }
        /// <summary>
        /// PrintDesignReport defaults to the mixed-case phrase "Print Design Report". It is not
        /// derived from PrintDesign, so changing PrintDesign leaves this text as it is.
        /// </summary>
        public string PrintDesignReport
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(printdesignReport))
                    return printdesignReport;
                else
                    return "Print Design Report";
            }
            set
            {
                if (value != printdesignReport)
                {
                    printdesignReport = value;
                }
                RaisePropertyChanged("PrintDesignReport");
            }

        }
        public string CopyTextButton
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(copyTextButton))
                    return copyTextButton;
                else
                    return "COPY TEXT";
            }
            set
            {
                if (value != copyTextButton)
                {
                    copyTextButton = value;
                }
                RaisePropertyChanged("CopyTextButton");
            }
        }
        /// <summary>
        /// The name CloseSpectButton is used as it stands in both the property and the notification
        /// literal; its default is "CLOSE".
        /// </summary>
        public string CloseSpectButton
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(closeSpectButton))
                    return closeSpectButton;
                else
                    return "CLOSE";
            }
            set
            {
                if (value != closeSpectButton)
                {
                    closeSpectButton = value;
                }
                RaisePropertyChanged("CloseSpectButton");
            }
        }
        /// <summary>
        /// CancelHoleLayout and SaveHoleLayout default to "CANCEL" and "SAVE". The former shares
        /// its default with the other cancel captions but not its field.
        /// </summary>
        public string CancelHoleLayout
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(cancelHoleLayout))
                    return cancelHoleLayout;
                else
                    return "CANCEL";
            }
            set
            {
                if (value != cancelHoleLayout)
                {
                    cancelHoleLayout = value;
                }
                RaisePropertyChanged("CancelHoleLayout");
            }
        }
        public string SaveHoleLayout
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(saveHoleLayout))
                    return saveHoleLayout;
                else
                    return "SAVE";
            }
            set
            {
                if (value != saveHoleLayout)
                {
                    saveHoleLayout = value;
                }
                RaisePropertyChanged("SaveHoleLayout");
            }
        }
        public string AnchorCoordinates
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(anchorCoordinates))
                    return anchorCoordinates;
                else
                    return "Anchor Coordinates";
            }
            set
            {
                if (value != anchorCoordinates)
                {
                    anchorCoordinates = value;
                }
                RaisePropertyChanged("AnchorCoordinates");
            }
        }
        public string SlotDirection
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(slotDirection))
                    return slotDirection;
                else
                    return "Slot Direction";
            }
            set
            {
                if (value != slotDirection)
                {
                    slotDirection = value;
                }
                RaisePropertyChanged("SlotDirection");
            }
        }
        /// <summary>
        /// The EccentrX and EccentrY defaults start with a space that the getter keeps. Assigning a
        /// single space alone, however, counts as blank and brings the default back.
        /// </summary>
        public string EccentrX
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(eccentrX))
                    return eccentrX;
                else
                    return " Eccentr X";
            }
            set
            {
                if (value != eccentrX)
                {
                    eccentrX = value;
                }
                RaisePropertyChanged("EccentrX");
            }
        }
        public string EccentrY
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(eccentrY))
                    return eccentrY;
                else
                    return " Eccentr Y";
            }
            set
            {
                if (value != eccentrY)
                {
                    eccentrY = value;
                }
                RaisePropertyChanged("EccentrY");
            }
        }
        /// <summary>
        /// The default "Add Hole" is mixed case, unlike the upper-case SAVE and CANCEL captions
        /// above it.
        /// </summary>
        public string AddHole
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(addHole))
                    return addHole;
                else
                    return "Add Hole";
            }
            set
            {
                if (value != addHole)
                {
                    addHole = value;
                }
                RaisePropertyChanged("AddHole");
            }
        }
        /// <summary>
        /// The last property follows the same pattern, with "X-Coord" as the default while
        /// nodeXCoord is blank.
        /// </summary>
        public string NodeXCoord
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(nodeXCoord))
                    return nodeXCoord;
                else
                    return "X-Coord";
            }
            set
            {
                if (value != nodeXCoord)
                {
                    nodeXCoord = value;
                }
                RaisePropertyChanged("NodeXCoord");
            }
        }


    }
}
