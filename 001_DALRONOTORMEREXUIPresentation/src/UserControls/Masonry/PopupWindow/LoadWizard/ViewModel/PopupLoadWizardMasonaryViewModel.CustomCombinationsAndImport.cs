/*
 * Computes the six force results for each user-defined load combination and fills the per-force
 * component load rows from an Excel workbook. It also handles the load wizard's cancel and clear
 * commands and reports validation errors. OnImportClick picks a file and hands it to
 * ImportComponentLoads, which writes sheet values into LoadWizardComponentLoads by row position.
 * CalculateCustomCombinations then reads those same rows by their Type (Nuz, Vux, Vuy, Muz, Mux,
 * Muy), scales them by the factors parsed from each combination's LoadDefinition, and writes the
 * sums back onto the combination. Error state is shared through _PropertyErrors, which HasErrors,
 * GetErrors and the two private checks read.
 */
using DevExpress.Mvvm.Native;
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Data.MasonryCalculations;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using DALRONO.TORMEREX.UIPresentation.Base;
using System.Threading.Tasks;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel
{
    /// <summary>
    /// View models class for gathering and storing data concerning the global load combinations wizard user controll and product type (MASONRY)
    /// </summary>
    public partial class PopupLoadWizardMasonaryViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Calculates the values for custom combinations using CMU wall values and load wizard component loads.
        /// </summary>
        public void CalculateCustomCombinations()
        {
            // One try covers the whole batch. An exception in any combination stops the loop, so
            // later combinations keep their old values and ResetNVIValues is not called.
            try
            {
                // The null-conditional only protects this log entry. The foreach below still needs
                // CustomLoadWizardLoadCombinations to be non-null.
                Logger.DebugAsync("Starting calculation of custom combinations",
                    new Dictionary<string, object>
                    {
                        ["CustomLoadCombinationsCount"] = CustomLoadWizardLoadCombinations?.Count ?? 0
                    });

                foreach (LoadWizardModel lwm in CustomLoadWizardLoadCombinations)
                {
                    // The parsed factors for this combination are stored on a model taken from the
                    // service locator. A load letter missing from the definition keeps whatever
                    // value that instance starts with.
                    LoadWizardComponentLoadsModel userInputs = ServiceLocator.GetRequiredService<LoadWizardComponentLoadsModel>();
                    // LoadDefinition holds 'letter,factor' pairs separated by '|'. For example,
                    // "D,1.2|L,1.6" splits into "D,1.2" and "L,1.6".
                    string[] loadsDefinition = lwm.LoadDefinition.Split('|');

                    foreach (string currentLoadDefinition in loadsDefinition)
                    {
                        // Each pair must contain a comma. Without one, userInputParts[1] throws
                        // IndexOutOfRangeException, which the outer catch logs.
                        string[] userInputParts = currentLoadDefinition.Split(',');

                        // Only the thirteen listed letters are recognised, and an unknown letter
                        // is silently ignored. If a letter appears twice, the later factor
                        // overwrites the earlier one.
                        switch (userInputParts[0])
                        {
                            case "D":
                                // InvariantCulture makes '.' the decimal mark whatever the user's
                                // locale is. "1.2" always parses as 1.2, and a comma can never be
                                // the decimal mark because it already separates letter from
                                // factor.
                                userInputs.D = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "F":
                                userInputs.F = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "T":
                                userInputs.T = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "L":
                                userInputs.L = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "H":
                                userInputs.H = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "Lr":
                                userInputs.Lr = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "S":
                                userInputs.S = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "R":
                                userInputs.R = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "W":
                                userInputs.W = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "E":
                                userInputs.E = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "LXC":
                                userInputs.LXC = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "C":
                                userInputs.C = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;

                            case "C7":
                                userInputs.C7 = Convert.ToDouble(userInputParts[1], System.Globalization.CultureInfo.InvariantCulture);
                                break;
                        }
                    }

                    // User forces
                    LoadWizardComponentLoadsModel nuzForces = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Nuz");
                    // Each lookup takes the first component row whose Type matches. If any factor
                    // is non-zero, all six rows must exist: a missing type yields null here, and
                    // the first multiplication throws into the catch.
                    LoadWizardComponentLoadsModel vuxForces = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vux");
                    LoadWizardComponentLoadsModel vuyForces = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Vuy");
                    LoadWizardComponentLoadsModel muzForces = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muz");
                    LoadWizardComponentLoadsModel muxForces = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Mux");
                    LoadWizardComponentLoadsModel muyForces = LoadWizardComponentLoads.FirstOrDefault(t => t.Type == "Muy");

                    // Forces
                    double nuz = 0; //Normal force
                    double vux = 0; //Shear force in global X
                    double vuy = 0; //Shear force in global Y
                    double mux = 0; //Bending moment in global X
                    double muy = 0; //Bending moment in global Y
                    double muz = 0; // Torsion moment about global Z

                    // A zero factor skips the block, so that load's columns are not read at all.
                    // Worked example: D = 1.2 with nuzForces.D = 10, plus L = 1.6 with nuzForces.L
                    // = 5, gives nuz = 12 + 8 = 20.
                    if (userInputs.D != 0)
                    {
                        nuz += userInputs.D * nuzForces.D;
                        vux += userInputs.D * vuxForces.D;
                        vuy += userInputs.D * vuyForces.D;
                        muz += userInputs.D * muzForces.D;
                        mux += userInputs.D * muxForces.D;
                        muy += userInputs.D * muyForces.D;
                    }

                    // The same rule repeats for all thirteen load letters. Each non-zero factor
                    // multiplies the matching column of the six force rows and adds to the running
                    // totals.
                    if (userInputs.F != 0)
                    {
                        nuz += userInputs.F * nuzForces.F;
                        vux += userInputs.F * vuxForces.F;
                        vuy += userInputs.F * vuyForces.F;
                        muz += userInputs.F * muzForces.F;
                        mux += userInputs.F * muxForces.F;
                        muy += userInputs.F * muyForces.F;
                    }

                    if (userInputs.T != 0)
                    {
                        nuz += userInputs.T * nuzForces.T;
                        vux += userInputs.T * vuxForces.T;
                        vuy += userInputs.T * vuyForces.T;
                        muz += userInputs.T * muzForces.T;
                        mux += userInputs.T * muxForces.T;
                        muy += userInputs.T * muyForces.T;
                    }

                    if (userInputs.L != 0)
                    {
                        nuz += userInputs.L * nuzForces.L;
                        vux += userInputs.L * vuxForces.L;
                        vuy += userInputs.L * vuyForces.L;
                        muz += userInputs.L * muzForces.L;
                        mux += userInputs.L * muxForces.L;
                        muy += userInputs.L * muyForces.L;
                    }

                    if (userInputs.H != 0)
                    {
                        nuz += userInputs.H * nuzForces.H;
                        vux += userInputs.H * vuxForces.H;
                        vuy += userInputs.H * vuyForces.H;
                        muz += userInputs.H * muzForces.H;
                        mux += userInputs.H * muxForces.H;
                        muy += userInputs.H * muyForces.H;
                    }

                    if (userInputs.Lr != 0)
                    {
                        nuz += userInputs.Lr * nuzForces.Lr;
                        vux += userInputs.Lr * vuxForces.Lr;
                        vuy += userInputs.Lr * vuyForces.Lr;
                        muz += userInputs.Lr * muzForces.Lr;
                        mux += userInputs.Lr * muxForces.Lr;
                        muy += userInputs.Lr * muyForces.Lr;
                    }

                    if (userInputs.S != 0)
                    {
                        nuz += userInputs.S * nuzForces.S;
                        vux += userInputs.S * vuxForces.S;
                        vuy += userInputs.S * vuyForces.S;
                        muz += userInputs.S * muzForces.S;
                        mux += userInputs.S * muxForces.S;
                        muy += userInputs.S * muyForces.S;
                    }

                    if (userInputs.R != 0)
                    {
                        nuz += userInputs.R * nuzForces.R;
                        vux += userInputs.R * vuxForces.R;
                        vuy += userInputs.R * vuyForces.R;
                        muz += userInputs.R * muzForces.R;
                        mux += userInputs.R * muxForces.R;
                        muy += userInputs.R * muyForces.R;
                    }


                    // W is scaled exactly like the gravity loads. Its sign comes only from the
                    // factor and the component value, so a negative factor in the definition
                    // subtracts wind.
                    if (userInputs.W != 0)
                    {
                        nuz += userInputs.W * nuzForces.W;
                        vux += userInputs.W * vuxForces.W;
                        vuy += userInputs.W * vuyForces.W;
                        muz += userInputs.W * muzForces.W;
                        mux += userInputs.W * muxForces.W;
                        muy += userInputs.W * muyForces.W;
                    }

                    if (userInputs.E != 0)
                    {
                        nuz += userInputs.E * nuzForces.E;
                        vux += userInputs.E * vuxForces.E;
                        vuy += userInputs.E * vuyForces.E;
                        muz += userInputs.E * muzForces.E;
                        mux += userInputs.E * muxForces.E;
                        muy += userInputs.E * muyForces.E;
                    }

                    if (userInputs.LXC != 0)
                    {
                        nuz += userInputs.LXC * nuzForces.LXC;
                        vux += userInputs.LXC * vuxForces.LXC;
                        vuy += userInputs.LXC * vuyForces.LXC;
                        muz += userInputs.LXC * muzForces.LXC;
                        mux += userInputs.LXC * muxForces.LXC;
                        muy += userInputs.LXC * muyForces.LXC;
                    }

                    if (userInputs.C != 0)
                    {
                        nuz += userInputs.C * nuzForces.C;
                        vux += userInputs.C * vuxForces.C;
                        vuy += userInputs.C * vuyForces.C;
                        muz += userInputs.C * muzForces.C;
                        mux += userInputs.C * muxForces.C;
                        muy += userInputs.C * muyForces.C;
                    }

                    // C7 is the last load block. After it, each total holds the sum over every
                    // non-zero letter in the definition.
                    if (userInputs.C7 != 0)
                    {
                        nuz += userInputs.C7 * nuzForces.C7;
                        vux += userInputs.C7 * vuxForces.C7;
                        vuy += userInputs.C7 * vuyForces.C7;
                        muz += userInputs.C7 * muzForces.C7;
                        mux += userInputs.C7 * muxForces.C7;
                        muy += userInputs.C7 * muyForces.C7;
                    }

                    // Totals start at zero for every combination and are assigned rather than
                    // added. Rerunning after the component loads change replaces the earlier
                    // results.
                    lwm.Nuz = nuz;
                    lwm.Vux = vux;
                    lwm.Vuy = vuy;
                    lwm.Mux = mux;
                    lwm.Muy = muy;
                    lwm.Muz = muz;
                }
                // Reached only when every combination parsed and calculated without an exception.
                Logger.DebugAsync("Custom combinations calculated successfully");
                // ResetNVIValues runs after the results are stored, so it sees the freshly written
                // combination values.
                ResetNVIValues();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Exception at CalculateCustomCombinations()", ex);
            }
        }

        /// <summary>
        /// Cancels the load wizard and closes the window/closes it without changes.
        /// </summary>
        private void OnCancelButtonClick()
        {
            try
            {
                Logger.LogEvent("Load wizard close button clicked");
                // The loaded flag is cleared before looking for a window. It stays false even when
                // no active window is found and nothing closes.
                Globals.Default.IsLoadWizardLoaded = false;
                // SingleOrDefault throws if more than one window reports IsActive. That exception
                // is caught and logged below, and the flag is already false by then.
                Window window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null)
                {
                    return;
                }
                window.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while cancel popupLoadWizardVM", ex);
            }
        }

        /// <summary>
        /// Resets component loads to new component loads.
        /// </summary>
        private void OnComponentLoadsClick()
        {
            // The click is logged before CreateComponentLoads runs. There is no try/catch here, so
            // an exception from that call reaches the caller.
            Logger.LogEvent("Load wizard load components clear button clicked");
            CreateComponentLoads();
        }

        /// <summary>
        /// Imports component loads from excel sheet
        /// Logs progress during excel file processing
        /// </summary>
        public void OnImportClick()
        {
            try
            {
                Logger.InfoAsync("Initializing Import file from PopWindow view model",
                    new Dictionary<string, object>
                    {
                        ["DesignPreset"] = Globals.Default.SelectedDesignPreset
                    });

                // The dialog offers only .xlsx files. DefaultExt supplies the extension when the
                // user types a bare name.
                OpenFileDialog oOpenFileDialog = new OpenFileDialog();
                oOpenFileDialog.DefaultExt = ".xlsx";
                oOpenFileDialog.Filter = "(.xlsx)|*.xlsx";

                // ShowDialog returns a nullable bool. GetValueOrDefault turns a cancelled or
                // closed dialog into false, so nothing is imported.
                if (oOpenFileDialog.ShowDialog().GetValueOrDefault())
                {
                    String filePath = oOpenFileDialog.FileName;
                    Logger.InfoAsync("File selected for import",
                        new Dictionary<string, object>
                        {
                            ["FilePath"] = filePath,
                            ["FileName"] = Path.GetFileName(filePath)
                        });

                    // Any exception thrown while reading the workbook reaches the catch below and
                    // is only logged, so the component loads may be partly updated.
                    ImportComponentLoads(filePath);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in function OnImportClick", ex);
            }
        }

        /// <summary>
        /// Reads the component loads from the first worksheet of the workbook at filePath: row 1 names the
        /// load columns (D, F, LXC, ...), each further row fills the component load at its position.
        /// </summary>
        public void ImportComponentLoads(string filePath)
        {
            // Starts an Excel instance through COM interop. Excel must be installed on the machine
            // for this constructor to succeed.
            Excel.Application oExcel = new Excel.Application();
            // The third argument opens the workbook read-only, so the import never writes to the
            // user's file.
            Excel.Workbook workbook = oExcel.Workbooks.Open(filePath, 0, true, 5, string.Empty, string.Empty, true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
            // Worksheets is one-based, so index 1 is the first sheet. UsedRange starts at the
            // first used cell, so if the data does not begin at A1, range row 1 is the first used
            // row.
            Excel.Range range = ((Excel.Worksheet)workbook.Worksheets[1]).UsedRange;
            string temp = string.Empty;
            double temp2;
            int i = 0;
            int j = 0;

            System.Data.DataTable dataTable = new System.Data.DataTable(); // to store single sheet data
            // Row 1 of the range supplies the DataTable column names. A numeric header cell cannot
            // be cast to string and throws, and a repeated header name makes Columns.Add throw.
            for (j = 1; j <= range.Columns.Count; j++)
            {
                string columnName = (string)(range.Cells[(1), (j)] as Excel.Range).Value2;
                dataTable.Columns.Add(columnName, typeof(string));
            }
            // Rows from 2 onward are data. Each becomes one '|'-joined string with one value per
            // column, and is then split back into a DataTable row.
            for (i = 2; i <= range.Rows.Count; i++)
            {
                string row = string.Empty;
                for (j = 1; j <= range.Columns.Count; j++)
                {
                    try
                    {
                        // Value2 is a boxed double for numeric cells. Casting it to string throws
                        // InvalidCastException, which sends the cell to the catch branch below.
                        temp = (string)(range.Cells[(i), (j)] as Excel.Range).Value2;
                        // A text cell is followed by '|'; an empty cell is a zero load.
                        row = row + (temp ?? "0") + '|';
                    }
                    catch (Exception)
                    {
                        temp2 = (double)(range.Cells[(i), (j)] as Excel.Range).Value2;
                        row = row + temp2.ToString() + "|";
                    }
                }
                // This drops the trailing '|'. An empty row string would throw here.
                row = row.Remove(row.Length - 1, 1);
                // Example: cells "1.5", empty and 2 give "1.5|0|2", which splits into three values
                // for three columns. Text containing '|' produces more values than columns, and
                // Rows.Add throws.
                dataTable.Rows.Add(row.Split('|'));
            }

            // Data row k is written to LoadWizardComponentLoads[k] by position, not by Type. The
            // sheet's row order must match the collection's order, and the collection needs at
            // least as many entries as the sheet has data rows.
            for (int k = 0; k <= range.Rows.Count - 2; k++)
            {
                DataRow dr = dataTable.Rows[k];
                LoadWizardComponentLoads[k].D = Convert.ToDouble(dr.Table.Columns.Contains("D") ? dr["D"] : 0);
                LoadWizardComponentLoads[k].F = Convert.ToDouble(dr.Table.Columns.Contains("F") ? dr["F"] : 0);
                LoadWizardComponentLoads[k].LXC = Convert.ToDouble(dr.Table.Columns.Contains("LXC") ? dr["LXC"] : 0);
                LoadWizardComponentLoads[k].C7 = Convert.ToDouble(dr.Table.Columns.Contains("C7") ? dr["C7"] : 0);
                LoadWizardComponentLoads[k].C = Convert.ToDouble(dr.Table.Columns.Contains("C") ? dr["C"] : 0);
                LoadWizardComponentLoads[k].T = Convert.ToDouble(dr.Table.Columns.Contains("T") ? dr["T"] : 0);
                LoadWizardComponentLoads[k].L = Convert.ToDouble(dr.Table.Columns.Contains("L") ? dr["L"] : 0);
                LoadWizardComponentLoads[k].H = Convert.ToDouble(dr.Table.Columns.Contains("H") ? dr["H"] : 0);
                LoadWizardComponentLoads[k].Lr = Convert.ToDouble(dr.Table.Columns.Contains("Lr") ? dr["Lr"] : 0);
                LoadWizardComponentLoads[k].S = Convert.ToDouble(dr.Table.Columns.Contains("S") ? dr["S"] : 0);
                LoadWizardComponentLoads[k].R = Convert.ToDouble(dr.Table.Columns.Contains("R") ? dr["R"] : 0);
                LoadWizardComponentLoads[k].W = Convert.ToDouble(dr.Table.Columns.Contains("W") ? dr["W"] : 0);
                LoadWizardComponentLoads[k].E = Convert.ToDouble(dr.Table.Columns.Contains("E") ? dr["E"] : 0);
                // Raised once per imported row with the collection's name, so bindings re-read
                // LoadWizardComponentLoads after each row is filled.
                RaisePropertyChanged("LoadWizardComponentLoads");
            }
            // ProcessedRows subtracts one for the header row.
            Logger.InfoAsync("Excel import completed successfully",
                new Dictionary<string, object>
                {
                    ["ProcessedRows"] = range.Rows.Count - 1,
                    ["ProcessedColumns"] = range.Columns.Count,
                    ["ComponentLoadsUpdated"] = LoadWizardComponentLoads?.Count ?? 0
                });
            // Close and Quit are reached only after every row has been mapped.
            workbook.Close(true, null, null);
            oExcel.Quit();
        }

        /// <summary>
        /// Creates a new LoadWizardComponentLoadsModel that holds the values specified.
        /// </summary>
        /// <param name="type">The type of loads.</param>
        /// <param name="d">The dead load.</param>
        /// <param name="l">The live load.</param>
        /// <param name="lxc">The live-cold storage load.</param>
        /// <param name="c">The construction load.</param>
        /// <param name="c7">The construction 7 load.</param>
        /// <param name="s">The snow load.</param>
        /// <param name="w">The wind load.</param>
        /// <param name="e">The earthquake load.</param>
        /// <param name="f">The flood load.</param>
        /// <param name="h">Soil pressure.</param>
        /// <param name="lr">The live-roof load.</param>
        /// <param name="r">Precipitation.</param>
        /// <param name="t">Temperatur/thermal load.</param>
        /// <returns></returns>
        private LoadWizardComponentLoadsModel CreateLoadComponent(string type, double d = 0, double l = 0, double lxc = 0, double c = 0, double c7 = 0, double s = 0, double w = 0, double e = 0, double f = 0, double h = 0, double lr = 0, double r = 0, double t = 0)
        {
            // All parameters default to 0, so callers name only the non-zero loads. For example,
            // CreateLoadComponent("Nuz", d: 10) gives D = 10 and every other load 0.
            LoadWizardComponentLoadsModel loadComponent = ServiceLocator.GetRequiredService<LoadWizardComponentLoadsModel>();
            // Type is the key CalculateCustomCombinations searches for, so it must be one of the
            // six force names for the row to be used there.
            loadComponent.Type = type;
            loadComponent.D = d;
            loadComponent.L = l;
            loadComponent.LXC = lxc;
            loadComponent.C = c;
            loadComponent.C7 = c7;
            loadComponent.S = s;
            loadComponent.W = w;
            loadComponent.E = e;
            loadComponent.F = f;
            loadComponent.H = h;
            loadComponent.Lr = lr;
            loadComponent.R = r;
            loadComponent.T = t;

            return loadComponent;
        }

        /// <summary>
        /// Raises event ProertyChaneg
        /// </summary>
        /// <param name="propertyName">Property name that has been changed</param>
        private void RaisePropertyChanged(String propertyName)
        {
            // Called by ImportComponentLoads with the collection's name, so listeners are told the
            // whole LoadWizardComponentLoads property changed.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gets whether the current data has validation errors
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // Every read of HasErrors recomputes the error state and pushes it to Globals for
                // the LoadWizard condition, so reading the property has a side effect.
                bool lHasErrors = ErrorsPresent();
                DALRONO.TORMEREX.Shared.Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.LoadWizard, lHasErrors);

                if (lHasErrors)
                {
                    try
                    {
                        // The task is started only when ErrorsPresent found a non-empty error
                        // list.
                        Task.Factory.StartNew(() => { });
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorAsync("Error in function HasErrors", ex);
                        throw;
                    }
                }
                // The returned value comes from PropertyErrorsPresent, which counts any non-null
                // list, even an empty one. It can therefore be true while the flag sent to Globals
                // is false.
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// Gets the errors for the property specified.
        /// </summary>
        /// <param name="propertyName">The name of the property whose errors will be retrieved.</param>
        public IEnumerable GetErrors(string propertyName)
        {
            // A property with no entry in _PropertyErrors yields null rather than an empty
            // sequence.
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Determines whether current data has validation errors.
        /// </summary>
        /// <returns></returns>
        private bool ErrorsPresent()
        {
            bool lReturn = false;
            // Stops at the first list holding at least one message. For example, {"X": [], "Y":
            // ["bad"]} gives true, while {"X": []} gives false.
            foreach (List<string> lErrors in _PropertyErrors.Values)
            {
                if (lErrors != null && lErrors.Count > 0)
                {
                    lReturn = true; break;
                }
            }
            return lReturn;
        }

        /// <summary>
        /// Determines whether the specified property has validation errors.
        /// </summary>
        /// <returns></returns>
        private bool PropertyErrorsPresent()
        {
            bool lReturn = false;
            // Any key whose list is non-null counts, whatever its length. For example, {"X": []}
            // gives true here, where ErrorsPresent gives false.
            foreach (string lKey in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[lKey] != null)
                {
                    lReturn = true;
                    break;
                }
            }
            return lReturn;
        }
    }
}
