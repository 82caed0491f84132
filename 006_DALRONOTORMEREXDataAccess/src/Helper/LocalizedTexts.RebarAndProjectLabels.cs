/*
 * Supplies the display text for rebar, anchor, unit, navigation and project-detail labels as
 * string properties that notify listeners when set. Most getters return their backing field, or a
 * fixed English fallback when that field is null, empty or whitespace, so a label never shows
 * blank text. Unit-dependent properties read Globals.Default.ToCurrentDesignUnit on each get. They
 * forward to an Imp sibling when it equals 1 and to a Metric sibling otherwise. A few navigation
 * labels also branch on Globals.Default.DesignType, and the construction label fetches its text
 * from _localizationRepository for Globals.Default.CurrentCulture on every read. Setters announce
 * changes through RaisePropertyChanged with the property name written as a literal string.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.Shared;
using System.ComponentModel;

namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the stored text, or the degree Celsius sign when the stored text is null, empty
        /// or whitespace; for example, assigning "   " and reading back gives "°C", not the spaces.
        /// </summary>
        public string FarenheitMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(farenheitMetric))
                    return "°C";
                else
                    return farenheitMetric;
            }
            set
            {
                farenheitMetric = value;
                // The name is a literal string, so it has to match the property name exactly;
                // renaming the property without editing this literal leaves listeners on the new
                // name without notifications.
                RaisePropertyChanged("FarenheitMetric");
            }
        }

        /// <summary>
        /// Picks the weight unit text on every read: when Globals.Default.ToCurrentDesignUnit is 1
        /// it returns WeightMeasurementImp ("lbf" by default), and for any other value, such as 0
        /// or 2, it returns WeightMeasurementMetric ("kG" by default).
        /// </summary>
        public string WeightMeasurement
        {
            get
            {
                // Nothing in this property reacts when the unit flag changes; the other unit's
                // text appears only when this getter is next called.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return WeightMeasurementImp;
                }
                else
                    return WeightMeasurementMetric;
            }
            set
            {
                // The getter reads only the Imp and Metric properties, never weightMeasurement, so
                // the text a reader actually gets is changed through WeightMeasurementImp or
                // WeightMeasurementMetric.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != weightMeasurement)
                        weightMeasurement = value;
                    // The event fires on every assignment, even when the new value equals the
                    // stored one; the comparison above only decides whether the field is written.
                    RaisePropertyChanged("WeightMeasurement");
                }
                else
                {
                    if (value != weightMeasurement)
                        weightMeasurement = value;
                    RaisePropertyChanged("WeightMeasurement");
                }
            }
        }

        /// <summary>
        /// Imperial weight text that WeightMeasurement returns when the unit flag is 1; a blank
        /// stored value yields "lbf".
        /// </summary>
        public string WeightMeasurementImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(weightMeasurementImp))
                    return "lbf";
                else
                    return weightMeasurementImp;
            }
            set
            {
                weightMeasurementImp = value;
                // Only "WeightMeasurementImp" is announced here, not "WeightMeasurement", so a
                // listener bound to the dispatching property is not told that its imperial text
                // changed.
                RaisePropertyChanged("WeightMeasurementImp");
            }
        }
        /// <summary>
        /// Metric weight text that WeightMeasurement returns when the unit flag is anything but 1;
        /// a null or whitespace value yields "kG".
        /// </summary>
        public string WeightMeasurementMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(weightMeasurementMetric))
                    return "kG";
                else
                    return weightMeasurementMetric;
            }
            set
            {
                weightMeasurementMetric = value;
                RaisePropertyChanged("WeightMeasurementMetric");
            }
        }

        /// <summary>
        /// Heading text for tie reinforcement; with nothing stored, or only whitespace stored, the
        /// getter returns "Tie reinforcement".
        /// </summary>
        public string TieReinforcement
        {
            get
            {
                if (string.IsNullOrWhiteSpace(tieReinforcement))
                    return "Tie reinforcement";
                else
                    return tieReinforcement;
            }
            set
            {
                tieReinforcement = value;
                RaisePropertyChanged("TieReinforcement");
            }
        }

        /// <summary>
        /// Falls back to "Drill Bit Type" when drillBitType is null, empty or whitespace; any other
        /// stored string is returned unchanged, including its own spacing and casing.
        /// </summary>
        public string DrillBitType
        {
            get
            {
                if (string.IsNullOrWhiteSpace(drillBitType))
                    return "Drill Bit Type";
                else
                    return drillBitType;
            }
            set
            {
                drillBitType = value;
                RaisePropertyChanged("DrillBitType");
            }
        }

        /// <summary>
        /// The fallback is all capitals ("DRILLING METHOD"), unlike the title-case fallbacks around
        /// it; a stored translation is returned exactly as assigned, with no case change.
        /// </summary>
        public string DrillingMethod
        {
            get
            {
                if (string.IsNullOrWhiteSpace(drillingMethod))
                    return "DRILLING METHOD";
                else
                    return drillingMethod;
            }
            set
            {
                drillingMethod = value;
                RaisePropertyChanged("DrillingMethod");
            }
        }

        /// <summary>
        /// Label for the hole condition; falls back to "Hole Condition" when the stored text is
        /// blank.
        /// </summary>
        public string HoleCondition
        {
            get
            {
                if (string.IsNullOrWhiteSpace(holeCondition))
                    return "Hole Condition";
                else
                    return holeCondition;
            }
            set
            {
                holeCondition = value;
                RaisePropertyChanged("HoleCondition");
            }
        }

        /// <summary>
        /// All-capitals heading "ANCHOR PROPERTIES" is the fallback; assigning null restores that
        /// fallback on the next read, because null counts as blank.
        /// </summary>
        public string AnchorProperties
        {
            get
            {
                if (string.IsNullOrWhiteSpace(anchorProperties))
                    return "ANCHOR PROPERTIES";
                else
                    return anchorProperties;
            }
            set
            {
                anchorProperties = value;
                RaisePropertyChanged("AnchorProperties");
            }
        }

        /// <summary>
        /// Label text for the adhesive temperature field, with "Adhesive Temp" as the blank-value
        /// fallback.
        /// </summary>
        public string AdhesiveTemp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(adhesiveTemp))
                    return "Adhesive Temp";
                else
                    return adhesiveTemp;
            }
            set
            {
                adhesiveTemp = value;
                RaisePropertyChanged("AdhesiveTemp");
            }
        }

        /// <summary>
        /// Upper-case section heading; the getter yields "REINFORCEMENTS POST INSTALLED" until a
        /// non-blank string is assigned.
        /// </summary>
        public string ReinPostInstalled
        {
            get
            {
                if (string.IsNullOrWhiteSpace(reinPostInstalled))
                    return "REINFORCEMENTS POST INSTALLED";
                else
                    return reinPostInstalled;
            }
            set
            {
                reinPostInstalled = value;
                RaisePropertyChanged("ReinPostInstalled");
            }
        }

        /// <summary>
        /// Returns "Rebar Coating" unless a non-blank text has been stored in rebarCoating.
        /// </summary>
        public string RebarCoating
        {
            get
            {
                if (string.IsNullOrWhiteSpace(rebarCoating))
                    return "Rebar Coating";
                else
                    return rebarCoating;
            }
            set
            {
                rebarCoating = value;
                RaisePropertyChanged("RebarCoating");
            }
        }

        /// <summary>
        /// Falls back to "Yield Expected" when the stored text is blank.
        /// </summary>
        public string YieldExpected
        {
            get
            {
                if (string.IsNullOrWhiteSpace(yieldExpected))
                    return "Yield Expected";
                else
                    return yieldExpected;
            }
            set
            {
                // The comparison only skips writing an equal value; YieldExpected is announced on
                // every set regardless.
                if (value != yieldExpected)
                    yieldExpected = value;
                RaisePropertyChanged("YieldExpected");
            }
        }

        /// <summary>
        /// Label for the location factor; "Location Factor" is returned while locationFactor is
        /// null, empty or whitespace.
        /// </summary>
        public string LocationFactor
        {
            get
            {
                if (string.IsNullOrWhiteSpace(locationFactor))
                    return "Location Factor";
                else
                    return locationFactor;
            }
            set
            {
                locationFactor = value;
                RaisePropertyChanged("LocationFactor");
            }
        }
        /// <summary>
        /// Returns "Excess" as the fallback when no usable text is stored.
        /// </summary>
        public string Excess
        {
            get
            {
                if (string.IsNullOrWhiteSpace(excess))
                    return "Excess";
                else
                    return excess;
            }
            set
            {
                excess = value;
                RaisePropertyChanged("Excess");
            }
        }

        /// <summary>
        /// The fallback "As,req=" ends in an equals sign with no trailing space, so any spacing
        /// before a following value is not supplied by this label.
        /// </summary>
        public string AsReq
        {
            get
            {
                if (string.IsNullOrWhiteSpace(asReq))
                    return "As,req=";
                else
                    return asReq;
            }
            set
            {
                asReq = value;
                RaisePropertyChanged("AsReq");
            }
        }

        /// <summary>
        /// Area unit text chosen by the unit flag: with ToCurrentDesignUnit equal to 1 and nothing
        /// stored it gives "in²", otherwise "mm²"; the plain form has no brackets, unlike
        /// InchSquareMesurementInBrace.
        /// </summary>
        public string InchSquareMesurement
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return InchSquareMesurementImp;
                }
                else
                    return InchSquareMesurementMetric;
            }
            set
            {
                // Both branches store into inchSquareMesurement, which the getter does not read;
                // the returned text is set through InchSquareMesurementImp or
                // InchSquareMesurementMetric.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != inchSquareMesurement)
                        inchSquareMesurement = value;
                    RaisePropertyChanged("InchSquareMesurement");
                }
                else
                {
                    if (value != inchSquareMesurement)
                        inchSquareMesurement = value;
                    RaisePropertyChanged("InchSquareMesurement");
                }
            }
        }

        /// <summary>
        /// Imperial area text used by InchSquareMesurement when the flag is 1; the fallback is
        /// "in²".
        /// </summary>
        public string InchSquareMesurementImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(inchSquareMesurementImp))
                    return "in²";
                else
                    return inchSquareMesurementImp;
            }
            set
            {
                inchSquareMesurementImp = value;
                RaisePropertyChanged("InchSquareMesurementImp");
            }
        }

        /// <summary>
        /// Metric area text used by InchSquareMesurement for any flag value other than 1; the
        /// fallback is "mm²".
        /// </summary>
        public string InchSquareMesurementMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(inchSquareMesurementMetric))
                    return "mm²";
                else
                    return inchSquareMesurementMetric;
            }
            set
            {
                inchSquareMesurementMetric = value;
                RaisePropertyChanged("InchSquareMesurementMetric");
            }
        }

        //inside brace for In INCH
        public string InchSquareMesurementInBrace
        {
            // Bracketed area unit picked per read: flag 1 gives InchSquareMesurementImpInBrace
            // ("(in²)" by default), anything else gives InchSquareMesurementMetricInBrace ("(mm²)"
            // by default).
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return InchSquareMesurementImpInBrace;
                }
                else
                    return InchSquareMesurementMetricInBrace;
            }
            set
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != inchSquareMesurementInBrace)
                        inchSquareMesurementInBrace = value;
                    // Announced on every assignment; the setter's branch on the unit flag makes no
                    // difference, because both branches do the same thing.
                    RaisePropertyChanged("InchSquareMesurementInBrace");
                }
                else
                {
                    if (value != inchSquareMesurementInBrace)
                        inchSquareMesurementInBrace = value;
                    RaisePropertyChanged("InchSquareMesurementInBrace");
                }
            }
        }

        /// <summary>
        /// Bracketed volume unit picked per read: with ToCurrentDesignUnit equal to 1 it returns
        /// the imperial "(in³)" fallback or stored text, otherwise the metric "(mm³)" one.
        /// </summary>
        public string InchCubeMesurementInBrace
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return InchCubeMesurementImpInBrace;
                }
                else
                    return InchCubeMesurementMetricInBrace;
            }
            set
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != inchCubeMesurementInBrace)
                        inchCubeMesurementInBrace = value;
                    RaisePropertyChanged("InchCubeMesurementInBrace");
                }
                else
                {
                    if (value != inchCubeMesurementInBrace)
                        inchCubeMesurementInBrace = value;
                    RaisePropertyChanged("InchCubeMesurementInBrace");
                }
            }
        }

        /// <summary>
        /// Imperial bracketed area text; blank storage yields "(in²)", brackets included, so
        /// callers need not add their own.
        /// </summary>
        public string InchSquareMesurementImpInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(inchSquareMesurementImpInBrace))
                    return "(in²)";
                else
                    return inchSquareMesurementImpInBrace;
            }
            set
            {
                inchSquareMesurementImpInBrace = value;
                RaisePropertyChanged("InchSquareMesurementImpInBrace");
            }
        }
        /// <summary>
        /// Metric bracketed area text; blank storage yields "(mm²)".
        /// </summary>
        public string InchSquareMesurementMetricInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(inchSquareMesurementMetricInBrace))
                    return "(mm²)";
                else
                    return inchSquareMesurementMetricInBrace;
            }
            set
            {
                inchSquareMesurementMetricInBrace = value;
                RaisePropertyChanged("InchSquareMesurementMetricInBrace");
            }
        }

        /// <summary>
        /// Imperial bracketed volume text for InchCubeMesurementInBrace; falls back to "(in³)".
        /// </summary>
        public string InchCubeMesurementImpInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(inchCubeMesurementImpInBrace))
                    return "(in³)";
                else
                    return inchCubeMesurementImpInBrace;
            }
            set
            {
                inchCubeMesurementImpInBrace = value;
                RaisePropertyChanged("InchCubeMesurementImpInBrace");
            }
        }
        /// <summary>
        /// Metric bracketed volume text for InchCubeMesurementInBrace; falls back to "(mm³)".
        /// </summary>
        public string InchCubeMesurementMetricInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(inchCubeMesurementMetricInBrace))
                    return "(mm³)";
                else
                    return inchCubeMesurementMetricInBrace;
            }
            set
            {
                inchCubeMesurementMetricInBrace = value;
                RaisePropertyChanged("InchCubeMesurementMetricInBrace");
            }
        }

        /// <summary>
        /// Fallback "As,prov=" mirrors AsReq's form: symbol, comma, subscript text and a closing
        /// equals sign with no space.
        /// </summary>
        public string AsProv
        {
            get
            {
                if (string.IsNullOrWhiteSpace(asProv))
                    return "As,prov=";
                else
                    return asProv;
            }
            set
            {
                asProv = value;
                RaisePropertyChanged("AsProv");
            }
        }

        /// <summary>
        /// Returns "Calculate Trans" when calculateTrans is blank.
        /// </summary>
        public string CalculateTrans
        {
            get
            {
                if (string.IsNullOrWhiteSpace(calculateTrans))
                    return "Calculate Trans";
                else
                    return calculateTrans;
            }
            set
            {
                calculateTrans = value;
                RaisePropertyChanged("CalculateTrans");
            }
        }

        /// <summary>
        /// Short symbol label whose fallback is "Atr=", ending in an equals sign.
        /// </summary>
        public string Atr
        {
            get
            {
                if (string.IsNullOrWhiteSpace(atr))
                    return "Atr=";
                else
                    return atr;
            }
            set
            {
                atr = value;
                RaisePropertyChanged("Atr");
            }
        }

        /// <summary>
        /// Symbol label with lowercase fallback "str="; a stored value replaces it verbatim, so
        /// case is whatever was assigned.
        /// </summary>
        public string Str
        {
            get
            {
                if (string.IsNullOrWhiteSpace(str))
                    return "str=";
                else
                    return str;
            }
            set
            {
                str = value;
                RaisePropertyChanged("Str");
            }
        }
        /// <summary>
        /// Symbol label with lowercase fallback "ntr=".
        /// </summary>
        public string Ntr
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ntr))
                    return "ntr=";
                else
                    return ntr;
            }
            set
            {
                ntr = value;
                RaisePropertyChanged("Ntr");
            }
        }

        /// <summary>
        /// Upper-case heading; yields "REINFORCEMENTS CAST IN" until non-blank text is stored.
        /// </summary>
        public string ReinforcementCastIn
        {
            get
            {
                if (string.IsNullOrWhiteSpace(reinforcementCastIn))
                    return "REINFORCEMENTS CAST IN";
                else
                    return reinforcementCastIn;
            }
            set
            {
                reinforcementCastIn = value;
                RaisePropertyChanged("ReinforcementCastIn");
            }
        }

        /// <summary>
        /// Length unit written as a full word, chosen per read: flag 1 gives InchesMeasurementImp
        /// ("Inches" by default), any other value gives InchesMeasurementMetric ("Millimeters" by
        /// default).
        /// </summary>
        public string InchesMeasurement
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return InchesMeasurementImp;
                }
                else
                    return InchesMeasurementMetric;
            }
            set
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != inchesMeasurement)
                        inchesMeasurement = value;
                    RaisePropertyChanged("InchesMeasurement");
                }
                else
                {
                    if (value != inchesMeasurement)
                        inchesMeasurement = value;
                    RaisePropertyChanged("InchesMeasurement");
                }
            }
        }

        /// <summary>
        /// Imperial length word for InchesMeasurement; blank storage returns "Inches".
        /// </summary>
        public string InchesMeasurementImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(inchesMeasurementImp))
                    return "Inches";
                else
                    return inchesMeasurementImp;
            }
            set
            {
                inchesMeasurementImp = value;
                RaisePropertyChanged("InchesMeasurementImp");
            }
        }

        /// <summary>
        /// Metric length word for InchesMeasurement; blank storage returns "Millimeters".
        /// </summary>
        public string InchesMeasurementMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(inchesMeasurementMetric))
                    return "Millimeters";
                else
                    return inchesMeasurementMetric;
            }
            set
            {
                inchesMeasurementMetric = value;
                RaisePropertyChanged("InchesMeasurementMetric");
            }
        }


        /// <summary>
        /// Line-load unit chosen per read: with ToCurrentDesignUnit equal to 1 and nothing stored
        /// the text is "lbf/ft", otherwise "kN/m".
        /// </summary>
        public string ForcePerLength
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return ForcePerLengthImp;
                }
                else
                    return ForcePerLengthMetric;
            }
            set
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != forcePerLength)
                        forcePerLength = value;
                    RaisePropertyChanged("ForcePerLength");
                }
                else
                {
                    if (value != forcePerLength)
                        forcePerLength = value;
                    RaisePropertyChanged("ForcePerLength");
                }
            }
        }
        /// <summary>
        /// Imperial line-load text used by ForcePerLength; falls back to "lbf/ft".
        /// </summary>
        public string ForcePerLengthImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(forcePerLengthImp))
                    return "lbf/ft";
                else
                    return forcePerLengthImp;
            }
            set
            {
                forcePerLengthImp = value;
                RaisePropertyChanged("ForcePerLengthImp");
            }
        }

        /// <summary>
        /// Metric line-load text used by ForcePerLength; falls back to "kN/m".
        /// </summary>
        public string ForcePerLengthMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(forcePerLengthMetric))
                    return "kN/m";
                else
                    return forcePerLengthMetric;
            }
            set
            {
                forcePerLengthMetric = value;
                RaisePropertyChanged("ForcePerLengthMetric");
            }
        }

        /// <summary>
        /// Bracketed short length unit chosen per read: flag 1 gives "(in)" by default, any other
        /// value "(mm)".
        /// </summary>
        public string ShortInchMeasurementinBrace
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return ShortInchMeasurementinBraceImp;
                }
                else
                    return ShortInchMeasurementinBraceMetric;
            }
            set
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // The stored shortInchMeasurementinBrace is not what the getter returns; to
                    // change the shown text, set ShortInchMeasurementinBraceImp or
                    // ShortInchMeasurementinBraceMetric.
                    if (value != shortInchMeasurementinBrace)
                        shortInchMeasurementinBrace = value;
                    RaisePropertyChanged("ShortInchMeasurementinBrace");
                }
                else
                {
                    if (value != shortInchMeasurementinBrace)
                        shortInchMeasurementinBrace = value;
                    RaisePropertyChanged("ShortInchMeasurementinBrace");
                }
            }
        }
        /// <summary>
        /// Imperial bracketed length text; blank storage yields "(in)".
        /// </summary>
        public string ShortInchMeasurementinBraceImp
        {

            get
            {
                if (string.IsNullOrWhiteSpace(shortInchMeasurementinBraceImp))
                    return "(in)";
                else
                    return shortInchMeasurementinBraceImp;
            }
            set
            {
                shortInchMeasurementinBraceImp = value;
                RaisePropertyChanged("ShortInchMeasurementinBraceImp");
            }
        }

        /// <summary>
        /// Metric bracketed length text; blank storage yields "(mm)".
        /// </summary>
        public string ShortInchMeasurementinBraceMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(shortInchMeasurementinBraceMetric))
                    return "(mm)";
                else
                    return shortInchMeasurementinBraceMetric;
            }
            set
            {
                shortInchMeasurementinBraceMetric = value;
                RaisePropertyChanged("ShortInchMeasurementinBraceMetric");
            }
        }

        /// <summary>
        /// Has the same fallback text, "Drilling Length", as DrillingLength but keeps its own
        /// field, so assigning one does not change the other.
        /// </summary>
        public string LeDrillingLength
        {
            get
            {
                if (string.IsNullOrWhiteSpace(leDrillingLength))
                    return "Drilling Length";
                else
                    return leDrillingLength;
            }
            set
            {
                leDrillingLength = value;
                RaisePropertyChanged("LeDrillingLength");
            }
        }

        /// <summary>
        /// Falls back to "Bar Development Length" when ldBarDevelopemntLength is blank; the
        /// property name is spelled as declared, and the literal passed to RaisePropertyChanged
        /// matches that spelling.
        /// </summary>
        public string LdBarDevelopemntLength
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ldBarDevelopemntLength))
                    return "Bar Development Length";
                else
                    return ldBarDevelopemntLength;
            }
            set
            {
                ldBarDevelopemntLength = value;
                RaisePropertyChanged("LdBarDevelopemntLength");
            }
        }

        /// <summary>
        /// Load label with the symbol in brackets; fallback "Tension(N)" has no space before the
        /// bracket.
        /// </summary>
        public string TensionN
        {
            get
            {
                if (string.IsNullOrWhiteSpace(tensionN))
                    return "Tension(N)";
                else
                    return tensionN;
            }
            set
            {
                tensionN = value;
                RaisePropertyChanged("TensionN");
            }
        }

        /// <summary>
        /// Load label whose fallback is "Shear(V)".
        /// </summary>
        public string ShearV
        {
            get
            {
                if (string.IsNullOrWhiteSpace(shearV))
                    return "Shear(V)";
                else
                    return shearV;
            }
            set
            {
                shearV = value;
                RaisePropertyChanged("ShearV");
            }
        }

        /// <summary>
        /// Label whose fallback is "Interaction(I)", written like TensionN and ShearV.
        /// </summary>
        public string InteractionI
        {
            get
            {
                if (string.IsNullOrWhiteSpace(interactionI))
                    return "Interaction(I)";
                else
                    return interactionI;
            }
            set
            {
                interactionI = value;
                RaisePropertyChanged("InteractionI");
            }
        }

        /// <summary>
        /// The fallback text is "Adhesive Anchors", not a wording of the property name; the code,
        /// not the name, decides what is shown.
        /// </summary>
        public string ChemicalAnchors
        {
            get
            {
                if (string.IsNullOrWhiteSpace(chemicalAnchors))
                    return "Adhesive Anchors";
                else
                    return chemicalAnchors;
            }
            set
            {
                chemicalAnchors = value;
                RaisePropertyChanged("ChemicalAnchors");
            }
        }

        /// <summary>
        /// Returns "Cast In Place Anchors" when castInPlaceAnchors is blank.
        /// </summary>
        public string CastInPlaceAnchors
        {
            get
            {
                if (string.IsNullOrWhiteSpace(castInPlaceAnchors))
                    return "Cast In Place Anchors";
                else
                    return castInPlaceAnchors;
            }
            set
            {
                castInPlaceAnchors = value;
                RaisePropertyChanged("CastInPlaceAnchors");
            }
        }
        /// <summary>
        /// Returns "Mechanical Anchors" when mechanicalAnchors is blank.
        /// </summary>
        public string MechanicalAnchors
        {
            get
            {
                if (string.IsNullOrWhiteSpace(mechanicalAnchors))
                    return "Mechanical Anchors";
                else
                    return mechanicalAnchors;
            }
            set
            {
                mechanicalAnchors = value;
                RaisePropertyChanged("MechanicalAnchors");
            }
        }

        /// <summary>
        /// Upper-case action label; falls back to "CHANGE ANCHOR".
        /// </summary>
        public string ChangeAnchor
        {
            get
            {
                if (string.IsNullOrWhiteSpace(changeAnchor))
                    return "CHANGE ANCHOR";
                else
                    return changeAnchor;
            }
            set
            {
                changeAnchor = value;
                RaisePropertyChanged("ChangeAnchor");
            }
        }

        /// <summary>
        /// Upper-case action label; falls back to "CHANGE INSERT".
        /// </summary>
        public string ChangeInsert
        {
            get
            {
                if (string.IsNullOrWhiteSpace(changeInsert))
                    return "CHANGE INSERT";
                else
                    return changeInsert;
            }
            set
            {
                changeInsert = value;
                RaisePropertyChanged("ChangeInsert");
            }
        }

        /// <summary>
        /// Upper-case title; falls back to "INSERT GALLERY".
        /// </summary>
        public string InsertGallery
        {
            get
            {
                if (string.IsNullOrWhiteSpace(insertGallery))
                    return "INSERT GALLERY";
                else
                    return insertGallery;
            }
            set
            {
                insertGallery = value;
                RaisePropertyChanged("InsertGallery");
            }
        }
        /// <summary>
        /// Upper-case title; falls back to "ANCHORS GALLERY".
        /// </summary>
        public string AnchorsGallery
        {
            get
            {
                if (string.IsNullOrWhiteSpace(anchorsGallery))
                    return "ANCHORS GALLERY";
                else
                    return anchorsGallery;
            }
            set
            {
                anchorsGallery = value;
                RaisePropertyChanged("AnchorsGallery");
            }
        }

        /// <summary>
        /// Returns "Development Length" while developLength is null, empty or whitespace; the blank
        /// line inside the if does not change which statement it guards.
        /// </summary>
        public string DevelopLength
        {
            get
            {
                if (string.IsNullOrWhiteSpace(developLength))

                    return "Development Length";
                else
                    return developLength;
            }
            set
            {
                developLength = value;
                RaisePropertyChanged("DevelopLength");
            }
        }

        /// <summary>
        /// Falls back to "Splice Length"; its setter, like YieldExpected's, compares before writing
        /// but notifies unconditionally.
        /// </summary>
        public string SpliceLength
        {
            get
            {
                if (string.IsNullOrWhiteSpace(spliceLength))

                    return "Splice Length";
                else
                    return spliceLength;
            }

            set
            {
                if (value != spliceLength)
                    spliceLength = value;
                RaisePropertyChanged("SpliceLength");
            }
        }

        /// <summary>
        /// Uses its own drillingLength field; reading "Drilling Length" here does not show whether
        /// it came from storage or from the fallback.
        /// </summary>
        public string DrillingLength
        {
            get
            {
                if (string.IsNullOrWhiteSpace(drillingLength))

                    return "Drilling Length";
                else
                    return drillingLength;
            }

            set
            {
                if (value != drillingLength)
                    drillingLength = value;
                RaisePropertyChanged("DrillingLength");
            }
        }


        /// <summary>
        /// The shown fallback is "Base Material", shorter than the property name suggests.
        /// </summary>
        public string BaseMaterialCalculationSummary
        {
            get
            {
                if (string.IsNullOrWhiteSpace(baseMaterialCalculationSummary))
                    return "Base Material";
                else
                    return baseMaterialCalculationSummary;
            }
            set
            {
                if (value != baseMaterialCalculationSummary)
                    baseMaterialCalculationSummary = value;
                RaisePropertyChanged("BaseMaterialCalculationSummary");
            }
        }
        /// <summary>
        /// Fallback "Post-Installed Rebar" is hyphenated, unlike the "REINFORCEMENTS POST
        /// INSTALLED" heading.
        /// </summary>
        public string PostInstalledRebar
        {
            get
            {
                if (string.IsNullOrWhiteSpace(postInstalledRebar))
                    return "Post-Installed Rebar";
                else
                    return postInstalledRebar;
            }
            set
            {
                if (value != postInstalledRebar)
                    postInstalledRebar = value;
                RaisePropertyChanged("PostInstalledRebar");
            }
        }

        /// <summary>
        /// Fallback "Cast-In Rebar"; the setter writes only a differing value but raises
        /// CastInRebar on every call.
        /// </summary>
        public string CastInRebar
        {
            get
            {
                if (string.IsNullOrWhiteSpace(castInRebar))
                    return "Cast-In Rebar";
                else
                    return castInRebar;
            }
            set
            {

                if (value != castInRebar)
                    castInRebar = value;
                RaisePropertyChanged("CastInRebar");
            }
        }

        /// <summary>
        /// Fallback begins with the script-ell character and ends in " =", with a space before the
        /// equals sign.
        /// </summary>
        public string LDMeasurement
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ldMeasurement))
                    return "ℓd =";
                else
                    return ldMeasurement;
            }
            set
            {
                ldMeasurement = value;
                RaisePropertyChanged("LDMeasurement");
            }
        }

        /// <summary>
        /// The fallback "Unit " carries a trailing space, so text placed right after it is already
        /// separated.
        /// </summary>
        public string Unit
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unit))
                    return "Unit ";
                else
                    return unit;
            }
            set
            {
                unit = value;
                RaisePropertyChanged("Unit");
            }
        }

        /// <summary>
        /// Strength or pressure unit chosen per read: flag 1 gives UnitPSIImp ("psi" by default),
        /// any other value gives UnitPSIMetric ("N/mm²" by default).
        /// </summary>
        public string UnitPSI
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitPSIImp;
                }
                else
                    return UnitPSIMetric;

            }
            set
            {

                // The branch repeats the same store-and-notify in both arms, writing unitPSI,
                // which the getter does not read.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != unitPSI)
                        unitPSI = value;
                    RaisePropertyChanged("UnitPSI");
                }
                else
                {
                    if (value != unitPSI)
                        unitPSI = value;
                    RaisePropertyChanged("UnitPSI");
                }
            }
        }

        /// <summary>
        /// The backing field is unitpSIImp, with a lowercase p, while the bracketed sibling uses
        /// unitPSIImpInBrace; keep these exact names when editing.
        /// </summary>
        public string UnitPSIImp
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitpSIImp))
                    return "psi";
                else
                    return unitpSIImp;
            }
            set
            {
                unitpSIImp = value;
                RaisePropertyChanged("UnitPSIImp");
            }
        }
        /// <summary>
        /// Metric stress text for UnitPSI; blank storage yields "N/mm²".
        /// </summary>
        public string UnitPSIMetric
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitpSIMetric))
                    return "N/mm²";
                else
                    return unitpSIMetric;
            }
            set
            {
                unitpSIMetric = value;
                RaisePropertyChanged("UnitPSIMetric");
            }
        }

        /// <summary>
        /// Bracketed stress unit chosen per read: with ToCurrentDesignUnit equal to 1 and nothing
        /// stored the text is "(psi)", otherwise "(N/mm²)".
        /// </summary>
        public string UnitPSIInBrace
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return UnitPSIImpInBrace;
                }
                else
                    return UnitPSIMetricInBrace;

            }
            set
            {

                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    if (value != unitPSIInBrace)
                        unitPSIInBrace = value;
                    RaisePropertyChanged("UnitPSIInBrace");
                }
                else
                {
                    if (value != unitPSIInBrace)
                        unitPSIInBrace = value;
                    RaisePropertyChanged("UnitPSIInBrace");
                }
            }
        }

        /// <summary>
        /// Imperial bracketed stress text; falls back to "(psi)".
        /// </summary>
        public string UnitPSIImpInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitPSIImpInBrace))
                    return "(psi)";
                else
                    return unitPSIImpInBrace;
            }
            set
            {
                unitPSIImpInBrace = value;
                RaisePropertyChanged("UnitPSIImpInBrace");
            }
        }
        /// <summary>
        /// Metric bracketed stress text; falls back to "(N/mm²)".
        /// </summary>
        public string UnitPSIMetricInBrace
        {
            get
            {
                if (string.IsNullOrWhiteSpace(unitPSIMetricInBrace))
                    return "(N/mm²)";
                else
                    return unitPSIMetricInBrace;
            }
            set
            {
                unitPSIMetricInBrace = value;
                RaisePropertyChanged("UnitPSIMetricInBrace");
            }
        }

        /// <summary>
        /// Section heading; falls back to "Intermediate Calculation Values", and announces itself
        /// on every set.
        /// </summary>
        public string IntermediateCalculationValues
        {
            get
            {
                if (string.IsNullOrWhiteSpace(intermediateCalculationValues))
                    return "Intermediate Calculation Values";
                else
                    return intermediateCalculationValues;
            }
            set
            {
                if (value != intermediateCalculationValues)
                    intermediateCalculationValues = value;
                RaisePropertyChanged("IntermediateCalculationValues");
            }
        }

        /// <summary>
        /// Symbol label; fallback "ℓd,yield=" has no spaces, unlike LDMeasurement's "ℓd =".
        /// </summary>
        public string LDYield
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ldYield))
                    return "ℓd,yield=";
                else
                    return ldYield;
            }
            set
            {
                ldYield = value;
                RaisePropertyChanged("LDYield");
            }
        }

        /// <summary>
        /// Symbol label; fallback "ℓd,no yield =" contains a space inside and before the equals
        /// sign.
        /// </summary>
        public string LDNYield
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ldNYield))
                    return "ℓd,no yield =";
                else
                    return ldNYield;
            }
            set
            {
                ldNYield = value;
                RaisePropertyChanged("LDNYield");
            }
        }

        /// <summary>
        /// Heading for the design block; "Design Information" when blank.
        /// </summary>
        public string DesignInformation
        {
            get
            {
                if (string.IsNullOrWhiteSpace(designInformation))
                    return "Design Information";
                else
                    return designInformation;
            }
            set
            {
                designInformation = value;
                RaisePropertyChanged("DesignInformation");
            }
        }

        /// <summary>
        /// Field caption with a colon; "Project Name:" when blank. This is a caption text, not the
        /// project's name itself.
        /// </summary>
        public string ProjectName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(projectName))
                    return "Project Name:";
                else
                    return projectName;
            }
            set
            {
                projectName = value;
                RaisePropertyChanged("ProjectName");
            }
        }

        /// <summary>
        /// Field caption with a colon; "Project Address:" when blank.
        /// </summary>
        public string PAddress
        {
            get
            {
                if (string.IsNullOrWhiteSpace(pAddress))
                    return "Project Address:";
                else
                    return pAddress;
            }
            set
            {
                pAddress = value;
                RaisePropertyChanged("PAddress");
            }
        }

        /// <summary>
        /// Heading for the designer block; "Designer Information" when blank.
        /// </summary>
        public string DesignerInformation
        {
            get
            {
                if (string.IsNullOrWhiteSpace(designerInformation))
                    return "Designer Information";
                else
                    return designerInformation;
            }
            set
            {
                designerInformation = value;
                RaisePropertyChanged("DesignerInformation");
            }
        }

        /// <summary>
        /// Caption backed by dcompany, all lowercase; falls back to "Company".
        /// </summary>
        public string DCompany
        {
            get
            {
                if (string.IsNullOrWhiteSpace(dcompany))
                    return "Company";
                else
                    return dcompany;
            }
            set
            {
                dcompany = value;
                RaisePropertyChanged("DCompany");
            }
        }

        /// <summary>
        /// Caption text; falls back to "Project Engineer".
        /// </summary>
        public string PEngineer
        {
            get
            {
                if (string.IsNullOrWhiteSpace(pEngineer))
                    return "Project Engineer";
                else
                    return pEngineer;
            }
            set
            {
                pEngineer = value;
                RaisePropertyChanged("PEngineer");
            }
        }

        /// <summary>
        /// Caption text; falls back to "Address".
        /// </summary>
        public string DesignerAddress
        {
            get
            {
                if (string.IsNullOrWhiteSpace(designerAddress))
                    return "Address";
                else
                    return designerAddress;
            }
            set
            {
                designerAddress = value;
                RaisePropertyChanged("DesignerAddress");
            }
        }

        /// <summary>
        /// Caption text; falls back to "Phone".
        /// </summary>
        public string DesignerPhone
        {
            get
            {
                if (string.IsNullOrWhiteSpace(designerPhone))
                    return "Phone";
                else
                    return designerPhone;
            }
            set
            {
                designerPhone = value;
                RaisePropertyChanged("DesignerPhone");
            }
        }

        /// <summary>
        /// Caption text; falls back to "Email".
        /// </summary>
        public string DesignerEmail
        {
            get
            {
                if (string.IsNullOrWhiteSpace(designerEmail))
                    return "Email";
                else
                    return designerEmail;
            }
            set
            {
                designerEmail = value;
                RaisePropertyChanged("DesignerEmail");
            }
        }

        /// <summary>
        /// Backed by _designerRefNumber, the only field in this group with a leading underscore;
        /// falls back to "Ref Number".
        /// </summary>
        public string DesignerRefNumber
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_designerRefNumber))
                    return "Ref Number";
                else
                    return _designerRefNumber;
            }
            set
            {
                _designerRefNumber = value;
                RaisePropertyChanged("DesignerRefNumber");
            }
        }

        /// <summary>
        /// Caption text; falls back to "Notes".
        /// </summary>
        public string AdditionalNotes
        {
            get
            {
                if (string.IsNullOrWhiteSpace(additionalNotes))
                    return "Notes";
                else
                    return additionalNotes;
            }
            set
            {
                additionalNotes = value;
                RaisePropertyChanged("AdditionalNotes");
            }
        }

        /// <summary>
        /// Title text for the licence page; falls back to "End User License Agreement", spelled
        /// differently from the property name.
        /// </summary>
        public string Licence
        {
            get
            {
                if (string.IsNullOrWhiteSpace(licence))
                    return "End User License Agreement";
                else
                    return licence;
            }
            set
            {
                licence = value;
                RaisePropertyChanged("Licence");
            }
        }

        /// <summary>
        /// Title text; falls back to "Privacy Statement".
        /// </summary>
        public string PrivacyStat
        {
            get
            {
                if (string.IsNullOrWhiteSpace(privacyStat))
                    return "Privacy Statement";
                else
                    return privacyStat;
            }
            set
            {
                privacyStat = value;
                RaisePropertyChanged("PrivacyStat");
            }
        }

        /// <summary>
        /// The fallback sentence ends with "at " and a trailing space, and the address itself is
        /// kept apart in SupportEmail.
        /// </summary>
        public string AboutText
        {
            get
            {
                if (string.IsNullOrWhiteSpace(aboutText))
                   return "ANCHOR PLANNER is a product of Example Tools Corp, for application support Email us at ";
                else
                    return aboutText;
            }
            set
            {
                aboutText = value;
                RaisePropertyChanged("AboutText");
            }
        }
        /// <summary>
        /// Holds the contact address text; when blank, the getter returns a fixed address literal
        /// instead.
        /// </summary>
        public string SupportEmail
        {
            get
            {
                if (string.IsNullOrWhiteSpace(supportEmail))
                    return "support@vendor.example";
                else
                    return supportEmail;
            }
            set
            {
                supportEmail = value;
                RaisePropertyChanged("SupportEmail");
            }
        }

        /// <summary>
        /// Fallback depends on Globals.Default.DesignType: 5 gives "CONSTRUCTION", any other value
        /// "INSTALLATION". A non-blank stored value wins in both cases, so the design type only
        /// matters while nothing usable is stored.
        /// </summary>
        public string NavBarInstallationConditions
        {
            get
            {
                if (Globals.Default.DesignType == 5) 
                {
                    if (string.IsNullOrWhiteSpace(navBarinstallationConditions))
                        return "CONSTRUCTION";
                    else
                        return navBarinstallationConditions;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(navBarinstallationConditions))
                        return "INSTALLATION";
                    else
                        return navBarinstallationConditions;
                }

            }
            set
            {
                // In design type 5 the assigned value is discarded and replaced by
                // NavBarConstructionConditions. That getter may query the localization repository,
                // so this assignment can trigger a label lookup.
                if (Globals.Default.DesignType == 5) 
                {
                   // Example: with DesignType 5 and the repository holding "Bau" under the key,
                   // setting this to "X" stores "BAU", since the construction getter upper-cases
                   // the looked-up text.
                   value = NavBarConstructionConditions;
                }
                    // For other design types the caller's value is stored as given, then the
                    // change is announced under NavBarInstallationConditions.
                    navBarinstallationConditions = value;
                RaisePropertyChanged("NavBarInstallationConditions");
            }
        }

        /// <summary>
        /// Unlike the other labels, this getter has a side effect: each read may overwrite
        /// navBarconstructionConditions from the repository, so a value assigned through the setter
        /// lasts only while the key is absent.
        /// </summary>
        public string NavBarConstructionConditions
        {
            get
            {
                // Loads the labels for Globals.Default.CurrentCulture on every get and looks up
                // the exact key "navBarconstructionConditions"; if the key is missing, the field
                // keeps its previous content.
                if (_localizationRepository.LoadAllLocalizedLabels(Globals.Default.CurrentCulture).TryGetValue("navBarconstructionConditions", out var value))
                {
                    // Upper-cases with the current culture's rules, so the label stays in capitals
                    // like the other navigation headings.
                    navBarconstructionConditions = value.ToUpper();
                }
                // If neither the lookup nor an earlier assignment produced non-blank text,
                // "CONSTRUCTION" is returned.
                if (string.IsNullOrWhiteSpace(navBarconstructionConditions) )
                    return "CONSTRUCTION";
                else
                    return navBarconstructionConditions;
            }
            set
            {
                navBarconstructionConditions = value;
                RaisePropertyChanged("NavBarConstructionConditions");
            }
        }

        /// <summary>
        /// Navigation label; returns "GEOMETRY" when navBargeometricConditions is blank.
        /// </summary>
        public string NavBarGeometricConditions
        {
            get
            {
                if (string.IsNullOrWhiteSpace(navBargeometricConditions))
                    return "GEOMETRY";
                else
                    return navBargeometricConditions;
            }
            set
            {
                navBargeometricConditions = value;
                RaisePropertyChanged("NavBarGeometricConditions");
            }
        }
        /// <summary>
        /// Fallback depends on the design type: 5 gives "LOADING", others "LOADS". Unlike
        /// NavBarInstallationConditions, its setter stores the assigned value in every design type.
        /// </summary>
        public string NavBarLoadConditions
        {
            get
            {
                if (Globals.Default.DesignType == 5)
                {
                    if (string.IsNullOrWhiteSpace(navBarLoadConditions))

                        return "LOADING";
                    else
                        return navBarLoadConditions;
                    }
                else
                {
                    if (string.IsNullOrWhiteSpace(navBarLoadConditions))
                        return "LOADS";
                    else
                        return navBarLoadConditions;
                }
                
            }
            set
            {
                navBarLoadConditions = value;
                RaisePropertyChanged("NavBarLoadConditions");
            }
        }

        /// <summary>
        /// Navigation label; falls back to "NOTIFICATION".
        /// </summary>
        public string NavBarWarningErrors
        {
            get
            {
                if (string.IsNullOrWhiteSpace(navBarWarningErrors))
                    return "NOTIFICATION";
                else
                    return navBarWarningErrors;
            }
            set
            {
                navBarWarningErrors = value;
                RaisePropertyChanged("NavBarWarningErrors");
            }
        }
        /// <summary>
        /// Navigation label; falls back to "SUMMARY".
        /// </summary>
        public string NavBarCalculationSummary
        {
            get
            {
                if (string.IsNullOrWhiteSpace(navBarCalculationSummary))
                    return "SUMMARY";
                else
                    return navBarCalculationSummary;
            }
            set
            {
                navBarCalculationSummary = value;
                RaisePropertyChanged("NavBarCalculationSummary");
            }
        }
        /// <summary>
        /// Navigation label; falls back to "DETAILS", and DetailsLabel derives its text from this
        /// value.
        /// </summary>
        public string NavBarProjectDetails
        {
            get
            {
                if (string.IsNullOrWhiteSpace(navBarProjectDetails))
                    return "DETAILS";
                else
                    return navBarProjectDetails;
            }
            set
            {
                navBarProjectDetails = value;
                RaisePropertyChanged("NavBarProjectDetails");
            }

        }
        /// <summary>
        /// Read-only and derived: it is recomputed only while PrintDesign is not null; otherwise
        /// the last computed detailsLabel is returned, which is null if it was never computed.
        /// </summary>
        public string DetailsLabel
        {
            get
            {
                if(PrintDesign != null)
                {
                  // Lower-casing first is needed because TextInfo.ToTitleCase leaves all-capital
                  // words unchanged; for example, "DETAILS" becomes "details" and then "Details".
                  detailsLabel = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(NavBarProjectDetails.ToLower());
                }
                // No change notification is raised for DetailsLabel, so listeners see the new text
                // only when they read it again.
                return detailsLabel;
            }
        }

    }
}
