/*
 * Registers the MVC error-handling attribute as a global filter for all MVC actions.
 */
using System.Web;
using System.Web.Mvc;

namespace calrilio
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
