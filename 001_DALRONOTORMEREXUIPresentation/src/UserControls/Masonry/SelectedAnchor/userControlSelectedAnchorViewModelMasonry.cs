/*
 * Backs the selected-anchor masonry panel with a CalcAll command and two bindable properties,
 * IsEnabled and ShowSelectedRegion, that notify the view through PropertyChanged. The constructor
 * builds the command. The command opens the anchors tab in the main window's document container,
 * either activating an existing tab or creating a docked panel that hosts the AnchorCalculate view
 * from the service locator. Failures on that path are logged rather than rethrown. A private
 * helper sets the selected region's visibility to the opposite of a custom-anchor flag.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor
{
    public class userControlSelectedAnchorViewModelMasonry : LoggingViewModelBase, INotifyPropertyChanged
    {
        private bool _isEnabled;
        /// <summary>
        /// Starts visible; setCustomAnchorEnable collapses it when passed true.
        /// </summary>
        private Visibility _showSelectedRegion = Visibility.Visible;

        /// <summary>
        /// Given an empty handler so RaisePropertyChanged can invoke it without a null check, even
        /// before any view subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (a, b) => { };

        public userControlSelectedAnchorViewModelMasonry(IApplicationLogger logger) : base(logger)
        {
            this.InitializeCommands();
        }

        /// <summary>
        /// Maps the flag inversely to visibility: true collapses the selected region, false shows
        /// it again.
        /// </summary>
        private void setCustomAnchorEnable(bool obj)
        {
            if (obj)
            {
                this.ShowSelectedRegion = Visibility.Collapsed;
            }
            else
            {
                this.ShowSelectedRegion = Visibility.Visible;
            }
        }

        public ICommand CalcAll { get; set; }

        /// <summary>
        /// Called from the constructor, so CalcAll is assigned before any view binds to it; its
        /// can-execute predicate always returns true.
        /// </summary>
        private void InitializeCommands()
        {
            this.Logger.DebugAsync("Initializing commands for SelectedAnchorMasonry", new Dictionary<string, object>
            {
                ["ViewModelType"] = this.GetType().FullName
            });

            this.CalcAll = CreateCommand(() => { OnCalcAllClick(); }, () => true, "CalcAll");

            this.Logger.DebugAsync("Commands initialized successfully");
        }

        private void OnCalcAllClick()
        {
            Logger.LogEvent("CalculateAll button click");
            try
            {
                this.Logger.DebugAsync("CalculateAll try block");
                // Takes the first window in the application's window list as the MainWindow that
                // owns the document container.
                var mainWindo = Application.Current.Windows[0] as MainWindow;
                // Finds an existing anchors tab by comparing each item's element Name with the
                // localized tab text.
                var docWind = mainWindo.DocumentConatainer.Items.Where(x => (x as FrameworkElement).Name == DataAccess.Helper.LocalizedTexts.LocalizedText.AnchorsTab).ToList();
                if (docWind?.Count > 0)
                {
                    // The tab is looked up again by caption, which works because the else branch
                    // gives Name and Caption the same localized text.
                    var pnl = mainWindo.DocumentConatainer.Items.FirstOrDefault(p =>
                                p.TabCaption.ToString() ==
                                DataAccess.Helper.LocalizedTexts.LocalizedText.AnchorsTab);
                    pnl.IsActive = true;
                }
                else
                {
                    // No anchors tab exists yet, so build a closable panel that cannot float, with
                    // its own inactive and active tab colors.
                    DevExpress.Xpf.Docking.DocumentPanel pnl = new DevExpress.Xpf.Docking.DocumentPanel();
                    pnl.Caption = DataAccess.Helper.LocalizedTexts.LocalizedText.AnchorsTab;
                    pnl.Name = DataAccess.Helper.LocalizedTexts.LocalizedText.AnchorsTab;
                    pnl.IsActive = true;
                    pnl.ShowCloseButton = true;
                    pnl.AllowFloat = false;
                    pnl.FloatOnDoubleClick = false;
                    pnl.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
                    pnl.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                    pnl.Appearance.Active.Foreground = Brushes.Black;
                    // The AnchorCalculate view is wrapped in a Frame with a 2-pixel black border
                    // before it becomes the panel content.
                    Frame wiundowframe = new Frame
                    {
                        BorderBrush = Brushes.Black,
                        BorderThickness = new Thickness(2)
                    };
                    wiundowframe.Content = ServiceLocator.GetRequiredService<UserControls.AnchorCalculateAll.View.AnchorCalculate>();
                    pnl.Content = wiundowframe;
                    mainWindo.DocumentConatainer.Add(pnl);
                }
            }
            catch (Exception ex)
            {
                // Any failure while finding or building the tab is logged here, so the exception
                // does not leave the click handler.
                this.Logger.ErrorAsync("Error while buttonCalcAll_Click", ex);
            }
        }


        public bool IsEnabled
        {
            get { return this._isEnabled; }
            set
            {
                if (value != this._isEnabled)
                {
                    this._isEnabled = value;
                }
                // Notification is raised on every set, even when the value did not change.
                RaisePropertyChanged("IsEnabled");
            }
        }

        public Visibility ShowSelectedRegion
        {
            get { return this._showSelectedRegion; }
            set
            {
                if (value != this._showSelectedRegion)
                {
                    this._showSelectedRegion = value;
                }
                RaisePropertyChanged("ShowSelectedRegion");
            }
        }

        #region INotifyPropertyChanged Members

        private void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion // INotifyPropertyChanged Members
    }
}
