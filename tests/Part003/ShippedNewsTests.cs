using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.LookupServices;
using DALRONO.TORMEREX.Services;
using Xunit;

namespace Tormerex.Tests.Part003
{
    /// <summary>
    /// The start screen's news on a first start: the shipped Lookups.db, as it stands, and news an editor posts to
    /// the product selector. The start screen fills six slots from the first six items.
    /// </summary>
    [Collection("Web API")]
    public class ShippedNewsTests
    {
        private readonly ApiFixture _api;

        public ShippedNewsTests(ApiFixture api)
        {
            _api = api;
        }

        [Fact]
        public void TheShippedLookupsGiveSixNewsItemsAndNewsPostedToTheProductSelectorFillsThem()
        {
            string connection = CommonDBHelper.ConnString;
            string sdf = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tormerex-sdf-" + Guid.NewGuid().ToString("N"))).FullName;
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SDF", "Lookups.db"), Path.Combine(sdf, "Lookups.db"));
            CommonDBHelper.ConnString = $@"Data Source=""{Path.Combine(sdf, "Lookups.db")}"";Version=3;";
            try
            {
                // Without the product selector the start screen shows the local items.
                var local = new AnalyticsRepository().GetLatestNewsImages();
                string item = "{\"id\":1,\"imageName\":\"masonry.png\",\"description\":\"Anchors in CMU walls\",\"isActive\":true,\"modified\":\""
                    + DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss") + "\"}";
                using (var client = new HttpClient())
                {
                    client.PostAsync(_api.BaseUrl + "api/news", new StringContent(item, Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
                }

                var news = new RequestHandler().GetNewsDataFromProductSelector();

                Assert.Equal(6, local.Count(n => n.Image?.Length > 0));
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, news.Select(n => n.id).OrderBy(id => id));
                Assert.Equal("Anchors in CMU walls", news.Single(n => n.id == 1).description);
            }
            finally
            {
                CommonDBHelper.ConnString = connection;
                lock (_api.Store.Lock)
                {
                    _api.Store.News.Remove(1);
                }
            }
        }
    }
}
