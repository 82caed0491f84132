/*
 * Compares ca2 against 1.5·ca1 through the TInequalityCheckGTE<double> base. The constructor hands
 * the base both sides as plain numbers in inches and lists ca1 and ca2 for notation display.
 * DisplayWithValues renders ca2 first and ca1 after the factor.
 */
using System.Collections.ObjectModel;
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;

public class Inequality1707241 : TInequalityCheckGTE<double>
{
    /// <summary>
    /// This factor is used in two places: in the value given to the base and in the formula text,
    /// where F1 prints it as 1.5.
    /// </summary>
    private const double C0 = 1.50;

    #region Constructor(s)

    /// <summary>
    /// Example: ca1 = 4 in and ca2 = 5 in pass 5 and 6.0 to the base. Both sides are in inches, so
    /// the unit cancels out of the comparison.
    /// </summary>
    public Inequality1707241(Variable<UnitsNet.Length> ca1, Variable<UnitsNet.Length> ca2)
     : base(ca2.Value.Inches, C0 * ca1.Value.Inches)
    {
        Caone = ca1;
        Catwo = ca2;
        
        DisplayArray = new Collection<TNotation> { Caone, Catwo };
    }

    #endregion

    #region Properties

    public Variable<UnitsNet.Length> Catwo {get;set;}
    public Variable<UnitsNet.Length> Caone{get;set;}
    #endregion
    
    #region Method(s) - public override string DisplayWithValues(TDesignUnits units, bool html = false)

    public override string DisplayWithValues(TDesignUnits units, bool html = false)
    {
        string[] s = new string[2];
        s[0] = Catwo.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength);
        s[1] = Caone.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength);
        return Formula(s);
    }

    #endregion

    #region Method(s) - protected override string Formula(string[] s)

    protected override string Formula(string[] s)
    {
        // Slot 0 is ca2 and slot 1 is ca1, giving text of the form "5 in ≥ 1.5 ∙ 4 in ∴ " when the
        // base sets ≥.
        return string.Format("{0} {1} {2:F1} ∙ {3} ∴ ", s[0], Symbol, C0, s[1]);
    }

    #endregion
}
