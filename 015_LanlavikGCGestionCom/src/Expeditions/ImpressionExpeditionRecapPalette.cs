/*
 * Builds the data table behind a pallet recap print iteration for one expedition.
 * ConstruireTableRecapPalette turns the iteration's fields into a list of names and its sort
 * descriptions into a field-to-direction map, then asks the expedition print service for the
 * table. If any requested fields are article interop fields, it loads product data for each row
 * and writes those columns in place. Business results from every call are merged into the caller's
 * BusinessResult, and the article loop stops at the first failure.
 */
#region Using Directives
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.RGIterationCst;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Articles;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;

using System.Data;
#endregion

namespace Lanlavik.GC.GestionCom.Expeditions
{

    public class ImpressionExpeditionRecapPalette
    {
        #region Constructeur/ArchitectureMVC

        /// <summary>
        /// Set by the constructor or created lazily by Context; passing null to the constructor
        /// leaves Context to build one bound to this instance.
        /// </summary>
        private ObjectContext _context;

        /// <summary>
        /// Resolves service instances through Context, so the first call creates the context if
        /// none was supplied.
        /// </summary>
        public T InstanceFor<T>(IObjectDescription<T> description) where T : class
        {
            return Context.InstanceFor<T>(description);
        }

        private ObjectContext Context
        {
            get
            {
                if (OAHelper.ReferenceEquals(_context, null))
                {
                    _context = new ObjectContext(this);
                }
                return _context;
            }
        }

        public ImpressionExpeditionRecapPalette(ObjectContext context)
        {
            _context = context;
        }

        #endregion


        #region Méthodes
        /// <summary>
        /// 2013-05-10/PL-125 : Ajout méthode pour processus génération table récapitulative des colis d'une palette avec prise en compte des infolibre d'article
        /// </summary>
        /// <param name="iterations">Itérations correspondants au tableau à renseigner</param>
        /// <param name="expeditionId">Identifant de l'expédition</param>
        /// <param name="br">Résultat business</param>
        /// <returns>La table de l'iteration peuplé</returns>
        public DataTable ConstruireTableRecapPalette(Iteration iterations, Guid expeditionId, BusinessResult br)
        {
            #region Variables
            List<String> listChampsInteroperabilite = new List<String>();
            String sLangueDefaut;
            Dictionary<string, RGOrdreTri> nomDeChampEtSensTri = new Dictionary<string, RGOrdreTri>();
            BusinessResult brtCharge;
            DataTable returnValue;
            List<RGChampBase> listChampArtInteroperabilite;
            #endregion
            
            #region Recuperation des noms des champs présents dans léléments d'itération
            // These names choose the service's columns and also decide, further down, which
            // article interop columns are filled.
            foreach(Field fld in iterations.Fields)
                listChampsInteroperabilite.Add(fld.Name);
            #endregion
            
            // Language used when the article interop columns of each row are filled.
            sLangueDefaut = UIContextBase<GC.Common.InfosDossierUIContext>.DefaultContext.LangueDefaut;
            
            #region On peuple le dictionnaire pour les controles sur le sens de tri des champs.
            foreach (SortDescription oSortDescription in iterations.SortDescriptions)
            {
                // Dictionary.Add throws ArgumentException if two sort descriptions name the same
                // field; any direction other than Ascending maps to Descending.
                nomDeChampEtSensTri.Add(oSortDescription.FieldName, oSortDescription.SortDirection == SortDirection.Ascending ? GC.Common.RGIterationCst.RGOrdreTri.Ascending : GC.Common.RGIterationCst.RGOrdreTri.Descending);
            }
            #endregion
            
            #region Appel du service
            returnValue = ServiceProviderHelper<IImpressionExpeditionService>.Instance.ChargerRecapPalette(expeditionId, listChampsInteroperabilite, nomDeChampEtSensTri, out brtCharge);
            // A service failure is only recorded here; the article pass still runs, but it breaks
            // on its first row because br is no longer successful.
            br.Merge(brtCharge);
            #endregion
            
            #region Peupler la table avec les champs infolibre articles
            // Keeps only the requested fields that are article interop fields; when there are
            // none, the service table is returned as it came.
            listChampArtInteroperabilite = new ExpRecapPaletteRGIteration(null, null).ChampsArticleInterop(listChampsInteroperabilite);
            if (EnumerableHelper.IsNotNullOrEmpty<RGChampBase>(listChampArtInteroperabilite))
            {
                ProduitBase oProduitBase;
                ProduitBaseChargementEnum iChargementPB = ProduitBaseChargementEnum.None;
                // Combines the load flags needed by all of those fields, so each product lookup
                // below is asked for that same set of data.
                iChargementPB |= ArticleBaseRGTransformation.ChargementEnum(listChampArtInteroperabilite);
                Guid _paletteId;
                
                foreach (DataRow oRow in returnValue.Rows)
                {
                    // A DBNull PaletteId converts to an empty string, so rows without a pallet
                    // skip the lookup and have their interop columns filled from a null product.
                    if (!string.IsNullOrEmpty(oRow["PaletteId"].ToString()))
                    {
                        _paletteId = (Guid)oRow["PaletteId"];
                        oProduitBase = InstanceFor<ProduitBaseUIService>(ProduitBaseUIService.DefaultDescription).DonnerProduitBaseInfosParId(_paletteId, iChargementPB, out brtCharge);
                        br.Merge(brtCharge);
                    }
                    else
                    {
                        oProduitBase = null;
                    }
                    
                    // Checked after the lookup and before filling, so the failing row and every
                    // later row stay unfilled, while rows already filled keep their values.
                    if (!br.IsSuccess)
                        break;
                    ArticleBaseRGTransformation.RenseignerColonnesInterop(oRow, listChampArtInteroperabilite, oProduitBase, sLangueDefaut);
                }
                // Commits the in-place column writes so the rows no longer report as modified;
                // this also runs after an early break.
                returnValue.AcceptChanges();
            }
            #endregion
            return returnValue;
        }
            #endregion
    }
}
