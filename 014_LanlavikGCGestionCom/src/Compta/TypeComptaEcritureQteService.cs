using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Compta.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Service pour les types d'écritures quantité.
    /// </summary>
    public class TypeComptaEcritureQteService : ServiceBase, ITypeComptaEcritureQteService
    {
        /// <summary>
        /// Charge la liste des types d'écritures qté.
        /// </summary>
        /// <returns>Liste des types d'écritures qté.</returns>
        public BusinessResult<List<TypeComptaEcritureQte>> ChargerListeTypeComptaEcritureQte()
        {
            // Returns every quantity entry type, with labels in the client's country and language.
            return TypeComptaEcritureQteDAL.ChargerListeTypeComptaEcritureQte();
        }
    }
}
