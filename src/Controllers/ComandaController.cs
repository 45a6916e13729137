/*
 * Handles order actions from the web UI with one fixed pattern. Each action first calls
 * SServer.PrepareCacheUI so the cache holds service addresses, company, language and the current
 * user. It then creates a GenericDocumentUtility and calls a single document operation on it. The
 * boolean that operation returns becomes a success or error message on an SResponse, and any
 * exception is folded into the same object through AddException. Every action returns that
 * response serialized as JSON through Content, so failures reach the client as error=true in the
 * body rather than as an HTTP error.
 */
using System;
using System.Web;
using System.Web.Mvc;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using VBM.Base.Business.MaintainMedia;
using VBM.Base.Business.MaintainUser;
using VBM.Base.Business.MaintainPartner;
using VBM.Base.Business.MaintainGestiune.MaintainGenericDocument;

using CoreWeb.MaintainWeb;

using VBM.Repository;
using VBM.Repository.VBMBase;
using VBM.Repository.VBMCompany;

namespace CoreWeb.Controllers
{
    public class ComandaController : Controller
    {
        public ActionResult AdminComandaNoua()
        {
            // Must run before any business call in this class, since it fills the cache those
            // calls and CurrentUser depend on.
            SServer.PrepareCacheUI(Request);

            SResponse sr = new SResponse();

            VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility cBLL = new VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();
            try
            {
            }
            catch (Exception ex)
            {
                sr.AddException(ex);
            }

            return Content(sr.GetFinal());
        }
        /// <summary>
        /// Adaugare articole
        /// </summary>
        /// <returns></returns>
        public ActionResult AddToComanda()
        {
            SServer.PrepareCacheUI(Request);

            SResponse sr = new SResponse();
            // ConvertInt turns a missing, blank or non-numeric form field into 0, so a malformed
            // post reaches the business layer with id or quantity 0 instead of failing here.
            int specific_id = HelperData.ConvertInt(Request.Form["specific_id"]);
            int cantitate = HelperData.ConvertInt(Request.Form["cantitate"]);

            try
            {
               VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility cBLL = new VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();
                // CurrentUser comes from the uid query value read by PrepareCacheUI; if the
                // property is null, the resulting exception is caught below and returned as the
                // JSON error message.
                bool  added= cBLL.AddDetaliuInBDC(CacheUI.Instance.CurrentUser.ID_User, specific_id,cantitate);
                // A false result sets error to true through AddErrorMessage, while a true result
                // leaves error false and only sets the message.
                if (added ==true)
                    sr.AddSuccessMessage("Articol adaugat la comanda");
                else
                    sr.AddErrorMessage("BLL nu a putut adauga acest detaliu de comanda");
               
            }
            catch (Exception ex)
            {
                sr.AddException(ex);
            }

            return Content(sr.GetFinal());
        }
        /// <summary>
        /// Transfromare comenzi deschise in comenzi bloc 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult ComandaToBDC(int id)
        {      
            SServer.PrepareCacheUI(Request);

            SResponse sr = new SResponse();
           
            try
            {
                VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility cBLL = new VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();
                // The route id goes to TrecereComenziDeschiseInBDC unchanged, and the bool it
                // returns picks the message below.
                bool added = cBLL.TrecereComenziDeschiseInBDC(id);
                if (added == true)
                    sr.AddSuccessMessage("Articol adaugat la comanda");
                else
                    sr.AddErrorMessage("BLL nu a putut adauga acest detaliu de comanda");

            }
            catch (Exception ex)
            {
                sr.AddException(ex);
            }

            return Content(sr.GetFinal());
        }
        /// <summary>
        /// Trecere in statusul confirmat/emis
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult EmitereBDC(int id)
        {      
            SServer.PrepareCacheUI(Request);

            SResponse sr = new SResponse();
           
            try
            {
                // The id's document status is set to GenericDocumentUtility.StatusEmis; a false
                // return from EditStatusDocument becomes an error response.
                VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility cBLL = new VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();
                // status : confirmat-emis
                bool edited=cBLL.EditStatusDocument(id,GenericDocumentUtility.StatusEmis);
                if (edited == true)
                    sr.AddSuccessMessage("Articol adaugat la comanda");
                else
                    sr.AddErrorMessage("BLL nu a putut adauga acest detaliu de comanda");

            }
            catch (Exception ex)
            {
                sr.AddException(ex);
            }

            return Content(sr.GetFinal());
        }
        /// <summary>
        /// Emitere BDCC
        /// </summary>
        /// <returns></returns>
        public ActionResult BDCtoBDCC()
        {      
            SServer.PrepareCacheUI(Request);

            SResponse sr = new SResponse();
           
            try
            {
                VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility cBLL = new VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();
                // Takes no input from the request, so which documents move is decided entirely
                // inside TrecereComenziEmiseInBDCC.
                bool edited = cBLL.TrecereComenziEmiseInBDCC();
                if (edited == true)
                    sr.AddSuccessMessage("Articol adaugat la comanda");
                else
                    sr.AddErrorMessage("BLL nu a putut adauga acest detaliu de comanda");

            }
            catch (Exception ex)
            {
                sr.AddException(ex);
            }

            return Content(sr.GetFinal());
        }
    }
}
