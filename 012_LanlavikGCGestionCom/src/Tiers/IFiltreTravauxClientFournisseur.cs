/*
 * Pairs a customer/supplier filter of the implementer's type with the customer works' free-value
 * list.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    public interface IFiltreTravauxClientFournisseur<TEntityFiltre>
        where TEntityFiltre : IClientFournisseurFiltre
    {
        TEntityFiltre TravauxClientFournisseurFiltre
        {
            get;
            set;
        }

        ListeValeursLibresTravauxTiers ListeValeursLibresTravauxTiers
        {
            get;
            set;
        }
    }
}
