/*
 * Opens, focuses and removes the anchors document tab in the main window's document container,
 * driven by a bound command and by two messenger subscriptions. The CalcAll command either brings
 * an existing panel named "AnchorsTab" to the front or builds a new panel hosting the
 * AnchorCalculate view resolved from the service locator. A language-change message carrying true
 * and any close message both remove that panel, so the next CalcAll click builds it again with the
 * current localized caption. Each path takes the application's first window as the main window and
 * looks the panel up by that fixed name.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public class CalcAllUserControlViewModel : LoggingViewModelBase
    {
        /// <summary>
        /// Set from the language message and cleared again once the panel has been removed; it is
        /// read only inside OnLanguageReload.
        /// </summary>
        private bool isLangChange;

        /// <summary>
        /// Commands are built before the subscriptions, so CalcAll exists even if a messenger call
        /// throws; such an exception is logged and the instance is left without the later
        /// subscriptions.
        /// </summary>
        public CalcAllUserControlViewModel(IApplicationLogger logger)
            : base(logger)
        {
            try
            {
                InitializeCommands();
                // Subscribe for  messages. 
                Messenger.Default.Unregister("ChangeLanguageCalculateallRegister", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageCalculateallRegister", OnLanguageReload, "OnLanguageChange");

                Messenger.Default.Unregister("CalcAllUserControlViewModel", "CloseAnchorTree");
                // A CloseAnchorTree message is routed to ClosePanel, which removes the anchors
                // panel without the true check that the language handler makes.
                Messenger.Default.Register<bool>("CalcAllUserControlViewModel", ClosePanel, "CloseAnchorTree");
            }
            catch (Exception ex)
            {

                logger.ErrorAsync("Error occured in CalcAllUserControlViewModel Constructor : ", ex);
            }
        }

        /// <summary>
        /// Only a true payload acts: removing the anchors panel means the next CalcAll click
        /// creates it again and so reads LocalizedText.AnchorsTab afresh; false leaves the layout
        /// alone.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                isLangChange = isLang;
                if (isLangChange)
                {
                    // Precondition: the application's first window is the MainWindow that holds
                    // the document container.
                    MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;

                    var ancTab = ((LayoutGroup)mainWindow.DocumentConatainer).Items.FirstOrDefault(p => p.Name == "AnchorsTab");
                    if (ancTab != null)
                    {
                        ((LayoutGroup)mainWindow.DocumentConatainer).Remove(ancTab);
                    }
                    isLangChange = false;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in OnLanguageReload : ", ex);
            }
        }
        /// <summary>
        /// Bound from the view and created in InitializeCommands.
        /// </summary>
        public ICommand CalcAll { get; set; }

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for CalcAllUserControl", new Dictionary<string, object>
                    {
                        { "ViewModelType", this.GetType().FullName }
                    });

            // The can-execute delegate returns true, so this command never disables its button.
            CalcAll = CreateCommand(() =>
            {
                OnCalcAllClick();
            }, () => true, "CalcAll");

            Logger.DebugAsync("Commands initialized successfully");
        }

        /// <summary>
        /// Reuses an existing anchors panel when one is present and otherwise creates it, so this
        /// path adds at most one panel named AnchorsTab.
        /// </summary>
        private void OnCalcAllClick()
        {
            Logger.LogEvent("CalculateAll button click");

            try
            {
                Logger.DebugAsync("CalculateAll try block");
                MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
                // Presence is tested by the name AnchorsTab, while the panel to activate is picked
                // by its localized caption; an existing panel is activated, not rebuilt.
                if (((LayoutGroup)mainWindow.DocumentConatainer).Items.Where(x => x.Name == "AnchorsTab").ToList().Count > 0)
                {
                    ((LayoutGroup)mainWindow.DocumentConatainer).Items.FirstOrDefault(p => p.TabCaption.ToString() == LocalizedText.AnchorsTab).IsActive = true;
                    return;
                }
                else
                {

                    DocumentPanel anchorsTab = new DocumentPanel();

                    anchorsTab.Caption = LocalizedText.AnchorsTab;
                    // This name is the key that the check above, OnLanguageReload and ClosePanel
                    // search for, so it must stay in step with them.
                    anchorsTab.Name = "AnchorsTab";
                    anchorsTab.IsActive = true;
                    anchorsTab.ShowCloseButton = true;
                    // Floating is turned off both directly and by double-click, so the panel stays
                    // docked in the container.
                    anchorsTab.AllowFloat = false;
                    anchorsTab.FloatOnDoubleClick = false;
                    anchorsTab.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0, 0, 0);
                    anchorsTab.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                    anchorsTab.Appearance.Active.Foreground = Brushes.Black;
                    Frame frame = new Frame();
                    frame.BorderBrush = Brushes.Black;
                    frame.BorderThickness = new Thickness(2);
                    // The AnchorCalculate view comes from the service locator and is wrapped in a
                    // bordered Frame that becomes the panel's content.
                    var _anchor = ServiceLocator.GetRequiredService<AnchorCalculate>();
                    frame.Content = _anchor;
                    anchorsTab.Content = frame;
                    ((LayoutGroup)mainWindow.DocumentConatainer).Add(anchorsTab);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in OnCalcAllClick : ", ex);
            }
        }

        /// <summary>
        /// Removes only a DocumentPanel named AnchorsTab; when none is open nothing changes.
        /// </summary>
        private void ClosePanel(bool closeTab)
        {
            MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
            var anchorTab = ((LayoutGroup)mainWindow.DocumentConatainer).Items.OfType<DocumentPanel>().FirstOrDefault(x => x.Name == "AnchorsTab");
            if (anchorTab != null)
            {
                ((LayoutGroup)mainWindow.DocumentConatainer).Remove(anchorTab);
            }
        }


    }
}
