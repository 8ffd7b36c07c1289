/*
 * Handles the admin side: a login form, a credential check through the injected IAdmin that stores
 * the admin name in Session["admin"], and pages that send the user back to the login when that key
 * is missing. Adding a house does not go through IAdmin; it writes to WebDataEntities3 directly
 * and saves uploaded images under /Images.
 */
using FinalProjectAshyiana.Models;
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
namespace FinalProjectAshyiana.Controllers
{
    public class AdminController : Controller
    {
        IAdmin ob;
        public AdminController(IAdmin u)
        {
            ob = u;
        }
        public  ActionResult ALogin()
        
        { 
    
            return View();
        }
        [HttpPost]
        public ActionResult  Verify(Admin a)
        {
            bool status = false;
            status = ob.verify(a);
            if (status == true)
            {
                Session["admin"] = a.Name_;
                return RedirectToAction("Menu");
            }
            else
            {
                return RedirectToAction("ALogin");
            }
           
        }

        public ActionResult Menu() 
        {
            // Session["admin"] is set only by a successful Verify; when it is absent the user is
            // sent back to ALogin.
            if (Session["admin"] == null) return RedirectToAction("ALogin");
            return View();
        
        }
        public ActionResult InsertNewHouse() 
        {
            if (Session["admin"] == null) return RedirectToAction("ALogin");
             return View();
        }

        [HttpPost]
        public ActionResult INewHouse(House h)
        {
            if (Session["admin"] == null) return RedirectToAction("ALogin");
            
            HttpPostedFileBase file;
            WebDataEntities3 obj = new WebDataEntities3();
            // Only the five posted listing fields are copied; room counts, extra images and the
            // other fields stay null.
            House h1 = new House();
            h1.LocationName = h.LocationName;
            h1.Address = h.Address;
            h1.Price = h.Price;
            h1.OwnerContactNo = h.OwnerContactNo;
            h1.EmailAdress = h.EmailAdress;
            for (int i = 0; i < Request.Files.Count; i++)
            {
                file = Request.Files[i];
                // Each pass gives ImagePath a fresh GUID name, so when several files are posted
                // all of them are saved to disk but the record keeps only the last file's path.
                h1.ImagePath = "/Images/" + Guid.NewGuid() + Path.GetExtension(file.FileName);
                file.SaveAs(Server.MapPath(h1.ImagePath));
            }
            obj.Houses.Add(h1);
            obj.SaveChanges();
            
            return View("Menu");
        }

    }
}
