/*
 * Holds the design and project header shown in the design summary panel (name, date, method, type,
 * unit, preset, project, profile and notes) and copies each edit into the business-object
 * singleton of the preset named by Globals.Default.SelectedDesignPreset. The constructor fills the
 * method, unit and type lists, then subscribes handlers to Messenger tokens. A startup-project
 * message fills every field, stamps the active preset's business object with file identity and
 * timestamps, and copies the header into SerializedContent.Instance. Text setters validate where a
 * validator is called, keep the results in _PropertyErrors for INotifyDataErrorInfo, and call
 * DetailSummaryTriggered to announce a change. The flags isFirstload and isLangChange are shared
 * between handlers and setters, so the order of assignments inside each handler decides what gets
 * reselected or announced.
 */
#nullable disable
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.BusinessObject;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;

namespace DALRONO.TORMEREX.UIPresentation.UserControls;

public class DesignSummaryViewModel : LoggingViewModelBase,INotifyPropertyChanged, INotifyDataErrorInfo
{
    #region Private fields

    /// <summary>
    /// Raised by OnLanguageReload while it rebuilds the lists and lowered again when it finishes.
    /// While it is true, the DesignMethods, DesignUnits, DesignTypes and DesignPresetsCollection
    /// setters look up the previously selected item by its Value in the freshly built list and
    /// select that match. Without this, a language switch would leave the selections pointing at
    /// items from the old lists.
    /// </summary>
    private bool isLangChange = false;
    /// <summary>
    /// Set by OnStartUpProjectMessage just before it assigns DesignName. The DesignName setter
    /// skips DetailSummaryTriggered while this is true and then clears it, so only that first
    /// assignment of a load is silent. Any later DesignName assignment, including the one from
    /// OnUpdatedDesignName, raises the change notification again.
    /// </summary>
    private bool isFirstload = false;
    private string _designName;
    /// <summary>
    /// Backing list for the method picker. LoadValues fills it, and OnStartUpProjectMessage
    /// searches it by Value, so it has to be filled before a startup message is handled.
    /// </summary>
    private ObservableCollection<DesignMethod> _designMethods;
    private DesignMethod _selectedDesignMethod;

    /// <summary>
    /// Backing list for the unit picker. Assigning it through the DesignUnits setter also chooses
    /// SelectedDesignUnit, either from the global unit or, during a language reload, from the
    /// previously selected Value.
    /// </summary>
    private ObservableCollection<DesignUnit> _designUnits;
    private DesignUnit _selectedDesignUnit;
    private ObservableCollection<DesignType> _designTypes;
    private DesignType _selectedDesigntype;
    /// <summary>
    /// SelectedDesignPreset and _selectedIndexDesignPresets are set side by side but derived
    /// separately. The item is matched on Value and the index on EngName, both against the current
    /// preset enum name.
    /// </summary>
    private DesignPreset _selectedDesignPreset;
    private int _selectedIndexDesignPresets;
    /// <summary>
    /// Starts at the moment of construction, so a new summary shows the current date until a
    /// startup message supplies one. The setter compares against this value and does nothing when
    /// the same date arrives again.
    /// </summary>
    private DateTime? _designDate = DateTime.Now;
    private string _projectName;
    private string _projectAddress;
    /// <summary>
    /// The profile-related backing fields (company, engineer, address, phone, email) may be blank.
    /// Their getters then fall back to Globals.Default.ProfileInformation and push the fallback
    /// into the active preset's business object.
    /// </summary>
    private string _company;
    private string _projectEngineer;
    private string _address;
    private string _phone;
    private string _email;
    private string _designNotes;
    /// <summary>
    /// Rebuilt from DesignPreset.LoadDesignPresets on each startup message and each language
    /// reload. Each rebuild replaces the list, so selection has to be re-found by Value or EngName
    /// afterwards rather than by object reference.
    /// </summary>
    private ObservableCollection<DesignPreset> _designPresetsCollection;
    #endregion



    #region Constructors
    /// <summary>
    /// LoadValues runs before any subscription so that the method, unit and type lists exist when
    /// the first message arrives. OnStartUpProjectMessage calls SingleOrDefault on those lists and
    /// would fail on a null list. At this point isLangChange is false, so the DesignUnits setter
    /// selects the unit matching Globals.Default.ToCurrentDesignUnit.
    /// </summary>
    public DesignSummaryViewModel(IApplicationLogger logger) : base(logger)
    {
        LoadValues();
        // Unregister is called on the same token (and the same key, where one is used) before each
        // Register below, except for PopulateUserName, which is registered with no preceding
        // Unregister.
        Messenger.Default.Unregister("StartUpProjectMessageData");
        Messenger.Default.Register<StartUpProjectMessage>("StartUpProjectMessageData", OnStartUpProjectMessage);
        // Profile updates arrive here and refill Company, Phone, ProjectEngineer and Address. The
        // key string "OnSaveProfileCompleted" is the same string that DetailSummaryTriggered uses
        // as the token it sends on.
        Messenger.Default.Register<ApplicationProfile>("PopulateUserName", OnUserNameLoad, "OnSaveProfileCompleted");
        Messenger.Default.Unregister("ChangeLanguageCBPDetails", "OnLanguageChange");
        // A language switch is delivered as a bool. OnLanguageReload acts only when the value is
        // true.
        Messenger.Default.Register<bool>("ChangeLanguageCBPDetails", OnLanguageReload, "OnLanguageChange");
        Messenger.Default.Unregister("GetUpdatedDesignName", "OnGetUpdatedDesignName");
        // Another part of the program can push a renamed design here. The new name goes through
        // the full DesignName setter: validation, title refresh and forwarding to the preset
        // business object.
        Messenger.Default.Register<string>("GetUpdatedDesignName", OnUpdatedDesignName, "OnGetUpdatedDesignName");

        Messenger.Default.Unregister("DesignSummaryStarupSelectedFileComplete", "SelectedFileOpenCompleted");
        // Registered under the key "SelectedFileOpenCompleted". The handler ignores the file name
        // it receives and replays the stored startup message.
        Messenger.Default.Register<string>("DesignSummaryStarupSelectedFileComplete", OnSelectedFileOpenCompleted, "SelectedFileOpenCompleted");
    }


    /// <summary>
    /// Re-runs the startup population using
    /// StartupProjectMessageHelper.Instance.StartupProjectMessageValue. A file opened after launch
    /// therefore goes through the same steps as the initial startup message: fields, preset
    /// stamping, title and SerializedContent.
    /// </summary>
    private void OnSelectedFileOpenCompleted(string fileName)
    {
        OnStartUpProjectMessage(StartupProjectMessageHelper.Instance.StartupProjectMessageValue);
    }
    /// <summary>
    /// Fills the summary from a startup message in a fixed order: name, date, method, presets list,
    /// type, unit, project fields, notes, preset selection, then the per-preset business object,
    /// the window title and SerializedContent. Any exception in these steps is caught, logged and
    /// shown to the user. Fields assigned before the failure keep their new values, and the method
    /// returns normally.
    /// </summary>
    private void OnStartUpProjectMessage(StartUpProjectMessage obj)
    {
        try
        {
            // Silences DetailSummaryTriggered for the DesignName assignment on the next line,
            // which is the first consumer of the flag. The setter also clears the flag, so the
            // later ProjectName and ProjectAddress assignments still raise notifications.
            isFirstload = true;
            // The DesignName setter validates the name, updates the window title and writes the
            // name into the active preset's business object. The preset switch further down writes
            // it there again along with the other fields.
            DesignName = obj.DesignName;
            DesignDate = obj.DesignDate;
            // SingleOrDefault yields null when no method has the message's Value and throws when
            // two share it. A null selection makes the later read of SelectedDesignMethod.Name
            // throw, which ends up in the catch block.
            SelectedDesignMethod = DesignMethods.SingleOrDefault(t => t.Value == obj.SelectedDesignMethod.Value);
            // The list is replaced while isLangChange is normally false, so the setter does not
            // reselect anything. The preset selection is re-established a few lines below.
            DesignPresetsCollection = DesignPreset.LoadDesignPresets().ToList().ToObservableCollection();
            // Chosen by the Value of the message's design type. A null obj.SelectedDesignType
            // throws here and is handled by the catch block.
            SelectedDesignType = DesignTypes.SingleOrDefault(t => t.Value == obj.SelectedDesignType.Value);
            // This matches on Globals.Default.ToCurrentDesignUnit, which the opened design or
            // template has just set, as the DesignUnits setter does; the message carries no unit
            // value when a file is opened.
            SelectedDesignUnit = DesignUnits.SingleOrDefault(t => t.Value == Globals.Default.ToCurrentDesignUnit);
            // A null, empty or whitespace-only project name is replaced with
            // LocalizedText.Untitled before the setter validates and forwards it. For example, a
            // message carrying "   " leaves the Untitled text in ProjectName and in the preset's
            // business object.
            ProjectName = string.IsNullOrWhiteSpace(obj.ProjectName) ? LocalizedText.Untitled : obj.ProjectName;
            // Same substitution as the project name: a blank address becomes
            // LocalizedText.Untitled, so the address forwarded from this path is never blank.
            ProjectAddress = string.IsNullOrWhiteSpace(obj.ProjectAddress) ? LocalizedText.Untitled : obj.ProjectAddress;
            // Notes are taken as they are. A null or empty value makes the DesignNotes setter
            // clear the notes, and for some presets AdditionalComments, in the business object.
            DesignNotes = obj.DesignNotes;

            // Matches the preset enum's name against EngName, ignoring case. An enum value CMUWall
            // matches an EngName written "CMUWALL" or "CmuWall". First throws when nothing
            // matches, which sends control to the catch block before any business object is
            // stamped.
            var data = DesignPresetsCollection.First(t => t.EngName.ToUpper() == Globals.Default.SelectedDesignPreset.ToString().ToUpper());
            // Keeps the Value of the current selection when one exists; otherwise it matches the
            // enum name string against Value. Because the collection was just rebuilt, this
            // re-finds the equivalent item in the new list. If no Value matches, the selection
            // becomes null.
            SelectedDesignPreset = (from a in DesignPresetsCollection where a.Value == (SelectedDesignPreset != null ? SelectedDesignPreset.Value : Globals.Default.SelectedDesignPreset.ToString()) select a).FirstOrDefault();
            // The index comes from the EngName match held in data, not from SelectedDesignPreset.
            // Since data was taken from this same collection, IndexOf returns a position of at
            // least zero here.
            SelectedIndexDesignPresets = DesignPresetsCollection.IndexOf(data);
            // The switch copies the header into the singleton business object of the active
            // preset. Each case writes the same core fields, and some cases add the design unit or
            // the design language.
            var CurreentPreset = Globals.Default.SelectedDesignPreset;
            switch (CurreentPreset)
            {
                // Lap splice stamping. The date is written as the current culture's short date
                // pattern ("d"), or an empty string when DesignDate is null. The unit is written
                // as the string form of Globals.Default.ToCurrentDesignUnit rather than the
                // selected list item.
                case DesignPresets.LapSpliceBarandHook:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedDesignMethod = SelectedDesignMethod;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.SelectedDesignPreset = Globals.Default.SelectedDesignPreset;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DesignName = DesignName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DesignDate = DesignDate.HasValue ? DesignDate.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DesignUnitValue = Globals.Default.ToCurrentDesignUnit.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DesignType = Globals.Default.DesignType.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.ApplicationVersion = Globals.Default.ApplicationVersion.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.ProjectName = ProjectName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.ProjectAddress = ProjectAddress;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DesignNotes = DesignNotes;

                    // A file identity is created only when none exists. An id already present
                    // (null and empty count as absent) survives repeated startup messages for the
                    // same business object.
                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.FileUniqueID == null || DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.FileUniqueID == string.Empty)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.FileUniqueID = Guid.NewGuid().ToString();
                    }
                    // DateTime.MinValue is treated as "never created", so the creation time is set
                    // once. The updated time on the next line is refreshed on every pass through
                    // this case.
                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.FileCreatedDate == DateTime.MinValue)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.FileCreatedDate = DateTime.Now;
                    }

                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.FileUpdatedDate = DateTime.Now;
                    break;
                // Special moment frame stamping follows the lap splice case field for field,
                // including the design unit and the once-only identity and creation time.
                case DesignPresets.SpecialMomentFrame:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedDesignMethod = SelectedDesignMethod;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedDesignPreset = Globals.Default.SelectedDesignPreset;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignName = DesignName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignDate = DesignDate.HasValue ? DesignDate.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignUnitValue = Globals.Default.ToCurrentDesignUnit.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignType = Globals.Default.DesignType.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ApplicationVersion = Globals.Default.ApplicationVersion.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectName = ProjectName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectAddress = ProjectAddress;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignNotes = DesignNotes;

                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.FileUniqueID == null || DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.FileUniqueID == string.Empty)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.FileUniqueID = Guid.NewGuid().ToString();
                    }
                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.FileCreatedDate == DateTime.MinValue)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.FileCreatedDate = DateTime.Now;
                    }

                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.FileUpdatedDate = DateTime.Now;
                    break;
                // Starter bar stamping, identical in shape to the other PIR cases: core fields,
                // the unit string, a GUID only when missing, the creation time only when at
                // MinValue, and a fresh update time.
                case DesignPresets.StarterBar:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.SelectedDesignMethod = SelectedDesignMethod;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.SelectedDesignPreset = Globals.Default.SelectedDesignPreset;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.DesignName = DesignName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.DesignDate = DesignDate.HasValue ? DesignDate.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.DesignUnitValue = Globals.Default.ToCurrentDesignUnit.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.DesignType = Globals.Default.DesignType.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.ApplicationVersion = Globals.Default.ApplicationVersion.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.ProjectName = ProjectName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.ProjectAddress = ProjectAddress;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.DesignNotes = DesignNotes;

                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.FileUniqueID == null || DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.FileUniqueID == string.Empty)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.FileUniqueID = Guid.NewGuid().ToString();
                    }
                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.FileCreatedDate == DateTime.MinValue)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.FileCreatedDate = DateTime.Now;
                    }

                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.FileUpdatedDate = DateTime.Now;
                    break;
                // Shear dowel stamping, same pattern as the other PIR cases.
                case DesignPresets.ShearDowels:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedDesignMethod = SelectedDesignMethod;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.SelectedDesignPreset = Globals.Default.SelectedDesignPreset;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.DesignName = DesignName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.DesignDate = DesignDate.HasValue ? DesignDate.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.DesignUnitValue = Globals.Default.ToCurrentDesignUnit.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.DesignType = Globals.Default.DesignType.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.ApplicationVersion = Globals.Default.ApplicationVersion.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.ProjectName = ProjectName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.ProjectAddress = ProjectAddress;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.DesignNotes = DesignNotes;

                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.FileUniqueID == null || DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.FileUniqueID == string.Empty)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.FileUniqueID = Guid.NewGuid().ToString();
                    }
                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.FileCreatedDate == DateTime.MinValue)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.FileCreatedDate = DateTime.Now;
                    }

                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.FileUpdatedDate = DateTime.Now;
                    break;
                // Special structural wall stamping, same pattern as the other PIR cases.
                case DesignPresets.SpecialStructuralWall:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedDesignMethod = SelectedDesignMethod;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedDesignPreset = Globals.Default.SelectedDesignPreset;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignName = DesignName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignDate = DesignDate.HasValue ? DesignDate.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignUnitValue = Globals.Default.ToCurrentDesignUnit.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignType = Globals.Default.DesignType.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ApplicationVersion = Globals.Default.ApplicationVersion.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectName = ProjectName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectAddress = ProjectAddress;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignNotes = DesignNotes;

                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.FileUniqueID == null || DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.FileUniqueID == string.Empty)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.FileUniqueID = Guid.NewGuid().ToString();
                    }
                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.FileCreatedDate == DateTime.MinValue)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.FileCreatedDate = DateTime.Now;
                    }

                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.FileUpdatedDate = DateTime.Now;
                    break;
                // Rectangular slab stamping writes no DesignUnitValue. It adds DesignLanguage from
                // Globals.Default.CurrentCulture after the timestamps.
                case DesignPresets.RectangulerSlab:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedDesignMethod = SelectedDesignMethod;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedDesignPreset = Globals.Default.SelectedDesignPreset;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignName = DesignName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignDate = DesignDate.HasValue ? DesignDate.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignType = Globals.Default.DesignType.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ApplicationVersion = Globals.Default.ApplicationVersion.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectName = ProjectName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectAddress = ProjectAddress;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignNotes = DesignNotes;

                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileUniqueID == null || DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileUniqueID == string.Empty)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileUniqueID = Guid.NewGuid().ToString();
                    }
                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileCreatedDate == DateTime.MinValue)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileCreatedDate = DateTime.Now;
                    }

                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileUpdatedDate = DateTime.Now;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignLanguage = Globals.Default.CurrentCulture.ToString();
                    break;
                // This preset stamps the SoffitOfDeckMember singleton. It follows the slab
                // pattern: no unit, but DesignLanguage is set.
                case DesignPresets.AnchorageIntoDeckMembers:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedDesignMethod = SelectedDesignMethod;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SelectedDesignPreset = Globals.Default.SelectedDesignPreset;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignName = DesignName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignDate = DesignDate.HasValue ? DesignDate.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignType = Globals.Default.DesignType.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ApplicationVersion = Globals.Default.ApplicationVersion.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectName = ProjectName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectAddress = ProjectAddress;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignNotes = DesignNotes;

                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.FileUniqueID == null || DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.FileUniqueID == string.Empty)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.FileUniqueID = Guid.NewGuid().ToString();
                    }
                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.FileCreatedDate == DateTime.MinValue)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.FileCreatedDate = DateTime.Now;
                    }

                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.FileUpdatedDate = DateTime.Now;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignLanguage = Globals.Default.CurrentCulture.ToString();
                    break;
                // MCRectangulerSlab writes to the same RectangularSlab singleton as
                // RectangulerSlab, so either preset leaves its header in one shared object.
                case DesignPresets.MCRectangulerSlab:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedDesignMethod = SelectedDesignMethod;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedDesignPreset = Globals.Default.SelectedDesignPreset;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignName = DesignName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignDate = DesignDate.HasValue ? DesignDate.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignType = Globals.Default.DesignType.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ApplicationVersion = Globals.Default.ApplicationVersion.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectName = ProjectName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectAddress = ProjectAddress;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignNotes = DesignNotes;

                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileUniqueID == null || DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileUniqueID == string.Empty)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileUniqueID = Guid.NewGuid().ToString();
                    }
                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileCreatedDate == DateTime.MinValue)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileCreatedDate = DateTime.Now;
                    }

                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.FileUpdatedDate = DateTime.Now;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignLanguage = Globals.Default.CurrentCulture.ToString();
                    break;
                // Base-mounted equipment stamping follows the slab pattern: no unit, plus
                // DesignLanguage.
                case DesignPresets.BaseMountedEquipment:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedDesignMethod = SelectedDesignMethod;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedDesignPreset = Globals.Default.SelectedDesignPreset;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.DesignName = DesignName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.DesignDate = DesignDate.HasValue ? DesignDate.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.DesignType = Globals.Default.DesignType.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ApplicationVersion = Globals.Default.ApplicationVersion.ToString();
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ProjectName = ProjectName;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ProjectAddress = ProjectAddress;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.DesignNotes = DesignNotes;

                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.FileUniqueID == null || DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.FileUniqueID == string.Empty)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.FileUniqueID = Guid.NewGuid().ToString();
                    }
                    if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.FileCreatedDate == DateTime.MinValue)
                    {
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.FileCreatedDate = DateTime.Now;
                    }

                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.FileUpdatedDate = DateTime.Now;
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.DesignLanguage = Globals.Default.CurrentCulture.ToString();
                    break;
                // CMU wall stamping lives in AssignCMUWallData, which has its own try/catch. A
                // failure there is logged without a message box, and this method carries on to the
                // title and SerializedContent steps.
                case DesignPresets.CMUWall:
                    AssignCMUWallData();
                    break;
                // Preset values not listed here leave every business object untouched, but the
                // title and SerializedContent below are still updated.
                default:
                    break;
            }
            // The title binder is resolved from the service locator on every call and started with
            // the current design name.
            DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<BindDesignNameInTitle>().start(DesignName);
            // SerializedContent.Instance receives name and value pairs for method, type and unit.
            // A null selection in any of them throws on the .Name read and lands in the catch
            // block, after the business object stamping has already happened.
            SerializedContent.Instance.DesignName = DesignName;
            SerializedContent.Instance.DesignDate = DesignDate.HasValue ? DesignDate.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
            SerializedContent.Instance.DesignMethodName = SelectedDesignMethod.Name;
            SerializedContent.Instance.DesignMethodValue = SelectedDesignMethod.Value;
            SerializedContent.Instance.DesignTypeName = SelectedDesignType.Name;
            SerializedContent.Instance.DesignTypeValue = SelectedDesignType.Value;
            SerializedContent.Instance.DesignUnitName = SelectedDesignUnit.Name;
            SerializedContent.Instance.DesignUnitValue = SelectedDesignUnit.Value;
            SerializedContent.Instance.DesignNotes = DesignNotes;
            SerializedContent.Instance.ProjectName = ProjectName;
            SerializedContent.Instance.ProjectAddress = ProjectAddress;
            // The version carried in the message is kept when it is non-blank; otherwise the
            // running application's version is recorded.
            if (string.IsNullOrWhiteSpace(obj.ApplicationVersion))
                SerializedContent.Instance.ApplicationVersion = Globals.Default.ApplicationVersion;
            else
                SerializedContent.Instance.ApplicationVersion = obj.ApplicationVersion;
        }
        catch (Exception ex)
        {
            // ErrorAsync is not awaited. The user sees the StartUpError text in an alert, and the
            // exception is not rethrown, so callers of this handler do not observe the failure.
            Logger.ErrorAsync("Error while setting up startupProject-DesignSummaryVM", ex);
            WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.StartUpError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
        }
    }

    /// <summary>
    /// Writes the same header fields as the slab-style cases into the CMU wall singleton: core
    /// fields, a GUID only when missing, the creation time only when at MinValue, a fresh update
    /// time and the design language. No design unit is written.
    /// </summary>
    private void AssignCMUWallData()
    {
        try
        {
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedDesignMethod = SelectedDesignMethod;
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedDesignPreset = Globals.Default.SelectedDesignPreset;
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.DesignName = DesignName;
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.DesignDate = DesignDate.HasValue ? DesignDate.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.DesignType = Globals.Default.DesignType.ToString();
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ApplicationVersion = Globals.Default.ApplicationVersion.ToString();
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectName = ProjectName;
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectAddress = ProjectAddress;
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.DesignNotes = DesignNotes;

            if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.FileUniqueID == null || DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.FileUniqueID == string.Empty)
            {
                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.FileUniqueID = Guid.NewGuid().ToString();
            }
            if (DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.FileCreatedDate == DateTime.MinValue)
            {
                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.FileCreatedDate = DateTime.Now;
            }

            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.FileUpdatedDate = DateTime.Now;
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.DesignLanguage = Globals.Default.CurrentCulture.ToString();
        }
        catch (Exception ex)
        {
            // Only logged. The caller, OnStartUpProjectMessage, is not told about the failure and
            // continues.
            Logger.ErrorAsync("Error while setting up startupProject-AssignCMUWallData", ex);
        }
    }

    /// <summary>
    /// Refills the profile-derived fields after a profile save. Phone is built from
    /// Globals.Default.ProfileInformation, while company, engineer and address come from the
    /// ProfileInfo argument. Each assignment goes through its setter, so non-null values are
    /// forwarded to the active preset and raise DetailSummaryTriggered.
    /// </summary>
    public void OnUserNameLoad(ApplicationProfile ProfileInfo)
    {
        string strPhone = string.Empty; ;
        // Mobile "m1" with Phone "p1" gives "M: m1 P: p1"; mobile only gives "M: m1"; phone only
        // gives " P: p1" with a leading space; both empty leaves string.Empty. A null value is not
        // equal to string.Empty, so it is treated as present.
        if (Globals.Default.ProfileInformation.Mobile != string.Empty && Globals.Default.ProfileInformation.Phone != string.Empty)
        {
            strPhone = "M: " + Globals.Default.ProfileInformation.Mobile + " P: " + Globals.Default.ProfileInformation.Phone;
        }
        else if (Globals.Default.ProfileInformation.Mobile != string.Empty && Globals.Default.ProfileInformation.Phone == string.Empty)
        {
            strPhone = "M: " + Globals.Default.ProfileInformation.Mobile;
        }
        else if (Globals.Default.ProfileInformation.Mobile == string.Empty && Globals.Default.ProfileInformation.Phone != string.Empty)
        {
            strPhone = " P: " + Globals.Default.ProfileInformation.Phone;
        }
        Company = ProfileInfo.OrganizationName;
        Phone = strPhone;
        ProjectEngineer = ProfileInfo.FirstName + " " + ProfileInfo.LastName;
        Address = ProfileInfo.AddressLine1 + " " + ProfileInfo.AddressLine2 + " " + ProfileInfo.City + " " + ProfileInfo.State + " " + ProfileInfo.Zip;
    }
    /// <summary>
    /// Acts only when the flag is true. LoadValues rebuilds the method, unit and type lists while
    /// isLangChange is set, so each setter re-finds its selection by Value, falling back to Value 1
    /// when nothing was selected. The preset list is rebuilt and reselected the same way.
    /// </summary>
    public void OnLanguageReload(bool isLang)
    {
        isLangChange = isLang;
        if (isLangChange)
        {
            LoadValues();
            // With isLangChange set, the DesignPresetsCollection setter calls First on EngName. If
            // no entry matches, the exception leaves this method uncaught, and isLangChange stays
            // true.
            DesignPresetsCollection = DesignPreset.LoadDesignPresets().ToList().ToObservableCollection();
            // Only the presets whose business objects carry DesignLanguage in this file are
            // refreshed: both slab variants, the soffit member, base-mounted equipment and CMU
            // wall. The PIR presets are left as they are.
            switch (Globals.Default.SelectedDesignPreset)
            {

                case DesignPresets.RectangulerSlab:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignLanguage = Globals.Default.CurrentCulture.ToString();
                    break;
                case DesignPresets.AnchorageIntoDeckMembers:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignLanguage = Globals.Default.CurrentCulture.ToString();
                    break;
                case DesignPresets.MCRectangulerSlab:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignLanguage = Globals.Default.CurrentCulture.ToString();
                    break;
                case DesignPresets.BaseMountedEquipment:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.DesignLanguage = Globals.Default.CurrentCulture.ToString();
                    break;
                case DesignPresets.CMUWall:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.DesignLanguage = Globals.Default.CurrentCulture.ToString();
                    break;
                default:
                    break;
            }
            // Lowering the flag here restores the non-reload behaviour of the list setters. For
            // example, DesignUnits goes back to following Globals.Default.ToCurrentDesignUnit.
            isLangChange = false;
        }
    }
    /// <summary>
    /// Unless a startup load has just set isFirstload, this assignment also raises
    /// DetailSummaryTriggered through the setter.
    /// </summary>
    public void OnUpdatedDesignName(string designName)
    {
        DesignName = designName;
    }
    #endregion
    #region Properties
    /// <summary>
    /// Every assignment runs the full chain, even when the value is unchanged: validation, error
    /// bookkeeping, the title refresh on the UI thread, publishing the validation result, the
    /// change notification (skipped while isFirstload) and forwarding to the active preset.
    /// </summary>
    public string DesignName
    {
        get
        {
            return _designName;
        }

        set
        {
            // The comparison only decides whether the backing field is written. Everything after
            // it runs on each assignment.
            if (value != _designName)
            {
                _designName = value;
            }
            RaisePropertyChanged("DesignName");
            // The validator's result provides ErrorMessages, a key, parameters and a value. The
            // messages are stored under "DesignName" for GetErrors, and the rest is published
            // below.
            var RND = TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.ValidateDesignName(value);
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("DesignName"));
            _PropertyErrors["DesignName"] = RND.Result.ErrorMessages;
            // Dispatcher.Invoke runs the delegate synchronously on the UI thread. A null name
            // throws on ToUpper, and a first window that is not a MainWindow makes the cast yield
            // null. Both exceptions are caught and logged, and they skip the resource and Globals
            // updates that follow.
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {

                    if (Application.Current.Windows.Count > 0)
                    {
                        (Application.Current.Windows[0] as MainWindow).Title = LocalizedText.ZalleVo + "-" + value.ToUpper();
                        // The resource and Globals.Default.DesignName are updated only when at
                        // least one window exists and the title step before them succeeded.
                        Application.Current.Resources["DesignName"] = value;
                        Globals.Default.DesignName = value;
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorAsync("Error while binding design name in title", ex);
                }

            });

            // The validation result is published through the shared warnings-and-errors channel as
            // a RandomErrorMessage built from its key, parameters and value.
            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(RND.Result.Key, RND.Result.Errorparamters, RND.Result.Value));
            // Skipped only for the assignment made during a startup load. The flag is then cleared
            // on every assignment, whether or not it was set.
            if (!isFirstload)
                DetailSummaryTriggered(true);

            isFirstload = false;
            // The name is forwarded to the active preset's singleton. The two slab presets share
            // one object, and unlisted presets receive nothing.
            switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
            {
                case DesignPresets.StarterBar:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.DesignName = value;
                    break;
                case DesignPresets.LapSpliceBarandHook:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DesignName = value;
                    break;
                case DesignPresets.ShearDowels:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.DesignName = value;
                    break;
                case DesignPresets.SpecialMomentFrame:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignName = value;
                    break;
                case DesignPresets.SpecialStructuralWall:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignName = value;
                    break;
                case DesignPresets.RectangulerSlab:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignName = value;
                    break;
                case DesignPresets.AnchorageIntoDeckMembers:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignName = value;
                    break;
                case DesignPresets.MCRectangulerSlab:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignName = value;
                    break;
                case DesignPresets.BaseMountedEquipment:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.DesignName = value;
                    break;
                case DesignPresets.CMUWall:
                    DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.DesignName = value;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Unlike the text setters, the whole body sits inside the change check, so assigning the same
    /// date neither notifies nor forwards. A null date is forwarded as a null string here, whereas
    /// the startup path writes an empty string.
    /// </summary>
    public DateTime? DesignDate
    {
        get
        {
            return _designDate;
        }
        set
        {
            if (_designDate != value)
            {
                _designDate = value;

                RaisePropertyChanged("DesignDate");
                DetailSummaryTriggered(true);
                // The date is formatted with the current culture's short date pattern. The
                // null-conditional operator yields null when the date is cleared.
                var date = _designDate?.ToString("d", CultureInfo.CurrentCulture);
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.DesignDate = date;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DesignDate = date;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.DesignDate = date;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignDate = date;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignDate = date;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignDate = date;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignDate = date;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignDate = date;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.DesignDate = date;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.DesignDate = date;
                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Outside a language reload, the selection is left as it is. During a reload, the method whose
    /// Value equals the current selection's Value (or 1 when there is no selection) is chosen.
    /// FirstOrDefault leaves null when no item has that Value.
    /// </summary>
    public ObservableCollection<DesignMethod> DesignMethods
    {
        get
        {
            return _designMethods;
        }

        set
        {
            if (value != _designMethods)
            {
                _designMethods = value;
            }
            if (isLangChange)
                SelectedDesignMethod = (from a in _designMethods where a.Value == (SelectedDesignMethod != null ? SelectedDesignMethod.Value : 1) select a).FirstOrDefault();

            RaisePropertyChanged("DesignMethods");
        }
    }
    /// <summary>
    /// Only stores the value and notifies. The selected method reaches the business objects and
    /// SerializedContent through OnStartUpProjectMessage, not through this setter.
    /// </summary>
    public DesignMethod SelectedDesignMethod
    {
        get
        {
            return _selectedDesignMethod;
        }

        set
        {
            if (value != _selectedDesignMethod)
            {
                _selectedDesignMethod = value;
            }
            RaisePropertyChanged("SelectedDesignMethod");
        }
    }

    /// <summary>
    /// During a language reload, the selection is re-found by the previous Value, or Value 1 when
    /// there is none. Otherwise the unit matching Globals.Default.ToCurrentDesignUnit is selected,
    /// so each rebuild outside a reload follows the global unit. A missing match leaves null.
    /// </summary>
    public ObservableCollection<DesignUnit> DesignUnits
    {
        get
        {
            return _designUnits;
        }

        set
        {
            if (value != _designUnits)
            {
                _designUnits = value;
            }
            if (isLangChange)
                SelectedDesignUnit = (from a in _designUnits where a.Value == (SelectedDesignUnit != null ? SelectedDesignUnit.Value : 1) select a).FirstOrDefault();
            else
            {
                SelectedDesignUnit = (from a in _designUnits where a.Value == Globals.Default.ToCurrentDesignUnit select a).FirstOrDefault();
            }
            RaisePropertyChanged("DesignUnits");
        }
    }
    /// <summary>
    /// Stores and notifies only. OnStartUpProjectMessage reads Name and Value from it for
    /// SerializedContent, which throws when it is null.
    /// </summary>
    public DesignUnit SelectedDesignUnit
    {
        get
        {
            return _selectedDesignUnit;
        }

        set
        {
            if (value != _selectedDesignUnit)
            {
                _selectedDesignUnit = value;
            }
            RaisePropertyChanged("SelectedDesignUnit");
        }
    }
    /// <summary>
    /// Reselects by Value only during a language reload, falling back to Value 1. Outside a reload,
    /// SelectedDesignType is not touched when the list is replaced.
    /// </summary>
    public ObservableCollection<DesignType> DesignTypes
    {
        get
        {
            return _designTypes;
        }

        set
        {
            if (value != _designTypes)
            {
                _designTypes = value;
            }
            if (isLangChange)
                SelectedDesignType = (from a in _designTypes where a.Value == (SelectedDesignType != null ? SelectedDesignType.Value : 1) select a).FirstOrDefault();
            RaisePropertyChanged("DesignTypes");
        }
    }
    /// <summary>
    /// Stores and notifies only. Its Name and Value are copied into SerializedContent by the
    /// startup handler.
    /// </summary>
    public DesignType SelectedDesignType
    {
        get
        {
            return _selectedDesigntype;
        }

        set
        {
            if (value != _selectedDesigntype)
            {
                _selectedDesigntype = value;
            }
            RaisePropertyChanged("SelectedDesignType");
        }
    }
    /// <summary>
    /// Stores and notifies only. OnStartUpProjectMessage and the DesignPresetsCollection setter
    /// read its current Value to re-find the equivalent item after the list is rebuilt.
    /// </summary>
    public DesignPreset SelectedDesignPreset
    {
        get
        {
            return _selectedDesignPreset;
        }

        set
        {
            if (value != _selectedDesignPreset)
            {
                _selectedDesignPreset = value;
            }
            RaisePropertyChanged("SelectedDesignPreset");
        }
    }
    /// <summary>
    /// On the paths in this class, it is set from IndexOf of an item taken out of the same
    /// collection, so it is at least zero there. It notifies even when the value is unchanged.
    /// </summary>
    public int SelectedIndexDesignPresets
    {
        get
        {
            return _selectedIndexDesignPresets;
        }

        set
        {
            if (value != _selectedIndexDesignPresets)
            {
                _selectedIndexDesignPresets = value;
            }
            RaisePropertyChanged("SelectedIndexDesignPresets");
        }
    }

    /// <summary>
    /// Validated with RectangularSlabValidations.ValidateProjectName whatever the active preset is.
    /// The messages are stored under "ProjectName" and published. The value, or string.Empty when
    /// it is null or empty, is then forwarded to the active preset, and the change is announced on
    /// every assignment.
    /// </summary>
    public string ProjectName
    {
        get
        {
            return _projectName;
        }

        set
        {
            if (value != _projectName)
            {
                _projectName = value;
            }
            RaisePropertyChanged("ProjectName");
            var RND = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateProjectName(value);
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("ProjectName"));
            _PropertyErrors["ProjectName"] = RND.Result.ErrorMessages;
            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(RND.Result.Key, RND.Result.Errorparamters, RND.Result.Value));
            // The two switches differ only in what they write: the value itself, or string.Empty
            // when the value is null or empty. The business objects therefore never receive a null
            // project name from here.
            if (!String.IsNullOrEmpty(value))
            {
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.ProjectName = value;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.ProjectName = value;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.ProjectName = value;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectName = value;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectName = value;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectName = value;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectName = value;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectName = value;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ProjectName = value;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectName = value;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.ProjectName = string.Empty;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.ProjectName = string.Empty;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.ProjectName = string.Empty;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectName = string.Empty;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectName = string.Empty;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectName = string.Empty;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectName = string.Empty;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectName = string.Empty;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ProjectName = string.Empty;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectName = string.Empty;
                        break;
                    default:
                        break;
                }
            }
            // Unlike DesignName, this is not suppressed by isFirstload, so the startup load
            // announces a change when it sets the project name.
            DetailSummaryTriggered(true);
        }
    }

    /// <summary>
    /// Same flow as ProjectName, using ValidateProjectAddress. The errors are stored under
    /// "ProjectAddress", and a null or empty address is forwarded as string.Empty.
    /// </summary>
    public string ProjectAddress
    {
        get
        {
            return _projectAddress;
        }

        set
        {
            if (value != _projectAddress)
            {
                _projectAddress = value;
            }
            RaisePropertyChanged("ProjectAddress");
            // The validator result's ErrorMessages list replaces whatever was stored for
            // "ProjectAddress" before.
            var RND = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateProjectAddress(value);
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("ProjectAddress"));
            _PropertyErrors["ProjectAddress"] = RND.Result.ErrorMessages;
            DALRONO.TORMEREX.Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(RND.Result.Key, RND.Result.Errorparamters, RND.Result.Value));
            if (!String.IsNullOrEmpty(value))
            {
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.ProjectAddress = value;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.ProjectAddress = value;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.ProjectAddress = value;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectAddress = value;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectAddress = value;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectAddress = value;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectAddress = value;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectAddress = value;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ProjectAddress = value;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectAddress = value;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.ProjectAddress = string.Empty;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.ProjectAddress = string.Empty;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.ProjectAddress = string.Empty;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectAddress = string.Empty;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectAddress = string.Empty;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectAddress = string.Empty;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectAddress = string.Empty;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectAddress = string.Empty;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ProjectAddress = string.Empty;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectAddress = string.Empty;
                        break;
                    default:
                        break;
                }
            }
            // The change is announced on every assignment, including the startup load.
            DetailSummaryTriggered(true);
        }
    }
    /// <summary>
    /// A read with a blank backing field copies the profile's OrganizationName into it and pushes
    /// that value into the active preset's business object. A binding read can therefore write to
    /// the business object. If the profile value is blank too, this repeats on each read.
    /// </summary>
    public string Company
    {
        get
        {
            if (string.IsNullOrWhiteSpace(_company))
            {
                _company = Globals.Default.ProfileInformation.OrganizationName;
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Company = _company;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Company = _company;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Company = _company;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Company = _company;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Company = _company;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Company = _company;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Company = _company;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Company = _company;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.Company = _company;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Company = _company;
                        break;
                    default:
                        break;
                }
                return _company;
            }
            else
                return _company;
        }

        // A null value is stored but neither forwarded nor announced. The next read then falls
        // back to the profile organisation name. Non-null values, including empty strings, are
        // announced first and then forwarded.
        set
        {
            if (value != _company)
            {
                _company = value;
            }
            RaisePropertyChanged("Company");
            if (value != null)
            {
                DetailSummaryTriggered(true);
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Company = value;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Company = value;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Company = value;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Company = value;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Company = value;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Company = value;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Company = value;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Company = value;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.Company = value;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Company = value;
                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// The fallback here is the profile's ProfileName, whereas OnUserNameLoad builds the engineer
    /// from FirstName and LastName. Which text appears depends on which path filled the field
    /// first.
    /// </summary>
    public string ProjectEngineer
    {
        get
        {
            if (string.IsNullOrWhiteSpace(_projectEngineer))
            {
                _projectEngineer = Globals.Default.ProfileInformation.ProfileName;
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.ProjectEngineer = _projectEngineer;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.ProjectEngineer = _projectEngineer;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.ProjectEngineer = _projectEngineer;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectEngineer = _projectEngineer;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectEngineer = _projectEngineer;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectEngineer = _projectEngineer;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectEngineer = _projectEngineer;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectEngineer = _projectEngineer;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ProjectEngineer = _projectEngineer;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectEngineer = _projectEngineer;
                        break;
                    default:
                        break;
                }
                return _projectEngineer;
            }
            else
                return _projectEngineer;
        }

        // Same rules as Company: null is stored without forwarding, so a later read refills the
        // value from the profile. Other values are announced and then forwarded.
        set
        {
            if (value != _projectEngineer)
            {
                _projectEngineer = value;
            }
            RaisePropertyChanged("ProjectEngineer");
            if (value != null)
            {
                DetailSummaryTriggered(true);
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.ProjectEngineer = value;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.ProjectEngineer = value;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.ProjectEngineer = value;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectEngineer = value;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectEngineer = value;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectEngineer = value;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectEngineer = value;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectEngineer = value;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ProjectEngineer = value;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectEngineer = value;
                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// The fallback joins five profile parts with single spaces. If every part is empty, the result
    /// is whitespace only, so the fallback runs again on the next read.
    /// </summary>
    public string Address
    {
        get
        {
            if (string.IsNullOrWhiteSpace(_address))
            {
                _address = Globals.Default.ProfileInformation.AddressLine1 + " " +
                                   Globals.Default.ProfileInformation.AddressLine2 + " " +
                                   Globals.Default.ProfileInformation.City + " " +
                                   Globals.Default.ProfileInformation.State + " " +
                                   Globals.Default.ProfileInformation.Zip;
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Address = _address;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Address = _address;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Address = _address;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Address = _address;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Address = _address;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Address = _address;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Address = _address;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Address = _address;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.Address = _address;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Address = _address;
                        break;
                    default:
                        break;
                }
                return _address;
            }
            else
                return _address;
        }

        // Same rules as Company: null is not forwarded or announced, and any other value is
        // announced and then forwarded to the active preset.
        set
        {
            if (value != _address)
            {
                _address = value;
            }
            RaisePropertyChanged("Address");
            if (value != null)
            {
                DetailSummaryTriggered(true);
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Address = value;

                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Address = value;

                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Address = value;

                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Address = value;

                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Address = value;

                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Address = value;

                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Address = value;

                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Address = value;

                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.Address = value;

                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Address = value;

                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// The fallback builds the same "M:"/"P:" text as OnUserNameLoad but returns it without storing
    /// it in _phone. Each read while _phone is blank rebuilds the text and writes it into the
    /// business object again.
    /// </summary>
    public string Phone
    {
        get
        {
            if (string.IsNullOrWhiteSpace(_phone))
            {
                string strPhone = string.Empty;
                if (Globals.Default.ProfileInformation.Mobile != string.Empty && Globals.Default.ProfileInformation.Phone != string.Empty)
                {
                    strPhone = "M: " + Globals.Default.ProfileInformation.Mobile + " P: " + Globals.Default.ProfileInformation.Phone;
                }
                else if (Globals.Default.ProfileInformation.Mobile != string.Empty && Globals.Default.ProfileInformation.Phone == string.Empty)
                {
                    strPhone = "M: " + Globals.Default.ProfileInformation.Mobile;
                }
                else if (Globals.Default.ProfileInformation.Mobile == string.Empty && Globals.Default.ProfileInformation.Phone != string.Empty)
                {
                    strPhone = " P: " + Globals.Default.ProfileInformation.Phone;
                }
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Phone = strPhone;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Phone = strPhone;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Phone = strPhone;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Phone = strPhone;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Phone = strPhone;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Phone = strPhone;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Phone = strPhone;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Phone = strPhone;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.Phone = strPhone;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Phone = strPhone;
                        break;
                    default:
                        break;
                }
                return strPhone;
            }
            else
                return _phone;
        }

        // Same rules as Company: null is stored but not forwarded or announced, and any other
        // value is announced and forwarded.
        set
        {
            if (value != _phone)
            {
                _phone = value;
            }
            RaisePropertyChanged("Phone");
            if (value != null)
            {
                DetailSummaryTriggered(true);
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Phone = value;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Phone = value;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Phone = value;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Phone = value;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Phone = value;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Phone = value;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Phone = value;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Phone = value;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.Phone = value;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Phone = value;
                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Falls back to the profile's PrimaryEmail and caches it in _email. Later reads return the
    /// cached value unless it is whitespace only.
    /// </summary>
    public string Email
    {
        get
        {
            if (string.IsNullOrWhiteSpace(_email))
            {
                _email = Globals.Default.ProfileInformation.PrimaryEmail;
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Email = _email;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Email = _email;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Email = _email;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Email = _email;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Email = _email;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Email = _email;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Email = _email;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Email = _email;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.Email = _email;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Email = _email;
                        break;
                    default:
                        break;
                }
                return _email;
            }
            else
                return _email;
        }

        // Null is stored without forwarding. For any other value, the value is forwarded first and
        // the change is announced afterwards, the reverse of the order used by the other profile
        // setters.
        set
        {
            if (value != _email)
            {
                _email = value;
            }
            RaisePropertyChanged("Email");
            if (value != null)
            {
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Email = value;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Email = value;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Email = value;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Email = value;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Email = value;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Email = value;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Email = value;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Email = value;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.Email = value;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Email = value;
                        break;
                    default:
                        break;
                }
                DetailSummaryTriggered(true);
            }
        }
    }
    /// <summary>
    /// Not validated and never recorded in _PropertyErrors. For both slab presets, base-mounted
    /// equipment and CMU wall, the notes are also written to AdditionalComments. The PIR presets
    /// and the soffit member receive DesignNotes only.
    /// </summary>
    public string DesignNotes
    {
        get
        {
            return _designNotes;
        }

        set
        {
            if (value != _designNotes)
            {
                _designNotes = value;
            }
            RaisePropertyChanged("DesignNotes");

            // A null or empty value clears the notes, and where applicable AdditionalComments, to
            // string.Empty rather than passing null on.
            if (!String.IsNullOrEmpty(value))
            {
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.DesignNotes = value;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DesignNotes = value;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.DesignNotes = value;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignNotes = value;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignNotes = value;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignNotes = value;
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.AdditionalComments = value;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignNotes = value;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignNotes = value;
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.AdditionalComments = value;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.DesignNotes = value;
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.AdditionalComments = value;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.DesignNotes = value;
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.AdditionalComments = value;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.StarterBar:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.DesignNotes = string.Empty;
                        break;
                    case DesignPresets.LapSpliceBarandHook:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.DesignNotes = string.Empty;
                        break;
                    case DesignPresets.ShearDowels:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.DesignNotes = string.Empty;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignNotes = string.Empty;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignNotes = string.Empty;
                        break;
                    case DesignPresets.RectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignNotes = string.Empty;
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.AdditionalComments = string.Empty;
                        break;
                    case DesignPresets.AnchorageIntoDeckMembers:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignNotes = string.Empty;
                        break;
                    case DesignPresets.MCRectangulerSlab:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.DesignNotes = string.Empty;
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.AdditionalComments = string.Empty;
                        break;
                    case DesignPresets.BaseMountedEquipment:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.DesignNotes = string.Empty;
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.AdditionalComments = string.Empty;
                        break;
                    case DesignPresets.CMUWall:
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.DesignNotes = string.Empty;
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.AdditionalComments = string.Empty;
                        break;
                    default:
                        break;
                }
            }
            // Announced on every assignment, including the one made during the startup load.
            DetailSummaryTriggered(true);
        }
    }
    /// <summary>
    /// During a language reload, this repeats the startup selection steps: First on EngName (which
    /// throws when nothing matches), SelectedDesignPreset re-found by Value, and the index taken
    /// from the EngName match. Outside a reload, the list is only stored and announced.
    /// </summary>
    public ObservableCollection<DesignPreset> DesignPresetsCollection
    {
        get
        {
            return _designPresetsCollection;
        }
        set
        {
            if (value != _designPresetsCollection)
            {
                _designPresetsCollection = value;
            }
            if (isLangChange)
            {
                var data = DesignPresetsCollection.First(t => t.EngName.ToUpper() == Globals.Default.SelectedDesignPreset.ToString().ToUpper());
                SelectedDesignPreset = (from a in _designPresetsCollection where a.Value == (SelectedDesignPreset != null ? SelectedDesignPreset.Value : Globals.Default.SelectedDesignPreset.ToString()) select a).FirstOrDefault();
                SelectedIndexDesignPresets = _designPresetsCollection.IndexOf(data);
            }
            RaisePropertyChanged("DesignPresetsCollection");
        }
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// The order matters only through the setters. DesignUnits picks a unit as part of its
    /// assignment, and during a language reload each of the three setters re-finds its own
    /// selection.
    /// </summary>
    private void LoadValues()
    {
        DesignMethods = TORMEREX.BusinessLogic.GetDesignMethods.LoadDesignMethods();
        DesignUnits = TORMEREX.BusinessLogic.Models.DesignUnit.LoadDesignUnits();
        DesignTypes = TORMEREX.BusinessLogic.Models.DesignType.LoadDesignTypes();
    }
    #endregion
    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Notifies only when a handler is attached. Every setter in the class calls this with its own
    /// property name as a string literal.
    /// </summary>
    private void RaisePropertyChanged(string propertyName)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    #endregion INotifyPropertyChanged

    #region INotifyDataErrorInfo Interface
    /// <summary>
    /// Returns the stored message list for the property, or null when none is recorded. In this
    /// file only "DesignName", "ProjectName" and "ProjectAddress" ever receive entries.
    /// </summary>
    public IEnumerable GetErrors(string propertyName)
    {
        if (_PropertyErrors.ContainsKey(propertyName))
        {
            return _PropertyErrors[propertyName];
        }
        return null;
    }
    /// <summary>
    /// Keyed by property name. Each validation replaces the whole list for that key through the
    /// indexer rather than appending to it.
    /// </summary>
    private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

    /// <summary>
    /// Each read also reports its result to Globals.OnErrorsAndWarningsChanged under
    /// DesignConditionTypes.SoffitOfDeckTensile, so reading this property has a side effect beyond
    /// returning a value.
    /// </summary>
    public bool HasErrors
    {

        get
        {
            bool returnValue = ErrorsPresent();
            TORMEREX.Shared.Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.SoffitOfDeckTensile, returnValue);
            return returnValue;
        }
    }
    /// <summary>
    /// True as soon as any stored list is non-empty; null lists are skipped. With no entries, for
    /// example before any validation has run, it returns false.
    /// </summary>
    private bool ErrorsPresent()
    {
        bool returnValue = false;
        foreach (List<string> iList in _PropertyErrors.Values)
        {
            if (iList != null && iList.Count > 0)
            {
                returnValue = true;
                break;
            }

        }
        return returnValue;
    }
    /// <summary>
    /// Starts with an empty handler, so the null-conditional invocations in the setters always find
    /// something to call.
    /// </summary>
    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

    #endregion
    /// <summary>
    /// Marks the analysis status as changed and sends the flag on the "OnSaveProfileCompleted" and
    /// "CampareReportPreviewClose" tokens. Every call in this class passes true.
    /// </summary>
    public void DetailSummaryTriggered(bool canReportPreviewClose)
    {
        // Set before either message is sent, so receivers of the messages see the flag already
        // raised.
        DALRONO.TORMEREX.Shared.Globals.Default.IsFEAStatusChange = true;
        Messenger.Default.Send(canReportPreviewClose, "OnSaveProfileCompleted");
        Messenger.Default.Send(canReportPreviewClose, "CampareReportPreviewClose");
    }
}
