/*
 * Handles users for a UI. GetUser combines a user with its partner, a role string derived from
 * that partner, and the partner's PunctLucru records. AddEditUser builds a User from form fields
 * and saves it. Login hashes the submitted password and looks the user up with it. GetAllUsers
 * lists the users of a partner. Passwords pass through CryptographyPasswordGetSha1 in both
 * AddEditUser and Login, so stored and submitted values are comparable only while both use that
 * function.
 */
using CoreWeb.Models;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using VBM.Base.Business.MaintainPartner;
using VBM.Base.Business.MaintainPuncteLucru;
using VBM.Base.Business.MaintainUser;
using VBM.Repository.VBMBase;
using VBM.Repository.VBMCompany;

namespace CoreWeb.Controllers
{
    public class UtilizatorController : Controller
    {

        public ActionResult GetUser(int id)
        {
            SServer.PrepareCacheUI(Request);

            User user = UserUtility.GetUserbyUserId(id);
            if (user == null) return HttpNotFound();
            Partner partner = null;
            List<PunctLucru> puncteLucru = null;

            // Without a partner the user stays "admin". With one, ID_CustomersSuppliers values 1,
            // 2 and 3 give "client", "furnizor" and "mixt", and any other value gives "dont_know".
            // A partner whose ID_CustomersSuppliers is null also keeps "admin".
            string user_status = "admin";
            if (user.ID_Partner.HasValue)
            {
                partner = new PartnerUtility().GetPartnerByID(user.ID_Partner.Value);
                if (partner.ID_CustomersSuppliers.HasValue)
                {
                    if (partner.ID_CustomersSuppliers.Value == 1) user_status = "client";
                    else if (partner.ID_CustomersSuppliers.Value == 2) user_status = "furnizor";
                    else if (partner.ID_CustomersSuppliers.Value == 3) user_status = "mixt";
                    else user_status = "dont_know";
                }
                // PunctLucru records are looked up only for users with a partner. Otherwise
                // partener and punctelucru are serialized as null.
                puncteLucru = new PuncteLucruUtility().GetByPartner(partner.ID_Partner);
            }

            UserPartenerModel send_response = new UserPartenerModel() { user = user, partener = partner, user_type = user_status, punctelucru = puncteLucru };
            var serialized = Newtonsoft.Json.JsonConvert.SerializeObject(send_response);
            return Content(serialized);
        }

        public ActionResult AddEditUser(int? id)
        {
            SServer.PrepareCacheUI(Request);

            SResponse r = new SResponse();
            int partner_id = 0;
            int.TryParse(Request.Form["partner_id"], out partner_id);

            // A fresh User is built even for an edit, so fields not assigned below keep the type's
            // defaults on the object passed to AddEditUser.
            User user = new User();
            if (!id.HasValue)
            {
                user.ID_User = 0;
                // The status is recorded before the try, so it is set even when saving fails.
                r.AddStatus("added");
            }
            else
            {
                user.ID_User = id.Value;
                r.AddStatus("edited");
            }

            try
            {
                // The email field fills both UserName and Email, and Login looks users up by this
                // same field.
                user.UserName = Request.Form["email"];
                // an edit without a new password keeps the one stored
                string parola = Request.Form["parola"];
                // For a new user, the parola value is hashed whatever it holds.
                user.Password = id.HasValue && string.IsNullOrEmpty(parola) ? UserUtility.GetUserbyUserId(id.Value).Password : UserUtility.CryptographyPasswordGetSha1(parola);
                user.FirstName = Request.Form["prenume"];
                user.LastName = Request.Form["nume"];
                user.Email = Request.Form["email"];
                user.Description = Request.Form["description"];
                user.ID_Language = 9;
                user.ID_Department = 1;
                // partner_id falls back to 0 when it is missing or not numeric, and that 0 is
                // stored rather than null.
                user.ID_Partner = partner_id;
                user.Sex = CoreWeb.MaintainWeb.HelperData.ConvertBool(Request.Form["sex"]);
                user.Position = Request.Form["functia"];
                user.Phone = Request.Form["telefon"];
                user.PhoneNetwork = Request.Form["retea"];
                // Convert.ToDateTime gives DateTime.MinValue for a missing work_date and throws
                // FormatException on unparsable text, which the catch reports.
                user.WorkDate = Convert.ToDateTime(Request.Form["work_date"]);
                UserUtility.AddEditUser(user);
                r.AddSuccessResult(user);
            }
            catch (Exception ex)
            {
                r.AddException(ex);
            }
            return Content(r.GetFinal());
        }

        public ActionResult Login()
        {
            SServer.PrepareCacheUI(Request);
            SResponse r = new SResponse();

            try
            {
                // encode password so we can search it in database
                string cryptoPass = UserUtility.CryptographyPasswordGetSha1(Request.Form["parola"]);
                User user = UserUtility.GetUserByUsernameAndPassword(Request.Form["email"], cryptoPass);
                if (user != null)
                {
                    r.AddSuccessResult("logged", user);
                    // get partner associated with logged user - if he has partner id
                    Partner partner;
                    // The partner is attached as a second object only when ID_Partner is present
                    // and positive, so a stored 0 from AddEditUser is skipped.
                    if (user.ID_Partner.HasValue && user.ID_Partner.Value > 0)
                    {
                        partner = new PartnerUtility().GetPartnerByID(user.ID_Partner.Value);
                        r.AddObject2(partner);
                    }
                }
                else r.AddErrorMessage("Email or password incorrect");
            }
            catch (Exception ex)
            {
                r.AddException(ex);
            }

            return Content(r.GetFinal());
        }

        public ActionResult GetAllUsers(int id)
        {
            SServer.PrepareCacheUI(Request);

            // id is a partner id, and the matching users are serialized as a JSON array.
            List<User> users = UserUtility.GetAllUsersByPartnerID(id);

            var serialized = Newtonsoft.Json.JsonConvert.SerializeObject(users);
            return Content(serialized);
        }

    }
}
