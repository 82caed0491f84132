/*
 * Holds an anchor position as X and Y doubles plus a slotted flag for each axis, and notifies
 * bound listeners of changes. Each setter stores a new value only when it differs, yet raises
 * PropertyChanged on every assignment. Repeated sets of the same value therefore still notify. The
 * class is marked for binary serialization, while its event subscribers are excluded.
 */
using System;
using System.ComponentModel;

namespace BusinessObjects.Temporary
{
    [Serializable]
    public class AncLoc : INotifyPropertyChanged
    {
        private double _pointX;
        private double _pointY;
        private bool _slottedX;
        private bool _slottedY;
        public double PointX
        {
            get { return _pointX; }
            // The equality test only guards the store; the notification below it fires even when
            // the value is unchanged.
            set { if (value != _pointX) { _pointX = value; } RaisePropertyChanged("PointX"); }
        }
        public double PointY
        {
            get { return _pointY; }
            set { if (value != _pointY) { _pointY = value; } RaisePropertyChanged("PointY"); }
        }
        public bool SlottedX
        {
            get { return _slottedX; }
            set { if (value != _slottedX) { _slottedX = value; } RaisePropertyChanged("SlottedX"); }
        }
        public bool SlottedY
        {
            get { return _slottedY; }
            set { if (value != _slottedY) { _slottedY = value; } RaisePropertyChanged("SlottedY"); }
        }
        /// <summary>
        /// Like the other serializable classes, this event is marked NonSerialized, so binary
        /// serialization skips its subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers the null-conditional call does nothing, so setting properties before
        /// any binding is harmless.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
