/*
 * Configures the shared repository cache for each request from appSettings and resolves the
 * current user from the uid query value. PrepareCacheUI writes service addresses, a company built
 * from the configured id and name, and a fixed language into CacheUI.Instance, so controllers call
 * it before any business operation.
 */
using System;
using System.Web;
using System.Configuration;
using VBM.Repository;
using VBM.Base.Business.MaintainUser;

namespace CoreWeb 
{
    public static class SServer 
    {
        /// <summary>
        /// Appends Media\ directly, so CoreWebLocation must end with a path separator.
        /// </summary>
        public static string MediaRoot = ConfigurationManager.AppSettings["CoreWebLocation"] + @"Media\";
        public static string Media = ConfigurationManager.AppSettings["CoreWebUrl"] + @"media/";

        /// <summary>
        /// Prepare Cache 
        /// </summary>
        /// <param name="request"></param>
        public static void PrepareCacheUI(HttpRequestBase request)
        {
            VBM.Repository.CacheUI.Instance.VBMBaseServiceUri = ConfigurationManager.AppSettings["SkylineServer"];
            VBM.Repository.CacheUI.Instance.VBMBaseName = ConfigurationManager.AppSettings["VBMBaseName"];

            // Db_Name is derived from the company name, e.g. Demo gives VBM_Company_Demo;
            // Convert.ToInt32 turns a missing VBMCompanyID into 0 and throws on non-numeric text,
            // outside the try below.
            VBM.Repository.CacheUI.Instance.CurrentCompany = new VBM.Repository.VBMBase.Companie()
            {
                ID_Company = Convert.ToInt32(ConfigurationManager.AppSettings["VBMCompanyID"]),
                Name = ConfigurationManager.AppSettings["VBMCompanyName"],
                Db_Name = "VBM_Company_" + ConfigurationManager.AppSettings["VBMCompanyName"],
                ShortName = "",
                Description = ""
            };
            
            VBM.Repository.CacheUI.Instance.CurrentLanguage = new VBM.Repository.VBMBase.Language()
            {
                ID_Language = 9,
                Name = "Romana",
                ShortName = "ro",
                Description = "Romana"
            };

            String uriCommon = ConfigurationManager.AppSettings["SkylineServer"] + "/ArtsisServer/Artsis.svc";
            VBM.Repository.CacheUI.Instance.ARTSISServiceUri = uriCommon;

            try
            {
                // A missing uid gives 0; any failure in the lookup is swallowed, and CurrentUser
                // then keeps the value it held before this call.
                int uid = CoreWeb.MaintainWeb.HelperData.ConvertInt(request.QueryString["uid"]);

                VBM.Repository.CacheUI.Instance.CurrentUser = UserUtility.GetUserbyUserId(uid);
			}
			catch (Exception)
			{}            
        }
    }
}
