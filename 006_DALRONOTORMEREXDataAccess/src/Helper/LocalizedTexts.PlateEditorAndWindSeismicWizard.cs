/*
 * Holds display texts for plate-layout editing, anchor patterns, a load wizard, wind and seismic
 * loading, progress messages and load labels, each one a property of the shared LocalizedTexts
 * partial class. Every getter returns its backing field when that holds usable text and otherwise
 * falls back to a hard-coded English literal, so a caller always gets something to show before any
 * translation is assigned. String getters test with string.IsNullOrWhiteSpace, while array getters
 * test for zero length. Setters store the new value and then call RaisePropertyChanged with the
 * property's own name for INotifyPropertyChanged listeners. No property reads another, so they can
 * be set in any order.
 */
using Newtonsoft.Json;
using System;
using System.Linq;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Returns nodeYCoord, or "Y-Coord" when that field is null, empty or only whitespace; for
        /// example a stored "   " yields "Y-Coord", while a stored "Y" is returned as is.
        /// </summary>
        public string NodeYCoord
        {
            get
            {
                // IsNullOrWhiteSpace treats a translation that was never set and one set to blanks
                // alike, so assigning "" later does not blank the label but brings back the
                // English fallback.
                if (!string.IsNullOrWhiteSpace(nodeYCoord))
                    return nodeYCoord;
                else
                    return "Y-Coord";
            }
            // Setter shape shared by most string properties here: the field is written only when
            // the value differs under ordinal string comparison, but RaisePropertyChanged sits
            // outside the comparison and runs on every assignment, including one that repeats the
            // current text.
            set
            {


                // For strings, != compares contents, not references, so two separately built
                // strings with the same characters count as equal and the write is skipped.
                if (value != nodeYCoord)
                {
                    nodeYCoord = value;
                }

                // The literal must equal the property name exactly; listeners match on this
                // string, so renaming the property without changing the literal leaves them
                // waiting for a name that is never raised.
                RaisePropertyChanged("NodeYCoord");
            }

        }

        /// <summary>
        /// Falls back to "Slot"; assigning "Slot" while slot already holds "Slot" skips the write
        /// yet still raises the notification.
        /// </summary>
        public string Slot
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(slot))
                    return slot;
                else
                    return "Slot";
            }
            set
            {


                if (value != slot)
                {
                    slot = value;
                }

                RaisePropertyChanged("Slot");
            }

        }

        /// <summary>
        /// Has its own field, separate from CancelLoadWizard, PopupCancelButton and Cancel, so each
        /// cancel text can carry a different translation even though three of them default to
        /// "CANCEL".
        /// </summary>
        public string CancelPlateLayout
        {
            get
            {
                // Only cancelPlateLayout is read here; a translation assigned to any other cancel
                // property does not reach this one.
                if (!string.IsNullOrWhiteSpace(cancelPlateLayout))
                    return cancelPlateLayout;
                else
                    return "CANCEL";
            }
            set
            {


                if (value != cancelPlateLayout)
                {
                    cancelPlateLayout = value;
                }

                RaisePropertyChanged("CancelPlateLayout");
            }

        }

        /// <summary>
        /// Uppercase fallback "SAVE"; a stored value is returned exactly as assigned, so the casing
        /// of a translation depends on whoever sets it.
        /// </summary>
        public string SavePlateLayout
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(savePlateLayout))
                    return savePlateLayout;
                else
                    return "SAVE";
            }
            set
            {


                if (value != savePlateLayout)
                {
                    savePlateLayout = value;
                }

                RaisePropertyChanged("SavePlateLayout");
            }

        }

        /// <summary>
        /// Mixed-case fallback "Add Node", unlike the uppercase fallbacks of neighbouring
        /// properties such as Grid and Node.
        /// </summary>
        public string AddNode
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(addNode))
                    return addNode;
                else
                    return "Add Node";
            }
            // Assigning null stores null, after which the getter returns "Add Node" again because
            // IsNullOrWhiteSpace is true for null.
            set
            {


                if (value != addNode)
                {
                    addNode = value;
                }

                RaisePropertyChanged("AddNode");
            }

        }

        /// <summary>
        /// Returns grid when it has non-blank text, else "GRID".
        /// </summary>
        public string Grid
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(grid))
                    return grid;
                else
                    return "GRID";
            }
            set
            {


                if (value != grid)
                {
                    grid = value;
                }

                RaisePropertyChanged("Grid");
            }

        }

        /// <summary>
        /// Circle and Circular read different fields and default to different words, "CIRCLE" and
        /// "CIRCULAR", so setting one leaves the other untouched.
        /// </summary>
        public string Circle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(circle))
                    return circle;
                else
                    return "CIRCLE";
            }
            set
            {


                if (value != circle)
                {
                    circle = value;
                }

                RaisePropertyChanged("Circle");
            }

        }

        /// <summary>
        /// The backing field is deleteall in all lower case while the notification name is
        /// "DeleteAll"; listeners match the property name, not the field.
        /// </summary>
        public string DeleteAll
        {
            get
            {
                // Fallback "DELETE ALL" contains a space that the property name lacks.
                if (!string.IsNullOrWhiteSpace(deleteall))
                    return deleteall;
                else
                    return "DELETE ALL";
            }
            set
            {


                if (value != deleteall)
                {
                    deleteall = value;
                }

                RaisePropertyChanged("DeleteAll");
            }

        }

        /// <summary>
        /// Fallback "NODE" differs from AddNode's "Add Node"; the two properties read separate
        /// fields.
        /// </summary>
        public string Node
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(node))
                    return node;
                else
                    return "NODE";
            }
            set
            {


                if (value != node)
                {
                    node = value;
                }

                RaisePropertyChanged("Node");
            }

        }

        /// <summary>
        /// Returns move when non-blank, else "MOVE".
        /// </summary>
        public string Move
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(move))
                    return move;
                else
                    return "MOVE";
            }
            set
            {


                if (value != move)
                {
                    move = value;
                }

                RaisePropertyChanged("Move");
            }

        }

        /// <summary>
        /// Fallback "ZOOM FIT" has a space the property name lacks, so the name cannot be turned
        /// into the label by changing case alone.
        /// </summary>
        public string ZoomFit
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(zoomFit))
                    return zoomFit;
                else
                    return "ZOOM FIT";
            }
            set
            {


                if (value != zoomFit)
                {
                    zoomFit = value;
                }

                RaisePropertyChanged("ZoomFit");
            }

        }

        /// <summary>
        /// Returns polygon when non-blank, else "POLYGON".
        /// </summary>
        public string Polygon
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(polygon))
                    return polygon;
                else
                    return "POLYGON";
            }
            set
            {


                if (value != polygon)
                {
                    polygon = value;
                }

                RaisePropertyChanged("Polygon");
            }

        }

        /// <summary>
        /// Fallback "CIRCULAR" is distinct from Circle's "CIRCLE".
        /// </summary>
        public string Circular
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(circular))
                    return circular;
                else
                    return "CIRCULAR";
            }
            set
            {


                if (value != circular)
                {
                    circular = value;
                }

                RaisePropertyChanged("Circular");
            }

        }

        /// <summary>
        /// Array-valued label: the getter checks Length instead of IsNullOrWhiteSpace, so a stored
        /// array of two empty strings is returned unchanged, while only a zero-length array yields
        /// the fallback pair "Spectral Acceleration, S" and "DS".
        /// </summary>
        public string[] SpectralAcceleration
        {
            get
            {
                // A new fallback array is built on every call, so a caller that edits the returned
                // pair cannot change what later calls see; when spectralAcceleration is non-empty
                // the stored array itself is returned, and edits to it change the stored value.
                if (spectralAcceleration.Length == 0)
                    return new string[] { "Spectral Acceleration, S", "DS" };
                else
                    return spectralAcceleration;
            }
            // Array setters assign and notify with no equality check, so every assignment, even of
            // the array already held, raises the notification.
            set
            {
                spectralAcceleration = value;
                RaisePropertyChanged("SpectralAcceleration");
            }
        }

        /// <summary>
        /// Falls back to the pair "Wind F" and "H"; WindFV starts with the same "Wind F" and
        /// differs only in the second element.
        /// </summary>
        public string[] WindFH
        {
            get
            {
                // A one-element windFH is returned as is, not padded to the two elements of the
                // fallback.
                if (windFH.Length == 0)
                    return new string[] { "Wind F", "H" };
                else
                    return windFH;
            }
            set
            {
                windFH = value;
                RaisePropertyChanged("WindFH");
            }
        }

        /// <summary>
        /// Falls back to the pair "Wind P" and "H"; the first element matches WindPV's fallback and
        /// the second matches WindFH's.
        /// </summary>
        public string[] WindPH
        {
            get
            {
                if (windPH.Length == 0)
                    return new string[] { "Wind P", "H" };
                else
                    return windPH;
            }
            set
            {
                // The array is stored by reference, so later changes the caller makes to the array
                // it passed in show up through this getter.
                windPH = value;
                RaisePropertyChanged("WindPH");
            }
        }
        /// <summary>
        /// Falls back to "Wind F" and "V" when windFV has zero length.
        /// </summary>
        public string[] WindFV
        {
            get
            {
                if (windFV.Length == 0)
                    return new string[] { "Wind F", "V" };
                else
                    return windFV;
            }
            set
            {
                windFV = value;
                RaisePropertyChanged("WindFV");
            }
        }

        /// <summary>
        /// Falls back to "Wind P" and "V" when windPV has zero length; any non-empty array,
        /// whatever its contents, is returned unchanged.
        /// </summary>
        public string[] WindPV
        {
            get
            {
                if (windPV.Length == 0)
                    return new string[] { "Wind P", "V" };
                else
                    return windPV;
            }
            set
            {
                windPV = value;
                RaisePropertyChanged("WindPV");
            }
        }
        /// <summary>
        /// Falls back to "Seismic F" and "H"; SeismicFV differs only in the second element.
        /// </summary>
        public string[] SeismicFH
        {
            get
            {
                if (seismicFH.Length == 0)
                    return new string[] { "Seismic F", "H" };
                else
                    return seismicFH;
            }
            set
            {
                seismicFH = value;
                RaisePropertyChanged("SeismicFH");
            }
        }

        /// <summary>
        /// Falls back to "Seismic ACC" and "H"; SeismicACCV shares the first element.
        /// </summary>
        public string[] SeismicACCH
        {
            get
            {
                if (seismicACCH.Length == 0)
                    return new string[] { "Seismic ACC", "H" };
                else
                    return seismicACCH;
            }
            set
            {
                seismicACCH = value;
                RaisePropertyChanged("SeismicACCH");
            }
        }

        /// <summary>
        /// Falls back to "Seismic ACC" and "V" when seismicACCV has zero length.
        /// </summary>
        public string[] SeismicACCV
        {
            get
            {
                if (seismicACCV.Length == 0)
                    return new string[] { "Seismic ACC", "V" };
                else
                    return seismicACCV;
            }
            set
            {
                seismicACCV = value;
                RaisePropertyChanged("SeismicACCV");
            }
        }
        /// <summary>
        /// Falls back to "Seismic F" and "V"; like the other array properties, a fresh fallback
        /// array comes back on each call while the field is empty.
        /// </summary>
        public string[] SeismicFV
        {
            get
            {
                if (seismicFV.Length == 0)
                    return new string[] { "Seismic F", "V" };
                else
                    return seismicFV;
            }
            set
            {
                seismicFV = value;
                RaisePropertyChanged("SeismicFV");
            }
        }

        /// <summary>
        /// Returns responseFactor when non-blank, else "Response Factor".
        /// </summary>
        public string ResponseFactor
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(responseFactor))
                    return responseFactor;
                else
                    return "Response Factor";
            }
            // Unlike the comparing setters, this one writes responseFactor unconditionally before
            // notifying; the visible result matches, since writing an equal string leaves the same
            // text in place.
            set
            {
                responseFactor = value;
                RaisePropertyChanged("ResponseFactor");
            }
        }

        /// <summary>
        /// Returns importanceFactor when non-blank, else "Importance Factor"; its setter writes
        /// without comparing, like ResponseFactor's.
        /// </summary>
        public string ImportanceFactor
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(importanceFactor))
                    return importanceFactor;
                else
                    return "Importance Factor";
            }
            set
            {
                importanceFactor = value;
                RaisePropertyChanged("ImportanceFactor");
            }
        }

        /// <summary>
        /// Returns amplificationFactor when non-blank, else "Amplification Factor"; a
        /// whitespace-only value is still stored by the setter but hidden by the getter.
        /// </summary>
        public string AmplificationFactor
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(amplificationFactor))
                    return amplificationFactor;
                else
                    return "Amplification Factor";
            }
            set
            {
                amplificationFactor = value;
                RaisePropertyChanged("AmplificationFactor");
            }
        }

        /// <summary>
        /// Returns overstrengthFactor when non-blank, else "Overstrength Factor"; the setter always
        /// writes and notifies.
        /// </summary>
        public string OverstrengthFactor
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(overstrengthFactor))
                    return overstrengthFactor;
                else
                    return "Overstrength Factor";
            }
            set
            {
                overstrengthFactor = value;
                RaisePropertyChanged("OverstrengthFactor");
            }
        }

        /// <summary>
        /// Fallback ends in three periods; each of the loading and progress texts from here to
        /// GeneratingReport ends the same way, so a translation without them will show no trailing
        /// dots.
        /// </summary>
        public string LoadingProjectinformation
        {
            get
            {
                // The field name keeps the lower-case "information" of the property name, and so
                // does the notification literal.
                if (!string.IsNullOrWhiteSpace(loadingProjectinformation))
                    return loadingProjectinformation;
                else
                    return "Loading Project information...";
            }
            set
            {


                if (value != loadingProjectinformation)
                {
                    loadingProjectinformation = value;
                }

                RaisePropertyChanged("LoadingProjectinformation");
            }

        }

        /// <summary>
        /// Returns loadingDesignConditions when non-blank, else "Loading Design Conditions...".
        /// </summary>
        public string LoadingDesignConditions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadingDesignConditions))
                    return loadingDesignConditions;
                else
                    return "Loading Design Conditions...";
            }
            set
            {


                if (value != loadingDesignConditions)
                {
                    loadingDesignConditions = value;
                }

                RaisePropertyChanged("LoadingDesignConditions");
            }

        }

        /// <summary>
        /// Returns loadingAnchors when non-blank, else "Loading Anchors...".
        /// </summary>
        public string LoadingAnchors
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadingAnchors))
                    return loadingAnchors;
                else
                    return "Loading Anchors...";
            }
            set
            {


                if (value != loadingAnchors)
                {
                    loadingAnchors = value;
                }

                RaisePropertyChanged("LoadingAnchors");
            }

        }

        /// <summary>
        /// Returns loadingResults when non-blank, else "Loading Results...".
        /// </summary>
        public string LoadingResults
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadingResults))
                    return loadingResults;
                else
                    return "Loading Results...";
            }
            set
            {


                if (value != loadingResults)
                {
                    loadingResults = value;
                }

                RaisePropertyChanged("LoadingResults");
            }

        }

        /// <summary>
        /// Returns loadingModel when non-blank, else "Loading Model...".
        /// </summary>
        public string LoadingModel
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadingModel))
                    return loadingModel;
                else
                    return "Loading Model...";
            }
            set
            {


                if (value != loadingModel)
                {
                    loadingModel = value;
                }

                RaisePropertyChanged("LoadingModel");
            }

        }

        /// <summary>
        /// Property and field both write "up" in lower case; the notification literal "Finishingup"
        /// has to keep that spelling to match.
        /// </summary>
        public string Finishingup
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(finishingup))
                    return finishingup;
                else
                    return "Finishing up...";
            }
            set
            {


                if (value != finishingup)
                {
                    finishingup = value;
                }

                RaisePropertyChanged("Finishingup");
            }

        }

        /// <summary>
        /// Returns generatingReport when non-blank, else "Generating Report...".
        /// </summary>
        public string GeneratingReport
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(generatingReport))
                    return generatingReport;
                else
                    return "Generating Report...";
            }
            set
            {


                if (value != generatingReport)
                {
                    generatingReport = value;
                }

                RaisePropertyChanged("GeneratingReport");
            }

        }

        /// <summary>
        /// The property name is all capitals while the backing field is equipmentLoading; the
        /// notification string follows the property name.
        /// </summary>
        public string EQUIPMENTLOADING
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentLoading))
                    return equipmentLoading;
                else
                    return "EQUIPMENT LOADING";
            }
            set
            {


                if (value != equipmentLoading)
                {
                    equipmentLoading = value;
                }

                RaisePropertyChanged("EQUIPMENTLOADING");
            }

        }

        /// <summary>
        /// Field calculateWindLoading backs the all-capitals property; fallback "CALCULATE WIND
        /// LOADING" adds spaces between the words.
        /// </summary>
        public string CALCULATEWINDLOADING
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calculateWindLoading))
                    return calculateWindLoading;
                else
                    return "CALCULATE WIND LOADING";
            }
            set
            {


                if (value != calculateWindLoading)
                {
                    calculateWindLoading = value;
                }

                RaisePropertyChanged("CALCULATEWINDLOADING");
            }

        }

        /// <summary>
        /// Returns activate when non-blank, else "Activate".
        /// </summary>
        public string Activate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(activate))
                    return activate;
                else
                    return "Activate";
            }
            set
            {


                if (value != activate)
                {
                    activate = value;
                }

                RaisePropertyChanged("Activate");
            }

        }

        /// <summary>
        /// Field windConditions backs this all-capitals property; fallback "WIND CONDITIONS".
        /// </summary>
        public string WINDCONDITIONS
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(windConditions))
                    return windConditions;
                else
                    return "WIND CONDITIONS";
            }
            set
            {


                if (value != windConditions)
                {
                    windConditions = value;
                }

                RaisePropertyChanged("WINDCONDITIONS");
            }

        }

        /// <summary>
        /// Returns exposureClass when non-blank, else "Exposure Class".
        /// </summary>
        public string ExposureClass
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(exposureClass))
                    return exposureClass;
                else
                    return "Exposure Class";
            }
            set
            {


                if (value != exposureClass)
                {
                    exposureClass = value;
                }

                RaisePropertyChanged("ExposureClass");
            }

        }

        /// <summary>
        /// Returns windVelocity when non-blank, else "Wind Velocity".
        /// </summary>
        public string WindVelocity
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(windVelocity))
                    return windVelocity;
                else
                    return "Wind Velocity";
            }
            set
            {


                if (value != windVelocity)
                {
                    windVelocity = value;
                }

                RaisePropertyChanged("WindVelocity");
            }

        }

        /// <summary>
        /// The fallback begins with a space that is part of the returned text, so code comparing
        /// the result against "Equipment Surface" without the space would not match it.
        /// </summary>
        public string EquipmentSurface
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(equipmentSurface))
                    return equipmentSurface;
                else
                    return " Equipment Surface";
            }
            set
            {


                if (value != equipmentSurface)
                {
                    equipmentSurface = value;
                }

                RaisePropertyChanged("EquipmentSurface");
            }

        }

        /// <summary>
        /// Fallback " WIND DIRECTIONALITY" also keeps a leading space; a translation stored in
        /// windDirectionality is returned without any added spacing.
        /// </summary>
        public string WINDDIRECTIONALITY
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(windDirectionality))
                    return windDirectionality;
                else
                    return " WIND DIRECTIONALITY";
            }
            set
            {


                if (value != windDirectionality)
                {
                    windDirectionality = value;
                }

                RaisePropertyChanged("WINDDIRECTIONALITY");
            }

        }

        /// <summary>
        /// Uppercase fallback "GROUND ELEVATION"; GroundElevationLabel has its own field and a
        /// mixed-case fallback, so the two can be translated independently.
        /// </summary>
        public string GroundElevation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(groundElevation))
                    return groundElevation;
                else
                    return "GROUND ELEVATION";
            }
            set
            {


                if (value != groundElevation)
                {
                    groundElevation = value;
                }

                RaisePropertyChanged("GroundElevation");
            }

        }

        /// <summary>
        /// Returns groundElevationFactor when non-blank, else "Ground Elevation Factor".
        /// </summary>
        public string GroundElevationFactor
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(groundElevationFactor))
                    return groundElevationFactor;
                else
                    return "Ground Elevation Factor";
            }
            set
            {


                if (value != groundElevationFactor)
                {
                    groundElevationFactor = value;
                }

                RaisePropertyChanged("GroundElevationFactor");
            }

        }

        /// <summary>
        /// Returns groundElevationLabel when non-blank, else "Ground Elevation"; setting
        /// GroundElevation does not affect it.
        /// </summary>
        public string GroundElevationLabel
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(groundElevationLabel))
                    return groundElevationLabel;
                else
                    return "Ground Elevation";
            }
            set
            {


                if (value != groundElevationLabel)
                {
                    groundElevationLabel = value;
                }

                RaisePropertyChanged("GroundElevationLabel");
            }

        }

        /// <summary>
        /// Returns consider when non-blank, else "Consider"; ConsiderTopography is a separate text
        /// with its own field.
        /// </summary>
        public string Consider
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(consider))
                    return consider;
                else
                    return "Consider";
            }
            set
            {


                if (value != consider)
                {
                    consider = value;
                }

                RaisePropertyChanged("Consider");
            }

        }

        /// <summary>
        /// Fallback " kd" is lower case with one leading space, while the property name is
        /// capitalised with no space.
        /// </summary>
        public string Kd
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(kd))
                    return kd;
                else
                    return " kd";
            }
            set
            {


                if (value != kd)
                {
                    kd = value;
                }

                RaisePropertyChanged("Kd");
            }

        }

        /// <summary>
        /// Field topography backs this all-capitals property; fallback "TOPOGRAPHY".
        /// </summary>
        public string TOPOGRAPHY
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(topography))
                    return topography;
                else
                    return "TOPOGRAPHY";
            }
            set
            {


                if (value != topography)
                {
                    topography = value;
                }

                RaisePropertyChanged("TOPOGRAPHY");
            }

        }

        /// <summary>
        /// Returns considerTopography when non-blank, else "Consider Topography".
        /// </summary>
        public string ConsiderTopography
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(considerTopography))
                    return considerTopography;
                else
                    return "Consider Topography";
            }
            set
            {


                if (value != considerTopography)
                {
                    considerTopography = value;
                }

                RaisePropertyChanged("ConsiderTopography");
            }

        }

        /// <summary>
        /// Fallback "kzt" is lower case with no leading space, unlike Kd's " kd".
        /// </summary>
        public string Kzt
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(kzt))
                    return kzt;
                else
                    return "kzt";
            }
            set
            {


                if (value != kzt)
                {
                    kzt = value;
                }

                RaisePropertyChanged("Kzt");
            }

        }

        /// <summary>
        /// Fallback "  Lh" has two leading spaces, which are returned along with the letters.
        /// </summary>
        public string Lh
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(lh))
                    return lh;
                else
                    return "  Lh";
            }
            set
            {


                if (value != lh)
                {
                    lh = value;
                }

                RaisePropertyChanged("Lh");
            }

        }

        /// <summary>
        /// Fallback "  Distance" has two leading spaces, as does Lh's.
        /// </summary>
        public string Distance
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(distance))
                    return distance;
                else
                    return "  Distance";
            }
            set
            {


                if (value != distance)
                {
                    distance = value;
                }

                RaisePropertyChanged("Distance");
            }

        }

        /// <summary>
        /// Fallback "  GUST FACTORS" has two leading spaces; the field is gustFactors while the
        /// notification name is the all-capitals property name.
        /// </summary>
        public string GUSTFACTORS
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(gustFactors))
                    return gustFactors;
                else
                    return "  GUST FACTORS";
            }
            set
            {


                if (value != gustFactors)
                {
                    gustFactors = value;
                }

                RaisePropertyChanged("GUSTFACTORS");
            }

        }

        /// <summary>
        /// Fallback " CALCULATE SEISMIC LOADING" keeps one leading space, unlike
        /// CALCULATEWINDLOADING's fallback.
        /// </summary>
        public string CALCULATESEISMICLOADING
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calculateSeismicLoading))
                    return calculateSeismicLoading;
                else
                    return " CALCULATE SEISMIC LOADING";
            }
            set
            {


                if (value != calculateSeismicLoading)
                {
                    calculateSeismicLoading = value;
                }

                RaisePropertyChanged("CALCULATESEISMICLOADING");
            }

        }

        /// <summary>
        /// Fallback " SEISMIC CONDITIONS" keeps one leading space, unlike WINDCONDITIONS's
        /// fallback.
        /// </summary>
        public string SEISMICCONDITIONS
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(seismicConditions))
                    return seismicConditions;
                else
                    return " SEISMIC CONDITIONS";
            }
            set
            {


                if (value != seismicConditions)
                {
                    seismicConditions = value;
                }

                RaisePropertyChanged("SEISMICCONDITIONS");
            }

        }

        /// <summary>
        /// Returns g when non-blank, else the lower-case "g"; the property name is upper case while
        /// its fallback is not.
        /// </summary>
        public string G
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(g))
                    return g;
                else
                    return "g";
            }
            set
            {


                if (value != g)
                {
                    g = value;
                }

                RaisePropertyChanged("G");
            }

        }

        /// <summary>
        /// Field resultantForces backs this all-capitals property; fallback "RESULTANT FORCES".
        /// </summary>
        public string RESULTANTFORCES
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(resultantForces))
                    return resultantForces;
                else
                    return "RESULTANT FORCES";
            }
            set
            {


                if (value != resultantForces)
                {
                    resultantForces = value;
                }

                RaisePropertyChanged("RESULTANTFORCES");
            }

        }

        /// <summary>
        /// Returns angleIncrement when non-blank, else "Angle Increment".
        /// </summary>
        public string AngleIncrement
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(angleIncrement))
                    return angleIncrement;
                else
                    return "Angle Increment";
            }
            set
            {


                if (value != angleIncrement)
                {
                    angleIncrement = value;
                }

                RaisePropertyChanged("AngleIncrement");
            }

        }

        /// <summary>
        /// Calcinacc and CalcinaccLabel read separate fields; their fallback sentences differ only
        /// in the edition number after "ASCE 7-", so each must be translated on its own.
        /// </summary>
        public string Calcinacc
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calcinacc))
                    return calcinacc;
                else
                    return "Calculations in accordance with ASCE 7-10";
            }
            set
            {


                if (value != calcinacc)
                {
                    calcinacc = value;
                }

                RaisePropertyChanged("Calcinacc");
            }

        }

        /// <summary>
        /// Returns calcinaccLabel when non-blank, else the sentence ending in "7-16"; a value set
        /// on Calcinacc does not appear here.
        /// </summary>
        public string CalcinaccLabel
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calcinaccLabel))
                    return calcinaccLabel;
                else
                    return "Calculations in accordance with ASCE 7-16";
            }
            set
            {


                if (value != calcinaccLabel)
                {
                    calcinaccLabel = value;
                }

                RaisePropertyChanged("CalcinaccLabel");
            }

        }

        /// <summary>
        /// Mixed-case fallback "Update"; UpdateLoadWizard is a separate uppercase text with its own
        /// field.
        /// </summary>
        public string Update
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(update))
                    return update;
                else
                    return "Update";
            }
            set
            {


                if (value != update)
                {
                    update = value;
                }

                RaisePropertyChanged("Update");
            }

        }

        /// <summary>
        /// Mixed-case fallback "Apply"; ApplyLoadWizard defaults to "APPLY" from a different field.
        /// </summary>
        public string Apply
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(apply))
                    return apply;
                else
                    return "Apply";
            }
            set
            {


                if (value != apply)
                {
                    apply = value;
                }

                RaisePropertyChanged("Apply");
            }

        }

        /// <summary>
        /// Mixed-case fallback "Cancel", the only cancel text here that does not default to
        /// "CANCEL".
        /// </summary>
        public string Cancel
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cancel))
                    return cancel;
                else
                    return "Cancel";
            }
            set
            {


                if (value != cancel)
                {
                    cancel = value;
                }

                RaisePropertyChanged("Cancel");
            }

        }

        /// <summary>
        /// Fallback "ENTER COMPONENT LOADS" contains the word LOADS, which the property name does
        /// not.
        /// </summary>
        public string EnterComponents
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(enterComponents))
                    return enterComponents;
                else
                    return "ENTER COMPONENT LOADS";
            }
            // Same compare-then-notify shape as the setters above, without the blank lines.
            set
            {
                if (value != enterComponents)
                {
                    enterComponents = value;
                }

                RaisePropertyChanged("EnterComponents");
            }
        }

        /// <summary>
        /// Returns cancelLoadWizard when non-blank, else "CANCEL".
        /// </summary>
        public string CancelLoadWizard
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cancelLoadWizard))
                    return cancelLoadWizard;
                else
                    return "CANCEL";
            }
            set
            {
                if (value != cancelLoadWizard)
                {
                    cancelLoadWizard = value;
                }

                RaisePropertyChanged("CancelLoadWizard");
            }
        }

        /// <summary>
        /// Returns updateLoadWizard when non-blank, else "UPDATE".
        /// </summary>
        public string UpdateLoadWizard
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(updateLoadWizard))
                    return updateLoadWizard;
                else
                    return "UPDATE";
            }
            set
            {
                if (value != updateLoadWizard)
                {
                    updateLoadWizard = value;
                }

                RaisePropertyChanged("UpdateLoadWizard");
            }
        }

        /// <summary>
        /// Returns applyLoadWizard when non-blank, else "APPLY".
        /// </summary>
        public string ApplyLoadWizard
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(applyLoadWizard))
                    return applyLoadWizard;
                else
                    return "APPLY";
            }
            set
            {
                if (value != applyLoadWizard)
                {
                    applyLoadWizard = value;
                }

                RaisePropertyChanged("ApplyLoadWizard");
            }
        }

        /// <summary>
        /// Fallback "Load Combination: " ends with a colon and a space, so text appended directly
        /// after it comes out separated; a translation without that ending would run into what
        /// follows.
        /// </summary>
        public string LoadCombinationLoadWizard
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadCombinationLoadWizard))
                    return loadCombinationLoadWizard;
                else
                    return "Load Combination: ";
            }
            set
            {
                if (value != loadCombinationLoadWizard)
                {
                    loadCombinationLoadWizard = value;
                }

                RaisePropertyChanged("LoadCombinationLoadWizard");
            }
        }

        /// <summary>
        /// Returns componentLoads when non-blank, else "Component Loads".
        /// </summary>
        public string ComponentLoads
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(componentLoads))
                    return componentLoads;
                else
                    return "Component Loads";
            }
            set
            {
                if (value != componentLoads)
                {
                    componentLoads = value;
                }

                RaisePropertyChanged("ComponentLoads");
            }
        }

        /// <summary>
        /// Returns eccentricity when non-blank, else "Eccentricity".
        /// </summary>
        public string Eccentricity
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(eccentricity))
                    return eccentricity;
                else
                    return "Eccentricity";
            }
            set
            {


                if (value != eccentricity)
                {
                    eccentricity = value;
                }

                RaisePropertyChanged("Eccentricity");
            }
        }

        /// <summary>
        /// Fallback ends with a carriage return and line feed, so anything appended after it starts
        /// on a new line; a stored value of only "\r\n" counts as whitespace and also yields this
        /// fallback.
        /// </summary>
        public string HelpEccentricityXPosition
        {
            get
            {
                // The fallback literal is split so the closing semicolon sits on its own line; the
                // returned text is a single string.
                if (!string.IsNullOrWhiteSpace(helpEccentricityXPosition))
                    return helpEccentricityXPosition;
                else
                    return "The Eccentricity position X \r\n"
;
            }
            set
            {


                if (value != helpEccentricityXPosition)
                {
                    helpEccentricityXPosition = value;
                }

                RaisePropertyChanged("HelpEccentricityXPosition");
            }
        }

        /// <summary>
        /// Same as HelpEccentricityXPosition but naming Y; the trailing "\r\n" is part of this
        /// fallback too.
        /// </summary>
        public string HelpEccentricityYPosition
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(helpEccentricityYPosition))
                    return helpEccentricityYPosition;
                else
                    return "The Eccentricity position Y \r\n"
;
            }
            set
            {


                if (value != helpEccentricityYPosition)
                {
                    helpEccentricityYPosition = value;
                }

                RaisePropertyChanged("HelpEccentricityYPosition");
            }
        }

        /// <summary>
        /// Returns popupAnchorCount when non-blank, else "Anchor Count".
        /// </summary>
        public string PopupAnchorCount
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(popupAnchorCount))
                    return popupAnchorCount;
                else
                    return "Anchor Count";
            }
            set
            {
                if (value != popupAnchorCount)
                {
                    popupAnchorCount = value;
                }

                RaisePropertyChanged("PopupAnchorCount");
            }
        }

        /// <summary>
        /// Returns popupPatternRadius when non-blank, else "Pattern Radius".
        /// </summary>
        public string PopupPatternRadius
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(popupPatternRadius))
                    return popupPatternRadius;
                else
                    return "Pattern Radius";
            }
            set
            {
                if (value != popupPatternRadius)
                {
                    popupPatternRadius = value;
                }

                RaisePropertyChanged("PopupPatternRadius");
            }
        }

        /// <summary>
        /// Shares the fallback "Pattern Eccentricity X" with PopupGridPatternX, but the two read
        /// separate fields, so setting one leaves the other at its own value.
        /// </summary>
        public string PopupPatternX
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(popupPatternX))
                    return popupPatternX;
                else
                    return "Pattern Eccentricity X";
            }
            set
            {
                if (value != popupPatternX)
                {
                    popupPatternX = value;
                }

                RaisePropertyChanged("PopupPatternX");
            }
        }

        /// <summary>
        /// Shares the fallback "Pattern Eccentricity Y" with PopupGridPatternY; fields
        /// popupPatternY and popupGridPatternY are independent.
        /// </summary>
        public string PopupPatternY
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(popupPatternY))
                    return popupPatternY;
                else
                    return "Pattern Eccentricity Y";
            }
            set
            {
                if (value != popupPatternY)
                {
                    popupPatternY = value;
                }

                RaisePropertyChanged("PopupPatternY");
            }
        }

        /// <summary>
        /// Returns popupGenerateButton when non-blank, else "GENERATE".
        /// </summary>
        public string PopupGenerateButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(popupGenerateButton))
                    return popupGenerateButton;
                else
                    return "GENERATE";
            }
            set
            {
                if (value != popupGenerateButton)
                {
                    popupGenerateButton = value;
                }

                RaisePropertyChanged("PopupGenerateButton");
            }
        }

        /// <summary>
        /// One of three cancel texts defaulting to "CANCEL", each backed by its own field.
        /// </summary>
        public string PopupCancelButton
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(popupCancelButton))
                    return popupCancelButton;
                else
                    return "CANCEL";
            }
            set
            {
                if (value != popupCancelButton)
                {
                    popupCancelButton = value;
                }

                RaisePropertyChanged("PopupCancelButton");
            }
        }

        /// <summary>
        /// Returns popupGridPatternX when non-blank, else "Pattern Eccentricity X".
        /// </summary>
        public string PopupGridPatternX
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(popupGridPatternX))
                    return popupGridPatternX;
                else
                    return "Pattern Eccentricity X";
            }
            set
            {
                if (value != popupGridPatternX)
                {
                    popupGridPatternX = value;
                }

                RaisePropertyChanged("PopupGridPatternX");
            }
        }

        /// <summary>
        /// Returns popupGridPatternY when non-blank, else "Pattern Eccentricity Y".
        /// </summary>
        public string PopupGridPatternY
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(popupGridPatternY))
                    return popupGridPatternY;
                else
                    return "Pattern Eccentricity Y";
            }
            set
            {
                if (value != popupGridPatternY)
                {
                    popupGridPatternY = value;
                }

                RaisePropertyChanged("PopupGridPatternY");
            }
        }

        /// <summary>
        /// Returns popupExcludeCorners when non-blank, else "Exclude Corners".
        /// </summary>
        public string PopupExcludeCorners
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(popupExcludeCorners))
                    return popupExcludeCorners;
                else
                    return "Exclude Corners";
            }
            set
            {
                if (value != popupExcludeCorners)
                {
                    popupExcludeCorners = value;
                }

                RaisePropertyChanged("PopupExcludeCorners");
            }
        }

        /// <summary>
        /// Returns popupShellPattern when non-blank, else "Shell Pattern".
        /// </summary>
        public string PopupShellPattern
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(popupShellPattern))
                    return popupShellPattern;
                else
                    return "Shell Pattern";
            }
            set
            {
                if (value != popupShellPattern)
                {
                    popupShellPattern = value;
                }

                RaisePropertyChanged("PopupShellPattern");
            }
        }

        /// <summary>
        /// Backing field loadcombinationdefinition is all lower case; the notification uses the
        /// property's mixed-case name.
        /// </summary>
        public string LoadCombinationDefinition
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadcombinationdefinition))
                    return loadcombinationdefinition;
                else
                    return "Load Combination Definition";
            }
            set
            {


                if (value != loadcombinationdefinition)
                {
                    loadcombinationdefinition = value;
                }

                RaisePropertyChanged("LoadCombinationDefinition");
            }

        }

        /// <summary>
        /// Returns selected when non-blank, else "Selected".
        /// </summary>
        public string Selected
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selected))
                    return selected;
                else
                    return "Selected";
            }
            set
            {


                if (value != selected)
                {
                    selected = value;
                }

                RaisePropertyChanged("Selected");
            }

        }

        /// <summary>
        /// Uses LINQ's Count() instead of Length; for an array it gives the same number, and it is
        /// the reason System.Linq is imported. A zero-count nuz yields the pair "N" and "uz".
        /// </summary>
        public string[] Nuz
        {
            get
            {
                if (nuz.Count() == 0)
                    return new string[] { "N", "uz" };
                else
                    return nuz;
            }
            // Stores the array by reference and notifies with no comparison, as the other array
            // setters except Ω0's do.
            set
            {
                nuz = value;
                RaisePropertyChanged("Nuz");
            }
        }

        /// <summary>
        /// Falls back to "V" and "ux" when vux counts zero elements.
        /// </summary>
        public string[] Vux
        {
            get
            {
                if (vux.Count() == 0)
                    return new string[] { "V", "ux" };
                else
                    return vux;
            }
            set
            {
                vux = value;
                RaisePropertyChanged("Vux");
            }
        }

        /// <summary>
        /// Falls back to "V" and "uy"; shares its first element with Vux's fallback.
        /// </summary>
        public string[] Vuy
        {
            get
            {
                if (vuy.Count() == 0)
                    return new string[] { "V", "uy" };
                else
                    return vuy;
            }
            set
            {
                vuy = value;
                RaisePropertyChanged("Vuy");
            }
        }

        /// <summary>
        /// Falls back to "M" and "uz" when muz counts zero elements.
        /// </summary>
        public string[] Muz
        {
            get
            {
                if (muz.Count() == 0)
                    return new string[] { "M", "uz" };
                else
                    return muz;
            }
            set
            {
                muz = value;
                RaisePropertyChanged("Muz");
            }
        }

        /// <summary>
        /// Falls back to "M" and "ux"; a non-empty mux is returned as the stored array itself.
        /// </summary>
        public string[] Mux
        {
            get
            {
                if (mux.Count() == 0)
                    return new string[] { "M", "ux" };
                else
                    return mux;
            }
            set
            {
                mux = value;
                RaisePropertyChanged("Mux");
            }
        }

        /// <summary>
        /// Falls back to "M" and "uy" when muy counts zero elements.
        /// </summary>
        public string[] Muy
        {
            get
            {
                if (muy.Count() == 0)
                    return new string[] { "M", "uy" };
                else
                    return muy;
            }
            set
            {
                muy = value;
                RaisePropertyChanged("Muy");
            }
        }

        /// <summary>
        /// Fallback is the property name itself, "LXC", so with nothing assigned the text shown
        /// equals the name.
        /// </summary>
        public string LXC
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(lxc))
                    return lxc;
                else
                    return "LXC";
            }
            set
            {


                if (value != lxc)
                {
                    lxc = value;
                }

                RaisePropertyChanged("LXC");
            }

        }

        /// <summary>
        /// D, F, T, L, H, C, Lr, C7, S, W, E, R and ID below all follow this shape: each fallback
        /// is its own property name as a literal, with the same case.
        /// </summary>
        public string D
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(d))
                    return d;
                else
                    return "D";
            }
            set
            {


                if (value != d)
                {
                    d = value;
                }

                RaisePropertyChanged("D");
            }

        }


        /// <summary>
        /// Returns f when non-blank, else "F".
        /// </summary>
        public string F
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(f))
                    return f;
                else
                    return "F";
            }
            set
            {


                if (value != f)
                {
                    f = value;
                }

                RaisePropertyChanged("F");
            }

        }


        /// <summary>
        /// Returns t when non-blank, else "T".
        /// </summary>
        public string T
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(t))
                    return t;
                else
                    return "T";
            }
            set
            {


                if (value != t)
                {
                    t = value;
                }

                RaisePropertyChanged("T");
            }

        }


        /// <summary>
        /// Returns l when non-blank, else "L".
        /// </summary>
        public string L
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(l))
                    return l;
                else
                    return "L";
            }
            set
            {


                if (value != l)
                {
                    l = value;
                }

                RaisePropertyChanged("L");
            }

        }


        /// <summary>
        /// Returns h when non-blank, else "H".
        /// </summary>
        public string H
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(h))
                    return h;
                else
                    return "H";
            }
            set
            {


                if (value != h)
                {
                    h = value;
                }

                RaisePropertyChanged("H");
            }

        }

        /// <summary>
        /// Returns c when non-blank, else "C".
        /// </summary>
        public string C
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(c))
                    return c;
                else
                    return "C";
            }
            set
            {


                if (value != c)
                {
                    c = value;
                }

                RaisePropertyChanged("C");
            }

        }

        /// <summary>
        /// Returns lr when non-blank, else "Lr".
        /// </summary>
        public string Lr
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(lr))
                    return lr;
                else
                    return "Lr";
            }
            set
            {


                if (value != lr)
                {
                    lr = value;
                }

                RaisePropertyChanged("Lr");
            }

        }


        /// <summary>
        /// Returns c7 when non-blank, else "C7".
        /// </summary>
        public string C7
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(c7))
                    return c7;
                else
                    return "C7";
            }
            set
            {


                if (value != c7)
                {
                    c7 = value;
                }

                RaisePropertyChanged("C7");
            }

        }


        /// <summary>
        /// Returns s when non-blank, else "S".
        /// </summary>
        public string S
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(s))
                    return s;
                else
                    return "S";
            }
            set
            {


                if (value != s)
                {
                    s = value;
                }

                RaisePropertyChanged("S");
            }

        }

        /// <summary>
        /// Returns w when non-blank, else "W".
        /// </summary>
        public string W
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(w))
                    return w;
                else
                    return "W";
            }
            set
            {


                if (value != w)
                {
                    w = value;
                }

                RaisePropertyChanged("W");
            }

        }

        /// <summary>
        /// Returns e when non-blank, else "E".
        /// </summary>
        public string E
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(e))
                    return e;
                else
                    return "E";
            }
            set
            {


                if (value != e)
                {
                    e = value;
                }

                RaisePropertyChanged("E");
            }

        }

        /// <summary>
        /// Returns r when non-blank, else "R".
        /// </summary>
        public string R
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(r))
                    return r;
                else
                    return "R";
            }
            set
            {


                if (value != r)
                {
                    r = value;
                }

                RaisePropertyChanged("R");
            }

        }


        /// <summary>
        /// Returns id when non-blank, else "ID"; assigning "   " stores the blanks but the getter
        /// still returns "ID".
        /// </summary>
        public string ID
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(id))
                    return id;
                else
                    return "ID";
            }
            set
            {


                if (value != id)
                {
                    id = value;
                }

                RaisePropertyChanged("ID");
            }

        }


        /// <summary>
        /// Backing field is Ω01 while the notification name is "Ω0", matching the property rather
        /// than the field; the fallback pair is "Ω" and "0=", with the equals sign inside the
        /// second element.
        /// </summary>
        public string[] Ω0
        {
            get
            {
                if (Ω01.Length == 0)
                    return new string[] { "Ω", "0=" };
                else
                    return Ω01;
            }
            // The only array setter here that compares before writing; != on arrays compares
            // references, so a fresh array holding the same two strings still replaces Ω01, and
            // notification follows either way.
            set
            {
                if (value != Ω01)
                {
                    Ω01 = value;
                }

                RaisePropertyChanged("Ω0");
            }
        }

        /// <summary>
        /// Falls back to "R" and "dRo=" when rdro has zero length; like Ω0, the second element
        /// carries a trailing equals sign.
        /// </summary>
        public string[] RdRo
        {
            get
            {
                if (rdro.Length == 0)
                    return new string[] { "R", "dRo=" };
                else
                    return rdro;
            }
            set
            {
                rdro = value;
                RaisePropertyChanged("RdRo");
            }
        }

        /// <summary>
        /// Falls back to "f" and "1=" when f1 is empty: a lower-case first element and an equals
        /// sign closing the second.
        /// </summary>
        public string[] F1
        {
            get
            {
                if (f1.Length == 0)
                    return new string[] { "f", "1=" };
                else
                    return f1;
            }
            set
            {
                f1 = value;
                RaisePropertyChanged("F1");
            }
        }
        /// <summary>
        /// Falls back to "f" and "2="; apart from the digit this matches F1's fallback, and the two
        /// read separate fields.
        /// </summary>
        public string[] F2
        {
            get
            {
                if (f2.Length == 0)
                    return new string[] { "f", "2=" };
                else
                    return f2;
            }
            set
            {
                f2 = value;
                RaisePropertyChanged("F2");
            }
        }
    }
}
