/*
 * Drives the PunctLucru endpoints: a two-step add where step 1 creates the work point and step 2
 * fills address, legal official, delivery days and ramp, then an edit, user links and per-partner
 * listing. Details are read back through PunctLucru/Detalii and partner fields through
 * Partener/GetPartener.
 */
using Xunit;

namespace CoreWeb.Tests
{
    public class WorkPointTests
    {
        [Fact]
        public void AddEditStoresStepOneThenStepTwoAndEdits()
        {
            int partner = App.AddPartner("PL" + App.Run, 1);
            // Step 1 takes no id; the classification count and unit are expected back joined with
            // a space as "3 stele".
            var first = App.Ok("PunctLucru/AddEdit?step=1", "unitate_turistica=Alfa&clasificare_ut=3&clasificare_ut_um=stele&restaurant_ut=1&partner_id=" + partner);
            int id = (int)first["obj"]["ID_PunctLucru"];
            Assert.Equal("added_1", (string)first["status"]);

            // Step 2 names the work point by id in the query; the '+' in adresa1 is form encoding
            // for a space, hence "Str 2", and status_client is expected to land on the owning
            // partner.
            App.Ok("PunctLucru/AddEdit?step=2&id=" + id, "status_client=3&adresa1=Str+2&cont_identic=1&facturare_identic=1&sex=true&prenume=Dan&livrare_luni=1&ora_luni1=08-12&rampa=1");
            var detalii = App.Get("PunctLucru/Detalii/" + id);
            Assert.Equal("Alfa", (string)detalii["Name"]);
            Assert.Equal("3 stele", (string)detalii["ClasificarePunctLucru1"]);
            Assert.Equal("Str 2", (string)detalii["Address1"]);
            Assert.Equal("Dan", (string)detalii["LegalOfficial_FirstName"]);
            Assert.Equal("08-12", (string)detalii["LuniOra1"]);
            Assert.True((bool)detalii["Luni"] && (bool)detalii["Rampa"] && (bool)detalii["LegalOfficial_Sex"]);
            Assert.Equal(3, (int)App.Get("Partener/GetPartener/" + partner)["partener"]["ID_PartnerStatusClient"]);

            var edited = App.Ok("PunctLucru/AddEdit?step=edit&id=" + id, "unitate_turistica=Beta&sex=false&partner_id=" + partner);
            Assert.Equal("edited", (string)edited["status"]);
            Assert.Equal("Beta", (string)App.Get("PunctLucru/Detalii/" + id)["Name"]);
        }

        [Fact]
        public void AddEditRefusesAnUnknownStep()
        {
            // An empty form is enough, since the step value alone is refused.
            Assert.Equal("Incorrect step: 3", (string)App.Post("PunctLucru/AddEdit?step=3", "")["message"]);
        }

        [Fact]
        public void PunctLucruUserLinksAUserToAWorkPointOnce()
        {
            int partner = App.AddPartner("PLUser" + App.Run, 1);
            string form = "user_id=" + App.AddUser("pl" + App.Run + "@x.ro", partner) + "&punctlucru_id=" + App.AddWorkPoint("PLUser", partner);

            App.Ok("PunctLucru/PunctLucruUser", form);
            // The identical second post must fail, so a user and work point can be linked only
            // once.
            Assert.Equal("Punct Lucru / User nu a putut fi adaugat", (string)App.Post("PunctLucru/PunctLucruUser", form)["message"]);
        }

        [Fact]
        public void PuncteLucruListsTheWorkPointsOfThePartner()
        {
            int partner = App.AddPartner("PLList" + App.Run, 1);
            int first = App.AddWorkPoint("Unu", partner);
            int second = App.AddWorkPoint("Doi", partner);
            // A work point of another partner is added so the exact, ordered list proves the
            // filter by partner.
            App.AddWorkPoint("Altul", App.AddPartner("PLOther" + App.Run, 1));

            Assert.Equal(new[] { first, second }, App.Ids(App.Get("PunctLucru/PuncteLucru/" + partner), "ID_PunctLucru"));
        }
    }
}
