/*
 * Bundles a GestiuneGenericArticle with three Poza values: poza, fisa_tehnica and instructiuni.
 */
using System.Web;
using VBM.Repository.VBMCompany;

namespace CoreWeb.Models
{
    public class GenericModel
    {
        public GestiuneGenericArticle generic { get; set; }
        public Poza poza { get; set; }
        public Poza fisa_tehnica { get; set; }
        public Poza instructiuni { get; set; }
    }
}
