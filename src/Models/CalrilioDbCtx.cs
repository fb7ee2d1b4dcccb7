/*
 * Entity Framework context that the controllers query for tenders, their identifier history and
 * departments.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace calrilio.Models
{
    public class CalrilioDbCtx : DbContext
    {
        /// <summary>
        /// Reads its connection and mapping from the "CalrilioDbCtx" entry in configuration.
        /// </summary>
        public CalrilioDbCtx()
            : base("name=CalrilioDbCtx")
        {
        }

        public virtual DbSet<tFrsHistoriqueIdentifiant> tFrsHistoriqueIdentifiants { get; set; }
        public virtual DbSet<Tender> Tenders { get; set; }
        public virtual DbSet<Departement> Departements { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Entity Framework from building the model by code-first
            // convention. The context therefore works only when the named configuration entry
            // supplies the model mapping.
            throw new UnintentionalCodeFirstException();
        }
    }
}
