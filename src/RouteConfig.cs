/*
 * Adds one MVC route rule that keeps .axd handler requests out of route matching.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace calrilio
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
        }
    }
}
