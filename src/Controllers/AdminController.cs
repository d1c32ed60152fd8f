/*
 * Admin-only song management: every action passes through OnAuthorization, which rejects the
 * request unless the session flag set by Verify is true. Songs are listed and edited through this
 * controller's own DatabaseEntities context. New uploads and deletions go through the injected
 * IUploadSong, which holds a separate context. Uploaded files are written under /songs, and that
 * web path is stored on the song.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using musicx.Models;


namespace musicx.Controllers
{
    public class AdminController : Controller
    {
        private IUploadSong songupload;
        DatabaseEntities db = new DatabaseEntities();
        public AdminController(IUploadSong songupload)
        {
            this.songupload = songupload;
        }
        protected override void OnAuthorization(AuthorizationContext filterContext)
        {
            // A missing flag is null and fails the is-true test, so a session that never ran
            // Verify gets HTTP 401.
            if (!(Session["admin"] is true))
                filterContext.Result = new HttpUnauthorizedResult();
        }
        public ActionResult Index()
        {

            return View();

        }
        public ActionResult Admin()
        {
            var songList = db.songs.ToList();
            return View(songList);

        }
        public ActionResult search(string search)
        {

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
            // Only the file name part of the client path is kept and its extension is set to .mp3,
            // so "track.wav" is saved as /songs/track.mp3.
            string FileName = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(file.FileName), ".mp3");
            string ServerPath = Server.MapPath("/songs/" + FileName);

            file.SaveAs(ServerPath);
            s.filePath = "/songs/" + FileName;
            songupload.Upload(s);
            return RedirectToAction("Admin");
        }
        public ActionResult About()
        {
            ViewBag.Message = "Your application description page.";

            return View();
        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";

            return View();
        }
        [HttpPost()]
        public ActionResult UpdateSubmit(int id, string title, string category, string artist)
        {
            var song = db.songs.Find(id);
            // Values are read from the form collection; the song returned by Find is tracked, so
            // changing it in place is enough for SaveChanges below.
            song.Name = Request["title"];
            song.category = Request["category"];
            song.artist = Request["artist"];
            HttpPostedFileBase file = Request.Files[0];
            if (file == null || file.ContentLength == 0)
            {
                // With no new file, Find returns the same tracked entity, so the stored path stays
                // as it was.
                song.filePath = db.songs.Find(id).filePath;

            }


            else
            {
                string FileName = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(file.FileName), ".mp3");
                string ServerPath = Server.MapPath("/songs/" + FileName);

                file.SaveAs(ServerPath);
                song.filePath = "/songs/" + FileName;
            }

            db.SaveChanges();
            return RedirectToAction("Admin");
        }
        public ActionResult Update(int id)
        {
            var song =db.songs.Find(id);
            return View(song);

        }
        public ActionResult Delete(int id)
        {
            songupload.delete(id);
            return RedirectToAction("Admin");
        }
    }
}
