using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CoreWeb.Tests
{
    public class OrderTests
    {
        private static int OpenOrderWithLines(string user, params int[] articles)
        {
            int uid = App.AddUser(user + App.Run + "@x.ro", 0);
            foreach (int article in articles)
                Assert.Equal("Articol adaugat la comanda", (string)App.Ok("Comanda/AddToComanda?uid=" + uid, "specific_id=" + article + "&cantitate=2")["message"]);
            return (int)App.Get("Document/Documente?tip=1&status_style=1").Single(order => (int)order["ID_User"] == uid)["ID_GestiuneDocument"];
        }

        private static int[] Documents(int tip, string statusStyle)
        {
            return App.Ids(App.Get("Document/Documente?tip=" + tip + "&status_style=" + statusStyle), "ID_GestiuneDocument");
        }

        [Fact]
        public void AddToComandaAddsTheLinesToTheOpenOrderOfEachUser()
        {
            int first = OpenOrderWithLines("order1", 11, 12);
            int second = OpenOrderWithLines("order2", 13);

            Assert.NotEqual(first, second);
            Assert.Equal(new[] { 11, 12 }, App.Ids(App.Get("Document/Detalii/" + first)["Details"], "ID_Specific"));
            Assert.Equal(new[] { 13 }, App.Ids(App.Get("Document/Detalii/" + second)["Details"], "ID_Specific"));

            var withoutUser = App.Post("Comanda/AddToComanda", "specific_id=11&cantitate=2");
            Assert.True((bool)withoutUser["error"]);
            Assert.Null(withoutUser["exception"]);
        }

        [Fact]
        public void ComandaToBDCTurnsAnOpenOrderIntoABDCOnce()
        {
            int order = OpenOrderWithLines("bdc", 21);

            App.Ok("Comanda/ComandaToBDC/" + order, "");
            Assert.Contains(order, Documents(1, "bdcuri"));
            Assert.DoesNotContain(order, Documents(1, "1"));
            Assert.True((bool)App.Post("Comanda/ComandaToBDC/" + order, "")["error"]);
        }

        [Fact]
        public void EmitereBDCEmitsTheBDCAndRefusesAnUnknownDocument()
        {
            int order = OpenOrderWithLines("emis", 31);
            App.Ok("Comanda/ComandaToBDC/" + order, "");

            App.Ok("Comanda/EmitereBDC/" + order, "");
            Assert.Contains(order, Documents(1, "5"));
            Assert.Contains(order, Documents(1, "bdcuri"));

            Assert.True((bool)App.Post("Comanda/EmitereBDC/999999", "")["error"]);
        }

        [Fact]
        public void BDCtoBDCCPutsTheLinesOfTheEmittedBDCsIntoOneBDCC()
        {
            App.Post("Comanda/BDCtoBDCC", ""); // BDCs that other tests emitted
            int first = OpenOrderWithLines("bdcc1", 41, 42);
            int second = OpenOrderWithLines("bdcc2", 43);
            foreach (int order in new[] { first, second })
            {
                App.Ok("Comanda/ComandaToBDC/" + order, "");
                App.Ok("Comanda/EmitereBDC/" + order, "");
            }

            App.Ok("Comanda/BDCtoBDCC", "");
            Assert.Contains(first, Documents(1, "6"));
            Assert.DoesNotContain(second, Documents(1, "bdcuri"));
            JToken bdcc = App.Get("Document/Detalii/" + Documents(2, "").Max());
            Assert.Equal(new[] { 41, 42, 43 }, App.Ids(bdcc["Details"], "ID_Specific"));

            Assert.True((bool)App.Post("Comanda/BDCtoBDCC", "")["error"]);
        }
    }
}
