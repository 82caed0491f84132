/*
 * Holds an integer Id and a nested instance of the same class, and raises PropertyChanged on every
 * assignment to either property so bound views refresh.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class LoadWizardDataCollectionDTO:INotifyPropertyChanged
    {
        private int _id;

        public int Id
        {
            get => _id;
            set
            {
                // The value is stored and announced even when it is unchanged, because no
                // comparison precedes the event.
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        private LoadWizardDataCollectionDTO _loadwizardDataCollection;

        public LoadWizardDataCollectionDTO LoadwizardDataCollection
        {
            get => _loadwizardDataCollection;
            set
            {
                _loadwizardDataCollection = value;
                RaisePropertyChanged("LoadwizardDataCollection");
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            // No null check is made, because the event starts with an empty delegate, so Invoke
            // runs even with no subscribers.
            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [field: NonSerialized]
        public event
            PropertyChangedEventHandler PropertyChanged = delegate { }; //https://stackoverflow.com/questions/16640695/in-c-what-is-the-equivalent-of-event-delegate
    }
}
