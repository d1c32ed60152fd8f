/*
 * Handles sign-up and sign-in over JSON. Check and signupsubmit go through the injected IUserAdd,
 * while Verify reads users from the controller's own DatabaseEntities context and records in
 * session whether the caller signed in as the admin, the flag AdminController checks.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using musicx.Models;
namespace musicx.Controllers
{
    public class AccountController : Controller
    {
        private IUserAdd add;
        DatabaseEntities db = new DatabaseEntities();
        public AccountController(IUserAdd add)
        {
            this.add = add;
        }
        // GET: Account
        public ActionResult signup()
        {
            return View();
        }

        public JsonResult Check()
        {
            bool result = add.check(Request["name"]);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public ActionResult signupsubmit(user u)
        {
            add.Add(u);
            return RedirectToAction("Home", "Home");
        }
        [HttpPost()]
        public JsonResult Verify(string uname, string pass)
        {
            // All user rows are loaded and scanned in memory, and the last matching row decides i:
            // 0 for no match, 1 for the user with Id 1, 2 for any other user.
            var users = db.users.ToList();
            int i=0;
            foreach (var u in users)
            {
                if (u.User_Name == uname && u.Password == pass)
                {
                    if (u.Id == 1)
                    {
                        i=1;
                    }
                    else {
                        i=2;
                    }
                }
            }
            Session["admin"] = i == 1;
            return Json(i, JsonRequestBehavior.AllowGet);
        }
    }
}
