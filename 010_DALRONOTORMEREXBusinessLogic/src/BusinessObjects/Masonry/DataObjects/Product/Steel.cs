/*
 * Describes an anchor steel: id, category, class, type, grade, ductility, yield and ultimate
 * strengths, and specification id. The XmlRoot attribute fixes the element name and namespace that
 * XmlSerializer uses when Steel is written as a root element. The copy constructor copies all nine
 * values.
 */
using System;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Product
{
    [Serializable]
    [XmlRoot("Steel", Namespace = "DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects.Product")]
    public class Steel
    {
        public Steel()
        {
        }

        //copy constructor
        public Steel(Steel source)
        {
            // A null source throws. All members are value types or strings, so the copy is fully
            // independent of the source.
            if (source == null)
                throw new ArgumentNullException("source");

            this.Id = source.Id;
            this.Category = source.Category;
            this.Class = source.Class;
            this.Type = source.Type;
            this.Grade = source.Grade;
            this.IsDuctile = source.IsDuctile;
            this.StrengthYield = source.StrengthYield;
            this.StrengthUltimate = source.StrengthUltimate;
            this.SpecificationId = source.SpecificationId;

        }
        public int Id { get; set; }
        public string Category { get; set; }
        public string Class { get; set; }
        public string Type { get; set; }
        public string Grade { get; set; }
        public bool IsDuctile { get; set; }
        public double StrengthYield { get; set; }
        public double StrengthUltimate { get; set; }
        public int SpecificationId { get; set; }
    }
}
