/*
 * Builds named symbol templates for calculations. Each static property returns a Variable holding
 * a plain-text notation, an HTML notation, a Defintion text ending in a unit name, a Reference
 * text and a zero Value. Nothing is stored between calls, because each getter runs its object
 * initializer again on every read. Length and Area entries put inches or square inches into
 * Defintion. The double-valued entries add no unit. To get a real number, a caller must assign
 * Value on the copy it receives.
 */
using UnitsNet;
using UnitsNet.Units;

using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Evaluations;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    public static partial class ACI31819CH02
    {
        /// <summary>
        /// This uses an expression body, but it is still a getter and not a stored field. The =&gt;
        /// body runs on every access, so it behaves just like the block-bodied getters below.
        /// Interpolating LengthUnit.Inch writes the enum member's name, so the text after the comma
        /// in Defintion reads Inch.
        /// </summary>
        public static Variable<Length> Const_Length => new Variable<Length>()
        {
            Notation = "L",
            NotationHTML = "<em>L</em>",
            Defintion = $"ACI318._EmptyString, {LengthUnit.Inch}",
            Reference = "-",
            Value = Length.Zero
        };

        /// <summary>
        /// This is the dimensionless counterpart of Const_Length. Value is the plain double 0.0,
        /// and Defintion has no unit suffix because no unit enum is interpolated into it.
        /// </summary>
        public static Variable<double> Const_Double => new Variable<double>()
        {
            Notation = "χ",
            NotationHTML = "<em>χ</em>",
            Defintion = "ACI318._EmptyString",
            Reference = "-",
            Value = 0.0
        };

        /// <summary>
        /// Notation starts with a caret, and NotationHTML wraps the symbol in sup instead of em. In
        /// HTML it therefore renders as a raised exponent attached to whatever comes before it, not
        /// as a standalone italic symbol.
        /// </summary>
        public static Variable<double> Exponent
        {
            get
            {
                // Each read builds a new instance. If one caller reads Exponent and sets Value to
                // 2.0, a second read still gets 0.0, because the initializer runs again and does
                // not see the first caller's change.
                return new Variable<double>()
                {
                    Notation = "^ς",
                    NotationHTML = "<sup>ς</sup>",
                    Defintion = "ACI318._EmptyString",
                    Reference = "-",
                    Value = 0.0
                };
            }
        }

        /// <summary>
        /// This is the first of the ACI_ entries. Unlike the three generic entries above, which
        /// carry "-", they carry Reference "ACI 318-19 2.2". Interpolation here turns Defintion
        /// into "ACI318.DefineACI_a, Inch".
        /// </summary>
        public static Variable<Length> ACI_a
        {
            get
            {
                // Value starts at Length.Zero. The inch named in Defintion is only text and does
                // not fix the unit of Value. A caller may replace Value with a Length in any
                // UnitsNet unit, and zero is the same amount in all of them.
                return new Variable<Length>()
                {
                    Notation = "a",
                    NotationHTML = "<em>a</em>",
                    Defintion = $"ACI318.DefineACI_a, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// The plain Notation "av" loses the subscript that NotationHTML shows. Neither field is
        /// computed from the other, so a change to the symbol has to be made in both. Any lookup by
        /// Notation must compare case-sensitively to keep this apart from ACI_Av.
        /// </summary>
        public static Variable<Length> ACI_av
        {
            get
            {
                return new Variable<Length>()
                {
                    Notation = "av",
                    NotationHTML = "<em>a<sub>v</sub></em>",
                    Defintion = $"ACI318.DefineACI__av, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }

        /// <summary>
        /// This is Area-typed. Interpolating AreaUnit.SquareInch makes Defintion end in ",
        /// SquareInch" and not ", Inch". Value starts at Area.Zero instead of Length.Zero, so it
        /// cannot be assigned a Length.
        /// </summary>
        public static Variable<Area> ACI_ab
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "ab",
                    NotationHTML = "<em>a<sub>b</sub></em>",
                    Defintion = $"ACI318.DefineACI_ab, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// A subscript of several letters stays inside one sub element. A&lt;sub&gt;bp&lt;/sub&gt;
        /// lowers both letters together, not just the first one.
        /// </summary>
        public static Variable<Area> ACI_Abp
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Abp",
                    NotationHTML = "<em>A<sub>bp</sub></em>",
                    Defintion = $"ACI318.DefineACI_Abp, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// The subscript here runs to three letters. In plain text the whole symbol stays on one
        /// line as "Abrg", so only the HTML form shows where the subscript begins.
        /// </summary>
        public static Variable<Area> ACI_Abrg
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Abrg",
                    NotationHTML = "<em>A<sub>brg</sub></em>",
                    Defintion = $"ACI318.DefineACI_Abrg, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// The Ac-prefixed entries start here: Ac, Acf, Ach, Acp, Acs, Act, Acv and Acw. Each is
        /// its own getter, so adding a symbol means writing a whole new property and not adding an
        /// entry to a shared table.
        /// </summary>
        public static Variable<Area> ACI_Ac
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ac",
                    NotationHTML = "<em>A<sub>c</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ac, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// This follows the same pattern as ACI_Ac. Only the subscript text and the name after
        /// DefineACI_ in Defintion differ, so changing one of these entries does not affect its
        /// neighbours.
        /// </summary>
        public static Variable<Area> ACI_Acf
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Acf",
                    NotationHTML = "<em>A<sub>cf</sub></em>",
                    Defintion = $"ACI318.DefineACI_Acf, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Ach
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ach",
                    NotationHTML = "<em>A<sub>ch</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ach, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// Reading this property twice gives two separate Variables, each with Area.Zero. A Value
        /// set on one Acp copy is not seen by the other.
        /// </summary>
        public static Variable<Area> ACI_Acp
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Acp",
                    NotationHTML = "<em>A<sub>cp</sub></em>",
                    Defintion = $"ACI318.DefineACI_Acp, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Acs
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Acs",
                    NotationHTML = "<em>A<sub>cs</sub></em>",
                    Defintion = $"ACI318.DefineACI_Acs, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Act
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Act",
                    NotationHTML = "<em>A<sub>ct</sub></em>",
                    Defintion = $"ACI318.DefineACI_Act, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// Acv and Acw differ by one letter in both notations and in Defintion. Copying a
        /// neighbouring getter means editing all three texts, or two properties will end up sharing
        /// a definition.
        /// </summary>
        public static Variable<Area> ACI_Acv
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Acv",
                    NotationHTML = "<em>A<sub>cv</sub></em>",
                    Defintion = $"ACI318.DefineACI_Acv, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Acw
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Acw",
                    NotationHTML = "<em>A<sub>cw</sub></em>",
                    Defintion = $"ACI318.DefineACI_Acw, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// The plain Notation keeps the comma as "Aef,sl", and the HTML puts all of "ef,sl" in one
        /// subscript. Defintion uses DefineACI_Aef_sl, with underscores where the notation has a
        /// comma, so it cannot be rebuilt from the property name alone.
        /// </summary>
        public static Variable<Area> ACI_Aefsl
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Aef,sl",
                    NotationHTML = "<em>A<sub>ef,sl</sub></em>",
                    Defintion = $"ACI318.DefineACI_Aef_sl, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Af
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Af",
                    NotationHTML = "<em>A<sub>f</sub></em>",
                    Defintion = $"ACI318.DefineACI_Af, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// This uses the same Area shape as the entries above. Interpolation produces
        /// "ACI318.DefineACI_Ag, SquareInch", and Value starts at Area.Zero.
        /// </summary>
        public static Variable<Area> ACI_Ag
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ag",
                    NotationHTML = "<em>A<sub>g</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ag, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Ah
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ah",
                    NotationHTML = "<em>A<sub>h</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ah, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Ahs
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ahs",
                    NotationHTML = "<em>A<sub>hs</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ahs, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// This is a one-letter subscript, rendered as A&lt;sub&gt;j&lt;/sub&gt; in HTML and as
        /// plain "Aj" in text.
        /// </summary>
        public static Variable<Area> ACI_Aj
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Aj",
                    NotationHTML = "<em>A<sub>j</sub></em>",
                    Defintion = $"ACI318.DefineACI_Aj, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Al
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Al",
                    NotationHTML = "<em>A<sub>l</sub></em>",
                    Defintion = $"ACI318.DefineACI_Al, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// Like ACI_Aefsl, the comma survives in Notation "Al,min" and inside the sub element.
        /// Defintion uses DefineACI_Al_min, with an underscore in its place.
        /// </summary>
        public static Variable<Area> ACI_Almin
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Al,min",
                    NotationHTML = "<em>A<sub>l,min</sub></em>",
                    Defintion = $"ACI318.DefineACI_Al_min, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_An
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "An",
                    NotationHTML = "<em>A<sub>n</sub></em>",
                    Defintion = $"ACI318.DefineACI_An, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Anz
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Anz",
                    NotationHTML = "<em>A<sub>nz</sub></em>",
                    Defintion = $"ACI318.DefineACI_Anz, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// The capital N after the A distinguishes ANa, ANao, ANc and ANco from lowercase-subscript
        /// entries such as ACI_An. Both notations keep that capital, so the HTML subscript begins
        /// with N.
        /// </summary>
        public static Variable<Area> ACI_ANa
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "ANa",
                    NotationHTML = "<em>A<sub>Na</sub></em>",
                    Defintion = $"ACI318.DefineACI_ANa, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_ANao
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "ANao",
                    NotationHTML = "<em>A<sub>Nao</sub></em>",
                    Defintion = $"ACI318.DefineACI_ANao, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// ANc and ANco differ only by a trailing o in both notations and in Defintion. The same
        /// pairing shows in ANa and ANao just above.
        /// </summary>
        public static Variable<Area> ACI_ANc
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "ANc",
                    NotationHTML = "<em>A<sub>Nc</sub></em>",
                    Defintion = $"ACI318.DefineACI_ANc, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_ANco
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "ANco",
                    NotationHTML = "<em>A<sub>Nco</sub></em>",
                    Defintion = $"ACI318.DefineACI_ANco, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// The letter o is a subscript here. It renders as A&lt;sub&gt;o&lt;/sub&gt;, with the rest
        /// of the template unchanged from the other Area entries.
        /// </summary>
        public static Variable<Area> ACI_Ao
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ao",
                    NotationHTML = "<em>A<sub>o</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ao, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Aoh
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Aoh",
                    NotationHTML = "<em>A<sub>oh</sub></em>",
                    Defintion = $"ACI318.DefineACI_Aoh, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// Apd, Aps and Apt share the p-prefixed subscript pattern. Each returns its own
        /// zero-valued Area, not a shared one.
        /// </summary>
        public static Variable<Area> ACI_Apd
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Apd",
                    NotationHTML = "<em>A<sub>pd</sub></em>",
                    Defintion = $"ACI318.DefineACI_Apd, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Aps
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Aps",
                    NotationHTML = "<em>A<sub>ps</sub></em>",
                    Defintion = $"ACI318.DefineACI_Aps, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Apt
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Apt",
                    NotationHTML = "<em>A<sub>pt</sub></em>",
                    Defintion = $"ACI318.DefineACI_Apt, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// This is the plain As entry. ACI_As_ below is a separate property with its own Notation
        /// and Defintion, not a variant built from this one.
        /// </summary>
        public static Variable<Area> ACI_As
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "As",
                    NotationHTML = "<em>A<sub>s</sub></em>",
                    Defintion = $"ACI318.DefineACI_As, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// The prime comes after the closing sub. The HTML therefore renders A, then a lowered s,
        /// then an apostrophe at normal height. Defintion uses DefineACI_AsPrime, not a name ending
        /// in an underscore.
        /// </summary>
        public static Variable<Area> ACI_As_
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "As'",
                    NotationHTML = "<em>A<sub>s</sub>'</em>",
                    Defintion = $"ACI318.DefineACI_AsPrime, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Asc
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Asc",
                    NotationHTML = "<em>A<sub>sc</sub></em>",
                    Defintion = $"ACI318.DefineACI_Asc, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// Ase,N and the next entry, Ase,V, share a stem and differ only after the comma. The
        /// capital letter is kept both in the HTML subscript and in the underscored Defintion name.
        /// </summary>
        public static Variable<Area> ACI_AseN
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ase,N",
                    NotationHTML = "<em>A<sub>se,N</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ase_N, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_AseV
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ase,V",
                    NotationHTML = "<em>A<sub>se,V</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ase_V, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Ash
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ash",
                    NotationHTML = "<em>A<sub>sh</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ash, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Asi
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Asi",
                    NotationHTML = "<em>A<sub>si</sub></em>",
                    Defintion = $"ACI318.DefineACI_Asi, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// This follows the comma pattern of Al,min: "As,min" in Notation, a single sub element in
        /// HTML, and DefineACI_As_min in Defintion.
        /// </summary>
        public static Variable<Area> ACI_Asmin
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "As,min",
                    NotationHTML = "<em>A<sub>s,min</sub></em>",
                    Defintion = $"ACI318.DefineACI_As_min, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Ast
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ast",
                    NotationHTML = "<em>A<sub>st</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ast, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// At, Ath, Atp, Atr, Ats and Att begin with the same two letters. Each gets its own
        /// Defintion text, so telling them apart depends on the full subscript, not a prefix match.
        /// </summary>
        public static Variable<Area> ACI_At
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "At",
                    NotationHTML = "<em>A<sub>t</sub></em>",
                    Defintion = $"ACI318.DefineACI_At, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Ath
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ath",
                    NotationHTML = "<em>A<sub>th</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ath, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Atp
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Atp",
                    NotationHTML = "<em>A<sub>tp</sub></em>",
                    Defintion = $"ACI318.DefineACI_Atp, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Atr
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Atr",
                    NotationHTML = "<em>A<sub>tr</sub></em>",
                    Defintion = $"ACI318.DefineACI_Atr, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// This keeps the same template as its neighbours. A read returns Notation "Ats" and a
        /// Value of Area.Zero until a caller assigns one.
        /// </summary>
        public static Variable<Area> ACI_Ats
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Ats",
                    NotationHTML = "<em>A<sub>ts</sub></em>",
                    Defintion = $"ACI318.DefineACI_Ats, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Att
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Att",
                    NotationHTML = "<em>A<sub>tt</sub></em>",
                    Defintion = $"ACI318.DefineACI_Att, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// The capital A makes this Area-typed, while ACI_av above is Length-typed. Both the
        /// Variable type and the unit in Defintion differ between the two.
        /// </summary>
        public static Variable<Area> ACI_Av
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Av",
                    NotationHTML = "<em>A<sub>v</sub></em>",
                    Defintion = $"ACI318.DefineACI_Av, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Avd
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Avd",
                    NotationHTML = "<em>A<sub>vd</sub></em>",
                    Defintion = $"ACI318.DefineACI_Avd, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Avf
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Avf",
                    NotationHTML = "<em>A<sub>vf</sub></em>",
                    Defintion = $"ACI318.DefineACI_Avf, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Avh
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Avh",
                    NotationHTML = "<em>A<sub>vh</sub></em>",
                    Defintion = $"ACI318.DefineACI_Avh, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// This is another comma-separated subscript, "Av,min" in Notation, with DefineACI_Av_min
        /// as the Defintion name.
        /// </summary>
        public static Variable<Area> ACI_Avmin
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Av,min",
                    NotationHTML = "<em>A<sub>v,min</sub></em>",
                    Defintion = $"ACI318.DefineACI_Av_min, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        public static Variable<Area> ACI_Avc
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Avc",
                    NotationHTML = "<em>A<sub>Vc</sub></em>",
                    Defintion = $"ACI318.DefineACI_Avc, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// Adding the letter o gives a distinct symbol and a distinct Defintion name,
        /// DefineACI_Avco. As with the other entries, a read returns a zero-valued Area that the
        /// caller fills in.
        /// </summary>
        public static Variable<Area> ACI_Avco
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "Avco",
                    NotationHTML = "<em>A<sub>Vco</sub></em>",
                    Defintion = $"ACI318.DefineACI_Avco, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// Digit subscripts are handled like letters: A&lt;sub&gt;1&lt;/sub&gt; in HTML and "A1" in
        /// plain text. Defintion interpolates to "ACI318.DefineACI_A1, SquareInch".
        /// </summary>
        public static Variable<Area> ACI_A1
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "A1",
                    NotationHTML = "<em>A<sub>1</sub></em>",
                    Defintion = $"ACI318.DefineACI_A1, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// This pairs with ACI_A1 and has the same shape. Only the digit differs across Notation,
        /// NotationHTML and Defintion.
        /// </summary>
        public static Variable<Area> ACI_A2
        {
            get
            {
                return new Variable<Area>()
                {
                    Notation = "A2",
                    NotationHTML = "<em>A<sub>2</sub></em>",
                    Defintion = $"ACI318.DefineACI_A2, {AreaUnit.SquareInch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Area.Zero
                };
            }
        }
        /// <summary>
        /// This returns to Length. ACI_b, ACI_bc and ACI_bf interpolate LengthUnit.Inch, so
        /// Defintion ends in Inch and not SquareInch, and Value starts at Length.Zero.
        /// </summary>
        public static Variable<Length> ACI_b
        {
            get
            {
                return new Variable<Length>()
                {
                    Notation = "b",
                    NotationHTML = "<em>b</em>",
                    Defintion = $"ACI318.DefineACI_b, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// This is a one-letter subscript on a Length symbol, rendered as
        /// b&lt;sub&gt;c&lt;/sub&gt;. Any Length can be assigned to Value regardless of the inch
        /// named in Defintion.
        /// </summary>
        public static Variable<Length> ACI_bc
        {
            get
            {
                return new Variable<Length>()
                {
                    Notation = "bc",
                    NotationHTML = "<em>b<sub>c</sub></em>",
                    Defintion = $"ACI318.DefineACI_bc, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
        /// <summary>
        /// This is the last template in the class and has the same shape as ACI_bc. A read produces
        /// Defintion "ACI318.DefineACI_bf, Inch" and a fresh Length.Zero Value.
        /// </summary>
        public static Variable<Length> ACI_bf
        {
            get
            {
                return new Variable<Length>()
                {
                    Notation = "bf",
                    NotationHTML = "<em>b<sub>f</sub></em>",
                    Defintion = $"ACI318.DefineACI_bf, {LengthUnit.Inch}",
                    Reference = "ACI 318-19 2.2",
                    Value = Length.Zero
                };
            }
        }
    }
}
