/*
 * Opens a saved project file and loads its design into the menu bar's view model. The path is
 * validated, the file is read through a repository and its presets are checked before any shared
 * state is changed. Global flags in Default are then reset for a loaded design, some messenger
 * registrations are dropped and the panel is closed before the view model takes the content.
 * Unless the call follows a language change, the file joins the recent list and the window title
 * is updated. Any exception goes to the error handler and the method reports false.
 */
#region Namespace

using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;

using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;

using static DALRONO.TORMEREX.Shared.FeatureFlags;
using static DALRONO.TORMEREX.Shared.Globals;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using MessageBoxResult = System.Windows.MessageBoxResult;
using Window = System.Windows.Window;
using ComboBox = System.Windows.Controls.ComboBox;

#endregion

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for TORMEREXMenuBar.xaml
    /// </summary>
    public partial class TORMEREXMenuBar : UserControl
    {
        #region Public Methods

        /// <summary>
        /// This method opens the specified project file
        /// and loads its design.
        /// </summary>
        /// <param name="fileContent">file info</param>
        /// <param name="isLangChange">true when the file is reopened after a language change</param>
        /// <returns>true if the file was opened</returns>
        public bool FileOpenCore(RecentFileContent fileContent, bool isLangChange = false)
        {
            // Read with ?. so a null fileContent still yields a (null) path that the catch block
            // can hand to the error handler.
            var path = fileContent?.FilePath;

            try
            {
                ProjectFilePathValidator.Validate(path);

                SerializedContent projectContent;
                // The using block disposes the repository as soon as the content is loaded.
                using (var repository = new Shared.Helpers.SerializeObjectToXML.Repository())
                {
                    projectContent = repository.Load(path);
                }

                // Checks the presets stored in the file itself, not the value carried in
                // fileContent.
                FeatureFlags.ValidateDesignPreset(projectContent.Presets);

                _applicationLogger.LogEvent("File open core triggered");

                // From here on, shared state is reset for a saved design: old 3D errors and FEA
                // results are cleared and FEA status is set to Dirty, also on the slab business
                // object when one exists.
                Default.ErrorList3D = null;
                Default.IsNewDesign = false;
                Default.MainUnitSwitched = false;
                Default.FEAResult = null;
                Default.FEAStatus = Shared.FEAStatus.Dirty;
                Default.IsSavedDesignLoad = true;
                if (RectangularSlab.Instance._rectangularSlabBusinessObject != null)
                {
                    RectangularSlab.Instance._rectangularSlabBusinessObject.FEAStatus = Shared.FEAStatus.Dirty;
                }
                Default.IsFEAMeshOutlinesChecked = true;
                Default.IsFEAAnchorNumberingChecked = true;
                Default.IsFEAMaxStressIndicatorChecked = true;
                // These registrations are removed before closePanel runs.
                Messenger.Default.Unregister("PIR_LapSplice_UCGeometricConditionsViewModel");
                Messenger.Default.Unregister("PIR_ShearDowels_UCGeometricConditionsViewModel1");
                Messenger.Default.Unregister("PIR_SMF_UCGeometricConditionsViewModel1");
                Messenger.Default.Unregister("PIR_SSW_UCGeometricConditionsViewModel");
                Messenger.Default.Unregister("PIR_StarterBars_UCGeometricConditionsViewModel1");
                closePanel();

                // A language change reloads the current file, so the start flag is set only for a
                // real open.
                if (!isLangChange)
                {
                    Default.IsApplicationStart = true;
                }
                // Uses the preset held in fileContent before loading, for example
                // DoweledRebarPresets selects top of deck; the next step overwrites it.
                if ((DesignPresets)fileContent.Presets == DesignPresets.DoweledRebarPresets)
                {
                    Default.IsTopoftheDeckSelected = true;
                }
                else
                {
                    Default.IsTopoftheDeckSelected = false;
                }

                fileContent.Presets = _viewModel.FileOpen(path, projectContent);
                Default.FilePathName = path;

                // Decided from the preset returned by FileOpen, so the custom anchor menu follows
                // the loaded design.
                if ((DesignPresets)fileContent.Presets != DesignPresets.CustomAnchor)
                {
                    Messenger.Default.Send<bool>(false, "IsCustomAnchorMenu");
                }
                else
                {
                    Messenger.Default.Send<bool>(true, "IsCustomAnchorMenu");
                }

                // Skipped on a language change, so the reopened file is not added to the recent
                // list again and the title stays.
                if (!isLangChange)
                {
                    RecentFileList.InsertFile(fileContent);
                    TORMEREXMenuBarFilePath(new TORMEREXMenuBarFilePath { FilePath = path });

                    // Set title with new name when File Open
                    var fileInfo = new FileInfo(path);
                    setTitleWithNewName(fileInfo.Name);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors are reported here and not rethrown.
                ProjectFileOpenErrorHandler.Handle(_applicationLogger, path, ex);
                return false;
            }

        }
        #endregion
    }
}
