/*
 * Drives an anchor gallery. On load it sizes the gallery from the main window, a search box
 * filters items by the start of each anchor's family name, and a side menu scrolls the gallery to
 * a group. Two buttons on each item open that anchor's technical literature or approval report as
 * a tab in the main window's document container. Both take the same path: button to GalleryItem to
 * AnchorModel. A resolver then builds a relative PDF path from the model, design method and
 * culture, which is appended to the application folder and opened in a PDF viewer, or in a
 * WebBrowser if that throws.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.DocumentViewer;
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.PDFViewer;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor
{
    public partial class userControlAnchorGallery : UserControl
    {
      /// <summary>
      /// Resolved once in the constructor; every handler's catch block reports through it, so it
      /// must be set before any event fires.
      /// </summary>
      private readonly IApplicationLogger logger;
        double _actualGalleryHeight;
        /// <summary>
        /// The setter stores 80 percent of what is assigned, so the getter never returns the
        /// assigned value: assigning 1000 stores and returns 800.
        /// </summary>
        public double ActualGalleryHeight
        {
            get => _actualGalleryHeight;
            set
            {
                _actualGalleryHeight = (value * (80d / 100)); 
                RaisePropertyChanged("ActualGalleryHeight");
            }
        }
        double _actualGalleryWidth;

        public userControlAnchorGallery()
        {
            InitializeComponent();

            // Get logger service using Service Locator
            logger = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<IApplicationLogger>();
        }

        /// <summary>
        /// The setter stores half of what is assigned: assigning 600 makes the getter return 300.
        /// </summary>
        public double ActualGalleryWidth
        {
            get => _actualGalleryWidth;
            set
            {
                _actualGalleryWidth = value / 2;
                RaisePropertyChanged("ActualGalleryWidth");
            }
        }

        /// <summary>
        /// Clears the search text, then caps the heights from the main window's content panel. The
        /// cast throws if that content is not a Panel.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Searchbar.Clear();
            // The value of a property assignment in C# is the right-hand value, not the getter
            // result. With a content height of 1000, MainView.MaxHeight becomes 1000 while
            // ActualGalleryHeight stores 800.
            MainView.MaxHeight = ActualGalleryHeight = ((Panel)Application.Current.MainWindow.Content).ActualHeight;
            // Reads the scaled value back, so the gallery is capped at 80 percent of the height
            // MainView gets (800 in the example above).
            galleryPIR.MaxHeight = ActualGalleryHeight;
            logger.InfoAsync("userControlAnchorGallery Loaded");
        }

        /// <summary>
        /// Maps a menu click to a gallery group by position. This relies on the menu's first group
        /// listing its items in the same order as galleryPIR's groups.
        /// </summary>
        private void GalleryMenu_ItemClick(object sender, GalleryItemEventArgs e)
        {
            // IndexOf gives -1 when the clicked item is not in the menu's first group.
            var actualIndex = galleryMenu.Gallery.Groups[0].Items.IndexOf(e.Item);
            galleryPIR.ScrollToGroupByIndex(actualIndex);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies only handlers attached to this class's PropertyChanged event; with none
        /// attached it does nothing.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Searchbar_LostFocus(object sender, RoutedEventArgs e)
        {
            GallerySearchFilter();
        }

        /// <summary>
        /// Rebuilds item, group and no-result visibility from the current search text; it runs on
        /// text change, lost focus and the search button.
        /// </summary>
        private void GallerySearchFilter()
        {
            try
            {
                // Declared outside the loops, so an item whose DataContext is null is tested
                // against the previous item's model. If no model has been seen yet and the keyword
                // is not empty, the null access is caught below and logged.
                AnchorModel items = null;
                string keyword = Searchbar.Text.ToLower();
                bool keywordIsEmpty(string key) => string.IsNullOrEmpty(key);

                foreach (GalleryItemGroup groupItems in this.galleryItemsPIR.Groups)
                {
                    foreach (GalleryItem item in groupItems.Items)
                    {
                        if (item.DataContext != null)
                        {
                            items = ((AnchorModel)item.DataContext);
                        }
                        // An empty keyword shows every item. Otherwise it is a case-insensitive
                        // prefix match: keyword "ab" shows "ABC-1" but hides "XAB".
                        item.IsVisible = keywordIsEmpty(keyword) || items.AnchorFamilyName.ToString().ToLower().StartsWith(keyword);
                    }
                    // A group stays visible only while at least one of its items is visible.
                    groupItems.IsVisible = groupItems.Items.Any(x => x.IsVisible); // It will check at least one item is containing with particular alpahabet
                }

                // No result Visibility
                bool noElementsVisible = this.galleryItemsPIR.Groups.All(v => !v.IsVisible); // It will check all the items are not visible
                // Hidden keeps the message's layout space. With no groups at all, All returns true
                // and the message shows.
                Noresulttext.Visibility = noElementsVisible ? Visibility.Visible : Visibility.Hidden;
            }
            catch (Exception ex)
            {
                // An exception here stops the loops midway, leaving earlier items updated and
                // later ones as they were.
                logger.ErrorAsync("Error in processing GallerySearchFilter", ex);
            }
        }
        /// <summary>
        /// Opens the anchor's technical literature in a new tab, unless a tab with the same caption
        /// already exists. In that case nothing happens and the existing tab is not activated.
        /// </summary>
        private void TechnicalLiterature_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If the sender is not a Button or its DataContext is not a GalleryItem, dt is
                // null and the next line throws into the outer catch.
                var dt = (sender as Button)?.DataContext as GalleryItem;
                AnchorModel items = (AnchorModel)dt.DataContext;
                var appPath = string.Empty;
                appPath = Utilities.GetApplicationFolder();
                var filePath = string.Empty;
                if (items is not null)
                {
                    // Assumes the application's first window is the MainWindow that owns
                    // DocumentConatainer.
                    MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
                    string panelName = "Technical Literature_" + items.AnchorFamilyName;
                    logger.DebugAsync("PIR: Initializing to open the file from AnchorGallery", new Dictionary<string, object>
                    {
                        ["AnchorFamilyName"] = items.AnchorFamilyName,
                        ["BrandId"] = items.AnchorBrandId,
                        ["ApprovalReport"] = items.ApprovalReportNumber
                    });
                    // Check if a document with the same name is already open
                    if (mainWindow.DocumentConatainer.Items.Where(x => x.ActualCaption == panelName).ToList().Count <= 0)
                    {
                        string pdfRelativePath = null;
                        // Only brands 1 and 2 get a tab; for any other brand the click does
                        // nothing.
                        if (items.AnchorBrandId == 1 || items.AnchorBrandId == 2)
                        {
                            if (items.ApprovalReportNumber != null)
                            {
                                logger.DebugAsync("PIR: Selected design method for TechnicalLiterature", new Dictionary<string, object>
                                {
                                    ["SelectedDesignMethod"] = Globals.Default.SelectedDesignMethod.Value
                                });
                                // With a report number, the path depends on the report number, the
                                // selected design method, the family ID and the current culture.
                                pdfRelativePath = AnchorDocumentPathResolver.GetTechnicalLiteratureRelativePath(items.ApprovalReportNumber, Globals.Default.SelectedDesignMethod.Value, items.AnchorFamilyID, Globals.Default.CurrentCulture.ToString());
                            }
                            else
                            {
                                // Without a report number, only family 15 gets a path; other
                                // families leave filePath empty.
                                if (items.AnchorFamilyID == 15)
                                {
                                    pdfRelativePath = AnchorDocumentPathResolver.GetDdiTechnicalLiteratureRelativePath(Globals.Default.CurrentCulture.ToString());
                                }
                            }
                            // Prepends the application folder to the relative path. A blank result
                            // leaves filePath as an empty string.
                            if (!string.IsNullOrWhiteSpace(pdfRelativePath))
                            {
                                filePath = appPath + pdfRelativePath;
                            }

                            logger.InfoAsync("PIR: TechnicalLiterature: Creating document panel", new Dictionary<string, object> { ["AnchorFamilyName"] = items.AnchorFamilyName });

                            //Create a custom document
                            DocumentPanel newDocA = new DocumentPanel();
                            newDocA.Caption = "Technical Literature_" + items.AnchorFamilyName;
                            // Every such panel gets the same Name; only the caption, which the
                            // duplicate check uses, tells them apart.
                            newDocA.Name = "TechnicalLiterature";
                            newDocA.IsActive = true;
                            newDocA.ShowCloseButton = true;
                            newDocA.AllowFloat = false;
                            newDocA.FloatOnDoubleClick = false;

                            // Inactive tabs are black; the active tab uses RGB(254, 189, 23) with
                            // black text.
                            newDocA.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
                            newDocA.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
                            newDocA.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;

                            Frame frame = new Frame();
                            frame.BorderBrush = System.Windows.Media.Brushes.Black;
                            frame.BorderThickness = new Thickness(2);
                            try
                            {
                                PDFDocumentViewer _tlControl = new PDFDocumentViewer();
                                // If the viewer throws, the catch below replaces it with a
                                // WebBrowser showing the same path.
                                _tlControl.pdfViewer.OpenDocument(filePath);
                                frame.Content = _tlControl;
                                logger.DebugAsync("PIR TechnicalLiterature: PDF loaded successfully into PDFDocumentViewer.");
                            }
                            catch (Exception ex)
                            {
                                logger.ErrorAsync("Error while open TechnicalLiterature Notes.pdf", ex);
                                // Fallback to WebBrowser if PDF fails to load
                                WebBrowser ObjWebBrowser = new WebBrowser();
                                // With an empty filePath, new Uri throws. The outer catch then
                                // logs it and no panel is added.
                                ObjWebBrowser.Navigate(new Uri(filePath));
                                frame.Content = ObjWebBrowser;
                            }
                            newDocA.Content = frame;
                            // Adding the panel shows it as a tab; IsActive was set above so it
                            // opens selected.
                            mainWindow.DocumentConatainer.Add(newDocA);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in TechnicalLiterature Notes Click", ex);
            }
        }

        /// <summary>
        /// Opens the anchor's approval report in a new tab, with the same duplicate check, path
        /// resolution and viewer fallback as the technical-literature handler.
        /// </summary>
        private void ApprovalReport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var buttonSender = sender as Button;
                // A null sender or a DataContext that is not a GalleryItem throws here or on the
                // next line, and the outer catch logs it.
                var dt = buttonSender.DataContext as GalleryItem;
                AnchorModel items = (AnchorModel)dt.DataContext;
                var appPath = string.Empty;
                appPath = Utilities.GetApplicationFolder();
                var filePath = string.Empty;
                if (items is not null)
                {
                    logger.InfoAsync("PIR: Initializing to ApprovalReport the file from AnchorGallery", new Dictionary<string, object>
                    {
                        ["AnchorFamilyName"] = items.AnchorFamilyName,
                        ["BrandId"] = items.AnchorBrandId,
                        ["ApprovalReport"] = items.ApprovalReportNumber
                    });
                    MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
                    // Check if a document with the same name is already open
                    if (mainWindow.DocumentConatainer.Items.Where(x => x.ActualCaption == "Approval Report_" + items.AnchorFamilyName).ToList().Count <= 0)
                    {
                        string pdfRelativePath = null;
                        if (items.AnchorBrandId == 1 || items.AnchorBrandId == 2)
                        {
                            if (items.ApprovalReportNumber != null)
                            {
                                logger.DebugAsync("PIR: Selected design method for ApprovalReport", new Dictionary<string, object>
                                {
                                    ["SelectedDesignMethod"] = Globals.Default.SelectedDesignMethod.Value
                                });
                                pdfRelativePath = AnchorDocumentPathResolver.GetApprovalReportRelativePath(items.ApprovalReportNumber, Globals.Default.SelectedDesignMethod.Value, items.AnchorFamilyID, Globals.Default.CurrentCulture.ToString());
                            }
                            else
                            {
                                if (items.AnchorFamilyID == 15)
                                {
                                    pdfRelativePath = AnchorDocumentPathResolver.GetDdiApprovalReportRelativePath(Globals.Default.CurrentCulture.ToString());
                                }
                            }
                            if (!string.IsNullOrWhiteSpace(pdfRelativePath))
                            {
                                filePath = appPath + pdfRelativePath;
                            }
                        }

                        // Unlike the technical-literature handler, a panel is built for every
                        // brand. For brands other than 1 and 2, filePath stays empty, so opening
                        // fails and the fallback Uri throws before the panel is added.
                        logger.InfoAsync("PIR ApprovalReport: Creating document panel", new Dictionary<string, object> { ["AnchorFamilyName"] = items.AnchorFamilyName });

                        //Create a custom document
                        DocumentPanel newDocA = new DocumentPanel();
                        newDocA.Caption = "Approval Report_" + items.AnchorFamilyName;
                        newDocA.Name = "ApprovalReport";
                        newDocA.IsActive = true;
                        newDocA.ShowCloseButton = true;
                        newDocA.AllowFloat = false;
                        newDocA.FloatOnDoubleClick = false;

                        newDocA.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
                        newDocA.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
                        newDocA.Appearance.Active.Foreground = System.Windows.Media.Brushes.Black;

                        Frame frame = new Frame();
                        frame.BorderBrush = System.Windows.Media.Brushes.Black;
                        frame.BorderThickness = new Thickness(2);
                        try
                        {
                            PDFDocumentViewer _approvalReport = new PDFDocumentViewer();
                            _approvalReport.pdfViewer.OpenDocument(filePath);
                            frame.Content = _approvalReport;
                            logger.DebugAsync("ApprovalReport: PDF loaded successfully into PDFDocumentViewer");
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorAsync("Error while open Approvalreport.pdf", ex);
                            // Fallback to WebBrowser if PDF fails to load
                            WebBrowser ObjWebBrowser = new WebBrowser();
                            // An empty or relative filePath makes the Uri constructor throw, which
                            // the outer catch logs.
                            ObjWebBrowser.Navigate(new Uri(filePath));
                            frame.Content = ObjWebBrowser;
                        }
                        newDocA.Content = frame;
                        mainWindow.DocumentConatainer.Add(newDocA);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorAsync("Error in Approvalreport Click event", ex);
            }
        }

        /// <summary>
        /// Runs the same filter as typing, for the explicit search button.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            GallerySearchFilter();
        }

        /// <summary>
        /// Despite its name it takes TextChangedEventArgs, so the filter reruns on each change to
        /// the search text.
        /// </summary>
        private void Searchbar_KeyDown(object sender, TextChangedEventArgs e)
        {
            GallerySearchFilter();
        }

        private void DiscontinuedText_Loaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            // The localized text is read when the block loads, so a later culture change does not
            // update blocks already loaded.
            textBlock.Text = LocalizedText.Discontinued;
        }

        private void NewText_Loaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            textBlock.Text = LocalizedText.New;
            // French gets 6.5 instead of 8 for the "new" label.
            textBlock.FontSize = (Globals.Default.CurrentCulture != Cultures.French) ? 8 : 6.5;
        }

        private void ApprovalReport_Loaded(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // The tooltip is set on load, in the culture current at that moment.
            button.ToolTip = LocalizedText.ApprovalReport;
        }

        private void TechnicalLiterature_Loaded(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // Like the approval report button, the tooltip is fixed at load time.
            button.ToolTip = LocalizedText.TechLiterature;
        }

    }

}
