/*
 * Converts the rectangular slab's plate, anchor and hole length values after a unit switch, and
 * reports validation errors through INotifyDataErrorInfo using the _PropertyErrors dictionary. The
 * conversion reads each value from the slab business object singleton or from Globals.Default and
 * passes it through DynamicUnitsConversions.Conversion3D as a length. It then writes the result
 * back over the original field, and logs any failure instead of throwing. Each read of HasErrors
 * also pushes an error flag to Globals before it returns its own answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Media.Media3D;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using System.ComponentModel;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DevExpress.Mvvm.Native;
using DevExpress.XtraPrinting.Native;
using SevenZip;
using DevExpress.Mvvm.POCO;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab;
using static BusinessObjects.QuantityAttribute;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Geometric.RectangularSlab
{
    public partial class userControlRectangularslabGeometricViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo, IuserControlRectangularslabGeometricViewModel
    {
        #region "Methods"
        /// <summary>
        /// Values are overwritten in place rather than copied into new objects. The plate grid size
        /// is read only from the business object, and the converted number is stored in both the
        /// business object and Globals so the two stay equal.
        /// </summary>
        private void ConvertAnchorAndPlateDataByUnitSwitch()
        {
            try
            {
                DynamicUnitsConversions dynamicUnitCoversion = new DynamicUnitsConversions();

                double convertedAnchorBoltData = Convert.ToDouble(dynamicUnitCoversion.Conversion3D(BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.bGridSize.ToString(), QuantityType.Length));
                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.plateData.bGridSize = System.Convert.ToDouble(convertedAnchorBoltData);
                Globals.Default.PlateAndAnchorData.plateData.bGridSize = System.Convert.ToDouble(convertedAnchorBoltData);

                // Hole data is optional. The business object's hole grid size is converted only
                // when its holeData exists, and Globals' copy is set only when Globals' holeData
                // also exists.
                if (BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData != null)
                {
                    double convertedHolesData = Convert.ToDouble(dynamicUnitCoversion.Conversion3D(BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.bGridSize.ToString(), QuantityType.Length));
                    BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.PlateAndAnchorData.holeData.bGridSize = System.Convert.ToDouble(convertedHolesData);
                    if (Globals.Default.PlateAndAnchorData.holeData != null)
                        Globals.Default.PlateAndAnchorData.holeData.bGridSize = System.Convert.ToDouble(convertedHolesData);
                }

                // Radius, spacings and eccentricities are read from and written to Globals only.
                // This method leaves the business object's matching hole fields unchanged.
                if (Globals.Default.PlateAndAnchorData.holeData != null)
                {
                    double convertedRadiusHoleData = Convert.ToDouble(dynamicUnitCoversion.Conversion3D(Globals.Default.PlateAndAnchorData.holeData.nRadius.ToString(), QuantityType.Length));
                    Globals.Default.PlateAndAnchorData.holeData.nRadius = System.Convert.ToDouble(convertedRadiusHoleData);

                    double convertedYSpacingHoleData = Convert.ToDouble(dynamicUnitCoversion.Conversion3D(Globals.Default.PlateAndAnchorData.holeData.nYSpacing.ToString(), QuantityType.Length));
                    Globals.Default.PlateAndAnchorData.holeData.nYSpacing = System.Convert.ToDouble(convertedYSpacingHoleData);

                    double convertedXSpacingHoleData = Convert.ToDouble(dynamicUnitCoversion.Conversion3D(Globals.Default.PlateAndAnchorData.holeData.nXSpacing.ToString(), QuantityType.Length));
                    Globals.Default.PlateAndAnchorData.holeData.nXSpacing = System.Convert.ToDouble(convertedXSpacingHoleData);

                    double convertedEccentricForXHoleData = Convert.ToDouble(dynamicUnitCoversion.Conversion3D(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX.ToString(), QuantityType.Length));
                    Globals.Default.PlateAndAnchorData.holeData.dEccentricInX = System.Convert.ToDouble(convertedEccentricForXHoleData);

                    double convertedEccentricForYHoleData = Convert.ToDouble(dynamicUnitCoversion.Conversion3D(Globals.Default.PlateAndAnchorData.holeData.dEccentricInY.ToString(), QuantityType.Length));
                    Globals.Default.PlateAndAnchorData.holeData.dEccentricInY = System.Convert.ToDouble(convertedEccentricForYHoleData);

                }

                // Plate-level radius and side length are likewise converted on Globals only.
                // Unlike hole data, plateData is used here without a null check.
                double convertedRadiusData = Convert.ToDouble(dynamicUnitCoversion.Conversion3D(Globals.Default.PlateAndAnchorData.Radius.ToString(), QuantityType.Length));
                Globals.Default.PlateAndAnchorData.Radius = System.Convert.ToDouble(convertedRadiusData);

                double convertedPlateSideLengthData = Convert.ToDouble(dynamicUnitCoversion.Conversion3D(Globals.Default.PlateAndAnchorData.plateData.bSideLength.ToString(), QuantityType.Length));
                Globals.Default.PlateAndAnchorData.plateData.bSideLength = System.Convert.ToDouble(convertedPlateSideLengthData);
            }
            catch (Exception ex)
            {
                // If any step throws, the remaining conversions are skipped and the earlier ones
                // stay applied, so some fields can be left in the old unit.
                Logger.ErrorAsync("Error in function ConvertAnchorAndPlateDataByUnitSwitch(): ", ex);
            }
        }
        private void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising the event a no-op when nothing is
            // subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion // Methods

        #region "INotifyDataErrorInfo"

        /// <summary>
        /// Method is called when the UI is trying to update a property in the view model.
        /// </summary>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            //Returns any property errors present for the property.
            //If they don't exist, then return null.
            if (this._PropertyErrors.ContainsKey(propertyName))
            {
                // Returns the stored list itself, which may be empty.
                return (_PropertyErrors[propertyName]);
            }
            else
            {
                // Properties with no key in the dictionary get null rather than an empty sequence.
                return (null);
            }
        }



        /// <summary>
        /// Return if any errors exists for any property of the viewModel.
        /// </summary>

        public bool HasErrors
        {
            get
            {
                //Check if any property errors exist. If they do, we have an error.
                bool errorsPresent = ErrorsPresent();
                // The two checks differ. Globals is told about errors only when some list is
                // non-empty, but the return value is true as soon as any list is non-null.
                // Example: one key mapped to an empty list sends false to Globals, yet HasErrors
                // returns true.
                Globals.OnErrorsAndWarningsChanged(DesignConditionTypes.UseControl, errorsPresent);
                return PropertyErrorsPresent();

            }
        }

        /// <summary>
        /// Stops at the first non-null list with at least one entry. An empty dictionary, or one
        /// holding only null or empty lists, gives false.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool errorsPresent = false;
            foreach (List<string> errorList in _PropertyErrors.Values)
            {
                //If we have a non null list of errors and if the list has at least 1 property error
                if ((errorList != null) && (errorList.Count > 0))
                {
                    errorsPresent = true;
                    break;
                }
            }
            return errorsPresent;
        }

        /// <summary>
        /// A key counts as an error as soon as its list is non-null, even when that list is empty.
        /// Clearing a property's errors for this check therefore needs the key removed or its list
        /// set to null.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool errorsPresent = false;
            foreach (string propertyName in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[propertyName] != null)
                {
                    //If we have a non null list of errors, we have an error.
                    errorsPresent = true;
                    break;
                }
            }
            return errorsPresent;
        }
        #endregion //INotifyDataErrorInfo
    }
}
