/*
 * Serves the public house search. Search runs the location query through IHouses, stores the
 * results and the location in the session, then redirects to Houses, which renders the stored
 * list. Specifications and a JSON price filter also read through IHouses.
 */
using FinalProjectAshyiana.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
namespace FinalProjectAshyiana.Controllers
{
    public class HomeController : Controller
    {
        IHouses ob;
        public HomeController(IHouses houses) 
        {
            ob = houses;
        
        }
        public ActionResult Index()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Search(House h)
        {
            List<House> list = new List<House>();
            list=ob.Search(h);
            Session["List"] = list;
            Session["Loc"] = h.LocationName;
            return RedirectToAction("Houses");
        }

        public ActionResult Houses() 
        {
            // The list is null if Search has not run in this session, so the view then gets a null
            // model.
            List<House> list=(List<House>)Session["List"];
            string location = (string)Session["Loc"];
            return View(list);
       
        }

        public ActionResult Specifications(int id) 
        {
            House h = new House();
            h = ob.Specifications(id);
            return View(h);
        }

        public JsonResult GetHousesUptoPrice() 
        {
            
            // int.Parse throws when the "pric" value is missing or is not a whole number.
            int price=int.Parse(Request["pric"]);
            List<House> houses = ob.SearchAccordingToPrice(price);
            return Json(houses, JsonRequestBehavior.AllowGet);
        }
    }
}
