/*
 * Wraps a remote REST account, licence and analytics service, plus a separate news feed, behind
 * synchronous and task-based methods. Most methods build a RestSharp request against the
 * configured base URL, optionally add a bearer header from the public AccessToken field, and run
 * it on one shared client. On any exception they return a locally built RestResponse carrying the
 * message instead of throwing. The token methods reuse a cached token while its expiry lies in the
 * future and otherwise post credentials to "token", saving the result through
 * SetApplicationAccessTokenInformation. The news method sends the newest local timestamp to the
 * feed and merges the reply through the static analytics repository.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RestSharp;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using SerializeObjectToXML = DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.Core;

namespace DALRONO.TORMEREX.Services
{
    /// <summary>
    /// Each instance owns one RestClient that is fixed at construction. The analytics repository is
    /// static, so building any new handler replaces the repository seen by every other instance.
    /// Nothing in the class assigns AccessToken, so authenticated calls depend on a caller setting
    /// that field first.
    /// </summary>
    public class RequestHandler
    {
        #region private member declaration

        /// <summary>
        /// Resolved from the service locator by a field initializer, so it runs before the
        /// constructor body. Only the news fetch writes to it, logging one debug line per request
        /// and one warning per failure.
        /// </summary>
        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Static and reassigned by every constructor call. GetNewsDataFromProductSelector resolves
        /// it again if it is still null, so the news fetch works even when no constructor has run
        /// on this path.
        /// </summary>
        private static IAnalyticsRepository _analyticsRepository;

        #endregion

        #region public property declaration

        /// <summary>
        /// Get-only and never assigned in this class, so unless a derived class overrides it the
        /// property returns the default HttpStatusCode value of 0.
        /// </summary>
        public virtual HttpStatusCode StatusCode { get; }

        /// <summary>
        /// Read only through GetToken, which builds the "Bearer " header. While the field is still
        /// empty, the header is the bare prefix "Bearer " with no token after it.
        /// </summary>
        public string AccessToken = string.Empty;

        #endregion public property declaration 

        /// <summary>
        /// Created once in the constructor from baseUrl and shared by every synchronous call and by
        /// ExecuteAsyncOld. The catch blocks test it for null to choose between two fallback
        /// responses.
        /// </summary>
        private readonly RestClient client;
        /// <summary>
        /// Used only by the news fetch, which goes through HttpWebRequest rather than the
        /// RestClient. A missing setting makes new Uri throw inside that method's try block, so the
        /// method returns null.
        /// </summary>
        private readonly string uri = ConfigurationManager.AppSettings["ProductSelectorURL"];
        /// <summary>
        /// Field initializers run before the constructor body, so this value is already loaded when
        /// the RestClient is built. ExecuteAsync&lt;T&gt; reads it again to build its own client.
        /// </summary>
        private readonly string baseUrl = ConfigurationManager.AppSettings["APIBaseURL"];

        public RequestHandler()
        {
            // The OR adds TLS 1.2 to the process-wide protocol set without removing protocols that
            // are already enabled. The setting applies to every ServicePointManager-based
            // connection in the process, including the HttpWebRequest used for news.
            ServicePointManager.SecurityProtocol
                        |= SecurityProtocolType.Tls12;
            client = new RestClient(baseUrl);
            // Overwrites the static repository on every construction, so the last handler built
            // decides which repository all instances use.
            _analyticsRepository = ServiceLocator.GetRequiredService<IAnalyticsRepository>();
        }

        /// <summary>
        /// Returns the active records after merging server data into the local store. It returns
        /// null on every path that yields no merged data, and also on any exception.
        /// </summary>
        public List<NewsData> GetNewsDataFromProductSelector()
        {
            // Guards the static field for the case where no constructor has yet assigned it.
            if (_analyticsRepository == null)
            {
                _analyticsRepository = ServiceLocator.GetRequiredService<IAnalyticsRepository>();
            }

            List<NewsData> newsList;
            try
            {  
                // This snapshot is taken before the server call. Its ids are later used to decide
                // which of the merged records are new.
                newsList = _analyticsRepository.DatasetToList();

                // An empty local store returns null without contacting the server, so the feed is
                // queried only once at least one local record exists.
                if (newsList.Count > 0)
                {
                    // Takes the largest modified value, converts it to a string and parses it back
                    // using the current culture. That round trip must succeed or the catch returns
                    // null and marks the connection unavailable.
                    DateTime maxDate = DateTime.Parse(newsList.Max(r => r.modified).ToString());
                    // The format has no fractional seconds and no offset. Sub-second precision is
                    // dropped, and the receiver gets the wall-clock value exactly as stored.
                    string lastDate = maxDate.ToString("yyyy-MM-dd'T'HH:mm:ss");
                    applicationLogger.DebugAsync($"Request time started : {DateTime.Now.ToString()}");

                    // Uses a raw HttpWebRequest against the ProductSelectorURL setting instead of
                    // the shared RestClient, so baseUrl and RestSharp settings play no part in
                    // this call.
                    var request = (HttpWebRequest)WebRequest.Create(new Uri(uri));
                    // Sends the newest local timestamp in a custom "modified" request header
                    // rather than in the query string.
                    request.Headers["modified"] = lastDate;
                    // KeepAlive false closes the connection after this single response instead of
                    // returning it to the pool.
                    request.KeepAlive = false;
                    // The timeout is 3000 milliseconds. When it expires, GetResponse throws a
                    // WebException, which the catch turns into a null result with
                    // IsPSConnectionAvailable set to false.
                    request.Timeout = 3000; 

                    // HttpWebRequest throws a WebException for 4xx and 5xx responses, so those
                    // reach the catch block. Only a non-throwing status other than OK reaches the
                    // null return on the else path.
                    var response = (HttpWebResponse)request.GetResponse();

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        // Reads the whole body as one string and deserializes it as a JSON array.
                        // A literal "null" body or an empty body yields null, which the next check
                        // turns into a null result.
                        List<NewsData> newsData = JsonConvert.DeserializeObject<List<NewsData>>(new StreamReader(response.GetResponseStream()).ReadToEnd());

                        if (newsData != null && newsData.Count > 0)
                        {
                            List<NewsData> localNewsData = new List<NewsData>();
                            // The repository merges the server records into the local store and
                            // returns the merged list. The empty list created on the line above is
                            // replaced immediately.
                            localNewsData = _analyticsRepository.UpdateLocalNewsData(newsData);

                            if (localNewsData != null && localNewsData.Count > 0)
                            {
                                // The flag is set true only here. The other null-returning paths
                                // leave it unchanged, and only the catch block sets it false.
                                Globals.Default.IsPSConnectionAvailable = true;

                                // Ids come from the snapshot taken before the fetch, so any record
                                // the merge added has an id that is not in this array.
                                var localAPIIds = newsList.Select(x => x.id).ToArray();
                                // Example: the snapshot holds ids 1 and 2 and the merge returns 1,
                                // 2 and 3. Only id 3 is selected.
                                var localNewsListData = localNewsData.Where(item => !localAPIIds.Contains(item.id)).Select(r => r.id).ToArray();
                                // ToList copies references, not records, so ForEach sets
                                // newsImageAdded on the same objects that localNewsData holds.
                                localNewsData.Where(m => localNewsListData.Contains(m.id)).ToList().ForEach(d => { d.newsImageAdded = true; });

                                // Filtering by isActive happens after flagging. A new record that
                                // is inactive is flagged but left out of the returned list.
                                return localNewsData.Where(data => data.isActive).ToList();
                            }
                            return null;
                        }
                        return null;
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Any failure in parsing, the network call, deserialization or the repository
                // lands here, marks the connection unavailable and returns null.
                Globals.Default.IsPSConnectionAvailable = false;
                applicationLogger.WarningAsync(string.Format("Error in GetNewsDataFromProductSelector()-  Exception Error: {0}", ex));
                return null;
            }
        }

        #region TOKEN

        /// <summary>
        /// Returns the field as it is. It never requests or refreshes a token, so callers that need
        /// a fresh token call one of the GetAccessToken methods and copy access_token into
        /// AccessToken.
        /// </summary>
        public string GetToken()
        {
            return AccessToken;
        }

        /// <summary>
        /// A call with only two arguments binds to the two-parameter overload below, because C#
        /// prefers the candidate that needs no default argument. This encrypted-file variant is
        /// reached only when the third argument is passed explicitly.
        /// </summary>
        public ApplicationAccessToken GetAccessToken(string username, string password, bool isActivateNewKey = false)
        {
            try
            {
                SerializeObjectToXML.Repository serializerRepository = new SerializeObjectToXML.Repository();

                string appDataLocalPath = Globals.Default.AccessTokenLocalPathName;

                // With both credentials empty, an existing cached file is deleted, so the next
                // check fails and the method falls through to a fresh token request using those
                // empty values.
                if (File.Exists(appDataLocalPath) && string.IsNullOrEmpty(username) && string.IsNullOrEmpty(password))
                {
                    File.Delete(appDataLocalPath);
                }


                if (File.Exists(appDataLocalPath))
                {
                    // The cached token is read back from the encrypted file at the configured
                    // local path.
                    ApplicationAccessToken objApplicationAccessToken = serializerRepository.DecryptProfile<ApplicationAccessToken>(appDataLocalPath);
                    // Convert.ToDateTime parses the expires string in the current culture and maps
                    // a null string to DateTime.MinValue. A token with no expiry is therefore
                    // treated as expired and leads to a new request.
                    if (Convert.ToDateTime(objApplicationAccessToken.expires) > DateTime.Now)
                    {
                        return objApplicationAccessToken;
                    }
                    else
                    {
                        var request = new RestRequest("token", Method.POST);
                        request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                        request.AddParameter("grant_type", "password");
                        request.AddParameter("username", username);
                        request.AddParameter("password", password);
                        // An empty body makes the deserializer return null.
                        // SetApplicationAccessTokenInformation then saves the stored record
                        // unchanged and returns it.
                        var retResponse = JsonConvert.DeserializeObject<ApplicationAccessToken>(client.Execute(request).Content);

                        // This branch returns the merged stored record, which carries local fields
                        // such as AppInstallDate, rather than the raw server response.
                        var resObj = SetApplicationAccessTokenInformation(retResponse);

                        return resObj;

                    }
                }
                // When no cache file exists, the credentials are posted directly. Unlike the
                // expired-cache branch, the raw response is returned, and it is saved only when it
                // is not null.
                var request1 = new RestRequest("token", Method.POST);
                request1.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request1.AddParameter("grant_type", "password");
                request1.AddParameter("username", username);
                request1.AddParameter("password", password);
                var retResponse1 = JsonConvert.DeserializeObject<ApplicationAccessToken>(client.Execute(request1).Content);
                if (retResponse1 != null)
                {
                    SetApplicationAccessTokenInformation(retResponse1);
                }

                return retResponse1;
            }
            catch (Exception e)
            {
                // Exceptions become a token object whose ErrorMessage is set, so callers test
                // ErrorMessage rather than catching.
                var retResponse = new ApplicationAccessToken { ErrorMessage = e.Message };
                return retResponse;
            }
        }

        /// <summary>
        /// Same token flow as the overload above, but the cache lives in the JSON store under the
        /// key "ApplicationAccessToken" instead of an encrypted file.
        /// </summary>
        public ApplicationAccessToken GetAccessToken(string username, string password)
        {
            try
            {
                JsonDataRepository jsonDataRepository = new JsonDataRepository(false);
                string environmentname = "ApplicationAccessToken";


                // With both credentials empty, the method returns null without sending a request
                // or changing the stored record.
                if (string.IsNullOrEmpty(username) && string.IsNullOrEmpty(password))
                {
                    jsonDataRepository.GetJsonData(environmentname);
                    return null;
                }
                else
                {
                    JsonData data = jsonDataRepository.GetJsonData(environmentname);
                    // The cached token is reused only when the record exists, deserializes, has an
                    // expires value that TryParse accepts in the current culture, and that value
                    // lies in the future. Any other case falls through to a new request.
                    if (data != null && !String.IsNullOrEmpty(data.JsonDataString))
                    {
                        ApplicationAccessToken objApplicationAccessToken = JsonConvert.DeserializeObject<ApplicationAccessToken>(data.JsonDataString);
                        if (objApplicationAccessToken != null && DateTime.TryParse(objApplicationAccessToken.expires, out var expireDate))
                        {
                            if (expireDate > DateTime.Now)
                            {
                                return objApplicationAccessToken;
                            }
                        }
                    }

                    var request = new RestRequest("token", Method.POST);
                    request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                    request.AddParameter("grant_type", "password");
                    request.AddParameter("username", username);
                    request.AddParameter("password", password);
                    var retResponse = JsonConvert.DeserializeObject<ApplicationAccessToken>(client.Execute(request).Content);

                    // A non-null response is merged into the stored record, and the merged record
                    // is returned. A null response, for example from an empty body, returns null.
                    if (retResponse != null)
                    {
                        return SetApplicationAccessTokenInformation(retResponse);
                    }
                    return null;
                }
            }
            catch (Exception e)
            {
                var retResponse = new ApplicationAccessToken { ErrorMessage = e.Message };
                return retResponse;
            }
        }

        /// <summary>
        /// Always posts the credentials and ignores any cached token. The response is passed to
        /// SetApplicationAccessTokenInformation even when it is null, and the raw response is
        /// returned.
        /// </summary>
        public ApplicationAccessToken GenerateAccessToken(string username, string password)
        {
            try
            {
                SerializeObjectToXML.Repository serializerRepository = new SerializeObjectToXML.Repository();
                var request = new RestRequest("token", Method.POST);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.AddParameter("grant_type", "password");
                request.AddParameter("username", username);
                request.AddParameter("password", password);
                ApplicationAccessToken objApplicationAccessToken = JsonConvert.DeserializeObject<ApplicationAccessToken>(client.Execute(request).Content);
                SetApplicationAccessTokenInformation(objApplicationAccessToken);

                return objApplicationAccessToken;
            }
            catch (Exception e)
            {
                var retResponse = new ApplicationAccessToken {ErrorMessage = e.Message };
                return retResponse;
            }
        }
        #endregion

        #region Account

        /// <summary>
        /// Returns the raw token response for the caller to inspect and saves nothing locally,
        /// unlike the GetAccessToken methods.
        /// </summary>
        public IRestResponse Login(string username, string password)
        {
            try
            {
                var request = new RestRequest("token", Method.POST);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.AddParameter("grant_type", "password");
                request.AddParameter("username", username);
                request.AddParameter("password", password);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                // This fallback is repeated by every method below. A null client yields status
                // PreconditionFailed with a no-connection message. Any other exception keeps only
                // its message, and StatusCode and ResponseStatus keep their defaults.
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        /// <summary>
        /// Registers an account without a bearer header. The model goes in the request body.
        /// </summary>
        public IRestResponse Register(CreateAccountRequestModel model)
        {
            try
            {
                var request = new RestRequest("api/accounts/register", Method.POST);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                // RestSharp picks the body serializer from RequestFormat when AddBody is called,
                // so this line must come before AddBody for the model to be sent as JSON.
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        /// <summary>
        /// Posts the model as a JSON body without a bearer header, in the same way as Register.
        /// </summary>
        public IRestResponse UserDetailsValidation(UserDetailsValidationRequestModel model)
        {
            try
            {
                var request = new RestRequest("api/accounts/userDetailsValidation", Method.POST);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        /// <summary>
        /// Uploads the newest .log file from the CrashReports folder under the environment path. No
        /// bearer header is added.
        /// </summary>
        public IRestResponse SendCarshData()
        {
            try
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Example Vendor");
                string newFolder = Path.Combine(Globals.Default.EnvironmentPath, "CrashReports");
                // The folder is created first so that GetFiles does not throw on a missing
                // directory. An empty folder still makes First throw, and the catch returns the
                // fallback response.
                if (!Directory.Exists(newFolder))
                {
                    Directory.CreateDirectory(newFolder);
                }

                DirectoryInfo d = new DirectoryInfo(newFolder);
                // Orders by last write time, so the most recently written log is chosen even when
                // file names would sort differently.
                FileInfo Newlog = d.GetFiles("*.log").OrderByDescending(f => f.LastWriteTime).First();

                // File.Open with only a FileMode asks for read-write access and allows no sharing.
                // A log that another process holds open throws an IOException, which becomes the
                // fallback response.
                var stream = File.Open(Newlog.FullName, FileMode.Open);
                var content = new MultipartFormDataContent();
                content.Headers.Add("FilePath", newFolder);
                content.Add(new StreamContent(stream), "\"file\"", string.Format("\"{0}\"", Newlog.Name + Newlog.Extension));


                var request = new RestRequest("api/crashdata/upload", Method.POST);
                // ReadToEnd copies the whole file into memory from position 0. Closing the stream
                // on the next line therefore does not affect the upload.
                request.AddFile("File", ReadToEnd(stream), Newlog.Name, "text/plain");
                stream.Close();
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        /// <summary>
        /// Returns every byte of a seekable stream from its start, whatever the current position,
        /// and then puts the position back. A stream that cannot seek throws NotSupportedException
        /// when Position is set.
        /// </summary>
        public byte[] ReadToEnd(System.IO.Stream stream)
        {
            long originalPosition = stream.Position;
            stream.Position = 0;

            try
            {
                // The buffer starts at 4096 bytes and doubles whenever it fills and more data
                // remains.
                byte[] readBuffer = new byte[4096];

                int totalBytesRead = 0;
                int bytesRead;

                // Each read fills only the unused tail of the buffer, so partial reads accumulate
                // without overwriting earlier data.
                while ((bytesRead = stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0)
                {
                    totalBytesRead += bytesRead;

                    // When the buffer is full, one extra byte is read to tell end-of-stream apart
                    // from more data without growing the buffer needlessly.
                    if (totalBytesRead == readBuffer.Length)
                    {
                        int nextByte = stream.ReadByte();
                        if (nextByte != -1)
                        {
                            // Example with a 5000-byte stream: the reads fill 4096 bytes, the
                            // probe returns byte 4097, the buffer grows to 8192 and keeps that
                            // byte, and the next read adds the last 903 bytes.
                            byte[] temp = new byte[readBuffer.Length * 2];
                            Buffer.BlockCopy(readBuffer, 0, temp, 0, readBuffer.Length);
                            Buffer.SetByte(temp, totalBytesRead, (byte)nextByte);
                            readBuffer = temp;
                            totalBytesRead++;
                        }
                    }
                }

                byte[] buffer = readBuffer;
                // A buffer filled exactly is returned as is. Otherwise the data is trimmed into a
                // new array, so a 5000-byte stream yields a 5000-byte result and an empty stream
                // yields an empty array.
                if (readBuffer.Length != totalBytesRead)
                {
                    buffer = new byte[totalBytesRead];
                    Buffer.BlockCopy(readBuffer, 0, buffer, 0, totalBytesRead);
                }
                return buffer;
            }
            finally
            {
                // Runs even if a read throws, so the caller's stream position is always restored.
                stream.Position = originalPosition;
            }
        }

        /// <summary>
        /// userId goes into the route as given. This call and the update, delete, licence and
        /// entry-check calls send the bearer header taken from AccessToken.
        /// </summary>
        public IRestResponse GetUserInfoById(string userId)
        {
            try
            {
                var request = new RestRequest($"api/users/{userId}", Method.GET);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        /// <summary>
        /// The email is URL encoded and appended to the query.
        /// </summary>
        public IRestResponse CheckUserInfoByEmail(string email)
        {
            try
            {
                // No bearer header is sent. A null email becomes an empty query value rather than
                // an exception.
                var request = new RestRequest($"api/users/GetUserByEmail?email=" + Uri.EscapeDataString(email ?? string.Empty), Method.GET);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        /// <summary>
        /// Unlike GetUserInfoById, this lookup sends no Authorization header, and it uses the
        /// FindUserById route with userId appended as given.
        /// </summary>
        public IRestResponse CheckUserInfoById(string userId)
        {
            try
            {
                var request = new RestRequest($"api/users/FindUserById/" + userId, Method.GET) { RequestFormat = DataFormat.Json }; 
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }
        public IRestResponse CheckUserEmail(string userEmail)
        {
            try
            {
                // Builds the same request as CheckUserInfoByEmail, with the same escaping and null
                // handling.
                var request = new RestRequest($"api/users/GetUserByEmail?email=" + Uri.EscapeDataString(userEmail ?? string.Empty), Method.GET);

                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }
        /// <summary>
        /// The email is URL encoded; the two names are concatenated into the query string as given.
        /// </summary>
        public IRestResponse UpdateUserIDPRegisterStatus(string userEmail, string firstName, string lastName)
        {
            try
            {
                // It is a PUT with no body, so all data travels in the query. String concatenation
                // turns a null first or last name into an empty value.
                var request = new RestRequest($"api/users/UpdateIDPStatus?email=" + Uri.EscapeDataString(userEmail ?? string.Empty) + "&firstName=" + firstName + "&lastName=" + lastName, Method.PUT);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }
        public IRestResponse UpdateUserInfo(UpdateProfileRequestModel model)
        {
            try
            {
                // The route uses model.Id. A null model throws NullReferenceException here, and
                // the catch turns it into the fallback response.
                var request = new RestRequest($"api/users/{model.Id}", Method.PUT);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse DeleteUser(string userId)
        {
            try
            {
                // Sends DELETE to the account route with the bearer token. userId is placed in the
                // path as given.
                var request = new RestRequest($"api/accounts/{userId}", Method.DELETE);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse DeleteUserNotification(string userId, string email)
        {
            try
            {
                // Uses the same account route as DeleteUser but adds the escaped email as a query
                // value. A null email sends an empty value.
                var request = new RestRequest($"api/accounts/" + userId + "?email=" + Uri.EscapeDataString(email ?? string.Empty), Method.DELETE);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }
        /// <summary>
        /// Post Method - Change Password
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public IRestResponse ChangePassword(ChangePasswordRequestModel model)
        {
            try
            {
                // No bearer header is sent, so the server identifies the account only from the
                // model's contents.
                var request = new RestRequest("api/accounts/changepassword", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse ForgotPassword(ForgotMessageRequestModel model)
        {
            try
            {
                // Posts the model as JSON without a bearer header, like the other
                // password-recovery calls below.
                var request = new RestRequest("api/accounts/forgotpasswordsqa", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse CheckSQAnswer(CheckSQAnswerInformationModel model)
        {
            try
            {
                // Sends the answer model as a JSON body to the checkpasswordsqa route with no
                // bearer header.
                var request = new RestRequest("api/accounts/checkpasswordsqa", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse ResetPasswordSQA(ResetPasswordSQARequestModel model)
        {
            try
            {
                // Posts to the same resetpassword route as ResetPassword, but with a different
                // model type, so the JSON body shape differs.
                var request = new RestRequest("api/accounts/resetpassword", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse ResetPassword(ResetPasswordRequestModel model)
        {
            try
            {
                // The model is serialized as JSON and posted without a bearer header.
                var request = new RestRequest("api/accounts/resetpassword", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }
        #endregion


        #region License

        public IRestResponse IssueLicenseKey(LicenseIssueRequestModel model)
        {
            try
            {
                // Licence calls need the bearer token, so AccessToken must hold a valid token
                // before they are made.
                var request = new RestRequest("api/licenses", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse ActivateLicenseKey(LicenseKeyActivationRequestModel model)
        {
            try
            {
                // Posts the activation model to the activate route with the bearer token.
                var request = new RestRequest("api/licenses/activate", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse DeActivateLicenseKey(LicenseKeyActivationRequestModel model)
        {
            try
            {
                // Posts the activation model type to the base api/licenses route with the bearer
                // token.
                var request = new RestRequest("api/licenses", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse ValidateLicenseKey(LicenseKeyValidateRequest model)
        {
            try
            {
                // Posts the validation model to the validate route with the bearer token.
                var request = new RestRequest("api/licenses/validate", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }
        #endregion

        #region Application launching process
        public IRestResponse ApplicationEntryCheck(ApplicationRequestCheckPointModel model)
        {
            try
            {
                // The synchronous entry check posts to "entrycheck". The async variant below posts
                // to a different route, "entrychecknew".
                var request = new RestRequest("api/users/entrycheck", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }


        public async Task<IRestResponse> ApplicationEntryCheckAsync(ApplicationRequestCheckPointModel model)
        {
            try
            {
                var request = new RestRequest("api/users/entrychecknew", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                // Transport problems arrive inside the response object, because ExecuteAsyncOld
                // always completes with whatever RestSharp returns. Only exceptions raised while
                // building the request reach the catch.
                return await ExecuteAsyncOld(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        /// <summary>
        /// Turns RestSharp's callback style into a Task. The task completes only when RestSharp
        /// invokes the callback, and it always completes with a result, never with an exception.
        /// </summary>
        private Task<IRestResponse> ExecuteAsyncOld(RestRequest request)
        {
            var tcs = new TaskCompletionSource<IRestResponse>();
            client.ExecuteAsync(request, response => { tcs.SetResult(response); });
            return tcs.Task;
        }

        #endregion



        public IRestResponse CountryInfo()
        {
            try
            {
                // The current culture's string form is appended as a path segment, so the country
                // list follows the UI culture.
                var request = new RestRequest("api/accounts/countriesList/" + Globals.Default.CurrentCulture.ToString(), Method.GET) { RequestFormat = DataFormat.Json };
               
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse StateInfo(int countryID)
        {
            try
            {
                var request = new RestRequest("api/accounts/statesList", Method.GET);
                // For a GET request RestSharp sends these parameters in the query string, together
                // with the same culture value that CountryInfo uses.
                request.AddParameter("CountryID", countryID);
                request.AddParameter("culture", Globals.Default.CurrentCulture.ToString());
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        #region Design Analytics

        public IRestResponse SendDesignAnalyticInfo(DesignAnalyticsRequest model)
        {
            try
            {
                // AddFile makes RestSharp send multipart form data. Each AddParameter below
                // becomes a form field next to the file part.
                var request = new RestRequest("api/design/uploadv5", Method.POST);
                request.AddHeader("Content-Type", "multipart/form-data");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                request.AddFile("File", model.DesignFile, model.DesignFileName);
                request.AddParameter("designfilename", model.DesignFileName);
                request.AddParameter("designfileid", model.DesignFileId);
                request.AddParameter("createdon", model.CreatedOn);
                request.AddParameter("updatedon", model.UpdatedOn);
                request.AddParameter("IsRead", model.IsRead);
                request.AddParameter("isTesting", model.IsTesting);
                request.AddParameter("fileAnalyticsID", model.FileAnalyticsID);
                request.AddParameter("applicationName", model.ApplicationName);
                request.AddParameter("compareID", model.CompareID);
                request.AddParameter("triggerPoint", model.TriggerPoint);
                request.AddParameter("designLanguage", model.DesignLanguage);
                request.AddParameter("userId", model.UserId);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        //update design file info
        public IRestResponse UpdateDesignAnalyticInfo(DesignAnalyticsRequest model)
        {
            try
            {
                // The Anchor routes below send no bearer header. Their models go as JSON bodies,
                // except GetDesignFileInfo, which uses a query value.
                var request = new RestRequest("api/Anchor/UpdateDesignAnalytics", Method.PUT);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse InsertFileInfo(FileDetailsAPI model)
        {
            try
            {
                // Posts the file details model as a JSON body with no bearer header.
                var request = new RestRequest($"api/Anchor/InsertFileDetails", Method.POST);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse UpdateFileInfo(FileDetailsAPI model, DesignAnalyticsRequest designAnalyticsRequest)
        {
            try
            {
                // The id in the route comes from designAnalyticsRequest, while the body is the
                // separate model. A null designAnalyticsRequest throws here and becomes the
                // fallback response.
                var request = new RestRequest($"api/Anchor/UpdateFileDetails/{designAnalyticsRequest.DesignFileId}", Method.PUT);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }



        //send detail info of anchor
        public IRestResponse SendAnchorDetails(CompareAnchorDetails model)
        {
            try
            {
                // Posts the anchor details model as a JSON body with no bearer header.
                var request = new RestRequest($"api/Anchor/InsertAnchors", Method.POST);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.RequestFormat = DataFormat.Json;
                request.AddBody(model);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse GetDesignFileInfo(DesignAnalyticsRequest designAnalyticsRequest)
        {
            try
            {
                var request = new RestRequest($"api/Anchor/GetDesignFileID", Method.GET);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.RequestFormat = DataFormat.Json;
                // For a GET request this becomes the designFileId query value. A null
                // designAnalyticsRequest reaches the catch.
                request.AddParameter("designFileId", designAnalyticsRequest.DesignFileId);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        #endregion

        #region Generic

        /// <summary>
        /// Turns RestSharp's ResponseStatus into a typed task. Completed means a response arrived,
        /// which includes HTTP error codes such as 404 or 500, so callers still check StatusCode.
        /// Every other status faults the task with an exception.
        /// </summary>
        public async Task<IRestResponse<T>> ExecuteAsync<T>(IRestRequest request) where T : class, new()
        {
            // A new client is built for each call and hides the shared field, so settings on the
            // shared client do not apply here.
            RestClient client = new RestClient(baseUrl);

            var taskCompletionSource = new TaskCompletionSource<IRestResponse<T>>();
            client.ExecuteAsync<T>(request, restResponse =>
            {
                switch (restResponse.ResponseStatus)
                {
                    case ResponseStatus.None:
                        taskCompletionSource.SetException(new Exception("None"));
                        break;
                    case ResponseStatus.Completed:
                        taskCompletionSource.SetResult(restResponse);
                        break;
                    case ResponseStatus.Error:
                        // Only the message of the transport exception is kept. Its stack and type
                        // are lost when the task faults.
                        taskCompletionSource.SetException(new Exception(restResponse.ErrorException.Message));
                        break;
                    case ResponseStatus.TimedOut:
                    case ResponseStatus.Aborted:
                        // Timeouts and aborts share one message, so a caller cannot tell them
                        // apart from the exception.
                        taskCompletionSource.SetException(new Exception("Request timeout"));
                        break;
                }
            });

            // Awaiting rethrows the exception set by the callback, so failures other than
            // Completed surface as exceptions to the caller.
            return await taskCompletionSource.Task;
        }

        #endregion

        #region Methods for save the information

        /// <summary>
        /// Loads the stored profile, or seeds a new one, then overlays the fields from profileObj,
        /// saves the result and publishes it globally. A blank Password, PrimaryEmail,
        /// SecretQuestionAnswer or RemainingDays keeps the stored value, while every other copied
        /// field is overwritten even with null.
        /// </summary>
        public ApplicationProfile SetApplicationProfileInformation(ApplicationProfile profileObj)
        {
            JsonDataRepository jsonDataRepository = new JsonDataRepository(false);
            string environmentname = "ApplicationProfile";
            ApplicationProfile objApplicationProfile = null;
            JsonData data = jsonDataRepository.GetJsonData(environmentname);
            // A missing record or an empty JSON string leaves the profile null, which sends
            // execution into the seeding branch below.
            if (data != null && !String.IsNullOrEmpty(data.JsonDataString))
            {
                objApplicationProfile = JsonConvert.DeserializeObject<ApplicationProfile>(data.JsonDataString);
            }

            if (objApplicationProfile == null)
            {
                // Seeding gives a first install a fresh install date, the CPU id, a new GUID as
                // ApplicationId and a launch count of 1.
                objApplicationProfile = new ApplicationProfile();
                objApplicationProfile.AppInstallDate = DateTime.Now;
                objApplicationProfile.MachineCPUId = Utilities.GetCpuId();
                objApplicationProfile.ApplicationId = Utilities.NewGuid().ToString();
                objApplicationProfile.NoOfLaunches = 1;
                objApplicationProfile.LastDateOfUse = DateTime.Now;
                objApplicationProfile.LastUpdateInstalled = DateTime.Now;
                objApplicationProfile.CurrentApplicationVersion = Globals.Default.ApplicationVersion;

                if (profileObj != null)
                {
                    objApplicationProfile.Id = profileObj.Id;
                    if (!string.IsNullOrWhiteSpace(profileObj.Password))
                    {
                        objApplicationProfile.Password = profileObj.Password;
                    }

                    if (!string.IsNullOrWhiteSpace(profileObj.PrimaryEmail))
                    {
                        objApplicationProfile.PrimaryEmail = profileObj.PrimaryEmail;
                    }

                    objApplicationProfile.IsIAgree = profileObj.IsIAgree;
                    objApplicationProfile.UserProfession = profileObj.UserProfession;
                    objApplicationProfile.UserProfessionID = profileObj.UserProfessionID;
                    objApplicationProfile.RegistrationDate = profileObj.RegistrationDate;
                    objApplicationProfile.VersionUpdateDate = profileObj.VersionUpdateDate;
                    objApplicationProfile.IsActive = profileObj.IsActive;

                }
            }

            // This block runs after seeding whenever profileObj is present. The seeded
            // NoOfLaunches, LastDateOfUse, LastUpdateInstalled, ApplicationId and
            // CurrentApplicationVersion are replaced by the caller's values, while AppInstallDate
            // and MachineCPUId survive because they are never copied.
            if (profileObj != null)
            {
                objApplicationProfile.Id = profileObj.Id;
                objApplicationProfile.Title = profileObj.Title;
                objApplicationProfile.FirstName = profileObj.FirstName;
                objApplicationProfile.LastName = profileObj.LastName;
                objApplicationProfile.Suffix = profileObj.Suffix;
                objApplicationProfile.Phone = profileObj.Phone;
                objApplicationProfile.Mobile = profileObj.Mobile;
                if (!string.IsNullOrWhiteSpace(profileObj.Password))
                {
                    objApplicationProfile.Password = profileObj.Password;
                }

                if (!string.IsNullOrWhiteSpace(profileObj.PrimaryEmail))
                {
                    objApplicationProfile.PrimaryEmail = profileObj.PrimaryEmail;
                }

                objApplicationProfile.IsIAgree = profileObj.IsIAgree;
                objApplicationProfile.UserProfession = profileObj.UserProfession;
                objApplicationProfile.UserProfessionID = profileObj.UserProfessionID;
                objApplicationProfile.SecondaryEmail = profileObj.SecondaryEmail;
                objApplicationProfile.Fax = profileObj.Fax;
                objApplicationProfile.AddressLine1 = profileObj.AddressLine1;
                objApplicationProfile.AddressLine2 = profileObj.AddressLine2;
                objApplicationProfile.City = profileObj.City;
                objApplicationProfile.State = profileObj.State;
                objApplicationProfile.Zip = profileObj.Zip;
                objApplicationProfile.Country = profileObj.Country;
                objApplicationProfile.SecretQuestion = profileObj.SecretQuestion;
                if (!string.IsNullOrWhiteSpace(profileObj.SecretQuestionAnswer))
                {
                    objApplicationProfile.SecretQuestionAnswer = profileObj.SecretQuestionAnswer;
                }
                objApplicationProfile.PreferredLanguage = profileObj.PreferredLanguage;
                objApplicationProfile.OrganizationName = profileObj.OrganizationName;
                objApplicationProfile.Industry = profileObj.Industry;
                objApplicationProfile.HeadCount = profileObj.HeadCount;
                objApplicationProfile.OrganizationType = profileObj.OrganizationType;
                objApplicationProfile.RegistrationDate = profileObj.RegistrationDate;
                objApplicationProfile.VersionUpdateDate = profileObj.VersionUpdateDate;
                objApplicationProfile.IsActive = profileObj.IsActive;
                if (!string.IsNullOrWhiteSpace(profileObj.RemainingDays))
                {
                    objApplicationProfile.RemainingDays = profileObj.RemainingDays;
                }
                objApplicationProfile.LastLicenseKeyCheck = profileObj.LastLicenseKeyCheck;
                objApplicationProfile.LastUpdateInstalled = profileObj.LastUpdateInstalled;
                objApplicationProfile.IsUnAuthorizedAccess = profileObj.IsUnAuthorizedAccess;
                objApplicationProfile.NoOfLaunches = profileObj.NoOfLaunches;
                objApplicationProfile.LastDateOfUse = profileObj.LastDateOfUse;
                objApplicationProfile.ApplicationId = profileObj.ApplicationId;
                objApplicationProfile.CurrentApplicationVersion = profileObj.CurrentApplicationVersion;
                objApplicationProfile.SoftwareName = profileObj.SoftwareName;

            }

            // The record is saved before it is published on Globals, so the global always matches
            // what was just written. With a null profileObj, the stored or seeded profile is saved
            // unchanged.
            string jsonString = JsonConvert.SerializeObject(objApplicationProfile);
            jsonDataRepository.AddOrUpdateJson(jsonString, environmentname);

            Globals.Default.ProfileInformation = objApplicationProfile;

            return objApplicationProfile;
        }

        /// <summary>
        /// Loads the stored token record, or seeds one, overlays the token fields from profileObj,
        /// saves the result and publishes it on Globals. ApplicationId, AppInstallDate,
        /// MachineCPUId and CurrentApplicationVersion are never copied from the input, so they stay
        /// as first seeded across token refreshes.
        /// </summary>
        public ApplicationAccessToken SetApplicationAccessTokenInformation(ApplicationAccessToken profileObj)
        {
            JsonDataRepository jsonDataRepository = new JsonDataRepository(false);
            string environmentname = "ApplicationAccessToken";
            ApplicationAccessToken objApplicationAccessToken = null;
            JsonData data = jsonDataRepository.GetJsonData(environmentname);

            if (data != null)
            {
                objApplicationAccessToken = JsonConvert.DeserializeObject<ApplicationAccessToken>(data.JsonDataString);
            }

            if (objApplicationAccessToken == null)
            {
                // Seeding mirrors the profile method: install date, CPU id, a new GUID and a
                // launch count of 1 are set only for a first record.
                objApplicationAccessToken = new ApplicationAccessToken();
                objApplicationAccessToken.AppInstallDate = DateTime.Now;
                objApplicationAccessToken.MachineCPUId = Utilities.GetCpuId();
                objApplicationAccessToken.ApplicationId = Utilities.NewGuid().ToString();



                objApplicationAccessToken.NoOfLaunches = 1;
                objApplicationAccessToken.LastDateOfUse = DateTime.Now;
                objApplicationAccessToken.LastUpdateInstalled = DateTime.Now;
                objApplicationAccessToken.CurrentApplicationVersion = Globals.Default.ApplicationVersion;
            }

            // A null profileObj leaves the loaded or seeded record as it is, and that record is
            // still saved and returned.
            if (profileObj != null)
            {
                objApplicationAccessToken.Id = profileObj.Id;
                objApplicationAccessToken.RegistrationDate = profileObj.RegistrationDate;
                objApplicationAccessToken.VersionUpdateDate = profileObj.VersionUpdateDate;
                objApplicationAccessToken.IsActive = profileObj.IsActive;
                objApplicationAccessToken.access_token = profileObj.access_token;
                objApplicationAccessToken.expires_in = profileObj.expires_in;
                objApplicationAccessToken.token_type = profileObj.token_type;
                objApplicationAccessToken.scope = profileObj.scope;
                objApplicationAccessToken.refresh_token = profileObj.refresh_token;
                objApplicationAccessToken.expires = profileObj.expires;
                objApplicationAccessToken.issued = profileObj.issued;
                objApplicationAccessToken.IsUnAuthorizedAccess = profileObj.IsUnAuthorizedAccess;
                objApplicationAccessToken.LastUpdateInstalled = profileObj.LastUpdateInstalled;
                objApplicationAccessToken.NoOfLaunches = profileObj.NoOfLaunches;
                objApplicationAccessToken.LastDateOfUse = profileObj.LastDateOfUse;

                // A blank RemainingDays keeps the stored value. Every other token field, including
                // access_token and expires, is overwritten even when null.
                if (!string.IsNullOrWhiteSpace(profileObj.RemainingDays))
                {
                    objApplicationAccessToken.RemainingDays = profileObj.RemainingDays;
                }
            }

            string jsonString = JsonConvert.SerializeObject(objApplicationAccessToken);
            jsonDataRepository.AddOrUpdateJson(jsonString, environmentname);

            // Only the global is updated here. The AccessToken field used for bearer headers
            // changes only when a caller copies access_token into it.
            Globals.Default.AccessTokenInformation = objApplicationAccessToken;

            return objApplicationAccessToken;
        }

        #endregion


        public IRestResponse GetUserVersion(string userId)
        {
            try
            {
                var request = new RestRequest($"api/users/GetUserVersionById", Method.GET);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                // For this GET request, RestSharp sends the user id as the Id query value.
                request.AddParameter("Id", userId);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public async Task<IRestResponse> UpdateUserVersionAsync(UpdateUserVersionRequestModel objUpdateUserVersionRequestModel)
        {
            try
            {
                var request = new RestRequest($"api/users/UpdateUserVersion", Method.PUT);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());                
                request.RequestFormat = DataFormat.Json;
                request.AddBody(objUpdateUserVersionRequestModel);
                // Sends the same request as UpdateUserVersion but through ExecuteAsyncOld, so
                // transport errors come back inside the response rather than as exceptions.
                return await ExecuteAsyncOld(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        public IRestResponse UpdateUserVersion(UpdateUserVersionRequestModel objUpdateUserVersionRequestModel)
        {
            try
            {
                var request = new RestRequest($"api/users/UpdateUserVersion", Method.PUT);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                request.AddBody(objUpdateUserVersionRequestModel);
                // This synchronous form sends the same PUT, with the same JSON body and bearer
                // header, as the async variant above.
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }


        public IRestResponse UpdateUserLanguageInfo(string userProfileId, string userPreferredLanguage)
        {
            try
            {
                // Both values go into the path as given, with no body. An empty language value
                // leaves an empty path segment.
                var request = new RestRequest($"api/users/updateUserLanguage/{userProfileId}/{userPreferredLanguage}", Method.PUT);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken()); 
                request.RequestFormat = DataFormat.Json;
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        /// <summary>
        /// Converts each usage count to a DTO and posts the list for the user named in the route. A
        /// null collection throws in the loop and becomes the fallback response, and an empty
        /// collection posts an empty JSON array.
        /// </summary>
        public IRestResponse UpdateSoftwareOpenCountInfo(ObservableCollection<SoftwareUsageCount> softwareOpenCount, string userId)
        {
            try
            {
                List<SoftwareUsage> softwareUsages = new List<SoftwareUsage>();
                foreach (var item in softwareOpenCount)
                {
                    // Every entry gets the same SoftwareLaunch value from Globals. UserID is left
                    // null because the user is named only in the route.
                    softwareUsages.Add(new SoftwareUsage
                    {
                        OpenDate = ConvertData(item.OpenDate),
                        OpenCount = item.OpenCount,
                        SoftwareLaunch = ConvertData(Globals.Default.SoftwareLaunch)
                    });
                }

                var request = new RestRequest($"api/users/insertSoftwareOpenCount/{userId}", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + GetToken());
                request.RequestFormat = DataFormat.Json;
                request.AddBody(softwareUsages);
                return client.Execute(request);
            }
            catch (Exception ex)
            {
                var retResponse = new RestResponse();
                if (client == null)
                {
                    retResponse.ErrorException = new Exception("No Internet connection available!");
                    retResponse.StatusCode = HttpStatusCode.PreconditionFailed;
                    return retResponse;
                }
                retResponse.ErrorException = new Exception(ex.Message);
                return retResponse;
            }
        }

        /// <summary>
        /// Wire shape for usage counts. The dates are strings produced by ConvertData, not DateTime
        /// values, so the serializer does not reformat them.
        /// </summary>
        public class SoftwareUsage
        {
            public string UserID { get; set; }
            public string OpenDate { get; set; }
            public int OpenCount { get; set; }
            public string SoftwareLaunch { get; set; }
        }

        /// <summary>
        /// Unlike the other calls, this method throws on failure instead of returning a fallback
        /// response. The synchronous Execute runs on a thread-pool thread through Task.Run so the
        /// caller can await it.
        /// </summary>
        public async Task<string> FetchKeyFromApiAsync(string secretKeyName)
        {
            
            try
            {
                var request = new RestRequest("api/KeyVault/GetSecret", Method.GET);
                // The query parameter name is sent exactly as spelled here, so the server must
                // expect that spelling.
                request.AddQueryParameter("secreatKeyName", secretKeyName); // Add parameter to the request

                // Execute the asynchronous GET request
                var response = await Task.Run(() => client.Execute(request)); 

                // Success needs both status OK and a non-empty body. The body must be a JSON
                // string literal, because it is deserialized as a string.
                if (response.StatusCode == HttpStatusCode.OK && !string.IsNullOrEmpty(response.Content))
                {
                    return JsonConvert.DeserializeObject<string>(response.Content);
                }
                else
                {
                    throw new Exception($"Failed to fetch keyvalut value for {secretKeyName}. Status: {response.StatusCode}, Error: {response.ErrorMessage}");
                }
            }
            catch (Exception ex)
            {
                // Also catches the exception thrown just above, so a non-OK status yields a
                // message with both prefixes and keeps the first exception as its inner exception.
                throw new Exception($"Error while fetching keyvalut value for {secretKeyName}: {ex.Message}", ex);
            }
        }



        /// <summary>
        /// Produces month/day/year hour:minute:second followed by the UTC offset. Slashes and
        /// colons are written as literals rather than inside one format string, where they would
        /// follow the culture's separators.
        /// </summary>
        public string ConvertData(DateTime datetimeInfo)
        {
            DateTime dt = datetimeInfo;

            // For DateTime, "zzz" gives the local machine's offset as a sign, hours and minutes,
            // whatever the value's Kind. Hour 9 and minute 5 format as "09:05".
            return $"{dt.ToString("MM")}/{dt.ToString("dd")}/{dt.ToString("yyyy")} {dt.ToString("HH")}:{dt.ToString("mm")}:{dt.ToString("ss")} {dt.ToString("zzz")}";

        }
    }
}
