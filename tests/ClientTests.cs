/*
 * Covers client insert, listing and delete through BLClient, starting from a database that already
 * holds one client, DEFAULT, and one vertical. Listing is expected in insertion order, and delete
 * gives true only when a row was really removed, at the business and data layer alike.
 */
using System.Linq;
using LORLARIA.TranslationLayer.Business;
using Xunit;

namespace LORLARIA.TranslationLayer.Tests
{
    public class ClientTests : DatabaseTest
    {
        [Fact]
        public void ClientsAreInsertedListedAndDeleted()
        {
            BLClient client = new BLClient().Insert(new BLClient { ClientCode = "ACME", ClientName = "Acme" }).Single();
            Assert.True(client.ClientID > 0);
            Assert.Equal(new[] { "DEFAULT", "ACME" }, new BLClient().bindData().Select(a => a.ClientCode));
            // BLClient's GetDefaultVertical reports ClientID 0 here, not the new client's ID.
            Assert.Equal(0, new BLClient().GetDefaultVertical().ClientID);

            // Client 1 and vertical 1 share the number: only the client goes.
            Assert.Equal(1, client.ClientID);
            Assert.True(new BLClient().Delete(client.ClientID));
            Assert.Equal("DEFAULT", new BLClient().bindData().Single().ClientCode);
            Assert.Single(new BLVertical().bindData());
        }

        [Fact]
        public void DeleteOfAnUnknownClientGivesFalse()
        {
            Assert.False(new BLClient().Delete(42));
            Assert.False(new DataLayer.DLClient().DeleteData(42));
            Assert.Single(new BLClient().bindData());
        }
    }
}
