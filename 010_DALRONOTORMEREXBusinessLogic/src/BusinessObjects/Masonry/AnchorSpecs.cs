using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
	/// <summary>
	/// From and To are anchor numbers, and Spacing holds the distance between that pair.
	/// </summary>
	[Serializable]
	public class AnchorSpacing
	{
		/// <summary>
		/// Gets or sets the starting anchor.
		/// </summary>
		/// <value>The starting anchor.</value>
		public Int32 From { get; set; }
		/// <summary>
		/// Gets or sets the ending anchor.
		/// </summary>
		/// <value>The ending anchor.</value>
		public Int32 To { get; set; }
		/// <summary>
		/// Gets or sets the spacing.
		/// </summary>
		/// <value>The spacing.</value>
		public double Spacing { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether [spacing greater than a_ smin].
		/// </summary>
		/// <value>
		/// <c>true</c> if [spacing greater than a_ smin]; otherwise, <c>false</c>.
		/// </value>
		public bool SpacingGreaterThanA_Smin { get; set; }
		/// <summary>
		/// Gets or sets the spacing x.
		/// </summary>
		/// <value>The spacing x.</value>
		public double SpacingX { get; set; }
		/// <summary>
		/// Gets or sets the spacing y.
		/// </summary>
		/// <value>The spacing y.</value>
		public double SpacingY { get; set; }
	}
	/// <summary>
	/// Unlike AnchorSpacing, the far end is an EdgePoints value rather than an anchor number.
	/// </summary>
	[Serializable]
	public class EdgeSpacing
	{
		/// <summary>
		/// Gets or sets the ID.
		/// </summary>
		/// <value>The ID.</value>
		public Int32 From { get; set; }
		/// <summary>
		/// Gets or sets to point ID.
		/// </summary>
		/// <value>To point ID.</value>
		public EdgePoints To { get; set; }
		/// <summary>
		/// Gets or sets the spacing.
		/// </summary>
		/// <value>The spacing.</value>
		public double Spacing { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether [is edge spacing greater than A_Cmin].
		/// </summary>
		/// <value>
		///   <c>true</c> if [is edge spacing greater than a_ c_min]; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsEdgeSpacingGreaterThanA_Cmin { get; set; }
	}

	[Serializable]
	public class Matrix3D
	{
		public double X { get; set; }
		public double Y { get; set; }
		public double Z { get; set; }
	}

	/// <summary>
	/// Scratch state for the load solver. Only Nz starts as an empty list. ACoordinates,
	/// BCoordinates, BSlottingX, BSlottingY and BCentroid stay null until assigned, so readers must
	/// allow for null.
	/// </summary>
	[Serializable]
	public class Temporary
	{

		public bool IsResolved { get; set; }
		/// <summary>
		/// Starts true, so a fresh instance is treated as resolvable until something clears it.
		/// </summary>
		public bool CanResolve { get; set; } = true;
		public bool IsNonZero { get; set; }
		public double Nzz { get; set; }
		public double Mxx { get; set; }
		public double Myy { get; set; }
		/// <summary>
		/// "None" is the default when no method has been recorded.
		/// </summary>
		public string MethodID { get; set; } = "None";
		public double Distance_Z { get; set; }
		/// <summary>
		/// Tolerance and EPS are public fields, not properties. Reflection or binding that lists
		/// only properties will not see them.
		/// </summary>
		public double Tolerance = 0.1;
		public double EPS = 0.0001;
		public double NeutralAxisAngle { get; set; } = 0;
		public double ConcreteStrain { get; set; }
		public double ConcreteStress { get; set; }
		public double Force_N { get; set; }
		public double Force_C { get; set; }
		public List<double> Nz { get; set; } = new List<double>();

		public PointXY ACentroid { get; set; }
		public bool IsMultiRowX { get; set; }
		public List<PointXY> ACoordinates { get; set; }
		public List<PointXY> BCoordinates { get; set; }
		public bool BHasFixture { get; set; }
		public List<bool> BSlottingX { get; set; }
		public List<bool> BSlottingY { get; set; }
		public List<double> BCentroid { get; set; }

		//Trilinear Interaction
		public double BArea { get; set; }
		public double SqrMemberStrength { get; set; }
		public double MemberStrength { get; set; }
		public bool IsTrilinearInteraction { get; set; }
		public bool IsTrilinearInteractionUI { get; set; }

		public bool IsMultiRowY { get; set; }

		//E_Concrete Prime Factor
		
		public double E_Steel { get; set; }
		public double E_Concrete { get; set; }
		public double ModularRatio { get; set; }
		public double AreaSteelN { get; set; }
	}

	/// <summary>
	/// Every setter raises PropertyChanged even when the new value equals the old one, so bound
	/// views refresh on each assignment. The comparison only decides whether the field is written.
	/// </summary>
	[Serializable]
	public class AnchorLocation:System.ComponentModel.INotifyPropertyChanged
	{
		double _pointX;
		public double PointX
		{
			get
			{
				return _pointX;
			}

			set
			{
				if (value != _pointX)
				{
					_pointX = value;
				}
				// This is raised outside the if, so it fires on unchanged values too.
				this.RaisePropertyChanged("PointX");
			}
		}

		double _pointY;
		public double PointY
		{
			get
			{
				return _pointY;
			}

			set
			{
				if (value != _pointY)
				{
					_pointY = value;
				}
				this.RaisePropertyChanged("PointY");
			}
		}

		double _pointZ;
		public double PointZ
		{
			get
			{
				return _pointZ;
			}

			set
			{
				if (value != _pointZ)
				{
					_pointZ = value;
				}
				this.RaisePropertyChanged("PointZ");
			}
		}

		bool ac_ShearX;
		public bool AC_ShearX
		{
			get
			{
				return ac_ShearX;
			}

			set
			{
				if (value != ac_ShearX)
				{
					ac_ShearX = value;
				}
				this.RaisePropertyChanged("AC_ShearX");
			}
		}
		bool ac_ShearY;
		public bool AC_ShearY
		{
			get
			{
				return ac_ShearY;
			}

			set
			{
				if (value != ac_ShearY)
				{
					ac_ShearY = value;
				}
				this.RaisePropertyChanged("AC_ShearY");
			}
		}

		double _tension_N;
		/// <summary>
		/// The notification name is "Tensions_N", matching the property, while the backing field is
		/// _tension_N.
		/// </summary>
		public double Tensions_N
		{
			get
			{
				return _tension_N;
			}

			set
			{
				if (value != _tension_N)
				{
					_tension_N = value;
				}
				this.RaisePropertyChanged("Tensions_N");
			}
		}

		double _v;
		public double V
		{
			get
			{
				return _v;
			}

			set
			{
				if (value != _v)
				{
					_v = value;
				}
				this.RaisePropertyChanged("V");
			}
		}

		double _vx;
		public double Vx
		{
			get
			{
				return _vx;
			}

			set
			{
				if (value != _vx)
				{
					_vx = value;
				}
				this.RaisePropertyChanged("Vx");
			}
		}

		double _vy;
		public double Vy
		{
			get
			{
				return _vy;
			}

			set
			{
				if (value != _vy)
				{
					_vy = value;
				}
				this.RaisePropertyChanged("Vy");
			}
		}

		/// <summary>
		/// Idx, Idy and Ip are doubles here even though their names may suggest indexes.
		/// </summary>
		double _idx;
		public double Idx
		{
			get
			{
				return _idx;
			}

			set
			{
				if (value != _idx)
				{
					_idx = value;
				}
				this.RaisePropertyChanged("Idx");
			}
		}

		double _idy;
		public double Idy
		{
			get
			{
				return _idy;
			}

			set
			{
				if (value != _idy)
				{
					_idy = value;
				}
				this.RaisePropertyChanged("Idy");
			}
		}

		double _ip;
		public double Ip
		{
			get
			{
				return _ip;
			}

			set
			{
				if (value != _ip)
				{
					_ip = value;
				}
				this.RaisePropertyChanged("Ip");
			}
		}

		/// <summary>
		/// The event is kept out of serialization so subscribed views are not serialized along with
		/// the data. After deserialization it is null until handlers attach again.
		/// </summary>
		[field: NonSerialized]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The null check is needed because an instance with no subscribers, including a freshly
		/// deserialized one, has a null event.
		/// </summary>
		private void RaisePropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
	/// <summary>
	/// This is a plain data holder with no change notification, unlike AnchorLocation.
	/// </summary>
	[Serializable]
	public class BasePlatePoint
	{
		public double PointX { get; set; }
		public double PointY { get; set; }
		public double PointZ { get; set; }
	}
}
