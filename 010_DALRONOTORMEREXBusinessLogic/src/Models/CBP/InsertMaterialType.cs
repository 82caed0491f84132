/*
 * Holds one insert material option for an anchor selection as a bindable object, and loads lists
 * of them from the anchor repository. Most setters go through RaisePropertyChanged, which stores a
 * new value and raises PropertyChanged only when it differs. Setting ProductMaterial also fills
 * three derived display texts. The three list loaders pick a typed repository query by anchor
 * group (and, in some cases, by anchor family or design preset), map each row onto a new instance
 * with database nulls turned into 0, pass the list through
 * Utilities.ToObservableCollectionFromList, and then fill any missing Image from ImageId. The
 * loaders share the static _anchorRepository, log and swallow any exception, and return whatever
 * collection they had built; a separate LoadImage returns one fixed gallery picture as JPEG bytes.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    /// <summary>
    /// Marked [Serializable] for binary serialization. The PropertyChanged event field carries
    /// [field: NonSerialized], so handlers attached by bindings are not serialized along with the
    /// data.
    /// </summary>
    [Serializable]
    public class InsertMaterialType : INotifyPropertyChanged
    {
        private int _anchorFamilyId;
        private int _insertFamilyId;
        /// <summary>
        /// Backing field for ProductMaterial. Its setter also writes the header, description and
        /// report texts below, so those three follow this value unless they are assigned directly
        /// afterwards.
        /// </summary>
        private string _productMaterial;
        private string _productMaterialHeader;
        private string _productMaterialDescription;
        private string _productMaterialforReport;
        private string _productMaterialFilter;
        private string _displayNominalDiameter;
        private double _nominalDiameter;
        private double _drillHoleSize;
        private double _materialYield;
        private double _effectiveSteelArea;
        private double _materialUltimate;
        private int _lengthMax;
        private int _materialSteelOrganizationID;
        private int _materialSteelSpecificationID;
        private int _coatingID;
        private int _materialSteelID;
        private string _materialGrade;
        /// <summary>
        /// Raw picture bytes for Image. Not written by XmlSerializer because of the XmlIgnore on
        /// Image; the loaders fill it from _imageId when it is still null.
        /// </summary>
        private byte[] _image;
        private int _imageId;

        /// <summary>
        /// Shared by every instance and by the static loaders. Because it is static, the
        /// constructor of any instance replaces it for all of them. The loaders resolve it
        /// themselves when it is still null, so they work before any instance has been created.
        /// </summary>
        public static IAnchorRepository _anchorRepository;

        /// <summary>
        /// Each construction resolves IAnchorRepository through ServiceLocator.GetRequiredService
        /// and stores it in the shared static field. This includes one construction for every row
        /// mapped in the loaders, so a load of n rows performs n lookups.
        /// </summary>
        public InsertMaterialType()
        {
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
        }

        /// <summary>
        /// Like the other RaisePropertyChanged-based setters, assigning the value it already holds
        /// raises no event.
        /// </summary>
        public int AnchorFamilyId
        {
            get => _anchorFamilyId;
            set => RaisePropertyChanged(value, ref _anchorFamilyId);
        }

        /// <summary>
        /// A plain auto-property, so changing it raises no PropertyChanged. Only some loader
        /// branches set it, such as CBP group 2, the CBP cast-in-place bolt families, SODM group 2
        /// and both CIPB blocks. In the other branches it stays null.
        /// </summary>
        public string AnchorFamilyName { get; set; }

        /// <summary>
        /// Also an auto-property without change notification. The CBP loader sets it in every
        /// branch from a localized lookup, the SODM loader only for group 2 rows, and the CIPB
        /// loader straight from the row.
        /// </summary>
        public string InsertFamilyName { get; set; }

        public int InsertFamilyId
        {
            get => _insertFamilyId;
            set => RaisePropertyChanged(value, ref _insertFamilyId);
        }

        public string ProductMaterial
        {
            get => _productMaterial;
            set
            {
                // The field is stored before the split, and the three derived texts follow from
                // the new value.
                RaisePropertyChanged(value, ref _productMaterial);

                // A null, empty or whitespace value is still stored above, but it leaves the three
                // derived texts at whatever they held before, so clearing the material does not
                // clear them. This block does not depend on whether the field changed, so the
                // texts are rebuilt on every non-blank assignment, even one that repeats the
                // current value and so overrides any direct assignment made to them in between.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Splits on single spaces and reads tokens 0 to 2. When the tokens a text needs
                    // are missing, that text takes the whole value instead. Example: "A B C D"
                    // gives a header of "A B C D", a description of "B C" and a report text of "A B".
                    var productMaterailSplitTexts = value.Split(' ');
                    // Each derived text is assigned through its own setter, so each raises its own
                    // PropertyChanged after the one for ProductMaterial.
                    ProductMaterialHeader = value;
                    // Needs at least three tokens, and the report text needs two. For example, "A
                    // B" has two tokens, so the description falls back to "A B", and a single
                    // token "A" gives "A" for all three texts. Double spaces produce empty tokens:
                    // "A  B" splits into "A", "" and "B", which gives a description of " B" and a
                    // report text of "A ".
                    ProductMaterialDescription = productMaterailSplitTexts.Length > 2 ? productMaterailSplitTexts[1] + ' ' + productMaterailSplitTexts[2] : value;
                    ProductMaterialforReport = productMaterailSplitTexts.Length > 1 ? productMaterailSplitTexts[0] + ' ' + productMaterailSplitTexts[1] : value;
                }
            }
        }

        /// <summary>
        /// Holds the full ProductMaterial text whenever that text is non-blank. A direct assignment
        /// here lasts only until ProductMaterial is next set to a non-blank value.
        /// </summary>
        public string ProductMaterialHeader
        {
            get => _productMaterialHeader;
            set
            {
                RaisePropertyChanged(value, ref _productMaterialHeader);
            }
        }

        public string ProductMaterialDescription
        {
            get => _productMaterialDescription;
            set => RaisePropertyChanged(value, ref _productMaterialDescription);
        }

        public string ProductMaterialforReport
        {
            get => _productMaterialforReport;
            set => RaisePropertyChanged(value, ref _productMaterialforReport);
        }

        /// <summary>
        /// Filled from the ProductMaterialFilter column in every loader branch. It is localized in
        /// the CBP and CIPB loaders and in SODM group 2, and read unchanged in SODM groups 1 and 3.
        /// </summary>
        public string ProductMaterialFilter
        {
            get => _productMaterialFilter;
            set => RaisePropertyChanged(value, ref _productMaterialFilter);
        }

        /// <summary>
        /// The text form of the diameter, copied unchanged from each row. NominalDiameter below
        /// carries the numeric value.
        /// </summary>
        public string DisplayNominalDiameter
        {
            get => _displayNominalDiameter;
            set => RaisePropertyChanged(value, ref _displayNominalDiameter);
        }

        /// <summary>
        /// Tagged as a length quantity through QuantityAttribute; nothing in this class reads the
        /// tag.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Length)]
        public double NominalDiameter
        {
            get => _nominalDiameter;
            set => RaisePropertyChanged(value, ref _nominalDiameter);
        }

        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Length)]
        public double DrillHoleSize
        {
            get => _drillHoleSize;
            set => RaisePropertyChanged(value, ref _drillHoleSize);
        }

        /// <summary>
        /// Tagged as a pressure quantity with the same extra attribute argument as
        /// MaterialUltimate. A null column becomes 0 in every loader branch.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Pressure,19)]
        public double MaterialYield
        {
            get => _materialYield;
            set => RaisePropertyChanged(value, ref _materialYield);
        }

        /// <summary>
        /// An auto-property without change notification. It stays false for rows from the CBP
        /// bolt-family query and from both CIPB queries, which do not map it.
        /// </summary>
        public bool IsBrittle { get; set; }

        /// <summary>
        /// Tagged as an area quantity. It stays 0 for rows from CBP group 2, the CBP bolt families,
        /// SODM group 2 and CIPB, which do not map it.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Area)]
        public double EffectiveSteelArea
        {
            get => _effectiveSteelArea;
            set => RaisePropertyChanged(value, ref _effectiveSteelArea);
        }

        /// <summary>
        /// Stays 0 in the same branches that leave EffectiveSteelArea unset.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Pressure,19)]
        public double MaterialUltimate
        {
            get => _materialUltimate;
            set => RaisePropertyChanged(value, ref _materialUltimate);
        }

        /// <summary>
        /// An auto-property without change notification. It stays 0 in both CBP group 2 branches,
        /// the CBP bolt families, SODM group 2 and CIPB.
        /// </summary>
        public double ThreadsPerInch { get; set; }

        /// <summary>
        /// A whole number tagged as a length quantity. A null column becomes 0, and it is left at 0
        /// by CBP group 2 with the PreloadedRods preset, by SODM group 2 and by CIPB.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Length)]
        public int LengthMax
        {
            get => _lengthMax;
            set => RaisePropertyChanged(value, ref _lengthMax);
        }

        public int MaterialSteelOrganizationID
        {
            get => _materialSteelOrganizationID;
            set
            {
                if (value != _materialSteelOrganizationID)
                {
                    _materialSteelOrganizationID = value;
                }
                RaisePropertyChanged(value, ref _materialSteelOrganizationID);
            }
        }

        public int MaterialSteelSpecificationID
        {
            get => _materialSteelSpecificationID;
            set
            {
                if (value != _materialSteelSpecificationID)
                {
                    _materialSteelSpecificationID = value;
                }
                RaisePropertyChanged(value, ref _materialSteelSpecificationID);
            }
        }

        public int CoatingID
        {
            get => _coatingID;
            set
            {
                if (value != _coatingID)
                {
                    _coatingID = value;
                }
                RaisePropertyChanged(value, ref _coatingID);
            }
        }

        public int MaterialSteelID
        {
            get => _materialSteelID;
            set
            {
                if (value != _materialSteelID)
                {
                    _materialSteelID = value;
                }
                RaisePropertyChanged(value, ref _materialSteelID);
            }
        }

        /// <summary>
        /// Localized through the current culture in the CBP loader and read unchanged in the SODM
        /// loader. The CIPB loader never sets it, so it stays null there.
        /// </summary>
        public string MaterialGrade
        {
            get => _materialGrade;
            set => RaisePropertyChanged(value, ref _materialGrade);
        }

        /// <summary>
        /// Excluded from binary serialization, so a deserialized instance starts with no
        /// subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Compares with the static object.Equals, so value types compare by boxed value and
        /// reference types by their own Equals. For the byte[] behind Image that is reference
        /// equality, so a new array with the same bytes counts as a change. Two NaN doubles compare
        /// equal here, so NaN replacing NaN raises nothing. The property name comes from
        /// CallerMemberName, so each setter gets its own name without passing it.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!Equals(value, field))
            {
                // The field is written before the event, so handlers that read the property see
                // the new value.
                field = value;
                if (PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Excluded from XmlSerializer output. After an XML round trip it is null while ImageId
        /// survives, and the loaders show how the bytes are fetched from that id.
        /// </summary>
        [XmlIgnore]
        public byte[] Image
        {
            get => _image;
            set
            {
                if (_image != value)
                {
                    _image = value;
                    RaisePropertyChanged(value, ref _image);
                }
            }
        }

        /// <summary>
        /// The key passed to CommonDBHelper.LoadImageOnImageId. The CBP and SODM loaders turn a
        /// null column into 0, while CIPB copies the row value without a fallback.
        /// </summary>
        public int ImageId
        {
            get => _imageId;
            set
            {
                _imageId = value;
                RaisePropertyChanged(value, ref _imageId);
            }
        }

        /// <summary>
        /// Chooses one of five typed queries from selectedAnchorSize.AnchorGroupId, with a second
        /// split inside groups 2 and 3. Each query gets the selection's family, group, type and
        /// display size, plus insertSize, DrillingMethod, DMPROSpecificationID and the current
        /// culture, and each row is mapped to a new instance. A group other than 1, 2 or 3, or a
        /// null result, leaves the collection empty but still runs the conversion and image steps.
        /// A null selectedAnchorSize throws inside the try, and the error is logged.
        /// </summary>
        public static ObservableCollection<InsertMaterialType> LoadAllInsertMaterialTypeForCBP(int insertFamilyId, double insertSize, AnchorSize selectedAnchorSize, int DrillingMethod,int DMPROSpecificationID=0)
        {
            // Covers calls made before any instance has been constructed, when the static field is
            // still unset.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            // Starts empty, so an unmatched group, a null query result or an exception before any
            // assignment returns an empty collection rather than null.
            var insertMaterialType = new ObservableCollection<InsertMaterialType>();
            try
            {
                // Group 1 rows fill every property except AnchorFamilyName, which stays null.
                // Nullable columns fall back to 0 through the ?? operators.
                if (selectedAnchorSize.AnchorGroupId == 1)
                {
                    var items = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPMechanicalView>(insertFamilyId,
                    selectedAnchorSize.AnchorFamilyID,
                    selectedAnchorSize.AnchorGroupId,
                    selectedAnchorSize.AnchorTypeID,
                    selectedAnchorSize.AnchorDisplaySize,
                    insertSize,
                    DrillingMethod,
                    DMPROSpecificationID,
                    Globals.Default.CurrentCulture);


                    if (items != null)
                    {
                        // In this initializer ProductMaterial is assigned after MaterialGrade and
                        // fills the header, description and report texts through its setter. Each
                        // new instance also runs the constructor and its ServiceLocator lookup.
                        insertMaterialType = new ObservableCollection<InsertMaterialType>(items.Select((item) => new InsertMaterialType()
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "InsertFamily"),
                            AnchorFamilyId = item.AnchorFamilyId ?? 0,
                            DisplayNominalDiameter = item.DisplayNominalDiameter,
                            NominalDiameter = item.NominalDiameter ?? 0,
                            DrillHoleSize = item.DrillHoleSize ?? 0,
                            MaterialYield = item.MaterialYield ?? 0,
                            IsBrittle = item.IsBrittle,
                            EffectiveSteelArea = item.EffectiveSteelArea ?? 0,
                            MaterialUltimate = item.MaterialUltimate ?? 0,
                            ThreadsPerInch = item.ThreadsPerInch ?? 0,
                            LengthMax = item.LengthMax ?? 0,
                            MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? 0,
                            MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? 0,
                            CoatingID = item.CoatingID ?? 0,
                            MaterialSteelID = item.MaterialSteelID ?? 0,
                            MaterialGrade = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialGrade"),
                            ProductMaterial = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterial"),
                            ProductMaterialFilter = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterialFilter"),
                            ImageId = item.ImageId ?? 0
                        }));
                    }
                }
                else if (selectedAnchorSize.AnchorGroupId == 2)
                {
                    // Within group 2 the global design preset picks the query. PreloadedRods reads
                    // through LoadAllInsertMaterialTypesForMasonry, and any other preset reads
                    // through the CBP adhesive view. The preset is read from Globals.Default at
                    // call time rather than passed in, so the same arguments can return different
                    // columns depending on that global.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.PreloadedRods)
                    {
                        var items = _anchorRepository.LoadAllInsertMaterialTypesForMasonry<LoadAllInsertMaterialTypesForMasonryAdhesiveView>(insertFamilyId,
                        selectedAnchorSize.AnchorFamilyID,
                        selectedAnchorSize.AnchorGroupId,
                        selectedAnchorSize.AnchorTypeID,
                        selectedAnchorSize.AnchorDisplaySize,
                        insertSize,
                        DrillingMethod,
                        DMPROSpecificationID,
                     Globals.Default.CurrentCulture);
                        if (items != null)
                        {
                            // These rows leave DrillHoleSize, ThreadsPerInch and LengthMax at 0,
                            // and they carry AnchorFamilyName.
                            insertMaterialType = new ObservableCollection<InsertMaterialType>(items.Select((item) => new InsertMaterialType()
                            {
                                InsertFamilyId = item.InsertFamilyId,
                                InsertFamilyName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "InsertFamily"),
                                AnchorFamilyId = item.AnchorFamilyId ?? 0,
                                AnchorFamilyName = item.AnchorFamilyName,
                                DisplayNominalDiameter = item.DisplayNominalDiameter,
                                NominalDiameter = item.NominalDiameter ?? 0,
                                MaterialYield = item.MaterialYield ?? 0,
                                MaterialUltimate = item.MaterialUltimate ?? 0,
                                EffectiveSteelArea = item.EffectiveSteelArea ?? 0,
                                IsBrittle = item.IsBrittle,
                                MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? 0,
                                MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? 0,
                                CoatingID = item.CoatingID ?? 0,
                                MaterialSteelID = item.MaterialSteelID ?? 0,
                                MaterialGrade = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialGrade"), 
                                ProductMaterial = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterial"),
                                ProductMaterialFilter = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterialFilter"),
                                ImageId = item.ImageId ?? 0

                            }));
                        }
                    }
                    else
                    {
                        var items = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPAdhesiveView>(insertFamilyId,
                   selectedAnchorSize.AnchorFamilyID,
                   selectedAnchorSize.AnchorGroupId,
                   selectedAnchorSize.AnchorTypeID,
                   selectedAnchorSize.AnchorDisplaySize,
                   insertSize,
                   DrillingMethod,
                       DMPROSpecificationID,
                   Globals.Default.CurrentCulture);
                        if (items != null)
                        {
                            // These rows leave EffectiveSteelArea, MaterialUltimate and
                            // ThreadsPerInch at 0, and they carry AnchorFamilyName.
                            insertMaterialType = new ObservableCollection<InsertMaterialType>(items.Select((item) => new InsertMaterialType()
                            {
                                InsertFamilyId = item.InsertFamilyId,
                                InsertFamilyName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "InsertFamily"),
                                AnchorFamilyId = item.AnchorFamilyId ?? 0,
                                AnchorFamilyName = item.AnchorFamilyName,
                                DisplayNominalDiameter = item.DisplayNominalDiameter,
                                NominalDiameter = item.NominalDiameter ?? 0,
                                DrillHoleSize = item.DrillHoleSize ?? 0,
                                MaterialYield = item.MaterialYield ?? 0,
                                IsBrittle = item.IsBrittle,
                                LengthMax = item.LengthMax ?? 0,
                                MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? 0,
                                MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? 0,
                                CoatingID = item.CoatingID ?? 0,
                                MaterialSteelID = item.MaterialSteelID ?? 0,
                                MaterialGrade = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialGrade"),
                                ProductMaterial = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterial"),
                                ProductMaterialFilter = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterialFilter"),
                                ImageId = item.ImageId ?? 0

                            }));
                        }
                    }
                }
                else if (selectedAnchorSize.AnchorGroupId == 3)
                {
                    // Anchor families 20, 36, 37 and 38 use the CastInPlaceBolt view, and every
                    // other family in group 3 uses the general cast-in-place view. For example,
                    // family 36 takes this branch and family 21 takes the else. The CIPB loader
                    // below tests the same four ids.
                    if (selectedAnchorSize.AnchorFamilyID == 20 || selectedAnchorSize.AnchorFamilyID == 36 || selectedAnchorSize.AnchorFamilyID == 37 || selectedAnchorSize.AnchorFamilyID == 38)
                    {
                        var items = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView>(insertFamilyId,
                    selectedAnchorSize.AnchorFamilyID,
                    selectedAnchorSize.AnchorGroupId,
                    selectedAnchorSize.AnchorTypeID,
                    selectedAnchorSize.AnchorDisplaySize,
                    insertSize,
                    DrillingMethod,
                    DMPROSpecificationID,
                    Globals.Default.CurrentCulture);


                        if (items != null)
                        {
                            // For these rows IsBrittle stays false and EffectiveSteelArea,
                            // MaterialUltimate and ThreadsPerInch stay 0. AnchorFamilyName is set
                            // here, unlike in the general cast-in-place branch.
                            insertMaterialType = new ObservableCollection<InsertMaterialType>(items.Select((item) => new InsertMaterialType()
                            {
                                InsertFamilyId = item.InsertFamilyId,
                                InsertFamilyName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "InsertFamily"),
                                AnchorFamilyId = item.AnchorFamilyId ?? 0,
                                AnchorFamilyName = item.AnchorFamilyName,
                                DisplayNominalDiameter = item.DisplayNominalDiameter,
                                NominalDiameter = item.NominalDiameter ?? 0,
                                DrillHoleSize = item.DrillHoleSize ?? 0,
                                MaterialYield = item.MaterialYield ?? 0,
                                LengthMax = item.LengthMax ?? 0,
                                MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? 0,
                                MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? 0,
                                CoatingID = item.CoatingID ?? 0,
                                MaterialSteelID = item.MaterialSteelID ?? 0,
                                MaterialGrade = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialGrade"),
                                ProductMaterial = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterial"),
                                ProductMaterialFilter = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterialFilter"),
                                ImageId = item.ImageId ?? 0
                            }));
                        }
                    }
                    else
                    {
                        var items = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPCastInPlaceView>(insertFamilyId,
                           selectedAnchorSize.AnchorFamilyID,
                           selectedAnchorSize.AnchorGroupId,
                           selectedAnchorSize.AnchorTypeID,
                           selectedAnchorSize.AnchorDisplaySize,
                           insertSize,
                           DrillingMethod,
                           DMPROSpecificationID,
                           Globals.Default.CurrentCulture);
                        if (items != null)
                        {
                            // Maps the same columns as the group 1 branch, again without
                            // AnchorFamilyName.
                            insertMaterialType = new ObservableCollection<InsertMaterialType>(items.Select((item) => new InsertMaterialType()
                            {
                                InsertFamilyId = item.InsertFamilyId,
                                InsertFamilyName = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "InsertFamily"),
                                AnchorFamilyId = item.AnchorFamilyId ?? 0,
                                DisplayNominalDiameter = item.DisplayNominalDiameter,
                                NominalDiameter = item.NominalDiameter ?? 0,
                                DrillHoleSize = item.DrillHoleSize ?? 0,
                                MaterialYield = item.MaterialYield ?? 0,
                                IsBrittle = item.IsBrittle,
                                EffectiveSteelArea = item.EffectiveSteelArea ?? 0,
                                MaterialUltimate = item.MaterialUltimate ?? 0,
                                ThreadsPerInch = item.ThreadsPerInch ?? 0,
                                LengthMax = item.LengthMax ?? 0,
                                MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? 0,
                                MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? 0,
                                CoatingID = item.CoatingID ?? 0,
                                MaterialSteelID = item.MaterialSteelID ?? 0,
                                MaterialGrade = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialGrade"),
                                ProductMaterial = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterial"),
                                ProductMaterialFilter = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterialFilter"),
                                ImageId = item.ImageId ?? 0
                            }));
                        }
                    }
                }

                // Every path reaches this point with a non-null collection. The list passes
                // through Utilities.ToObservableCollectionFromList and its result replaces the
                // collection, which is why the next step checks for null.
                insertMaterialType = Utilities.ToObservableCollectionFromList<InsertMaterialType, InsertMaterialType>(insertMaterialType.ToList());

                if (insertMaterialType != null)
                {
                    // Issues one CommonDBHelper call for each row that has no image; the mappings
                    // above never set Image themselves. If a call throws, the loop stops, and the
                    // rows after that one are returned without images.
                    foreach (var ele in insertMaterialType)
                    {
                        if (ele.Image == null)
                        {
                            ele.Image = CommonDBHelper.LoadImageOnImageId(ele.ImageId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure from the query, the mapping, the conversion or the image loading is
                // logged and swallowed. The caller gets whatever the collection variable held at
                // that moment: empty if the query threw, or fully mapped but only partly supplied
                // with images if an image load threw.
                Log.WriteLog("Error while loading - LoadAllInsertMaterialTypeForCBP()", LogType.Error, ex);
            }
            return insertMaterialType;
        }

        /// <summary>
        /// Follows the same flow as the CBP loader, but with exactly one query per anchor group 1,
        /// 2 or 3, and with no drilling method, specification or preset inputs. Text is mostly read
        /// unchanged from the row rather than localized. Unlike the CBP loader, a null query result
        /// returns the empty collection at once and skips the conversion and image steps. Any other
        /// group id still falls through them with an empty list.
        /// </summary>
        public static ObservableCollection<InsertMaterialType> LoadAllInsertMaterialTypeForSODM(int insertFamilyId, double insertSize, AnchorSize selectedAnchorSize)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            var insertMaterialType = new ObservableCollection<InsertMaterialType>();
            try
            {
                if (selectedAnchorSize.AnchorGroupId == 1)
                {
                    var items = _anchorRepository.LoadAllInsertMaterialTypesForSODM<LoadAllInsertMaterialTypesForSODMMechanicalView>(insertFamilyId,
                    selectedAnchorSize.AnchorFamilyID,
                    selectedAnchorSize.AnchorGroupId,
                    selectedAnchorSize.AnchorTypeID,
                    selectedAnchorSize.AnchorDisplaySize,
                    insertSize,
                    Globals.Default.CurrentCulture);

                    if (items != null)
                    {
                        // Group 1 rows set neither InsertFamilyName nor AnchorFamilyName.
                        // AnchorFamilyId is read without a 0 fallback, and the unlocalized
                        // ProductMaterial still feeds the derived texts through its setter.
                        insertMaterialType = new ObservableCollection<InsertMaterialType>(items.Select((item) => new InsertMaterialType()
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            AnchorFamilyId = item.AnchorFamilyId,
                            DisplayNominalDiameter = item.DisplayNominalDiameter,
                            NominalDiameter = item.NominalDiameter ?? 0,
                            DrillHoleSize = item.DrillHoleSize ?? 0,
                            MaterialYield = item.MaterialYield ?? 0,
                            IsBrittle = item.IsBrittle,
                            EffectiveSteelArea = item.EffectiveSteelArea ?? 0,
                            MaterialUltimate = item.MaterialUltimate ?? 0,
                            ThreadsPerInch = item.ThreadsPerInch ?? 0,
                            LengthMax = item.LengthMax ?? 0,
                            ProductMaterial = item.ProductMaterial,
                            ProductMaterialFilter = item.ProductMaterialFilter,
                            MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? 0,
                            MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? 0,
                            CoatingID = item.CoatingID ?? 0,
                            MaterialSteelID = item.MaterialSteelID ?? 0,
                            MaterialGrade = item.MaterialGrade,
                            ImageId = item.ImageId ?? 0

                        }));
                    }
                    else return insertMaterialType;
                }
                else if (selectedAnchorSize.AnchorGroupId == 2)
                {

                    var items = _anchorRepository.LoadAllInsertMaterialTypesForSODM<LoadAllInsertMaterialTypesForSODMAdhesiveView>(insertFamilyId,
                    selectedAnchorSize.AnchorFamilyID,
                    selectedAnchorSize.AnchorGroupId,
                    selectedAnchorSize.AnchorTypeID,
                    selectedAnchorSize.AnchorDisplaySize,
                    insertSize,
                    Globals.Default.CurrentCulture);
                    if (items != null)
                    {
                        // Only group 2 rows carry both family names, and only
                        // ProductMaterialFilter is localized here. EffectiveSteelArea,
                        // MaterialUltimate, ThreadsPerInch and LengthMax stay 0.
                        insertMaterialType = new ObservableCollection<InsertMaterialType>(items.Select((item) => new InsertMaterialType()
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            AnchorFamilyId = item.AnchorFamilyId,
                            InsertFamilyName = item.InsertFamilyName,
                            AnchorFamilyName = item.AnchorFamilyName,
                            DisplayNominalDiameter = item.DisplayNominalDiameter,
                            NominalDiameter = item.NominalDiameter ?? 0,
                            DrillHoleSize = item.DrillHoleSize ?? 0,
                            MaterialYield = item.MaterialYield ?? 0,
                            IsBrittle = item.IsBrittle,
                            ProductMaterial = item.ProductMaterial,
                            ProductMaterialFilter = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterialFilter"),
                            MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? 0,
                            MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? 0,
                            CoatingID = item.CoatingID ?? 0,
                            MaterialSteelID = item.MaterialSteelID ?? 0,
                            MaterialGrade = item.MaterialGrade,
                            ImageId = item.ImageId ?? 0

                        }));
                    }
                    else return insertMaterialType;
                }
                else if (selectedAnchorSize.AnchorGroupId == 3)
                {
                    // Uses the general cast-in-place view for every anchor family in group 3, with
                    // no split by family id.
                    var items = _anchorRepository.LoadAllInsertMaterialTypesForSODM<LoadAllInsertMaterialTypesForSODMCastInPlaceView>(insertFamilyId,
                    selectedAnchorSize.AnchorFamilyID,
                    selectedAnchorSize.AnchorGroupId,
                    selectedAnchorSize.AnchorTypeID,
                    selectedAnchorSize.AnchorDisplaySize,
                    insertSize,
                    Globals.Default.CurrentCulture);

                    if (items != null)
                    {
                        insertMaterialType = new ObservableCollection<InsertMaterialType>(items.Select((item) => new InsertMaterialType()
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            AnchorFamilyId = item.AnchorFamilyId,
                            DisplayNominalDiameter = item.DisplayNominalDiameter,
                            NominalDiameter = item.NominalDiameter ?? 0,
                            DrillHoleSize = item.DrillHoleSize ?? 0,
                            MaterialYield = item.MaterialYield ?? 0,
                            IsBrittle = item.IsBrittle,
                            EffectiveSteelArea = item.EffectiveSteelArea ?? 0,
                            MaterialUltimate = item.MaterialUltimate ?? 0,
                            ThreadsPerInch = item.ThreadsPerInch ?? 0,
                            LengthMax = item.LengthMax ?? 0,
                            ProductMaterial = item.ProductMaterial,
                            ProductMaterialFilter = item.ProductMaterialFilter,
                            MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? 0,
                            MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? 0,
                            CoatingID = item.CoatingID ?? 0,
                            MaterialSteelID = item.MaterialSteelID ?? 0,
                            MaterialGrade = item.MaterialGrade,
                            ImageId = item.ImageId ?? 0
                        }));
                    }
                    else return insertMaterialType;
                }
                // Reached only when the selected group's query returned rows or the group was not
                // 1, 2 or 3. The conversion result replaces the collection before images are
                // filled.
                insertMaterialType = Utilities.ToObservableCollectionFromList<InsertMaterialType, InsertMaterialType>(insertMaterialType.ToList());

                if (insertMaterialType != null)
                {
                    // Fills images the same way as the CBP loader, one call per row that lacks an
                    // image.
                    foreach (var ele in insertMaterialType)
                    {
                        if (ele.Image == null)
                        {
                            ele.Image = CommonDBHelper.LoadImageOnImageId(ele.ImageId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and swallows failures just as the CBP loader does. An exception during
                // image loading returns the mapped collection with only its earlier rows supplied
                // with images.
                Log.WriteLog("Error while loading - LoadAllInsertMaterialTypeForSODM()", LogType.Error, ex);
            }
            return insertMaterialType;
        }

        /// <summary>
        /// Takes the group and family ids directly rather than an AnchorSize. It passes only
        /// insertFamilyId, nominalDiameter, anchorGroupId and anchorFamilyId to the repository,
        /// without a culture, although names are still localized with the current culture
        /// afterwards. Only group 3 can yield rows. For example, group 3 with family 72 skips the
        /// first block and runs the second, while group 3 with family 21, or any other group,
        /// returns an empty collection after the conversion and image steps.
        /// </summary>
        public static ObservableCollection<InsertMaterialType> LoadAllInsertMaterialTypeForCIPB(int insertFamilyId, double nominalDiameter, int anchorGroupId, int anchorFamilyId)
        {
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            var insertMaterialType = new ObservableCollection<InsertMaterialType>();

            try
            {
                if (anchorGroupId == 3)
                {
                    // The same four family ids that select the CastInPlaceBolt view in the CBP
                    // loader.
                    if (anchorFamilyId == 20 || anchorFamilyId == 36 || anchorFamilyId == 37 || anchorFamilyId == 38)
                    {
                        var items = _anchorRepository.LoadAllInsertMaterialTypeForCIPB<LoadAllInsertMaterialTypeForCIPBCastInPlaceBoltView>(insertFamilyId, nominalDiameter, anchorGroupId, anchorFamilyId);

                        if (items != null)
                        {
                            // ImageId is copied without a fallback here. MaterialGrade,
                            // DrillHoleSize, LengthMax, IsBrittle, EffectiveSteelArea,
                            // MaterialUltimate and ThreadsPerInch keep their defaults.
                            insertMaterialType = new ObservableCollection<InsertMaterialType>(items.Select((item) => new InsertMaterialType()
                            {
                                InsertFamilyId = item.InsertFamilyId,
                                InsertFamilyName = item.InsertFamilyName,
                                AnchorFamilyId = item.AnchorFamilyId,
                                AnchorFamilyName = item.AnchorFamilyName,
                                DisplayNominalDiameter = item.DisplayNominalDiameter,
                                NominalDiameter = item.NominalDiameter ?? 0,
                                MaterialYield = item.MaterialYield ?? 0,
                                ProductMaterial = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterial"),
                                ProductMaterialFilter = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterialFilter"),
                                MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? 0,
                                MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? 0,
                                CoatingID = item.CoatingID ?? 0,
                                MaterialSteelID = item.MaterialSteelID ?? 0,
                                ImageId = item.ImageId
                            }));
                        }
                        else return insertMaterialType;
                    }
                }
                // A separate if rather than an else-if. The family ids in the two tests never
                // overlap, so at most one block assigns the collection. A null result from either
                // query returns the empty collection immediately.
                if (anchorGroupId == 3 && anchorFamilyId == 72)
                {
                    var items = _anchorRepository.LoadAllInsertMaterialTypeForCIPB<LoadAllInsertMaterialTypeForCIPB_CastInPlaceAnchorFamilyIdView>(insertFamilyId, nominalDiameter, anchorGroupId, anchorFamilyId);
                    if (items != null)
                    {
                        // Differs from the bolt-family mapping only in AnchorFamilyId, which falls
                        // back to 0 when the column is null.
                        insertMaterialType = new ObservableCollection<InsertMaterialType>(items.Select((item) => new InsertMaterialType()
                        {
                            InsertFamilyId = item.InsertFamilyId,
                            InsertFamilyName = item.InsertFamilyName,
                            AnchorFamilyId = item.AnchorFamilyId ?? 0,
                            AnchorFamilyName = item.AnchorFamilyName,
                            DisplayNominalDiameter = item.DisplayNominalDiameter,
                            NominalDiameter = item.NominalDiameter ?? 0,
                            MaterialYield = item.MaterialYield ?? 0,
                            ProductMaterial = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterial"),
                            ProductMaterialFilter = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "ProductMaterialFilter"),
                            MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? 0,
                            MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? 0,
                            CoatingID = item.CoatingID ?? 0,
                            MaterialSteelID = item.MaterialSteelID ?? 0,
                            ImageId = item.ImageId
                        }));
                    }
                    else return insertMaterialType;
                }

                // Runs for every call that did not return early, including groups and families
                // that match neither block.
                insertMaterialType = Utilities.ToObservableCollectionFromList<InsertMaterialType, InsertMaterialType>(insertMaterialType.ToList());

                if (insertMaterialType != null)
                {
                    // One image lookup per row that has none, and an exception stops the loop
                    // partway, as in the other loaders.
                    foreach (var ele in insertMaterialType)
                    {
                        if (ele.Image == null)
                        {
                            ele.Image = CommonDBHelper.LoadImageOnImageId(ele.ImageId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and swallows any failure, returning whatever collection had been built at
                // that point.
                Log.WriteLog("Error while loading - LoadAllInsertMaterialTypeForCIPB()", LogType.Error, ex);
            }
            return insertMaterialType;

        }

        /// <summary>
        /// Reads one fixed gallery PNG from the Images\AnchorGallery folder under
        /// Utilities.GetApplicationFolder() and returns its pixels as bytes, independent of any
        /// instance or ImageId. Image.FromFile throws if the file is missing or unreadable, and
        /// nothing here catches that exception.
        /// </summary>
        public static byte[] LoadImage()
        {
            System.Drawing.Image galleryImage = System.Drawing.Image.FromFile(Utilities.GetApplicationFolder()
                + @"\Images\AnchorGallery\" + "Rebar_140x64_72" + ".png");

            byte[] byteArray;
            using (var ms = new MemoryStream())
            {
                // Saving with ImageFormat.Jpeg re-encodes the image, so the returned bytes are
                // JPEG data, not the file's own PNG bytes.
                galleryImage.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                // ToArray copies the written bytes out before the stream is disposed at the end of
                // the using block.
                byteArray = ms.ToArray();
            }
            return byteArray;
        }
    }
}
