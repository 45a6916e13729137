/*
 * Checks the Utilizator endpoints: creating and editing users, logging in with the password set on
 * create or edit, and reading a user with its partner, type label and work points. A partner id of
 * 0 gives the "admin" type, while a type-2 partner gives "furnizor".
 */
using Xunit;

namespace CoreWeb.Tests
{
    public class UserTests
    {
        [Fact]
        public void AddEditUserAddsThenEditsTheUser()
        {
            int id = App.AddUser("add" + App.Run + "@x.ro", 0);
            Assert.True(id > 0);

            var edited = App.Ok("Utilizator/AddEditUser/" + id, "email=add" + App.Run + "@x.ro&prenume=Maria&work_date=2024-05-06");
            Assert.Equal("edited", (string)edited["status"]);

            var user = App.Get("Utilizator/GetUser/" + id);
            Assert.Equal("Maria", (string)user["user"]["FirstName"]);
            Assert.Equal("admin", (string)user["user_type"]);
            // GetUser is expected to leave Password null in its response.
            Assert.Null(user["user"]["Password"]);
        }

        [Fact]
        public void LoginTakesThePasswordAddEditUserSetsOrKeepsAndRefusesAnother()
        {
            int partner = App.AddPartner("Login" + App.Run, 1);
            string email = "login" + App.Run + "@x.ro";
            int id = App.AddUser(email, partner);

            // The test123 password comes from App.AddUser, as this successful login shows.
            var logged = App.Ok("Utilizator/Login", "email=" + email + "&parola=test123");
            Assert.Equal("logged", (string)logged["status"]);
            Assert.Equal(id, (int)logged["obj"]["ID_User"]);
            Assert.Equal(partner, (int)logged["obj2"]["ID_Partner"]);

            // The first edit sets the password to nou; the second omits parola, and the login
            // after it shows that an edit without a password keeps the stored one.
            App.Ok("Utilizator/AddEditUser/" + id, "email=" + email + "&parola=nou&work_date=2024-05-06");
            App.Ok("Utilizator/AddEditUser/" + id, "email=" + email + "&prenume=Ion&work_date=2024-05-06");
            App.Ok("Utilizator/Login", "email=" + email + "&parola=nou");

            // Read with App.Post rather than App.Ok so the refusal's error flag and message can be
            // checked.
            var refused = App.Post("Utilizator/Login", "email=" + email + "&parola=test123");
            Assert.True((bool)refused["error"]);
            Assert.Equal("Email or password incorrect", (string)refused["message"]);
        }

        [Fact]
        public void GetUserGivesThePartnerItsTypeAndItsWorkPoints()
        {
            int partner = App.AddPartner("GetUser" + App.Run, 2);
            int workPoint = App.AddWorkPoint("GetUser", partner);
            int id = App.AddUser("getuser" + App.Run + "@x.ro", partner);

            var user = App.Get("Utilizator/GetUser/" + id);
            Assert.Equal(partner, (int)user["partener"]["ID_Partner"]);
            Assert.Equal("furnizor", (string)user["user_type"]);
            Assert.Equal(new[] { workPoint }, App.Ids(user["punctelucru"], "ID_PunctLucru"));
        }

        [Fact]
        public void GetAllUsersListsTheUsersOfThePartner()
        {
            int partner = App.AddPartner("AllUsers" + App.Run, 1);
            int first = App.AddUser("all1" + App.Run + "@x.ro", partner);
            int second = App.AddUser("all2" + App.Run + "@x.ro", partner);
            // A user with partner 0 is added so the list can be seen to leave it out; Assert.Equal
            // on arrays also checks order, so the two users must come back in the order added.
            App.AddUser("all3" + App.Run + "@x.ro", 0);

            Assert.Equal(new[] { first, second }, App.Ids(App.Get("Utilizator/GetAllUsers/" + partner), "ID_User"));
        }
    }
}
