/*
 * Keeps the values shown in a calculation summary in step with two incoming messages.
 * PIRResultMessage supplies the summary rows, the two lengths, the strengths, three psi factors
 * and an area ratio rounded to three decimals. A separate IsExcessReinforcement message sets only
 * the excess flag, so the two messages can arrive in either order. The class implements
 * INotifyPropertyChanged itself, with a private RaisePropertyChanged that every setter calls
 * unconditionally.
 */
namespace DALRONO.TORMEREX.UIPresentation.ViewModels.CalculationSummary
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using DALRONO.TORMEREX.BusinessLogic.Messages;
    using DALRONO.TORMEREX.BusinessLogic.Models;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.Shared.Utility;

    public class ShearDowels_CalculationSummaryViewModel : INotifyPropertyChanged
    {
        #region Private Variables
        private string _pibDevelopmentLength;
        private string _drillingLength;
        private double _baseMaterialStrength;
        private double _lambda;
        private double _barDiameter;
        private double _yieldStrength;
        private double _psiT;
        private double _psiE;
        private double _psiS;
        private bool _isExcessReinforcement;
        private double _areaRatio;
        private ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CalculationSummary> _calculationSummary;
        #endregion

        #region Public Variables
        #endregion

        #region Constructor

        public ShearDowels_CalculationSummaryViewModel()
        {
            //unique token for each viewmodel
            var token = "ShearDowels_CalculationSummaryViewModel" + new Random().Next(1, 100);
            // The key's number runs from 1 to 99, and the second key below uses 101 to 109, so the
            // two keys built here never coincide.
            Messenger.Default.Register<PIRResultMessage>(token, OnPIRResultMessageReceived);


            //unique token for each viewmodel
            var token2 = "ShearDowels_CalculationSummaryViewModel" + new Random().Next(101, 110);
            Messenger.Default.Register<DALRONO.TORMEREX.BusinessLogic.Messages.IsExcessReinforcement>(token2, OnIsExcessReinforcementReceived);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Copies the message field by field. AreaRatio is the only value altered on the way: it is
        /// rounded to three decimals, so 1.23456 becomes 1.235.
        /// </summary>
        private void OnPIRResultMessageReceived(PIRResultMessage obj)
        {
            this.CalculationSummary = obj.CalculationSummary;
            this.PIBDevelopmentLength = obj.DevelopmentLength;
            this.DrillingLength = obj.DrillingLength;
            this.BaseMaterialStrength = obj.BaseMaterialStrength;
            this.Lambda = obj.Lambda;
            this.BarDiameter = obj.BarDiameter;
            this.YieldStrength = obj.YieldStrength;
            this.PsiT = obj.PsiT;
            this.PsiE = obj.PsiE;
            this.PsiS = obj.PsiS;
            // Math.Round without a mode rounds exact midpoints to even. The setter then compares
            // the rounded double, so two ratios that differ only past the third decimal count as
            // equal for storage.
            AreaRatio = Math.Round(obj.AreaRatio, 3);
        }
        
        /// <summary>
        /// Changes only the flag and leaves the result values from the other handler untouched.
        /// </summary>
        private void OnIsExcessReinforcementReceived(DALRONO.TORMEREX.BusinessLogic.Messages.IsExcessReinforcement obj) {
            IsExcessReinforcement = obj.IsExcess;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Because the event starts with an empty delegate, it is never null. RaisePropertyChanged
        /// can therefore invoke it without a check, even before any view subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public string PIBDevelopmentLength
        {
            get
            {
                return _pibDevelopmentLength;
            }
            set
            {
                if (_pibDevelopmentLength != value)
                {
                    _pibDevelopmentLength = value;
                }
                // Notifies after every assignment, whether or not the text changed.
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
        /// Set only by the excess-reinforcement message. The result message does not reset it, so
        /// it keeps the last flag received.
        /// </summary>
        public bool IsExcessReinforcement {
            get {
                return _isExcessReinforcement;
            }
            set {
                if (value != _isExcessReinforcement) {
                    _isExcessReinforcement = value;
                }
                RaisePropertyChanged("IsExcessReinforcement");
            }
        }

        /// <summary>
        /// Holds the ratio after rounding. Setting the property directly skips the rounding done in
        /// the result handler.
        /// </summary>
        public double AreaRatio {
            get {
                return this._areaRatio;
            }
            set {
                if (value != _areaRatio) {
                    _areaRatio = value;
                }

                RaisePropertyChanged("AreaRatio");
            }
        }

        /// <summary>
        /// The comparison is by reference, so it stores only a different collection instance, while
        /// the notification fires on every assignment.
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

        #region Methods

        /// <summary>
        /// This method raises the property changed event.
        /// </summary>
        /// <param name="propertyName"></param>
        private void RaisePropertyChanged(string propertyName)
        {
            // Passes this instance as the sender; when only the empty delegate is attached, the
            // call has no effect.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
