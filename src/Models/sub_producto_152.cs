/*
 * A sub-product row, an option of a product, with its own title, text price and nullable status,
 * plus a nullable key and a link to its parent product.
 */
namespace menu_digital_sql.Models
{
    using System;
    
    public partial class sub_producto_152
    {
        public int id_sub_producto { get; set; }
        public string titulo_sub { get; set; }
        public string precio_sub { get; set; }
        public Nullable<int> estado_sub { get; set; }
        public Nullable<int> id_sub_producto_producto { get; set; }
    
        public virtual producto_152 producto_152 { get; set; }
    }
}
