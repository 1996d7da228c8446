/*
 * A product row with a title, a description, a price kept as text, a nullable status and a
 * nullable category key, plus links to its category and its sub-products.
 */
namespace menu_digital_sql.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class producto_152
    {
        public producto_152()
        {
            // Starts the sub-product set empty, so options can be added before any load.
            this.sub_producto_152 = new HashSet<sub_producto_152>();
        }
    
        public int id_producto { get; set; }
        public string titulo { get; set; }
        public string descripcion { get; set; }
        public string precio { get; set; }
        public Nullable<int> estado { get; set; }
        /// <summary>
        /// Nullable, so a product can exist without a category key.
        /// </summary>
        public Nullable<int> id_producto_categoria { get; set; }
    
        public virtual categoria_152 categoria_152 { get; set; }
        public virtual ICollection<sub_producto_152> sub_producto_152 { get; set; }
    }
}
