using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using menu_digital_sql.Models;

namespace menu_digital_sql.Controllers
{
    /// <summary>
    /// Manages menu products of two kinds: single-price products, which keep their price in
    /// producto_152.precio, and multi-option products, whose prices sit in sub_producto_152 rows
    /// linked to the product by id_sub_producto_producto.
    /// </summary>
    public class HomeController : Controller
    {
        /// <summary>
        /// One Entity Framework context per controller instance; every action reads and writes
        /// through it, and Dispose at the end of the class releases it.
        /// </summary>
        private menudigitalEntities _context = new menudigitalEntities(); 
        public ActionResult Editar()
		{
    		// The product arrives through TempData, which Editar_simple sets before redirecting
    		// here; TempData lasts only into the next request, so opening or reloading this action
    		// directly finds null and sends the user to Admin.
    		var p = TempData["producto"] as producto_152;

    		if (p == null)
        		return RedirectToAction("Admin"); 

    		ViewData["producto"] = p;
    		return View();
		}

		/// <summary>
		/// The id filters on id_sub_producto, not on the product id, so the multiple list holds at
		/// most the one matching option, with its parent product's title and description; the
		/// simple list is every active product (estado 1) with its category name.
		/// </summary>
		public ActionResult EditarMultiple(int id)
        {
            // The inner join drops any product whose id_producto_categoria matches no
            // categoria_152 row.
            var queryproductoscat = (from p in _context.producto_152
                         join c in _context.categoria_152 on p.id_producto_categoria equals c.id_categoria
                         where p.estado == 1
                         select new producto_categoria
                         {
                             id_producto = p.id_producto,
                             titulo = p.titulo,
                             precio = p.precio,
                             descripcion = p.descripcion,
                             titulo_cat=c.titulo_cat
                         });

            var querymultiple = (from p in _context.producto_152
                         join s in _context.sub_producto_152 on p.id_producto equals s.id_sub_producto_producto
                         where s.id_sub_producto == id
                         select new producto_multiple
                         {
                             id_producto = p.id_producto,
                             id_sub_producto=s.id_sub_producto,
                             id_sub_producto_producto=(int)s.id_sub_producto_producto,
                             titulo = p.titulo,
                             precio_sub = s.precio_sub,
                             descripcion = p.descripcion,
                             estado = (int)p.estado,
                             estado_sub=(int)s.estado_sub,
                             titulo_sub=s.titulo_sub
                         });



            // platos bundles both lists for the view; each ToList sends its query to the database
            // here, before the view renders.
            var obj = new platos();
            obj.simple = queryproductoscat.ToList();
            obj.multiple = querymultiple.ToList();
            return View(obj);
        }

        [HttpGet]
		public ActionResult Editar_simple(int id)
        {
        	// RedirectToAction turns the second argument into route values, so the product's
        	// simple properties also travel in the redirect URL, alongside the TempData copy that
        	// Editar reads.
        	producto_152 p = _context.producto_152.FirstOrDefault(x => x.id_producto==id);
        	TempData["producto"]=p;
            return RedirectToAction("Editar", p);
        }

        public ActionResult Admin()
        {
            // A product with a non-empty precio counts as simple. The list is not filtered by
            // estado, so inactive products appear too, and estado is passed along for the view to
            // use.
            var queryproductoscat = (from p in _context.producto_152
                         join c in _context.categoria_152 on p.id_producto_categoria equals c.id_categoria
                         where p.precio != "" && p.precio != null
                         select new producto_categoria
                         {
                             estado = (int)p.estado,
                             id_producto = p.id_producto,
                             titulo = p.titulo,
                             precio = p.precio,
                             descripcion = p.descripcion,
                             titulo_cat=c.titulo_cat,
                         });

            // The three-way join gives one row per sub-product: a product with three options
            // yields three producto_multiple rows that repeat its titulo, descripcion and
            // titulo_cat.
            var querymultiple = (from p in _context.producto_152
                         join c in _context.categoria_152 on p.id_producto_categoria equals c.id_categoria
                         join s in _context.sub_producto_152 on p.id_producto equals s.id_sub_producto_producto
                         select new producto_multiple
                         {
                             id_producto = p.id_producto,
                             id_sub_producto=s.id_sub_producto,
                             id_sub_producto_producto=(int)s.id_sub_producto_producto,
                             titulo = p.titulo,
                             precio_sub = s.precio_sub,
                             descripcion = p.descripcion,
                             titulo_cat=c.titulo_cat,
                             estado = (int)p.estado,
                             estado_sub=(int)s.estado_sub,
                             titulo_sub=s.titulo_sub
                         });

            var obj = new platos();
            obj.simple = queryproductoscat.ToList();
            obj.multiple = querymultiple.ToList();
            return View(obj);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
		public ActionResult Eliminar_simple(int id, int estado)
        {
        	producto_152 p = _context.producto_152.FirstOrDefault(x => x.id_producto==id);
        	// FirstOrDefault gives null for an unknown id, so the id must belong to an existing
        	// product.
        	p.estado = estado;
        	_context.SaveChanges();
            return RedirectToAction("Admin");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult ActualizarProducto(producto_152 p)
        {
            // Model binding builds a detached producto_152 from the form; only titulo, descripcion
            // and precio are copied onto the tracked entity, so estado and category keep their
            // stored values.
            var query = _context.producto_152.FirstOrDefault(x => x.id_producto == p.id_producto);
            query.titulo = p.titulo;
            query.descripcion = p.descripcion;
            query.precio = p.precio;
            _context.SaveChanges();

            return RedirectToAction("Admin");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult ActualizarProductoMultiple(int id_sub_producto, string titulo, string descripcion, string titulo_sub, string precio_sub, int id_producto)
        {
            // One form edits two rows: the option's title and price go to the sub-product, the
            // product's title and description to the parent, and one SaveChanges writes both.
            var query2 = _context.sub_producto_152.FirstOrDefault(x => x.id_sub_producto == id_sub_producto);
            var query = _context.producto_152.FirstOrDefault(x => x.id_producto == id_producto);

            query2.titulo_sub = titulo_sub;
            query2.precio_sub = precio_sub;

            query.titulo = titulo;
            query.descripcion = descripcion;
            _context.SaveChanges();

            return RedirectToAction("Admin");
        }

        public ActionResult Agregar()
        {
            List<categoria_152> q = _context.categoria_152.ToList();
            
            // Both add pages need this category dropdown: id_categoria is the submitted value and
            // titulo_cat the shown text, with nothing preselected.
            ViewBag.categoria = new SelectList(q, "id_categoria", "titulo_cat", false);

           return View();
        }

        public ActionResult AgregarMultiple()
        {
            List<categoria_152> q = _context.categoria_152.ToList();
            ViewBag.categoria = new SelectList(q, "id_categoria", "titulo_cat", false);

            return View();
        }

        [HttpPost]
        public ActionResult Nuevo(string precio, string descripcion, string titulo, int id_categoria)
        {
            // ModelState covers only the bound parameters; for example, a non-numeric id_categoria
            // makes it invalid and skips the insert.
            if (ModelState.IsValid)
            {
            	// Any empty text field or a category id of 0 returns the user to Agregar without
            	// saving; the ViewBag set here is lost in the redirect, and Agregar builds its
            	// own.
            	if(string.IsNullOrEmpty(precio) || string.IsNullOrEmpty(descripcion) || string.IsNullOrEmpty(titulo) || id_categoria==0)
            	{
            	    List<categoria_152> q = _context.categoria_152.ToList();
                	ViewBag.categoria = new SelectList(q, "id_categoria", "titulo_cat", false);

                	return RedirectToAction("Agregar");
            	}
            	else{

                producto_152 p = new producto_152();
                 p.titulo = titulo;
                 p.descripcion = descripcion;
                 p.precio = precio;    
                 // New products start with estado 1, the value the EditarMultiple filter keeps.
                 p.estado=1;
                 p.id_producto_categoria = id_categoria;
                 _context.producto_152.Add(p);
                 _context.SaveChanges();
                 // The TempData entry can be read by the next request, which is the Agregar page
                 // reached by the redirect below.
                 TempData["successNuevo"] = "4";
            	}
            }
                return RedirectToAction("Agregar");
        }

        /// <summary>
        /// Creates the parent row of a multi-option product without a precio, which keeps it out of
        /// Admin's simple list, then moves on to Agregaritem so options can be added.
        /// </summary>
        public ActionResult NuevoMultiple(producto_categoria pc)
        {
        	if(string.IsNullOrEmpty(pc.descripcion) || string.IsNullOrEmpty(pc.titulo))
        	{
            	List<categoria_152> q = _context.categoria_152.ToList();
            	ViewBag.categoria = new SelectList(q, "id_categoria", "titulo_cat", false);

            	return RedirectToAction("AgregarMultiple");	
        	}
        	else
        	{
            producto_152 p = new producto_152();
            p.titulo = pc.titulo;
            p.descripcion = pc.descripcion;
            p.estado = 1;
            p.id_producto_categoria = pc.id_categoria;
            _context.producto_152.Add(p);
            _context.SaveChanges();   
            // SaveChanges fills p.id_producto with the key the database generates; copying it into
            // pc lets the redirect target the new product.
            pc.id_producto = p.id_producto;
    		}
    		
            return RedirectToAction("Agregaritem", new { id = pc.id_producto });
        }

        public ActionResult Agregaritem(int id)
        {
            // First needs the product to exist; the view gets the parent product, and options are
            // added against it.
            var query = _context.producto_152.Where(s => s.id_producto == id);

            return View(query.First());
        }

        /// <summary>
        /// Each call adds one option with estado_sub 1 to the product given by
        /// id_sub_producto_producto, then returns to Agregaritem for the same product, so options
        /// can be entered one after another.
        /// </summary>
        public ActionResult Nuevoitem(sub_producto_152 pm)
        {
            sub_producto_152 p = new sub_producto_152();
                 p.titulo_sub= pm.titulo_sub;
                 p.precio_sub = pm.precio_sub;  
                 p.estado_sub=1;  
                 p.id_sub_producto_producto = pm.id_sub_producto_producto;
                
                 _context.sub_producto_152.Add(p);
                 _context.SaveChanges();
                
                 return RedirectToAction("Agregaritem", new { id = p.id_sub_producto_producto });
                
        }

        /// <summary>
        /// The context is disposed only when MVC disposes the controller, which releases its
        /// database connection at the end of the request.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _context.Dispose();
            base.Dispose(disposing);
        }
	}
}
