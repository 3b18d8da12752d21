/*
 * Supplies the point-of-sale catalogue filter with its reference lists (packagings, cuvées,
 * packaging materials, article families, vintages, product characteristics and code composition)
 * by resolving the matching UI service through the injected IObjectProvider and calling it. Most
 * list methods share one pattern: create a result holding an empty list, call the service with an
 * out BusinessResult, merge that status into the result, and copy the items only when the merged
 * result is a success. DonnerListeProduitCaracSuivantNotion and DonnerTPVCompositionCode instead
 * return their service's result unchanged. Every method except DonnerTPVCompositionCode
 * dereferences Provider, so it must be set before those calls.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.GestionCom.Produits.ProduitCst;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class FiltreCatalogueDataProvider : IFiltreCatalogueDataProvider
    {
        #region Propriétés

        /// <summary>
        /// Publicly settable, so replacing it changes which service instances all later calls
        /// resolve.
        /// </summary>
        public IObjectProvider Provider { get; set; }

        #endregion

        #region Constructeur

        public FiltreCatalogueDataProvider(IObjectProvider provider)
        {
            this.Provider = provider;
        }

        #endregion

        #region IFiltreCatalogueDataProvider

        public BusinessResult<List<Conditionnement>> DonnerListeCondtionnement()
        {
            BusinessResult<List<Conditionnement>> result = new BusinessResult<List<Conditionnement>>();
            // Value starts as an empty list, so a failed lookup still hands back a non-null list,
            // with the errors carried in the merged status.
            result.Value = new List<Conditionnement>();

            BusinessResult businessResult;
            var dataList = this.Provider.InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription).DonnerListeVisible(out businessResult);

            // Merge copies the service's status into result, which is why the IsSuccess test below
            // reflects the service outcome.
            result.Merge(businessResult);

            // On failure dataList is never read, so the caller gets an empty list rather than
            // partial data.
            if (result.IsSuccess)
            {
                result.Value.AddRange(dataList);
            }

            return result;
        }

        public BusinessResult<List<Cuvee>> DonnerListeCuvee()
        {
            BusinessResult<List<Cuvee>> result = new BusinessResult<List<Cuvee>>();
            result.Value = new List<Cuvee>();

            BusinessResult businessResult;
            var dataList = this.Provider.InstanceFor<CuveeUIService>(CuveeUIService.DefaultDescription).DonnerListeVisible(out businessResult);

            result.Merge(businessResult);

            if (result.IsSuccess)
            {
                result.Value.AddRange(dataList);
            }

            return result;
        }

        public BusinessResult<List<Emballage>> DonnerListeEmballage()
        {
            BusinessResult<List<Emballage>> result = new BusinessResult<List<Emballage>>();
            result.Value = new List<Emballage>();

            BusinessResult businessResult;
            var dataList = this.Provider.InstanceFor<EmballageUIService>(EmballageUIService.DefaultDescription).DonnerListeVisible(out businessResult);

            result.Merge(businessResult);

            if (result.IsSuccess)
            {
                result.Value.AddRange(dataList);
            }

            return result;
        }

        public BusinessResult<List<FamArt>> DonnerListeFamArt()
        {
            BusinessResult<List<FamArt>> result = new BusinessResult<List<FamArt>>();
            result.Value = new List<FamArt>();

            BusinessResult businessResult;
            var dataList = this.Provider.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerListeVisible(out businessResult);

            result.Merge(businessResult);

            if (result.IsSuccess)
            {
                result.Value.AddRange(dataList);
            }

            return result;
        }

        public BusinessResult<List<Millesime>> DonnerListeMillesime()
        {
            BusinessResult<List<Millesime>> result = new BusinessResult<List<Millesime>>();
            result.Value = new List<Millesime>();

            BusinessResult businessResult;
            var dataList = this.Provider.InstanceFor<MillesimeUIService>(MillesimeUIService.DefaultDescription)
                .DonnerListeVisible(out businessResult);

            result.Merge(businessResult);

            if (result.IsSuccess)
            {
                result.Value.AddRange(dataList);
            }

            return result;
        }

        public BusinessResult<IEnumerable<ProduitCarac>> DonnerListeProduitCaracSuivantNotion(CompoCodeNotion notion)
        {
            // The service result is passed through as is; unlike the list methods, no empty-list
            // default is supplied here.
            return this.Provider.InstanceFor<ProduitCaracUIService>(ProduitCaracUIService.DefaultDescription).DonnerListeSuivantNotion(notion);
        }

        public BusinessResult<NotionCuvee> DonnerNotionCuvee()
        {
            BusinessResult<NotionCuvee> result = new BusinessResult<NotionCuvee>();
            BusinessResult businessResult;
            // The cuvée notion is looked up from the value held by the shared default dossier
            // context, so the answer follows whatever that context currently holds.
            var notion = this.Provider.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription).ObtenirNotionCuvee(InfosDossierUIContext.DefaultContext.NotionCuvee, out businessResult);
            result.Merge(businessResult);

            // Tests businessResult itself rather than the merged result; on failure Value stays at
            // its default and only the merged errors are returned.
            if (businessResult.IsSuccess)
            {
                result.Value = notion;
            }
            return result;
        }

        public BusinessResult<List<CompoCodeElement>> DonnerCompositionCode()
        {
            BusinessResult<List<CompoCodeElement>> result = new BusinessResult<List<CompoCodeElement>>();
            result.Value = new List<CompoCodeElement>();

            BusinessResult businessResult;
            // Unlike the other list methods, this one calls DonnerListe instead of
            // DonnerListeVisible.
            var dataList = this.Provider.InstanceFor<CompoCodeUIService>(CompoCodeUIService.DefaultDescription)
                .DonnerListe(out businessResult);

            result.Merge(businessResult);

            if (result.IsSuccess)
            {
                result.Value.AddRange(dataList);
            }
            return result;
        }

        public BusinessResult<List<TPVCompositionCode>> DonnerTPVCompositionCode()
        {
            // Obtained through the static ServiceProviderHelper instance rather than Provider, so
            // this call does not depend on the injected provider.
            return ServiceProviderHelper<IParamGenCaisseService>.Instance.ChargerListeTPVCompositionCode();
        }

        #endregion
    }
}
