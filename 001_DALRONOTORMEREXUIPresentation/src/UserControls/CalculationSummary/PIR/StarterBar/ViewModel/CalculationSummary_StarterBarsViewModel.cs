/*
 * Holds the values a starter-bar calculation summary displays and updates them from messages sent
 * through Messenger.Default. The constructor registers three handlers. PIR results fill the
 * length, strength, lambda, bar and factor properties. A DesignClass1 value chooses tension or
 * compression, and an IsExcessReinforcement message sets the excess flag. PsiR is set to 0.75 in
 * the constructor and no handler changes it. Unlike the lap-splice summary, it reads no cast-in
 * values, and every setter raises PropertyChanged so each assignment reaches the bound view.
 */
using System;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared.Utility;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CalculationSummary.PIR.StarterBar.ViewModel
{
    public class CalculationSummary_StarterBarsViewModel : INotifyPropertyChanged
    {
        string _developmentLength;
        string _drillingLength;
        double _baseMaterialStrength;
        double _psiT;
        double _psiE;
        double _psiS;
        double _psiR;
        double _areaRatio;
        bool _isExcessReinforcement;
        bool _isTension;
        bool _isCompression;
        double _lambda;
        double _barDiameter;
        double _yieldStrength;
        private ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CalculationSummary> _calculationSummary;

        /// <summary>
        /// Initialized with an empty delegate so RaisePropertyChanged can fire it without checking
        /// for subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };


        public CalculationSummary_StarterBarsViewModel()
        {
            // Keys are the class name plus a random number. Next excludes its upper bound, so the
            // ranges are 1–99, 100–109 and 110–119, for example
            // "CalculationSummary_StarterBarsViewModel42" for PIR results.
            Messenger.Default.Register<PIRResultMessage>("CalculationSummary_StarterBarsViewModel" + new Random().Next(1, 100).ToString(), OnPIRResultMessageReceived);

            Messenger.Default.Register<IsExcessReinforcement>("CalculationSummary_StarterBarsViewModel" + new Random().Next(100, 110).ToString(), OnIsExcessReinforcement);
            Messenger.Default.Register<DesignClass1>("CalculationSummary_StarterBarsViewModel" + new Random().Next(110, 120).ToString(), OnIsTensionReceived);
            // Assigned through the property so the initial value is announced. It is the only
            // value here not taken from a message, and it stays 0.75 unless a caller sets PsiR
            // directly.
            PsiR = 0.75;

        }

        /// <summary>
        /// Copies only the fields this summary shows. Cast-in values carried on the same message
        /// are not read here.
        /// </summary>
        private void OnPIRResultMessageReceived(PIRResultMessage obj)
        {
            CalculationSummary = obj.CalculationSummary;          
            DevelopmentLength= obj.DevelopmentLength;
            DrillingLength = obj.DrillingLength;
            BaseMaterialStrength = obj.BaseMaterialStrength;
            Lambda = obj.Lambda;
            BarDiameter = obj.BarDiameter;
            YieldStrength = obj.YieldStrength;
            PsiT = obj.PsiT;
            PsiE = obj.PsiE;
            PsiS = obj.PsiS;
            // Rounded to three decimals for display, for example 1.23456 becomes 1.235. The other
            // numbers pass through unrounded.
            AreaRatio = Math.Round(obj.AreaRatio,3);
            
        }

        private void OnIsExcessReinforcement(IsExcessReinforcement obj)
        {
            IsExcessReinforcement = obj.IsExcess;
        }

        /// <summary>
        /// A value of 1 means tension. Every other value, including 0, sets compression, which
        /// leaves the two flags opposite after each message.
        /// </summary>
        private void OnIsTensionReceived(DesignClass1 obj)
        {
            IsTension = obj.Value == 1;
            IsCompression = obj.Value != 1;
        }

        /// <summary>
        /// Stores the value only if it differs, yet raises PropertyChanged on every set. The
        /// properties below follow the same pattern.
        /// </summary>
        public string DevelopmentLength 
        {
            get { return _developmentLength; }
            set
            {
                if (value != _developmentLength)
                {
                    _developmentLength = value;
                }
                RaisePropertyChanged("DevelopmentLength");
            }
        }
        public string DrillingLength
        {
            get { return _drillingLength; }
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
            get { return _baseMaterialStrength; }
            set
            {
                if (value != _baseMaterialStrength)
                {
                    _baseMaterialStrength = value;
                }
                RaisePropertyChanged("BaseMaterialStrength");
            }
        }
        public double PsiT
        {
            get { return _psiT; }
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
            get { return _psiE; }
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
            get { return _psiS; }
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
        /// Notifies like the other properties even though only the constructor assigns it here, so
        /// a caller that overrides the 0.75 default still refreshes the view.
        /// </summary>
        public double PsiR
        {
            get { return _psiR; }
            set
            {
                if (value != _psiR)
                {
                    _psiR = value;
                }
                RaisePropertyChanged("PsiR");
            }
        }
        public double AreaRatio
        {
            get { return _areaRatio; }
            set
            {
                if (value != _areaRatio)
                {
                    _areaRatio = value;
                }
                RaisePropertyChanged("AreaRatio");
            }
        }
        public bool IsExcessReinforcement 
        {
            get { return _isExcessReinforcement; }
            set
            {
                if (value != _isExcessReinforcement)
                {
                    _isExcessReinforcement = value;
                }
                RaisePropertyChanged("IsExcessReinforcement");
            }
        }
        public bool IsTension
        {
            get { return _isTension; }
            set
            {
                if (value != _isTension)
                {
                    _isTension = value;
                }
                RaisePropertyChanged("IsTension");
            }
        }
        public bool IsCompression
        {
            get { return _isCompression; }
            set
            {
                if (value != _isCompression)
                {
                    _isCompression = value;
                }
                RaisePropertyChanged("IsCompression");
            }
        }
        public double Lambda
        {
            get { return _lambda; }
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
           get { return _barDiameter; }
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
            get { return _yieldStrength; }
            set
            {
                if (value != _yieldStrength)
                {
                    _yieldStrength = value;
                }
                RaisePropertyChanged("YieldStrength");
            }
        }

        /// <summary>
        /// Compares by reference: a different collection instance replaces the field. Edits inside
        /// the collection are announced by ObservableCollection, not by this setter.
        /// </summary>
        public ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CalculationSummary> CalculationSummary
        {
            get { return _calculationSummary; }
            set
            {
                if (value != _calculationSummary)
                {
                    _calculationSummary = value;
                }
                RaisePropertyChanged("CalculationSummary");
            }
        }
        /// <summary>
        /// The name passed in must match the property name exactly, or bindings to that property
        /// will not refresh.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
