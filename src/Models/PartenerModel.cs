/*
 * Carries a Partner, a user_type string and a list of PartnerStatu values together as one model.
 */
using System.Collections.Generic;
using System.Web;

using VBM.Repository.VBMBase;
using VBM.Repository.VBMCompany;

namespace CoreWeb.Models
{
    public class PartenerModel
    {
        public Partner partener { get; set; }
        public string user_type { get; set; }
        public List<PartnerStatu> statusuri { get; set; }
    }
}
