/*
 * Builds the bindable list of approvals for one anchor group and anchor type, read through a
 * repository obtained from the service locator. The static method resolves the shared static
 * repository if it is still null, loads the rows, and turns each row into an Approval carrying its
 * value and a name for the current culture. It then puts an extra "ALL" entry with value 0 in
 * front. Every constructor call resolves that static repository again, so the Approval objects
 * created during mapping overwrite it. Failures are logged and end in an empty list.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// Represents an Approval with Value and Name.
    /// </summary>
    [Serializable]
    public class Approval : INotifyPropertyChanged
    {
        private int _value;
        private string _name;
        /// <summary>
        /// Shared by all instances and by the static method; it stays null until the first
        /// constructor or method call resolves it.
        /// </summary>
        private static IOpenLibraryRepository _openLibraryRepository = null;
        #region Fields

        public int Value
        {
            get { return _value; }
            // Goes through RaisePropertyChanged, so assigning the current value again raises no
            // event.
            set { RaisePropertyChanged(value, ref _value); }
        }

        public string Name
        {
            get { return _name; }
            set { RaisePropertyChanged(value, ref _name); }
        }

        #endregion

        #region Constructor
        public Approval()
        {
            // Runs for every new Approval, including each one created in the mapping below, and
            // replaces the shared repository with whatever instance the locator returns.
            _openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Fetch Approvals for Anchors Based on AnchorGroupId and AnchorTypeId.
        /// </summary>
        /// <param name="anchorGroupId"></param>
        /// <param name="anchorTypeId"></param>
        /// <returns></returns>
        public static ObservableCollection<Approval> GetApprovalsOnAnchorGroupandAnchorTypeID(int anchorGroupId, int anchorTypeId)
        {
            try
            {
                // Lets the static method work before any Approval has been constructed.
                if (_openLibraryRepository == null)
                {
                    _openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();
                }
                var approvalOnAnchorGroupAndAnchorType = _openLibraryRepository.LoadApprovalsOnAnchorGroupandAnchorTypeID(anchorGroupId, anchorTypeId);

                // A null or empty result returns a list without the "ALL" entry, so the caller
                // gets an empty list rather than one holding only ALL.
                if (approvalOnAnchorGroupAndAnchorType == null || !approvalOnAnchorGroupAndAnchorType.Any())
                {
                    return new ObservableCollection<Approval>();
                }

                // Example: rows with values 3 and 5, in that order from the repository, become
                // [ALL(0), 3, 5] after the insert below.
                var observableCollection = new ObservableCollection<Approval>(approvalOnAnchorGroupAndAnchorType.Select(item => new Approval
                {
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                    Value = item.Value
                }));
                // Insert necessary for global selection of Approvals
                observableCollection.Insert(0, new Approval
                {
                    Name = "ALL",
                    Value = 0
                });
                return observableCollection;
            }
            catch (Exception ex)
            {
                // The logging task is not awaited, so the empty list is returned straight away.
                applicationLogger.ErrorAsync("Error in method GetApprovalsOnAnchorGroupandAnchorTypeID", ex);
                return new ObservableCollection<Approval>();
            }
        }
        #endregion



        #region ApplicationLogger
        [field: NonSerialized]
        static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Object.Equals compares the values, so strings compare by content and assigning null over
        /// null is skipped; CallerMemberName supplies the calling property's name, e.g. "Value".
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!Equals(value, field))
            {
                field = value;
                PropertyChanged?.Invoke(this, new(propertyName));
            }
        }
    }
}
