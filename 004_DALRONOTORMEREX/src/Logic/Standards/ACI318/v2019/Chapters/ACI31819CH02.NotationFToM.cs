/*
 * Defines symbol variables for the ACI31819CH02 partial class. Each one is a static property whose
 * getter builds a new Variable<T> holding a plain-text Notation, an HTML notation with the
 * subscript wrapped in a sub tag, a Defintion string that names a unit, and a zero Value. Because
 * every property has an expression body, each read returns a separate object, so a caller can set
 * Value on its copy without changing what the next read returns, and callers share no state. The
 * unit in each Defintion is only text, and the Value is not built from it except where a
 * property's own initializer says so.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;

using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    public static partial class ACI31819CH02
    {
		/// <summary>
		/// The prime is stored as an apostrophe in Notation and is placed before the sub tag in
		/// NotationHTML, so the rendered symbol shows the prime on f, not on the subscript.
		/// Interpolating PressureUnit.PoundForcePerSquareInch writes the enum member's name, so the
		/// Defintion text ends with PoundForcePerSquareInch.
		/// </summary>
		public static Variable<Pressure> ACI_fsPrime => new Variable<Pressure>
		{
			Notation = "fs'",
			NotationHTML = "<em>f'<sub>s</sub></em>",
			Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch }",
			Value = Pressure.Zero,
		};
		/// <summary>
		/// Same pressure pattern as fs' but with no prime. The subscript letters in NotationHTML
		/// match the trailing letters of Notation, so the text and HTML forms describe the same
		/// symbol.
		/// </summary>
		public static Variable<Pressure> ACI_fse => new Variable<Pressure>
		{
			Notation = "fse",
			NotationHTML = "<em>f<sub>se</sub></em>",
			Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch }",
			Value = Pressure.Zero,
		};
		/// <summary>
		/// Pressure symbol built like fse. Since the getter creates a new instance each time, two
		/// reads of ACI_fsi are never the same object reference.
		/// </summary>
		public static Variable<Pressure> ACI_fsi => new Variable<Pressure>
		{
			Notation = "fsi",
			NotationHTML = "<em>f<sub>si</sub></em>",
			Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch }",
			Value = Pressure.Zero,
		};
		public static Variable<Pressure> ACI_ft => new Variable<Pressure>
		{
			Notation = "ft",
			NotationHTML = "<em>f<sub>t</sub></em>",
			Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch }",
			Value = Pressure.Zero,
		};
		/// <summary>
		/// All three subscript letters sit inside one sub tag, so uta renders as a single subscript
		/// run rather than as nested or separate pieces.
		/// </summary>
		public static Variable<Pressure> ACI_futa => new Variable<Pressure>
		{
			Notation = "futa",
			NotationHTML = "<em>f<sub>uta</sub></em>",
			Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch }",
			Value = Pressure.Zero,
		};
		/// <summary>
		/// Pressure symbol. Its zero Value is Pressure.Zero, which reads as 0 in any pressure unit,
		/// so converting the default to psi yields 0.
		/// </summary>
		public static Variable<Pressure> ACI_fy => new Variable<Pressure>
		{
			Notation = "fy",
			NotationHTML = "<em>f<sub>y</sub></em>",
			Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch }",
			Value = Pressure.Zero,
		};
		public static Variable<Pressure> ACI_fya => new Variable<Pressure>
		{
			Notation = "fya",
			NotationHTML = "<em>f<sub>ya</sub></em>",
			Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch }",
			Value = Pressure.Zero,
		};
		/// <summary>
		/// Pressure symbol following the same fy-style layout with a two-letter subscript.
		/// </summary>
		public static Variable<Pressure> ACI_fyt => new Variable<Pressure>
		{
			Notation = "fyt",
			NotationHTML = "<em>f<sub>yt</sub></em>",
			Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch }",
			Value = Pressure.Zero,
		};
		/// <summary>
		/// First force-typed symbol in this block. The Defintion switches to ForceUnit.PoundForce,
		/// and the value starts at Force.Zero.
		/// </summary>
		public static Variable<Force> ACI_F => new Variable<Force>
		{
			Notation = "F",
			NotationHTML = "<em>F</em>",
			Defintion = $"..TODO.., {ForceUnit.PoundForce }",
			Value = Force.Zero,
		};
		/// <summary>
		/// Force symbol with a two-letter subscript. The Fn and Fu entries that follow differ only
		/// in their subscripts.
		/// </summary>
		public static Variable<Force> ACI_Fnm => new Variable<Force>
		{
			Notation = "Fnm",
			NotationHTML = "<em>F<sub>nm</sub></em>",
			Defintion = $"..TODO.., {ForceUnit.PoundForce }",
			Value = Force.Zero,
		};
		public static Variable<Force> ACI_Fns => new Variable<Force>
		{
			Notation = "Fns",
			NotationHTML = "<em>F<sub>ns</sub></em>",
			Defintion = $"..TODO.., {ForceUnit.PoundForce }",
			Value = Force.Zero,
		};
		public static Variable<Force> ACI_Fnt => new Variable<Force>
		{
			Notation = "Fnt",
			NotationHTML = "<em>F<sub>nt</sub></em>",
			Defintion = $"..TODO.., {ForceUnit.PoundForce }",
			Value = Force.Zero,
		};
		public static Variable<Force> ACI_Fun => new Variable<Force>
		{
			Notation = "Fun",
			NotationHTML = "<em>F<sub>un</sub></em>",
			Defintion = $"..TODO.., {ForceUnit.PoundForce }",
			Value = Force.Zero,
		};
		public static Variable<Force> ACI_Fus => new Variable<Force>
		{
			Notation = "Fus",
			NotationHTML = "<em>F<sub>us</sub></em>",
			Defintion = $"..TODO.., {ForceUnit.PoundForce }",
			Value = Force.Zero,
		};
		public static Variable<Force> ACI_Fut => new Variable<Force>
		{
			Notation = "Fut",
			NotationHTML = "<em>F<sub>ut</sub></em>",
			Defintion = $"..TODO.., {ForceUnit.PoundForce }",
			Value = Force.Zero,
		};
		/// <summary>
		/// First length-typed symbol. Every Length entry here names LengthUnit.Inch in its
		/// Defintion and starts at Length.Zero.
		/// </summary>
		public static Variable<Length> ACI_h => new Variable<Length>
		{
			Notation = "h",
			NotationHTML = "<em>h</em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// Length symbol. Notation "ha" and the earlier "h" differ by suffix only, so any matching
		/// done on Notation must compare whole strings, not prefixes.
		/// </summary>
		public static Variable<Length> ACI_ha => new Variable<Length>
		{
			Notation = "ha",
			NotationHTML = "<em>h<sub>a</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_hanc => new Variable<Length>
		{
			Notation = "hanc",
			NotationHTML = "<em>h<sub>anc</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_hef => new Variable<Length>
		{
			Notation = "hef",
			NotationHTML = "<em>h<sub>ef</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// The prime again goes before the sub tag, mirroring fs'. The property name spells it out
		/// as Prime because an apostrophe cannot appear in a C# identifier.
		/// </summary>
		public static Variable<Length> ACI_hefPrime => new Variable<Length>
		{
			Notation = "hef'",
			NotationHTML = "<em>h'<sub>ef</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// Notation keeps the comma, and NotationHTML places "ef,sl" inside one sub tag so both
		/// parts render as subscript. The property name drops the comma because an identifier
		/// cannot contain one.
		/// </summary>
		public static Variable<Length> ACI_hefsl => new Variable<Length>
		{
			Notation = "hef,sl",
			NotationHTML = "<em>h<sub>ef,sl</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_hsl => new Variable<Length>
		{
			Notation = "hsl",
			NotationHTML = "<em>h<sub>sl</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_hsx => new Variable<Length>
		{
			Notation = "hsx",
			NotationHTML = "<em>h<sub>sx</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_hu => new Variable<Length>
		{
			Notation = "hu",
			NotationHTML = "<em>h<sub>u</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// Length symbol. ACI_hwcs below extends this notation with more subscript letters and is a
		/// separate property.
		/// </summary>
		public static Variable<Length> ACI_hw => new Variable<Length>
		{
			Notation = "hw",
			NotationHTML = "<em>h<sub>w</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_hwcs => new Variable<Length>
		{
			Notation = "hwcs",
			NotationHTML = "<em>h<sub>wcs</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_hx => new Variable<Length>
		{
			Notation = "hx",
			NotationHTML = "<em>h<sub>x</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// Force-typed even though it shares its letter with the length symbol h. The Notation
		/// strings "h" and "H" differ only in case, so a case-insensitive comparison would treat
		/// them as the same symbol.
		/// </summary>
		public static Variable<Force> ACI_H => new Variable<Force>
		{
			Notation = "H",
			NotationHTML = "<em>H</em>",
			Defintion = $"..TODO.., {ForceUnit.PoundForce }",
			Value = Force.Zero,
		};
		/// <summary>
		/// First AreaMomentOfInertia symbol. Its Defintion names
		/// AreaMomentOfInertiaUnit.InchToTheFourth, and the value starts at
		/// AreaMomentOfInertia.Zero.
		/// </summary>
		public static Variable<AreaMomentOfInertia> ACI_I => new Variable<AreaMomentOfInertia>
		{
			Notation = "I",
			NotationHTML = "<em>I</em>",
			Defintion = $"..TODO.., {AreaMomentOfInertiaUnit.InchToTheFourth }",
			Value = AreaMomentOfInertia.Zero,
		};
		public static Variable<AreaMomentOfInertia> ACI_Ib => new Variable<AreaMomentOfInertia>
		{
			Notation = "Ib",
			NotationHTML = "<em>I<sub>b</sub></em>",
			Defintion = $"..TODO.., {AreaMomentOfInertiaUnit.InchToTheFourth }",
			Value = AreaMomentOfInertia.Zero,
		};
		public static Variable<AreaMomentOfInertia> ACI_Icr => new Variable<AreaMomentOfInertia>
		{
			Notation = "Icr",
			NotationHTML = "<em>I<sub>cr</sub></em>",
			Defintion = $"..TODO.., {AreaMomentOfInertiaUnit.InchToTheFourth }",
			Value = AreaMomentOfInertia.Zero,
		};
		public static Variable<AreaMomentOfInertia> ACI_Ie => new Variable<AreaMomentOfInertia>
		{
			Notation = "Ie",
			NotationHTML = "<em>I<sub>e</sub></em>",
			Defintion = $"..TODO.., {AreaMomentOfInertiaUnit.InchToTheFourth }",
			Value = AreaMomentOfInertia.Zero,
		};
		public static Variable<AreaMomentOfInertia> ACI_Ig => new Variable<AreaMomentOfInertia>
		{
			Notation = "Ig",
			NotationHTML = "<em>I<sub>g</sub></em>",
			Defintion = $"..TODO.., {AreaMomentOfInertiaUnit.InchToTheFourth }",
			Value = AreaMomentOfInertia.Zero,
		};
		/// <summary>
		/// Area moment of inertia symbol. ACI_Ise below adds one more subscript letter, and the two
		/// stay separate properties.
		/// </summary>
		public static Variable<AreaMomentOfInertia> ACI_Is => new Variable<AreaMomentOfInertia>
		{
			Notation = "Is",
			NotationHTML = "<em>I<sub>s</sub></em>",
			Defintion = $"..TODO.., {AreaMomentOfInertiaUnit.InchToTheFourth }",
			Value = AreaMomentOfInertia.Zero,
		};
		public static Variable<AreaMomentOfInertia> ACI_Ise => new Variable<AreaMomentOfInertia>
		{
			Notation = "Ise",
			NotationHTML = "<em>I<sub>se</sub></em>",
			Defintion = $"..TODO.., {AreaMomentOfInertiaUnit.InchToTheFourth }",
			Value = AreaMomentOfInertia.Zero,
		};
		/// <summary>
		/// Unitless symbols use Variable&lt;double&gt;. Their Defintion is a plain string, not an
		/// interpolated one, ending in the literal word Unitless. The int literal 0 converts
		/// implicitly to 0.0.
		/// </summary>
		public static Variable<double> ACI_k => new Variable<double>
		{
			Notation = "k",
			NotationHTML = "<em>k</em>",
			Defintion = "..TODO.., Unitless",
			Value = 0,
		};
		/// <summary>
		/// Unitless symbol built in the same way as k, differing only in Notation and subscript.
		/// </summary>
		public static Variable<double> ACI_kc => new Variable<double>
		{
			Notation = "kc",
			NotationHTML = "<em>k<sub>c</sub></em>",
			Defintion = "..TODO.., Unitless",
			Value = 0,
		};
		public static Variable<double> ACI_kcp => new Variable<double>
		{
			Notation = "kcp",
			NotationHTML = "<em>k<sub>cp</sub></em>",
			Defintion = "..TODO.., Unitless",
			Value = 0,
		};
		public static Variable<double> ACI_kf => new Variable<double>
		{
			Notation = "kf",
			NotationHTML = "<em>k<sub>f</sub></em>",
			Defintion = "..TODO.., Unitless",
			Value = 0,
		};
		public static Variable<double> ACI_kn => new Variable<double>
		{
			Notation = "kn",
			NotationHTML = "<em>k<sub>n</sub></em>",
			Defintion = "..TODO.., Unitless",
			Value = 0,
		};
		/// <summary>
		/// RotationalStiffness is created with FromPoundForceFeetPerDegrees(0) instead of a Zero
		/// member, so the stored value's unit matches the PoundForceFootPerDegrees unit named in
		/// the Defintion. The unit uses feet, while the length, force and torque entries in this
		/// block name inch-based units.
		/// </summary>
		public static Variable<RotationalStiffness> ACI_Kt => new Variable<RotationalStiffness>
		{
			Notation = "Kt",
			NotationHTML = "<em>K<sub>t</sub></em>",
			Defintion = $"..TODO.., {RotationalStiffnessUnit.PoundForceFootPerDegrees }",
			Value = RotationalStiffness.FromPoundForceFeetPerDegrees(0),
		};
		/// <summary>
		/// Typed as Length with inches, unlike Kt just above, so the quantity type follows each
		/// declaration and not the leading letter of the notation.
		/// </summary>
		public static Variable<Length> ACI_Ktr => new Variable<Length>
		{
			Notation = "Ktr",
			NotationHTML = "<em>K<sub>tr</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// Unitless symbol whose subscript is the digit pair 05. It is kept as text, so the leading
		/// zero survives in both Notation and NotationHTML.
		/// </summary>
		public static Variable<double> ACI_K05 => new Variable<double>
		{
			Notation = "K05",
			NotationHTML = "<em>K<sub>05</sub></em>",
			Defintion = "..TODO.., Unitless",
			Value = 0,
		};
		/// <summary>
		/// Bare lowercase l. Every l-prefixed symbol that follows is a separate Length property
		/// with its own subscript.
		/// </summary>
		public static Variable<Length> ACI_l => new Variable<Length>
		{
			Notation = "l",
			NotationHTML = "<em>l</em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_la => new Variable<Length>
		{
			Notation = "la",
			NotationHTML = "<em>l<sub>a</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// Length symbol whose "anc" subscript matches the one used by hanc, paired with a
		/// different base letter.
		/// </summary>
		public static Variable<Length> ACI_lanc => new Variable<Length>
		{
			Notation = "lanc",
			NotationHTML = "<em>l<sub>anc</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_lb => new Variable<Length>
		{
			Notation = "lb",
			NotationHTML = "<em>l<sub>b</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_lbe => new Variable<Length>
		{
			Notation = "lbe",
			NotationHTML = "<em>l<sub>be</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_lc => new Variable<Length>
		{
			Notation = "lc",
			NotationHTML = "<em>l<sub>c</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_lcb => new Variable<Length>
		{
			Notation = "lcb",
			NotationHTML = "<em>l<sub>cb</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_ldc => new Variable<Length>
		{
			Notation = "ldc",
			NotationHTML = "<em>l<sub>dc</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_ldb => new Variable<Length>
		{
			Notation = "ldb",
			NotationHTML = "<em>l<sub>db</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_ldh => new Variable<Length>
		{
			Notation = "ldh",
			NotationHTML = "<em>l<sub>dh</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_ldt => new Variable<Length>
		{
			Notation = "ldt",
			NotationHTML = "<em>l<sub>dt</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// Length symbol with a single-letter subscript e.
		/// </summary>
		public static Variable<Length> ACI_le => new Variable<Length>
		{
			Notation = "le",
			NotationHTML = "<em>l<sub>e</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// The HTML notation here renders with subscript ext, so it is distinct from le in both
		/// text and HTML output.
		/// </summary>
		public static Variable<Length> ACI_lext => new Variable<Length>
		{
			Notation = "lext",
			NotationHTML = "<em>l<sub>ext</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// The HTML notation here renders with subscript n. Lookups or displays keyed on
		/// NotationHTML can tell le, lext and ln apart, as can those keyed on Notation.
		/// </summary>
		public static Variable<Length> ACI_ln => new Variable<Length>
		{
			Notation = "ln",
			NotationHTML = "<em>l<sub>n</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// Length symbol with subscript o. Its Notation "lo" differs from "l" only by the added
		/// subscript letter.
		/// </summary>
		public static Variable<Length> ACI_lo => new Variable<Length>
		{
			Notation = "lo",
			NotationHTML = "<em>l<sub>o</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_lsc => new Variable<Length>
		{
			Notation = "lsc",
			NotationHTML = "<em>l<sub>sc</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_lst => new Variable<Length>
		{
			Notation = "lst",
			NotationHTML = "<em>l<sub>st</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_lt => new Variable<Length>
		{
			Notation = "lt",
			NotationHTML = "<em>l<sub>t</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_ltr => new Variable<Length>
		{
			Notation = "ltr",
			NotationHTML = "<em>l<sub>tr</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_lu => new Variable<Length>
		{
			Notation = "lu",
			NotationHTML = "<em>l<sub>u</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// Length symbol. Like the others, its Value starts at Length.Zero, and any caller value
		/// has to be set on the instance returned by this read.
		/// </summary>
		public static Variable<Length> ACI_lw => new Variable<Length>
		{
			Notation = "lw",
			NotationHTML = "<em>l<sub>w</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// Digit subscripts are written directly inside the sub tag. l1 and l2 are separate
		/// properties that differ only in that digit.
		/// </summary>
		public static Variable<Length> ACI_l1 => new Variable<Length>
		{
			Notation = "l1",
			NotationHTML = "<em>l<sub>1</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		public static Variable<Length> ACI_l2 => new Variable<Length>
		{
			Notation = "l2",
			NotationHTML = "<em>l<sub>2</sub></em>",
			Defintion = $"..TODO.., {LengthUnit.Inch }",
			Value = Length.Zero,
		};
		/// <summary>
		/// Force-typed and distinguished from the length symbol l only by case in Notation and
		/// NotationHTML. Lr below follows the same force pattern.
		/// </summary>
		public static Variable<Force> ACI_L => new Variable<Force>
		{
			Notation = "L",
			NotationHTML = "<em>L</em>",
			Defintion = $"..TODO.., {ForceUnit.PoundForce }",
			Value = Force.Zero,
		};
		public static Variable<Force> ACI_Lr => new Variable<Force>
		{
			Notation = "Lr",
			NotationHTML = "<em>L<sub>r</sub></em>",
			Defintion = $"..TODO.., {ForceUnit.PoundForce }",
			Value = Force.Zero,
		};
		/// <summary>
		/// Torque symbols name TorqueUnit.PoundForceInch in their Defintion and start at
		/// Torque.Zero.
		/// </summary>
		public static Variable<Torque> ACI_M => new Variable<Torque>
		{
			Notation = "M",
			NotationHTML = "<em>M</em>",
			Defintion = $"..TODO.., {TorqueUnit.PoundForceInch }",
			Value = Torque.Zero,
		};
		/// <summary>
		/// Torque symbol with subscript a. It follows the same construction as M, so each read
		/// yields a new Variable&lt;Torque&gt; at zero.
		/// </summary>
		public static Variable<Torque> ACI_Ma => new Variable<Torque>
		{
			Notation = "Ma",
			NotationHTML = "<em>M<sub>a</sub></em>",
			Defintion = $"..TODO.., {TorqueUnit.PoundForceInch }",
			Value = Torque.Zero,
		};
    }
}
