/*
 * Binds an anchor group's name and numeric value for the UI and builds the list of groups from the
 * anchor repository. GetAnchorGroups takes the repository from the service locator when it is
 * unset, times and audits the load, maps each row to an instance and puts an "ALL" entry with
 * value 0 first. The repository sits in a static field shared by all instances, and every
 * constructor call sets it again.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
	/// <summary>
	/// The Anchor group class
	/// </summary>
	[Serializable]
	public class AnchorGroup : INotifyPropertyChanged
	{
        #region Private Fields

        private int _value;
		private string _name;
		private static IAnchorRepository _anchorRepository;

		#endregion
		#region Public Properties

        /// <summary>
        /// The anchor group value
        /// </summary>
        public int Value
		{
			get { return _value; }
			set { RaisePropertyChanged(value, ref _value); }
		}

        /// <summary>
        /// The anchor group name
        /// </summary>
        public string Name
		{
			get { return _name; }
			set { RaisePropertyChanged(value, ref _name); }
		}
		#endregion
		#region INotifyPropertyChanged
		
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Assigns and notifies only when the value differs by object.Equals; CallerMemberName
		/// fills in the calling property's name, so setting Name to its current text raises
		/// nothing.
		/// </summary>
		private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
		{
			if (!Equals(value, field))
			{
				field = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		#region Constructor


		/// <summary>
		/// The anchor group constructor
		/// </summary>
		public AnchorGroup()
		{
			_anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
		}

		#endregion

		public static ObservableCollection<AnchorGroup> GetAnchorGroups()
		{
			try
			{
				if (_anchorRepository == null)
				{
					_anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
				}
				Stopwatch stopWatch = Stopwatch.StartNew();
				//Retrieve the data from the repository based on the anchors datastore.
				List<AnchorGroupView> repositoryAnchorGroupTypes = _anchorRepository.LoadAllAnchorGroups();
				stopWatch.Stop();
				Log.WriteLog($"DB call to LoadAllAnchorGroups took {stopWatch.ElapsedMilliseconds} ms", Logging.LogType.Audit);

                // A null result returns an empty list without the "ALL" entry, while an empty
                // non-null list still yields just "ALL".
                if (repositoryAnchorGroupTypes == null)
                {
                    return new ObservableCollection<AnchorGroup>();
                }

				//Just return the anchor group type model for the particular UI - does not contain logic.
				ObservableCollection<AnchorGroup> anchorGroupItems = new ObservableCollection<AnchorGroup>(repositoryAnchorGroupTypes.Select(item => new AnchorGroup()
				{
					Name = item.Name, Value = item.Value
				}));
				// Example: two stored groups give three items, with "ALL" (0) at index 0 followed
				// by the two groups in repository order.
				anchorGroupItems.Insert(0, new AnchorGroup
				{
					Name = "ALL", Value = 0
				});
				return anchorGroupItems;
			}
			catch (Exception ex)
			{
				Log.WriteLog("Error in method GetAnchorGroups", LogType.Error, ex);
				// Any failure, including resolving the repository, is logged and turned into an
				// empty list.
				return new ObservableCollection<AnchorGroup>();
			}
		}
		
	}
}
