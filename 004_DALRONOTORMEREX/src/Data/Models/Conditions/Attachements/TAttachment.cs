using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Attachements
{
	/// <summary>
	/// Contains the Geometry for an Attachement
	/// </summary>
	/// <remarks>
	/// Appendix A - A.2.2 - Where  IT is a steel member, it is assumed to be perpendicular to the masonry element
	/// In general the translated form is not permitted when analyzing high cycle fatigue, high cycle load needs to
	/// be backed into boundary by the designer. The exception is when the CE Code is implemented 
	/// 
	/// Appendix B - B.2 - Sections of steel shall not be translated, rotated or have any point located outside of a
	/// masonry component in a masonry assembly.
	/// 
	/// B.3.1 - All Components of an assembly are limited to macromodel space (defined by the two outer masonry faces),
	/// shape may not bleed between the font and back face. Sections can be rotated and translated so long as they 
	/// remain within that space. For simplicity it is assumed that steel will not be rotated in a manor that would
	/// require it to exist in the layers in between and therefore will not be checked.
	/// </remarks>
	public abstract partial class TAttachment : IDisplayable
	{
		#region Properties
		/// <summary>
		/// Free-text descriptors that default to empty rather than null.
		/// </summary>
		public string Type { get; set; } = string.Empty;
		public string Shape { get; set; } = string.Empty;
		public string Size { get; set; } = string.Empty;
		public Position Position { get; set; } = new Position();
		/// <summary>
		/// Only subclasses assign this, in ConstructBoundry, which each constructor calls.
		/// </summary>
		public ProfileBoundry Boundry { get; protected set; }
		#endregion

		#region Movement
		/// <summary>
		/// Defined only to support appendix A
		/// </summary>
		/// <param name="angle"></param>
		public void RotateBoundry(Angle angle)
		{
			// Only the stored rotation changes; the Boundry points are not transformed.
			Position.Rotation = angle;
		}

		/// <summary>
		/// Defined only to support appendix A
		/// </summary>
		/// <param name="delta"></param>
		public void TranslateBoundry(PointXY delta)
		{

		}
		#endregion

		/// <summary>
		/// Called from derived constructors after their dimensions are set. Each implementation
		/// must assign Boundry, because it is not built anywhere else.
		/// </summary>
		protected abstract void ConstructBoundry();

		/// <summary>
		/// Returns an empty string for any units, so a attachment adds no markup of its own.
		/// </summary>
		public virtual string DisplayHTML(TDesignUnits units)
		{
		    return string.Empty;
		}

		///<inheritdoc/>
		public virtual Dictionary<int, DataVar> GetDataVars(TDesignUnits units)
		{
		    return [];
		}

		///<inheritdoc/>
		public virtual void SetDisplayValues(TDesignUnits units)
		{
		}
	}
}
