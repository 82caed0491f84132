/*
 * A serializable, bindable pair of insert family id and name whose setters raise PropertyChanged
 * only when the value actually changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    [Serializable]
    public class InsertFamilyType : INotifyPropertyChanged
    {
        private int _insertFamilyId;
        private string _insertFamilyName;

        public int InsertFamilyId
        {
            get => _insertFamilyId;
            set => RaisePropertyChanged(value, ref _insertFamilyId);
        }

        public string InsertFamilyName
        {
            get => _insertFamilyName;
            set => RaisePropertyChanged(value, ref _insertFamilyName);
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Compares with object.Equals, so two null strings count as equal and raise nothing.
        /// CallerMemberName supplies the calling property's name, and the event may be null because
        /// it has no initializer.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!Equals(value, field))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
