// GC's own opening parameters of the client entry screen (Lanlavik GC client), written from its callers (the campaign
// statistics' client tab): the client it opens on, by its code, and whether the record navigator is hidden.
namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ParamClientFournisseurUI
    {
        public string CodeTiers { get; set; }

        public bool NePasAfficherNavigateur { get; set; }
    }
}
