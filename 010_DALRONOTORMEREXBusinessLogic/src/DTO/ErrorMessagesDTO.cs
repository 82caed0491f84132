/*
 * Collects error messages in two structures: lists keyed by string, and a two-level form keyed by
 * string and then by an inner string, together with an ErrorMessageType. Only the outer
 * dictionaries are concurrent; the inner Dictionary and List objects are not.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DALRONO.TORMEREX.BusinessLogic.Messages;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class ErrorMessagesDTO
    {
        public ConcurrentDictionary<string, List<string>> ErrorMessage { get; set; } = new ConcurrentDictionary<string, List<string>>();

        public ConcurrentDictionary<string, Dictionary<string, List<string>>> ErrorMessagePIR { get; set; } = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();

        public ErrorMessagesDTO() : base()
        {
        }
        /// <summary>
        /// Deep-copies both structures, so every list and inner dictionary is new and changing the
        /// copy leaves the source untouched. Each source list must be non-null, because new
        /// List&lt;string&gt;(null) throws ArgumentNullException.
        /// </summary>
        public ErrorMessagesDTO(ErrorMessagesDTO source) : this()
        {
            if (source is null)
            {
                throw new ArgumentNullException("source");
            }

            // Replaces the dictionary from the property initializer. TryAdd cannot fail because
            // the target starts empty and the source keys are unique.
            ErrorMessage = new ConcurrentDictionary<string, List<string>>();
            foreach (var kvp in source.ErrorMessage)
            {
                ErrorMessage.TryAdd(kvp.Key, new List<string>(kvp.Value));
            }

            ErrorMessagePIR = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();
            foreach (var kvp in source.ErrorMessagePIR)
            {
                var innerDictionary = new Dictionary<string, List<string>>();
                foreach (var innerKvp in kvp.Value)
                {
                    innerDictionary.Add(innerKvp.Key, new List<string>(innerKvp.Value));
                }
                ErrorMessagePIR.TryAdd(kvp.Key, innerDictionary);
            }

            ErrorMessageType = source.ErrorMessageType;
        }

        public ErrorMessageType ErrorMessageType { get; set; }
    }
}
