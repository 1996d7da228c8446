namespace menu_digital_sql.Models
{
    using System.Collections.Generic;
    
    public partial class platos
    {


        /// <summary>
        /// The dishes for a page: simple holds dishes with their category, multiple one row
        /// per option of a dish with options.
        /// </summary>
        public List<producto_categoria> simple { get; set; }
        public List<producto_multiple> multiple { get; set; }
    }
}
