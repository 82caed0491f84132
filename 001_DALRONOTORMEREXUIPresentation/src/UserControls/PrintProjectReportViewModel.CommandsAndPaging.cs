using DALRONO.TORMEREX.DataAccess;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DALRONO.TORMEREX.UIPresentation.Base;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintProjectReportViewModel : LoggingViewModelBase, INotifyPropertyChanged, IDisposable
    {
        #region Public Properties

        public ICommand GenerateReportCommand { get; set; }

        public ICommand CloseButtonCommand { get; set; }

        public ICommand CheckBoxStateChanged { get; set; }

        public ICommand ButtonNextClick { get; set; }

        public ICommand ButtonDesignNextClick { get; set; }

        public ICommand ButtonCoverPrevClick { get; set; }

        public ICommand ButtonDesignPrevClick { get; set; }

        public ICommand DragCommand { get; set; }

        public ICommand FirstCommand { get; private set; }

        public ICommand PreviousCommand { get; private set; }

        public ICommand NextCommand { get; private set; }

        public ICommand LastCommand { get; private set; }

        #endregion
        #region Private Methods

        /// <summary>
        /// Intializes the commands
        /// </summary>
        void InitializeCommands()
        {
            // Log command initialization
            Logger.DebugAsync("Initializing commands for PrintProjectReport", 
                new Dictionary<string, object> { ["ViewModelType"] = this.GetType().FullName });

            CloseButtonCommand = CreateCommand(
                () => OnCloseButtonClick(), 
                () => true,
                "CloseButtonCommand");
                
            GenerateReportCommand = CreateCommand(
                () => OnGenerateReportClick(), 
                () => true,
                "GenerateReportCommand");
                
            // These commands take the raw binding parameter, so they are built with CustomCommand
            // instead of the parameterless CreateCommand wrapper.
            CheckBoxStateChanged = new CustomCommand(obj => OnCheckBoxStateChanged(obj), obj => true);
            ButtonNextClick = new CustomCommand(obj => OnButtonNextClick(obj), obj => true);
            
            ButtonDesignNextClick = CreateCommand(
                () => OnButtonDesignNextClick(),
                () => true,
                "ButtonDesignNextClick");
                
            ButtonCoverPrevClick = new CustomCommand(OnButtonCoverPrevClick, CanButtonCoverPrevClickExecute);
            ButtonDesignPrevClick = new CustomCommand(OnButtonDesignPrevClick, CanButtonDesignPrevClickExecute);
            
            DragCommand = new CustomCommand(OnDragClick, CanDrag);
            
            FirstCommand = CreateCommand(
                () => OnFirstButtonClick(),
                () => true,
                "FirstCommand");
                
            PreviousCommand = CreateCommand(
                () => OnPreviousButtonClick(),
                () => true,
                "PreviousCommand");
                
            NextCommand = CreateCommand(
                () => OnNextPageButtonClick(),
                () => true,
                "NextCommand");
                
            LastCommand = CreateCommand(
                () => OnLastPageButtonClick(),
                () => true,
                "LastCommand");
                
            // The saved project list is read from the *.tormerex files in the app settings folder,
            // so it reflects the folder at the moment the commands are initialized.
            var directoryInfo = new DirectoryInfo(Globals.Default.AppSettingsFolderPath);
            this.fileInfo = directoryInfo.GetFiles("*.tormerex");
            
            // Log command initialization complete
            Logger.DebugAsync("Commands initialized successfully", null);
        }

        /// <summary>
        /// Called when [last page button click].
        /// </summary>
        private void OnLastPageButtonClick()
        {
            Logger.DebugAsync("PrintProjectVM last page button clicked");
            // Last page start with itemCount 10: totalItems 25 gives (2-1)*10 = 10, plus 10 for
            // the remainder = 20, showing items 20 to 24. With totalItems 30 the remainder is
            // zero, so start stays 20. itemCount must not be zero, or both divisions throw.
            start = ((totalItems / itemCount) - 1) * itemCount;
            // Adds a page only when a partial page is left over, so an exact multiple does not
            // land on an empty page past the end.
            start += ((totalItems % itemCount) == 0) ? 0 : itemCount;
            RefreshProjectListPage();
        }

        /// <summary>
        /// Called when [next page button click].
        /// </summary>
        private void OnNextPageButtonClick()
        {
            Logger.DebugAsync("PrintProjectVM next page button clicked");
            // Stays on the current page when it is already the last one.
            if (start + itemCount >= totalItems)
                return;
            start += itemCount;
            RefreshProjectListPage();
        }

        /// <summary>
        /// Called when [previous button click].
        /// </summary>
        private void OnPreviousButtonClick()
        {
            Logger.DebugAsync("PrintProjectVM previous button clicked");
            // Start is kept at zero or above when this runs on the first page.
            start = Math.Max(0, start - itemCount);
            RefreshProjectListPage();
        }

        /// <summary>
        /// Called when [first button click].
        /// </summary>
        private void OnFirstButtonClick()
        {
            Logger.DebugAsync("PrintProjectVM first button clicked");
            start = 0;
            RefreshProjectListPage();
        }

        /// <summary>
        /// Refreshes the project list page.
        /// </summary>
        private void RefreshProjectListPage()
        {
            // The list is reloaded before selection is restored, so ticks made on other pages can
            // be reapplied to the newly loaded items.
            GetProjectList();
            UpdateSelectionOfPreviousFiles();
            // Start, End and TotalItems are raised again after the selection update, even though
            // GetProjectList already raised them.
            RaisePropertyChanged("Start");
            RaisePropertyChanged("End");
            RaisePropertyChanged("TotalItems");
        }

        /// <summary>
        /// Gets the project list.
        /// </summary>
        public void GetProjectList()
        {
            //Binding items to observable collection
            LoadPrintProjectFiles();
            RaisePropertyChanged("Start");
            RaisePropertyChanged("End");
            RaisePropertyChanged("TotalItems");
        }

        /// <summary>
        /// Called when [button design prev click execute].
        /// </summary>
        /// <param name="obj">The obj.</param>
        private bool CanButtonDesignPrevClickExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Called when [button design prev click].
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void OnButtonDesignPrevClick(object obj)
        {
            // Going back from the design panel returns to the cover page, not to the project list.
            ProjectSummaryPanelVisibility = Visibility.Collapsed;
            ProjectDesignPanelVisibility = Visibility.Collapsed;
            CoverPagePanelVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Called when [button cover prev click].
        /// </summary>
        /// <param name="obj">The object.</param>
        private bool CanButtonCoverPrevClickExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// Called when [button cover prev click].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnButtonCoverPrevClick(object obj)
        {
            // Going back from the cover page returns to the project summary list.
            ProjectDesignPanelVisibility = Visibility.Collapsed;
            ProjectSummaryPanelVisibility = Visibility.Visible;
            CoverPagePanelVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Called when the Next Design button is clicked
        /// </summary>
        private void OnButtonDesignNextClick()
        {
            Logger.DebugAsync("PrintProjectVM next design button clicked");
            CoverPagePanelVisibility = Visibility.Collapsed;
            ProjectSummaryPanelVisibility = Visibility.Collapsed;
            ProjectDesignPanelVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Called when [button next click].
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void OnButtonNextClick(object obj)
        {
            try
            {
                Logger.DebugAsync("PrintProjectVM next button clicked");
                // The command parameter is expected to be this view model. Any other parameter
                // makes the cast yield null, and the resulting exception is only logged, so the
                // user stays on the project list.
                if ((obj as PrintProjectReportViewModel).ProjectSummaryDetails
                    .Where(t => t.IsSelected == true).ToList().Count < 1)
                {
                    // Moving to the cover page is blocked unless at least one project is ticked.
                    WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.PrintWarning,
                        WPFMessageBoxButtons.OK);
                    return;
                }
                // Order does not matter here: all three panel visibilities are set together, so
                // exactly one panel is shown.
                ProjectDesignPanelVisibility = Visibility.Collapsed;
                ProjectSummaryPanelVisibility = Visibility.Collapsed;
                CoverPagePanelVisibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while PrintProjectVM Next button click", ex);
            }
        }

        /// <summary>
        /// Called when [check box state changed].
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void OnCheckBoxStateChanged(object obj)
        {
            Logger.DebugAsync("PrintProjectVM check box state changed");
            // The parameter must be a CheckBox with a non-null IsChecked. A three-state box in its
            // indeterminate state makes .Value throw.
            var isChecked = (obj as CheckBox).IsChecked.Value;
            // Applies the header checkbox state to every project in ProjectSummaryDetails, not
            // only to the visible page.
            foreach (var data in ProjectSummaryDetails)
                data.IsSelected = isChecked;
        }
        #endregion
    }
}
