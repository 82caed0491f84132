/*
 * Holds the values a lap-splice calculation summary displays and keeps them current from messages
 * sent through Messenger.Default. The constructor registers four handlers. One copies a
 * PIRResultMessage into the matching properties. One sets the tension and compression flags from a
 * DesignClass1 value. The other two set the plain and cast-in excess-reinforcement flags. Each
 * handler writes through the public properties, so every assignment raises PropertyChanged and
 * bound views refresh. Until the first message arrives, fields keep their defaults: null strings,
 * zero numbers, false flags.
 */
using System;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared.Utility;
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CalculationSummary.PIR.LapSplice.ViewModel
{
    public class CalculationSummary_LapSpliceViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts with an empty delegate so RaisePropertyChanged can invoke the event without a
        /// null check, even when nothing is bound.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Kept as strings, unlike the numeric fields below, because the PIR message supplies these
        /// two lengths as text that is shown as given.
        /// </summary>
        string _developmentLength;
        string _drillingLength;
        double _baseMaterialStrength;
        double _lambda;
        double _barDiameter;
        double _yieldStrength;
        double _psiT;
        bool _isTension;
        double _psiE;
        double _psiS;
        bool _isExcessReinforcement;
        bool _isExcessReinforcementCastIn;
        double _areaRatio;
        double _barDiameterCastIn;
        double _yieldStrengthCastIn;
        double _psiTCastIn;
        double _psiECastIn;
        double _psiSCastIn;
        double _areaRatioCastIn;
        bool _isCompression;

        private ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CalculationSummary> _calculationSummary;


        public CalculationSummary_LapSpliceViewModel()
        {
            // Each registration key is the class name plus a random integer. Random.Next excludes
            // its upper bound, so the four ranges yield 1–9, 11–19, 21–29 and 31–39, for example
            // "CalculationSummary_LapSpliceViewModel7" for PIR results.
            Messenger.Default.Register<PIRResultMessage>("CalculationSummary_LapSpliceViewModel" + new Random().Next(1, 10).ToString(), OnPIRResultMessageReceived);
            Messenger.Default.Register<IsExcessReinforcement>("CalculationSummary_LapSpliceViewModel" + new Random().Next(11, 20).ToString(), OnIsExcessReinforcementReceived);
            Messenger.Default.Register<IsExcessReinforcementCastIn>("CalculationSummary_LapSpliceViewModel" + new Random().Next(21, 30).ToString(), OnIsExcessReinforcementCastInReceived);
            Messenger.Default.Register<DesignClass1>("CalculationSummary_LapSpliceViewModel" + new Random().Next(31, 40).ToString(), OnIsTensionReceived);

        }

        /// <summary>
        /// Copies the PIR result into the bound properties in one pass. The numeric values are
        /// taken unchanged except AreaRatio, which is rounded.
        /// </summary>
        private void OnPIRResultMessageReceived(PIRResultMessage obj)
        {
            CalculationSummary = obj.CalculationSummary;
            DevelopmentLength = obj.DevelopmentLength;
            DrillingLength = obj.DrillingLength;
            BaseMaterialStrength = obj.BaseMaterialStrength;
            Lambda = obj.Lambda;
            BarDiameter = obj.BarDiameter;
            YieldStrength = obj.YieldStrength;
            PsiT = obj.PsiT;
            PsiE = obj.PsiE;
            PsiS = obj.PsiS;
            // Rounds to three decimals before display, for example 0.83467 becomes 0.835.
            // AreaRatioCastIn below is assigned unrounded.
            AreaRatio = Math.Round(obj.AreaRatio, 3);
            BarDiameterCastIn = obj.BarDiameterCastIn;
            YieldStrengthCastIn = obj.YieldStrengthCastIn;
            PsiTCastIn = obj.PsiTCastIn;
            PsiECastIn = obj.PsiECastIn;
            PsiSCastIn = obj.PsiSCastIn;
            // The cast-in values come from the same message as the values above, so both sets
            // update from one result.
            AreaRatioCastIn = obj.AreaRatioCastIn;
        }

        /// <summary>
        /// Only a value of exactly 1 counts as tension. Any other value, such as 0 or 2, sets
        /// IsCompression instead, so after this handler the two flags are opposite.
        /// </summary>
        private void OnIsTensionReceived(DesignClass1 obj)
        {
            IsTension = obj.Value == 1;
            IsCompression = obj.Value != 1;
        }

        /// <summary>
        /// Mirrors the message's IsExcess flag. The cast-in flag has its own message type and
        /// handler, so the two flags can differ.
        /// </summary>
        private void OnIsExcessReinforcementReceived(IsExcessReinforcement obj)
        {
            IsExcessReinforcement = obj.IsExcess;
        }

        /// <summary>
        /// Fed only by IsExcessReinforcementCastIn messages. PIR results do not change this flag.
        /// </summary>
        private void OnIsExcessReinforcementCastInReceived(IsExcessReinforcementCastIn obj)
        {
            IsExcessReinforcementCastIn = obj.ExcessReinforcementCastIn;
        }


        /// <summary>
        /// Called by every setter with the property's literal name. The string must match the
        /// property name exactly, or WPF bindings to that property will not update.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Like every property here, the setter stores the value only when it differs but raises
        /// PropertyChanged on every assignment. Resending an identical message therefore still
        /// notifies bindings.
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

        public bool IsExcessReinforcementCastIn
        {
            get { return _isExcessReinforcementCastIn; }
            set
            {
                if (value != _isExcessReinforcementCastIn)
                {
                    _isExcessReinforcementCastIn = value;
                }
                RaisePropertyChanged("IsExcessReinforcementCastIn");
            }
        }

        /// <summary>
        /// Holds the value as rounded by the PIR handler. A value set directly through this
        /// property is not rounded.
        /// </summary>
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

        public double BarDiameterCastIn
        {
            get { return _barDiameterCastIn; }
            set
            {
                if (value != _barDiameterCastIn)
                {
                    _barDiameterCastIn = value;
                }
                RaisePropertyChanged("BarDiameterCastIn");
            }
        }

        public double YieldStrengthCastIn
        {
            get { return _yieldStrengthCastIn; }
            set
            {
                if (value != _yieldStrengthCastIn)
                {
                    _yieldStrengthCastIn = value;
                }
                RaisePropertyChanged("YieldStrengthCastIn");
            }
        }

        public double PsiTCastIn
        {
            get { return _psiTCastIn; }
            set
            {
                if (value != _psiTCastIn)
                {
                    _psiTCastIn = value;
                }
                RaisePropertyChanged("PsiTCastIn");
            }
        }

        public double PsiECastIn
        {
            get { return _psiECastIn; }
            set
            {
                if (value != _psiECastIn)
                {
                    _psiECastIn = value;
                }
                RaisePropertyChanged("PsiECastIn");
            }
        }

        public double PsiSCastIn
        {
            get { return _psiSCastIn; }
            set
            {
                if (value != _psiSCastIn)
                {
                    _psiSCastIn = value;
                }
                RaisePropertyChanged("PsiSCastIn");
            }
        }

        public double AreaRatioCastIn
        {
            get { return _areaRatioCastIn; }
            set
            {
                if (value != _areaRatioCastIn)
                {
                    _areaRatioCastIn = value;
                }
                RaisePropertyChanged("AreaRatioCastIn");
            }
        }

        /// <summary>
        /// Set together with IsTension by OnIsTensionReceived. Setting either property directly
        /// does not update the other.
        /// </summary>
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

        /// <summary>
        /// Compares by reference: a new collection replaces the old one, while reassigning the same
        /// instance keeps it and still raises the notification. Changes to items inside the
        /// collection are reported by ObservableCollection itself, not by this setter.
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
    }
}
