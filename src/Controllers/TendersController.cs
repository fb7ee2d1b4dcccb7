/*
 * Serves the OData Tenders set with the same join, activity check and expiry rule as the notices
 * listing, but it keeps entries of type "V" or "A". The projection into TenderDto is left
 * unexecuted, so EnableQuery can add filtering, sorting and paging on the database side.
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
    public class TendersController : ODataController
    {
        CalrilioDbCtx db = new CalrilioDbCtx();

        [EnableQuery]
        public IQueryable<TenderDto> GetTenders()
        {
            // The reference time is taken once per request; an entry counts as open while its
            // DateFin is later than this moment minus one day.
            DateTime hier = DateTime.Now.AddDays(-1);
           // This is an inner join, so a tender with no history row is never listed, and one with
           // several active rows is listed once per row.
           return from tender in db.Tenders
                   join histo in db.tFrsHistoriqueIdentifiants on tender.ID equals histo.Identifiant
                   where
                       histo.Desactive == false
                       && (tender.Type.Equals("V") || tender.Type.Equals("A"))
                       // optimisation performances Date comparison needed
                       && DateTime.Compare(tender.DateFin, hier) > 0
                   select new TenderDto()
                   {
                       Libelle = tender.Libelle,
                       Departement = tender.Departement,
                       Ville = tender.Ville,
                       DateFin = tender.DateFin,
                       NomMaitreOuvrage = tender.NomMaitreOuvrage,
                       ID = tender.ID,
                       Code = tender.Code,
                       CodeAgence = tender.CodeAgence,
                       URLSite = tender.URLSite
                   };
        }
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
