using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    /// <summary>
    /// It stores all the inputs given by the user in Inputs->JobDetails
    /// </summary>
    [Serializable]
    public class Details
    {
        public Details()
        {
        }

        /// <summary>
        /// Copies field by field; every member is a string, int or DateTime, so nothing is shared
        /// with the source.
        /// </summary>
        public Details(Details source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            this.Date = source.Date;
            this.Method = source.Method;
            this.MethodId = source.MethodId;
            this.Notes = source.Notes;
            this.Preset = source.Preset;
            this.PresetId = source.PresetId;
            this.Title = source.Title;
            this.Type = source.Type;
            this.TypeId = source.TypeId;
            this.UnitId = source.UnitId;
            this.Units = source.Units;
        }

        /// <summary>
        /// It depenotes the user assigned title for a particular design.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// It denotes the selected date by the user while creating a new design
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// It denotes the name of the selected  design method.
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// It denotes the id of the selected design method.
        /// </summary>
        public int MethodId { get; set; }

        /// <summary>
        /// It denotes the name of the selected unit system.
        /// </summary>
        public string Units { get; set; }

        /// <summary>
        /// It denotes the id of the selected unit system,
        /// ENGLISH_IN_LB(Id:1),SI_M_KN(Id=2),US_CUST_IN_LB(Id=4),ENGLISH_IN_KIP(Id=9),BRITISH_IN_LB(id=27),METRIC_MM_N(Id=28).
        /// </summary>
        public int UnitId { get; set; }

        public string Type { get; set; }

        public int TypeId { get; set; }

        /// <summary>
        /// It denotes the selected preset by the user while creating a new design,
        /// For a first time opened new design default would be masonry.
        /// </summary>
        public string Preset { get; set; }

        /// <summary>
        /// It denotes the id of the selected design preset.
        /// for more details about the preset id please refer to microsoft database DALRONO_MAIN table in DALRONO_DEFINITION.
        /// </summary>
        public int PresetId { get; set; }

        /// <summary>
        /// Contains the notes written by the user in the text block in JobTails tab.
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// Returns true if design method is ACI or CSA,otherwise false.
        /// </summary>
        /// <returns></returns>
        public bool IsACI_CSA()
        {
            // Method checks go by MethodId only; the Method name is never consulted.
            return IsACI() || IsCSA();
        }


        /// <summary>
        /// Returns true is design method is CEN or AS, otherwise false.
        /// </summary>
        /// <returns></returns>
        public bool IsCEN_AS()
        {
            return IsCEN() || IsAS();
        }


        /// <summary>
        /// Returns true if Design method is ACI, otherwise false.
        /// </summary>
        /// <returns></returns>
        public bool IsACI()
        {
            // Three separate ids count as ACI; a new ACI method id must be added here too.
            return this.MethodId == 1 || this.MethodId == 2 || this.MethodId == 40;
        }

        /// <summary>
        /// Returns true if design method is CSA, otherwise false.
        /// </summary>
        /// <returns></returns>
        public bool IsCSA()
        {
            // Two ids count as CSA. IsACI_CSA and IsCEN_AS depend on these id sets.
            return this.MethodId == 4 || this.MethodId == 57;
        }

        /// <summary>
        /// Returns true if design method is CEN, otherwise false.
        /// </summary>
        /// <returns></returns>
        public bool IsCEN()
        {
            return this.MethodId == 3;
        }

        /// <summary>
        /// Returns true if design method is AS, otherwise false.
        /// </summary>
        /// <returns></returns>
        public bool IsAS()
        {
            return this.MethodId == 38;
        }
    }
}
