using Lanlavik.Data;
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Interface à remplir pour implenter des services dont le nom des méthodes
    /// va être décliné en variantes COM en fonction du poste.
    /// 
    /// Ce service va permettre de gérer des devise du domaine initialisé
    /// </summary>
    public interface IDeviseInteropService
    {
        /// <summary>
        /// Retourne la liste des infos domaine initialisé
        /// </summary>
        /// <returns> Liste d'infos domaine </returns>
        List<Devise> ChargerListeDevise(out BusinessResult br);
    }
}
