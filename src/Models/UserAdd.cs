/*
 * Handles user and song lookups, each method opening and disposing its own DatabaseEntities
 * context. Add inserts a user and returns true once the save succeeds; a failed save throws
 * instead. check reports whether any user already has the given name, and FindSong returns the
 * first song whose Name equals the given one, or null.
 */
using System;
using System.Linq;
using System.Web;

namespace musicx.Models
{
    public interface IUserAdd
    {
        Boolean Add(user u);
        Boolean check(string name);
        song FindSong(string name);
    }
    public class UserAdd:IUserAdd
    {
        public Boolean Add(user u)
        {
            using (var db = new DatabaseEntities())
            {
                db.users.Add(u);
                db.SaveChanges();
                return true;
            }
        }
        public Boolean check(string name)
        {
            using (var db = new DatabaseEntities())
            {

                return db.users.Any(u => u.User_Name == name);
            }
        }
        public song FindSong(string name)
        {
            using (var db = new DatabaseEntities())
            {

                return db.songs.FirstOrDefault(s => s.Name == name);
            }
        }
    }
}
