/*
 * Groups a collection of anchor locations, a collection of plate points and a UseThese flag for
 * binding. All three setters go through one generic helper that stores and notifies only when the
 * new value differs. Replacing a collection raises PropertyChanged here, but adding or removing
 * items raises only the collection's own CollectionChanged. Both collections start null until
 * assigned.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BusinessObjects.Temporary
{
    public class CBPPoints : INotifyPropertyChanged
    {
        private ObservableCollection<AncLoc> _anchorLocations;
        private ObservableCollection<BPPoint> _basePlatePoints;
        private bool _useThese;

        public ObservableCollection<AncLoc> AnchorLocations
        {
            get
            {
                return _anchorLocations;
            }

            set
            {
                RaisePropertyChanged(value, ref _anchorLocations);
            }
        }
        public ObservableCollection<BPPoint> BasePlatePoints
        {
            get
            {
                return _basePlatePoints;
            }

            set
            {
                RaisePropertyChanged(value, ref _basePlatePoints);
            }
        }
        public bool UseThese
        {
            get
            {
                return _useThese;
            }

            set
            {
                RaisePropertyChanged(value, ref _useThese);
            }
        }        

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name. The static object.Equals treats
        /// two nulls as equal and compares the collections by reference. The bool is compared by
        /// value, so setting UseThese to true twice notifies once.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!Equals(value, field))
            {
                field = value;
                // The field is updated before the event fires, so handlers that read the property
                // get the new value.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

        }
    }

}
