/*
 * A mutable property bag holding the values that describe one adhesive-anchor insert size:
 * identifiers, factors, edge and spacing limits, Tau values per temperature range, steel, nut and
 * washer data, an image, and approval details. Most values sit in a private backing field whose
 * setter stores the value and then calls RaisePropertyChanged with the property's name. Listeners
 * subscribed through INotifyPropertyChanged therefore hear about those assignments.
 * Auto-properties and the A_Temp properties skip that call, so changes to them go unannounced. No
 * member reads or derives any other, so values can be set in any order, and nothing checks ranges
 * or consistency between them.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using DALRONO.TORMEREX.Shared.CustomAttributes;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    /// <summary>
    /// [Serializable] opts the class into runtime serialization of its fields.
    /// INotifyPropertyChanged is satisfied by the single PropertyChanged event further down, which
    /// every notifying setter reaches through RaisePropertyChanged.
    /// </summary>
    [Serializable]
    public class InsertSizeAdditionalPropertiesForAdhesiveAnchors : INotifyPropertyChanged
    {
         /// <summary>
         /// Plain auto-properties: they default to false and raise no PropertyChanged notification,
         /// so a listener bound to them is not told when they change.
         /// </summary>
         public bool IsStandoffPermitted        { get; set; }
         public bool IsClampingRequired         { get; set; }
         public bool IsAnchorCrackApproved      { get; set; }

        /// <summary>
        /// The backing field starts at 0 until a caller assigns it. The same
        /// field-plus-notifying-setter shape repeats for most properties below.
        /// </summary>
        private int _aCIChemical;
        public int ACIChemical
        {
            get { return _aCIChemical; }
            // The if guards only the assignment, because without braces it covers just the next
            // statement. RaisePropertyChanged runs on every set. Going from 3 to 3 skips the store
            // but still raises "ACIChemical"; going from 3 to 5 stores 5 and then raises it.
            set
            {
                if (value != _aCIChemical)
                    _aCIChemical = value;
                // The event carries the name as a literal string, so it has to match the property
                // name exactly for name-based listeners. If the property is renamed and this
                // string is not, listeners keep receiving the old name.
                RaisePropertyChanged("ACIChemical");
            }
        }

        /// <summary>
        /// AnchorID is stored on its own. Nothing here ties it to InsertId, ImageId or any other
        /// identifier, and any int, including 0 or a negative value, is accepted.
        /// </summary>
        private int _anchorID;
        public int AnchorID
        {
            get { return _anchorID; }
            set
            {
                if (value != _anchorID)
                    _anchorID = value;
                RaisePropertyChanged("AnchorID");
            }
        }

        /// <summary>
        /// DrillBitID is independent of DrillBitNominalDiameter and DrillingMethodID further down.
        /// Those two are auto-properties and raise no notification, while this one does.
        /// </summary>
        private int _drillBitID;
        public int DrillBitID
        {
            get { return _drillBitID; }
            set
            {
                if (value != _drillBitID)
                    _drillBitID = value;
                RaisePropertyChanged("DrillBitID");
            }
        }

        /// <summary>
        /// Like the other ID setters, this accepts any int without lookup or validation, and it
        /// announces every assignment.
        /// </summary>
        private int _baseMaterialID;
        public int BaseMaterialID
        {
            get { return _baseMaterialID; }
            set
            {
                if (value != _baseMaterialID)
                    _baseMaterialID = value;
                RaisePropertyChanged("BaseMaterialID");
            }
        }

        /// <summary>
        /// These doubles are compared with !=, which is exact bit-level equality rather than a
        /// tolerance. If the field holds double.NaN and NaN is assigned again, the comparison is
        /// true and the store repeats. The event fires either way.
        /// </summary>
        private double _kcUncracked;
        public double KcUncracked
        {
            get { return _kcUncracked; }
            set
            {
                if (value != _kcUncracked)
                    _kcUncracked = value;
                RaisePropertyChanged("KcUncracked");
            }
        }

        private double _kcCracked;
        public double KcCracked
        {
            get { return _kcCracked; }
            set
            {
                if (value != _kcCracked)
                    _kcCracked = value;
                RaisePropertyChanged("KcCracked");
            }
        }

        /// <summary>
        /// The QuantityAttribute sits on the property, so code reflecting over PropertyInfo finds
        /// the Length kind with its second argument of -1 here. Moving the attribute to the field
        /// would hide it from property-based reflection.
        /// </summary>
        private double _spacingMin;
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double SpacingMin
        {
            get { return _spacingMin; }
            set
            {
                if (value != _spacingMin)
                    _spacingMin = value;
                RaisePropertyChanged("SpacingMin");
            }
        }

        /// <summary>
        /// EdgeMin and EdgeMinReduced are stored separately. Neither setter compares them, so a
        /// reduced value larger than EdgeMin is accepted as given.
        /// </summary>
        private double _edgeMin;
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double EdgeMin
        {
            get { return _edgeMin; }
            set
            {
                if (value != _edgeMin)
                    _edgeMin = value;
                RaisePropertyChanged("EdgeMin");
            }
        }

        private double _edgeMinReduced;
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double EdgeMinReduced
        {
            get { return _edgeMinReduced; }
            set
            {
                if (value != _edgeMinReduced)
                    _edgeMinReduced = value;
                RaisePropertyChanged("EdgeMinReduced");
            }
        }

        /// <summary>
        /// AlphaSeismic notifies on assignment. The sibling values AlphaSeismicN, AlphaSeismicVUG
        /// and AlphaSat just below are auto-properties, so their changes go unannounced.
        /// </summary>
        private double _alphaSeismic;
        public double AlphaSeismic
        {
            get { return _alphaSeismic; }
            set
            {
                if (value != _alphaSeismic)
                    _alphaSeismic = value;
                RaisePropertyChanged("AlphaSeismic");
            }
        }

        /// <summary>
        /// Auto-properties with no backing field of their own. They default to 0.0 and never call
        /// RaisePropertyChanged.
        /// </summary>
        public double AlphaSeismicN { get; set; }
        public double AlphaSeismicVUG { get; set; }
        public double AlphaSat { get; set; }

        /// <summary>
        /// The three nExp values each have an independent field. The event names keep the lowercase
        /// leading n exactly as the property names spell it, which name matching depends on.
        /// </summary>
        private double _nExpUncr;
        public double nExpUncr
        {
            get { return _nExpUncr; }
            set
            {
                if (value != _nExpUncr)
                    _nExpUncr = value;
                RaisePropertyChanged("nExpUncr");
            }
        }

        private double _nExpCr;
        public double nExpCr
        {
            get { return _nExpCr; }
            set
            {
                if (value != _nExpCr)
                    _nExpCr = value;
                RaisePropertyChanged("nExpCr");
            }
        }

        private double _nExpEq;
        public double nExpEq
        {
            get { return _nExpEq; }
            set
            {
                if (value != _nExpEq)
                    _nExpEq = value;
                RaisePropertyChanged("nExpEq");
            }
        }

        /// <summary>
        /// TempRange1ID and ShortTermLF1 are paired only by their names. Setting one leaves the
        /// other unchanged, and each raises its own notification.
        /// </summary>
        private int _tempRange1ID;
        public int TempRange1ID
        {
            get { return _tempRange1ID; }
            set
            {
                if (value != _tempRange1ID)
                    _tempRange1ID = value;
                RaisePropertyChanged("TempRange1ID");
            }
        }

        private double _shortTermLF1;
        public double ShortTermLF1
        {
            get { return _shortTermLF1; }
            set
            {
                if (value != _shortTermLF1)
                    _shortTermLF1 = value;
                RaisePropertyChanged("ShortTermLF1");
            }
        }

        private int _tempRange2ID;
        public int TempRange2ID
        {
            get { return _tempRange2ID; }
            set
            {
                if (value != _tempRange2ID)
                    _tempRange2ID = value;
                RaisePropertyChanged("TempRange2ID");
            }
        }

        /// <summary>
        /// This QuantityAttribute decorates the private field _shortTermLF2, not the ShortTermLF2
        /// property. Reflection over properties finds no attribute on ShortTermLF2; only field
        /// reflection sees it.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Unknown, -1)]
        private double _shortTermLF2;
        public double ShortTermLF2
        {
            get { return _shortTermLF2; }
            set
            {
                if (value != _shortTermLF2)
                    _shortTermLF2 = value;
                RaisePropertyChanged("ShortTermLF2");
            }
        }

        /// <summary>
        /// This property puts the digit after "ID" (TempRangeID3), unlike TempRange1ID,
        /// TempRange2ID and TempRange4ID. Its event string follows the same spelling, so listeners
        /// must use "TempRangeID3".
        /// </summary>
        private int _tempRangeID3;
        public int TempRangeID3
        {
            get { return _tempRangeID3; }
            set
            {
                if (value != _tempRangeID3)
                    _tempRangeID3 = value;
                RaisePropertyChanged("TempRangeID3");
            }
        }

        /// <summary>
        /// There is no ShortTermLF4 alongside TempRange4ID. The only short-term factors are
        /// ShortTermLF1, ShortTermLF2 and ShortTermLF3.
        /// </summary>
        private int _tempRange4ID;
        public int TempRange4ID
        {
            get { return _tempRange4ID; }
            set
            {
                if (value != _tempRange4ID)
                    _tempRange4ID = value;
                RaisePropertyChanged("TempRange4ID");
            }
        }

        /// <summary>
        /// FactorK7 accepts any double, including zero and negatives, because the setter only
        /// checks for a change before storing.
        /// </summary>
        private double _factorK7;
        public double FactorK7
        {
            get { return _factorK7; }
            set
            {
                if (value != _factorK7)
                    _factorK7 = value;
                RaisePropertyChanged("FactorK7");
            }
        }

        /// <summary>
        /// DLSNT1, ULSNT1, DLSV and ULSV form four independent doubles. Each notifies under its own
        /// exact name, and none is computed from another.
        /// </summary>
        private double _dLSNT1;
        public double DLSNT1
        {
            get { return _dLSNT1; }
            set
            {
                if (value != _dLSNT1)
                    _dLSNT1 = value;
                RaisePropertyChanged("DLSNT1");
            }
        }

        private double _uLSNT1;
        public double ULSNT1
        {
            get { return _uLSNT1; }
            set
            {
                if (value != _uLSNT1)
                    _uLSNT1 = value;
                RaisePropertyChanged("ULSNT1");
            }
        }

        private double _dLSV;
        public double DLSV
        {
            get { return _dLSV; }
            set
            {
                if (value != _dLSV)
                    _dLSV = value;
                RaisePropertyChanged("DLSV");
            }
        }

        private double _uLSV;
        public double ULSV
        {
            get { return _uLSV; }
            set
            {
                if (value != _uLSV)
                    _uLSV = value;
                RaisePropertyChanged("ULSV");
            }
        }

        /// <summary>
        /// ACIChemical, ACIChemicalBondID and ACIChemicalID are three separate int fields.
        /// Assigning one never updates the others, so callers that need them to agree must set each
        /// one.
        /// </summary>
        private int _aCIChemicalBondID;
        public int ACIChemicalBondID
        {
            get { return _aCIChemicalBondID; }
            set
            {
                if (value != _aCIChemicalBondID)
                    _aCIChemicalBondID = value;
                RaisePropertyChanged("ACIChemicalBondID");
            }
        }

        private int _aCIChemicalID;
        public int ACIChemicalID
        {
            get { return _aCIChemicalID; }
            set
            {
                if (value != _aCIChemicalID)
                    _aCIChemicalID = value;
                RaisePropertyChanged("ACIChemicalID");
            }
        }

        /// <summary>
        /// HoleConditionID and HoleLocationID are stored and announced like the other IDs, with no
        /// range or lookup check.
        /// </summary>
        private int _holeConditionID;
        public int HoleConditionID
        {
            get { return _holeConditionID; }
            set
            {
                if (value != _holeConditionID)
                    _holeConditionID = value;
                RaisePropertyChanged("HoleConditionID");
            }
        }

        private int _holeLocationID;
        public int HoleLocationID
        {
            get { return _holeLocationID; }
            set
            {
                if (value != _holeLocationID)
                    _holeLocationID = value;
                RaisePropertyChanged("HoleLocationID");
            }
        }

        /// <summary>
        /// Phi is stored exactly as assigned. No clamping or range check applies, so a value of 0
        /// or above 1 is kept as is.
        /// </summary>
        private double _phi;
        public double Phi
        {
            get { return _phi; }
            set
            {
                if (value != _phi)
                    _phi = value;
                RaisePropertyChanged("Phi");
            }
        }

        /// <summary>
        /// HefMin and HefMax each carry the Length QuantityAttribute on the property. Neither
        /// setter looks at the other, so HefMin greater than HefMax is accepted.
        /// </summary>
        private double _hefMin;
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double HefMin
        {
            get { return _hefMin; }
            set
            {
                if (value != _hefMin)
                    _hefMin = value;
                RaisePropertyChanged("HefMin");
            }
        }

        private double _hefMax;
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double HefMax
        {
            get { return _hefMax; }
            set
            {
                if (value != _hefMax)
                    _hefMax = value;
                RaisePropertyChanged("HefMax");
            }
        }

        /// <summary>
        /// Category is a bare int with no enum behind it in this class. Every int value passes
        /// through the setter and is announced.
        /// </summary>
        private int _category;
        public int Category
        {
            get { return _category; }
            set
            {
                if (value != _category)
                    _category = value;
                RaisePropertyChanged("Category");
            }
        }

        /// <summary>
        /// KmUncracked and KmCracked are one pair; the Metric pair below is another. Setting a
        /// value in one pair leaves the matching value in the other untouched, because no
        /// conversion links them here.
        /// </summary>
        private double _kmUncracked;
        public double KmUncracked
        {
            get { return _kmUncracked; }
            set
            {
                if (value != _kmUncracked)
                    _kmUncracked = value;
                RaisePropertyChanged("KmUncracked");
            }
        }

        private double _kmCracked;
        public double KmCracked
        {
            get { return _kmCracked; }
            set
            {
                if (value != _kmCracked)
                    _kmCracked = value;
                RaisePropertyChanged("KmCracked");
            }
        }

        /// <summary>
        /// The Metric values get their own fields and event names. A listener that follows
        /// KmUncracked receives nothing when KmUncrackedMetric changes.
        /// </summary>
        private double _kmUncrackedMetric;
        public double KmUncrackedMetric
        {
            get { return _kmUncrackedMetric; }
            set
            {
                if (value != _kmUncrackedMetric)
                    _kmUncrackedMetric = value;
                RaisePropertyChanged("KmUncrackedMetric");
            }
        }

        private double _kmCrackedMetric;
        public double KmCrackedMetric
        {
            get { return _kmCrackedMetric; }
            set
            {
                if (value != _kmCrackedMetric)
                    _kmCrackedMetric = value;
                RaisePropertyChanged("KmCrackedMetric");
            }
        }

        /// <summary>
        /// Unlike EdgeMin and EdgeMinReduced, EdgeMinTOWEnd has no QuantityAttribute.
        /// Attribute-driven handling that keys on the Length kind would skip it.
        /// </summary>
        private double _edgeMinTOWEnd;
        public double EdgeMinTOWEnd
        {
            get { return _edgeMinTOWEnd; }
            set
            {
                if (value != _edgeMinTOWEnd)
                    _edgeMinTOWEnd = value;
                RaisePropertyChanged("EdgeMinTOWEnd");
            }
        }

        /// <summary>
        /// The Nk values form a grid: uncracked or cracked, temperature range T1 or T2, each with a
        /// plain and an ST variant. That makes eight independent fields, each announced by its own
        /// name.
        /// </summary>
        private double _nkUncrackedT1;
        public double NkUncrackedT1
        {
            get { return _nkUncrackedT1; }
            set
            {
                if (value != _nkUncrackedT1)
                    _nkUncrackedT1 = value;
                RaisePropertyChanged("NkUncrackedT1");
            }
        }

        private double _nkUncrackedT1ST;
        public double NkUncrackedT1ST
        {
            get { return _nkUncrackedT1ST; }
            set
            {
                if (value != _nkUncrackedT1ST)
                    _nkUncrackedT1ST = value;
                RaisePropertyChanged("NkUncrackedT1ST");
            }
        }

        private double _nkCrackedT1;
        public double NkCrackedT1
        {
            get { return _nkCrackedT1; }
            set
            {
                if (value != _nkCrackedT1)
                    _nkCrackedT1 = value;
                RaisePropertyChanged("NkCrackedT1");
            }
        }

        private double _nkCrackedT1ST;
        public double NkCrackedT1ST
        {
            get { return _nkCrackedT1ST; }
            set
            {
                if (value != _nkCrackedT1ST)
                    _nkCrackedT1ST = value;
                RaisePropertyChanged("NkCrackedT1ST");
            }
        }

        private double _nkUncrackedT2;
        public double NkUncrackedT2
        {
            get { return _nkUncrackedT2; }
            set
            {
                if (value != _nkUncrackedT2)
                    _nkUncrackedT2 = value;
                RaisePropertyChanged("NkUncrackedT2");
            }
        }

        private double _nkUncrackedT2ST;
        public double NkUncrackedT2ST
        {
            get { return _nkUncrackedT2ST; }
            set
            {
                if (value != _nkUncrackedT2ST)
                    _nkUncrackedT2ST = value;
                RaisePropertyChanged("NkUncrackedT2ST");
            }
        }

        private double _nkCrackedT2;
        public double NkCrackedT2
        {
            get { return _nkCrackedT2; }
            set
            {
                if (value != _nkCrackedT2)
                    _nkCrackedT2 = value;
                RaisePropertyChanged("NkCrackedT2");
            }
        }

        private double _nkCrackedT2ST;
        public double NkCrackedT2ST
        {
            get { return _nkCrackedT2ST; }
            set
            {
                if (value != _nkCrackedT2ST)
                    _nkCrackedT2ST = value;
                RaisePropertyChanged("NkCrackedT2ST");
            }
        }

        /// <summary>
        /// Four Vk doubles cover uncracked and cracked for T1 and T2. They have no ST variant,
        /// unlike the Nk grid above.
        /// </summary>
        private double _vkUncrT1;
        public double VkUncrT1
        {
            get { return _vkUncrT1; }
            set
            {
                if (value != _vkUncrT1)
                    _vkUncrT1 = value;
                RaisePropertyChanged("VkUncrT1");
            }
        }

        private double _vkCrT1;
        public double VkCrT1
        {
            get { return _vkCrT1; }
            set
            {
                if (value != _vkCrT1)
                    _vkCrT1 = value;
                RaisePropertyChanged("VkCrT1");
            }
        }

        private double _vkUncrT2;
        public double VkUncrT2
        {
            get { return _vkUncrT2; }
            set
            {
                if (value != _vkUncrT2)
                    _vkUncrT2 = value;
                RaisePropertyChanged("VkUncrT2");
            }
        }

        private double _vkCrT2;
        public double VkCrT2
        {
            get { return _vkCrT2; }
            set
            {
                if (value != _vkCrT2)
                    _vkCrT2 = value;
                RaisePropertyChanged("VkCrT2");
            }
        }

        /// <summary>
        /// Every Tau value carries QuantityAttribute with the Pressure kind and second argument 37,
        /// on the property. T1 and T2 have plain and ST variants, while T3 and T4 below have only
        /// the plain ones.
        /// </summary>
        private double _tauUnCrackedT1;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT1
        {
            get { return _tauUnCrackedT1; }
            set
            {
                if (value != _tauUnCrackedT1)
                    _tauUnCrackedT1 = value;
                RaisePropertyChanged("TauUnCrackedT1");
            }
        }

        /// <summary>
        /// The property is spelled TauUncrackedT1ST with a lowercase c, while its field is
        /// _tauUnCrackedT1ST. The event string follows the property spelling, which is what
        /// listeners must match.
        /// </summary>
        private double _tauUnCrackedT1ST;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUncrackedT1ST
        {
            get { return _tauUnCrackedT1ST; }
            set
            {
                if (value != _tauUnCrackedT1ST)
                    _tauUnCrackedT1ST = value;
                RaisePropertyChanged("TauUncrackedT1ST");
            }
        }

        private double _tauCrackedT1;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT1
        {
            get { return _tauCrackedT1; }
            set
            {
                if (value != _tauCrackedT1)
                    _tauCrackedT1 = value;
                RaisePropertyChanged("TauCrackedT1");
            }
        }

        private double _tauCrackedT1ST;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT1ST
        {
            get { return _tauCrackedT1ST; }
            set
            {
                if (value != _tauCrackedT1ST)
                    _tauCrackedT1ST = value;
                RaisePropertyChanged("TauCrackedT1ST");
            }
        }

        private double _tauUnCrackedT2;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT2
        {
            get { return _tauUnCrackedT2; }
            set
            {
                if (value != _tauUnCrackedT2)
                    _tauUnCrackedT2 = value;
                RaisePropertyChanged("TauUnCrackedT2");
            }
        }

        /// <summary>
        /// Same spelling split as TauUncrackedT1ST: the property and its event use "Uncracked"
        /// while the field uses "UnCracked". Renaming either one needs the string updated with it.
        /// </summary>
        private double _tauUnCrackedT2ST;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUncrackedT2ST
        {
            get { return _tauUnCrackedT2ST; }
            set
            {
                if (value != _tauUnCrackedT2ST)
                    _tauUnCrackedT2ST = value;
                RaisePropertyChanged("TauUncrackedT2ST");
            }
        }

        private double _tauCrackedT2;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT2
        {
            get { return _tauCrackedT2; }
            set
            {
                if (value != _tauCrackedT2)
                    _tauCrackedT2 = value;
                RaisePropertyChanged("TauCrackedT2");
            }
        }

        private double _tauCrackedT2ST;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT2ST
        {
            get { return _tauCrackedT2ST; }
            set
            {
                if (value != _tauCrackedT2ST)
                    _tauCrackedT2ST = value;
                RaisePropertyChanged("TauCrackedT2ST");
            }
        }

        /// <summary>
        /// T3 and T4 provide only the plain uncracked and cracked Tau values. There are no ST
        /// counterparts for these ranges.
        /// </summary>
        private double _tauUnCrackedT3;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT3
        {
            get { return _tauUnCrackedT3; }
            set
            {
                if (value != _tauUnCrackedT3)
                    _tauUnCrackedT3 = value;
                RaisePropertyChanged("TauUnCrackedT3");
            }
        }

        private double _tauCrackedT3;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT3
        {
            get { return _tauCrackedT3; }
            set
            {
                if (value != _tauCrackedT3)
                    _tauCrackedT3 = value;
                RaisePropertyChanged("TauCrackedT3");
            }
        }

        private double _tauUnCrackedT4;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT4
        {
            get { return _tauUnCrackedT4; }
            set
            {
                if (value != _tauUnCrackedT4)
                    _tauUnCrackedT4 = value;
                RaisePropertyChanged("TauUnCrackedT4");
            }
        }

        private double _tauCrackedT4;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT4
        {
            get { return _tauCrackedT4; }
            set
            {
                if (value != _tauCrackedT4)
                    _tauCrackedT4 = value;
                RaisePropertyChanged("TauCrackedT4");
            }
        }

        /// <summary>
        /// The TauSeis values form a 4 by 2 grid, temperature ranges T1 to T4 crossed with C1 and
        /// C2. Each cell has its own field and event name, so eight separate assignments fill it.
        /// </summary>
        private double _tauSeisT1C1;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT1C1
        {
            get { return _tauSeisT1C1; }
            set
            {
                if (value != _tauSeisT1C1)
                    _tauSeisT1C1 = value;
                RaisePropertyChanged("TauSeisT1C1");
            }
        }

        private double _tauSeisT2C1;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT2C1
        {
            get { return _tauSeisT2C1; }
            set
            {
                if (value != _tauSeisT2C1)
                    _tauSeisT2C1 = value;
                RaisePropertyChanged("TauSeisT2C1");
            }
        }

        private double _tauSeisT3C1;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT3C1
        {
            get { return _tauSeisT3C1; }
            set
            {
                if (value != _tauSeisT3C1)
                    _tauSeisT3C1 = value;
                RaisePropertyChanged("TauSeisT3C1");
            }
        }

        private double _tauSeisT4C1;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT4C1
        {
            get { return _tauSeisT4C1; }
            set
            {
                if (value != _tauSeisT4C1)
                    _tauSeisT4C1 = value;
                RaisePropertyChanged("TauSeisT4C1");
            }
        }

        private double _tauSeisT1C2;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT1C2
        {
            get { return _tauSeisT1C2; }
            set
            {
                if (value != _tauSeisT1C2)
                    _tauSeisT1C2 = value;
                RaisePropertyChanged("TauSeisT1C2");
            }
        }

        private double _tauSeisT2C2;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT2C2
        {
            get { return _tauSeisT2C2; }
            set
            {
                if (value != _tauSeisT2C2)
                    _tauSeisT2C2 = value;
                RaisePropertyChanged("TauSeisT2C2");
            }
        }

        private double _tauSeisT3C2;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT3C2
        {
            get { return _tauSeisT3C2; }
            set
            {
                if (value != _tauSeisT3C2)
                    _tauSeisT3C2 = value;
                RaisePropertyChanged("TauSeisT3C2");
            }
        }

        private double _tauSeisT4C2;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT4C2
        {
            get { return _tauSeisT4C2; }
            set
            {
                if (value != _tauSeisT4C2)
                    _tauSeisT4C2 = value;
                RaisePropertyChanged("TauSeisT4C2");
            }
        }

        /// <summary>
        /// The _100yr set repeats the uncracked and cracked Tau values for T1 to T4 in independent
        /// fields. Setting TauUnCrackedT1 does not touch TauUnCrackedT1_100yr, or the reverse.
        /// </summary>
        private double _tauUnCrackedT1_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT1_100yr
        {
            get { return _tauUnCrackedT1_100yr; }
            set
            {
                if (value != _tauUnCrackedT1_100yr)
                    _tauUnCrackedT1_100yr = value;
                RaisePropertyChanged("TauUnCrackedT1_100yr");
            }
        }

        private double _tauCrackedT1_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT1_100yr
        {
            get { return _tauCrackedT1_100yr; }
            set
            {
                if (value != _tauCrackedT1_100yr)
                    _tauCrackedT1_100yr = value;
                RaisePropertyChanged("TauCrackedT1_100yr");
            }
        }

        private double _tauUnCrackedT2_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT2_100yr
        {
            get { return _tauUnCrackedT2_100yr; }
            set
            {
                if (value != _tauUnCrackedT2_100yr)
                    _tauUnCrackedT2_100yr = value;
                RaisePropertyChanged("TauUnCrackedT2_100yr");
            }
        }

        private double _tauCrackedT2_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT2_100yr
        {
            get { return _tauCrackedT2_100yr; }
            set
            {
                if (value != _tauCrackedT2_100yr)
                    _tauCrackedT2_100yr = value;
                RaisePropertyChanged("TauCrackedT2_100yr");
            }
        }

        private double _tauUnCrackedT3_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT3_100yr
        {
            get { return _tauUnCrackedT3_100yr; }
            set
            {
                if (value != _tauUnCrackedT3_100yr)
                    _tauUnCrackedT3_100yr = value;
                RaisePropertyChanged("TauUnCrackedT3_100yr");
            }
        }

        private double _tauCrackedT3_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT3_100yr
        {
            get { return _tauCrackedT3_100yr; }
            set
            {
                if (value != _tauCrackedT3_100yr)
                    _tauCrackedT3_100yr = value;
                RaisePropertyChanged("TauCrackedT3_100yr");
            }
        }

        private double _tauUnCrackedT4_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT4_100yr
        {
            get { return _tauUnCrackedT4_100yr; }
            set
            {
                if (value != _tauUnCrackedT4_100yr)
                    _tauUnCrackedT4_100yr = value;
                RaisePropertyChanged("TauUnCrackedT4_100yr");
            }
        }

        private double _tauCrackedT4_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT4_100yr
        {
            get { return _tauCrackedT4_100yr; }
            set
            {
                if (value != _tauCrackedT4_100yr)
                    _tauCrackedT4_100yr = value;
                RaisePropertyChanged("TauCrackedT4_100yr");
            }
        }

        /// <summary>
        /// The 100yr seismic grid mirrors the TauSeis grid's 4 by 2 layout. Each cell is stored and
        /// announced independently of its plain counterpart.
        /// </summary>
        private double _tauSeisT1C1_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT1C1_100yr
        {
            get { return _tauSeisT1C1_100yr; }
            set
            {
                if (value != _tauSeisT1C1_100yr)
                    _tauSeisT1C1_100yr = value;
                RaisePropertyChanged("TauSeisT1C1_100yr");
            }
        }

        private double _tauSeisT2C1_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT2C1_100yr
        {
            get { return _tauSeisT2C1_100yr; }
            set
            {
                if (value != _tauSeisT2C1_100yr)
                    _tauSeisT2C1_100yr = value;
                RaisePropertyChanged("TauSeisT2C1_100yr");
            }
        }

        private double _tauSeisT3C1_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT3C1_100yr
        {
            get { return _tauSeisT3C1_100yr; }
            set
            {
                if (value != _tauSeisT3C1_100yr)
                    _tauSeisT3C1_100yr = value;
                RaisePropertyChanged("TauSeisT3C1_100yr");
            }
        }

        private double _tauSeisT4C1_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT4C1_100yr
        {
            get { return _tauSeisT4C1_100yr; }
            set
            {
                if (value != _tauSeisT4C1_100yr)
                    _tauSeisT4C1_100yr = value;
                RaisePropertyChanged("TauSeisT4C1_100yr");
            }
        }

        private double _tauSeisT1C2_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT1C2_100yr
        {
            get { return _tauSeisT1C2_100yr; }
            set
            {
                if (value != _tauSeisT1C2_100yr)
                    _tauSeisT1C2_100yr = value;
                RaisePropertyChanged("TauSeisT1C2_100yr");
            }
        }

        private double _tauSeisT2C2_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT2C2_100yr
        {
            get { return _tauSeisT2C2_100yr; }
            set
            {
                if (value != _tauSeisT2C2_100yr)
                    _tauSeisT2C2_100yr = value;
                RaisePropertyChanged("TauSeisT2C2_100yr");
            }
        }

        private double _tauSeisT3C2_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT3C2_100yr
        {
            get { return _tauSeisT3C2_100yr; }
            set
            {
                if (value != _tauSeisT3C2_100yr)
                    _tauSeisT3C2_100yr = value;
                RaisePropertyChanged("TauSeisT3C2_100yr");
            }
        }

        private double _tauSeisT4C2_100yr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT4C2_100yr
        {
            get { return _tauSeisT4C2_100yr; }
            set
            {
                if (value != _tauSeisT4C2_100yr)
                    _tauSeisT4C2_100yr = value;
                RaisePropertyChanged("TauSeisT4C2_100yr");
            }
        }

        /// <summary>
        /// The three Gamma values carry the same Pressure/37 QuantityAttribute as the Tau values.
        /// They are stored and announced the same way.
        /// </summary>
        private double _gammaInstNuncr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double GammaInstNuncr
        {
            get { return _gammaInstNuncr; }
            set
            {
                if (value != _gammaInstNuncr)
                    _gammaInstNuncr = value;
                RaisePropertyChanged("GammaInstNuncr");
            }
        }

        private double _gammaInstNcr;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double GammaInstNcr
        {
            get { return _gammaInstNcr; }
            set
            {
                if (value != _gammaInstNcr)
                    _gammaInstNcr = value;
                RaisePropertyChanged("GammaInstNcr");
            }
        }

        private double _gammaInstVconc;
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 37)]
        public double GammaInstVconc
        {
            get { return _gammaInstVconc; }
            set
            {
                if (value != _gammaInstVconc)
                    _gammaInstVconc = value;
                RaisePropertyChanged("GammaInstVconc");
            }
        }
        /// <summary>
        /// The A_Temp values are plain ints with no notification. Assignments to them reach no
        /// listener, and a repeated value is simply stored again.
        /// </summary>
        private int a_TempLong1;
        [QuantityAttribute(QuantityAttribute.QuantityType.Unknown, -1)]
        public int A_TempLong1
        {
            get { return a_TempLong1; }
            set { a_TempLong1 = value; }
        }
        /// <summary>
        /// Long and short values alternate for indices 1 to 4, giving eight ints in all. Each is
        /// tagged with the Unknown QuantityAttribute kind and -1.
        /// </summary>
        private int a_TempShort1;
        [QuantityAttribute(QuantityAttribute.QuantityType.Unknown, -1)]
        public int A_TempShort1
        {
            get { return a_TempShort1; }
            set { a_TempShort1 = value; }
        }
        private int a_TempLong2;
        [QuantityAttribute(QuantityAttribute.QuantityType.Unknown, -1)]
        public int A_TempLong2
        {
            get { return a_TempLong2; }
            set { a_TempLong2 = value; }
        }
        private int a_TempShort2;
        [QuantityAttribute(QuantityAttribute.QuantityType.Unknown, -1)]
        public int A_TempShort2
        {
            get { return a_TempShort2; }
            set { a_TempShort2 = value; }
        }
        private int a_TempLong3;
        [QuantityAttribute(QuantityAttribute.QuantityType.Unknown, -1)]
        public int A_TempLong3
        {
            get { return a_TempLong3; }
            set { a_TempLong3 = value; }
        }
        private int a_TempShort3;
        [QuantityAttribute(QuantityAttribute.QuantityType.Unknown, -1)]
        public int A_TempShort3
        {
            get { return a_TempShort3; }
            set { a_TempShort3 = value; }
        }
        private int a_TempLong4;
        [QuantityAttribute(QuantityAttribute.QuantityType.Unknown, -1)]
        public int A_TempLong4
        {
            get { return a_TempLong4; }
            set { a_TempLong4 = value; }
        }
        private int a_TempShort4;
        [QuantityAttribute(QuantityAttribute.QuantityType.Unknown, -1)]
        public int A_TempShort4
        {
            get { return a_TempShort4; }
            set { a_TempShort4 = value; }
        }
        /// <summary>
        /// From here, steel and geometry data are auto-properties without notification. Strings
        /// such as MaterialGrade default to null until assigned.
        /// </summary>
        public int MaterialSteelID { get; set; }
        public int MaterialClassID { get; set; }
        public int SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        /// <summary>
        /// MaterialYield and MaterialUltimate use the Pressure kind with second argument 19, not
        /// the 37 on the Tau and Gamma values. Code that branches on that argument treats these two
        /// groups differently.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 19)]
        public double MaterialYield { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Pressure, 19)]
        public double MaterialUltimate { get; set; }
        public bool IsBrittle { get; set; }
        public int MaterialID { get; set; }
        public int InsertGeometryID { get; set; }
        public int InsertFamilyID { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double NominalDiameter { get; set; }
        /// <summary>
        /// DisplayNominalDiameter is a separate string. It is not derived from NominalDiameter, so
        /// changing the double leaves the display text unchanged.
        /// </summary>
        public string DisplayNominalDiameter { get; set; }
        public double ThreadsPerInch { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Area, -1)]
        public double EffectiveSteelArea { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceF { get; set; }
        /// <summary>
        /// DistanceFMin has no QuantityAttribute, while DistanceF and DistanceFMax both carry the
        /// Length one. The C and H sets below are tagged on all three members.
        /// </summary>
        public double DistanceFMin { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceFMax { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceC { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMin { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMax { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceH { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMin { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMax { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAH { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAD { get; set; }
        [QuantityAttribute(QuantityAttribute.QuantityType.Area, -1)]
        public double BearingArea { get; set; }
        /// <summary>
        /// Cac is tagged as Length, like the Distance values. Its counterparts CcrSP and ScrSP at
        /// the end of the class carry no attribute.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double Cac { get; set; }
        /// <summary>
        /// DrillBitNominalDiameter has no QuantityAttribute, unlike NominalDiameter, so
        /// attribute-based handling treats the two diameters differently.
        /// </summary>
        public double DrillBitNominalDiameter { get; set; }
        public int DrillingMethodID { get; set; }
        public int InsertId { get; set; }
        /// <summary>
        /// AlphaSeismicV and AlphaSeismicVC2 are silent auto-properties, like AlphaSeismicN and
        /// AlphaSeismicVUG, even though AlphaSeismic itself notifies.
        /// </summary>
        public  double AlphaSeismicV {  get; set; }
        public double AlphaSeismicVC2 { get; set; }

        /// <summary>
        /// The nut values switch back to notifying setters. Each nut ID and dimension raises its
        /// own name on every assignment.
        /// </summary>
        private int _nutGeometryID;
        public int NutGeometryID
        {
            get { return _nutGeometryID; }
            set
            {
                if (value != _nutGeometryID)
                    _nutGeometryID = value;
                RaisePropertyChanged("NutGeometryID");
            }
        }

        private int _nutFamilyID;
        public int NutFamilyID
        {
            get { return _nutFamilyID; }
            set
            {
                if (value != _nutFamilyID)
                    _nutFamilyID = value;
                RaisePropertyChanged("NutFamilyID");
            }
        }

        /// <summary>
        /// WidthAcrossFlats, WidthAcrossCorners and NutHeight carry no QuantityAttribute. Any unit
        /// handling keyed on that attribute leaves them as raw doubles.
        /// </summary>
        private double _widthAcrossFlats;
        public double WidthAcrossFlats
        {
            get { return _widthAcrossFlats; }
            set
            {
                if (value != _widthAcrossFlats)
                    _widthAcrossFlats = value;
                RaisePropertyChanged("WidthAcrossFlats");
            }
        }

        private double _widthAcrossCorners;
        public double WidthAcrossCorners
        {
            get { return _widthAcrossCorners; }
            set
            {
                if (value != _widthAcrossCorners)
                    _widthAcrossCorners = value;
                RaisePropertyChanged("WidthAcrossCorners");
            }
        }

        private double _nutHeight;
        public double NutHeight
        {
            get { return _nutHeight; }
            set
            {
                if (value != _nutHeight)
                    _nutHeight = value;
                RaisePropertyChanged("NutHeight");
            }
        }

        /// <summary>
        /// The washer group follows the nut pattern: two int IDs and two untagged doubles, each
        /// announced separately.
        /// </summary>
        private int _washerGeometryID;
        public int WasherGeometryID
        {
            get { return _washerGeometryID; }
            set
            {
                if (value != _washerGeometryID)
                    _washerGeometryID = value;
                RaisePropertyChanged("WasherGeometryID");
            }
        }

        private int _washerFamilyID;
        public int WasherFamilyID
        {
            get { return _washerFamilyID; }
            set
            {
                if (value != _washerFamilyID)
                    _washerFamilyID = value;
                RaisePropertyChanged("WasherFamilyID");
            }
        }

        private double _washerOD;
        public double WasherOD
        {
            get { return _washerOD; }
            set
            {
                if (value != _washerOD)
                    _washerOD = value;
                RaisePropertyChanged("WasherOD");
            }
        }

        private double _washerThickness;
        public double WasherThickness
        {
            get { return _washerThickness; }
            set
            {
                if (value != _washerThickness)
                    _washerThickness = value;
                RaisePropertyChanged("WasherThickness");
            }
        }
        /// <summary>
        /// As with _shortTermLF2, this attribute is placed on the field _shortTermLF3, so
        /// reflection over the ShortTermLF3 property finds none.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Unknown, -1)]
        private double _shortTermLF3;
        public double ShortTermLF3
        {
            get { return _shortTermLF3; }
            set
            {
                if (value != _shortTermLF3)
                    _shortTermLF3 = value;
                RaisePropertyChanged("ShortTermLF3");
            }
        }
        /// <summary>
        /// For a byte[], != compares references, not contents. Assigning a new array with identical
        /// bytes stores the new reference, and the same instance passed again is not stored. The
        /// event fires in both cases.
        /// </summary>
        private byte[] _anchorImage;
        public byte[] AnchorImage
        {
            get { return _anchorImage; }
            set
            {
                if (value != _anchorImage)
                    _anchorImage = value;
                RaisePropertyChanged("AnchorImage");
            }
        }
        /// <summary>
        /// The backing field for ImageId is declared here, before the event and helper, and the
        /// property that uses it follows them.
        /// </summary>
        private int _imageId;
        /// <summary>
        /// The single event that every notifying setter routes through. It holds no subscribers
        /// until a listener attaches a handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reports a change by invoking PropertyChanged with this instance as sender and the given
        /// name. When no handler is attached the field is null, and the call returns without doing
        /// anything.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// ImageId is stored independently of AnchorImage. Setting one neither loads nor clears the
        /// other.
        /// </summary>
        public int ImageId
        {
            get { return _imageId; }
            set
            {
                if (value != _imageId)
                    _imageId = value;
                RaisePropertyChanged("ImageId");
            }
        }

        /// <summary>
        /// DateTime's != compares ticks only, ignoring Kind. A value with the same ticks but a
        /// different Kind skips the store, so the old Kind stays, yet the event still fires.
        /// </summary>
        private DateTime _approvalStartDate;
        public DateTime ApprovalStartDate
        {
            get { return _approvalStartDate; }
            set
            {
                if (value != _approvalStartDate)
                    _approvalStartDate = value;
                RaisePropertyChanged("ApprovalStartDate");
            }
        }

        private DateTime _approvalEndDate;
        public DateTime ApprovalEndDate
        {
            get { return _approvalEndDate; }
            set
            {
                if (value != _approvalEndDate)
                    _approvalEndDate = value;
                RaisePropertyChanged("ApprovalEndDate");
            }
        }

        /// <summary>
        /// This setter stores the value but never calls RaisePropertyChanged, so listeners get no
        /// notice when ApprovalDateRevision changes.
        /// </summary>
        private DateTime _approvalDateRevision;
        public DateTime ApprovalDateRevision
        {
            get { return _approvalDateRevision; }
            set
            {
                if (value != _approvalDateRevision)
                    _approvalDateRevision = value;
            }
        }

        /// <summary>
        /// For strings, != compares contents ordinally, so "Steel" and "steel" count as different.
        /// Assigning null over a non-null value stores null.
        /// </summary>
        private string _materialType;
        public string MaterialType
        {
            get { return _materialType; }
            set
            {
                if (value != _materialType)
                    _materialType = value;
                RaisePropertyChanged("MaterialType");
            }
        }

        private string _materialClassName;
        public string MaterialClassName
        {
            get { return _materialClassName; }
            set
            {
                if (value != _materialClassName)
                    _materialClassName = value;
                RaisePropertyChanged("MaterialClassName");
            }
        }

        /// <summary>
        /// SpecificationName has no comparison; it assigns and then announces. Assigning null
        /// simply stores null.
        /// </summary>
        private string _specificationName;
        public string SpecificationName
        {
            get { return _specificationName; }
            set
            {
                _specificationName = value;
                RaisePropertyChanged("SpecificationName");
            }
        }
        /// <summary>
        /// OrganizationAbbr and OrganizationAbbreviation are two separate fields with separate
        /// event names. Setting one does not fill the other.
        /// </summary>
        private string _organizationAbbr;
        public string OrganizationAbbr
        {
            get { return _organizationAbbr; }
            set
            {
                _organizationAbbr = value;
                RaisePropertyChanged("OrganizationAbbr");
            }
        }

        private string _organizationAbbreviation;
        public string OrganizationAbbreviation
        {
            get { return _organizationAbbreviation; }
            set
            {
                _organizationAbbreviation = value;
                RaisePropertyChanged("OrganizationAbbreviation");
            }
        }

        /// <summary>
        /// Approval follows the guarded pattern for strings. The report number and title below are
        /// silent auto-properties, so only Approval changes are announced.
        /// </summary>
        private string _approval;
        public string Approval
        {
            get { return _approval; }
            set
            {
                if (value != _approval)
                    _approval = value;
                RaisePropertyChanged("Approval");
            }
        }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        /// <summary>
        /// CcrSP and ScrSP are untagged, silent auto-properties that default to 0.0. Nothing in the
        /// class reads or computes them.
        /// </summary>
        public double CcrSP { get; set; }
        public double ScrSP { get; set; }
        
    }
}
