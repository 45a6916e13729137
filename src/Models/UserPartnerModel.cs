/*
 * Carries a User, a Partner, a user_type string and a list of PunctLucru records together as one
 * object, with no logic of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using System.Collections.Generic;

namespace CoreWeb.Models
{
    public class UserPartnerModel
    {
        public VBM.Repository.VBMBase.User user { get; set; }
        public VBM.Repository.VBMCompany.Partner partner { get; set; }
        /// <summary>
        /// Plain string that this class never checks against any set of allowed values.
        /// </summary>
        public string user_type { get; set; }
        public List<VBM.Repository.VBMCompany.PunctLucru> punctelucru { get; set; }
    }
}
