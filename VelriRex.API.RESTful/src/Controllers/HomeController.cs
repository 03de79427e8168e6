/*
 * Serves the MVC home page, setting its title before rendering the default view.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace VelriRex.API.RESTful.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Title = "Home Page";

            return View();
        }
    }
}
