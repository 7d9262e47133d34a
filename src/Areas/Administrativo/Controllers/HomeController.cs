/*
 * Serves the Administrativo area's landing page, returning its default view to authenticated users
 * only, as the controller-level Authorize attribute requires.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Net.Mime;
using TransportadoraWeb.Models;

namespace TransportadoraWeb.Areas.Administrativo.Controllers
{
    [Area("Administrativo")]
    [Authorize]

    public class HomeController : Controller
    {
        public IActionResult Index()
        {
            // With no view name given, MVC looks up the view named after the action, Index, among
            // the Administrativo area's views.
            return View();
        }
    }
}
