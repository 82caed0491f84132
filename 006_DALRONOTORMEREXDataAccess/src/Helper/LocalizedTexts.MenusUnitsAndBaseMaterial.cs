/*
 * Supplies the display texts for menus, section headers, base-material and wall labels, report
 * wording and unit abbreviations, each as a string property. Most getters return the stored
 * translation when it holds visible text and otherwise a fixed English fallback, so screens show
 * English until translations are assigned. Each setter writes its value to a field, and all except
 * those of AnchorSpecificationMenuItem and HelpPDFMenuItem call RaisePropertyChanged with the
 * property's name so bound screens re-read it. Unit labels test whether
 * Globals.Default.ToCurrentDesignUnit equals 1 on every read and delegate to an imperial or metric
 * companion property. AllUnitConversions assigns each of those labels to itself to push a unit
 * switch out to the screens.
 */
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Windows;
using System.ComponentModel;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged

    {

        /// <summary>
        /// Each label follows one rule. A translation that is null, empty or only whitespace counts
        /// as not loaded, and the English text is returned instead. Setting a label to whitespace
        /// therefore restores the English default.
        /// </summary>
        public string Anchors
        {
            get {
                // Example: with anchors holding "Anker", that text is returned unchanged. With
                // anchors null, "" or " \t", IsNullOrWhiteSpace is true and the getter answers
                // "ANCHORS". Nothing trims or re-cases a real translation, so leading spaces in a
                // non-blank value reach the screen.
                if (!string.IsNullOrWhiteSpace(anchors))
                    return anchors;
                else
                    return "ANCHORS";
            }
            // The setter stores the raw value and raises PropertyChanged, so bound screens
            // refresh. The English fallback is applied only when the value is read.
            set { anchors = value; RaisePropertyChanged("Anchors"); }
        }
        /// <summary>
        /// Same pattern, with its own field and the fallback "ANCHOR SELECTION". The string handed
        /// to RaisePropertyChanged must stay identical to the property name, because bindings match
        /// on that name and a mismatch would leave screens showing stale text.
        /// </summary>
        public string AnchorSelection { get {

                if (!string.IsNullOrWhiteSpace(anchorSelection))
                    return anchorSelection;
                else
                    return "ANCHOR SELECTION";
            } set {  anchorSelection = value; RaisePropertyChanged("AnchorSelection"); } }

        /// <summary>
        /// The fallbacks HOME, TOOLS, REPORT, PRINT, HELP and UPDATE are upper case, while the
        /// other menu fallbacks here are mixed case. A loaded translation is returned exactly as
        /// stored, so it decides its own casing.
        /// </summary>
        public string HomeMenuItem { get {

                if (!string.IsNullOrWhiteSpace(homeMenuItem))
                    return homeMenuItem;
                else
                    return "HOME";
            } set { homeMenuItem = value;RaisePropertyChanged("HomeMenuItem"); } }

        /// <summary>
        /// With newMenuItem unset, the caption is "New". Assigning "   " later brings "New" back,
        /// because whitespace-only text is treated like a missing translation rather than as a
        /// blank caption.
        /// </summary>
        public string NewMenuItem { get {

                if (!string.IsNullOrWhiteSpace(newMenuItem))
                    return newMenuItem;
                else
                    return "New";

            } set {  newMenuItem = value; RaisePropertyChanged("NewMenuItem"); } }

        /// <summary>
        /// Open, Save, Save As and Recent Projects each keep a separate field. A partial set of
        /// translations can therefore leave some of these items in English while the others are
        /// translated.
        /// </summary>
        public string OpenMenuItem { get {

                if (!string.IsNullOrWhiteSpace(openMenuItem))
                    return openMenuItem;
                else
                    return "Open";
            } set {  openMenuItem = value; RaisePropertyChanged("OpenMenuItem"); } }

        public string SaveMenuItem { get {

                if (!string.IsNullOrWhiteSpace(saveMenuItem))
                    return saveMenuItem;
                else
                    return "Save";
            } set {  saveMenuItem = value; RaisePropertyChanged("SaveMenuItem"); } }

        public string SaveAsMenuItem { get {

                if (!string.IsNullOrWhiteSpace(saveAsMenuItem))
                    return saveAsMenuItem;
                else
                    return "Save As";
            } set {  saveAsMenuItem = value; RaisePropertyChanged("SaveAsMenuItem"); } }

        /// <summary>
        /// The getter reads recProjMenuItem and falls back to "Recent Projects". If the property is
        /// renamed, the literal "RecProjMenuItem" in the setter has to be renamed with it, or
        /// bindings stop receiving the change.
        /// </summary>
        public string RecProjMenuItem { get {

                if (!string.IsNullOrWhiteSpace(recProjMenuItem))
                    return recProjMenuItem;
                else
                    return "Recent Projects";
            } set {  recProjMenuItem = value; RaisePropertyChanged("RecProjMenuItem"); } }

        /// <summary>
        /// This setter does not compare old and new text, so assigning the same translation twice
        /// raises the notification twice. That costs only a re-read by the bound screens.
        /// </summary>
        public string ExitMenuItem { get {

                if (!string.IsNullOrWhiteSpace(exitMenuItem))
                    return exitMenuItem;
                else
                    return "Exit";

            } set {  exitMenuItem = value; RaisePropertyChanged("ExitMenuItem"); } }

        /// <summary>
        /// Falls back to the upper-case "TOOLS". Like the other upper-case fallbacks, it changes
        /// case only through a translation, never through code here.
        /// </summary>
        public string ToolsMenuItem { get {

                if (!string.IsNullOrWhiteSpace(toolsMenuItem))
                    return toolsMenuItem;
                else
                    return "TOOLS";
            } set {  toolsMenuItem = value; RaisePropertyChanged("ToolsMenuItem"); } }

        /// <summary>
        /// The getter keeps no cache. Each read looks at drawSpecMenuItem afresh and returns either
        /// the latest assigned text or "Drawing Specification".
        /// </summary>
        public string DrawSpecMenuItem {
            get {
                if (!string.IsNullOrWhiteSpace(drawSpecMenuItem))
                    return drawSpecMenuItem;
                else
                    return "Drawing Specification";
            }
            set {  drawSpecMenuItem = value; RaisePropertyChanged("DrawSpecMenuItem"); }
        }

        /// <summary>
        /// With no translation, the caption reads "General Notes". A translation of only spaces
        /// counts as none.
        /// </summary>
        public string GeneralNotesMenuItem { get {

                if (!string.IsNullOrWhiteSpace(generalNotesMenuItem))
                    return generalNotesMenuItem;
                else
                    return "General Notes";
            } set { generalNotesMenuItem = value; RaisePropertyChanged("GeneralNotesMenuItem"); } }

        /// <summary>
        /// This setter raises no PropertyChanged, so screens already bound to this label keep the
        /// old text after a new translation is assigned.
        /// </summary>
        public string AnchorSpecificationMenuItem { get {

                // Because the getter reads the field on every call, a translation assigned before
                // a screen first reads this caption is still shown there.
                if (!string.IsNullOrWhiteSpace(anchorSpecificationMenuItem))
                    return anchorSpecificationMenuItem;
                else
                    return "Anchor Specification";

            } set { anchorSpecificationMenuItem = value; } }



        /// <summary>
        /// This setter raises no PropertyChanged, so a new value reaches bound screens only when
        /// they read the label again for some other reason.
        /// </summary>
        public string HelpPDFMenuItem
        {
            get {
                // With helpPDFMenuItem null, empty or whitespace, the caption is "User Manual".
                if (!string.IsNullOrWhiteSpace(helpPDFMenuItem))
                    return helpPDFMenuItem;
                else
                    return "User Manual";


            }
            set { helpPDFMenuItem = value; }
        }

        /// <summary>
        /// Falls back to "Custom Anchor". Its notification name matches the property, so a
        /// translation assigned while the menu is open shows at once.
        /// </summary>
        public string CustomAnchorMenuItem
        {
            get {
                if (!string.IsNullOrWhiteSpace(customAnchorMenuItem))
                    return customAnchorMenuItem;
                else
                    return "Custom Anchor";
            }
            set { customAnchorMenuItem = value; RaisePropertyChanged("CustomAnchorMenuItem"); }
        }

        /// <summary>
        /// Export and Import are separate labels with separate fields. Translating one does not
        /// translate the other.
        /// </summary>
        public string ExportMenuItem { get {

                if (!string.IsNullOrWhiteSpace(exportMenuItem))
                    return exportMenuItem;
                else
                    return "Export";

            } set {  exportMenuItem = value; RaisePropertyChanged("ExportMenuItem"); } }

        /// <summary>
        /// The upper-case fallback "REPORT" is independent of the report-body labels further down,
        /// such as Report_CalcualtionVaraible, which keep their own fields.
        /// </summary>
        public string ReportMenuItem { get {

                if (!string.IsNullOrWhiteSpace(reportMenuItem))
                    return reportMenuItem;
                else
                    return "REPORT";
            } set { reportMenuItem = value; RaisePropertyChanged("ReportMenuItem"); } }

        public string ImportMenuItem { get {

                if (!string.IsNullOrWhiteSpace(importMenuItem))
                    return importMenuItem;
                else
                    return "Import";
            } set {  importMenuItem = value; RaisePropertyChanged("ImportMenuItem"); } }

        /// <summary>
        /// PRINT falls back to upper case, while Print Design and Print Project below fall back to
        /// mixed case.
        /// </summary>
        public string PrintMenuItem { get {

                if (!string.IsNullOrWhiteSpace(printMenuItem))
                    return printMenuItem;
                else
                    return "PRINT";
            } set { printMenuItem = value; RaisePropertyChanged("PrintMenuItem"); } }

        public string PrintDesignMenuItem { get {

                if (!string.IsNullOrWhiteSpace(printDesignMenuItem))
                    return printDesignMenuItem;
                else
                    return "Print Design";
            } set { printDesignMenuItem = value; RaisePropertyChanged("PrintDesignMenuItem"); } }

        /// <summary>
        /// Falls back to "Print Project". The notification string repeats the property name
        /// exactly.
        /// </summary>
        public string PrintProjectMenuItem { get {

                if (!string.IsNullOrWhiteSpace(printProjectMenuItem))
                    return printProjectMenuItem; 
                else
                    return "Print Project";
            } set { printProjectMenuItem = value; RaisePropertyChanged("PrintProjectMenuItem"); } }

        /// <summary>
        /// The backing field is spelled tormeRexHelpMenuItem, with different casing from the
        /// property. The notification string follows the property name, which is the name bindings
        /// match.
        /// </summary>
        public string TORMEREXHelpMenuItem { get {

                if (!string.IsNullOrWhiteSpace(tormeRexHelpMenuItem))
                    return tormeRexHelpMenuItem;
                else
                    return "TORMEREX Help";
            } set { tormeRexHelpMenuItem = value; RaisePropertyChanged("TORMEREXHelpMenuItem"); } }

        /// <summary>
        /// Falls back to "About TORMEREX". The product name in the fallback is fixed text and is
        /// never built from another label.
        /// </summary>
        public string AboutTORMEREXMenuItem { get {

                if (!string.IsNullOrWhiteSpace(aboutTORMEREXMenuItem))
                    return aboutTORMEREXMenuItem;
                else
                    return "About TORMEREX";
            } set { aboutTORMEREXMenuItem = value; RaisePropertyChanged("AboutTORMEREXMenuItem"); } }

        /// <summary>
        /// The getter and setter use the field activationTORMEREXMenuItem, while the notification
        /// and the bindings use ActivationMenuItem. A search for a field named after the property
        /// will not find it.
        /// </summary>
        public string ActivationMenuItem { get {

                if (!string.IsNullOrWhiteSpace(activationTORMEREXMenuItem))
                    return activationTORMEREXMenuItem;
                else
                    return "Activation";
            } set { activationTORMEREXMenuItem = value; RaisePropertyChanged("ActivationMenuItem"); } }

        /// <summary>
        /// Falls back to "Check for Updates". It has no link to UpdateAvailMenuItem or
        /// UpdateAvailable, which keep separate fields.
        /// </summary>
        public string CheckUpdatesMenuItem { get {

                if (!string.IsNullOrWhiteSpace(checkUpdatesMenuItem))
                    return checkUpdatesMenuItem;
                else
                    return "Check for Updates";
            } set {checkUpdatesMenuItem = value; RaisePropertyChanged("CheckUpdatesMenuItem"); } }

        /// <summary>
        /// Falls back to "Preferences". An assigned value replaces it until whitespace is assigned
        /// again.
        /// </summary>
        public string PreferencesMenuItem { get {

                if (!string.IsNullOrWhiteSpace(preferencesMenuItem))
                    return preferencesMenuItem;
                else
                    return "Preferences";
            } set {  preferencesMenuItem = value; RaisePropertyChanged("PreferencesMenuItem"); } }

        /// <summary>
        /// Falls back to the upper-case "HELP", which is separate from TORMEREXHelpMenuItem and its
        /// own text.
        /// </summary>
        public string HelpMenuItem { get {

                if (!string.IsNullOrWhiteSpace(helpMenuItem))
                    return helpMenuItem;
                else
                    return "HELP";

            } set {  helpMenuItem = value; RaisePropertyChanged("HelpMenuItem"); } }

        /// <summary>
        /// Falls back to "Language". The individual language choices below are separate labels.
        /// </summary>
        public string CultureMenuItem { get {

                if (!string.IsNullOrWhiteSpace(cultureMenuItem))
                    return cultureMenuItem;
                else
                    return "Language";
            
            } set {  cultureMenuItem = value; RaisePropertyChanged("CultureMenuItem"); } }

        /// <summary>
        /// Falls back to "Send Crash Report". The setter notifies under "SendCrashMenuItem"
        /// exactly.
        /// </summary>
        public string SendCrashMenuItem { get {

                if (!string.IsNullOrWhiteSpace(sendCrashMenuItem))
                    return sendCrashMenuItem;
                else
                    return "Send Crash Report";
            } set {  sendCrashMenuItem = value; RaisePropertyChanged("SendCrashMenuItem"); } }

        /// <summary>
        /// The language names fall back to English words, so with no translation loaded the choices
        /// read "English" and "Chinese". Each can be translated on its own.
        /// </summary>
        public string EnglishCultureMenuItem { get {

                if (!string.IsNullOrWhiteSpace(englishCultureMenuItem))
                    return englishCultureMenuItem;
                else
                    return "English";
            } set { englishCultureMenuItem = value; RaisePropertyChanged("EnglishCultureMenuItem"); } }


        public string ChineseCultureMenuItem
        {
            get
            {

                // Same rule as EnglishCultureMenuItem: a blank chineseCultureMenuItem yields
                // "Chinese".
                if (!string.IsNullOrWhiteSpace(chineseCultureMenuItem))
                    return chineseCultureMenuItem;
                else
                    return "Chinese";
            }
            set { chineseCultureMenuItem = value; RaisePropertyChanged("ChineseCultureMenuItem"); }
        }

        /// <summary>
        /// The fallback "UPDATE" is the menu caption. UpdateAvailable holds the longer "Update
        /// Available" text.
        /// </summary>
        public string UpdateAvailMenuItem
        {
            get {
                if (!string.IsNullOrWhiteSpace(updateAvailMenuItem))
                    return updateAvailMenuItem;
                else
                    return "UPDATE";


            }
            // Notifies only "UpdateAvailMenuItem". UpdateAvailable has its own field and
            // notification, so changing one caption leaves the other as it was.
            set { updateAvailMenuItem = value; RaisePropertyChanged("UpdateAvailMenuItem"); }
        }

        public string ReleaseNotesMenuItem
        {
            get {
                // Falls back to "Release Notes" when releaseNotesMenuItem holds no visible text.
                if (!string.IsNullOrWhiteSpace(releaseNotesMenuItem))
                    return releaseNotesMenuItem;
                else
                    return "Release Notes";
            }
            set { releaseNotesMenuItem = value; RaisePropertyChanged("ReleaseNotesMenuItem"); }
        }

        public string UpdateAvailable
        {
            get {
                // Example: with updateAvailable set to "Nuova versione", that text is shown. With
                // updateAvailable null, the label reads "Update Available".
                if (!string.IsNullOrWhiteSpace(updateAvailable))
                    return updateAvailable;
                else
                    return "Update Available";


              
            }
            set { updateAvailable = value; RaisePropertyChanged("UpdateAvailable"); }
        }

        public string LoadConditionHeader
        {
            get
            {
                // Falls back to the upper-case header "LOAD CONDITIONS".
                if (!string.IsNullOrWhiteSpace(loadConditionHeader))
                    return loadConditionHeader;
                else
                    return "LOAD CONDITIONS";



            }
            set { loadConditionHeader = value; RaisePropertyChanged("LoadConditionHeader"); }
        }


        public string PIRDesignTypesHeader
        {
            get
            {
                // The field is spelled pIRDesignTypesHeader. Its fallback is the full upper-case
                // header text, and no abbreviation of it is shown.
                if (!string.IsNullOrWhiteSpace(pIRDesignTypesHeader))
                    return pIRDesignTypesHeader;
                else
                    return "POST INSTALLED REBAR DESIGN TYPE";
            }
            set { pIRDesignTypesHeader = value; RaisePropertyChanged("PIRDesignTypesHeader"); }
        }




        public string LabelDesignClass1
        {
            get
            {
                // The field labeldesignClass1 uses a lower-case d, while the property and the
                // notification use LabelDesignClass1. The two design-class labels differ only in
                // the trailing digit of their fallback.
                if (!string.IsNullOrWhiteSpace(labeldesignClass1))
                    return labeldesignClass1;
                else
                    return "Design Class 1";
            }
            set { labeldesignClass1 = value; RaisePropertyChanged("LabelDesignClass1"); }

        }
        public string LabelDesignClass2
        {
            get
            {
                // Falls back to "Design Class 2". It is kept fully separate from
                // LabelDesignClass1.
                if (!string.IsNullOrWhiteSpace(labeldesignClass2))
                    return labeldesignClass2;
                else
                    return "Design Class 2";

            }
            set { labeldesignClass2 = value; RaisePropertyChanged("LabelDesignClass2"); }
        }
        public string BaseMaterial
        {
            get
            {
                // The fallback "BASE MATERIAL" is a header. BaseMaterialProperties further down is
                // a different label with its own field.
                if (!string.IsNullOrWhiteSpace(baseMaterial))
                    return baseMaterial;
                else
                    return "BASE MATERIAL";

            }
            set { baseMaterial = value; RaisePropertyChanged("BaseMaterial"); }
        }
        public string Thickness
        {
            get
            {
                // Thickness and WallThickness have separate fields and fallbacks, so translating
                // one leaves the other in English until it is set too.
                if (!string.IsNullOrWhiteSpace(thickness))
                    return thickness;
                else
                    return "Thickness";

            }
            set { thickness = value; RaisePropertyChanged("Thickness"); }
        }

       
        /// <summary>
        /// This is a unit-dependent label. A ToCurrentDesignUnit of 1 returns the imperial text,
        /// falling back to "in", and every other value returns the metric text, falling back to
        /// "mm".
        /// </summary>
        public string ShortInchMeasurement
        {
            get
            {
                // Example: with the setting at 1 and no imperial translation, the read goes to
                // ShortInchMeasurementImp and yields "in". With the setting at 2, it goes to
                // ShortInchMeasurementMetric and yields "mm". The choice is made again on every
                // read.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return ShortInchMeasurementImp;
                }
                else
                {
                    return ShortInchMeasurementMetric;
                }
            }
            // Both branches raise the notification on every assignment. A self-assignment
            // therefore makes bound screens re-read the getter after the unit setting changes.
            set
            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // The text on screen comes from ShortInchMeasurementImp or
                    // ShortInchMeasurementMetric. A translation must be assigned there to show up.
                    // Assigning this property stores into shortInchMeasurement and triggers the
                    // refresh.
                    this.shortInchMeasurement = value;
                    RaisePropertyChanged("ShortInchMeasurement");
                }
                else
                {
                    this.shortInchMeasurement = value;
                    RaisePropertyChanged("ShortInchMeasurement");

                }
            }
        }

        /// <summary>
        /// The imperial half of ShortInchMeasurement. A translation that is null, empty or only
        /// whitespace counts as missing, and "in" is shown instead.
        /// </summary>
        public string ShortInchMeasurementImp
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shortInchMeasurementImp))
                    return shortInchMeasurementImp;
                else
                    return "in";

            }
            // Notifies only under "ShortInchMeasurementImp". A screen bound to
            // ShortInchMeasurement does not hear it, so after translations load, the combined
            // label also needs a refresh, for example through AllUnitConversions.
            set { shortInchMeasurementImp = value; RaisePropertyChanged("ShortInchMeasurementImp"); }
        }

        /// <summary>
        /// The metric half of ShortInchMeasurement. It falls back to "mm" when no usable
        /// translation is set.
        /// </summary>
        public string ShortInchMeasurementMetric
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shortInchMeasurementMetric))
                    return shortInchMeasurementMetric;
                else
                    return "mm";

            }
            // As with the imperial half, this notification reaches bindings on
            // ShortInchMeasurementMetric only, not those on ShortInchMeasurement.
            set { shortInchMeasurementMetric = value; RaisePropertyChanged("ShortInchMeasurementMetric"); }
        }

        /// <summary>
        /// Same unit rule as ShortInchMeasurement, for the X-axis label: "in :X" when the setting
        /// is 1, otherwise "mm :X".
        /// </summary>
        public string ShortInchMeasurementX
        {
            get
            {
                // Example: with the setting at 1 and ShortInchMeasurementXImp set to "  ", the
                // result is "in :X". With the setting at 0 and ShortInchMeasurementXMetric set to
                // "mm (X)", that stored text is returned.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return ShortInchMeasurementXImp;
                }
                else
                {
                    return ShortInchMeasurementXMetric;
                }
            }
            // The notification is raised on every assignment, so assigning the label to itself
            // refreshes it.
            set
            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // The axis label shown comes from ShortInchMeasurementXImp or
                    // ShortInchMeasurementXMetric. This assignment stores into
                    // shortInchMeasurementX and raises the refresh.
                    this.shortInchMeasurementX = value;
                    RaisePropertyChanged("ShortInchMeasurementX");
                }
                else
                {
                    this.shortInchMeasurementX = value;
                    RaisePropertyChanged("ShortInchMeasurementX");

                }
            }
        }

        /// <summary>
        /// Same unit rule as ShortInchMeasurement, for the Y-axis label: "in :Y" when the setting
        /// is 1, otherwise "mm :Y".
        /// </summary>
        public string ShortInchMeasurementY
        {
            get
            {
                // Reads ShortInchMeasurementYImp for a setting of 1 and
                // ShortInchMeasurementYMetric for anything else, so the Y label switches units
                // together with the X label.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return ShortInchMeasurementYImp;
                }
                else
                {
                    return ShortInchMeasurementYMetric;
                }
            }
            // The notification is raised on every assignment, so assigning the label to itself
            // refreshes it.
            set
            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // As for the X label, the shown text comes from the Y companions. This write
                    // stores into shortInchMeasurementY and notifies.
                    this.shortInchMeasurementY = value;
                    RaisePropertyChanged("ShortInchMeasurementY");
                }
                else
                {
                    this.shortInchMeasurementY = value;
                    RaisePropertyChanged("ShortInchMeasurementY");

                }
            }
        }

        public string ShortInchMeasurementXImp
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shortInchMeasurementXImp))
                    return shortInchMeasurementXImp;
                else
                    return "in :X";

            }
            // The imperial and metric axis halves do not depend on the unit setting, so their
            // setters only need to notify their own names.
            set { shortInchMeasurementXImp = value; RaisePropertyChanged("ShortInchMeasurementXImp"); }
        }

        public string ShortInchMeasurementXMetric
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shortInchMeasurementXMetric))
                    return shortInchMeasurementXMetric;
                else
                    return "mm :X";

            }
            set { shortInchMeasurementXMetric = value; RaisePropertyChanged("ShortInchMeasurementXMetric"); }
        }

        public string ShortInchMeasurementYImp
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shortInchMeasurementYImp))
                    return shortInchMeasurementYImp;
                else
                    return "in :Y";

            }
            // Notifies "ShortInchMeasurementYImp" only. The combined ShortInchMeasurementY is
            // refreshed separately.
            set { shortInchMeasurementYImp = value; RaisePropertyChanged("ShortInchMeasurementYImp"); }
        }

        public string ShortInchMeasurementYMetric
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(shortInchMeasurementYMetric))
                    return shortInchMeasurementYMetric;
                else
                    return "mm :Y";

            }
            set { shortInchMeasurementYMetric = value; RaisePropertyChanged("ShortInchMeasurementYMetric"); }
        }


        /// <summary>
        /// A setting of 1 returns ShortFeetMeasurementImp and any other value returns
        /// ShortFeetMeasurementMetric. With no translation loaded these give "in" and "mm".
        /// </summary>
        public string ShortFeetMeasurement
        {
            get
            {
                // Its companions ShortFeetMeasurementImp and ShortFeetMeasurementMetric have their
                // own fields. Translations for this label and for ShortInchMeasurement can
                // therefore differ, even though both fall back to "in" and "mm".
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return ShortFeetMeasurementImp;
                }
                else
                {
                    return ShortFeetMeasurementMetric;
                }
            }
            // The notification is raised on every assignment, so AllUnitConversions can refresh
            // this label by assigning it to itself.
            set
            {

                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    this.shortInchMeasurement = value;
                    RaisePropertyChanged("ShortFeetMeasurement");
                }
                else
                {
                    this.shortInchMeasurement = value;
                    RaisePropertyChanged("ShortFeetMeasurement");

                }
            }
        }

        public string ShortFeetMeasurementImp
        {
            get
            {
                // Example: shortFeetMeasurementImp holding "ft" returns "ft". Left blank, it
                // returns "in".
                if (!string.IsNullOrWhiteSpace(shortFeetMeasurementImp))
                    return shortFeetMeasurementImp;
                else
                    return "in";

            }
            set { shortFeetMeasurementImp = value; RaisePropertyChanged("ShortFeetMeasurementImp"); }
        }

        public string ShortFeetMeasurementMetric
        {
            get
            {
                // Returns "mm" when shortFeetMeasurementMetric has no visible text.
                if (!string.IsNullOrWhiteSpace(shortFeetMeasurementMetric))
                    return shortFeetMeasurementMetric;
                else
                    return "mm";

            }
            set { shortFeetMeasurementMetric = value; RaisePropertyChanged("ShortFeetMeasurementMetric"); }
        }


        public string EndCover
        {
            get
            {
                // Falls back to "End Cover" when endCover is blank.
                if (!string.IsNullOrWhiteSpace(endCover))
                    return endCover;
                else
                    return "End Cover";

            }
            set { endCover = value; RaisePropertyChanged("EndCover"); }
        }


        public string Postinstalledbar
        {

            get
            {
                // The field postinstalledbar and the property Postinstalledbar are both spelled
                // with a lower-case b. The notification string copies the property spelling
                // exactly.
                if (!string.IsNullOrWhiteSpace(postinstalledbar))
                    return postinstalledbar;
                else
                    return "POST INSTALLED BAR";

            }
            set { postinstalledbar = value; RaisePropertyChanged("Postinstalledbar"); }
        }


        public string EdgeDistance
        {
            get
            {
                // Falls back to "Edge Distance". The text does not switch with the unit setting.
                // Any unit suffix comes from the unit labels.
                if (!string.IsNullOrWhiteSpace(edgeDistance))
                    return edgeDistance;
                else
                    return "Edge Distance";

            }
            set { edgeDistance = value; RaisePropertyChanged("EdgeDistance"); }
        }


        public string Spacing
        {
            get
            {
                // The general spacing label. SpacingX and SpacingY below are separate labels with
                // their own fallbacks.
                if (!string.IsNullOrWhiteSpace(spacing))
                    return spacing;
                else
                    return "Spacing";

            }
            set { spacing = value; RaisePropertyChanged("Spacing"); }
        }


        public string SpacingPICI
        {
            get
            {
                // Falls back to "Spacing PI to CI" exactly as written. The abbreviations are part
                // of the fallback text.
                if (!string.IsNullOrWhiteSpace(spacingPICI))
                    return spacingPICI;
                else
                    return "Spacing PI to CI";

            }
            set { spacingPICI = value; RaisePropertyChanged("SpacingPICI"); }
        }


                public string CastinPlaceBar
                {
                    get
                    {
                        // Falls back to "CAST IN PLACE BAR". Its notification name keeps the
                        // lower-case "in" of the property name.
                        if (!string.IsNullOrWhiteSpace(castinPlaceBar))
                            return castinPlaceBar;
                        else
                            return "CAST IN PLACE BAR";

                    }
                    set { castinPlaceBar = value; RaisePropertyChanged("CastinPlaceBar"); }
        }


                public string WallWidth
                {
                    get
                    {
                        // Falls back to "Wall Width". Like the other wall labels, it is
                        // independent of the base-material Thickness label.
                        if (!string.IsNullOrWhiteSpace(wallWidth))
                            return wallWidth;
                        else
                            return "Wall Width";

                    }
                    set { wallWidth = value; RaisePropertyChanged("WallWidth"); }
        }


                public string SpacingX
                {
                    get
                    {
                        // "Spacing X" here is a plain caption. The unit-dependent axis text lives
                        // in ShortInchMeasurementX.
                        if (!string.IsNullOrWhiteSpace(spacingX))
                            return spacingX;
                        else
                            return "Spacing X";

                    }
                    set { spacingX = value; RaisePropertyChanged("SpacingX"); }
        }


                public string SpacingY
                {
                    get
                    {
                        // Falls back to "Spacing Y" and is translated apart from SpacingX.
                        if (!string.IsNullOrWhiteSpace(spacingY))
                            return spacingY;
                        else
                            return "Spacing Y";

                    }
                    set { spacingY = value; RaisePropertyChanged("SpacingY"); }
        }


                public string WallThickness
                {
                    get
                    {
                        // Falls back to "Wall Thickness". It is not tied to Thickness above.
                        if (!string.IsNullOrWhiteSpace(wallThickness))
                            return wallThickness;
                        else
                            return "Wall Thickness";

                    }
                    set { wallThickness = value; RaisePropertyChanged("WallThickness"); }
        }


                /// <summary>
                /// This label and Postinstalledbar fall back to the same English text, but each is
                /// translated on its own.
                /// </summary>
                public string PostInstalledBarYE
                {
                    get
                    {
                        if (!string.IsNullOrWhiteSpace(postInstalledBarYE))
                            return postInstalledBarYE;
                        else
                            return "POST INSTALLED BAR";

                    }
                    // Notifies "PostInstalledBarYE". A screen bound to Postinstalledbar is not
                    // refreshed by this assignment.
                    set { postInstalledBarYE = value; RaisePropertyChanged("PostInstalledBarYE"); }
        }


                /// <summary>
                /// Falls back to the yield-not-expected wording, which sets it apart from
                /// PostInstalledBarYE.
                /// </summary>
                public string PostInstalledBarYNE
                {
                    get
                    {
                        // Example: with postInstalledBarYNE empty, the label reads "POST INSTALLED
                        // BAR (Yield Not Expected)". A translation replaces the whole string,
                        // including the bracketed part.
                        if (!string.IsNullOrWhiteSpace(postInstalledBarYNE))
                            return postInstalledBarYNE;
                        else
                            return "POST INSTALLED BAR (Yield Not Expected)";

                    }
                    set { postInstalledBarYNE = value; RaisePropertyChanged("PostInstalledBarYNE"); }
        }


       
        public string Report_CalcualtionVaraible
        {
            get
            {
                // The getter reads reportCalculation, and the notification uses the property name
                // exactly as spelled, Report_CalcualtionVaraible. Both must change together if the
                // property is renamed.
                if (!string.IsNullOrWhiteSpace(reportCalculation))
                    return reportCalculation;
                else
                    return "Calculations";

            }
            set { reportCalculation = value; RaisePropertyChanged("Report_CalcualtionVaraible"); }
        }

       
        public string Report_VelocityVaraible
        {
            get
            {
                // Reads reportvelocity and falls back to "Velocity Pressure".
                if (!string.IsNullOrWhiteSpace(reportvelocity))
                    return reportvelocity;
                else
                    return "Velocity Pressure";

            }
            set { reportvelocity = value; RaisePropertyChanged("Report_VelocityVaraible"); }
        }





      
        public string Report_BMEGustFactor
        {
            get
            {
                // The field is reportGuestFactor, while the fallback text is "Gust Factor".
                // Bindings use the property name Report_BMEGustFactor.
                if (!string.IsNullOrWhiteSpace(reportGuestFactor))
                    return reportGuestFactor;
                else
                    return "Gust Factor";

            }
            set { reportGuestFactor = value; RaisePropertyChanged("Report_BMEGustFactor"); }
        }


       
        public string Report_Force_EquationText
        {
            get
            {
                // Reads reportForce and falls back to "Force coefficient", a caption for report
                // output only.
                if (!string.IsNullOrWhiteSpace(reportForce))
                    return reportForce;
                else
                    return "Force coefficient";

            }
            set { reportForce = value; RaisePropertyChanged("Report_Force_EquationText"); }

        }

       

        /// <summary>
        /// The fallback describes a product of two coefficients, and it is shown as report text
        /// only. Nothing is computed from it.
        /// </summary>
        public string Report_PressureCoeefient_EquationText
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(reportPressureCoeeficent))
                    return reportPressureCoeeficent;
                else
                    return "Gust-Effect Factor * External Pressure Coefficient";

            }
            // The notification string repeats the property's own spelling,
            // Report_PressureCoeefient_EquationText, which is the name bindings need.
            set { reportPressureCoeeficent = value; RaisePropertyChanged("Report_PressureCoeefient_EquationText"); }
        }

        public string BaseMaterialProperties
        {
            get
            {
                // Falls back to "BASE MATERIAL PROPERTIES". It is separate from the shorter
                // BaseMaterial header.
                if (!string.IsNullOrWhiteSpace(baseMaterialProperties))
                    return baseMaterialProperties;
                else
                    return "BASE MATERIAL PROPERTIES";

            }
            set { baseMaterialProperties = value; RaisePropertyChanged("BaseMaterialProperties"); }
        }


        public string Material
        {
            get
            {
                // Falls back to "Material". It has no relation to the MaterialTemp label.
                if (!string.IsNullOrWhiteSpace(material))
                    return material;
                else
                    return "Material";

            }
            set { material = value; RaisePropertyChanged("Material"); }
        }

       
        /// <summary>
        /// The fallback is the Greek letter λ. The file must keep a Unicode encoding for that text
        /// to survive.
        /// </summary>
        public string LambdaA
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(lambdaA))
                    return lambdaA;
                else
                    return "λ";

            }
            // Whitespace-only input restores λ, so a translation cannot blank the symbol out. It
            // can only replace it with other visible text.
            set { lambdaA = value; RaisePropertyChanged("LambdaA"); }
        }


        /// <summary>
        /// Assigning each unit label to itself runs its setter, and each setter raises
        /// PropertyChanged, so bound screens read the getter again and pick up the imperial or
        /// metric text. Call this after ToCurrentDesignUnit changes, or screens keep showing the
        /// units of the old setting.
        /// </summary>
        public void  AllUnitConversions()
        {
          // The right side is read before the setter runs. The getter's choice of unit text is
          // what the screens receive when they read again.
          LocalizedText. PSI =LocalizedText. PSI;
            // For Farenheit, the getter picks FarenheitImp or FarenheitMetric from the current
            // setting, then the setter raises "Farenheit", so the degree label follows the switch.
            LocalizedText.Farenheit = LocalizedText.Farenheit;
            LocalizedText.InchMeasurement = LocalizedText.InchMeasurement;
            LocalizedText.ShortFeetMeasurement = LocalizedText.ShortFeetMeasurement;
            // ShortInchMeasurement is refreshed by name. Its Imp and Metric halves need no refresh
            // here, because their getters never consult the unit setting.
            LocalizedText.ShortInchMeasurement = LocalizedText.ShortInchMeasurement;
            // The X and Y axis labels have their own binding names, so each needs its own
            // self-assignment for axis captions to change units.
            LocalizedText.ShortInchMeasurementX = LocalizedText.ShortInchMeasurementX;
            LocalizedText.ShortInchMeasurementY = LocalizedText.ShortInchMeasurementY;
            LocalizedText.Unitlbs = LocalizedText.Unitlbs;
            LocalizedText.Unitlbf = LocalizedText.Unitlbf;
            LocalizedText.Unitftlb = LocalizedText.Unitftlb;
            LocalizedText.ShortInchMeasurementinBrace = LocalizedText.ShortInchMeasurementinBrace;
            LocalizedText.Unitlb = LocalizedText.Unitlb;
            LocalizedText.Unitlbs = LocalizedText.Unitlbs;
            LocalizedText.UnitlbInBrace = LocalizedText.UnitlbInBrace;
            LocalizedText.InchSquareMesurement = LocalizedText.InchSquareMesurement;
            LocalizedText.InchSquareMesurementInBrace = LocalizedText.InchSquareMesurementInBrace;
            // The plain, bracketed and UnitPSI forms are distinct binding names. Each is refreshed
            // on its own line for the screens that use that form.
            LocalizedText.UnitPSI = LocalizedText.UnitPSI;
            LocalizedText.PSIInBrace = LocalizedText.PSIInBrace;
            LocalizedText.UnitPSIInBrace = LocalizedText.UnitPSIInBrace;
            LocalizedText.Unitftlbs = LocalizedText.Unitftlbs;
            LocalizedText.MasonryUnitftlbs = LocalizedText.MasonryUnitftlbs;
            LocalizedText.InchesMeasurement = LocalizedText.InchesMeasurement;
            LocalizedText.ForcePerLength = LocalizedText.ForcePerLength;

        }

        /// <summary>
        /// A ToCurrentDesignUnit of exactly 1 selects the imperial text. Any other value, including
        /// 0 or a negative number, selects the metric text.
        /// </summary>
        public string PSI
        {
            get
            {

                // Example: with the setting at 1 and PSIImp never set, PSI reads "psi". After the
                // setting changes to 0, the next read returns "MPa" without any assignment, but
                // bound screens see it only after a notification such as AllUnitConversions
                // raises.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    return PSIImp;
                else
                    return PSIMetric;
            }
            // The notification is raised even when the value is unchanged. AllUnitConversions
            // relies on this, because it assigns the same value back.
            set
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // The comparison only skips the field write. It does not skip the notification
                    // below.
                    if (value != pSI)
                    {
                        // The text on screen comes from PSIImp or PSIMetric, so a translation must
                        // be assigned to one of those. This field only records the last value
                        // assigned to PSI.
                        pSI = value;
                    }
                    // The name must match the property name exactly, including case, for bindings
                    // on PSI to refresh.
                    RaisePropertyChanged("PSI");
                }
                else
                {
                    // String != compares characters ordinally, so "psi" and "PSI" count as
                    // different and the field is overwritten, while an equal string in a separate
                    // instance leaves it as it was.
                    if (value != pSI)
                    {
                        pSI = value;
                    }

                    RaisePropertyChanged("PSI");
                }
            }
        }

        /// <summary>
        /// The imperial half of PSI. Assigning null or whitespace later brings back the English
        /// "psi".
        /// </summary>
        public string PSIImp
        {
            get
            {
                // Returns pSIImp when it holds visible text, otherwise "psi".
                if (!string.IsNullOrWhiteSpace(pSIImp))
                    return pSIImp;
                else
                    return "psi";
            }
            // Notifies "PSIImp" only. Bindings on PSI need their own refresh before a new imperial
            // translation appears there.
            set { pSIImp = value; RaisePropertyChanged("PSIImp"); }
        }

        /// <summary>
        /// The metric half of PSI. Assigning null or whitespace later brings back "MPa".
        /// </summary>
        public string PSIMetric
        {
            get
            {
                // Returns pSIMetric when it holds visible text, otherwise "MPa".
                if (!string.IsNullOrWhiteSpace(pSIMetric))
                    return pSIMetric;
                else
                    return "MPa";
            }
            set { pSIMetric = value; RaisePropertyChanged("PSIMetric"); }

        }

        /// <summary>
        /// Works the same way as PSI, but returns the bracketed pair, for example "(psi)" or
        /// "(MPa)".
        /// </summary>
        public string PSIInBrace
        {
            get
            {
                // Example: with the setting at 1 and PSIImpInBrace holding "(lb/in²)", that text
                // is returned as it stands. The brackets belong to the stored text and are not
                // added here, so a translation without brackets is shown without them.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    return PSIImpInBrace;
                else
                    return PSIMetricInBrace;
            }
            // The notification is raised whether or not the value changed, so the bracketed label
            // can be refreshed by assigning it to itself.
            set
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != pSIInBrace)
                    {
                        // The bracketed text on screen comes from PSIImpInBrace or
                        // PSIMetricInBrace. This field only keeps the last value assigned here.
                        pSIInBrace = value;
                    }
                    RaisePropertyChanged("PSIInBrace");
                }
                else
                {
                    if (value != pSIInBrace)
                    {
                        pSIInBrace = value;
                    }

                    RaisePropertyChanged("PSIInBrace");
                }
            }
        }

        public string PSIImpInBrace
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(pSIImpInBrace))
                    return pSIImpInBrace;
                else
                    return "(psi)";
            }
            set { pSIImpInBrace = value; RaisePropertyChanged("PSIImpInBrace"); }
        }

        public string PSIMetricInBrace
        {
            get
            {
                // Falls back to "(MPa)". Like the imperial form, it is independent of the plain
                // PSIMetric text.
                if (!string.IsNullOrWhiteSpace(pSIMetricInBrace))
                    return pSIMetricInBrace;
                else
                    return "(MPa)";
            }
            set { pSIMetricInBrace = value; RaisePropertyChanged("PSIMetricInBrace"); }

        }

        /// <summary>
        /// 1 selects the imperial "psf"; every other unit setting selects the metric "kN/m²".
        /// </summary>
        public string PSF
        {
            get
            {

                // Example: with the setting at 1 and psfImp blank, PSF reads "psf". With the
                // setting at 2 and psfMetric blank, it reads "kN/m²".
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    return PSFImp;
                else
                    return PSFMetric;
            }
            // The notification is raised on every assignment, as with the other unit labels, so
            // assigning the label to itself refreshes it.
            set
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != psf)
                    {
                        // The shown text comes from PSFImp or PSFMetric. Assign translations
                        // there. This field keeps the last value assigned to PSF.
                        psf = value;
                    }
                    RaisePropertyChanged("PSF");
                }
                else
                {
                    if (value != psf)
                    {
                        psf = value;
                    }

                    RaisePropertyChanged("PSF");
                }
            }
        }

        public string PSFImp
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(psfImp))
                    return psfImp;
                else
                    return "psf";
            }
            // Notifies "PSFImp" only, so screens bound to PSF are refreshed separately.
            set { psfImp = value; RaisePropertyChanged("PSFImp"); }
        }

        /// <summary>
        /// The fallback "kN/m²" contains a superscript character, so the file must keep a Unicode
        /// encoding.
        /// </summary>
        public string PSFMetric
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(psfMetric))
                    return psfMetric;
                else
                    return "kN/m²";
            }
            set { psfMetric = value; RaisePropertyChanged("PSFMetric"); }

        }

        /// <summary>
        /// 1 selects the imperial "ft"; every other unit setting selects the metric "m".
        /// </summary>
        public string FT
        {
            get
            {

                // Example: with the setting at 1, FT returns FTImp, which is "ft" by default. Any
                // other setting returns FTMetric, which is "m" by default.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    return FTImp;
                else
                    return FTMetric;
            }
            // The notification is raised on every assignment, so assigning the label to itself
            // refreshes it for the current unit setting.
            set
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != ft)
                    {
                        // The label text comes from FTImp or FTMetric. This field only records
                        // what was assigned to FT.
                        ft = value;
                    }
                    RaisePropertyChanged("FT");
                }
                else
                {
                    if (value != ft)
                    {
                        ft = value;
                    }

                    RaisePropertyChanged("FT");
                }
            }
        }

        public string FTImp
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(ftImp))
                    return ftImp;
                else
                    return "ft";
            }
            set { ftImp = value; RaisePropertyChanged("FTImp"); }
        }

        public string FTMetric
        {
            get
            {
                // Falls back to the single letter "m" when ftMetric is blank.
                if (!string.IsNullOrWhiteSpace(ftMetric))
                    return ftMetric;
                else
                    return "m";
            }
            set { ftMetric = value; RaisePropertyChanged("FTMetric"); }

        }

        /// <summary>
        /// Both area texts are fixed in the getter. No translation applies to them, and only the
        /// unit setting decides between "ft²" and "m²".
        /// </summary>
        public string FTMeasurement
        {
            get
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    return "ft²";
                else
                    return "m²";
            }
            // Raising the notification makes bound screens read the getter again, which answers
            // from the unit setting alone.
            set
            {
                ftMeasurement = value;
                // Because the getter's answer depends only on the unit setting, assigning any
                // value here, null included, refreshes the area label to match the current
                // setting.
                RaisePropertyChanged("FTMeasurement");
            }
        }


        /// <summary>
        /// 1 selects the imperial "mph"; every other unit setting selects the metric "m/s".
        /// </summary>
        public string MPH
        {
            get
            {

                // Example: with the setting at 1 and mphImp blank, MPH reads "mph". With the
                // setting at 2 and mphMetric blank, it reads "m/s".
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    return MPHImp;
                else
                    return MPHMetric;
            }
            // The notification is raised on every assignment, so assigning the label to itself
            // refreshes it for the current unit setting.
            set
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != mph)
                    {
                        // The shown text comes from MPHImp or MPHMetric. This field only keeps the
                        // last value assigned to MPH.
                        mph = value;
                    }
                    RaisePropertyChanged("MPH");
                }
                else
                {
                    if (value != mph)
                    {
                        mph = value;
                    }

                    RaisePropertyChanged("MPH");
                }
            }
        }

        public string MPHImp
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(mphImp))
                    return mphImp;
                else
                    return "mph";
            }
            set { mphImp = value; RaisePropertyChanged("MPHImp"); }
        }

        public string MPHMetric
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(mphMetric))
                    return mphMetric;
                else
                    return "m/s";
            }
            set { mphMetric = value; RaisePropertyChanged("MPHMetric"); }

        }
  

        public string State
        {
            get
            {
                // Falls back to "State" when state has no visible text.
                if (!string.IsNullOrWhiteSpace(state))
                    return state;
                else
                    return "State";

            }
            set { state = value; RaisePropertyChanged("State"); }
        }
        public string Strength
        {
            get
            {
                // Falls back to "Strength". The setter keeps the same notify-on-every-write rule
                // as the other plain labels.
                if (!string.IsNullOrWhiteSpace(strength))
                    return strength;
                else
                    return "Strength";

            }
         set { strength = value; RaisePropertyChanged("Strength"); }
        }
        public string MaterialTemp
        {
            get
            {
                // Falls back to "Material Temp". The unit shown beside it comes from the Farenheit
                // label, which switches with the unit setting.
                if (!string.IsNullOrWhiteSpace(materialTemp))
                    return materialTemp;
                else
                    return "Material Temp";

            }
            set { materialTemp = value; RaisePropertyChanged("MaterialTemp"); }
        }

        /// <summary>
        /// 1 selects the imperial text, which falls back to "°F". Any other unit setting returns
        /// FarenheitMetric.
        /// </summary>
        public string Farenheit
        {
            get
            {

                // Example: with the setting at 1 and no imperial translation, Farenheit reads
                // "°F". With any other setting, the text is whatever FarenheitMetric returns.
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    return FarenheitImp;
                else
                    return FarenheitMetric;
            }
            // The notification is raised on every assignment, so AllUnitConversions can refresh
            // this label by assigning it to itself.
            set
            {
                if (DALRONO.TORMEREX.Shared.Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != farenheit)
                    {
                        // The degree text on screen comes from FarenheitImp or FarenheitMetric.
                        // This field records only the value assigned to Farenheit.
                        farenheit = value;
                    }
                    RaisePropertyChanged("Farenheit");
                }
                else
                {
                    if (value != farenheit)
                    {
                        farenheit = value;
                    }

                    RaisePropertyChanged("Farenheit");
                }
            }
        }


        /// <summary>
        /// The fallback "°F" contains the degree sign, so the file must keep a Unicode encoding.
        /// </summary>
        public string FarenheitImp
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(farenheitImp))
                    return farenheitImp;
                else
                    return "°F";
            }
            // Notifies "FarenheitImp" only. A screen bound to Farenheit picks up a new imperial
            // translation after Farenheit itself is refreshed.
            set { farenheitImp = value; RaisePropertyChanged("FarenheitImp"); }
        }





    }


}
