/*
 * Holds one record of size-specific data for an adhesive anchor insert: identifiers, geometry and
 * material values, nut and washer dimensions, temperature ranges and tags, a grid of Tau values,
 * an image, and approval text and dates. Most values sit in private fields behind properties whose
 * setters store the value and then raise PropertyChanged with the property's name, so bound
 * listeners can refresh. The auto-properties, the A_Temp properties and ApprovalDateRevision store
 * values without notifying anyone. No member computes, validates or cross-checks a value, so
 * callers may set properties in any order. Quantity attributes tag many members with a quantity
 * type and a number, and the class never reads those tags itself.
 */
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// The class has no constructor, so until a caller assigns them numeric fields start at zero,
    /// bools at false, strings and the image at null, and DateTime fields at DateTime.MinValue. A
    /// consumer cannot tell an unset zero from an assigned zero by looking at a property alone, so
    /// it has to judge from context such as the IDs whether the record was filled.
    /// </summary>
    public class InsertSizeAdditionalPropertiesForAdhesiveAnchorsDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for ACIChemical, declared apart from the main block. It is separate from
        /// _aCIChemicalID further down, and this class never keeps the two in step, so setting one
        /// leaves the other unchanged.
        /// </summary>
        int _aCIChemical;
        /// <summary>
        /// These three flags are plain auto-properties, so setting them raises no PropertyChanged.
        /// A bound view does not refresh when they change unless the whole object is rebound.
        /// </summary>
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }

        /// <summary>
        /// Backing fields for the notifying properties further down; each is read and written only
        /// through its property. The class adds no cross-field checks, so HefMin may exceed HefMax,
        /// or any Min may exceed its Max, without any error.
        /// </summary>
        int _anchorID;
        int _drillBitID;
        int _baseMaterialID;
        double _kcUncracked;
        double _kcCracked;
        double _spacingMin;
        double _edgeMin;
        double _edgeMinReduced;
        double _alphaSeismic;
        double _nExpUncr;
        double _nExpCr;
        double _nExpEq;
        int _tempRange1ID;
        /// <summary>
        /// The Quantity attribute is attached to the field _shortTermLF1 itself, not to the
        /// ShortTermLF1 property, which carries no attribute. A reflection pass over properties
        /// will not find this tag; one over fields will.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        double _shortTermLF1;
        int _tempRange2ID;
        /// <summary>
        /// Same placement as for _shortTermLF1: the tag sits on the field, and the ShortTermLF2
        /// property has none.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        double _shortTermLF2;
        /// <summary>
        /// The spelling differs from its neighbours: the field and its property use TempRangeID3,
        /// not TempRange3ID, and the event reports "TempRangeID3". Name-based lookups or handlers
        /// must use this exact spelling.
        /// </summary>
        int _tempRangeID3;
        int _tempRange4ID;
        double _factorK7;
        double _dLSNT1;
        double _uLSNT1;
        double _dLSV;
        double _uLSV;
        int _aCIChemicalBondID;
        int _aCIChemicalID;
        int _holeConditionID;
        double _phi;
        double _hefMin;
        double _hefMax;
        int _category;
        double _tauUnCrackedT1;
        double _tauCrackedT1;
        double _tauUnCrackedT2;
        double _tauCrackedT2;
        double _tauUnCrackedT3;
        double _tauCrackedT3;
        double _tauUnCrackedT4;
        double _tauCrackedT4;
        double _tauSeisT1C1;
        double _tauSeisT2C1;
        double _tauSeisT3C1;
        double _tauSeisT4C1;
        double _tauSeisT1C2;
        double _tauSeisT2C2;
        double _tauSeisT3C2;
        double _tauSeisT4C2;
        double _tauUnCrackedT1_100yr;
        double _tauCrackedT1_100yr;
        double _tauUnCrackedT2_100yr;
        double _tauCrackedT2_100yr;
        double _tauUnCrackedT3_100yr;
        double _tauCrackedT3_100yr;
        double _tauUnCrackedT4_100yr;
        double _tauCrackedT4_100yr;
        double _tauSeisT1C1_100yr;
        double _tauSeisT2C1_100yr;
        double _tauSeisT3C1_100yr;
        double _tauSeisT4C1_100yr;
        double _tauSeisT1C2_100yr;
        double _tauSeisT2C2_100yr;
        double _tauSeisT3C2_100yr;
        double _tauSeisT4C2_100yr;
        double _gammaInstNuncr;
        double _gammaInstNcr;
        double _gammaInstVconc;
        /// <summary>
        /// Backing fields for the eight A_Temp properties. Unlike the Tau and Gamma values these
        /// are ints, and their properties assign them directly without raising PropertyChanged.
        /// </summary>
        int a_TempLong1;
        int a_TempShort1;
        int a_TempLong2;
        int a_TempShort2;
        int a_TempLong3;
        int a_TempShort3;
        int a_TempLong4;
        int a_TempShort4;

        /// <summary>
        /// From here through AlphaSeismicVC2 every member is an auto-property, so assigning any of
        /// them stores the value and notifies no one. A UI bound to these updates only if the
        /// binding is refreshed some other way.
        /// </summary>
        public int MaterialSteelID { get; set; }
        public int MaterialClassID { get; set; }
        public int SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        /// <summary>
        /// The tag marks MaterialYield as Pressure with the number given, and MaterialUltimate
        /// below carries the same tag. Nothing here checks that yield stays at or below ultimate;
        /// both are stored as given.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double MaterialYield { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double MaterialUltimate { get; set; }
        public bool IsBrittle { get; set; }
        public int MaterialID { get; set; }
        public int InsertGeometryID { get; set; }
        public int InsertFamilyID { get; set; }
        /// <summary>
        /// NominalDiameter is a raw double, and DisplayNominalDiameter on the next line is a
        /// separate string that is not derived from it. Updating one leaves the other as it was, so
        /// both must be set together to stay consistent.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double NominalDiameter { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double ThreadsPerInch { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double EffectiveSteelArea { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceF { get; set; }
        /// <summary>
        /// DistanceFMin carries no Quantity tag while DistanceF and DistanceFMax do. A tag-based
        /// pass over the properties finds the other two but not this one.
        /// </summary>
        public double DistanceFMin { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceFMax { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceC { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMin { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMax { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceH { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMin { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMax { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAH { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAD { get; set; }
        /// <summary>
        /// BearingArea is tagged as Area and Cac as Length. Both are auto-properties, so they are
        /// stored unchecked and without notification.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double BearingArea { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Cac { get; set; }
        /// <summary>
        /// DrillBitNominalDiameter is an untagged double that is independent of the notifying
        /// DrillBitID property. Nothing here keeps the diameter consistent with the ID.
        /// </summary>
        public double DrillBitNominalDiameter { get; set; }
        public int DrillingMethodID { get; set; }
        public int InsertId { get; set; }
        public double AlphaSeismicV { get; set; }
        public double AlphaSeismicVC2 { get; set; }

        /// <summary>
        /// Fields for the nut and washer properties that follow. _shortTermLF3 belongs to the
        /// temperature group but is declared here, and like the other two ShortTermLF fields its
        /// Quantity tag is on the field, not on the property.
        /// </summary>
        int _nutGeometryID;
        int _nutFamilyID;
        double _widthAcrossFlats;
        double _widthAcrossCorners;
        double _nutHeight;
        int _washerGeometryID;
        int _washerFamilyID;
        double _washerOD;
        double _washerThickness;
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        double _shortTermLF3;

        /// <summary>
        /// This setter shape repeats across most properties below: assign when the new value
        /// differs, then raise PropertyChanged with the property name. The event fires after the
        /// assignment, so a handler that reads NutGeometryID sees the new value.
        /// </summary>
        public int NutGeometryID
        {
            get
            {
                return _nutGeometryID;
            }
            set
            {
                // The inequality test only guards the assignment. When the values are equal,
                // skipping the store changes nothing, because the field already holds that value.
                if (value != _nutGeometryID)
                {
                    _nutGeometryID = value;
                }
                // The event call sits outside the if, so it fires on every set, even when the same
                // value is assigned again. Listeners can therefore receive a notification with no
                // change and should not assume the value moved.
                RaisePropertyChanged("NutGeometryID");
            }
        }
        public int NutFamilyID
        {
            get
            {
                return _nutFamilyID;
            }
            set
            {
                if (value != _nutFamilyID)
                {
                    _nutFamilyID = value;
                }
                RaisePropertyChanged("NutFamilyID");
            }
        }
        public double WidthAcrossFlats
        {
            get
            {
                return _widthAcrossFlats;
            }
            set
            {
                if (value != _widthAcrossFlats)
                {
                    _widthAcrossFlats = value;
                }
                RaisePropertyChanged("WidthAcrossFlats");
            }
        }
        public double WidthAcrossCorners
        {
            get
            {
                return _widthAcrossCorners;
            }
            set
            {
                if (value != _widthAcrossCorners)
                {
                    _widthAcrossCorners = value;
                }
                RaisePropertyChanged("WidthAcrossCorners");
            }
        }
        public double NutHeight
        {
            get
            {
                return _nutHeight;
            }
            set
            {
                if (value != _nutHeight)
                {
                    _nutHeight = value;
                }
                RaisePropertyChanged("NutHeight");
            }
        }
        public int WasherGeometryID
        {
            get
            {
                return _washerGeometryID;
            }
            set
            {
                if (value != _washerGeometryID)
                {
                    _washerGeometryID = value;
                }
                RaisePropertyChanged("WasherGeometryID");
            }
        }
        public int WasherFamilyID
        {
            get
            {
                return _washerFamilyID;
            }
            set
            {
                if (value != _washerFamilyID)
                {
                    _washerFamilyID = value;
                }
                RaisePropertyChanged("WasherFamilyID");
            }
        }
        public double WasherOD
        {
            get
            {
                return _washerOD;
            }
            set
            {
                if (value != _washerOD)
                {
                    _washerOD = value;
                }
                RaisePropertyChanged("WasherOD");
            }
        }
        public double WasherThickness
        {
            get
            {
                return _washerThickness;
            }
            set
            {
                if (value != _washerThickness)
                {
                    _washerThickness = value;
                }
                RaisePropertyChanged("WasherThickness");
            }
        }
        /// <summary>
        /// Same store-then-notify shape as the other setters. The Quantity tag for this value is on
        /// _shortTermLF3, not on this property.
        /// </summary>
        public double ShortTermLF3
        {
            get
            {
                return _shortTermLF3;
            }
            set
            {
                if (value != _shortTermLF3)
                {
                    _shortTermLF3 = value;
                }
                RaisePropertyChanged("ShortTermLF3");
            }
        }

        /// <summary>
        /// ACIChemical and ACIChemicalID below are distinct properties with distinct fields and
        /// event names. Setting one raises only its own name and does not touch the other.
        /// </summary>
        public int ACIChemical
        {
            get
            {
                return _aCIChemical;
            }
            set
            {
                if (value != _aCIChemical)
                {
                    _aCIChemical = value;
                }
                RaisePropertyChanged("ACIChemical");
            }
        }
        public int AnchorID
        {
            get
            {
                return _anchorID;
            }
            set
            {
                if (value != _anchorID)
                {
                    _anchorID = value;
                }
                RaisePropertyChanged("AnchorID");
            }
        }
        public int DrillBitID
        {
            get
            {
                return _drillBitID;
            }
            set
            {
                if (value != _drillBitID)
                {
                    _drillBitID = value;
                }
                RaisePropertyChanged("DrillBitID");
            }
        }
        public int BaseMaterialID
        {
            get
            {
                return _baseMaterialID;
            }
            set
            {
                if (value != _baseMaterialID)
                {
                    _baseMaterialID = value;
                }
                RaisePropertyChanged("BaseMaterialID");
            }
        }
        public double KcUncracked
        {
            get
            {
                return _kcUncracked;
            }
            set
            {
                if (value != _kcUncracked)
                {
                    _kcUncracked = value;
                }
                RaisePropertyChanged("KcUncracked");
            }
        }
        public double KcCracked
        {
            get
            {
                return _kcCracked;
            }
            set
            {
                if (value != _kcCracked)
                {
                    _kcCracked = value;
                }
                RaisePropertyChanged("KcCracked");
            }
        }
        /// <summary>
        /// SpacingMin, EdgeMin and EdgeMinReduced carry their Length tag on the property, unlike
        /// the ShortTermLF group. Nothing requires EdgeMinReduced to be at most EdgeMin; each value
        /// is stored as given.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double SpacingMin
        {
            get
            {
                return _spacingMin;
            }
            set
            {
                if (value != _spacingMin)
                {
                    _spacingMin = value;
                }
                RaisePropertyChanged("SpacingMin");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double EdgeMin
        {
            get
            {
                return _edgeMin;
            }
            set
            {
                if (value != _edgeMin)
                {
                    _edgeMin = value;
                }
                RaisePropertyChanged("EdgeMin");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double EdgeMinReduced
        {
            get
            {
                return _edgeMinReduced;
            }
            set
            {
                if (value != _edgeMinReduced)
                {
                    _edgeMinReduced = value;
                }
                RaisePropertyChanged("EdgeMinReduced");
            }
        }
        public double AlphaSeismic
        {
            get
            {
                return _alphaSeismic;
            }
            set
            {
                if (value != _alphaSeismic)
                {
                    _alphaSeismic = value;
                }
                RaisePropertyChanged("AlphaSeismic");
            }
        }
        /// <summary>
        /// Lower-case names such as nExpUncr, nExpCr and nExpEq are reported to PropertyChanged in
        /// the same lower-case spelling. Handlers that compare names with the default ordinal
        /// string equality must match that case exactly.
        /// </summary>
        public double nExpUncr
        {
            get
            {
                return _nExpUncr;
            }
            set
            {
                if (value != _nExpUncr)
                {
                    _nExpUncr = value;
                }
                RaisePropertyChanged("nExpUncr");
            }
        }
        public double nExpCr
        {
            get
            {
                return _nExpCr;
            }
            set
            {
                if (value != _nExpCr)
                {
                    _nExpCr = value;
                }
                RaisePropertyChanged("nExpCr");
            }
        }
        public double nExpEq
        {
            get
            {
                return _nExpEq;
            }
            set
            {
                if (value != _nExpEq)
                {
                    _nExpEq = value;
                }
                RaisePropertyChanged("nExpEq");
            }
        }
        /// <summary>
        /// The four temperature-range IDs are plain ints stored unchecked. Zero is both the default
        /// and a value a caller could assign, so it does not by itself mean "no range".
        /// </summary>
        public int TempRange1ID
        {
            get
            {
                return _tempRange1ID;
            }
            set
            {
                if (value != _tempRange1ID)
                {
                    _tempRange1ID = value;
                }
                RaisePropertyChanged("TempRange1ID");
            }
        }
        /// <summary>
        /// Doubles are compared with !=, so assigning NaN always passes the test, because NaN is
        /// unequal to everything, itself included. NaN is therefore stored, and the event fires as
        /// it does for any set.
        /// </summary>
        public double ShortTermLF1
        {
            get
            {
                return _shortTermLF1;
            }
            set
            {
                if (value != _shortTermLF1)
                {
                    _shortTermLF1 = value;
                }
                RaisePropertyChanged("ShortTermLF1");
            }
        }
        public int TempRange2ID
        {
            get
            {
                return _tempRange2ID;
            }
            set
            {
                if (value != _tempRange2ID)
                {
                    _tempRange2ID = value;
                }
                RaisePropertyChanged("TempRange2ID");
            }
        }
        /// <summary>
        /// Same pattern as ShortTermLF1. ShortTermLF1, ShortTermLF2 and ShortTermLF3 are
        /// independent properties, and no order between them is enforced.
        /// </summary>
        public double ShortTermLF2
        {
            get
            {
                return _shortTermLF2;
            }
            set
            {
                if (value != _shortTermLF2)
                {
                    _shortTermLF2 = value;
                }
                RaisePropertyChanged("ShortTermLF2");
            }
        }
        public int TempRangeID3
        {
            get
            {
                return _tempRangeID3;
            }
            set
            {
                if (value != _tempRangeID3)
                {
                    _tempRangeID3 = value;
                }
                RaisePropertyChanged("TempRangeID3");
            }
        }
        public int TempRange4ID
        {
            get
            {
                return _tempRange4ID;
            }
            set
            {
                if (value != _tempRange4ID)
                {
                    _tempRange4ID = value;
                }
                RaisePropertyChanged("TempRange4ID");
            }
        }
        /// <summary>
        /// FactorK7 through ULSV are untagged doubles stored as given, with no range or sign
        /// enforced. A negative or zero value is accepted silently.
        /// </summary>
        public double FactorK7
        {
            get
            {
                return _factorK7;
            }
            set
            {
                if (value != _factorK7)
                {
                    _factorK7 = value;
                }
                RaisePropertyChanged("FactorK7");
            }
        }
        /// <summary>
        /// DLSNT1 and ULSNT1, like DLSV and ULSV below, report names that are all capitals in the
        /// event. Handlers must match those exact strings.
        /// </summary>
        public double DLSNT1
        {
            get
            {
                return _dLSNT1;
            }
            set
            {
                if (value != _dLSNT1)
                {
                    _dLSNT1 = value;
                }
                RaisePropertyChanged("DLSNT1");
            }
        }
        public double ULSNT1
        {
            get
            {
                return _uLSNT1;
            }
            set
            {
                if (value != _uLSNT1)
                {
                    _uLSNT1 = value;
                }
                RaisePropertyChanged("ULSNT1");
            }
        }
        public double DLSV
        {
            get
            {
                return _dLSV;
            }
            set
            {
                if (value != _dLSV)
                {
                    _dLSV = value;
                }
                RaisePropertyChanged("DLSV");
            }
        }
        public double ULSV
        {
            get
            {
                return _uLSV;
            }
            set
            {
                if (value != _uLSV)
                {
                    _uLSV = value;
                }
                RaisePropertyChanged("ULSV");
            }
        }
        /// <summary>
        /// ACIChemicalBondID, ACIChemicalID and HoleConditionID are int IDs stored without lookup
        /// or bounds. An ID that matches nothing is kept as it is.
        /// </summary>
        public int ACIChemicalBondID
        {
            get
            {
                return _aCIChemicalBondID;
            }
            set
            {
                if (value != _aCIChemicalBondID)
                {
                    _aCIChemicalBondID = value;
                }
                RaisePropertyChanged("ACIChemicalBondID");
            }
        }
        public int ACIChemicalID
        {
            get
            {
                return _aCIChemicalID;
            }
            set
            {
                if (value != _aCIChemicalID)
                {
                    _aCIChemicalID = value;
                }
                RaisePropertyChanged("ACIChemicalID");
            }
        }
        public int HoleConditionID
        {
            get
            {
                return _holeConditionID;
            }
            set
            {
                if (value != _holeConditionID)
                {
                    _holeConditionID = value;
                }
                RaisePropertyChanged("HoleConditionID");
            }
        }
        /// <summary>
        /// Phi is stored as given, with no check that it lies in any range. It stays zero until
        /// set.
        /// </summary>
        public double Phi
        {
            get
            {
                return _phi;
            }
            set
            {
                if (value != _phi)
                {
                    _phi = value;
                }
                RaisePropertyChanged("Phi");
            }
        }
        /// <summary>
        /// HefMin and HefMax form a pair with no ordering rule enforced here. Code that reads them
        /// as a range must check that HefMin &lt;= HefMax itself.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double HefMin
        {
            get
            {
                return _hefMin;
            }
            set
            {
                if (value != _hefMin)
                {
                    _hefMin = value;
                }
                RaisePropertyChanged("HefMin");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double HefMax
        {
            get
            {
                return _hefMax;
            }
            set
            {
                if (value != _hefMax)
                {
                    _hefMax = value;
                }
                RaisePropertyChanged("HefMax");
            }
        }
        /// <summary>
        /// Category is a bare int with no enumeration or bounds, so any integer, including zero and
        /// negatives, is accepted.
        /// </summary>
        public int Category
        {
            get
            {
                return _category;
            }
            set
            {
                if (value != _category)
                {
                    _category = value;
                }
                RaisePropertyChanged("Category");
            }
        }
        /// <summary>
        /// The Tau block is a grid. It holds UnCracked and Cracked values for T1 to T4, then Seis
        /// values for T1 to T4 under C1 and under C2, and then the same layout repeated with the
        /// _100yr suffix. Every entry has the same Pressure tag and the same store-then-notify
        /// setter. Code that picks a value by numbers must map the T and C indices to these
        /// property names itself, because the class offers no indexed access.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT1
        {
            get
            {
                return _tauUnCrackedT1;
            }
            set
            {
                if (value != _tauUnCrackedT1)
                {
                    _tauUnCrackedT1 = value;
                }
                RaisePropertyChanged("TauUnCrackedT1");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT1
        {
            get
            {
                return _tauCrackedT1;
            }
            set
            {
                if (value != _tauCrackedT1)
                {
                    _tauCrackedT1 = value;
                }
                RaisePropertyChanged("TauCrackedT1");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT2
        {
            get
            {
                return _tauUnCrackedT2;
            }
            set
            {
                if (value != _tauUnCrackedT2)
                {
                    _tauUnCrackedT2 = value;
                }
                RaisePropertyChanged("TauUnCrackedT2");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT2
        {
            get
            {
                return _tauCrackedT2;
            }
            set
            {
                if (value != _tauCrackedT2)
                {
                    _tauCrackedT2 = value;
                }
                RaisePropertyChanged("TauCrackedT2");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT3
        {
            get
            {
                return _tauUnCrackedT3;
            }
            set
            {
                if (value != _tauUnCrackedT3)
                {
                    _tauUnCrackedT3 = value;
                }
                RaisePropertyChanged("TauUnCrackedT3");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT3
        {
            get
            {
                return _tauCrackedT3;
            }
            set
            {
                if (value != _tauCrackedT3)
                {
                    _tauCrackedT3 = value;
                }
                RaisePropertyChanged("TauCrackedT3");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT4
        {
            get
            {
                return _tauUnCrackedT4;
            }
            set
            {
                if (value != _tauUnCrackedT4)
                {
                    _tauUnCrackedT4 = value;
                }
                RaisePropertyChanged("TauUnCrackedT4");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT4
        {
            get
            {
                return _tauCrackedT4;
            }
            set
            {
                if (value != _tauCrackedT4)
                {
                    _tauCrackedT4 = value;
                }
                RaisePropertyChanged("TauCrackedT4");
            }
        }
        /// <summary>
        /// The Seis properties are grouped by C first and then T, so T1C1 to T4C1 come before T1C2
        /// to T4C2. The field declarations follow the same order.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT1C1
        {
            get
            {
                return _tauSeisT1C1;
            }
            set
            {
                if (value != _tauSeisT1C1)
                {
                    _tauSeisT1C1 = value;
                }
                RaisePropertyChanged("TauSeisT1C1");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT2C1
        {
            get
            {
                return _tauSeisT2C1;
            }
            set
            {
                if (value != _tauSeisT2C1)
                {
                    _tauSeisT2C1 = value;
                }
                RaisePropertyChanged("TauSeisT2C1");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT3C1
        {
            get
            {
                return _tauSeisT3C1;
            }
            set
            {
                if (value != _tauSeisT3C1)
                {
                    _tauSeisT3C1 = value;
                }
                RaisePropertyChanged("TauSeisT3C1");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT4C1
        {
            get
            {
                return _tauSeisT4C1;
            }
            set
            {
                if (value != _tauSeisT4C1)
                {
                    _tauSeisT4C1 = value;
                }
                RaisePropertyChanged("TauSeisT4C1");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT1C2
        {
            get
            {
                return _tauSeisT1C2;
            }
            set
            {
                if (value != _tauSeisT1C2)
                {
                    _tauSeisT1C2 = value;
                }
                RaisePropertyChanged("TauSeisT1C2");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT2C2
        {
            get
            {
                return _tauSeisT2C2;
            }
            set
            {
                if (value != _tauSeisT2C2)
                {
                    _tauSeisT2C2 = value;
                }
                RaisePropertyChanged("TauSeisT2C2");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT3C2
        {
            get
            {
                return _tauSeisT3C2;
            }
            set
            {
                if (value != _tauSeisT3C2)
                {
                    _tauSeisT3C2 = value;
                }
                RaisePropertyChanged("TauSeisT3C2");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT4C2
        {
            get
            {
                return _tauSeisT4C2;
            }
            set
            {
                if (value != _tauSeisT4C2)
                {
                    _tauSeisT4C2 = value;
                }
                RaisePropertyChanged("TauSeisT4C2");
            }
        }
        /// <summary>
        /// The _100yr set mirrors the sixteen properties above one to one. The names raised in
        /// events keep the underscore and the lower-case "yr", so for example TauUnCrackedT1_100yr
        /// is reported exactly in that form.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT1_100yr
        {
            get
            {
                return _tauUnCrackedT1_100yr;
            }
            set
            {
                if (value != _tauUnCrackedT1_100yr)
                {
                    _tauUnCrackedT1_100yr = value;
                }
                RaisePropertyChanged("TauUnCrackedT1_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT1_100yr
        {
            get
            {
                return _tauCrackedT1_100yr;
            }
            set
            {
                if (value != _tauCrackedT1_100yr)
                {
                    _tauCrackedT1_100yr = value;
                }
                RaisePropertyChanged("TauCrackedT1_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT2_100yr
        {
            get
            {
                return _tauUnCrackedT2_100yr;
            }
            set
            {
                if (value != _tauUnCrackedT2_100yr)
                {
                    _tauUnCrackedT2_100yr = value;
                }
                RaisePropertyChanged("TauUnCrackedT2_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT2_100yr
        {
            get
            {
                return _tauCrackedT2_100yr;
            }
            set
            {
                if (value != _tauCrackedT2_100yr)
                {
                    _tauCrackedT2_100yr = value;
                }
                RaisePropertyChanged("TauCrackedT2_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT3_100yr
        {
            get
            {
                return _tauUnCrackedT3_100yr;
            }
            set
            {
                if (value != _tauUnCrackedT3_100yr)
                {
                    _tauUnCrackedT3_100yr = value;
                }
                RaisePropertyChanged("TauUnCrackedT3_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT3_100yr
        {
            get
            {
                return _tauCrackedT3_100yr;
            }
            set
            {
                if (value != _tauCrackedT3_100yr)
                {
                    _tauCrackedT3_100yr = value;
                }
                RaisePropertyChanged("TauCrackedT3_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauUnCrackedT4_100yr
        {
            get
            {
                return _tauUnCrackedT4_100yr;
            }
            set
            {
                if (value != _tauUnCrackedT4_100yr)
                {
                    _tauUnCrackedT4_100yr = value;
                }
                RaisePropertyChanged("TauUnCrackedT4_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauCrackedT4_100yr
        {
            get
            {
                return _tauCrackedT4_100yr;
            }
            set
            {
                if (value != _tauCrackedT4_100yr)
                {
                    _tauCrackedT4_100yr = value;
                }
                RaisePropertyChanged("TauCrackedT4_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT1C1_100yr
        {
            get
            {
                return _tauSeisT1C1_100yr;
            }
            set
            {
                if (value != _tauSeisT1C1_100yr)
                {
                    _tauSeisT1C1_100yr = value;
                }
                RaisePropertyChanged("TauSeisT1C1_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT2C1_100yr
        {
            get
            {
                return _tauSeisT2C1_100yr;
            }
            set
            {
                if (value != _tauSeisT2C1_100yr)
                {
                    _tauSeisT2C1_100yr = value;
                }
                RaisePropertyChanged("TauSeisT2C1_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT3C1_100yr
        {
            get
            {
                return _tauSeisT3C1_100yr;
            }
            set
            {
                if (value != _tauSeisT3C1_100yr)
                {
                    _tauSeisT3C1_100yr = value;
                }
                RaisePropertyChanged("TauSeisT3C1_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT4C1_100yr
        {
            get
            {
                return _tauSeisT4C1_100yr;
            }
            set
            {
                if (value != _tauSeisT4C1_100yr)
                {
                    _tauSeisT4C1_100yr = value;
                }
                RaisePropertyChanged("TauSeisT4C1_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT1C2_100yr
        {
            get
            {
                return _tauSeisT1C2_100yr;
            }
            set
            {
                if (value != _tauSeisT1C2_100yr)
                {
                    _tauSeisT1C2_100yr = value;
                }
                RaisePropertyChanged("TauSeisT1C2_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT2C2_100yr
        {
            get
            {
                return _tauSeisT2C2_100yr;
            }
            set
            {
                if (value != _tauSeisT2C2_100yr)
                {
                    _tauSeisT2C2_100yr = value;
                }
                RaisePropertyChanged("TauSeisT2C2_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT3C2_100yr
        {
            get
            {
                return _tauSeisT3C2_100yr;
            }
            set
            {
                if (value != _tauSeisT3C2_100yr)
                {
                    _tauSeisT3C2_100yr = value;
                }
                RaisePropertyChanged("TauSeisT3C2_100yr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double TauSeisT4C2_100yr
        {
            get
            {
                return _tauSeisT4C2_100yr;
            }
            set
            {
                if (value != _tauSeisT4C2_100yr)
                {
                    _tauSeisT4C2_100yr = value;
                }
                RaisePropertyChanged("TauSeisT4C2_100yr");
            }
        }

        /// <summary>
        /// The three Gamma properties carry the same Pressure tag and number as the Tau block, and
        /// they use the same store-then-notify setter.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double GammaInstNuncr
        {
            get
            {
                return _gammaInstNuncr;
            }
            set
            {
                if (value != _gammaInstNuncr)
                {
                    _gammaInstNuncr = value;
                }
                RaisePropertyChanged("GammaInstNuncr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double GammaInstNcr
        {
            get
            {
                return _gammaInstNcr;
            }
            set
            {
                if (value != _gammaInstNcr)
                {
                    _gammaInstNcr = value;
                }
                RaisePropertyChanged("GammaInstNcr");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public double GammaInstVconc
        {
            get
            {
                return _gammaInstVconc;
            }
            set
            {
                if (value != _gammaInstVconc)
                {
                    _gammaInstVconc = value;
                }
                RaisePropertyChanged("GammaInstVconc");
            }
        }
        /// <summary>
        /// The A_Temp properties are ints tagged as Temperature, with a bare get and set: no
        /// inequality test and no PropertyChanged. Bindings do not refresh when they change. There
        /// are four Long/Short pairs, numbered 1 to 4 like the temperature ranges, and the class
        /// does not link a pair to its TempRange ID.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public int A_TempLong1
        {
            get { return a_TempLong1; }
            set { a_TempLong1 = value; }
        }
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public int A_TempShort1
        {
            get { return a_TempShort1; }
            set { a_TempShort1 = value; }
        }
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public int A_TempLong2
        {
            get { return a_TempLong2; }
            set { a_TempLong2 = value; }
        }
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public int A_TempShort2
        {
            get { return a_TempShort2; }
            set { a_TempShort2 = value; }
        }
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public int A_TempLong3
        {
            get { return a_TempLong3; }
            set { a_TempLong3 = value; }
        }
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public int A_TempShort3
        {
            get { return a_TempShort3; }
            set { a_TempShort3 = value; }
        }
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public int A_TempLong4
        {
            get { return a_TempLong4; }
            set { a_TempLong4 = value; }
        }
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public int A_TempShort4
        {
            get { return a_TempShort4; }
            set { a_TempShort4 = value; }
        }

        /// <summary>
        /// Raised only through RaisePropertyChanged. The delegate is null while nothing is
        /// subscribed, and the helper below handles that case.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call reads the delegate once, so a subscriber removed just before
        /// the call cannot cause a NullReferenceException. Handlers run synchronously on the
        /// setter's thread and finish before the setter returns.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            // Raise the PropertyChanged event, passing the name of the property whose value has changed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Image bytes are held by reference. The != test compares array references, not contents,
        /// so assigning a different array with identical bytes replaces the stored one. The getter
        /// returns that same array, so a caller that edits it in place changes this object's image
        /// without any event.
        /// </summary>
        byte[] _anchorImage;
        public byte[] AnchorImage
        {
            get
            {
                return _anchorImage;
            }
            set
            {
                if (value != _anchorImage)
                {
                    _anchorImage = value;
                }
                RaisePropertyChanged("AnchorImage");
            }
        }

        /// <summary>
        /// ImageId and AnchorImage are set independently. Nothing here keeps the ID matched to the
        /// bytes.
        /// </summary>
        int _imageId;
        public int ImageId
        {
            get
            {
                return _imageId;
            }
            set
            {
                if (value != _imageId)
                {
                    _imageId = value;
                }
                RaisePropertyChanged("ImageId");
            }
        }
        /// <summary>
        /// These DateTime fields hold DateTime.MinValue until set. DateTime's != compares ticks
        /// only, so two values with equal ticks but a different Kind count as equal and the stored
        /// Kind is kept.
        /// </summary>
        DateTime _approvalStartDate;
        DateTime _approvalEndDate;
        DateTime _approvalDateRevision;
        /// <summary>
        /// No ordering is enforced between ApprovalStartDate and ApprovalEndDate, so an end before
        /// the start is stored as given.
        /// </summary>
        public DateTime ApprovalStartDate
        {
            get
            {
                return _approvalStartDate;
            }
            set
            {
                if (value != _approvalStartDate)
                {
                    _approvalStartDate = value;
                }
                RaisePropertyChanged("ApprovalStartDate");
            }
        }
        public DateTime ApprovalEndDate
        {
            get
            {
                return _approvalEndDate;
            }
            set
            {
                if (value != _approvalEndDate)
                {
                    _approvalEndDate = value;
                }
                RaisePropertyChanged("ApprovalEndDate");
            }
        }
        /// <summary>
        /// Unlike its two neighbours, this setter stores the value but never raises
        /// PropertyChanged. A change to ApprovalDateRevision reaches no listener.
        /// </summary>
        public DateTime ApprovalDateRevision
        {
            get
            {
                return _approvalDateRevision;
            }
            set
            {
                if (value != _approvalDateRevision)
                {
                    _approvalDateRevision = value;
                }
            }
        }
        /// <summary>
        /// _organizationAbbr and _organizationAbbreviation are separate fields behind separate
        /// properties. Setting one leaves the other as it was.
        /// </summary>
        string _materialType;
        string _materialClassName;
        string _specificationName;
        string _organizationAbbr;
        string _organizationAbbreviation;
        string _approval;
        public string MaterialType
        {
            get
            {
                return _materialType;
            }
            set
            {
                // For strings, != compares contents, so assigning an equal string from another
                // instance keeps the stored reference. Null against null counts as equal, and null
                // against any string as different.
                if (value != _materialType)
                {
                    _materialType = value;
                }
                RaisePropertyChanged("MaterialType");
            }
        }
        /// <summary>
        /// Same behaviour as MaterialType; only the getter is written on one line.
        /// </summary>
        public string MaterialClassName
        {
            get { return _materialClassName; }
            set
            {
                if (value != _materialClassName)
                {
                    _materialClassName = value;
                }
                RaisePropertyChanged("MaterialClassName");
            }
        }
        /// <summary>
        /// This setter and the next two assign without the inequality test and then notify. The
        /// outcome matches the guarded form, since in both shapes the event fires on every set.
        /// </summary>
        public string SpecificationName
        {
            get
            {
                return _specificationName;
            }
            set
            {
                _specificationName = value;
                RaisePropertyChanged("SpecificationName");
            }
        }
        /// <summary>
        /// Assigned and notified unconditionally. OrganizationAbbreviation below is a separate
        /// value and does not change with it.
        /// </summary>
        public string OrganizationAbbr
        {
            get
            {
                return _organizationAbbr;
            }
            set
            {
                _organizationAbbr = value;
                RaisePropertyChanged("OrganizationAbbr");
            }
        }
        public string OrganizationAbbreviation
        {
            get
            {
                return _organizationAbbreviation;
            }
            set
            {
                _organizationAbbreviation = value;
                RaisePropertyChanged("OrganizationAbbreviation");
            }
        }

        /// <summary>
        /// Approval is a free-form string stored as given. Null and empty are both accepted.
        /// </summary>
        public string Approval
        {
            get
            {
                return _approval;
            }
            set
            {
                if (value != _approval)
                {
                    _approval = value;
                }
                RaisePropertyChanged("Approval");
            }
        }


        /// <summary>
        /// These trailing auto-properties store values with no notification, and CcrSP and ScrSP
        /// carry no Quantity tag.
        /// </summary>
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        public double CcrSP { get; set; }
        public double ScrSP { get; set; }
    }
}
