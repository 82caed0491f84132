/*
 * Holds the design's title, date and notes and its chosen method, units, type and preset, each as
 * a name plus an id, and classifies the design method by MethodId alone.
 */
using System;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    [Serializable]
    public class Details
    {
        public Details()
        {
        }

        public Details(Details source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            // All eleven properties are strings, value types or DateTime, so plain assignment
            // gives a fully separate copy.
            Date = source.Date;
            Method = source.Method;
            MethodId = source.MethodId;
            Notes = source.Notes;
            Preset = source.Preset;
            PresetId = source.PresetId;
            Title = source.Title;
            Type = source.Type;
            TypeId = source.TypeId;
            UnitId = source.UnitId;
            Units = source.Units;
        }
        public string Title { get; set; }
        public DateTime Date { get; set; }
        public string Method { get; set; }
        public int MethodId { get; set; }

        public string Units { get; set; }
        public int UnitId { get; set; }
        public string Type { get; set; }
        public int TypeId { get; set; }
        public string Preset { get; set; }
        public int PresetId { get; set; }
        public string Notes { get; set; }

        /// <summary>
        /// MethodId 57, for example, makes IsCSA and so IsACI_CSA true while IsCEN_AS is false; an
        /// id outside 1, 2, 3, 4, 38, 40 and 57 makes all six checks false.
        /// </summary>
        public bool IsACI_CSA()
        {
            return IsACI()||IsCSA();
        }
        public bool IsCEN_AS  ()
        {
            return IsCEN()||IsAS();
        }
        public bool IsACI()
        {
            return MethodId == 1 || MethodId == 2 || MethodId == 40; // 1- American-Imperial Codes 2- ACI 318-08 - Alternate
        }

        public bool IsCSA()
        {
            return MethodId == 4 || MethodId == 57;
        }
        public bool IsCEN()
        {
            return MethodId == 3;
        }

        public bool IsAS()
        {
            return MethodId == 38;
        }
    }
}
