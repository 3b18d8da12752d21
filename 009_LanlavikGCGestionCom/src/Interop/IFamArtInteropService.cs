/*
 * Declares operations on FamArt records, split into a general family set and a VinAlc set. Each
 * set has load-by-code, add, modify and delete calls, and there are also code-list reads. Types
 * are written fully qualified because the file imports only System namespaces.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IFamArtInteropService
    {
        Lanlavik.GC.GestionCom.Produits.FamArt ChargeFamArtParCode(string codeFamille, out Lanlavik.Data.BusinessResult businessResult);

        Lanlavik.GC.GestionCom.Produits.FamArt ChargerFamArtParId(Guid famArtId, out Lanlavik.Data.BusinessResult businessResult);

        void SupprimerFamilleVinAlc(Lanlavik.GC.GestionCom.Produits.FamArt famArt, out Lanlavik.Data.BusinessResult businessResult);

        /// <summary>
        /// Besides the bool return and the error result, two more out flags report
        /// autreVinAlcExiste and autreVinAlcLibelleExiste to the caller.
        /// </summary>
        bool AjouterFamilleVinAlc(Lanlavik.GC.GestionCom.Produits.FamArt famille, out Lanlavik.Data.BusinessResult businessResult, out bool autreVinAlcExiste, out bool autreVinAlcLibelleExiste);

        /// <summary>
        /// The new family's Guid comes back through the idFamille out parameter.
        /// </summary>
        bool AjouterFamArt(Lanlavik.GC.GestionCom.Produits.FamArt famille, out Guid idFamille, out Lanlavik.Data.BusinessResult businessResult);

        void SupprimerFamArt(Lanlavik.GC.GestionCom.Produits.FamArt famille, out Lanlavik.Data.BusinessResult businessResult);

        /// <summary>
        /// Adds codeVCIAvantModif after the out parameters, giving the implementation the code held
        /// before the edit.
        /// </summary>
        bool ModifierFamVinAlc(Lanlavik.GC.GestionCom.Produits.FamArt famille, out Lanlavik.Data.BusinessResult businessResult, out bool autreVinAlcExiste, out bool autreVinAlcLibelleExiste, string codeVCIAvantModif);

        bool ModifierFamArt(Lanlavik.GC.GestionCom.Produits.FamArt famille, out Lanlavik.Data.BusinessResult businessResult);

        /// <summary>
        /// BusinessResult is a plain parameter, not out, so the implementation can only fill in the
        /// instance the caller supplies and cannot replace it.
        /// </summary>
        bool EnregistrerFamArt(Lanlavik.GC.GestionCom.Produits.FamArt famille, Lanlavik.Data.BusinessResult businessResult);

        /// <summary>
        /// These three code-list reads return List&lt;string&gt; and have no error channel.
        /// </summary>
        List<string> ChargeListeToutesFamilleParCode();

        List<string> ChargeListeFamilleArticleParCode();

        List<string> ChargeListeFamilleVinAlcParCode();

        List<Lanlavik.GC.GestionCom.Produits.FamArtListe> ChargerListeVinAlcListe(out Lanlavik.Data.BusinessResult businessResult);

        List<Lanlavik.GC.GestionCom.Produits.FamArtListe> ChargerListeFamArtAutreListe(out Lanlavik.Data.BusinessResult businessResult);

        Lanlavik.GC.GestionCom.Produits.FamArt ChargerFamVinAlcParCode(string codeFamille, out Lanlavik.Data.BusinessResult businessResult);
    }
}
