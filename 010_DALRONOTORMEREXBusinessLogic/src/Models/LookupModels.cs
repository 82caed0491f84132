/*
 * Turns lookup rows from the data repositories into observable lists of serializable choice
 * models, one static getter per type. Each getter resolves its repository from the ServiceLocator
 * on every call and keeps no cache, so each call gives new objects. A null result from a
 * repository becomes an empty list. Name is localized with Globals.Default.CurrentCulture as it
 * stands at call time, so a list fetched before a culture change keeps the old names. None of the
 * getters fills Image, and ImageID is copied only for standoff types.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// A profile (or masonry attachment) choice. GetProfileTypes lists the profiles of a design
    /// method with their names in the current culture.
    /// </summary>
    [Serializable]
    public class ProfileType
    {
        /// <summary>
        /// The row id copied from the repository item, unchanged by culture, unlike Name.
        /// </summary>
        public int Value { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The row's English name, kept beside the localized Name so the item can be identified
        /// whatever the current culture.
        /// </summary>
        public string EngName { get; set; }
        public string Description { get; set; }
        public string FEAProfileName { get; set; }
        /// <summary>
        /// Left out of XML serialization, so a deserialized item has a null Image.
        /// </summary>
        [XmlIgnore]
        public byte[] Image { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; declaring the copy constructor
        /// below would otherwise remove the implicit one.
        /// </summary>
        public ProfileType()
        {
        }

        /// <summary>
        /// Copies every property of source; a null source throws a NullReferenceException.
        /// </summary>
        public ProfileType(ProfileType source)
        {
            Value = source.Value;
            Name = source.Name;
            EngName = source.EngName;
            Description = source.Description;
            FEAProfileName = source.FEAProfileName;
            // The array is assigned by reference, so the copy and the source share one byte array
            // and a change to its bytes shows in both.
            Image = source.Image;
        }

        public static ObservableCollection<ProfileType> GetProfileTypes(int selectedDesignMethod)
        {
            // Only rows of the given design method come back; a design method with no profiles
            // gives an empty list.
            var items = ServiceLocator.GetRequiredService<IGeometryRepository>().GetProfileTypes(selectedDesignMethod);
            // Image is not set here, so every item in the list starts with a null Image.
            return new ObservableCollection<ProfileType>((items ?? []).Select(item => new ProfileType
            {
                Value = item.Value,
                Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                EngName = item.EngName,
                Description = item.Description,
                FEAProfileName = item.FEAProfileName
            }));
        }
    }

    /// <summary>
    /// A base material (concrete weight class) with the strength range it allows. The list itself
    /// is read by AnchorTree.Type.GetTypes.
    /// </summary>
    [Serializable]
    public class BaseMaterialType
    {
        public int Value { get; set; }
        public string Name { get; set; }
        public int ImageID { get; set; }
        [XmlIgnore]
        public byte[] Image { get; set; }
        public double StrengthMinimum { get; set; }
        public double StrengthMaximum { get; set; }

        /// <summary>
        /// The list, including the strength range of each item, is built by
        /// AnchorTree.Type.GetTypes; this getter adds nothing to it.
        /// </summary>
        public static ObservableCollection<BaseMaterialType> GetTypes() => BusinessObjects.CBP.AnchorTree.Type.GetTypes();
    }

    /// <summary>
    /// A standoff condition of the base plate.
    /// </summary>
    [Serializable]
    public class StandoffType
    {
        /// <summary>
        /// Codes of the base a grout pad sits on; no base of this kind is offered in Lookups.db.
        /// </summary>
        public const int CONCRETE_OVER_STEEL = -1, CONCRETE_OVER_METAL_DECK = -2, CONCRETE_OVER_FILL_MASONRY = -3,
            CONCRETE_ON_MASONRY = -4, CONCRETE_ON_AND_OVER_FILL_MASONRY = -5;

        public int Value { get; set; }
        public string Name { get; set; }
        public string EngName { get; set; }
        public int ImageID { get; set; }
        [XmlIgnore]
        public byte[] Image { get; set; }

        /// <summary>
        /// Takes no design method, so every design method gets the same standoff list.
        /// </summary>
        public static ObservableCollection<StandoffType> GetStandoffTypes()
        {
            var items = ServiceLocator.GetRequiredService<IGeometryRepository>().GetStandoffTypes();
            // A row with no image id gets ImageID 0.
            return new ObservableCollection<StandoffType>((items ?? []).Select(item => new StandoffType
            {
                Value = item.Value,
                Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                EngName = item.EngName,
                ImageID = item.ImageID ?? 0
            }));
        }
    }

    /// <summary>
    /// The seismic condition that applies to tension.
    /// </summary>
    [Serializable]
    public class SeismicConditionN
    {
        public int Value { get; set; }
        public string Name { get; set; }
        public int ImageID { get; set; }
        [XmlIgnore]
        public byte[] Image { get; set; }

        public static ObservableCollection<SeismicConditionN> GetSeismicConditionsN(int selectedDesignMethod)
        {
            // Only Value and Name are set; ImageID stays 0 and Image stays null for every item.
            var items = ServiceLocator.GetRequiredService<ILoadRepository>().GetSeismicConditionsN(selectedDesignMethod);
            return new ObservableCollection<SeismicConditionN>((items ?? []).Select(item => new SeismicConditionN
            {
                Value = item.Value,
                Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture)
            }));
        }
    }

    /// <summary>
    /// The seismic condition that applies to shear.
    /// </summary>
    [Serializable]
    public class SeismicConditionV
    {
        public int Value { get; set; }
        public string Name { get; set; }
        public int ImageID { get; set; }
        [XmlIgnore]
        public byte[] Image { get; set; }

        public static ObservableCollection<SeismicConditionV> GetSeismicConditionsV(int selectedDesignMethod)
        {
            // As for the tension conditions, ImageID stays 0 and Image stays null.
            var items = ServiceLocator.GetRequiredService<ILoadRepository>().GetSeismicConditionsV(selectedDesignMethod);
            return new ObservableCollection<SeismicConditionV>((items ?? []).Select(item => new SeismicConditionV
            {
                Value = item.Value,
                Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture)
            }));
        }
    }

    /// <summary>
    /// How anchors are spaced for tension.
    /// </summary>
    [Serializable]
    public class SpacingTension
    {
        public int Value { get; set; }
        public string Name { get; set; }
        [XmlIgnore]
        public byte[] Image { get; set; }

        public static ObservableCollection<SpacingTension> GetSpacingTensions(int selectedDesignMethod)
        {
            // Only Value and Name are copied from each row.
            var items = ServiceLocator.GetRequiredService<IInstallationsRepository>().GetSpacingTension(selectedDesignMethod);
            return new ObservableCollection<SpacingTension>((items ?? []).Select(item => new SpacingTension
            {
                Value = item.Value,
                Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture)
            }));
        }
    }

    /// <summary>
    /// How anchors are spaced for shear.
    /// </summary>
    [Serializable]
    public class SpacingShear
    {
        public int Value { get; set; }
        public string Name { get; set; }
        [XmlIgnore]
        public byte[] Image { get; set; }

        /// <summary>
        /// The shear spacing choices are the reinforcement spacings of the design method, the
        /// list the tension spacing reads too.
        /// </summary>
        public static ObservableCollection<SpacingShear> GetSpacingShears(int selectedDesignMethod)
        {
            var items = ServiceLocator.GetRequiredService<IInstallationsRepository>().GetSpacingTension(selectedDesignMethod);
            return new ObservableCollection<SpacingShear>((items ?? []).Select(item => new SpacingShear
            {
                Value = item.Value,
                Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture)
            }));
        }
    }

    /// <summary>
    /// A service temperature range: short-term and long-term temperatures with their names.
    /// </summary>
    [Serializable]
    public class TemperatureRange
    {
        /// <summary>
        /// Filled from the row's Value, so this type exposes its id as ID where the other lookup
        /// types use Value.
        /// </summary>
        public int ID { get; set; }
        public string Name { get; set; }
        public string ShortTermName { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public double ShortTermValue { get; set; }
        public string LongTermName { get; set; }
        [Quantity(QuantityAttribute.QuantityType.Temperature, -1)]
        public double LongTermValue { get; set; }

        /// <summary>
        /// Values are in degrees Fahrenheit (the unit conversion reads the Quantity attribute);
        /// the names follow the current design unit.
        /// </summary>
        public static ObservableCollection<TemperatureRange> GetTemperatureRanges()
        {
            // Read once before the rows are mapped, so all rows of one call use the same unit.
            // CurrentDesignUnit 1 picks the Fahrenheit names; any other value, for example 2,
            // picks the Celsius names.
            bool isImperial = Globals.Default.CurrentDesignUnit == 1;
            var items = ServiceLocator.GetRequiredService<IInstallationsRepository>().GetTemperatureRanges();
            return new ObservableCollection<TemperatureRange>((items ?? []).Select(item => new TemperatureRange
            {
                ID = item.Value,
                Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                ShortTermName = isImperial ? item.ShortTermFName : item.ShortTermCelName,
                ShortTermValue = item.ShortTermFValue ?? 0,
                LongTermName = isImperial ? item.LongTermFName : item.LongTermCelName,
                LongTermValue = item.LongTermFValue ?? 0
            }));
        }
    }

    /// <summary>
    /// The working life an anchor is designed for.
    /// </summary>
    [Serializable]
    public class WorkingLife
    {
        public int Value { get; set; }
        public string Name { get; set; }

        public static ObservableCollection<WorkingLife> GetWorkingLife()
        {
            // Takes no design method, so the same working-life choices are listed for every
            // design.
            var items = ServiceLocator.GetRequiredService<ILoadRepository>().GetWorkingLife();
            return new ObservableCollection<WorkingLife>((items ?? []).Select(item => new WorkingLife
            {
                Value = item.Value,
                Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture)
            }));
        }

        /// <summary>
        /// Gives the localized Name, so a control that shows the item as text shows that name; an
        /// item whose Name was never set gives null.
        /// </summary>
        public override string ToString() => Name;
    }
}
