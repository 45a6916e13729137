namespace VBM.Repository
{
    /// <summary>
    /// What SServer.PrepareCacheUI sets for each request: services, base database, company, language and current user.
    /// </summary>
    public class CacheUI
    {
        public static readonly CacheUI Instance = new CacheUI();

        public string VBMBaseServiceUri { get; set; }
        public string VBMBaseName { get; set; }
        public string ARTSISServiceUri { get; set; }
        public VBMBase.Companie CurrentCompany { get; set; }
        public VBMBase.Language CurrentLanguage { get; set; }
        public VBMBase.User CurrentUser { get; set; }
    }
}
