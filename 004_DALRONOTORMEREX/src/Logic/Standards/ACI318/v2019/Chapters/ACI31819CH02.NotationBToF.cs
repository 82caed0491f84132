using DALRONO.TORMEREX.Data.Models.Evaluations;

using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    public static partial class ACI31819CH02


    {
        /// <summary>
        /// Average bearing area
        /// </summary>
        public static Variable<Length> ACI_bo
        {
            // The getter has no cached backing field, so two reads return two distinct objects.
            // Reference equality between them is always false, so compare by Notation or
            // Defintion, not by identity.
            get
            {
                // A new Variable is built on every read of this property, so each caller gets its
                // own instance. Setting Value on the returned object never changes what the next
                // read of ACI_bo returns. A computed result must be kept by the caller, not
                // written back through this property.
                return new Variable<Length>
                {
                    Notation = "bo",
                    NotationHTML = "<em>b<sub>o</sub></em>",
                    Defintion = $"ACI318.DefineACI_bo, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Embedment depth
        /// </summary>
        public static Variable<Length> ACI_bs
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "bs",
                    NotationHTML = "<em>b<sub>s</sub></em>",
                    Defintion = $"ACI318.DefineACI_bs, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Slab reinforcing bars splice length
        /// </summary>
        public static Variable<Length> ACI_bsl
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "bsl",
                    NotationHTML = "<em>b<sub>sl</sub></em>",
                    Defintion = $"ACI318.DefineACI_bsl, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Thickness of slab
        /// </summary>
        public static Variable<Length> ACI_bslab
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "bslab",
                    NotationHTML = "<em>b<sub>slab</sub></em>",
                    Defintion = $"ACI318.DefineACI_bslab, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Thickness of section
        /// </summary>
        public static Variable<Length> ACI_bt
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "bt",
                    NotationHTML = "<em>b<sub>t</sub></em>",
                    Defintion = $"ACI318.DefineACI_bt, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Shear perimeter
        /// </summary>
        public static Variable<Length> ACI_bv
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "bv",
                    NotationHTML = "<em>b<sub>v</sub></em>",
                    Defintion = $"ACI318.DefineACI_bv, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Width of section
        /// </summary>
        public static Variable<Length> ACI_bw
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "bw",
                    NotationHTML = "<em>b<sub>w</sub></em>",
                    Defintion = $"ACI318.DefineACI_bw, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Perimeter dimension for critical shear section
        /// </summary>
        public static Variable<Length> ACI_b1
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "b1",
                    NotationHTML = "<em>b<sub>1</sub></em>",
                    Defintion = $"ACI318.DefineACI_b1, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Perimeter dimension for critical shear section
        /// </summary>
        public static Variable<Length> ACI_b2
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "b2",
                    NotationHTML = "<em>b<sub>2</sub></em>",
                    Defintion = $"ACI318.DefineACI_b2, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Theoretical strength for tension breakout of cast-in-place headed anchor bolts and hooked bolts
        /// </summary>
        public static Variable<Force> ACI_Bn
        {
            get
            {
                // Forces in this class use pound-force. The unit part of the string therefore
                // reads "PoundForce", and the starting value is Force.Zero rather than
                // Length.Zero.
                return new Variable<Force>
                {
                    Notation = "Bn",
                    NotationHTML = "<em>B<sub>n</sub></em>",
                    Defintion = $"ACI318.DefineACI_Bn, {ForceUnit.PoundForce}",
                    Reference = "ACI 318-19 2.2",
                    Value = Force.Zero
                };
            }
        }
        /// <summary>
        /// Factored tensile force applied to a headed anchor bolt or a hooked bolt 
        /// </summary>
        public static Variable<Force> ACI_Bu
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Bu",
                    NotationHTML = "<em>B<sub>u</sub></em>",
                    Defintion = $"ACI318.DefineACI_Bu, {ForceUnit.PoundForce}",
                    Reference = "ACI 318-19 2.2",
                    Value = Force.Zero
                };
            }
        }
        /// <summary>
        /// Depth of concrete compression block
        /// </summary>
        public static Variable<Length> ACI_c
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "c",
                    NotationHTML = "<em>c</em>",
                    Defintion = $"ACI318.DefineACI__c, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Edge distance required to develop the basic concrete breakout strength of a post-installed anchor in uncracked concrete without supplementary reinforcement to control splitting
        /// </summary>
        public static Variable<Length> ACI_cac
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "cac",
                    NotationHTML = "<em>c<sub>ac</sub></em>",
                    Defintion = $"ACI318.DefineACI_cac, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Maximum distance from center of an anchor shaft to the edge of concrete
        /// </summary>
        public static Variable<Length> ACI_camax
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "ca,max",
                    NotationHTML = "<em>c<sub>a,max</sub></em>",
                    Defintion = $"ACI318.DefineACI_ca_max, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Minimum distance from center of an anchor shaft to the edge of concrete
        /// </summary>
        public static Variable<Length> ACI_camin
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "ca,min",
                    NotationHTML = "<em>c<sub>a,min</sub></em>",
                    Defintion = $"ACI318.DefineACI_ca_min, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Distance from the center of an anchor shaft to the edge of concrete in one direction
        /// </summary>
        public static Variable<Length> ACI_ca1
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "ca1",
                    NotationHTML = "<em>c<sub>a1</sub></em>",
                    Defintion = $"ACI318.DefineACI_ca1, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Limiting distance from the center of an anchor shaft to the edge of concrete for the evaluation of concrete breakout strength
        /// </summary>
        public static Variable<Length> ACI_ca1prime
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "c'a1",
                    NotationHTML = "<em>c'<sub>a1</sub></em>",
                    Defintion = $"ACI318.DefineACI_cPrimea1, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Distance from the center of an anchor shaft to the edge of concrete in one direction
        /// </summary>
        public static Variable<Length> ACI_ca2
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "ca2",
                    NotationHTML = "<em>c<sub>a2</sub></em>",
                    Defintion = $"ACI318.DefineACI_ca2, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Minimum distance to the edge of the concrete member in which the anchor is
        /// installed
        /// </summary>
        public static Variable<Length> ACI_cb
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "cb",
                    NotationHTML = "<em>c<sub>b</sub></em>",
                    Defintion = $"ACI318.DefineACI_cb, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Edge distance required to develop the basic concrete breakout strength of a cast-in-place anchor or post-installed anchor in expanded polystyrene in uncracked concrete without supplementary reinforcement to control splitting.
        /// </summary>
        public static Variable<Length> ACI_cc
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "cc",
                    NotationHTML = "<em>c<sub>c</sub></em>",
                    Defintion = $"ACI318.DefineACI_cc, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Distance from the center of an anchor shaft to the edge of concrete required to develop the basic pullout strength of a hooked bolt.
        /// </summary>
        public static Variable<Length> ACI_cNa
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "cNa",
                    NotationHTML = "<em>c<sub>Na</sub></em>",
                    Defintion = $"ACI318.DefineACI_cna, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Distance from the center of the reinforcing bar to the edge of the concrete cover
        /// </summary>
        public static Variable<Length> ACI_csl
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "csl",
                    NotationHTML = "<em>c<sub>sl</sub></em>",
                    Defintion = $"ACI318.DefineACI_csl, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Distance from the extreme edge of the concrete in the direction under consideration to the inside edge of throat of bolt head (or inside edge of throat of nut welded to plate or washer) of anchor under consideration, or 1/2 of the center-to-center distance between this anchor and the adjacent anchor, whichever is smaller, in.
        /// </summary>
        public static Variable<Length> ACI_ct
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "ct",
                    NotationHTML = "<em>c<sub>t</sub></em>",
                    Defintion = $"ACI318.DefineACI_ct, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Width of surface from which concrete break-out occurs around a single headed-stud or group of headed studs.
        /// </summary>
        public static Variable<Length> ACI_c1
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "c1",
                    NotationHTML = "<em>c<sub>1</sub></em>",
                    Defintion = $"ACI318.DefineACI_c1, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Length of surface from which concrete break-out occurs around a single headed-stud or group of headed studs.
        /// </summary>
        public static Variable<Length> ACI_c2
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "c2",
                    NotationHTML = "<em>c<sub>2</sub></em>",
                    Defintion = $"ACI318.DefineACI_c2, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Force in concrete compression zone
        /// </summary>
        public static Variable<Force> ACI_C
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "C",
                    NotationHTML = "<em>C</em>",
                    Defintion = $"ACI318.DefineACI_C, {ForceUnit.PoundForce}",
                    Reference = "ACI 318-19 2.2",
                    Value = Force.Zero
                };
            }
        }
        /// <summary>
        /// Cm is a plain double rather than a UnitsNet quantity. Its unit part is the literal text
        /// "Unitless" instead of an enum name, and it starts at 0.
        /// </summary>
        public static Variable<double> ACI_Cm
        {
            get
            {
                // Variable<double> takes a bare numeric Value, so no unit conversion applies to
                // this symbol.
                return new Variable<double>
                {
                    Notation = "Cm",
                    NotationHTML = "<em>C<sub>m</sub></em>",
                    Defintion = $"ACI318.DefineACI_Cm, Unitless",
                    Reference = "ACI 318-19 2.2",
                    Value = 0
                };
            }
        }
        /// <summary>
        /// Distance from extreme compression fiber to centroid of longitudinal tension steel
        /// </summary>
        public static Variable<Length> ACI_d
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "d",
                    NotationHTML = "<em>d</em>",
                    Defintion = $"ACI318.DefineACI__d, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Diameter of hoop bars
        /// </summary>
        public static Variable<Length> ACI_dprime
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "d'",
                    NotationHTML = "<em>d'</em>",
                    Defintion = $"ACI318.DefineACI_dPrime, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Anchor diameter
        /// </summary>
        public static Variable<Length> ACI_da
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "da",
                    NotationHTML = "<em>d<sub>a</sub></em>",
                    Defintion = $"ACI318.DefineACI_da, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Effective bar diameter for cutoff detailing
        /// </summary>
        public static Variable<Length> ACI_daprime
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "da'",
                    NotationHTML = "<em>d<sub>a</sub>'</em>",
                    Defintion = $"ACI318.DefineACI_daPrime, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Diamter of large aggregate
        /// </summary>
        public static Variable<Length> ACI_dagg
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "dagg",
                    NotationHTML = "<em>d<sub>agg</sub></em>",
                    Defintion = $"ACI318.DefineACI_dagg, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Nominal diameter of bar
        /// </summary>
        public static Variable<Length> ACI_db
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "db",
                    NotationHTML = "<em>d<sub>b</sub></em>",
                    Defintion = $"ACI318.DefineACI_db, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Diameter of the largest circle that may be inscribed within the spiral, in or column core dimension measured between spirals
        /// </summary>
        public static Variable<Length> ACI_dburst
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "dburst",
                    NotationHTML = "<em>d<sub>burst</sub></em>",
                    Defintion = $"ACI318.DefineACI_dburst, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Diameter of prestressing strand
        /// </summary>
        public static Variable<Length> ACI_dp
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "dp",
                    NotationHTML = "<em>d<sub>p</sub></em>",
                    Defintion = $"ACI318.DefineACI_dp, {LengthUnit.Inch}",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Minimum diameter of cast in place pile shaft (inches)
        /// </summary>
        public static Variable<Length> ACI_dpile
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "dpile",
                    NotationHTML = "<em>d<sub>pile</sub></em>",
                    Defintion = $"ACI318.DefineACI_dpile, {LengthUnit.Inch}",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Cross-sectional dimension of member measured normal to reinforcing bars
        /// </summary>
        public static Variable<Length> ACI_D
        {
            get
            {
                // Capital D and lowercase d are separate symbols with separate properties and
                // keys. Symbol text here is case-sensitive.
                return new Variable<Length>
                {
                    Notation = "D",
                    NotationHTML = "<em>D</em>",
                    Defintion = $"ACI318.DefineACI_D, {LengthUnit.Inch}",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Space between rebar bars
        /// </summary>
        public static Variable<Length> ACI_Ds
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "Ds",
                    NotationHTML = "<em>D<sub>s</sub></em>",
                    Defintion = $"..TODO.., {LengthUnit.Inch}",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Width of member used for concrete stress compression block calculations in ln check
        /// </summary>
        public static Variable<Length> ACI_Dw
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "Dw",
                    NotationHTML = "<em>D<sub>w</sub></em>",
                    Defintion = $"..TODO.., {LengthUnit.Inch}",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Eccentricity of load on anchor bolt per 3.1.2.3(g) of ACI 349.3R, in.
        /// </summary>
        public static Variable<Length> ACI_eanc
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "eanc",
                    NotationHTML = "<em>e<sub>anc</sub></em>",
                    Defintion = $"..TODO.., {LengthUnit.Inch}",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Distance from concrete surface to outside of embedded hook from anchor, in./ Facto applied to ℓdh reagoing,t he location of the bearing surface of the extended pullout strength
        /// </summary>
        public static Variable<Length> ACI_eh
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "eh",
                    NotationHTML = "<em>e<sub>h</sub></em>",
                    Defintion = $"..TODO.., {LengthUnit.Inch}",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Load eccentricity from the anchor bolt installation tolerance, in
        /// </summary>
        public static Variable<Length> ACI_eNPrime
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "e'N",
                    NotationHTML = "<em>e'<sub>N</sub></em>",
                    Defintion = $"..TODO.., {LengthUnit.Inch}",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Load eccentricity from the anchor bolt installation tolerance, in.
        /// </summary>
        public static Variable<Length> ACI_eVPrime
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "e'V",
                    NotationHTML = "<em>e'<sub>V</sub></em>",
                    Defintion = $"..TODO.., {LengthUnit.Inch}",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Column dimension measured in the direction under consideration of infilled masonry or column dimension under consideration of infilled masonry
        /// </summary>
        public static Variable<Length> ACI_E
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "E",
                    NotationHTML = "<em>E</em>",
                    Defintion = $"..TODO.., {LengthUnit.Inch}",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// Modulus of elasticity of concrete
        /// </summary>
        public static Variable<Pressure> ACI_Ec
        {
            get
            {
                // Moduli and stresses are Pressure in pounds per square inch. The unit part
                // interpolates PressureUnit.PoundForcePerSquareInch, which reads
                // "PoundForcePerSquareInch".
                return new Variable<Pressure>
                {
                    Notation = "Ec",
                    NotationHTML = "<em>E<sub>c</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Modulus of elasticity of column
        /// </summary>
        public static Variable<Pressure> ACI_Ecb
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "Ecb",
                    NotationHTML = "<em>E<sub>cb</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Modulus of elasticity of slab
        /// </summary>
        public static Variable<Pressure> ACI_Ecs
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "Ecs",
                    NotationHTML = "<em>E<sub>cs</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Stiffness ratio
        /// </summary>
        public static Variable<double> ACI_EI
        {
            get
            {
                // EI is held as a unitless double, so no stiffness unit is attached to its value.
                return new Variable<double>
                {
                    Notation = "EI",
                    NotationHTML = "<em>EI</em>",
                    Defintion = $"..TODO.., Unitless",
                    Value = 0
                };
            }
        }

        /// <summary>
        /// Effective stiffness ratio
        /// </summary>
        public static Variable<double> ACI_EIeff
        {
            get
            {
                // The parentheses are part of the notation text, "(EI)eff". Only "eff" is wrapped
                // in the sub tag.
                return new Variable<double>
                {
                    Notation = "(EI)eff",
                    NotationHTML = "<em>(EI)<sub>eff</sub></em>",
                    Defintion = $"..TODO.., Unitless",
                    Value = 0
                };
            }
        }
        /// <summary>
        /// Modulus of elasticity of pile
        /// </summary>
        public static Variable<Pressure> ACI_Ep
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "Ep",
                    NotationHTML = "<em>E<sub>p</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Modulus of elasticity of anchor bolt
        /// </summary>
        public static Variable<Pressure> ACI_Es
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "Es",
                    NotationHTML = "<em>E<sub>s</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Specified compressive strength of concrete
        /// </summary>
        public static Variable<Pressure> ACI_fprimec
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "f'c",
                    NotationHTML = "<em>f'<sub>c</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Square root of specified compressive strength of concrete
        /// </summary>
        public static Variable<Pressure> ACI_sqrtfprimec
        {
            get
            {
                // The root sign is a literal character in both notation strings, so output that
                // renders them must handle non-ASCII text. The value is typed as Pressure with a
                // psi unit, as declared.
                return new Variable<Pressure>
                {
                    Notation = "√f'c",
                    NotationHTML = "<em>√f'<sub>c</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }

        /// <summary>
        /// Compressive strength of concrete at the time corresponding to stripping of the spray-applied fire
    /// protection material
        /// </summary>
        public static Variable<Pressure> ACI_fprimeci
        {
            get
            {
                // f'ci keeps the prime before the subscript, the same pattern as f'c.
                return new Variable<Pressure>
                {
                    Notation = "f'ci",
                    NotationHTML = "<em>f'<sub>ci</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Square root of compressive strength of concrete at the time corresponding to stripping of the spray-applied fire
    /// protection material
        /// </summary>
        public static Variable<Pressure> ACI_sqrtfprimeci
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "√f'ci",
                    NotationHTML = "<em>√f'<sub>ci</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Stress due to externally applied forces assuming elastic behaviour for hoops; and no redistribution of moments for Beams - include P/A and M/s (10.17.4)
        /// </summary>
        public static Variable<Pressure> ACI_fce
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "fce",
                    NotationHTML = "<em>f<sub>ce</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Decompression stress - stress in prestressed reinforcement with zero strain in concrete (10.17.4)
        /// </summary>
        public static Variable<Pressure> ACI_fd
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "fd",
                    NotationHTML = "<em>f<sub>d</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Decompression stress for compression reinforcement - calc by ACI318.DefineACI_fc, 
        /// </summary>
        public static Variable<Pressure> ACI_fdc
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "fdc",
                    NotationHTML = "<em>f<sub>dc</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }

        /// <summary>
        ///  Compressive stress in concrete (after allowance for all prestress
        /// losses) at centroid of cross- section resisting externally applied loads or at junction of web and
        /// flange when the centroid lies within the flange. 
        /// </summary>
        public static Variable<Pressure> ACI_fpc
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "fpc",
                    NotationHTML = "<em>f<sub>pc</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Compressive stress in prestressed steel reinforcement due to effective prestress including prestress losses
        /// </summary>
        public static Variable<Pressure> ACI_fpe
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "fpe",
                    NotationHTML = "<em>f<sub>pe</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Non-prestressed steel - stress calculation permitted when fy is not specified - maximum value limited to 80ksi /Prestressed steel - stress calculation permitted with additional computational techniques when fpse is not specified - maximum value limited to 0.8fpu.  Stress not permitted to exceed fy during load testing
        /// </summary>
        public static Variable<Pressure> ACI_fps
        {
            get
            {
                // The summary describes limits for this stress, but none are enforced here. The
                // getter always returns zero psi, and any limit must be applied where Value is
                // set.
                return new Variable<Pressure>
                {
                    Notation = "fps",
                    NotationHTML = "<em>f<sub>ps</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Specified tensile strength of prestressing steel
        /// </summary>
        public static Variable<Pressure> ACI_fpu
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "fpu",
                    NotationHTML = "<em>f<sub>pu</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Specified yield strength of non-prestressed steel
        /// </summary>
        public static Variable<Pressure> ACI_fpy
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "fpy",
                    NotationHTML = "<em>f<sub>py</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Modulus of rupture
        /// </summary>
        public static Variable<Pressure> ACI_fr
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "fr",
                    NotationHTML = "<em>f<sub>r</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
        /// <summary>
        /// Stress in prestressed reinforcement for grouted tendons at nominal resistance - (10.7.5.5.1, 10.7.5.5.2)
        /// </summary>
        public static Variable<Pressure> ACI_fs
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "fs",
                    NotationHTML = "<em>f<sub>s</sub></em>",
                    Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}",
                    Value = Pressure.Zero
                };
            }
        }
    }
}
