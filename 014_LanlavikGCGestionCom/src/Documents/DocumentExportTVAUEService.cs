using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Service de gestion des Documents pour l'export TVA UE
    /// </summary>
    public class DocumentExportTVAUEService : ServiceBase, IDocumentExportTVAUEService
    {
        /// <summary>
        /// Per-instance cache of countries keyed by ISO code; it lives as long as this service
        /// instance and a code is loaded from the database at most once per instance.
        /// </summary>
        private readonly Dictionary<string, Pays> _dicoPays = new Dictionary<string, Pays>();

        /// <summary>
        /// Cumul le document
        /// </summary>
        /// <param name="ancienDocument">Document dans l'état avant modification</param>
        /// <param name="nouveauDocument">Document dans l'état après modification</param>
        /// <returns></returns>
        public BusinessResult CumulerDocument(Document ancienDocument, Document nouveauDocument)
        {
            BusinessResult br = new BusinessResult();

            // Cumuler les documents dans la table de cumul
            List<DocumentExportTVAUECumul> listeDocumentCumul = new List<DocumentExportTVAUECumul>();
            // Cumuler fills the list from the difference between the old and new states; either
            // document may be null, for a creation or a deletion.
            DocumentExportTVAUERules.Cumuler(listeDocumentCumul, ancienDocument, nouveauDocument);

            // Supprime les lignes avec montant de 0 pour les supprimer de la table de cumul
            listeDocumentCumul = listeDocumentCumul.Where(x => x.MontantHT != 0).ToList();

            // Nothing left to apply: an unchanged amount writes nothing and never reactivates the
            // message.
            if (listeDocumentCumul.Count == 0)
            {
                return br;
            }

            // Appliquer le cumul à chaque ligne
            br.Merge(DocumentExportTVAUEDAL.Cumuler(listeDocumentCumul));
            // Stop before the reactivation step so a failed cumul never re-enables the message.
            if (!br.IsSuccess)
            {
                return br;
            }

            // Si on détecte que le document est passé en dessous du seuil alors on réactive le message
            if (((ancienDocument != null) || (nouveauDocument != null))
                && (listeDocumentCumul.Sum(x => x.MontantHT) < 0))
            {
                // Calcul de l'année sur laquelle doit s'effectuer le calcul Export TVA UE
                int annee = nouveauDocument?.Dt.Year ?? ancienDocument.Dt.Year;
                // Year and company come from the new document when present, otherwise from the old
                // one; the null test above guarantees one of them exists.
                Guid entrepriseId = nouveauDocument?.SocieteId ?? ancienDocument.SocieteId;

                // A negative total means the document lowered the cumul, for example old 1000 and
                // new 600 give -400, so the company may have dropped back under the threshold and
                // the message is shown again.
                br.Merge(DocumentExportTVAUEDAL.ReactivationMessage(entrepriseId, annee));
            }

            return br;
        }

        /// <summary>
        /// Charge les informations pour le document s'il dépasse un seuil d'Export TVA UE Particulier 
        /// </summary>
        /// <param name="documentApresModification">Document qui doit être contrôlé s'il est export TVA UE</param>
        /// <param name="estDepuisSiteCentral">Vrai si l'appel provient en provenance du Site Central</param>
        /// <returns>Liste des informations pour savoir les chiffres des dépassements d'export TVA UE d'une année pour une société</returns>
        public BusinessResult<List<DepassementSeuilExportUE>> ChargerDepassementSeuilExportUE(DocumentPourSeuilExportTVAUE documentApresModification, bool estDepuisSiteCentral)
        {
            // The DTO is required; a null argument fails here rather than in the conversion below.
            Requires.NotNull(documentApresModification, "documentApresModification");

            BusinessResult<List<DepassementSeuilExportUE>> brRetour = new BusinessResult<List<DepassementSeuilExportUE>>
            {
                Value = new List<DepassementSeuilExportUE>()
            };

            // Le chargement d'informations se fait uniquement depuis le contexte du Site Central
            if (!estDepuisSiteCentral)
            {
                // Outside the Site Central context an empty list is returned with a successful
                // result.
                return brRetour;
            }

            // The message check uses the year of the modified document's date, not the current
            // year.
            BusinessResult<bool> brAffichageMessage = EstAffichageMessage(documentApresModification.EntrepriseId, documentApresModification.Date.Year);
            brRetour.Merge(brAffichageMessage);

            // Si l'affichage d'un message n'est pas requis alors stoppé le processus
            if (!brAffichageMessage.IsSuccess || !brAffichageMessage.Value)
            {
                // A failed check and a disabled message both end here with the empty list.
                return brRetour;
            }

            // Charger à l'état précédent le document avant sa modifications, pour s'assurer qu'il y a bien besoin d'appliquer un export TVA UE
            Document ancienDocument = new DocumentService().Charger(documentApresModification.DocumentId, out BusinessResult brA);
            // The stored state is loaded before the modified one is built, so the cumul compares
            // database content with the incoming changes.
            brRetour.Merge(brA);

            if (!brRetour.IsSuccess)
            {
                return brRetour;
            }

            // Récupère le document après modifications dans un DTO
            Document nouveauDocument = DonnerDocumentPourCalculCumul(documentApresModification);

            // Déterminer si le document est un Export TVA UE particulier
            BusinessResult<bool> brEstExportTVAUE = CalculerEstExportTVAUE(nouveauDocument);
            brRetour.Merge(brEstExportTVAUE);

            if (!brRetour.IsSuccess)
            {
                return brRetour;
            }

            // The export flag is set on the rebuilt document before the cumul, since the DTO does
            // not carry it.
            nouveauDocument.EstExportTVAUE = brEstExportTVAUE.Value;

            // Déterminer si le montant du document passe le seuil en dessous ou au dessus
            List<DocumentExportTVAUECumul> divisionDesDocumentsEnCinqListes = new List<DocumentExportTVAUECumul>();
            DocumentExportTVAUERules.Cumuler(divisionDesDocumentsEnCinqListes, ancienDocument, nouveauDocument);

            // Calcul de la différence de montant entre l'ancien et le nouveau document
            decimal montant = divisionDesDocumentsEnCinqListes.Sum(x => x.MontantHT);
            // A zero difference returns the empty list: the change cannot move the cumul across
            // the threshold.
            if (montant != 0)
            {
                // Charger les informations de dépassement du seuil pour l'année du document
                return DocumentExportTVAUEDAL.ChargerDepassementSeuilExportUE(documentApresModification.EntrepriseId, documentApresModification.Date.Year, montant);
            }

            return brRetour;
        }

        /// <summary>
        /// Sauvegarde le paramétrage pour ne plus voir le message
        /// </summary>
        /// <param name="entrepriseId">Société sur laquelle sauvegarder le paramétrage</param>
        /// <param name="annee">Année actuelle pour laquelle on change la visibilité du message</param>
        /// <returns></returns>
        public BusinessResult SauverNePlusVoir(Guid entrepriseId, int annee)
        {
            return DocumentExportTVAUEDAL.SauverNePlusVoir(entrepriseId, annee);
        }


        /// <summary>
        /// Méthode de contrôle pour savoir si en cours de modification la remise en dessous du seuil est autorisée
        /// </summary>
        /// <param name="entrepriseId">Société sur laquelle regarder</param>
        /// <param name="annee">Année actuelle pour laquel on souhaite savoir si l'affichage est autorisé</param>
        /// <returns>Vrai si l'affichage du message est autorisé</returns>
        public BusinessResult<bool>EstAffichageMessage(Guid entrepriseId, int annee)
        {
            return DocumentExportTVAUEDAL.EstAffichageMessage(entrepriseId, annee);
        }

        /// <summary>
        /// Méthode de contrôle sur l'état de l'export TVA UE du document
        /// </summary>
        /// <param name="document">Document à contrôler</param>
        /// <returns>Vrai si le document est un export TVA UE</returns>
        public BusinessResult<bool> CalculerEstExportTVAUE(Document document)
        {
            // Both the client country and the taxation country are resolved from the same loaded
            // list.
            Requires.NotNull(document, "document");

            BusinessResult<bool> brRetour = new BusinessResult<bool>();

            BusinessResult<List<Lanlavik.GC.Common.Pays>> brPays = ChargerListePays(document);
            brRetour.Merge(brPays);

            if (!brRetour.IsSuccess)
            {
                return brRetour;
            }

            // The client country comes from the installation setting, not from the document.
            Pays paysClient = PaysRules.DonnerPaysParCodeIso(GCService.RenvoyerPaysClient(), brPays.Value);
            Pays paysTaxation = PaysRules.DonnerPaysParCodeIso(document.PaysTaxation, brPays.Value);

            brRetour.Value = DocumentExportTVAUERules.EstVenteParticulierUE(document, paysClient, paysTaxation);
            return brRetour;
        }

        /// <summary>
        /// Méthode de contrôle sur l'état de l'export TVA UE du document
        /// </summary>
        /// <param name="documentApresModification">Document à contrôler</param>
        /// <returns>Vrai si le document est export TVA UE incorrect</returns>
        public BusinessResult<bool> EstExportTVAUEIncorrecte(DocumentPourSeuilExportTVAUE documentApresModification)
        {
            Requires.NotNull(documentApresModification, "documentApresModification");

            // Works only on the DTO state; unlike ChargerDepassementSeuilExportUE the stored
            // document is not loaded.
            Document documentEnCours = DonnerDocumentPourCalculCumul(documentApresModification);
            BusinessResult<bool> brRetour = new BusinessResult<bool>();

            BusinessResult<List<Lanlavik.GC.Common.Pays>> brPays = ChargerListePays(documentEnCours);
            brRetour.Merge(brPays);

            if(!brRetour.IsSuccess)
            {
                return brRetour;
            }

          Pays paysClient = PaysRules.DonnerPaysParCodeIso(GCService.RenvoyerPaysClient(), brPays.Value);
          Pays paysTaxation = PaysRules.DonnerPaysParCodeIso(documentEnCours.PaysTaxation, brPays.Value);

          brRetour.Value = DocumentExportTVAUERules.EstVenteDistanceNonIdentifiableParticulierUE(documentEnCours, paysClient, paysTaxation);
          return brRetour;
        }

        /// <summary>
        /// Chargement d'une liste de pays ISO sous forme de liste de POJO
        /// Optimisation des appels base or utilisation du cache local pour les requêtes déjà chargées
        /// </summary>
        /// <param name="document">Document pour lequel on souhaite connaître les informations des pays a taxer</param>
        /// <returns>Liste des pays correspondants aux codes ISO</returns>
        private BusinessResult<List<Lanlavik.GC.Common.Pays>> ChargerListePays(Document document)
        {
            Requires.NotNull(document, "document");

            // The HashSet removes a duplicate when the taxation country equals the client country,
            // so one code is requested once.
            HashSet<string> listeCodeIso = new HashSet<string> { GCService.RenvoyerPaysClient(), document.PaysTaxation };

            return ChargerListePays(listeCodeIso.ToList());
        }

        /// <summary>
        /// Chargement d'une liste de pays ISO sous forme de liste de POJO
        /// Optimisation des appels base or utilisation du cache local pour les requêtes déjà chargées
        /// </summary>
        /// <param name="listeCodeIsoPays">listeCodeIsoPays</param>
        /// <returns>Liste des pays correspondants aux codes ISO</returns>
        private BusinessResult<List<Lanlavik.GC.Common.Pays>> ChargerListePays(IEnumerable<string> listeCodeIsoPays)
        {
            BusinessResult<List<Lanlavik.GC.Common.Pays>> brRetour = new BusinessResult<List<Lanlavik.GC.Common.Pays>>
            {
                Value = new List<Lanlavik.GC.Common.Pays>()
            };

            List<string> listeCodeIsoPaysAuParametrageAConsulter = new List<string>();

            foreach (string codeIsoPays in listeCodeIsoPays)
            {
                // Cached codes are served without a database call; only the misses are collected
                // for the query.
                if (_dicoPays.TryGetValue(codeIsoPays, out Pays pays))
                {
                    brRetour.Value.Add(pays);
                }
                else
                {
                    listeCodeIsoPaysAuParametrageAConsulter.Add(codeIsoPays);
                }
            }

            if(listeCodeIsoPays.Any())
            {
                // Appeler la base pour charger les informations des pays
                BusinessResult<List<Lanlavik.GC.Common.Pays>> brPays = new DonneesFixesCommunService().ChargerListePartiellePays(listeCodeIsoPaysAuParametrageAConsulter);
                brRetour.Merge(brPays);

                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }

                // Ajoute tous les pays trouvés en base dans le dico interne et ajoute les en même temps dans la liste des valeurs retournées
                foreach (string codeIso in listeCodeIsoPaysAuParametrageAConsulter)
                {
                    // Each queried code is cached and returned with whatever DonnerPaysParCodeIso
                    // finds for it in the loaded list.
                    Pays pays = PaysRules.DonnerPaysParCodeIso(codeIso, brPays.Value);
                    // Dictionary.Add throws if the code is already cached, so the list of codes to
                    // query must hold no duplicate and no code already cached.
                    _dicoPays.Add(codeIso, pays);
                    brRetour.Value.Add(pays);
                }
            }

            return brRetour;
        }

        /// <summary>
        /// Méthode de traduction d'un DTO dans son POJO pour les calculs d'un Export TVA UE particulier
        /// </summary>
        /// <param name="documentPourCumulDepuisInterop">DTO du Document à convertir</param>
        /// <returns>POJO du Document</returns>
        private static Document DonnerDocumentPourCalculCumul(DocumentPourSeuilExportTVAUE documentPourCumulDepuisInterop)
        {
            Requires.NotNull(documentPourCumulDepuisInterop, "documentPourCumulDepuisInterop");

            // Only the fields used by the threshold calculation are copied; the VAT amount is
            // derived, for example TTC 120 and HT 100 give 20.
            return new Document
            {
                SocieteId = documentPourCumulDepuisInterop.EntrepriseId,
                Id = documentPourCumulDepuisInterop.DocumentId,
                TypeDocument = documentPourCumulDepuisInterop.TypeDocument,
                Dt = documentPourCumulDepuisInterop.Date,
                MontantHT = documentPourCumulDepuisInterop.MontantHt,
                MontantTTC = documentPourCumulDepuisInterop.MontantTtc,
                PaysTaxation = documentPourCumulDepuisInterop.PaysTaxationId,
                MontantTVA = (documentPourCumulDepuisInterop.MontantTtc - documentPourCumulDepuisInterop.MontantHt),
                TransporteurId = documentPourCumulDepuisInterop.TransporteurId
            };
        }

    }
}
