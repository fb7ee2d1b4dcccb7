/*
 * Serves the OData Notices set by joining tenders to their identifier history and keeping only
 * entries of type "T" that are not deactivated and have not yet expired. Matching rows are
 * projected into TenderDto. The result stays an IQueryable, so EnableQuery applies the client's
 * query options before the query runs against the database. A tender with several active history
 * rows appears once per row.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using calrilio.dtos;
using calrilio.Models;

namespace calrilio.Controllers
{
    public class NoticesController : ODataController
    {
        CalrilioDbCtx db = new CalrilioDbCtx();

        [EnableQuery]
        public IQueryable<TenderDto> GetNotices()
        {
            // The cut-off is 24 hours back from now, not midnight. For example, at 10:00 on the
            // 5th, an entry ending at 11:00 on the 4th still qualifies.
            DateTime hier = DateTime.Now.AddDays(-1);
            return from notice in db.Tenders
                   join histo in db.tFrsHistoriqueIdentifiants on notice.ID equals histo.Identifiant
                   where
                       histo.Desactive == false
                       && notice.Type.Equals("T")
                       // optimisation performances Date comparison needed
                       && DateTime.Compare(notice.DateFin, hier) > 0
                   select new TenderDto()
                   {
                       Libelle = notice.Libelle,
                       Departement = notice.Departement,
                       Ville = notice.Ville,
                       DateFin = notice.DateFin,
                       NomMaitreOuvrage = notice.NomMaitreOuvrage,
                       ID = notice.ID,
                       Code = notice.Code,
                       CodeAgence = notice.CodeAgence,
                       URLSite = notice.URLSite
                   };
        }
        /// <summary>
        /// The context lives as long as the controller, so it is released here rather than after
        /// the query is built.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
