/*
 * Entity row for a published tender or notice, read through the Tenders set. Its Type code decides
 * which controller lists it: "T" goes to Notices, while "V" and "A" go to Tenders. DateFin drives
 * the expiry filter, and ID is matched against the history table's Identifiant.
 */
using System;

namespace calrilio.Models
{
    public class Tender
    {
        public string Code { get; set; }
        public string CodeSite { get; set; }
        public string CodeAgence { get; set; }
        public string Libelle { get; set; }
        public string Type { get; set; }
        public DateTime DateDebut { get; set; }
        public DateTime DateFin { get; set; }
        public string NomMaitreOuvrage { get; set; }
        public string NomMaitreOeuvre { get; set; }
        public string Departement { get; set; }
        public string Ville { get; set; }
        public string CodeFamille { get; set; }
        public string LibelleAgence { get; set; }
        public string LibelleSite { get; set; }
        public string URLSite { get; set; }
        public bool EReponse { get; set; }

        public string ID {get; set;}
        
    }
}
