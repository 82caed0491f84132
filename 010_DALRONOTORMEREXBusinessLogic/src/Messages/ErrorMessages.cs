/*
 * Holds error text in two thread-safe maps and keeps an error type alongside them. The first map
 * goes from a key to a list of messages. The second goes from a key to an inner key and then to a
 * list of messages. Binary serialization skips both maps and carries snapshot arrays instead,
 * which are filled just before writing and turned back into maps after reading. The copy
 * constructor builds an independent deep copy directly.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    [Serializable]      
    public class ErrorMessages
    {
        /// <summary>
        /// Both XML and binary serialization skip this map, so its entries travel through the
        /// snapshot arrays.
        /// </summary>
        [XmlIgnore]
        [field: NonSerialized]
        public ConcurrentDictionary<string,List<string>> ErrorMessage { get; set; } = new ConcurrentDictionary<string, List<string>>();
        [XmlIgnore]
        [field: NonSerialized]
        public ConcurrentDictionary<string, Dictionary<string, List<string>>> ErrorMessagePIR { get; set; } = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();
        /// <summary>
        /// Only XML serialization ignores this value; the binary formatter still writes it.
        /// </summary>
        [XmlIgnore]
        public ErrorMessageType ErrorMessageType { get; set; }
        public ErrorMessages()
        {
        }

        // .NET does not serialize a ConcurrentDictionary, so the deep copies ObjectCopier makes
        // carry the entries of both dictionaries in these arrays.
        private KeyValuePair<string, List<string>>[] errorMessageEntries;
        private KeyValuePair<string, Dictionary<string, List<string>>>[] errorMessagePIREntries;

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            // ToArray takes a point-in-time snapshot, so writers adding entries meanwhile do not
            // disturb it, and a null map stays null after the round trip.
            errorMessageEntries = ErrorMessage?.ToArray();
            errorMessagePIREntries = ErrorMessagePIR?.ToArray();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // The keys came from a dictionary, so they are unique and building the map cannot hit
            // a duplicate.
            ErrorMessage = errorMessageEntries == null ? null : new ConcurrentDictionary<string, List<string>>(errorMessageEntries);
            ErrorMessagePIR = errorMessagePIREntries == null ? null : new ConcurrentDictionary<string, Dictionary<string, List<string>>>(errorMessagePIREntries);
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="source"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public ErrorMessages(ErrorMessages source)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));

            // Deep copy ErrorMessage
            this.ErrorMessage = new ConcurrentDictionary<string, List<string>>();
            // Both source maps must be non-null. Each list is copied, so changing one object's
            // lists leaves the other's untouched, while the strings themselves are shared.
            foreach (var kvp in source.ErrorMessage)
            {
                this.ErrorMessage.TryAdd(kvp.Key, new List<string>(kvp.Value));
            }

            // Deep copy ErrorMessagePIR
            this.ErrorMessagePIR = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();
            foreach (var outerKvp in source.ErrorMessagePIR)
            {
                var innerDictCopy = new Dictionary<string, List<string>>();
                foreach (var innerKvp in outerKvp.Value)
                {
                    innerDictCopy.Add(innerKvp.Key, new List<string>(innerKvp.Value));
                }
                this.ErrorMessagePIR.TryAdd(outerKvp.Key, innerDictCopy);
            }

            // Copy ErrorMessageType
            this.ErrorMessageType = source.ErrorMessageType;
        }
    }
}
