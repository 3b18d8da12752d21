using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Classe de base pour le chargement et l'affichage de travaux de client/fournisseur
  /// </summary>
  /// <typeparam name="TEntityTravaux">Type de l'entité représentant les travaux récupérés.</typeparam>
  /// <typeparam name="TEntityFiltreTravaux">Type de l'entité représentant les filtres de travaux.</typeparam>
  /// <typeparam name="TEntityFiltreTravauxUI">Type de l'entité représentant les filtres de travaux pour l'interface graphique.</typeparam>
  public class TravauxRacine<TEntityTravaux, TEntityFiltreTravaux, TEntityFiltreTravauxUI>
    where TEntityTravaux : class, new()
    where TEntityFiltreTravaux : class, IClientFournisseurFiltre, new()
    where TEntityFiltreTravauxUI : class, IFiltreTravauxClientFournisseur<TEntityFiltreTravaux>, new()
  {
    /// <summary>
    /// Les travaux à afficher.
    /// </summary>
    public List<TEntityTravaux> Items { get { return _items; } }

    /// <summary>
    /// Contient les travaux modifiés pour le lot en cours de saisie.
    /// </summary>
    public List<TEntityTravaux> ItemsTravail { get { return _itemsTravail; } }

    /// <summary>
    /// Les filtres de l'UC
    /// </summary>
    public TEntityFiltreTravauxUI Filtres { get { return _filtres; } set { _filtres = value; } }

    #region Champs privés
    /// <summary>
    /// Liste des travaux du client/fournisseur.
    /// </summary>
    private List<TEntityTravaux> _items = new List<TEntityTravaux>();

    /// <summary>
    /// Contient les travaux modifiés pour le lot en cours de saisie.
    /// </summary>
    private List<TEntityTravaux> _itemsTravail = new List<TEntityTravaux>();

    /// <summary>
    /// Filtres de l'uc de saisie des travaux clients/fournisseur.
    /// </summary>
    private TEntityFiltreTravauxUI _filtres = new TEntityFiltreTravauxUI();
    #endregion
  }
}
