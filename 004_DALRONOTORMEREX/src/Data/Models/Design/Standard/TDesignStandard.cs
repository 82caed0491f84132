/*
 * Base for a whole design-standard check that reports completion and pass state. Setting Condition
 * stores the design condition and immediately runs the subclass's Evaluate. Rendering to HTML,
 * data variables and display values is left to subclasses, apart from the title block.
 */
using System.Collections.Generic;
using DALRONO.TORMEREX.Data.Models.Conditions;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;

namespace DALRONO.TORMEREX.Data.Models.Design.Standard
{
    public abstract class TDesignStandard : IDisplayable
    {
        private DesignCondition condition;

        public bool Complete { get; set; } = false;

        public bool Satisfied { get; set; } = false;

        public StandardDocument Document { get; set; }

        public DesignCondition Condition
        {
            get => condition;
            set
            {
                condition = value;
                Evaluate();
            }
        }

        protected abstract void Evaluate();


        /// <summary>
        /// Reads Document.Number and Document.Title, so Document must be set before this is called
        /// or it throws NullReferenceException.
        /// </summary>
        public virtual string GetTitleBlockHTML()
        {
            return @$"<div class=""h1""><div class=""ReferenceBox"">{Document.Number}</div><div class=""TitleBox"">{Document.Title}</div><div class=""IconBox"">IMAGE HERE</div></div>";
        }

        public abstract string DisplayHTML(TDesignUnits units);

        public abstract Dictionary<int, DataVar> GetDataVars(TDesignUnits units);


        public abstract void SetDisplayValues(TDesignUnits units);
    }
}
