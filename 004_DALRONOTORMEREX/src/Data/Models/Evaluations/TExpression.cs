/*
 * Base for a displayable engineering expression built from an ordered array of notation entries.
 * Subclasses supply Formula, which arranges the given strings into the expression text, and
 * DisplayWithValues. This class renders both into one HTML block with an optional numbered remark.
 */
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Messages;

namespace DALRONO.TORMEREX.Data.Models.Evaluations;

public abstract class TExpression
{
    public Collection<Interfaces.TNotation> DisplayArray
    {
        get; set;
    }

    public virtual string DisplayWithNotation(bool html = false)
    {
        // Returns null when DisplayArray is null; a null entry in the array passes a null string
        // to Formula in its position.
        string[] s = new string[DisplayArray is not null ? DisplayArray.Count : 0];
        if (DisplayArray is not null)
        {
            for (int i = 0; i < DisplayArray.Count; i++)
            {
                s[i] = html ? DisplayArray[i]?.NotationHTML : DisplayArray[i]?.Notation;
            }
            return Formula(s);
        }
        return null;
    }

    public abstract string DisplayWithValues(TDesignUnits units, bool html = false);

    protected abstract string Formula(params string[] s);

    public Validation Message { get; set; }

    public virtual (string block,string message) GetDisplayBlockHTML(TDesignUnits units,int index, out int next)
    {
        string id = string.Empty;
        string message = string.Empty;
        // next equals index unless a message is present, in which case it is index + 1, so callers
        // chaining blocks number remarks consecutively; index 0 gives the marker ① and next 1.
        next = index;

        if (Message is not null)
        {
            Message.SetDisplayId(index);
            id = Message.DisplayId;
            message = $"<div class=\"RemarkBox\"><div class=\"StatementId\">{id}</div><div class=\"StatementBox\">{Message.Statement}</div></div>";
            next+=1;
        }

        (string block,string message) buKey = (block: $"<div class=\"ExpressionBox\"><div class=\"ReferenceBox\">{Reference}</div><div class=\"Indicator\">{id}</div><div class=\"FormulaBox\"><div class=\"FormulaNotate\">{DisplayWithNotation(html: true)}</div><div class=\"FormulaValues\">{DisplayWithValues(units,html: true)}</div></div></div>", message);

        return buKey;
    }


    public string Reference { get; set; } = "";
}
