/*
 * Serves the home page by rendering the default Index view.
 */
using System;
using Microsoft.AspNetCore.Mvc;

namespace AJAXCore.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult Index()
        {
            return View();
        }
    }
}
