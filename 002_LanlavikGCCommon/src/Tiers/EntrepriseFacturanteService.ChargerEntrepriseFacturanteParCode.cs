// Missing from the first commit, written from its caller (part 014's document import): an invoicing company of the domain
// (Commun.Societe) by its code, read as ChargerEntrepriseFacturanteParId reads it; a code no company holds is an error.
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Tiers
{
    public partial class EntrepriseFacturanteService
    {
        public BusinessResult<EntrepriseFacturante> ChargerEntrepriseFacturanteParCode(string code)
        {
            BusinessResult<EntrepriseFacturante> resultat = ChargerSociete("Code = @CODE", "@CODE", code);
            if (resultat.IsSuccess && resultat.Value == null)
            {
                resultat.AddError(BusinessErrorKindsCommon.Societe.SocieteInexistante, BusinessErrorResCommon.Societe.SocieteInexistante);
            }
            return resultat;
        }
    }
}
