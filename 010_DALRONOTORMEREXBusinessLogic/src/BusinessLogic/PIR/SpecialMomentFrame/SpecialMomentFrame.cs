/*
 * Computes the development and drilling length for post-installed rebar in a special moment frame,
 * using the business object attached to one shared SpecialMomentFrame instance. Instance builds
 * that instance through the service locator, with a working business object and a second one that
 * IsDirty compares against. CalculateSpecialMomentFrame derives Psi_e, a base length Ld_1, a
 * material-dependent length Ld_2 and a length adjusted for wall thickness. It then applies the
 * drill-bit rule, fills and stores a PIRResultMessage and broadcasts it. Outside print mode, each
 * run ends with a "CalculationsCompleted" message, on success or failure.
 */
using System;
using MoreLinq;
using System.Linq;
using System.Collections.Generic;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame
{
	public class SpecialMomentFrame
	{
		private static readonly object _lockObject = new Object();
		private static SpecialMomentFrame _specialMomentFrame = null;

		/// <summary>
		/// Working business object that the calculation reads and stores its result in; IsDirty
		/// compares it against the copy below.
		/// </summary>
		public SpecialMomentFrameBusinessObject _specialMomentFrameBusinessObject;
		public SpecialMomentFrameBusinessObject _specialMomentFrameBusinessObjectCopy;
		IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

		/// <summary>
		/// Constructor
		/// </summary>
		public SpecialMomentFrame()
		{
		}

		public static SpecialMomentFrame Instance
		{
			get
			{
				if (_specialMomentFrame == null)
				{
					// Double-checked creation: the outer null test avoids locking once the
					// instance is built, and the inner one stops a thread that waited on the lock
					// from building it again.
					lock (_lockObject)
					{
						if (_specialMomentFrame == null)
						{
							// The business objects are attached only when the cached instance is
							// created, so they are reattached only after the setter clears the
							// cache.
							_specialMomentFrame = ServiceLocator.GetRequiredService<SpecialMomentFrame>();
							_specialMomentFrame._specialMomentFrameBusinessObject = ServiceLocator.GetRequiredService<SpecialMomentFrameBusinessObject>();
							_specialMomentFrame._specialMomentFrameBusinessObjectCopy = ServiceLocator.GetRequiredService<SpecialMomentFrameBusinessObject>();
						}
					}
				}

				return _specialMomentFrame;
			}
			set
			{
				// Any assigned value only clears the cache, and the next get runs the creation
				// path again.
				_specialMomentFrame = null;
			}
		}

		/// <summary>
		/// Is dirty
		/// </summary>
		public bool IsDirty()
		{
			return Shared.Utilities.IsBusinessObjectDirty(_specialMomentFrameBusinessObject, _specialMomentFrameBusinessObjectCopy);
		}

		/// <summary>
		/// CalcualteSpecialMomentFrame
		/// </summary>
		public void CalculateSpecialMomentFrame()
		{
			var result = new PIRResultMessage();

			try
			{
				// Disables calculation during the run; it is restored at the end of the try block
				// or in the catch.
				this._specialMomentFrameBusinessObject.CanCalculate = false;

				double Psi_e = 1.0;
				double Ld_1, Ld_2;

				try
				{
					// The ?. operators turn a null anchor into empty name text, but a null insert
					// size still throws, and the inner catch then shows "Invalid Text".
					var specText = _specialMomentFrameBusinessObject.SelectedInsertSize.DisplayNominalDiameter + " "
						+ _specialMomentFrameBusinessObject.SelectedInsertSize.ProductMaterial + " Reinforcing bar with "
						+ _specialMomentFrameBusinessObject.SelectedAnchor?.AnchorFamilyName + " " + _specialMomentFrameBusinessObject.SelectedAnchor?.AnchorTypeName;
					Globals.Default.SpecificationText = specText;
				}
				catch (Exception)
				{
					Globals.Default.SpecificationText = "Invalid Text";
				}

				Psi_e = BusinessLogic.Common.ModificationFactors.Psi_E
					(_specialMomentFrameBusinessObject.RPIRebarCoating,
					_specialMomentFrameBusinessObject.Spacing,
					_specialMomentFrameBusinessObject.SelectedInsertSize.NominalDiameter,
					_specialMomentFrameBusinessObject.EdgeDistance);

				// Ld_1 = yield × diameter / (constant × √strength). A zero strength with positive
				// yield and diameter gives infinity, and a negative strength gives NaN; both flow
				// through to the check on Ld_calc_temp below.
				Ld_1 = (_specialMomentFrameBusinessObject.PI_Yield * _specialMomentFrameBusinessObject.SelectedInsertSize.NominalDiameter) /
					(Shared.Constants.SpecialMomentFrame_Const0() * Math.Sqrt(_specialMomentFrameBusinessObject.Strength));

				// Material value 1 takes the largest of Ld_1, 8·db and one constant, and value 2
				// takes the largest of 1.25·Ld_1, 10·db and another constant. For example, Ld_1 12
				// and db 1 give 12 or 15 unless the constant is larger. Any other material value
				// falls back to 1.0.
				if (_specialMomentFrameBusinessObject.SelectedMaterial.Value == 1)
				{
					Ld_2 = Math.Max(Math.Max(Ld_1, 8.0 * _specialMomentFrameBusinessObject.SelectedInsertSize.NominalDiameter), Shared.Constants.SpecialMomentFrame_Const1());
				}
				else if (_specialMomentFrameBusinessObject.SelectedMaterial.Value == 2)
				{
					Ld_2 = Math.Max(Math.Max(1.25 * Ld_1, 10.0 * _specialMomentFrameBusinessObject.SelectedInsertSize.NominalDiameter), Shared.Constants.SpecialMomentFrame_Const2());
				}
				else
				{
					Ld_2 = 1.0;
				}

				// temp_Sb is 2.5 times Ld_2, and beyond the wall thickness only the excess is
				// scaled by 1.6. For example, Ld_2 10 gives 25: with wall 30 the result is
				// 25·Psi_e, and with wall 20 it is (20 + 1.6·5)·Psi_e = 28·Psi_e.
				var temp_Sb = Ld_2 * 2.5;

				double Ld_calc_temp;
				if (temp_Sb <= _specialMomentFrameBusinessObject.WallThickness)
				{
					Ld_calc_temp = temp_Sb * Psi_e;
				}
				else
				{
					Ld_calc_temp = (_specialMomentFrameBusinessObject.WallThickness + 1.6 * (temp_Sb - _specialMomentFrameBusinessObject.WallThickness)) * Psi_e;
				}

				List<string> errorsAndWarnings = new List<string>();
				var warningsAndErrors = new WarningsAndErrorsMessage();
				warningsAndErrors.WarningsAndErrors = errorsAndWarnings;

				if (!Globals.Default.PrintProject)
				{
					Messenger.Default.Send(warningsAndErrors);
				}

				if (errorsAndWarnings.Count > 0)
				{
					result.HasErrorsAndWarnings = true;
				}

				var data = new Dictionary<string, List<string>>();
				// Any entry under "Values" flags the result, and a missing "Values" key throws
				// into the outer catch.
				data = PIRValidations.ValidateDrillBitType(_specialMomentFrameBusinessObject.SelectedDrillBitType.Value, _specialMomentFrameBusinessObject.SelectedAnchor.AnchorFamilyID);
				if (_specialMomentFrameBusinessObject.SelectedAnchor != null)
				{
					if (data["Values"].Count > 0)
					{
						result.HasErrorsAndWarnings = true;
					}

					try
					{
						// Drill bit type "3" with anchor family 22 or 24 reports "0.0" instead of
						// the computed length. The same rule is repeated for Ld and Ldrill below,
						// so both blocks must change together.
						if (_specialMomentFrameBusinessObject.SelectedDrillBitType.Value == "3")
						{
							if (_specialMomentFrameBusinessObject.SelectedAnchor.AnchorFamilyID == 22 || _specialMomentFrameBusinessObject.SelectedAnchor.AnchorFamilyID == 24)
							{
								result.DevelopmentLength = "0.0";
								result.DrillingLength = "0.0";
							}
							else
							{
								result.DevelopmentLength = string.Format(Shared.Constants.DecimalFormat, Ld_calc_temp).ToString();
								result.DrillingLength = string.Format(Shared.Constants.DecimalFormat, Ld_calc_temp).ToString();
							}
						}
						else
						{
							result.DevelopmentLength = string.Format(Shared.Constants.DecimalFormat, Ld_calc_temp).ToString();
							result.DrillingLength = string.Format(Shared.Constants.DecimalFormat, Ld_calc_temp).ToString();
						}

					}
					catch (Exception ex)
					{
						// A formatting failure is only logged, which leaves these lengths unset
						// while the rest of the result is still filled.
						this.applicationLogger.ErrorAsync("Error in calculating SMF", ex, null);
					}
				}


				result.BaseMaterialStrength = _specialMomentFrameBusinessObject.Strength;
				result.Lambda = _specialMomentFrameBusinessObject.LambdaA;
				result.BarDiameter = _specialMomentFrameBusinessObject.SelectedInsertSize.NominalDiameter;
				result.YieldStrength = _specialMomentFrameBusinessObject.PI_Yield;
				result.PsiE = Psi_e;
				result.PsiT = _specialMomentFrameBusinessObject.LocationFactor.Value.GetValueOrDefault();
				// LdCalc is formatted without the infinity check that is applied to Ld and Ldrill
				// below.
				result.LdCalc = string.Format(Shared.Constants.DecimalFormat, Ld_calc_temp).ToString();

				try
				{
					// An infinite or NaN length is shown as "Invalid Text" before the drill-bit
					// rule is considered, so that rule only applies to finite values.
					if (double.IsInfinity(Ld_calc_temp) || double.IsNaN(Ld_calc_temp))
					{
						result.Ld = "Invalid Text";
						result.Ldrill = "Invalid Text";
					}
					else
					{
						if (_specialMomentFrameBusinessObject.SelectedDrillBitType.Value == "3")
						{
							if (_specialMomentFrameBusinessObject.SelectedAnchor.AnchorFamilyID == 22 || _specialMomentFrameBusinessObject.SelectedAnchor.AnchorFamilyID == 24)
							{
								result.Ld = "0.0";
								result.Ldrill = "0.0";
							}
							else
							{
								result.Ld = string.Format(Shared.Constants.DecimalFormat, Ld_calc_temp).ToString();
								result.Ldrill = string.Format(Shared.Constants.DecimalFormat, Ld_calc_temp).ToString();
							}
						}
						else
						{
							result.Ld = string.Format(Shared.Constants.DecimalFormat, Ld_calc_temp).ToString();
							result.Ldrill = string.Format(Shared.Constants.DecimalFormat, Ld_calc_temp).ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.applicationLogger.ErrorAsync("Error in function ShowBackgroundGrid", ex, null);
				}

				// These reads are outside the inner try blocks, so a null selection here sends the
				// run to the outer catch.
				result.AnchorImage = _specialMomentFrameBusinessObject.SelectedAnchor.Image;
				result.InsertImage = _specialMomentFrameBusinessObject.SelectedInsertMaterial.Image;
				result.DrillBitDiameter = _specialMomentFrameBusinessObject.SelectedInsertSize.DrillBitName;
				result.DrillMethod = _specialMomentFrameBusinessObject.SelectedDrillBitType.Name;
				result.BaseMaterialType = _specialMomentFrameBusinessObject.SelectedMaterial.Name;
				result.ConcreteState = _specialMomentFrameBusinessObject.SelectedState.Name;
				result.ConcreteCompressiveStrength = _specialMomentFrameBusinessObject.Strength;
				result.RebarSize = _specialMomentFrameBusinessObject.SelectedInsertSize.DisplayNominalDiameter;
				result.LoadState = _specialMomentFrameBusinessObject.SelectedLoadCondition.Name;
				result.SelectedAnchorName = _specialMomentFrameBusinessObject.SelectedAnchor.AnchorFamilyName;
				result.DisplayNominalDiameter = _specialMomentFrameBusinessObject.SelectedInsertSize.DisplayNominalDiameter;
				result.Material = _specialMomentFrameBusinessObject.SelectedInsertMaterial.ProductMaterial;

				result.HoleCondition = _specialMomentFrameBusinessObject.SelectedHoleCondition.Name;
				result.ConcreteState = _specialMomentFrameBusinessObject.SelectedState.Name;
				result.ConcreteCompressiveStrength = _specialMomentFrameBusinessObject.Strength;

				result.DesignMethod = _specialMomentFrameBusinessObject.SelectedDesignMethod == null ? string.Empty : _specialMomentFrameBusinessObject.SelectedDesignMethod.Name;
				result.PostInstalledConnectionType = _specialMomentFrameBusinessObject.SelectedDesignPreset.ToString();

				result.AdditionalComments = _specialMomentFrameBusinessObject.DesignNotes;
				result.RebarCoating = _specialMomentFrameBusinessObject.RPIRebarCoating == true ? "Yes" : "No";
				result.SelectedAnchor = _specialMomentFrameBusinessObject.SelectedAnchor;

				_specialMomentFrameBusinessObject.PirResultMessage = result;

				//Calculation Details
				result.CalculationSummary = new ObservableCollection<CalculationSummary>();
				// Summary entries hold unformatted values, including Ld_1 and Ld_2, which the
				// result fields do not otherwise carry.
				result.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Psi_E", Value = Psi_e.ToString() });
				result.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Development_Length_1", Value = Ld_1.ToString() });
				result.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Development_Length_2", Value = Ld_2.ToString() });

				// Stored again after the summary is attached and before the broadcast, so a
				// listener reading the business object sees the complete result.
				_specialMomentFrameBusinessObject.PirResultMessage = result;

				if (!Globals.Default.PrintProject)
				{
					Messenger.Default.Send(result);
				}
				_specialMomentFrameBusinessObject.CanCalculate = true;
			}
			catch (Exception ex)
			{
				// On any failure not handled above, the partly filled result is still broadcast
				// with HasErrorsAndWarnings set, and the flag is restored when the business object
				// exists.
				result.HasErrorsAndWarnings = true;
				if (!Globals.Default.PrintProject)
				{
					Messenger.Default.Send(result);
				}
				if (_specialMomentFrameBusinessObject != null)
				{
					_specialMomentFrameBusinessObject.CanCalculate = true;
				}
				this.applicationLogger.ErrorAsync("Error in CalCulateSMF", ex, null);
			}
			finally
			{
				if (!Globals.Default.PrintProject)
				{
					// finally runs on success and failure alike, so outside print mode every run
					// ends with this completion signal.
					Messenger.Default.Send(true, "CalculationsCompleted");
				}
			}
		}

		/// <summary>
		/// TriggerPostWarnings
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="property"></param>
		internal void TriggerPostWarningsForSpecialMomentFrame(string propertyName, object property)
		{
		}
	}
}
