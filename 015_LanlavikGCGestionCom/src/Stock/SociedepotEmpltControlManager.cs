#region Using Directives

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Stock;
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Stock.Depots;

#endregion

namespace Lanlavik.GC.GestionCom.Stock 
{
    /// <summary>
    /// Regroupe l'accès au services et caches nécessaire à l'utilisation des combos depot et societe dans les formulaires
    /// </summary>
    public class SocieDepotEmpltControlManager 
    {
        #region Variables

        /// <summary>
        /// Source of the data providers. Each provider property asks it again on every access
        /// instead of keeping its own copy.
        /// </summary>
        IObjectProvider _modulePourInstanceFor;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="modulePourInstanceFor">provider à utiliser pour acceder aux cache de donnee</param>
        public SocieDepotEmpltControlManager(IObjectProvider modulePourInstanceFor)
        {
            _modulePourInstanceFor = modulePourInstanceFor;
        }

        #endregion 

        #region Propriétés
        #region Proprietes privées

        /// <summary>
         /// Service d'accès données communes
        /// </summary>
        private CommonDataProvider CommonDataProvider
        {
            get { return _modulePourInstanceFor.InstanceFor<CommonDataProvider>(); }
        }

        /// <summary>
        /// Accès aux données du Stock
        /// </summary>
        private StockDataProvider StockDataProvider
        {
            get { return _modulePourInstanceFor.InstanceFor<StockDataProvider>(); }
        }

        private GestionCom.GestionComDataProvider GestionComDataProvider
        {
            get { return _modulePourInstanceFor.InstanceFor<GestionCom.GestionComDataProvider>(); }
        }

        #endregion
        #endregion

        #region Methodes
        #region Méthodes publiques
        /// <summary>
        /// Accede à une société à partir de son identifiant
        /// </summary>
        /// <param name="entrepriseId">Identifiant de l'entreprise</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante(Guid entrepriseId)
        {
            return CommonDataProvider.EntrepriseFacturanteUIService.DonnerElement(entrepriseId);
        }

        /// <summary>
        /// Accede à la liste des emplacements visibles.
        /// </summary>
        /// <returns>BusinessResult</returns>
        public BusinessResult<IEnumerable<Emplacement>> DonnerListEmplacement()
        {
            return StockDataProvider.EmplacementUIService.DonnerListeVisible();
        }

        /// <summary>
        /// Retourne la liste des depots
        /// </summary>
        /// <returns></returns>
        public BusinessResult<IEnumerable<Depot>> DonnerListeDepot()
        {
            return StockDataProvider.DepotUIService.DonnerListe();
        }

        /// <summary>
        /// Retourne l'id de la 1ere societe du dossier
        /// </summary>
        /// <returns></returns>
        public Guid DonnerIdPremiereSocieteDuDossier()
        {
            // Reads the id straight from the service, with no BusinessResult, so a load failure is
            // not reported here.
            return CommonDataProvider.EntrepriseFacturanteUIService.ChargerIdPremiereSocieteDuDossier.Id;
        }

        /// <summary>
        /// Retourne l'id du premier du DEPOT du dossier
        /// </summary>
        /// <returns></returns>
        public Guid DonnererIdPremierDepotDuDossier()
        {
            return StockDataProvider.DepotUIService.ChargerIdPremierDepotDuDossier;
        }

        /// <summary>
        /// Retourne la liste des relations depot et société
        /// </summary>
        /// <returns>BusinessResult</returns>
        public BusinessResult<IEnumerable<DepotSociete>> DonnerListeDepotSociete()
        {
            return StockDataProvider.DepotSocieteUIService.DonnerListe();
        }

        /// <summary>
        /// Initialiser les caches/services utilisés
        /// </summary>
        /// <returns></returns>
        public BusinessResult InitialiserCaches()
        {
            BusinessResult businessResult = new BusinessResult();

            CommonDataProvider.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(CommonDataProvider);
            BusinessResult businessResultLecture;
            CommonDataProvider.ChargerDonneesRef(out businessResultLecture);
            businessResult.Merge(businessResultLecture);
            // The depot and depot-company services register on the trade provider even though they
            // are reached through the stock provider. They are loaded by the second
            // ChargerDonneesRef call.
            StockDataProvider.DepotUIService.AjouterDonneesRefACharger(GestionComDataProvider);
            StockDataProvider.DepotSocieteUIService.AjouterDonneesRefACharger(GestionComDataProvider);
            GestionComDataProvider.ChargerDonneesRef(out businessResultLecture);
            businessResult.Merge(businessResultLecture);

            return businessResult;
        }
        #endregion
        #endregion
    }
}
