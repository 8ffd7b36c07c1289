/*
 * Entity Framework context over the connection string named WebDataEntities3, exposing four entity
 * sets, with database initialization and proxy creation both turned off.
 */
namespace FinalProjectAshyiana.Models
{
    using System.Data.Entity;
    
    public partial class WebDataEntities3 : DbContext
    {
        static WebDataEntities3()
        {
            // A null initializer means EF never creates or alters this database, so the tables
            // must already exist.
            Database.SetInitializer<WebDataEntities3>(null);
        }
    
        public WebDataEntities3()
            : base("name=WebDataEntities3")
        {
            this.Configuration.ProxyCreationEnabled = false;
        }
    
        public virtual DbSet<Admin> Admins { get; set; }
        public virtual DbSet<House> Houses { get; set; }
        public virtual DbSet<Location> Locations { get; set; }
        public virtual DbSet<User> Users { get; set; }
    }
}
