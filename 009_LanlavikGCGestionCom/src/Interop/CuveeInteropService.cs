using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common.Interop.Contract;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Service d'interop CSConsole2NativeFR pour les cuvées.
    /// </summary>
    public class CuveeInteropService : InteropServiceBase, ICuveeInteropService
    {
        /// <summary>
        /// Sauvegarde une liste de cuvées ajoutées, une liste de cuvées modifiées et une liste de cuvées supprimées.
        /// </summary>
        /// <param name="listeCuveesAjoutees">Liste de cuvées ajoutées.</param>
        /// <param name="listeCuveesModifiees">Liste de cuvées modifiées.</param>
        /// <param name="listeCuveesSupprimees">Liste de cuvées supprimées.</param>
        /// <param name="businessResult">Résultat de la BR.</param>
        public void Sauver(
            IList<Cuvee> listeCuveesAjoutees, 
            IList<Cuvee> listeCuveesModifiees, 
            IList<Cuvee> listeCuveesSupprimees, 
            out BusinessResult businessResult)
        {
            // All partial results are merged into this one so the caller sees every step's
            // messages.
            businessResult = new BusinessResult();

            // The vats are converted to product characteristics first, because the characteristic
            // check runs before anything is saved.
            var produitCaracContainer = new ProduitCaracContainerInterop();
            CuveeRules.TransformerListeCuveeVersListeProduitCarac(listeCuveesAjoutees, produitCaracContainer.ItemsAjoutes);
            CuveeRules.TransformerListeCuveeVersListeProduitCarac(listeCuveesModifiees, produitCaracContainer.ItemsModifies);
            CuveeRules.TransformerListeCuveeVersListeProduitCarac(listeCuveesSupprimees, produitCaracContainer.ItemsSupprimes);

            BusinessResult businessResultCarac;
            // The native characteristic check gates the whole save; if it fails, neither vats nor
            // characteristics are written.
            CompositionCodePdtInteropServiceProxy.Instance.ControlerAvantEnregCarac(produitCaracContainer, out businessResultCarac);
            businessResult.Merge(businessResultCarac);

            try
            {
                if (businessResultCarac.IsSuccess)
                {
                    BusinessResult businessResultCuvees;
                    // Note the argument order: modified vats come before added ones in this call,
                    // unlike this method's own parameters.
                    ServiceProviderHelper<ICuveeService>.Instance.Sauver(
                        listeCuveesModifiees,
                        listeCuveesAjoutees,
                        listeCuveesSupprimees,
                        out businessResultCuvees);
                    businessResult.Merge(businessResultCuvees);

                    if (businessResultCuvees.IsSuccess)
                    {
                        // Characteristics are saved only after the vats themselves were saved
                        // successfully.
                        CompositionCodePdtInteropServiceProxy.Instance.SauverCarac(produitCaracContainer, out businessResultCarac);
                        businessResult.Merge(businessResultCarac);
                    }
                }
            }
            finally
            {
                // This post-save step runs whether or not the check or the saves succeeded or
                // threw, so the characteristic service can always finish its work.
                CompositionCodePdtInteropServiceProxy.Instance.ApresSauverCarac(out businessResultCarac);
                businessResult.Merge(businessResultCarac);
            }
        }

        /// <summary>
        /// Méthode d'appel depuis l'interop du Managed vers le native.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        { /* RAS */ }
    }
}
