using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents.DataProvider;
using Lanlavik.GC.GestionCom.Import.ChorusPro;
using Lanlavik.GC.GestionCom.Interop;
using System;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe des règles métiers concernant l'envoi en Chorus Pro.
    /// </summary>
    public class ChorusProRules
    {
        private readonly IDocumentFacturXDataProvider _dataProvider;

        /// <summary>
        /// Initialiser une nouvelle instance de la classe <see cref="ChorusProRules"/>
        /// </summary>
        /// <param name="documentFacturXDataProvider">Le fournisseur des données.</param>
        public ChorusProRules(IDocumentFacturXDataProvider documentFacturXDataProvider)
        {
            _dataProvider = documentFacturXDataProvider;
        }

        /// <summary>
        /// Donner les informations saisies du client dont l'identifant est indiqué en paramètre.
        /// </summary>
        /// <param name="clientId">L'identifant du client.</param>
        /// <returns>
        /// Les informations saisies du client.
        /// </returns>
        public BusinessResult<ClientSaisie> DonnerClientSaisieParClientId(Guid clientId)
        {
            return _dataProvider.DonnerClientParId(clientId);
        }

        /// <summary>
        /// Valider un client ChorusPro.
        /// </summary>
        /// <param name="clientChorusPro">Le client ChorusPro à valider.</param>
        /// <returns>Le résultat de la validation.</returns>
        public static BusinessResult ValiderClientChorusPro(ClientChorusPro clientChorusPro)
        {
            BusinessResult result = new BusinessResult();
            // Blank references are allowed; only a filled reference longer than the configured
            // size is rejected.
            if (!string.IsNullOrWhiteSpace(clientChorusPro.ReferenceAcheteur) && clientChorusPro.ReferenceAcheteur.Length > Lanlavik.GC.Common.CommonCst.TailleDonnees.REFERENCE_ACHETEUR)
            {
                result.AddError<string>(() => clientChorusPro.ReferenceAcheteur, BusinessErrorKindsGestionCom.ChorusPro.ReferenceAcheteurNombreCaracteresMaxDepasse, BusinessErrorResGestionCom.ChorusPro.ReferenceAcheteurNombreCaracteresMaxDepasse);
            }
            return result;
        }

        /// <summary>
        /// Valider la réponse du service RechercherStructure de ChorusPro.
        /// </summary>
        /// <param name="chorusProReponseRechercherStructure">La réponse du service RechercherStructure de ChorusPro.</param>
        /// <returns>True si la réponse du service RechercherStructure de ChorusPro est valide.</returns>
        public static bool ValiderChorusProReponseRechercherStructure(ChorusProReponseRechercherStructure chorusProReponseRechercherStructure)
        {
            Requires.NotNull(chorusProReponseRechercherStructure, "chorusProReponseRechercherStructure");

            bool estValide = false;
            // Valid only when the call succeeded and exactly one structure was found; zero or
            // several matches are rejected.
            if (chorusProReponseRechercherStructure.CodeRetour == 0 && chorusProReponseRechercherStructure.ParametresRetour != null && chorusProReponseRechercherStructure.ParametresRetour.Total == 1)
                estValide = true;

            return estValide;
        }

        /// <summary>
        /// Ajouter une ligne au rapport existant
        /// </summary>
        /// <param name="message">Message de log à ajouter.</param>
        /// <returns>Le rapport avec la ligne ajoutée.</returns>
        public static string AjouterLigneAuRapport(string message)
        {
            return message + Environment.NewLine;
        }
    }
}
