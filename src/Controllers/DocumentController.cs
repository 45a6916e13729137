using System;
using System.Web.Mvc;
using EVLAVIK.Base.Business.MaintainDocument;
using System.Collections.Generic;

namespace CoreWeb.Controllers
{
    public class DocumentController : Controller
    {

        public ActionResult Documente(int tip, string status_style)
        {
            SServer.PrepareCacheUI(Request);
            List<EVLAVIK.Repository.EVLAVIKCompany.GestiuneDocument> list = new List<EVLAVIK.Repository.EVLAVIKCompany.GestiuneDocument>();

            int status = CoreWeb.MaintainWeb.HelperData.ConvertInt(status_style);

            EVLAVIK.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility docUtil = new EVLAVIK.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();

            if (status != 0)
            {
                List<int> statuses = new List<int>() { status };
                list = docUtil.GetAllDocumentsByTypeAndStatus(tip, statuses);
            }
            else if (status_style == "bdcuri")
            {
                List<int> statuses = new List<int>() { 2, 3, 4, 5 };
                list = docUtil.GetAllDocumentsByTypeAndStatus(tip, statuses);
            }
            else
            {
                list = docUtil.GetAllDocumentsByTypeAndStatus(tip, null);
            }

            var serialized = Newtonsoft.Json.JsonConvert.SerializeObject(list);
            return Content(serialized);
        }

        

        // get document by id with all details
        public ActionResult Detalii(int id)
        {
            SServer.PrepareCacheUI(Request);
            EVLAVIK.Repository.EVLAVIKCompany.GestiuneDocument doc = new EVLAVIK.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility().GetDocumentByID(id);

            string lista = Newtonsoft.Json.JsonConvert.SerializeObject(doc);
            return Content(lista);
        }

        public ActionResult ListaDeDetalii(int partner_id, int status)
        {
            SServer.PrepareCacheUI(Request);
            List<EVLAVIK.Repository.EVLAVIKCompany.GestiuneDocumentDetaliu> doc = new List<EVLAVIK.Repository.EVLAVIKCompany.GestiuneDocumentDetaliu>();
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

                EVLAVIK.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility docUtil = new EVLAVIK.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();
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
                EVLAVIK.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility docUtil = new EVLAVIK.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();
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
                EVLAVIK.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility docUtil = new EVLAVIK.Base.Business.MaintainGestiune.MaintainGenericDocument.GenericDocumentUtility();
            }                   
            catch (Exception ex)
            {
                r.AddException(ex);
            }

            return Content(r.GetFinal());
        }

    }
}
