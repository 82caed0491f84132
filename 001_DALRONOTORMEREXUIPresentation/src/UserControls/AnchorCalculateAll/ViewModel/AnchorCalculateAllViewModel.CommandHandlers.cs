/*
 * Command handlers for the anchor list window, working over the AnchorSize rows and the shared
 * flags in Shared.Globals.Default. Ticking rows turns the compare button on or off and, for the
 * CMU wall preset, loads extra masonry properties for the ticked rows. Calculate-all sets
 * IsCalcallActive, which makes CanClick return false, then awaits the loader for the current
 * preset and clears the flag in finally. Compare checks the design name, the number of ticked rows
 * and whether a row of the required brand is ticked before building the comparison PDF. Other
 * handlers show specification notes, recalculate one row after an embedment change, and drag or
 * close the active window.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.Mvvm;
using Microsoft.Extensions.DependencyInjection;
using RestSharp;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using System;
using System.Collections.Generic;

using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    /// <summary>
    /// The view model for anchor calculate all
    /// </summary>
    /// <seealso cref="DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel.AnchorCalculateAllViewModelBase" />
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase
    {
        #region Commands

        /// <summary>
        /// check the row changes in datagrid
        /// </summary>
        public ICommand CellValueChangedCommand
        {
            get
            {
                // A new DelegateCommand is built on every read of the property. The handler
                // rereads the IsChecked flag of every row in AnchorSize rather than using the
                // changed cell.
                return new DelegateCommand<object>(x => CellValueChanged(x));
            }
        }

        /// <summary>
        /// To find the changes in datagrid
        /// </summary>
        /// <param name="args"></param>
        private void CellValueChanged(object args)
        {
            try
            {
                List<AnchorData> checkedItems = AnchorSize.Where(t => t.IsChecked).ToList();
                if (checkedItems != null)
                {
                    // Comparing needs at least two ticked rows: one ticked row gives false and two
                    // give true. OnCompareClick still rejects more than three.
                    if (checkedItems.Count > 1)
                    {
                        CompareButtonIsEnable = true;
                    }
                    else
                    {
                        CompareButtonIsEnable = false;
                    }

                    // With zero ticked rows the masonry load is skipped even under the CMU preset,
                    // so the properties of rows that were unticked are not reloaded.
                    if (Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.CMUWallDesign && checkedItems.Count > 0)
                    {

                        LoadSelectedAnchorAdditionalPropertiesForMasonry(checkedItems);
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in CellValueChanged", ex);
            }
        }

        /// <summary>
        /// Determines whether this instance can close the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance can close the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool CanClose(object obj)
        {
            return true;
        }

        /// <summary>
        /// Determines whether this instance [can drag] the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance can drag the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool CanDrag(object obj)
        {
            return true;
        }

        /// <summary>
        /// Determines whether [can calculate] [the specified object].
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance can calculate the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool CanCalculate(object obj)
        {
            return true;
        }

        private bool CanCompare(object obj)
        {
            return true;
        }

        /// <summary>
        /// Calculate all to load NVI
        /// </summary>
        private async void OnCalculateAllClick(object obj)
        {
            try
            {
                applicationLogger.LogEvent("Anchor calculate: calculate button clicked");
                Shared.Globals.Default.IsCalcallActive = true;
                // IsCalcallSetActive stays true after the run, because finally clears only
                // IsCalcallActive.
                Shared.Globals.Default.IsCalcallSetActive = true;
                // The panel and button are restored in finally, along with IsCalcallActive, even
                // if a load throws.
                ShowLoadingPanel = true;
                CalculateButtonIsEnable = false;
                // The preset chooses the loader: the CMU wall preset uses the masonry values and
                // every other preset uses the general one.
                if (Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.CMUWallDesign)
                {
                    await LoadMasonryNVIValues();
                }
                else
                {
                    await LoadNVIValues();
                }
                ShowLoadingPanel = false;
                CalculateButtonIsEnable = true;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in OnCalculateAllClick", ex);
            }
            finally
            {
                Shared.Globals.Default.IsCalcallActive = false;
                ShowLoadingPanel = false;
                CalculateButtonIsEnable = true;
            }
        }

        /// <summary>
        /// To drag the anchor all window using left mouse button
        /// </summary>
        /// <param name="obj"></param>
        private void OnDragClick(object obj)
        {
            try
            {
                // SingleOrDefault gives null when no window is active, and ?. then skips DragMove.
                // More than one active match would throw into the catch.
                Window window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                window?.DragMove();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in OnDragClick", ex);
            }
        }

        /// <summary>
        /// To close the anchor all window
        /// </summary>
        /// <param name="obj"></param>
        private void OnCloseButtonClick(object obj)
        {
            try
            {
                Window window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
				// This closes whichever window is active, which is not necessarily the window
				// bound to this view model.
				window?.Close();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in OnCloseButtonClick", ex);
            }
        }

        /// <summary>
        /// To compare the anchor
        /// </summary>
        /// <param name="obj"></param>
        private void OnCompareClick(object obj)
        {
            try
            {
                applicationLogger.LogEvent("Anchor calculate: compare report button clicked");
                // SetSpecValue is set back to true only on the path that runs to the end. If an
                // exception is thrown it stays false.
                Shared.Globals.Default.SetSpecValue = false;
                List<AnchorData> checkedItems = AnchorSize.Where(t => t.IsChecked).ToList();
                // Comparing with the Braterio brand assumes AnchorBrand is never null; a null
                // brand throws and lands in the catch.
                AnchorData dataem = checkedItems.FirstOrDefault(t => t.AnchorBrand.Equals("BRATERIO"));
                // The design name goes into a file name, so any character that is invalid in a
                // file name stops the compare before any count check or PDF.
                if (Shared.Globals.Default.DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    UserControls.MessageBox.WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.Reports, DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage, DataAccess.Helper.LocalizedTexts.LocalizedText.DesignNameValidErrorMessage, UserControls.MessageBox.WPFMessageBoxButtons.OK);
                    return;
                }
                else if (checkedItems != null && checkedItems.Count > 3)
                {
                    UserControls.MessageBox.WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.Error, DataAccess.Helper.LocalizedTexts.LocalizedText.CompareCountError, UserControls.MessageBox.WPFMessageBoxButtons.OK);
                }
                else if ((dataem == null && checkedItems.Count > 2) || (dataem == null && checkedItems.Count == 2))
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value != 38)
                    {
                        UserControls.MessageBox.WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.Error, DataAccess.Helper.LocalizedTexts.LocalizedText.BraterioAnchorMandatoryError, UserControls.MessageBox.WPFMessageBoxButtons.OK);
                    }
                    else
                    {
                        GeneratePDFforAnchorComparison(checkedItems);
                    }
                }
                else if ((dataem != null && checkedItems.Count > 2) || (dataem != null && checkedItems.Count == 2))
                {
                    GeneratePDFforAnchorComparison(checkedItems);
                }
                Shared.Globals.Default.SetSpecValue = true;
                // The slab flag is set later at background priority, after work already queued on
                // the dispatcher. It is set whether or not a PDF was built, and it goes through
                // RectangularSlab.Instance for every preset.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => RectangularSlab.Instance._rectangularSlabBusinessObject.CompareReportFEA = true));
            }
            catch (Exception ex)
            {
                // The preset and method are logged with the error. The ?. on the method keeps this
                // logging from throwing when no method is selected.
                var metaInformation = new Dictionary<string, object>()
                {
                    ["DesignPreset"] = Shared.Globals.Default.SelectedDesignPreset,
                    ["DesignMethod"] = Shared.Globals.Default.SelectedDesignMethod?.Value
                };
                applicationLogger.ErrorAsync($"Error in OnCompareClick()", ex, metaInformation);
            }
        }

        /// <summary>
        /// To viw specification note
        /// </summary>
        /// <param name="obj"></param>
        private void OnSpecClicked(object obj)
        {
            applicationLogger.LogEvent("Anchor calculate: Specification note button clicked");
            // Each note is prefixed with a newline, so the text starts with one. Two rows with
            // notes A and B give "\nA\nB".
            string spectext = string.Empty;
            List<AnchorData> checkedItems = AnchorSize.Where(t => t.IsChecked).ToList();
            // Between one and three ticked rows are allowed. Zero, or four or more, shows the
            // message and opens no window.
            if (checkedItems.Count > 0 && checkedItems.Count <= 3)
            {
                try
                {
                    for (int i = 0; i < checkedItems.Count; i++)
                    {
                        spectext += "\n" + GetSpecificationNotes(checkedItems[i]);
                    }
                    // The icon path is the application folder followed by "/Images/...", and
                    // RelativeOrAbsolute accepts either kind of result.
                    string loadapplication = Shared.Utilities.GetApplicationFolder();
                    Window w = new()
                    {
                        Content = new UserControls.SpecificationText.View.SpecificationText(spectext),
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                        ResizeMode = ResizeMode.NoResize,
                        Owner = Application.Current.MainWindow,
                        Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri(loadapplication + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                        Title = DataAccess.Helper.LocalizedTexts.LocalizedText.SpecificationText
                    };
                    // ShowDialog blocks until the notes window closes. Setting Owner to the main
                    // window keeps the notes window on top of it.
                    w.ShowDialog();
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error while specificationText click", ex);
                }
            }
            else
            {
                UserControls.MessageBox.WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.Error, "Atleast one and maximun 3 anchors could be selected", UserControls.MessageBox.WPFMessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Determines whether this instance [can specification click] the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can specification click] the specified object; otherwise, <c>false</c>.
        /// </returns>
        private bool CanSpecClick(object obj)
        {
            return true;
        }

        /// <summary>
        /// Determines whether [can execute spec click]
        /// </summary>
        /// <returns></returns>            
        private bool CanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// To load data for Embedment level change
        /// </summary>
        /// <param name="obj"></param>
        private void OnEmbedmentChanged(object obj)
        {
            try
            {
                // If the command parameter is not an AnchorData, as gives null and nothing is
                // recalculated.
                AnchorData data = obj as AnchorData;
                if (data != null)
                {
                    if (Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.CMUWallDesign)
                    {
                        // The CMU preset recalculates the row against the
                        // _CMUWallBusinessObjectCopy copy through the two-argument overload.
                        CalculateRowData(_CMUWallBusinessObjectCopy, data);
                    }
                    else
                    {
                        // Only the slab-on-grade preset refreshes _design and _force from the
                        // shared slab object before the recalculation; every other preset reuses
                        // their current values. If that business object is null, both fields
                        // become null.
                        if (Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.SlabOnGradeDesign)
                        {
                            _design = RectangularSlab.Instance._rectangularSlabBusinessObject?.design;
                            _force = RectangularSlab.Instance._rectangularSlabBusinessObject?.force;

                        }
                        CalculateRowData(data);
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in OnEmbedmentChanged", ex);
            }
        }

        /// <summary>
        /// This returns false while a calculate-all run is in progress, because OnCalculateAllClick
        /// sets IsCalcallActive at the start and clears it in finally.
        /// </summary>
        private bool CanClick(object obj)
        {
           if(Shared.Globals.Default.IsCalcallActive ==false)
                return true;
            else
                 return false;
        }

        #endregion
    }
}
