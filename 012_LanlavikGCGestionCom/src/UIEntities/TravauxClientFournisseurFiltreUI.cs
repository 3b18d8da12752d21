// GC's own UI entity (Lanlavik GC client): the filters of the customer/supplier works screens (TravauxClientModule,
// TravauxFournisseurModule), written from what their modules, views and UI rules in part 015 read and write: the
// third-party filter itself and the values of the free zones chosen in it.
namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class TravauxClientFournisseurFiltreUI<TEntityFiltre> : IFiltreTravauxClientFournisseur<TEntityFiltre>
        where TEntityFiltre : class, IClientFournisseurFiltre, new()
    {
        public TEntityFiltre TravauxClientFournisseurFiltre { get; set; }

        public ListeValeursLibresTravauxTiers ListeValeursLibresTravauxTiers { get; set; }
    }
}
