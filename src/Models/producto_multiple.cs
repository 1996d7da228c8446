namespace menu_digital_sql.Models
{
    public partial class producto_multiple
    {
        public int id_producto { get; set; }
        public int id_sub_producto { get; set; }
        public int id_sub_producto_producto { get; set; }
        public string titulo { get; set; }
        public string precio_sub { get; set; }
        public string descripcion { get; set; }
        public string titulo_cat { get; set; }
        public int estado { get; set; }
        public int estado_sub { get; set; }
        public string titulo_sub { get; set; }
    }
}
