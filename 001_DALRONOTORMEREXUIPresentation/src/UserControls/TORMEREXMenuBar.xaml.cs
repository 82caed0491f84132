/*
 * Runs the menu bar's save, save-as and open flows for whichever design preset is active. Each
 * preset is backed by a singleton business object, and Globals.Default.SelectedDesignPreset
 * decides which one is checked for unsaved changes or given the design name and saved unit before
 * writing. FileSave either writes to the current path or hands off to FileSaveAs, and both end in
 * FileSaveCore; FileOpen runs DirtyDataValidation first and then FileOpenCore. The methods share
 * the fields _IsFileLoaded, _IsFileNamed, Filepath and LoadingProgressBar, along with flags on
 * Globals.Default such as IsApplicationStart, which decides whether the next save counts as named.
 * The save paths show a progress window, do their work through a synchronous dispatcher call, and
 * then queue the window's close at background priority.
 */
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Navigation;
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.FEA.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.LoadingProgressBar;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection.Emit;
using System.Security.Authentication;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using UnitsNet;
using Window = System.Windows.Window;

namespace DALRONO.TORMEREX.UIPresentation.UserControls;

/// <summary>
/// Interaction logic for TORMEREXMenuBar.xaml
/// </summary>
public partial class TORMEREXMenuBar
{
    #region Dirty Data Validation

    /// <summary>
    /// Asks the active preset's singleton whether it has unsaved changes and, if so, offers Yes, No
    /// or Cancel. It returns true, telling the caller to stop, when the user cancels or when a
    /// Yes-triggered save reports failure.
    /// </summary>
    private bool DirtyDataValidation()
    {
        // Starts as true so that when no save is attempted (nothing dirty, No, or Cancel) the
        // result depends only on isNavigate.
        bool isFileSaved = true;
        try
        {
            bool isNavigate = false;
            bool isDirty = false;
            // Each preset maps to one singleton's IsDirty, and RectangularSlab and
            // RectangularSlabBaseMount share one singleton. A preset that matches no branch leaves
            // isDirty false, so no prompt appears and the method returns false.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.LapSplice)
            {
                isDirty = LapSplice.Instance.IsDirty();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.ShearDowels)
            {
                isDirty = ShearDowels.Instance.IsDirty();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFrame)
            {
                isDirty = SpecialMomentFrame.Instance.IsDirty();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWall)
            {
                isDirty = SpecialStructuralWall.Instance.IsDirty();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.StarterBar)
            {
                isDirty = StarterBar.Instance.IsDirty();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlabBaseMount)
            {
                isDirty = RectangularSlab.Instance.IsDirty();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
            {
                isDirty = BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance.IsDirty();
            }
            else if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryCMUWall)
            {
                isDirty = BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance.IsDirty();
            }

            else if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
            {
                isDirty = BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance.IsDirty();
            }
            if (isDirty)
            {
                // Ok and Close have no action, so they leave both flags unchanged and the method
                // returns false, the same as when nothing is dirty.
                switch (WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SaveError,
                           WPFMessageBoxButtons.YesNoCancel))
                {
                    case WPFMessageBoxResult.Ok:
                        break;
                    case WPFMessageBoxResult.Close:
                        break;
                    case WPFMessageBoxResult.Yes:
                        // Uses the existing Filepath when the file is already named. Otherwise it
                        // builds the path from the app settings folder and the design name; for
                        // example, a design named "Wall1" gives
                        // "<AppSettingsFolderPath>\Wall1.tormerex".
                        SerializedContent.Instance.DesignName = Globals.Default.DesignName;
                        Filepath = _IsFileNamed ? this.Filepath : Path.Combine(Path.Combine(Globals.Default.AppSettingsFolderPath, SerializedContent.Instance.DesignName + ".tormerex"));

                        // IsApplicationStart and _IsFileNamed are flipped together. When
                        // IsApplicationStart was false, the save is treated as unnamed and
                        // FileSaveOnexit goes through FileSaveAs; when it was true, the save
                        // writes straight to Filepath and the flag resets to false.
                        if (!Globals.Default.IsApplicationStart)
                        {
                            _IsFileNamed = false;
                            Globals.Default.IsApplicationStart = true;
                        }
                        else
                        {
                            _IsFileNamed = true;
                            Globals.Default.IsApplicationStart = false;
                        }

                        // Both Yes and No set IsCbpLoading before closing the panel.
                        Globals.Default.IsCbpLoading = true;
                        // FileSaveOnexit gets the field values updated just above. A false result
                        // makes this method return true, so the caller stops; closePanel runs
                        // whether or not the save succeeded.
                        isFileSaved = FileSaveOnexit(_IsFileLoaded, _IsFileNamed, this.Filepath);
                        closePanel();
                        break;
                    case WPFMessageBoxResult.No:
                        Globals.Default.IsCbpLoading = true;
                        closePanel();
                        break;
                    case WPFMessageBoxResult.Cancel:
                        // Cancel makes this method return true, and callers such as FileOpen
                        // treat true as "stop navigating". No lets navigation continue, and so
                        // does Yes unless its save reports failure.
                        isNavigate = true;
                        break;

                    default:
                        break;
                }
            }

            // For example, choosing No leaves isNavigate false and isFileSaved true, so the method
            // returns false and the caller carries on.
            return isNavigate || !isFileSaved;
        }
        catch (Exception exc)
        {
            _ = _applicationLogger.ErrorAsync("Error while dirtyDataValidation process-MenuBar", exc);
            WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.DocValidationError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            // On any failure the method returns true only if a save it started reported failure;
            // otherwise the caller goes on navigating even though the check did not finish.
            return !isFileSaved;
        }
    }

    #endregion

    #region Save and Open design

    /// <summary>
    /// common save type for all the design
    /// </summary>
    private bool FileSaveAs(int saveType = 2)
    {

        //Showing the Loading
        if (saveType != 3)
        {
            // FileSave passes its default saveType of 3 when it falls back here, and it has
            // already opened a progress window by then, so no second window is created on that
            // path.
            LoadShowProgressBar();
        }
        // The dialog and the save run synchronously through Dispatcher.Invoke, and the bool they
        // produce becomes the method's result. Any exception inside is logged and turned into
        // false.
        bool returnResult = Application.Current.Dispatcher.Invoke(() =>
        {

            try
            {
                _applicationLogger.LogEvent("FileSaveAs clicked from Home tab: saving design as new file");
                // With no loaded design there is nothing to write, so the method returns false
                // before any dialog or FEA step.
                if (!this._IsFileLoaded)
                {
                    return false;
                }
                // The stored unit is normally CurrentDesignUnit. When ToCurrentDesignUnit differs
                // from both TempCurrentDesignUnit and CurrentDesignUnit, that target is stored
                // instead; for example, Current=A, Temp=A, To=B saves B.
                var designUnit = Globals.Default.CurrentDesignUnit;
                if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit && Globals.Default.CurrentDesignUnit != Globals.Default.ToCurrentDesignUnit)
                {
                    designUnit = Globals.Default.ToCurrentDesignUnit;
                }
                _ = _applicationLogger.DebugAsync("File save as for MenuBar page", new Dictionary<string, object>
                {
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod.Value,
                    ["DesignUnit"] = designUnit,
                    ["saveType"] = saveType
                });

                Globals.Default.SaveTriggerType = saveType;
                var saveDlg = new Microsoft.Win32.SaveFileDialog();

                // The FEA step runs only for saveType 2 when the FEAEnabled app setting is exactly
                // the string "true". It copies the FEA status and maximum yield stress into the
                // slab object and loads the heat map window before the dialog opens.
                if (saveType == 2 && (System.Configuration.ConfigurationManager.AppSettings["FEAEnabled"] == "true"))
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlabBaseMount)
                    {
                        Globals.Default.CloseFEAModel = false;
                        RectangularSlab.Instance._rectangularSlabBusinessObject.FEAStatus = Globals.Default.FEAStatus;
                        RectangularSlab.Instance._rectangularSlabBusinessObject.MaxYieldStress = Globals.Default.MaxYieldStress;
                        ServiceLocator.GetRequiredService<FEALayoutViewModel>().LoadHeatMapWindow();
                    }
                }
                
                saveDlg.RestoreDirectory = true;
                saveDlg.Title = "Save Project As";
                saveDlg.CheckPathExists = true;
                saveDlg.DefaultExt = "tormerex";
                saveDlg.Filter = "TORMEREX files (.tormerex)|*.tormerex";
                saveDlg.FilterIndex = 2;

                // The design name becomes the proposed file name, so a name containing any
                // character that is invalid in file names stops the save with a message before the
                // dialog opens.
                if (Globals.Default.DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.DesignNameValidErrorMessage, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                    return false;
                }
                SerializedContent.Instance.DesignName = Globals.Default.DesignName;
                // A named file proposes its current path; an unnamed one proposes the design name
                // followed by ".tormerex".
                saveDlg.FileName = _IsFileNamed ? this.Filepath : Globals.Default.DesignName + ".tormerex";
                // Cancelling or closing the dialog returns false and clears IsApplicationStart, so
                // the next FileSave treats the design as unnamed again.
                if (saveDlg.ShowDialog(Application.Current.MainWindow) != true)
                {
                    Globals.Default.IsApplicationStart = false;
                    return false;
                }

                // The chosen file name, with its extension removed, becomes the new design name
                // and window title. SerializedContent is then refreshed from it, and setting
                // IsApplicationStart to true makes the next FileSave treat the file as named.
                setTitleWithNewName((new FileInfo(saveDlg.FileName)).Name);
                SerializedContent.Instance.DesignName = Globals.Default.DesignName;
                Globals.Default.IsApplicationStart = true;
                // The active preset's business object takes the new name and the unit chosen
                // above. A preset with no case here is written without these two fields being
                // updated.
                switch (Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.LapSplice:
                        LapSplice.Instance._lapspliceBusinessObject.DesignName = Globals.Default.DesignName;
                        LapSplice.Instance._lapspliceBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.ShearDowels:
                        ShearDowels.Instance._shearDowelsBusinessObject.DesignName = Globals.Default.DesignName;
                        ShearDowels.Instance._shearDowelsBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignName = Globals.Default.DesignName;
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignName = Globals.Default.DesignName;
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.StarterBar:
                        StarterBar.Instance._starterBarBusinessObject.DesignName = Globals.Default.DesignName;
                        StarterBar.Instance._starterBarBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.RectangularSlab:
                    case DesignPresets.RectangularSlabBaseMount:
                        RectangularSlab.Instance._rectangularSlabBusinessObject.DesignName = Globals.Default.DesignName;
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.SoffitOfDeckMember:
                        BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance
                            ._soffitOfDeckMemberBusinessObject.DesignName = Globals.Default.DesignName;
                        BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance
                            ._soffitOfDeckMemberBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.BaseMounted:
                        BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance
                            ._baseMountedBusinessObject.DesignName = Globals.Default.DesignName;
                        BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance
                            ._baseMountedBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.Masonry:
                        BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance
                            ._CMUWallBusinessObject.DesignName = Globals.Default.DesignName;
                        BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance
                            ._CMUWallBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                }

                // Sends the new name to any listener registered under the "OnGetUpdatedDesignName"
                // token.
                Messenger.Default.Send(Globals.Default.DesignName, "OnGetUpdatedDesignName");

                _ = _applicationLogger.DebugAsync("FileSaveAs completed");
                // FileSaveCore writes the chosen file, and its result becomes the result of the
                // whole Save As.
                return FileSaveCore(saveDlg.FileName, true);

            }
            catch (Exception exc)
            {
                _ = _applicationLogger.ErrorAsync("Error while FileSaveAs click", exc, new Dictionary<string, object>
                {
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod.Value,
                    ["saveType"] = saveType
                });
                return false;
            }
        });

        // The close is queued only after the invoke returns. The null check covers calls where no
        // progress window was ever created.
        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
        {
            if (this.LoadingProgressBar != null)
            {
                this.LoadingProgressBar.Close();
            }
        }));

        return returnResult;
    }

    public void setTitleWithNewName(string FileName)
    {
        try
        {
            // Removes everything after the last dot. For example, "Slab A.v2.tormerex" becomes "Slab
            // A.v2". A name with no dot makes Substring throw, and the catch only logs it, so the
            // title stays unchanged.
            var withOutExtension = FileName.Substring(0, FileName.LastIndexOf("."));
            // The stripped name is written to Globals.Default.DesignName before the title service
            // receives it, so both hold the same value.
            var titleNameChange = ServiceLocator.GetRequiredService<BindDesignNameInTitle>();
            Globals.Default.DesignName = withOutExtension;
            titleNameChange.start(withOutExtension);
        }
        catch (Exception ex)
        {
            _ = _applicationLogger.ErrorAsync("Error while setting up the new title fro project", ex);
        }
    }

    /// <summary>
    /// Stamps the saved unit on the active preset, then picks a path. An unnamed file goes to
    /// FileSaveAs; a named file with a null path is looked up in the recent-files list; any other
    /// case writes to Filepath through FileSaveCore. It opens the progress window itself and
    /// returns false on any failure, after showing an error message.
    /// </summary>
    public bool FileSave(int saveType = 3)
    {
        _applicationLogger.LogEvent("Saving a design from the Home tab");

        //Showing the Loading
        LoadShowProgressBar();
        bool returnResult = this.Dispatcher.Invoke(() =>
        {

            try
            {

                var designUnit = Globals.Default.CurrentDesignUnit;
                if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit && Globals.Default.CurrentDesignUnit != Globals.Default.ToCurrentDesignUnit)
                {
                    designUnit = Globals.Default.ToCurrentDesignUnit;
                }

                _ = _applicationLogger.DebugAsync("File save for MenuBar page", new Dictionary<string, object>
                {
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod.Value,
                    ["DesignUnit"] = designUnit,
                    ["saveType"] = saveType
                });
                // Unlike FileSaveAs, this FEA step runs for every saveType. The
                // InitialFEAPopupLoad handler is unregistered before it is registered, which
                // removes any registration left from an earlier save first.
                if (System.Configuration.ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab || Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlabBaseMount)
                    {
                        Globals.Default.CloseFEAModel = false;
                        RectangularSlab.Instance._rectangularSlabBusinessObject.FEAStatus = Globals.Default.FEAStatus;
                        RectangularSlab.Instance._rectangularSlabBusinessObject.MaxYieldStress = Globals.Default.MaxYieldStress;
                        Messenger.Default.Unregister("InitialFEAPopupLoad", "InitialFEAPopupLoad");
                        Messenger.Default.Register<Window>("InitialFEAPopupLoad", OnInitialFEAPopupLoad, "InitialFEAPopupLoad");
                        ServiceLocator.GetRequiredService<FEALayoutViewModel>().LoadHeatMapWindow();
                    }
                }
                
                // Ensure warning is produced for discontinued anchor at save points
                if(Globals.Default.SelectedAnchorStatus == 4)
                {
                    // This is only a warning; saving continues once the message is closed.
                    WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.DiscontinuedAnchorErrorMessage, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                }
                switch (Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.LapSplice:
                        LapSplice.Instance._lapspliceBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.ShearDowels:
                        ShearDowels.Instance._shearDowelsBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.StarterBar:
                        StarterBar.Instance._starterBarBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.RectangularSlab:
                    case DesignPresets.RectangularSlabBaseMount:
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.SoffitOfDeckMember:
                        BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance
                            ._soffitOfDeckMemberBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.BaseMounted:
                        BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance
                            ._baseMountedBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                    case DesignPresets.Masonry:
                        BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance
                            ._CMUWallBusinessObject.SavedDesignUnitValue = designUnit;
                        break;
                }

                // The unit stamp and SaveTriggerType are set before the _IsFileLoaded check, so
                // they change even when nothing is then written.
                Globals.Default.SaveTriggerType = saveType;

                Filepath = Filepath;

                if (!this._IsFileLoaded)
                {
                    return false;
                }

                // Here _IsFileNamed comes only from IsApplicationStart, which FileSaveAs sets to
                // true after a confirmed dialog and to false on cancel.
                if (!Globals.Default.IsApplicationStart)
                {
                    this._IsFileNamed = false;
                }
                else
                {
                    _IsFileNamed = true;
                }

                if (!this._IsFileNamed)
                {
                    // Save As handles the dialog, naming and writing, and its result is returned
                    // as it stands.
                    return FileSaveAs(saveType);

                }
                // For a named file with no path, the recent-files list is searched for the first
                // entry whose DisplayPath equals the serialized design name. That entry supplies
                // Filepath and is saved with false as the second argument. With no match, the
                // method goes on to the general FileSaveCore call below.
                if (Filepath == null && _IsFileNamed == true)
                {
                    string designName = SerializedContent.Instance.DesignName;
                    RecentFileList recentFileList = new RecentFileList();
                    List<RecentFileContent> _recentProjectsList = new List<RecentFileContent>();
                    _recentProjectsList = recentFileList.RecentFiles;

                    if (_recentProjectsList.Count() > 0)
                    {
                        foreach (var getFilename in _recentProjectsList)
                        {
                            if (getFilename.DisplayPath == designName)
                            {
                                Filepath = getFilename.FilePath;
                                return FileSaveCore(Filepath, false);
                            }
                        }
                    }

                }
                _ = _applicationLogger.DebugAsync("FileSave completed");
                return FileSaveCore(Filepath);
            }
            catch (Exception exc)
            {
                _ = _applicationLogger.ErrorAsync("Error while file saving process",exc, new Dictionary<string, object>
                {
                    ["DesignMethod"] = Globals.Default.SelectedDesignMethod.Value,
                    ["saveType"] = saveType
                });
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SavingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                return false;
            }
        });

        // LoadShowProgressBar always runs at the start of this method, so there is a window to
        // close here.
        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
        {
            this.LoadingProgressBar.Close();
        }));
        return returnResult;

    }

    /// <summary>
    /// Creates a new borderless, non-resizable window centered on screen and owned by the main
    /// window, replacing whatever LoadingProgressBar held before. Show is non-modal, so the caller
    /// goes on working while the window is displayed, and the caller must close it.
    /// </summary>
    private void LoadShowProgressBar()
    {
        //Showing the Loading
        this.LoadingProgressBar = new Window
        {
            Content = new LoadingProgressBar.LoadingProgressBar("FileSaving"),
            WindowStartupLocation = WindowStartupLocation.CenterScreen,
            Topmost = false,
            WindowStyle = WindowStyle.None,
            SizeToContent = SizeToContent.WidthAndHeight,
            ResizeMode = ResizeMode.NoResize,
            Owner = Application.Current.MainWindow,
            Icon = new BitmapImage(new Uri(Utilities.GetApplicationFolder() +
                                           "/Images/braterio-icon_fav.png",
                UriKind.RelativeOrAbsolute)),
            Title = "Saving",
        };
        this.LoadingProgressBar.Show();
    }



    /// <summary>
    /// The parameters hide the fields with the same names, so only the values passed in are used.
    /// An unnamed file goes to FileSaveAs with its default saveType of 2, which shows a progress
    /// window and may run the FEA step.
    /// </summary>
    public bool FileSaveOnexit(bool _IsFileLoaded, bool _IsFileNamed, string Filepath)
    {
        try
        {
            if (!_IsFileLoaded)
            {
                return false;
            }
            if (!_IsFileNamed)
            {
                return FileSaveAs();
            }
            return FileSaveCore(Filepath);
        }
        catch (Exception exc)
        {
            _ = _applicationLogger.ErrorAsync("Error while file saving on exit", exc);
            WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SavingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            return false;
        }
    }

    public bool FileOpen()
    {
        try
        {
            _applicationLogger.LogEvent("Opening a saved design file from the Home tab");
            // These globals are reset before the dirty check, so they change even when the open is
            // then cancelled.
            Globals.Default.ErrorList3D = null;
            Globals.Default.IsNewOrSavedDesignLoad = true;

            // The dirty check runs before the open dialog appears. Cancelling the save prompt,
            // or a Yes whose save does not complete, aborts the open; otherwise it continues to the dialog.
            if (DirtyDataValidation()) return false;

            Microsoft.Win32.OpenFileDialog openFileDlg = new Microsoft.Win32.OpenFileDialog();
            openFileDlg.InitialDirectory = Path.Combine(Globals.Default.AppSettingsFolderPath, "TORMEREX");
            openFileDlg.Filter = "All files(.tormerex,.pda)|*.tormerex;*.pda|TORMEREX files (.tormerex)|*.tormerex|PDA files (.pda)|*.pda";
            // The 3D model container is dimmed while the open dialog is showing. The finally block
            // restores the opacity of the form and its containers whether the open succeeds, is
            // cancelled or throws.
            Application.Current.Dispatcher.Invoke(() =>
            {
                Form.VisualModelContainer.Opacity = 0.2;
            });

            // Cancelling the dialog returns false, and the finally block still runs.
            if (openFileDlg.ShowDialog(Window.GetWindow(this)) != true) return false;

            // The entry always carries Presets set to StarterBar and DesignType set to "Project",
            // whatever file was picked; FileOpenCore takes it with false as the second argument.
            var recentFile = new RecentFileContent { FilePath = openFileDlg.FileName, Presets = DesignPresets.StarterBar, DesignType = "Project" };

            return FileOpenCore(recentFile, false);

        }
        catch (Exception exc)
        {
            // Errors are only logged here; the user sees no message, and the result is false.
            _ = _applicationLogger.ErrorAsync("Error while file opening", exc);
            return false;
        }
        finally
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                this.Form.Opacity = 2;
                this.Form.VisualModelContainer.Opacity = 2;
                this.Form.ResultContainer.Opacity = 2;
            });
        }
    }


    #endregion
}
