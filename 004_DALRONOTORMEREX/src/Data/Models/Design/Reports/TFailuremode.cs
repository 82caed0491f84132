/*
 * Base for one failure-mode check of a design, typed by its condition TC and result TR. Assigning
 * Condition stores it and immediately calls the subclass's Evaluate, so the result and the
 * expression list should be current after every assignment, even when the same value is assigned
 * again. The display members only read Evaluations and Result. They walk Evaluations in list
 * order, so equations, references and formulas line up entry for entry.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using DALRONO.TORMEREX.Data.Models.Conditions;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Data.Models.Messages;

namespace DALRONO.TORMEREX.Data.Models.Design.Reports;

public abstract class TFailuremode<TC,TR> : IFailuremode, IReferable, IDisplayable
where TR : IResultSet 
{
    public string Reference { get; set; } = string.Empty;

    public string Title { get; set; } = string.Empty;

    public string TitleShort { get; set; } = string.Empty;

    public string Icon { get; set; } = string.Empty;

    public ICollection<Message> Statements { get; set; } = new Collection<Message>();

    public List<TExpression> Evaluations { get; set; } = new();

    private TC condition;

    public abstract TR Result { get; set; }

    public virtual string GetTitleBlockTEXT() => $"\n{Reference}\t\t|{"\t"}{Title}\n";

    /// <summary>
    /// Null when Result is null, so callers must handle a missing utilization.
    /// </summary>
    public UtlizationInfo UtilizationData => Result?.Info;  

    public string DisplayEquations
    {
        get
        {
            List<string> eqns = new();

            foreach (TExpression item in Evaluations)
            {
                eqns.Add(item.DisplayWithNotation());
            }

            // The lines are joined with CRLF, and an empty Evaluations list yields an empty
            // string.
            return string.Join("\r\n", eqns);
        }
    }

    public string DisplayReferences
    {
        get
        {
            List<string> refs = new List<string>();

            foreach (TExpression item in Evaluations)
            {
                refs.Add(item.Reference);
            }

            return string.Join("\r\n", refs);
        }
    }

    public TC Condition
    {
        get => condition;
        set
        {
            condition = value;
            Evaluate();
        }
    }

    protected abstract void Evaluate();

    public string DisplayFormulas()
    {
        StringBuilder s = new();

        foreach (TExpression item in Evaluations)
        {
            // Reference is left-aligned in a 15-character column, so a reference "D.5.1" gets ten
            // trailing spaces before the notation.
            s = s.AppendLine(string.Format("{0,-15} {1}", item.Reference, item.DisplayWithNotation()));
        }

        return s.ToString();
    }

    public string DisplayHTML(TDesignUnits units) => string.Empty;

    public virtual void SetDisplayValues(TDesignUnits units)
    {
        Result?.SetDisplayValues(units);
    }

    public virtual Dictionary<int, DataVar> GetDataVars(TDesignUnits units) => new();

    public string GetTitleBlockHTML() => string.Empty;
}
