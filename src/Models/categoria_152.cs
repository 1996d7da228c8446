/*
 * A category row with an id, a title and its products; the constructor starts the product set
 * empty, so it is never null.
 */
namespace menu_digital_sql.Models
{
    using System.Collections.Generic;
    
    public partial class categoria_152
    {
        public categoria_152()
        {
            this.producto_152 = new HashSet<producto_152>();
        }
    
        public int id_categoria { get; set; }
        public string titulo_cat { get; set; }
    
        public virtual ICollection<producto_152> producto_152 { get; set; }
    }
}
