/*
 * Holds, in one process-wide instance, the XML of a design's business object with its preset,
 * names, date, method, unit, type, notes, project details and version.
 */
namespace DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML
{
    ///<summary>
    /// What a design file holds: the design's serialized business object in XML, with the preset,
    /// name, type, unit and project details it was saved under. One shared instance.
    ///</summary>
    public class SerializedContent
    {
        private static readonly object _lockObject = new object();
        private static SerializedContent _serializedContent;

        public static SerializedContent Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each creating one.
                if (_serializedContent == null)
                {
                    lock (_lockObject)
                    {
                        if (_serializedContent == null)
                        {
                            _serializedContent = new SerializedContent();
                        }
                    }
                }
                return _serializedContent;
            }
        }

        /// <summary>
        /// Every property belongs to the single shared instance, so a value set for one design
        /// stays until it is overwritten. Nothing here resets the properties.
        /// </summary>
        public string XML { get; set; }
        public DesignPresets Presets { get; set; }
        public string DesignType { get; set; }
        public string DesignName { get; set; }
        public string DesignDate { get; set; }
        /// <summary>
        /// Method, unit and type are each kept as a name plus an int value, and nothing here keeps
        /// each pair consistent.
        /// </summary>
        public string DesignMethodName { get; set; }
        public int DesignMethodValue { get; set; }
        public string DesignUnitName { get; set; }
        public int DesignUnitValue { get; set; }
        public string DesignTypeName { get; set; }
        public int DesignTypeValue { get; set; }
        public string DesignNotes { get; set; }
        public string ProjectName { get; set; }
        public string ProjectAddress { get; set; }
        public string ApplicationVersion { get; set; }
        public bool IsCustomAnchor { get; set; }
    }
}
