/*
 * Checks the effective embedment hef against a fixed 2.5 in through the
 * TInequalityCheckGTE<UnitsNet.Length> base, and renders both as short lengths. The constructor
 * passes the raw values to the base. It separately fills Hef and Val from ACI31819CH02 entries so
 * the text has notation to show.
 */
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;

public class Inequality170731 : TInequalityCheckGTE<UnitsNet.Length>
{
    #region Constructor(s)

    /// <summary>
    /// The 2.5 in value appears twice, once here for the base and once in Val for display, so both
    /// must change together.
    /// </summary>
    public Inequality170731(UnitsNet.Length hef) : base(hef, UnitsNet.Length.FromInches(2.5))
    {
        Reference = "17.7.3.1";
        Hef = ACI31819CH02.ACI_hef;
        Hef.Value = hef;
        Val = ACI31819CH02.Const_Length;
        Val.Value = UnitsNet.Length.FromInches(2.5);
        
        }

    #endregion

    #region Properties

    public Variable<UnitsNet.Length> Hef { get; set; }
  public Variable<UnitsNet.Length> Val { get; set; }

    #endregion

    #region Method(s) - public override string DisplayWithValues(TDesignUnits units, bool html = false)

    public override string DisplayWithValues(TDesignUnits units, bool html = false)
    {
        string[] s = new string[2];
        // The default ToString is used here, so no precision setting applies.
        s[0] = Hef.Value.ToUnit(units.MeasureShortLength).ToString();
        s[1] = Val.Value.ToUnit(units.MeasureShortLength).ToString();
        return Formula(s);
    }

    #endregion

    #region Method(s) - protected override string Formula(string[] s)

    protected override string Formula(string[] s)
    {
        // The result reads hef, then Symbol, then 2.5 in.
        return string.Format("{0} {1} {2}", s[0], Symbol, s[1]);
    }

    #endregion
}
