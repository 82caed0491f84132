/*
 * Holds a nullable integer Value and a Name, calling RaisePropertyChanged on each set, while
 * subclasses supply the collection of T items.
 */
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions.LapSlice
{
    public abstract class LookupsBase<T> : PropertyChangedBase
    {
        private int? _value;
        public int? Value
        {
            get
            {
                return _value;
            }

            set
            {
                // The change is announced on every assignment, even when the value is unchanged.
                _value = value;
                RaisePropertyChanged(nameof(Value));
            }
        }

        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// This base class never calls GetLookups itself.
        /// </summary>
        public abstract ObservableCollection<T> GetLookups();

        protected LookupsBase()
        {
        }
    }
}
