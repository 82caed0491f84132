/*
 * Models one anchor type as a name/value pair for binding and loads the types that belong to an
 * anchor group. GetAnchorTypesOnAnchorGroupId resolves the open library repository if the shared
 * static field is still null. It localizes each row's name for the current culture and prepends an
 * "ALL" entry with value 0. Every constructor call also reassigns that shared repository.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Linq;
using System.Collections.Generic;
using DALRONO.TORMEREX.DataAccess.Entities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
	/// <summary>
	/// The anchor type class
	/// </summary>
	[Serializable]
	public class AnchorType : INotifyPropertyChanged
	{
		#region Private Fields

		private static IOpenLibraryRepository _openLibraryRepository;
		private int _value;
		private string _name;

		#endregion

		#region Public Properties

		/// <summary>
		/// The anchor type value
		/// </summary>
		public int Value
		{
			get { return _value; }
			set { RaisePropertyChanged(value, ref _value); }
		}

		/// <summary>
		/// The anchor type name
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { RaisePropertyChanged(value, ref _name); }
		}
		#endregion

		#region Event 
		
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Methods

		/// <summary>
		/// Stores and raises only when object.Equals reports a change; the property name comes from
		/// CallerMemberName.
		/// </summary>
		private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
			if (!Equals(value, field))
			{
				field = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The anchor type constructor
		/// </summary>
		public AnchorType()
		{
			_openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();
		}

		#endregion
		
		public static ObservableCollection<AnchorType> GetAnchorTypesOnAnchorGroupId(int anchorGroupId)
		{
			try
			{
				if (_openLibraryRepository == null)
				{
					_openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();
				}
				//Retrieve the data from the repository based on the anchors datastore.
				List<LoadAnchorTypesOnAnchorGroupIdView> repositoryAnchorTypes = _openLibraryRepository.LoadAnchorTypesOnAnchorGroupId(anchorGroupId);
				// Null or empty results return an empty collection, so in that case there is no
				// "ALL" entry either.
				if (repositoryAnchorTypes == null || !repositoryAnchorTypes.Any())
				{
					return new ObservableCollection<AnchorType>();
				}
				//Just return the anchor type model for the particular UI - does not contain logic.
				ObservableCollection<AnchorType> anchorTypes = new ObservableCollection<AnchorType>(repositoryAnchorTypes.Select(item => new AnchorType()
				{
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
					Value = item.Value
				}));
				// Example: a group holding types A and B yields "ALL" (0), A, B in that order.
				anchorTypes.Insert(0, new AnchorType
				{
					Name = "ALL", Value = 0
				});
				return anchorTypes;
			}
			catch (Exception ex)
			{
				// Failures are logged, and the caller gets an empty collection rather than an
				// exception.
				applicationLogger.ErrorAsync("Error in method GetAnchorTypesOnAnchorGroupId", ex);
				return new ObservableCollection<AnchorType>();
			}
		}

		/// <summary>
		/// Resolved once at type initialization, before any method can log through it.
		/// </summary>
		private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

	}
}
