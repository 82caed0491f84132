/*
 * Groups the load-wizard data: component loads, generated load combinations, user-made and custom
 * combinations, and the CLOmega, CLf1 and CLf2 factors. Each property stores its value and raises
 * PropertyChanged on every set, and none of them checks ranges or nulls. The class is marked
 * Serializable while its event field is excluded from serialization, so only the data travels.
 * LoadWizardDataCollection wraps one instance of this class with an id.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP.LoadWizard
{
    /// <summary>
    /// LoadWizardCollection to store CLOmega, CLf1, CLf2 information
    /// LoadWizardComponentLoadsCollection to store Basic load Combinations
    /// LoadWizardLoadCombinationsCollection to store Strength Level, Service Level, Seismic Level Load Combinations
    /// UserLoadWizardLoadCombinations to store User created load combinations
    /// CustomLoadWizardLoadCombinations to store Custom load combinations
    /// </summary>
    [Serializable]
    public class LoadWizardCollection : INotifyPropertyChanged
    {
        /// <summary>
        /// Setting a collection replaces the whole reference and notifies; later edits inside it
        /// are reported only by ObservableCollection's own change events, not by this class.
        /// </summary>
        public ObservableCollection<LoadWizardComponentLoadsModel> LoadWizardComponentLoadsCollection
        {
            get { return _loadWizardComponentLoadsCollection; }
            set
            {
                _loadWizardComponentLoadsCollection = value;
                RaisePropertyChanged("LoadWizardComponentLoadsCollection");
            }
        }

        public ObservableCollection<LoadWizardModel> LoadWizardLoadCombinationsCollection
        {
            get { return _loadWizardLoadCombinationsCollection; }
            set
            {
                _loadWizardLoadCombinationsCollection = value;
                RaisePropertyChanged("LoadWizardLoadCombinationsCollection");
            }

        }

        public ObservableCollection<LoadWizardModel> UserLoadWizardLoadCombinations
        {
            get { return _userLoadWizardLoadCombinations; }
            set
            {
                _userLoadWizardLoadCombinations = value;
                RaisePropertyChanged("UserLoadWizardLoadCombinations");
            }

        }

        public ObservableCollection<LoadWizardModel> CustomLoadWizardLoadCombinations
        {
            get { return _customLoadWizardLoadCombinations; }
            set
            {
                _customLoadWizardLoadCombinations = value;
                RaisePropertyChanged("CustomLoadWizardLoadCombinations");
            }
        }

        /// <summary>
        /// The three factors are stored as given, with no range check, and a notification is raised
        /// on every set, even when the value is unchanged.
        /// </summary>
        public double CLOmega
        {
            get { return _cLOmega; }
            set
            {
                _cLOmega = value;
                RaisePropertyChanged("CLOmega");
            }
        }

        public double CLf1
        {
            get { return _cLf1; }
            set
            {
                _cLf1 = value;
                RaisePropertyChanged("CLf1");
            }
        }

        public double CLf2
        {
            get { return _cLf2; }
            set
            {
                _cLf2 = value;
                RaisePropertyChanged("CLf2");
            }
        }

        #region PropertyChanged

        /// <summary>
        /// All four collections are null until assigned; nothing in this class creates them.
        /// </summary>
        private ObservableCollection<LoadWizardComponentLoadsModel> _loadWizardComponentLoadsCollection;
        private ObservableCollection<LoadWizardModel> _loadWizardLoadCombinationsCollection;
        private ObservableCollection<LoadWizardModel> _userLoadWizardLoadCombinations;
        private ObservableCollection<LoadWizardModel> _customLoadWizardLoadCombinations;
        double _cLOmega;
        double _cLf1;
        double _cLf2;
        /// <summary>
        /// Keeps subscribers out of serialization, so views listening to this object do not need to
        /// be serializable. The empty delegate means the event is never null.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
