namespace menu_digital_sql.Models
{
    public partial class producto_categoria
    {
        public int id_producto { get; set; }
        public string titulo { get; set; }
        public string precio { get; set; }
        public string descripcion { get; set; }
        public string titulo_cat { get; set; }
        public int estado { get; set; }
        public int id_categoria { get; set; }
    }
}
