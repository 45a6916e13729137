/*
 * Creates, edits and reads partners for a UI. AddEdit starts from a new Partner or a stored one,
 * overwrites it from form fields and adds a new city first when no city id was sent. It then saves
 * through PartnerUtility and reports the result via SResponse. Parteneri and GetPartener return
 * Json.NET text. GetPartener turns the partner's ID_CustomersSuppliers into a type string, uses
 * that string to fetch the matching statuses, and wraps all three in a PartenerModel.
 */
using CoreWeb.Models;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using VBM.Base.Business.MaintainPartner;
using VBM.Repository.VBMCompany;

namespace CoreWeb.Controllers
{
    public class PartenerController : Controller
    {
        /// <summary>
        /// Creates a partner when id is absent and edits partner id otherwise. Form fields supply
        /// the values, and the outcome is reported through SResponse.
        /// </summary>
        public ActionResult AddEdit(int? id)
        {
            SServer.PrepareCacheUI(Request);

            SResponse r = new SResponse();
            PartnerUtility pu = new PartnerUtility();

            Partner partner;
            if (!id.HasValue)
            {
                partner = new Partner();
                partner.ID_Partner = 0;
                partner.ID_PartnerAccount = 1;
            }
            else
            {
                partner = pu.GetPartnerByID(id.Value);
            }

            try
            {
                // The localitate field carries either a city id or, when it does not convert to a
                // nonzero id, the name of a new city that is added further down.
                int localitate = CoreWeb.MaintainWeb.HelperData.ConvertInt(Request.Form["localitate"]);
                int customersSuppliers = CoreWeb.MaintainWeb.HelperData.ConvertInt(Request.Form["ID_CustomersSuppliers"]);
                // Only nonzero values overwrite the three lookup ids, so an edit that omits them
                // keeps the stored values.
                if (customersSuppliers != 0) partner.ID_CustomersSuppliers = customersSuppliers;
                int status_client = CoreWeb.MaintainWeb.HelperData.ConvertInt(Request.Form["status_client"]);
                if (status_client != 0) partner.ID_PartnerStatusClient = status_client;
                int status_furnizor = CoreWeb.MaintainWeb.HelperData.ConvertInt(Request.Form["status_furnizor"]);
                if (status_furnizor != 0) partner.ID_PartnerStatusProvider = status_furnizor;

                // A missing tva_code field makes ToUpper throw, and the catch below turns that
                // into an error response.
                string tva = Request.Form["tva_code"].ToUpper().Trim(); // tip persoana

                partner.Name = Request.Form["partener"];
                partner.CI = Request.Form["ci"];
                partner.TVACode = tva;
                partner.CIF = Request.Form["cif"];
                // PayerTVA is set only when the trimmed code has exactly two characters. For
                // example " ro " becomes "RO" and sets it to true, while an empty code sets it to
                // false.
                partner.PayerTVA = tva.Length == 2; // platitor tva

                partner.ID_CityCatalog = localitate;
                partner.Address = Request.Form["adresa1"];
                partner.AddressDetails = Request.Form["adresa2"];
                partner.PostalCode = Request.Form["cod_postal"];
                partner.Tel1 = Request.Form["telefon_fix"];
                partner.Tel1Network = Request.Form["retea_fix"];
                partner.TVA_PayerIncomes = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["tva_incasare"]); // plata cu TVA la incasare

                partner.BankCont = Request.Form["iban"].ToUpper();
                partner.BankName = Request.Form["banca"];

                partner.Observatie = Request.Form["obs"];

                if (localitate == 0) // add the city
                {
                    int ai_tara = CoreWeb.MaintainWeb.HelperData.ConvertInt(Request.Form["tara"]);
                    string ai_localitate = Request.Form["localitate"];
                    string ai_judet = Request.Form["judet"];
                    // AddCity receives the raw localitate text as the city name, together with
                    // judet and tara. Its returned id replaces the 0 assigned above.
                    partner.ID_CityCatalog = new VBM.Base.Business.MaintainCity.CityUtility().AddCity(ai_localitate, ai_judet, ai_tara);
                }

                if (!id.HasValue)
                {
                    // A return of 0 from AddPartner is reported as an existing partner. Any other
                    // value reports the partner object under the key "added".
                    int added = pu.AddPartner(partner);
                    if (added == 0) r.AddErrorMessage("Acest partener exista deja");
                    else r.AddSuccessResult("added", partner);
                }
                else
                {
                    bool edited = pu.EditPartner(partner, id.Value);
                    if (edited) r.AddSuccessResult("edited", partner);
                    else r.AddErrorMessage("Partner was not edited because of unknown errors");
                }
            }
            catch (Exception ex)
            {
                r.AddException(ex);
            }

            return Content(r.GetFinal());
        }

        // GET
        public ActionResult Parteneri(int id)
        {
            SServer.PrepareCacheUI(Request);

            PartnerUtility pu = new PartnerUtility();

            // Serializes every partner that GetAllPartner returns for id. PartnerUtility decides
            // what id selects.
            List<Partner> lista_parteneri = pu.GetAllPartner(id);

            var serialized = Newtonsoft.Json.JsonConvert.SerializeObject(lista_parteneri);
            return Content(serialized);
        }

        // GET
        public ActionResult GetPartener(int id)
        {
            SServer.PrepareCacheUI(Request);

            PartnerUtility pu = new PartnerUtility();
            Partner partner = pu.GetPartnerByID(id);
            // The type string, not the numeric id, selects the statuses returned alongside the
            // partner, and it is also sent back as user_type.
            string type = pu.GetPartenerType(partner.ID_CustomersSuppliers);
            List<PartnerStatu> statuses = pu.GetPartnerStatusByIdCustomersSuppliers(type);

            PartenerModel result = new PartenerModel() { partener = partner, statusuri = statuses, user_type = type };

            var serialized = Newtonsoft.Json.JsonConvert.SerializeObject(result);
            return Content(serialized);
        }
    }
}
