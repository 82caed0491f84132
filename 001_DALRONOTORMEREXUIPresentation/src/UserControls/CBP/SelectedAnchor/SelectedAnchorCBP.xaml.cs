/*
 * Backs the selected-anchor panel with a bindable view model. Its CalcAll command looks through
 * the main window's document container for the anchors tab. If the tab exists, the command
 * activates it. If not, it builds a closable, non-floating document panel that hosts the
 * AnchorCalculate view in a bordered frame and adds it to the container. IsEnabled and
 * ShowSelectedRegion report every assignment through PropertyChanged, which setCustomAnchorEnable
 * drives for the region's visibility.
 */
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DALRONO.TORMEREX.Logging.Interfaces;
using Microsoft.Extensions.Logging;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.SelectedAnchor
{
    public class userControlSelectedAnchorViewModelCBP : LoggingViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isEnabled;

        private Visibility _showSelectedRegion;

        /// <summary>
        /// The event starts with an empty handler, so RaisePropertyChanged can invoke it directly
        /// without checking for null subscribers.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = (a, b) => { };

        public userControlSelectedAnchorViewModelCBP(IApplicationLogger logger)
            : base(logger)
        {
            // CalcAll is created here in the constructor, so it already exists when bindings first
            // read it.
            InitializeCommands();
        }

        /// <summary>
        /// The flag is inverted: true collapses the selected region and false makes it visible.
        /// </summary>
        private void setCustomAnchorEnable(bool obj)
        {
            if (obj)
            {
                ShowSelectedRegion = Visibility.Collapsed;
            }
            else
            {
                ShowSelectedRegion = Visibility.Visible;
            }
        }

        #region Calculate All

        public System.Windows.Input.ICommand CalcAll { get; set; }

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for SelectedAnchorCBP", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });
            
            // The can-execute delegate always returns true, so the bound button is never disabled
            // by the command.
            CalcAll = CreateCommand(() => OnCalcAllClick(), () => true, nameof(CalcAll));
            
            Logger.DebugAsync("Commands initialized successfully");
        }

        /// <summary>
        /// OnCalcAllClick
        /// </summary>
        private void OnCalcAllClick()
        {
            Logger.LogEvent("CalculateAll button click");
            
            try
            {
                Logger.DebugAsync("CalculateAll try block");
                
                // The host is taken as the first entry in the application's window list; the
                // document container lookups below assume that entry is a MainWindow.
                MainWindow currentElement = Application.Current.Windows[0] as MainWindow;

                // Check if it is already exist
                if (((LayoutGroup)currentElement.DocumentConatainer).Items.Where(x => x.Name == LocalizedText.AnchorsTab).ToList().Count > 0)
                {
                    // Set Page Already Exist
                    ((LayoutGroup)currentElement.DocumentConatainer).Items.Where(p => p.TabCaption.ToString() == LocalizedText.AnchorsTab).FirstOrDefault().IsActive = true;
                }
                else
                {
                    // Create a new Page 
                    DocumentPanel newPage = new DocumentPanel();
                    // Caption and Name get the same localized text because the existence check
                    // matches on Name while the activation branch matches on TabCaption.
                    newPage.Caption = LocalizedText.AnchorsTab;
                    newPage.Name = LocalizedText.AnchorsTab;
                    newPage.IsActive = true;
                    newPage.ShowCloseButton = true;
                    newPage.AllowFloat = false;
                    newPage.FloatOnDoubleClick = false;
                    // Inactive tabs are black, and the active tab is yellow-orange (254,189,23)
                    // with black text.
                    newPage.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0, 0, 0);
                    newPage.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                    newPage.Appearance.Active.Foreground = Brushes.Black;

                    // create a new content
                    AnchorCalculate _anchorCalculate = ServiceLocator.GetRequiredService<AnchorCalculate>();

                    // The frame wraps the AnchorCalculate view taken from the service locator and
                    // draws a 2-pixel black border around it.
                    Frame frame = new Frame();
                    frame.BorderBrush = Brushes.Black;
                    frame.BorderThickness = new Thickness(2);
                    frame.Content = _anchorCalculate;

                    newPage.Content = frame;

                    // Insert to Document Container
                    ((LayoutGroup)currentElement.DocumentConatainer).Add(newPage);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so a failed click does not propagate to
                // the UI.
                Logger.ErrorAsync("Error while buttonCalcAll_Click", ex);
            }
        }
        #endregion


        #region Single Inputs
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (value != _isEnabled)
                {
                    _isEnabled = value;
                }
                // PropertyChanged fires even when the value is unchanged, so bindings refresh on
                // every assignment.
                this.RaisePropertyChanged("IsEnabled");
            }
        }

        public Visibility ShowSelectedRegion
        {
            get { return _showSelectedRegion; }
            set
            {
                if (value != _showSelectedRegion)
                {
                    _showSelectedRegion = value;
                }
                // Like IsEnabled, this notifies on every set, including repeated Collapsed or
                // Visible values.
                this.RaisePropertyChanged("ShowSelectedRegion");
            }
        }
        #endregion
        /// <summary>
        /// Auslösen von ProprtyChanged Event
        /// </summary>
        /// <param name="propertyName"></param>
        private void RaisePropertyChanged(string propertyName)
        {
            // This is safe to call with no subscribers, because the event always holds at least
            // the empty initial handler.
            PropertyChanged(this,
                 new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }


    }
}
