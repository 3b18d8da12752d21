// GC's own UI rules (Lanlavik GC client), missing from the first commit: written from their caller, the
// customer/supplier import wizard (AssistantImportTiersModule), which checks the columns that bound the delivery
// addresses and the contacts before it hands them to the engine.
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Import.Tiers.AssistantImportTiers;

namespace Lanlavik.GC.GestionCom.Import.Tiers.Rules
{
    public static partial class ImportTiersUIRules
    {
        /// <summary>
        /// The delivery addresses, and the contacts, are either left out (no first column, no last column, no number
        /// of columns) or given whole: a first and a last column that the source file holds and a number of columns
        /// above zero. Otherwise the result holds AucuneCorrespondanceAdresse, or AucuneCorrespondanceContact.
        /// </summary>
        public static BusinessResult CorrespondancesAdressesEtContact(AssistantImportTiersUIView vue)
        {
            return CorrespondancesAdressesEtContact(vue == null ? null : vue.UpdatingEntity);
        }

        /// <summary>As above, on the wizard's entity.</summary>
        public static BusinessResult CorrespondancesAdressesEtContact(AssistantImportTiersUI assistant)
        {
            var resultat = new BusinessResult();
            if (assistant == null)
            {
                return resultat;
            }
            var colonnesSource = assistant.AssistantTransformationFichier == null || assistant.AssistantTransformationFichier.FichierSource == null
                ? new string[0]
                : assistant.AssistantTransformationFichier.FichierSource.Colonnes.Select(c => c.Name).ToArray();
            if (!CorrespondanceValide(assistant.AdresseLivraisonPremiereColonne, assistant.AdresseLivraisonDerniereColonne, assistant.AdresseLivraisonNombreColonne, colonnesSource))
            {
                resultat.AddError(BusinessErrorKindsGestionCom.ImportTiers.AucuneCorrespondanceAdresse, BusinessErrorResGestionCom.ImportTiers.AucuneCorrespondanceAdresse);
            }
            if (!CorrespondanceValide(assistant.ContactPremiereColonne, assistant.ContactDerniereColonne, assistant.ContactNombreColonne, colonnesSource))
            {
                resultat.AddError(BusinessErrorKindsGestionCom.ImportTiers.AucuneCorrespondanceContact, BusinessErrorResGestionCom.ImportTiers.AucuneCorrespondanceContact);
            }
            return resultat;
        }

        private static bool CorrespondanceValide(string premiereColonne, string derniereColonne, int? nombreColonne, string[] colonnesSource)
        {
            if (string.IsNullOrEmpty(premiereColonne) && string.IsNullOrEmpty(derniereColonne) && nombreColonne == null)
            {
                return true;
            }
            return !string.IsNullOrEmpty(premiereColonne) && !string.IsNullOrEmpty(derniereColonne) && nombreColonne > 0
                && colonnesSource.Contains(premiereColonne, StringComparer.OrdinalIgnoreCase)
                && colonnesSource.Contains(derniereColonne, StringComparer.OrdinalIgnoreCase);
        }
    }
}
