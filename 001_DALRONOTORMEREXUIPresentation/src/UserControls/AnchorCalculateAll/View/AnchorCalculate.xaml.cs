/*
 * Code-behind for an anchor calculation grid that groups anchor rows by saved views and passes row
 * edits to AnchorCalculateAllViewModel. Each view stores a 12-part comma list holding one
 * DevExpress GroupIndex per grid column. The list is read from and written back to
 * AnalyticsRepository under the key "AnchorsPresetView", and the four built-in views sit at
 * positions 0 to 3. Choosing a view in Preset_CB regroups the grid, the add, OK and cancel buttons
 * save the current grouping as a new view, and the delete menu item removes user views. A language
 * change message only renames the built-in views.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.XtraCharts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using DALRONO.TORMEREX.Logging.Interfaces;
using BusinessObjects.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Serialization;
using System.Windows.Automation;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.LookupServices;
using System.Windows.Markup;
using System.Windows.Interop;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View
{
    using MessageBox = global::System.Windows.MessageBox;
    /// <summary>
    /// Interaction logic for AnchorCalculate.xaml
    /// </summary>
    public partial class AnchorCalculate : UserControl
    {
        bool isLangChange = false;
        /// <summary>
        /// Saved views shown in Preset_CB. Each Order is 12 comma-separated group indexes, where -1
        /// means the column is not grouped. The column order is the one used in
        /// ComboBox_SelectionChanged and BtnSave_Click. AnchorCalculateloadall replaces this
        /// collection, so Preset_CB.ItemsSource is reassigned after that.
        /// </summary>
        public ObservableCollection<ViewList> PresetList { get; set; } = new ObservableCollection<ViewList>();
        /// <summary>
        /// File path for an XML copy of PresetList, rewritten after a view is saved or deleted;
        /// BtnSave_Click skips the file when this is null or empty.
        /// </summary>
        public string xml;
        private IApplicationLogger applicationLogger;
        /// <summary>
        /// Holds the grid's context menu while it is detached for header or empty-cell clicks, so
        /// it can be put back on the next right-click on a cell that has a value.
        /// </summary>
        ContextMenu context;

        public AnchorCalculate(IApplicationLogger logger)
        {
            try
            {
                // InitializeComponent must run first because every later step uses the named
                // controls it creates.
                InitializeComponent();
                applicationLogger = logger;
                this.DataContext = ServiceLocator.GetRequiredService<AnchorCalculateAllViewModel>();
                // Runs while the grid is being built, so it acts on whatever rows are visible at
                // this point.
                CollapseAnchorFamily();
                AnchorCalculateloadall();
                // Removes any earlier registration under this key and token before
                // OnLanguageReload is registered, so a language change reaches this instance's
                // handler.
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("ChangeLanguageAnchorCalculateRegister", "OnLanguageChange");
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<bool>("ChangeLanguageAnchorCalculateRegister", OnLanguageReload, "OnLanguageChange");
            }
            catch (Exception ex) {
                logger.ErrorAsync("Error occured in SelectedBaseMaterialFormType property : ", ex);
            }
        }

        public void AnchorCalculateloadall()
        {
            try
            {
                // Captions come from LocalizedText at call time, so these texts follow the
                // language active when the control loads.
                btnCalculate.Content = LocalizedText.Calculate;
                btnCompare.Content = LocalizedText.Compare;
                btnSpecificationNote.Content = LocalizedText.SpecificationNote;
                btnAdd.Content = LocalizedText.NewView;
                btnAdd.ToolTip = LocalizedText.AddView;
                GroupHeader.Header = LocalizedText.GroupHeader;
                BrandHeader.Header = LocalizedText.BrandHeader;
                ProductHeader.Header = LocalizedText.ProductHeader;
                MaterialHeader.Header = LocalizedText.MaterialHeader;
                TypeHeader.Header = LocalizedText.TypeHeader;
                NHeader.Header = LocalizedText.Nheader;
                VHeader.Header = LocalizedText.Vheader;
                IHeader.Header = LocalizedText.Iheader;
                DiameterHeader.Header = LocalizedText.DiameterHeader;
                DeleteMenuItem.Header = LocalizedText.Delete;
                TB_CustomPreset.Tag = LocalizedText.EnterName;
                gridCalculateAll.Columns["Embedment"].Header = LocalizedText.EmbedmentHeader;
                gridCalculateAll.Columns["IsValidAnchor"].Header = LocalizedText.ValidHeader;
                gridCalculateAll.Columns["IsChecked"].Header = LocalizedText.CompareHeader;
                AnalyticsRepository analyticsRepository = new AnalyticsRepository();
                // A stored view list is used when present; otherwise the four built-in views are
                // created and stored under the same key.
                var jsonData = analyticsRepository.GetJsonData("AnchorsPresetView");
                if (jsonData != null && !String.IsNullOrEmpty(jsonData.JsonDataString))
                {
                    // The index is forced to 0 only when nothing is selected yet, before the list
                    // is replaced.
                    if (Preset_CB.SelectedIndex == -1)
                        Preset_CB.SelectedIndex = 0;
                    var SelectedItem = Preset_CB.SelectedIndex;
                    PresetList.Clear();
                    // Deserializing creates a new collection object, which is why ItemsSource is
                    // set again below.
                    PresetList = JsonConvert.DeserializeObject<ObservableCollection<ViewList>>(jsonData.JsonDataString);
                    // Stored names may be in another language, so the four built-in entries are
                    // renamed to the current language.
                    PresetLists();
                    Preset_CB.ItemsSource = PresetList;
                }
                else
                {
                    // Products groups AnchorBrand first (0), AnchorGroup second (1), AnchorType
                    // third (2) and AnchorFamily fourth (3); all other columns are -1.
                    PresetList.Add(new ViewList { Name = LocalizedText.Products, Order = "-1,1,0,3,2,-1,-1,-1,-1,-1,-1,-1" });
                    // Materials groups by AnchorType (0), then Material (1).
                    PresetList.Add(new ViewList { Name = LocalizedText.Materials, Order = "-1,-1,-1,-1,0,1,-1,-1,-1,-1,-1,-1" });
                    // Sizes groups by AnchorType (0), then AnchorDisplaySize (1).
                    PresetList.Add(new ViewList { Name = LocalizedText.Sizes, Order = "-1,-1,-1,-1,0,-1,1,-1,-1,-1,-1,-1" });
                    // Ungrouped sets all twelve positions to -1, so no column is grouped.
                    PresetList.Add(new ViewList { Name = LocalizedText.Ungrouped, Order = "-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1" });
                    Preset_CB.ItemsSource = PresetList;
                    string preTypeValues = JsonConvert.SerializeObject(PresetList);
                    // Stores the new defaults so the next load takes the first branch and keeps
                    // views the user adds later.
                    analyticsRepository.AddJsonData(preTypeValues, "AnchorsPresetView", "TORMEREX", "system");
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in AnchorCalculateloadall : ", ex);
            }
        }

        public void PresetLists()
        {
            try
            {
                // Assumes the built-in views occupy indexes 0 to 3. A list shorter than four
                // throws here, and the exception is only logged.
                PresetList[0].Name = LocalizedText.Products;
                PresetList[1].Name = LocalizedText.Materials;
                PresetList[2].Name = LocalizedText.Sizes;
                PresetList[3].Name = LocalizedText.Ungrouped;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in PresetLists : ", ex);
            }
        }

        /// <param name="isLang"></param>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                // Only the built-in view names are refreshed on a language change; button captions
                // and column headers are not set again here.
                PresetLists();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in OnLanguageReload : ", ex);
            }
        }

        public void CollapseAnchorFamily()
        {
            try
            {
                CollapseCommand obj = new CollapseCommand();
                ExpandCommand objExpand = new ExpandCommand();

                //Store the Selected Anchor rowhandle to select the specific row
                int SelectedAnchorHandle = 0;
                int ParrentRowHandle = 0;
                int GrandParrentRowhandle = 0;
                // Walks the visible rows and remembers the last row whose AnchorData has IsChecked
                // true; a later ticked row overwrites an earlier one. That row also becomes the
                // focused row.
                for (int item = 0; item < gridCalculateAll.VisibleRowCount; item++)
                {
                    int rowhandleFofItem = gridCalculateAll.GetRowHandleByVisibleIndex(item);
                    // To store selected anchor rowhandle
                    if ((gridCalculateAll.GetRow(rowhandleFofItem) as AnchorData)?.IsChecked == true)
                    {
                        SelectedAnchorHandle = rowhandleFofItem;
                        // The parent and grandparent group rows are kept so they can be reopened
                        // after the collapse pass.
                        ParrentRowHandle = gridCalculateAll.GetParentRowHandle(SelectedAnchorHandle);
                        GrandParrentRowhandle = gridCalculateAll.GetParentRowHandle(ParrentRowHandle);
                        gridCalculateAll.View.FocusedRowHandle = rowhandleFofItem;
                    }
                }
                // The second pass hands each visible group row to CollapseCommand with the
                // "AnchorFamily" column name. Data rows are skipped.
                for (int item = 0; item < gridCalculateAll.VisibleRowCount; item++)
                {
                    int rowhandleFofItem = gridCalculateAll.GetRowHandleByVisibleIndex(item);
                    object groupValue = gridCalculateAll.GetGroupRowValue(rowhandleFofItem);
                    if (gridCalculateAll.IsGroupRowHandle(rowhandleFofItem))
                    {
                        obj.CollapseRows(rowhandleFofItem, gridCalculateAll, "AnchorFamily");
                    }
                }
                // To expand grand and parrent rows to make selected row visible
                objExpand.ExpandParentRows(GrandParrentRowhandle, gridCalculateAll);
                objExpand.ExpandParentRows(ParrentRowHandle, gridCalculateAll);
                // Use this to autoscroll to selected anchor row
                Dispatcher.BeginInvoke(new Action(() => gridCalculateAll.View.ScrollIntoView(SelectedAnchorHandle)), System.Windows.Threading.DispatcherPriority.Render);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in CollapseAnchorFamily : ", ex);
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tableView1_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The position is taken relative to the grid, so the top 40 units are treated as
                // the header band.
                Point p = Mouse.GetPosition(gridCalculateAll);
                //To hide the ContextMenu for header
                if (p.X >= 0 && p.X <= gridCalculateAll.DesiredSize.Width && p.Y >= 0 && p.Y <= 40)
                {
                    // Before detaching, a non-null menu is saved in the context field so it can be
                    // restored later.
                    if (gridCalculateAll.ContextMenu != null)
                        context = gridCalculateAll.ContextMenu;
                    gridCalculateAll.ContextMenu = null;
                }
                //To show the ContextMenu for grid cell values
                else if (gridCalculateAll.CurrentCellValue != null)
                {
                    // The menu is restored only if it was detached earlier. A right-click on a
                    // cell with no value falls to the else branch and detaches it.
                    if (gridCalculateAll.ContextMenu == null)
                        gridCalculateAll.ContextMenu = context;
                }
                else
                {
                    if (gridCalculateAll.ContextMenu != null)
                        context = gridCalculateAll.ContextMenu;
                    gridCalculateAll.ContextMenu = null;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in tableView1_MouseRightButtonDown : ", ex);
            }


        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExpandButton_Click(object sender, RoutedEventArgs e)
        {
            applicationLogger.LogEvent("Anchor calculate: expand button clicked");
            // Expands every group level, unlike CollapseAnchorFamily, which reopens only the
            // ticked row's parents.
            gridCalculateAll.ExpandAllGroups();
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CollapseButton_Click(object sender, RoutedEventArgs e)
        {
            applicationLogger.LogEvent("Anchor calculate: collapse button clicked");
            gridCalculateAll.CollapseAllGroups();
        }   

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Null when the list is cleared or replaced, in which case the current grouping is
                // left as it is.
                if (Preset_CB.SelectedItem != null)
                {
                    var selectedItem = PresetList[Preset_CB.SelectedIndex];
                    // Existing grouping is cleared first so that columns not set in this view do
                    // not keep an old group level.
                    gridCalculateAll.ClearGrouping();
                    // Element n sets the GroupIndex of the nth column below. An Order with fewer
                    // than 12 parts throws on indexing, and the exception is only logged. For
                    // example, Materials "-1,-1,-1,-1,0,1,…" gives AnchorType GroupIndex 0 and
                    // Material GroupIndex 1.
                    string[] val = (Preset_CB.SelectedItem as ViewList).Order.ToString().Split(',');
                    gridCalculateAll.Columns["IsChecked"].GroupIndex = Convert.ToInt32(val[0]);
                    gridCalculateAll.Columns["AnchorGroup"].GroupIndex = Convert.ToInt32(val[1]);
                    gridCalculateAll.Columns["AnchorBrand"].GroupIndex = Convert.ToInt32(val[2]);
                    gridCalculateAll.Columns["AnchorFamily"].GroupIndex = Convert.ToInt32(val[3]);
                    gridCalculateAll.Columns["AnchorType"].GroupIndex = Convert.ToInt32(val[4]);
                    gridCalculateAll.Columns["Material"].GroupIndex = Convert.ToInt32(val[5]);
                    gridCalculateAll.Columns["AnchorDisplaySize"].GroupIndex = Convert.ToInt32(val[6]);
                    gridCalculateAll.Columns["Embedment"].GroupIndex = Convert.ToInt32(val[7]);
                    gridCalculateAll.Columns["IsValidAnchor"].GroupIndex = Convert.ToInt32(val[8]);
                    gridCalculateAll.Columns["OutputValue1"].GroupIndex = Convert.ToInt32(val[9]);
                    gridCalculateAll.Columns["OutputValue2"].GroupIndex = Convert.ToInt32(val[10]);
                    gridCalculateAll.Columns["OutputValue3"].GroupIndex = Convert.ToInt32(val[11]);
                    // Indexes 1 and 2 are the built-in Materials and Sizes views, which move
                    // AnchorFamily to display position 3.
                    if (Preset_CB.SelectedIndex == 1 || Preset_CB.SelectedIndex == 2)
                    {
                        gridCalculateAll.Columns["AnchorFamily"].VisibleIndex = 3;
                    }
                    // Index 3 is the built-in Ungrouped view, which moves AnchorType to display
                    // position 2.
                    if (Preset_CB.SelectedIndex == 3)
                    {
                        gridCalculateAll.Columns["AnchorType"].VisibleIndex = 2;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in ComboBox_SelectionChanged : ", ex);
            }


        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            string[] Indexes;
            try
            {
                applicationLogger.LogEvent("Anchor calculate: save button clicked");
                // Only a Button sender saves the view or resets the edit controls; any other
                // sender does nothing.
                if (sender is Button)
                {
                    Indexes = new string[12];
                    // With an empty name nothing is saved, but the controls below still leave edit
                    // mode.
                    if (!String.IsNullOrEmpty(TB_CustomPreset.Text))
                    {
                        (Indexes)[0] = gridCalculateAll.Columns["IsChecked"].GroupIndex.ToString();
                        (Indexes)[1] = gridCalculateAll.Columns["AnchorGroup"].GroupIndex.ToString();
                        (Indexes)[2] = gridCalculateAll.Columns["AnchorBrand"].GroupIndex.ToString();
                        (Indexes)[3] = gridCalculateAll.Columns["AnchorFamily"].GroupIndex.ToString();
                        (Indexes)[4] = gridCalculateAll.Columns["AnchorType"].GroupIndex.ToString();
                        (Indexes)[5] = gridCalculateAll.Columns["Material"].GroupIndex.ToString();
                        (Indexes)[6] = gridCalculateAll.Columns["AnchorDisplaySize"].GroupIndex.ToString();
                        (Indexes)[7] = gridCalculateAll.Columns["Embedment"].GroupIndex.ToString();
                        (Indexes)[8] = gridCalculateAll.Columns["IsValidAnchor"].GroupIndex.ToString();
                        (Indexes)[9] = gridCalculateAll.Columns["OutputValue1"].GroupIndex.ToString();
                        (Indexes)[10] = gridCalculateAll.Columns["OutputValue2"].GroupIndex.ToString();
                        (Indexes)[11] = gridCalculateAll.Columns["OutputValue3"].GroupIndex.ToString();
                        // Joins the twelve indexes with commas, giving the same format
                        // ComboBox_SelectionChanged splits. For example, grouping only by
                        // AnchorType and then Material yields "-1,-1,-1,-1,0,1,-1,-1,-1,-1,-1,-1".
                        StringBuilder sb = new StringBuilder();
                        int index = 0;
                        foreach (var item in Indexes)
                        {
                            if (index != 0)
                            {
                                sb.Append(',');
                            }
                            sb.Append(item);
                            index++;
                        }

                        var viewOrder = sb.ToString();
                        // A view is rejected when its grouping matches an existing view element by
                        // element or its name matches one ignoring case. Saving "products" while
                        // the Products view exists, or with Products' grouping under a new name,
                        // shows the warning and adds nothing.
                        if (PresetList.Any(a => a.Order.Split(',').SequenceEqual(Indexes) || a.Name.ToLower() == TB_CustomPreset.Text.ToLower())) // to check already existing item
                        {
                            MessageBox.Show("View already exists", "Warning", MessageBoxButton.OK);
                        }
                        else
                        {
                            ViewList value = new ViewList { Name = TB_CustomPreset.Text, Order = viewOrder };

                            PresetList.Add(value);
                            // Selecting the new item raises ComboBox_SelectionChanged, which
                            // regroups the grid with the same order it was just built from.
                            Preset_CB.SelectedItem = value;
                            // The whole current list is stored where AnchorCalculateloadall reads it.
                            new AnalyticsRepository().AddJsonData(JsonConvert.SerializeObject(PresetList), "AnchorsPresetView", "TORMEREX", "system");
                            // The XML file is deleted and rewritten with the full list, so it
                            // always holds the whole current set of views.
                            XmlSerializer serializer = new XmlSerializer(typeof(ObservableCollection<ViewList>));
                            if (!String.IsNullOrEmpty(xml))
                            {
                                File.Delete(xml);
                                using (TextWriter writer = new StreamWriter(xml))
                                {
                                    serializer.Serialize(writer, PresetList);
                                    writer.Flush();
                                }
                            }
                        }
                    }
                    // Leaves edit mode in every case (saved, duplicate or empty name), restoring
                    // the state set up by BtnCancel_Click.
                    TB_CustomPreset.Text = string.Empty;
                    TB_CustomPreset.Visibility = Visibility.Hidden;
                    btnOk.Visibility = Visibility.Hidden;
                    Preset_CB.Visibility = Visibility.Visible;
                    btnCancel.Visibility = Visibility.Hidden;
                    btnAdd.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in BtnSave_Click : ", ex);
            }

        }


        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("Anchor calculate: cancel button clicked");
                // Leaves edit mode without saving; the typed name is left in the text box.
                btnOk.Visibility = Visibility.Hidden;
                btnCancel.Visibility = Visibility.Hidden;
                TB_CustomPreset.Visibility = Visibility.Hidden;
                Preset_CB.Visibility = Visibility.Visible;
                btnAdd.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in BtnCancel_Click : ", ex);
            }
        }


        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("Anchor calculate: add button clicked");
                // Enters edit mode: the name box and OK/Cancel replace the view selector and add
                // button until save or cancel.
                btnOk.Visibility = Visibility.Visible;
                btnCancel.Visibility = Visibility.Visible;
                TB_CustomPreset.Visibility = Visibility.Visible;
                Preset_CB.Visibility = Visibility.Hidden;
                btnAdd.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in BtnAdd_Click : ", ex);
            }
        }


        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteMenuItem_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                applicationLogger.LogEvent("Anchor calculate: delete menu item button clicked");
                // Indexes 0 to 3 are the built-in views, so these are never removed.
                if (Preset_CB.SelectedIndex > 3)
                {
                    PresetList.Remove((ViewList)Preset_CB.SelectedItem); // To remove the selected view from the list
                }
                // The list is stored and written to XML even when nothing was removed.
                new AnalyticsRepository().AddJsonData(JsonConvert.SerializeObject(PresetList), "AnchorsPresetView", "TORMEREX", "system");
                // To serialize into xml
                XmlSerializer serializer = new XmlSerializer(typeof(ObservableCollection<ViewList>));
                File.Delete(xml);
                using (TextWriter writer = new StreamWriter(xml))
                {
                    serializer.Serialize(writer, PresetList);
                    writer.Flush();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in DeleteMenuItem_Click : ", ex);
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridCalculateAll_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Sets the same three headers as AnchorCalculateloadall again once the grid raises
                // Loaded.
                gridCalculateAll.Columns["Embedment"].Header = LocalizedText.EmbedmentHeader;
                gridCalculateAll.Columns["IsValidAnchor"].Header = LocalizedText.ValidHeader;
                gridCalculateAll.Columns["IsChecked"].Header = LocalizedText.CompareHeader;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in GridCalculateAll_Loaded : ", ex);
            }

        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
                ((AnchorCalculateAllViewModel)DataContext).UnregisterMessengers();
            // Forces a full garbage collection on every unload.
            GC.Collect();
        }

        private void EmbedmentTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Restore the bound value when the entry is empty, not a number or not positive
            if (sender is TextBox txtbox)
            {
                // Trimming first means an all-space entry counts as empty and is reverted.
                string text = txtbox.Text?.Trim();
                // NumberStyles.Any with the current culture accepts group separators and that
                // culture's decimal mark. For example, "0", "-5" and "abc" are reverted, while
                // "12.5" under a period-decimal culture is kept.
                if (string.IsNullOrEmpty(text) || !double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out double result) || result <= 0)
                    txtbox.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
                // A valid embedment is written to the row and the row recalculated.
                else
                {
                    // The value is pushed to the bound row before the command runs, so the
                    // recalculation sees the new embedment. The row passed is the one focused when
                    // the box lost focus.
                    txtbox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
                    ((AnchorCalculateAllViewModel)DataContext).TextChangedCommand.Execute(gridCalculateAll.GetRow(tableView1.FocusedRowHandle));
                }
            }
        }

        // A ticked or unticked compare cell enables Compare for two or more ticked rows.
        private void tableView1_CellValueChanged(object sender, CellValueChangedEventArgs e) => ((AnchorCalculateAllViewModel)DataContext).CellValueChangedCommand.Execute(e);

        // "Set Active" on a row's context menu makes that anchor the design's anchor.
        private void CtxMenuItem_Click(object sender, RoutedEventArgs e) => ((AnchorCalculateAllViewModel)DataContext).CtxMenuCommand.Execute(new SetActiveAnchorForCalcAll { AnchorData = (AnchorData)gridCalculateAll.GetRow(tableView1.FocusedRowHandle), ContextMenuOption = (ContextMenuOptionDTO)((MenuItem)sender).DataContext });


    }


}
