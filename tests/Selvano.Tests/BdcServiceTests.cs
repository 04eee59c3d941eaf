/*
 * Runs SelvanoEntityService against the web service at the shared fixture's URL and checks how
 * objects, root sets, crawls, embedded files and access checks come back. Each service gets a new
 * LobSystemInstance whose properties hold the settings the model reads. The "service" collection
 * keeps these tests from running in parallel with the other classes in that collection. This
 * matters because one test switches the fixture's user.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.SharePoint.BusinessData.MetadataModel;
using Selvano.BdcModel.Model;
using Xunit;

namespace Selvano.Tests
{
    [Collection("service")]
    public class BdcServiceTests
    {
        private readonly ServiceFixture fixture;

        public BdcServiceTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// url overrides the fixture's URL. CrawlRootSet is stored only when rootSet is given;
        /// otherwise it is left out so the default root set applies.
        /// </summary>
        private SelvanoEntityService CreateService(string url = null, string rootSet = null)
        {
            var instance = new LobSystemInstance();
            instance.Properties["SELVANOWebServicesUrl"] = url ?? fixture.Url;
            if (rootSet != null)
            {
                instance.Properties["CrawlRootSet"] = rootSet;
            }

            return new SelvanoEntityService { LobSystemInstance = instance };
        }

        [Fact]
        public void GetEntityMapsTheObject()
        {
            Entity entity = CreateService().GetEntity("p1");
            Assert.Equal("P1", entity.Id);
            Assert.Equal("Order handling", entity.Name);
            Assert.Equal("Process", entity.Type);
            Assert.Equal("Olli Owner", entity.Author);
            Assert.Equal("Company model", entity.Context);
            Assert.Equal("OH", entity.Symbol);
            Assert.Equal(new DateTime(2024, 2, 15, 9, 30, 0), entity.CreatedDate);
            Assert.Contains("/portal/chart?id=P1", entity.ChartUrl);
            // "p1" resolving to P1 shows that id lookup ignores case. The Type of PG has a slash,
            // and its second part is Group.
            Assert.Equal("Group", CreateService().GetEntity("PG").Type.Split('/')[1]);
        }

        [Fact]
        public void RootEntitiesAreTheDefaultOrTheConfiguredSet()
        {
            // Without CrawlRootSet the roots are PO, PG, SC and UM in that order. The
            // comma-separated setting gives its ids in the order written.
            Assert.Equal(new[] { "PO", "PG", "SC", "UM" }, CreateService().GetRootEntities().Select(e => e.Id));
            Assert.Equal(new[] { "S1", "P2" }, CreateService(rootSet: "S1,P2").GetRootEntities().Select(e => e.Id));
        }

        [Fact]
        public void CrawlForwardRemembersObjectsWithoutForwardRelations()
        {
            var service = CreateService();
            // P2 first turns up while crawling P1. Crawling P2 later on the same instance must
            // return nothing without tracing a ForwardCrawl query, so the instance keeps what it
            // learned.
            Assert.Equal(new[] { "P2", "S1" }, service.EntityCrawlForward("P1").Select(e => e.Id));
            using (var trace = new TraceCapture())
            {
                Assert.Empty(service.EntityCrawlForward("P2"));
                Assert.DoesNotContain("[P2].ForwardCrawl", trace.Text);
            }
        }

        [Fact]
        public void CrawlReverseGivesTheObjectsRelatingToIt()
        {
            Assert.Equal(new[] { "PO", "PG", "P1" }, CreateService().EntityCrawlReverse("P2").Select(e => e.Id));
        }

        [Fact]
        public void EmbeddedFilesAreListedFetchedAndChecked()
        {
            var service = CreateService();
            Assert.Equal(new[] { "S1/Notes(embedded)" }, service.GetAllEmbeddedFiles("S1").Select(f => f.Id));
            // The lower-case "s1" still matches. The PDF listing gives only Report, while the
            // plain listing gives only Notes.
            Assert.Equal(new[] { "S1/Report(embedded)" }, service.GetAllEmbeddedFilesPdf("s1").Select(f => f.Id));

            EmbeddedFileXlsx file = service.GetEmbeddedFileXlsx("p1/Budget(embedded)");
            Assert.Equal("budget.xlsx", file.Name);
            Assert.Equal("xlsx", file.Extension);
            Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", file.MimeType);
            Assert.Contains("/portal/download?id=P1&attribute=Budget", file.DetailsUrl);
            Assert.Null(service.GetEmbeddedFile("P1/Missing(embedded)"));

            Assert.Equal("Budget;2024;1200", Encoding.UTF8.GetString(service.GetEmbeddedFileContents("P1/Budget(embedded)").ToArray()));
            // Access results come back one per id in input order, 1 or 0; the unknown X9 gives 0.
            Assert.Equal(new long[] { 1, 1, 0 }, service.EmbeddedFileCheckAccessForIds(new[] { "P1/Budget(embedded)", "P1/Instructions(embedded)", "X9/Notes(embedded)" }));
        }

        [Fact]
        public void WrongPasswordGivesNullThenAccessIsCheckedForTheUser()
        {
            // A URL of its own, so that this user's connections are pooled apart from the others.
            var service = CreateService("http://localhost:" + fixture.Port + "/SelvanoWebServices/");
            try
            {
                // The user change lasts only for this test; the finally block restores admin so
                // later tests in the collection can log on.
                fixture.SetUser("guest", "wrong");
                using (var trace = new TraceCapture())
                {
                    Assert.Null(service.GetEntity("P1"));
                    Assert.Contains("Log-on failed for user guest", trace.Text);
                }

                fixture.SetUser("guest", "guest123");
                // With a valid guest log-on, only p1 gives 1: S1 gives 0 for this user, and X9
                // gives 0 because it is unknown.
                Assert.Equal(new long[] { 1, 0, 0 }, service.EntityCheckAccessForIds(new[] { "p1", "S1", "X9" }));
            }
            finally
            {
                fixture.SetUser("admin", "admin123");
            }
        }
    }
}
