/*
 * Supplies display text for help tooltips, drawing-layer and section labels, anchor-layout
 * validation messages and software-update dialogs, all as string properties on a partial class
 * that implements INotifyPropertyChanged. Each getter reads its own backing field. When that field
 * is null, empty or whitespace, the getter returns a fixed English default instead, so code that
 * loads translations only has to assign the properties it has text for. Most setters compare the
 * new value with the field, store it if it differs, and then pass the property name to
 * RaisePropertyChanged. The two crash-report setters instead invoke GlobalPropertyChanged, and
 * only on a real change. The two resolution-error setters store without comparing. No getter reads
 * another property, so the properties can be assigned in any order.
 */
using System.ComponentModel;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// Each property here follows one pattern: the getter returns the stored translation when
        /// it holds visible text, otherwise the built-in English default. Null, empty or
        /// whitespace-only overrides therefore show the default, and assigning one of them restores
        /// it.
        /// </summary>
        public string HelpFixtureLedgerOrientation
        {
            // The getter never writes the field. Reading a property whose field is blank does not
            // copy the default into it, so the default is produced again on every read and the
            // field stays blank.
            get
            {
                // A stored value of "  " or "\r\n" counts as whitespace and yields the default
                // below. A value such as " x " is returned exactly as stored, spaces included,
                // because nothing is trimmed.
                if (!string.IsNullOrWhiteSpace(helpFixtureLedgerOrientation))
                {
                    return helpFixtureLedgerOrientation;
                }

                // The default ends in a CR/LF pair, so a translation without it can render with
                // different spacing in the tooltip.
                return "The Ledger Orientation Selection changes the position the short leg of the L-Profile extends from the wall, (Top) anchors below leg (Bottom) anchors above leg.\r\n";
            }
            // The comparison uses the raw field, not the text the getter shows. With the field
            // null, assigning the English default sentence itself counts as a change and is
            // stored, even though the visible text stays the same.
            set
            {
                // The field is only written when the value differs, but the notification below is
                // raised on every set, including a repeated assignment of the same text.
                if (value != helpFixtureLedgerOrientation)
                {
                    // String != compares contents ordinally and case-sensitively. So "top"
                    // replacing "Top" is a change, while an equal string in another instance
                    // leaves the field as it was.
                    helpFixtureLedgerOrientation = value;
                }
                // Raised outside the comparison, so bound views refresh even when the value is
                // unchanged.
                RaisePropertyChanged(nameof(HelpFixtureLedgerOrientation));
            }
        }

        /// <summary>
        /// The M and P suffixes on the edge-distance texts pair with the negative and positive
        /// direction in the default wording.
        /// </summary>
        public string HelpEdgeCXM
        {
            // The four edge-distance getters that follow differ only in the field they read and
            // the axis and sign words of their defaults. An override assigned to the wrong one of
            // the four would show another side's wording with no error.
            get
            {
                if (!string.IsNullOrWhiteSpace(helpEdgeCXM))
                {
                    return helpEdgeCXM;
                }
                // As with the ledger text, the getter appends nothing to an override. A
                // translation meant to match this default's spacing has to include its own CR/LF.
                return "The Distance from the nearest anchor to wall Edge in the negative X direction.\r\n";
            }
            // Each property owns its own field and notification name, so setting this text leaves
            // HelpEdgeCXP and the two Y-direction texts unchanged.
            set
            {
                if (value != helpEdgeCXM)
                {
                    helpEdgeCXM = value;
                }
                // nameof is fixed at compile time to the property's own name, so renaming the
                // property also changes the name passed here.
                RaisePropertyChanged(nameof(HelpEdgeCXM));
            }
        }
        public string HelpEdgeCXP
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpEdgeCXP))
                {
                    return helpEdgeCXP;
                }
                return "The Distance from the nearest anchor to wall Edge in the positive X direction.\r\n";
            }
            set
            {
                if (value != helpEdgeCXP)
                {
                    helpEdgeCXP = value;
                }
                // Passing the property's name, not the field's, keeps listeners that look up the
                // property by that name pointed at the public getter.
                RaisePropertyChanged(nameof(HelpEdgeCXP));
            }
        }
        public string HelpEdgeCYP
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpEdgeCYP))
                {
                    return helpEdgeCYP;
                }
                return "The Distance from the nearest anchor to wall Edge in the positive Y direction.\r\n";
            }
            set
            {
                if (value != helpEdgeCYP)
                {
                    helpEdgeCYP = value;
                }
                // A handler reacting to this notification should read the property back rather
                // than reuse the value it assigned. A blank assignment reads back as the default
                // sentence, not as the blank string.
                RaisePropertyChanged(nameof(HelpEdgeCYP));
            }
        }
        public string HelpEdgeCYM
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpEdgeCYM))
                {
                    return helpEdgeCYM;
                }
                return "The Distance from the nearest anchor to wall Edge in the negative Y direction.\r\n";
            }
            set
            {
                if (value != helpEdgeCYM)
                {
                    helpEdgeCYM = value;
                }
                // Assigning null after a translation has been stored writes null into the field,
                // since null differs from the text. The next read then returns the negative-Y
                // default again.
                RaisePropertyChanged(nameof(HelpEdgeCYM));
            }
        }

        public string HelpAttachmentType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpAttachmentType))
                {
                    return helpAttachmentType;
                }
                // This default ends in CR/LF like the edge-distance and ledger help texts. An
                // override without it is shown as stored.
                return "The Attachment type selection defines what class of AISC profile the design uses.\r\n";
            }
            set
            {
                if (value != helpAttachmentType)
                {
                    helpAttachmentType = value;
                }
                // The same compare, store and notify order is used here as in the edge-distance
                // setters. The notification always comes after the field has been updated, so a
                // listener reading the getter sees the new text.
                RaisePropertyChanged(nameof(HelpAttachmentType));
            }
        }
        public string HelpAttachmentSize
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpAttachmentSize))
                {
                    return helpAttachmentSize;
                }
                // The size help text is independent of HelpAttachmentType. Translating only one of
                // the two leaves the other on its English default.
                return "The Attachment size selection defines what geometric size of ASIC profile the design uses.\r\n";
            }
            set
            {
                if (value != helpAttachmentSize)
                {
                    helpAttachmentSize = value;
                }
                RaisePropertyChanged(nameof(HelpAttachmentSize));
            }
        }
        public string HelpAttachmentPosition
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpAttachmentPosition))
                {
                    return helpAttachmentPosition;
                }
                // The default ends in CR/LF. A translation stored without it is returned as given.
                return "The Attachment position input defines the centroid offset of the attachment from the centroid of the fixture.\r\n";
            }
            set
            {
                if (value != helpAttachmentPosition)
                {
                    helpAttachmentPosition = value;
                }
                RaisePropertyChanged(nameof(HelpAttachmentPosition));
            }
        }
        public string HelpAttachmentYPosition
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpAttachmentYPosition))
                {
                    return helpAttachmentYPosition;
                }
                // The default matches HelpAttachmentPosition's apart from the added Y. Both are
                // kept as separate fields, so each must be translated on its own.
                return "The Attachment position Y input defines the centroid offset of the attachment from the centroid of the fixture.\r\n";
            }
            set
            {
                if (value != helpAttachmentYPosition)
                {
                    helpAttachmentYPosition = value;
                }
                RaisePropertyChanged(nameof(HelpAttachmentYPosition));
            }
        }
        public string HelpInstallationRotationButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpInstallationRotationButton))
                {
                    return helpInstallationRotationButton;
                }
                // Unlike the help texts above it, this default has no trailing CR/LF. The same
                // holds for the attachment rotate, layout and layout-edit defaults that follow.
                return "The Installation Pattern Rotate button transforms the anchor pattern by 90 degrees clockwise.";
            }
            set
            {
                if (value != helpInstallationRotationButton)
                {
                    helpInstallationRotationButton = value;
                }
                RaisePropertyChanged(nameof(HelpInstallationRotationButton));
            }
        }
        public string HelpAttachmentRotationButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpAttachmentRotationButton))
                {
                    return helpAttachmentRotationButton;
                }
                // The wording matches the installation rotate text except for its first word. The
                // two are stored and notified separately, so setting one never changes the other.
                return "The Attachment Pattern Rotate button transforms the anchor pattern by 90 degrees clockwise.";
            }
            set
            {
                if (value != helpAttachmentRotationButton)
                {
                    helpAttachmentRotationButton = value;
                }
                RaisePropertyChanged(nameof(HelpAttachmentRotationButton));
            }
        }
        public string HelpInstallationLayout
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpInstallationLayout))
                {
                    return helpInstallationLayout;
                }
                // This default is a short phrase rather than a full description. Any non-blank
                // translation replaces it whole, because the getter never combines override and
                // default.
                return "The Installation Layout.";
            }
            set
            {
                if (value != helpInstallationLayout)
                {
                    helpInstallationLayout = value;
                }
                RaisePropertyChanged(nameof(HelpInstallationLayout));
            }
        }
        public string HelpInstallationLayoutEditButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpInstallationLayoutEditButton))
                {
                    return helpInstallationLayoutEditButton;
                }
                // No line break at the end, in contrast with the moisture-level text below, which
                // ends in CR/LF.
                return "The Installation edit button allows the modification and custom definition of the Installation layout.";
            }
            set
            {
                if (value != helpInstallationLayoutEditButton)
                {
                    helpInstallationLayoutEditButton = value;
                }
                RaisePropertyChanged(nameof(HelpInstallationLayoutEditButton));
            }
        }
        public string HelpInstallationMoistureLevel
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpInstallationMoistureLevel))
                {
                    return helpInstallationMoistureLevel;
                }
                // This is the last help text of the group to end in CR/LF. The labels after it
                // carry no line break.
                return "The Moisture Level Selection Changes what reduction factor the design considers on the adhesive bond strength.\r\n";
            }
            set
            {
                if (value != helpInstallationMoistureLevel)
                {
                    helpInstallationMoistureLevel = value;
                }
                RaisePropertyChanged(nameof(HelpInstallationMoistureLevel));
            }
        }

        /// <summary>
        /// The texts from here on are drawing-layer and section labels. They follow the same
        /// fallback rule as the help texts.
        /// </summary>
        public string BaseMaterialDimensions
        {
            // Label defaults from here on have no trailing line break and no sentence punctuation.
            // A translation should keep that form if it has to fit where the label is shown.
            get
            {
                if (!string.IsNullOrWhiteSpace(baseMaterialDimensions))
                {
                    return baseMaterialDimensions;
                }
                return "Base Material Dimensions";
            }
            set
            {
                if (value != baseMaterialDimensions)
                {
                    baseMaterialDimensions = value;
                }
                RaisePropertyChanged(nameof(BaseMaterialDimensions));
            }
        }
        public string BasePlateDimensions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(basePlateDimensions))
                {
                    return basePlateDimensions;
                }
                return "Base Plate Dimensions";
            }
            set
            {
                if (value != basePlateDimensions)
                {
                    basePlateDimensions = value;
                }
                RaisePropertyChanged(nameof(BasePlateDimensions));
            }
        }
        public string LoadsDimensions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadsDimensions))
                {
                    return loadsDimensions;
                }
                // This label defaults to a single word rather than the "... Dimensions" form of
                // its neighbours, even though the property name ends in Dimensions.
                return "Loads";
            }
            set
            {
                if (value != loadsDimensions)
                {
                    loadsDimensions = value;
                }
                RaisePropertyChanged(nameof(LoadsDimensions));
            }
        }
        public string AnchorSpacingDimensions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorSpacingDimensions))
                {
                    return anchorSpacingDimensions;
                }
                // Neither a whitespace-only label nor an empty string can blank out this text on
                // screen. Both read back as the English default.
                return "Anchor Spacing";
            }
            set
            {
                if (value != anchorSpacingDimensions)
                {
                    anchorSpacingDimensions = value;
                }
                RaisePropertyChanged(nameof(AnchorSpacingDimensions));
            }
        }
        public string AnchorNumbering
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorNumbering))
                {
                    return anchorNumbering;
                }
                return "Anchor Numbering";
            }
            set
            {
                if (value != anchorNumbering)
                {
                    anchorNumbering = value;
                }
                RaisePropertyChanged(nameof(AnchorNumbering));
            }
        }
        public string LocationDimensions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(locationDimensions))
                {
                    return locationDimensions;
                }
                // Case matters in the setter's comparison. Assigning "location dimensions" after
                // "Location Dimensions" is a change, is stored and is then returned as written.
                return "Location Dimensions";
            }
            set
            {
                if (value != locationDimensions)
                {
                    locationDimensions = value;
                }
                RaisePropertyChanged(nameof(LocationDimensions));
            }
        }
        public string EquipmentDimensions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentDimensions))
                {
                    return equipmentDimensions;
                }
                return "Equipment Dimensions";
            }
            set
            {
                if (value != equipmentDimensions)
                {
                    equipmentDimensions = value;
                }
                RaisePropertyChanged(nameof(EquipmentDimensions));
            }
        }
        public string StructureDimensions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(structureDimensions))
                {
                    return structureDimensions;
                }
                return "Structure Dimensions";
            }
            set
            {
                if (value != structureDimensions)
                {
                    structureDimensions = value;
                }
                RaisePropertyChanged(nameof(StructureDimensions));
            }
        }
        public string FixtureDimensions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fixtureDimensions))
                {
                    return fixtureDimensions;
                }
                return "Fixture Dimensions";
            }
            set
            {
                if (value != fixtureDimensions)
                {
                    fixtureDimensions = value;
                }
                RaisePropertyChanged(nameof(FixtureDimensions));
            }
        }

        public string AppliedLoading
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(appliedLoading))
                {
                    return appliedLoading;
                }
                // Same fallback as the surrounding labels. An override is returned without
                // trimming or casing changes.
                return "Applied Loading";
            }
            set
            {
                if (value != appliedLoading)
                {
                    appliedLoading = value;
                }
                RaisePropertyChanged(nameof(AppliedLoading));
            }
        }

        public string SpacingDimensions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(spacingDimensions))
                {
                    return spacingDimensions;
                }
                return "Spacing Dimensions";
            }
            set
            {
                if (value != spacingDimensions)
                {
                    spacingDimensions = value;
                }
                RaisePropertyChanged(nameof(SpacingDimensions));
            }
        }

        public string AttachmentDimensions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(attachmentDimensions))
                {
                    return attachmentDimensions;
                }
                // The default is a plain label. Like every text here it is resolved on each read,
                // with no caching.
                return "Attachment Dimensions";
            }
            set
            {
                if (value != attachmentDimensions)
                {
                    attachmentDimensions = value;
                }
                RaisePropertyChanged(nameof(AttachmentDimensions));
            }
        }
        /// <summary>
        /// The default is the short label used to show or hide the masonry layer.
        /// </summary>
        public string ShowHideCMU
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(showHideCMU))
                {
                    return showHideCMU;
                }
                return "CMU";
            }
            set
            {
                if (value != showHideCMU)
                {
                    showHideCMU = value;
                }
                RaisePropertyChanged(nameof(ShowHideCMU));
            }
        }
        public string InstallUpdateAlert
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installupdateAlert))
                {
                    return installupdateAlert;
                }
                // The embedded newline splits the confirmation into two lines in the message box.
                return "You have chosen to install the update, to complete this action application will exit and it may prompt to save any unsaved file. \n Do you want to install the update?";
            }
            // A translation is stored exactly as given. To keep the two-line layout, it has to
            // include its own line break.
            set
            {
                if (value != installupdateAlert)
                {
                    installupdateAlert = value;
                }
                RaisePropertyChanged(nameof(InstallUpdateAlert));
            }
        }
        public string UpdateLaunch
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(updateLaunch))
                {
                    return updateLaunch;
                }
                // A plain notice with no placeholders, so translations need no special markers
                // kept.
                return "Update will install during next launch!";
            }
            set
            {
                if (value != updateLaunch)
                {
                    updateLaunch = value;
                }
                RaisePropertyChanged(nameof(UpdateLaunch));
            }
        }
        public string VersionConfirmation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(versionconfirm))
                {
                    return versionconfirm;
                }
                // A title-style default with no trailing punctuation, unlike the question-style
                // update alerts.
                return "Version Update Confirmation";
            }
            set
            {
                if (value != versionconfirm)
                {
                    versionconfirm = value;
                }
                RaisePropertyChanged(nameof(VersionConfirmation));
            }
        }
        public string InformationText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(informText))
                {
                    return informText;
                }
                // This is the first of three fragments joined around version numbers: this text,
                // the installed version, VersionInstalled, the latest version, then VersionUpdate.
                // The trailing space here and the leading space in VersionUpdate separate the
                // words, so translations must keep them.
                return "You have: ";
            }
            // Because the getter hides whitespace-only values, a translation consisting of just
            // one space cannot replace this fragment. After assigning " ", the property still
            // reads "You have: ".
            set
            {
                if (value != informText)
                {
                    informText = value;
                }
                RaisePropertyChanged(nameof(InformationText));
            }
        }
        public string VersionInstalled
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(versioninstalled))
                {
                    return versioninstalled;
                }
                // The middle fragment between the two version numbers. Its trailing space
                // separates it from the latest version that follows.
                return "version installed, latest version ";
            }
            // The field and the property have different names. The setter and the getter both use
            // versioninstalled, so the pair stays consistent.
            set
            {
                if (value != versioninstalled)
                {
                    versioninstalled = value;
                }
                RaisePropertyChanged(nameof(VersionInstalled));
            }
        }
        public string VersionUpdate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(versionupdate))
                {
                    return versionupdate;
                }
                // The leading space separates this fragment from the preceding version number.
                return " is available, Do you want to update?";
            }
            // A translation that starts with a space keeps it, because the non-blank branch
            // returns the field untrimmed.
            set
            {
                if (value != versionupdate)
                {
                    versionupdate = value;
                }
                RaisePropertyChanged(nameof(VersionUpdate));
            }
        }
        public string MultipleInstanceAlert
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(instancealert))
                {
                    return instancealert;
                }
                // The default is returned as written. Only a non-blank assignment changes what is
                // shown.
                return "An instance of the TORMEREX updater is already running.Please close this and try again.";
            }
            set
            {
                if (value != instancealert)
                {
                    instancealert = value;
                }
                RaisePropertyChanged(nameof(MultipleInstanceAlert));
            }
        }
        public string DownloadFinishedUpdateAlert
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(downloadfinishalert))
                {
                    return downloadfinishalert;
                }
                // The default is phrased as a yes-or-no question, in line with the other update
                // confirmations here.
                return "Download has finished, Would you like to install the update now?";
            }
            set
            {
                if (value != downloadfinishalert)
                {
                    downloadfinishalert = value;
                }
                RaisePropertyChanged(nameof(DownloadFinishedUpdateAlert));
            }
        }
        public string DownloadFinish
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(downloadfinish))
                {
                    return downloadfinish;
                }
                // Short status text. A whitespace override falls back to it like every other
                // property.
                return "Download Finish!";
            }
            set
            {
                if (value != downloadfinish)
                {
                    downloadfinish = value;
                }
                RaisePropertyChanged(nameof(DownloadFinish));
            }
        }
        public string DownloadUpdate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(downloadupdate))
                {
                    return downloadupdate;
                }
                // The ellipsis here is three dots, where the Extracting default uses two. Each
                // default is shown exactly as written.
                return "Downloading Update...";
            }
            set
            {
                if (value != downloadupdate)
                {
                    downloadupdate = value;
                }
                RaisePropertyChanged(nameof(DownloadUpdate));
            }
        }
        public string ApplicationSaveAlert
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(appprompt))
                {
                    return appprompt;
                }
                // The same sentence appears inside the InstallUpdateAlert default. The two are
                // separate literals, so changing one does not change the other.
                return "Application will exit and it may prompt to save any unsaved file";
            }
            set
            {
                if (value != appprompt)
                {
                    appprompt = value;
                }
                RaisePropertyChanged(nameof(ApplicationSaveAlert));
            }
        }
        public string UpdateForm
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(updateform))
                {
                    return updateform;
                }
                // Plain title text. Assigning the identical string again still reaches
                // RaisePropertyChanged.
                return "Update Form";
            }
            set
            {
                if (value != updateform)
                {
                    updateform = value;
                }
                RaisePropertyChanged(nameof(UpdateForm));
            }
        }
        public string SoftwareUpdate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(softwareupdate))
                {
                    return softwareupdate;
                }
                return "Software Update";
            }
            set
            {
                if (value != softwareupdate)
                {
                    softwareupdate = value;
                }
                RaisePropertyChanged(nameof(SoftwareUpdate));
            }
        }
        public string InstalingUpdate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(instalingUpdate))
                {
                    return instalingUpdate;
                }
                // Same default as InstallingUpdates; the two properties are stored and overridden
                // independently.
                return "BRATERIO DESIGN ASSIST - Installing update...";
            }
            set
            {
                if (value != instalingUpdate)
                {
                    instalingUpdate = value;
                }
                RaisePropertyChanged(nameof(InstalingUpdate));
            }
        }
        public string Extracting
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(extacting))
                {
                    return extacting;
                }
                // A plain status text that falls back the same way as the other update texts.
                return "Extracting..";
            }
            set
            {
                if (value != extacting)
                {
                    extacting = value;
                }
                RaisePropertyChanged(nameof(Extracting));
            }
        }
        public string InstallingUpdates
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installingupdates))
                {
                    return installingupdates;
                }
                return "BRATERIO DESIGN ASSIST - Installing update...";
            }
            set
            {
                if (value != installingupdates)
                {
                    installingupdates = value;
                }
                // Notifies under InstallingUpdates only. A listener watching InstalingUpdate is
                // not told when this text changes.
                RaisePropertyChanged(nameof(InstallingUpdates));
            }
        }
        public string AnchorName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorName))
                {
                    return anchorName;
                }
                // The anchor-related labels that follow have no units or placeholders, so a
                // translation needs no special parts kept.
                return "Anchor Name";
            }
            set
            {
                if (value != anchorName)
                {
                    anchorName = value;
                }
                RaisePropertyChanged(nameof(AnchorName));
            }
        }
        public string AnchorMaterialText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorMaterialText))
                {
                    return anchorMaterialText;
                }
                return "Anchor Material";
            }
            set
            {
                if (value != anchorMaterialText)
                {
                    anchorMaterialText = value;
                }
                RaisePropertyChanged(nameof(AnchorMaterialText));
            }
        }
        public string AnchorTypeText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorTypeText))
                {
                    return anchorTypeText;
                }
                return "Anchor Type";
            }
            set
            {
                if (value != anchorTypeText)
                {
                    anchorTypeText = value;
                }
                RaisePropertyChanged(nameof(AnchorTypeText));
            }
        }
        public string CrashReportMessageSuccess
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(crashReportMessageSuccess))
                {
                    return crashReportMessageSuccess;
                }
                // When the field is blank, this default is returned, but the setter still treats
                // the text as unset. Assigning this exact sentence then counts as a change and
                // invokes GlobalPropertyChanged once.
                return "Crash report sent successfully.";
            }
            // This setter never calls RaisePropertyChanged, so anything that relies on that call
            // is not told about this text changing.
            set
            {
                if (value != crashReportMessageSuccess)
                {
                    crashReportMessageSuccess = value;
                    // Unlike most setters, the crash-report texts notify through
                    // GlobalPropertyChanged and only when the value actually changes. A
                    // null-conditional call skips the event when no handler is attached.
                    GlobalPropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CrashReportMessageSuccess)));
                }
            }
        }
        public string CrashReportMessageFailure
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(crashReportMessageFailure))
                {
                    return crashReportMessageFailure;
                }
                return "Failed to send crash report.";
            }
            // Assigning null after a translation clears the field and invokes the event. The
            // getter then returns the failure default again.
            set
            {
                if (value != crashReportMessageFailure)
                {
                    crashReportMessageFailure = value;
                    // Same rule as the success text: no event for an unchanged assignment, and
                    // none without a subscriber.
                    GlobalPropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CrashReportMessageFailure)));
                }
            }
        }
        public string IssuedText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(issuedText))
                {
                    return issuedText;
                }
                // A one-word label. The setter still notifies on every assignment, as the label
                // setters above do.
                return "Issued";
            }
            set
            {
                if (value != issuedText)
                {
                    issuedText = value;
                }
                RaisePropertyChanged(nameof(IssuedText));
            }
        }

        /// <summary>
        /// Column header with the unit in parentheses; a translation changes only the label and not
        /// the unit of the values shown.
        /// </summary>
        public string Diameterin
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(diameterin))
                {
                    return diameterin;
                }
                // The getter applies no unit conversion or formatting. The default is returned as
                // the literal shown.
                return "Diameter (in)";
            }
            set
            {
                if (value != diameterin)
                {
                    diameterin = value;
                }
                RaisePropertyChanged(nameof(Diameterin));
            }
        }

        public string Emebedmenthefin
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(emebedmenthefin))
                {
                    return emebedmenthefin;
                }
                // Like Diameterin, the default puts the unit in parentheses after the label.
                return "Emebedment, hef (in)";
            }
            set
            {
                if (value != emebedmenthefin)
                {
                    emebedmenthefin = value;
                }
                RaisePropertyChanged(nameof(Emebedmenthefin));
            }
        }

        /// <summary>
        /// The default is shown as written, so overriding it changes only the label and not the
        /// quantity it names.
        /// </summary>
        public string Hmin
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(hmin))
                {
                    return hmin;
                }
                // A short symbol is the whole default. The getter does not add a unit or a
                // description.
                return "Hmin";
            }
            set
            {
                if (value != hmin)
                {
                    hmin = value;
                }
                RaisePropertyChanged(nameof(Hmin));
            }
        }

        public string Cmin
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cmin))
                {
                    return cmin;
                }
                // Same form as Hmin: a short symbol returned as written when no override is
                // stored.
                return "Cmin";
            }
            set
            {
                if (value != cmin)
                {
                    cmin = value;
                }
                RaisePropertyChanged(nameof(Cmin));
            }
        }

        public string Hef
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(hef))
                {
                    return hef;
                }
                // This default is lowercase, unlike Hmin, Cmin and Smin. The setter's comparison
                // is case-sensitive, so assigning "Hef" over "hef" counts as a change and is
                // stored.
                return "hef";
            }
            set
            {
                if (value != hef)
                {
                    hef = value;
                }
                RaisePropertyChanged(nameof(Hef));
            }
        }

        public string ControllingAnchorCapacities
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(controllingAnchorCapacities))
                {
                    return controllingAnchorCapacities;
                }
                // The default starts with a space, which shows up as an indent in the rendered
                // label.
                return " Controlling Anchor Capacities";
            }
            // A translation may keep or drop the leading space. The getter returns whatever was
            // stored, so the indent appears only if the translation includes it.
            set
            {
                if (value != controllingAnchorCapacities)
                {
                    controllingAnchorCapacities = value;
                }
                RaisePropertyChanged(nameof(ControllingAnchorCapacities));
            }
        }

        public string HiltiText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(hiltiText))
                {
                    return hiltiText;
                }
                // The leading space and the typographic quotes are part of the default and are
                // shown as written.
                return " Hilti® is a registered trademark of Hilti Aktiengesellschaft (“Hilti AG”)";
            }
            // The setter checks nothing about the content. The symbol, the quotes and the leading
            // space survive in a translation only if the translation contains them.
            set
            {
                if (value != hiltiText)
                {
                    hiltiText = value;
                }
                RaisePropertyChanged(nameof(HiltiText));
            }
        }

        public string Smin
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(smin))
                {
                    return smin;
                }
                // A plain symbol default. Overrides follow the same whitespace fallback as every
                // other property.
                return "Smin";
            }
            set
            {
                if (value != smin)
                {
                    smin = value;
                }
                RaisePropertyChanged(nameof(Smin));
            }
        }

        public string LapSplice
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(lapSplice))
                {
                    return lapSplice;
                }
                // The three reinforcement labels that start here are plain phrases with no
                // placeholders or line breaks.
                return "Lap Splice";
            }
            set
            {
                if (value != lapSplice)
                {
                    lapSplice = value;
                }
                RaisePropertyChanged(nameof(LapSplice));
            }
        }

        public string StarterBars
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(starterBars))
                {
                    return starterBars;
                }
                return "Starter Bars";
            }
            set
            {
                if (value != starterBars)
                {
                    starterBars = value;
                }
                RaisePropertyChanged(nameof(StarterBars));
            }
        }

        public string ShearDowels
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shearDowels))
                {
                    return shearDowels;
                }
                return "Shear Dowels";
            }
            set
            {
                if (value != shearDowels)
                {
                    shearDowels = value;
                }
                RaisePropertyChanged(nameof(ShearDowels));
            }
        }

        public string SpecialMomentFrame
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(specialMomentFrame))
                {
                    return specialMomentFrame;
                }
                // The two seismic-system labels that start here are stored and notified
                // independently.
                return "Special Moment Frame";
            }
            set
            {
                if (value != specialMomentFrame)
                {
                    specialMomentFrame = value;
                }
                RaisePropertyChanged(nameof(SpecialMomentFrame));
            }
        }

        public string SpecialStructuralWall
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(specialStructuralWall))
                {
                    return specialStructuralWall;
                }
                return "Special Structural Wall";
            }
            set
            {
                if (value != specialStructuralWall)
                {
                    specialStructuralWall = value;
                }
                RaisePropertyChanged(nameof(SpecialStructuralWall));
            }
        }

        public string NoteText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(noteText))
                {
                    return noteText;
                }
                // The default has no final full stop and no line breaks, so any wrapping depends
                // on where it is shown.
                return "Input data and results must be checked for agreement with the existing conditions, the standards and guidelines and must be checked for plausibility";
            }
            set
            {
                if (value != noteText)
                {
                    noteText = value;
                }
                RaisePropertyChanged(nameof(NoteText));
            }
        }

        public string ProductComparison
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(productComparison))
                {
                    return productComparison;
                }
                // A plain heading. The setter stores a translation only when it differs from the
                // stored field.
                return "Product Comparison";
            }
            set
            {
                if (value != productComparison)
                {
                    productComparison = value;
                }
                RaisePropertyChanged(nameof(ProductComparison));
            }
        }

        public string AnchorImage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorImage))
                {
                    return anchorImage;
                }
                return "Anchor Image";
            }
            set
            {
                if (value != anchorImage)
                {
                    anchorImage = value;
                }
                RaisePropertyChanged(nameof(AnchorImage));
            }
        }
        public string AdvancedInteraction
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(advancedInteraction))
                {
                    return advancedInteraction;
                }
                // The label itself carries no choice text; the two option descriptions come from
                // the properties below.
                return "Advanced Interaction";
            }
            set
            {
                if (value != advancedInteraction)
                {
                    advancedInteraction = value;
                }
                RaisePropertyChanged(nameof(AdvancedInteraction));
            }
        }
        public string InteractionYesMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(interactionYesMessage))
                {
                    return interactionYesMessage;
                }
                // The default describes two modes of the interaction check; it pairs with
                // InteractionNoMessage, which describes the trilinear-only mode.
                return "YES - The calculation logic computes a curved interaction approximation using a 5/3rds exponent and utilizes this result where it benefits over trilinear approach";
            }
            set
            {
                if (value != interactionYesMessage)
                {
                    interactionYesMessage = value;
                }
                RaisePropertyChanged(nameof(InteractionYesMessage));
            }
        }
        public string InteractionNoMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(interactionNoMessage))
                {
                    return interactionNoMessage;
                }
                // It starts with "NO - " to mirror the "YES - " prefix of the paired message.
                // Translating only one of the two leaves the prefixes in different languages.
                return "NO - The calculation logic only computes the simplified trilinear approximation of interaction per the design standard";
            }
            set
            {
                if (value != interactionNoMessage)
                {
                    interactionNoMessage = value;
                }
                RaisePropertyChanged(nameof(InteractionNoMessage));
            }
        }
        public string HoverSeismicReversal
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(hoverSeismicReversal))
                {
                    return hoverSeismicReversal;
                }
                // A single-sentence tooltip with no trailing line break, unlike the
                // CR/LF-terminated help texts near the top.
                return "The Seismic Reversal toggle defines if the design considers the full shear loading acting in the opposite direction.";
            }
            set
            {
                if (value != hoverSeismicReversal)
                {
                    hoverSeismicReversal = value;
                }
                RaisePropertyChanged(nameof(HoverSeismicReversal));
            }
        }

        public string AddmoveAnchor
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(addmoveAnchor))
                {
                    return addmoveAnchor;
                }
                // Shown when moving or adding an anchor would put a hole outside the concrete or
                // too close to its edge; ConcreteAddAnchor carries the add-only wording.
                return "Can not add/move anchor, one or more holes are either outside the concrete OR too close to the edge of concrete!";
            }
            set
            {
                if (value != addmoveAnchor)
                {
                    addmoveAnchor = value;
                }
                // The name here is a string literal rather than nameof, so it must be kept equal
                // to the property name by hand. Renaming the property would not change it.
                RaisePropertyChanged("AddmoveAnchor");
            }
        }

        public string BaseplateSize
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(baseplateSize))
                {
                    return baseplateSize;
                }
                // A two-sentence default naming the base plate rather than the concrete. It is
                // shown as one block, because the getter adds nothing between the sentences.
                return "One or more anchors are either outside the base plate or too close to the edge of base plate! Hence, base plate size should be adjusted for a design to be valid.";
            }
            set
            {
                if (value != baseplateSize)
                {
                    baseplateSize = value;
                }
                // This literal has to match the property name exactly, including case, for
                // listeners looking up the property by name to find it.
                RaisePropertyChanged("BaseplateSize");
            }
        }

        public string DeleteAllAnchors
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(deleteAllAnchors))
                {
                    return deleteAllAnchors;
                }
                // The wording states that at least one anchor must remain.
                return "You cannot delete all anchors. At least one anchor should be present.";
            }
            set
            {
                if (value != deleteAllAnchors)
                {
                    deleteAllAnchors = value;
                }
                // The literal notification name follows the same rule as the other message
                // setters: it must match the property name exactly.
                RaisePropertyChanged("DeleteAllAnchors");
            }
        }
        public string AddanchorHole
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(addanchorHole))
                {
                    return addanchorHole;
                }
                // The default refers to a hole overlapping another hole. AddAnchorOverlapping
                // carries similar wording for adding an anchor.
                return "Cannot add anchor hole as it is overlapping with other hole!";
            }
            set
            {
                if (value != addanchorHole)
                {
                    addanchorHole = value;
                }
                // The name is raised even when the assigned text equals the stored one.
                RaisePropertyChanged("AddanchorHole");
            }
        }
        public string AddanotherHole
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(addanotherHole))
                {
                    return addanotherHole;
                }
                // The limit of 100 is part of the text, so a translation must keep the same number
                // the layout check uses.
                return "Cannot add another hole to the anchor plate (max = 100)";
            }
            set
            {
                if (value != addanotherHole)
                {
                    addanotherHole = value;
                }
                // Same literal-name rule: "AddanotherHole" must match the property name exactly,
                // including its lowercase a in "another".
                RaisePropertyChanged("AddanotherHole");
            }
        }
        public string OverlappingAnchors
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(overlappingAnchors))
                {
                    return overlappingAnchors;
                }
                // The default refers to spacing changes, not additions. Its field and notification
                // are separate from the hole-overlap messages above.
                return "Cannot modify the spacing as it will create overlapping anchors!";
            }
            set
            {
                if (value != overlappingAnchors)
                {
                    overlappingAnchors = value;
                }
                RaisePropertyChanged("OverlappingAnchors");
            }
        }
        public string EditAnchorPlate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(editAnchorPlate))
                {
                    return editAnchorPlate;
                }
                // A single-sentence default. A blank override falls back to it on the next read.
                return "Cannot edit anchor plate as the size is more than base plate!";
            }
            set
            {
                if (value != editAnchorPlate)
                {
                    editAnchorPlate = value;
                }
                RaisePropertyChanged("EditAnchorPlate");
            }
        }

        public string HoleAnchorPlate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(holeAnchorPlate))
                {
                    return holeAnchorPlate;
                }
                // Returned exactly as written, spacing included, when no non-blank override is
                // stored.
                return "Cannot edit anchor plate as the  holes are falling outside the boundary!";
            }
            set
            {
                if (value != holeAnchorPlate)
                {
                    holeAnchorPlate = value;
                }
                RaisePropertyChanged("HoleAnchorPlate");
            }
        }
        public string ConcreteAddAnchor
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(concreteAddAnchor))
                {
                    return concreteAddAnchor;
                }
                return "Can not add anchor, one or more holes are either outside the concrete OR too close to the edge of concrete!";
            }
            set
            {
                if (value != concreteAddAnchor)
                {
                    concreteAddAnchor = value;
                }
                // The literal "ConcreteAddAnchor" matches the property name. A renamed property
                // would need this string changed as well.
                RaisePropertyChanged("ConcreteAddAnchor");
            }
        }


        public string InsertCordinates
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(insertCordinates))
                {
                    return insertCordinates;
                }
                // Shown when inserting a point would leave the plate outline invalid.
                return "Cannot insert this point because it would make the shape invalid Please check the point coordinates.";
            }
            set
            {
                if (value != insertCordinates)
                {
                    insertCordinates = value;
                }
                // The notification name keeps the property's own spelling, so it has to be written
                // exactly that way.
                RaisePropertyChanged("InsertCordinates");
            }
        }
        public string BeamProfile
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(beamProfile))
                {
                    return beamProfile;
                }
                // Shown when the beam profile extends past the anchor plate.
                return "Beam profile must lie within the anchor plate!";
            }
            set
            {
                if (value != beamProfile)
                {
                    beamProfile = value;
                }
                // Raised after the field is written, so a listener that reads BeamProfile in
                // response sees the new text.
                RaisePropertyChanged("BeamProfile");
            }
        }


        public string AddAnotherNode
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(addAnotherNode))
                {
                    return addAnotherNode;
                }
                // The limit of 30 in this message is display text only; the check that enforces it
                // lives elsewhere and must be kept in step by hand.
                return "Cannot add another node to the anchor plate (max = 30)";
            }
            set
            {
                if (value != addAnotherNode)
                {
                    addAnotherNode = value;
                }
                // The default's number is fixed text inside the message. The setter checks nothing
                // about whether a translation keeps it.
                RaisePropertyChanged("AddAnotherNode");
            }
        }

        public string AddRows
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(addRows))
                {
                    return addRows;
                }
                // The default text is identical to AddAnotherNode's, so changing one default does
                // not change the other.
                return "Cannot add another node to the anchor plate (max = 30)";
            }
            // This setter raises AddRows, not AddAnotherNode. A listener on one name is not
            // notified when the other property is set, even though their defaults match.
            set
            {
                if (value != addRows)
                {
                    addRows = value;
                }
                RaisePropertyChanged("AddRows");
            }
        }


        public string RadiusMaxlimit
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(radiusMaxlimit))
                {
                    return radiusMaxlimit;
                }
                // A composite format string with two placeholders. Callers fill {0} and {1}, and a
                // translation must keep both. Referring to an index the caller does not supply
                // makes string.Format throw a FormatException at display time.
                return "Radius {0} is greater than the required radius {1}";
            }
            // The setter stores any string, so a translation with the placeholders in the other
            // order, such as "{1} < {0}", is accepted. The caller's argument order then decides
            // which number appears where.
            set
            {
                if (value != radiusMaxlimit)
                {
                    radiusMaxlimit = value;
                }
                RaisePropertyChanged("RadiusMaxlimit");
            }
        }

        public string AddAnchorOverlapping
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(addAnchorOverlapping))
                {
                    return addAnchorOverlapping;
                }
                // The wording is close to AddanchorHole's but refers to an anchor rather than a
                // hole. The two are stored separately.
                return "Cannot add anchor as it is overlapping with other hole!";
            }
            set
            {
                if (value != addAnchorOverlapping)
                {
                    addAnchorOverlapping = value;
                }
                RaisePropertyChanged("AddAnchorOverlapping");
            }
        }

        public string ForceResErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(forceResErrorMessage))
                {
                    // Whitespace values stored by the unconditional setter are still hidden here,
                    // so they read back as the default message.
                    return forceResErrorMessage;
                }
                return "Can not resolve forces for provided design.";
            }
            set
            {
                // This setter stores the value with no comparison; the notification is raised on
                // every assignment.
                forceResErrorMessage = value;
                // Writing an equal string again changes nothing visible. What a listener sees is
                // the same as with the compare-then-store setters above.
                RaisePropertyChanged("ForceResErrorMessage");
            }
        }


        public string TensionResErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(tensionResErrorMessage))
                {
                    return tensionResErrorMessage;
                }
                // Falls back the same way as the force message, so a null or whitespace assignment
                // restores this sentence.
                return "Can not resolve tension forces for provided design.";
            }
            set
            {
                // Same as the force message: stored unconditionally and announced on every set.
                tensionResErrorMessage = value;
                // Raised on every assignment. The literal name must equal the property name for
                // listeners looking it up by name.
                RaisePropertyChanged("TensionResErrorMessage");
            }
        }


    }
}
