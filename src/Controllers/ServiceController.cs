/*
 * Answers small requests from repository data. It lists countries, lists a country's states,
 * checks whether a member name exists and returns how many days a month has. Where there is
 * nothing to show, it returns an empty text body instead of a view.
 */
using System;
using System.Linq;
using System.Threading;
using AJAXCore.Models;
using AJAXCore.Repositories;
using Microsoft.AspNetCore.Mvc;

namespace AJAXCore.Controllers
{
    public class ServiceController : Controller
    {
        private IRepository _repository;
        public ServiceController(IRepository repository) => _repository = repository;
        public IActionResult Index() => View();

        public IActionResult Countries()
        {
            // An empty table yields an empty body, not an empty view.
            if (_repository.Count<Country>() == 0)
                return Content("");
            return View(_repository.Countries);
        }

        public IActionResult States(string countryName,
                                    string useLocalName = "no")
        {
            if (_repository.Count<State>() == 0)
                return Content("");
            var country = _repository.Countries.FirstOrDefault(c => c.Name == countryName);
            if (country == null)
                return Content("");
            // States match on the country's two-letter code. With useLocalName "yes", each state
            // shows its LocalName, or its Name when LocalName is null.
            var stateList = _repository.States.Where(s => s.Country == country.Code)
                                      .Select(s => useLocalName == "yes"
                                              ? s.LocalName ?? s.Name : s.Name);
            if (stateList.Count() == 0)
                return Content("");
            return View(stateList);
        }

        public string CheckUser(string userName)
        {
            // Blocks the request thread for five seconds before the exact-match name lookup.
            Thread.Sleep(5000);
            var member = _repository.Members.FirstOrDefault(m => m.Name == userName);
            return member == null ? "" : member.Name;
        }

        static bool isLeapYear(int year)
        {
            // For example, 1900 divides by 100 but not by 400, so it is not a leap year; 2000
            // divides by 400, so it is.
            if (year % 4 != 0) return false;
            if (year %100 != 0) return true;
            if (year % 400 != 0) return false;
            return true;
        }
        /// <summary>
        /// Each value is that month's day count, which GetDays reads back with Convert.ToInt32.
        /// </summary>
        enum Month { JAN = 31, FEB =28, MAR = 31, APR = 30, MAY = 31, JUN = 30,
                     JUL = 31, AUG = 31, SEP = 30, OCT = 31, NOV = 30, DEC = 31};
        public IActionResult GetDays(int year, string sMonth)
        {
            // Parsing is case-sensitive, so "APR" gives 30 and "Feb" throws.
            Month month = Enum.Parse<Month>(sMonth);
            return View(month == Month.FEB ? isLeapYear(year) ? 29 : 28
                                           : Convert.ToInt32(month));
        }
    }
}
