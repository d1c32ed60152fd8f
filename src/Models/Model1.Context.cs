/*
 * Entity Framework context over the connection named DatabaseEntities, exposing the song and user
 * tables. OnModelCreating throws, so the context works only with model metadata supplied through
 * the connection string, not as Code First.
 */
namespace musicx.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class DatabaseEntities : DbContext
    {
        public DatabaseEntities()
            : base("name=DatabaseEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<song> songs { get; set; }
        public virtual DbSet<user> users { get; set; }
    }
}
