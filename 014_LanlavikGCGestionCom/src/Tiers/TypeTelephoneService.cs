using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service des types de téléphones (table Commun.TypeTelephone), décrite comme dans SaisieTypeTelephoneForm
    /// </summary>
    public class TypeTelephoneService : CodeLibelleServiceBase<TypeTelephone>, ITypeTelephoneService
    {
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            contexte.CodeDescription.EstObligatoire = false;
            contexte.CodeDescription.EstSaisissable = false;
            contexte.CodeDescription.EstUnique = false;
            contexte.LibelleDescription.EstObligatoire = true;
            contexte.LibelleDescription.EstSaisissable = true;
            contexte.LibelleDescription.EstUnique = true;
            contexte.LibelleDescription.TailleDonnee = CommonCst.TailleDonnees.LIBELLE_TAILLE;
            contexte.SchemaBDD = CommonCst.SchemaBDDGC.Commun;
            contexte.NomTable = CommonCst.TablesGC.Commun.TypeTelephone;
        }
    }
}
