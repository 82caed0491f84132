/*
 * Provides fixed size limits for anchors and a catalogue of notation entries, each a Variable<T>
 * holding a plain Notation, an HTML rendering, a definition text, a reference tag and a unit-typed
 * starting Value. The limits are static fields computed once when the class is first used. One
 * method scales a diameter into a hole-size cap. Each catalogue property builds a new Variable on
 * every read and shares no state, so a caller takes an entry, fills its Value and uses it in its
 * own calculation or report, with no call order required. Quantities use UnitsNet types, so inch,
 * psi and pound-force values convert when compared or combined.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters
{
    /// <summary>
    /// Static only, with no constructor. The limit fields come first. The entries follow, with
    /// Latin symbols first, then Greek and delta symbols, then a closing group of Ψ, spacing and
    /// shear-strength entries.
    /// </summary>
    public static class AC5824CH01
    {
        // values defined in standard as minimum
        public static Length AnchorDiameterLimitMin = Length.FromInches(.25);
        /// <summary>
        /// Upper bound paired with the minimum field above: a nominal 0.5 in diameter lies between
        /// 0.25 in and 1 in, while 1.25 in lies above this cap. Unlike the entry properties below,
        /// this is a field evaluated once, not rebuilt on each read.
        /// </summary>
        public static Length AnchorDiameterLimitMax = Length.FromInches(1);

        /// <summary>
        /// Returns the largest drilled-hole diameter allowed for a given anchor diameter by scaling
        /// da by 1.5. Length is a UnitsNet struct, so da cannot be null. A zero da returns zero,
        /// and a negative da returns a negative cap because nothing here checks sign or range.
        /// </summary>
        public static Length AnchorHoleDiameterLimitMax (Length da)
        {
            // UnitsNet scalar multiplication keeps the unit of da: 0.5 in gives 0.75 in, and 12.7
            // mm gives 19.05 mm. Comparisons against a hole size in another unit still work
            // because UnitsNet converts when comparing.
            return 1.5 * da;
        }

        // values defined in standard as minimum
        public static Length AnchorEmbedmentLimitMinGrouted = Length.FromInches(3);
        /// <summary>
        /// The ungrouted minimum of 1.625 in (one and five-eighths inch) is below the grouted 3 in,
        /// so a 2 in embedment meets this limit but not the grouted one.
        /// </summary>
        public static Length AnchorEmbedmentLimitMinUngrouted = Length.FromInches(1.625);
        /// <summary>
        /// Holds the same number as the ungrouted minimum but is a separate field, so either value
        /// can change without affecting the other.
        /// </summary>
        public static Length AnchorEmbedmentLimitMinClay = Length.FromInches(1.625);

        /// <summary>
        /// Area entry seeded at 0 in². In Notation, the ~{…} braces mark the subscript that
        /// NotationHTML renders with a sub element.
        /// </summary>
        public static Variable<Area> AC_Ab
        {
            // There is no backing field. The getter rebuilds the entry, so a change made to one
            // returned entry never shows up in a later read.
            get
            {
                // Target-typed new takes Variable<Area> from the property type. NotationHTML is an
                // @$ string, so any literal brace added there must be doubled to avoid being read
                // as an interpolation hole. The @-only Notation keeps braces such as ~{b} as plain
                // text.
                return new ()
                {
                    Notation = @"A~{b}",
                    NotationHTML = @$"<em>A<sub>b</sub></em>",
                    Defintion = @"effective cross-sectional area of reinforcing steel",
                    Reference = @"AC58-24 1.5",
                    Value = Area.FromSquareInches(0),
                };
            }
        }

        /// <summary>
        /// Tension-side counterpart of AC_AseV, with the same Area type and the same 0 in² seed.
        /// Because both share one type, reading one where the other is meant raises no compile
        /// error.
        /// </summary>
        public static Variable<Area> AC_AseN
        {
            get
            {
                return new ()
                {
                    Notation = @"A~{se,N}",
                    NotationHTML = @$"<em>A<sub>se,N</sub></em>",
                    Defintion = @"effective cross-sectional area of anchor in tension.",
                    Reference = @"AC58-24 1.5",
                    Value = Area.FromSquareInches(0),
                };
            }
        }

        /// <summary>
        /// Seeded in square inches. A caller may set it in mm², for example 91.6 mm², and still
        /// compare it against inch-based areas, because UnitsNet Area converts units on comparison.
        /// </summary>
        public static Variable<Area> AC_AseV
        {
            get
            {
                return new ()
                {
                    Notation = @"A~{se,V}",
                    NotationHTML = @$"<em>A<sub>se,V</sub></em>",
                    Defintion = @"effective cross-sectional area of anchor in shear.",
                    Reference = @"AC58-24 1.5",
                    Value = Area.FromSquareInches(0),
                };
            }
        }

        /// <summary>
        /// Length entry for edge distance. Its Defintion text names both the ug and br variants,
        /// while the next property carries only the ug form in its Notation.
        /// </summary>
        public static Variable<Length> AC_camin
        {
            get
            {
                return new ()
                {
                    Notation = @"c~{a,min}",
                    NotationHTML = @$"<em>c<sub>a,min</sub></em>",
                    Defintion = @"minimum edge distance permitted with a reduced capacity for ungrouted CMU construction (ca,min,ug) and brick masonry construction (ca,min,br)",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Notation adds a third subscript item, ug, to c~{a,min}. Value starts at 0 in like the
        /// other edge-distance entries.
        /// </summary>
        public static Variable<Length> AC_caminug
        {
            get
            {
                return new ()
                {
                    Notation = @"c~{a,min,ug}",
                    NotationHTML = @$"<em>c<sub>a,min,ug</sub></em>",
                    Defintion = @"minimum edge distance permitted with a reduced capacity for ungrouted CMU construction (ca,min,ug) and brick masonry construction (ca,min,br)",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Seeded at 0 in. A measured edge distance compared against the unfilled seed meets any
        /// non-negative value, so a caller sets Value before using it as a threshold.
        /// </summary>
        public static Variable<Length> AC_ccr
        {
            get
            {
                return new ()
                {
                    Notation = @"c~{cr}",
                    NotationHTML = @$"<em>c<sub>cr</sub></em>",
                    Defintion = @"minimum edge distance permitted with a reduced capacity for ungrouted CMU construction (ca,min,ug) and brick masonry construction (ca,min,br)",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Nominal anchor diameter. A filled Value is the kind of Length that
        /// AnchorHoleDiameterLimitMax takes and that the two diameter limit fields bracket. This is
        /// the last entry whose Notation uses the ~{…} subscript form.
        /// </summary>
        public static Variable<Length> AC_da
        {
            get
            {
                return new ()
                {
                    Notation = @"d~{a}",
                    NotationHTML = @$"<em>d<sub>a</sub></em>",
                    Defintion = @"nominal outside diameter of post-installed anchor, inches",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Drilled-hole diameter, which a caller can check against AnchorHoleDiameterLimitMax(da).
        /// With da = 0.375 in, that cap is 0.5625 in. From here on, Notation uses Unicode
        /// mathematical italic letters with no subscript marker.
        /// </summary>
        public static Variable<Length> AC_do
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑑𝑜",
                    NotationHTML = @$"<em>d<sub>o</sub></em>",
                    Defintion = @"nominal diameter of drilled hole in the masonry",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Held as a plain double seeded at 0. The earthquake effect carries no UnitsNet unit here,
        /// so whatever unit a caller works in is not tracked by the type.
        /// </summary>
        public static Variable<double> AC_E
        {
            get
            {
                return new ()
                {
                    Notation = @"𝐸",
                    NotationHTML = @$"<em>E</em>",
                    Defintion = @"Effect of horizontal (Eh) and vertical (Ev) earthquake-induced forces",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Force seeded at 0 lbf. Its definition points to EQ 8-10, the same equation named in the
        /// AC_Nki and AC_Nkoi definitions.
        /// </summary>
        public static Variable<Force> AC_Fk
        {
            get
            {
                return new ()
                {
                    Notation = @"𝐹𝑘",
                    NotationHTML = @$"<em>F<sub>k</sub></em>",
                    Defintion = @"characteristic capacity for a test series, calculated in accordance with EQ 8-10",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Mean of series x. AC_vx divides that series' sample standard deviation by this mean: a
        /// 2,000 lbf mean with a 240 lbf deviation gives vx = 12 percent.
        /// </summary>
        public static Variable<Force> AC_Fbarx
        {
            get
            {
                return new ()
                {
                    Notation = @"𝐹̄𝑥",
                    NotationHTML = @$"<em>F<sub>x</sub></em>",
                    Defintion = @"mean capacity of test series x",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Pressure entries start at 0 psi. UnitsNet keeps the psi unit with the value, so an
        /// unconverted zero prints in psi.
        /// </summary>
        public static Variable<Pressure> AC_fprimem
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓′𝑚",
                    NotationHTML = @$"<em>f'<sub>m</sub></em>",
                    Defintion = @"specified 28-day compressive strength of masonry",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Grout counterpart of AC_fprimem, with the same unit and seed. Both Notation and
        /// NotationHTML write the prime as an apostrophe.
        /// </summary>
        public static Variable<Pressure> AC_fprimeg
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓′𝑔",
                    NotationHTML = @$"<em>f'<sub>g</sub></em>",
                    Defintion = @"specified 28-day compressive strength of grout",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Indexed by the same masonry strength i as AC_fgi. Together the two describe the unit and
        /// grout strengths behind one reported masonry strength.
        /// </summary>
        public static Variable<Pressure> AC_fbi
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑏,𝑖",
                    NotationHTML = @$"<em>f<sub>b,i</sub></em>",
                    Defintion = @"unit compressive strength corresponding to reported masonry strength i",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Reference holds the text "AC58:23 - 1.5 Notations", as do AC_Nki, AC_Nklt and AC_tauki.
        /// Code that matches on the "AC58-24 1.5" text used elsewhere does not pick up these four
        /// entries.
        /// </summary>
        public static Variable<Pressure> AC_fbi28Plus
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑏,𝑖(28+)",
                    NotationHTML = @$"<em>f<sub>b,i(28+)</sub></em>",
                    Defintion = @"ASTM C140 unit compressive strength tested at or beyond 28 days from manufacture",
                    Reference = @"AC58:23 - 1.5 Notations",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// The age t, in days, appears only in the symbol. No field stores it, so callers keep the
        /// age alongside the strength they put in Value.
        /// </summary>
        public static Variable<Pressure> AC_fbit
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑏,𝑖(𝑡)",
                    NotationHTML = @$"<em>f<sub>b,i(t)</sub></em>",
                    Defintion = @"unit compressive strength at age t, in days, of grout during testing",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Per-series unit strength. The series index x matches the x of AC_Fbarx, AC_vx and
        /// AC_fgtestx.
        /// </summary>
        public static Variable<Pressure> AC_fbtestx
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑏,𝑡𝑒𝑠𝑡,𝑥",
                    NotationHTML = @$"<em>f<sub>b,test,x</sub></em>",
                    Defintion = @"unit compressive strength tested in accordance with ASTM C140 for series x",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Grout partner of AC_fbi for the same reported masonry strength i. It is seeded at 0 psi
        /// like every Pressure entry in the catalogue.
        /// </summary>
        public static Variable<Pressure> AC_fgi
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑔,𝑖",
                    NotationHTML = @$"<em>f<sub>g,i</sub></em>",
                    Defintion = @"grout compressive strength corresponding to reported masonry strength i",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Described as calculated by regression rather than tested. No regression runs here, so
        /// Value stays 0 psi until a caller stores its own result.
        /// </summary>
        public static Variable<Pressure> AC_fgi28
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑔,𝑖(28)",
                    NotationHTML = @$"<em>f<sub>g,i(28)</sub></em>",
                    Defintion = @"best-fit (i.e. calculated, not tested) 28-day grout compressive strength using least-square regression of ASTM C1019 test data for use in EQ 8-1",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Time-dependent grout strength. As with AC_fbit, the age t exists only in the notation
        /// and is not held by the entry.
        /// </summary>
        public static Variable<Pressure> AC_fgit
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑔,𝑖(𝑡)",
                    NotationHTML = @$"<em>f<sub>g,i(t)</sub></em>",
                    Defintion = @"grout compressive strength at age t, in days, of grout during testing",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Tested per series x under ASTM C1019, the test standard also named in the AC_fgi28
        /// definition.
        /// </summary>
        public static Variable<Pressure> AC_fgtestx
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑔,𝑡𝑒𝑠𝑡,𝑥",
                    NotationHTML = @$"<em>f<sub>g,test,x</sub></em>",
                    Defintion = @"grout compressive strength tested in accordance with ASTM C1019 for series x",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Written without a prime, which keeps it apart from the specified strength in AC_fprimem
        /// even though both hold a Pressure seeded at 0 psi.
        /// </summary>
        public static Variable<Pressure> AC_fm
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑚",
                    NotationHTML = @$"<em>f<sub>m</sub></em>",
                    Defintion = @"masonry compressive streng",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// One entry covers mortar, masonry and grout. Which material a filled Value belongs to is
        /// not recorded by the entry itself.
        /// </summary>
        public static Variable<Pressure> AC_fr
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑟",
                    NotationHTML = @$"<em>f<sub>r</sub></em>",
                    Defintion = @"tensile strength of mortar, masonry, and grout, as applicable",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Separate from AC_fr even though both carry tensile strength in psi, so one can be filled
        /// without the other.
        /// </summary>
        public static Variable<Pressure> AC_ft
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑡",
                    NotationHTML = @$"<em>f<sub>t</sub></em>",
                    Defintion = @"masonry tensile strength",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Rod steel strength. UnitsNet lets a caller set it in ksi, and 125 ksi reads back as
        /// 125,000 psi when converted.
        /// </summary>
        public static Variable<Pressure> AC_futa
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑓𝑢𝑡𝑎",
                    NotationHTML = @$"<em>f<sub>uta</sub></em>",
                    Defintion = @"minimum specified tensile strength of threaded rod",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Measured from the masonry surface to the face-shell-to-grout interface, so for a
        /// face-shell-only hole it cannot exceed the face-shell thickness held in AC_tf.
        /// </summary>
        public static Variable<Length> AC_hb
        {
            get
            {
                return new ()
                {
                    Notation = @"ℎ𝑏",
                    NotationHTML = @$"<em>h<sub>b</sub></em>",
                    Defintion = @"effective embedment depth of the anchor element installted in the face shell of the unit measured from the masonry surface to the face-shell-to-grout interface",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Per its definition, the measurement differs between grouted and ungrouted or brick
        /// construction. One entry serves both cases, so the caller's construction type decides how
        /// Value is measured. A filled Value is the quantity the embedment-minimum fields above
        /// bound.
        /// </summary>
        public static Variable<Length> AC_hef
        {
            get
            {
                return new ()
                {
                    Notation = @"ℎ𝑒𝑓",
                    NotationHTML = @$"<em>h<sub>ef</sub></em>",
                    Defintion = @"for grouted CMU construction, the effective embedment depth of the anchor element, measured from the masonry surface to the deepest point at which bond to the adhesive material is established. for ungrouted CMU and brick masonry construction, the effective embedment of the anchor element, measured from the masonry surface to the deepest point at which the anchor element",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Starts where AC_hb stops. For a grouted anchor, the two lengths laid end to end reach
        /// the deepest bonded point described for hef: 1.25 in plus 3 in gives 4.25 in.
        /// </summary>
        public static Variable<Length> AC_hg
        {
            get
            {
                return new ()
                {
                    Notation = @"ℎ𝑔",
                    NotationHTML = @$"<em>h<sub>g</sub></em>",
                    Defintion = @"effective embedment depth of the anchor element installed in grout, measured from the face-shell-to-grout interface to the deepest point at which bond to the adhesive material is established",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Applies only to ungrouted and brick construction. It is measured to the end of the
        /// anchor element rather than to a bond point.
        /// </summary>
        public static Variable<Length> AC_hrod
        {
            get
            {
                return new ()
                {
                    Notation = @"ℎ𝑟𝑜𝑑",
                    NotationHTML = @$"<em>h<sub>rod</sub></em>",
                    Defintion = @"(for ungrouted CMU and brick masonry construction only) the embedment depth of the anchor element, measured from the masonry surface to the end of the anchor element",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Excludes the anchor element and measures to the deepest non-adhesive component, such as
        /// a screen tube, so it describes the screen depth, not the rod depth.
        /// </summary>
        public static Variable<Length> AC_hscreen
        {
            get
            {
                return new ()
                {
                    Notation = @"ℎ𝑠𝑐𝑟𝑒𝑒𝑛",
                    NotationHTML = @$"<em>h<sub>screen</sub></em>",
                    Defintion = @"for ungrouted CMU and brick masonry construction, nominal embedment depth of the adhesive anchor system, excluding the anchor element, measured from the masonry surface to the deepest point at which all non-adhesive components of the anchorage (e.g. screen tubes) are installed",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Thickness of a test slice, measured just before punch testing. The matching failure load
        /// per slice j is AC_Nualksulfj.
        /// </summary>
        public static Variable<Length> AC_hsl
        {
            get
            {
                return new ()
                {
                    Notation = @"ℎ𝑠𝑙",
                    NotationHTML = @$"<em>h<sub>sl</sub></em>",
                    Defintion = @"slice thickness as measured immediately prior to punch testing",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Drilled-hole depth. Together with AC_do it sets the hole geometry, and both are seeded
        /// at 0 in.
        /// </summary>
        public static Variable<Length> AC_ho
        {
            get
            {
                return new ()
                {
                    Notation = @"ℎ𝑜",
                    NotationHTML = @$"<em>h<sub>o</sub></em>",
                    Defintion = @"depth of drilled hole",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Held as a double rather than a Ratio. Its value depends on sample size n from a table,
        /// so it is read alongside AC_n. The seed is 0.
        /// </summary>
        public static Variable<double> AC_K
        {
            get
            {
                return new ()
                {
                    Notation = @"𝐾",
                    NotationHTML = @$"<em>K</em>",
                    Defintion = @"tolerance factor corresponding to a 5 percent probability of non-exceedance with a confidence of 90 percent derived from a noncentral t-distribution for which the population standard deviation is unknown (values for specific samples sizes n are provided in Table 8.1)",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Notation "k,m" renders as k with subscript m in HTML. Held as int, so it stores whole
        /// numbers only.
        /// </summary>
        public static Variable<int> AC_k
        {
            get
            {
                return new ()
                {
                    Notation = @"k,m",
                    NotationHTML = @$"<em>k<sub>m</sub></em>",
                    Defintion = @"effectiveness factor",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        public static Variable<Length> AC_lbrick
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑙𝑏𝑟𝑖𝑐𝑘",
                    NotationHTML = @$"<em>l<sub>brick</sub></em>",
                    Defintion = @"greatest length of brick installed condition; orthogonal to axis of anchor installation in the face of the masonry wall",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Smallest of the adhesion forces in series x. Loads of 1,800, 1,650 and 1,720 lbf give
        /// 1,650 lbf. The minimum is not computed here; a caller stores it.
        /// </summary>
        public static Variable<Force> AC_minNadhx
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑚𝑖𝑛𝑁𝑎𝑑ℎ,𝑥",
                    NotationHTML = @$"<em>min N<sub>adh,x</sub></em>",
                    Defintion = @"minimum value of adhesion force determined for Test series x",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Load at loss of adhesion. AC_alphaadh relates it to the peak load, and AC_Deltabarlim
        /// records the mean displacement at this load.
        /// </summary>
        public static Variable<Force> AC_Nadh
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑎𝑑ℎ",
                    NotationHTML = @$"<em>N<sub>adh</sub></em>",
                    Defintion = @"tensile load corresponding to loss of adhesion between adhesive and masonry",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Capacity at the minimum cure time. It is a Force seeded at 0 lbf and has no time field
        /// of its own.
        /// </summary>
        public static Variable<Force> AC_Ncure
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑐𝑢𝑟𝑒",
                    NotationHTML = @$"<em>N<sub>cure</sub></em>",
                    Defintion = @"tensile capacity corresponding to the manufacturer's specified minimum cure time",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Highest of the three simulated seismic tension loads, together with AC_Nint and AC_Nm.
        /// The getters impose no ordering among the three values.
        /// </summary>
        public static Variable<Force> AC_Neq
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑒𝑞",
                    NotationHTML = @$"<em>N<sub>eq</sub></em>",
                    Defintion = @"maximum tensile load to be applied in the simulated seismic tension test",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// The intermediate load of the seismic tension sequence, meant to lie between AC_Nm and
        /// AC_Neq. Nothing here checks that it does.
        /// </summary>
        public static Variable<Force> AC_Nint
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑖𝑛𝑡",
                    NotationHTML = @$"<em>N<sub>int</sub></em>",
                    Defintion = @"intermediate tensile load to be applied in the simulated seismic tension test",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Being a 5-percent fractile, about one result in twenty falls below it. Value is set by
        /// the caller, not derived from test data here.
        /// </summary>
        public static Variable<Force> AC_Nk
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑘",
                    NotationHTML = @$"<em>N<sub>k</sub></em>",
                    Defintion = @"characteristic tensile capacity of an anchor, i.e. the 5-percent fractile of test results",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Notation writes the ug qualifier in plain letters rather than Unicode italics. The HTML
        /// shows it as a second subscript item after k.
        /// </summary>
        public static Variable<Force> AC_Nkug
        {
            get
            {
                return new ()
                {
                    Notation = @"Nk,ug",
                    NotationHTML = @$"<em>N<sub>k,ug</sub></em>",
                    Defintion = @"characteristic tensile capacity of an anchor, i.e. the 5-percent fractile of test results",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Per-batch characteristic capacity from reliability tests. It pairs with AC_Nkoi, the
        /// per-batch value from reference tests, in the same unit.
        /// </summary>
        public static Variable<Force> AC_Nki
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑘,𝑖",
                    NotationHTML = @$"<em>N<sub>k,i</sub></em>",
                    Defintion = @"characteristic tensile capacity from reliability test series in masonry batch or test member i calculated in accordance with EQ 8-10",
                    Reference = @"AC58:23 - 1.5 Notations",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Characteristic capacity at long-term elevated temperature. AC_Nbarlt holds the matching
        /// mean, and AC_alphalt the related reduction factor.
        /// </summary>
        public static Variable<Force> AC_Nklt
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑘,𝑙𝑡",
                    NotationHTML = @$"<em>N<sub>k,lt</sub></em>",
                    Defintion = @"characteristic tensile capacity at long-term elevated temperature",
                    Reference = @"AC58:23 - 1.5 Notations",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Short-term temperature counterpart of AC_Nklt. AC_Nbarst holds the mean and AC_alphast
        /// the reduction factor.
        /// </summary>
        public static Variable<Force> AC_Nkst
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑘,𝑠𝑡v",
                    NotationHTML = @$"<em>N<sub>k,st</sub></em>",
                    Defintion = @"characteristic tensile capacity at short-term elevated temperature",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Reference-series characteristic capacity, kept apart from AC_Nk so that reliability and
        /// reference results do not overwrite each other.
        /// </summary>
        public static Variable<Force> AC_Nko
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑘,𝑜",
                    NotationHTML = @$"<em>N<sub>k,o</sub></em>",
                    Defintion = @"characteristic tensile capacity of an anchor in reference test series",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Per-batch version of AC_Nko, with its batch index i shared with AC_Nki and AC_Nbaroi.
        /// </summary>
        public static Variable<Force> AC_Nkoi
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑘,𝑜,𝑖",
                    NotationHTML = @$"<em>N<sub>k,o,i</sub></em>",
                    Defintion = @"characteristic tensile capacity from reference test series in masonry batch or test member i calculated in accordance with [EQ 8-10]",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// In the property name, "bar" marks a mean. Neither Notation nor NotationHTML here draws a
        /// bar; the overline span appears only in the HTML of AC_Deltabarlim and AC_taubaroi.
        /// </summary>
        public static Variable<Force> AC_Nbarlt
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑙𝑡",
                    NotationHTML = @$"<em>N<sub>lt</sub></em>",
                    Defintion = @"mean tensile capacity of an anchor at long-term elevated temperature",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// The lowest of the three seismic tension loads. It is seeded at 0 lbf like AC_Neq and
        /// AC_Nint.
        /// </summary>
        public static Variable<Force> AC_Nm
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑚",
                    NotationHTML = @$"<em>N<sub>m</sub></em>",
                    Defintion = @"minimum tensile load to be applied to an anchor in the simulated seismic tension test",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Mean reference capacity in batch i. AC_alpha divides reliability results by reference
        /// results, so this is the divisor side.
        /// </summary>
        public static Variable<Force> AC_Nbaroi
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑜,𝑖",
                    NotationHTML = @$"<em>N<sub>o,i</sub></em>",
                    Defintion = @"mean tensile capacity as determined from reference test series in masonry batch i",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Pullout capacity. It is held separately from the steel capacity in AC_Ns so both
        /// candidates can be compared by a caller.
        /// </summary>
        public static Variable<Force> AC_Np
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑝",
                    NotationHTML = @$"<em>N<sub>p</sub></em>",
                    Defintion = @"characteristic tensile pullout capacity of an anchor",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Reduced sustained load used when displacement criteria are not met at the required load
        /// in AC_Nreq.
        /// </summary>
        public static Variable<Force> AC_Nred
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑟𝑒𝑑",
                    NotationHTML = @$"<em>N<sub>red</sub></em>",
                    Defintion = @"reduced sustained load in a reliability test series as required to satisfy displacement criteria",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Required sustained load linked in its definition to Nsust,lt, which is held by
        /// AC_Nsustlt.
        /// </summary>
        public static Variable<Force> AC_Nreq
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑟𝑒𝑞",
                    NotationHTML = @$"<em>N<sub>req</sub></em>",
                    Defintion = @"required sustained load associated with Nsust,lt",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Steel tensile capacity. Its inputs, area AC_AseN and rod strength AC_futa, are separate
        /// entries and are not combined here.
        /// </summary>
        public static Variable<Force> AC_Ns
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑠",
                    NotationHTML = @$"<em>N<sub>s</sub></em>",
                    Defintion = @"characteristic steel tensile capacity of an anchor",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Mean capacity at short-term elevated temperature, the mean partner of AC_Nkst.
        /// </summary>
        public static Variable<Force> AC_Nbarst
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑠𝑡",
                    NotationHTML = @$"<em>N<sub>st</sub></em>",
                    Defintion = @"mean tensile capacity of an anchor at short-term elevated temperature",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Sustained load during freeze-thaw cycles. It is kept distinct from AC_Nsustlt even
        /// though both are Force entries seeded at 0 lbf.
        /// </summary>
        public static Variable<Force> AC_Nsustft
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑠𝑢𝑠𝑡,𝑓𝑡",
                    NotationHTML = @$"<em>N<sub>sust,ft</sub></em>",
                    Defintion = @"sustained tensile load applied during freezing and thawing cycles",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Sustained load at long-term temperature, the load referred to by AC_Nreq.
        /// </summary>
        public static Variable<Force> AC_Nsustlt
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑠𝑢𝑠𝑡,𝑙𝑡",
                    NotationHTML = @$"<em>N<sub>sust,lt</sub></em>",
                    Defintion = @"sustainted tensile load applied at long-term temperature",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Normalised peak load. Its raw counterpart is AC_Nutest, and AC_alphafm and AC_alphafut
        /// are the normalisation factors defined for masonry and steel strength.
        /// </summary>
        public static Variable<Force> AC_Nufm
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑢,𝑓𝑚",
                    NotationHTML = @$"<em>N<sub>u,fm</sub></em>",
                    Defintion = @"peak load measured in a tension test normalized by relevant material properties",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Raw peak load of one tension test. AC_Delta03 is read at 0.3 times a peak load, so with
        /// 4,000 lbf that reading falls at 1,200 lbf.
        /// </summary>
        public static Variable<Force> AC_Nutest
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑢,𝑡𝑒𝑠𝑡",
                    NotationHTML = @$"<em>N<sub>u,test</sub></em>",
                    Defintion = @"peak load measured in a tension test",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Mean reliability capacity in batch i. Divided by AC_Nbaroi for the same batch, it yields
        /// the kind of ratio AC_alpha holds.
        /// </summary>
        public static Variable<Force> AC_Nbarui
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑢,𝑖",
                    NotationHTML = @$"<em>N<sub>x</sub></em>",
                    Defintion = @"mean tensile capacity for reliabiluty test series conducted in masonry batch i",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Failure load of slice j, tied to the slice thickness in AC_hsl.
        /// </summary>
        public static Variable<Force> AC_Nualksulfj
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑢,𝑎𝑙𝑘/𝑠𝑢𝑙𝑓,𝑗",
                    NotationHTML = @$"<em>N<sub>u,alk/sulf,j</sub></em>",
                    Defintion = @"measured axial load corresponding to failure of slice, j",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Load held during crack-width cycling. It is a Force seeded at 0 lbf with no crack width
        /// stored alongside.
        /// </summary>
        public static Variable<Force> AC_Nw
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑁𝑤",
                    NotationHTML = @$"<em>N<sub>w</sub></em>",
                    Defintion = @"tensile load applied to anchor during crack width cycling",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Held as int with a seed of 0. Its definition covers three different counts or exponents,
        /// so the caller's context decides which meaning a filled Value has.
        /// </summary>
        public static Variable<int> AC_n
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑛",
                    NotationHTML = @$"<em>n</em>",
                    Defintion = @"number of replicates in a test series, number of anchors in an anchor group, and exponent for determining relationship of bond stress as a function of grout and unit compressive strength",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Minimum spacing. Its definition names ug and br variants that share this single entry.
        /// </summary>
        public static Variable<Length> AC_smin
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑠𝑚𝑖𝑛",
                    NotationHTML = @$"<em>s<sub>min</sub></em>",
                    Defintion = @"minimum spacing permitted for consideration of multiple anchor capacities in ungrouted CMU construction (smin,ug) and brick masonry construction (smin,br)",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Unlike the other entries, seeded at 1 lbf·ft instead of zero, so an unfilled read
        /// returns 1 rather than 0.
        /// </summary>
        public static Variable<Torque> AC_Tinst
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑇𝑖𝑛𝑠𝑡",
                    NotationHTML = @$"<em>T<sub>inst</sub></em>",
                    Defintion = @"specified tightening torque for setting or prestressing of an anchor in accordance with the MPII",
                    Reference = @"AC58-24 1.5",
                    Value = Torque.FromPoundForceFeet(1),
                };
            }
        }

        /// <summary>
        /// Brick thickness along the anchor axis. AC_lbrick is the greatest length across that
        /// axis.
        /// </summary>
        public static Variable<Length> AC_tbrick
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑡𝑏𝑟𝑖𝑐𝑘",
                    NotationHTML = @$"<em>t<sub>brick</sub></em>",
                    Defintion = @"thickness of brick unit in installed condition, parallel to axis of anchor installation",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Face-shell thickness, which bounds the face-shell embedment held in AC_hb.
        /// </summary>
        public static Variable<Length> AC_tf
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑡𝑓",
                    NotationHTML = @$"<em>t<sub>f</sub></em>",
                    Defintion = @"thickness of face shell",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Held as int hours, so it stores whole hours up to about 2.1 billion. AC_Deltaservice is
        /// the displacement extrapolated over this life.
        /// </summary>
        public static Variable<int> AC_tservice
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑡𝑠𝑒𝑟𝑣𝑖𝑐𝑒",
                    NotationHTML = @$"<em>t<sub>service</sub></em>",
                    Defintion = @"intended anchor service life in hours",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Wall thickness along the anchor axis, in the same orientation as AC_tbrick, seeded at 0
        /// in.
        /// </summary>
        public static Variable<Length> AC_twall
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑡𝑤𝑎𝑙𝑙",
                    NotationHTML = @$"<em>t<sub>wall</sub></em>",
                    Defintion = @"thickness of wall in installed condition; parallel to axis of anchor installation",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Highest of the three seismic shear loads, together with AC_Vint and AC_Vm. As with the
        /// tension set, no ordering among them is enforced.
        /// </summary>
        public static Variable<Force> AC_Veq
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑉𝑒𝑞",
                    NotationHTML = @$"<em>V<sub>eq</sub></em>",
                    Defintion = @"maximum shear load to be applied in hte simulated seismic shear tests",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Intermediate seismic shear load, seeded at 0 lbf like its two neighbours.
        /// </summary>
        public static Variable<Force> AC_Vint
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑉𝑖𝑛𝑡",
                    NotationHTML = @$"<em>V<sub>int</sub></em>",
                    Defintion = @"intermediate sheare load to be applied in the simulated seismic shear tests",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Lowest seismic shear load of the three.
        /// </summary>
        public static Variable<Force> AC_Vm
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑉𝑚",
                    NotationHTML = @$"<em>V<sub>m</sub></em>",
                    Defintion = @"minimum shear load to be applied in the simulated seismic shear tests",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Masonry crushing strength in shear. It sits beside AC_Vmb, the breakout strength, as a
        /// separate candidate value.
        /// </summary>
        public static Variable<Force> AC_Vmc
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑉𝑚c",
                    NotationHTML = @$"<em>V<sub>mc</sub></em>",
                    Defintion = @"Masonry crushing strength for anchors in shear.",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Shear capacity for shear failure, seeded at 0 lbf. AC_Vsseis holds the seismic
        /// steel-governed value.
        /// </summary>
        public static Variable<Force> AC_Vs
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑉𝑠",
                    NotationHTML = @$"<em>V<sub>s</sub></em>",
                    Defintion = @"characteristic shear capacity corresponding to shear failure",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Seismic shear capacity when governed by steel. It is kept separate from AC_Vs so seismic
        /// and non-seismic values can coexist.
        /// </summary>
        public static Variable<Force> AC_Vsseis
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑉𝑠,𝑠𝑒𝑖𝑠",
                    NotationHTML = @$"<em>V<sub>s,seis</sub></em>",
                    Defintion = @"seismic shear capacity as governed by steel failure",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Stored as a percent in a plain double: a deviation of 150 lbf on a 1,500 lbf mean gives
        /// 10, not 0.10.
        /// </summary>
        public static Variable<double> AC_vx
        {
            get
            {
                return new ()
                {
                    Notation = @"𝑣𝑥",
                    NotationHTML = @$"<em>v<sub>x</sub></em>",
                    Defintion = @"sample coefficient of variation for test series x equal to the sample standard deviation divided by the mean, percent",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Ratio entries start at Ratio.Zero in decimal fractions. A mean reliability capacity of
        /// 1,800 lbf over a reference of 2,000 lbf gives 0.9. To combine it with a double such as
        /// AC_alphareq, read its DecimalFractions.
        /// </summary>
        public static Variable<Ratio> AC_alpha
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼",
                    NotationHTML = @$"<em>α</em>",
                    Defintion = @"ratio of reliability tensile test results to reference tensile test results",
                    Reference = @"AC58-24 1.5",
                    Value = Ratio.Zero,
                };
            }
        }

        /// <summary>
        /// Load at loss of adhesion over peak load: AC_Nadh of 1,500 lbf with a 2,000 lbf peak
        /// gives 0.75.
        /// </summary>
        public static Variable<Ratio> AC_alphaadh
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝑎𝑑ℎ",
                    NotationHTML = @$"<em>α<sub>adh</sub></em>",
                    Defintion = @"ratio of the load at loss of adhesion to the peak load",
                    Reference = @"AC58-24 1.5",
                    Value = Ratio.Zero,
                };
            }
        }

        /// <summary>
        /// Additional reduction for Anchor Category 2. It is a double seeded at 0, so an unfilled
        /// read would zero any product it enters.
        /// </summary>
        public static Variable<double> AC_alphacat2
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝑐𝑎𝑡2",
                    NotationHTML = @$"<em>α<sub>cat2</sub></em>",
                    Defintion = @"additional reduction factor for Anchor Category 2",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Reduction tied to scatter of peak loads, the scatter that AC_vx measures. It is a plain
        /// double seeded at 0.
        /// </summary>
        public static Variable<double> AC_alphacov
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝐶𝑂𝑉",
                    NotationHTML = @$"<em>α<sub>COV</sub></em>",
                    Defintion = @"reduction factor associated with the coefficeint of variation of peak loads",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Ratio of cracked to uncracked capacity in the bed joint: 300 psi over 400 psi gives
        /// 0.75.
        /// </summary>
        public static Variable<Ratio> AC_alphacr
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝑐𝑟",
                    NotationHTML = @$"<em>α<sub>cr</sub></em>",
                    Defintion = @"ratio of cracked to uncracked anchor tensile capacity in the bed joint (i.e. τk,1e / τk,1b)",
                    Reference = @"AC58-24 1.5",
                    Value = Ratio.Zero,
                };
            }
        }

        /// <summary>
        /// Durability reduction factor. AC_tauduri and AC_taubaroi hold the bond stresses from the
        /// durability tests it relates to.
        /// </summary>
        public static Variable<double> AC_alphadur
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝑑𝑢𝑟",
                    NotationHTML = @$"<em>α<sub>dur</sub></em>",
                    Defintion = @"reduction factor for durability tests",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Normalisation for masonry strength, used alongside AC_Nufm. It is a double seeded at 0.
        /// </summary>
        public static Variable<double> AC_alphafm
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝑓𝑚",
                    NotationHTML = @$"<em>α<sub>fm</sub></em>",
                    Defintion = @"normalization factor for accounting for masonry composite strength",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Steel-strength normalisation, the steel-side partner of AC_alphafm.
        /// </summary>
        public static Variable<double> AC_alphafut
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝑓𝑢𝑡",
                    NotationHTML = @$"<em>α<sub>fut</sub></em>",
                    Defintion = @"normalization factor accounting for steel strength",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Long-term temperature reduction, the factor partner of AC_Nklt and AC_Nbarlt.
        /// </summary>
        public static Variable<double> AC_alphalt
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝑙𝑡",
                    NotationHTML = @$"<em>α<sub>lt</sub></em>",
                    Defintion = @"reduction factor for maximum long-term temperature",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// A threshold value looked up per test in Table 6.1 and stored as a double. AC_Beta
        /// divides α by it.
        /// </summary>
        public static Variable<double> AC_alphareq
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝑟𝑒𝑞",
                    NotationHTML = @$"<em>α<sub>req</sub></em>",
                    Defintion = @"threshold value of α given in Table 6.1",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// The threshold for Anchor Category 2, kept apart from AC_alphareq so both can be held for
        /// the same test.
        /// </summary>
        public static Variable<double> AC_alphareqcat2
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝑟𝑒𝑞,𝑐𝑎𝑡2",
                    NotationHTML = @$"<em>α<sub>req,cat2</sub></em>",
                    Defintion = @"αreq corresponding to Anchor Category 2 for corresponding reliability test",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// The definition lists 0.75 and 0.70 for uncracked and cracked confined tests. The getter
        /// does not choose between them, so Value stays 0 until the caller sets the one that fits.
        /// </summary>
        public static Variable<double> AC_alphasetup
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝑠𝑒𝑡𝑢𝑝",
                    NotationHTML = @$"<em>α<sub>setup</sub></em>",
                    Defintion = @"0.75 for confined tension tests in uncracked masonry, 0.70 for confined tension tests in cracked masonry",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Short-term temperature reduction factor, the factor partner of AC_Nkst and AC_Nbarst.
        /// </summary>
        public static Variable<double> AC_alphast
        {
            get
            {
                return new ()
                {
                    Notation = @"𝛼𝑠𝑡",
                    NotationHTML = @$"<em>α<sub>st</sub></em>",
                    Defintion = @"reduction factor for maximum short-term temperature",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// The definition text ends with 0.70, but Value is seeded at 0. The number in the text is
        /// not applied automatically.
        /// </summary>
        public static Variable<double> AC_alphamasonry
        {
            get
            {
                return new ()
                {
                    Notation = @"αmasonry",
                    NotationHTML = @$"<em>α<sub>masonry</sub></em>",
                    Defintion = @"reduction factor for the non-homogeneity of masonry materials in anchor breakout and bond strength dermination 0.70",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Ratio like AC_alphacr, but from top-of-wall tests, so the two are filled from different
        /// test locations.
        /// </summary>
        public static Variable<Ratio> AC_alphatop
        {
            get
            {
                return new ()
                {
                    Notation = @"αtop",
                    NotationHTML = @$"<em>α<sub>top</sub></em>",
                    Defintion = @"ratio of cracked to uncracked tensile capacity in top-of-wall tests (i.e. τk,1e / τk,1b)",
                    Reference = @"AC58-24 1.5",
                    Value = Ratio.Zero,
                };
            }
        }

        /// <summary>
        /// Reduction for freeze-thaw load. NotationHTML renders the Greek ρ, while the plain
        /// Notation uses the letter p.
        /// </summary>
        public static Variable<double> AC_alpharho
        {
            get
            {
                return new ()
                {
                    Notation = @"αp",
                    NotationHTML = @$"<em>α<sub>ρ</sub></em>",
                    Defintion = @"reduction factor for reduced load in freezing-and-thawing tests",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Sustained-load counterpart of AC_alpharho, also a double seeded at 0.
        /// </summary>
        public static Variable<double> AC_alpharhosust
        {
            get
            {
                return new ()
                {
                    Notation = @"αp,sust",
                    NotationHTML = @$"<em>a<sub>ρ,sust</sub></em>",
                    Defintion = @"reduction factor for sustained load reliability tests",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// The smaller of the least α/αreq and the least αadh. For α/αreq values of 0.944 and 1.05
        /// and αadh values of 0.92 and 0.88, the result is 0.88. This entry only labels the result;
        /// it computes nothing.
        /// </summary>
        public static Variable<double> AC_Beta
        {
            get
            {
                return new ()
                {
                    Notation = @"β",
                    NotationHTML = @$"<em>β</em>",
                    Defintion = @"min[min(α/αreq); min (αadh)] for the reliablity and service-condition tests listed in Table 8.2 and Table 8.3, where α is the ratio of reliablity test result to reference test result evaluated for all reliablity tests listed in Table 8.2; αadh is the reduction factor for loss of adhesion as evaluated for all reliablity tests listed in Table 8.2 and for all service-condition tests listed in Table 8.3",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// General displacement within a test. The entries below specialise it by load level or
        /// time.
        /// </summary>
        public static Variable<Length> AC_Delta
        {
            get
            {
                return new ()
                {
                    Notation = @"Δ",
                    NotationHTML = @$"<em>Δ</em>",
                    Defintion = @"anchor displacement within a test",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// The definition names a 1.5 in minimum for grouted CMU and 1 in for solid units without a
        /// screen tube. Value is seeded at 0 in and applies neither automatically.
        /// </summary>
        public static Variable<Length> AC_Deltah
        {
            get
            {
                return new ()
                {
                    Notation = @"Δh",
                    NotationHTML = @$"<em>Δ<sub>h</sub></em>",
                    Defintion = @"minimum of 1.5in for grouted CMU construction; minimum of 1in for solid CMU and solid brick units where no screen tube is employed",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Displacement read at 0.3 times a peak load. With a 5,000 lbf peak, the reading is taken
        /// at 1,500 lbf.
        /// </summary>
        public static Variable<Length> AC_Delta03
        {
            get
            {
                return new ()
                {
                    Notation = @"Δ0.3",
                    NotationHTML = @$"<em>Δ<sub>0.3</sub></em>",
                    Defintion = @"displacement at N = 0.3 * Nu",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Mean displacement at the adhesion-loss load in AC_Nadh. Its HTML draws the bar with an
        /// inline overline style.
        /// </summary>
        public static Variable<Length> AC_Deltabarlim
        {
            get
            {
                return new ()
                {
                    Notation = @"Δlim",
                    NotationHTML = @$"<em><SPAN STYLE='text-decoration:overline'>Δ</SPAN><sub>lim</sub></em>",
                    Defintion = @"mean displacement corresponding to loss of adhesion load Nadh",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Extrapolated total over the service life, which AC_tservice gives in hours. It builds on
        /// AC_Deltat0 and AC_Deltat.
        /// </summary>
        public static Variable<Length> AC_Deltaservice
        {
            get
            {
                return new ()
                {
                    Notation = @"Δservice",
                    NotationHTML = @$"<em>Δ<sub>service</sub></em>",
                    Defintion = @"extrapolated estimate of the total displacement over the intended service life",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Displacement at the start of sustained loading, the first point of the time series that
        /// AC_Deltat continues.
        /// </summary>
        public static Variable<Length> AC_Deltat0
        {
            get
            {
                return new ()
                {
                    Notation = @"Δt=0",
                    NotationHTML = @$"<em>Δ<sub>t=0</sub></em>",
                    Defintion = @"initial displacement under sustained load",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Displacement at time t under sustained load. Like the other age-based symbols, t is not
        /// stored with the entry.
        /// </summary>
        public static Variable<Length> AC_Deltat
        {
            get
            {
                return new ()
                {
                    Notation = @"Δ(t)",
                    NotationHTML = @$"<em>Δ<sub>(t)</sub></em>",
                    Defintion = @"displacement at time t under sustained load",
                    Reference = @"AC58-24 1.5",
                    Value = Length.FromInches(0),
                };
            }
        }

        /// <summary>
        /// Strength reduction factor chosen by Anchor Category, held as a double seeded at 0.
        /// </summary>
        public static Variable<double> AC_phi
        {
            get
            {
                return new ()
                {
                    Notation = @"φ",
                    NotationHTML = @$"<em>φ</em>",
                    Defintion = @"strength reduction factor for masonry failure and steel failure modes corresponding with the Anchor Category",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Mean bond stress in durability tests for batch i. AC_taubaroi is the reference-side mean
        /// for the same batch.
        /// </summary>
        public static Variable<Pressure> AC_tauduri
        {
            get
            {
                return new ()
                {
                    Notation = @"τdur,i",
                    NotationHTML = @$"<em>τ<sub>dur,i</sub></em>",
                    Defintion = @"mean bond stress corresponding to durability tests with test member or masonry batch i stored in different media",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Bond stress computed from a peak load, in psi. The conversion from load is not done
        /// here.
        /// </summary>
        public static Variable<Pressure> AC_tauu
        {
            get
            {
                return new ()
                {
                    Notation = @"τu",
                    NotationHTML = @$"<em>τ<sub>u</sub></em>",
                    Defintion = @"calculated bond stress corresponding to peak load in a tension test",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Characteristic bond stress in cracked masonry. AC_taukuncr is its uncracked partner.
        /// </summary>
        public static Variable<Pressure> AC_taukcr
        {
            get
            {
                return new ()
                {
                    Notation = @"τk,cr",
                    NotationHTML = @$"<em>τ<sub>k,cr</sub></em>",
                    Defintion = @"characteristic bond stress capacity in cracked masonry",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Uncracked partner of AC_taukcr, with the same Pressure type and 0 psi seed, so the two
        /// can be compared directly once filled.
        /// </summary>
        public static Variable<Pressure> AC_taukuncr
        {
            get
            {
                return new ()
                {
                    Notation = @"τk,uncr",
                    NotationHTML = @$"<em>τ<sub>k,uncr</sub></em>",
                    Defintion = @"characteristic bond stress capacity in uncracked masonry",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Per-batch characteristic bond stress, with batch index i shared with the other i-indexed
        /// entries.
        /// </summary>
        public static Variable<Pressure> AC_tauki
        {
            get
            {
                return new ()
                {
                    Notation = @"τk,i",
                    NotationHTML = @$"<em>τ<sub>k,i</sub></em>",
                    Defintion = @"characteristic bond stress corresponding to tension tests in test member i or masonry batch i",
                    Reference = @"AC58:23 - 1.5 Notations",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Minimum permissible bond stress. Compared against an unfilled 0 psi seed, any
        /// non-negative stress would meet it.
        /// </summary>
        public static Variable<Pressure> AC_taukmin
        {
            get
            {
                return new ()
                {
                    Notation = @"τk,min",
                    NotationHTML = @$"<em>τ<sub>k,min</sub></em>",
                    Defintion = @"minimum permissible bond stress",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Seismic bond stress in psi. Its HTML subscript adds a cr item that the plain Notation
        /// lacks.
        /// </summary>
        public static Variable<Pressure> AC_taukseis
        {
            get
            {
                return new ()
                {
                    Notation = @"τk,seis",
                    NotationHTML = @$"<em>τ<sub>k,seis,cr</sub></em>",
                    Defintion = @"seismic tensile bond stress capacity",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Reference-side mean bond stress for durability tests. Its HTML draws the bar with an
        /// overline style.
        /// </summary>
        public static Variable<Pressure> AC_taubaroi
        {
            get
            {
                return new ()
                {
                    Notation = @"τo,i",
                    NotationHTML = @$"<em><SPAN STYLE='text-decoration:overline'>τ</SPAN><sub>o,i</sub></em>",
                    Defintion = @"mean reference bond stress corresponding to durability tests with test member i or masonry batch i",
                    Reference = @"AC58-24 1.5",
                    Value = Pressure.FromPoundsForcePerSquareInch(0),
                };
            }
        }

        /// <summary>
        /// Overstrength factor held as a double seeded at 0, with no unit.
        /// </summary>
        public static Variable<double> AC_omegao
        {
            get
            {
                return new ()
                {
                    Notation = @"Ωo",
                    NotationHTML = @$"<em>Ω<sub>o</sub></em>",
                    Defintion = @"amplification factor to account for overstrength of the seismic-force-resisting system determined in accordance with ASCE 7, the IBC and IRC as applicable",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Unitless factor for the shear direction, held as a double seeded at 0. AC_PsicaN is its
        /// tension counterpart.
        /// </summary>
        public static Variable<double> AC_PsicaV
        {
            get
            {
                return new ()
                {
                    Notation = @"Ψca,V",
                    NotationHTML = @$"<em>Ψ<sub>ca,V</sub></em>",
                    Defintion = @"..TODO.., Unitless",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Tension-direction counterpart of AC_PsicaV, with the same type and seed.
        /// </summary>
        public static Variable<double> AC_PsicaN
        {
            get
            {
                return new ()
                {
                    Notation = @"Ψca,N",
                    NotationHTML = @$"<em>Ψ<sub>ca,N</sub></em>",
                    Defintion = @"..TODO.., Unitless",
                    Reference = @"AC58-24 1.5",
                    Value = 0,
                };
            }
        }

        /// <summary>
        /// Seeded with Length.Zero, which UnitsNet expresses in meters, unlike the inch-based seeds
        /// elsewhere, so an unconverted zero prints as 0 m.
        /// </summary>
        public static Variable<Length> AC_s
        {
            get
            {
                return new ()
                {
                    Notation = @"s",
                    NotationHTML = @$"<em>s</em>",
                    Defintion = @"..TODO.., Length",
                    Reference = @"AC58-24 1.5",
                    Value = Length.Zero,
                };
            }
        }

        /// <summary>
        /// Breakout strength in shear, alongside the crushing strength in AC_Vmc as a separate
        /// candidate.
        /// </summary>
        public static Variable<Force> AC_Vmb
        {
            get
            {
                return new ()
                {
                    Notation = @"Vmb",
                    NotationHTML = @$"<em>V<sub>mb</sub></em>",
                    Defintion = @"Masonry breakout strength for anchors in shear.",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Horizontal governing shear strength. AC_VgovV holds the vertical direction as a separate
        /// entry.
        /// </summary>
        public static Variable<Force> AC_VgovH
        {
            get
            {
                return new ()
                {
                    Notation = @"Vgov,horiz",
                    NotationHTML = @$"<em>V<sub>gov,horiz</sub></em>",
                    Defintion = @"Governing horizontal strength for anchors in shear.",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Vertical counterpart of AC_VgovH, with the same Force type and 0 lbf seed.
        /// </summary>
        public static Variable<Force> AC_VgovV
        {
            get
            {
                return new ()
                {
                    Notation = @"Vgov,vert",
                    NotationHTML = @$"<em>V<sub>gov,vert</sub></em>",
                    Defintion = @"Governing vertical strength for anchors in shear.",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }

        /// <summary>
        /// Shear counterpart of AC_Nkug. Its definition text speaks of a shear capacity as a
        /// 5-percent fractile of test results.
        /// </summary>
        public static Variable<Force> AC_Vkug
        {
            get
            {
                return new ()
                {
                    Notation = @"Vk,ug",
                    NotationHTML = @$"<em>V<sub>k,ug</sub></em>",
                    Defintion = @"characteristic shear capacity of an anchor, i.e. the 5-percent fractile of test results",
                    Reference = @"AC58-24 1.5",
                    Value = Force.FromPoundsForce(0),
                };
            }
        }
    }
}
