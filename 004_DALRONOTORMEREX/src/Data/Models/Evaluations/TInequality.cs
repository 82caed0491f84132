/*
 * Compares a value against a limit and records whether the check passes and which relation symbol
 * to display. The comparison runs once, in the constructor, so Satisfied and Symbol describe the
 * constructor arguments. Setting Value or Limit later does not recompute them.
 */
using System;

namespace DALRONO.TORMEREX.Data.Models.Evaluations;

public abstract class TInequality : TExpression
{
    public bool Satisfied
    {
        get; set;
    }

    protected string Symbol { get; set; } = "≠";

    protected abstract void Compare();
}

public abstract class TInequalityCheckGTE<T> : TInequality
where T : IComparable
{
    public TInequalityCheckGTE(T value, T limit)
    {
        Value = value;
        Limit = limit;

        Compare();
    }

    public T Value { get; set; }

    public T Limit { get; set; }

    protected override void Compare()
    {
        // Equality passes: Value 5 and Limit 5 give ≥ and true, while Value 3 with Limit 5 gives <
        // and false; the LTE check mirrors this.
        if (Value.CompareTo(Limit) >= 0)
        {
            Symbol = "≥";
            Satisfied = true;
        }
        else
        {
            Symbol = "<";
            Satisfied = false;
        }
    }
}

public abstract class TInequalityCheckLTE<T> : TInequality
where T : IComparable
{
    public TInequalityCheckLTE(T value, T limit)
    {
        Value = value;
        Limit = limit;

        Compare();
    }

    public T Value { get; set; }

    public T Limit { get; set; }

    protected override void Compare()
    {
        if (Value.CompareTo(Limit) <= 0)
        {
            Symbol = "≤";
            Satisfied = true;
        }
        else
        {
            Symbol = ">";
            Satisfied = false;
        }
    }
}
