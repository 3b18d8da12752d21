#region Using Directives

using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// WCF service contract for VinAlc families and their VCI counterparts. Adding or modifying a
    /// family can create a family, a VinAlc and a bulk product for both the main family and its
    /// VCI. Their ids come back as out parameters, along with autreVinAlcExiste and
    /// autreVinAlcLibelleExiste, which signal a clash with another VinAlc. ControlerJamaisUtilise
    /// compares the new family with the old one so that a family already used by products or sales
    /// is not modified.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ISaisieFamArtService : IServiceBase
    {
        /// <summary>
        /// Supprime la famille vinAlc si aucun produit n'est lié à celle-ci.
        /// </summary>
        /// <param name="famArt"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        void SupprimerFamilleVinAlc(FamArt famArt, [System.Runtime.InteropServices.Out] out BusinessResult businessResult);

        /// <param name="famille"></param>
        /// <param name="familleVCI"></param>
        /// <param name="idFamille"></param>
        /// <param name="idVinAlc"></param>
        /// <param name="idProduitVrac"></param>
        /// <param name="idFamilleVCI"></param>
        /// <param name="idVinAlcVCI"></param>
        /// <param name="idProduitVracVCI"></param>
        /// <param name="businessResult"></param>
        /// <param name="autreVinAlcExiste"></param>
        /// <param name="autreVinAlcLibelleExiste"></param>
        [OperationContract]
        void AjouterFamilleVinAlc(FamArt famille, FamArt familleVCI, out Guid idFamille, out Guid idVinAlc, out Guid idProduitVrac, out Guid idFamilleVCI,
            out Guid idVinAlcVCI, out Guid idProduitVracVCI, out BusinessResult businessResult, out Boolean autreVinAlcExiste, out Boolean autreVinAlcLibelleExiste);

        /// <summary>
        /// Modifier une famille article vinAlc
        /// </summary>
        /// <param name="famille"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        void ModifierFamVinAlc(FamArt famille, FamArt familleVCI, out BusinessResult businessResult, out Boolean autreVinAlcExiste, out Boolean autreVinAlcLibelleExiste,
            out Guid idFamilleVCI, out Guid idVinAlcVCI, out Guid idProduitVCI, ContexteJournal contexteJournal);

        /// <summary>
        /// Controle s'il est possible de modifier une famille VinAlc en controlant si des produits ou des ventes ont déjà utiliser cette famille
        /// </summary>
        [OperationContract]
        BusinessResult ControlerJamaisUtilise(FamArt famille, FamArt ancienneFamille);
    }
}
