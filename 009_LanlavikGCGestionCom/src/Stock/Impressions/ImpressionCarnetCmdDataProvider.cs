/*
 * Holds the inputs for printing a command book: the products to print, the print parameters and
 * the ImpressionCommonChampUniqueRG info. An application-scope description is exposed through
 * DefaultDescription. The product list is created lazily, and EffacerToutesLesDonneesRenseignees
 * resets all three inputs.
 */
using System;
using Lanlavik.Data;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.UserService;
using Lanlavik.GC.Common;


namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
    public class ImpressionCarnetCmdDataProvider:BusinessDataProviderBase
    {
        public static BusinessDataProviderDescription<ImpressionCarnetCmdDataProvider> DefaultDescription = new BusinessDataProviderDescription<ImpressionCarnetCmdDataProvider>(ObjectScope.Application);

        #region Attributs et Propriétés

        private List<ImpressionCarnetCmdProduit> _ListeProduitsAImprimer = null;
        public List<ImpressionCarnetCmdProduit> ListeProduitsAImprimer
        {
            // Creates the list on first read, so callers never get null even after a reset.
            get { if (_ListeProduitsAImprimer == null) { _ListeProduitsAImprimer = new List<ImpressionCarnetCmdProduit>(); } return _ListeProduitsAImprimer; }
             
        }

        public ImpressionCarnetCmdParam ImpressionCarnetCmdParam { get; set; }

        public ImpressionCommonChampUniqueRG InfoChampUniqueRG { get; set; }
        #endregion

        #region Autres méthodes

        public void EffacerToutesLesDonneesRenseignees()
        {
            // Clear empties the list for any caller still holding a reference to it. Nulling the
            // field then makes the next read create a fresh empty list.
            this.ListeProduitsAImprimer.Clear();
            this._ListeProduitsAImprimer = null;
            this.ImpressionCarnetCmdParam = null;
            this.InfoChampUniqueRG = null;
        }
        #endregion
    }
}
