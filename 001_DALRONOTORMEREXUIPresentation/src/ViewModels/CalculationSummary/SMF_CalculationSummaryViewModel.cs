/*
 * Keeps the figures shown in one calculation summary up to date from result messages. The
 * constructor subscribes a single handler to PIRResultMessage. Each message overwrites every
 * backing field at once, from the summary rows down to the PsiE factor. Each property setter then
 * raises a change notification through the inherited RaisePropertyChanged. Nothing is computed
 * here, so the view always shows exactly what the last message carried.
 */
namespace DALRONO.TORMEREX.UIPresentation.ViewModels.CalculationSummary
{
    using System;
    using System.Collections.ObjectModel;
    using DALRONO.TORMEREX.BusinessLogic.Messages;
    using DALRONO.TORMEREX.BusinessLogic.Models;
    using DALRONO.TORMEREX.Shared.Utility;

    public class SMF_CalculationSummaryViewModel : PropertyChangedBase
    {
        #region Private Variables
        private string _pibDevelopmentLength;
        private string _drillingLength;
        private double _baseMaterialStrength;
        private double _lambda;
        private double _barDiameter;
        private double _yieldStrength;
        private double _psiE;
        private ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CalculationSummary> _calculationSummary;
        #endregion

        #region Public Variables
        #endregion

        #region Constructor

        public SMF_CalculationSummaryViewModel()
        {
            //unique token for each viewmodel
            var token = "SSW_CalculationSummaryViewModel" + new Random().Next(1, 100);

            // The key joins a fixed prefix with a random whole number from 1 to 99, because
            // Random.Next excludes its upper bound. PIRResultMessage is the only message this
            // class subscribes to; apart from it, values change only through the public setters.
            Messenger.Default.Register<PIRResultMessage>(token, OnPIRResultMessageReceived);

        }
        #endregion

        #region Private methods

        /// <summary>
        /// Copies each message value into the matching property, so one message replaces the whole
        /// summary. The setters run in this order and each raises its own notification, which makes
        /// eight notifications per message.
        /// </summary>
        private void OnPIRResultMessageReceived(PIRResultMessage obj)
        {
            // The collection is stored by reference, not copied, so edits the sender makes to that
            // same collection reach the bound list through its own collection events.
            this.CalculationSummary = obj.CalculationSummary;
            this.PIBDevelopmentLength = obj.DevelopmentLength;
            this.DrillingLength = obj.DrillingLength;
            this.BaseMaterialStrength = obj.BaseMaterialStrength;
            this.Lambda = obj.Lambda;
            this.BarDiameter = obj.BarDiameter;
            this.YieldStrength = obj.YieldStrength;
            this.PsiE = obj.PsiE;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The text is shown exactly as delivered; no formatting or unit conversion happens in this
        /// class.
        /// </summary>
        public string PIBDevelopmentLength
        {
            get
            {
                return _pibDevelopmentLength;
            }
            set
            {
                // The comparison only guards the store. The notification below fires on every
                // assignment, so a repeated message with equal values still makes bindings re-read
                // the property.
                if (_pibDevelopmentLength != value)
                {
                    _pibDevelopmentLength = value;
                }
                RaisePropertyChanged("PIBDevelopmentLength");
            }
        }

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
                RaisePropertyChanged("DrillingLength");
            }
        }

        /// <summary>
        /// Doubles are compared by exact equality, so a value that differs only in its last bit
        /// counts as new. That affects only the store, not the notification, which fires either
        /// way.
        /// </summary>
        public double BaseMaterialStrength
        {
            get
            {
                return _baseMaterialStrength;
            }
            set
            {
                if (value != _baseMaterialStrength)
                {
                    _baseMaterialStrength = value;
                }
                RaisePropertyChanged("BaseMaterialStrength");
            }
        }

        public double Lambda
        {
            get
            {
                return _lambda;
            }
            set
            {
                if (value != _lambda)
                {
                    _lambda = value;
                }
                RaisePropertyChanged("Lambda");
            }
        }

        public double BarDiameter
        {
            get
            {
                return _barDiameter;
            }
            set
            {
                if (value != _barDiameter)
                {
                    _barDiameter = value;
                }
                RaisePropertyChanged("BarDiameter");
            }
        }

        public double YieldStrength
        {
            get
            {
                return _yieldStrength;
            }
            set
            {
                if (value != _yieldStrength)
                {
                    _yieldStrength = value;
                }
                RaisePropertyChanged("YieldStrength");
            }
        }

        public double PsiE
        {
            get
            {
                return _psiE;
            }
            set
            {
                if (value != _psiE)
                {
                    _psiE = value;
                }
                RaisePropertyChanged("PsiE");
            }
        }

        /// <summary>
        /// Assigning a different collection notifies on this property; changes inside the same
        /// collection are reported by the collection itself.
        /// </summary>
        public ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CalculationSummary> CalculationSummary
        {
            get
            {
                return this._calculationSummary;
            }
            set
            {
                if (value != _calculationSummary)
                {
                    _calculationSummary = value;
                }
                RaisePropertyChanged("CalculationSummary");
            }
        }
        #endregion

    }
}
