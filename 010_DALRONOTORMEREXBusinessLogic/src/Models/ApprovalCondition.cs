/*
 * Supplies the fixed choice between OR (value 1) and AND (value 2) as bindable ApprovalCondition
 * objects. GetApprovalConditions takes the hard-coded list from LoadApprovalConditions. It copies
 * each entry's value into a new object, together with a name resolved for the current culture. No
 * repository is involved; only the logger comes from the service locator.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// Represents an ApprovalCondition with Value and Name.
    /// </summary>
    [Serializable]
    public class ApprovalCondition : INotifyPropertyChanged
    {
        private int _value;
        private string _name;
        #region Properties

        /// <summary>
        /// Both setters go through RaisePropertyChanged, which skips values equal to the stored
        /// one.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set { RaisePropertyChanged(value, ref _value); }
        }

        public string Name
        {
            get { return _name; }
            set { RaisePropertyChanged(value, ref _name); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fetch Approval Conditions 
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<ApprovalCondition> GetApprovalConditions()
        {
            // Created before the try so that, if the mapping throws, the catch path still returns
            // an empty, non-null collection.
            var observableCollection = new ObservableCollection<ApprovalCondition>();
            try
            {
                // The displayed name comes from passing each entry to GetLocalizedName with the
                // current culture; the order follows the list, OR first, then AND.
                observableCollection = new ObservableCollection<ApprovalCondition>(LoadApprovalConditions().Select(item => new ApprovalCondition
                {
                    Value = item.Value,
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture)
                }));
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while loading - GetAnchorConditions()", ex);
            }
            return observableCollection;
        }
        #endregion

        public event PropertyChangedEventHandler? PropertyChanged;


        /// <summary>
        /// Object.Equals decides whether to store and notify, so reassigning an equal value raises
        /// nothing.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!Equals(value, field))
            {
                field = value;
                PropertyChanged?.Invoke(this, new(propertyName));
            }
        }

        #region Private Methods

        /// <summary>
        /// Fetch Approval Conditions
        /// </summary>
        /// <returns></returns>
        public static List<LoadApprovalConditions> LoadApprovalConditions()
        {
            // A new list is built on every call, so a caller that changes it does not affect later
            // calls; the values 1 and 2 end up in ApprovalCondition.Value.
            List<LoadApprovalConditions> loadApprovalConditions = new List<LoadApprovalConditions>
            {
                new() { Value = 1, Name = "OR" },
                new() { Value = 2, Name = "AND" },
            };
            return loadApprovalConditions;
        }
        #endregion

        #region ApplicationLogger
        [field: NonSerialized]
        static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion
    }
}
