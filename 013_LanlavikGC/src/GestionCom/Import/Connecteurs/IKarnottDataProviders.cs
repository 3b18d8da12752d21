using System;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// What KarnottRules reads while it turns customers into Karnott clusters (given by the
    /// connector's sending screen).
    /// </summary>
    public interface IClientKarnottDataProvider
    {
        BusinessResult<FamilleTiers> DonnerFamilleTiers(Guid id);

        BusinessResult<Titre> DonnerTitre(Guid id);
    }

    /// <summary>
    /// What KarnottRules reads while it turns product correspondences into Karnott equipments and
    /// products (given by the product correspondence screen).
    /// </summary>
    public interface IProduitKarnottDataProvider
    {
        BusinessResult<GestionCom.Produits.Produit> DonnerProduit(Guid id);

        BusinessResult<GestionCom.Produits.UniteVente> DonnerUniteVente(string code);
    }
}
