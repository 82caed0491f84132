/*
 * Keeps one process-wide set of design and project fields, reached only through Instance, which
 * creates the single object on first use. Every caller shares that object, so values set earlier
 * stay visible to later readers until they are overwritten. Nothing here resets them.
 */
using DALRONO.TORMEREX.Shared;
using System.Runtime.Versioning;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class SerializedContentDTO
    {
        // Thread-safe Singleton pattern  
        private static readonly object _lockObject = new object();
        private static SerializedContentDTO _serializedContent;

        // Private constructor to prevent external instantiation  
        private SerializedContentDTO() { }

        public static SerializedContentDTO Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops
                // two threads that both saw null from each creating an object.
                if (_serializedContent == null)
                {
                    lock (_lockObject)
                    {
                        if (_serializedContent == null)
                        {
                            _serializedContent = new SerializedContentDTO();
                        }
                    }
                }
                return _serializedContent;
            }
        }
        /// <summary>
        /// Typed as object, so any value fits and readers must cast it back themselves.
        /// </summary>
        public object XML { get; set; }

        public DesignPresets Presets { get; set; }

        /// <summary>
        /// DesignType, DesignTypeName and DesignTypeValue are separate plain properties, and none
        /// sets another.
        /// </summary>
        public string DesignType { get; set; }
        public string DesignName { get; set; }
        public string DesignDate { get; set; }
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
