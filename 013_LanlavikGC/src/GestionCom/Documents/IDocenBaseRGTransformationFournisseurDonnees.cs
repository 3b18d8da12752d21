using System;
using Lanlavik.CFGIP.General;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Interface du fournisseur de données pour la transformation en DocenBaseRG
    /// </summary>
    public interface IDocenBaseRGTransformationFournisseurDonnees
    {

        /// <summary>
        /// Retourne l'adresse de livraison du document ou null si l'adresse du document est vide
        /// </summary>
        /// <param name="documentId">Identifiant du document</param>
        /// <returns></returns>
        Adresse DonnerAdresseLivraison(Guid documentId);

        /// <summary>
        /// Retourne l'adresse de facturation du document ou null si l'adresse du document est vide
        /// </summary>
        /// <param name="documentId">Identifiant du document</param>
        /// <returns></returns>
        Adresse DonnerAdresseFacturation(Guid documentId);
    }

    /// <summary>
    /// Interface du fournisseur de données pour la transformation en DocLiRG (Informations sur le lot)
    /// </summary>
    public interface IDocliBaseRGTransformationLibelle
    {

        /// <summary>
        /// Retourne le libellé de la zone libre 1(dimension longueur) de l'article du document à partir de son code
        /// </summary>
        /// <param name="codeZoneLibre1">Code de la zone libre 1</param>
        /// <returns></returns>
        string GetLibelleZoneLibre1(string codeZoneLibre1);

        /// <summary>
        /// Retourne le libellé de la zone libre 2(dimension largeur) de l'article du document à partir de son code
        /// </summary>
        /// <param name="codeZoneLibre2">Code de la zone libre 2</param>
        /// <returns></returns>
        string GetLibelleZoneLibre2(string codeZoneLibre2);

        /// <summary>
        /// Retourne le libellé du lot à partir de son id
        /// </summary>
        /// <param name="lotId">Identifiant du lot</param>
        /// <returns></returns>
        string GetLibelleLot(Guid? lotId);
    }
}
