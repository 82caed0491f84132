/*
 * Caches one set of display texts for the application's current culture and hands it out through
 * the static LocalizedText property. The getter compares the culture it last built for with
 * Globals.Default.CurrentCulture. On a mismatch it builds a fresh instance under CreationLock,
 * whose constructor fills the backing fields through LoadLocalizedTextsFromDatabase, and then
 * announces the swap through the static GlobalPropertyChanged event. Most instance properties
 * return their loaded text, or a fixed English text when the loaded value is missing or blank.
 * Each setter stores its value and raises PropertyChanged under the property's own name, so views
 * bound to that name refresh.
 */
using System;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Core;
using System.ComponentModel;
using System.Dynamic;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// A static property has no instance to raise PropertyChanged on, so the notice goes
        /// through the type-level event instead, with typeof(LocalizedTexts) as the sender and the
        /// property name carried in the event arguments.
        /// </summary>
        public static void OnGlobalPropertyChanged(string propertyName)
        {
            GlobalPropertyChanged.Invoke(typeof(LocalizedTexts), new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Private, so code outside the class gets instances only through LocalizedText. The
        /// culture is passed in rather than read here, so an instance holds texts for the one
        /// culture it was built with, and a culture change replaces the instance instead of
        /// updating it.
        /// </summary>
        private LocalizedTexts(Cultures currentCulture)
        {
            // Fills the backing fields that the getters below read for the given culture. Any
            // field the load leaves null, empty or whitespace is what makes the matching getter
            // fall back to its English text.
            LoadLocalizedTextsFromDatabase(currentCulture);
        }

        /// <summary>
        /// Returns the shared instance for Globals.Default.CurrentCulture, building it on first use
        /// and again whenever the culture differs from the one recorded in currentCulture. Example:
        /// texts were built for culture A and the user switches to B; the next read sees B != A,
        /// loads a new instance for B and raises "LocalizedText", so anything bound to the static
        /// property can pick up the new object.
        /// </summary>
        static public LocalizedTexts LocalizedText
        {
            get
            {
                // Lock-free fast path: once an instance exists for the current culture, reads
                // return it without contending for CreationLock.
                if (loadLocalizedValues == null || currentCulture != Globals.Default.CurrentCulture)
                {
                    lock (CreationLock)
                    {
                        // The test is repeated inside the lock because another thread may have
                        // rebuilt the instance between the first check and taking CreationLock.
                        // Without this second test, two threads that both saw the old culture
                        // would each load from the database and raise the change event twice.
                        if (loadLocalizedValues == null || currentCulture != Globals.Default.CurrentCulture)
                        {
                            currentCulture = Globals.Default.CurrentCulture;
                            // This replaces the cached reference only. Code that kept the previous
                            // instance still holds the previous culture's texts and must read
                            // LocalizedText again to see the new ones.
                            loadLocalizedValues = new LocalizedTexts(Globals.Default.CurrentCulture);
                            // By the time this event fires, both currentCulture and
                            // loadLocalizedValues are already set. A handler that reads
                            // LocalizedText again therefore takes the cached path instead of
                            // starting another load.
                            OnGlobalPropertyChanged("LocalizedText");
                            return loadLocalizedValues;
                        }
                        else
                        {
                            // Reached when another thread finished the rebuild while this one was
                            // waiting for the lock; its instance is reused as is.
                            return loadLocalizedValues;
                        }
                    }
                }
                else
                {
                    return loadLocalizedValues;
                }
            }
        }


        #region testTexts

        string drillWarning = "drillWarning";

        /// <summary>
        /// Fallback rule used by most texts below: a stored value that is null, empty or
        /// whitespace-only counts as missing, and the getter returns the built-in English text
        /// instead. Example: if the load left profileInformation as "   ", this property returns
        /// "PROFILE INFORMATION".
        /// </summary>
        public string ProfileInformation { get { if (!string.IsNullOrWhiteSpace(profileInformation)) return profileInformation; else return "PROFILE INFORMATION"; }

            // Stores whatever it is given, including null or blank text, and leaves the getter's
            // fallback to cover the blank case. The name passed to RaisePropertyChanged is the
            // property name, not the field name, because that is the name bindings listen for.
            set { profileInformation = value; RaisePropertyChanged("ProfileInformation");
            } }

        /// <summary>
        /// StartDesign and StartButton are separate texts with separate fallbacks ("START DESIGN"
        /// and "START"), so translating one leaves the other unchanged.
        /// </summary>
        public string StartDesign { get { if (!string.IsNullOrWhiteSpace(startDesign)) return startDesign; else return "START DESIGN"; }
             set { startDesign = value; RaisePropertyChanged("StartDesign"); } }

        public string StartButton { get { if (!string.IsNullOrWhiteSpace(startButton)) return startButton; else return "START"; }
            set { startButton = value; RaisePropertyChanged("StartButton"); } } 

        /// <summary>
        /// No fallback here: the getter returns selectProjectFolder unchanged, so null, empty or
        /// whitespace text reaches the caller as it is.
        /// </summary>
        public string SelectProjectFolder { get { return selectProjectFolder; } set { selectProjectFolder = value; RaisePropertyChanged("SelectProjectFolder"); } }

        public string Dname { get { if (!string.IsNullOrWhiteSpace(dName)) return dName; else return "Name"; } set { dName = value; RaisePropertyChanged("Dname"); } }
        /// <summary>
        /// Guarded setter: the assignment is skipped when value equals the current field, but
        /// RaisePropertyChanged runs in both cases, so assigning the same name still notifies
        /// listeners. The comparison is case-sensitive string equality, so "untitled" against
        /// "Untitled" counts as a change. Setting "" stores "", and the getter then returns
        /// "Untitled".
        /// </summary>
        public string DesignName { get { if (!string.IsNullOrWhiteSpace(designName)) return designName; else return "Untitled"; } set { if (value != designName) { designName = value; } RaisePropertyChanged("DesignName"); } }
        /// <summary>
        /// These design-form labels use plain setters that assign unconditionally before notifying.
        /// Their title-case fallbacks come from the literal in each getter, not from the property
        /// name.
        /// </summary>
        public string DDate { get { if (!string.IsNullOrWhiteSpace(dDate)) return dDate; else return "Date"; } set { dDate = value; RaisePropertyChanged("DDate"); } }
        public string DMethod { get { if (!string.IsNullOrWhiteSpace(dMethod)) return dMethod; else return "Method"; } set { dMethod = value; RaisePropertyChanged("DMethod"); } }
        public string DUnits { get { if (!string.IsNullOrWhiteSpace(dUnits)) return dUnits; else return "Units"; } set { dUnits = value; RaisePropertyChanged("DUnits"); } }
        public string DType { get { if (!string.IsNullOrWhiteSpace(dType)) return dType; else return "Type"; } set { dType = value; RaisePropertyChanged("DType"); } }
        public string DPresets { get { if (!string.IsNullOrWhiteSpace(dPresets)) return dPresets; else return "Preset"; } set { dPresets = value; RaisePropertyChanged("DPresets"); } }
        public string DNotes { get { if (!string.IsNullOrWhiteSpace(dNotes)) return dNotes; else return "Notes"; } set { dNotes = value; RaisePropertyChanged("DNotes"); } }

        public string News { get { if (!string.IsNullOrWhiteSpace(news)) return news; else return "NEWS"; } set { news = value;  RaisePropertyChanged("News"); } } 
        /// <summary>
        /// Property and field names say projects while the fallback text reads "RECENT DESIGNS".
        /// The raised name must stay "RecentProjects" to match the property that bindings use.
        /// </summary>
        public string RecentProjects { get { if (!string.IsNullOrWhiteSpace(recentProjects)) return recentProjects; else return "RECENT DESIGNS"; }
            set { recentProjects = value;
                RaisePropertyChanged("RecentProjects"); } }

        public string Open { get { if (!string.IsNullOrWhiteSpace(open)) return open; else return "OPEN"; }
            set { open = value;
                RaisePropertyChanged("Open"); } }

        public string Browse { get { if (!string.IsNullOrWhiteSpace(browse)) return browse; else return "BROWSE"; }
             set { browse = value; RaisePropertyChanged("Browse"); } }

        public string LoadCondition { get { if (!string.IsNullOrWhiteSpace(loadCondition)) return loadCondition; else return "Load Condition"; }
            set { loadCondition = value;
                RaisePropertyChanged("LoadCondition"); } }

        /// <summary>
        /// Same as SelectProjectFolder, with no fallback: pleaseSelect is returned as stored, so a
        /// missing translation shows up as null or blank.
        /// </summary>
        public string PleaseSelect { get { return pleaseSelect; } set { pleaseSelect = value; RaisePropertyChanged("PleaseSelect"); } }

        /// <summary>
        /// Uses IsNullOrEmpty rather than IsNullOrWhiteSpace, so whitespace-only text counts as
        /// present here. A stored "  " is returned as "  ", whereas CastInPlaceReinforcedBar below
        /// would return "Cast In Place Reinforcement" for the same input.
        /// </summary>
        public string PostInstalledReinforcementBar { get { if (!string.IsNullOrEmpty(postInstalledReinforcementBar)) return postInstalledReinforcementBar; else return "Post Installed Reinforcement Bar"; } set { postInstalledReinforcementBar = value; RaisePropertyChanged("PostInstalledReinforcementBar"); } }

        public string CastInPlaceReinforcedBar { get { if (!string.IsNullOrWhiteSpace(castInPlaceReinforcedBar)) return castInPlaceReinforcedBar; else return "Cast In Place Reinforcement"; } set { castInPlaceReinforcedBar = value; RaisePropertyChanged("CastInPlaceReinforcedBar"); } }

        /// <summary>
        /// From here on, most setters use the compare-then-assign form. In the equal case,
        /// assigning would store an identical string anyway, so the end state matches the plain
        /// setters: the field equals value, and PropertyChanged is raised once per set.
        /// </summary>
        public string AboutTORMEREXHeading { get { if (!string.IsNullOrWhiteSpace(aboutTORMEREXHeading)) return aboutTORMEREXHeading; else return "ABOUT TORMEREX"; } set { if (value != aboutTORMEREXHeading) { aboutTORMEREXHeading = value; } RaisePropertyChanged("AboutTORMEREXHeading"); } }


        /// <summary>
        /// Layout and generator headings fall back to upper-case English. The string in each
        /// RaisePropertyChanged call must match its property name exactly, because a different name
        /// raises a change that no binding on this property receives.
        /// </summary>
        public string AnchorHoleLayoutHeading { get { if (!string.IsNullOrWhiteSpace(anchorHoleLayoutHeading)) return anchorHoleLayoutHeading; else return "ANCHOR HOLE LAYOUT"; } set { if (value != anchorHoleLayoutHeading) { anchorHoleLayoutHeading = value; } RaisePropertyChanged("AnchorHoleLayoutHeading"); } }
        public string BasePlateHeading { get { if (!string.IsNullOrWhiteSpace(basePlateHeading)) return basePlateHeading; else return "BASE PLATE LAYOUT"; } set { if (value != basePlateHeading) { basePlateHeading = value; } RaisePropertyChanged("BasePlateHeading"); } }
        public string AnchorFiltersHeading { get { if (!string.IsNullOrWhiteSpace(anchorFiltersHeading)) return anchorFiltersHeading; else return "ANCHOR FILTERS"; } set { if (value != anchorFiltersHeading) { anchorFiltersHeading = value; } RaisePropertyChanged("AnchorFiltersHeading"); } }
        public string CircularAnchorHeading { get { if (!string.IsNullOrWhiteSpace(circularAnchorHeading)) return circularAnchorHeading; else return "GENERATE CIRCULAR ANCHOR PATTERN"; } set { if (value != circularAnchorHeading) { circularAnchorHeading = value; } RaisePropertyChanged("CircularAnchorHeading"); } }
        public string CircularPlateHeading { get { if (!string.IsNullOrWhiteSpace(circularPlateHeading)) return circularPlateHeading; else return "GENERATE CIRCULAR PLATE"; } set { if (value != circularPlateHeading) { circularPlateHeading = value; } RaisePropertyChanged("CircularPlateHeading"); } }
        public string GridAnchorHeading { get { if (!string.IsNullOrWhiteSpace(gridAnchorHeading)) return gridAnchorHeading; else return "GENERATE GRID ANCHOR PATTERN"; } set { if (value != gridAnchorHeading) { gridAnchorHeading = value; } RaisePropertyChanged("GridAnchorHeading"); } }


        // calc

        public string CalculateForcesHeading { get { if (!string.IsNullOrWhiteSpace(calculateForcesHeading)) return calculateForcesHeading; else return "Calculate Forces - CBP"; } set { if (value != calculateForcesHeading) { calculateForcesHeading = value; } RaisePropertyChanged("CalculateForcesHeading");  } }
        /// <summary>
        /// WndPlateLayout falls back to the literal "Wnd Plate Layout", so the shown default keeps
        /// the abbreviation exactly as written in the getter.
        /// </summary>
        public string WndPlateLayout { get { if (!string.IsNullOrWhiteSpace(wndPlateLayout)) return wndPlateLayout; else return "Wnd Plate Layout"; } set { if (value != wndPlateLayout) { wndPlateLayout = value; } RaisePropertyChanged("WndPlateLayout"); } }
        public string LoadWizardHeading { get { if (!string.IsNullOrWhiteSpace(loadWizardHeading)) return loadWizardHeading; else return "LOAD WIZARD TOOL"; } set { if (value != loadWizardHeading) { loadWizardHeading = value; } RaisePropertyChanged("LoadWizardHeading"); } }
        public string PolygonPlateHeading { get { if (!string.IsNullOrWhiteSpace(polygonPlateHeading)) return polygonPlateHeading; else return "GENERATE REGULAR POLYGON PLATE"; } set { if (value != polygonPlateHeading) { polygonPlateHeading = value; } RaisePropertyChanged("PolygonPlateHeading"); } }
        public string RotateAnchorHeading { get { if (!string.IsNullOrWhiteSpace(rotateAnchorHeading)) return rotateAnchorHeading; else return "ROTATE ANCHOR PATTERN"; } set { if (value != rotateAnchorHeading) { rotateAnchorHeading = value; } RaisePropertyChanged("RotateAnchorHeading"); } }

        /// <summary>
        /// RotateAnchorPlateHeading is independent of RotateAnchorHeading above. Each has its own
        /// field, fallback and notification name.
        /// </summary>
        public string RotateAnchorPlateHeading { get { if (!string.IsNullOrWhiteSpace(rotateAnchorPlateHeading)) return rotateAnchorPlateHeading; else return "ROTATE ANCHOR PLATE"; } set { if (value != rotateAnchorPlateHeading) { rotateAnchorPlateHeading = value; } RaisePropertyChanged("RotateAnchorPlateHeading"); } }


        public string SettingsHeading { get { if (!string.IsNullOrWhiteSpace(settingsHeading)) return settingsHeading; else return "SETTINGS"; } set { if (value != settingsHeading) { settingsHeading = value; } RaisePropertyChanged("SettingsHeading"); } }
        public string UserProfileHeading { get { if (!string.IsNullOrWhiteSpace(userProfileHeading)) return userProfileHeading; else return "USER PROFILE"; } set { if (value != userProfileHeading) { userProfileHeading = value; } RaisePropertyChanged("UserProfileHeading"); } }

        public string PrintDesignHeading { get { if (!string.IsNullOrWhiteSpace(printDesignHeading)) return printDesignHeading; else return "PRINT DESIGN REPORT"; } set { if (value != printDesignHeading) { printDesignHeading = value; } RaisePropertyChanged("PrintDesignHeading"); } }
        public string ReportHeading { get { if (!string.IsNullOrWhiteSpace(reportHeading)) return reportHeading; else return "REPORT"; } set { if (value != reportHeading) { reportHeading = value; } RaisePropertyChanged("ReportHeading");  } }
        /// <summary>
        /// Reads and writes the field speciTexttHeading, while the notification uses the property
        /// name "SpeciTextHeading". Renaming the field means changing the getter's test, its
        /// return, the comparison and the assignment together.
        /// </summary>
        public string SpeciTextHeading { get { if (!string.IsNullOrWhiteSpace(speciTexttHeading)) return speciTexttHeading; else return "DRAWING SPECIFICATION"; } set { if (value != speciTexttHeading) { speciTexttHeading = value; } RaisePropertyChanged("SpeciTextHeading"); } }
        public string GeneralNotesHeading { get { if (!string.IsNullOrWhiteSpace(generalNotesHeading)) return generalNotesHeading; else return "GENERAL NOTES"; } set { if (value != generalNotesHeading) { generalNotesHeading = value; } RaisePropertyChanged("GeneralNotesHeading"); } }
        public string AnchorSpecificationHeading { get { if (!string.IsNullOrWhiteSpace(anchorSpecificationHeading)) return anchorSpecificationHeading; else return "ANCHOR SPECIFICATION"; } set { if (value != anchorSpecificationHeading) { anchorSpecificationHeading = value; } RaisePropertyChanged("AnchorSpecificationHeading"); } }

        /// <summary>
        /// Falls back to title-case "User Manual" while the headings around it are upper case. Each
        /// fallback is chosen per property, so changing the style of one leaves the others as they
        /// are.
        /// </summary>
        public string HelpPDFHeading { get { if (!string.IsNullOrWhiteSpace(helpPDFHeading)) return helpPDFHeading; else return "User Manual"; } set { if (value != helpPDFHeading) { helpPDFHeading = value; } RaisePropertyChanged("HelpPDFHeading"); } }

        public string CustomAnchorHeading { get { if (!string.IsNullOrWhiteSpace(customAnchorHeading)) return customAnchorHeading; else return "CUSTOM ANCHOR"; } set { if (value != customAnchorHeading) { customAnchorHeading = value; } RaisePropertyChanged("CustomAnchorHeading"); } }



        /// <summary>
        /// Calculation-input and report labels follow the same guarded pattern. Example: a
        /// whitespace-only basisWindSpeed gives "Basis Wind Speed", and setting it to "Base wind
        /// speed" stores that text and raises "BasisWindSpeed".
        /// </summary>
        public string BasisWindSpeed { get { if (!string.IsNullOrWhiteSpace(basisWindSpeed)) return basisWindSpeed; else return "Basis Wind Speed"; } set { if (value != basisWindSpeed) { basisWindSpeed = value; } RaisePropertyChanged("BasisWindSpeed"); } }
        public string Dimensions { get { if (!string.IsNullOrWhiteSpace(dimensions)) return dimensions; else return "Dimensions"; } set { if (value != dimensions) { dimensions = value; } RaisePropertyChanged("Dimensions"); } }
        public string CenterofGravity { get { if (!string.IsNullOrWhiteSpace(centerofgravity)) return centerofgravity; else return "Center of Gravity"; } set { if (value != centerofgravity) { centerofgravity = value; } RaisePropertyChanged("CenterofGravity"); } }
        public string Surface { get { if (!string.IsNullOrWhiteSpace(surface)) return surface; else return "Surface"; } set { if (value != surface) { surface = value; } RaisePropertyChanged("Surface"); } }
        public string Coefficients { get { if (!string.IsNullOrWhiteSpace(coefficients)) return coefficients; else return "Coefficients"; } set { if (value != coefficients) { coefficients = value; } RaisePropertyChanged("Coefficients"); } }
        public string Exposure { get { if (!string.IsNullOrWhiteSpace(exposure)) return exposure; else return "Exposure"; } set { if (value != exposure) { exposure = value; } RaisePropertyChanged("Exposure"); } }
        public string ComponentImportanceFactor { get { if (!string.IsNullOrWhiteSpace(componentImportanceFactor)) return componentImportanceFactor; else return "Component Importance Factor"; } set { if (value != componentImportanceFactor) { componentImportanceFactor = value; } RaisePropertyChanged("ComponentImportanceFactor"); } }
        public string ComponentAmplificationFactor { get { if (!string.IsNullOrWhiteSpace(componentAmplificationFactor)) return componentAmplificationFactor; else return "Component Amplification Factor"; } set { if (value != componentAmplificationFactor) { componentAmplificationFactor = value; } RaisePropertyChanged("ComponentAmplificationFactor"); } }
        public string ComponentOperatingWeight { get { if (!string.IsNullOrWhiteSpace(componentOperatingWeight)) return componentOperatingWeight; else return "Component Operating Weight"; } set { if (value != componentOperatingWeight) { componentOperatingWeight = value; } RaisePropertyChanged("ComponentOperatingWeight"); } }
        public string ComponentHeightinStructure { get { if (!string.IsNullOrWhiteSpace(componentHeightinStructure)) return componentHeightinStructure; else return "Component Height in Structure"; } set { if (value != componentHeightinStructure) { componentHeightinStructure = value; } RaisePropertyChanged("ComponentHeightinStructure"); } }
        public string Gust { get { if (!string.IsNullOrWhiteSpace(gust)) return gust; else return "Gust"; } set { if (value != gust) { gust = value; } RaisePropertyChanged("Gust"); } }
        /// <summary>
        /// The space before the parenthesis makes no difference; this is the same
        /// RaisePropertyChanged call, and the raised name matches the property.
        /// </summary>
        public string EquipmentInformation { get { if (!string.IsNullOrWhiteSpace(equipmentinformation)) return equipmentinformation; else return "Equipment Information"; } set { if (value != equipmentinformation) { equipmentinformation = value; } RaisePropertyChanged ("EquipmentInformation"); } }
        public string EffectFactor { get { if (!string.IsNullOrWhiteSpace(effectFactor)) return effectFactor; else return "Effect Factor"; } set { if (value != effectFactor) { effectFactor = value; } RaisePropertyChanged("EffectFactor"); } }
        public string FactoredShearLoads { get { if (!string.IsNullOrWhiteSpace(factoredShearLoads)) return factoredShearLoads; else return "Factored Shear Loads"; } set { if (value != factoredShearLoads) { factoredShearLoads = value; } RaisePropertyChanged("FactoredShearLoads"); } }
        public string FactoredTensionLoads { get { if (!string.IsNullOrWhiteSpace(factoredTensionLoads)) return factoredTensionLoads; else return "Factored Tension Loads"; } set { if (value != factoredTensionLoads) { factoredTensionLoads = value; } RaisePropertyChanged("FactoredTensionLoads"); } }
        /// <summary>
        /// The Reports suffix appears in the property and field names but not in the fallback text
        /// ("Equipment Loading"), so the name a binding uses differs from the label shown.
        /// </summary>
        public string EquipmentLoadingReports { get { if (!string.IsNullOrWhiteSpace(equipmentLoadingReports)) return equipmentLoadingReports; else return "Equipment Loading"; } set { if (value != equipmentLoadingReports) { equipmentLoadingReports = value; } RaisePropertyChanged("EquipmentLoadingReports"); } }
        public string HeightofTopographical { get { if (!string.IsNullOrWhiteSpace(heightofTopographical)) return heightofTopographical; else return "Height of topographical feature"; } set { if (value != heightofTopographical) { heightofTopographical = value; } RaisePropertyChanged("HeightofTopographical"); } }
        public string HorizontalSeismicDesignAcceleration { get { if (!string.IsNullOrWhiteSpace(horizontalSeismicDesignAcceleration)) return horizontalSeismicDesignAcceleration; else return "Horizontal Seismic Design Acceleration"; } set { if (value != horizontalSeismicDesignAcceleration) { horizontalSeismicDesignAcceleration = value; } RaisePropertyChanged("HorizontalSeismicDesignAcceleration"); } }
        public string HorizontalSeismicDesignForce { get { if (!string.IsNullOrWhiteSpace(horizontalSeismicDesignForce)) return horizontalSeismicDesignForce; else return "Horizontal Seismic Design Force"; } set { if (value != horizontalSeismicDesignForce) { horizontalSeismicDesignForce = value; } RaisePropertyChanged("HorizontalSeismicDesignForce"); } }
        public string HorizontalWindDesignForce { get { if (!string.IsNullOrWhiteSpace(horizontalWindDesignForce)) return horizontalWindDesignForce; else return "Horizontal Wind Design Force"; } set { if (value != horizontalWindDesignForce) { horizontalWindDesignForce = value; } RaisePropertyChanged("HorizontalWindDesignForce"); } }
        public string HorizontalWindDesignPressure { get { if (!string.IsNullOrWhiteSpace(horizontalWindDesignPressure)) return horizontalWindDesignPressure; else return "Horizontal Wind Design Pressure"; } set { if (value != horizontalWindDesignPressure) { horizontalWindDesignPressure = value; } RaisePropertyChanged("HorizontalWindDesignPressure"); } }
        public string NetForceCoefficient { get { if (!string.IsNullOrWhiteSpace(netForceCoefficient)) return netForceCoefficient; else return "Net Force Coefficient"; } set { if (value != netForceCoefficient) { netForceCoefficient = value; } RaisePropertyChanged("NetForceCoefficient"); } }
        public string NormalizedComponentHeight { get { if (!string.IsNullOrWhiteSpace(normalizedComponentHeight)) return normalizedComponentHeight; else return "Normalized Component Height"; } set { if (value != normalizedComponentHeight) { normalizedComponentHeight = value; } RaisePropertyChanged("NormalizedComponentHeight"); } }
        /// <summary>
        /// Same suffix rule: OverstrengthFactorReports shows "Overstrength Factor", and
        /// SpectralAccelerationReports below shows "Spectral Acceleration" from the field
        /// spectralAccelerationreports.
        /// </summary>
        public string OverstrengthFactorReports { get { if (!string.IsNullOrWhiteSpace(overstrengthFactorReports)) return overstrengthFactorReports; else return "Overstrength Factor"; } set { if (value != overstrengthFactorReports) { overstrengthFactorReports = value; } RaisePropertyChanged("OverstrengthFactorReports"); } }
        public string ResponseModificationFactor { get { if (!string.IsNullOrWhiteSpace(responseModificationFactor)) return responseModificationFactor; else return "Response Modification Factor"; } set { if (value != responseModificationFactor) { responseModificationFactor = value; } RaisePropertyChanged("ResponseModificationFactor"); } }
        public string SeismicForceParameters { get { if (!string.IsNullOrWhiteSpace(seismicforceparameters)) return seismicforceparameters; else return "Seismic Force Parameters"; } set { if (value != seismicforceparameters) { seismicforceparameters = value; } RaisePropertyChanged("SeismicForceParameters"); } }
        public string SpectralAccelerationReports { get { if (!string.IsNullOrWhiteSpace(spectralAccelerationreports)) return spectralAccelerationreports; else return "Spectral Acceleration"; } set { if (value != spectralAccelerationreports) { spectralAccelerationreports = value; } RaisePropertyChanged("SpectralAccelerationReports"); } }
        public string VelocityPressure { get { if (!string.IsNullOrWhiteSpace(velocityPressure)) return velocityPressure; else return "Velocity Pressure"; } set { if (value != velocityPressure) { velocityPressure = value; } RaisePropertyChanged("VelocityPressure"); } }
        public string VelocityPressureExposure { get { if (!string.IsNullOrWhiteSpace(velocityPressureExposure)) return velocityPressureExposure; else return "Velocity Pressure Exposure Coefficient"; } set { if (value != velocityPressureExposure) { velocityPressureExposure = value; } RaisePropertyChanged("VelocityPressureExposure"); } }
        public string VerticalSeismicDesignAcceleration { get { if (!string.IsNullOrWhiteSpace(verticalSeismicDesignAcceleration)) return verticalSeismicDesignAcceleration; else return "Vertical Seismic Design Acceleration"; } set { if (value != verticalSeismicDesignAcceleration) { verticalSeismicDesignAcceleration = value; } RaisePropertyChanged("VerticalSeismicDesignAcceleration"); } }
        public string VerticalSeismicDesignForce { get { if (!string.IsNullOrWhiteSpace(verticalSeismicDesignForce)) return verticalSeismicDesignForce; else return "Vertical Seismic Design Force"; } set { if (value != verticalSeismicDesignForce) { verticalSeismicDesignForce = value; } RaisePropertyChanged("VerticalSeismicDesignForce"); } }
        public string VerticalWindDesignForce { get { if (!string.IsNullOrWhiteSpace(verticalWindDesignForce)) return verticalWindDesignForce; else return "Vertical Wind Design Force"; } set { if (value != verticalWindDesignForce) { verticalWindDesignForce = value; } RaisePropertyChanged("VerticalWindDesignForce"); } }
        public string VerticalWindDesignPressure { get { if (!string.IsNullOrWhiteSpace(verticalWindDesignPressure)) return verticalWindDesignPressure; else return "Vertical Wind Design Pressure"; } set { if (value != verticalWindDesignPressure) { verticalWindDesignPressure = value; } RaisePropertyChanged("VerticalWindDesignPressure"); } }
        public string WindDirectionalityFactor { get { if (!string.IsNullOrWhiteSpace(windDirectionalityFactor)) return windDirectionalityFactor; else return "Wind Directionality Factor"; } set { if (value != windDirectionalityFactor) { windDirectionalityFactor = value; } RaisePropertyChanged("WindDirectionalityFactor"); } }
        public string WindForceParameters { get { if (!string.IsNullOrWhiteSpace(windForceParameters)) return windForceParameters; else return "Wind Force Parameters"; } set { if (value != windForceParameters) { windForceParameters = value; } RaisePropertyChanged("WindForceParameters"); } }
        public string CalculatedDevelopmentLengthReports { get { if (!string.IsNullOrWhiteSpace(calculateddevelopmentlengthreports)) return calculateddevelopmentlengthreports; else return "Calculated Development Length"; } set { if (value != calculateddevelopmentlengthreports) { calculateddevelopmentlengthreports = value; } RaisePropertyChanged("CalculatedDevelopmentLengthReports"); } }
        /// <summary>
        /// IssuedValid falls back to "Issued/Revision", so the property name and the displayed
        /// default differ. Bindings must use the property name.
        /// </summary>
        public string IssuedValid { get { if (!string.IsNullOrWhiteSpace(issuedvalid)) return issuedvalid; else return "Issued/Revision"; } set { if (value != issuedvalid) { issuedvalid = value; } RaisePropertyChanged("IssuedValid"); } }
        public string MinimumDevelopmentLengthReports { get { if (!string.IsNullOrWhiteSpace(minimumdevelopmentlengthreports)) return minimumdevelopmentlengthreports; else return "Minimum Development Length"; } set { if (value != minimumdevelopmentlengthreports) { minimumdevelopmentlengthreports = value; } RaisePropertyChanged("MinimumDevelopmentLengthReports"); } }
        /// <summary>
        /// NameReports and DateReports fall back to the same "Name" and "Date" as Dname and DDate,
        /// but they keep their own fields. A translation loaded into one pair does not fill the
        /// other.
        /// </summary>
        public string NameReports { get { if (!string.IsNullOrWhiteSpace(namereports)) return namereports; else return "Name"; } set { if (value != namereports) { namereports = value; } RaisePropertyChanged("NameReports"); } }

        /// <summary>
        /// Spread over several lines, but the getter follows the same whitespace fallback as its
        /// neighbours.
        /// </summary>
        public string NominalRebarSizeReports {
            get { if (!string.IsNullOrWhiteSpace(nominalRebarSizeReports)) return nominalRebarSizeReports; else return "Nominal Rebar Size"; }
            // Unlike the guarded setters around it, this one assigns with no equality check. The
            // result is the same: value is stored and "NominalRebarSizeReports" is raised.
            set { nominalRebarSizeReports = value; RaisePropertyChanged("NominalRebarSizeReports"); }
        }


        public string PostInstalledReinforcementReports { get { if (!string.IsNullOrWhiteSpace(postinstalledreinforcementreports)) return postinstalledreinforcementreports; else return "Post Installed Reinforcement Bars"; } set { if (value != postinstalledreinforcementreports) { postinstalledreinforcementreports = value; } RaisePropertyChanged("PostInstalledReinforcementReports"); } }
        /// <summary>
        /// The fallback "Results and Summary" is not derived from the property name
        /// Resultsandreports. A binding uses the name, while the UI shows the text.
        /// </summary>
        public string Resultsandreports { get { if (!string.IsNullOrWhiteSpace(resultsandreports)) return resultsandreports; else return "Results and Summary"; } set { if (value != resultsandreports) { resultsandreports = value; } RaisePropertyChanged("Resultsandreports"); } }
        /// <summary>
        /// Backed by calculatedspliclengthreports, and MinimumSpliceLengthReports below by
        /// minimumspliclengthreports. Each field name appears four times per property, so every use
        /// must change together.
        /// </summary>
        public string CalculatedSpliceLengthReports { get { if (!string.IsNullOrWhiteSpace(calculatedspliclengthreports)) return calculatedspliclengthreports; else return "Calculated Splice Length"; } set { if (value != calculatedspliclengthreports) { calculatedspliclengthreports = value; } RaisePropertyChanged("CalculatedSpliceLengthReports"); } }
        public string DateReports { get { if (!string.IsNullOrWhiteSpace(datereports)) return datereports; else return "Date"; } set { if (value != datereports) { datereports = value; } RaisePropertyChanged("DateReports"); } }
        public string MinimumSpliceLengthReports { get { if (!string.IsNullOrWhiteSpace(minimumspliclengthreports)) return minimumspliclengthreports; else return "Minimum Splice Length"; } set { if (value != minimumspliclengthreports) { minimumspliclengthreports = value; } RaisePropertyChanged("MinimumSpliceLengthReports"); } }

        public string SpliceClassFactor { get { if (!string.IsNullOrWhiteSpace(spliceClassFactor)) return spliceClassFactor; else return "Splice Class Factor"; } set { if (value != spliceClassFactor) { spliceClassFactor = value; } RaisePropertyChanged("SpliceClassFactor"); } }

        /// <summary>
        /// DesignConditions and VisualModel return to plain unconditional setters. VisualModel's
        /// fallback is the single word "Model", so an empty translation still leaves a non-blank
        /// label.
        /// </summary>
        public string DesignConditions { get { if (!string.IsNullOrWhiteSpace(designConditions)) return designConditions; else return "DESIGN CONDITIONS"; } set { designConditions = value; RaisePropertyChanged("DesignConditions"); } }
        public string VisualModel { get { if (!string.IsNullOrWhiteSpace(visualModel)) return visualModel; else return "Model"; } set { visualModel = value; RaisePropertyChanged("VisualModel"); } }

        #endregion
    }
}
