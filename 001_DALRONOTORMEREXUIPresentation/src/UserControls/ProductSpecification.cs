/*
 * A bindable model for a product line, holding four display strings: SKU, specification,
 * description and project total. Each getter returns fixed placeholder text while its backing
 * field is null, empty or whitespace, and returns the stored value otherwise. Each setter stores
 * the value and raises PropertyChanged with the property's name, so bound views update. The event
 * starts with an empty delegate, so raising it needs no null check even when nothing is
 * subscribed.
 */
using DALRONO.TORMEREX.Core;
using System.ComponentModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public class ProductSpecification : INotifyPropertyChanged
    {
        private string _sku;

        public string SKU
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_sku))
                {
                    return _sku;
                }
                return "PFM123456 Default Text";
            }
            set
            {
                _sku = value;
                this.RaisePropertyChanged("SKU");
            }
        }

        private string _specification;

        public string Specification
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_specification))
                {
                    return _specification;
                }
                return "Product Specification Text";
            }
            set
            {
                _specification = value;
                this.RaisePropertyChanged("Specification");
            }
        }

        private string _description;

        public string Description
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_description))
                {
                    return _description;
                }
                // Description and ProjectTotal share the same placeholder, so when both are unset
                // they show identical text.
                return "QTY D1";
            }
            set
            {
                _description = value;
                this.RaisePropertyChanged("Description");
            }
        }

        private string _projectTotal;

        public string ProjectTotal
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_projectTotal))
                {
                    return _projectTotal;
                }
                return "QTY D1";
            }
            set
            {
                _projectTotal = value;
                this.RaisePropertyChanged("ProjectTotal");
            }
        }



        /// <summary>
        /// Public, so outside code can raise a change notification for any property name, including
        /// one this class does not declare.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate (object a, PropertyChangedEventArgs b) { };

    }
}
