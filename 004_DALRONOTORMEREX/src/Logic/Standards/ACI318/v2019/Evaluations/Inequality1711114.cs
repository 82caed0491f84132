/*
 * Checks that φ·Vbrgsl meets or exceeds the demand Vu, with φ fixed at 0.65, and reports the
 * utilization Vu/(φ·Vbrgsl) alongside the formula. Compare fills Utilization, Symbol and
 * Satisfied, and on failure a non-ignorable STOP message. GetDisplayBlockHTML wraps the text from
 * DisplayWithValues in HTML, adds a numbered remark when a Message exists, and advances the
 * running index so numbering continues across blocks.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using System;
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// This inequality represents section 17.11.1.1.4 in which the allowable force for the pryout resistance of an Anchor - Breakout Strength of Single Headed Stud or Headed Bolt in Shear Perpendicular to an Edge is to be evaluated.
    /// </summary>
    public class Inequality1711114 : TInequality
    {
        #region Constructor(s)

        public Inequality1711114(Variable<UnitsNet.Force> vbrgsl, Variable<UnitsNet.Force> vu)
        {
            Reference = "17.11.1.1.4";

            // Phi is taken from ACI31819CH02.ACI_phi, and its Value is set to 0.65 here, replacing
            // whatever it held.
            Phi = ACI31819CH02.ACI_phi;
            Phi.Value = 0.65;
            Vbrgsl = vbrgsl;
            Vu = vu;
            
            // Phi, Vbrgsl and Vu must all be set first because Compare reads all three.
            Compare();
        }

        #endregion

        #region Properties

        public Variable<double> Phi {get;set;}

        public Variable<UnitsNet.Force> Vbrgsl {get;set;}

        public Variable<UnitsNet.Force> Vu {get;set;}
        /// <summary>
        /// Resultant Demand-Capacity Ratio
        /// </summary>
        public double Utilization { get; private set; }

        #endregion

        #region Method(s) - public override string DisplayWithValues(TDesignUnits units, bool html = false)

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            string[] s = new string[4];
            s[0] = Phi.Value.ToString(units.PrecisionFactor);
            s[1] = Vbrgsl.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
            // Symbol is placed in the slots so Formula can print it between capacity and demand.
            s[2] = Symbol;
            s[3] = Vu.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);

            return Formula(s);
        }

        #endregion

        #region Method(s) - protected override string Formula(string[] s)

        protected override string Formula(string[] s)
        {
            // Example text: "0.65 ∙ 20 kip ≥ 10 kip", with digits set by the unit settings.
            return $"{s[0]} ∙ {s[1]} {s[2]} {s[3]}";
        }

        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // Example: Vbrgsl 20 kip and Vu 10 kip give a capacity of 13 kip and a utilization of
            // 10/13 ≈ 0.769. Values above 1 match the failing branch below.
            Utilization = Vu.Value / (Phi.Value * Vbrgsl.Value);

            // Passes evaluation
            if (Phi.Value * Vbrgsl.Value >= Vu.Value)
            {
                // Equality passes, so a utilization of exactly 1 counts as satisfied.
                Symbol = "≥";
                Satisfied = true;
            }
            // Fails evaluation
            else
            {
                Symbol = "<";

                Satisfied = false;
                Message = new()
                {
                Ignorable = false,
                Statement = "Demand Exceeds Capacity, Reduce Demand or Increase Capacity.",
                Code = ValidationCode.UTIL,
                Type = ValidationType.STOP,
                Reference = Reference
                };
            }
        }

        #endregion

         #region Method(s) - public override (string,string) GetDisplayBlockHTML(TDesignUnits units, int index, out int next)

    public override (string, string) GetDisplayBlockHTML(TDesignUnits units, int index, out int next)
    {
        string idx = string.Empty;
        string remark = string.Empty;

        // When no Message exists, next returns the index unchanged and the remark stays empty.
        next = index;

        if (Message != null)
        {
            // The message takes the current index as its display id, and that id also labels the
            // Indicator in the expression block.
            Message.SetDisplayId(index);
            idx = Message.DisplayId;
            remark = @$"<div class=""RemarkBox""><div class=""StatementId"">{idx}</div><div class=""StatementBox"">{Message.Statement}</div></div>";
            next += 1;
        }

        // The CSS class switches on Satisfied, marking failing utilization differently.
        string utilClass = Satisfied ? "Utilization" : "UtilizationOver";

        // Returns the expression HTML and the remark HTML as a pair. The P2 format shows 0.769 as
        // about 76.92%, with culture-dependent spacing.
        return (@$"<div class=""ExpressionBox""><div class=""ReferenceBox"">{Reference}</div><div class=""Indicator"">{idx}</div><div class=""FormulaBox""><div class=""FormulaValues"">{DisplayWithValues(units, true)}</div></div>" + $@"<div class=""{utilClass}"">{Utilization:P2}</div>" + @"</div>", remark);
    }

    #endregion
    }
}
