namespace menu_digital_sql.Models
{
    using System.Collections.Generic;
    
    public partial class platos
    {


        /// <summary>
        /// producto_categoria and producto_multiple are used as shown; their shape is defined
        /// elsewhere.
        /// </summary>
        public List<producto_categoria> simple { get; set; }
        public List<producto_multiple> multiple { get; set; }
    }
}
