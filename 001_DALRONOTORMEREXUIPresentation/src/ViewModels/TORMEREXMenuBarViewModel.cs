using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;

namespace DALRONO.TORMEREX.UIPresentation.ViewModels
{
    /// <summary>
    /// The menu bar's view model. Saving is RepositoryViewModel.FileSave; opening hands the file's
    /// content to StartupProjectMessageHelper, as the start screen does.
    /// </summary>
    public class TORMEREXMenuBarViewModel : RepositoryViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The hardware acceleration setting the 3D views start with; a change is kept at once.
        /// </summary>
        public bool isHardwareAccelarationChecked
        {
            get { return Properties.Settings.Default.IsHardwareAccelarationEnable; }
            set
            {
                Properties.Settings.Default.IsHardwareAccelarationEnable = value;
                Properties.Settings.Default.Save();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(isHardwareAccelarationChecked)));
            }
        }

        /// <summary>
        /// Loads the design held in content into its module and returns the design's presets.
        /// </summary>
        public DesignPresets FileOpen(string filePath, SerializedContent content)
        {
            StartupProjectMessageHelper.Instance.StartupProjectMessageValue = new StartupProjectMessageHelper().FileOpenContent(content, null, false);
            return StartupProjectMessageHelper.Instance.StartupProjectMessageValue.SelectedDesignPreset;
        }
    }
}
