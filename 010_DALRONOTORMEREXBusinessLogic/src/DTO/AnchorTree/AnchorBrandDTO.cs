/*
 * Holds one anchor brand for a bindable selection tree: a display name, a numeric Value, the
 * family name and id it is linked to, and lists of AnchorFamilyDTO and AnchorSizeDTO children.
 * Each property setter stores the value and then calls RaisePropertyChanged with that property's
 * own name. A UI bound through INotifyPropertyChanged therefore refreshes after every assignment.
 * The class keeps no other state and needs no call order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.AnchorTree
{
    public class AnchorBrandDTO : INotifyPropertyChanged
    {
        private string _name;
        private int _value;
        private string _anchorFamilyName;

        private int _anchorFamilyId;

        /// <summary>
        /// A plain List, so adding or removing items inside it raises no event; a bound view sees a
        /// change only when AnchorFamilies is given a new list.
        /// </summary>
        private List<AnchorFamilyDTO> _anchorFamilies;

        private List<AnchorSizeDTO> _anchorSize;

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // The equality check guards only the store; the notification below runs on every
                // set, so assigning the same name again still raises PropertyChanged.
                if (value != this._name)
                {
                    this._name = value;
                }
                this.RaisePropertyChanged("Name");
            }
        }

        public int Value
        {
            get
            {
                return this._value;
            }
            set
            {
                if (value != this._value)
                {
                    this._value = value;
                }
                this.RaisePropertyChanged("Value");
            }
        }

        public string AnchorFamilyName
        {
            get
            {
                return this._anchorFamilyName;
            }
            set
            {
                if (value != this._anchorFamilyName)
                {
                    this._anchorFamilyName = value;
                }
                this.RaisePropertyChanged("AnchorFamilyName");
            }
        }

        public int AnchorFamilyId
        {
            get
            {
                return this._anchorFamilyId;
            }
            set
            {
                if (value != this._anchorFamilyId)
                {
                    this._anchorFamilyId = value;
                }
                this.RaisePropertyChanged("AnchorFamilyId");
            }
        }

        public List<AnchorFamilyDTO> AnchorFamilies
        {
            get
            {
                return _anchorFamilies;
            }
            set
            {
                if (value != this._anchorFamilies)
                {
                    this._anchorFamilies = value;
                }
                this.RaisePropertyChanged("AnchorFamilies");
            }
        }

        public List<AnchorSizeDTO> AnchorSize
        {
            get
            {
                return _anchorSize;
            }
            set
            {
                if (value != this._anchorSize)
                {
                    this._anchorSize = value;
                }
                this.RaisePropertyChanged("AnchorSize");
            }
        }

        /// <summary>
        /// The field: target puts NonSerialized on the compiler-generated delegate field, so binary
        /// serialization skips the handlers attached to this event.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Private, so only this class's setters raise the event; the string passed is what
        /// listeners compare against, so it has to match the property name exactly.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            //Check whether the propery is null and If not null then itself call the propertychanged
            // event
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
