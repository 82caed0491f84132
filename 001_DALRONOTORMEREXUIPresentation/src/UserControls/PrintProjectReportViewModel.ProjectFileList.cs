/*
 * Reads saved project files into rows of PrintProject, keeping two lists: ProjectSummaryDetails
 * collects each distinct file name across loads, and DisplayProjectSummaryDetails holds only the
 * rows of the current load. LoadPrintProjectFiles fills both lists from the file index range
 * InitialFileCount up to TotalFileCount. The other public methods copy IsSelected between rows
 * with the same file name, compared without regard to case. HandleListSelectedItems and
 * HandleListUnSelectedItems then raise change notices for both lists and SelectedItemsInformation.
 * PrintProject raises a change notice from each setter, and its Type getter turns raw preset names
 * into spaced labels.
 */
using devDept.Eyeshot.Translators;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using DevExpress.XtraRichEdit;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using devDept.Eyeshot.Entities;
using System.IO;
using System.ComponentModel;
using SerializeObjectToXML = DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintProjectReportViewModel : LoggingViewModelBase, INotifyPropertyChanged, IDisposable
    {
        private void LoadPrintProjectFiles()
        {
            try
            {
                // When fileInfo is null nothing is loaded or logged, and both lists keep their
                // contents.
                if (fileInfo != null)
                {
                    Logger.DebugAsync("Initializing to Load Print Project Files from PrintProjectReport view model", new Dictionary<string, object>
                     {
                         ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                         ["CountofFiles"] = fileInfo.Count().ToString()
                     });

                    var repository = new SerializeObjectToXML.Repository();
                    totalItems = fileInfo.Count();
                    // Serial numbers count on from Start for each row added, whatever its file
                    // index.
                    int number = Start;
                    // Only the displayed list is cleared; ProjectSummaryDetails keeps rows from
                    // earlier loads.
                    DisplayProjectSummaryDetails.Clear();
                    // Invoke runs the loop on the UI dispatcher and waits for it to finish, so the
                    // completion log comes after it. An exception thrown inside, such as from
                    // repository.Load, reaches the outer catch, and rows added before it stay in
                    // both lists.
                    Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    {
                        // The range is cut off at totalItems. For example, with InitialFileCount
                        // 10, TotalFileCount 20 and 15 files, indexes 10 to 14 are loaded and get
                        // serial numbers Start to Start+4.
                        for (var i = InitialFileCount; i < TotalFileCount; i++)
                        {
                            if (i < totalItems)
                            {
                                var displayPrintProject = new PrintProject();
                                displayPrintProject.FileContent = repository.Load(fileInfo[i].FullName);
                                displayPrintProject.SerialNumber = number;
                                displayPrintProject.FileName = Path.GetFileNameWithoutExtension(fileInfo[i].Name);
                                displayPrintProject.Date = fileInfo[i].CreationTime.ToShortDateString();
                                // Type is given the enum name of the preset, which the Type getter
                                // may turn into a spaced label.
                                displayPrintProject.Preset = displayPrintProject.FileContent.Presets;     
                                displayPrintProject.Type = displayPrintProject.Preset.ToString();
                                // A file goes into the full list only when no row there has the
                                // same trimmed name, ignoring case. The same instance is added to
                                // both lists, so a selection set on one row shows in both.
                                if (ProjectSummaryDetails.Count(x => x.FileName.Trim().Equals(Path.GetFileNameWithoutExtension(fileInfo[i].Name).Trim(), StringComparison.OrdinalIgnoreCase)) == 0)
                                {
                                    ProjectSummaryDetails.Add(displayPrintProject);
                                }
                                DisplayProjectSummaryDetails.Add(displayPrintProject);
                                number++;
                                Task.Delay(100);
                            }
                        }

                        ProjectSummaryDetails.OrderBy(p => p.FileName);
                        DisplayProjectSummaryDetails.OrderBy(p => p.FileName);
                    }));
                    Logger.DebugAsync("Load Print Project Files from PrintProjectReport completed");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error to Load Print Project Files from PrintProjectReport view model", ex, new Dictionary<string, object>
                {
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                });
            }
        }
        public void HandleListSelectedItems()
        {
            try
            {
                // When the full list has fewer than 10 rows, the method returns here and raises no
                // change notices.
                if (ProjectSummaryDetails.Count < 10)
                    return;

                foreach (var item in DisplayProjectSummaryDetails.Where(p => p.IsSelected))
                {
                    // First throws when no full-list row has the same name; the catch then logs it
                    // and skips the cap check and the notices.
                    ProjectSummaryDetails.First(x => string.Compare(x.FileName,item.FileName,StringComparison.InvariantCultureIgnoreCase) == 0).IsSelected = true;
                }
                // When more than 10 rows are selected, only SelectedPrintProject is cleared. For
                // example, with 11 selected and SelectedPrintProject among them, 10 stay selected.
                if (ProjectSummaryDetails.Count(item => item.IsSelected) > 10)
                {
                    if (SelectedPrintProject != null && ProjectSummaryDetails.Count(x => string.Compare(x.FileName,SelectedPrintProject.FileName,StringComparison.InvariantCultureIgnoreCase) == 0) != 0)
                    {
                        ProjectSummaryDetails.FirstOrDefault(p => string.Compare(p.FileName, SelectedPrintProject.FileName, StringComparison.InvariantCultureIgnoreCase) == 0).IsSelected = false;
                        SelectedPrintProject.IsSelected = false;
                    }
                }

                RaisePropertyChanged("ProjectSummaryDetails");
                RaisePropertyChanged("DisplayProjectSummaryDetails");
                RaisePropertyChanged("SelectedItemsInformation");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in HandleListSelectedItems() method", ex);
            }
        }
        public void UpdateSelectionOfPreviousFiles()
        {
            try
            {
                // Only true is copied onto displayed rows; a row already marked selected stays
                // selected even when its full-list match is not.
                foreach (var item in DisplayProjectSummaryDetails)
                {
                    if (ProjectSummaryDetails.Count(x => x.FileName.Trim().Equals(x.FileName.Trim(), StringComparison.InvariantCultureIgnoreCase)) != 0)
                    {
                        // First throws when a displayed row has no full-list match by name; the
                        // catch logs it and the remaining rows are not updated.
                        if (ProjectSummaryDetails.First(x => string.Compare(x.FileName, item.FileName, StringComparison.InvariantCultureIgnoreCase) == 0).IsSelected)
                        {
                            item.IsSelected = true;
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in UpdateSelectionOfPreviousFiles() method", ex);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Because of this flag, a second call does nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // After disposal, calls that read ProjectSummaryDetails fail. The methods with
                    // try blocks log this, and HandleListUnSelectedItems passes the exception on.
                    ProjectSummaryDetails = null;
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
        }

        public void HandleListUnSelectedItems()
        {
            // This method has no try block, so an exception from the lookup reaches the caller.
            // When SelectedPrintProject is null or its name is not in the full list, nothing is
            // cleared, but the change notices are still raised.
            if (SelectedPrintProject != null && ProjectSummaryDetails.Count(x => string.Compare(x.FileName,SelectedPrintProject.FileName,StringComparison.InvariantCultureIgnoreCase) == 0) != 0)
            {
                ProjectSummaryDetails.FirstOrDefault(p => string.Compare(p.FileName, SelectedPrintProject.FileName, StringComparison.InvariantCultureIgnoreCase) == 0).IsSelected = false;
                // SelectedPrintProject may not be the same instance as its full-list match, so
                // both are cleared.
                SelectedPrintProject.IsSelected = false;
            }

            RaisePropertyChanged("ProjectSummaryDetails");
            RaisePropertyChanged("DisplayProjectSummaryDetails");
            RaisePropertyChanged("SelectedItemsInformation");
        }
    }

    public class PrintProject : PropertyChangedBase
    {
        #region Public Properties
        public DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML.SerializedContent FileContent { get; set; }
        public DesignPresets Preset { get; set; }
        private bool _isSelected;
        /// <summary>
        /// SerialNumber reads int.MinValue until it is set.
        /// </summary>
        private int _serialNumber = int.MinValue;
        private string _fileName = string.Empty;
        private string _date;
        private string _type = string.Empty;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
        public int SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                _serialNumber = value;
                RaisePropertyChanged("SerialNumber");
            }
        }

        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                RaisePropertyChanged("FileName");
            }
        }

        public string Date
        {
            get { return _date; }
            set
            {
                _date = value;
                RaisePropertyChanged("Date");
            }
        }

        public string Type
        {
            get 
                {
                    // Only the stored text is mapped, with no change to _type: for example,
                    // "LapSplice" gives "Lap Splice", and any other value, including empty, is
                    // returned as it is.
                    switch (_type)
                    {
                        case "LapSplice": return "Lap Splice";
                        case "StarterBars": return "Starter Bars";
                        case "ShearDowels": return "Shear Dowels";
                        case "SpecialMomentFrame": return "Special Moment Frame";
                        case "SpecialStructuralWall": return "Special Structural Wall";
                        case "RectangularSlab": return "Rectangular Slab";
                        default: return _type;
                       
                    }
                }
            set
            {
                // The setter keeps the raw name and raises the notice under "Type", so bound views
                // read the mapped label through the getter.
                _type = value;
                RaisePropertyChanged("Type");

            }
        }
        #endregion
    }
}
