using Lanlavik.Data;
using System;
using System.IO;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Interface à remplir pour implenter des services dont le nom des méthodes
    /// va être décliné en variantes COM en fonction du poste.
    /// 
    /// Ce service va permettre de sélectionner les formes d'impressions en fonction du type et de la gestion de camera
    /// </summary>
    public interface IFormImpressionService
    {
        /// <summary>
        /// Méthode permettant de récupérer la liste des formes d'impression grâce au service CFGIP que l'on autorise en fonction du logiciel.
        /// </summary>
        /// <param name="typeForme">filtre sur le type des formes</param>
        /// <param name="gestionErreurs">retour de services</param>
        /// <returns>liste de formes d'impression</returns>
        FormImpressionCollection ChargerListeFormImpression(string typeForme, out BusinessResult gestionErreurs);

        /// <summary>
        /// Méthode permettant de charger le flux d'une forme d'impression.
        /// </summary>
        /// <param name="typeForme">type de la forme</param>
        /// <param name="codeForme">code de la forme</param>
        /// <param name="gestionErreurs">retour de services</param>
        /// <returns>flux de la forme d'impression</returns>
        Stream ChargerFormImpressionAvecFlux(string typeForme, string codeForme, out BusinessResult gestionErreurs);
    }
}
