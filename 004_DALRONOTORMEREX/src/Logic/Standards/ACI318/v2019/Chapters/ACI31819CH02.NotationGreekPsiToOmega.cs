/*
 * Supplies the unitless Psi and Omega coefficients of ACI 318-19 section 2.2 as read-only static
 * properties on the partial ACI31819CH02 class. Each getter builds a brand-new Variable<double> on
 * every access. It fills in the notation text, an HTML form that italicises the Greek letter and
 * puts its subscript in sub tags, a Defintion string, the section reference and a Value of 0.
 * Nothing is cached, so a caller that sets Value on a returned object changes only that instance,
 * and the next read starts again from 0. Terminologies likewise hands back a fresh dictionary on
 * each read.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    /**
     * <summary>ACI 318-19 Ch.2 Notation and Terminology.</summary>
     */
    public static partial class ACI31819CH02
    {
        #region Untiless Coefficient
        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_PsiedN
        {
            // Ψed,N and the next getter's Ψed,Na differ only in the trailing a of the subscript,
            // so a prefix match on Notation would not tell them apart.
            get => new Variable<double>()
            {
                Notation = "Ψed,N",
                NotationHTML = "<em>Ψ<sub>ed,N</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_PsiedNa
        {
            // The text inside the sub tags repeats the part of Notation after the Greek letter,
            // here ed,Na, so both strings need to change together when either is edited.
            get => new Variable<double>()
            {
                Notation = "Ψed,Na",
                NotationHTML = "<em>Ψ<sub>ed,Na</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_PsiedV
        {
            // Same shape as the Ψed,N getter, with V as the last subscript letter; Value changes
            // only when a caller sets it on the instance returned here.
            get => new Variable<double>()
            {
                Notation = "Ψed,V",
                NotationHTML = "<em>Ψ<sub>ed,V</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_Psig
        {
            // Single-letter subscript g; the em element wraps the whole symbol, letter and
            // subscript together.
            get => new Variable<double>()
            {
                Notation = "Ψg",
                NotationHTML = "<em>Ψ<sub>g</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_Psihv
        {
            // Here the comma separates two subscript letters, h and v, in both Notation and the
            // sub element, unlike the Ψed group where it follows ed.
            get => new Variable<double>()
            {
                Notation = "Ψh,v",
                NotationHTML = "<em>Ψ<sub>h,v</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_Psio
        {
            // Ψo shares its subscript with Ωo further down, so telling the two apart depends on
            // the Greek character alone.
            get => new Variable<double>()
            {
                Notation = "Ψo",
                NotationHTML = "<em>Ψ<sub>o</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_Psip
        {
            // Because each read builds a new object, two reads of ACI_Psip return two distinct
            // references, and reference equality between them is false.
            get => new Variable<double>()
            {
                Notation = "Ψp",
                NotationHTML = "<em>Ψ<sub>p</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_Psir
        {
            get => new Variable<double>()
            {
                Notation = "Ψr",
                NotationHTML = "<em>Ψ<sub>r</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_Psis
        {
            get => new Variable<double>()
            {
                Notation = "Ψs",
                NotationHTML = "<em>Ψ<sub>s</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_Psit
        {
            get => new Variable<double>()
            {
                Notation = "Ψt",
                NotationHTML = "<em>Ψ<sub>t</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_Psiw
        {
            get => new Variable<double>()
            {
                Notation = "Ψw",
                NotationHTML = "<em>Ψ<sub>w</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_Omegao
        {
            // The Omega getters follow the Psi pattern but put Ω, or ω for the last one, in both
            // Notation and NotationHTML.
            get => new Variable<double>()
            {
                Notation = "Ωo",
                NotationHTML = "<em>Ω<sub>o</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_Omegav
        {
            get => new Variable<double>()
            {
                Notation = "Ωv",
                NotationHTML = "<em>Ω<sub>v</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }

        /**
         * <summary>
         * <para>- Variable.</para>
         * <para>- ACI 318-19 2.2.</para>
         * </summary>
         */
        public static Variable<double> ACI_omegav
        {
            // ACI_Omegav and ACI_omegav differ only in the case of one letter. C# names are
            // case-sensitive, so both exist side by side: one returns capital Ω and this one
            // returns lowercase ω.
            get => new Variable<double>()
            {
                Notation = "ωv",
                NotationHTML = "<em>ω<sub>v</sub></em>",
                Defintion = "..TODO.., Unitless",
                Reference = "ACI 318-19 2.2",
                Value = 0
            };
        }
        #endregion

        /// <summary>
        /// Returns a new, empty Dictionary&lt;string, string&gt; on each read, so entries a caller
        /// adds are gone on the next access and no dictionary is ever shared.
        /// </summary>
        public static Dictionary<string, string> Terminologies
        {
            get => new Dictionary<string, string>();
        }
    }
}
