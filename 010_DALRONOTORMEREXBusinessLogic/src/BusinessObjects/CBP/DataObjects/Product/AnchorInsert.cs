using System;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Product
{
    /// <summary>
    /// An Insert object containing all the properties of an Anchor insert.
    /// </summary>
    [Serializable]
    public class AnchorInsert
    {
        /// <summary>
        /// A new insert always starts with an empty Steel, so Steel can be read without a null
        /// check until a caller replaces it.
        /// </summary>
        public AnchorInsert()
        {
            Steel = new Steel();
        }

        /// <summary>
        /// Copies another insert. Steel and Head get their own copies, so later edits to those on
        /// either object do not reach the other.
        /// </summary>
        public AnchorInsert(AnchorInsert source)
        {
            // A null source is rejected here, before any field is read.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // source.Steel must not be null; the Steel copy constructor throws
            // ArgumentNullException if it is.
            Steel = new Steel(source.Steel);
            Id = source.Id;
            FamilyName = source.FamilyName;
            Type = source.Type;
            StrengthSteelN = source.StrengthSteelN;
            StrengthSteelV = source.StrengthSteelV;
            StrengthUltimateN = source.StrengthUltimateN;
            StrengthUltimateV = source.StrengthUltimateV;
            StrengthYieldN = source.StrengthYieldN;
            StrengthYieldV = source.StrengthYieldV;
            DisplaySize = source.DisplaySize;
            DiameterNominal = source.DiameterNominal;
            AreaSteel = source.AreaSteel;
            IsHeaded = source.IsHeaded;
            // Head is optional: a null Head stays null in the copy, and only a present Head is
            // duplicated.
            Head = source.Head != null ? new Head(source.Head) : null;
            IsThreaded = source.IsThreaded;
            Thread = source.Thread;
        }

        /// <summary>
        /// Anchor Insert ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Anchor Insert Family name
        /// </summary>
        public string FamilyName { get; set; }

        /// <summary>
        /// Anchor Insert Type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// A reference to the anchor steel that compose the insert.
        /// </summary>
        public Steel Steel { get; set; }

        /// <summary>
        /// Anchor Insert ultimate strength in Normal direction in MPa.
        /// </summary>
        public double StrengthUltimateN { get; set; }

        /// <summary>
        /// Anchor Insert ultimate strength in Lateral direction in MPa.
        /// </summary>
        public double StrengthUltimateV { get; set; }

        /// <summary>
        /// Anchor Insert yield strength in Normal direction in MPa.
        /// </summary>
        public double StrengthYieldN { get; set; }

        /// <summary>
        /// Anchor Insert yield strength in Lateral direction in MPa.
        /// </summary>
        public double StrengthYieldV { get; set; }

        /// <summary>
        /// Anchor Insert steel strength in Normal direction in MPa.
        /// </summary>
        public double StrengthSteelN { get; set; }

        /// <summary>
        /// Anchor Insert steel strength in Lateral direction in MPa.
        /// </summary>
        public double StrengthSteelV { get; set; }

        /// <summary>
        /// Anchor Insert size as a text string.
        /// </summary>
        public string DisplaySize { get; set; }

        /// <summary>
        /// Anchor Insert size in decimal inches.
        /// </summary>
        public double DiameterNominal { get; set; }

        /// <summary>
        /// Anchor Insert cross sectional area.
        /// </summary>
        public double AreaSteel { get; set; }

        /// <summary>
        /// Is the anchor insert headed.
        /// </summary>
        public bool IsHeaded { get; set; }

        /// <summary>
        /// A reference to the Anchor Insert head.
        /// </summary>
        public Head Head { get; set; }

        /// <summary>
        /// Is the anchor insert threaded.
        /// </summary>
        public bool IsThreaded { get; set; }

        /// <summary>
        /// A reference to the Anchor Insert thread.
        /// </summary>
        public Thread Thread { get; set; }
    }

    /// <summary>
    /// Drilling parameters for an anchor insert.
    /// </summary>
    [Serializable]
    public class Drill
    {
        /// <summary>
        /// Every field starts at its default of zero.
        /// </summary>
        public Drill()
        {
        }

        /// <summary>
        /// Copies every drilling value from source, which must not be null.
        /// </summary>
        public Drill(Drill source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            MethodId = source.MethodId;
            Size = source.Size;
            Length = source.Length;
            Depth = source.Depth;
            Diameter = source.Diameter;
        }

        /// <summary>
        /// The drilling method, as an id.
        /// </summary>
        public int MethodId { get; set; }

        /// <summary>
        /// The size of the drill that is typically used.
        /// </summary>
        public double Size { get; set; }

        /// <summary>
        /// The length of the drill.
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// The depth of the drill.
        /// </summary>
        public double Depth { get; set; }

        /// <summary>
        /// The diameter of the drill.
        /// </summary>
        public double Diameter { get; set; }
    }

    /// <summary>
    /// The properties of the head of a headed threaded insert.
    /// </summary>
    [Serializable]
    public class Head
    {
        /// <summary>
        /// Every field starts at its default: zero, and a null Type.
        /// </summary>
        public Head()
        {
        }

        /// <summary>
        /// Copies every head dimension from source, which must not be null.
        /// </summary>
        public Head(Head source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            Type = source.Type;
            FlatsAvg = source.FlatsAvg;
            FlatsMax = source.FlatsMax;
            FlatsMin = source.FlatsMin;
            CornersAvg = source.CornersAvg;
            CornersMin = source.CornersMin;
            CornersMax = source.CornersMax;
            HeightAvg = source.HeightAvg;
            HeightMin = source.HeightMin;
            HeightMax = source.HeightMax;
            AreaBearing = source.AreaBearing;
        }

        /// <summary>
        /// The type of head (e.g.) hex, round, square
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// The average head flats width in inches
        /// </summary>
        public double FlatsAvg { get; set; }

        /// <summary>
        /// The minimum head flats width in inches.
        /// </summary>
        public double FlatsMin { get; set; }

        /// <summary>
        /// The maximum head flats width in inches.
        /// </summary>
        public double FlatsMax { get; set; }

        /// <summary>
        /// The average corners size in inches
        /// </summary>
        public double CornersAvg { get; set; }

        /// <summary>
        /// The minimum corners size in inches.
        /// </summary>
        public double CornersMin { get; set; }

        /// <summary>
        /// The maximum corners size in inches.
        /// </summary>
        public double CornersMax { get; set; }

        /// <summary>
        /// The average head height in 1/16 inch decimal
        /// </summary>
        public double HeightAvg { get; set; }

        /// <summary>
        /// The minimum head height in 1/16 inch decimal
        /// </summary>
        public double HeightMin { get; set; }

        /// <summary>
        /// The maximum head height in 1/16 inch decimal.
        /// </summary>
        public double HeightMax { get; set; }

        /// <summary>
        /// The bearing area occupied by the anchor insert head in square inches.
        /// </summary>
        public double AreaBearing { get; set; }
    }

    /// <summary>
    /// The installation parameters of an anchor insert defining the direction, torque, drill and spacing required for installation.
    /// </summary>
    [Serializable]
    public class Installation
    {
        /// <summary>
        /// A new installation always starts with an empty Drill, so Drill can be read without a
        /// null check.
        /// </summary>
        public Installation()
        {
            Drill = new Drill();
        }

        /// <summary>
        /// Copies another installation and gives it its own Drill.
        /// </summary>
        public Installation(Installation source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            Direction = source.Direction;
            SettingTorque = source.SettingTorque;
            // source.Drill must not be null; the Drill copy constructor throws
            // ArgumentNullException if it is.
            Drill = new Drill(source.Drill);
            IsCloslySpaced = source.IsCloslySpaced;
        }

        /// <summary>
        /// The installation direction required
        /// </summary>
        public string Direction { get; set; }

        /// <summary>
        /// The setting torque parameter defining the minimum torque required for installation in foot-pounds.
        /// </summary>
        public double SettingTorque { get; set; }

        /// <summary>
        /// The drilling parameters for installation.
        /// </summary>
        public Drill Drill { get; set; }

        /// <summary>
        /// Can the anchor insert be installed in a location closely spaced to another installation.
        /// </summary>
        public bool IsCloslySpaced { get; set; }
    }

    /// <summary>
    /// The steel parameters of an anchor insert.
    /// </summary>
    [Serializable]
    [XmlRoot("Steel", Namespace = "DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Product")]
    public class Steel
    {
        /// <summary>
        /// Every field starts at its default: zero, false, and null strings.
        /// </summary>
        public Steel()
        {
        }

        /// <summary>
        /// Copies every steel property from source, which must not be null.
        /// </summary>
        public Steel(Steel source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            Id = source.Id;
            Category = source.Category;
            Class = source.Class;
            Type = source.Type;
            Grade = source.Grade;
            IsDuctile = source.IsDuctile;
            StrengthYield = source.StrengthYield;
            StrengthUltimate = source.StrengthUltimate;
            SpecificationId = source.SpecificationId;
        }

        /// <summary>
        /// Steel ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Steel Category
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Steel Class
        /// </summary>
        public string Class { get; set; }

        /// <summary>
        /// Steel Type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Steel Grade
        /// </summary>
        public string Grade { get; set; }

        /// <summary>
        /// Indicates if the steel material is ductile.
        /// </summary>
        public bool IsDuctile { get; set; }

        /// <summary>
        /// Yield strength in MPa.
        /// </summary>
        public double StrengthYield { get; set; }

        /// <summary>
        /// Ultimate strength in MPa.
        /// </summary>
        public double StrengthUltimate { get; set; }

        /// <summary>
        /// Reference to a steel specification.
        /// </summary>
        public int SpecificationId { get; set; }
    }

    /// <summary>
    /// An object containing all the properties of a threaded anchor insert.
    /// </summary>
    [Serializable]
    public class Thread
    {
        /// <summary>
        /// Thread Type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Thread per inches.
        /// </summary>
        public float TPI { get; set; }
    }
}
