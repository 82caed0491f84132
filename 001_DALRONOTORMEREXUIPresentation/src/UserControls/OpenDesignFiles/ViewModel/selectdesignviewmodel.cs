/*
 * View model for the design-file picker. It holds the RecentFiles list and the SelectedFile, and
 * raises PropertyChanged whenever either is set. RecentFileContentList is rebuilt from a
 * RecentFileList created with the view model. GetPresetName turns a DesignPresets value into
 * display text.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.OpenDesignFiles.ViewModel;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.OpenDesignFiles.ViewModel
{
    public class SelectDesignViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every instance shares one repository, and each newly built view model
        /// replaces it for all.
        /// </summary>
        private static IAnalyticsRepository _analyticsRepository;
        private ObservableCollection<DesignFile> _recentFiles;
        private DesignFile _selectedFile;
        private RecentFileList _recentFileList = new RecentFileList();

        public ObservableCollection<DesignFile> RecentFiles
        {
            get => _recentFiles;
            set
            {
                // There is no equality check, so assigning the same collection still notifies
                // bindings.
                _recentFiles = value;
                OnPropertyChanged(nameof(RecentFiles));
            }
        }

        public DesignFile SelectedFile
        {
            get => _selectedFile;
            set
            {
                // Notifies on every assignment, including assigning the same file or null.
                _selectedFile = value;
                OnPropertyChanged(nameof(SelectedFile));
            }
        }

        /// <summary>
        /// Each read calls ToObservableCollection again on the current RecentFiles, so a binding
        /// gets a fresh collection per property read.
        /// </summary>
        public ObservableCollection<RecentFileContent> RecentFileContentList => _recentFileList.RecentFiles.ToObservableCollection();

        public event PropertyChangedEventHandler PropertyChanged;

        public SelectDesignViewModel(IAnalyticsRepository analyticsRepository)
        {
            _analyticsRepository = analyticsRepository;
        }

        /// <summary>
        /// Matches on the enum's name. For example, LapSplice gives "LapSplice" and returns "Lap
        /// Splice". Any name not listed, and StarterBars itself, returns "Starter Bars".
        /// </summary>
        public String GetPresetName(DesignPresets Presets)
        {
            switch(Presets.ToString())
            {
                case "StarterBars":
                    return "Starter Bars";
                case "LapSplice":
                    return "Lap Splice";
                case "ShearDowels":
                    return "Shear Dowels";
                case "SpecialMomentFrame":
                    return "Special Moment Frame";
                case "SpecialStructuralWall":
                    return "Special Structural Wall";
                case "RectangularSlab":
                    return "Rectangular Slab";
                case "SoffitOfDeckMember":
                    return "Soffit Of Deck Member";
                case "TopOfDeckMember":
                    return "Top Of Deck Member";
                case "BaseMounted":
                    return "Base Mounted";
                default:
                    return "Starter Bars";
            }
        }
        /// <summary>
        /// Setters pass nameof explicitly. CallerMemberName only fills the name when a caller omits
        /// it.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
