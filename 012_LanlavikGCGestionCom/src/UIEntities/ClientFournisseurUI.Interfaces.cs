// The contracts its callers pass the customer/supplier record as (ClientFournisseurUIRules hands it to
// ClientFournisseurRules and PersonnePhysiqueRules): its members are those of the record (ClientFournisseurUI.cs).
namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ClientFournisseurUI : IClientFournisseur, ITiersPersonnePhysique
    {
    }
}
