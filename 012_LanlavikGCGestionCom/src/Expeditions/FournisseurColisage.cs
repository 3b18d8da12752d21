using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Données nécessaire aux expeditions
    /// </summary>
    public class FournisseurColisage
    {
        /// <summary>
        /// Liste des produits
        /// </summary>
        public List<ProduitBase> Produits { get { return _produits; } private set { _produits = value; } }
        /// <summary>
        /// Liste des emballages
        /// </summary>
        public List<Emballage> Emballages { get { return _emballages; } private set { _emballages = value; } }
        /// <summary>
        /// Liste des Conditionnements
        /// </summary>
        public List<Conditionnement> Conditionnements { get { return _conditionnements; } private set { _conditionnements = value; } }
        /// <summary>
        /// Liste des familles
        /// </summary>
        public List<FamArt> FamArts { get { return _famArts; } private set { _famArts = value; } }

        /// <summary>
        /// The lists are created up front and the setters are private, so the properties are never
        /// null for outside callers. Callers fill these lists in place rather than replacing them.
        /// </summary>
        List<ProduitBase> _produits = new List<ProduitBase>(); List<Emballage> _emballages = new List<Emballage>();
        List<Conditionnement> _conditionnements = new List<Conditionnement>(); List<FamArt> _famArts = new List<FamArt>();

    }
}
