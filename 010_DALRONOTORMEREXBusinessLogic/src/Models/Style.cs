/*
 * Produces the list of anchor styles available for an anchor group, an anchor type, approval ids
 * and an approval condition, read from the open library repository. Results are mapped to Value
 * and a localized Name. An "ALL" entry with Value 0 is added at the front, but only when the
 * repository returned at least one style. No data or any exception gives an empty collection. The
 * setters go through a generic helper that assigns and notifies only when the value actually
 * changes, taking the property name from the caller.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class Style : System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Static and shared. Every Style constructor re-resolves and replaces it, including the
        /// one for the "ALL" entry and each mapped row.
        /// </summary>
        private static IOpenLibraryRepository _openLibraryRepository;
        private int _value;
        private string _name;

        public int Value
        {
            get => _value;
            set => RaisePropertyChanged(value, ref _value);
        }
        public string Name
        {
            get => _name;
            set => RaisePropertyChanged(value, ref _name);
        }

        #endregion Properties

        #region Constructor

        public Style()
        {
            _openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();
        }

        #endregion Constructor

        #region Private Members

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion Private Members

        #region static/public functions

        /// <summary>
        /// All four arguments go unchanged to LoadApprovalsOnAnchorGroupandAnchorTypeID.
        /// approvalIds is forwarded as the single string received.
        /// </summary>
        public static ObservableCollection<Style> GetStylesOnAnchorGroupAnchorTypeAndApprovalID(int anchorGroupId,
            int anchorTypeId, string approvalIds, int approvalConditionId)
        {
            try
            {
                if (_openLibraryRepository == null)
                {
                    _openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();
                }

                var approvalAnchorsStylesTypes =
                    _openLibraryRepository.LoadApprovalsOnAnchorGroupandAnchorTypeID(anchorGroupId, anchorTypeId,
                        approvalIds, approvalConditionId);
                // Any() enumerates the result once to test for rows, and the Select below
                // enumerates it again.
                if (approvalAnchorsStylesTypes == null || !approvalAnchorsStylesTypes.Any())
                {
                    return new ObservableCollection<Style>();
                }

                var allstyles = new ObservableCollection<Style>(
                    approvalAnchorsStylesTypes.Select(item =>
                        new Style()
                        {
                            Name =
                                DataAccess.Helper.Utility.GetLocalizedName(item, Shared.Globals.Default.CurrentCulture),
                            Value = item.Value
                        }
                    ));

                // Example: three styles from the repository yield four entries, with "ALL" at
                // index 0 and the three mapped styles after it in repository order.
                allstyles.Insert(0, new Style() { Name = "ALL", Value = 0 });

                return allstyles;
            }
            catch (Exception exception)
            {
                // Logged and swallowed, so the caller receives an empty list with no "ALL" entry.
                applicationLogger.ErrorAsync("Error in method GetStylesOnAnchorGroupAnchorTypeAndApprovalID", exception);
                return new ObservableCollection<Style>();
            }
        }

        #endregion static/public functions

        #region Property Changed

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the setter's property name, for example "Value". object.Equals
        /// handles nulls on both sides, so setting Name from null to null raises nothing.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!object.Equals(value, field))
            {
                field = value;
                PropertyChanged?.Invoke(this,
                    new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Property Changed
    }

    
}
