/*
 * Entity behind the Departements set, holding a department code with its agency code, name and
 * region.
 */
namespace calrilio.Models
{
    public class Departement
    {  
        public string Code { get; set; }
        public string CodeAgence { get; set; }
        public string Nom { get; set; }
        public string Region { get; set; }
    }
}
