// GC's own UI entity (Lanlavik GC client): the record's company section is a company third party, as the customer/supplier
// UI rules pass it to EntrepriseRules.Valider.
namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ClientFournisseurEntrepriseUI : Lanlavik.GC.Common.Tiers.ITiersEntreprise
    {
    }
}
