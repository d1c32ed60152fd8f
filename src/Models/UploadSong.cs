/*
 * Stores song rows through one context created with each UploadSong instance. Upload adds and
 * saves a song, and delete removes the song with the given id when one exists. Update only calls
 * SaveChanges, so it persists changes to entities already tracked by this same context.
 */
using System.Collections.Generic;
using System.Web;

namespace musicx.Models
{
    public interface IUploadSong
    {
        void Upload(song s);
        void Update(song s);
        void delete(int id);
    }
    public class UploadSong:IUploadSong
    {
        DatabaseEntities db = new DatabaseEntities();
        public void Upload(song s)
        {
            db.songs.Add(s);
            db.SaveChanges();
        }
        public void Update(song s)
        {
            db.SaveChanges();
        }
        public void delete(int id)
        {
            song s = db.songs.Find(id);
            if (s != null)
                db.songs.Remove(s);
            db.SaveChanges();
        }
    }
}
