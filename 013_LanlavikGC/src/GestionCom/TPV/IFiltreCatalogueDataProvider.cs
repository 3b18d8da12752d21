/*
 * Declares a provider of lookup data for catalogue filtering, with each method returning its value
 * wrapped in a BusinessResult. Only the product-characteristic query takes an argument, a
 * composition-code notion.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.TPV
{
    public interface IFiltreCatalogueDataProvider
    {
        /// <summary>
        /// Unlike the list-returning methods, this one returns an IEnumerable, so callers should
        /// not assume the result is a materialised list.
        /// </summary>
        BusinessResult<IEnumerable<ProduitCarac>> DonnerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion notion);

        BusinessResult<List<Millesime>> DonnerListeMillesime();

        BusinessResult<List<Conditionnement>> DonnerListeCondtionnement();

        BusinessResult<List<FamArt>> DonnerListeFamArt();

        BusinessResult<List<Emballage>> DonnerListeEmballage();           

        BusinessResult<List<Cuvee>> DonnerListeCuvee();

        BusinessResult<NotionCuvee> DonnerNotionCuvee();

        BusinessResult<List<CompoCodeElement>> DonnerCompositionCode();

        BusinessResult<List<TPVCompositionCode>> DonnerTPVCompositionCode();
    }
}
