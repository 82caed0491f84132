/*
 * Checks that φ·Vcbsl is no less than the demand Vu, with φ fixed at 0.65, and reports the
 * utilization Vu/(φ·Vcbsl) next to the formula. Compare sets Utilization, Symbol and Satisfied,
 * and adds a non-ignorable STOP message when capacity falls short. GetDisplayBlockHTML builds the
 * expression block around DisplayWithValues, emits a numbered remark if a Message is present, and
 * returns the next free index for following blocks.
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
    /// This inequality represents section 17.11.1.1.6 in which the allowable force for the concrete breakout resistance of an Anchor - Breakout Strength of Single Headed Stud or Headed Bolt in Shear Perpendicular to an Edge is to be evaluated.
    /// </summary>
    public class Inequality1711116 : TInequality
    {
        #region Constructor(s)

        public Inequality1711116(Variable<UnitsNet.Force> vcbsl, Variable<UnitsNet.Force> vu)
        {
            Reference = "17.11.1.1.6";
            // Phi comes from ACI31819CH02.ACI_phi, and its Value is overwritten with 0.65 before
            // Compare runs.
            Phi = ACI31819CH02.ACI_phi;
            Phi.Value = 0.65;
           
            Vcbsl = vcbsl;
            Vu = vu;

            // All three inputs are assigned before this call because Compare reads each one.
            Compare();
        }

        #endregion

        #region Properties
        public Variable<double> Phi {get;set;}

        public Variable<UnitsNet.Force> Vcbsl {get;set;}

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
            s[1] = Vcbsl.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);
            // Symbol is carried as slot 2 so Formula prints it between the factored capacity and
            // the demand.
            s[2] = Symbol;
            s[3] = Vu.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce);

            return Formula(s);
        }

        #endregion

        #region Method(s) - protected override string Formula(string[] s)

        protected override string Formula(string[] s)
        {
            // Slot order is φ, Vcbsl, Symbol, Vu, giving text of the form "0.65 ∙ 30 kip < 24
            // kip".
            return $"{s[0]} ∙ {s[1]} {s[2]} {s[3]}";
        }

        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // Example: Vcbsl 30 kip and Vu 24 kip give a capacity of 19.5 kip and a utilization of
            // 24/19.5 ≈ 1.231, so the failing branch follows.
            Utilization = Vu.Value / (Phi.Value * Vcbsl.Value);

            // Passes evaluation
            if (Phi.Value * Vcbsl.Value >= Vu.Value)
            {
                // Capacity equal to demand passes, so a utilization of exactly 1 is still
                // satisfied.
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

        // Without a Message, next stays equal to index and no remark is produced.
        next = index;

        if (Message != null)
        {
            // The display id comes from the running index; the same id appears in the remark and
            // in the Indicator cell.
            Message.SetDisplayId(index);
            idx = Message.DisplayId;
            remark = @$"<div class=""RemarkBox""><div class=""StatementId"">{idx}</div><div class=""StatementBox"">{Message.Statement}</div></div>";
            next += 1;
        }

        // Satisfied selects the CSS class; the 1.231 example uses UtilizationOver.
        string utilClass = Satisfied ? "Utilization" : "UtilizationOver";

        // Returns the expression markup first and the remark second. With P2, 1.231 shows as about
        // 123.08%, with formatting set by the culture.
        return (@$"<div class=""ExpressionBox""><div class=""ReferenceBox"">{Reference}</div><div class=""Indicator"">{idx}</div><div class=""FormulaBox""><div class=""FormulaValues"">{DisplayWithValues(units, true)}</div></div>" + $@"<div class=""{utilClass}"">{Utilization:P2}</div>" + @"</div>", remark);
    }

    #endregion
    }
}
