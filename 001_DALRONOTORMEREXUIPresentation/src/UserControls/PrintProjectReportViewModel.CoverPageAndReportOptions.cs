/*
 * Supplies the cover-page fields, report-section switches and paging figures that a print-project
 * report screen binds to. Each cover-page text property returns what the user typed when that is
 * non-blank. Otherwise it reads the matching value from the singleton business object of the
 * design preset chosen in Globals.Default.SelectedDesignPreset. The fallback is read again on
 * every get and is not stored back. Edits to the business object therefore show through until the
 * user enters a value. The report-option booleans are plain flags that raise PropertyChanged, and
 * IsFullSummaryReport also sets three section flags. The paging properties work out a one-based
 * visible range from the start, itemCount and totalItems fields.
 */
#region namespaces

using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Management;
using UnitsNet.Units;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using System.Windows.Shell;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;

#endregion


namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintProjectReportViewModel : LoggingViewModelBase, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Address shown on the report. A non-blank value typed by the user takes priority. While
        /// the stored value is null, empty or whitespace, the getter reads the LocationAddress of
        /// the selected preset's business object instead.
        /// </summary>
        public string LocationAddress
        {
            get
            {
                // IsNullOrWhiteSpace treats a value of only spaces like no value. A user who
                // clears the box to blanks therefore sees the preset's address again on the next
                // read.
                if (string.IsNullOrWhiteSpace(_locationAddress))
                {
                    // Picks the singleton business object for the active preset, read at the
                    // moment of the get. Switching presets changes the fallback returned without
                    // any write to this view model.
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.Preset_SMF:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.LocationAddress;
                        case DesignPresets.Preset_LAPSPLICE:
                            return LapSplice.Instance._lapspliceBusinessObject.LocationAddress;
                        case DesignPresets.Preset_SHEARDOWEL:
                            return ShearDowels.Instance._shearDowelsBusinessObject.LocationAddress;
                        case DesignPresets.Preset_SPECIALSTRUCTURALWALL:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.LocationAddress;
                        case DesignPresets.Preset_STARTERBAR:
                            return StarterBar.Instance._starterBarBusinessObject.LocationAddress;
                        // Both rectangular-slab presets, this one and the T1_D5 variant further
                        // down, read the same RectangularSlab singleton. They therefore show the
                        // same fallback address.
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.LocationAddress;
                        case DesignPresets.Preset_SOD:
                            return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.LocationAddress;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB_T1_D5:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.LocationAddress;
                        case DesignPresets.Preset_BASEMOUNTED:
                            return BaseMounted.Instance._baseMountedBusinessObject.LocationAddress;
                        case DesignPresets.Preset_CMUWALL:
                            // Written with its full namespace because the CMU wall singleton is
                            // reached through MasonryCMUWall. The using directive above names only
                            // the namespace.
                            return DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.LocationAddress;
                        // A preset with no case gets the stored field back, which here is the
                        // blank or null value that led into the switch.
                        default:
                            return _locationAddress;
                    }
                }
                else
                {
                    return _locationAddress;
                }
            }
            // Stores the value only when it differs by string equality. Storing null or blanks
            // brings back the preset fallback on the next get.
            set
            {
                if (value != _locationAddress)
                {
                    _locationAddress = value;
                }
                // Raised on every set, even when the value did not change, so bound views always
                // re-read the getter.
                RaisePropertyChanged("LocationAddress");
            }
        }

        /// <summary>
        /// Comments text for the report. It follows the same rule as LocationAddress: a non-blank
        /// user value wins, otherwise the preset business object's ProjectCommentsLabel is
        /// returned. The slab presets again share one source.
        /// </summary>
        public string ProjectComments
        {
            get
            {
                // Blank or whitespace _comments sends the read to the preset object, so the
                // fallback is fetched fresh on every read.
                if (string.IsNullOrWhiteSpace(_comments))
                {
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.Preset_SMF:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectCommentsLabel;
                        case DesignPresets.Preset_LAPSPLICE:
                            return LapSplice.Instance._lapspliceBusinessObject.ProjectCommentsLabel;
                        case DesignPresets.Preset_SHEARDOWEL:
                            return ShearDowels.Instance._shearDowelsBusinessObject.ProjectCommentsLabel;
                        case DesignPresets.Preset_SPECIALSTRUCTURALWALL:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectCommentsLabel;
                        case DesignPresets.Preset_STARTERBAR:
                            return StarterBar.Instance._starterBarBusinessObject.ProjectCommentsLabel;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectCommentsLabel;
                        case DesignPresets.Preset_SOD:
                            return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectCommentsLabel; ;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB_T1_D5:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectCommentsLabel;
                        case DesignPresets.Preset_BASEMOUNTED:
                            return BaseMounted.Instance._baseMountedBusinessObject.ProjectCommentsLabel;
                        case DesignPresets.Preset_CMUWALL:
                            return DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectCommentsLabel;
                        default:
                            return _comments;
                    }
                }
                else
                {
                    return _comments;
                }
            }
            // Same store-if-different, always-notify pattern as the other cover fields. The
            // notification name matches the property name so WPF bindings refresh.
            set
            {
                if (value != _comments)
                {
                    _comments = value;
                }
                RaisePropertyChanged("ProjectComments");
            }
        }

        /// <summary>
        /// Cover-page address line. It returns the typed _coverprojectAddress when non-blank,
        /// otherwise the CoverProjectAddressLabel of the selected preset's business object.
        /// </summary>
        public string CoverProjectAddress
        {
            get
            {
                // Example: with _coverprojectAddress set to "  " and the preset being
                // Preset_SHEARDOWEL, the getter returns the ShearDowels object's
                // CoverProjectAddressLabel, not the spaces.
                if (string.IsNullOrWhiteSpace(_coverprojectAddress))
                {
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.Preset_SMF:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.CoverProjectAddressLabel;
                        case DesignPresets.Preset_LAPSPLICE:
                            return LapSplice.Instance._lapspliceBusinessObject.CoverProjectAddressLabel;
                        case DesignPresets.Preset_SHEARDOWEL:
                            return ShearDowels.Instance._shearDowelsBusinessObject.CoverProjectAddressLabel;
                        case DesignPresets.Preset_SPECIALSTRUCTURALWALL:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.CoverProjectAddressLabel;
                        case DesignPresets.Preset_STARTERBAR:
                            return StarterBar.Instance._starterBarBusinessObject.CoverProjectAddressLabel;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectAddressLabel;
                        case DesignPresets.Preset_SOD:
                            return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CoverProjectAddressLabel; ;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB_T1_D5:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectAddressLabel;
                        case DesignPresets.Preset_BASEMOUNTED:
                            return BaseMounted.Instance._baseMountedBusinessObject.CoverProjectAddressLabel;
                        case DesignPresets.Preset_CMUWALL:
                            return DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.CoverProjectAddressLabel;
                        default:
                            return _comments;
                    }
                }
                else
                {
                    return _coverprojectAddress;
                }
            }
            // Writing a blank value puts the property back on the preset fallback. The setter
            // raises the change so the cover page re-reads it.
            set
            {
                if (value != _coverprojectAddress)
                {
                    _coverprojectAddress = value;
                }
                RaisePropertyChanged("CoverProjectAddress");
            }
        }

        /// <summary>
        /// Cover-page phone line. It returns the typed value when non-blank, otherwise the
        /// CoverProjectPhoneLabel of the active preset's singleton business object.
        /// </summary>
        public string CoverProjectPhone
        {
            get
            {
                // The whitespace test means the fallback is used both before the user types
                // anything and after they erase the entry.
                if (string.IsNullOrWhiteSpace(_coverprojectPhone))
                {
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.Preset_SMF:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.CoverProjectPhoneLabel;
                        case DesignPresets.Preset_LAPSPLICE:
                            return LapSplice.Instance._lapspliceBusinessObject.CoverProjectPhoneLabel;
                        case DesignPresets.Preset_SHEARDOWEL:
                            return ShearDowels.Instance._shearDowelsBusinessObject.CoverProjectPhoneLabel;
                        case DesignPresets.Preset_SPECIALSTRUCTURALWALL:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.CoverProjectPhoneLabel;
                        case DesignPresets.Preset_STARTERBAR:
                            return StarterBar.Instance._starterBarBusinessObject.CoverProjectPhoneLabel;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectPhoneLabel;
                        case DesignPresets.Preset_SOD:
                            return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CoverProjectPhoneLabel;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB_T1_D5:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectPhoneLabel;
                        case DesignPresets.Preset_BASEMOUNTED:
                            return BaseMounted.Instance._baseMountedBusinessObject.CoverProjectPhoneLabel;
                        case DesignPresets.Preset_CMUWALL:
                            return DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.CoverProjectPhoneLabel;
                        default:
                            return _comments;
                    }
                }
                else
                {
                    return _coverprojectPhone;
                }
            }
            // Only the backing field changes here. The preset business objects are never written,
            // so their labels stay as they were.
            set
            {
                if (value != _coverprojectPhone)
                {
                    _coverprojectPhone = value;
                }
                RaisePropertyChanged("CoverProjectPhone");
            }
        }

        /// <summary>
        /// Cover-page project name. It returns the typed value when non-blank, otherwise the preset
        /// business object's CoverProjectNameLabel, chosen by the current SelectedDesignPreset.
        /// </summary>
        public string CoverProjectName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_coverprojectName))
                {
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.Preset_SMF:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.CoverProjectNameLabel;
                        case DesignPresets.Preset_LAPSPLICE:
                            return LapSplice.Instance._lapspliceBusinessObject.CoverProjectNameLabel;
                        case DesignPresets.Preset_SHEARDOWEL:
                            return ShearDowels.Instance._shearDowelsBusinessObject.CoverProjectNameLabel;
                        case DesignPresets.Preset_SPECIALSTRUCTURALWALL:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.CoverProjectNameLabel;
                        case DesignPresets.Preset_STARTERBAR:
                            return StarterBar.Instance._starterBarBusinessObject.CoverProjectNameLabel;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectNameLabel;
                        case DesignPresets.Preset_SOD:
                            return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CoverProjectNameLabel;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB_T1_D5:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectNameLabel;
                        case DesignPresets.Preset_BASEMOUNTED:
                            return BaseMounted.Instance._baseMountedBusinessObject.CoverProjectNameLabel;
                        case DesignPresets.Preset_CMUWALL:
                            return DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.CoverProjectNameLabel;
                        default:
                            return _comments;
                    }
                }
                else
                {
                    return _coverprojectName;
                }
            }
            // Notification is sent with the literal name "CoverProjectName". Renaming the property
            // without this string would leave bindings stale.
            set
            {
                if (value != _coverprojectName)
                {
                    _coverprojectName = value;
                }
                RaisePropertyChanged("CoverProjectName");
            }
        }

        /// <summary>
        /// Cover-page reference. The fallback comes from each business object's
        /// CoverProjectRefLabel member, whose name differs from this property's name.
        /// </summary>
        public string CoverProjectRefName
        {
            get
            {
                // A blank _coverprojectRefName sends the read into the preset switch. A non-blank
                // one skips the business objects entirely.
                if (string.IsNullOrWhiteSpace(_coverprojectRefName))
                {
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.Preset_SMF:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.CoverProjectRefLabel;
                        case DesignPresets.Preset_LAPSPLICE:
                            return LapSplice.Instance._lapspliceBusinessObject.CoverProjectRefLabel;
                        case DesignPresets.Preset_SHEARDOWEL:
                            return ShearDowels.Instance._shearDowelsBusinessObject.CoverProjectRefLabel;
                        case DesignPresets.Preset_SPECIALSTRUCTURALWALL:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.CoverProjectRefLabel;
                        case DesignPresets.Preset_STARTERBAR:
                            return StarterBar.Instance._starterBarBusinessObject.CoverProjectRefLabel;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectRefLabel;
                        case DesignPresets.Preset_SOD:
                            return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CoverProjectRefLabel;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB_T1_D5:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectRefLabel;
                        case DesignPresets.Preset_BASEMOUNTED:
                            return BaseMounted.Instance._baseMountedBusinessObject.CoverProjectRefLabel;
                        case DesignPresets.Preset_CMUWALL:
                            return DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.CoverProjectRefLabel;
                        default:
                            return _comments;
                    }
                }
                else
                {
                    return _coverprojectRefName;
                }
            }
            // Stores the typed reference and always notifies, matching the other cover fields.
            set
            {
                if (value != _coverprojectRefName)
                {
                    _coverprojectRefName = value;
                }
                RaisePropertyChanged("CoverProjectRefName");
            }
        }

        /// <summary>
        /// Cover-page email. It returns the typed value when non-blank, otherwise the
        /// CoverProjectEmailLabel of the active preset's business object.
        /// </summary>
        public string CoverProjectEmail
        {
            get
            {
                // As with the other cover strings, whitespace-only input counts as no input.
                if (string.IsNullOrWhiteSpace(_coverprojectEmail))
                {
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.Preset_SMF:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.CoverProjectEmailLabel;
                        case DesignPresets.Preset_LAPSPLICE:
                            return LapSplice.Instance._lapspliceBusinessObject.CoverProjectEmailLabel;
                        case DesignPresets.Preset_SHEARDOWEL:
                            return ShearDowels.Instance._shearDowelsBusinessObject.CoverProjectEmailLabel;
                        case DesignPresets.Preset_SPECIALSTRUCTURALWALL:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.CoverProjectEmailLabel;
                        case DesignPresets.Preset_STARTERBAR:
                            return StarterBar.Instance._starterBarBusinessObject.CoverProjectEmailLabel;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectEmailLabel;
                        case DesignPresets.Preset_SOD:
                            return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.CoverProjectEmailLabel;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB_T1_D5:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.CoverProjectEmailLabel;
                        case DesignPresets.Preset_BASEMOUNTED:
                            return BaseMounted.Instance._baseMountedBusinessObject.CoverProjectEmailLabel;
                        case DesignPresets.Preset_CMUWALL:
                            return DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.CoverProjectEmailLabel;
                        default:
                            return _comments;
                    }
                }
                else
                {
                    return _coverprojectEmail;
                }
            }
            set
            {
                if (value != _coverprojectEmail)
                {
                    _coverprojectEmail = value;
                }
                RaisePropertyChanged("CoverProjectEmail");
            }
        }

        /// <summary>
        /// Design date text. Unlike the other cover fields, the fallback to the preset's DesignDate
        /// is taken only when the stored value is null.
        /// </summary>
        public string DesignDate
        {
            get
            {
                // Only null triggers the fallback. An empty string "" stored here is returned as
                // is rather than replaced by the preset's DesignDate.
                if (_designDate == null)
                {
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.Preset_SMF:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignDate;
                        case DesignPresets.Preset_LAPSPLICE:
                            return LapSplice.Instance._lapspliceBusinessObject.DesignDate;
                        case DesignPresets.Preset_SHEARDOWEL:
                            return ShearDowels.Instance._shearDowelsBusinessObject.DesignDate;
                        case DesignPresets.Preset_SPECIALSTRUCTURALWALL:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignDate;
                        case DesignPresets.Preset_STARTERBAR:
                            return StarterBar.Instance._starterBarBusinessObject.DesignDate;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.DesignDate;
                        case DesignPresets.Preset_SOD:
                            return SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignDate;
                        case DesignPresets.Preset_CBP_RECTIFIEDSLAB_T1_D5:
                            return RectangularSlab.Instance._rectangularSlabBusinessObject.DesignDate;
                        case DesignPresets.Preset_BASEMOUNTED:
                            return BaseMounted.Instance._baseMountedBusinessObject.DesignDate;
                        case DesignPresets.Preset_CMUWALL:
                            return DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.DesignDate;
                        default:
                            return _designDate;
                    }
                }
                else
                {
                    return _designDate;
                }
            }
            // Assigning null makes the next get read the preset business object's DesignDate
            // again.
            set
            {
                if (value != _designDate)
                {
                    _designDate = value;
                }
            }
        }
        /// <summary>
        /// Report-type flag. It is stored on its own, and none of the report-type setters in this
        /// class clears the others, so any mutual exclusion must come from the bound controls.
        /// </summary>
        public bool IsCustomSummaryReport
        {
            get { return _isCustomSummaryReport; }
            set
            {
                if (value != _isCustomSummaryReport)
                {
                    _isCustomSummaryReport = value;
                }
                // Raised after every assignment, including a repeat of the current value.
                RaisePropertyChanged("IsCustomSummaryReport");
            }
        }

        public bool IsShortSummaryReport
        {
            get { return _isShortSummaryReport; }
            set
            {
                if (value != _isShortSummaryReport)
                {
                    _isShortSummaryReport = value;
                }
                RaisePropertyChanged("IsShortSummaryReport");
            }
        }

        /// <summary>
        /// One of the IsChk* section switches. These are separate fields from
        /// IsProjectDataAndSummary, IsGeometryAndLoadInformation and IsDetailedResults, and
        /// IsFullSummaryReport does not change them.
        /// </summary>
        public bool IsChkProjectDataSummary
        {
            get { return _isChkProjectDataSummary; }
            set
            {
                if (value != _isChkProjectDataSummary)
                {
                    _isChkProjectDataSummary = value;
                }
                RaisePropertyChanged("IsChkProjectDataSummary");
            }
        }

        public bool IsChkGeometryAndLoadInformation
        {
            get { return _isChkGeometryAndLoadInformation; }
            set
            {
                if (value != _isChkGeometryAndLoadInformation)
                {
                    _isChkGeometryAndLoadInformation = value;
                }
                RaisePropertyChanged("IsChkGeometryAndLoadInformation");
            }
        }

        /// <summary>
        /// FEA results switch. It has no counterpart among the flags that IsFullSummaryReport sets.
        /// </summary>
        public bool IsChkFEAResults
        {
            get { return _isChkFEAResults; }
            set
            {
                if (value != _isChkFEAResults)
                {
                    _isChkFEAResults = value;
                }
                RaisePropertyChanged("IsChkFEAResults");
            }
        }

        public bool IsChkDetailedResults
        {
            get { return _isChkDetailedResults; }
            set
            {
                if (value != _isChkDetailedResults)
                {
                    _isChkDetailedResults = value;
                }
                RaisePropertyChanged("IsChkDetailedResults");
            }
        }

        /// <summary>
        /// Master switch for the full summary. Setting it pushes the same value into three section
        /// flags through their own setters, so each raises its own PropertyChanged.
        /// </summary>
        public bool IsFullSummaryReport
        {
            get { return _isFullSummaryReport; }
            set
            {
                if (value != _isFullSummaryReport)
                {
                    _isFullSummaryReport = value;
                }
                // Raised before the section flags change, so listeners see the master flag update
                // first and then the three section notifications.
                RaisePropertyChanged("IsFullSummaryReport");
                // Example: setting true turns on IsProjectDataAndSummary,
                // IsGeometryAndLoadInformation and IsDetailedResults. Setting false turns all
                // three off, overwriting any section the user had toggled on by hand.
                if (value)
                {
                    IsProjectDataAndSummary = true;
                    IsGeometryAndLoadInformation = true;
                    IsDetailedResults = true;
                }
                else
                {
                    IsProjectDataAndSummary = false;
                    IsGeometryAndLoadInformation = false;
                    IsDetailedResults = false;
                }
            }
        }

        /// <summary>
        /// Section flag that IsFullSummaryReport drives. Setting it directly does not change
        /// IsFullSummaryReport, so the master flag can stay true while a section is off.
        /// </summary>
        public bool IsProjectDataAndSummary
        {
            get { return _isProjectDataAndSummary; }
            set
            {
                if (value != _isProjectDataAndSummary)
                {
                    _isProjectDataAndSummary = value;
                }
                RaisePropertyChanged("IsProjectDataAndSummary");
            }
        }

        public bool IsGeometryAndLoadInformation
        {
            get { return _isGeometryAndLoadInformation; }
            set
            {
                if (value != _isGeometryAndLoadInformation)
                {
                    _isGeometryAndLoadInformation = value;
                }
                RaisePropertyChanged("IsGeometryAndLoadInformation");
            }
        }

        /// <summary>
        /// Third section flag that the full-summary switch cascades into. It can also be toggled
        /// independently.
        /// </summary>
        public bool IsDetailedResults
        {
            get { return _isDetailedResults; }
            set
            {
                if (value != _isDetailedResults)
                {
                    _isDetailedResults = value;
                }
                RaisePropertyChanged("IsDetailedResults");
            }
        }


        /// <summary>
        /// Attachment flag for the report. It is a stored boolean with change notification and has
        /// no link to the other flags here.
        /// </summary>
        public bool IsApprovalReport
        {
            get { return _isApprovalReport; }
            set
            {
                if (value != _isApprovalReport)
                {
                    _isApprovalReport = value;
                }
                RaisePropertyChanged("IsApprovalReport");
            }
        }

        public bool IsTechnicalLiterature
        {
            get { return _isTechnicalLiterature; }
            set
            {
                if (value != _isTechnicalLiterature)
                {
                    _isTechnicalLiterature = value;
                }
                RaisePropertyChanged("IsTechnicalLiterature");
            }
        }

        public bool IsInstructionCard
        {
            get { return _isInstructionCard; }
            set
            {
                if (value != _isInstructionCard)
                {
                    _isInstructionCard = value;
                }
                RaisePropertyChanged("IsInstructionCard");
            }
        }

        /// <summary>
        /// Image bytes kept as an auto-property. Assigning it raises no PropertyChanged, so bound
        /// controls see a new image only when they read the property again.
        /// </summary>
        public byte[] VisualImage { get; set; }

        /// <summary>
        /// Full list of project entries. The setter replaces the collection reference and always
        /// notifies. Adding or removing items instead relies on ObservableCollection's own
        /// CollectionChanged rather than this event.
        /// </summary>
        public ObservableCollection<PrintProject> ProjectSummaryDetails
        {
            get
            {
                return projectSummaryDetails;
            }
            set
            {
                projectSummaryDetails = value;
                RaisePropertyChanged("ProjectSummaryDetails");
            }
        }

        /// <summary>
        /// Second collection of the same item type, with the same replace-and-notify setter. It is
        /// held apart from ProjectSummaryDetails so the shown subset can differ from the full list.
        /// </summary>
        public ObservableCollection<PrintProject> DisplayProjectSummaryDetails
        {
            get
            {
                return displayProjectSummaryDetails;
            }
            set
            {
                displayProjectSummaryDetails = value;
                RaisePropertyChanged("DisplayProjectSummaryDetails");
            }
        }

        /// <summary>
        /// One-based index of the first visible item, or 0 when there are no items at all.
        /// </summary>
        public int Start
        {
            get
            {
                // Example: start 20 with totalItems 25 gives Start 21. With totalItems 0, Start is
                // 0 regardless of start.
                if (TotalItems == 0) return 0; else return start + 1;
            }
        }

        /// <summary>
        /// One-based index of the last visible item, capped at the total so the last page does not
        /// run past the list.
        /// </summary>
        public int End
        {
            get
            {
                // Example: start 20, itemCount 10, totalItems 25 gives 30 >= 25, so End is 25.
                // With totalItems 40, End is 30.
                if ((start + itemCount) >= totalItems)
                    return totalItems;
                else return start + itemCount;
            }
        }

        /// <summary>
        /// Read-only view of totalItems. It has no setter, so the field is changed elsewhere in the
        /// class.
        /// </summary>
        public int TotalItems
        {
            get { return totalItems; }
        }

        /// <summary>
        /// Status text built from the number of entries in ProjectSummaryDetails whose IsSelected
        /// is true. It is recomputed by scanning the whole collection on each read.
        /// </summary>
        public string SelectedItemsInformation
        {
            get
            {
                return string.Format("{0} of 10 Project files selected.", ProjectSummaryDetails.Where(p => p.IsSelected == true).Count());
            }
        }

        /// <summary>
        /// Currently highlighted project entry. The setter always notifies and does not compare
        /// with the previous value.
        /// </summary>
        public PrintProject SelectedPrintProject
        {
            get { return selectedPrintProject; }
            set
            {
                selectedPrintProject = value;
                RaisePropertyChanged("SelectedPrintProject");
            }
        }

        /// <summary>
        /// Get-only, so it can be assigned only during construction, though the list itself can
        /// still be filled or cleared.
        /// </summary>
        public List<string> FileContainingErrors { get; }
        /// <summary>
        /// Zero-based offset of the first visible item, derived from Start. Example: Start 21 gives
        /// 20, and an empty list with Start 0 gives 0.
        /// </summary>
        public int InitialFileCount
        {
            get
            {
                if (Start == 0)
                    return 0;
                else
                    return Start - 1;
            }
        }
        /// <summary>
        /// Offset one past the page, without the cap that End applies. Example: Start 21 and
        /// itemCount 10 give 20 + 10 = 30, even when totalItems is only 25.
        /// </summary>
        public int TotalFileCount
        {
            get
            {
                return (Start - 1) + itemCount;
            }
        }

        /// <summary>
        /// Change event that the setters above raise. The view's bindings subscribe to it to
        /// refresh displayed values.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared by all setters. The name passed must match the property name exactly, and the
        /// null-conditional call makes raising safe when nothing has subscribed yet.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
