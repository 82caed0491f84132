/*
 * Computes the development and drilling length for post-installed rebar shear dowels, using the
 * state held by one shared ShearDowels instance. Instance builds that instance through the service
 * locator and attaches a working business object and a second one, and IsDirty compares the two.
 * CalculateShearDowels reads the working object, derives the modification factors and the
 * development length, and runs the thickness and drill-bit validations. It then fills a
 * PIRResultMessage, stores it on the working object and broadcasts it. Outside print mode, each
 * run ends with a "CalculationsCompleted" message, whether it succeeded or failed.
 */
using System;
using MoreLinq;
using System.Linq;
using System.Collections.Generic;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared.Utility;
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels
{
	public class ShearDowels
	{
		private static readonly object _lockObject = new Object();
		private static ShearDowels _shearDowels = null;

		/// <summary>
		/// Working business object that CalculateShearDowels reads from and writes its result into;
		/// IsDirty compares it against the copy field below.
		/// </summary>
		public ShearDowelsBusinessObject _shearDowelsBusinessObject;
		public ShearDowelsBusinessObject _shearDowelsBusinessObjectCopy;
		IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

		public ShearDowels()
		{
		}

		public static ShearDowels Instance
		{
			get
			{
				// Double-checked locking: the outer test skips the lock once the instance exists,
				// and the inner test stops a thread that waited on the lock from building it
				// again.
				if (_shearDowels == null)
				{
					lock (_lockObject)
					{
						if (_shearDowels == null)
						{
							_shearDowels = ServiceLocator.GetRequiredService<ShearDowels>();
							// Both business objects are attached only when the cached instance is
							// created, so they are reattached only after the setter clears the
							// cache.
							_shearDowels._shearDowelsBusinessObject = ServiceLocator.GetRequiredService<ShearDowelsBusinessObject>();
							_shearDowels._shearDowelsBusinessObjectCopy = ServiceLocator.GetRequiredService<ShearDowelsBusinessObject>();
						}
					}
				}

				return _shearDowels;
			}
			set
			{
				// Assigning any value, null or not, only clears the cache, and the next get runs
				// the creation path again.
				_shearDowels = null;
			}
		}

		/// <summary>
		/// Is dirty
		/// </summary>
		public bool IsDirty()
		{
			return Shared.Utilities.IsBusinessObjectDirty(_shearDowelsBusinessObject, _shearDowelsBusinessObjectCopy);
		}

		/// <summary>
		/// Calcualte Shear Dowels
		/// </summary>
		public void CalculateShearDowels()
		{
			var result = new PIRResultMessage();
			try
			{
				// Blocks further calculation while this run is in progress; it is set back to true
				// at the end of the try block or in the catch.
				this._shearDowelsBusinessObject.CanCalculate = false;

				try
				{
					// A null insert size or anchor throws here, and the inner catch shows "Invalid
					// Text" instead of aborting the calculation.
					var specText = _shearDowelsBusinessObject.SelectedInsertSize.DisplayNominalDiameter + " "
						+ _shearDowelsBusinessObject.SelectedInsertSize.ProductMaterial + " Reinforcing bar with "
						+ _shearDowelsBusinessObject.SelectedAnchor.AnchorFamilyName + " " + _shearDowelsBusinessObject.SelectedAnchor.AnchorTypeName;
					Globals.Default.SpecificationText = specText;
				}
				catch (Exception)
				{
					Globals.Default.SpecificationText = "Invalid Text";
				}

				double Psi_s;
				// Min of Spacing
				double Sbmin;
				double Psi_e;
				double ArRatio;
				double Ld;

				double Spacing_X = _shearDowelsBusinessObject.SpacingX;
				double Spacing_Y = _shearDowelsBusinessObject.SpacingY;

				// get rebar diameter
				double dbL = _shearDowelsBusinessObject.SelectedInsertSize.NominalDiameter;

				// get rebar coating, same as dowel coating
				bool RPIRebarCoating = _shearDowelsBusinessObject.RPIRebarCoating;
				// Excess rebar installing shear reinforcement
				var RPIExcess = _shearDowelsBusinessObject.RpiExcess;
				var RPIAsReqWidth = _shearDowelsBusinessObject.RPIAsReq;
				var RPIAsProvWidth = _shearDowelsBusinessObject.RPIAsProv;
				var PI_Yield = _shearDowelsBusinessObject.PI_Yield;

				// GetValueOrDefault turns a missing location factor into 0 rather than throwing.
				var Psi_t = _shearDowelsBusinessObject.LocationFactor.Value.GetValueOrDefault();
				var Ctr = _shearDowelsBusinessObject.EdgeDistance;
				// Local variables
				var Cb1 = 0.0;
				double Cb2 = 0.0, Cb = 0.0;

				Psi_s = BusinessLogic.Common.ModificationFactors.Psi_S(dbL);

				// The tighter of the two spacings governs, e.g. SpacingX 6 and SpacingY 4 give
				// Sbmin 4.
				Sbmin = Math.Min(Spacing_X, Spacing_Y);
				Psi_e = BusinessLogic.Common.ModificationFactors.Psi_E(RPIRebarCoating, Sbmin, dbL, Ctr);

				ArRatio = BusinessLogic.Common.ModificationFactors.Area_Ratio(RPIExcess, RPIAsReqWidth, RPIAsProvWidth);

				// Besides Ld, the call returns Cb1, Cb2 and Cb through out parameters, and these
				// feed VarC, LdCalc and Cb in the result below.
				Ld = BusinessLogic.Common.DevelopmentTension.Development_Tension(_shearDowelsBusinessObject.SelectedDrillBitType.Value,
					_shearDowelsBusinessObject.SelectedAnchor.AnchorFamilyID,
					dbL,
					PI_Yield,
					Sbmin, Ctr, 0, Psi_t, Psi_s, Psi_e, ArRatio, _shearDowelsBusinessObject.LambdaA, _shearDowelsBusinessObject.Strength,
					out Cb1, out Cb2, out Cb);

				var warningsAndErrorsKeysAndParameters = new List<List<string>>();
				// The validation result is used by position: list 0 holds the messages, list 1 the
				// message keys and list 2 the parameters for the first key. Fewer than two lists
				// throws into the outer catch.
				warningsAndErrorsKeysAndParameters.AddRange(PIRValidations.PostValidateThickness(Ld, _shearDowelsBusinessObject.WallWidth, _shearDowelsBusinessObject.EndCover).Result);

				var warningsAndErrors = new WarningsAndErrorsMessage();
				warningsAndErrors.WarningsAndErrors = warningsAndErrorsKeysAndParameters[0];
				warningsAndErrors.WarningsAndErrorsKeys = warningsAndErrorsKeysAndParameters[1];
				warningsAndErrors.WarningsAndErrorsParametersList = new Dictionary<string, List<string>>();
				// Only the first key gets parameters: with keys [A, B], A maps to list 2 and B has
				// no entry. List 2 is read only when at least one key exists.
				if(warningsAndErrorsKeysAndParameters[1].Count > 0)
					warningsAndErrors.WarningsAndErrorsParametersList[warningsAndErrorsKeysAndParameters[1][0]] = warningsAndErrorsKeysAndParameters[2];

				// Listeners are notified only outside print mode, so a print run recalculates
				// silently.
				if (!Globals.Default.PrintProject)
				{
					Messenger.Default.Send(warningsAndErrors);
				}

				if (warningsAndErrorsKeysAndParameters[0].Count > 0)
				{
					result.HasErrorsAndWarnings = true;
				}
				var data = new Dictionary<string, List<string>>();
				// Any entry under "Values" for the drill bit and anchor family pair flags the
				// result, and a missing "Values" key throws into the outer catch.
				if (PIRValidations.ValidateDrillBitType(_shearDowelsBusinessObject.SelectedDrillBitType.Value, _shearDowelsBusinessObject.SelectedAnchor.AnchorFamilyID)["Values"].Count > 0)
				{
					result.HasErrorsAndWarnings = true;
				}

				try
				{
					// An infinite or NaN Ld is shown as "Invalid Text" in the two report fields
					// and as "0" in the other two, so no "Infinity" or "NaN" text reaches them.
					if (Double.IsInfinity(Ld) || Double.IsNaN(Ld))
					{
						result.DrillingLengthForReport = "Invalid Text";
						result.DevelopmentLengthForReport = "Invalid Text";
						result.DevelopmentLength = "0";
						result.DrillingLength = "0";
					}
					else
					{
						result.DevelopmentLength = string.Format(Shared.Constants.DecimalFormat, Ld).ToString();
						result.DrillingLength = string.Format(Shared.Constants.DecimalFormat, Ld).ToString();
						result.DrillingLengthForReport = string.Format(Shared.Constants.DecimalFormat, Ld).ToString();
						result.DevelopmentLengthForReport = string.Format(Shared.Constants.DecimalFormat, Ld).ToString();
					}

				}
				catch (Exception ex)
				{
					this.applicationLogger.ErrorAsync("Error in CalculateShearDowels", ex, null);
				}

				result.BaseMaterialStrength = _shearDowelsBusinessObject.Strength;
				result.Lambda = _shearDowelsBusinessObject.LambdaA;
				result.BarDiameter = dbL;
				result.YieldStrength = _shearDowelsBusinessObject.PI_Yield;
				result.PsiE = Psi_e;
				result.PsiS = Psi_s;
				result.PsiT = Psi_t;
				// Rounds to three decimals through N3 formatting, e.g. 0.84562 becomes "0.846" and
				// then 0.846; the summary below keeps the unrounded ratio.
				result.AreaRatio = Math.Round(Convert.ToDouble(ArRatio.ToString("N3")), 3);
				result.Cb = Cb;
				result.C1 = _shearDowelsBusinessObject.EdgeDistance;
				result.Sbx = _shearDowelsBusinessObject.SpacingX;
				result.Sby = _shearDowelsBusinessObject.SpacingY;
				result.Ktr = 0;
				// Rounds Cb1 up to a whole number before storing it, e.g. 2.3 gives 3.0.
				result.VarC = Convert.ToDouble(Math.Ceiling(Cb1).ToString("N1"));
				result.AsProvided = _shearDowelsBusinessObject.RPIAsProv;
				result.AsRequired = _shearDowelsBusinessObject.RPIAsReq;
				result.LdMin = string.Format(Shared.Constants.DecimalFormat, Shared.Constants.LdMinValue()).ToString();
				// LdCalc is formatted without the infinity check; only LdCalcForReport below swaps
				// an infinite or NaN value for "Invalid Text".
				result.LdCalc = string.Format(Shared.Constants.DecimalFormat, Cb2).ToString();

				try
				{
					if (Double.IsInfinity(Cb2) || Double.IsNaN(Cb2))
					{
						result.LdCalcForReport = "Invalid Text";
					}
					else
					{
						result.LdCalcForReport = string.Format(Shared.Constants.DecimalFormat, Cb2).ToString();
					}
				}
				catch (Exception ex)
				{
					this.applicationLogger.ErrorAsync("Error in CalculateShearDowels ", ex, null);
				}

				result.AnchorImage = _shearDowelsBusinessObject.SelectedAnchor.Image;
				result.InsertImage = _shearDowelsBusinessObject.SelectedInsertMaterial.Image;
				result.DrillBitDiameter = _shearDowelsBusinessObject.SelectedInsertSize.DrillBitName;
				result.DrillMethod = _shearDowelsBusinessObject.SelectedDrillBitType.Name;
				result.BaseMaterialType = _shearDowelsBusinessObject.SelectedMaterial.Name;
				result.ConcreteState = _shearDowelsBusinessObject.SelectedState.Name;
				result.ConcreteCompressiveStrength = _shearDowelsBusinessObject.Strength;
				result.RebarSize = _shearDowelsBusinessObject.SelectedInsertSize.DisplayNominalDiameter;
				result.LoadState = _shearDowelsBusinessObject.SelectedLoadCondition.Name;
				result.SelectedAnchorName = _shearDowelsBusinessObject.SelectedAnchor.AnchorFamilyName;
				result.DisplayNominalDiameter = _shearDowelsBusinessObject.SelectedInsertSize.DisplayNominalDiameter;
				result.Material = _shearDowelsBusinessObject.SelectedInsertMaterial.ProductMaterial;

				result.HoleCondition = _shearDowelsBusinessObject.SelectedHoleCondition.Name;
				result.ConcreteState = _shearDowelsBusinessObject.SelectedState.Name;
				result.ConcreteCompressiveStrength = _shearDowelsBusinessObject.Strength;

				result.DesignMethod = _shearDowelsBusinessObject.SelectedDesignMethod == null ? string.Empty : _shearDowelsBusinessObject.SelectedDesignMethod.Name;
				result.PostInstalledConnectionType = _shearDowelsBusinessObject.SelectedDesignPreset.ToString();

				result.AdditionalComments = _shearDowelsBusinessObject.DesignNotes;
				result.RebarCoating = _shearDowelsBusinessObject.RPIRebarCoating == true ? "Yes" : "No";
				result.ExcessReinforcement = _shearDowelsBusinessObject.RpiExcess;
				result.SelectedAnchor = _shearDowelsBusinessObject.SelectedAnchor;

				//Calculation Details
				result.CalculationSummary = new ObservableCollection<CalculationSummary>();
				// Summary entries hold raw ToString values, not the rounded figures placed in the
				// result fields.
				result.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Area_Ratio", Value = ArRatio.ToString() });
				result.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Psi_E", Value = Psi_e.ToString() });
				result.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Psi_S", Value = Psi_s.ToString() });
				result.CalculationSummary.Add(new CalculationSummary() { Name = "PI_Spacing_MinXY", Value = Sbmin.ToString() });

				// The result is stored on the business object before it is broadcast, so a
				// listener reading the object sees this run's values.
				_shearDowelsBusinessObject.PirResultMessage = result;

				if (!Globals.Default.PrintProject)
				{
					Messenger.Default.Send(result);
				}
				_shearDowelsBusinessObject.CanCalculate = true;
			}
			catch (Exception ex)
			{
				// On any failure not handled above, the partly filled result is still broadcast
				// with HasErrorsAndWarnings set.
				result.HasErrorsAndWarnings = true;
				if (!Globals.Default.PrintProject)
				{
					Messenger.Default.Send(result);
				}
				if (_shearDowelsBusinessObject != null)
				{
					_shearDowelsBusinessObject.CanCalculate = true;
				}
				this.applicationLogger.ErrorAsync("Error in CalculateShearDowels", ex, null);
			}
			finally
			{
				if (!Globals.Default.PrintProject)
				{
					// finally runs on success and failure alike, so outside print mode every
					// calculation ends with this completion signal.
					Messenger.Default.Send(true, "CalculationsCompleted");
				}
			}
		}

		/// <summary>
		/// TriggerPostWarnings
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="property"></param>
		internal void TriggerPostWarningsForShearDowels(string propertyName, object property)
		{
		}
	}
}
