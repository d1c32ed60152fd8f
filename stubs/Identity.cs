// Stand-in for Microsoft.AspNet.Identity and its EntityFramework part: the user and context classes that Models/IdentityModels.cs derives from.
using System.Data.Entity;

namespace Microsoft.AspNet.Identity
{
    public interface IUser { }
}

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityUser : IUser { }

    public class IdentityDbContext<TUser> : DbContext where TUser : IdentityUser
    {
        public IdentityDbContext(string nameOrConnectionString) : base(nameOrConnectionString) { }
    }
}
