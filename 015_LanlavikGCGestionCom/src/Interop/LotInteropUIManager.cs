using System;
using System.Collections.Generic;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe d'interopérabilité avec le CFGIP concernant les lots
    /// </summary>
    public class LotInteropUIManager : Lanlavik.GC.Common.Interop.InteropServiceBase
    {
        #region Const.

        private const string ClassNameInterop = "TLotInteropUIManager";

        /// <summary>
        /// Commande : ouvre la saisie inventaire
        /// </summary>
        private const string CommandOuvrirSaisieInventaire = "OuvrirSaisieInventaire";

        /// <summary>
        /// Commande : donne le lot non commercialisable utilisé au tirage
        /// </summary>
        private const string CommandDonnerLotNonCommercialisableTirage = "CommandDonnerLotNonCommercialisableTirage";
        #endregion
       
        #region Opérations

        /// <summary>
        /// Commands arriving from the native side are matched by exact, case-sensitive string
        /// equality; any unrecognised command is ignored without error.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            switch (e.Command)
            {
                case CommandOuvrirSaisieInventaire:
                    // The arguments carry a serialized list of product identifiers; the inventory
                    // entry form opens with those products preselected.
                    List<Guid> lstProduitId = InteropHelper.DeserializeListeGuid(e.Arguments);
                    UIFormProxy<SaisieInventaireFormProxy>.Instance.OuvrirAvecSelectionProduits(lstProduitId);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Donne le lot non commercialisable pour un produit tiré à une date donnée (date du tirage)
        /// ainsi que le conditionnement à l'origine du tirage
        /// </summary>
        public BusinessResult<Guid?> DonnerLotNonCommercialisableTirage(Guid produitId, DateTime dtTirage, Guid condiId)
        {
            BusinessResult<Guid?> businessResult = new BusinessResult<Guid?>();
            LotTirageParamInterop param = new LotTirageParamInterop();
            // Identifiers are sent in braced "B" form with the invariant culture so the native
            // side always receives the same text layout.
            param.ProduitId = produitId.ToString("B", CultureInfo.InvariantCulture);
            param.DtTirage = dtTirage;
            param.CondiId = condiId.ToString("B", CultureInfo.InvariantCulture);
            BusinessResult executionResult;
            string s_Resultat = base.ExecuteToNativeWorld(CommandDonnerLotNonCommercialisableTirage,
                SerializeHelper.Serialize(param), out executionResult);
            // Errors from the native call are merged into the result even when a lot identifier is
            // also returned.
            businessResult.Merge(executionResult);
            // An empty or null reply leaves Value as null; a non-empty reply that is not a valid
            // Guid makes the constructor throw.
            if (!string.IsNullOrEmpty(s_Resultat))
            {
                businessResult.Value = new Guid(s_Resultat);
                // An empty Guid returned by the native side is reported as null, so callers only
                // test for null to mean "no lot".
                if (GuidHelper.IsNullOrEmpty(businessResult.Value))
                    businessResult.Value = null;
            }
            return businessResult;
        }
        #endregion
    }
}
