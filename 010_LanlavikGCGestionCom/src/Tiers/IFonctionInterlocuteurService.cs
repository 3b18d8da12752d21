using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : fonctions des interlocuteurs (codes et libellés)
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IFonctionInterlocuteurService : IServiceBase
    {
        [OperationContract]
        List<FonctionInterlocuteur> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        FonctionInterlocuteur ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<FonctionInterlocuteur> codesLibellesAjoutes, IList<FonctionInterlocuteur> codesLibellesModifies, IList<FonctionInterlocuteur> codesLibellesSupprimes, out BusinessResult br);
    }
}
