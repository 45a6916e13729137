/*
 * Serves document data to a UI as JSON text. Every action first calls SServer.PrepareCacheUI on
 * the request. The actions that use GenericDocumentUtility create a new one per call, so no state
 * is shared between requests. Read actions serialize repository entities with Json.NET and return
 * the text through Content. The form-driven actions collect their outcome, including any caught
 * exception, in an SResponse, and the text from its GetFinal becomes the response.
 */
using System;
using System.Web.Mvc;
using System.Collections.Generic;
using VBM.Base.Business.MaintainGestiune.MaintainGenericDocument;

namespace CoreWeb.Controllers
{
    public class DocumentController : Controller
    {

        /// <summary>
        /// Returns the documents of type tip, filtered by a status taken from status_style, which
        /// can hold either a numeric status or the keyword "bdcuri".
        /// </summary>
        public ActionResult Documente(int tip, string status_style)
        {
            SServer.PrepareCacheUI(Request);
            List<VBM.Repository.VBMCompany.GestiuneDocument> list = new List<VBM.Repository.VBMCompany.GestiuneDocument>();

            // A numeric status_style such as "5" gives status 5 and a one-element filter [5]. Any
            // text whose conversion yields 0 falls through to the keyword check below.
            int status = CoreWeb.MaintainWeb.HelperData.ConvertInt(status_style);

            VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility docUtil = new VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();

            if (status != 0)
            {
                List<int> statuses = new List<int>() { status };
                list = docUtil.GetAllDocumentsByTypeAndStatus(tip, statuses);
            }
            else if (status_style == "bdcuri")
            {
                // Reached only when status_style converted to 0 and is exactly "bdcuri" (a
                // case-sensitive comparison). The filter then holds StatusBDC, 3, 4 and StatusEmis
                // together.
                List<int> statuses = new List<int>() { GenericDocumentUtility.StatusBDC, 3, 4, GenericDocumentUtility.StatusEmis };
                list = docUtil.GetAllDocumentsByTypeAndStatus(tip, statuses);
            }
            else
            {
                // Any other value, including a null or empty status_style, passes null instead of
                // a status list to the utility.
                list = docUtil.GetAllDocumentsByTypeAndStatus(tip, null);
            }

            // Json.NET writes the entity list as a JSON array, and the text is returned through
            // Content rather than through a JsonResult.
            var serialized = Newtonsoft.Json.JsonConvert.SerializeObject(list);
            return Content(serialized);
        }

        

        // get document by id with all details
        public ActionResult Detalii(int id)
        {
            SServer.PrepareCacheUI(Request);
            VBM.Repository.VBMCompany.GestiuneDocument doc = new VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility().GetDocumentByID(id);

            // If GetDocumentByID yields null, Json.NET serializes it as the text null.
            string lista = Newtonsoft.Json.JsonConvert.SerializeObject(doc);
            return Content(lista);
        }

        public ActionResult ListaDeDetalii(int partner_id, int status)
        {
            SServer.PrepareCacheUI(Request);
            List<VBM.Repository.VBMCompany.GestiuneDocumentDetaliu> doc = new List<VBM.Repository.VBMCompany.GestiuneDocumentDetaliu>();
            string lista = Newtonsoft.Json.JsonConvert.SerializeObject(doc);
            return Content(lista);
        }


        public ActionResult AddToDocument()
        {
            SServer.PrepareCacheUI(Request);
            SResponse r = new SResponse();

            try
            {
                int cantitate = CoreWeb.MaintainWeb.HelperData.ConvertInt(Request.Form["cantitate"]);
                int article_id = CoreWeb.MaintainWeb.HelperData.ConvertInt(Request.Form["article_id"]);

                VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility docUtil = new VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();
            }
            catch (Exception ex)
            {
                r.AddException(ex);
            }


            return Content(r.GetFinal());
        }


        public ActionResult FinishDocument(int document_id)
        {
            SServer.PrepareCacheUI(Request);
            SResponse r = new SResponse();

            try
            {
                VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility docUtil = new VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();
            }
            catch (Exception ex)
            {
                r.AddException(ex);
            }

            return Content(r.GetFinal());
        }


        public ActionResult SendDocumentsToCustomers(int document_id)
        {
            SServer.PrepareCacheUI(Request);
            SResponse r = new SResponse();

            try
            {
                VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility docUtil = new VBM.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();
            }                   
            catch (Exception ex)
            {
                r.AddException(ex);
            }

            return Content(r.GetFinal());
        }

    }
}
