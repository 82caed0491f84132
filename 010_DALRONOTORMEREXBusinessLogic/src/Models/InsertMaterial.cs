/*
 * Models one insert material choice for post-installed rebar designs and loads the materials for a
 * chosen anchor family from the open-library repository. LoadAllInsertMaterialForPIR maps each
 * repository row into an InsertMaterial, and assigning ProductMaterial during that mapping also
 * fills ProductMaterialHeader and ProductMaterialDescription. Each item's picture comes from
 * LoadImage, which reads one fixed rebar PNG and re-encodes it as JPEG bytes. The repository lives
 * in a public static field that both the constructor and the loader set, so every instance shares
 * it.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using static DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall;
using static DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice;
using Utilities = DALRONO.TORMEREX.Shared.Utilities;
using Image = System.Drawing.Image;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class InsertMaterial : INotifyPropertyChanged
    {
        #region Properties
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        private int _familyID;
        private string _productMaterial;
        private string _productMaterialHeader;
        private string _productMaterialDescription;
        private string _anchorFamilyName;
        private string _displayNominalDiameter;
        private double _nominalDiameter;
        private double _cCMin;
        private double _drillHoleSize;
        private int _materialYield;
        private int _lengthMax;
        private byte[] _image;
        /// <summary>
        /// Public and static, so any code can replace the repository the loader uses; each
        /// constructor call overwrites it with a fresh resolution.
        /// </summary>
        public static IOpenLibraryRepository _openLibraryRepository;

        public int FamilyID
        {
            get { return _familyID; }
            set
            {
                // Like most setters here, the field is written only when the value differs, yet
                // PropertyChanged is raised on every assignment; Image is the one property that
                // notifies only on change.
                if (value != _familyID)
                {
                    _familyID = value;
                }
                RaisePropertyChanged("FamilyID");
            }
        }

        public string ProductMaterial
        {
            get { return _productMaterial; }
            set
            {
                if (value != _productMaterial)
                {
                    _productMaterial = value;
                }
                RaisePropertyChanged("ProductMaterial");

                // Header and description are rebuilt on every assignment of a non-blank value,
                // even an unchanged one; a null or whitespace value leaves both as they were.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    try
                    {
                        string[] arrInputProductMaterial = value.Split(' ');
                        ProductMaterialHeader = value;
                        // The header is the whole input, set before the tokens are read; the
                        // description is the fourth, fifth and sixth space-separated tokens, so "a
                        // b c d e f g" gives "d e f". With fewer than six tokens the indexing
                        // throws, the empty catch swallows it, and the description keeps its
                        // previous value while the header is already updated. Consecutive spaces
                        // make empty tokens that count toward the six.
                        ProductMaterialDescription = arrInputProductMaterial[3] + " " + arrInputProductMaterial[4] + " " + arrInputProductMaterial[5];
                    }
                    catch { }
                }
            }
        }

        public string ProductMaterialHeader
        {
            get { return _productMaterialHeader; }
            set
            {
                if (value != _productMaterialHeader)
                {
                    _productMaterialHeader = value;
                }
                RaisePropertyChanged("ProductMaterialHeader");
            }
        }

        public string ProductMaterialDescription
        {
            get { return _productMaterialDescription; }
            set
            {
                if (value != _productMaterialDescription)
                {
                    _productMaterialDescription = value;
                }
                RaisePropertyChanged("ProductMaterialDescription");
            }
        }

        public string AnchorFamilyName
        {
            get { return _anchorFamilyName; }
            set
            {
                if (value != _anchorFamilyName)
                {
                    _anchorFamilyName = value;
                }
                RaisePropertyChanged("AnchorFamilyName");
            }
        }

        public string DisplayNominalDiameter
        {
            get { return _displayNominalDiameter; }
            set
            {
                if (value != _displayNominalDiameter)
                {
                    _displayNominalDiameter = value;
                }
                RaisePropertyChanged("DisplayNominalDiameter");
            }
        }

        /// <summary>
        /// The Quantity attributes tag these values with the kind of physical quantity they hold;
        /// the properties themselves store plain numbers.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double NominalDiameter
        {
            get { return _nominalDiameter; }
            set
            {
                if (value != _nominalDiameter)
                {
                    _nominalDiameter = value;
                }
                RaisePropertyChanged("NominalDiameter");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double CCMin
        {
            get { return _cCMin; }
            set
            {
                if (value != _cCMin)
                {
                    _cCMin = value;
                }
                RaisePropertyChanged("CCMin");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double DrillHoleSize
        {
            get { return _drillHoleSize; }
            set
            {
                if (value != _drillHoleSize)
                {
                    _drillHoleSize = value;
                }
                RaisePropertyChanged("DrillHoleSize");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public int MaterialYield
        {
            get { return _materialYield; }
            set
            {
                if (value != _materialYield)
                {
                    _materialYield = value;
                }
                RaisePropertyChanged("MaterialYield");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public int LengthMax
        {
            get { return _lengthMax; }
            set
            {
                if (value != _lengthMax)
                {
                    _lengthMax = value;
                }
                RaisePropertyChanged("LengthMax");
            }
        }

        /// <summary>
        /// Excluded from XML serialization, so saved materials carry no picture bytes and Image is
        /// null after XML deserialization.
        /// </summary>
        [XmlIgnore]
        public byte[] Image
        {
            get { return _image; }
            set
            {
                // Reference comparison: assigning the same array does nothing and raises no event,
                // while a different array with equal bytes still counts as a change.
                if (_image != value)
                {
                    _image = value;
                    RaisePropertyChanged("Image");
                }
            }
        }

        #endregion

        public InsertMaterial()
        {
            _openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();
        }


        public static ObservableCollection<InsertMaterial> LoadAllInsertMaterialForPIR(AnchorModel selectedAnchor)
        {
            try
            {
                // Needed when no InsertMaterial has been constructed yet, because otherwise only
                // the constructor assigns the shared field.
                if (_openLibraryRepository == null)
                    _openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();

                ObservableCollection<InsertMaterial> insertMaterial = new ObservableCollection<InsertMaterial>();
                // A null selectedAnchor makes this line throw, which the catch below turns into an
                // empty collection.
                List<LoadAllInsertMaterialForPIRView> lstInsertMaterial = _openLibraryRepository.LoadAllInsertMaterialForPIR(selectedAnchor.AnchorFamilyID);
                // With a null or empty result the method still continues and returns the empty
                // collection created above, after the conversion step.
                if (lstInsertMaterial != null && lstInsertMaterial.Any())
                {
                    // Each item gets its own freshly read picture, so LoadImage opens the file
                    // once per row; setting ProductMaterial here also derives the header and
                    // description.
                    insertMaterial = new ObservableCollection<InsertMaterial>(lstInsertMaterial.Select(item => new InsertMaterial()
                    {
                        FamilyID = item.FamilyId,
                        ProductMaterial = item.ProductMaterial,
                        MaterialYield = item.MaterialYield,
                        AnchorFamilyName = item.AnchorFamilyName,
                        Image = LoadImage()
                    }));
                }
                // The list goes through the shared conversion helper; the loop after it gives any
                // item that comes out without an image the default rebar picture.
                insertMaterial = Utilities.ToObservableCollectionFromList<InsertMaterial, InsertMaterial>(insertMaterial.ToList());

                if (insertMaterial != null)
                {
                    foreach (var item in insertMaterial)
                    {
                        if (item.Image == null)
                        {
                            item.Image = LoadImage();
                        }
                    }
                }
                return insertMaterial;
            }
            catch (Exception e)
            {
                // Errors are logged and an empty collection is returned, so bindings receive an
                // empty list instead of an exception.
                applicationLogger.ErrorAsync("Error while loading - LoadAllInsertMaterialForPIR", e);
                return new ObservableCollection<InsertMaterial>();
            }
        }

        /// <summary>
        /// Builds the path from the application folder plus
        /// Images\AnchorGallery\Rebar_140x64_72.png; the PNG is saved into memory as JPEG, so the
        /// returned bytes are JPEG data, not the file's own bytes.
        /// </summary>
        public static byte[] LoadImage()
        {
            string appPath = Utilities.GetApplicationFolder();
            // Image.FromFile throws if the file is missing or not a valid image; nothing catches
            // it here, so LoadAllInsertMaterialForPIR logs it and returns an empty list.
            Image myImage = System.Drawing.Image.FromFile(appPath + "\\" + @"Images" + "\\" + "AnchorGallery" + "\\" + "Rebar_140x64_72.png");
            byte[] imageToByteArray;
            using (var memoryStream = new MemoryStream())
            {
                myImage.Save(memoryStream, ImageFormat.Jpeg);
                imageToByteArray = memoryStream.ToArray();
            }
            return imageToByteArray;
        }

        #region INotifyPropertyChanged Members
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
