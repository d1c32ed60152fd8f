/*
 * Plain settable properties for a user: integer Id, user name and password strings.
 */
namespace musicx.Models
{
    public partial class user
    {
        public int Id { get; set; }
        public string User_Name { get; set; }
        public string Password { get; set; }
    }
}
