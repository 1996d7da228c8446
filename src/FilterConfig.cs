/*
 * Registers MVC's HandleErrorAttribute globally, so unhandled action exceptions can be shown
 * through an error view.
 */
using System.Web;
using System.Web.Mvc;

namespace menu_digital_sql
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
