using calrilio.Models;
using System;


namespace calrilio.dtos
{
    public class TenderDto
    {
        public string Libelle { get; set; }
        /// <summary>
        /// The listing copies the entry's DateFin; OData serves it as Edm.DateTimeOffset.
        /// </summary>
        public DateTime DateFin { get; set; }
        public string NomMaitreOuvrage { get; set; }
        public string Departement { get; set; }
        public string Ville { get; set; }
        public string ID { get; set; }
        public string Code { get; set; }
        public string CodeAgence { get; set; }
        public string URLSite { get; set; }
    }
}
