using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using TormerexApi;
using Xunit;

namespace Tormerex.Tests.Part003
{
    /// <summary>
    /// Starts the web API replacement on a free port of 127.0.0.1, points APIBaseURL and ProductSelectorURL at it,
    /// opens the services and the JSON store as the program's start-up does, and stores a signed-in user's access
    /// token as the program stores it, so that the tests begin behind the sign-in.
    /// </summary>
    public class ApiFixture : IDisposable
    {
        public const string UserEmail = "designer@example.com";
        public const string UserPassword = "not-checked";
        public const string SecretValue = "datadog-key-from-vault";

        public Store Store { get; }
        public string BaseUrl { get; }
        public string UserId { get; } = Guid.NewGuid().ToString();
        private readonly WebApplication _api;

        public ApiFixture()
        {
            // The same data home as the other parts' store tests: the JSON store lives under LocalApplicationData.
            if (!(Environment.GetEnvironmentVariable("XDG_DATA_HOME") ?? string.Empty).Contains("tormerex-tests-"))
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(
                    Path.Combine(Path.GetTempPath(), "tormerex-tests-" + Guid.NewGuid().ToString("N"))).FullName);
            }

            int port = FreePort();
            Store = new Store(new Dictionary<string, string> { ["SecretValue"] = SecretValue },
                Path.Combine(AppContext.BaseDirectory, "countries.json"));
            _api = TormerexApi.Program.Create(port, Store);
            _api.StartAsync().GetAwaiter().GetResult();
            BaseUrl = $"http://127.0.0.1:{port}/";
            SetAppSetting("APIBaseURL", BaseUrl);
            SetAppSetting("ProductSelectorURL", BaseUrl + "api/news");

            ServiceLocator.Initialize(ServiceConfigurator.BuildServiceProvider(additionalServices: new ServiceCollection()));
            JsonDataDBHelper.InitializeJsonDB();
            // The local news lives in Lookups.db: a copy of the shipped one, where the program looks for it.
            string sdf = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tormerex-sdf-" + Guid.NewGuid().ToString("N"))).FullName;
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SDF", "Lookups.db"), Path.Combine(sdf, "Lookups.db"));
            Globals.Default.SdfFilePath = sdf;
            if (CommonDBHelper.ConnString?.Contains(sdf) != true)
            {
                CommonDBHelper.ConnString = $@"Data Source=""{Path.Combine(sdf, "Lookups.db")}"";Version=3;";
            }
            Globals.Default.EnvironmentPath = Directory.CreateDirectory(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Globals.Default.CompanyLocalPathName, "Tests")).FullName;

            // Behind the sign-in: the token the sign-in left, stored as the program stores it.
            new RequestHandler().SetApplicationAccessTokenInformation(new ApplicationAccessToken
            {
                Id = UserId,
                access_token = "token-" + Guid.NewGuid().ToString("N"),
                token_type = "bearer",
                expires = DateTime.Now.AddDays(1).ToString(),
                IsActive = true,
            });
        }

        /// <summary>
        /// A handler holding the stored token, as the program's callers prepare one.
        /// </summary>
        public RequestHandler SignedInHandler()
        {
            var requestHandler = new RequestHandler();
            requestHandler.AccessToken = requestHandler.GetAccessToken(UserEmail, UserPassword).access_token;
            return requestHandler;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Writes a setting into the running program's configuration file and reloads the section.
        /// </summary>
        public static void SetAppSetting(string key, string value)
        {
            var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            configuration.AppSettings.Settings.Remove(key);
            configuration.AppSettings.Settings.Add(key, value);
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        public void Dispose()
        {
            _api.StopAsync().GetAwaiter().GetResult();
        }
    }

    [CollectionDefinition("Web API")]
    public class ApiCollection : ICollectionFixture<ApiFixture>
    {
    }
}
