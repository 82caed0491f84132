/*
 * Serializes a Datadog event or log object to JSON and POSTs it to the Datadog endpoint that
 * matches its runtime type, adding the API key header when one is configured. PostAsync builds the
 * request through addBody and addHeaders, picks the route, and hands off to executeAsync, which
 * creates one RestClient per type on first use and keeps it in _clientMap. Types missing from the
 * route map fall back to the log route and the log client. Serialization uses
 * IgnoreJsonAttributesResolver, so properties marked with IgnoreOnPostConverter are left out and
 * every other converter attribute is dropped.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DALRONO.TORMEREX.Logging.DataDog
{
    /// <summary>
    /// Removes the converter from every property, and marks a property as Ignored when its
    /// converter is IgnoreOnPostConverter, so that property never appears in the posted JSON.
    /// </summary>
    internal class IgnoreJsonAttributesResolver : DefaultContractResolver
    {
        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            var properties = base.CreateProperties(type, memberSerialization);
            foreach (var property in properties)
            {
                if (property.Converter is IgnoreOnPostConverter)
                {
                    property.Ignored = true;
                }

                // Remove all JsonConverter attributes
                property.Converter = null;
            }
            return properties;
        }
    }

    /// <summary>
    /// Serves as a marker for the resolver above; used on its own, it writes the value unchanged
    /// and, on read, returns the existing value instead of reading the token.
    /// </summary>
    internal class IgnoreOnPostConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            writer.WriteValue(value);
        }

        public override bool CanRead => true;

        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            return existingValue;
        }
    }

    public static class DataDogClient
    {
        private static readonly IReadOnlyDictionary<Type, string> _typeRouteMap = new Dictionary<Type, string>
        {
            { typeof(Event), "https://api.datadoghq.com/api/v1/events" },
            { typeof(LogEvent), "https://http-intake.logs.datadoghq.com/api/v2/logs"}
        };

        /// <summary>
        /// Each client slot starts as null and executeAsync fills it on first use, so the URL
        /// passed at that moment stays bound to that client.
        /// </summary>
        private static IDictionary<Type, RestClient?> _clientMap = new Dictionary<Type, RestClient?>
        {
            { typeof(Event), null },
            { typeof(LogEvent), null }
        };

        public static async Task<IRestResponse?> PostAsync(this IDataDogObject dataDogObject)
        {
            try
            {
                var request = new RestRequest(string.Empty, Method.POST);
                request.addBody(dataDogObject);
                request.addHeaders();

                var type = dataDogObject.GetType();
                // Any other IDataDogObject implementer is posted to the log route; for example, a
                // type not listed in the map goes to the v2 logs endpoint.
                var routeUrl = _typeRouteMap.ContainsKey(type) ? _typeRouteMap[type] : _typeRouteMap[typeof(LogEvent)];
                return await request.executeAsync(routeUrl, type);
            }
            catch
            {
                // Any exception while serializing, building or sending yields null instead of
                // propagating to the caller.
                return null;
            }
        }

        private static Task<IRestResponse> executeAsync(this RestRequest request, string routeUrl, Type type)
        {
            var client = _clientMap.ContainsKey(type) ? _clientMap[type] : _clientMap[typeof(LogEvent)];

            if (client == null)
            {
                client = (_clientMap.ContainsKey(type)) ? (_clientMap[type] = new RestClient(routeUrl))
                    : (_clientMap[typeof(LogEvent)] = new RestClient(routeUrl));
            }

            var tcs = new TaskCompletionSource<IRestResponse>();
            // The callback completes the task with whatever response arrives; its status is not
            // inspected here.
            client.ExecuteAsync(request, response => tcs.SetResult(response));
            
            return tcs.Task;
        }

        private static void addHeaders(this RestRequest request)
        {
            // With no API key, the request is sent without the DD-API-KEY header.
            if (string.IsNullOrEmpty(DataDogConfig.ApiKey))
            {
                return;
            }
            request.AddHeader("DD-API-KEY", DataDogConfig.ApiKey);
        }

        private static void addBody(this RestRequest request, object dataDogObject)
        {
            var serializerSetting = getSerializerSettings();
            var serializedRequestBody = JsonConvert.SerializeObject(dataDogObject, serializerSetting);
            request.AddParameter("application/json", serializedRequestBody, ParameterType.RequestBody);
        }

        private static JsonSerializerSettings getSerializerSettings()
        {
            return new JsonSerializerSettings
            {
                ContractResolver = new IgnoreJsonAttributesResolver(),
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                NullValueHandling = NullValueHandling.Include
            };
        }
    }
}
