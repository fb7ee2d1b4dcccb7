/*
 * Identifier history row joined to a tender when Identifiant equals Tender.ID. The controllers
 * list a tender only through a joined row whose Desactive is false. Its start and end dates may be
 * null, unlike DatePublication.
 */
using System;

namespace calrilio.Models
{
    public class tFrsHistoriqueIdentifiant
    {
        public string Identifiant { get; set; }
        public string CodeAffaire { get; set; }
        public string CodeSite { get; set; }
        public string CodeAgence { get; set; }
        public System.DateTime DatePublication { get; set; }
        public string Libelle { get; set; }
        public Nullable<System.DateTime> DateDebut { get; set; }
        public Nullable<System.DateTime> DateFin { get; set; }
        public bool Desactive { get; set; }
        public bool TraiteDT { get; set; }

    }
}
