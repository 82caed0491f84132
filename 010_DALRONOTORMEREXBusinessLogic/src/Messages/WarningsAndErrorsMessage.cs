using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    /// <summary>
    /// Warnings and error message to send the required errors and warnings to the errors list.
    /// </summary>
    public class WarningsAndErrorsMessage
    {

        /// <summary>
        /// Presumably matched by position with WarningsAndErrorsKeys; nothing here enforces equal
        /// lengths.
        /// </summary>
        public List<String> WarningsAndErrors { get; set; }
        public List<String> WarningsAndErrorsKeys { get; set; }
        /// <summary>
        /// Skipped by XML serialization because Dictionary cannot be XML-serialized; after an XML
        /// round trip it is null.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<string>> WarningsAndErrorsParametersList { get; set; }
    }
}
