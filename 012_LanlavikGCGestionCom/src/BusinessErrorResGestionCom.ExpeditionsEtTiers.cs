namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Definit les resources des erreurs
    /// </summary>
    public static partial class BusinessErrorResGestionCom
    {
        /// <summary>
        /// Resource d'erreur liée à l'impression Z de caisse
        /// </summary>
        public static class ImpressionZCaisse
        {
            /// <summary>
            /// La date de fin de la recherche doit être supérieure ou égale à la date de début
            /// </summary>
            public readonly static string DateFinInferieurDateDebut = "GestionCom.TPV.Erreur.ImpressionTPVZCaisse.DateFinInferieurDateDebut";
            /// <summary>
            /// La date de fin de la recherche doit être inférieure ou égale à "Date de dernière caisse"
            /// </summary>
            public readonly static string DateFinSuperieurDerniereCaisse = "GestionCom.TPV.Erreur.ImpressionTPVZCaisse.DateFinSuperieurDerniereCaisse";
            /// <summary>
            /// Une sociétè doit être renseignée
            /// </summary>
            public readonly static string SocieteObligatoire = "GestionCom.TPV.Erreur.ImpressionTPVZCaisse.SocieteObligatoire";
            /// <summary>
            /// Aucun ticket Z de caisse à imprimer
            /// </summary>
            public readonly static string AucunZCaisseAEditer = "GestionCom.TPV.Erreur.ImpressionTPVZCaisse.AucunZCaisseAEditer";
            /// <summary>
            /// Certaines caisses ne sont pas cloturées
            /// </summary>
            public readonly static string CaisseOuverte = "GestionCom.TPV.Erreur.ImpressionTPVZCaisse.CaisseOuverte";
            /// <summary>
            /// Un site doit être renseigné
            /// </summary>
            public readonly static string SiteObligatoire = "GestionCom.TPV.Erreur.ImpressionTPVZCaisse.SiteObligatoire";
            /// <summary>
            /// Une date de début doit être renseignée
            /// </summary>
            public readonly static string DateDebutObligatoire = "GestionCom.TPV.Erreur.ImpressionTPVZCaisse.DateDebutObligatoire";
            /// <summary>
            /// Une date de fin doit être renseignée
            /// </summary>
            public readonly static string DateFinObligatoire = "GestionCom.TPV.Erreur.ImpressionTPVZCaisse.DateFinObligatoire";
            /// <summary>
            /// Au moins une date doit être renseignée
            /// </summary>
            public readonly static string DatesObligatoire = "GestionCom.TPV.Erreur.ImpressionTPVZCaisse.DatesObligatoire";
            /// <summary>
            /// Interdiction d'éditer plusieurs caisse si aucun paramètre n'est renseigné
            /// </summary>
            public readonly static string MulticaisseInterdit = "GestionCom.TPV.Erreur.ImpressionTPVZCaisse.MulticaisseInterdit";
        }
        /// <summary>
        /// Resource d'erreur liée à l'impression des tickets et factures
        /// </summary>
        public static class ImpressionTicketsFactures
        {
            /// <summary>
            /// Le type de document doit être renseigné
            /// </summary>
            public readonly static string TypeDocumentObligatoire = "GestionCom.TPV.Erreur.ImpressionTicketsFactures.TypeDocumentObligatoire";
        }
        /// <summary>
        /// Resource d'erreur liée au paramètrage concerto
        /// </summary>
        public static class ParamConcerto
        {
            /// <summary>
            /// Le nr de ressortissant est obligatoire
            /// </summary>
            public readonly static string NrRessortissantObligatoire = "GestionCom.Concerto.Erreur.ParamConcerto.NrRessortissantObligatoire";
            /// <summary>
            /// L'opérateur est obligatoire
            /// </summary>
            public readonly static string OperateurObligatoire = "GestionCom.Concerto.Erreur.ParamConcerto.OperateurObligatoire";
            /// <summary>
            /// Certificat obligatoire.
            /// </summary>
            public readonly static string CertificatObligatoire = "GestionCom.Concerto.Erreur.ParamConcerto.CertificatObligatoire";
        }
        /// <summary>
        /// Resource d'erreur liée au concerto
        /// </summary>
        public static class Concerto
        {
            /// <summary>
            /// Les paramètres accès web service Concerto sont incorrects.
            /// </summary>
            public readonly static string ParamConcertoInexistant = "GestionCom.Concerto.Erreur.Concerto.ParamConcertoInexistant";
            /// <summary>
            /// Impossible d'émettre dans Concerto.
            /// </summary>
            public readonly static string EchecEmissionConcerto = "GestionCom.Concerto.Erreur.Concerto.EchecEmissionConcerto";
            /// <summary>
            /// Presence de scenario Concerto non disponible sur GC.
            /// </summary>
            public readonly static string ExtractionScenarioConcerto = "GestionCom.Concerto.Erreur.Concerto.ExtractionScenarioConcerto";
            /// <summary>
            /// Article non autorisé dans Concerto.
            /// </summary>
            public readonly static string ArticleNonAutorise = "GestionCom.Concerto.Erreur.Concerto.ArticleNonAutorise";
            /// <summary>
            /// Article avec nomenclature.
            /// </summary>
            public readonly static string ArticleNomenclature = "GestionCom.Concerto.Erreur.Concerto.ArticleNomenclature";
            /// <summary>
            /// Article qui contient une nomenclature non autorisée.
            /// </summary>
            public readonly static string ArticleFormatNomenclature = "GestionCom.Concerto.Erreur.Concerto.ArticleFormatNomenclature";
            /// <summary>
            /// Article qui n'a pas une correspondance concerto.
            /// </summary>
            public readonly static string ArticleCorrespConcerto = "GestionCom.Concerto.Erreur.Concerto.ArticleCorrespConcerto";
            /// <summary>
            /// Champ obligatoire.
            /// </summary>
            public readonly static string ChampObligatoire = "Le champ '{0}' est obligatoire";
            /// <summary>
            /// Rubrique obligatoire.
            /// </summary>
            public readonly static string RubriqueObligatoire = "La rubrique '{0}' est obligatoire";
            /// <summary>
            /// Format du champ incorrect
            /// </summary>
            public readonly static string ChampFormatIncorrect = "Le format du champ '{0}' est incorrect";
            /// <summary>
            /// Problème lors de l'obtention du certificat.
            /// </summary>
            public readonly static string ObtentionCertificat = "GestionCom.Concerto.Erreur.Concerto.ObtentionCertificat";
            /// <summary>
            /// Erreur lors de la sérialisation de l'objet.
            /// </summary>
            public readonly static string ErreurSerialisation = "GestionCom.Concerto.Erreur.Concerto.ErreurSerialisation";
            /// <summary>
            /// Erreur lors de l'invocation du web service Concerto.
            /// </summary>
            public readonly static string ErreurInvocationWS = "GestionCom.Concerto.Erreur.Concerto.ErreurInvocationWS";
            /// <summary>
            /// L'adresse de connexion au web concerto n'a pas été trouvé.
            /// </summary>
            public readonly static string EndPointNonTrouve = "GestionCom.Concerto.Erreur.Concerto.EndPointNonTrouve";
            /// <summary>
            /// L'opération est impossible. Présence d'un article cognac et armagnac dans la commande.
            /// </summary>
            public readonly static string PresenceArticleCognacEtArmagnac = "GestionCom.Concerto.Erreur.Concerto.PresenceArticleCognacEtArmagnac";
            /// <summary>
            /// Au moins un paramétrage Concerto n'est pas correct
            /// </summary>
            public readonly static string VerifParamConcerto = "GestionCom.Concerto.Erreur.Concerto.VerifParamConcerto";
        }
        /// <summary>
        /// Resource d'erreur lies à l'optimisation des frais de port.
        /// </summary>
        public static class OptimisationFraisPort
        {
            /// <summary>
            /// Le code postal est obligatoire.
            /// </summary>
            public readonly static string CodePostalObligatoire = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.CodePostalObligatoire";
            /// <summary>
            /// L'unité est obligatoire.
            /// </summary>
            public readonly static string UniteObligatoire = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.UniteObligatoire";
            /// <summary>
            /// Le type de port est obligatoire.
            /// </summary>
            public readonly static string TypePortObligatoire = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.TypePortObligatoire";
            /// <summary>
            /// Le pays est obligatoire.
            /// </summary>
            public readonly static string PaysObligatoire = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.PaysObligatoire";
            /// <summary>
            /// Le nombre doit être supérieur à 0.
            /// </summary>
            public readonly static string NombreSupZero = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.NombreSupZero";
            /// <summary>
            /// Le nombre doit être supérieur à 0.
            /// </summary>
            public readonly static string NombreSupZeroUniteTransporteur = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.NombreSupZeroUniteTransporteur";
            /// <summary>
            /// Code TVA non trouvé dans GC.
            /// </summary>
            public readonly static string CodeTVANonTrouve = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.CodeTVANonTrouve";
            /// <summary>
            /// Le code TVA est inexistant dans GC.
            /// </summary>
            public readonly static string TVAInexistante = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.TVAInexistante";
            /// <summary>
            /// Aucun transporteur correspondant aux critères de sélection. 
            /// </summary>
            public readonly static string AucunTransporteur = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.AucunTransporteur";
            /// <summary>
            /// Aucun article renseigné pour les port.
            /// </summary>
            public readonly static string ArticlePortNonTrouve = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.AucunArticlePort";
            /// <summary>
            /// Aucune situation TVA trouvée correspondant aux codes.
            /// </summary>
            public readonly static string SituationTVANonTrouve = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.AucunSituationTVA";
            /// <summary>
            /// Pas le même mode de facturation tiers facturé.
            /// </summary>
            public readonly static string ModeFacturationTiersDifferent = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.ModeFacturationTiersDifferent";

            /// <summary>
            /// Distinct key from TVAInexistante above; the two resolve to different resources, so
            /// each can carry its own text.
            /// </summary>
            public readonly static string TVAInexistanteErreur = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.TVAInexistanteErreur";
            /// <summary>
            /// Distinct key from CodeTVANonTrouve above; the two resolve to different resources.
            /// </summary>
            public readonly static string CodeTVANonTrouveErreur = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.CodeTVANonTrouveErreur";
            /// <summary>
            /// The key ends in "PresenceDocumentComptabilise" while the field name is spelled
            /// differently; lookups use the key text. RepartitionRemiseQuantitative has a field
            /// with the same name under a different group path, so the two are separate resources.
            /// </summary>
            public readonly static string PresenceDocumentComptablilise = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.PresenceDocumentComptabilise";
            /// <summary>
            /// Key for documents left in error in this group.
            /// </summary>
            public readonly static string DocumentsEnErreur = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.DocumentsEnErreur";
            /// <summary>
            /// Erreur lors de la mise à jour d'un document.
            /// </summary>
            public readonly static string ErreurMajDocument = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.ErreurMajDocument";
            /// <summary>
            /// La SMR est déjà facturée.
            /// </summary>
            public readonly static string PresenceTitreMouvementCloture = "GestionCom.Expeditions.Erreur.OptimisationFraisPort.PresenceTitreMouvementCloture";
        }
        /// <summary>
        /// Ressource d'erreur liées à l'impression du stock
        /// </summary>
        public static class ImpressionStock
        {
            /// <summary>
            /// Trop de données à imprimer.
            /// </summary>
            public readonly static string TropDeDonneesAImprimer = "GestionCom.Stock.Erreur.ImpressionStock.TropDeDonneesAImprimer";
            /// <summary>
            /// Impossible d'ouvrir la saisie d'un événement d'impression du stock qui est déjà ouverte.
            /// </summary>
            public readonly static string SaisieImpressionDejaOuverte = "GestionCom.Stock.Erreur.ImpressionStock.SaisieImpressionDejaOuverte";
        }
        /// <summary>
        /// Ressources d'erreur liées à la justification du stock
        /// </summary>
        public static class JustificationStockGcComptaMat
        {
            /// <summary>
            /// Au moins 1 case à cocher est demandée dans l'action Détention Droit.
            /// </summary>
            public readonly static string AuMoinsUneCaseDetentionDroit = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.DetentionDroit";
            /// <summary>
            /// Au moins 1 case à cocher est demandée dans l'action Etat Fiscal.
            /// </summary>
            public readonly static string AuMoinsUneCaseEtatFiscal = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.EtatFiscal";
            /// <summary>
            /// Au moins 1 case à cocher est demandée dans l'action Titre Mouvement.
            /// </summary>
            public readonly static string AuMoinsUneCaseTitreMvt = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.TitreMvt";
            /// <summary>
            /// Au moins 1 case à cocher est demandée dans l'action Entrée/Sortie.
            /// </summary>
            public readonly static string AuMoinsUneCaseES = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.ES";
            /// <summary>
            /// la date de mouvement doit être supérieure ou égale à la "date du stock théorique".
            /// </summary>
            public readonly static string DateMvt = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.DateMvt";
            /// <summary>
            /// La date du mouvement doit être inférieure ou égale à la date d'aujourd'hui.
            /// </summary>
            public readonly static string DatesIncoherentes = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.DatesIncoherentes";
            /// <summary>
            /// La date du Stock n'est pas renseignée.
            /// </summary>
            public readonly static string DateStock = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.DateStock";
            /// <summary>
            /// Produit concerné non renseigné.
            /// </summary>
            public readonly static string ProduitConcerne = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.ProduitConcerne";
            /// <summary>
            /// la date du mouvement doit être antérieure à la date du mois non cloturé.
            /// </summary>
            public readonly static string DateMvtMoisNonCloturee = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.DateMvtMoisNonCloturee";
            /// <summary>
            /// Incohérence entre le % alcool du produit et son % alcool du produit du tiers de l'unité de volume du stock.
            /// </summary>
            public readonly static string IncoherenceProduitUniteVolume = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.IncoherenceProduitUniteVolume";
            /// <summary>
            /// Incohérence entre le champs mode sortie capsule et le conditionnement du produit du tiers de l'unité de volume du stock.
            /// </summary>
            public readonly static string IncoherenceModeSortieCapsuleFmt = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.IncoherenceModeSortieCapsuleFmt";
            /// <summary>
            /// La date du mouvement doit être supérieure ou égale aux dates des mouvements DRM en cours.
            /// </summary>
            public readonly static string DateAnterieureDRMEnCours = "GestionCom.Stock.Erreur.JustificationStockGcComptaMat.DateAnterieureDRMEnCours";
        }
        /// <summary>
        /// Ressource d'erreurs liés aux paramètres des expéditions
        /// </summary>
        public static class ParamExpeditions
        {
            /// <summary>
            /// Ressource d'erreur : Il ne peut y avoir qu'un paramétrage par couple (Transporteur,Conditionnement)
            /// </summary>
            public readonly static string CoupleTransporteurConditionnementMultiple = "GestionCom.Expeditions.Erreur.ParamExpeditions.CoupleTransporteurConditionnementMultiple";

            /// <summary>
            /// Ressource d'erreur : Le coefficient de % de taxe doit être supérieur à 0.
            /// </summary>
            public readonly static string CoefficientSupZero = "GestionCom.Expeditions.Erreur.ParamExpeditions.CoefficientSupZero";

            /// <summary>
            /// Une unité de colisage doit etre renseignée.
            /// </summary>
            public readonly static string ConditionnementObligatoire = "GestionCom.Expeditions.Erreur.ParamExpeditions.ConditionnementObligatoire";
        }
        /// <summary>
        /// Ressources d'erreurs liées à la palettisation d'une expédition.
        /// </summary>
        public static class Palettisation
        {
            /// <summary>
            /// Ressource d'erreur : Le nombre de colis à palettiser est supérieur au nombre de colis restants.
            /// </summary>
            public readonly static string ColisRestantsInsuffisants = "GestionCom.Expeditions.Erreur.Palettisation.ColisRestantsInsuffisants";

            /// <summary>
            /// Ressources d'erreur : Aucun colis n'est palettisé.
            /// </summary>
            public readonly static string AucunColisPalettise = "GestionCom.Expeditions.Erreur.Palettisation.AucunColisPalettise";
            /// <summary>
            /// Ressources d'erreur : le nombre de colis par palette dépasse le nombre de colis autorisé pour un transporteur.
            /// </summary>
            public readonly static string NbColisParPalDepasse = "GestionCom.Expeditions.Erreur.Palettisation.NbColisParPalDepasse";
            /// <summary>
            /// Ressource d'erreur : le nombre de palette doit être supérieur à 0.
            /// </summary>
            public readonly static string NbPalSupZero = "GestionCom.Expeditions.Erreur.Palettisation.NbPalSupZero";
            /// <summary>
            /// Ressource d'erreur : le nombre de colis par palette doit être supérieur à 0.
            /// </summary>
            public readonly static string NbColParPalSupZero = "GestionCom.Expeditions.Erreur.Palettisation.NbColParPalSupZero";
            /// <summary>
            /// Un nombre de colis par palette doit être renseigné.
            /// </summary>
            public readonly static string NbColParPalPositif = "GestionCom.Expeditions.Erreur.Palettisation.NbColParPalPositif";
            /// <summary>
            /// Palette obligatoire.
            /// </summary>
            public readonly static string PaletteObligatoire = "GestionCom.Expeditions.Erreur.Palettisation.PaletteObligatoire";
            /// <summary>
            /// N°palet déjà existant.
            /// </summary>
            public readonly static string ChevauchementNrPalet = "GestionCom.Expeditions.Erreur.Palettisation.ChevauchementNrPalet";
            /// <summary>
            /// Contacter la société Lanlavik pour rajouter SD dans la liste des caractères réservés pour les palettes des clients EDI
            /// </summary>
            public readonly static string UtiliserPalSDPourClientEDI = "GestionCom.Expeditions.Erreur.Palettisation.UtiliserPalSDPourClientEDI";
            /// <summary>
            /// Votre numéro de palet doit être supérieur à 0
            /// </summary>
            public readonly static string NrPaletSupZero = "GestionCom.Expeditions.Erreur.Palettisation.NrPaletSupZero";

        }
        /// <summary>
        /// Ressource d'erreur liées aux paramétrages des expéditions
        /// </summary>
        public static class Expedition
        {
            /// <summary>
            /// Ressource d'erreur : Une heure d'expédition est obligatoire
            /// </summary>
            public readonly static string HeureExpeditionObligatoire = "GestionCom.Expeditions.Erreur.Expedition.HrExpedition";
            /// <summary>
            /// Ressource d'erreur : Empêche le blocage de la fenêtre en interrographant d'autres méthodes publiques, alors que la fenêtre de saisie est ouverte (Réinitialisation Globale)
            /// </summary>
            public readonly static string FenetreExpeditionOuverte = "GestionCom.Expeditions.Erreur.Expedition.FenetreExpeditionOuverte";
            /// <summary>
            /// Ressource d'erreur : l'heure est incorrecte
            /// </summary>
            public readonly static string HeureExpeditionIncorrecte = "GestionCom.Expeditions.Erreur.Expedition.HrExpeditionIncorrecte";
            /// <summary>
            /// Ressource d'erreur : Il n'y a aucun document non expédiable
            /// </summary>
            public readonly static string ExpeditionSansDocument = "GestionCom.Expeditions.Erreur.Expedition.ExpeditionSansDocument";
            /// <summary>
            /// Ressource d'erreur : Les différents contenants proviennent de document asscocié à des paramètres de colisages différents
            /// </summary>
            public readonly static string ParamsColisageDifferents = "GestionCom.Expeditions.Erreur.Expedition.ParamsColisageDifferents";
            /// <summary>
            /// Ressource d'erreur : Aucune type de document n'a été déclarée dans le tiers livré.
            /// </summary>
            public readonly static string AucunTypeDocumentCoche = "GestionCom.Expeditions.Erreur.Expedition.AucunTypeDocumentCoche";
            /// <summary>
            /// Ressource d'erreur : Aucun colis n'a été sélectionné.
            /// </summary>
            public readonly static string AucunColisSelectionne = "GestionCom.Expeditions.Erreur.Expedition.AucunColisSelectionne";
            /// <summary>
            /// Ressource d'erreur : Aucune palette n'a été sélectionnée.
            /// </summary>
            public readonly static string AucunePaletteSelectionnee = "GestionCom.Expeditions.Erreur.Expedition.AucunePaletteSelectionnee";
            /// <summary>
            /// Ressource d'erreur : Aucun article n'a été sélectionné.
            /// </summary>
            public readonly static string AucunArticleSelectionne = "GestionCom.Expeditions.Erreur.Expedition.AucunArticleSelectionne";
            /// <summary>
            /// Ressource d'erreur : Numéro de colis déjà utilisé.
            /// </summary>
            public readonly static string ChevauchementNrColis = "GestionCom.Expeditions.Erreur.Expedition.ChevauchementNrColis";
            /// <summary>
            /// Ressource d'erreur : SSCC obligatoire.
            /// </summary>
            public readonly static string NumeroSSCCObligatoire = "GestionCom.Expeditions.Erreur.Expedition.NumeroSSCCObligatoire";
            /// <summary>
            /// Erreur lors de l'impression d'une des expéditions cochées.
            /// </summary>
            public readonly static string ErreurImpressionExpedition = "GestionCom.Expeditions.Erreur.Expedition.ErreurImpressionExpedition";
        }
        /// <summary>
        /// Ressources d'erreurs sur les Transporteurs
        /// </summary>
        public static class Transporteur
        {
            /// <summary>
            /// Ressource d'erreur : Le taux de dégradation ne peut pas être supérieur à 5% ou inférieur à 0%.
            /// </summary>
            public readonly static string TauxIncorrect = "GestionCom.Tiers.Erreur.TaxeGazole.TauxIncorrect";
            /// <summary>
            /// Ressource d'erreur : Des documents sont à traiter car ils ont été saisis avant l'enregistrement des paramètres.
            /// </summary>
            public readonly static string DocumentARecalculer = "GestionCom.Tiers.Erreur.TaxeGazole.DocumentARecalculer";
            /// <summary>
            /// Ressource d'erreur : Le champ Nom est obligatoire.
            /// </summary>
            public readonly static string NomObligatoire = "GestionCom.Tiers.Erreur.Transporteur.NomObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Dénomination sociale est obligatoire.
            /// </summary>
            public readonly static string DenominationObligatoire = "GestionCom.Tiers.Erreur.Transporteur.DenominationObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Forme juridique est obligatoire.
            /// </summary>
            public readonly static string FormeJuridiqueObligatoire = "GestionCom.Tiers.Erreur.Transporteur.FormeJuridiqueObligatoire";
        }
        /// <summary>
        /// Ressources d'erreurs liés au colisage d'une expédition.
        /// </summary>
        public static class Colisage
        {
            /// <summary>
            /// Ressource d'erreur : La quantité totale d'un colis doit être inférieure à la quantité portée sur les colis.
            /// </summary>
            public readonly static string QtTotSupQtParCol = "GestionCom.Expeditions.Erreur.Colisage.QtTotSupQtParCol";
            /// <summary>
            /// Ressource d'erreur : Le produit de la ligne doit être renseigné.
            /// </summary>
            public readonly static string ProduitObligatoire = "GestionCom.Expeditions.Erreur.Colisage.ProduitObligatoire";
            /// <summary>
            /// Ressource d'erreur : Stock insuffisant pour l'article cadeau.
            /// </summary>
            public readonly static string StockArticleCadeau = "GestionCom.Expeditions.Erreur.Colisage.StockArticleCadeau";
            /// <summary>
            /// Ressource d'erreur : numéro de colis existant.
            /// </summary>
            public readonly static string ChevauchementNrColis = "GestionCom.Expeditions.Erreur.Colisage.ChevauchementNrColis";
            /// <summary>
            /// Ressource d'erreur : Impossible de mettre à 0 la quantité totale de colis est déclarée comme cadeau et il n'y a pas que des articles cadeaux dans la commande. 
            /// </summary>
            public readonly static string PasQueArticleCadeau = "GestionCom.Expeditions.Erreur.Colisage.PasQueArticleCadeau";
            /// <summary>
            /// Ressource d'erreur : La quantité totale d'un colis doit être supérieure à la quantité portée sur les colis.
            /// </summary>
            public readonly static string QtTotInfQtParCol = "GestionCom.Expeditions.Erreur.Colisage.QtTotInfQtParCol";
            /// <summary>
            /// Ressource d'erreur : Avertissement - Colis non plein.
            /// </summary>
            public readonly static string AvertissementColisNonPlein = "GestionCom.Expeditions.Erreur.Colisage.AvertissementColisNonPlein";
            /// <summary>
            /// Ressource d'erreur : Le conditionnement de la ligne de commande tous articles confondus est différent du conditionnement de l'emballage.
            /// </summary>
            public readonly static string CondiLigneDiffCondiEmbal = "GestionCom.Expeditions.Erreur.Colisage.CondiLigneDiffCondiEmbal";
            /// <summary>
            /// Ressource d'erreur : Le nombre de colis est incorrect
            /// </summary>
            public readonly static string NombreColisAZero = "GestionCom.Expeditions.Erreur.Colisage.NombreColisAZero";
            /// <summary>
            /// Ressource d'erreur : Ajouter un colis, le nombre existe peut-être déjà.
            /// </summary>
            public readonly static string NbColisIncompatibleQteRestantes = "GestionCom.Expeditions.Erreur.Colisage.NbColisIncompatibleQteRestantes";
        }
        /// <summary>
        /// Ressources d'erreur liées à la mise à jour du tiers facturé après changement du tiers livré.
        /// </summary>
        public static class ChangementTiersLivre
        {
            /// <summary>
            /// Erreur lors de la mise à jour d'un document.
            /// </summary>
            public readonly static string ErreurMajDocument = "GestionCom.Expeditions.Erreur.ChangementTiersLivre.ErreurMajDocument";
        }
        /// <summary>
        /// Ressource d'erreurs liés aux paramètres d'EDI
        /// </summary>
        public static class ParamEDI
        {
            /// <summary>
            /// Ressource d'erreur : Remplir le ou les champs vides à gauche des champs numériques
            /// </summary>
            public readonly static string ParamEDIIncomplet = "GestionCom.Tiers.Erreur.ParamEDI.ParamEDIIncomplet";

            /// <summary>
            /// Ressource d'erreur :Le ou les champs ne sont pas renseignés correctement 
            /// </summary>
            public readonly static string ParamEDILongueurIncorrect = "GestionCom.Tiers.Erreur.ParamEDI.ParamEDILongueurIncorrect";
            /// <summary>
            /// Ressource d'erreur : le code SSCC existe déjà
            /// </summary>
            public readonly static string ParamEDISSCCExistant = "GestionCom.Tiers.Erreur.ParamEDI.ParamEDISSCCExistant";
            /// <summary>
            /// Ressource d'erreur : La longueur du champ CIP n'est pas de 7
            /// </summary>
            public readonly static string ParamEDICIPLongueurIncorrect = "GestionCom.Tiers.Erreur.ParamEDI.ParamEDICIPLongueurIncorrect";
            /// <summary>
            /// Ressource d'erreur : La longueur du champ CNUF n'est pas de 4
            /// </summary>
            public readonly static string ParamEDICNUFLongueurIncorrect = "GestionCom.Tiers.Erreur.ParamEDI.ParamEDICNUFLongueurIncorrect";
            /// <summary>
            /// Ressource d'erreur : Le champ GLN est obligatoire
            /// </summary>
            public readonly static string GLNObligatoire = "GestionCom.Tiers.Erreur.ParamEDI.GLNObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ CNUF est obligatoire
            /// </summary>
            public readonly static string CNUFObligatoire = "GestionCom.Tiers.Erreur.ParamEDI.CNUFObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Préfixe pays est obligatoire
            /// </summary>
            public readonly static string PrefixePaysObligatoire = "GestionCom.Tiers.Erreur.ParamEDI.PrefixePaysObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Caractère d'extension est obligatoire
            /// </summary>
            public readonly static string CaractExtensionObligatoire = "GestionCom.Tiers.Erreur.ParamEDI.CaracExtensionObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Nº Incrémental est obligatoire
            /// </summary>
            public readonly static string NrIncrementalObligatoire = "GestionCom.Tiers.Erreur.ParamEDI.NrIncrementalObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ CIP est obligatoire
            /// </summary>
            public readonly static string CIPObligatoire = "GestionCom.Tiers.Erreur.ParamEDI.CIPObligatoire";
        }
        /// <summary>
        /// Ressource d'erreurs liés aux imports d'article
        /// </summary>
        public static class ImportArticle
        {
            /// <summary>
            /// Ressource d'erreur : Sélectionner un fichier non vide ou vérifier les paramètres
            /// </summary>
            public readonly static string ImportArticleFichierVide = "GestionCom.Import.Produits.SaisieAssistantImportProduitsForm.FichierVide";
        }
        /// <summary>
        /// Ressources d'erreurs liés aux paramètres de la répartition du montant d'une remise quantitative.
        /// </summary>
        public static class RepartitionRemiseQuantitative
        {
            /// <summary>
            /// Ressource d'erreur : Pas le même mode de facturation tiers facturé.
            /// </summary>
            public readonly static string ModeFacturationTiersDifferent = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.ModeFacturationTiersDifferent";

            /// <summary>
            /// Ressource d'erreur : Au moins un document présente un montant comptabilisé, ce qui empêchera le recalcul dans Saxo.
            /// </summary>
            public readonly static string PresenceDocumentComptablilise = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.PresenceDocumentComptabilise";

            /// <summary>
            /// Ressource d'erreur : Remise quantitative non trouvée dans tous les documents.
            /// </summary>
            public readonly static string TousDocEnRemiseQuantitative = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.TousDocEnRemiseQuantitative";
            /// <summary>
            /// Ressource d'erreur : Aucune catégorie tarifaire associée à la strate tarifaire candidate
            /// </summary>
            public readonly static string AucuneCategorieTarifaireRemise = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.AucuneCategorieTarifaireRemise";
            /// <summary>
            /// Ressource d'erreur : Aucune catégorie tarifaire associée à la strate tarifaire candidate
            /// </summary>
            public readonly static string AucuneCategorieTarifaireRemiseSelectionnee = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.AucuneCategorieTarifaireRemiseSelectionnee";
            /// <summary>
            /// Ressource d'erreur : Le montant de la remise doit être différent de zéro
            /// </summary>
            public readonly static string MontantRemisableDoitEtreDifferentZero = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.MontantRemisableDoitEtreDifferentZero";
            /// <summary>
            /// Ressource d'erreur : Aucun document de type facture pour le tiers livré
            /// </summary>
            public readonly static string AucunDocumentFactureAuTiersLivre = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.AucunDocumentFactureAuTiersLivre";
            /// <summary>
            /// Ressource d'erreur : Aucun document candidat
            /// </summary>
            public readonly static string AucunDocumentCandidat = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.AucunDocumentCandidat";
            /// <summary>
            /// Ressource d'erreur : Article de ristourne non trouvé pour le document
            /// </summary>
            public readonly static string ArticleRistourneNonTrouve = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.ArticleRistourneNonTrouve";
            /// <summary>
            /// Ressource d'erreur : Montant de la remise supérieure à la somme des documents du tiers livré
            /// </summary>
            public readonly static string MontantRemiseSuperieurSommeTiersLivre = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.MontantRemiseSuperieurSommeTiersLivre";
            /// <summary>
            /// Ressource d'erreur : Montant de la remise supérieure à la somme des documents du tiers facturé
            /// </summary>
            public readonly static string MontantRemiseSuperieurSommeDocuments = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.MontantRemiseSuperieurSommeDocuments";
            /// <summary>
            /// Ressource d'erreur : Montant de la remise supérieure au montant du document
            /// </summary>
            public readonly static string MontantRemiseSuperieurMontantDocument = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.MontantRemiseSuperieurMontantDocument";
            /// <summary>
            /// Ressource d'erreur : Le montant de la remise ne peut pas être négatif
            /// </summary>
            public readonly static string MontantRemiseNegatif = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.MontantRemiseNegatif";
            /// <summary>
            /// Ressource d'erreur : Au moins un document a un type de document différent de celui du paramètre initial.
            /// </summary>
            public readonly static string PresenceDocumentTD = "GestionCom.Expeditions.Erreur.RepartitionRemiseQuantitative.PresenceDocumentTD";
        }
        /// <summary>
        /// Ressources d'erreurs sur les codes barre Info Multiples
        /// </summary>
        public static class CodeBarreInfoMult
        {
            /// <summary>
            /// Zone du poids incorrecte
            /// </summary>
            public readonly static string PoidsIncorrect = "GestionCom.Produits.Erreur.CodeBarreInfoMult.PoidsIncorrect";
            /// <summary>
            /// Zone du prix incorrecte
            /// </summary>
            public readonly static string PrixIncorrect = "GestionCom.Produits.Erreur.CodeBarreInfoMult.PrixIncorrect";
            /// <summary>
            /// Deux zones ne peuvent pas se chevaucher
            /// </summary>
            public readonly static string ZoneChevauchement = "GestionCom.Produits.Erreur.CodeBarreInfoMult.ZoneChevauchement";
            /// <summary>
            /// Code barre mis à jour mais prefixe n est plus incluse dans le code barre
            /// </summary>
            public readonly static string PrefixeTropLong = "GestionCom.Produits.Erreur.CodeBarreInfoMult.PrefixeTropLong";
            /// <summary>
            /// Zone contient un caractere en dehors des bornes du code barre généré
            /// </summary>
            public readonly static string ZoneHorsCodeBarre = "GestionCom.Produits.Erreur.CodeBarreInfoMult.ZoneHorsCodeBarre";
            /// <summary>
            /// Zone chevauche la zone du prefixe
            /// </summary>
            public readonly static string ZoneChevauchePrefixe = "GestionCom.Produits.Erreur.CodeBarreInfoMult.ZoneChevauchePrefixe";
            /// <summary>
            /// Borne De Sup doit être supérieure à Borne A
            /// </summary>
            public readonly static string BorneDeSupBorneA = "GestionCom.Produits.Erreur.CodeBarreInfoMult.BorneDeSupBorneA";
            /// <summary>
            /// Deux bornes du code barre doivent être définit
            /// </summary>
            public readonly static string DeuxBornesADefinir = "GestionCom.Produits.Erreur.CodeBarreInfoMult.DeuxBornesADefinir";
            /// <summary>
            /// Zone monnaie obligatoire si prix coché
            /// </summary>
            public readonly static string MonnaieObligatoire = "GestionCom.Produits.Erreur.CodeBarreInfoMult.MonnaieObligatoire";
            /// <summary>
            /// Obligation d avoir au moins un des variable a true
            /// </summary>
            public readonly static string ObligationAuMoinsUn = "GestionCom.Produits.Erreur.CodeBarreInfoMult.ObligationAuMoinsUn";
            /// <summary>
            /// La valeur du poids sur la quantité contient plus de quatre chffres.
            /// </summary>
            public readonly static string PoidsQteTropLong = "GestionCom.Produits.Erreur.CodeBarreInfoMult.PoidsQteTropLong";
            /// <summary>
            /// La valeur du montant HT ou TTC extraite du code barre est supérieure à la valeur maximale autorisée : 9999999.99.
            /// </summary>
            public readonly static string MontantTTCTropLong = "GestionCom.Produits.Erreur.CodeBarreInfoMult.MontantTTCTropLong";
        }
        /// <summary>
        /// Ressource d'erreurs liés aux mouvements divers ancetres
        /// </summary>
        public static class ErreursMvtDiversAncetreDetail
        {
            /// <summary>
            /// Ressource d'erreur : Un mouvement ancetre existe déjà aux dates comprises.
            /// </summary>
            public readonly static string SauvergardeMVtDiversAncetreDetailEchec = "GestionCom.Stock.Erreur.MvtDiversAncetreDetail.Sauvegarde";
            /// <summary>
            /// Ressource d'erreur : Mouvement divers ancetre non Valide - Modification non permise.
            /// </summary>
            public readonly static string SuppressionMVtDiversAncetreDetailEchec = "GestionCom.Stock.Erreur.MvtDiversAncetreDetail.Suppression";
        }

        /// <summary>
        /// Ressource d'erreurs sur la répartition du volume d'un contenant dans Ntcuv.
        /// </summary>
        public static class Repartition
        {
            /// <summary>
            /// Erreur Volume sortie supérieur au volume volume mise.
            /// </summary>
            public readonly static string VolumeSortiSuperieurVolumeInitial = "Cuverie.SynchronisationERP.RepartitionVolumeContenant.VolumeSortiSuperieurVolumeInitial";
            /// <summary>
            /// Erreur Volume sortie doit être supérieur à 0.
            /// </summary>
            public readonly static string VolumeSortiDifferentZero = "Cuverie.SynchronisationERP.RepartitionVolumeContenant.VolumeSortiDifferentZero";
            /// <summary>
            /// Erreur Volume sortis différent du volume mise.
            /// </summary>
            public readonly static string VolumeSortiDifferentVolumeMise = "Cuverie.SynchronisationERP.RepartitionVolumeContenant.VolumeSortiDifferentVolumeMise";
            /// <summary>
            /// Erreur Volume initial inférieur au volume mise.
            /// </summary>
            public readonly static string VolumeContenantInferieurVolumeMise = "Cuverie.SynchronisationERP.RepartitionVolumeContenant.VolumeContenantInferieurVolumeMise";
            /// <summary>
            /// Erreur Capacité inférieur au volume entré.
            /// </summary>
            public readonly static string CapaciteInferieurVolumeEntree = "Cuverie.SynchronisationERP.RepartitionVolumeContenant.CapaciteInferieurVolumeEntree";
            /// <summary>
            /// Erreur volume redistribué supérieur à la capacité.
            /// </summary>
            public readonly static string VolumeEntreeSuperieurCapacite = "Cuverie.SynchronisationERP.RepartitionVolumeContenant.VolumeEntreeSuperieurCapacite";
            /// <summary>
            /// Erreur volume redistribué sur les suivants différent du volume redistribué.
            /// </summary>
            public readonly static string VolumeEntreeDifferentVolume = "Cuverie.SynchronisationERP.RepartitionVolumeContenant.VolumeEntreeDifferentVolume";
        }
        /// <summary>
        /// Ressources d'erreurs liées aux ordres de fabrication
        /// </summary>
        public static class OrdreFabrication
        {
            /// <summary>
            /// Ressource d'erreur : Impossible de supprimer un ordre associé à une mise en bouteille.
            /// </summary>
            public readonly static string SuppressionOrdreAssocieMiseBtInterdit = "GestionCom.Stock.Erreur.OrdreFabrication.SuppressionMiseBtInterdit";
            /// <summary>
            /// Ressource d'erreur : Impossible de supprimer un ordre associé à un habillage.
            /// </summary>
            public readonly static string SuppressionOrdreAssocieHabillageInterdit = "GestionCom.Stock.Erreur.OrdreFabrication.SuppressionHabillageInterdit";
            /// <summary>
            /// Ressource d'erreur : Le Nr d'ordre est obligatoire.
            /// </summary>
            public readonly static string NrOrdreObligatoire = "GestionCom.Stock.Erreur.OrdreFabrication.NrOrdreObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le dépôt est obligatoire.
            /// </summary>
            public readonly static string DepotObligatoire = "GestionCom.Stock.Erreur.OrdreFabrication.DepotObligatoire";
            /// <summary>
            /// Ressource d'erreur : La société est obligatoire.
            /// </summary>
            public readonly static string SocieteObligatoire = "GestionCom.Stock.Erreur.OrdreFabrication.SocieteObligatoire";
            /// <summary>
            /// Ressource d'erreur : le produit est obligatoire.
            /// </summary>
            public readonly static string ProduitObligatoire = "GestionCom.Stock.Erreur.OrdreFabrication.ProduitObligatoire";
            /// <summary>
            /// Ressource d'erreur : le conditionnement est obligatoire.
            /// </summary>
            public readonly static string ConditionnementObligatoire = "GestionCom.Stock.Erreur.OrdreFabrication.ConditionnementObligatoire";
            /// <summary>
            /// Ressource d'erreur : la quantité à fabriquer est obligatoire.
            /// </summary>
            public readonly static string QuantiteAFabriquerObligatoire = "GestionCom.Stock.Erreur.OrdreFabrication.QuantiteAFabriquerObligatoire";
            /// <summary>
            /// Ressource d'erreur : l'emplacement est obligatoire.
            /// </summary>
            public readonly static string EmplacementObligatoire = "GestionCom.Stock.Erreur.OrdreFabrication.EmplacementObligatoire";

            /// <summary>
            /// Ressource d'erreur : le nr de l"ordre de fabrication est déjà utilisé pour une fabrication du catalogue
            /// </summary>
            public readonly static string NrOrdreDejaUtilisee = "GestionCom.Stock.Erreur.OrdreFabrication.NrOrdreDejaUtilisee";
            /// <summary>
            /// Ressource d'erreur : le millesime est obligatoire
            /// </summary>
            public readonly static string MillesimeObligatoire = "GestionCom.Stock.Erreur.OrdreFabrication.MillesimeObligatoire";
            /// <summary>
            /// Ressource d'erreur : le millesime de la fabrication est différent du millesime de la fourniture
            /// </summary>
            public readonly static string MillesimeFabriqueEtFournitureDifferent = "GestionCom.Stock.Erreur.OrdreFabrication.MillesimeFabriqueEtFournitureDifferent";
            /// <summary>
            /// Ressource d'erreur : Impossible de créer une mise en bouteille à cette date. un habillage  déjà existant a pour date arrêt equipement au même moment
            /// </summary>
            public readonly static string CreationMiseHabillageTermine = "GestionCom.Stock.Erreur.OrdreFabrication.CreationMiseHabillageTermine";
            /// <summary>
            /// Ressource d'erreur : Il n'est pas possible de créer une mise en bouteille si la fourniture est sur de la champagne,sinon vous devez rentrer les liaisons sucre et ema (menu mouvement de stock/pesée).
            /// </summary>
            public readonly static string CreationMiseSurChampagne = "GestionCom.Stock.Erreur.OrdreFabrication.CreationMiseSurChampagne";
        }
        /// <summary>
        /// Ressources d'erreurs liées aux familles de tiers
        /// </summary>
        public static class FamilleTiers
        {
            /// <summary>
            /// Ressource d'erreur : Impossible de supprimer , la famille est affecté à un client.
            /// </summary>
            public readonly static string SuppressionFamilleAssocieClientInterdit = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.SuppressionFamilleAssocieClientInterdit";
            /// <summary>
            /// Ressource d'erreur : Impossible de supprimer , la famille est affecté à un fournisseur.
            /// </summary>
            public readonly static string SuppressionFamilleAssocieFournisseurInterdit = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.SuppressionFamilleAssocieFournisseurInterdit";
            /// <summary>
            /// Ressource d'erreur : Impossible de supprimer , la famille est définie comme famille par défaut pour les clients.
            /// </summary>
            public readonly static string SuppressionFamilleAssocieClientParDefaut = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.SuppressionFamilleAssocieClientParDefaut";
            /// <summary>
            /// Ressource d'erreur : Impossible de supprimer , la famille est définie comme famille par défaut pour les fournisseurs.
            /// </summary>
            public readonly static string SuppressionFamilleAssocieFournisseurParDefaut = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.SuppressionFamilleAssocieClientParDefaut";
            /// <summary>
            /// Ressource d'erreur : Le champ Code famille est obligatoire
            /// </summary>
            public readonly static string CodeFamilleObligatoire = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.CodeFamilleObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Type famille est obligatoire
            /// </summary>
            public readonly static string TypeFamilleObligatoire = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.TypeFamilleObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Libellé famille est obligatoire
            /// </summary>
            public readonly static string LibelleFamilleObligatoire = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.LibelleFamilleObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Situatiom TVA est obligatoire
            /// </summary>
            public readonly static string SituationTVAFamilleObligatoire = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.SituationTVAFamilleObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Facturation est obligatoire
            /// </summary>
            public readonly static string FacturationObligatoire = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.FacturationObligatoire";

            /// <summary>
            /// Ressource d'erreur : Le champ Radical compte client est obligatoire
            /// </summary>
            public readonly static string RadicalCompteClientObligatoire = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.RadicalCompteClientObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Radical compte fournisseur est obligatoire
            /// </summary>
            public readonly static string RadicalCompteFournisseurObligatoire = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.RadicalCompteFournisseurObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le code famille existe déjà
            /// </summary>
            public readonly static string CodeFamilleExiste = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.CodeFamilleExiste";

            /// <summary>
            /// Ressource d'erreur : Le code famille est une meme valeur que le code famille d'un tiers
            /// </summary>
            public readonly static string CodeFamilleExisteDansTiers = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.CodeFamilleExisteDansTiers";
            /// <summary>
            /// Ressource d'erreur : Le champ Ristourne de pied est obligatoire car vous avez click sur Valorisée
            /// </summary>
            public readonly static string RistourneDePied = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.RistourneDePied";

            /// <summary>
            /// Ressource d'erreur : Le champ Ristourne de ligne est obligatoire car vous avez click sur Valorisée
            /// </summary>
            public readonly static string RistourneDeLigne = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.RistourneDeLigne";
            /// <summary>
            /// Ressource d'erreur : Le radical est hors de l'intervalle de 3 à 6 caractères
            /// </summary>
            public readonly static string RadicalHorsIntervalle = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.RadicalHorsIntervalle";
            /// <summary>
            /// Ressource d'erreur : Regroupement BL obligatoire car adresse principal calculé est Siège
            /// </summary>
            public readonly static string RegroupementBL = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.RegroupementBL";
            /// <summary>
            /// Ressource d'erreur : Regroupement CM obligatoire car regroupement BL est coché
            /// </summary>
            public readonly static string RegroupementCM = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.RegroupementCM";

            /// <summary>
            /// Ressource d'erreur : Regroupement RS obligatoire car regroupement CM est coché
            /// </summary>
            public readonly static string RegroupementRS = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.RegroupementRS";
            /// <summary>
            /// Ressource d'erreur : Compte centralisateur doit être différent de 3 ou 4 premier caract du radical
            /// </summary>
            public readonly static string CompteCentralisateurDifferentRadical = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.CompteCentralisateurDifferentRadical";
            /// <summary>
            /// Ressource d'erreur : Radical compte fournisseur doit comporter trois characteres
            /// </summary>
            public readonly static string RadicalCompteDoitComporterTroisCaracteres = "GestionCom.Parametre.Erreur.FamilleTiersErreurs.RadicalCompteDoitComporterTroisCaracteres";
        }
        /// <summary>
        /// Ressources d'erreurs liées aux Titres des tiers
        /// </summary>
        public static class TitresTiers
        {
            /// <summary>
            /// Ressource d'erreur : Le champ Code champ personnalisé est obligatoire
            /// </summary>
            public readonly static string CodeObligatoire = "GestionCom.Parametre.Erreur.TitreCarac.CodeObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Libellé champ personnalisé est obligatoire
            /// </summary>
            public readonly static string LibelleObligatoire = "GestionCom.Parametre.Erreur.TitreCarac.LibelleObligatoire";
            /// <summary>
            /// Ressource d'erreur : Un code est déjà associé au champ personnalisé
            /// </summary>
            public readonly static string CodeDejaUtilise = "GestionCom.Parametre.Erreur.TitreCarac.CodeDejaUtilise";
            /// <summary>
            /// Ressource d'erreur : Un libellé est déjà associé au champ personnalisé
            /// </summary>
            public readonly static string LibelleDejaUtilise = "GestionCom.Parametre.Erreur.TitreCarac.LibelleDejaUtilise";
            /// <summary>
            /// Ressource d'erreur : Le champ Code champ doit comporter 15 caractères maxi
            /// </summary>
            public readonly static string CodeTropLong = "GestionCom.Parametre.Erreur.TitreCarac.CodeTropLong";
            /// <summary>
            /// Ressource d'erreur : Le champ Libellé champ doit comporter 25 caractères maxi
            /// </summary>
            public readonly static string LibelleTropLong = "GestionCom.Parametre.Erreur.TitreCarac.LibelleTropLong";

            /// <summary>
            /// Message d'erreur lorsqu'on souhaite supprimer ou modifier un titre associé à au moins un tiers
            /// </summary>
            public readonly static string TitreUtiliseParUnTiers = "GestionCom.Parametre.Erreur.TitreCarac.TitreUtiliseParUnTiers";
        }
        /// <summary>
        /// Ressources d'erreurs liées aux champs personnalisés
        /// </summary>
        public static class CodificationTiers
        {
            /// <summary>
            /// Ressource d'erreur : Le champ Code champ doit comporter 15 caractères maxi
            /// </summary>
            public readonly static string CodeTropLong = "GestionCom.Parametre.Erreur.CodificationTiers.CodeTropLong";
            /// <summary>
            /// Ressource d'erreur : Un libellé est déjà associé au champ personnalisé
            /// </summary>
            public readonly static string LibelleDejaUtilise = "GestionCom.Parametre.Erreur.CodificationTiers.LibelleDejaUtilise";
            /// <summary>
            /// Ressource d'erreur : Le champ Libellé champ personnalisé est obligatoire
            /// </summary>
            public readonly static string LibelleObligatoire = "GestionCom.Parametre.Erreur.CodificationTiers.LibelleObligatoire";
            /// <summary>
            /// Ressource d'erreur : Le champ Libellé champ doit comporter 25 caractères maxi
            /// </summary>
            public readonly static string LibelleTropLong = "GestionCom.Parametre.Erreur.CodificationTiers.LibelleTropLong";
            /// <summary>
            /// Ressource d'erreur : Les zones libres doivent correspondre à des champs différents.
            /// </summary>
            public readonly static string LibelleZoneLibreListeIdentique = "GestionCom.Parametre.Erreur.CodificationTiers.LibelleZoneLibreListeIdentique";
        }
        /// <summary>
        /// Ressources d'erreurs liées aux champs personnalisés
        /// </summary>
        public static class ZonesLibresTiers
        {
            /// <summary>
            /// Ressource d'erreur : Le champ Libellé doit comporter 25 caractères maxi
            /// </summary>
            public readonly static string LibelleTropLong = "GestionCom.Parametre.Erreur.ZonesLibresTiers.LibelleTropLong";

            /// <summary>
            /// Ressource d'erreur : Un libellé est déjà associé à la zone Libre Client
            /// </summary>
            public readonly static string LibelleDejaUtilise = "GestionCom.Parametre.Erreur.ZonesLibresTiers.LibelleDejaUtilise";
            /// <summary>
            /// Ressource d'erreur : La zone libre doit avoir un libellé
            /// </summary>
            public readonly static string LibelleObligatoire = "GestionCom.Parametre.Erreur.ZonesLibresTiers.LibelleObligatoire";
            /// <summary>
            /// Ressource d'erreur : Il y a déjà 5 zones libres
            /// </summary>
            public readonly static string NombreMaximumZoneLibre = "GestionCom.Parametre.Erreur.ZonesLibresTiers.NombreMaximumZoneLibre";

        }
        /// <summary>
        /// Ressources d'erreurs liées a la gestion relation client
        /// </summary>
        public static class GestionRelationClient
        {
            /// <summary>
            /// Prefix shared by most keys in this class. It is a const, so the concatenations below
            /// are resolved when the type is compiled and each field holds the full key. Changing
            /// this text moves every key built from it, and the translated resources must be
            /// renamed to match or lookups will no longer find them.
            /// </summary>
            private const string _resourceContext = "GestionCom.GRC.Erreur.GRC.";
            /// <summary>
            /// Ressource d'erreur : Le champ Objet doit comporter 50 caractères maxi
            /// </summary>
            public readonly static string ObjetTropLong = "GestionCom.Parametre.Erreur.GRC.ObjetTropLong";
            /// <summary>
            /// Resolves to "GestionCom.GRC.Erreur.GRC.SocieteObligatoire". The same suffix under
            /// ImpressionZCaisse and OrdreFabrication is a separate key with a different prefix, so
            /// each may carry its own text.
            /// </summary>
            public readonly static string SocieteObligatoire = _resourceContext + "SocieteObligatoire";
            /// <summary>
            /// Resolves to "GestionCom.GRC.Erreur.GRC.ClientObligatoire".
            /// </summary>
            public readonly static string ClientObligatoire = _resourceContext + "ClientObligatoire";
            /// <summary>
            /// Resolves to "GestionCom.GRC.Erreur.GRC.FournisseurObligatoire".
            /// </summary>
            public readonly static string FournisseurObligatoire = _resourceContext + "FournisseurObligatoire";
            /// <summary>
            /// Resolves to "GestionCom.GRC.Erreur.GRC.ObjetObligatoire". ObjetTropLong above does
            /// not use the shared prefix, so the two messages about the Objet field live under
            /// different resource paths.
            /// </summary>
            public readonly static string ObjetObligatoire = _resourceContext + "ObjetObligatoire";
            /// <summary>
            /// Written in full under "GestionCom.Parametre.Erreur.GRC." rather than built from
            /// _resourceContext. Changing the shared prefix leaves this key unchanged.
            /// </summary>
            public readonly static string ActionCommercialeSansPeriode = "GestionCom.Parametre.Erreur.GRC.ActionCommercialeSansPeriode";
            /// <summary>
            /// Resolves to "GestionCom.GRC.Erreur.GRC.CollaborateurObligatoire".
            /// </summary>
            public readonly static string CollaborateurObligatoire = _resourceContext + "CollaborateurObligatoire";
            /// <summary>
            /// Resolves to "GestionCom.GRC.Erreur.GRC.DateDebutIncorrect".
            /// </summary>
            public readonly static string DateDebutIncorrect = _resourceContext + "DateDebutIncorrect";
            /// <summary>
            /// Resolves to "GestionCom.GRC.Erreur.GRC.DateFinIncorrect".
            /// </summary>
            public readonly static string DateFinIncorrect = _resourceContext + "DateFinIncorrect";
            /// <summary>
            /// Resolves to "GestionCom.GRC.Erreur.GRC.DateIncorrect". This is a separate key from
            /// the start and end date keys above.
            /// </summary>
            public readonly static string DateIncorrect = _resourceContext + "DateIncorrect";
            /// <summary>
            /// Resolves to "GestionCom.GRC.Erreur.GRC.ListeDocumentsVide".
            /// </summary>
            public readonly static string ListeDocumentsVide = _resourceContext + "ListeDocumentsVide";
            /// <summary>
            /// Resolves to "GestionCom.GRC.Erreur.GRC.ConflitRDV".
            /// </summary>
            public readonly static string ConflitRDV = _resourceContext + "ConflitRDV";
            /// <summary>
            /// Resolves to "GestionCom.GRC.Erreur.GRC.HeureIncorrecte".
            /// </summary>
            public readonly static string HeureIncorrecte = _resourceContext + "HeureIncorrecte";
        }
    }
}
