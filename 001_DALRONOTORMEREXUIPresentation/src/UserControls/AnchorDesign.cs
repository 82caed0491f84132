/*
 * A bindable model for a design row, holding three display strings: a page number, a design label
 * and a design count. Each getter returns placeholder text while its backing field is null, empty
 * or whitespace, and returns the stored value otherwise. Each setter stores the value and raises
 * PropertyChanged with the property's name, so bound views refresh. The event starts with an empty
 * delegate, so RaisePropertyChanged can invoke it without a null check.
 */
using System.ComponentModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public class AnchorDesign : INotifyPropertyChanged
    {

        private string _pageNumber;

        public string PageNumber
        {
            get
            {
                // A whitespace-only value counts as unset: after setting "  " the getter shows the
                // placeholder, but the field keeps the spaces and the change event still fires.
                if (!string.IsNullOrWhiteSpace(_pageNumber))
                {
                    return _pageNumber;
                }
                return "1-2 Default";
            }
            set
            {
                _pageNumber = value;
                this.RaisePropertyChanged("PageNumber");
            }
        }

        private string _design;

        public string Design
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_design))
                {
                    return _design;
                }
                return "Design Name / Design Type";
            }
            set
            {
                _design = value;
                this.RaisePropertyChanged("Design");
            }
        }

        private string _designCount;

        public string DesignCount
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_designCount))
                {
                    return _designCount;
                }
                return "-";
            }
            set
            {
                _designCount = value;
                this.RaisePropertyChanged("DesignCount");
            }
        }

        public void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate (object a, PropertyChangedEventArgs b) { };

    }
}
