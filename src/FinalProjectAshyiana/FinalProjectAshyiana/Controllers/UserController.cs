/*
 * Handles user sign-up, login and a username-availability check, all through the injected IUser; a
 * successful login puts the user's name in Session["name"].
 */
using FinalProjectAshyiana.Models;
using System;
using System.Web;
using System.Web.Mvc;
namespace FinalProjectAshyiana.Controllers
{
    public class UserController : Controller
    {
        IUser ob;
        public UserController(IUser ob)
        {
            this.ob = ob;
        }
        public ActionResult Sign()
        {
            return View();
        }
        [HttpPost]
        public ActionResult SignUp(User u)
        {
            // No result is checked here; once the insert returns, the user is redirected to LogIn.
            ob.SignUp(u);
            return RedirectToAction("LogIn");
        }

        public ActionResult LogIn()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Verify(User u)
        {
            bool status = false;
              status=ob.Verify(u);
            if (status == true)
            {
                Session["name"] = u.Name;
                return RedirectToAction("../Home/Index");
            }
            else
            {
                return RedirectToAction("LogIn");
            }
        }

        public JsonResult CheckUserName() 
        {
            bool status = false;
            string name = Request["Name"];
             // Returns JSON true when a user with the name given in the "Name" request value
             // already exists.
             status=ob.VerfiyExisting(name);
            return Json(status, JsonRequestBehavior.AllowGet);
        }

    }
}
