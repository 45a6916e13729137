/*
 * Declares an MVC controller that defines no actions of its own.
 */
using System.Web;
using System.Web.Mvc;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using VBM.Base.Business.MaintainMedia;

namespace CoreWeb.Controllers
{
    public class JsonController : Controller
    {

    }
}
