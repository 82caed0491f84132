// Stands in for the program's web API (the APIBaseURL setting, called by 003 RequestHandler) and for the
// product selector's news feed (the ProductSelectorURL setting). It keeps in memory what it is sent and
// answers it back. Sign-in (token), every licence request and the entry check are always refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace TormerexApi
{
    public static class Program
    {
        /// <summary>
        /// Arguments: the port to listen on (127.0.0.1), then any number of `--secret name=value` for the key vault.
        /// </summary>
        public static void Main(string[] args)
        {
            var secrets = new Dictionary<string, string>();
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--secret" && args[i + 1].Contains('='))
                {
                    secrets[args[i + 1].Split('=')[0]] = args[i + 1].Substring(args[i + 1].IndexOf('=') + 1);
                }
            }
            var app = Create(int.Parse(args[0]), new Store(secrets, Path.Combine(AppContext.BaseDirectory, "countries.json")));
            Console.WriteLine($"Listening on http://127.0.0.1:{args[0]}/ (news at /api/news)");
            app.Run();
        }

        /// <summary>
        /// Builds the server bound to 127.0.0.1 on the given port; start it with StartAsync or Run.
        /// </summary>
        public static WebApplication Create(int port, Store store)
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            new Api(store).Map(app);
            return app;
        }
    }

    /// <summary>
    /// What the server was sent, by kind. All access goes through the lock.
    /// </summary>
    public class Store
    {
        public readonly object Lock = new object();
        public readonly Dictionary<string, JsonObject> Users = new Dictionary<string, JsonObject>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, JsonObject> UserVersions = new Dictionary<string, JsonObject>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, JsonArray> SoftwareUsage = new Dictionary<string, JsonArray>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, JsonObject> DesignAnalytics = new Dictionary<string, JsonObject>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, JsonObject> FileDetails = new Dictionary<string, JsonObject>(StringComparer.OrdinalIgnoreCase);
        public readonly List<JsonNode> AnchorDetails = new List<JsonNode>();
        public readonly Dictionary<string, byte[]> CrashReports = new Dictionary<string, byte[]>();
        public readonly Dictionary<int, JsonObject> News = new Dictionary<int, JsonObject>();
        public readonly IDictionary<string, string> Secrets;
        public readonly JsonArray Countries;

        public Store(IDictionary<string, string> secrets, string countriesFile)
        {
            Secrets = secrets ?? new Dictionary<string, string>();
            Countries = File.Exists(countriesFile) ? JsonNode.Parse(File.ReadAllText(countriesFile)).AsArray() : new JsonArray();
        }
    }

    public class Api
    {
        private readonly Store store;

        public Api(Store store)
        {
            this.store = store;
        }

        public void Map(WebApplication app)
        {
            // Sign-in: the replacement issues no token.
            app.MapPost("/token", () => Results.BadRequest(new { error = "invalid_grant", error_description = "Sign-in is not available." }));

            // Licences and the entry check: always refused, with the code the program reads as an invalid key.
            app.MapPost("/api/licenses", () => Error(400, "EC4005", "Licence requests are refused."));
            app.MapPost("/api/licenses/activate", () => Error(400, "EC4005", "Licence requests are refused."));
            app.MapPost("/api/licenses/validate", () => Error(400, "EC4005", "Licence requests are refused."));
            app.MapPost("/api/users/entrycheck", () => Error(400, "EC5006", "The entry check is refused."));
            app.MapPost("/api/users/entrychecknew", () => Error(400, "EC5006", "The entry check is refused."));

            MapAccounts(app);
            MapUsers(app);
            MapAnalytics(app);

            app.MapPost("/api/crashdata/upload", async (HttpRequest request) =>
            {
                var form = await request.ReadFormAsync();
                var file = form.Files.FirstOrDefault();
                if (file == null)
                {
                    return Error(400, "EC5006", "No file sent.");
                }
                using var memory = new MemoryStream();
                await file.CopyToAsync(memory);
                lock (store.Lock)
                {
                    store.CrashReports[file.FileName] = memory.ToArray();
                }
                return Results.Ok(new { FileName = file.FileName, Length = memory.Length });
            });

            app.MapGet("/api/KeyVault/GetSecret", (string secreatKeyName) =>
                store.Secrets.TryGetValue(secreatKeyName ?? string.Empty, out var value) ? Results.Json(value) : Results.NotFound());

            // Product selector news: editors post items, the program reads those modified after its newest one.
            app.MapPost("/api/news", async (HttpRequest request) =>
            {
                var items = await ReadBody(request);
                lock (store.Lock)
                {
                    foreach (var item in items is JsonArray array ? array.OfType<JsonObject>() : new[] { items.AsObject() })
                    {
                        store.News[(int)item["id"]] = item;
                    }
                    return Results.Ok(store.News.Count);
                }
            });
            app.MapGet("/api/news", (HttpRequest request) =>
            {
                DateTime.TryParse(request.Headers["modified"].ToString(), out var after);
                lock (store.Lock)
                {
                    var items = store.News.Values.Where(n => DateTime.TryParse((string)n["modified"], out var modified) && modified > after);
                    return Results.Json(new JsonArray(items.Select(n => n.DeepClone()).ToArray()));
                }
            });
        }

        private void MapAccounts(WebApplication app)
        {
            // Registration answers the new user's id as the first claim of an identity, as the program reads it.
            app.MapPost("/api/accounts/register", async (HttpRequest request) =>
            {
                var model = (await ReadBody(request)) as JsonObject;
                string email = (string)model?["Email"] ?? (string)model?["PrimaryEmail"];
                if (string.IsNullOrWhiteSpace(email))
                {
                    return Results.BadRequest(new { Message = "Email is required." });
                }
                if (!string.IsNullOrEmpty((string)model["Country"]) && FindCountry((string)model["Country"]) == null)
                {
                    return Error(400, "EC1001", "The country is not known.");
                }
                lock (store.Lock)
                {
                    if (FindByEmail(email) != null)
                    {
                        return Error(400, "EC1000", "The email is already registered.");
                    }
                    string id = Guid.NewGuid().ToString();
                    model["Id"] = id;
                    model["PrimaryEmail"] ??= email;
                    store.Users[id] = model;
                    return Results.Json(new { email, claims = new[] { new { m_type = "Id", m_value = id } } });
                }
            });

            app.MapPost("/api/accounts/userDetailsValidation", async (HttpRequest request) =>
            {
                var model = (await ReadBody(request)) as JsonObject;
                var country = FindCountry((string)model?["Country"]);
                var states = country?["States"] as JsonArray;
                bool stateWrong = states != null && states.Count > 0 && !states.Any(s => string.Equals((string)s["EngName"], (string)model["State"], StringComparison.OrdinalIgnoreCase));
                bool zipWrong = string.IsNullOrWhiteSpace((string)model?["Zip"]);
                if (stateWrong && zipWrong) return Error(400, "EC1004", "State and zip are not valid.");
                if (stateWrong) return Error(400, "EC1003", "State is not valid.");
                if (zipWrong) return Error(400, "EC1005", "Zip is not valid.");
                return Results.Json(new { isSuccess = true, FieldEngineerID = (int?)model["FieldEngineerID"] });
            });

            app.MapGet("/api/accounts/countriesList/{culture}", (string culture) =>
                Results.Json(new JsonArray(store.Countries.OfType<JsonObject>().Select(c => (JsonNode)new JsonObject
                {
                    ["CountryID"] = c["CountryID"].DeepClone(), ["Name"] = c["EngName"].DeepClone(), ["EngName"] = c["EngName"].DeepClone()
                }).ToArray())));

            app.MapGet("/api/accounts/statesList", (int countryID, string culture) =>
            {
                var country = store.Countries.OfType<JsonObject>().FirstOrDefault(c => (int)c["CountryID"] == countryID);
                return Results.Json(country?["States"]?.DeepClone() ?? new JsonArray());
            });

            app.MapDelete("/api/accounts/{id}", (string id) =>
            {
                lock (store.Lock)
                {
                    return store.Users.Remove(id) ? Results.Ok(new { Message = "SC5000" }) : Error(400, "EC5002", "User not found.");
                }
            });

            // Password reset by security question (no token involved).
            app.MapPost("/api/accounts/forgotpasswordsqa", async (HttpRequest request) =>
            {
                var model = (await ReadBody(request)) as JsonObject;
                lock (store.Lock)
                {
                    var user = FindByEmail((string)model?["Email"]);
                    return user == null ? Error(400, "EC1004", "User not found.") : Results.Json(new { Email = (string)user["PrimaryEmail"], SecretQuestion = (string)user["SecretQuestion"] });
                }
            });
            app.MapPost("/api/accounts/checkpasswordsqa", async (HttpRequest request) =>
            {
                var model = (await ReadBody(request)) as JsonObject;
                lock (store.Lock)
                {
                    var user = FindByEmail((string)model?["Email"]);
                    if (user == null) return Error(400, "EC1004", "User not found.");
                    return string.Equals((string)user["Answer"], (string)model["Answer"], StringComparison.OrdinalIgnoreCase)
                        ? Results.Ok(new { Message = "SC1001" }) : Error(400, "EC1007", "The answer does not match.");
                }
            });
            app.MapPost("/api/accounts/resetpassword", async (HttpRequest request) =>
            {
                var model = (await ReadBody(request)) as JsonObject;
                lock (store.Lock)
                {
                    var user = FindByEmail((string)model?["Email"]);
                    if (user == null) return Error(400, "EC1004", "User not found.");
                    if (!string.Equals((string)user["Answer"], (string)model["Answer"], StringComparison.OrdinalIgnoreCase))
                        return Error(400, "EC1005", "The answer does not match.");
                    if (string.IsNullOrEmpty((string)model["Password"]) || (string)model["Password"] != (string)model["ConfirmPassword"])
                        return Error(400, "EC1008", "The passwords do not match.");
                    user["Password"] = (string)model["Password"];
                    return Results.Ok(new { Message = "SC1002" });
                }
            });
            // Changing a password needs the signed-in user, whom the replacement does not know.
            app.MapPost("/api/accounts/changepassword", () => Results.Unauthorized());
        }

        private void MapUsers(WebApplication app)
        {
            app.MapGet("/api/users/GetUserByEmail", (string email) => UserResult(() => FindByEmail(email)));
            app.MapGet("/api/users/FindUserById/{id}", (string id) => UserResult(() => store.Users.GetValueOrDefault(id)));
            app.MapGet("/api/users/{id}", (string id) => UserResult(() => store.Users.GetValueOrDefault(id)));

            app.MapPut("/api/users/{id}", async (string id, HttpRequest request) =>
            {
                var model = (await ReadBody(request)) as JsonObject;
                lock (store.Lock)
                {
                    if (model == null || !store.Users.TryGetValue(id, out var user)) return Error(400, "EC5002", "User not found.");
                    foreach (var field in model.ToList())
                    {
                        user[field.Key] = field.Value?.DeepClone();
                    }
                    user["Id"] = id;
                    return Results.Ok(new { Message = "SC5000" });
                }
            });

            app.MapPut("/api/users/UpdateIDPStatus", (string email, string firstName, string lastName) =>
            {
                lock (store.Lock)
                {
                    var user = FindByEmail(email);
                    if (user == null) return Error(400, "EC5002", "User not found.");
                    user["FirstName"] = firstName;
                    user["LastName"] = lastName;
                    user["IsAzureIDPRegister"] = true;
                    return Results.Ok(new { Message = "SC5000" });
                }
            });

            app.MapPut("/api/users/updateUserLanguage/{id}/{language}", (string id, string language) =>
            {
                lock (store.Lock)
                {
                    if (!store.Users.TryGetValue(id, out var user)) return Error(400, "EC5002", "User not found.");
                    user["PreferredLanguage"] = language;
                    return Results.Ok(new { Message = "SC5000" });
                }
            });

            // Version records are kept by the user's email (GetUserVersionById is called with it).
            app.MapGet("/api/users/GetUserVersionById", (string id) =>
            {
                lock (store.Lock)
                {
                    if (store.UserVersions.TryGetValue(id ?? string.Empty, out var version)) return Results.Json(version.DeepClone());
                    return FindByEmail(id) != null ? Results.Json(new { UserEmail = id }) : Error(400, "EC5004", "User not found.");
                }
            });
            app.MapPut("/api/users/UpdateUserVersion", async (HttpRequest request) =>
            {
                var model = (await ReadBody(request)) as JsonObject;
                string email = (string)model?["UserEmail"];
                lock (store.Lock)
                {
                    if (string.IsNullOrEmpty(email) || FindByEmail(email) == null) return Error(400, "EC5004", "User not found.");
                    if (store.UserVersions.TryGetValue(email, out var stored)
                        && Version.TryParse((string)stored["CurrentApplicationVerison"], out var storedVersion)
                        && Version.TryParse((string)model["CurrentApplicationVerison"], out var sentVersion) && sentVersion < storedVersion)
                    {
                        return Error(400, "EC5001", "The stored version is newer.");
                    }
                    store.UserVersions[email] = model;
                    return Results.Ok(new { Message = "SC5001" });
                }
            });

            app.MapPost("/api/users/insertSoftwareOpenCount/{userId}", async (string userId, HttpRequest request) =>
            {
                var entries = (await ReadBody(request)) as JsonArray;
                if (entries == null) return Error(400, "EC5004", "A list of usage entries is expected.");
                lock (store.Lock)
                {
                    if (!store.SoftwareUsage.TryGetValue(userId, out var list)) store.SoftwareUsage[userId] = list = new JsonArray();
                    foreach (var entry in entries.ToList())
                    {
                        list.Add(entry?.DeepClone());
                    }
                    return Results.Ok(new { Message = "SC5000" });
                }
            });
        }

        private void MapAnalytics(WebApplication app)
        {
            // Design upload: multipart with the file and the request's fields; kept by design file id.
            app.MapPost("/api/design/uploadv5", async (HttpRequest request) =>
            {
                var form = await request.ReadFormAsync();
                var record = new JsonObject(new JsonNodeOptions { PropertyNameCaseInsensitive = true });
                foreach (var field in form)
                {
                    record[field.Key] = field.Value.ToString();
                }
                if (string.IsNullOrEmpty((string)record["designfileid"])) return Error(400, "EC5006", "designfileid is required.");
                var file = form.Files.FirstOrDefault();
                if (file != null)
                {
                    using var memory = new MemoryStream();
                    await file.CopyToAsync(memory);
                    record["DesignFile"] = Convert.ToBase64String(memory.ToArray());
                }
                lock (store.Lock)
                {
                    store.DesignAnalytics[(string)record["designfileid"]] = record;
                }
                return Results.Ok(new { Message = "SC6001" });
            });

            app.MapPut("/api/Anchor/UpdateDesignAnalytics", async (HttpRequest request) =>
            {
                var model = (await ReadBody(request)) as JsonObject;
                string id = (string)model?["DesignFileId"];
                lock (store.Lock)
                {
                    if (id == null || !store.DesignAnalytics.TryGetValue(id, out var record)) return Error(400, "EC5006", "Unknown design file.");
                    foreach (var field in model.ToList())
                    {
                        // The file comes as a list of bytes here and as an uploaded file there: keep it as base64.
                        record[field.Key] = field.Value is JsonArray bytes && field.Key.Equals("DesignFile", StringComparison.OrdinalIgnoreCase)
                            ? Convert.ToBase64String(bytes.Select(b => (byte)b).ToArray()) : field.Value?.DeepClone();
                    }
                    return Results.Ok(new { Message = "SC6001" });
                }
            });

            // "1" when the design file was uploaded before, "0" when not.
            app.MapGet("/api/Anchor/GetDesignFileID", (string designFileId) =>
            {
                lock (store.Lock)
                {
                    return Results.Text(store.DesignAnalytics.ContainsKey(designFileId ?? string.Empty) ? "1" : "0");
                }
            });

            // File details: a new record gets a new design id, which is answered as plain text.
            app.MapPost("/api/Anchor/InsertFileDetails", async (HttpRequest request) =>
            {
                var model = (await ReadBody(request)) as JsonObject;
                if (model == null) return Error(400, "EC5006", "File details are expected.");
                string id = Guid.NewGuid().ToString();
                model["DesignID"] = id;
                lock (store.Lock)
                {
                    store.FileDetails[id] = model;
                }
                return Results.Text(id);
            });
            app.MapPut("/api/Anchor/UpdateFileDetails/{id}", async (string id, HttpRequest request) =>
            {
                var model = (await ReadBody(request)) as JsonObject;
                if (model == null || !Guid.TryParse(id, out _)) return Error(400, "EC5006", "File details and a design id are expected.");
                model["DesignID"] = id;
                lock (store.Lock)
                {
                    store.FileDetails[id] = model;
                }
                return Results.Text(id);
            });

            app.MapPost("/api/Anchor/InsertAnchors", async (HttpRequest request) =>
            {
                var model = await ReadBody(request);
                if (model == null) return Error(400, "EC5006", "Anchor details are expected.");
                lock (store.Lock)
                {
                    store.AnchorDetails.Add(model);
                }
                return Results.Ok(new { Message = "SC6001" });
            });
        }

        private IResult UserResult(Func<JsonObject> find)
        {
            lock (store.Lock)
            {
                var user = find();
                return user == null ? Error(400, "EC5002", "User not found.") : Results.Json(user.DeepClone());
            }
        }

        private JsonObject FindCountry(string name)
        {
            return store.Countries.OfType<JsonObject>().FirstOrDefault(c => string.Equals((string)c["EngName"], name, StringComparison.OrdinalIgnoreCase));
        }

        private JsonObject FindByEmail(string email)
        {
            return string.IsNullOrEmpty(email) ? null : store.Users.Values.FirstOrDefault(u =>
                string.Equals((string)u["PrimaryEmail"], email, StringComparison.OrdinalIgnoreCase) || string.Equals((string)u["Email"], email, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Error body: one Message holding the code the program looks for and the reason (read as ErrorResponse or
        /// as a dictionary of strings).
        /// </summary>
        private static IResult Error(int status, string code, string reason)
        {
            return Results.Json(new Dictionary<string, string> { ["Message"] = code + " " + reason }, statusCode: status);
        }

        /// <summary>
        /// The program sends JSON bodies, at times under a form content type: read the text and parse it as JSON.
        /// </summary>
        private static async Task<JsonNode> ReadBody(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body);
            string text = await reader.ReadToEndAsync();
            try
            {
                return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
