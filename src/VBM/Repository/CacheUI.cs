using System.Web;

namespace VBM.Repository
{
    /// <summary>
    /// What SServer.PrepareCacheUI sets for each request: services, base database, company, language and current user;
    /// the current user is kept with the request, so that requests of different users at once don't mix.
    /// </summary>
    public class CacheUI
    {
        public static readonly CacheUI Instance = new CacheUI();

        public string VBMBaseServiceUri { get; set; }
        public string VBMBaseName { get; set; }
        public string ARTSISServiceUri { get; set; }
        public VBMBase.Companie CurrentCompany { get; set; }
        public VBMBase.Language CurrentLanguage { get; set; }
        public VBMBase.User CurrentUser
        {
            get { return (VBMBase.User)HttpContext.Current.Items["CurrentUser"]; }
            set { HttpContext.Current.Items["CurrentUser"] = value; }
        }
    }
}
