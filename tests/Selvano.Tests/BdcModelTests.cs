/*
 * Checks SelvanoEntityService paths that need no web service. The id "{anonymous}" is expected to
 * give items carrying only that id and empty file contents. Embedded-file ids without exactly one
 * separator must give null from both lookups and write a trace line naming the id.
 */
using Selvano.BdcModel.Model;
using Xunit;

namespace Selvano.Tests
{
    public class BdcModelTests
    {
        [Fact]
        public void AnonymousIdsGiveEmptyItemsWithoutService()
        {
            var service = new SelvanoEntityService();
            Assert.Equal("{anonymous}", service.GetEntity("{anonymous}").Id);
            Assert.Null(service.GetEntity("{anonymous}").Name);
            Assert.Equal("{anonymous}", service.GetEmbeddedFile("{anonymous}").Id);
            Assert.Equal(0, service.GetEmbeddedFileContents("{anonymous}").Length);
        }

        /// <summary>
        /// The three ids have no slash, two slashes, or nothing after the slash.
        /// </summary>
        [Theory]
        [InlineData("PO")]
        [InlineData("PO/File(embedded)/x")]
        [InlineData("PO/")]
        public void EmbeddedFileIdWithoutOneSeparatorGivesNullAndIsLogged(string id)
        {
            var service = new SelvanoEntityService();
            using (var trace = new TraceCapture())
            {
                Assert.Null(service.GetEmbeddedFile(id));
                Assert.Null(service.GetEmbeddedFileContents(id));
                Assert.Contains("Invalid embedded file identifier: " + id, trace.Text);
            }
        }
    }
}
