using System;
using Lanlavik.CFGIP.General;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Interface de complément de la transformation en DocenBaseRG
    /// </summary>
    public interface IDocenBaseRGTransformationComplement
    {
        /// <summary>
        /// Ramènent le code client à partir de son Id (facturation)
        /// </summary>
        /// <param name="tiersId">Id du tiers</param>
        /// <returns>Code tiers sop</returns>
        string DonnerCodeTiers(Guid tiersId);

        /// <summary>
        /// Traduit le code pays ISO en libellé
        /// </summary>
        /// <param name="codePaysISO"></param>
        /// <returns>Libellé code pays ISO dans la langue de la fiche société</returns>
        string DonnerPaysLibelle(string codePaysISO);
        /// <summary>
        /// Traduit le code titre en libellé
        /// </summary>
        /// <param name="codeTitre"></param>
        /// <returns>Libellé code titre dans la langue de la fiche société</returns>
        string DonnerTitreLibelle(string codeTitre);

        /// <summary>
        /// Traduit le code type port en libellé
        /// </summary>
        /// <param name="codeTypePort"></param>
        /// <returns>Libellé code type port dans la langue de la fiche société</returns>
        string DonnerTypePortLibelle(string codeTypePort);

        /// <summary>
        /// Retourne le code du pays de la société à partir de l'identifiant de la société
        /// </summary>
        /// <param name="societeId">Identifiant de la société</param>
        /// <returns></returns>
        string DonnerPaysSociete(Guid societeId);

        /// <summary>
        /// Retourne l'adresse de la société à partir de l'identifiant de la société
        /// </summary>
        /// <param name="societeId">Identifiant de la société</param>
        /// <returns></returns>
        Adresse DonnerAdresseSociete(Guid societeId);
        /// <summary>
        /// Retourne une liste d'objet : list code et libelle
        /// Code Associe au type "DOM" dans le tableau des codes orden
        /// par code
        /// </summary>
        /// <returns></returns>
        ZoneLibreListeLigne DonnerZoneLibreListeDocument(string code);
    }
}
