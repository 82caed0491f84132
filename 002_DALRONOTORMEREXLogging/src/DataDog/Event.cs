namespace DALRONO.TORMEREX.Logging.DataDog
{
    /// <summary>
    /// Event payload; the property names are snake_case because they are written as the JSON field
    /// names.
    /// </summary>
    public class Event : IDataDogObject
    {
        // (optional) Event title [string].
        public string? title { get; set; }

        // (required) Event text. Supports markdown [string].
        public string? text { get; set; }

        // (optional) An arbitrary string to use for aggregation [string].
        public string? aggregation_key { get; set; }

        // (optional) Allowed enum values: error,warning,info,success,user_update,recommendation,snapshot [string]
        public string? alert_type { get; set; }

        // (optional) A device name [string]
        public string? device_name { get; set; }

        // (optional) Host name to associate with the event [string]
        public string? host { get; set; }

        // (optional) Allowed enum values: normal,low [string]
        public string? priority { get; set; }

        // (optional) Post an event that is a child of the given event id, should be a valid event id [integer]
        public int related_event_id { get; set; }

        // (optional) Event source [string]
        public string? source_type_name { get; set; }

        // (optional) A list of tags to apply to the event [array]
        public string?[] tags { get; set; }
    }
}
