/*
 * Keeps the values shown in a calculation summary that, besides the common results, carries three
 * psi factors, a yielding factor and a yes/no yielding flag. The constructor subscribes two
 * handlers. PIRResultMessage fills every value except the flag, and the YieldExpected message sets
 * only the flag. Because the two messages touch separate properties, they can arrive in either
 * order without one overwriting the other. Each setter stores its value and notifies bindings; all
 * of them except the no-yield length notify on every assignment.
 */
namespace DALRONO.TORMEREX.UIPresentation.ViewModels.CalculationSummary
{
    using System;
    using System.Collections.ObjectModel;
    using DevExpress.Mvvm.Native;
    using DALRONO.TORMEREX.BusinessLogic.Messages;
    using DALRONO.TORMEREX.BusinessLogic.Models;
    using DALRONO.TORMEREX.Shared.Utility;

    public class SSW_CalculationSummaryViewModel : PropertyChangedBase
    {
        #region Private Variables

        private string _pibyieldDevelopmentLength;
        private string _pibnoyieldDevelopmentLength;
        private ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CalculationSummary> _calculationSummary;
        private string _drillingLength;
        private double _baseMaterialStrength;
        private double _lambda;
        private double _barDiameter;
        private double _yieldStrength;
        private double _psiT;
        private double _psiE;
        private double _psiS;
        private double _yieldingFactor;
        private bool _yieldingExpected;
        #endregion

        #region Public Variables
        #endregion

        #region Constructor
        public SSW_CalculationSummaryViewModel()
        {
            //unique token for each viewmodel
            var token = "SSW_CalculationSummaryViewModel" + new Random().Next(1, 10);

            // The first key ends in a number from 1 to 9, because Random.Next(1, 10) excludes 10.
            Messenger.Default.Register<PIRResultMessage>(token, OnPIRResultMessageReceived);

            // This second range, 11 to 19, never meets the first, so the two keys built in this
            // constructor always differ from each other. A fresh Random object is created for each
            // key.
            var token2 = "SSW_CalculationSummaryViewModel" + new Random().Next(11, 20);
            Messenger.Default.Register<YieldExpected>(token2, OnYieldExpectedMessageReceived);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Copies twelve values from the message. Only YieldingExpected is left as it was, since
        /// that flag comes from its own message.
        /// </summary>
        private void OnPIRResultMessageReceived(PIRResultMessage obj)
        {
            this.CalculationSummary = obj.CalculationSummary;
            // Both lengths receive the same message value. The inner assignment runs first and
            // sets the no-yield length; the value of that assignment expression, which is
            // obj.DevelopmentLength itself, then goes to the yield length. The two stay equal
            // until one of them is set directly.
            this.PIBYieldDevelopmentLength = this.PIBnoYieldDevelopmentLength = obj.DevelopmentLength;
            this.DrillingLength = obj.DrillingLength;
            this.BaseMaterialStrength = obj.BaseMaterialStrength;
            this.Lambda = obj.Lambda;
            this.BarDiameter = obj.BarDiameter;
            this.YieldStrength = obj.YieldStrength;
            this.PsiT = obj.PsiT;
            this.PsiE = obj.PsiE;
            this.PsiS = obj.PsiS;
            // The yielding factor is copied as sent; whether yielding is expected arrives
            // separately through YieldExpected.
            this.YieldingFactor = obj.YieldingFactor;
        }

        /// <summary>
        /// Runs independently of the result handler, and a result message received later leaves
        /// this flag untouched.
        /// </summary>
        private void OnYieldExpectedMessageReceived(YieldExpected obj) {
            this.YieldingExpected = obj.IsYieldExpected;
        }
        #endregion

        #region Properties

        public string PIBYieldDevelopmentLength
        {
            get
            {
                return _pibyieldDevelopmentLength;
            }
            set
            {
                if (_pibyieldDevelopmentLength != value)
                {
                    _pibyieldDevelopmentLength = value;
                }
                RaisePropertyChanged("PIBYieldDevelopmentLength");
            }
        }

        public string PIBnoYieldDevelopmentLength
        {
            get
            {
                return _pibnoyieldDevelopmentLength;
            }
            set
            {
                // Unlike the other setters, this one notifies only on a change. String != compares
                // contents, so assigning an equal string, as a repeated result message does,
                // raises no event for this property.
                if (_pibnoyieldDevelopmentLength != value)
                {
                    _pibnoyieldDevelopmentLength = value;
                    RaisePropertyChanged("PIBnoYieldDevelopmentLength");
                }
            }
        }

        public ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CalculationSummary> CalculationSummary
        {
            get
            {
                return this._calculationSummary;
            }
            set
            {
                // The reference comparison decides only whether to store; the notification follows
                // either way.
                if (value != _calculationSummary)
                {
                    _calculationSummary = value;
                }
                RaisePropertyChanged("CalculationSummary");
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

        public double PsiT
        {
            get
            {
                return _psiT;
            }
            set
            {
                if (value != _psiT)
                {
                    _psiT = value;
                }
                RaisePropertyChanged("PsiT");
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

        public double PsiS
        {
            get
            {
                return _psiS;
            }
            set
            {
                if (value != _psiS)
                {
                    _psiS = value;
                }
                RaisePropertyChanged("PsiS");
            }
        }

        /// <summary>
        /// No range check is made, so zero, negative values and NaN are shown as sent.
        /// </summary>
        public double YieldingFactor {
            get {
                return _yieldingFactor;
            }
            set {
                // NaN compares unequal to everything, including itself, so a NaN is always stored
                // again.
                if (value != _yieldingFactor) {
                    _yieldingFactor = value;
                }

                RaisePropertyChanged("YieldingFactor");
            }
        }

        public bool YieldingExpected {
            get {
                return _yieldingExpected;
            }
            set {
                // The notification below fires whether or not the flag changed, so a repeated
                // false still refreshes bindings.
                if (value != _yieldingExpected) {
                    _yieldingExpected = value;
                }

                RaisePropertyChanged("YieldingExpected");
            }
        }
        
        #endregion
    }
}
