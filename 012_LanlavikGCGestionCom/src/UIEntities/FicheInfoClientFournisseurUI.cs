// GC's own UI entity (Lanlavik GC client): what the customer/supplier information sheet shows (FicheInfoClientModule,
// FicheInfoFournisseurModule in part 015), written from what those modules read and write: the sheet of the current
// third party and, for a customer, the main series of its turnover chart.
namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    public partial class FicheInfoClientFournisseurUI<TFicheInfo>
        where TFicheInfo : FicheInfoClientFournisseur
    {
        public TFicheInfo FicheInfoClientFournisseur { get; set; }

        public Lanlavik.GC.Common.Graphe.AxeOrdonneeDateValeurNumerique SerieDonneesPrincipale { get; set; }
    }
}
