/*
 * An OData controller for departments that opens its own database context but defines no actions.
 */
using calrilio.dtos;
using calrilio.Models;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Web.Http;
using Microsoft.AspNet.OData;

namespace calrilio.Controllers
{
    public class DepartementsController : ODataController
    {
        CalrilioDbCtx db = new CalrilioDbCtx();


    }
}
