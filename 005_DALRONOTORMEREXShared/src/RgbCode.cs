/*
 * XML mappings for a color table: an RGB-data root holding repeated RgbCode elements, each an id
 * with integer R, G and B values. Globals.RGBCodes holds a list of these records.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.Shared
{
    [XmlRoot(ElementName = "RgbCode")]
    public class RgbCode
    {
        [XmlElement(ElementName = "RGBId")]
        public int RGBId { get; set; }
        [XmlElement(ElementName = "R")]
        public int R { get; set; }
        [XmlElement(ElementName = "G")]
        public int G { get; set; }
        [XmlElement(ElementName = "B")]
        public int B { get; set; }
    }

    /// <summary>
    /// Because XmlElement is on the list, each RgbCode item is written directly under RGB-data
    /// rather than inside a wrapper element.
    /// </summary>
    [XmlRoot(ElementName = "RGB-data")]
    public class RGBdata
    {
        [XmlElement(ElementName = "RgbCode")]
        public List<RgbCode> RgbCode { get; set; }
    }
}
