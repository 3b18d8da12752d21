using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de saisie des entreprises facturantes
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ISaisieEntrepriseFacturanteService : IServiceBase
    {
        /// <summary>
        /// Charge une entreprise facturante
        /// </summary>
        /// <param name="entrepriseTiersId">Id de l'entreprise tiers</param>
        /// <param name="chargerParamEDI">Si True, charge aussi les paramètres EDI</param>
        /// <param name="paramEDI">Paramètres EDI</param>
        /// <param name="chargerInfosComptaMat">Si True, charge aussi le paramétrage Compta Mat</param>
        /// <param name="infosComptaMat">Infos Compta Mat</param>
        [OperationContract]
        BusinessResult<EntrepriseFacturante> ChargerEntrepriseFacturanteParId(Guid entrepriseTiersId, bool chargerParamEDI, out ParamEDISociete paramEDI,
            bool chargerInfosComptaMat, out EntrepriseInfosComptaMat infosComptaMat);

        /// <summary>
        /// Charge la liste des entreprises facturantes
        /// </summary>
        [OperationContract]
        BusinessResult<List<EntrepriseFacturante>> ChargerListeEntreprisesFacturantes();

        /// <summary>
        /// Sauve une entreprise facturante
        /// </summary>
        /// <param name="entrepriseFacturante">Entreprise facturante</param>
        /// <param name="paramNouvelleEntreprise">Paramètres pour la création d'une nouvelle entreprise</param>
        /// <param name="paramEDI">Paramètres EDI</param>
        /// <param name="infosComptaMat">Paramètres ComptaMat</param>
        /// <param name="codePays">Code pays</param>
        /// <param name="estLogicielViticole">Est-ce un logiciel viticole</param>
        /// <param name="contexteJournal">Contexte journal</param>
        [OperationContract]
        BusinessResult SauverEntrepriseFacturante(EntrepriseFacturante entrepriseFacturante, ParamNouvelleEntrepriseFacturante paramNouvelleEntreprise, ParamEDISociete paramEDI,
            EntrepriseInfosComptaMat infosComptaMat, string codePays, bool estLogicielViticole, ContexteJournal contexteJournal);
    }
}
