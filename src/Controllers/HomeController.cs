/*
 * Serves the public pages. Home lists every song, and SearchResult looks up a song by name through
 * IUserAdd and returns its fields as JSON. uploadSong saves a posted file under /songs and stores
 * the song through IUploadSong. Verify repeats AccountController's sign-in check and sets the same
 * session flag that AdminController reads.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using musicx.Models;

namespace musicx.Controllers
{
    public class HomeController : Controller
    {
        IUserAdd add;
        private IUploadSong songupload;
        DatabaseEntities db = new DatabaseEntities();
        public HomeController(IUserAdd add, IUploadSong songupload)
        {
            this.add = add;
            this.songupload = songupload;
        }
        public JsonResult Verify(string uname, string pass)
        {
            // The last user whose name and password both match decides the result: 1 for Id 1,
            // which also sets the admin flag, 2 for anyone else, and 0 when none matches.
            var users = db.users.ToList();
            int i = 0;
            foreach (var u in users)
            {
                if (u.User_Name == uname && u.Password == pass)
                {
                    if (u.Id == 1)
                    {
                        i = 1;
                    }
                    else
                    {
                        i = 2;
                    }
                }
            }
            Session["admin"] = i == 1;
            return Json(i, JsonRequestBehavior.AllowGet);
        }
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult Home()
        {
            var songList = db.songs.ToList();
            return View(songList);

        }
        public ActionResult About()
        {
            return View();

        }
        public ActionResult Search()
        {
            return View();

        }
        public JsonResult SearchResult(string name)
        {
            var song = add.FindSong(name);
            // With no match the JSON body is null; otherwise an anonymous object carries the
            // fields under the keys Name, Category, Artist and PAth.
            return Json(song == null ? null : new { Name = song.Name, Category = song.category, Artist = song.artist, PAth = song.filePath }, "JSON", JsonRequestBehavior.AllowGet);

        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";

            return View();
        }
        public ActionResult upload()
        {

            return View();
        }
        [HttpPost()]
        public ActionResult uploadSong()

        {
            song s = new song();
            s.Name = Request["title"];
            s.category = Request["category"];
            s.artist = Request["artist"];

            HttpPostedFileBase file = Request.Files[0];
            // As in AdminController, the directory is dropped and the extension becomes .mp3, so
            // "song.ogg" is stored as /songs/song.mp3.
            string FileName = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(file.FileName), ".mp3");
            string ServerPath = Server.MapPath("/songs/" + FileName);

            file.SaveAs(ServerPath);
            s.filePath = "/songs/" + FileName;
            songupload.Upload(s);
            return RedirectToAction("Home");
        }
    }
}
