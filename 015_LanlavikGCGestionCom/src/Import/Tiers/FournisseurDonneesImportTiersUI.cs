/*
 * Serves the tiers import with data that comes from the UI layer. It loads a client by its code
 * through the ClientUIService instance that the calling module provides. It also returns the id of
 * the current company from the default folder context. The calling module is stored once at
 * construction and is used for every lookup.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using System;

namespace Lanlavik.GC.GestionCom.Import.Tiers
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    public class FournisseurDonneesImportTiersUI : IFournisseurDonneesImportTiers
    {
        #region Propriétés

        private IObjectProvider _moduleAppelant = null;
        private IObjectProvider ModuleAppelant { get { return _moduleAppelant; } }

        #endregion

        #region Constructeurs
        public FournisseurDonneesImportTiersUI(IObjectProvider moduleAppelant)
        {
            _moduleAppelant = moduleAppelant;
        }
        #endregion

        #region Methodes Publiques

        /// <summary>
        /// Charge un client par son code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public BusinessResult<Client> ChargerClientParCode(string code)
        {
            BusinessResult<Client> resultat = new BusinessResult<Client>();
            BusinessResult resultChargerClient;
            // The service reports its outcome through resultChargerClient, and the loaded client
            // is returned separately.
            Client clientCharge = ModuleAppelant.InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).ChargerElementParCode(code, out resultChargerClient, false);
            // The load messages are copied into the returned result whether or not the load
            // succeeded.
            resultat.Merge(resultChargerClient);

            // Value stays unset when the load fails or finds no client, so callers must check
            // IsSuccess and Value.
            if (resultChargerClient.IsSuccess && clientCharge != null)
                resultat.Value = clientCharge;

            return resultat;
        }

        /// <summary>
        /// The company id is read from InfosDossierUIContext.DefaultContext, not from the calling
        /// module.
        /// </summary>
        public Guid DonnerSocieteIdCourante()
        {
            return InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
        }
        #endregion
    }
}
