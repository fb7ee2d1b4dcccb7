/*
 * Configures Web API attribute routes and a single OData route under the "calrilio" prefix. The
 * route is built from an EDM model with three entity sets.
 */
using calrilio.dtos;
using Microsoft.OData.Edm;
using System.Web.Http;
using Microsoft.AspNet.OData.Builder;
using Microsoft.AspNet.OData.Extensions;

namespace calrilio
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API configuration and services
            // Web API routes
            config.MapHttpAttributeRoutes();
            // Turns on $select, $expand, $filter, $orderby and $count for OData queries;
            // MaxTop(null) sets no upper limit on $top.
            config.Select().Expand().Filter().OrderBy().MaxTop(null).Count();
            // The OData endpoints are served under the "calrilio" prefix.
            config.MapODataServiceRoute(
                routeName: "odata", 
                routePrefix: "calrilio",
                model: GetModel()
                );
        }
        static IEdmModel GetModel()
        {
            ODataModelBuilder builder = new ODataConventionModelBuilder();
            // Tenders and Notices share the TenderDto entity type. Each set name must match a
            // controller by OData convention, here TendersController and NoticesController.
            builder.EntitySet<TenderDto>("Tenders");
            builder.EntitySet<TenderDto>("Notices");
            builder.EntitySet<DepartementDto>("Departements");
            return builder.GetEdmModel();
        }
    }
}
