using System;
using BusinessObjects;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// Creates a <see cref="InsertSizeAdditionalPropertiesForCastInPlaceBoltDTO"/> which includes additional InsertSizeAdditionalPropertiesForCastInPlaceBolt properties needed to calculate a CastInPlaceBolt
    /// </summary>
    public class InsertSizeAdditionalPropertiesForCastInPlaceBoltDTO
    {
        /// <summary>
        /// These backing fields hold the nut and washer geometry for a bolt, mirroring the same
        /// fields on InsertSizeDTO so a selected bolt's values can be copied across one by one.
        /// </summary>
        private int _nutGeometryID;
        private int _nutFamilyID;
        private double _widthAcrossFlats;
        private double _widthAcrossCorners;
        private double _nutHeight;
        private int _washerGeometryID;
        private int _washerFamilyID;
        private double _washerOD;
        private double _washerThickness;
        /// <summary>
        /// Both _organizationAbbreviation and _organizationAbbr exist and are set independently;
        /// nothing in this class keeps them in step, so a caller must set whichever one the reader
        /// expects.
        /// </summary>
        private string _organizationAbbreviation;
        private string _materialType;
        private string _materialClassName;
        private string _specificationName;
        private string _organizationAbbr;

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.IsStandoffPermitted"/> property.
        /// </summary>
        public bool IsStandoffPermitted { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.IsClampingRequired"/> property.
        /// </summary>
        public bool IsClampingRequired { get; set; }/// <summary>
        /// Get/Set <see cref="InsertSizeDTO.IsAnchorCrackApproved"/> property.
        /// </summary>
        public bool IsAnchorCrackApproved { get; set; }/// <summary>
        /// Get/Set <see cref="InsertSizeDTO.AnchorID"/> property.
        /// </summary>
        public int AnchorID { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.AnchorFamilyID"/> property.
        /// </summary>
        public int AnchorFamilyID { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.AnchorTypeID"/> property.
        /// </summary>
        public int AnchorTypeID { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.AnchorBrandID"/> property.
        /// </summary>
        public int AnchorBrandID { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.AnchorGroupID"/> property.
        /// </summary>
        public int AnchorGroupID { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.BaseMaterialID"/> property.
        /// </summary>
        public int BaseMaterialID { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.HefMax"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double HefMax { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.HefMin"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double HefMin { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.InsertID"/> property.
        /// </summary>
        public int InsertID { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.MaterialSteelID"/> property.
        /// </summary>
        public int MaterialSteelID { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.MaterialClassID"/> property.
        /// </summary>
        public int MaterialClassID { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.SpecificationID"/> property.
        /// </summary>
        public int SpecificationID { get; set; }/// <summary>
        /// Get/Set <see cref="InsertSizeDTO.MaterialGrade"/> property.
        /// </summary>
        public string MaterialGrade { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.MaterialYield"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Stress, 19)]
        public double MaterialYield { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.MaterialUltimate"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Stress, 19)]
        public double MaterialUltimate { get; set; }/// <summary>
        /// Get/Set <see cref="InsertSizeDTO.IsBrittle"/> property.
        /// </summary>
        public bool IsBrittle { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.MaterialID"/> property.
        /// </summary>
        public int MaterialID { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.InsertGeometryID"/> property.
        /// </summary>
        public int InsertGeometryID { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.InsertFamilyID"/> property.
        /// </summary>
        public int InsertFamilyID { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.NominalDiameter"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double NominalDiameter { get; set; }

        /// <summary>
        /// Get/Set <see cref="DisplayNominalDiameter"/> property.
        /// </summary>
        public string DisplayNominalDiameter { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.ThreadsPerInch"/> property.
        /// </summary>
        public double ThreadsPerInch { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.EffectiveSteelArea"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double EffectiveSteelArea { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.DistanceF"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceF { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.DistanceFMin"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceFMin { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.DistanceFMax"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceFMax { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.DistanceC"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceC { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.DistanceCMin"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMin { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.DistanceCMax"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceCMax { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.DistanceH"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceH { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.DistanceHMin"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMin { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.DistanceHMax"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceHMax { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.DistanceAH"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAH { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.DistanceAD"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DistanceAD { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.BearingArea"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double BearingArea { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.Cac"/> property.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double Cac { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.NutGeometryID"/> property.
        /// </summary>
        public int NutGeometryID
        {
            // Unlike the matching property on InsertSizeDTO, this class raises no change
            // notification, so a view bound here does not refresh when the value is replaced after
            // binding.
            get => _nutGeometryID;
            set
            {
                // The equality check only skips a redundant store; with no event raised, removing
                // it would not change behaviour.
                if (value != _nutGeometryID)
                {
                    _nutGeometryID = value;
                }
            }
        }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.NutFamilyID"/> property.
        /// </summary>
        public int NutFamilyID
        {
            get => _nutFamilyID;
            set
            {
                if (value != _nutFamilyID)
                {
                    _nutFamilyID = value;
                }
            }
        }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.WidthAcrossFlats"/> property.
        /// </summary>
        public double WidthAcrossFlats
        {
            get => _widthAcrossFlats;
            set
            {
                // Comparison is exact double equality, so values that differ only by rounding
                // still count as a change and are stored.
                if (value != _widthAcrossFlats)
                {
                    _widthAcrossFlats = value;
                }
            }
        }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.WidthAcrossCorners"/> property.
        /// </summary>
        public double WidthAcrossCorners
        {
            get => _widthAcrossCorners;
            set
            {
                if (value != _widthAcrossCorners)
                {
                    _widthAcrossCorners = value;
                }
            }
        }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.NutHeight"/> property.
        /// </summary>
        public double NutHeight
        {
            get => _nutHeight;
            set
            {
                if (value != _nutHeight)
                {
                    _nutHeight = value;
                }
            }
        }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.WasherGeometryID"/> property.
        /// </summary>
        public int WasherGeometryID
        {
            get => _washerGeometryID;
            set
            {
                if (value != _washerGeometryID)
                {
                    _washerGeometryID = value;
                }
            }
        }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.WasherFamilyID"/> property.
        /// </summary>
        public int WasherFamilyID
        {
            get => _washerFamilyID;
            set
            {
                if (value != _washerFamilyID)
                {
                    _washerFamilyID = value;
                }
            }
        }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.WasherOD"/> property.
        /// </summary>
        public double WasherOD
        {
            get => _washerOD;
            set
            {
                if (value != _washerOD)
                {
                    _washerOD = value;
                }
            }
        }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.WasherThickness"/> property.
        /// </summary>
        public double WasherThickness
        {
            get => _washerThickness;
            set
            {
                if (value != _washerThickness)
                {
                    _washerThickness = value;
                }
            }
        }

        /// <summary>
        /// Get/Set Anchor Image property.
        /// </summary>
        public byte[] AnchorImage { get; set; }

        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.ImageId"/> property.
        /// </summary>
        public int ImageId { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.IssuedDate"/> property.
        /// </summary>
        public DateTime IssuedDate { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.ApprovalEndDate"/> property.
        /// </summary>
        public DateTime ApprovalEndDate { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.ApprovalDateRevision"/> property.
        /// </summary>
        public DateTime ApprovalDateRevision { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.Approval"/> property.
        /// </summary>
        public string Approval { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.ApprovalReportNumber"/> property.
        /// </summary>
        public string ApprovalReportNumber { get; set; }
        /// <summary>
        /// Get/Set <see cref="InsertSizeDTO.ApprovalReportTitle"/> property.
        /// </summary>
        public string ApprovalReportTitle { get; set; }

        /// <summary>
        /// Get/Set Organization Abbreviation property.
        /// </summary>
        public string OrganizationAbbreviation
        {
            // Plain store with no equality check and no notification; null is accepted and kept.
            get => _organizationAbbreviation;
            set { _organizationAbbreviation = value; }
        }
        /// <summary>
        /// Gets or sets <see cref="InsertSizeDTO.MaterialType"/> property.
        /// </summary>
        public string MaterialType
        {
            get => _materialType;
            set
            {
                // String inequality here is by value, so assigning an equal string with a
                // different reference is skipped.
                if (value != _materialType)
                {
                    _materialType = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets <see cref="InsertSizeDTO.MaterialClassName"/> property.
        /// </summary>
        public string MaterialClassName
        {
            get => _materialClassName;
            set
            {
                if (value != _materialClassName)
                {
                    _materialClassName = value;
                }
            }
        }

        /// <summary>
        /// This property holds the SpecificationName.
        /// </summary>
        public string SpecificationName
        {
            // Accepts null; readers must handle a missing specification name.
            get => _specificationName;
            set { _specificationName = value; }
        }

        /// <summary>
        /// This property holds the OrganizationAbbr.
        /// </summary>
        public string OrganizationAbbr
        {
            // Separate field from OrganizationAbbreviation; setting one leaves the other
            // unchanged.
            get => _organizationAbbr;
            set { _organizationAbbr = value; }
        }
    }
}
