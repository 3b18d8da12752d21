// The contracts its callers pass the customer/supplier record as (ClientFournisseurUIRules hands it to
// ClientFournisseurRules and PersonnePhysiqueRules; its module hands it to TiersRules.ObtenirInfosTiers, which reads its
// visibility and unusable flags): its members are those of the record (ClientFournisseurUI.cs).
namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ClientFournisseurUI : IClientFournisseur, ITiersPersonnePhysique, Lanlavik.GC.Common.IVisibiliteEntite, Lanlavik.GC.Common.IInutilisableEntite
    {
    }
}
