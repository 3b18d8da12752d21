#region Using Directives

using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Service de gestion des codes barres infomation multiple
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICodeBarreInfoMultService : IServiceBase
    {
        /// <summary>
        /// Vérifier l'existance d'un code à barre information multiple pour un pays donnée
        /// </summary>
        [OperationContract]
        Boolean ExisteCodeBarreInfoMultDescriptionParPaysId(String paysId, out BusinessResult br);

        /// <summary>
        /// Charger la liste des code à barre information multiple par pays donné
        /// </summary>
        [OperationContract]
        List<CodeBarreInfoMultDescription> ChargeListeCodeBarreInfoMultDescriptionRefParPaysID(String paysId, out BusinessResult br);
    }
}
