/*
 * Two plain string holders: MultiInfo carries obs_garantie and obs_politica_retur,
 * MultiInfoSpecific custom_obs and ondemand_obs.
 */
using System.Web;

namespace CoreWeb.Models
{
    public class MultiInfo
    {
        public string obs_garantie { get; set; }
        public string obs_politica_retur { get; set; }
    }

    public class MultiInfoSpecific
    {
        public string custom_obs { get; set; }
        public string ondemand_obs { get; set; }
    }
}
