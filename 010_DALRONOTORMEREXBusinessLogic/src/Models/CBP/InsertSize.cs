/*
 * Holds one insert size: its family IDs, diameters, drill hole, material yield, nut and washer
 * sizes, and two property lists (adhesive anchors and cast-in-place bolts) with a selected entry
 * each, all notifying through one RaisePropertyChanged helper. Static loaders query
 * IAnchorRepository with a view type chosen from anchor group, family, design method, units and
 * preset in Globals.Default, then convert the rows; the InsertSize loaders keep only the first row
 * per AnchorID. The adhesive loader reads a stored XML file named after the selection instead of
 * querying when that file exists. Every loader logs exceptions and returns the collection it held
 * then.
 */
using BusinessObjects.BusinessObjects;
using AutoMapper;
using Newtonsoft.Json;
using DALRONO.TORMEREX.Shared.Helpers;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    /// <summary>
    /// Marked serializable for runtime serialization; the PropertyChanged backing field is excluded
    /// further down, so event subscribers are never written out with an instance.
    /// </summary>
    [Serializable]
    public class InsertSize : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so one repository reference is shared by every InsertSize and by all static
        /// loaders. Each constructor call overwrites it with whatever ServiceLocator returns, and
        /// each loader resolves it only while it is still null.
        /// </summary>
        private static IAnchorRepository _anchorRepository;
        private int _anchorFamilyId;
        private string _anchorFamilyName;
        private int _insertFamilyId;
        private string _insertFamilyName;
        private string _productMaterial;
        private string _productMaterialFilter;
        private string _displayNominalDiameter;
        private double _nominalDiameter;
        private double _originalDiameter;
        private double _drillHoleSize;
        /// <summary>
        /// Backing value for AnchorID, the key the InsertSize loaders group on when removing
        /// duplicate rows, and the value copied in from a selected adhesive-anchor entry.
        /// </summary>
        private int _anchorID;
        private double _materialYield;
        private int _lengthMax;
        /// <summary>
        /// Holds the list that LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors produces once a
        /// caller assigns it; set to an empty collection by the constructor, so it isn't null on a
        /// new instance.
        /// </summary>
        private ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> _insertSizeAdditionalPropertiesForAdhesiveAnchors;
        private InsertSizeAdditionalPropertiesForAdhesiveAnchors _selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors;
        /// <summary>
        /// Cast-in-place counterpart of the adhesive list, filled from
        /// LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt by a caller and also started empty
        /// by the constructor.
        /// </summary>
        private ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt> _insertSizeAdditionalPropertiesForCastInPlaceBolts;
        private InsertSizeAdditionalPropertiesForCastInPlaceBolt _selectedInsertSizeAdditionalPropertiesForCastInPlaceBolt;
        /// <summary>
        /// Nut and washer IDs and dimensions: nothing in this class reads or computes them; they
        /// only keep what is assigned through their properties.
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
        /// Resolves the repository into the shared static field and starts both property lists as
        /// empty collections, so a new instance can be bound or enumerated without null checks.
        /// </summary>
        public InsertSize()
        {
            // Runs on every construction and replaces the static field for all instances and for
            // the static loaders, not just for this object.
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            // Goes through the property setters, so the change helper runs, but no PropertyChanged
            // handler can be attached yet while the constructor executes.
            InsertSizeAdditionalPropertiesForAdhesiveAnchors = new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
            InsertSizeAdditionalPropertiesForCastInPlaceBolts = new ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt>();
        }

        #region Properties
        /// <summary>
        /// Plain properties: each setter hands the new value to RaisePropertyChanged, which stores
        /// it and notifies listeners only when it differs from the current value.
        /// </summary>
        public int AnchorFamilyId{ get => _anchorFamilyId; set => RaisePropertyChanged(value, ref _anchorFamilyId); }
        public string AnchorFamilyName { get => _anchorFamilyName; set => RaisePropertyChanged(value, ref _anchorFamilyName); }
        public int InsertFamilyId { get => _insertFamilyId; set => RaisePropertyChanged(value, ref _insertFamilyId); }
        public string InsertFamilyName { get => _insertFamilyName; set => RaisePropertyChanged(value, ref _insertFamilyName); }
        public string ProductMaterial
        {
            get => _productMaterial;
            set
            {
                RaisePropertyChanged(value, ref _productMaterial);
                if (!string.IsNullOrWhiteSpace(value))
                {
                    var get = value.Split(' ');
                }
            }
        }
        public string ProductMaterialFilter { get => _productMaterialFilter; set => RaisePropertyChanged(value, ref _productMaterialFilter); }
        public string DisplayNominalDiameter { get => _displayNominalDiameter; set => RaisePropertyChanged(value, ref _displayNominalDiameter); }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double NominalDiameter { get => _nominalDiameter; set => RaisePropertyChanged(value, ref _nominalDiameter); }
        /// <summary>
        /// OriginalDiameter is the numeric diameter key passed to the adhesive and cast-in-place
        /// queries and written into the adhesive file name; the CEN queries and the masonry
        /// grouting filter use DisplayNominalDiameter instead.
        /// </summary>
        public double OriginalDiameter { get => _originalDiameter; set => RaisePropertyChanged(value, ref _originalDiameter); }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double DrillHoleSize { get => _drillHoleSize; set => RaisePropertyChanged(value, ref _drillHoleSize); }
        /// <summary>
        /// A change here raises PropertyChanged for AnchorID, including when the value arrives from
        /// SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors; setting the same ID again
        /// raises nothing.
        /// </summary>
        public int AnchorID
        {
            get => _anchorID;
            set
            {
                if (value != _anchorID)
                {
                    RaisePropertyChanged(value, ref _anchorID);
                }
            }
        }
        [Quantity(QuantityAttribute.QuantityType.MaterialMaximumFactoredStrength, -1)]
        public double MaterialYield { get => _materialYield; set => RaisePropertyChanged(value, ref _materialYield); }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public int LengthMax { get => _lengthMax; set => RaisePropertyChanged(value, ref _lengthMax); }
        /// <summary>
        /// Replacing the list swaps the whole collection reference; the selected adhesive entry is
        /// left untouched and is not checked against the new list, so it may point at an item from
        /// an earlier list.
        /// </summary>
        public ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> InsertSizeAdditionalPropertiesForAdhesiveAnchors
        {
            get => _insertSizeAdditionalPropertiesForAdhesiveAnchors;
            set
            {
                if (value != _insertSizeAdditionalPropertiesForAdhesiveAnchors)
                {
                    _insertSizeAdditionalPropertiesForAdhesiveAnchors = value;
                }
                RaisePropertyChanged(value, ref _insertSizeAdditionalPropertiesForAdhesiveAnchors);
            }
        }
        /// <summary>
        /// Choosing an adhesive-anchor entry also pushes its AnchorID onto this InsertSize, so
        /// after a selection AnchorID matches the chosen row; clearing the selection to null leaves
        /// AnchorID at its last value.
        /// </summary>
        public InsertSizeAdditionalPropertiesForAdhesiveAnchors SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
        {
            get => _selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors;
            set
            {
                if (value != _selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors)
                {
                    _selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors = value;
                }
                // By this point the field always holds the incoming value, so re-setting the same
                // entry still copies its AnchorID again, and a null selection skips the copy.
                if (_selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors != null)
                {
                    // Goes through the AnchorID setter, so a changed ID raises its own
                    // PropertyChanged before this property's notification step runs.
                    AnchorID = _selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AnchorID;
                }
                RaisePropertyChanged(value, ref _selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors);
            }
        }
        /// <summary>
        /// Assigning a new cast-in-place list replaces the reference; unlike the adhesive pair,
        /// nothing else on the object reacts to it.
        /// </summary>
        public ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt> InsertSizeAdditionalPropertiesForCastInPlaceBolts
        {
            get => _insertSizeAdditionalPropertiesForCastInPlaceBolts;
            set { _insertSizeAdditionalPropertiesForCastInPlaceBolts = value; RaisePropertyChanged(value, ref _insertSizeAdditionalPropertiesForCastInPlaceBolts); }
        }
        /// <summary>
        /// Selecting a cast-in-place bolt entry doesn't update AnchorID or any other member; only
        /// this property's value changes.
        /// </summary>
        public InsertSizeAdditionalPropertiesForCastInPlaceBolt SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt
        {
            get => _selectedInsertSizeAdditionalPropertiesForCastInPlaceBolt;
            set { _selectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = value; RaisePropertyChanged(value, ref _selectedInsertSizeAdditionalPropertiesForCastInPlaceBolt); }
        }
        /// <summary>
        /// The nut and washer properties below all share one setter shape: store the value when it
        /// differs, then call the change helper with the property name.
        /// </summary>
        public int NutGeometryID
        {
            get { return _nutGeometryID; }
            set
            {
                if (value != _nutGeometryID)
                {
                    _nutGeometryID = value;
                }
                RaisePropertyChanged(value, ref _nutGeometryID);
            }
        }
        public int NutFamilyID
        {
            get { return _nutFamilyID; }
            set
            {
                if (value != _nutFamilyID)
                {
                    _nutFamilyID = value;
                }
                RaisePropertyChanged(value, ref _nutFamilyID);
            }
        }
        /// <summary>
        /// Width across flats, width across corners and nut height are plain doubles with no
        /// quantity tag, so they carry no unit metadata on this class.
        /// </summary>
        public double WidthAcrossFlats
        {
            get { return _widthAcrossFlats; }
            set
            {
                if (value != _widthAcrossFlats)
                {
                    _widthAcrossFlats = value;
                }
                RaisePropertyChanged(value, ref _widthAcrossFlats);
            }
        }
        public double WidthAcrossCorners
        {
            get { return _widthAcrossCorners; }
            set
            {
                if (value != _widthAcrossCorners)
                {
                    _widthAcrossCorners = value;
                }
                RaisePropertyChanged(value, ref _widthAcrossCorners);
            }
        }
        public double NutHeight
        {
            get { return _nutHeight; }
            set
            {
                if (value != _nutHeight)
                {
                    _nutHeight = value;
                }
                RaisePropertyChanged(value, ref _nutHeight);
            }
        }
        /// <summary>
        /// Washer IDs and dimensions follow the same pattern as the nut group and are likewise
        /// independent of the loaders in this class.
        /// </summary>
        public int WasherGeometryID
        {
            get { return _washerGeometryID; }
            set
            {
                if (value != _washerGeometryID)
                {
                    _washerGeometryID = value;
                }
                RaisePropertyChanged(value, ref _washerGeometryID);
            }
        }
        public int WasherFamilyID
        {
            get { return _washerFamilyID; }
            set
            {
                if (value != _washerFamilyID)
                {
                    _washerFamilyID = value;
                }
                RaisePropertyChanged(value, ref _washerFamilyID);
            }
        }
        public double WasherOD
        {
            get { return _washerOD; }
            set
            {
                if (value != _washerOD)
                {
                    _washerOD = value;
                }
                RaisePropertyChanged(value, ref _washerOD);
            }
        }
        public double WasherThickness
        {
            get { return _washerThickness; }
            set
            {
                if (value != _washerThickness)
                {
                    _washerThickness = value;
                }
                RaisePropertyChanged(value, ref _washerThickness);
            }
        }

        #endregion
        /// <summary>
        /// Builds adhesive-anchor property rows for one anchor size, insert size, material, family
        /// type, hole condition and drilling method. It first derives a file path from those keys
        /// and returns that file's contents with no query when it exists. Otherwise design methods
        /// other than 3 and 38 use the standard repository calls keyed by OriginalDiameter, and 3
        /// or 38 use the CEN calls keyed by DisplayNominalDiameter; ToCurrentDesignUnit and the
        /// design preset then pick the view. Only anchor group 2 queries; other groups return an
        /// empty collection.
        /// </summary>
        public static ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors(AnchorSize selectedAnchorSize
                                                                                                         , InsertSize selectedInsertSize
                                                                                                         , InsertMaterialType selectedInsertMaterialType
                                                                                                         , InsertFamilyType selectedInsertFamilyType
                                                                                                         , int selectedHoleConditionId
                                                                                                         , int selectedDrillingMethodId
                                                                                                         , int designUnit = 0
                                                                                                         , bool isGrouting = false)
        {

            // A static method can run before any InsertSize has been constructed, so the
            // repository is resolved here when the shared field is still null.
            if (_anchorRepository == null) _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            // Fixture location passed only to the masonry queries: 8 when the CMU wall's selected
            // fixture location has Value 2, otherwise 7, including when no location is selected,
            // since null compares unequal to 2. It is read before the try block, so a failure
            // reaching the wall object leaves this method uncaught.
            int fixtureLocation = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedFixtureLocation?.Value == 2 ? 8 : 7;
            // Starts empty, and every return in the method hands back this variable, so callers
            // get an empty collection whenever nothing is loaded.
            ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> observableCollection = new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
            try
            {
                // A designUnit of 0, the default, is replaced by
                // Globals.Default.CurrentDesignUnit; any other passed value is kept as is.
                designUnit = designUnit == 0 ? Globals.Default.CurrentDesignUnit : designUnit;
                DataSet dsInsertSizes = new DataSet();
                string AnchorOutputXMLPath = string.Empty;
                // When ToCurrentDesignUnit differs from TempCurrentDesignUnit the file name uses
                // ToCurrentDesignUnit; otherwise it uses CurrentDesignUnit and is built only when
                // selectedInsertFamilyType is set. If neither applies the path stays empty,
                // File.Exists returns false for it, and the query branch runs.
                if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                {
                    // Joins the selection keys with underscores, ending with the unit and the
                    // design method value written twice. Example: insert family 5, anchor family
                    // 12, group 2, type 4, diameter 0.5, hole 1, drilling 1, family type 5,
                    // organization 1, specification 3, coating 0, steel 7, unit 2, method 10 gives
                    // InsertMaterial_5_12_2_4_0.5_1_1_5_1_3_0_7_2_10_10.xml. The double is
                    // formatted with the current culture, so a comma-decimal culture writes 0,5
                    // and names a different file.
                    AnchorOutputXMLPath = Path.Combine(Utilities.GetApplicationFolder(), "TestData", "Anchors", "InsertMaterial_" + selectedInsertMaterialType.InsertFamilyId
                                                                                                                 + "_" + selectedInsertMaterialType.AnchorFamilyId
                                                                                                                 + "_" + selectedAnchorSize.AnchorGroupId
                                                                                                                 + "_" + selectedAnchorSize.AnchorTypeID
                                                                                                                 + "_" + selectedInsertSize.OriginalDiameter
                                                                                                                 + "_" + selectedHoleConditionId
                                                                                                                 + "_" + selectedDrillingMethodId
                                                                                                                 + "_" + selectedInsertFamilyType.InsertFamilyId
                                                                                                                 + "_" + selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                                 + "_" + selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                                 + "_" + selectedInsertMaterialType.CoatingID
                                                                                                                 + "_" + selectedInsertMaterialType.MaterialSteelID
                                                                                                                 + "_" + Globals.Default.ToCurrentDesignUnit
                                                                                                                 + "_" + Globals.Default.SelectedDesignMethod.Value
                                                                                                                 + "_" + Globals.Default.SelectedDesignMethod.Value
                                                                                                                 + ".xml");
                }
                else if (selectedInsertFamilyType is not null)
                {
                    // Same name layout as the branch above, with CurrentDesignUnit in the unit
                    // slot instead of ToCurrentDesignUnit.
                    AnchorOutputXMLPath = Path.Combine(Utilities.GetApplicationFolder(), "TestData", "Anchors", "InsertMaterial_" + selectedInsertMaterialType.InsertFamilyId
                                                                                                                 + "_" + selectedInsertMaterialType.AnchorFamilyId
                                                                                                                 + "_" + selectedAnchorSize.AnchorGroupId
                                                                                                                 + "_" + selectedAnchorSize.AnchorTypeID
                                                                                                                 + "_" + selectedInsertSize.OriginalDiameter
                                                                                                                 + "_" + selectedHoleConditionId
                                                                                                                 + "_" + selectedDrillingMethodId
                                                                                                                 + "_" + selectedInsertFamilyType.InsertFamilyId
                                                                                                                 + "_" + selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                                 + "_" + selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                                 + "_" + selectedInsertMaterialType.CoatingID
                                                                                                                 + "_" + selectedInsertMaterialType.MaterialSteelID
                                                                                                                 + "_" + Globals.Default.CurrentDesignUnit
                                                                                                                 + "_" + Globals.Default.SelectedDesignMethod.Value
                                                                                                                 + "_" + Globals.Default.SelectedDesignMethod.Value
                                                                                                                 + ".xml");
                }

                // An existing file short-circuits every query and all HefMin trimming below; the
                // list stored in it is returned as read.
                if (!File.Exists(AnchorOutputXMLPath))
                {
                    // Design methods other than 3 and 38 take the standard repository calls keyed
                    // by OriginalDiameter; methods 3 and 38 go to the CEN calls in the else branch
                    // further down.
                    if (Globals.Default.SelectedDesignMethod.Value != 3 && Globals.Default.SelectedDesignMethod.Value != 38)
                    {
                        // Units differ: only anchor group 2 loads anything here; any other group
                        // falls through to the final return with the empty collection.
                        if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                        {
                            if (selectedAnchorSize.AnchorGroupId == 2)
                            {
                                if (Globals.Default.SelectedDesignMethod.Value != 3 && Globals.Default.SelectedDesignMethod.Value != 38)
                                {
                                    // ToCurrentDesignUnit 2 and any other value select different
                                    // view types and, under the CalifFortyEight preset, different
                                    // HefMin values used for trimming.
                                    if (Globals.Default.ToCurrentDesignUnit == 2)
                                    {
                                        // The CalifFortyEight preset uses the masonry query, the
                                        // only call in this method that takes fixtureLocation;
                                        // other presets use the plain adhesive query with a DMN
                                        // view.
                                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CalifFortyEight)
                                        {
                                            // Arguments follow the same order as the keys in the
                                            // file name, with fixtureLocation placed between the
                                            // unit and the design method.
                                            var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                        , selectedInsertMaterialType.AnchorFamilyId
                                                                                                        , selectedAnchorSize.AnchorGroupId
                                                                                                        , selectedAnchorSize.AnchorTypeID
                                                                                                        , selectedInsertSize.OriginalDiameter
                                                                                                        , selectedHoleConditionId
                                                                                                        , selectedDrillingMethodId
                                                                                                        , selectedInsertFamilyType.InsertFamilyId
                                                                                                        , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                        , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                        , selectedInsertMaterialType.CoatingID
                                                                                                        , selectedInsertMaterialType.MaterialSteelID
                                                                                                        , Globals.Default.ToCurrentDesignUnit
                                                                                                        , fixtureLocation
                                                                                                        , Globals.Default.SelectedDesignMethod.Value);

                                            // A null result returns the still-empty collection at
                                            // once; each of the null checks after the other
                                            // queries in this method behaves the same way.
                                            if (data != null)
                                            {
                                                // Converts each masonry view row into an
                                                // InsertSizeAdditionalPropertiesForAdhesiveAnchors
                                                // item, replacing the empty starting collection.
                                                observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                                // Trimming to one row happens only when more than
                                                // one row came back; in this units-differ branch a
                                                // single row or an empty list is returned unchanged.
                                                if (observableCollection is not null && observableCollection.Count > 1)
                                                {
                                                    // With grouting, the first row in repository order
                                                    // is kept and the rest are dropped, whatever its
                                                    // HefMin.
                                                    if (isGrouting)
                                                    {
                                                        // The row is held in a local, the list is cleared
                                                        // and the row added back, so the same collection
                                                        // instance ends up holding just that one row.
                                                        InsertSizeAdditionalPropertiesForAdhesiveAnchors custom = observableCollection[0];
                                                        observableCollection.Clear();
                                                        observableCollection.Add(custom);
                                                    }
                                                    else
                                                    {
                                                        // Without grouting, only rows whose HefMin equals
                                                        // 50.8 exactly survive, and the first of them is
                                                        // kept. Example: rows with HefMin 50.8, 76.2 and
                                                        // 101.6 leave the 50.8 row. If no row matches, the
                                                        // filtered list is empty, indexing it throws, the
                                                        // catch logs the exception and the method returns
                                                        // that empty filtered list.
                                                        observableCollection = observableCollection.Where(v => v.HefMin == 50.8).ToObservableCollection();
                                                        InsertSizeAdditionalPropertiesForAdhesiveAnchors custom = observableCollection[0];
                                                        observableCollection.Clear();
                                                        observableCollection.Add(custom);
                                                    }
                                                }
                                            }
                                            else return observableCollection;
                                        }
                                        else
                                        {
                                            // Other presets with ToCurrentDesignUnit 2 read the
                                            // DMN unit view and return all its rows, with no
                                            // grouting or HefMin trimming.
                                            var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNUnitView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.OriginalDiameter
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                            if (data != null)
                                            {
                                                observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNUnitView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                            }
                                            else return observableCollection;
                                        }

                                    }
                                    else
                                    {
                                        // Same split as the unit-2 branch above, except that the
                                        // masonry non-grouting filter looks for HefMin 2 instead
                                        // of 50.8.
                                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CalifFortyEight)
                                        {
                                            // Masonry query with the same arguments as in the
                                            // unit-2 branch; only the later HefMin value differs.
                                            var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                        , selectedInsertMaterialType.AnchorFamilyId
                                                                                                        , selectedAnchorSize.AnchorGroupId
                                                                                                        , selectedAnchorSize.AnchorTypeID
                                                                                                        , selectedInsertSize.OriginalDiameter
                                                                                                        , selectedHoleConditionId
                                                                                                        , selectedDrillingMethodId
                                                                                                        , selectedInsertFamilyType.InsertFamilyId
                                                                                                        , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                        , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                        , selectedInsertMaterialType.CoatingID
                                                                                                        , selectedInsertMaterialType.MaterialSteelID
                                                                                                        , Globals.Default.ToCurrentDesignUnit
                                                                                                        , fixtureLocation
                                                                                                        , Globals.Default.SelectedDesignMethod.Value);

                                            if (data != null)
                                            {
                                                observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                                if (observableCollection is not null && observableCollection.Count > 1)
                                                {
                                                    if (isGrouting)
                                                    {
                                                        InsertSizeAdditionalPropertiesForAdhesiveAnchors custom = observableCollection[0];
                                                        observableCollection.Clear();
                                                        observableCollection.Add(custom);
                                                    }
                                                    else
                                                    {
                                                        // Exact match on HefMin 2; when no row has it,
                                                        // indexing the empty result throws and the catch
                                                        // returns the empty filtered list.
                                                        observableCollection = observableCollection.Where(v => v.HefMin == 2).ToObservableCollection();
                                                        InsertSizeAdditionalPropertiesForAdhesiveAnchors custom = observableCollection[0];
                                                        observableCollection.Clear();
                                                        observableCollection.Add(custom);
                                                    }
                                                }
                                            }
                                            else return observableCollection;
                                        }
                                        else
                                        {
                                            // Other presets with a unit other than 2 read the
                                            // plain DMN view, returned untrimmed.
                                            var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.OriginalDiameter
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                            if (data != null)
                                            {
                                                observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                            }
                                            else return observableCollection;
                                        }

                                    }
                                }
                                else
                                {
                                    // ToCurrentDesignUnit 2 reads the Unit view and any other
                                    // value the plain view; both lists are returned untrimmed.
                                    if (Globals.Default.ToCurrentDesignUnit == 2)
                                    {
                                        var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsUnitView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.OriginalDiameter
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                        if (data != null)
                                        {
                                            observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsUnitView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                        }
                                        else return observableCollection;
                                    }
                                    else
                                    {
                                        var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.OriginalDiameter
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                        if (data != null)
                                        {
                                            observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                        }
                                        else return observableCollection;
                                    }
                                }
                            }
                        }
                        else if (selectedInsertFamilyType is not null)
                        {
                            // Same-units branch, entered only when selectedInsertFamilyType is
                            // set; it loads only for anchor group 2 and mirrors the units-differ
                            // layout, adding handling when zero or one masonry row comes back.
                            if (selectedAnchorSize.AnchorGroupId == 2 )
                            {
                                if (Globals.Default.SelectedDesignMethod.Value != 3 && Globals.Default.SelectedDesignMethod.Value != 38)
                                {
                                    if (Globals.Default.ToCurrentDesignUnit == 2)
                                    {
                                        // Masonry preset with unit 2: the non-grouting filter
                                        // value here is 50.8 in every row-count case.
                                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CalifFortyEight)
                                        {
                                            // Same masonry query and argument order as in the
                                            // units-differ branch, including fixtureLocation.
                                            var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                        , selectedInsertMaterialType.AnchorFamilyId
                                                                                                        , selectedAnchorSize.AnchorGroupId
                                                                                                        , selectedAnchorSize.AnchorTypeID
                                                                                                        , selectedInsertSize.OriginalDiameter
                                                                                                        , selectedHoleConditionId
                                                                                                        , selectedDrillingMethodId
                                                                                                        , selectedInsertFamilyType.InsertFamilyId
                                                                                                        , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                        , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                        , selectedInsertMaterialType.CoatingID
                                                                                                        , selectedInsertMaterialType.MaterialSteelID
                                                                                                        , Globals.Default.ToCurrentDesignUnit
                                                                                                        , fixtureLocation
                                                                                                        , Globals.Default.SelectedDesignMethod.Value);

                                            if (data != null)
                                            {
                                                observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                                // More than one row: grouting keeps the first row,
                                                // otherwise the first row with HefMin 50.8 is kept,
                                                // exactly as in the units-differ branch.
                                                if (observableCollection is not null && observableCollection.Count > 1)
                                                {
                                                    if (isGrouting)
                                                    {
                                                        InsertSizeAdditionalPropertiesForAdhesiveAnchors custom = observableCollection[0];
                                                        observableCollection.Clear();
                                                        observableCollection.Add(custom);
                                                    }
                                                    else
                                                    {
                                                        observableCollection = observableCollection.Where(v => v.HefMin == 50.8).ToObservableCollection();
                                                        InsertSizeAdditionalPropertiesForAdhesiveAnchors custom = observableCollection[0];
                                                        observableCollection.Clear();
                                                        observableCollection.Add(custom);
                                                    }
                                                }
                                                else
                                                {
                                                    // Zero or one row: without grouting the list is
                                                    // still cut to rows with HefMin 50.8, so a lone row
                                                    // with another HefMin leaves an empty list; with
                                                    // grouting the list is returned as it came.
                                                    if (!isGrouting)
                                                    {
                                                        observableCollection = observableCollection.Where(v => v.HefMin == 50.8).ToObservableCollection();
                                                        // The count check keeps an empty filter result from
                                                        // throwing here, so an empty list is returned
                                                        // without passing through the catch.
                                                        if (observableCollection.Count > 0)
                                                        {
                                                            InsertSizeAdditionalPropertiesForAdhesiveAnchors custom = observableCollection[0];
                                                            observableCollection.Clear();
                                                            observableCollection.Add(custom);
                                                        }
                                                    }
                                                }
                                            }
                                            else return observableCollection;
                                        }
                                        else
                                        {
                                            // Other presets with unit 2 read the DMN unit view and
                                            // return it untrimmed, as in the units-differ branch.
                                            var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNUnitView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.OriginalDiameter
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                            if (data != null)
                                            {
                                                observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNUnitView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                            }
                                            else return observableCollection;
                                        }

                                    }
                                    else
                                    {
                                        // Masonry preset with a unit other than 2: here the HefMin
                                        // value depends on ToCurrentDesignUnit, and grouting with
                                        // zero or one row takes a filter of its own.
                                        if (Globals.Default.SelectedDesignPreset == DesignPresets.CalifFortyEight)
                                        {
                                            // Same masonry query and arguments as the unit-2 call
                                            // above; the differences lie only in the trimming that
                                            // follows.
                                            var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                        , selectedInsertMaterialType.AnchorFamilyId
                                                                                                        , selectedAnchorSize.AnchorGroupId
                                                                                                        , selectedAnchorSize.AnchorTypeID
                                                                                                        , selectedInsertSize.OriginalDiameter
                                                                                                        , selectedHoleConditionId
                                                                                                        , selectedDrillingMethodId
                                                                                                        , selectedInsertFamilyType.InsertFamilyId
                                                                                                        , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                        , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                        , selectedInsertMaterialType.CoatingID
                                                                                                        , selectedInsertMaterialType.MaterialSteelID
                                                                                                        , Globals.Default.ToCurrentDesignUnit
                                                                                                        , fixtureLocation
                                                                                                        , Globals.Default.SelectedDesignMethod.Value);

                                            if (data != null)
                                            {
                                                observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForMasonryAdhesiveAnchorsView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                                // More than one row: grouting keeps the first row;
                                                // otherwise the unit-dependent HefMin filter below
                                                // runs and its first match is kept.
                                                if (observableCollection is not null && observableCollection.Count > 1)
                                                {
                                                    if (isGrouting)
                                                    {
                                                        InsertSizeAdditionalPropertiesForAdhesiveAnchors custom = observableCollection[0];
                                                        observableCollection.Clear();
                                                        observableCollection.Add(custom);
                                                    }
                                                    else
                                                    {
                                                        // ToCurrentDesignUnit 1 filters on HefMin 2, any
                                                        // other value reaching this branch on 50.8. Example:
                                                        // unit 1 with rows HefMin 2 and 3 keeps the HefMin 2
                                                        // row.
                                                        if (Globals.Default.ToCurrentDesignUnit == 1)
                                                        {
                                                            observableCollection = observableCollection.Where(v => v.HefMin == 2).ToObservableCollection();
                                                        }
                                                        else
                                                        {
                                                            observableCollection = observableCollection.Where(v => v.HefMin == 50.8).ToObservableCollection();
                                                        }
                                                        // Indexing here has no count check, so an empty
                                                        // filter result throws, is logged, and the empty
                                                        // list is returned.
                                                        InsertSizeAdditionalPropertiesForAdhesiveAnchors custom = observableCollection[0];
                                                        observableCollection.Clear();
                                                        observableCollection.Add(custom);
                                                    }
                                                }
                                                else
                                                {
                                                    // Zero or one row without grouting: the same
                                                    // unit-dependent filter is applied, then its first
                                                    // match is kept if there is one.
                                                    if (!isGrouting)
                                                    {
                                                        if (Globals.Default.ToCurrentDesignUnit == 1)
                                                        {
                                                            observableCollection = observableCollection.Where(v => v.HefMin == 2).ToObservableCollection();
                                                        }
                                                        else
                                                        {
                                                            observableCollection = observableCollection.Where(v => v.HefMin == 50.8).ToObservableCollection();
                                                        }
                                                        if (observableCollection.Count > 0)
                                                        {
                                                            InsertSizeAdditionalPropertiesForAdhesiveAnchors custom = observableCollection[0];
                                                            observableCollection.Clear();
                                                            observableCollection.Add(custom);
                                                        }

                                                    }
                                                    else
                                                    {
                                                        // Zero or one row with grouting: the opposite filter
                                                        // drops rows at that HefMin (2 for unit 1, 50.8
                                                        // otherwise) and keeps the first remaining row.
                                                        // Example: unit 1 and a single row with HefMin 2
                                                        // leaves an empty list.
                                                        if (isGrouting)
                                                        {
                                                            if (Globals.Default.ToCurrentDesignUnit == 1)
                                                            {
                                                                observableCollection = observableCollection.Where(v => v.HefMin != 2).ToObservableCollection();
                                                            }
                                                            else
                                                            {
                                                                observableCollection = observableCollection.Where(v => v.HefMin != 50.8).ToObservableCollection();
                                                            }
                                                            // Guarded, so when every row is removed by the
                                                            // grouting filter the empty list is returned without
                                                            // an exception.
                                                            if (observableCollection.Count > 0)
                                                            {
                                                                InsertSizeAdditionalPropertiesForAdhesiveAnchors custom = observableCollection[0];
                                                                observableCollection.Clear();
                                                                observableCollection.Add(custom);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else return observableCollection;
                                        }
                                        else
                                        {
                                            // Other presets with a unit other than 2 read the DMN
                                            // view and return it untrimmed.
                                            var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.OriginalDiameter
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                            if (data != null)
                                            {
                                                observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsDMNView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                            }
                                            else return observableCollection;
                                        }

                                    }
                                }
                                else
                                {

                                    // ToCurrentDesignUnit 2 reads the Unit view and other values
                                    // the plain view; neither list is trimmed.
                                    if (Globals.Default.ToCurrentDesignUnit == 2)
                                    {
                                        var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsUnitView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.OriginalDiameter
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                        if (data != null)
                                        {
                                            observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsUnitView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                        }
                                        else return observableCollection;
                                    }
                                    else
                                    {
                                        var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.OriginalDiameter
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                        if (data != null)
                                        {
                                            observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                        }
                                        else return observableCollection;
                                    }

                                }

                            }
                        }
                    }
                    else
                    {
                        // Design methods 3 and 38: CEN queries keyed by the DisplayNominalDiameter
                        // text rather than OriginalDiameter; no fixture location, preset, grouting
                        // flag or HefMin trimming applies here.
                        if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                        {
                            // Units differ: as in the standard branch, only anchor group 2 loads;
                            // other groups return the empty collection.
                            if (selectedAnchorSize.AnchorGroupId == 2)
                            {
                                if (Globals.Default.SelectedDesignMethod.Value != 3 && Globals.Default.SelectedDesignMethod.Value != 38)
                                {
                                    // The inner design-method test picks between DMN and plain CEN
                                    // views, and ToCurrentDesignUnit 2 then picks the unit variant
                                    // of either.
                                    if (Globals.Default.ToCurrentDesignUnit == 2)
                                    {
                                        // DisplayNominalDiameter is already a string, so ToString
                                        // hands back the same text; a null DisplayNominalDiameter
                                        // makes this call throw, which the catch logs before the
                                        // empty collection is returned.
                                        var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNUnitView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.DisplayNominalDiameter.ToString()
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                        // Rows from the CEN views are converted into the same
                                        // adhesive property type as the standard views, so callers
                                        // see one item type whichever query ran.
                                        if (data != null)
                                        {
                                            observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNUnitView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                        }
                                        else return observableCollection;
                                    }
                                    else
                                    {
                                        var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.DisplayNominalDiameter.ToString()
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                        if (data != null)
                                        {
                                            observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                        }
                                        else return observableCollection;
                                    }
                                }
                                else
                                {
                                    // ToCurrentDesignUnit 2 reads the CEN unit view, any other
                                    // value the plain CEN view.
                                    if (Globals.Default.ToCurrentDesignUnit == 2)
                                    {
                                        var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENUnitView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.DisplayNominalDiameter.ToString()
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                        if (data != null)
                                        {
                                            observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENUnitView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                        }
                                        else return observableCollection;
                                    }
                                    else
                                    {
                                        var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.AnchorFamilyId
                                                                                                , selectedAnchorSize.AnchorGroupId
                                                                                                , selectedAnchorSize.AnchorTypeID
                                                                                                , selectedInsertSize.DisplayNominalDiameter.ToString()
                                                                                                , selectedHoleConditionId
                                                                                                , selectedDrillingMethodId
                                                                                                , selectedInsertFamilyType.InsertFamilyId
                                                                                                , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                , selectedInsertMaterialType.CoatingID
                                                                                                , selectedInsertMaterialType.MaterialSteelID
                                                                                                , Globals.Default.ToCurrentDesignUnit
                                                                                                , Globals.Default.SelectedDesignMethod.Value);
                                        if (data != null)
                                        {
                                            observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                        }
                                        else return observableCollection;
                                    }
                                }
                            }
                        }
                        else if (selectedAnchorSize.AnchorGroupId == 2)
                        {
                            // Same units: the same four CEN views are chosen by the same
                            // design-method and unit tests as in the units-differ branch above.
                            if (Globals.Default.SelectedDesignMethod.Value != 3 && Globals.Default.SelectedDesignMethod.Value != 38)
                            {
                                if (Globals.Default.ToCurrentDesignUnit == 2)
                                {
                                    var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNUnitView>(selectedInsertMaterialType.InsertFamilyId
                                                                                            , selectedInsertMaterialType.AnchorFamilyId
                                                                                            , selectedAnchorSize.AnchorGroupId
                                                                                            , selectedAnchorSize.AnchorTypeID
                                                                                            , selectedInsertSize.DisplayNominalDiameter.ToString()
                                                                                            , selectedHoleConditionId
                                                                                            , selectedDrillingMethodId
                                                                                            , selectedInsertFamilyType.InsertFamilyId
                                                                                            , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                            , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                            , selectedInsertMaterialType.CoatingID
                                                                                            , selectedInsertMaterialType.MaterialSteelID
                                                                                            , Globals.Default.ToCurrentDesignUnit
                                                                                            , Globals.Default.SelectedDesignMethod.Value);
                                    if (data != null)
                                    {
                                        observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNUnitView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                    }
                                    else return observableCollection;
                                }
                                else
                                {
                                    var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNView>(selectedInsertMaterialType.InsertFamilyId
                                                                                            , selectedInsertMaterialType.AnchorFamilyId
                                                                                            , selectedAnchorSize.AnchorGroupId
                                                                                            , selectedAnchorSize.AnchorTypeID
                                                                                            , selectedInsertSize.DisplayNominalDiameter.ToString()
                                                                                            , selectedHoleConditionId
                                                                                            , selectedDrillingMethodId
                                                                                            , selectedInsertFamilyType.InsertFamilyId
                                                                                            , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                            , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                            , selectedInsertMaterialType.CoatingID
                                                                                            , selectedInsertMaterialType.MaterialSteelID
                                                                                            , Globals.Default.ToCurrentDesignUnit
                                                                                            , Globals.Default.SelectedDesignMethod.Value);
                                    if (data != null)
                                    {
                                        observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENDMNView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                    }
                                    else return observableCollection;
                                }
                            }
                            else
                            {
                                if (Globals.Default.ToCurrentDesignUnit == 2)
                                {
                                    var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENUnitView>(selectedInsertMaterialType.InsertFamilyId
                                                                                            , selectedInsertMaterialType.AnchorFamilyId
                                                                                            , selectedAnchorSize.AnchorGroupId
                                                                                            , selectedAnchorSize.AnchorTypeID
                                                                                            , selectedInsertSize.DisplayNominalDiameter.ToString()
                                                                                            , selectedHoleConditionId
                                                                                            , selectedDrillingMethodId
                                                                                            , selectedInsertFamilyType.InsertFamilyId
                                                                                            , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                            , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                            , selectedInsertMaterialType.CoatingID
                                                                                            , selectedInsertMaterialType.MaterialSteelID
                                                                                            , Globals.Default.ToCurrentDesignUnit
                                                                                            , Globals.Default.SelectedDesignMethod.Value);
                                    if (data != null)
                                    {
                                        observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENUnitView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                    }
                                    else return observableCollection;
                                }
                                else
                                {
                                    var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCEN<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENView>(selectedInsertMaterialType.InsertFamilyId
                                                                                            , selectedInsertMaterialType.AnchorFamilyId
                                                                                            , selectedAnchorSize.AnchorGroupId
                                                                                            , selectedAnchorSize.AnchorTypeID
                                                                                            , selectedInsertSize.DisplayNominalDiameter.ToString()
                                                                                            , selectedHoleConditionId
                                                                                            , selectedDrillingMethodId
                                                                                            , selectedInsertFamilyType.InsertFamilyId
                                                                                            , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                            , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                            , selectedInsertMaterialType.CoatingID
                                                                                            , selectedInsertMaterialType.MaterialSteelID
                                                                                            , Globals.Default.ToCurrentDesignUnit
                                                                                            , Globals.Default.SelectedDesignMethod.Value);
                                    if (data != null)
                                    {
                                        observableCollection = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForAdhesiveAnchorsCENView, InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                                    }
                                    else return observableCollection;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // File branch: a SerializeObjectToXML repository reads the stored list through
                    // DecryptProfile.
                    Shared.Helpers.SerializeObjectToXML.Repository repository = new Shared.Helpers.SerializeObjectToXML.Repository();
                    var temp = repository.DecryptProfile<ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>>(AnchorOutputXMLPath).ToList();
                    // The list produced by DecryptProfile for the file is returned without any
                    // filtering or trimming.
                    observableCollection = repository.DecryptProfile<ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>>(AnchorOutputXMLPath);

                }

            }

            catch (Exception ex)
            {
                // Any failure in a query, conversion, trimming step or file read lands here; it is
                // logged and the method then returns whatever observableCollection held when the
                // exception occurred.
                applicationLogger.ErrorAsync("Error while loading - LoadInsertSizeAdditionalPropertiesForAdhesiveAnchors()", ex);
            }
            // Returned whether it was loaded, read from the file, trimmed, or left empty.
            return observableCollection;
        }
        /// <summary>
        /// Builds cast-in-place bolt property rows. Only anchor group 3 loads: anchor families 20,
        /// 36, 37 and 38, taken from the material type, use the CIP bolt view, family 72 uses the
        /// plain view, and every other combination returns an empty collection. Both queries pass
        /// the same keys: insert and anchor family, group and type, OriginalDiameter, family type,
        /// steel organization, specification, coating and steel.
        /// </summary>
        public static ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt> LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt(AnchorFamily selectedAnchorFamily
                                                                                                                , InsertSize selectedInsertSize
                                                                                                                , InsertMaterialType selectedInsertMaterialType
                                                                                                                , InsertFamilyType selectedInsertFamilyType)
        {
            // Resolved lazily for the same reason as in the adhesive loader: no instance may have
            // been constructed yet.
            if (_anchorRepository == null) _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt> OCInsertSizeAdditionalPropertiesForCIPB = new ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt>();
            try
            {
                // The group comes from selectedAnchorFamily while the family number comes from
                // selectedInsertMaterialType; both have to match for a query to run.
                if (selectedAnchorFamily.AnchorGroupId == 3)
                {
                    if (selectedInsertMaterialType.AnchorFamilyId == 20 || selectedInsertMaterialType.AnchorFamilyId == 36
                       || selectedInsertMaterialType.AnchorFamilyId == 37 || selectedInsertMaterialType.AnchorFamilyId == 38)
                    {
                        // No hole condition, drilling method, design unit or design method reaches
                        // this query, unlike the adhesive loader.
                        var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt<LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltCIPBoltView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                                                       , selectedInsertMaterialType.AnchorFamilyId
                                                                                                                                       , selectedAnchorFamily.AnchorGroupId
                                                                                                                                       , selectedAnchorFamily.AnchorTypeID
                                                                                                                                       , selectedInsertSize.OriginalDiameter
                                                                                                                                       , selectedInsertFamilyType.InsertFamilyId
                                                                                                                                       , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                                                       , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                                                       , selectedInsertMaterialType.CoatingID
                                                                                                                                       , selectedInsertMaterialType.MaterialSteelID);
                        if (data != null)
                        {
                            OCInsertSizeAdditionalPropertiesForCIPB = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltCIPBoltView, InsertSizeAdditionalPropertiesForCastInPlaceBolt>();
                        }
                        else return OCInsertSizeAdditionalPropertiesForCIPB;
                    }
                }
                // A separate if, not else-if; the two family sets don't overlap, so at most one
                // query runs per call.
                if (selectedAnchorFamily.AnchorGroupId == 3 && selectedInsertMaterialType.AnchorFamilyId == 72)
                {
                    var data = _anchorRepository.LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt<LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltView>(selectedInsertMaterialType.InsertFamilyId
                                                                                                                                       , selectedInsertMaterialType.AnchorFamilyId
                                                                                                                                       , selectedAnchorFamily.AnchorGroupId
                                                                                                                                       , selectedAnchorFamily.AnchorTypeID
                                                                                                                                       , selectedInsertSize.OriginalDiameter
                                                                                                                                       , selectedInsertFamilyType.InsertFamilyId
                                                                                                                                       , selectedInsertMaterialType.MaterialSteelOrganizationID
                                                                                                                                       , selectedInsertMaterialType.MaterialSteelSpecificationID
                                                                                                                                       , selectedInsertMaterialType.CoatingID
                                                                                                                                       , selectedInsertMaterialType.MaterialSteelID);
                    if (data != null)
                    {
                        // Replaces any earlier collection; rows are kept as returned, with no
                        // duplicate removal or trimming.
                        OCInsertSizeAdditionalPropertiesForCIPB = data.ToObservableCollectionFromList<LoadInsertSizeAdditionalPropertiesForCastInPlaceBoltView, InsertSizeAdditionalPropertiesForCastInPlaceBolt>();
                    }
                    else return OCInsertSizeAdditionalPropertiesForCIPB;
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the collection assigned before the failure, or the empty
                // starting one, is returned.
                applicationLogger.ErrorAsync("Error while loading - LoadInsertSizeAdditionalPropertiesForCastInPlaceBolt()", ex);
            }
            return OCInsertSizeAdditionalPropertiesForCIPB;
        }
        /// <summary>
        /// Lists insert sizes for one anchor size and drilling method under the current design
        /// method, choosing a view by anchor group: 1 mechanical, 2 adhesive split by design
        /// method, 3 cast-in-place split by anchor family. Every branch keeps only the first row
        /// per AnchorID, and groups outside 1 to 3 return an empty collection.
        /// </summary>
        public static ObservableCollection<InsertSize> LoadAllInsertInsertSizesForCBP(int insertFamilyID, int anchorFamilyId, AnchorSize selectedAnchorSize, int SelectedDrillingMethod)
        {
            if (_anchorRepository == null) _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            ObservableCollection<InsertSize> observableCollection = new ObservableCollection<InsertSize>();
            try
            {
                // Group and family tests read selectedAnchorSize, while the query itself is given
                // the separate anchorFamilyId argument rather than
                // selectedAnchorSize.AnchorFamilyID.
                if (selectedAnchorSize.AnchorGroupId == 1)
                {
                    // Every query in this method passes the same seven arguments, including
                    // AnchorDisplaySize and the current design method value; only the view type
                    // changes.
                    var data = _anchorRepository.LoadAllInsertSizesForCBP<LoadAllInsertSizesForCBPMechanicalView>(insertFamilyID, anchorFamilyId, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, SelectedDrillingMethod, Globals.Default.SelectedDesignMethod.Value);
                    if (data != null)
                    {
                        observableCollection = data.ToObservableCollectionFromList<LoadAllInsertSizesForCBPMechanicalView, InsertSize>();
                        // GroupBy keeps groups in order of first appearance and First takes the
                        // earliest row, so duplicates collapse to the first one returned. Example:
                        // rows with AnchorID 7, 7 and 9 become the first 7 row followed by the 9
                        // row.
                        observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                    }
                    else return observableCollection;
                }

                else if (selectedAnchorSize.AnchorGroupId == 2)
                {
                    // Design methods other than 3 and 38 use the DesignMethodNot view; 3 and 38
                    // use the adhesive view.
                    if (Globals.Default.SelectedDesignMethod.Value != 3 && Globals.Default.SelectedDesignMethod.Value != 38)
                    {
                        var data = _anchorRepository.LoadAllInsertSizesForCBP<LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView>(insertFamilyID, anchorFamilyId, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, SelectedDrillingMethod, Globals.Default.SelectedDesignMethod.Value);
                        if (data != null)
                        {
                            observableCollection = data.ToObservableCollectionFromList<LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView, InsertSize>();
                            observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                        }
                        else return observableCollection;
                    }
                    else
                    {
                        var data = _anchorRepository.LoadAllInsertSizesForCBP<LoadAllInsertSizesForCBPAdhesiveView>(insertFamilyID, anchorFamilyId, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, SelectedDrillingMethod, Globals.Default.SelectedDesignMethod.Value);
                        if (data != null)
                        {
                            observableCollection = data.ToObservableCollectionFromList<LoadAllInsertSizesForCBPAdhesiveView, InsertSize>();
                            observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                        }
                        else return observableCollection;
                    }
                }
                else if (selectedAnchorSize.AnchorGroupId == 3)
                {
                    // Families 20, 36, 37 and 38 use the cast-in-place bolts view, 72 its own
                    // view, and any other group-3 family the general cast-in-place view.
                    if (selectedAnchorSize.AnchorFamilyID == 20 || selectedAnchorSize.AnchorFamilyID == 36
                       || selectedAnchorSize.AnchorFamilyID == 37 || selectedAnchorSize.AnchorFamilyID == 38)
                    {
                        var data = _anchorRepository.LoadAllInsertSizesForCBP<LoadAllInsertSizesForCBPCastInPlaceBoltsView>(insertFamilyID, anchorFamilyId, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, SelectedDrillingMethod, Globals.Default.SelectedDesignMethod.Value);
                        if (data != null)
                        {
                            observableCollection = data.ToObservableCollectionFromList<LoadAllInsertSizesForCBPCastInPlaceBoltsView, InsertSize>();
                            observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                        }
                        else return observableCollection;
                    }
                    else if (selectedAnchorSize.AnchorGroupId == 3 && selectedAnchorSize.AnchorFamilyID == 72)
                    {
                        var data = _anchorRepository.LoadAllInsertSizesForCBP<LoadAllInsertSizesForCBPCastInPlaceAnchorFamilyIdView>(insertFamilyID, anchorFamilyId, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, SelectedDrillingMethod, Globals.Default.SelectedDesignMethod.Value);
                        if (data != null)
                        {
                            observableCollection = data.ToObservableCollectionFromList<LoadAllInsertSizesForCBPCastInPlaceAnchorFamilyIdView, InsertSize>();
                            observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                        }
                        else return observableCollection;
                    }
                    else if (selectedAnchorSize.AnchorGroupId == 3)
                    {
                        var data = _anchorRepository.LoadAllInsertSizesForCBP<LoadAllInsertSizesForCBPCastInPlaceView>(insertFamilyID, anchorFamilyId, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, SelectedDrillingMethod, Globals.Default.SelectedDesignMethod.Value);
                        if (data != null)
                        {
                            observableCollection = data.ToObservableCollectionFromList<LoadAllInsertSizesForCBPCastInPlaceView, InsertSize>();
                            observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                        }
                        else return observableCollection;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while loading - LoadAllInsertSizesForCBP()", ex);
            }
            // Empty when the group matched no branch, the query returned null, or an exception was
            // logged before any assignment.
            return observableCollection;
        }
        /// <summary>
        /// Variant that passes no drilling method or design method. Group 1 uses the mechanical
        /// view; group 3 uses a family-specific view for anchor family 14 and the general
        /// cast-in-place view for other families; group 2 and any other group return empty. Rows
        /// are reduced to the first per AnchorID, as in the other InsertSize loaders.
        /// </summary>
        public static ObservableCollection<InsertSize> LoadAllInsertInsertSizesForSODM(int insertFamilyID, int anchorFamilyId, AnchorSize selectedAnchorSize)
        {
            if (_anchorRepository == null) _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            ObservableCollection<InsertSize> observableCollection = new ObservableCollection<InsertSize>();
            try
            {
                if (selectedAnchorSize.AnchorGroupId == 1)
                {
                    var data = _anchorRepository.LoadAllInsertSizesForSODM<LoadAllInsertSizesForSODMMechanicalView>(insertFamilyID, anchorFamilyId, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize);
                    if (data != null)
                    {
                        observableCollection = data.ToObservableCollectionFromList<LoadAllInsertSizesForSODMMechanicalView, InsertSize>();
                        observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                    }
                    else return observableCollection;
                }
                else if (selectedAnchorSize.AnchorGroupId == 3)
                {
                    // Tests selectedAnchorSize.AnchorFamilyID, not the anchorFamilyId argument
                    // handed to the query.
                    if (selectedAnchorSize.AnchorFamilyID == 14)
                    {
                        var data = _anchorRepository.LoadAllInsertSizesForSODM<LoadAllInsertSizesForSODMCastInPlaceFamilyIdView>(insertFamilyID, anchorFamilyId, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize);
                        if (data != null)
                        {
                            observableCollection = data.ToObservableCollectionFromList<LoadAllInsertSizesForSODMCastInPlaceFamilyIdView, InsertSize>();
                            observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                        }
                        else return observableCollection;
                    }
                    else
                    {
                        var data = _anchorRepository.LoadAllInsertSizesForSODM<LoadAllInsertSizesForSODMCastInPlaceView>(insertFamilyID, anchorFamilyId, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize);
                        if (data != null)
                        {
                            observableCollection = data.ToObservableCollectionFromList<LoadAllInsertSizesForSODMCastInPlaceView, InsertSize>();
                            observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                        }
                        else return observableCollection;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while loading - LoadAllInsertSizesForSODM()", ex);
            }
            return observableCollection;
        }
        /// <summary>
        /// Takes plain IDs instead of an AnchorSize: group 3 with family 20, 36, 37 or 38 uses the
        /// bolt view, group 3 with family 72 its own view, and anything else returns empty. Only
        /// these three IDs reach the query.
        /// </summary>
        public static ObservableCollection<InsertSize> LoadAllInsertInsertSizesForCIPB(int insertFamilyId, int anchorFamilyID, int anchorGroupId)
        {
            if (_anchorRepository == null) _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            ObservableCollection<InsertSize> observableCollection = new ObservableCollection<InsertSize>();
            try
            {
                if (anchorGroupId == 3
                    && (anchorFamilyID == 20 || anchorFamilyID == 36
                    || anchorFamilyID == 37 || anchorFamilyID == 38))
                {
                    var data = _anchorRepository.LoadAllInsertInsertSizesForCIPB<LoadAllInsertInsertSizesForCIPBCastInPlaceBoltView>(insertFamilyId, anchorFamilyID, anchorGroupId);
                    if (data != null)
                    {
                        observableCollection = data.ToObservableCollectionFromList<LoadAllInsertInsertSizesForCIPBCastInPlaceBoltView, InsertSize>();
                        observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                    }
                    else return observableCollection;
                }
                // Independent if whose family value is outside the set above, so only one of the
                // two queries can run.
                if (anchorGroupId == 3 && anchorFamilyID == 72)
                {
                    var data = _anchorRepository.LoadAllInsertInsertSizesForCIPB<LoadAllInsertInsertSizesForCIPBCastInPlaceAnchorFamilyIdView>(insertFamilyId, anchorFamilyID, anchorGroupId);
                    if (data != null)
                    {
                        observableCollection = data.ToObservableCollectionFromList<LoadAllInsertInsertSizesForCIPBCastInPlaceAnchorFamilyIdView, InsertSize>();
                        observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                    }
                    else return observableCollection;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while loading - LoadAllInsertInsertSizesForCIPB()", ex);
            }
            return observableCollection;
        }
        /// <summary>
        /// Masonry list: loads only for adhesive group 2 under a design method other than 3 and 38,
        /// using the masonry adhesive view; every other combination returns empty.
        /// </summary>
        public static ObservableCollection<InsertSize> LoadAllInsertInsertSizesForMasonry(int insertFamilyID, int anchorFamilyId, AnchorSize selectedAnchorSize, int SelectedDrillingMethod)
        {
            if (_anchorRepository == null) _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            ObservableCollection<InsertSize> observableCollection = new ObservableCollection<InsertSize>();
            try
            {
                if (selectedAnchorSize.AnchorGroupId == 2 && Globals.Default.SelectedDesignMethod.Value != 3 && Globals.Default.SelectedDesignMethod.Value != 38)
                {
                    var data = _anchorRepository.LoadAllInsertSizesForMasonryAdhesiveView<LoadAllInsertSizesForMasonryAdhesiveView>(insertFamilyID, anchorFamilyId, selectedAnchorSize.AnchorGroupId, selectedAnchorSize.AnchorTypeID, selectedAnchorSize.AnchorDisplaySize, SelectedDrillingMethod, Globals.Default.SelectedDesignMethod.Value);
                    if (data != null)
                    {
                        observableCollection = data.ToObservableCollectionFromList<LoadAllInsertSizesForMasonryAdhesiveView, InsertSize>();
                        observableCollection = observableCollection.GroupBy(x => x.AnchorID).Select(y => y.First()).ToObservableCollection();
                        // Reads the CMU wall's grouting flag at call time inside the try, so a
                        // failure reaching the wall object is logged rather than thrown.
                        if (MasonryCMUWall.Instance._CMUWallBusinessObject.IsMasonryGrouting)
                        {
                            // Drops sizes whose DisplayNominalDiameter is exactly the text 1/4"
                            // with its trailing inch mark; string inequality is ordinal, so any
                            // other spelling of that size stays in the list.
                            observableCollection = observableCollection.Where(x => x.DisplayNominalDiameter != "1/4\"").ToObservableCollection();
                        }
                    }
                    else return observableCollection;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while loading - LoadAllInsertSizesForMasonry()", ex);
            }

            return observableCollection;
        }

        /// <summary>
        /// The field target puts NonSerialized on the event's backing delegate field, so
        /// serializing an InsertSize skips its subscribers and a deserialized copy starts with
        /// none.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared by every setter: compares with object.Equals, which copes with nulls and boxes
        /// value types, and only on a difference stores through the ref and raises PropertyChanged
        /// under the caller's name from CallerMemberName. Example: setting NominalDiameter from 0.5
        /// to 0.5 does nothing; to 0.625 stores it and raises NominalDiameter.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!Equals(value, field))
            {
                field = value;
                // The null-conditional call reads the handler once, so with no subscribers nothing
                // happens and no null check can race the invocation.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static initializer resolves the logger no later than the first use of this field, so the
        /// catch blocks in the static loaders have it without any instance being created.
        /// </summary>
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
    }
}
