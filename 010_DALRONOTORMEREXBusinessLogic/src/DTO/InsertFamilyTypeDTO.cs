/*
 * Pairs an insert family ID with its name for binding. Both setters go through one generic helper
 * that stores a changed value and raises PropertyChanged, so assigning a value equal to the
 * current one raises nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class InsertFamilyTypeDTO : INotifyPropertyChanged
    {
        private int _insertFamilyId;
        public int InsertFamilyId
        {
            get { return _insertFamilyId; }
            set
            {
                RaisePropertyChanged(value, ref _insertFamilyId);
            }
        }

        private string _insertFamilyName;
        public string InsertFamilyName
        {
            get
            {
                return _insertFamilyName;
            }
            set
            {
                RaisePropertyChanged(value, ref _insertFamilyName);
            }
        }

        /// <summary>
        /// CallerMemberName fills propertyName with the calling setter's name, for example
        /// "InsertFamilyName". Object.Equals handles null on either side, so setting null twice
        /// raises the event only once.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName="")
        {
            if (Object.Equals(value, field)) return;

            field = value;
            OnPropertyChanged(propertyName);
        }

        #region INotifyPropertyChanged Members

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
