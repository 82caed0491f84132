/*
 * Bundles several failure-mode checks, keyed by FailureModeType, under one condition. Assigning
 * Condition stores it and calls the subclass's Evaluate. Failuremodes has a protected setter, so
 * only subclasses replace the dictionary. Display and data calls fan out to every contained
 * failure mode in dictionary enumeration order and combine their outputs.
 */
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Data.Models.Conditions;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;

namespace DALRONO.TORMEREX.Data.Models.Design.Reports;

public abstract class TFailuremodeGroup<TC> : IReferable, IDisplayable
{
    public string Reference { get; set; } = string.Empty;

    public string Title { get; set; } = string.Empty;

    public Dictionary<FailureModeType, IFailuremode> Failuremodes { get; protected set; } = new Dictionary<FailureModeType, IFailuremode>();

    /// <summary>
    /// Holds one entry per failure mode, which may be null where a mode has no result; a null
    /// dictionary yields an empty list.
    /// </summary>
    public List<UtlizationInfo> Utilizations
        => Failuremodes?
        .Select(e => { return e.Value.UtilizationData; })
        .ToList() ?? new List<UtlizationInfo>();

    public UtlizationInfo ControllingUtilizationData { get; set; }

    public FailureModeType ControllingFailuremode  { get; set; }


    private TC condition;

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

    public virtual string GetTitleBlockHTML() => string.Empty;

    public virtual string DisplayHTML(TDesignUnits units)
    {
        string s = string.Empty;

        foreach (IFailuremode failuremode in Failuremodes.Values)
        {
            s += failuremode.DisplayHTML(units);
        }

        return s;
    }

    public virtual void SetDisplayValues(TDesignUnits units)
    {
        foreach (KeyValuePair<FailureModeType, IFailuremode> item in Failuremodes)
        {
            item.Value.SetDisplayValues(units);
        }
    }

    public virtual Dictionary<int, DataVar> GetDataVars(TDesignUnits units)
    {
        Dictionary<int, DataVar> dict = new();
        // A null or empty set of modes returns an empty dictionary without calling any mode.
        if (Failuremodes is null || Failuremodes.Count == 0) return new Dictionary<int, DataVar>();

        foreach (IFailuremode failuremode in Failuremodes.Values)
        {
            // Merges each mode's variables into a new dictionary; if two modes share a key,
            // ToDictionary throws ArgumentException.
            dict = dict
                .Concat(failuremode.GetDataVars(units))
                .ToDictionary(f => f.Key, f => f.Value);
        }

        return dict;
    }
}
