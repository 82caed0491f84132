/*
 * Provides bindable string properties that hold captions, warnings and notice texts. Each one
 * falls back to built-in English wording when nothing usable has been assigned. Every getter
 * returns its backing field if that field holds at least one non-whitespace character, and
 * otherwise returns a literal. Every setter stores the value unchanged and then calls
 * RaisePropertyChanged with the property's own name. The backing fields and RaisePropertyChanged
 * are shared with the other parts of this partial class. No call order is needed: reading a
 * property before any assignment yields its fallback, and assigning null or blank text later
 * brings the fallback back.
 */
using System.ComponentModel;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// Caption for a numbering column. With no text assigned, reading gives "#", so a fresh
        /// instance already has a usable header.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                // string.IsNullOrWhiteSpace treats null, "" and "   " alike, so all three fall
                // through to the fallback below. A value such as "No." is returned exactly as
                // stored.
                if (!string.IsNullOrWhiteSpace(serialNumber)) return serialNumber;
                // The fallback is returned on each read while the field is blank. It is never
                // written back into the field, so a later assignment still takes effect.
                return "#";
            }
            // No equality check comes before the call, so assigning the same text twice raises the
            // notification twice. The literal repeats the property name, and renaming one without
            // the other puts them out of step.
            set { serialNumber = value; RaisePropertyChanged("SerialNumber"); }
        }

        /// <summary>
        /// Same blank-to-fallback rule as SerialNumber. Assigning "  " stores the spaces in the
        /// field, but reading still returns "Description".
        /// </summary>
        public string Description
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(description)) return description;
                return "Description";
            }
            set { description = value; RaisePropertyChanged("Description"); }
        }

        /// <summary>
        /// The fallback is a long disclaimer about user responsibility for input data and for
        /// having results checked. It is returned whole whenever no replacement text is set.
        /// </summary>
        public string SelectedAnchorDescription
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedAnchorDescription)) return selectedAnchorDescription;
                return "The results of the calculations carried out by means of the  TORMEREX Software are based essentially on the data you put in. Therefore, you bear the sole responsibility for the absence of errors, the completeness and the relevance of the data to be put in by you. Moreover, you bear sole responsibility for having the results of the calculation checked and cleared by an design professional/engineer, particularly with regard to compliance with applicable standards, norms and permits, prior to using them for your specific project. The TORMEREX Software serves only as an aid to interpret standards, norms and permits without any guarantee as to the absence of errors, the correctness and the relevance of the results or suitability for a specific application.";
            }
            set { selectedAnchorDescription = value; RaisePropertyChanged("SelectedAnchorDescription"); }
        }

        /// <summary>
        /// Differs from SelectedAnchorDescriptionforAS only in the design standard its fallback
        /// names. Each has its own field, so translating one leaves the other on its default.
        /// </summary>
        public string SelectedAnchorDescriptionforCEN
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedAnchorDescriptionforCEN)) return selectedAnchorDescriptionforCEN;
                return "The TORMEREX software allows for designs with base plate shapes and anchor configurations that may not be covered by EN 1992-4:2018.";
            }
            set { selectedAnchorDescriptionforCEN = value; RaisePropertyChanged("SelectedAnchorDescriptionforCEN"); }
        }
        /// <summary>
        /// The fallback states that values between two permitted minimum spacing and edge sets are
        /// interpolated. This property only carries the sentence and performs no interpolation
        /// itself.
        /// </summary>
        public string SelectedAnchorDescription2
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedAnchorDescription2)) return selectedAnchorDescription2;
                return "For anchors with multiple sets of minimum spacing and edge distance combinations, the TORMEREX software interpolates between the two sets when the actual spacing and/or edge distance falls between the minimum permitted values.";
            }
            set { selectedAnchorDescription2 = value; RaisePropertyChanged("SelectedAnchorDescription2"); }
        }
        /// <summary>
        /// Counterpart of the CEN variant for another design standard. An empty assignment brings
        /// back the English sentence rather than showing nothing.
        /// </summary>
        public string SelectedAnchorDescriptionforAS
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedAnchorDescriptionforAS)) return selectedAnchorDescriptionforAS;
                return "The TORMEREX software allows for designs with base plate shapes and anchor configurations that may not be covered by AS 5216:2018.";
            }
            set { selectedAnchorDescriptionforAS = value; RaisePropertyChanged("SelectedAnchorDescriptionforAS"); }
        }

        public string SelectedHiltiAnchorDescription
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedHiltiAnchorDescription)) return selectedHiltiAnchorDescription;
                return "Hilti® is a registered trademark of Hilti Aktiengesellschaft (“Hilti AG”).\u00A0 The Hilti® products shown in this software are displayed solely for comparative advertising purposes.\u00A0 Hilti AG has not reviewed, approved, or endorsed the use of the Hilti® products or trademarks in this software and is in no way affiliated with Licensor.\u00A0 The TORMEREX Software uses only publicly available Hilti® product data in calculations associated with those Hilti® products.";
            }
            set { selectedHiltiAnchorDescription = value; RaisePropertyChanged("SelectedHiltiAnchorDescription"); }
        }


        /// <summary>
        /// The fallback warns about overhead adhesive-anchor installation. The getter returns it
        /// regardless of any installation direction, so deciding when to show it is up to the
        /// caller.
        /// </summary>
        public string SelectedDirectionOverhead
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedDirectionOverhead)) return selectedDirectionOverhead;
                return "Overhead installation direction (vertical up) with adhesive anchors is considered a special case due to difficulty with placement and installation.  These applications can require the use of additional hardware to facilitate proper installation and are influenced a great deal by the skill of the worker.  Adhesive anchors must be qualified for use for this condition.  Note: Per ACI 318 the installation of adhesive anchors overhead (upwardly inclined) to support sustained tension loads shall be performed by personnel certified by an applicable certification program and shall be continuously inspected during installation by an inspector specially approved for that purpose by the building official";
            }
            set { selectedDirectionOverhead = value; RaisePropertyChanged("SelectedDirectionOverhead"); }
        }


        /// <summary>
        /// First of four seismic notices. Numbers 1 and 2 cite one design standard, 3 cites
        /// another, and 4 repeats the load-reversal advice of 2 without naming a standard.
        /// </summary>
        public string SelectedStateSeismic1
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedStateSeismic1)) return selectedStateSeismic1;
                return "Calculations including seismic design requirements in accordance with ACI 318 are required for anchors in structures assigned to seismic design categories C, D, E and F.";
            }
            set { selectedStateSeismic1 = value; RaisePropertyChanged("SelectedStateSeismic1"); }
        }

        /// <summary>
        /// The fallback advises assuming the full shear force in reverse direction. The four
        /// seismic properties keep separate fields, so each can be localized or cleared on its own.
        /// </summary>
        public string SelectedStateSeismic2
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedStateSeismic2)) return selectedStateSeismic2;
                return "Under these seismic conditions, the direction of shear may not be predictable. In accordance with ACI 318 the full shear force should be assumed also in reverse direction for a safe design. Load reversal may influence the direction of the controlling concrete breakout strength.";
            }
            set { selectedStateSeismic2 = value; RaisePropertyChanged("SelectedStateSeismic2"); }
        }

        /// <summary>
        /// This fallback names seismic performance categories rather than design categories.
        /// Clearing the property with null or "" returns this English text again.
        /// </summary>
        public string SelectedStateSeismic3
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedStateSeismic3)) return selectedStateSeismic3;
                return "Calculations including seismic design requirements in accordance with EN 1992-4 are required for anchors in structures assigned to seismic performance categories C1 and C2.";
            }
            set { selectedStateSeismic3 = value; RaisePropertyChanged("SelectedStateSeismic3"); }
        }

        /// <summary>
        /// The wording matches SelectedStateSeismic2 minus the standard reference, so the two can
        /// hold different translations independently.
        /// </summary>
        public string SelectedStateSeismic4
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedStateSeismic4)) return selectedStateSeismic4;
                return "Under these seismic conditions, the direction of shear may not be predictable. The full shear force should be assumed also in reverse direction for a safe design. Load reversal may influence the direction of the controlling concrete breakout strength.";
            }
            set { selectedStateSeismic4 = value; RaisePropertyChanged("SelectedStateSeismic4"); }
        }

        /// <summary>
        /// Short reminder about stand-off distance for clamping. Reading never returns null,
        /// because the fallback literal is non-null and is used whenever the field is blank.
        /// </summary>
        public string SelectedStandoffwithClamping
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedStandoffwithClamping)) return selectedStandoffwithClamping;
                return "Verification of sufficient stand-off distance for clamping is required.";
            }
            set { selectedStandoffwithClamping = value; RaisePropertyChanged("SelectedStandoffwithClamping"); }
        }
        /// <summary>
        /// Starts a run of out-of-range warnings. Their fallbacks share one sentence after a
        /// distinct input prefix, here "Base Material Strength:".
        /// </summary>
        public string SelectedBaseMaterialStrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedBaseMaterialStrength)) return selectedBaseMaterialStrength;
                return "Base Material Strength: You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors. Please see and review all program Validations and report Warnings and Remarks. Proceed with caution!";
            }
            set { selectedBaseMaterialStrength = value; RaisePropertyChanged("SelectedBaseMaterialStrength"); }
        }
        /// <summary>
        /// Same shared warning sentence with the prefix "Strength:". A translation assigned here
        /// does not affect the other warnings, because each uses its own field.
        /// </summary>
        public string SelectedStrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedStrength)) return selectedStrength;
                return "Strength: You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors. Please see and review all program Validations and report Warnings and Remarks. Proceed with caution!";
            }
            set { selectedStrength = value; RaisePropertyChanged("SelectedStrength"); }
        }
        /// <summary>
        /// Warning for the stand-off distance input. Setting "\t" keeps the tab in the field, but
        /// the getter still returns the English warning.
        /// </summary>
        public string SelectedStandoffDistance
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedStandoffDistance)) return selectedStandoffDistance;
                return "Standoff Distance: You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors. Please see and review all program Validations and report Warnings and Remarks. Proceed with caution!";
            }
            set { selectedStandoffDistance = value; RaisePropertyChanged("SelectedStandoffDistance"); }
        }
        /// <summary>
        /// Grout strength warning. The prefix before the colon is the only part that tells this
        /// fallback apart from its neighbours.
        /// </summary>
        public string SelectedGroutStrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedGroutStrength)) return selectedGroutStrength;
                return "Grout Strength: You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors. Please see and review all program Validations and report Warnings and Remarks. Proceed with caution!";
            }
            set { selectedGroutStrength = value; RaisePropertyChanged("SelectedGroutStrength"); }
        }
        /// <summary>
        /// Short-term temperature warning. The notification literal repeats the property name
        /// letter for letter, spelling included, so any rename has to change both together.
        /// </summary>
        public string SelectedShortTermTemparature
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedShortTermTemparature)) return selectedShortTermTemparature;
                return "Short Term Temparature: You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors.Please see and review all program Validations and report Warnings and Remarks.Proceed with caution!";
            }
            set { selectedShortTermTemparature = value; RaisePropertyChanged("SelectedShortTermTemparature"); }
        }
        /// <summary>
        /// Long-term counterpart of the previous warning, with its own field and its own
        /// notification name.
        /// </summary>
        public string SelectedLongTermTemparature
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedLongTermTemparature)) return selectedLongTermTemparature;
                return "Long Term Temparature: You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors. Please see and review all program Validations and report Warnings and Remarks. Proceed with caution!";
            }
            set { selectedLongTermTemparature = value; RaisePropertyChanged("SelectedLongTermTemparature"); }
        }

        /// <summary>
        /// Base material thickness warning. The "forWarnings" suffix in the name is repeated
        /// exactly in the setter's notification string.
        /// </summary>
        public string BaseMaterialThicknessforWarnings
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(baseMaterialThicknessforWarnings)) return baseMaterialThicknessforWarnings;
                return "Base Material Thickness: You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors.Please see and review all program Validations and report Warnings and Remarks.Proceed with caution!";
            }
            set { baseMaterialThicknessforWarnings = value; RaisePropertyChanged("BaseMaterialThicknessforWarnings"); }
        }

        /// <summary>
        /// A single edge-distance warning covers both axes. There is no separate text for Cx and
        /// Cy.
        /// </summary>
        public string EdgeCxCyWarnings
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(edgeCxCyWarnings)) return edgeCxCyWarnings;
                return "Edge (Cx/Cy): You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors.Please see and review all program Validations and report Warnings and Remarks.Proceed with caution!";
            }
            set { edgeCxCyWarnings = value; RaisePropertyChanged("EdgeCxCyWarnings"); }
        }

        /// <summary>
        /// Steel profile warning. Reading it before any assignment returns the full English
        /// sentence, never an empty string.
        /// </summary>
        public string SteelProfileWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(steelProfileWarning)) return steelProfileWarning;
                return "Steel Profile: You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors. Please see and review all program Validations and report Warnings and Remarks. Proceed with caution!";
            }
            set { steelProfileWarning = value; RaisePropertyChanged("SteelProfileWarning"); }
        }


        /// <summary>
        /// Anchor spacing warning. A translated string replaces the whole sentence, prefix
        /// included, because no prefix is added when the value is read.
        /// </summary>
        public string AnchorSpacingWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchorSpacingWarning)) return anchorSpacingWarning;
                return "Anchor Spacing: You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors. Please see and review all program Validations and report Warnings and Remarks. Proceed with caution!";
            }
            set { anchorSpacingWarning = value; RaisePropertyChanged("AnchorSpacingWarning"); }
        }

        /// <summary>
        /// Warning for anchor layouts on the base plate. Its prefix uses a dash-separated caption
        /// instead of a single term.
        /// </summary>
        public string AnchoronBasePlateWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(anchoronBasePlateWarning)) return anchoronBasePlateWarning;
                return "Anchor layouts - Base Plate: You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors.Please see and review all program Validations and report Warnings and Remarks.Proceed with caution!";
            }
            set { anchoronBasePlateWarning = value; RaisePropertyChanged("AnchoronBasePlateWarning"); }
        }


        /// <summary>
        /// Embedment warning, last of the out-of-range set. Like the others, it follows the same
        /// get and set pattern as SerialNumber.
        /// </summary>
        public string CalcAllEmbedmentWarning
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(calcAllEmbedmentWarning)) return calcAllEmbedmentWarning;
                return "Embedment: You have selected one or more inputs that are outside the input / boundary conditions for the selected anchors. Please see and review all program Validations and report Warnings and Remarks. Proceed with caution!";
            }
            set { calcAllEmbedmentWarning = value; RaisePropertyChanged("CalcAllEmbedmentWarning"); }
        }

        /// <summary>
        /// Validation message that is shorter than the warnings. It states that the adhesive anchor
        /// is not permitted for the entered long-term temperature range.
        /// </summary>
        public string LongTermTempValidation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(longTermTempValidation)) return longTermTempValidation;
                return "Selected adhesive anchor not permitted for the entered long term temperature range";
            }
            set { longTermTempValidation = value; RaisePropertyChanged("LongTermTempValidation"); }
        }

        /// <summary>
        /// Short-term twin of LongTermTempValidation. The two fields are independent, so assigning
        /// null to one does not reset the other.
        /// </summary>
        public string ShortTermTempValidation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shortTermTempValidation)) return shortTermTempValidation;
                return "Selected adhesive anchor not permitted for the entered short term temperature range";
            }
            set { shortTermTempValidation = value; RaisePropertyChanged("ShortTermTempValidation"); }
        }

        /// <summary>
        /// Status note for a discontinued anchor. The getter returns it whether or not any anchor
        /// is discontinued, so the caller decides when to show it.
        /// </summary>
        public string ProductStatus
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(productStatus)) return productStatus;
                return "Selected Anchor is discontinued and obsolete in this version.";
            }
            set { productStatus = value; RaisePropertyChanged("ProductStatus"); }
        }

        /// <summary>
        /// Message text for saving while a discontinued anchor is selected. The property only
        /// supplies the text and does nothing to saving itself.
        /// </summary>
        public string ObsoleteSavingErrorMessage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(obsoleteSavingErrorMessage)) return obsoleteSavingErrorMessage;
                return "The selected anchor is discontinued and obsolete in this version. You want to continue to Save the File.";
            }
            set { obsoleteSavingErrorMessage = value; RaisePropertyChanged("ObsoleteSavingErrorMessage"); }
        }

        /// <summary>
        /// Heading caption for project details. The company, engineer, contact and project captions
        /// follow it in this file.
        /// </summary>
        public string ProjectInformation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(projectInformation)) return projectInformation;
                return "Project Information";
            }
            set { projectInformation = value; RaisePropertyChanged("ProjectInformation"); }
        }

        /// <summary>
        /// A caption only: when nothing else has been set, the getter returns the label "Company",
        /// not an actual company name.
        /// </summary>
        public string Company
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(company)) return company;
                return "Company";
            }
            set { company = value; RaisePropertyChanged("Company"); }
        }

        /// <summary>
        /// Label for the engineer field. A whitespace-only translation counts as missing and yields
        /// the English label.
        /// </summary>
        public string ProjectEngineer
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(projectEngineer)) return projectEngineer;
                return "Project Engineer";
            }
            set { projectEngineer = value; RaisePropertyChanged("ProjectEngineer"); }
        }

        /// <summary>
        /// Address label for the specifier. It is separate from ProjectAddress, whose fallback adds
        /// the word "Project".
        /// </summary>
        public string SpecifierAddress
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(specifierAddress)) return specifierAddress;
                return "Address";
            }
            set { specifierAddress = value; RaisePropertyChanged("SpecifierAddress"); }
        }

        /// <summary>
        /// Phone label. Like every caption here, it is plain text and is not formatted when read.
        /// </summary>
        public string SpecifierPhone
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(specifierPhone)) return specifierPhone;
                return "Phone";
            }
            set { specifierPhone = value; RaisePropertyChanged("SpecifierPhone"); }
        }

        /// <summary>
        /// Email label. The property stores a caption, not an address, and does not check what is
        /// assigned.
        /// </summary>
        public string SpecifierEmail
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(specifierEmail)) return specifierEmail;
                return "Email";
            }
            set { specifierEmail = value; RaisePropertyChanged("SpecifierEmail"); }
        }


        /// <summary>
        /// Caption for the project name. The property is called SpecifierProject, while its
        /// fallback reads "Project Name".
        /// </summary>
        public string SpecifierProject
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(specifierProject)) return specifierProject;
                return "Project Name";
            }
            set { specifierProject = value; RaisePropertyChanged("SpecifierProject"); }
        }

        /// <summary>
        /// Project address label. It is kept apart from SpecifierAddress so the two can be
        /// translated differently.
        /// </summary>
        public string ProjectAddress
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(projectAddress)) return projectAddress;
                return "Project Address";
            }
            set { projectAddress = value; RaisePropertyChanged("ProjectAddress"); }
        }

        /// <summary>
        /// Caption for free-text comments. The fallback adds "Additional", which the property name
        /// leaves out.
        /// </summary>
        public string SpecifierComments
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(specifierComments)) return specifierComments;
                return "Additional Comments";
            }
            set { specifierComments = value; RaisePropertyChanged("SpecifierComments"); }
        }


        /// <summary>
        /// Heading caption for the selected anchor. The five captions that follow share the
        /// SelectedAnchor prefix.
        /// </summary>
        public string SelectedAnchorInformation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedAnchorInformation)) return selectedAnchorInformation;
                return "Selected Anchor Information";
            }
            set { selectedAnchorInformation = value; RaisePropertyChanged("SelectedAnchorInformation"); }
        }

        /// <summary>
        /// The "Name" label for the anchor, not the anchor's name itself.
        /// </summary>
        public string SelectedAnchorName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedAnchorName)) return selectedAnchorName;
                return "Name";
            }
            set { selectedAnchorName = value; RaisePropertyChanged("SelectedAnchorName"); }
        }

        /// <summary>
        /// Caption for nominal rebar size. While the field is blank it reads "Nominal Rebar Size".
        /// </summary>
        public string SelectedAnchorNominalRebarSize
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedAnchorNominalRebarSize)) return selectedAnchorNominalRebarSize;
                return "Nominal Rebar Size";
            }
            set { selectedAnchorNominalRebarSize = value; RaisePropertyChanged("SelectedAnchorNominalRebarSize"); }
        }

        /// <summary>
        /// Material caption. Assigning null is enough to return to the English label.
        /// </summary>
        public string SelectedAnchorMaterial
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedAnchorMaterial)) return selectedAnchorMaterial;
                return "Material";
            }
            set { selectedAnchorMaterial = value; RaisePropertyChanged("SelectedAnchorMaterial"); }
        }

        /// <summary>
        /// Approval caption. Its setter notifies under SelectedAnchorApproval, which matches the
        /// property name exactly.
        /// </summary>
        public string SelectedAnchorApproval
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedAnchorApproval)) return selectedAnchorApproval;
                return "Approval";
            }
            set { selectedAnchorApproval = value; RaisePropertyChanged("SelectedAnchorApproval"); }
        }

        /// <summary>
        /// The fallback joins two captions with a pipe, "Issued | Valid", so one label covers both
        /// the issue date and the validity date.
        /// </summary>
        public string SelectedAnchorIssuedValidDate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(selectedAnchorIssuedValidDate)) return selectedAnchorIssuedValidDate;
                return "Issued | Valid";
            }
            set { selectedAnchorIssuedValidDate = value; RaisePropertyChanged("SelectedAnchorIssuedValidDate"); }
        }


        /// <summary>
        /// Heading for installation data. The eight captions after it share the Installation
        /// prefix.
        /// </summary>
        public string InstallationInformation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installationInformation)) return installationInformation;
                return "Installation Information";
            }
            set { installationInformation = value; RaisePropertyChanged("InstallationInformation"); }
        }

        /// <summary>
        /// Drill method caption. Setting "" restores "Drill Method".
        /// </summary>
        public string InstallationDrillMethod
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installationDrillMethod)) return installationDrillMethod;
                return "Drill Method";
            }
            set { installationDrillMethod = value; RaisePropertyChanged("InstallationDrillMethod"); }
        }

        /// <summary>
        /// Caption for drill bit diameter. The property holds only the label, no numeric diameter.
        /// </summary>
        public string InstallationDrillBitDiameter
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installationDrillBitDiameter)) return installationDrillBitDiameter;
                return "Drill Bit Diameter";
            }
            set { installationDrillBitDiameter = value; RaisePropertyChanged("InstallationDrillBitDiameter"); }
        }

        /// <summary>
        /// This fallback is written as one word, "BaseMaterialTemperature", and is returned exactly
        /// that way while no text is set.
        /// </summary>
        public string InstallationBaseMaterialTemperature
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installationBaseMaterialTemperature)) return installationBaseMaterialTemperature;
                return "BaseMaterialTemperature";
            }
            set { installationBaseMaterialTemperature = value; RaisePropertyChanged("InstallationBaseMaterialTemperature"); }
        }

        /// <summary>
        /// Cartridge temperature caption. It uses a different field from the base material
        /// temperature caption above, so the two can change independently.
        /// </summary>
        public string InstallationAdhesiveCartridgeTemperature
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installationAdhesiveCartridgeTemperature)) return installationAdhesiveCartridgeTemperature;
                return "Adhesive Cartridge Temperature";
            }
            set { installationAdhesiveCartridgeTemperature = value; RaisePropertyChanged("InstallationAdhesiveCartridgeTemperature"); }
        }

        /// <summary>
        /// Caption for effective embedment. An assigned caption replaces the fallback as soon as it
        /// contains any visible character.
        /// </summary>
        public string InstallationEffectiveEmbedment
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installationEffectiveEmbedment)) return installationEffectiveEmbedment;
                return "Effective Embedment";
            }
            set { installationEffectiveEmbedment = value; RaisePropertyChanged("InstallationEffectiveEmbedment"); }
        }

        /// <summary>
        /// Torque caption. While unset, it is returned as "Installation Torque".
        /// </summary>
        public string InstallationTorque
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installationTorque)) return installationTorque;
                return "Installation Torque";
            }
            set { installationTorque = value; RaisePropertyChanged("InstallationTorque"); }
        }

        /// <summary>
        /// Minimum temperature caption. The getter applies the same blank check, so " " counts as
        /// unset.
        /// </summary>
        public string InstallationMinimumTemperature
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installationMinimumTemperature)) return installationMinimumTemperature;
                return "Minimum Temperature";
            }
            set { installationMinimumTemperature = value; RaisePropertyChanged("InstallationMinimumTemperature"); }
        }

        /// <summary>
        /// Hole condition caption, the last of the installation group.
        /// </summary>
        public string InstallationHoleCondition
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(installationHoleCondition)) return installationHoleCondition;
                return "Hole Condition";
            }
            set { installationHoleCondition = value; RaisePropertyChanged("InstallationHoleCondition"); }
        }

        /// <summary>
        /// Heading for base material data. It is followed by captions for type, concrete state and
        /// two strength labels.
        /// </summary>
        public string BaseMaterialInformation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(baseMaterialInformation)) return baseMaterialInformation;
                return "Base Material Information";
            }
            set { baseMaterialInformation = value; RaisePropertyChanged("BaseMaterialInformation"); }
        }
        /// <summary>
        /// Caption for base material type, following the same fallback rule.
        /// </summary>
        public string BaseMaterialType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(baseMaterialType)) return baseMaterialType;
                return "Base Material Type";
            }
            set { baseMaterialType = value; RaisePropertyChanged("BaseMaterialType"); }
        }

        /// <summary>
        /// Concrete state caption. It is independent of LoadConditionsLoadState despite the similar
        /// wording.
        /// </summary>
        public string BaseMaterialConcreteState
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(baseMaterialConcreteState)) return baseMaterialConcreteState;
                return "Concrete State";
            }
            set { baseMaterialConcreteState = value; RaisePropertyChanged("BaseMaterialConcreteState"); }
        }

        /// <summary>
        /// Uses an underscore-prefixed field, unlike most properties here. The get and set logic is
        /// otherwise the same.
        /// </summary>
        public string ConcreteStrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_concreteStrength)) return _concreteStrength;
                return "Concrete Strength";
            }
            set { _concreteStrength = value; RaisePropertyChanged("ConcreteStrength"); }
        }

        /// <summary>
        /// Compressive strength caption, also on an underscore-prefixed field. It is separate from
        /// ConcreteStrength, so each can hold its own text.
        /// </summary>
        public string BaseMaterialConcreteCompressiveStrength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_baseMaterialConcreteCompressiveStrength)) return _baseMaterialConcreteCompressiveStrength;
                return "Concrete Compressive Strength";
            }
            // The notification uses the property name, not the underscore field name, just as
            // ConcreteStrength does.
            set { _baseMaterialConcreteCompressiveStrength = value; RaisePropertyChanged("BaseMaterialConcreteCompressiveStrength"); }
        }

        /// <summary>
        /// Heading for the summary block. The five captions after it share the Summary prefix.
        /// </summary>
        public string SummaryResults
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(summaryResults)) return summaryResults;
                return "Summary Results";
            }
            set { summaryResults = value; RaisePropertyChanged("SummaryResults"); }
        }

        /// <summary>
        /// Design method caption, returned as "Design Method" until a non-blank value is set.
        /// </summary>
        public string SummaryDesignMethod
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(summaryDesignMethod)) return summaryDesignMethod;
                return "Design Method";
            }
            set { summaryDesignMethod = value; RaisePropertyChanged("SummaryDesignMethod"); }
        }

        /// <summary>
        /// Caption for the connection type. Its fallback spells "Post-Installed" with a hyphen.
        /// </summary>
        public string SummaryPostInstalledConnectionType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(summaryPostInstalledConnectionType)) return summaryPostInstalledConnectionType;
                return "Post-Installed Connection Type";
            }
            set { summaryPostInstalledConnectionType = value; RaisePropertyChanged("SummaryPostInstalledConnectionType"); }
        }

        /// <summary>
        /// Development length caption. It carries text only, no computed length.
        /// </summary>
        public string SummaryDevelopmentLength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(summaryDevelopmentLength)) return summaryDevelopmentLength;
                return "Development Length";
            }
            set { summaryDevelopmentLength = value; RaisePropertyChanged("SummaryDevelopmentLength"); }
        }

        /// <summary>
        /// Splice length caption. The literal is only a label for that value.
        /// </summary>
        public string SummarySpliceLength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(summarySpliceLength)) return summarySpliceLength;
                return "Splice Length";
            }
            set { summarySpliceLength = value; RaisePropertyChanged("SummarySpliceLength"); }
        }

        /// <summary>
        /// Drill length caption, with the same blank-to-English rule.
        /// </summary>
        public string SummaryDrillLength
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(summaryDrillLength)) return summaryDrillLength;
                return "Drill Length";
            }
            set { summaryDrillLength = value; RaisePropertyChanged("SummaryDrillLength"); }
        }

        /// <summary>
        /// Caption for the geometry section. Clearing it brings back "Geometric Conditions".
        /// </summary>
        public string GeometricConditions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(geometricConditions)) return geometricConditions;
                return "Geometric Conditions";
            }
            set { geometricConditions = value; RaisePropertyChanged("GeometricConditions"); }
        }

         /// <summary>
         /// Design inputs caption, returned as "Design Inputs" until a non-blank value is assigned.
         /// </summary>
         public string DesignInputs
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(designInputs)) return designInputs;
                return "Design Inputs";
            }
            set { designInputs = value; RaisePropertyChanged("DesignInputs"); }
        }


        #region Rebar Sheet
        /// <summary>
        /// Heading for post-installed bars. The fallback ends in spaces that are returned as part
        /// of the string, while an assigned value is returned exactly as given.
        /// </summary>
        public string PrintPIRSection
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printPIRSection)) return printPIRSection;
                return "Post-Installed Reinforcement Bars   ";
            }
            set { printPIRSection = value; RaisePropertyChanged("PrintPIRSection"); }
        }

        /// <summary>
        /// Rebar size caption for post-installed bars. It shares its fallback text with
        /// PrintCIPRebarSize but has its own field and notification name.
        /// </summary>
        public string PrintPIRRebarSize
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printPIRRebarSize)) return printPIRRebarSize;
                return "Rebar Size";
            }
            set { printPIRRebarSize = value; RaisePropertyChanged("PrintPIRRebarSize"); }
        }

        /// <summary>
        /// Material and grade caption for post-installed bars. The slash is part of the label.
        /// </summary>
        public string PrintPIRMaterialGrade
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printPIRMaterialGrade)) return printPIRMaterialGrade;
                return "Material/Grade";
            }
            set { printPIRMaterialGrade = value; RaisePropertyChanged("PrintPIRMaterialGrade"); }
        }
        /// <summary>
        /// Coating caption for post-installed bars. It is separate from PrintCIPRebarCoating, even
        /// though both fallbacks read the same.
        /// </summary>
        public string PrintPIRRebarCoating
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printPIRRebarCoating)) return printPIRRebarCoating;
                return "Rebar Coating";
            }
            set { printPIRRebarCoating = value; RaisePropertyChanged("PrintPIRRebarCoating"); }
        }

        /// <summary>
        /// Excess reinforcement caption for post-installed bars. It sits with the provided and
        /// required area captions that follow.
        /// </summary>
        public string PrintPIRExcessReinforcement
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printPIRExcessReinforcement)) return printPIRExcessReinforcement;
                return "Excess Reinforcement";
            }
            set { printPIRExcessReinforcement = value; RaisePropertyChanged("PrintPIRExcessReinforcement"); }
        }

        /// <summary>
        /// Area provided caption for post-installed bars. A blank value reads as "Area Provided".
        /// </summary>
        public string PrintPIRAreaProvided
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printPIRAreaProvided)) return printPIRAreaProvided;
                return "Area Provided";
            }
            set { printPIRAreaProvided = value; RaisePropertyChanged("PrintPIRAreaProvided"); }
        }

        /// <summary>
        /// Area required caption for post-installed bars. Its field is independent of the
        /// cast-in-place one.
        /// </summary>
        public string PrintPIRAreaRequired
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printPIRAreaRequired)) return printPIRAreaRequired;
                return "Area Required";
            }
            set { printPIRAreaRequired = value; RaisePropertyChanged("PrintPIRAreaRequired"); }
        }
        /// <summary>
        /// Confining reinforcement caption. The cast-in-place set in this file has no counterpart.
        /// </summary>
        public string PrintPIRConfiningReinforcement
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printPIRConfiningReinforcement)) return printPIRConfiningReinforcement;
                return "Confining Reinforcement";
            }
            set { printPIRConfiningReinforcement = value; RaisePropertyChanged("PrintPIRConfiningReinforcement"); }
        }

        /// <summary>
        /// Caption for expected rebar yielding. It also appears only in the post-installed set.
        /// </summary>
        public string PrintPIRRebarYieldingExpected
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printPIRRebarYieldingExpected)) return printPIRRebarYieldingExpected;
                return "Rebar Yielding Expected";
            }
            set { printPIRRebarYieldingExpected = value; RaisePropertyChanged("PrintPIRRebarYieldingExpected"); }
        }

        /// <summary>
        /// Heading for cast-in-place bars. The captions after it mirror the post-installed ones,
        /// except for confining reinforcement and yielding.
        /// </summary>
        public string PrintCIPSection
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printCIPSection)) return printCIPSection;
                return "Cast-In Place Reinforcement Bars";
            }
            set { printCIPSection = value; RaisePropertyChanged("PrintCIPSection"); }
        }

        /// <summary>
        /// Cast-in-place rebar size caption. Translating PrintPIRRebarSize leaves this one on
        /// "Rebar Size".
        /// </summary>
        public string PrintCIPRebarSize
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printCIPRebarSize)) return printCIPRebarSize;
                return "Rebar Size";
            }
            set { printCIPRebarSize = value; RaisePropertyChanged("PrintCIPRebarSize"); }
        }

        /// <summary>
        /// Cast-in-place material and grade caption, with the same fallback text as its
        /// post-installed twin.
        /// </summary>
        public string PrintCIPMaterialGrade
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printCIPMaterialGrade)) return printCIPMaterialGrade;
                return "Material/Grade";
            }
            set { printCIPMaterialGrade = value; RaisePropertyChanged("PrintCIPMaterialGrade"); }
        }
        /// <summary>
        /// Cast-in-place coating caption. It notifies under its own name, so only bindings on this
        /// property see the change.
        /// </summary>
        public string PrintCIPRebarCoating
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printCIPRebarCoating)) return printCIPRebarCoating;
                return "Rebar Coating";
            }
            set { printCIPRebarCoating = value; RaisePropertyChanged("PrintCIPRebarCoating"); }
        }

        /// <summary>
        /// Cast-in-place excess reinforcement caption. A whitespace-only assignment reads back as
        /// the English label.
        /// </summary>
        public string PrintCIPExcessReinforcement
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printCIPExcessReinforcement)) return printCIPExcessReinforcement;
                return "Excess Reinforcement";
            }
            set { printCIPExcessReinforcement = value; RaisePropertyChanged("PrintCIPExcessReinforcement"); }
        }

        /// <summary>
        /// Cast-in-place area provided caption, independent of PrintPIRAreaProvided.
        /// </summary>
        public string PrintCIPAreaProvided
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printCIPAreaProvided)) return printCIPAreaProvided;
                return "Area Provided";
            }
            set { printCIPAreaProvided = value; RaisePropertyChanged("PrintCIPAreaProvided"); }
        }

        /// <summary>
        /// Cast-in-place area required caption, the last of the cast-in-place set.
        /// </summary>
        public string PrintCIPAreaRequired
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(printCIPAreaRequired)) return printCIPAreaRequired;
                return "Area Required";
            }
            set { printCIPAreaRequired = value; RaisePropertyChanged("PrintCIPAreaRequired"); }
        }
        /// <summary>
        /// Heading for load conditions. It is followed by the load state and load direction
        /// captions.
        /// </summary>
        public string LoadConditions
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadConditions)) return loadConditions;
                return "Load Conditions";
            }
            set { loadConditions = value; RaisePropertyChanged("LoadConditions"); }
        }

        /// <summary>
        /// Load state caption. Null, empty and blank values all read as "Load State".
        /// </summary>
        public string LoadConditionsLoadState
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadConditionsLoadState)) return loadConditionsLoadState;
                return "Load State";
            }
            set { loadConditionsLoadState = value; RaisePropertyChanged("LoadConditionsLoadState"); }
        }

        /// <summary>
        /// Load direction caption. A blank assignment makes it read "Load Direction" again.
        /// </summary>
        public string LoadConditionsLoadDirection
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(loadConditionsLoadDirection)) return loadConditionsLoadDirection;
                return "Load Direction";
            }
            set { loadConditionsLoadDirection = value; RaisePropertyChanged("LoadConditionsLoadDirection"); }
        }
        #endregion
    }
}
