using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP correspondant à la fonctionnalité "FonteSucres".
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IFonteSucreService : IServiceBase
    {
        /// <summary>
        /// Ajout ou modification d'une fonte sucre.
        /// </summary>
        /// <param name="fonteSucre">La fonte sucre à sauvegarder.</param>
        [OperationContract]
        BusinessResult<FonteSucre> SauverFonteSucre(FonteSucre fonteSucre);

        /// <summary>
        /// Charger une fiche fonte sucre selon son identifiant.
        /// </summary>
        /// <param name="fonteSucreId">Identifiant de la fonte sucre à charger.</param>
        [OperationContract]
        BusinessResult<FonteSucre> ChargerFonteSucreParId(Guid fonteSucreId);

       /// <summary>
        /// Charger la liste des FonteSucres à partir d'un filtre.
        /// </summary>
        /// <param name="filtre">Le filtre de recherche.</param>
        [OperationContract]
        BusinessResult<List<FonteSucre>> ChargerListeFonteSucreAvecFiltre(FonteSucreFiltre filtre);

       /// <summary>
        /// supprimer une fiche de fonte de sucuce à l'aide de son Identifiant.
        /// </summary>
        /// <param name="fonteSucreId">Identifiant de la fonte sucre à <code> supprimer </code>.</param>
        [OperationContract]
        BusinessResult SupprimerFonteSucreParId(Guid fonteSucreId);
    }
}
