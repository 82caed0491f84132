/*
 * Shows a searchable gallery of anchor families, with a side menu that scrolls to a group and
 * per-item buttons that open technical literature or approval report documents as tabs in the main
 * window's document container. On load the search text is cleared and the height limits are taken
 * from the main window's content panel. Typing in the search bar or pressing the search button
 * runs GallerySearchFilter, which sets item and group visibility from the family name and shows a
 * no-result text when nothing is visible. The two document handlers read the anchor record
 * dynamically from the item's data context, skip families whose tab is already open, resolve a
 * relative path through AnchorDocumentPathResolver and host the file in a PDF viewer, falling back
 * to a web browser. Small Loaded handlers fill badge texts and tooltips from LocalizedText.
 */
#pragma warning disable CS8602 // Dereference of a possibly null reference.

using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DALRONO.TORMEREX.Shared;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using System.ComponentModel;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorGallery
{
    public partial class AnchorGallery : UserControl
    {
        /// <summary>
        /// Resolved once in the constructor and shared by the search filter and both document
        /// handlers for error, info and debug logging; none of the Async calls are awaited.
        /// </summary>
        private readonly IApplicationLogger logger;
        public AnchorGallery()
        {
            InitializeComponent();
            logger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        }
        /// <summary>
        /// This code displays a search menu with a height of 75% of the maximum window height
        /// </summary>
        private double _actualGalleryHeight;
        private double _actualGalleryWidth;
        /// <summary>
        /// The setter stores three quarters of the assigned value, so assigning 800 makes the
        /// getter return 600, and the change notification is raised on every set.
        /// </summary>
        public double ActualGalleryHeight
        {
            get { return _actualGalleryHeight; }
            set
            {
                _actualGalleryHeight = value * 0.75;
                RaisePropertyChanged(nameof(ActualGalleryHeight));
            }
        }
        /// <summary>
        /// The setter stores half the assigned value: assigning 1000 makes the getter return 500.
        /// </summary>
        public double ActualGalleryWidth
        {
            get { return _actualGalleryWidth; }
            set
            {
                _actualGalleryWidth = value / 2;
                RaisePropertyChanged(nameof(ActualGalleryWidth));
            }
        }

        /// <summary>
        /// To reset all that is in the search bar whenever the window is opened.
        /// To set the height of the parent window
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Searchbar.Clear();
            // A C# assignment expression yields the assigned value, not the property's getter, so
            // with a panel height of 800 MainView.MaxHeight becomes 800 while ActualGalleryHeight
            // becomes 600.
            MainView.MaxHeight = ActualGalleryHeight = (Application.Current.MainWindow.Content as Panel).ActualHeight;
            // Reads the getter back, so the gallery is limited to the scaled 75 percent height,
            // not the full panel height.
            gallery.MaxHeight = ActualGalleryHeight;
        }

        /// <summary>
        /// To select an item from the menulist to get scrolled to the group of item in gallery (i.e in right side)
        /// </summary>
        private void GalleryMenu_ItemClick(object sender, GalleryItemEventArgs e)
        {
            // The clicked menu item's position within the menu's first group is used as a group
            // index in the main gallery, so menu order must match gallery group order; an item not
            // found there gives -1.
            gallery.ScrollToGroupByIndex(galleryMenu.Gallery.Groups[0].Items.IndexOf(e.Item));
        }

        /// <summary>
        /// Logic to set actual height of the control
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is subscribed, because of the null-conditional invoke.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// To find the text entered by user in the search bar
        /// </summary>
        private void GallerySearchFilter()
        {
            try
            {
                // Kept across all items and groups, so an item whose DataContext is null is
                // matched against the last non-null context seen; if none has been seen yet, the
                // dynamic member access throws and the catch below logs it, leaving later items
                // with their previous visibility.
                dynamic galleryDC = null;
                // Both sides are lowercased, so the match ignores case: a search for "ab" matches
                // a family name "XAB-2".
                var searchTerm = Searchbar.Text.ToLower();
                // An empty search makes every item visible.
                var searchEmpty = string.IsNullOrEmpty(searchTerm);
                foreach (GalleryItemGroup galleryIT in galleryItems.Groups)
                {
                    foreach (GalleryItem item in galleryIT.Items)
                    {
                        if (item.DataContext != null)
                        {
                            galleryDC = item.DataContext;
                        }

                        item.IsVisible = searchEmpty || galleryDC.AnchorFamilyName.ToString().ToLower().Contains(searchTerm);
                    }
                    // A group is shown only when at least one of its items is visible after
                    // filtering.
                    galleryIT.IsVisible = galleryIT.Items.Any(x => x.IsVisible == true);
                }
                // All returns true for an empty group collection, so the no-result text also shows
                // when the gallery has no groups.
                var noGroupsVisible = galleryItems.Groups.All(v => !v.IsVisible);
                // Hidden, not Collapsed, keeps the text's layout space reserved when it is not
                // shown.
                Noresulttext.Visibility = noGroupsVisible ? Visibility.Visible : Visibility.Hidden;
            }
            catch (Exception ex)
            {
                // Any exception during filtering is logged and swallowed, so the search bar keeps
                // working.
                logger.ErrorAsync("Error in processing GallerySearchFilter", ex);
            }
        }

        private void ObsoleteText_Loaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            // Runs on each Loaded event, so the text is set again whenever the element is loaded.
            textBlock.Text = LocalizedText.Obsolete;
        }
        private void DiscontinuedText_Loaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            textBlock.Text = LocalizedText.Discontinued;
        }

        private void UsaText_Loaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            textBlock.Text = LocalizedText.USA;
        }

        private void NewText_Loaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            textBlock.Text = LocalizedText.New;
            // The "New" badge uses a smaller font (6.5 instead of 8) when the current culture is
            // Finnish.
            textBlock.FontSize = Globals.Default.CurrentCulture != Cultures.Finnish ? 8 : 6.5;
        }

        private void ApprovalReport_Loaded(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // Sets the tooltip at load time from the localized text.
            button.ToolTip = LocalizedText.ApprovalReport;
        }

        private void TechnicalLiterature_Loaded(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            button.ToolTip = LocalizedText.TechLiterature;
        }

        /// <summary>
        /// To perform search whenker user type something in search bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Searchbar_KeyDown(object sender, TextChangedEventArgs e)
        {
            // Runs on every text change (the argument type is TextChangedEventArgs), so filtering
            // happens as the user types.
            GallerySearchFilter();
        }

        /// <summary>
        /// To perform search when clicked on Search button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Runs the same filter as typing, with the current search text.
            GallerySearchFilter();
        }

        /// <summary>
        /// This click action opens the corresponding technical literature document
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TechnicalLiterature_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the GalleryItem, and that item's own DataContext holds
            // the anchor record; dynamic means its members are bound at run time, and a missing
            // member throws.
            dynamic items = (sender as Button).DataContext as GalleryItem;
            dynamic dc = items.DataContext;
            string path = string.Empty;
            // The resolved relative path is appended by plain string concatenation, not
            // Path.Combine, so any separator must come from one of the two parts.
            path = Utilities.GetApplicationFolder();

            string filePath = string.Empty;
            if (items.DataContext != null)
            {
                logger.InfoAsync("Initializing to TechnicalLiterature the file from AnchorGallery", new Dictionary<string, object>
                {
                    ["AnchorFamilyName"] = dc.AnchorFamilyName,
                    ["BrandId"] = dc.AnchorBrandId,
                    ["ApprovalReport"] = dc.ApprovalReportNumber
                });

                // The main window is taken as the first entry in the application's window list.
                MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
                // A tab with the same caption counts as already open, so clicking again while it
                // is open does nothing.
                if (mainWindow.DocumentConatainer.Items.Where(x => x.ActualCaption == "Technical Literature_" + dc.AnchorFamilyName).ToList().Count <= 0)
                {
                    string Ttpath = null;
                    // Only brand ids 1 and 2 get technical literature; any other brand ends the
                    // handler here.
                    if (!(dc.AnchorBrandId == 1 || dc.AnchorBrandId == 2))
                    {
                        return;
                    }

                    // With an approval report number, the path depends on the selected design
                    // method, the family id and the culture; without one, only family id 15 gets a
                    // culture-only path, and every other family leaves Ttpath null.
                    if (dc.ApprovalReportNumber != null)
                    {
                        logger.DebugAsync("Selected design method for TechnicalLiterature", new Dictionary<string, object>
                        {
                            ["SelectedDesignMethod"] = Globals.Default.SelectedDesignMethod.Value
                        });
                        Ttpath = AnchorDocumentPathResolver.GetTechnicalLiteratureRelativePath(dc.ApprovalReportNumber, Globals.Default.SelectedDesignMethod.Value, dc.AnchorFamilyID, Globals.Default.CurrentCulture.ToString());
                    }
                    else if (dc.AnchorFamilyID == 15)
                    {
                        Ttpath = AnchorDocumentPathResolver.GetDdiTechnicalLiteratureRelativePath(Globals.Default.CurrentCulture.ToString());
                    }

                    // When no relative path resolves, no tab is opened.
                    if (!string.IsNullOrWhiteSpace(Ttpath))
                    {
                        filePath = path + Ttpath;
                    }
                    else
                    {
                        return;
                    }

                    logger.InfoAsync("TechnicalLiterature: Creating document panel", new Dictionary<string, object>
                    {
                        ["AnchorFamilyName"] = dc.AnchorFamilyName
                    });

                    // The panel is closable but cannot float; its tab is black normally and uses a
                    // fixed RGB colour with black text when active, and its caption is the one the
                    // duplicate check above compares against.
                    DocumentPanel dp = new DocumentPanel();
                    dp.Caption = "Technical Literature_" + dc.AnchorFamilyName;
                    dp.Name = "TechnicalLiterature";
                    dp.IsActive = true;
                    dp.ShowCloseButton = true;
                    dp.AllowFloat = false;
                    dp.FloatOnDoubleClick = false;
                    dp.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0, 0, 0);
                    dp.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                    dp.Appearance.Active.Foreground = Brushes.Black;
                    // The frame hosts whichever viewer is created below, with a 2-pixel black
                    // border.
                    System.Windows.Controls.Frame frame = new()
                    {
                        BorderBrush = Brushes.Black,
                        BorderThickness = new Thickness(2)
                    };

                    // If the PDF viewer cannot open the file, the tab falls back to a web browser
                    // pointed at the same path.
                    try
                    {
                        UserControls.PDFViewer.PDFDocumentViewer pdfFileView = new();
                        pdfFileView.pdfViewer.OpenDocument(filePath);
                        frame.Content = pdfFileView;

                        logger.DebugAsync("TechnicalLiterature: PDF loaded successfully into PDFDocumentViewer.");
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorAsync("Error while open TechnicalLiterature.pdf", ex);
                        System.Windows.Controls.WebBrowser webBrowser = new System.Windows.Controls.WebBrowser();
                        webBrowser.Navigate(new Uri(filePath));
                        frame.Content = webBrowser;
                    }
                    dp.Content = frame;
                    // Adding the panel shows it as a new tab; IsActive set earlier makes it the
                    // active one.
                    mainWindow.DocumentConatainer.Add(dp);
                }
            }

        }

        private void ApprovalReport_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // Unlike the technical literature handler, this reads the inner anchor record
            // directly, so a button whose DataContext is not a GalleryItem throws here.
            dynamic items = (button.DataContext as GalleryItem).DataContext;
            string path = string.Empty;
            path = Utilities.GetApplicationFolder();
            string filePath = string.Empty;

            // Invoke runs the delegate synchronously on the UI thread; when the click already runs
            // on that thread, it executes directly.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (items != null)
                {
                    logger.InfoAsync("Initializing to ApprovalReport the file from AnchorGallery", new Dictionary<string, object>
                    {
                        ["AnchorFamilyName"] = items.AnchorFamilyName,
                        ["BrandId"] = items.AnchorBrandId,
                        ["ApprovalReport"] = items.ApprovalReportNumber
                    });

                    MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
                    // Uses the "Approval Report_" caption prefix, so an approval report tab and a
                    // technical literature tab for the same family can be open together.
                    if (mainWindow.DocumentConatainer.Items.Where(x => x.ActualCaption == "Approval Report_" + items.AnchorFamilyName).ToList().Count <= 0)
                    {
                        string path1 = null;
                        // Other brands leave path1 null, and then no tab is opened.
                        if (items.AnchorBrandId == 1 || items.AnchorBrandId == 2)
                        {
                            if (items.ApprovalReportNumber != null)
                            {
                                logger.DebugAsync("Selected design method for ApprovalReport", new Dictionary<string, object>
                                {
                                    ["SelectedDesignMethod"] = Globals.Default.SelectedDesignMethod.Value
                                });
                                // Resolved from the same inputs as the technical literature path,
                                // but through the approval report resolver.
                                path1 = AnchorDocumentPathResolver.GetApprovalReportRelativePath(items.ApprovalReportNumber, Globals.Default.SelectedDesignMethod.Value, items.AnchorFamilyID, Globals.Default.CurrentCulture.ToString());
                            }
                            else if (items.AnchorFamilyID == 15)
                            {
                                path1 = AnchorDocumentPathResolver.GetDdiApprovalReportRelativePath(Globals.Default.CurrentCulture.ToString());
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(path1))
                        {
                            filePath = path + path1;
                        }
                        else
                        {
                            // This return leaves only the lambda, which also ends the handler
                            // because nothing follows the Invoke call.
                            return;
                        }

                        logger.InfoAsync("ApprovalReport: Creating document panel", new Dictionary<string, object>
                        {
                            ["AnchorFamilyName"] = items.AnchorFamilyName
                        });

                        // Configured like the technical literature panel apart from caption and
                        // Name, so both tab kinds look the same.
                        var dp = new DocumentPanel();
                        dp.Caption = "Approval Report_" + items.AnchorFamilyName;
                        dp.Name = "ApprovalReport";
                        dp.IsActive = true;
                        dp.ShowCloseButton = true;
                        dp.AllowFloat = false;
                        dp.FloatOnDoubleClick = false;
                        dp.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0, 0, 0);
                        dp.Appearance.Active.TabBackgroundColor = Color.FromRgb(254, 189, 23);
                        dp.Appearance.Active.Foreground = Brushes.Black;
                        System.Windows.Controls.Frame frame = new()
                        {
                            BorderBrush = Brushes.Black,
                            BorderThickness = new Thickness(2)
                        };

                        // The same PDF-then-browser fallback applies.
                        try
                        {
                            UserControls.PDFViewer.PDFDocumentViewer pdfFileView = new();
                            pdfFileView.pdfViewer.OpenDocument(filePath);
                            frame.Content = pdfFileView;

                            logger.DebugAsync("ApprovalReport: PDF loaded successfully into PDFDocumentViewer", null);
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorAsync("Error while open Approvalreport.pdf", ex);
                            System.Windows.Controls.WebBrowser webBrowser = new System.Windows.Controls.WebBrowser();
                            webBrowser.Navigate(new Uri(filePath));
                            frame.Content = webBrowser;
                        }

                        dp.Content = frame;
                        // The new tab is added on the UI thread, inside the dispatcher delegate.
                        mainWindow.DocumentConatainer.Add(dp);
                    }
                }
            }));
        }

    }
}
