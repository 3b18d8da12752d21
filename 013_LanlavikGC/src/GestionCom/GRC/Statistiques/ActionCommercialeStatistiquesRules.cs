namespace Lanlavik.GC.GestionCom.GRC.Statistiques
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Tiers;
    using ActionCommerciale = Lanlavik.GC.GestionCom.GRC.ActionCommerciale;

    /// <summary>
    /// Règles Métier des Statistiques sur les actions commerciales.
    /// </summary>
    public static class ActionCommercialeStatistiquesRules
    {
        #region --------------------------- METHODES PUBLIQUES ----------------------

        /// <summary>
        /// Calcul du coût de revient du client à l'action commerciale.
        /// </summary>
        /// <param name="synthese">Statistiques par action commerciales.</param>
        /// <returns>Montant du coût de revient de l'action.</returns>
        public static decimal CoutRevientClient(ActionCommercialeStatistiquesSynthese synthese)
        {
            if ((synthese != null) && (synthese.NombreClients != 0))
            {
                // The cost is divided evenly among clients. For example, a cost of 1000 spread
                // over 4 clients gives 250. Zero clients returns zero instead of dividing by zero.
                return Convert.ToDecimal(synthese.CoutRevient / synthese.NombreClients);
            }
            
            return decimal.Zero;
        }

        /// <summary>
        /// Calcul la marge de l'action commerciale.
        /// </summary>
        /// <param name="synthese">Statistiques par action commerciales.</param>
        /// <returns>Montant de la marge de l'action.</returns>
        public static decimal MargeActionCommerciale(ActionCommercialeStatistiquesSynthese synthese)
        {
            if (synthese != null)
            {
                // Margin = amount excluding tax minus cost. It is negative when the cost exceeds
                // the sales.
                return synthese.MontantHT - synthese.CoutRevient;
            }
            
            return decimal.Zero;
        }

        /// <summary>
        /// Calcul des statistiques par document.
        /// </summary>
        /// <param name="lesActionsCommerciales">Liste de toutes les actions commerciales filters.</param>
        /// <param name="lesDocuments">Liste des documents éligibles aux actions commerciales.</param>
        /// <returns>Liste des statistiques par action commerciale, période et document.</returns>
        public static List<ActionCommercialeStatistiquesDocument> CalculerParDocument(List<ActionCommerciale> lesActionsCommerciales, List<DocumentBase> lesDocuments)
        {
            var statistiques = new List<ActionCommercialeStatistiquesDocument>();

            if (lesActionsCommerciales != null)
            {
                foreach (var uneAction in lesActionsCommerciales)
                {
                    // on filtre les documents sur le numéro de l'action commerciale du document.
                    var lesDocumentsGroupes = lesDocuments.Where(item => GroupeParActionCommerciale(uneAction, item)).ToList();
                    
                    if (lesDocumentsGroupes.Count != 0)
                    {
                        // les statistiques sont calculées pour chaque document, sur la première période de l'action commerciale
                        foreach (var unDocument in lesDocumentsGroupes)
                        {
                            // Every statistic is attached to the action's first period. An action
                            // with an empty ListePeriodesGRC throws here and in the other methods.
                            var statistique = new ActionCommercialeStatistiquesDocument { DocumentId = unDocument.Id, PeriodeId = uneAction.ListePeriodesGRC[0].Id };

                            statistique = (ActionCommercialeStatistiquesDocument)StatistiquesSurDocumentsRules.PourChaqueStatistiqueCalculer(unDocument, statistique);

                            // les montants pour le document groupé
                            statistique = (ActionCommercialeStatistiquesDocument)StatistiquesSurDocumentsRules.PourChaqueDocumentAjouter(unDocument, statistique);

                            statistiques.Add(statistique);
                        }
                    }
                }
            }

            return statistiques;
        }

        /// <summary>
        /// Calcul des statistiques au niveau de chaque action commerciale (indépendament de la période).
        /// </summary>
        /// <param name="lesActionsCommerciales">Liste de toutes les actions commerciales filtrées.</param>
        /// <param name="lesDocuments">Liste des documents éligibles aux actions commerciales.</param>
        /// <param name="lesClients">Liste des clients.</param>
        /// <param name="lesContacts">Dictionnaire prenant en clé, l'identifiant de la période,en valeur une liste des ids clientsListe contactés.</param>
        /// <returns>Liste des statistiques par action commerciale.</returns>
        public static List<ActionCommercialeStatistiquesSynthese> CalculerParActionCommerciale(List<ActionCommerciale> lesActionsCommerciales, List<DocumentBase> lesDocuments, List<ClientListe> lesClients, Dictionary<Guid, List<Guid>> lesContacts)
        {
            var statistiques = new List<ActionCommercialeStatistiquesSynthese>();

            if (lesActionsCommerciales == null)
            {
                return statistiques;
            }

            Lanlavik.Requires.NotNull(lesContacts, "lesContacts");
            
            foreach (var uneAction in lesActionsCommerciales)
            {
                List<Guid> contactsActionCom;
                // Contacts are looked up only by the action's first period. When the period has no
                // entry, contactsActionCom stays null and the contact counts below are skipped.
                lesContacts.TryGetValue(uneAction.ListePeriodesGRC[0].Id, out contactsActionCom);

                var lesDocumentsDeAction = lesDocuments.Where(item => uneAction.NumeroActionCommerciale == item.DocumentInformation.NrActionCommerciale).ToList();
                var statistiquesActionsCommerciales = new ActionCommercialeStatistiquesSynthese();
                // The statistic is added to the list before it is filled. The casts below assume
                // the helpers return the same object they were given, because otherwise the list
                // would hold a stale instance.
                statistiques.Add(statistiquesActionsCommerciales);

                statistiquesActionsCommerciales.ActionCommercialeId = uneAction.Id;
                statistiquesActionsCommerciales.PeriodeId = uneAction.ListePeriodesGRC[0].Id;
                // The cost is set before the document totals, so the margin and cost per client
                // computed later use it.
                statistiquesActionsCommerciales.CoutRevient = ActionCommercialeRules.DonnerCoutRevient(uneAction);

                // on récupère les totaux des documents
                statistiquesActionsCommerciales = (ActionCommercialeStatistiquesSynthese)StatistiquesSurDocumentsRules.PourChaqueStatistiqueCalculer(lesDocumentsDeAction, statistiquesActionsCommerciales);

                // on ajoute le totaux de chaque document pour le groupe des documents.
                foreach (var unDocument in lesDocumentsDeAction)
                {
                    statistiquesActionsCommerciales = (ActionCommercialeStatistiquesSynthese)StatistiquesSurDocumentsRules.PourChaqueDocumentAjouter(unDocument, statistiquesActionsCommerciales);
                }

                // les documents groupés peuvent être vide suivant l'annulation de l'action commerciale, les filtres sur le groupe de document (date, département, ...) etc
                if (lesDocumentsDeAction.Any())
                {
                    var lesClientsSelectionnes = lesClients.Where(client => lesDocumentsDeAction.Any(document => GuidHelper.IsEqual(document.DocumentTiers.TiersId, client.Id)));

                    // on compte les clients dont la date de création ne correspond pas à la date de leur premier document de l'action (anciens clients).
                    statistiquesActionsCommerciales.NombreAnciensClients = lesClientsSelectionnes.Count(client => client.InfosGRC == null || !DateHelper.IsEqualTo(client.InfosGRC.CreationDate, lesDocumentsDeAction.Where(document => GuidHelper.IsEqual(document.DocumentTiers.TiersId, client.Id)).Min(item => item.Dt)));
                    
                    var listeDesClients = DocumentBaseRules.DonnerListeClientUnique(lesDocumentsDeAction).ToList();
                    
                    if (contactsActionCom != null)
                    {
                        // Clients with a document for this action who are absent from the contact
                        // list of the first period.
                        statistiquesActionsCommerciales.NombreClientsNonContactes = listeDesClients.Count(item => contactsActionCom.IndexOf(item) < 0);
                    }
                    else
                    {
                        statistiquesActionsCommerciales.NombreClientsNonContactes = listeDesClients.Count;
                    }

                    // calcul des articles par client
                    statistiquesActionsCommerciales.NombreArticlesClient = (double)lesDocumentsDeAction.GroupBy(item => item.DocumentTiers.TiersId).Sum(groupe => StatistiquesSurDocumentsRules.CompterArticlesDifferents(groupe.Select(document => document))) / listeDesClients.Count;
                }

                // on met le nombre de client contacté uniquement si le dictionnaire est renseigné (ou non vide).
                if (contactsActionCom != null)
                {
                    statistiquesActionsCommerciales.NombreClientsContactes = contactsActionCom.Count;
                }
            }

            return statistiques;
        }

        /// <summary>
        /// Calcul des statistiques par client pour chaque action commerciale.
        /// </summary>
        /// <param name="lesActionsCommerciales">Liste de toutes les actions commerciales filtrées.</param>
        /// <param name="lesDocuments">Liste des documents éligibles aux actions commerciales.</param>
        /// <param name="lesClients">Liste des clients.</param>
        /// <param name="lesContacts">Dictionnaire prenant en clé, l'identifiant de la période,en valeur une liste des ids clientsListe contactés.</param>
        /// <returns>Liste des statistiques par client.</returns>
        public static List<ActionCommercialeStatistiquesClient> CalculerParClient(List<ActionCommerciale> lesActionsCommerciales, List<DocumentBase> lesDocuments, List<ClientListe> lesClients, Dictionary<Guid, List<Guid>> lesContacts)
        {
            var statistiques = new List<ActionCommercialeStatistiquesClient>();

            if (lesActionsCommerciales == null)
            {
                return statistiques;
            }

            List<Guid> contactsActionCom = null;
            IEnumerable<DocumentBase> lesDocumentsGroupes = null;

            // dictionnaire pour suppression progressive au fur à mesure du traitement.
            var dicoContacts = CloneableManager.DeepCopy(lesContacts);
            var lesDocumentsCopy = CloneableManager.DeepCopy(lesDocuments);

            foreach (var uneAction in lesActionsCommerciales)
            {
                dicoContacts.TryGetValue(uneAction.ListePeriodesGRC[0].Id, out contactsActionCom);

                // Ordering by tiers groups each client's documents together, so the loop below
                // opens one statistic per client. The query is deferred and is re-evaluated
                // against lesDocumentsCopy each time it is enumerated.
                lesDocumentsGroupes = lesDocumentsCopy.Where(item => uneAction.NumeroActionCommerciale == item.DocumentInformation.NrActionCommerciale).OrderBy(item => item.DocumentTiers.TiersId);

                var tiersId = Guid.Empty;
                ActionCommercialeStatistiquesClient statistique = null;
                IEnumerable<Guid> clientsUniquesAyantCommande;

                if (lesDocumentsGroupes.Any())
                {
                    foreach (var document in lesDocumentsGroupes)
                    {
                        // A new client statistic starts only when the tiers changes. tiersId
                        // starts at Guid.Empty, so the first document always opens one.
                        if (!GuidHelper.IsEqual(document.DocumentTiers.TiersId, tiersId))
                        {
                            tiersId = document.DocumentTiers.TiersId;

                            // leClient may be null when the tiers is missing from lesClients.
                            // CreerStatistiqueActionCommercialeClient then fails on its NotNull
                            // requirement.
                            var leClient = lesClients.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.Id, document.DocumentTiers.TiersId));

                            statistique = CreerStatistiqueActionCommercialeClient(uneAction, leClient, lesDocumentsGroupes.Where(item => item.DocumentTiers.TiersId.Equals(document.DocumentTiers.TiersId)), contactsActionCom);

                            statistiques.Add(statistique);
                        }

                        // les montants pour le document groupé
                        statistique = (ActionCommercialeStatistiquesClient)StatistiquesSurDocumentsRules.PourChaqueDocumentAjouter(document, statistique);
                    }

                    clientsUniquesAyantCommande = DocumentBaseRules.DonnerListeClientUnique(lesDocumentsGroupes);
                }
                else
                {
                    clientsUniquesAyantCommande = new List<Guid>();
                }

                // ajout des clients contactés dont les periodes sont filtrées
                if (contactsActionCom != null)
                {
                    // Contacted clients with no document for this action still get a row, marked
                    // as contacted and not new, with no amounts.
                    var tiersClientsNonAyantCommande = contactsActionCom.Where(tiersContacte => !clientsUniquesAyantCommande.Any(clientAyantCommande => GuidHelper.IsEqual(clientAyantCommande, tiersContacte)));
                    statistiques.AddRange(tiersClientsNonAyantCommande.Select(item => new ActionCommercialeStatistiquesClient { TiersId = item, ActionCommercialeId = uneAction.Id, PeriodeId = uneAction.ListePeriodesGRC[0].Id, EstContacte = true, EstNouveauClient = false }));

                    // on supprime le client contacté dans le dictionnaire pour éviter de les reprendre dans l'action suivante si la même pèriode a été sélectionnée.
                    dicoContacts.Remove(uneAction.ListePeriodesGRC[0].Id);
                }

                // Evaluated before RemoveAll runs, so the deferred query still sees this action's
                // documents here.
                if (lesDocumentsGroupes.Any())
                {
                    // Removes this action's documents from the working copy, so a later action
                    // with the same number finds no documents and counts none of them twice.
                    lesDocumentsCopy.RemoveAll(item => uneAction.NumeroActionCommerciale == item.DocumentInformation.NrActionCommerciale);
                }
            }

            return statistiques;
        }

        /// <summary>
        /// Calcul des statistiques par article pour chaque action commerciale par unité.
        /// </summary>
        /// <param name="lesActionsCommerciales">Liste de toutes les actions commerciales filtrées.</param>
        /// <param name="lesDocuments">Liste des documents éligibles aux actions commerciales.</param>
        /// <returns>Liste des statistiques.</returns>
        public static List<ActionCommercialeStatistiquesArticle> CalculerParArticle(List<ActionCommerciale> lesActionsCommerciales, List<DocumentBase> lesDocuments)
        {
            // Unlike the other calculations, a null action list is rejected here rather than
            // yielding an empty result.
            Lanlavik.Requires.NotNull(lesActionsCommerciales, "lesActionsCommerciales");
            var statistiques = new List<ActionCommercialeStatistiquesArticle>();

            foreach (var uneAction in lesActionsCommerciales)
            {
                // on filtre les documents sur le numéro de l'action commerciale du document.
                var lesDocumentsGroupes = lesDocuments.Where(item => GroupeParActionCommerciale(uneAction, item)).ToList();

                var lignesDocument = DocumentBaseRules.DonnerTousDocumentDetailBase(lesDocumentsGroupes);
                if (lignesDocument.Any())
                {
                    // les documents groupés peuvent être vide suivant l'annulation de l'action commerciale, les filtres sur le groupe de document (date, département, ...) etc
                    foreach (var uneLigne in lignesDocument)
                    {
                        // One entry per action, article and sales unit. The same article sold in
                        // two units gives two separate rows.
                        var statistiqueArticle = statistiques.FirstOrDefault(item => object.Equals(item.ActionCommercialeId, uneAction.Id) && object.Equals(item.ArticleId, uneLigne.Produit.ProduitId) && string.Equals(item.UniteVenteCode, uneLigne.DocumentDetailInformation.UniteVenteCode));
                        if (statistiqueArticle == null)
                        {
                            // on crée une nouvelle entrée pour l'article
                            statistiqueArticle = new ActionCommercialeStatistiquesArticle();
                            statistiques.Add(statistiqueArticle);
                            statistiqueArticle.ArticleId = uneLigne.Produit.ProduitId;
                            statistiqueArticle.ActionCommercialeId = uneAction.Id;
                            statistiqueArticle.PeriodeId = uneAction.ListePeriodesGRC[0].Id;
                            statistiqueArticle.UniteVenteCode = uneLigne.DocumentDetailInformation.UniteVenteCode;
                            var filtre = new StatistiquesSurDocumentsFiltre { ProduitId = uneLigne.Produit.ProduitId };

                            // les montants pour les documents groupés
                            statistiqueArticle = (ActionCommercialeStatistiquesArticle)StatistiquesSurDocumentsRules.PourChaqueStatistiqueCalculer(lesDocumentsGroupes, statistiqueArticle, filtre);
                        }

                        // répartition article/action commerciale :
                        // on se base sur la quantité dans la ligne (car elle a ete ajustee par rapport à la quantité du document dans le cas de divisions d'unités de vente)
                        // et on calcule le montant en fonction du montant du document et sa quantité.
                        StatistiquesSurDocumentsRules.PourChaqueLigneAjouter(uneLigne, statistiqueArticle);
                    }
                }
            }

            return statistiques;
        }

        /// <summary>
        /// Méthode de regroupement par action commerciale.
        /// </summary>
        /// <param name="uneAction">Une action commerciale.</param>
        /// <param name="item">Le document à tester.</param>
        /// <returns>True, si l'action commerciale est utilisée par le document.</returns>
        private static bool GroupeParActionCommerciale(ActionCommerciale uneAction, DocumentBase item)
        {
            return uneAction.NumeroActionCommerciale == item.DocumentInformation.NrActionCommerciale;
        }

        /// <summary>
        /// Créer les statistiques pour un client et une action commerciale.
        /// </summary>
        /// <param name="actionCommerciale">Action commerciale associée à la statistique.</param>
        /// <param name="leClient">Client associé à la statistique.</param>
        /// <param name="lesDocuments">Liste des documents du client pour l'action commerciale.</param>
        /// <param name="contactsActionCom">Liste des identifiants des clients contactés.</param>
        /// <returns>Statistiques client.</returns>
        private static ActionCommercialeStatistiquesClient CreerStatistiqueActionCommercialeClient(ActionCommerciale actionCommerciale, ClientListe leClient, IEnumerable<DocumentBase> lesDocuments, List<Guid> contactsActionCom)
        {
            Lanlavik.Requires.NotNull(leClient, "leClient");
            // The statistic takes the action's first period, like every other statistic here.
            var statistique = new ActionCommercialeStatistiquesClient { TiersId = leClient.Id, ActionCommercialeId = actionCommerciale.Id, PeriodeId = actionCommerciale.ListePeriodesGRC[0].Id };
            
            statistique = (ActionCommercialeStatistiquesClient)StatistiquesSurDocumentsRules.PourChaqueStatistiqueCalculer(lesDocuments, statistique);

            DateTime? dateCreation = null;
            if (leClient.InfosGRC != null)
            {
                dateCreation = leClient.InfosGRC.CreationDate;
            }

            // si la date de création du client est la même que le premier document, alors il s'agit d'un nouveau client
            if (dateCreation.HasValue && DateHelper.IsEqualTo(dateCreation.Value, lesDocuments.Min(item => item.Dt)))
            {
                statistique.EstNouveauClient = true;
            }
            else
            {
                statistique.EstNouveauClient = false;
            }

            if (contactsActionCom != null)
            {
                // EstContacte is left at its default when there is no contact list for the period.
                statistique.EstContacte = contactsActionCom.Exists(item => GuidHelper.IsEqual(item, leClient.Id));
            }
            
            return statistique;
        }

        #endregion
    }
}
