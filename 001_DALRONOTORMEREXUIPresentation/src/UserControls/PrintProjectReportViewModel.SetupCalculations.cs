/*
 * Recalculates a dynamically typed method object for the report: it builds a setup from the
 * object, runs the engine chosen by its design method, then writes the engine's design, plus
 * result and force when none exist, back onto the object.
 */
using System;
using System.ComponentModel;

using DevExpress.Mvvm;

using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintProjectReportViewModel : LoggingViewModelBase, INotifyPropertyChanged, IDisposable
    {
        public void SetupCalculations(dynamic methodObj)
        {
            if (methodObj != null)
            {
                SetAnchorAndBaseplate(methodObj);

                var DesignParameters = new CalculationSetup(methodObj);

                // Copies the validation state and preset into the setup before the engine is
                // built.
                if (methodObj.design != null)
                {

                    DesignParameters.design.ErrorsAndWarnings = methodObj.design.ErrorsAndWarnings;
                    DesignParameters.design.IsDesignValid = methodObj.design.IsDesignValid;
                    DesignParameters.design.Details.PresetId = methodObj.design.Details.PresetId;
                }

                // Values 3 and 38 select the CEN engine; any other value selects ACI/CSA.
                var calculation = (methodObj.SelectedDesignMethod.Value == 3 || methodObj.SelectedDesignMethod.Value == 38)
                             ? (dynamic)new CENCalculations(DesignParameters.design, DesignParameters.force, true)
                             : (dynamic)new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA.Calculations(DesignParameters.design, DesignParameters.force, true);

                // An existing result and force are kept; only a missing result is filled from the
                // engine.
                if (methodObj.result == null)
                {

                    methodObj.result = new CalculationResult();
                    methodObj.result = calculation.result;
                    methodObj.force = calculation.force;
                }

                methodObj.design = calculation.design;

                // Prepares utilisation on whichever result the object now holds.
                methodObj.result.UtilizationForReport();
            }
        }
    }
}
