/*
 * Pairs an integer id with one LoadWizardCollection and raises PropertyChanged whenever either is
 * set. The class is Serializable with its event field excluded, so serializing it also serializes
 * the held LoadWizardCollection, whose own event is excluded as well.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP.LoadWizard
{
    /// <summary>
    /// LoadWizardDataCollection to store collection har holding LoadwizardCollection which
    /// contains all LoadCombinations and CLOmega, CLf1, CLf2 information
    /// </summary>
    [Serializable]
    public class LoadWizardDataCollection : INotifyPropertyChanged
    {
        #region Variables

        private int _id;
        /// <summary>
        /// Null until assigned; replacing it raises a change for the wrapper only, and changes
        /// inside the held collection are raised by that object itself.
        /// </summary>
        LoadWizardCollection _loadwizardDataCollection;
        #endregion

        #region Properties
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        public LoadWizardCollection LoadwizardDataCollection
        {
            get { return _loadwizardDataCollection; }
            set
            {
                _loadwizardDataCollection = value;
                RaisePropertyChanged("LoadwizardDataCollection");
            }
        }
        #endregion

        #region PropertyChanged

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Starts with an empty handler, so RaisePropertyChanged always has a target; NonSerialized
        /// keeps subscribers out of the serialized data.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion
    }
}
