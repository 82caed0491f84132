/*
 * Holds the catalogue data for one cast-in-place bolt or insert size as a serializable set of
 * properties. The data covers anchor and insert identifiers, embedment limits, material strengths,
 * geometry distances, nut and washer dimensions, and approval details with an image. No member
 * computes or checks anything: values are stored as given and read back. Most members are
 * auto-properties, while the nut/washer setters and two of the text setters store a value only
 * when it differs from the current one. There is no copy constructor, so duplicating an instance
 * means assigning each property by hand.
 */
using System;

namespace BusinessObjects.BusinessObjects
{
    /// <summary>
    /// [Serializable] lets formatters that honour it write every field. Here that includes the
    /// AnchorImage byte array with its contents, so renaming a property or field changes the
    /// serialized form.
    /// </summary>
    [Serializable]
    public class InsertSizeAdditionalPropertiesForCastInPlaceBolt
    {
        #region Properties
        #region Pre installed bolt specific
        /// <summary>
        /// These three flags start false on a new instance and are not checked against any other
        /// property.
        /// </summary>
        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
        #endregion
        #region General (Bolt or HAS-E or HIT-Z or HIT-HY200 HIT-HY70 etc)
        public int AnchorID { get; set; }
        public int AnchorFamilyID { get; set; }
        public int AnchorTypeID { get; set; }
        public int AnchorBrandID { get; set; }
        public int AnchorGroupID { get; set; }
        public int BaseMaterialID { get; set; }
        /// <summary>
        /// HefMax and HefMin are independent values; nothing here keeps HefMin at or below HefMax,
        /// so code that reads them as a range has to check their order itself.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double HefMax { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double HefMin { get; set; }
        #endregion
        #region Column widths and values
        /// <summary>
        /// Insert or Bolt ID
        /// </summary>
        public int InsertID { get; set; }
        /// <summary>
        /// MaterialSteelID, MaterialClassID and SpecificationID are plain ints that default to 0.
        /// Their matching names, MaterialClassName and SpecificationName, are set separately and
        /// never looked up from them here.
        /// </summary>
        public int MaterialSteelID { get; set; }
        public int MaterialClassID { get; set; }
        public int SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        /// <summary>
        /// MaterialYield Limit psi
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, -1)]
        public double MaterialYield { get; set; }
        /// <summary>
        /// MaterialUltimate Limit psi
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, -1)]
        public double MaterialUltimate { get; set; }
        /// <summary>
        /// IsBrittle starts false and has no ductility counterpart in this class.
        /// </summary>
        public bool IsBrittle { get; set; }
        public int MaterialID { get; set; }
        public int InsertGeometryID { get; set; }
        public int InsertFamilyID { get; set; }
        /// <summary>
        /// NominalDiameter in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double NominalDiameter { get; set; }
        /// <summary>
        /// DisplayNominalDiameter is a separate string, not derived from NominalDiameter, so the
        /// two can disagree if only one is updated.
        /// </summary>
        public string DisplayNominalDiameter { get; set; }
        public double ThreadsPerInch { get; set; }
        /// <summary>
        /// EffectiveSteelArea in mm2
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double EffectiveSteelArea { get; set; }
        /// <summary>
        /// DistanceF in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceF { get; set; }
        /// <summary>
        /// DistanceFMin in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceFMin { get; set; }
        /// <summary>
        /// DistanceFMax in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceFMax { get; set; }
        /// <summary>
        /// DistanceC in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceC { get; set; }
        /// <summary>
        /// DistanceCMin in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMin { get; set; }
        /// <summary>
        /// DistanceCMax in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMax { get; set; }
        /// <summary>
        /// DistanceH in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceH { get; set; }
        /// <summary>
        /// DistanceHMin in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMin { get; set; }
        /// <summary>
        /// DistanceHMax in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMax { get; set; }
        /// <summary>
        /// DistanceAH in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAH { get; set; }
        /// <summary>
        /// DistanceAD in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAD { get; set; }
        /// <summary>
        /// BearingArea in mm2
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double BearingArea { get; set; }
        /// <summary>
        /// Cac in mm
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Cac { get; set; }

        #region Nut/Washer Properties
        /// <summary>
        /// Each nut and washer setter below skips an assignment equal to the current value. For the
        /// doubles, NaN is always stored, and -0.0 over 0.0 is skipped, leaving 0.0.
        /// </summary>
        private int _nutGeometryID;
        public int NutGeometryID
        {
            get { return _nutGeometryID; }
            set
            {
                if (value != _nutGeometryID)
                {
                    _nutGeometryID = value;
                }
            }
        }
        private int _nutFamilyID;
        public int NutFamilyID
        {
            get { return _nutFamilyID; }
            set
            {
                if (value != _nutFamilyID)
                {
                    _nutFamilyID = value;
                }
            }
        }
        private double _widthAcrossFlats;
        public double WidthAcrossFlats
        {
            get { return _widthAcrossFlats; }
            set
            {
                if (value != _widthAcrossFlats)
                {
                    _widthAcrossFlats = value;
                }
            }
        }
        private double _widthAcrossCorners;
        public double WidthAcrossCorners
        {
            get { return _widthAcrossCorners; }
            set
            {
                if (value != _widthAcrossCorners)
                {
                    _widthAcrossCorners = value;
                }
            }
        }
        private double _nutHeight;
        public double NutHeight
        {
            get { return _nutHeight; }
            set
            {
                if (value != _nutHeight)
                {
                    _nutHeight = value;
                }
            }
        }
        private int _washerGeometryID;
        public int WasherGeometryID
        {
            get { return _washerGeometryID; }
            set
            {
                if (value != _washerGeometryID)
                {
                    _washerGeometryID = value;
                }
            }
        }
        private int _washerFamilyID;
        public int WasherFamilyID
        {
            get { return _washerFamilyID; }
            set
            {
                if (value != _washerFamilyID)
                {
                    _washerFamilyID = value;
                }
            }
        }
        private double _washerOD;
        public double WasherOD
        {
            get { return _washerOD; }
            set
            {
                if (value != _washerOD)
                {
                    _washerOD = value;
                }
            }
        }
        private double _washerThickness;
        public double WasherThickness
        {
            get { return _washerThickness; }
            set
            {
                if (value != _washerThickness)
                {
                    _washerThickness = value;
                }
            }
        }
        #endregion


        #endregion
        #region Column value Galaxy_2016_BMC_B1
        /// <summary>
        /// Setting AnchorImage stores the array reference, not a copy, so later changes made
        /// through the caller's array show up here; it is null until set.
        /// </summary>
        public byte[] AnchorImage { get; set; }
        public int ImageId { get; set; }
        /// <summary>
        /// IssuedDate, ApprovalEndDate and ApprovalDateRevision start at DateTime.MinValue.
        /// ApprovalDateRevision is a plain auto-property here, so its Kind is stored exactly as
        /// assigned.
        /// </summary>
        public DateTime IssuedDate { get; set; }
        public DateTime ApprovalEndDate { get; set; }
        public DateTime ApprovalDateRevision { get; set; }
        public string Approval { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }



        /// <summary>
        /// OrganizationAbbreviation stores every assigned value with no comparison.
        /// </summary>
        private string _organizationAbbreviation;
        public string OrganizationAbbreviation
        {
            get { return _organizationAbbreviation; }
            set
            {
                _organizationAbbreviation = value;
            }
        }
        private string _materialType;
        public string MaterialType
        {
            get { return _materialType; }
            set
            {
                // String != compares contents, so an equal string from another instance is
                // skipped; null equals only null.
                if (value != _materialType)
                {
                    _materialType = value;
                }
            }
        }
        private string _materialClassName;
        public string MaterialClassName
        {
            get { return _materialClassName; }
            set
            {
                if (value != _materialClassName)
                {
                    _materialClassName = value;
                }
            }
        }
        private string _specificationName;
        public string SpecificationName
        {
            get { return _specificationName; }
            set
            {
                _specificationName = value;
            }
        }
        /// <summary>
        /// OrganizationAbbr has its own field, separate from OrganizationAbbreviation. Setting one
        /// leaves the other unchanged, so a reader must use the same property its writer set.
        /// </summary>
        private string _organizationAbbr;
        public string OrganizationAbbr
        {
            get { return _organizationAbbr; }
            set
            {
                _organizationAbbr = value;
            }
        }
        #endregion
        #endregion
    }
}
