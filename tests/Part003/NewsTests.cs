using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using Xunit;

namespace Tormerex.Tests.Part003
{
    /// <summary>
    /// The start screen's news: the local copy is brought up to date from the product selector.
    /// </summary>
    [Collection("Web API")]
    public class NewsTests
    {
        private readonly ApiFixture _api;

        public NewsTests(ApiFixture api)
        {
            _api = api;
        }

        [Fact]
        public void StartScreenNewsIsSyncedFromTheProductSelector()
        {
            var analytics = ServiceLocator.GetRequiredService<IAnalyticsRepository>();
            var local = analytics.InsertIntoNewsTable(new List<GetLatestNewsImagesView>
            {
                new GetLatestNewsImagesView { ImageName = "anchors.png", Description = "Old text", IsActive = true, Modified = new DateTime(2026, 1, 1) },
            });
            int id = local.Max(n => n.ID);
            lock (_api.Store.Lock)
            {
                _api.Store.News[id] = new JsonObject
                {
                    ["id"] = id, ["imageName"] = "anchors.png", ["description"] = "Masonry anchors are in", ["isActive"] = true,
                    // Later than any item another test synced this second (the program asks for items modified after its newest).
                    ["modified"] = DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd'T'HH:mm:ss"),
                };
            }

            var news = new RequestHandler().GetNewsDataFromProductSelector();

            Assert.Equal("Masonry anchors are in", news.Single(n => n.id == id).description);
            Assert.True(Globals.Default.IsPSConnectionAvailable);
        }
    }
}
