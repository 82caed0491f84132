/*
 * Supplies a catalogue of notation variables for Greek-letter symbols, plus yt, as static
 * read-only properties whose getters build a fresh Variable<T> on every read. Each instance
 * carries the plain-text symbol and an HTML rendering of it. It also holds a Defintion string that
 * ends with a unit label after a comma, the reference "ACI 318-19 2.2", and a zero Value of the
 * property's declared quantity type. No state is shared between properties or between reads, so
 * changes made to one returned object never show up in a later read, and no call order is needed.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

public static partial class ACI31819CH02
{
	/// <summary>
	/// Because the getter runs new() on every access, two reads of ACI_yt give two separately built
	/// objects, so keep the returned instance if later steps must see the same one. The
	/// interpolated LengthUnit.Inch is an enum, so it formats as its member name and Defintion ends
	/// with ", Inch".
	/// </summary>
	public static Variable<Length> ACI_yt
	{ get => new()
		{ Notation = "yt", NotationHTML = "<em>y<sub>t</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	/// <summary>
	/// AngleUnit.Degree formats as "Degree" in the label. Angle.Zero is zero in every angle unit,
	/// so reading Value as degrees or radians both give 0 until a caller assigns something else.
	/// </summary>
	public static Variable<Angle> ACI_alpha
	{ get => new()
		{ Notation = "α", NotationHTML = "<em>α</em>", Defintion = $"..TODO.., {AngleUnit.Degree}", Reference = "ACI 318-19 2.2", Value = Angle.Zero }; }

	/// <summary>
	/// A plain double carries no unit, so the label is the fixed word "Unitless" and nothing
	/// converts the number. This differs from the Ratio-typed entries, whose Value knows its own
	/// unit.
	/// </summary>
	public static Variable<double> ACI_alphac
	{ get => new()
		{ Notation = "αc", NotationHTML = "<em>α<sub>c</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	/// <summary>
	/// The interpolation here formats a Ratio value rather than a unit enum, so the label text
	/// comes from Ratio's own string formatting. The Value is zero stored as a decimal fraction,
	/// and a later value of 0.25 decimal fraction would read as 25 in percent.
	/// </summary>
	public static Variable<Ratio> ACI_alphaf
	{ get => new()
		{ Notation = "αf", NotationHTML = "<em>α<sub>f</sub></em>", Defintion = $"..TODO.., {Ratio.FromDecimalFractions(0)}", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	public static Variable<double> ACI_alphafm
	{ get => new()
		{ Notation = "αfm", NotationHTML = "<em>α<sub>fm</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_alphas
	{ get => new()
		{ Notation = "αs", NotationHTML = "<em>α<sub>s</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	/// <summary>
	/// The HTML pattern puts the Greek letter in em and the trailing characters in sub, so "α1"
	/// becomes "&lt;em&gt;α&lt;sub&gt;1&lt;/sub&gt;&lt;/em&gt;".
	/// </summary>
	public static Variable<Angle> ACI_alpha1
	{ get => new()
		{ Notation = "α1", NotationHTML = "<em>α<sub>1</sub></em>", Defintion = $"..TODO.., {AngleUnit.Degree}", Reference = "ACI 318-19 2.2", Value = Angle.Zero }; }

	/// <summary>
	/// The β family is typed as Ratio, but its label is the fixed word "Unitless" rather than an
	/// interpolated RatioUnit name. The Defintion text and the Value type are therefore set
	/// independently of each other.
	/// </summary>
	public static Variable<Ratio> ACI_beta
	{ get => new()
		{ Notation = "β", NotationHTML = "<em>β</em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	public static Variable<Ratio> ACI_betab
	{ get => new()
		{ Notation = "βb", NotationHTML = "<em>β<sub>b</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	/// <summary>
	/// Within the β letters, the types mix double and Ratio: ACI_betac.Value is a double, while
	/// ACI_betab.Value is a Ratio. Callers must read each Value through the type the property
	/// declares.
	/// </summary>
	public static Variable<double> ACI_betac
	{ get => new()
		{ Notation = "βc", NotationHTML = "<em>β<sub>c</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<Ratio> ACI_betadns
	{ get => new()
		{ Notation = "βdns", NotationHTML = "<em>β<sub>dns</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	public static Variable<Ratio> ACI_betads
	{ get => new()
		{ Notation = "βds", NotationHTML = "<em>β<sub>ds</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	public static Variable<double> ACI_betan
	{ get => new()
		{ Notation = "βn", NotationHTML = "<em>β<sub>n</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_betas
	{ get => new()
		{ Notation = "βs", NotationHTML = "<em>β<sub>s</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_beta1
	{ get => new()
		{ Notation = "β1", NotationHTML = "<em>β<sub>1</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	/// <summary>
	/// All four γ entries are plain doubles with a zero Value and the "Unitless" label.
	/// </summary>
	public static Variable<double> ACI_gammaf
	{ get => new()
		{ Notation = "γf", NotationHTML = "<em>γ<sub>f</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_gammap
	{ get => new()
		{ Notation = "γp", NotationHTML = "<em>γ<sub>p</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_gammas
	{ get => new()
		{ Notation = "γs", NotationHTML = "<em>γ<sub>s</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_gammav
	{ get => new()
		{ Notation = "γv", NotationHTML = "<em>γ<sub>v</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_delta
	{ get => new()
		{ Notation = "δ", NotationHTML = "<em>δ</em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	/// <summary>
	/// The δ symbols differ in quantity type under the same letter. δc here and δu below are Length
	/// with an "Inch" label, while δ and δs are unitless doubles.
	/// </summary>
	public static Variable<Length> ACI_deltac
	{ get => new()
		{ Notation = "δc", NotationHTML = "<em>δ<sub>c</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	public static Variable<double> ACI_deltas
	{ get => new()
		{ Notation = "δs", NotationHTML = "<em>δ<sub>s</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<Length> ACI_deltau
	{ get => new()
		{ Notation = "δu", NotationHTML = "<em>δ<sub>u</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	/// <summary>
	/// The capital-Δ entries typed as Length all follow one shape. Each has a Length.Zero Value and
	/// ", Inch" as its label, and only the subscript in Notation and NotationHTML changes.
	/// </summary>
	public static Variable<Length> ACI_Deltacr
	{ get => new()
		{ Notation = "Δcr", NotationHTML = "<em>Δ<sub>cr</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	public static Variable<Length> ACI_Deltan
	{ get => new()
		{ Notation = "Δn", NotationHTML = "<em>Δ<sub>n</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	public static Variable<Length> ACI_Deltao
	{ get => new()
		{ Notation = "Δo", NotationHTML = "<em>Δ<sub>o</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	/// <summary>
	/// The Pressure label formats PressureUnit.PoundForcePerSquareInch as its member name. Here the
	/// HTML keeps the f outside the subscript ("Δf&lt;sub&gt;p&lt;/sub&gt;"), so the em/sub split
	/// is written by hand per symbol rather than always after the first character.
	/// </summary>
	public static Variable<Pressure> ACI_Deltafp
	{ get => new()
		{ Notation = "Δfp", NotationHTML = "<em>Δf<sub>p</sub></em>", Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}", Reference = "ACI 318-19 2.2", Value = Pressure.Zero }; }

	public static Variable<Pressure> ACI_Deltafps
	{ get => new()
		{ Notation = "Δfps", NotationHTML = "<em>Δf<sub>ps</sub></em>", Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}", Reference = "ACI 318-19 2.2", Value = Pressure.Zero }; }

	public static Variable<Pressure> ACI_Deltafpt
	{ get => new()
		{ Notation = "Δfpt", NotationHTML = "<em>Δf<sub>pt</sub></em>", Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}", Reference = "ACI 318-19 2.2", Value = Pressure.Zero }; }

	public static Variable<Length> ACI_Deltar
	{ get => new()
		{ Notation = "Δr", NotationHTML = "<em>Δ<sub>r</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	public static Variable<Length> ACI_Deltas
	{ get => new()
		{ Notation = "Δs", NotationHTML = "<em>Δ<sub>s</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	public static Variable<Length> ACI_Deltau
	{ get => new()
		{ Notation = "Δu", NotationHTML = "<em>Δ<sub>u</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	public static Variable<Length> ACI_Deltax
	{ get => new()
		{ Notation = "Δx", NotationHTML = "<em>Δ<sub>x</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	/// <summary>
	/// Numeric subscripts work the same way as letters: "Δ1" renders as
	/// "&lt;em&gt;Δ&lt;sub&gt;1&lt;/sub&gt;&lt;/em&gt;".
	/// </summary>
	public static Variable<Length> ACI_Delta1
	{ get => new()
		{ Notation = "Δ1", NotationHTML = "<em>Δ<sub>1</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	public static Variable<Length> ACI_Delta2
	{ get => new()
		{ Notation = "Δ2", NotationHTML = "<em>Δ<sub>2</sub></em>", Defintion = $"..TODO.., {LengthUnit.Inch}", Reference = "ACI 318-19 2.2", Value = Length.Zero }; }

	/// <summary>
	/// The three ε entries are unitless doubles, so their values are plain numbers with no unit
	/// conversion on read.
	/// </summary>
	public static Variable<double> ACI_epsiloncu
	{ get => new()
		{ Notation = "εcu", NotationHTML = "<em>ε<sub>cu</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_epsilont
	{ get => new()
		{ Notation = "εt", NotationHTML = "<em>ε<sub>t</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_epsilonty
	{ get => new()
		{ Notation = "εty", NotationHTML = "<em>ε<sub>ty</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	/// <summary>
	/// This property is Angle-typed, yet the label is the fixed word "Unitless" rather than an
	/// AngleUnit name as in ACI_alpha. The Value still converts like any Angle.
	/// </summary>
	public static Variable<Angle> ACI_theta
	{ get => new()
		{ Notation = "θ", NotationHTML = "<em>θ</em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = Angle.Zero }; }

	public static Variable<double> ACI_lambda
	{ get => new()
		{ Notation = "λ", NotationHTML = "<em>λ</em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_lambdaa
	{ get => new()
		{ Notation = "λa", NotationHTML = "<em>λ<sub>a</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	/// <summary>
	/// The subscript can itself be a Greek letter. Here Δ sits inside the sub element, and the
	/// property name spells it as "Delta".
	/// </summary>
	public static Variable<double> ACI_lambdaDelta
	{ get => new()
		{ Notation = "λΔ", NotationHTML = "<em>λ<sub>Δ</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_lambdas
	{ get => new()
		{ Notation = "λs", NotationHTML = "<em>λ<sub>s</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_mu
	{ get => new()
		{ Notation = "μ", NotationHTML = "<em>μ</em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_xi
	{ get => new()
		{ Notation = "ξ", NotationHTML = "<em>ξ</em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	/// <summary>
	/// RatioUnit.DecimalFraction formats as "DecimalFraction", which matches the unit that
	/// FromDecimalFractions uses for the zero Value. Each ρ entry from here on has this shape.
	/// </summary>
	public static Variable<Ratio> ACI_rho
	{ get => new()
		{ Notation = "ρ", NotationHTML = "<em>ρ</em>", Defintion = $"..TODO.., {RatioUnit.DecimalFraction}", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	/// <summary>
	/// The prime stays inside the em but outside any sub element, since this symbol has no
	/// subscript. The property name spells the apostrophe as "prime".
	/// </summary>
	public static Variable<Ratio> ACI_rhoprime
	{ get => new()
		{ Notation = "ρ'", NotationHTML = "<em>ρ'</em>", Defintion = $"..TODO.., {RatioUnit.DecimalFraction}", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	public static Variable<Ratio> ACI_rhol
	{ get => new()
		{ Notation = "ρl", NotationHTML = "<em>ρ<sub>l</sub></em>", Defintion = $"..TODO.., {RatioUnit.DecimalFraction}", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	public static Variable<Ratio> ACI_rhop
	{ get => new()
		{ Notation = "ρp", NotationHTML = "<em>ρ<sub>p</sub></em>", Defintion = $"..TODO.., {RatioUnit.DecimalFraction}", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	public static Variable<Ratio> ACI_rhos
	{ get => new()
		{ Notation = "ρs", NotationHTML = "<em>ρ<sub>s</sub></em>", Defintion = $"..TODO.., {RatioUnit.DecimalFraction}", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	public static Variable<Ratio> ACI_rhot
	{ get => new()
		{ Notation = "ρt", NotationHTML = "<em>ρ<sub>t</sub></em>", Defintion = $"..TODO.., {RatioUnit.DecimalFraction}", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	public static Variable<Ratio> ACI_rhov
	{ get => new()
		{ Notation = "ρv", NotationHTML = "<em>ρ<sub>v</sub></em>", Defintion = $"..TODO.., {RatioUnit.DecimalFraction}", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	public static Variable<Ratio> ACI_rhow
	{ get => new()
		{ Notation = "ρw", NotationHTML = "<em>ρ<sub>w</sub></em>", Defintion = $"..TODO.., {RatioUnit.DecimalFraction}", Reference = "ACI 318-19 2.2", Value = Ratio.FromDecimalFractions(0.0) }; }

	/// <summary>
	/// Two σ-named properties exist, told apart by the trailing underscore. ACI_sigma uses the
	/// final-form character "ς" with a double Value, while ACI_sigma_ below uses "σ" with a
	/// Pressure Value labelled in pound-force per square inch.
	/// </summary>
	public static Variable<double> ACI_sigma
	{ get => new()
		{ Notation = "ς", NotationHTML = "<em>ς</em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<Pressure> ACI_sigma_
	{ get => new()
		{ Notation = "σ", NotationHTML = "<em>σ</em>", Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}", Reference = "ACI 318-19 2.2", Value = Pressure.Zero }; }

	/// <summary>
	/// The φ entries are unitless doubles. The letter after φ in the name becomes the subscript, so
	/// ACI_phiK renders as "&lt;em&gt;φ&lt;sub&gt;K&lt;/sub&gt;&lt;/em&gt;".
	/// </summary>
	public static Variable<double> ACI_phi
	{ get => new()
		{ Notation = "φ", NotationHTML = "<em>φ</em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_phiK
	{ get => new()
		{ Notation = "φK", NotationHTML = "<em>φ<sub>K</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_phip
	{ get => new()
		{ Notation = "φp", NotationHTML = "<em>φ<sub>p</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	/// <summary>
	/// The two τ entries are Pressure-typed with Pressure.Zero, and their multi-letter subscripts
	/// sit whole inside one sub element.
	/// </summary>
	public static Variable<Pressure> ACI_taucr
	{ get => new()
		{ Notation = "τcr", NotationHTML = "<em>τ<sub>cr</sub></em>", Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}", Reference = "ACI 318-19 2.2", Value = Pressure.Zero }; }

	public static Variable<Pressure> ACI_tauuncr
	{ get => new()
		{ Notation = "τuncr", NotationHTML = "<em>τ<sub>uncr</sub></em>", Defintion = $"..TODO.., {PressureUnit.PoundForcePerSquareInch}", Reference = "ACI 318-19 2.2", Value = Pressure.Zero }; }

	/// <summary>
	/// A subscript can contain a comma. "Ψbrg,sl" renders as
	/// "&lt;em&gt;Ψ&lt;sub&gt;brg,sl&lt;/sub&gt;&lt;/em&gt;", while the property name drops the
	/// comma and capitalises Psi.
	/// </summary>
	public static Variable<double> ACI_Psibrgsl
	{ get => new()
		{ Notation = "Ψbrg,sl", NotationHTML = "<em>Ψ<sub>brg,sl</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_Psic
	{ get => new()
		{ Notation = "Ψc", NotationHTML = "<em>Ψ<sub>c</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	/// <summary>
	/// ACI_PsicN, ACI_PsicP and ACI_PsicV share the "c," prefix and differ only in the final
	/// letter. Each is a unitless double starting at 0.
	/// </summary>
	public static Variable<double> ACI_PsicN
	{ get => new()
		{ Notation = "Ψc,N", NotationHTML = "<em>Ψ<sub>c,N</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_PsicP
	{ get => new()
		{ Notation = "Ψc,P", NotationHTML = "<em>Ψ<sub>c,P</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_PsicV
	{ get => new()
		{ Notation = "Ψc,V", NotationHTML = "<em>Ψ<sub>c,V</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	/// <summary>
	/// The cp and ec groups extend the letter after the comma with "a" (Na). The name appends it
	/// directly, so ACI_PsicpNa maps to "Ψcp,Na".
	/// </summary>
	public static Variable<double> ACI_PsicpN
	{ get => new()
		{ Notation = "Ψcp,N", NotationHTML = "<em>Ψ<sub>cp,N</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_PsicpNa
	{ get => new()
		{ Notation = "Ψcp,Na", NotationHTML = "<em>Ψ<sub>cp,Na</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_Psie
	{ get => new()
		{ Notation = "Ψe", NotationHTML = "<em>Ψ<sub>e</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_PsiecN
	{ get => new()
		{ Notation = "Ψec,N", NotationHTML = "<em>Ψ<sub>ec,N</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	public static Variable<double> ACI_PsiecNa
	{ get => new()
		{ Notation = "Ψec,Na", NotationHTML = "<em>Ψ<sub>ec,Na</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }

	/// <summary>
	/// A new symbol needs a property of the same shape, filling Notation, NotationHTML, Defintion,
	/// Reference and a zero Value of the matching type.
	/// </summary>
	public static Variable<double> ACI_PsiecV
	{ get => new()
		{ Notation = "Ψec,V", NotationHTML = "<em>Ψ<sub>ec,V</sub></em>", Defintion = "..TODO.., Unitless", Reference = "ACI 318-19 2.2", Value = 0.0 }; }
}
