using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Interface à remplir pour implenter des services dont le nom des méthodes
    /// va être décliné en variantes COM en fonction du poste.
    /// 
    /// Ce service permettra d'accèder aux filtres Interopy
    /// 
    /// </summary>
    public interface IFiltresInteropService
    {
        /// <summary>
        /// Méthode permettant de construire et récupérer le filtre sur les clients des travaux.
        /// </summary>
        FiltreCollectionContainer DonnerFiltreTravauxClient();

        /// <summary>
        /// Méthode permettant de construire et récupérer le filtre sur les fournisseurs des travaux.
        /// </summary>
        FiltreCollectionContainer DonnerFiltreTravauxFournisseur();
    }
}
