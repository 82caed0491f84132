/*
 * Groups a keyed anchor object, typed dynamic, with a list of anchor models, and notifies bound
 * views when any of the three is replaced.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
	/// <summary>
	/// The anchors gallery
	/// </summary>
	public class AnchorsGallery : INotifyPropertyChanged
	{
		#region Private Fields

		private string _key;
		private dynamic _anchor;
		private List<AnchorModel> _anchorModel;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the key
		/// </summary>
		public string Key
		{
			get { return _key; }
			set { RaisePropertyChanged(value, ref _key); }
		}
		
		/// <summary>
		/// Typed dynamic, so member access on the stored anchor is bound at run time.
		/// </summary>
		public dynamic Anchor
		{
			get { return _anchor; }
			set { RaisePropertyChanged(value, ref _anchor); }
		}

		/// <summary>
		/// Gets or sets the AnchorModel
		/// </summary>
		public List<AnchorModel> AnchorModel
		{
			get
			{
				return _anchorModel;
			}
			set
			{
				RaisePropertyChanged(value, ref _anchorModel);
			}
		}

		#endregion

		#region Property change notification

		/// <summary>
		/// PropertyChanged
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Compares with object.Equals, so the list is matched by reference: assigning a new list
		/// raises a change, while adding items to the same list raises nothing.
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
	}
}
