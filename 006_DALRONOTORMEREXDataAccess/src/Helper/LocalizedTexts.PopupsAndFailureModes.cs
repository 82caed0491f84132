/*
 * Supplies display text for popup dialogs, result tables and failure-mode names, plus formula
 * symbols that depend on the active design method. Each string property returns its backing field
 * when that field holds visible text, and otherwise a built-in English default, so it reads as the
 * default until a non-blank value is assigned. Setters store the new value and pass the property's
 * own name to RaisePropertyChanged. The symbol-array properties build a new array on each read
 * from Shared.Globals.Default.CurrentDesignMethodValue: one group is keyed on the two E108 methods
 * and another on the two E397 methods. Two read-only report properties derive title-cased text
 * from TensionLabel and Interaction.
 */
namespace DALRONO.TORMEREX.DataAccess.Helper;
using System.ComponentModel;
using System.Globalization;


public partial class LocalizedTexts : INotifyPropertyChanged
{
	/// <summary>
	/// Label text for a row count, with a fallback default. Reads go through
	/// string.IsNullOrWhiteSpace, so null, "", or text made only of spaces, tabs or newlines all
	/// give the default; for example, after assigning "   " the field holds the spaces but the
	/// getter returns "Count - Rows".
	/// </summary>
	public string PopupCountRows
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupCountRows))
			{
				return popupCountRows;
			}
			return "Count - Rows";
		}
		set
		{
			// Uses ordinary string equality. An equal value skips the store, but the notification
			// below still runs.
			if (value != popupCountRows)
			{
				popupCountRows = value;
			}

            // Sits outside the if, so every assignment notifies, including re-assigning the same
            // text or assigning null, and bound views re-read the getter, which may then yield the
            // default.
            RaisePropertyChanged("PopupCountRows");
        }
	}

	/// <summary>
	/// Has its own backing field and default, independent of PopupCountRows, so localizing one
	/// leaves the other at its English text.
	/// </summary>
	public string PopupCountCols
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupCountCols))
			{
				return popupCountCols;
			}
			return "Count - Columns";
		}
		set
		{
			if (value != popupCountCols)
			{
				popupCountCols = value;
			}
            RaisePropertyChanged("PopupCountCols");
        }
	}

	/// <summary>
	/// Pairs with PopupSpaceCols below. Assigning a blank value here restores "Spacing - Rows" on
	/// the next read, not the previous localized text.
	/// </summary>
	public string PopupSpaceRows
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupSpaceRows))
			{
				return popupSpaceRows;
			}
			return "Spacing - Rows";
		}
		set
		{
			if (value != popupSpaceRows)
			{
				popupSpaceRows = value;
			}
            RaisePropertyChanged("PopupSpaceRows");
        }
	}

	public string PopupSpaceCols
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupSpaceCols))
			{
				return popupSpaceCols;
			}
			return "Spacing - Columns";
		}
		set
		{
			if (value != popupSpaceCols)
			{
				popupSpaceCols = value;
			}
            RaisePropertyChanged("PopupSpaceCols");
        }
	}

	/// <summary>
	/// The default is uppercase "GENERATE". A localized value is returned exactly as assigned; no
	/// case change is applied here.
	/// </summary>
	public string PopupGridGenerateButton
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupGridGenerateButton))
			{
				return popupGridGenerateButton;
			}
			return "GENERATE";
		}
		set
		{
			if (value != popupGridGenerateButton)
			{
				popupGridGenerateButton = value;
			}
            RaisePropertyChanged("PopupGridGenerateButton");
        }
	}

	/// <summary>
	/// Shares the default "CANCEL" with the other cancel-button properties but keeps a separate
	/// field, so each dialog's button text can be set independently.
	/// </summary>
	public string PopupGridCancelButton
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupGridCancelButton))
			{
				return popupGridCancelButton;
			}
			return "CANCEL";
		}
		set
		{
			if (value != popupGridCancelButton)
			{
				popupGridCancelButton = value;
			}
            RaisePropertyChanged("PopupGridCancelButton");
        }
	}

	/// <summary>
	/// Same default text as PopupBasePlateSnapToGrid, yet the two are separate properties with
	/// separate fields; setting one does not change the other.
	/// </summary>
	public string PopupSnapToGrid
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupSnapToGrid))
			{
				return popupSnapToGrid;
			}
			return "Snap to Grid (On / Off)";
		}
		set
		{
			if (value != popupSnapToGrid)
			{
				popupSnapToGrid = value;
			}
            RaisePropertyChanged("PopupSnapToGrid");
        }
	}

	/// <summary>
	/// Grid-visibility toggle label for the grid popup. PopupBasePlateViewGrid has the same default
	/// but is a distinct property.
	/// </summary>
	public string PopupViewGrid
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupViewGrid))
			{
				return popupViewGrid;
			}
			return "View Grid(On / Off)";
		}
		set
		{
			if (value != popupViewGrid)
			{
				popupViewGrid = value;
			}
            RaisePropertyChanged("PopupViewGrid");
        }
	}

	/// <summary>
	/// The OK text for the anchor-hole dialog, separate from PopupBasePlateOkButton even though
	/// both default to "OK".
	/// </summary>
	public string PopupAnchorHoleOkButton
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupAnchorHoleOkButton))
			{
				return popupAnchorHoleOkButton;
			}
			return "OK";
		}
		set
		{
			if (value != popupAnchorHoleOkButton)
			{
				popupAnchorHoleOkButton = value;
			}
            RaisePropertyChanged("PopupAnchorHoleOkButton");
        }
	}

	public string PopupAnchorHoleCancelButton
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupAnchorHoleCancelButton))
			{
				return popupAnchorHoleCancelButton;
			}
			return "CANCEL";
		}
		set
		{
			if (value != popupAnchorHoleCancelButton)
			{
				popupAnchorHoleCancelButton = value;
			}
            RaisePropertyChanged("PopupAnchorHoleCancelButton");
        }
	}

	/// <summary>
	/// Base-plate counterpart of PopupSnapToGrid, notifying under its own name so that only
	/// bindings to this property refresh.
	/// </summary>
	public string PopupBasePlateSnapToGrid
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupBasePlateSnapToGrid))
			{
				return popupBasePlateSnapToGrid;
			}
			return "Snap to Grid (On / Off)";
		}
		set
		{
			if (value != popupBasePlateSnapToGrid)
			{
				popupBasePlateSnapToGrid = value;
			}
            RaisePropertyChanged("PopupBasePlateSnapToGrid");
        }
	}

	/// <summary>
	/// The default begins with a space. The blank test only looks at the stored field, and the
	/// fallback is returned untrimmed, so the leading space reaches the UI.
	/// </summary>
	public string PopupNodeAdditionRule
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupNodeAdditionRule))
			{
				return popupNodeAdditionRule;
			}
			return " Node Addition Rule";
		}
		set
		{
			if (value != popupNodeAdditionRule)
			{
				popupNodeAdditionRule = value;
			}
			RaisePropertyChanged("PopupNodeAdditionRule");
		}
	}

	public string PopupBasePlateViewGrid
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupBasePlateViewGrid))
			{
				return popupBasePlateViewGrid;
			}
			return "View Grid(On / Off)";
		}
		set
		{
			if (value != popupBasePlateViewGrid)
			{
				popupBasePlateViewGrid = value;
			}
            RaisePropertyChanged("PopupBasePlateViewGrid");
        }
	}

	/// <summary>
	/// OK text for the base-plate dialog, defaulting to "OK".
	/// </summary>
	public string PopupBasePlateOkButton
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupBasePlateOkButton))
			{
				return popupBasePlateOkButton;
			}
			return "OK";
		}
		set
		{
			if (value != popupBasePlateOkButton)
			{
				popupBasePlateOkButton = value;
			}
            RaisePropertyChanged("PopupBasePlateOkButton");
        }
	}

	public string PopupBasePlateCancelButton
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupBasePlateCancelButton))
			{
				return popupBasePlateCancelButton;
			}
			return "CANCEL";
		}
		set
		{
			if (value != popupBasePlateCancelButton)
			{
				popupBasePlateCancelButton = value;
			}
            RaisePropertyChanged("PopupBasePlateCancelButton");
        }
	}

	/// <summary>
	/// Not prefixed with Popup, but built the same way. The literal passed to RaisePropertyChanged
	/// must equal the property name for bindings to refresh, so renaming the property means
	/// updating that string too.
	/// </summary>
	public string LastNode
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(lastNode))
			{
				return lastNode;
			}
			return "Last Node";
		}
		set
		{
			if (value != lastNode)
			{
				lastNode = value;
			}
			RaisePropertyChanged("LastNode");
		}
	}

	/// <summary>
	/// Fallback "Nearest Node"; pairs with LastNode as the text for the two node-addition choices.
	/// </summary>
	public string NearestNode
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(nearestNode))
			{
				return nearestNode;
			}
			return "Nearest Node";
		}
		set
		{
			if (value != nearestNode)
			{
				nearestNode = value;
			}
			RaisePropertyChanged("NearestNode");
		}
	}

	/// <summary>
	/// Caption for the rotation-angle input, falling back to "Rotation Angle".
	/// </summary>
	public string PopupRotationAngle
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupRotationAngle))
			{
				return popupRotationAngle;
			}
			return "Rotation Angle";
		}
		set
		{
			if (value != popupRotationAngle)
			{
				popupRotationAngle = value;
			}
			RaisePropertyChanged("PopupRotationAngle");
		}
	}

	/// <summary>
	/// The default is the lowercase unit abbreviation "deg", shown next to the angle value.
	/// </summary>
	public string PopupDeg
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupDeg))
			{
				return popupDeg;
			}
			return "deg";
		}
		set
		{
			if (value != popupDeg)
			{
				popupDeg = value;
			}
			RaisePropertyChanged("PopupDeg");
		}
	}

	public string PopupRotationDirection
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupRotationDirection))
			{
				return popupRotationDirection;
			}
			return "Rotation Direction";
		}
		set
		{
			if (value != popupRotationDirection)
			{
				popupRotationDirection = value;
			}
			RaisePropertyChanged("PopupRotationDirection");
		}
	}

	/// <summary>
	/// Default "ROTATE", in upper case to match the other popup action buttons.
	/// </summary>
	public string PopupRotateAnchorButton
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupRotateAnchorButton))
			{
				return popupRotateAnchorButton;
			}
			return "ROTATE";
		}
		set
		{
			if (value != popupRotateAnchorButton)
			{
				popupRotateAnchorButton = value;
			}
			RaisePropertyChanged("PopupRotateAnchorButton");
		}
	}

	public string PopupRotateCancelButton
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(popupRotateCancelButton))
			{
				return popupRotateCancelButton;
			}
			return "CANCEL";
		}
		set
		{
			if (value != popupRotateCancelButton)
			{
				popupRotateCancelButton = value;
			}
			RaisePropertyChanged("PopupRotateCancelButton");
		}
	}

	/// <summary>
	/// Short failure-mode name. Compare PulloutStrength further down, which has its own field and
	/// the longer default "Pullout Strength".
	/// </summary>
	public string Pullout
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(pullout))
			{
				return pullout;
			}
			return "Pullout";
		}
		set
		{
			if (value != pullout)
			{
				pullout = value;
			}
            RaisePropertyChanged("Pullout");
        }
	}

	/// <summary>
	/// Backed by _tension, which is a different field from the tension behind Tension. The defaults
	/// also differ in case: "Tension" here and "TENSION" there.
	/// </summary>
	public string Tension1
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(_tension))
			{
				return _tension;
			}
			return "Tension";
		}
		set
		{
			if (value != _tension)
			{
				_tension = value;
			}
            // Notifies as "Tension1" and not "Tension", so bindings to Tension are not refreshed
            // by this setter.
            RaisePropertyChanged("Tension1");
        }
	}

	public string Steel
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(steel))
			{
				return steel;
			}
			return "Steel";
		}
		set
		{
			if (value != steel)
			{
				steel = value;
			}
            RaisePropertyChanged("Steel");
        }
	}

	/// <summary>
	/// Failure-mode name with fallback "Sustained".
	/// </summary>
	public string Sustained
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(sustained))
			{
				return sustained;
			}
			return "Sustained";
		}
		set
		{
			if (value != sustained)
			{
				sustained = value;
			}
            RaisePropertyChanged("Sustained");
        }
	}

	public string Breakout
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(breakout))
			{
				return breakout;
			}
			return "Breakout";
		}
		set
		{
			if (value != breakout)
			{
				breakout = value;
			}
            RaisePropertyChanged("Breakout");
        }
	}

	public string Bond
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(bond))
			{
				return bond;
			}
			return "Bond";
		}
		set
		{
			if (value != bond)
			{
				bond = value;
			}
            RaisePropertyChanged("Bond");
        }
	}

	/// <summary>
	/// Backed by _shear, separate from shear behind Shear, whose default is the uppercase "SHEAR".
	/// </summary>
	public string Shear1
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(_shear))
			{
				return _shear;
			}
			return "Shear";
		}
		set
		{
			if (value != _shear)
			{
				_shear = value;
			}
            RaisePropertyChanged("Shear1");
        }
	}

	/// <summary>
	/// Uses the underscore field _pryout. PryoutStrength below uses the different field
	/// pryoutStrength.
	/// </summary>
	public string Pryout
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(_pryout))
			{
				return _pryout;
			}
			return "Pryout";
		}
		set
		{
			if (value != _pryout)
			{
				_pryout = value;
			}
            RaisePropertyChanged("Pryout");
        }
	}

	/// <summary>
	/// Backed by _interaction. Setting it has no effect on InteractionCompareReport, which derives
	/// from Interaction instead.
	/// </summary>
	public string Interaction1
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(_interaction))
			{
				return _interaction;
			}
			return "Interaction";
		}
		set
		{
			if (value != _interaction)
			{
				_interaction = value;
			}
            RaisePropertyChanged("Interaction1");
        }
	}

	/// <summary>
	/// Falls back to "Ledger". LedgerStrength below is an independent longer label.
	/// </summary>
	public string Ledger
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(ledger))
			{
				return ledger;
			}
			return "Ledger";
		}
		set
		{
			if (value != ledger)
			{
				ledger = value;
			}
            RaisePropertyChanged("Ledger");

        }
	}


	/// <summary>
	/// Builds a fresh array on every read by comparing the integer CurrentDesignMethodValue with
	/// the E108_2021 and E108_2022 enum values. Under either E108 method the result is { "N", "sar"
	/// }; under any other method it is { "φN", "mb" }. Because a new array is made each time, a
	/// caller may modify the returned array without affecting later reads.
	/// </summary>
	public string[] NmbSign
	{
		get
		{
			// The global is read at call time. Switching the design method changes what the next
			// read returns, but nothing in this getter raises a notification when the method
			// changes.
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2021 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2022)
            {
				return new string[] { "N", "sar" };
            }
            else
            {
				return new string[] { "φN", "mb" };
            }	
		}
		set
		{
			nmbSign = value;
			RaisePropertyChanged("NmbSign");
		}
	}

	/// <summary>
	/// Differs from NmbSign only in the non-E108 case, where the second element is "ma". The E108
	/// result is the same pair.
	/// </summary>
	public string[] NmaSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2021 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2022)
			{
				return new string[] { "N", "sar" };
			}
			else
			{
				return new string[] { "φN", "ma" };
			}
		}
		set
		{
			nmaSign = value;
			RaisePropertyChanged("NmaSign");
		}
	}

	/// <summary>
	/// Non-E108 result is { "φN", "bam" }; E108 gives the shared { "N", "sar" }.
	/// </summary>
	public string[] NbamSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2021 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2022)
			{
				return new string[] { "N", "sar" };
			}
			else
			{
				return new string[] { "φN", "bam" };
			}
		}
		set
		{
			nbamSign = value;
			RaisePropertyChanged("NbamSign");
		}
	}

	/// <summary>
	/// Non-E108 result is { "φN", "kug" }.
	/// </summary>
	public string[] NkugSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2021 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2022)
			{
				return new string[] { "N", "sar" };
			}
			else
			{
				return new string[] { "φN", "kug" };
			}
		}
		set
		{
			nkugSign = value;
			RaisePropertyChanged("NkugSign");
		}
	}

	/// <summary>
	/// A shear symbol, yet under E108 it returns the same { "N", "sar" } pair as the tension
	/// symbols above. Only non-E108 methods get { "φV", "mc" }.
	/// </summary>
	public string[] VmcSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2021 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2022)
			{
				return new string[] { "N", "sar" };
			}
			else
			{
				return new string[] { "φV", "mc" };
			}
		}
		set
		{
			vmcSign = value;
			RaisePropertyChanged("VmcSign");
		}
	}

	/// <summary>
	/// Non-E108 result is { "φV", "sug" }.
	/// </summary>
	public string[] VsugSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2021 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2022)
			{
				return new string[] { "N", "sar" };
			}
			else
			{
				return new string[] { "φV", "sug" };
			}
		}
		set
		{
			vsugSign = value;
			RaisePropertyChanged("VsugSign");
		}
	}

	/// <summary>
	/// Non-E108 result is { "φV", "mb" }. VmbhSign below uses the same second element but no φ.
	/// </summary>
	public string[] VmbSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2021 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2022)
			{
				return new string[] { "N", "sar" };
			}
			else
			{
				return new string[] { "φV", "mb" };
			}
		}
		set
		{
			vmbSign = value;
			RaisePropertyChanged("VmbSign");
		}
	}

	public string[] VmpSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2021 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2022)
			{
				return new string[] { "N", "sar" };
			}
			else
			{
				return new string[] { "φV", "mp" };
			}
		}
		set
		{
			vmpSign = value;
			RaisePropertyChanged("VmpSign");
		}
	}

	/// <summary>
	/// Outside E108, the first element is a plain "V" without φ, unlike VmbSign's "φV".
	/// </summary>
	public string[] VmbhSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2021 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2022)
			{
				return new string[] { "N", "sar" };
			}
			else
			{
				return new string[] { "V", "mb" };
			}
		}
		set
		{
			vmbhSign = value;
			RaisePropertyChanged("VmbhSign");
		}
	}

	/// <summary>
	/// The second element "mb,V" holds a comma inside one string, so the array still has exactly
	/// two elements.
	/// </summary>
	public string[] VmbvSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2021 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2022)
			{
				return new string[] { "N", "sar" };
			}
			else
			{
				return new string[] { "V", "mb,V" };
			}
		}
		set
		{
			vmbvSign = value;
			RaisePropertyChanged("VmbvSign");
		}
	}

	/// <summary>
	/// The only property in this group whose E108 result is not { "N", "sar" }. It returns { "N",
	/// "fa" } under E108 and { "N", "ua,s" } otherwise.
	/// </summary>
	public string[] NuasSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2021 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E108_2022)
			{
				return new string[] { "N", "fa" };
			}
			else
			{
				return new string[] { "N", "ua,s" };
			}
		}
		set
		{
			nuasSign = value;
			RaisePropertyChanged("NuasSign");
		}
	}

	/// <summary>
	/// Falls back to the uppercase "TENSION". TensionCompareReport derives from TensionLabel, not
	/// from this property.
	/// </summary>
	public string Tension
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(tension))
			{
				return tension;
			}
			return "TENSION";
		}
		set
		{
			if (value != tension)
			{
				tension = value;
			}

			RaisePropertyChanged("Tension");
		}
	}

	/// <summary>
	/// Uppercase fallback "SHEAR", independent of Shear1 and ShearLabel.
	/// </summary>
	public string Shear
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(shear))
			{
				return shear;
			}
			return "SHEAR";
		}
		set
		{
			if (value != shear)
			{
				shear = value;
			}

			RaisePropertyChanged("Shear");
		}
	}

	/// <summary>
	/// InteractionCompareReport reads this property, so this fallback "INTERACTION" appears there
	/// as "Interaction".
	/// </summary>
	public string Interaction
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(interaction))
			{
				return interaction;
			}
			return "INTERACTION";
		}
		set
		{
			if (value != interaction)
			{
				interaction = value;
			}
			

			RaisePropertyChanged("Interaction");
		}
	}


    /// <summary>
    /// Read-only. It lowercases TensionLabel, title-cases the result with the current culture's
    /// TextInfo, and caches it in tensionCompareReport. Lowercasing first matters because
    /// ToTitleCase leaves all-uppercase words unchanged: "STEEL FAILURE" becomes "steel failure"
    /// and then "Steel Failure", whereas without ToLower it would stay "STEEL FAILURE". With the
    /// default label "Tension" the result is "Tension".
    /// </summary>
    public string TensionCompareReport
    {
        get
        {
            if(TensionLabel != null)
            {
                tensionCompareReport = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(TensionLabel.ToLower());
            }
            
            // There is no setter and no notification for this value. Bound views show a changed
            // TensionLabel here only when they read this property again.
            return tensionCompareReport;
        }
    }

    /// <summary>
    /// Same title-casing as TensionCompareReport, but taken from Interaction: the default
    /// "INTERACTION" becomes "interaction" and then "Interaction". Casing follows
    /// CultureInfo.CurrentCulture, so the same input can give different results under cultures with
    /// special casing rules.
    /// </summary>
    public string InteractionCompareReport
    {
        get
        {
            if (Interaction != null)
            {
                interactionCompareReport = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Interaction.ToLower());
            }
            return interactionCompareReport;
        }
    }



    /// <summary>
    /// Column caption with fallback "Utilization".
    /// </summary>
    public string Utilization
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(utilization))
            {
                return utilization;
            }
            return "Utilization";
        }
        set
        {
            if (value != utilization)
            {
                utilization = value;
            }
            RaisePropertyChanged("Utilization");
        }
    }

    /// <summary>
    /// Source text for TensionCompareReport. Its setter only notifies "TensionLabel", not the
    /// derived report property.
    /// </summary>
    public string TensionLabel
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(tensionLabel))
            {
                return tensionLabel;
            }
            return "Tension";
        }
        set
        {
            if (value != tensionLabel)
            {
                tensionLabel = value;
            }
            RaisePropertyChanged("TensionLabel");
        }
    }

    /// <summary>
    /// Mixed-case fallback "Shear", unlike the uppercase default of Shear.
    /// </summary>
    public string ShearLabel
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(shearLabel))
            {
                return shearLabel;
            }
            return "Shear";
        }
        set
        {
            if (value != shearLabel)
            {
                shearLabel = value;
            }
            RaisePropertyChanged("ShearLabel");
        }
    }

	/// <summary>
	/// Caption for a load combination, defaulting to "Combination".
	/// </summary>
	public string Combination
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(combination))
			{
				return combination;
			}
			return "Combination";
		}
		set
		{
			if (value != combination)
			{
				combination = value;
			}
			RaisePropertyChanged("Combination");
		}
	}


    /// <summary>
    /// Falls back to "Design Proof".
    /// </summary>
    public string DesignProof
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(designProof))
			{
				return designProof;
			}
			return "Design Proof";
		}
		set
		{
			if (value != designProof)
			{
				designProof = value;
			}
			RaisePropertyChanged("DesignProof");
		}
	}

	/// <summary>
	/// Falls back to "Steel Strength". SteelStrengthW below is the lever-arm variant with its own
	/// field.
	/// </summary>
	public string SteelStrength
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(steelStrength))
			{
				return steelStrength;
			}
			return "Steel Strength";
		}
		set
		{
			if (value != steelStrength)
			{
				steelStrength = value;
			}

			RaisePropertyChanged("SteelStrength");
		}
	}

	/// <summary>
	/// Short name "Crushing". CrushingStrength further down is separate.
	/// </summary>
	public string Crushing
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(crushing))
			{
				return crushing;
			}
			return "Crushing";
		}
		set
		{
			if (value != crushing)
			{
				crushing = value;
			}

			RaisePropertyChanged("Crushing");
		}
	}

	/// <summary>
	/// Falls back to "Anchorage"; AnchorageStrength is the separate longer label.
	/// </summary>
	public string Anchorage
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(anchorage))
			{
				return anchorage;
			}
			return "Anchorage";
		}
		set
		{
			if (value != anchorage)
			{
				anchorage = value;
			}
			RaisePropertyChanged("Anchorage");
		}
	}

	public string AnchorageStrength
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(anchorageStrength))
			{
				return anchorageStrength;
			}
			return "Anchorage Strength";
		}
		set
		{
			if (value != anchorageStrength)
			{
				anchorageStrength = value;
			}
			RaisePropertyChanged("AnchorageStrength");
		}
	}

	/// <summary>
	/// Independent of Ledger, with default "Ledger Strength".
	/// </summary>
	public string LedgerStrength
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(ledgerStrength))
			{
				return ledgerStrength;
			}
			return "Ledger Strength";
		}
		set
		{
			if (value != ledgerStrength)
			{
				ledgerStrength = value;
			}
			RaisePropertyChanged("LedgerStrength");
		}
	}

	/// <summary>
	/// Caption for a case identifier, defaulting to "Case Id".
	/// </summary>
	public string CaseId
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(caseId))
			{
				return caseId;
			}
			return "Case Id";
		}
		set
		{
			if (value != caseId)
			{
				caseId = value;
			}
			RaisePropertyChanged("CaseId");
		}
	}


	/// <summary>
	/// The fallback is the literal text "SigmaExp", identical to the property name.
	/// </summary>
	public string SigmaExp
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(sigmaExp))
			{
				return sigmaExp;
			}
			return "SigmaExp";
		}
		set
		{
			if (value != sigmaExp)
			{
				sigmaExp = value;
			}

			RaisePropertyChanged("SigmaExp");
		}
	}

	/// <summary>
	/// The default includes the "(w/ Lever Arm)" suffix with no space before the parenthesis.
	/// </summary>
	public string SteelStrengthW
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(steelStrengthW))
			{
				return steelStrengthW;
			}
			return "Steel Strength(w/ Lever Arm)";
		}
		set
		{
			if (value != steelStrengthW)
			{
				steelStrengthW = value;
			}
			RaisePropertyChanged("SteelStrengthW");
		}
	}

	/// <summary>
	/// Falls back to "Concrete Breakout Strength".
	/// </summary>
	public string ConcreteBreakoutStrength
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(concreteBreakoutStrength))
			{
				return concreteBreakoutStrength;
			}
			return "Concrete Breakout Strength";
		}
		set
		{
			if (value != concreteBreakoutStrength)
			{
				concreteBreakoutStrength = value;
			}
			RaisePropertyChanged("ConcreteBreakoutStrength");
		}
	}

	/// <summary>
	/// Uses pryoutStrength, not the _pryout field behind Pryout.
	/// </summary>
	public string PryoutStrength
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(pryoutStrength))
			{
				return pryoutStrength;
			}
			return "Pryout Strength";
		}
		set
		{
			if (value != pryoutStrength)
			{
				pryoutStrength = value;
			}
			RaisePropertyChanged("PryoutStrength");
		}
	}

	/// <summary>
	/// Falls back to "Crushing Strength".
	/// </summary>
	public string CrushingStrength
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(crushingStrength))
			{
				return crushingStrength;
			}
			return "Crushing Strength";
		}
		set
		{
			if (value != crushingStrength)
			{
				crushingStrength = value;
			}
			RaisePropertyChanged("CrushingStrength");
		}
	}

	/// <summary>
	/// The default is the single Greek capital letter "Ψ", so the display font must contain that
	/// glyph.
	/// </summary>
	public string PSICLabel
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(pSICLabel))
			{
				return pSICLabel;
			}
			return "Ψ";
		}
		set
		{
			if (value != pSICLabel)
			{
				pSICLabel = value;
			}
			RaisePropertyChanged("PSICLabel");
		}
	}

	/// <summary>
	/// Falls back to "Pullout Strength".
	/// </summary>
	public string PulloutStrength
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(pulloutStrength))
			{
				return pulloutStrength;
			}
			return "Pullout Strength";
		}
		set
		{
			if (value != pulloutStrength)
			{
				pulloutStrength = value;
			}
			RaisePropertyChanged("PulloutStrength");
		}
	}

	/// <summary>
	/// Falls back to "Bond Strength", separate from the short Bond label.
	/// </summary>
	public string BondStrength
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(bondStrength))
			{
				return bondStrength;
			}
			return "Bond Strength";
		}
		set
		{
			if (value != bondStrength)
			{
				bondStrength = value;
			}
			RaisePropertyChanged("BondStrength");
		}
	}

	/// <summary>
	/// The property name and default differ: SplitCEN falls back to "Concrete Splitting".
	/// </summary>
	public string SplitCEN
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(splitCEN))
			{
				return splitCEN;
			}
			return "Concrete Splitting";
		}
		set
		{
			if (value != splitCEN)
			{
				splitCEN = value;
			}
			RaisePropertyChanged("SplitCEN");
		}
	}

	/// <summary>
	/// The default keeps the hyphen in "Side-Face".
	/// </summary>
	public string SideFaceBlowoutStrength
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(sideFaceBlowoutStrength))
			{
				return sideFaceBlowoutStrength;
			}
			return "Side-Face Blowout Strength";
		}
		set
		{
			if (value != sideFaceBlowoutStrength)
			{
				sideFaceBlowoutStrength = value;
			}
			RaisePropertyChanged("SideFaceBlowoutStrength");
		}
	}

	#region sign

	/// <summary>
	/// E397 group: a fresh array when the current design method is E397_2018 or E397_2022,
	/// otherwise two empty strings. Unlike the E108 group, methods that do not match get blank
	/// parts rather than an alternative symbol.
	/// </summary>
	public string[] NedSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "N", "ed" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			nedSign = value;
			RaisePropertyChanged("NedSign");
		}
	}

	/// <summary>
	/// Returns { "V", "ed" } under E397, blanks otherwise.
	/// </summary>
	public string[] VedSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "V", "ed" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			vedSign = value;
			RaisePropertyChanged("VedSign");
		}
	}

	/// <summary>
	/// Returns { "N", "Rd,s" } under E397.
	/// </summary>
	public string[] NrdSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "N", "Rd,s" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			nedSign = value;
			RaisePropertyChanged("NrdSign");
		}
	}

	/// <summary>
	/// Returns { "N", "Rd,sp" } under E397.
	/// </summary>
	public string[] NrdSpSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "N", "Rd,sp" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			nrdspSign = value;
			RaisePropertyChanged("NrdSpSign");
		}
	}

	/// <summary>
	/// Under E397 it returns three parts, { "M", "0", "Rk,s" }, but the fallback still has only
	/// two. Code that reads index 2 must check Length first, or a non-E397 method will cause an
	/// IndexOutOfRangeException.
	/// </summary>
	public string[] Mrks0Sign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "M", "0", "Rk,s" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			nedSign = value;
			RaisePropertyChanged("Mrks0Sign");
		}
	}

	/// <summary>
	/// Two parts under E397, { "M", "Rk,s" }, so both branches have length 2.
	/// </summary>
	public string[] MrksSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "M", "Rk,s" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			nedSign = value;
			RaisePropertyChanged("MrksSign");
		}
	}

	/// <summary>
	/// Returns { "V", "Rd,s" } under E397.
	/// </summary>
	public string[] VrdSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "V", "Rd,s" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			vrdSign = value;
			RaisePropertyChanged("VrdSign");
		}
	}

	/// <summary>
	/// Returns { "N", "Rk,s" } under E397.
	/// </summary>
	public string[] NrkfSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "N", "Rk,s" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			nrkfSign = value;
			RaisePropertyChanged("NrkfSign");
		}
	}

	/// <summary>
	/// Returns { "N", "Rk,sp" } under E397.
	/// </summary>
	public string[] NrkfSpSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "N", "Rk,sp" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			nrkfSpSign = value;
			RaisePropertyChanged("NrkfSpSign");
		}
	}

	/// <summary>
	/// Returns { "V", "Rk,s" } under E397.
	/// </summary>
	public string[] VrkfSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "V", "Rk,s" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			vrkfSign = value;
			RaisePropertyChanged("VrkfSign");
		}
	}

	/// <summary>
	/// Three parts under E397, { "N", "0", "Rk,c" }, against a two-element blank fallback, the same
	/// length mismatch as Mrks0Sign.
	/// </summary>
	public string[] NRK0Sign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "N", "0", "Rk,c" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			nrk0Sign = value;
			RaisePropertyChanged("NRK0Sign");
		}
	}

	/// <summary>
	/// Three parts, { "N", "0", "Rk,sp" }, under E397; two blanks otherwise.
	/// </summary>
	public string[] NRK0SpSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "N", "0", "Rk,sp" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			nrk0SpSign = value;
			RaisePropertyChanged("NRK0SpSign");
		}
	}

	/// <summary>
	/// Three parts, { "V", "0", "Rk,s" }, under E397; two blanks otherwise.
	/// </summary>
	public string[] VRK0Sign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "V", "0", "Rk,s" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			vrk0Sign = value;
			RaisePropertyChanged("VRK0Sign");
		}
	}

	/// <summary>
	/// Returns { "h", "ef" } under E397.
	/// </summary>
	public string[] HefSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "h", "ef" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			hefSign = value;
			RaisePropertyChanged("HefSign");
		}
	}

	/// <summary>
	/// Two parts under E397, { "A", "c,N" }. The comma belongs inside the second string.
	/// </summary>
	public string[] AreaActSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "A", "c,N" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			nedSign = value;
			RaisePropertyChanged("AreaActSign");
		}
	}

	/// <summary>
	/// Three parts under E397, { "A", "0", "c,N" }, so AreaActSign and AreaRefSign differ in length
	/// under E397.
	/// </summary>
	public string[] AreaRefSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "A", "0", "c,N" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			nedSign = value;
			RaisePropertyChanged("AreaRefSign");
		}
	}

	/// <summary>
	/// The first element is the Greek "γ", the same in all three Gamma properties; only the second
	/// part varies.
	/// </summary>
	public string[] GammaSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "γ", "Ms" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			gammaSign = value;
			RaisePropertyChanged("GammaSign");
		}
	}

	/// <summary>
	/// Second element "Msp" under E397.
	/// </summary>
	public string[] GammaSpSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "γ", "Msp" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			gammaSpSign = value;
			RaisePropertyChanged("GammaSpSign");
		}
	}

	/// <summary>
	/// Second element "Mc" under E397; blanks otherwise, like every property in this group.
	/// </summary>
	public string[] GammaNBRSign
	{
		get
		{
			if (Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2018 || Shared.Globals.Default.CurrentDesignMethodValue == (int)Shared.Enums.DesignMethod.E397_2022)
			{
				return new string[] { "γ", "Mc" };
			}
			return new string[] { string.Empty, string.Empty };
		}
		set
		{
			gammaNBRSign = value;
			RaisePropertyChanged("GammaNBRSign");
		}
	}

	#endregion
}
