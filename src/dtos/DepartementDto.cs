/*
 * DTOs describing departments with their project owners. DepartementDto gathers owner names
 * without duplicates in MOs through AddMo, and convertMosToList then copies them into
 * MaitresOuvrages. The list is current only after that call.
 */
using System.Collections.Generic;

namespace calrilio.dtos
{
    public class DepartementMaitreouvrageDto
    {
        public string ID {get; set;}
        public string Nom {get; set;}
        public string NomMaitreOuvrage {get; set;}

    }
    public class DepartementDto
    {
        public string ID { get; set; }
        public string Nom { get; set; }
        public IList<string> MaitresOuvrages { get; set; }
        public Dictionary<string,string> MOs { get; set; }

        public DepartementDto()
        {
            this.MOs = new Dictionary<string, string>();
            this.MaitresOuvrages = new List<string>();
        }
        public void AddMo (string maitreOuvrage )
        {
            // The ContainsKey guard turns a repeated name into a no-op, while a null name throws
            // from the dictionary.
            if ( !this.MOs.ContainsKey(maitreOuvrage))
            {
                this.MOs.Add(maitreOuvrage , maitreOuvrage);
            }
        }
        public void convertMosToList()
        {
            this.MaitresOuvrages.Clear();
            foreach(string mo in this.MOs.Keys )
            {
                this.MaitresOuvrages.Add(this.MOs[mo]);   
            }
        }
    }
}
