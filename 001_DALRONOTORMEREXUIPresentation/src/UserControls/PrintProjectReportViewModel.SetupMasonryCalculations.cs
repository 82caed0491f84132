/*
 * Prepares a masonry design object for the project report by building a calculation setup from the
 * dynamic method object, constructing either the CEN/AS or the ACI/CSA calculation from it, and
 * writing the calculated design back. The result and force are written back only if no result was
 * present. Because the object is dynamic, each member access is bound at run time, so a missing
 * member throws.
 */
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Core.ServerMode;
using DevExpress.Mvvm.UI;
using DevExpress.Data.TreeList;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DevExpress.Xpo;
using DevExpress.DataAccess.Native.Excel;
using DevExpress.Xpf.EditForm.ColumnsEditorForm;
using DevExpress.Xpf.Core.DataSources;
using System.Windows;
using Newtonsoft.Json;
using DevExpress.Utils.Drawing.Internal;
using DevExpress.Utils.Drawing;
using DevExpress.Mvvm;
using DevExpress.Xpf.Docking;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Net.Http;
using System.IO.Compression;
using Newtonsoft.Json.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS;
using DevExpress.XtraRichEdit.Import.Doc;
using DevExpress.XtraCharts;
using Vec3 = devDept.Geometry.Vec3;
using Constants = DALRONO.TORMEREX.Shared.Constants;
using System;
using DALRONO.TORMEREX.UIPresentation.Base;
using System.ComponentModel;
using System.Security;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using UnitsNet.Units;
using Microsoft.Win32;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintProjectReportViewModel : LoggingViewModelBase, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Does nothing when methodObj is null; otherwise it changes methodObj in place rather than
        /// returning anything.
        /// </summary>
        public void SetupMasonryCalculations(dynamic methodObj)
        {
            if (methodObj != null)
            {
                SetAnchorAndBaseplate(methodObj);
                BusinessLogic.BusinessLogic.Common.Calculations.CalculationSetup input = new BusinessLogic.BusinessLogic.Common.Calculations.CalculationSetup(methodObj);
                // These values are copied only when the method object already has a design;
                // otherwise the setup keeps whatever CalculationSetup gave it.
                if (methodObj.design != null)
                {
                    input.design.ErrorsAndWarnings = methodObj.design.ErrorsAndWarnings;
                    input.design.IsDesignValid = methodObj.design.IsDesignValid;
                    input.design.Details.PresetId = methodObj.design.Details.PresetId;
                }
                dynamic masonry;
                // Method values 2 and 40 select the CEN/AS calculation; any other value, for
                // example 1, falls through to the ACI/CSA calculation.
                if (methodObj.SelectedDesignMethod.Value == 2 || methodObj.SelectedDesignMethod.Value == 40)
                    masonry = new BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS.CENCalculations(input.design, input.force, true);
                else
                    masonry = new BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA.Calculations(input.design, input.force, true, false);
                // An existing result and force are kept as they are, whereas the design below is
                // replaced on every call.
                if (methodObj.result == null)
                {
                    methodObj.result = new BusinessLogic.BusinessObjects.Masonry.Calculations.CalculationResult();
                    methodObj.result = masonry.result;
                    methodObj.force = masonry.force;
                }
                methodObj.design = masonry.design;
                // The result is either the kept one or the one taken from the calculation.
                methodObj.result.UtilizationForReport();
            }
        }
    }
}
