/*
 * Exercises the Partener endpoints through the App helper: adding a partner, refusing a repeat of
 * the same form, editing it, listing partners by type and reading one back with its type label and
 * statuses.
 */
using Xunit;

namespace CoreWeb.Tests
{
    public class PartnerTests
    {
        [Fact]
        public void AddEditAddsThePartnerWithANewCityRefusesItAgainAndEdits()
        {
            // Name and cif carry App.Run, so resending this exact form hits the duplicate check;
            // localitate is a city name, and a catalog city id above zero is expected.
            string form = "partener=Alfa" + App.Run + "&tva_code=ro&cif=" + App.Run + "&localitate=Brasov&judet=BV&tara=1&iban=ro49&ID_CustomersSuppliers=1";
            var added = App.Ok("Partener/AddEdit", form);
            int id = (int)added["obj"]["ID_Partner"];
            Assert.Equal("added", (string)added["status"]);
            Assert.True((int)added["obj"]["ID_CityCatalog"] > 0);
            Assert.True((bool)added["obj"]["PayerTVA"]);

            var again = App.Post("Partener/AddEdit", form);
            Assert.Equal("Acest partener exista deja", (string)again["message"]);

            // The edit omits ID_CustomersSuppliers and sends an empty tva_code, so the checks
            // below show unsent fields keep their value (still 1) while the empty code turns
            // PayerTVA false.
            App.Ok("Partener/AddEdit/" + id, "partener=Beta" + App.Run + "&tva_code=&localitate=1&iban=&status_client=2");
            var partner = App.Get("Partener/GetPartener/" + id)["partener"];
            Assert.Equal("Beta" + App.Run, (string)partner["Name"]);
            Assert.Equal(2, (int)partner["ID_PartnerStatusClient"]);
            Assert.Equal(1, (int)partner["ID_CustomersSuppliers"]);
            Assert.False((bool)partner["PayerTVA"]);
        }

        [Fact]
        public void ParteneriListsThePartnersOfAType()
        {
            int first = App.AddPartner("Mixt1" + App.Run, 3);
            int second = App.AddPartner("Mixt2" + App.Run, 3);
            int client = App.AddPartner("Client" + App.Run, 1);

            // Contains is used rather than an exact list because other tests, such as the one
            // below, also add type-3 partners.
            int[] mixt = App.Ids(App.Get("Partener/Parteneri/3"), "ID_Partner");
            Assert.Contains(first, mixt);
            Assert.Contains(second, mixt);
            Assert.DoesNotContain(client, mixt);
        }

        [Fact]
        public void GetPartenerGivesTheTypeAndTheStatusesOfThatType()
        {
            var client = App.Get("Partener/GetPartener/" + App.AddPartner("Tip1" + App.Run, 1));
            Assert.Equal("client", (string)client["user_type"]);
            Assert.Equal(new[] { 1, 2, 3 }, App.Ids(client["statusuri"], "ID_PartnerStatus"));

            var mixt = App.Get("Partener/GetPartener/" + App.AddPartner("Tip3" + App.Run, 3));
            Assert.Equal("mixt", (string)mixt["user_type"]);
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, App.Ids(mixt["statusuri"], "ID_PartnerStatus"));
        }
    }
}
