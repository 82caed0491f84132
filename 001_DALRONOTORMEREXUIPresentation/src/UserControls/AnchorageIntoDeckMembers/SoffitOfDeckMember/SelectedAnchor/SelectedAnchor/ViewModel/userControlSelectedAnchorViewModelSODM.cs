/*
 * Supplies the command that opens the "AnchorsTab" calculation panel in the main window's
 * DevExpress document container, or brings it to the front if it is already open. The same named
 * tab is removed when a language-change message arrives under the PSL design preset. The tab's
 * element Name "AnchorsTab" ties these two paths together. IsEnabled is exposed for binding
 * through PropertyChanged.
 */
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using DevExpress.Xpf.Docking;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.SelectedAnchor.ViewModel
{
    public class userControlSelectedAnchorViewModelSODM : LoggingViewModelBase, INotifyPropertyChanged
    {
        private bool _isEnabled;

        /// <summary>
        /// Starting with an empty delegate means RaisePropertyChanged can invoke the event even
        /// when nothing has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public userControlSelectedAnchorViewModelSODM(IApplicationLogger applicationLogger) : base(applicationLogger)
        {
            InitializeCommands();
            // Any handler already registered under this message key and token is dropped before
            // this instance registers OnLanguageReload.
            Messenger.Default.Unregister("ChangeLanguageCalculateallRegisterSODM", "OnLanguageChange");
            Messenger.Default.Register<bool>("ChangeLanguageCalculateallRegisterSODM", new Action<bool>(OnLanguageReload), "OnLanguageChange");
        }

        private bool isLangChange = true;
        /// <summary>
        /// Acts only when the preset is PSL and the message carries true. Removing the tab means
        /// the next CalcAll click builds a fresh panel whose caption uses the current
        /// LocalizedText.AnchorsTab.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.PSL)
            {
                isLangChange = isLang;
                if (isLangChange)
                {
                    var mainWindow = Application.Current.Windows[0] as MainWindow;
                    // Matches on the element Name that OnCalcAllClick assigns to the panel, not on
                    // its localized caption.
                    var item = ((LayoutGroup)mainWindow.DocumentConatainer).Items.FirstOrDefault(p => ((FrameworkElement)p).Name == "AnchorsTab");
                    if (item != null)
                    {
                        ((LayoutGroup)mainWindow.DocumentConatainer).Remove(item);
                    }
                    // isLangChange is read only inside this method, so resetting it has no effect
                    // outside it.
                    isLangChange = false;
                }
            }
        }

        public ICommand CalcAll { get; set; }

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for SelectedAnchorViewModelSODM",
                new Dictionary<string, object> { { "ViewModelType", GetType().FullName } });

            // canExecute always returns true, so a control bound to CalcAll stays enabled.
            CalcAll = CreateCommand(
                execute: () => {
                    OnCalcAllClick();
                },
                canExecute: () => true,
                commandName: "CalcAll");

            Logger.DebugAsync("Commands initialized successfully");
        }

        private void OnCalcAllClick()
        {
            Logger.LogEvent("CalculateAll button click");
            try
            {
                Logger.DebugAsync("CalculateAll try block");
                var mainWindow = Application.Current.Windows[0] as MainWindow;
                var layoutGroup2 = (LayoutGroup)mainWindow.DocumentConatainer;
                // A non-empty list means the panel already exists, so a second copy is not added.
                var existingTabs = layoutGroup2.Items.Where(x => ((FrameworkElement)x).Name == "AnchorsTab").ToList();
                if (existingTabs.Count > 0)
                {
                    // The tab to activate is found by comparing its caption with the current
                    // LocalizedText.AnchorsTab, the same text assigned as Caption when the panel
                    // was built.
                    var activeTab = layoutGroup2.Items.FirstOrDefault(p => p.TabCaption.ToString() == LocalizedText.AnchorsTab);
                    activeTab.IsActive = true;
                }
                else
                {
                    var documentPanel = new DocumentPanel();
                    documentPanel.Caption = LocalizedText.AnchorsTab;
                    ((FrameworkElement)documentPanel).Name = "AnchorsTab";
                    documentPanel.IsActive = true;
                    documentPanel.ShowCloseButton = true;
                    documentPanel.AllowFloat = false;
                    documentPanel.FloatOnDoubleClick = false;
                    // The tab is black when inactive and amber with black text when active.
                    documentPanel.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0, 0, 0);
                    documentPanel.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                    documentPanel.Appearance.Active.Foreground = (Brush)Brushes.Black;
                    var frame = new Frame();
                    frame.BorderBrush = Brushes.Black;
                    frame.BorderThickness = new Thickness(2.0);

                    // The calculation view is resolved from the ServiceLocator and shown inside a
                    // bordered Frame.
                    frame.Content = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View.AnchorCalculate>();
                    documentPanel.Content = frame;
                    layoutGroup2.Add(documentPanel);
                }
               
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so a click that fails leaves the layout as
                // it was.
                Logger.ErrorAsync("Error while buttonCalcAll_Click", exception: ex);
            }
        }

        public bool IsEnabled
        {
            get => this._isEnabled;
            set
            {
                if (value != this._isEnabled)
                    this._isEnabled = value;
                // PropertyChanged is raised on every assignment, even when the value has not
                // changed.
                RaisePropertyChanged("IsEnabled");
            }
        }
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
