/*
 * Supplies symbol descriptors for one chapter as static read-only properties of a partial class,
 * and each getter builds a fresh Variable<T> whose type parameter fixes the kind of quantity it
 * holds. Each descriptor carries a plain notation, an HTML form using em and sub tags, a
 * definition text ending in a unit name or "Unitless", and a zero starting value. From ACI_vuv
 * onward each one also sets a Reference string. Every read constructs a new object, so a caller
 * can assign Value on what it gets without changing what the next caller sees, and the properties
 * share no state.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    public static partial class ACI31819CH02
    {
        #region Variables

        /// <summary>
        /// Every access runs the getter and allocates a new Variable&lt;Length&gt;, so two reads of
        /// ACI_sw are distinct objects and comparing them by reference gives false. Keep the result
        /// in a local if the same instance must be filled in and then passed on.
        /// </summary>
        public static Variable<Length> ACI_sw //Section 2.2
        {
            // No backing field stands behind any of these getters, so nothing is cached and
            // nothing written through a returned object ever flows back into this class.
            get
            {
                // The interpolated Defintion formats LengthUnit.Inch by its enum member name, so
                // the text ends with ", Inch". Value comes from Length.Zero, which UnitsNet
                // expresses in its base length unit, the meter. Zero is the same quantity in any
                // unit, but Value.Unit reads Meter until a caller converts or replaces the value.
                return new Variable<Length>
                {
                    Notation = "sw",
                    NotationHTML = @"<em>s<sub>w</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Inch}",
                    Value = UnitsNet.Length.Zero
                };
            }
        }

        /// <summary>
        /// Same shape as ACI_sw and differs only in its symbol text. The sub element in
        /// NotationHTML renders the 2 as a subscript, while Notation keeps it inline as "s2".
        /// </summary>
        public static Variable<Length> ACI_s2 //Section 2.2
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "s2",
                    NotationHTML = @"<em>s<sub>2</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Inch}",
                    Value = UnitsNet.Length.Zero
                };
            }
        }

        /// <summary>
        /// Typed as Force, so any arithmetic with Value goes through UnitsNet's Force operators.
        /// Force.Zero is held in newtons, the library's base force unit, while the definition text
        /// names PoundForce; read it with As(ForceUnit.PoundForce) to get pounds.
        /// </summary>
        public static Variable<Force> ACI_S //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "S",
                    NotationHTML = @"<em>S</em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Uses a bare double rather than a UnitsNet quantity, so Value carries no unit. For that
        /// reason the definition text spells out "Unitless" instead of formatting a unit enum, and
        /// Value = 0 is a plain numeric literal.
        /// </summary>
        public static Variable<double> ACI_SDS //Section 2.2
        {
            get
            {
                return new Variable<double>
                {
                    Notation = "SDS",
                    NotationHTML = @"<em>S<sub>DS</sub></em>",
                    Defintion = $"..TODO.., Unitless",
                    Value = 0
                };
            }
        }

        /// <summary>
        /// Force-typed like ACI_S, with the single-letter subscript e inside the sub element of the
        /// HTML form.
        /// </summary>
        public static Variable<Force> ACI_Se //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Se",
                    NotationHTML = @"<em>S<sub>e</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Notation and NotationHTML are kept in step by hand: "Sm" and the em/sub markup must name
        /// the same symbol, because nothing in the getter derives one from the other.
        /// </summary>
        public static Variable<double> ACI_Sm //Section 2.2
        {
            get
            {
                return new Variable<double>
                {
                    Notation = "Sm",  
                    NotationHTML = @"<em>S<sub>m</sub></em>",
                    Defintion = $"..TODO.., Unitless",
                    Value = 0
                };
            }
        }

        /// <summary>
        /// A second bare-double descriptor beside ACI_Sm. Its Value is a plain 0 with no unit
        /// attached, so callers must know from context what scale they store in it.
        /// </summary>
        public static Variable<double> ACI_Sn //Section 2.2
        {
            get
            {
                return new Variable<double>
                {
                    Notation = "Sn",
                    NotationHTML = @"<em>S<sub>n</sub></em>",
                    Defintion = $"..TODO.., Unitless",
                    Value = 0
                };
            }
        }

        /// <summary>
        /// Pressure.Zero is held in pascals, UnitsNet's base pressure unit, while the definition
        /// text names PoundForcePerSquareInch. Read the value with
        /// As(PressureUnit.PoundForcePerSquareInch) to get psi; for example 60,000 psi reads back
        /// as 60,000 that way, whatever unit it was stored in.
        /// </summary>
        public static Variable<Pressure> ACI_Sy //Section 2.2
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "Sy",
                    NotationHTML = @"<em>S<sub>y</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.PressureUnit.PoundForcePerSquareInch}",
                    Value = UnitsNet.Pressure.Zero
                };
            }
        }

        /// <summary>
        /// A single-letter symbol, so NotationHTML needs only the em wrapper and no subscript
        /// element.
        /// </summary>
        public static Variable<Length> ACI_t //Section 2.2
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "t",
                    NotationHTML = @"<em>t</em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Inch}",
                    Value = UnitsNet.Length.Zero
                };
            }
        }

        /// <summary>
        /// Length-typed like ACI_t; the subscript f sits inside a sub element, while Notation
        /// writes it inline as "tf".
        /// </summary>
        public static Variable<Length> ACI_tf //Section 2.2
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "tf",
                    NotationHTML = @"<em>t<sub>f</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Inch}",
                    Value = UnitsNet.Length.Zero
                };
            }
        }

        /// <summary>
        /// The whole suffix "sl" sits inside one sub element, so it renders as a single subscript
        /// rather than as two separate characters.
        /// </summary>
        public static Variable<Length> ACI_tsl //2.2
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "tsl",
                    NotationHTML = @"<em>t<sub>sl</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Inch}",
                    Value = UnitsNet.Length.Zero
                };
            }
        }

        /// <summary>
        /// Force-typed single-letter symbol with no subscript, built the same way as ACI_S.
        /// </summary>
        public static Variable<Force> ACI_T //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "T",
                    NotationHTML = @"<em>T</em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Returns a descriptor with the same Notation, NotationHTML, Defintion and Value as ACI_T.
        /// Only the property name separates the two, so tell them apart by the member that was
        /// read, not by their text.
        /// </summary>
        public static Variable<Force> ACI_T_ //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "T",
                    NotationHTML = @"<em>T</em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// A multi-letter subscript, so "burst" goes whole into one sub element after the
        /// em-wrapped T.
        /// </summary>
        public static Variable<Force> ACI_Tburst //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Tburst",
                    NotationHTML = @"<em>T<sub>burst</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// First Torque-typed descriptor in the file. Torque.Zero is held in newton-meters,
        /// UnitsNet's base torque unit, while the definition text names PoundForceFoot; convert
        /// with As(TorqueUnit.PoundForceFoot) to get foot-pounds.
        /// </summary>
        public static Variable<Torque> ACI_Tcr //Section 2.2
        {
            get
            {
                return new Variable<Torque>
                {
                    Notation = "Tcr",
                    NotationHTML = @"<em>T<sub>cr</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.PoundForceFoot}",
                    Value = UnitsNet.Torque.Zero
                };
            }
        }

        public static Variable<Force> ACI_Tt //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Tt",
                    NotationHTML = @"<em>T<sub>t</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.PoundForceFoot}",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Torque-typed with the same unit text as ACI_Tcr, so the two Values can be compared
        /// directly once they are filled in.
        /// </summary>
        public static Variable<Torque> ACI_Tth //Section 2.2
        {
            get
            {
                return new Variable<Torque>
                {
                    Notation = "Tth",
                    NotationHTML = @"<em>T<sub>th</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.PoundForceFoot}",
                    Value = UnitsNet.Torque.Zero
                };
            }
        }

        /// <summary>
        /// Torque-typed and starts at zero, so any ratio that uses it as the divisor must wait
        /// until a caller has assigned a real value.
        /// </summary>
        public static Variable<Torque> ACI_Tn //Section 2.2
        {
            get
            {
                return new Variable<Torque>
                {
                    Notation = "Tn",
                    NotationHTML = @"<em>T<sub>n</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.PoundForceFoot}",
                    Value = UnitsNet.Torque.Zero
                };
            }
        }

        /// <summary>
        /// Tu and Tn share the Torque type, so a caller can divide them with UnitsNet's Torque
        /// division, which returns a double. While both are still at their zero starting values, 0
        /// divided by 0 gives NaN, not an exception, so fill both in before forming the ratio.
        /// </summary>
        public static Variable<Torque> ACI_Tu //Section 2.2
        {
            get
            {
                return new Variable<Torque>
                {
                    Notation = "Tu",
                    NotationHTML = @"<em>T<sub>u</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.TorqueUnit.PoundForceFoot}",
                    Value = UnitsNet.Torque.Zero
                };
            }
        }

        /// <summary>
        /// Force-typed single-letter symbol like ACI_T, with no Reference set.
        /// </summary>
        public static Variable<Force> ACI_U //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "U",
                    NotationHTML = @"<em>U</em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// The lowercase v symbols are typed Pressure, while the uppercase V symbols further down
        /// are typed Force. The case of the first letter is the only textual difference between
        /// pairs such as vc and Vc, so any lookup by Notation must compare case-sensitively.
        /// </summary>
        public static Variable<Pressure> ACI_vc //Section 2.2
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "vc",
                    NotationHTML = @"<em>v<sub>c</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.PressureUnit.PoundForcePerSquareInch}",
                    Value = UnitsNet.Pressure.Zero
                };
            }
        }

        /// <summary>
        /// Pressure-typed like ACI_vc; its Value starts at zero pascals and is read in psi through
        /// As.
        /// </summary>
        public static Variable<Pressure> ACI_vn //Section 2.2
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "vn",
                    NotationHTML = @"<em>v<sub>n</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.PressureUnit.PoundForcePerSquareInch}",
                    Value = UnitsNet.Pressure.Zero
                };
            }
        }

        /// <summary>
        /// Built the same way as ACI_vc and ACI_vn, with the subscript s inside the sub element.
        /// </summary>
        public static Variable<Pressure> ACI_vs //Section 2.2
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "vs",
                    NotationHTML = @"<em>v<sub>s</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.PressureUnit.PoundForcePerSquareInch}",
                    Value = UnitsNet.Pressure.Zero
                };
            }
        }

        /// <summary>
        /// Pressure-typed; compare it with vn only after both have been filled in, since both start
        /// at zero.
        /// </summary>
        public static Variable<Pressure> ACI_vu //Section 2.2
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "vu",
                    NotationHTML = @"<em>v<sub>u</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.PressureUnit.PoundForcePerSquareInch}",
                    Value = UnitsNet.Pressure.Zero
                };
            }
        }

        /// <summary>
        /// First descriptor in the file to set Reference, and every descriptor after it sets
        /// Reference as well. Those above it leave Reference at whatever Variable&lt;T&gt;
        /// initializes it to, so code that shows references should not assume every descriptor has
        /// one.
        /// </summary>
        public static Variable<Pressure> ACI_vuv //Section 2.2
        {
            get
            {
                return new Variable<Pressure>
                {
                    Notation = "vuv",
                    NotationHTML = @"<em>v<sub>uv</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.PressureUnit.PoundForcePerSquareInch}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Pressure.Zero
                };
            }
        }

        /// <summary>
        /// Uppercase V is typed Force, so its Value is a Force held in newtons at zero, not a
        /// Pressure like the lowercase v symbols above.
        /// </summary>
        public static Variable<Force> ACI_V //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "V",
                    NotationHTML = @"<em>V</em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// The subscript "para" goes whole into one sub element; the Reference string is the same
        /// literal as on the other descriptors from here on.
        /// </summary>
        public static Variable<Force> ACI_Vpara //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vpara",
                    NotationHTML = @"<em>V<sub>para</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Companion to ACI_Vpara, with "perp" as a single subscript; the two are separate
        /// descriptors and nothing here links them.
        /// </summary>
        public static Variable<Force> ACI_Vperp //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vperp",
                    NotationHTML = @"<em>V<sub>perp</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vb //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vb",
                    NotationHTML = @"<em>V<sub>b</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// The property name drops the comma, but Notation keeps it as "Vbrg,sl", and the HTML puts
        /// the whole "brg,sl" in one subscript. Code that matches on Notation must include the
        /// comma.
        /// </summary>
        public static Variable<Force> ACI_Vbrgsl //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vbrg,sl",
                    NotationHTML = @"<em>V<sub>brg,sl</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vc //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vc",
                    NotationHTML = @"<em>V<sub>c</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Force-typed like the other V symbols, with the two-letter subscript cb in one sub
        /// element.
        /// </summary>
        public static Variable<Force> ACI_Vcb //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vcb",
                    NotationHTML = @"<em>V<sub>cb</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Same form as ACI_Vcb; only the notation gains a trailing g.
        /// </summary>
        public static Variable<Force> ACI_Vcbg //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vcbg",
                    NotationHTML = @"<em>V<sub>cbg</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Like ACI_Vbrgsl, the property name drops the comma that Notation "Vcb,sl" keeps, so the
        /// notation string and the member name differ.
        /// </summary>
        public static Variable<Force> ACI_Vcbsl //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vcb,sl",
                    NotationHTML = @"<em>V<sub>cb,sl</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Force-typed descriptor with subscript ci; Value starts as zero newtons.
        /// </summary>
        public static Variable<Force> ACI_Vci //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vci",
                    NotationHTML = @"<em>V<sub>ci</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vcp //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vcp",
                    NotationHTML = @"<em>V<sub>cp</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vcpg //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vcpg",
                    NotationHTML = @"<em>V<sub>cpg</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Same form as ACI_Vci, with subscript cw; the two are independent descriptors that start
        /// at zero.
        /// </summary>
        public static Variable<Force> ACI_Vcw //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vcw",
                    NotationHTML = @"<em>V<sub>cw</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vd //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vd",
                    NotationHTML = @"<em>V<sub>d</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Ve //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Ve",
                    NotationHTML = @"<em>V<sub>e</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vi //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vi",
                    NotationHTML = @"<em>V<sub>i</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Vn and Vu are both Force-typed, so UnitsNet's Force division gives their ratio as a
        /// double whatever units were stored. For example, 12,000 lbf over 20,000 lbf gives 0.6;
        /// with both still at zero the result is NaN.
        /// </summary>
        public static Variable<Force> ACI_Vn //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vn",
                    NotationHTML = @"<em>V<sub>n</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vnh //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vnh",
                    NotationHTML = @"<em>V<sub>nh</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vp //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vp",
                    NotationHTML = @"<em>V<sub>p</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vs //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vs",
                    NotationHTML = @"<em>V<sub>s</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Force-typed with subscript sa; its Value starts as zero newtons like the other V
        /// descriptors.
        /// </summary>
        public static Variable<Force> ACI_Vsa //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vsa",
                    NotationHTML = @"<em>V<sub>sa</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// The property name drops the comma that Notation keeps; match on the notation text
        /// exactly as it is written here.
        /// </summary>
        public static Variable<Force> ACI_VsaEQ //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vsa,Eq",
                    NotationHTML = @"<em>V<sub>sa,EQ</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Force-typed; pair it with ACI_Vn through division only after both have been assigned.
        /// </summary>
        public static Variable<Force> ACI_Vu //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vu",
                    NotationHTML = @"<em>V<sub>u</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vua //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vua",
                    NotationHTML = @"<em>V<sub>ua</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Notation "Vua,g" keeps the comma, and the HTML subscript "ua,g" holds it as well, so
        /// both text forms differ from the property name.
        /// </summary>
        public static Variable<Force> ACI_Vuag //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vua,g",
                    NotationHTML = @"<em>V<sub>ua,g</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Same form as ACI_Vuag, with i in place of g after the comma.
        /// </summary>
        public static Variable<Force> ACI_Vuai //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vua,i",
                    NotationHTML = @"<em>V<sub>ua,i</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vuh //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vuh",
                    NotationHTML = @"<em>V<sub>uh</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vus //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vus",
                    NotationHTML = @"<em>V<sub>us</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// The directional pairs Vu,x and Vu,y, like Vn,x and Vn,y below, are separate descriptors.
        /// Nothing here links them, so a caller that combines two directions must read both
        /// properties and fill each one in.
        /// </summary>
        public static Variable<Force> ACI_Vux //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vu,x",
                    NotationHTML = @"<em>V<sub>u,x</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vuy //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vu,y",
                    NotationHTML = @"<em>V<sub>u,y</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Counterpart of ACI_Vux; Notation uses "Vn,x", with the comma the property name omits.
        /// </summary>
        public static Variable<Force> ACI_Vnx //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vn,x",
                    NotationHTML = @"<em>V<sub>n,x</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        public static Variable<Force> ACI_Vny //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Vn,y",
                    NotationHTML = @"<em>V<sub>n,y</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Unlike the others, Value is built with FromPoundsPerCubicFoot(0) instead of a Zero
        /// field. As a result Value.Unit is PoundPerCubicFoot and matches the definition text,
        /// while the magnitude is still zero.
        /// </summary>
        public static Variable<Density> ACI_wc //Section 2.2
        {
            get
            {
                return new Variable<Density>
                {
                    Notation = "wc",
                    NotationHTML = @"<em>w<sub>c</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.DensityUnit.PoundPerCubicFoot}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Density.FromPoundsPerCubicFoot(0)
                };
            }
        }

        /// <summary>
        /// Length-typed; Length.Zero is in meters, even though the definition names Inch.
        /// </summary>
        public static Variable<Length> ACI_ws //Section 2.2
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "ws",
                    NotationHTML = @"<em>w<sub>s</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Inch}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Length.Zero
                };
            }
        }

        /// <summary>
        /// Length-typed like ACI_ws, with the single subscript t.
        /// </summary>
        public static Variable<Length> ACI_wt //Section 2.2
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "wt",
                    NotationHTML = @"<em>w<sub>t</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Inch}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Length.Zero
                };
            }
        }

        /// <summary>
        /// Returns the same Notation, NotationHTML, Defintion, Reference and Value as ACI_wt, so
        /// the two are told apart only by the property that was read.
        /// </summary>
        public static Variable<Length> ACI_wt_ //Section 2.2
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "wt",
                    NotationHTML = @"<em>w<sub>t</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Inch}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Length.Zero
                };
            }
        }

        /// <summary>
        /// Notation "wt,max" keeps the comma, and the HTML puts "t,max" in one subscript, unlike
        /// the property name.
        /// </summary>
        public static Variable<Length> ACI_wtmax //Section 2.2
        {
            get
            {
                return new Variable<Length>
                {
                    Notation = "wt,max",
                    NotationHTML = @"<em>w<sub>t,max</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Inch}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Length.Zero
                };
            }
        }

        /// <summary>
        /// ForcePerLength.Zero is held in UnitsNet's base unit, newton per meter, while the
        /// definition text names PoundForcePerInch. Convert with
        /// As(ForcePerLengthUnit.PoundForcePerInch) to read it per inch; for example, a 100 lbf/in
        /// load over 120 in totals 12,000 lbf.
        /// </summary>
        public static Variable<ForcePerLength> ACI_wu //Section 2.2
        {
            get
            {
                return new Variable<ForcePerLength>
                {
                    Notation = "wu",
                    NotationHTML = @"<em>w<sub>u</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForcePerLengthUnit.PoundForcePerInch}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.ForcePerLength.Zero
                };
            }
        }
        /// <summary>
        /// Typed Ratio rather than a bare double like SDS, Sm and Sn, so Value carries a unit even
        /// though the text says Unitless. FromDecimalFractions(0) stores it as DecimalFraction; a
        /// value of 0.45 set that way reads back as 45 through Percent. The HTML wraps the whole
        /// "w/cm" in em, with no subscript.
        /// </summary>
        public static Variable<Ratio> ACI_wcm //Section 2.2
        {
            get
            {
                return new Variable<Ratio>
                {
                    Notation = "w/cm",
                    NotationHTML = @"<em>w/cm</em>",
                    Defintion = $"..TODO.., Unitless",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Ratio.FromDecimalFractions(0)
                };
            }
        }

        /// <summary>
        /// Force-typed single-letter symbol with Reference set, held as zero newtons until a caller
        /// assigns it.
        /// </summary>
        public static Variable<Force> ACI_W //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "W",
                    NotationHTML = @"<em>W</em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        /// <summary>
        /// Last descriptor in the region. A new symbol goes here in the same form and needs a
        /// property name not used anywhere in this partial class, because member names must be
        /// unique across all of its partial declarations.
        /// </summary>
        public static Variable<Force> ACI_Wa //Section 2.2
        {
            get
            {
                return new Variable<Force>
                {
                    Notation = "Wa",
                    NotationHTML = @"<em>W<sub>a</sub></em>",
                    Defintion = $"..TODO.., {UnitsNet.Units.ForceUnit.PoundForce}",
                    Reference = $"ACI 318-19 2.2",
                    Value = UnitsNet.Force.Zero
                };
            }
        }

        #endregion
    }
}
