/*
 * View model for the PIR result section. It exposes drilling length, development length and an
 * errors-and-warnings flag to the view. Values arrive through a Messenger registration keyed
 * "PIR_ResultContainerViewModel" that carries PIRResultMessage. A Boolean "UnitSwitch"
 * registration calls PIRResultSection, which re-raises change notification for both lengths.
 */
using DALRONO.TORMEREX.BusinessLogic;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Collections.Generic;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.PIR.ResultSection.ViewModel
{
    public class PIR_ResultContainerViewModel : PropertyChangedBase
    {
        private IApplicationLogger applicationLogger;
        private Boolean _hasErrorsAndWarnings;
        /// <summary>
        /// Like the other properties, the setter stores only a differing value but raises
        /// PropertyChanged every time. PIRResultSection depends on this by assigning properties to
        /// themselves.
        /// </summary>
        public Boolean HasErrorsAndWarnings
        {
            get
            {
                return _hasErrorsAndWarnings;
            }
            set
            {
                if (value != _hasErrorsAndWarnings)
                {
                    _hasErrorsAndWarnings = value;
                }
                RaisePropertyChanged(nameof(HasErrorsAndWarnings));
            }
        }

        private string _drillingLength;
        public string DrillingLength
        {
            get
            {
                return _drillingLength;
            }
            set
            {
                if (value != _drillingLength)
                {
                    _drillingLength = value;
                }
                RaisePropertyChanged(nameof(DrillingLength));
            }
        }

        private string _developmentLength;
        public string DevelopmentLength
        {
            get
            {
                return _developmentLength;
            }
            set
            {
                if (value != _developmentLength)
                {
                    _developmentLength = value;
                }
                RaisePropertyChanged(nameof(DevelopmentLength));
            }
        }

        #region Constructor
        public PIR_ResultContainerViewModel(IApplicationLogger logger)
        {
            applicationLogger = logger;

            // Each Register follows an Unregister with the same token arguments. Reversing the
            // order would remove the registration just made.
            Messenger.Default.Unregister("PIR_ResultContainerViewModel");
            Messenger.Default.Register<BusinessLogic.Messages.PIRResultMessage>("PIR_ResultContainerViewModel", OnCalculationResultReceived);

            Messenger.Default.Unregister("UnitSwitch", "PIRResultSection");
            // The third argument repeats the key used in the Unregister call above it.
            Messenger.Default.Register<Boolean>("UnitSwitch", PIRResultSection, "PIRResultSection");
        }
        #endregion
        #region Methods
        /// <summary>
        /// Copies the message's three values in turn. If one assignment throws, the earlier ones
        /// stay applied and the error is logged with the message values.
        /// </summary>
        private void OnCalculationResultReceived(BusinessLogic.Messages.PIRResultMessage obj)
        {
            try
            {
                 DrillingLength = obj.DrillingLength;
                DevelopmentLength = obj.DevelopmentLength;
                HasErrorsAndWarnings = obj.HasErrorsAndWarnings;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR - Error in function OnCalculationResultReceived(): ", ex, new Dictionary<string, object>
                {
                    { "DrillingLength", obj.DrillingLength },
                    { "DevelopmentLength",  obj.DevelopmentLength},
                    {"HasErrorsAndWarnings", obj.HasErrorsAndWarnings }

                });
            }
        }
        public void PIRResultSection(bool UnitSwitch)
        {
            try
            {
                LocalizedText.AllUnitConversions();
                var unit = new DynamicUnitsConversions();

                // Self-assignment leaves the strings unchanged but still raises PropertyChanged.
                // Bindings therefore re-read both lengths after AllUnitConversions has run.
                DevelopmentLength = DevelopmentLength;
                DrillingLength = DrillingLength;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("PIR - Error in function PIRResultSection(): ", ex, null);
            }
        }
        #endregion
    }
}
