using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CoreWeb.Tests
{
    /// <summary>
    /// Calls the running CoreWeb (scripts/start.sh; COREWEB_URL, else http://127.0.0.1:8088/) as its pages do.
    /// </summary>
    public static class App
    {
        private static readonly HttpClient Client = new HttpClient()
        {
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("COREWEB_URL") ?? "http://127.0.0.1:8088/"),
            Timeout = TimeSpan.FromMinutes(2)
        };

        /// <summary>Different in each run, so that names made by the tests are new in a database that is kept.</summary>
        public static readonly string Run = DateTime.Now.Ticks.ToString();

        public static JToken Get(string path)
        {
            return JToken.Parse(Client.GetStringAsync(path).Result);
        }

        /// <param name="form">a form as a page posts it: "name=value&amp;name=value", values already encoded</param>
        public static JToken Post(string path, string form)
        {
            var content = new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded");
            var response = Client.PostAsync(path, content).Result;
            return JToken.Parse(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>Posts an action that answers an SResponse and checks that it did not fail.</summary>
        public static JToken Ok(string path, string form)
        {
            JToken answer = Post(path, form);
            Assert.False((bool)answer["error"], (string)answer["message"]);
            return answer;
        }

        public static int AddPartner(string name, int type)
        {
            string form = string.Format("partener={0}&tva_code=ro&cif={1}&localitate=1&iban=ro49&ID_CustomersSuppliers={2}", name, Run, type);
            return (int)Ok("Partener/AddEdit", form)["obj"]["ID_Partner"];
        }

        public static int AddUser(string email, int partner)
        {
            string form = string.Format("email={0}&parola=test123&prenume=Ana&nume=Pop&sex=1&work_date=2024-05-06&partner_id={1}", email, partner);
            return (int)Ok("Utilizator/AddEditUser", form)["obj"]["ID_User"];
        }

        public static int AddWorkPoint(string name, int partner)
        {
            return (int)Ok("PunctLucru/AddEdit?step=1", "unitate_turistica=" + name + "&partner_id=" + partner)["obj"]["ID_PunctLucru"];
        }

        public static int[] Ids(JToken list, string key)
        {
            return list.Select(item => (int)item[key]).ToArray();
        }
    }
}
