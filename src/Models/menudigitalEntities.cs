/*
 * An Entity Framework context that exposes category, product and sub-product sets and connects
 * through the connection string named menudigitalEntities in config.
 */
namespace menu_digital_sql.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class menudigitalEntities : DbContext
    {
        public menudigitalEntities()
            : base("name=menudigitalEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Code First from building the model by convention, so the model
            // must come from the mapping metadata in that connection string.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<categoria_152> categoria_152 { get; set; }
        public virtual DbSet<producto_152> producto_152 { get; set; }
        public virtual DbSet<sub_producto_152> sub_producto_152 { get; set; }
    }
}
