using System.ComponentModel;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    // This class provides localized texts for UI elements, allowing for dynamic updates when properties change.
    // Each property returns a default string if no localized text has been set.
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        // This field holds the localized text for the project address report.
        public string ProjectAddressReport
        {
            // The getter treats null, empty and whitespace-only text as unset and returns the
            // English default, so the getter never returns null or blank.
            get 
            {
                // string.IsNullOrWhiteSpace also counts tabs, line breaks and non-breaking spaces
                // as whitespace, so a translation made only of those still shows "Project
                // Address".
                return string.IsNullOrWhiteSpace(projectaddressreport) ? "Project Address" : projectaddressreport;
            }
            // Whitespace is stored as given even though the getter hides it, so the field and the
            // getter can disagree.
            set
            {
                // The comparison is an ordinal, case-sensitive value comparison, so a change only
                // in letter case counts as new text and is stored.
                if (value != projectaddressreport)
                {
                    projectaddressreport = value;
                }
                // The notification is raised on every assignment, even when the value is unchanged
                // and nothing was stored. Bound elements re-read the property each time.
                RaisePropertyChanged("ProjectAddressReport");
            }
        }

        // This field holds the localized text for the selected anchor report.
        public string SelectedAnchorReport
        {
            // This text is held apart from SelectedAnchorReports, which has the same default.
            // Setting one leaves the other on its own value or default.
            get { return string.IsNullOrWhiteSpace(selectedanchorreport) ? "Selected Anchor" : selectedanchorreport; }
            set
            {
                if (value != selectedanchorreport)
                {
                    selectedanchorreport = value;
                }
                RaisePropertyChanged("SelectedAnchorReport");
            }
        }

        // This field holds the localized text for the issued revision reports.
        public string IssuedRevisionReports
        {
            get { return string.IsNullOrWhiteSpace(issuedrevisionreports) ? "Issued Revision" : issuedrevisionreports; }
            set
            {
                if (value != issuedrevisionreports)
                {
                    issuedrevisionreports = value;
                }
                RaisePropertyChanged("IssuedRevisionReports");
            }
        }

        // This field holds the localized text for the drill method reports.
        public string DrillMethodReports
        {
            get { return string.IsNullOrWhiteSpace(drillmethodreports) ? "Drill Method" : drillmethodreports; }
            set
            {
                if (value != drillmethodreports)
                {
                    drillmethodreports = value;
                }
                RaisePropertyChanged("DrillMethodReports");
            }
        }

        // This field holds the localized text for the design principles reports.
        public string DesignPrinciplesReports
        {
            get { return string.IsNullOrWhiteSpace(designprinciplesreports) ? "Design Principles" : designprinciplesreports; }
            set
            {
                if (value != designprinciplesreports)
                {
                    designprinciplesreports = value;
                }
                RaisePropertyChanged("DesignPrinciplesReports");
            }
        }

        // This field holds the localized text for the location address report.
        public string LocationAddressReport
        {
            // The backing fields here use a leading underscore, unlike most fields in this class.
            // The getter and setter must both name the same field.
            get { return string.IsNullOrWhiteSpace(_locationaddressreport) ? "Location Address" : _locationaddressreport; }
            set
            {
                if (value != _locationaddressreport)
                {
                    _locationaddressreport = value;
                }
                RaisePropertyChanged("LocationAddressReport");
            }
        }

        // This field holds the localized text for the company cover report.
        public string CompanyCoverReport
        {
            get { return string.IsNullOrWhiteSpace(_companycoverreport) ? "Company" : _companycoverreport; }
            set
            {
                if (value != _companycoverreport)
                {
                    _companycoverreport = value;
                }
                RaisePropertyChanged("CompanyCoverReport");
            }
        }

        // This field holds the localized text for the project comments.
        public string ProjectComments
        {
            get { return string.IsNullOrWhiteSpace(_projectcomments) ? "Project Comments" : _projectcomments; }
            set
            {
                if (value != _projectcomments)
                {
                    _projectcomments = value;
                }
                RaisePropertyChanged("ProjectComments");
            }
        }

        // This field holds the localized text for the design method reports.
        public string DesignMethodReports
        {
            get { return string.IsNullOrWhiteSpace(designmethodreports) ? "Design Method" : designmethodreports; }
            set
            {
                if (value != designmethodreports)
                {
                    designmethodreports = value;
                }
                RaisePropertyChanged("DesignMethodReports");
            }
        }

        // This field holds the localized text for the load combinations reports.
        public string LoadCombinationsReports
        {
            get { return string.IsNullOrWhiteSpace(loadcombinationsreports) ? "Load Combinations" : loadcombinationsreports; }
            set
            {
                if (value != loadcombinationsreports)
                {
                    loadcombinationsreports = value;
                }
                RaisePropertyChanged("LoadCombinationsReports");
            }
        }

        // This field holds the localized text for the seismic loading reports.
        public string SeismicLoadingReports
        {
            get { return string.IsNullOrWhiteSpace(seismicloadingreports) ? "Seismic Loading" : seismicloadingreports; }
            set
            {
                if (value != seismicloadingreports)
                {
                    seismicloadingreports = value;
                }
                RaisePropertyChanged("SeismicLoadingReports");
            }
        }

        // This field holds the localized text for the concrete reports.
        public string ConcreteReports
        {
            get { return string.IsNullOrWhiteSpace(Concretereports) ? "Concrete" : Concretereports; }
            set
            {
                if (value != Concretereports)
                {
                    Concretereports = value;
                }
                RaisePropertyChanged("ConcreteReports");
            }
        }

        // This field holds the localized text for the reinforcement reports.
        public string ReinforcementReports
        {
            get { return string.IsNullOrWhiteSpace(reinforcementreports) ? "Reinforcement" : reinforcementreports; }
            set
            {
                if (value != reinforcementreports)
                {
                    reinforcementreports = value;
                }
                RaisePropertyChanged("ReinforcementReports");
            }
        }

        // This field holds the localized text for the edge reinforcement reports.
        public string EdgeReinforcementReports
        {
            get { return string.IsNullOrWhiteSpace(edgereinforcementreports) ? "Edge Reinforcement" : edgereinforcementreports; }
            set
            {
                if (value != edgereinforcementreports)
                {
                    edgereinforcementreports = value;
                }
                RaisePropertyChanged("EdgeReinforcementReports");
            }
        }

        // This field holds the localized text for the controls breakout reports.
        public string ControlsBreakoutReports
        {
            get { return string.IsNullOrWhiteSpace(controlsbreakoutreports) ? "Controls Breakout" : controlsbreakoutreports; }
            set
            {
                if (value != controlsbreakoutreports)
                {
                    controlsbreakoutreports = value;
                }
                RaisePropertyChanged("ControlsBreakoutReports");
            }
        }

        // This field holds the localized text for the base plate reports.
        public string BasePlateReports
        {
            get { return string.IsNullOrWhiteSpace(baseplatereports) ? "Base Plate" : baseplatereports; }
            set
            {
                if (value != baseplatereports)
                {
                    baseplatereports = value;
                }
                RaisePropertyChanged("BasePlateReports");
            }
        }

        // This field holds the localized text for the sizing reports.
        public string SizingReports
        {
            get { return string.IsNullOrWhiteSpace(sizingreports) ? "Sizing" : sizingreports; }
            set
            {
                if (value != sizingreports)
                {
                    sizingreports = value;
                }
                RaisePropertyChanged("SizingReports");
            }
        }

        // This field holds the localized text for the standoff reports.
        public string StandoffReports
        {
            get { return string.IsNullOrWhiteSpace(standoffreports) ? "Standoff" : standoffreports; }
            set
            {
                if (value != standoffreports)
                {
                    standoffreports = value;
                }
                RaisePropertyChanged("StandoffReports");
            }
        }

        // This field holds the localized text for the profile reports.
        public string ProfileReports
        {
            get { return string.IsNullOrWhiteSpace(profilereports) ? "Profile" : profilereports; }
            set
            {
                if (value != profilereports)
                {
                    profilereports = value;
                }
                RaisePropertyChanged("ProfileReports");
            }
        }

        // This field holds the localized text for the torqued anchor bolt reports.
        public string TorquedAnchorBoltReports
        {
            get { return string.IsNullOrWhiteSpace(torquedanchorboltreports) ? "Torqued Anchor Bolt" : torquedanchorboltreports; }
            set
            {
                if (value != torquedanchorboltreports)
                {
                    torquedanchorboltreports = value;
                }
                RaisePropertyChanged("TorquedAnchorBoltReports");
            }
        }

        // This field holds the localized text for the concrete covers reports.
        public string ConcreteCoversReports
        {
            get { return string.IsNullOrWhiteSpace(concretecoversreports) ? "Concrete Covers" : concretecoversreports; }
            set
            {
                if (value != concretecoversreports)
                {
                    concretecoversreports = value;
                }
                RaisePropertyChanged("ConcreteCoversReports");
            }
        }

        // This field holds the localized text for the maximum service temperature reports.
        public string MaxServiceTemperatureReports
        {
            get { return string.IsNullOrWhiteSpace(maxservicetemperaturereports) ? "Max. Service Temperature" : maxservicetemperaturereports; }
            set
            {
                if (value != maxservicetemperaturereports)
                {
                    maxservicetemperaturereports = value;
                }
                RaisePropertyChanged("MaxServiceTemperatureReports");
            }
        }

        // This field holds the localized text for the tension loading reports.
        public string TensionLoadingReports
        {
            get { return string.IsNullOrWhiteSpace(tensionloadingreports) ? "Tension Loading" : tensionloadingreports; }
            set
            {
                if (value != tensionloadingreports)
                {
                    tensionloadingreports = value;
                }
                RaisePropertyChanged("TensionLoadingReports");
            }
        }

        // This field holds the localized text for the steel ductility requirement reports.
        public string SteelDuctilityRequirementReports
        {
            get { return string.IsNullOrWhiteSpace(steelductilityrequirementreports) ? "Steel Ductility Requirement" : steelductilityrequirementreports; }
            set
            {
                if (value != steelductilityrequirementreports)
                {
                    steelductilityrequirementreports = value;
                }
                RaisePropertyChanged("SteelDuctilityRequirementReports");
            }
        }

        // This field holds the localized text for the shear loading reports.
        public string ShearLoadingReports
        {
            get { return string.IsNullOrWhiteSpace(shearloadingreports) ? "Shear Loading" : shearloadingreports; }
            set
            {
                if (value != shearloadingreports)
                {
                    shearloadingreports = value;
                }
                RaisePropertyChanged("ShearLoadingReports");
            }
        }

        // This field holds the localized text for the steel strength lever reports.
        public string SteelStrengthLeverReports
        {
            // This property has the same default as SteelStrengthLeverArm but keeps its own field,
            // so each needs its own translation.
            get { return string.IsNullOrWhiteSpace(steelstrengthleverreports) ? "Steel Strength (Lever Arm)" : steelstrengthleverreports; }
            set
            {
                if (value != steelstrengthleverreports)
                {
                    steelstrengthleverreports = value;
                }
                RaisePropertyChanged("SteelStrengthLeverReports");
            }
        }

        // This field holds the localized text for the warnings and remarks reports.
        public string WarningsandRemarksReports
        {
            get { return string.IsNullOrWhiteSpace(warningsandremarksreports) ? "Warnings and Remarks" : warningsandremarksreports; }
            set
            {
                if (value != warningsandremarksreports)
                {
                    warningsandremarksreports = value;
                }
                RaisePropertyChanged("WarningsandRemarksReports");
            }
        }

        // This field holds the localized text for the anchor design criteria reports.
        public string AnchorDesignCriteriaReports
        {
            // The default is in capitals and is a failure message, not a heading. A translation
            // should keep that meaning.
            get { return string.IsNullOrWhiteSpace(anchordesigncriteriareports) ? "ANCHOR DESIGN CRITERIA IS NOT SATISFIED" : anchordesigncriteriareports; }
            set
            {
                if (value != anchordesigncriteriareports)
                {
                    anchordesigncriteriareports = value;
                }
                RaisePropertyChanged("AnchorDesignCriteriaReports");
            }
        }

        // This field holds the localized text for the design loads reports.
        public string DesignLoadsReports
        {
            get { return string.IsNullOrWhiteSpace(designloadsreports) ? "Design Loads Actions" : designloadsreports; }
            set
            {
                if (value != designloadsreports)
                {
                    designloadsreports = value;
                }
                RaisePropertyChanged("DesignLoadsReports");
            }
        }

        // This field holds the localized text for the consider load reversal reports.
        public string ConsiderLoadReversalReports
        {
            get { return string.IsNullOrWhiteSpace(considerloadreversalreports) ? "Consider Load Reversal" : considerloadreversalreports; }
            set
            {
                if (value != considerloadreversalreports)
                {
                    considerloadreversalreports = value;
                }
                RaisePropertyChanged("ConsiderLoadReversalReports");
            }
        }

        // This field holds the localized text for the consider sustained loading reports.
        public string ConsiderSustainedLoadingReports
        {
            get { return string.IsNullOrWhiteSpace(considersustainedloadingreports) ? "Consider Sustained Loading" : considersustainedloadingreports; }
            set
            {
                if (value != considersustainedloadingreports)
                {
                    considersustainedloadingreports = value;
                }
                RaisePropertyChanged("ConsiderSustainedLoadingReports");
            }
        }

        // This field holds the localized text for the only front row reports.
        public string OnlyFrontRowReports
        {
            // The default mixes capital and lower-case letters, as in "Only front row Shear", so
            // it reads exactly as written in the report.
            get { return string.IsNullOrWhiteSpace(onlyfrontrowreports) ? "Only front row Shear" : onlyfrontrowreports; }
            set
            {
                if (value != onlyfrontrowreports)
                {
                    onlyfrontrowreports = value;
                }
                RaisePropertyChanged("OnlyFrontRowReports");
            }
        }

        // This field holds the localized text for the only short-term reports.
        public string OnlyShortTermReports
        {
            get { return string.IsNullOrWhiteSpace(onlyshorttermreports) ? "Only short-term Loading" : onlyshorttermreports; }
            set
            {
                if (value != onlyshorttermreports)
                {
                    onlyshorttermreports = value;
                }
                RaisePropertyChanged("OnlyShortTermReports");
            }
        }

        // This field holds the localized text for the X direction reports.
        public string XDirectionReports
        {
            get { return string.IsNullOrWhiteSpace(xdirectionreports) ? "X Direction" : xdirectionreports; }
            set
            {
                if (value != xdirectionreports)
                {
                    xdirectionreports = value;
                }
                RaisePropertyChanged("XDirectionReports");
            }
        }
        
        // This field holds the localized text for the false reports.
        public string FalseReports
        {
            // This is a display word for a false value. The getter does not turn a bool into text.
            get { return string.IsNullOrWhiteSpace(falsereports) ? "False" : falsereports; }
            set
            {
                if (value != falsereports)
                {
                    falsereports = value;
                }
                RaisePropertyChanged("FalseReports");
            }
        }

        // This field holds the localized text for the load distribution reports.
        public string LoadDistributionReports
        {
            get { return string.IsNullOrWhiteSpace(loaddistributionreports) ? "Load Distribution" : loaddistributionreports; }
            set
            {
                if (value != loaddistributionreports)
                {
                    loaddistributionreports = value;
                }
                RaisePropertyChanged("LoadDistributionReports");
            }
        }

        // This field holds the localized text for the max concrete reports.
        public string MaxConcreteReports
        {
            get { return string.IsNullOrWhiteSpace(maxconcretereports) ? "Max. concrete compressive strain" : maxconcretereports; }
            set
            {
                if (value != maxconcretereports)
                {
                    maxconcretereports = value;
                }
                RaisePropertyChanged("MaxConcreteReports");
            }
        }

        // This field holds the localized text for the max concrete stress reports.
        public string MaxconcretestressReports
        {
            get { return string.IsNullOrWhiteSpace(maxconcretestressreports) ? "Max. concrete compressive stress" : maxconcretestressreports; }
            set
            {
                if (value != maxconcretestressreports)
                {
                    maxconcretestressreports = value;
                }
                RaisePropertyChanged("MaxconcretestressReports");
            }
        }

        // This field holds the localized text for the resulting tension reports.
        public string ResultingTensionReports
        {
            get { return string.IsNullOrWhiteSpace(resultingtensionreports) ? "Resulting tension force" : resultingtensionreports; }
            set
            {
                if (value != resultingtensionreports)
                {
                    resultingtensionreports = value;
                }
                RaisePropertyChanged("ResultingTensionReports");
            }
        }

        // This field holds the localized text for the resulting compression reports.
        public string ResultingCompressionReports
        {
            get { return string.IsNullOrWhiteSpace(resultingcompressionreports) ? "Resulting compression force" : resultingcompressionreports; }
            set
            {
                if (value != resultingcompressionreports)
                {
                    resultingcompressionreports = value;
                }
                RaisePropertyChanged("ResultingCompressionReports");
            }
        }

        // This field holds the localized text for the resulting anchor reports.
        public string ResultingAnchorReports
        {
            get { return string.IsNullOrWhiteSpace(resultinganchorreports) ? "Resulting anchor forces Load distribution" : resultinganchorreports; }
            set
            {
                if (value != resultinganchorreports)
                {
                    resultinganchorreports = value;
                }
                RaisePropertyChanged("ResultingAnchorReports");
            }
        }

        // This field holds the localized text for the anchor reports.
        public string AnchorReports
        {
            get { return string.IsNullOrWhiteSpace(anchorreports) ? "Anchor" : anchorreports; }
            set
            {
                if (value != anchorreports)
                {
                    anchorreports = value;
                }
                RaisePropertyChanged("AnchorReports");
            }
        }

        // This field holds the localized text for the tension load reports.
        public string TensionLoadReports
        {
            get { return string.IsNullOrWhiteSpace(tensionloadreports) ? "Tension Load" : tensionloadreports; }
            set
            {
                if (value != tensionloadreports)
                {
                    tensionloadreports = value;
                }
                RaisePropertyChanged("TensionLoadReports");
            }
        }

        // This field holds the localized text for the anchor eccentricity reports.
        public string AnchorEccentricityReports
        {
            get { return string.IsNullOrWhiteSpace(anchoreccentricityreports) ? "Anchor Eccentricity" : anchoreccentricityreports; }
            set
            {
                if (value != anchoreccentricityreports)
                {
                    anchoreccentricityreports = value;
                }
                RaisePropertyChanged("AnchorEccentricityReports");
            }
        }

        // This field holds the localized text for the profile eccentricity reports.
        public string ProfileEccentricityReports
        {
            get { return string.IsNullOrWhiteSpace(profileeccentricityreports) ? "Profile Eccentricity" : profileeccentricityreports; }
            set
            {
                if (value != profileeccentricityreports)
                {
                    profileeccentricityreports = value;
                }
                RaisePropertyChanged("ProfileEccentricityReports");
            }
        }

        // This field holds the localized text for the ex reports.
        public string ExReports
        {
            get { return string.IsNullOrWhiteSpace(exreports) ? "ex" : exreports; }
            set
            {
                if (value != exreports)
                {
                    exreports = value;
                }
                RaisePropertyChanged("ExReports");
            }
        }

        // This field holds the localized text for the ACI reports.
        public string ACIReports
        {
            // The default cites a clause of a design standard. A translation should keep the
            // standard reference unchanged.
            get { return string.IsNullOrWhiteSpace(ACIreports) ? "ACI 318-11 D.3.3.4.3 (a)" : ACIreports; }
            set
            {
                if (value != ACIreports)
                {
                    ACIreports = value;
                }
                RaisePropertyChanged("ACIReports");
            }
        }

        // This field holds the localized text for the X reports 
        public string XReports 
        {
            // XReports, YReports, XDirectionReports and Yreports are separate texts with their own
            // fields. Yreports differs from YReports only by letter case.
            get { return string.IsNullOrWhiteSpace(xreports) ? "X" : xreports; }
            set 
            {
                if (value != xreports)
                {
                    xreports = value;
                }
                RaisePropertyChanged("XReports");
            }
        
        }

        // This field holds the localized text for the Y reports 
        public string YReports 
        {
            get { return string.IsNullOrWhiteSpace(yreports) ? "Y" : yreports; }
            set 
            {
                if (value != yreports)
                {
                    yreports = value;
                }
                RaisePropertyChanged("YReports");
            }
        }

        // This field holds the localized text for the shear X reports.
        public string ShearXReports
        {
            get { return string.IsNullOrWhiteSpace(shearxreports) ? "Shear X" : shearxreports; }
            set
            {
                if (value != shearxreports)
                {
                    shearxreports = value;
                }
                RaisePropertyChanged("ShearXReports");
            }
        }

        // This field holds the localized text for the shear Y reports.
        public string ShearYReports
        {
            // The default ends in a lower-case "y", unlike "Shear X".
            get { return string.IsNullOrWhiteSpace(shearyReports) ? "Shear y" : shearyReports; }
            set
            {
                if (value != shearyReports)
                {
                    shearyReports = value;
                }
                RaisePropertyChanged("ShearYReports");
            }
        }

        // This field holds the localized text for the design proof tension loading reports.
        public string DesignProofTensionLoadingReports
        {
            get { return string.IsNullOrWhiteSpace(designprooftensionloadingReports) ? "Design Proof Tension Loading" : designprooftensionloadingReports; }
            set
            {
                if (value != designprooftensionloadingReports)
                {
                    designprooftensionloadingReports = value;
                }
                RaisePropertyChanged("DesignProofTensionLoadingReports");
            }
        }

        // This field holds the localized text for the anchor ductility requirements reports.
        public string AnchorDuctilityRequirementsReports
        {
            get { return string.IsNullOrWhiteSpace(anchorductilityreports) ? "Anchor Ductility Requirements" : anchorductilityreports; }
            set
            {
                if (value != anchorductilityreports)
                {
                    anchorductilityreports = value;
                }
                RaisePropertyChanged("AnchorDuctilityRequirementsReports");
            }
        }

        // This field holds the localized text for the results reports.
        public string Results
        {
            // This property defaults to the capitalised "RESULTS", and ResultsReport defaults to
            // "Results". They are independent texts.
            get { return string.IsNullOrWhiteSpace(results) ? "RESULTS" : results; }
            set
            {
                if (value != results)
                {
                    results = value;
                }
                RaisePropertyChanged("Results");
            }
        }

        // This field holds the localized text for the results report.
        public string ResultsReport
        {
            get { return string.IsNullOrWhiteSpace(resultsReport) ? "Results" : resultsReport; }
            set
            {
                if (value != resultsReport)
                {
                    resultsReport = value;
                }
                RaisePropertyChanged("ResultsReport");
            }
        }

        // This field holds the localized text for the ductility check satisfied reports.
        public string DuctilityCheckSatisfiedReports
        {
            // DuctilityCheckSReports has the same default but keeps a separate field, so a
            // translation set here does not reach it.
            get { return string.IsNullOrWhiteSpace(ductilitychecksatisfiedreports) ? "Ductility Check Satisfied" : ductilitychecksatisfiedreports; }
            set
            {
                if (value != ductilitychecksatisfiedreports)
                {
                    ductilitychecksatisfiedreports = value;
                }
                RaisePropertyChanged("DuctilityCheckSatisfiedReports");
            }
        }

        // This field holds the localized text for the CSA reports.
        public string CSAReports
        {
            // The default cites a clause of a design standard. It is kept unchanged across
            // languages unless set.
            get { return string.IsNullOrWhiteSpace(cSAreports) ? "CSA A23.3-14 D.4.3.5.3 (a)" : cSAreports; }
            set
            {
                if (value != cSAreports)
                {
                    cSAreports = value;
                }
                RaisePropertyChanged("CSAReports");
            }
        }

        // This field holds the localized text for the equations reports.
        public string EquationsReports
        {
            get { return string.IsNullOrWhiteSpace(equationreports) ? "Equations" : equationreports; }
            set
            {
                if (value != equationreports)
                {
                    equationreports = value;
                }
                RaisePropertyChanged("EquationsReports");
            }
        }

        // This field holds the localized text for the ductility check not satisfied reports.
        public string DuctilityCheckNotSatisfiedReports
        {
            get { return string.IsNullOrWhiteSpace(ductilitynotsatisfiedreports) ? "Ductility Check Not Satisfied" : ductilitynotsatisfiedreports; }
            set
            {
                if (value != ductilitynotsatisfiedreports)
                {
                    ductilitynotsatisfiedreports = value;
                }
                RaisePropertyChanged("DuctilityCheckNotSatisfiedReports");
            }
        }

        // This field holds the localized text for the variables reports.
        public string VariablesReports
        {
            get { return string.IsNullOrWhiteSpace(variablesreports) ? "Variables" : variablesreports; }
            set
            {
                if (value != variablesreports)
                {
                    variablesreports = value;
                }
                RaisePropertyChanged("VariablesReports");
            }
        }

        // This field holds the localized text for the sustained tension load reports.
        public string SustainedTensionLoadReports
        {
            // The default ends with a non-breaking space (U+00A0). The space keeps the label apart
            // from what follows without allowing a line break there. Translations that need the
            // same spacing must include it themselves.
            get { return string.IsNullOrWhiteSpace(sustainedtensionloadreports) ? "Sustained Tension Load\u00A0" : sustainedtensionloadreports; }
            set
            {
                if (value != sustainedtensionloadreports)
                {
                    sustainedtensionloadreports = value;
                }
                RaisePropertyChanged("SustainedTensionLoadReports");
            }
        }

        // This field holds the localized text for the side face blowout reports.
        public string SideFaceBlowoutReports
        {
            get { return string.IsNullOrWhiteSpace(sidefaceblowoutreports) ? "Side Face Blowout" : sidefaceblowoutreports; }
            set
            {
                if (value != sidefaceblowoutreports)
                {
                    sidefaceblowoutreports = value;
                }
                RaisePropertyChanged("SideFaceBlowoutReports");
            }
        }

        // This field holds the localized text for the steel strength lever arm reports.
        public string SteelStrengthLeverArmReports
        {
            get { return string.IsNullOrWhiteSpace(steelstrengthleverarmreports) ? "Steel Strength with Lever Arm" : steelstrengthleverarmreports; }
            set
            {
                if (value != steelstrengthleverarmreports)
                {
                    steelstrengthleverarmreports = value;
                }
                RaisePropertyChanged("SteelStrengthLeverArmReports");
            }
        }

        // This field holds the localized text for the steel strength lever arm.
        public string SteelStrengthLeverArm
        {
            // The default is the same text as SteelStrengthLeverReports, but it is stored
            // separately from that property.
            get { return string.IsNullOrWhiteSpace(steelstrengthleverarm) ? "Steel Strength (Lever Arm)" : steelstrengthleverarm; }
            set
            {
                if (value != steelstrengthleverarm)
                {
                    steelstrengthleverarm = value;
                }
                RaisePropertyChanged("SteelStrengthLeverArm");
            }
        }

        // This field holds the localized text for the decessive failure mode.
        public string DecessiveFailureMode
        {
            get { return string.IsNullOrWhiteSpace(decessiveFailureMode) ? "Decessive Failure Mode" : decessiveFailureMode; }
            set
            {
                if (value != decessiveFailureMode)
                {
                    decessiveFailureMode = value;
                }
                RaisePropertyChanged("DecessiveFailureMode");
            }
        }

        // This field holds the localized text for the Welreports.
        public string WelReports
        {
            get { return string.IsNullOrWhiteSpace(welreports) ? "Wel" : welreports; }
            set
            {
                if (value != welreports)
                {
                    welreports = value;
                }
                RaisePropertyChanged("WelReports");
            }
        }

        // This field holds the localized text for the interaction of tension reports.
        public string InteractionofTensionReports
        {
            get { return string.IsNullOrWhiteSpace(interactionoftensionreports) ? "Interaction of Tension and Shear Loads" : interactionoftensionreports; }
            set
            {
                if (value != interactionoftensionreports)
                {
                    interactionoftensionreports = value;
                }
                RaisePropertyChanged("InteractionofTensionReports");
            }
        }

        // This field holds the localized text for the Statusreports.
        public string StatusReports
        {
            get { return string.IsNullOrWhiteSpace(statusreports) ? "Status" : statusreports; }
            set
            {
                if (value != statusreports)
                {
                    statusreports = value;
                }
                RaisePropertyChanged("StatusReports");
            }
        }

        // This field holds the localized text for the notrecommendedreports.
        public string NotRecommendedReports
        {
            get { return string.IsNullOrWhiteSpace(notrecommendedreports) ? "Not Recommended" : notrecommendedreports; }
            set
            {
                if (value != notrecommendedreports)
                {
                    notrecommendedreports = value;
                }
                RaisePropertyChanged("NotRecommendedReports");
            }
        }

        // This field holds the localized text for the messagereports.
        public string MessageReports
        {
            // The default is a full sentence, not a short label. A report layout showing it must
            // allow for wrapped, multi-line text.
            get { return string.IsNullOrWhiteSpace(messagereports) ? "Input data and results must be checked for agreement with the existing conditions, the standards and guidelines and must be checked for plausibility" : messagereports; }
            set
            {
                if (value != messagereports)
                {
                    messagereports = value;
                }
                RaisePropertyChanged("MessageReports");
            }
        }

        // This field holds the localized text for the message1reports.
        public string Message1Reports
        {
            // The default includes a registered-trademark sign and typographic quotation marks.
            // Output encoding and fonts must support these non-ASCII characters.
            get { return string.IsNullOrWhiteSpace(message1reports) ? "Elteza® is a registered trademark of Elteza Aktiengesellschaft (“Elteza AG”)" : message1reports; }
            set
            {
                if (value != message1reports)
                {
                    message1reports = value;
                }
                RaisePropertyChanged("Message1Reports");
            }
        }

        // This field holds the localized text for the selectedanchorreports.
        public string SelectedAnchorReports
        {
            // The backing field is selectanchorreports, not selectedanchorreport. This keeps the
            // property apart from SelectedAnchorReport.
            get { return string.IsNullOrWhiteSpace(selectanchorreports) ? "Selected Anchor" : selectanchorreports; }
            set
            {
                if (value != selectanchorreports)
                {
                    selectanchorreports = value;
                }
                RaisePropertyChanged("SelectedAnchorReports");
            }
        }

        // This field holds the localized text for the issuerevision reports.
        public string IssueRevisionReports
        {
            // The default "Issued/Revision" differs from the "Issued Revision" default of
            // IssuedRevisionReports. The two are separate texts.
            get { return string.IsNullOrWhiteSpace(issuerevision) ? "Issued/Revision" : issuerevision; }
            set
            {
                if (value != issuerevision)
                {
                    issuerevision = value;
                }
                RaisePropertyChanged("IssueRevisionReports");
            }
        }

        // This field holds the localized text for the xxreports.
        public string XxReports
        {
            // The default is a fixed placeholder-style string. It shows whenever no translation is
            // set.
            get { return string.IsNullOrWhiteSpace(xxreports) ? "xxxxxx" : xxreports; }
            set
            {
                if (value != xxreports)
                {
                    xxreports = value;
                }
                RaisePropertyChanged("XxReports");
            }
        }

        // This field holds the localized text for the criticalreports.
        public string CriticalReports
        {
            get { return string.IsNullOrWhiteSpace(criticalreports) ? "Critical" : criticalreports; }
            set
            {
                if (value != criticalreports)
                {
                    criticalreports = value;
                }
                RaisePropertyChanged("CriticalReports");
            }
        }

        // This field holds the localized text for the basematerialinforeports.
        public string BaseMaterialInfoReports
        {
            get { return string.IsNullOrWhiteSpace(basematerialinforeports) ? "Base Material Information" : basematerialinforeports; }
            set
            {
                if (value != basematerialinforeports)
                {
                    basematerialinforeports = value;
                }
                RaisePropertyChanged("BaseMaterialInfoReports");
            }
        }

        // This field holds the localized text for the basecoverreports.
        public string BaseCoverReports
        {
            get { return string.IsNullOrWhiteSpace(basecoverreports) ? "Base Cover" : basecoverreports; }
            set
            {
                if (value != basecoverreports)
                {
                    basecoverreports = value;
                }
                RaisePropertyChanged("BaseCoverReports");
            }
        }

        // This field holds the localized text for the endcoverreports.
        public string EndCoverReports
        {
            get { return string.IsNullOrWhiteSpace(endcoverreports) ? "End Cover" : endcoverreports; }
            set
            {
                if (value != endcoverreports)
                {
                    endcoverreports = value;
                }
                RaisePropertyChanged("EndCoverReports");
            }
        }

        // This field holds the localized text for the geometricconditionsreports.
        public string GeometricConditionsReports
        {
            get { return string.IsNullOrWhiteSpace(geometricconditionsreports) ? "Geometric Conditions" : geometricconditionsreports; }
            set
            {
                if (value != geometricconditionsreports)
                {
                    geometricconditionsreports = value;
                }
                RaisePropertyChanged("GeometricConditionsReports");
            }
        }

        // This field holds the localized text for the SummaryResultsReports.
        public string SummaryResultsReports
        {
            get { return string.IsNullOrWhiteSpace(summaryresultsreports) ? "Summary Results" : summaryresultsreports; }
            set
            {
                if (value != summaryresultsreports)
                {
                    summaryresultsreports = value;
                }
                RaisePropertyChanged("SummaryResultsReports");
            }
        }

        // This field holds the localized text for the demand.
        public string Demand
        {
            get { return string.IsNullOrWhiteSpace(demand) ? "Demand" : demand; }
            set
            {
                if (value != demand)
                {
                    demand = value;
                }
                RaisePropertyChanged("Demand");
            }
        }

        // This field holds the localized text for the capcity.
        public string Capacity
        {
            get { return string.IsNullOrWhiteSpace(capacity) ? "Capacity" : capacity; }
            set
            {
                if (value != capacity)
                {
                    capacity = value;
                }
                RaisePropertyChanged("Capacity");
            }
        }

        // This field holds the localized text for the not ok reports.
        public string NotokReports
        {
            get { return string.IsNullOrWhiteSpace(notokreports) ? "Not OK" : notokreports; }
            set
            {
                if (value != notokreports)
                {
                    notokreports = value;
                }
                RaisePropertyChanged("NotokReports");
            }
        }

        // This field holds the localized text for the d.
        public string DReports
        {
            // Short symbol labels such as "d", "Ms", "Nu", "ex" and "ey" also fall back when
            // blank, so a symbol cannot be hidden by setting it to whitespace.
            get { return string.IsNullOrWhiteSpace(dreports) ? "d" : dreports; }
            set
            {
                if (value != dreports)
                {
                    dreports = value;
                }
                RaisePropertyChanged("DReports");
            }
        }

        // This field holds the localized text for the ms.
        public string MsReports
        {
            get { return string.IsNullOrWhiteSpace(msreports) ? "Ms" : msreports; }
            set
            {
                if (value != msreports)
                {
                    msreports = value;
                }
                RaisePropertyChanged("MsReports");
            }
        }

        // This field holds the localized text for the ShearLoad.
        public string ShearLoadReports
        {
            get { return string.IsNullOrWhiteSpace(shearloadreports) ? "Shear Load" : shearloadreports; }
            set
            {
                if (value != shearloadreports)
                {
                    shearloadreports = value;
                }
                RaisePropertyChanged("ShearLoadReports");
            }
        }

        // This field holds the localized text for the ComponentShear.
        public string ComponentShearReports
        {
            get { return string.IsNullOrWhiteSpace(componentshearreports) ? "Component Shear Load" : componentshearreports; }
            set
            {
                if (value != componentshearreports)
                {
                    componentshearreports = value;
                }
                RaisePropertyChanged("ComponentShearReports");
            }
        }

        // This field holds the localized text for the yreports.
        public string Yreports
        {
            // The name differs from YReports only by letter case, and the default is "Y
            // Direction". The notification literal must keep this exact casing to reach bindings.
            get { return string.IsNullOrWhiteSpace(ydreports) ? "Y Direction" : ydreports; }
            set
            {
                if (value != ydreports)
                {
                    ydreports = value;
                }
                RaisePropertyChanged("Yreports");
            }
        }

        // This field holds the localized text for the NuReports.
        public string NuReports
        {
            get { return string.IsNullOrWhiteSpace(nureports) ? "Nu" : nureports; }
            set
            {
                if (value != nureports)
                {
                    nureports = value;
                }
                RaisePropertyChanged("NuReports");
            }
        }

        // This field holds the localized text for the EyReports.
        public string EyReports
        {
            get { return string.IsNullOrWhiteSpace(eyReports) ? "ey" : eyReports; }
            set
            {
                if (value != eyReports)
                {
                    eyReports = value;
                }
                RaisePropertyChanged("EyReports");
            }
        }

        // This field holds the localized text for the DuctilityCheckSReports.
        public string DuctilityCheckSReports
        {
            get { return string.IsNullOrWhiteSpace(ductilitychecksreports) ? "Ductility Check Satisfied" : ductilitychecksreports; }
            set
            {
                if (value != ductilitychecksreports)
                {
                    ductilitychecksreports = value;
                }
                RaisePropertyChanged("DuctilityCheckSReports");
            }
        }

        // This field holds the localized text for the DuctilityCheckNsReports.
        public string DuctilityCheckNsReports
        {
            // The default contains two spaces between "Check" and "Not". It is returned exactly as
            // written.
            get { return string.IsNullOrWhiteSpace(ductilitychecknsreports) ? "Ductility Check  Not Satisfied" : ductilitychecknsreports; }
            set
            {
                if (value != ductilitychecknsreports)
                {
                    ductilitychecknsreports = value;
                }
                RaisePropertyChanged("DuctilityCheckNsReports");
            }
        }

    }
}
