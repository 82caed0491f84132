/*
 * Base for view models that raise PropertyChanged by name, either directly or through SetProperty.
 * SetProperty compares the old and new values first and takes the property name from a lambda such
 * as () => Name. The class also carries a busy-indicator Visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.ViewModels
{
    public abstract class PropertyChangedBase : INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps a handler removed on another thread between
            // the check and the call from causing a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns true and notifies only when EqualityComparer&lt;T&gt;.Default finds the values
        /// different. Equal values leave both the field and listeners untouched.
        /// </summary>
        protected bool SetProperty<T>(ref T backingField, T Value,
            Expression<Func<T>> propertyExpression)
        {
            if (!EqualityComparer<T>.Default.Equals(backingField, Value))
            {
                backingField = Value;
                RaisePropertyChanged(ExtractPropertyName<T>(propertyExpression));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Accepts only a direct member access; a body like () =&gt; Name + "x" throws
        /// ArgumentException.
        /// </summary>
        static string ExtractPropertyName<T>(
            Expression<Func<T>> propertyExpression)
        {
            MemberExpression memberExpression =
                propertyExpression.Body as MemberExpression;
            if (memberExpression == null)
            {
                throw new ArgumentException("Expression must be a MemberExpression.",
                    nameof(propertyExpression));
            }

            return memberExpression.Member.Name;
        }

        private Visibility _isBusy;
        public Visibility iSBusy
        {
            get
            {
                return this._isBusy;
            }
            // PropertyChanged is raised on every set, even when the value is unchanged.
            set
            {
                if (value != this._isBusy)
                {
                    this._isBusy = value;
                }
                RaisePropertyChanged("iSBusy");
            }
        }
    }
}
