/*
 * Saves PunctLucru records in stages and serves them to a UI. AddEdit reads a step. Step "1" fills
 * a fresh record with the basic fields, step "2" reloads a stored record by id and fills the
 * detail fields, and "edit" reloads the record and fills both groups. All valid steps are saved
 * through the same AddEditPL call. Each *_identic flag lets the form skip a group, so the values
 * already on the record are kept. Other actions link a user to a record, return one record, or
 * list the records of a partner as a DataTable.
 */
using CoreWeb.Models;
using System;
using System.Data;
using System.Web.Mvc;
using VBM.Base.Business.MaintainPartner;
using VBM.Base.Business.MaintainPuncteLucru;
using VBM.Repository.VBMCompany;

namespace CoreWeb.Controllers
{
    public class PunctLucruController : Controller
    {
        /// <summary>
        /// Saves a PunctLucru in stages chosen by step. Step "1" starts a new record from the basic
        /// fields, "2" reloads record id and adds the detail fields, and "edit" reloads it and
        /// applies both groups.
        /// </summary>
        public ActionResult AddEdit(string step, int? id)
        {
            // Lower-casing and trimming lets " EDIT" match "edit". A null step throws here, before
            // any response is built.
            step = step.ToLower().Trim();
            SServer.PrepareCacheUI(Request);

            SResponse r = new SResponse();
            PuncteLucruUtility plu = new PuncteLucruUtility();

            PunctLucru punctLucru;
            if (step == "2" || step == "edit")
            {
                // Steps "2" and "edit" need id; without it, id.Value throws
                // InvalidOperationException.
                punctLucru = plu.GetPLByID(id.Value);
            }
            else
            {
                // Any other step, including an unknown one, starts from a fresh record with ID 0.
                // An unknown step is rejected below before anything is saved.
                punctLucru = new PunctLucru();
                punctLucru.ID_PunctLucru = 0;
            }

            if (step == "1" || step == "edit")
            {
                punctLucru.Name = Request.Form["unitate_turistica"];
                punctLucru.TipPunctLucru = Request.Form["tip_ut"];
                // Joins the two form values with a space, so "4" and "X" give "4 X". A missing
                // value formats as empty text.
                punctLucru.ClasificarePunctLucru1 = string.Format("{0} {1}", Request.Form["clasificare_ut"], Request.Form["clasificare_ut_um"]);
                // A camere_ut of "20" gives "20 camere", and a missing field gives " camere".
                punctLucru.ClasificarePunctLucru2 = string.Format("{0} camere", Request.Form["camere_ut"]);
                punctLucru.Restaurant = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["restaurant_ut"]);
                punctLucru.ID_Partner = CoreWeb.MaintainWeb.HelperData.ConvertInt(Request.Form["partner_id"]);
            }

            if (step == "2" || step == "edit")
            {
                int status_client = CoreWeb.MaintainWeb.HelperData.ConvertInt(Request.Form["status_client"]);
                // When the form sends status_client 3, the owning partner is loaded through the
                // ID_Partner already stored on this record. Its client status is set to 3 and
                // saved. A record without an ID_Partner makes .Value throw.
                if (status_client == 3)
                {
                    Partner partener = new PartnerUtility().GetPartnerByID(punctLucru.ID_Partner.Value);
                    partener.ID_PartnerStatusClient = 3;
                    new PartnerUtility().EditPartner(partener, punctLucru.ID_Partner.Value);
                }


                // A true flag leaves this address group untouched, so the values loaded with the
                // record are kept. The same applies to cont_identic and facturare_identic below.
                bool adresa_identic = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["adresa_identic"]);
                if (!adresa_identic)
                {
                    punctLucru.ID_CityCatalog = CoreWeb.MaintainWeb.HelperData.ConvertInt(Request.Form["localitate"]);
                    punctLucru.AddressCode = Request.Form["cod_postal"];
                    punctLucru.Address1 = Request.Form["adresa1"];
                    punctLucru.Address2 = Request.Form["adresa2"];
                    punctLucru.Phone = Request.Form["telefon_fix"];
                    punctLucru.PhoneNetwork = Request.Form["retea_fix"];
                }

                bool cont_identic = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["cont_identic"]);
                if (!cont_identic)
                {
                    punctLucru.BankCont = Request.Form["iban"];
                    punctLucru.BankName = Request.Form["banca"];
                }

                // Unlike the other flags, this uses Convert.ToBoolean. A missing field gives
                // false, "true" or "false" in any case parse, and any other text throws
                // FormatException.
                punctLucru.LegalOfficial_Sex = Convert.ToBoolean(Request.Form["sex"]);
                punctLucru.LegalOfficial_FirstName = Request.Form["prenume"];
                punctLucru.LegalOfficial_SurName = Request.Form["nume"];
                punctLucru.LegalOfficial_Position = Request.Form["functia"];
                punctLucru.LegalOfficial_Phone = Request.Form["telefon"];
                punctLucru.LegalOfficial_PhoneNetwork = Request.Form["retea"];


                bool facturare_identic = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["facturare_identic"]);
                if (!facturare_identic)
                {
                    // The *_f form fields fill the F variants of the city, postal code, address
                    // and phone fields, separately from the address group above.
                    punctLucru.ID_CityCatalogF = CoreWeb.MaintainWeb.HelperData.ConvertInt(Request.Form["localitate_f"]);
                    punctLucru.AddressFCode = Request.Form["cod_postal_f"];
                    punctLucru.AddressF1 = Request.Form["adresa1_f"];
                    punctLucru.AddressF2 = Request.Form["adresa2_f"];
                    punctLucru.PhoneF = Request.Form["telefon_fix_f"];
                    punctLucru.PhoneFNetwork = Request.Form["retea_fix_f"];
                }

                // select delivery days
                punctLucru.Luni = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["livrare_luni"]);
                punctLucru.Marti = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["livrare_marti"]);
                punctLucru.Miercuri = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["livrare_miercuri"]);
                punctLucru.Joi = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["livrare_joi"]);
                punctLucru.Vineri = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["livrare_vineri"]);
                punctLucru.Sambata = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["livrare_sambata"]);
                punctLucru.Duminica = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["livrare_duminica"]);

                // hours of work in day 1
                punctLucru.LuniOra1 = Request.Form["ora_luni1"];
                // Hours are stored as the raw form text without parsing, and are null when a field
                // is missing.
                punctLucru.MartiOra1 = Request.Form["ora_marti1"];
                punctLucru.MiercuriOra1 = Request.Form["ora_miercuri1"];
                punctLucru.JoiOra1 = Request.Form["ora_joi1"];
                punctLucru.VineriOra1 = Request.Form["ora_vineri1"];
                punctLucru.SambataOra1 = Request.Form["ora_sambata1"];
                punctLucru.DuminicaOra1 = Request.Form["ora_duminica1"];
                // hours of work in day 2
                punctLucru.LuniOra2 = Request.Form["ora_luni2"];
                punctLucru.MartiOra2 = Request.Form["ora_marti2"];
                punctLucru.MiercuriOra2 = Request.Form["ora_miercuri2"];
                punctLucru.JoiOra2 = Request.Form["ora_joi2"];
                punctLucru.VineriOra2 = Request.Form["ora_vineri2"];
                punctLucru.SambataOra2 = Request.Form["ora_sambata2"];
                punctLucru.DuminicaOra2 = Request.Form["ora_duminica2"];

                // facilitati
                punctLucru.Rampa = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["rampa"]);

            }

            // Unknown steps are rejected only after the form has been read, but before AddEditPL,
            // so nothing is saved for them.
            if (step != "1" && step != "2" && step != "edit")
            {
                r.AddErrorMessage("Incorrect step: " + step);
                return Content(r.GetFinal());
            }

            try
            {
                // One AddEditPL call stores both new and existing records. The response key
                // "added_1", "added_2" or "edited" tells the caller which step completed, and the
                // record is returned with it.
                plu.AddEditPL(punctLucru);
                if (step == "1") r.AddSuccessResult("added_1", punctLucru);
                else if (step == "2") r.AddSuccessResult("added_2", punctLucru);
                else if (step == "edit") r.AddSuccessResult("edited", punctLucru);
            }
            catch (Exception ex)
            {
                r.AddException(ex);
            }

            return Content(r.GetFinal());
        }

        public ActionResult PunctLucruUser()
        {
            SServer.PrepareCacheUI(Request);
            SResponse r = new SResponse();

            int user_id = 0;
            int punctlucru_id = 0;
            // TryParse leaves 0 for a missing or non-numeric user_id or punctlucru_id, and that 0
            // is passed on to AddPLUser.
            int.TryParse(Request.Form["user_id"], out user_id);
            int.TryParse(Request.Form["punctlucru_id"], out punctlucru_id);

            PuncteLucruUtility plu = new PuncteLucruUtility();

            try
            {
                // A return of 0 from AddPLUser is reported as a failure. Any other value is
                // reported as success with no payload.
                int added = plu.AddPLUser(user_id, punctlucru_id);
                if (added == 0) r.AddErrorMessage("Punct Lucru / User nu a putut fi adaugat");
                else r.AddSuccessResult("added", null);
            }
            catch (Exception ex)
            {
                r.AddException(ex);
            }

            return Content(r.GetFinal());
        }

        // Get PunctLucru by ID with all details
        public ActionResult Detalii(int id)
        {
            SServer.PrepareCacheUI(Request);
            // A missing record serializes as the text null.
            PunctLucru doc = new PuncteLucruUtility().GetPLByID(id);
            string lista = Newtonsoft.Json.JsonConvert.SerializeObject(doc);
            return Content(lista);
        }

        /// <summary>
        /// This one is used to receive all Pucncte Lucru of a partner
        /// </summary>
        /// <param name="id">partner id</param>
        public ActionResult PuncteLucru(int id)
        {
            SServer.PrepareCacheUI(Request);
            PartnerUtility pU = new PartnerUtility();
            // get partner by id
            Partner partner = pU.GetPartnerByID(id);
            PuncteLucruUtility puU = new PuncteLucruUtility();
            // The partner is loaded first and passed whole, with the argument 2, to GetAllPL.
            // Json.NET writes the resulting DataTable as an array of row objects.
            DataTable puncteLucru = puU.GetAllPL(2, partner);

            var serialized = Newtonsoft.Json.JsonConvert.SerializeObject(puncteLucru);
            return Content(serialized);
        }
    }
}
