/*
 * Every test makes RequestHandler calls over HTTP and checks two things: the response's status and
 * content, and what the fixture's server recorded in its Store. The Store is read only inside a
 * lock on Store.Lock. Some calls use the fixture's signed-in handler and others a fresh
 * RequestHandler. Fresh GUIDs and e-mail addresses keep tests apart, since the collection shares
 * one fixture. Profile tests also check the local JsonDataRepository entry and Globals that
 * RequestHandler writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;
using Newtonsoft.Json;
using Xunit;

namespace Tormerex.Tests.Part003
{
    /// <summary>
    /// RequestHandler against the web API replacement, called as the program's screens and background jobs call it.
    /// </summary>
    [Collection("Web API")]
    public class RequestHandlerTests
    {
        /// <summary>
        /// xUnit injects the fixture shared by the "Web API" collection.
        /// </summary>
        private readonly ApiFixture _api;

        public RequestHandlerTests(ApiFixture api)
        {
            _api = api;
        }

        private string RegisterUser(string email)
        {
            var response = new RequestHandler().Register(new CreateAccountRequestModel
            {
                Email = email, PrimaryEmail = email, FirstName = "Dana", LastName = "Reyes", Country = "Canada",
                State = "Ontario", Zip = "K1A 0B1", PreferredLanguage = "en_US", IsActive = true, IsIAgree = true,
            });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The new user's id comes back as the first claim, as the activation screen reads it.
            return (string)Newtonsoft.Json.Linq.JObject.Parse(response.Content)["claims"][0]["m_value"];
        }

        [Fact]
        public void CrashReportUploadsTheNewestLog()
        {
            // CreateDirectory also returns an existing folder, so earlier runs' files may still be
            // there.
            string folder = Directory.CreateDirectory(Path.Combine(Globals.Default.EnvironmentPath, "CrashReports")).FullName;
            string older = Path.Combine(folder, "crash-older.log");
            string newer = Path.Combine(folder, "crash-newer.log");
            File.WriteAllText(older, "older crash");
            // Setting the older file's write time back an hour makes the other file the newest by
            // write time, whatever order the writes finished in.
            File.SetLastWriteTime(older, DateTime.Now.AddHours(-1));
            File.WriteAllText(newer, "System.NullReferenceException at DesignView.Calculate");

            var response = new RequestHandler().SendCarshData();

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            lock (_api.Store.Lock)
            {
                Assert.Equal("System.NullReferenceException at DesignView.Calculate",
                    System.Text.Encoding.UTF8.GetString(_api.Store.CrashReports["crash-newer.log"]));
                // Only the newest log is uploaded; the older one never reaches the store.
                Assert.False(_api.Store.CrashReports.ContainsKey("crash-older.log"));
            }
        }

        [Fact]
        public void ProfileIsReadUpdatedAndStoredLocally()
        {
            // A fresh address per run avoids colliding with users registered earlier in the same
            // store.
            string email = "profile-" + Guid.NewGuid().ToString("N") + "@example.com";
            string userId = RegisterUser(email);
            var requestHandler = _api.SignedInHandler();

            var read = requestHandler.GetUserInfoById(userId);
            Assert.Equal(HttpStatusCode.OK, read.StatusCode);
            var profile = JsonConvert.DeserializeObject<ApplicationProfile>(read.Content);
            Assert.Equal("Dana", profile.FirstName);
            Assert.True(profile.IsActive);

            var update = requestHandler.UpdateUserInfo(new UpdateProfileRequestModel
            {
                Id = userId, FirstName = "Dana", LastName = "Reyes-Moreau", City = "Ottawa", Country = "Canada", State = "Ontario", Zip = "K1A 0B1",
            });
            Assert.Equal(HttpStatusCode.OK, update.StatusCode);
            Assert.Contains("SC5000", update.Content);

            // Reading the profile again shows the update was kept on the server, not only
            // acknowledged.
            profile = JsonConvert.DeserializeObject<ApplicationProfile>(requestHandler.GetUserInfoById(userId).Content);
            Assert.Equal("Reyes-Moreau", profile.LastName);
            Assert.Equal("Ottawa", profile.City);

            // The profile screen keeps what the server answered in the local store and in Globals.
            requestHandler.SetApplicationProfileInformation(profile);
            // The local copy is read back under the ApplicationProfile key with a new repository
            // instance, so it comes from storage rather than from the handler.
            var stored = JsonConvert.DeserializeObject<ApplicationProfile>(new JsonDataRepository(false).GetJsonData("ApplicationProfile").JsonDataString);
            Assert.Equal("Reyes-Moreau", stored.LastName);
            Assert.Equal(email, Globals.Default.ProfileInformation.PrimaryEmail);
        }

        [Fact]
        public void DesignAnalyticsAreSentAndTheFileIsKnownAfterwards()
        {
            var requestHandler = _api.SignedInHandler();
            var model = new DesignAnalyticsRequest
            {
                UserId = _api.UserId, DesignFileId = Guid.NewGuid().ToString(), DesignFileName = "Slab A.cbp",
                DesignFile = new byte[] { 1, 2, 3, 250 }, CreatedOn = requestHandler.ConvertData(DateTime.Now.Date),
                UpdatedOn = requestHandler.ConvertData(DateTime.Now.Date), ApplicationName = "TORMEREX", TriggerPoint = 1, DesignLanguage = "English",
            };
            // Before sending, the server answers "0" for this file id; after sending it answers
            // "1", showing the file is known.
            Assert.Equal("0", requestHandler.GetDesignFileInfo(model).Content);

            var sent = requestHandler.SendDesignAnalyticInfo(model);
            Assert.Equal(HttpStatusCode.OK, sent.StatusCode);
            Assert.Contains("SC6001", sent.Content);
            Assert.Equal("1", requestHandler.GetDesignFileInfo(model).Content);

            model.DesignFileName = "Slab A (rev 2).cbp";
            Assert.Contains("SC6001", requestHandler.UpdateDesignAnalyticInfo(model).Content);
            lock (_api.Store.Lock)
            {
                var record = _api.Store.DesignAnalytics[model.DesignFileId];
                // The bytes are compared against their base64 form, the way a byte array travels
                // as JSON.
                Assert.Equal(Convert.ToBase64String(model.DesignFile), (string)record["DesignFile"]);
                Assert.Equal("Slab A (rev 2).cbp", (string)record["DesignFileName"]);
            }
        }

        [Fact]
        public void FileDetailsGetADesignIdThatAnUpdateKeeps()
        {
            var requestHandler = new RequestHandler();
            var details = new FileDetailsAPI { DesignFileName = "Deck 1", DesignPreset = "SoffitOfDeckMember", DesignUnit = "Imperial", UserID = ApiFixture.UserEmail };

            string designId = requestHandler.InsertFileInfo(details).Content;
            // The content of the insert response is the new design id itself and must parse as a
            // GUID.
            Assert.True(Guid.TryParse(designId, out _));

            details.DesignFileName = "Deck 1 (rev 2)";
            // The update carries the id only through DesignFileId of an otherwise empty analytics
            // request, and the answer echoes that same id.
            var updated = requestHandler.UpdateFileInfo(details, new DesignAnalyticsRequest { DesignFileId = designId });
            Assert.Equal(designId, updated.Content);
            lock (_api.Store.Lock)
            {
                Assert.Equal("Deck 1 (rev 2)", (string)_api.Store.FileDetails[designId]["DesignFileName"]);
            }
        }

        [Fact]
        public void RefusedLicenceValidationMarksTheProfileUnauthorized()
        {
            var requestHandler = _api.SignedInHandler();
            var profile = requestHandler.SetApplicationProfileInformation(new ApplicationProfile { Id = _api.UserId, PrimaryEmail = ApiFixture.UserEmail, IsActive = true, LicenseKey = "AAAA-BBBB" });

            var response = requestHandler.ValidateLicenseKey(new LicenseKeyValidateRequest { LicenseKey = profile.LicenseKey, ConfirmationCode = Guid.NewGuid().ToString(), MACId = "cpu" });

            // The licence key is refused with a 400 status and the code EC4005 in the body.
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Contains("EC4005", response.Content);
            // The menu bar's revalidation then records the refusal in the stored profile.
            profile.LastLicenseKeyCheck = DateTime.Now;
            profile.IsUnAuthorizedAccess = true;
            requestHandler.SetApplicationProfileInformation(profile);
            var stored = JsonConvert.DeserializeObject<ApplicationProfile>(new JsonDataRepository(false).GetJsonData("ApplicationProfile").JsonDataString);
            Assert.True(stored.IsUnAuthorizedAccess);
            // DateTime equality compares ticks only, so the stored time must survive the JSON
            // round trip at full precision.
            Assert.Equal(profile.LastLicenseKeyCheck, stored.LastLicenseKeyCheck);
        }

        [Fact]
        public async Task KeyFetchFailsWhenTheApiIsNotListening()
        {
            // The fixture's URL is kept so the finally below can put it back.
            string baseUrl = _api.BaseUrl;
            RequestHandler requestHandler;
            try
            {
                // The handler is built while the setting points at a port that was free when
                // chosen. The finally restores the setting even if construction throws, so later
                // handlers reach the fixture again.
                ApiFixture.SetAppSetting("APIBaseURL", $"http://127.0.0.1:{ApiFixture.FreePort()}/");
                requestHandler = new RequestHandler();
            }
            finally
            {
                ApiFixture.SetAppSetting("APIBaseURL", baseUrl);
            }

            // ThrowsAsync<Exception> matches only that exact type, not a subclass. The underlying
            // connection failure travels as the inner exception.
            var error = await Assert.ThrowsAsync<Exception>(() => requestHandler.FetchKeyFromApiAsync("SecretValue"));
            Assert.StartsWith("Error while fetching keyvalut value for SecretValue", error.Message);
            Assert.NotNull(error.InnerException);
            // A handler built after the restore reaches the fixture and gets its secret value.
            Assert.Equal(ApiFixture.SecretValue, await new RequestHandler().FetchKeyFromApiAsync("SecretValue"));
        }
    }
}
