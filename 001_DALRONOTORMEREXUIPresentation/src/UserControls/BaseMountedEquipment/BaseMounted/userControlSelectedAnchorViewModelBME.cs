/*
 * Backs the selected-anchor view for base-mounted equipment with a CalcAll command and an
 * IsEnabled flag. CalcAll focuses the "AnchorsTab" document panel in the main window, or creates
 * it with an AnchorCalculate view when it is absent. The constructor subscribes OnLanguageReload
 * to a language-change message. Under the BaseMountedEquipment preset that handler removes the
 * Anchors tab, so the next CalcAll rebuilds it with the caption in the current language.
 */
using DevExpress.Xpf.Core;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Logging.Interfaces;
using DevExpress.Xpf.Docking;
using System.Windows.Controls;
using System.Windows.Media;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted
{
    public class userControlSelectedAnchorViewModelBME : LoggingViewModelBase, INotifyPropertyChanged
    {
        #region Constructor
        public userControlSelectedAnchorViewModelBME(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
            // Unregistering under the same name and key before registering keeps a later instance
            // from stacking a second language handler on an earlier one.
            Messenger.Default.Unregister("ChangeLanguageCalculateallRegisterBME", "OnLanguageChange");
            Messenger.Default.Register<bool>("ChangeLanguageCalculateallRegisterBME", OnLanguageReload, "OnLanguageChange");
        }
        /// <summary>
        /// Used only inside OnLanguageReload and reset to false once the tab has been handled.
        /// </summary>
        private bool isLangChange = true;
        #endregion

        #region events
        /// <summary>
        /// The empty delegate keeps PropertyChanged non-null, so RaisePropertyChanged can invoke it
        /// without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Does nothing unless the preset is BaseMountedEquipment and the message carries true.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
            {
                isLangChange = isLang;
                if (isLangChange)
                {
                    // The first application window is taken as the MainWindow that owns
                    // DocumentConatainer.
                    MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
                    var tabControlName = mainWindow!.DocumentConatainer?.Items.FirstOrDefault(p => p.Name == "AnchorsTab");
                    if (tabControlName != null)
                    {
                        mainWindow.DocumentConatainer.Remove(tabControlName);
                    }
                    isLangChange = false;
                }
            }
        }
        #endregion

        #region Initialize Commands
        public ICommand CalcAll { get; set; }
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for SelectedAnchorBME", new Dictionary<string, object> { { "ViewModelType", GetType().FullName! } });
            // The can-execute delegate always returns true, so the command never disables its
            // button.
            CalcAll = CreateCommand(() => { OnCalcAllClick(); }, () => true, nameof(CalcAll));
            Logger.DebugAsync("Commands initialized successfully");
        }
        #endregion
        #region Command Implementation

        private void OnCalcAllClick()
        {
            Logger.LogEvent("CalculateAll button click", null);

            try
            {
                Logger.DebugAsync($"CalculateAll try block");
                MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
                // The existing tab is detected by its Name but then fetched by caption. The
                // caption matches LocalizedText.AnchorsTab because a language change removes the
                // tab and a new one is created with the current text.
                var tabControlName = mainWindow!.DocumentConatainer?.Items.Where(x=>x.Name== "AnchorsTab").ToList();
                if (tabControlName.Count> 0)
                {
                    var tabControl = mainWindow!.DocumentConatainer?.Items.FirstOrDefault(p => p.TabCaption.ToString() == LocalizedText.AnchorsTab);
                    tabControl.IsActive = true;
                }
                else
                {
                    // The panel can be closed but cannot float, not even by double-clicking its
                    // tab.
                    DocumentPanel AncorCalculate = new()
                    {
                        Caption = LocalizedText.AnchorsTab,
                        Name = "AnchorsTab",
                        IsActive = true,
                        ShowCloseButton = true,
                        AllowFloat = false,
                        FloatOnDoubleClick = false
                    };
                    // The tab background is black when inactive and uses the given RGB colour with
                    // black text when active.
                    AncorCalculate.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0, 0, 0);
                    AncorCalculate.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                    AncorCalculate.Appearance.Active.Foreground = Brushes.Black;

                    Frame frame = new Frame();
                    frame.BorderBrush = Brushes.Black;
                    frame.BorderThickness = new Thickness(2);
                    // The AnchorCalculate view is resolved per new tab and wrapped in a Frame with
                    // a 2-pixel black border.
                    frame.Content = ServiceLocator.GetRequiredService<AnchorCalculate>();
                    AncorCalculate.Content = frame;
                    mainWindow!.DocumentConatainer?.Add(AncorCalculate);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so a click that fails leaves the window
                // unchanged.
                Logger.ErrorAsync("Error while buttonCalcAll_Click", ex);
            }
        }
        #endregion

        #region Properties
        private bool _isEnabled;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {

                // The field changes only on a new value, but the notification is raised on every
                // set, including equal values.
                if (value != _isEnabled)
                {
                    _isEnabled = value;

                }
                RaisePropertyChanged("IsEnabled");
            }

        }
        #endregion
        #region Raise Property Changed Event
        /// <summary>
        /// Raise Property Changed Event
        /// </summary>
        /// <param name="propertyName">Property Name as string</param>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }


}
