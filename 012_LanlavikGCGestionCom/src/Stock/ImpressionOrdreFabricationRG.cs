namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Regroupe les libellés des colonnes utilisés dans le ReportGenerator
    /// </summary>
    public static class ImpressionOrdreFabricationRG
    {
        /// <summary>
        /// Regroupe les libellés des colonnes de l'ordre de fabrication
        /// </summary>
        public static class OrdreColonneRG
        {
            /// <summary>
            /// Colonne du numéro de l'ordre de fabrication
            /// </summary>
            public static readonly string Num = "Ordre_Num";
            /// <summary>
            /// Colonne de la date de l'ordre de fabrication
            /// </summary>
            public static readonly string Dt = "Ordre_Date";
            /// <summary>
            /// Colonne de l'état d'avancement de l'ordre de fabrication
            /// </summary>
            public static readonly string Realise = "Ordre_Realise";
            /// <summary>
            /// Colonne de la fin de l'ordre de fabrication
            /// </summary>
            public static readonly string Termine = "Ordre_Termine";
            /// <summary>
            /// Colonne des collaborateurs réalisant l'ordre de fabrication
            /// </summary>
            public static readonly string Collaborateurs = "Ordre_Collaborateurs";
            /// <summary>
            /// Colonne des observations de l'ordre de fabrication
            /// </summary>
            public static readonly string Observations = "Ordre_Observations";
        }
 

        /// <summary>
        /// Regroupe les libellés des colonnes des articles fabriqués
        /// </summary>
        public static class ArticleColonneRG
        {
            #region Société
            /// <summary>
            /// Colonne du code de la société
            /// </summary>
            public static readonly string CodeSociete = "Article_Societe_Code";
            /// <summary>
            /// Colonne de la raison sociale de la société
            /// </summary>
            public static readonly string RaisonSociale = "Article_Societe_Raison_Sociale";
            /// <summary>
            /// Colonne du numéro fiscal de la société
            /// </summary>
            public static readonly string NumFiscal = "Article_Societe_Num_Fiscal";
            /// <summary>
            /// Colonne de l'adresse de la société
            /// </summary>
            public static readonly string AdresseSociete = "Article_Societe_Adresse";
            /// <summary>
            /// Colonne du code postal de la société
            /// </summary>
            public static readonly string CodePostalSociete = "Article_Societe_Code_Postal";
            /// <summary>
            /// Colonne de la ville de la société
            /// </summary>
            public static readonly string VilleSociete = "Article_Societe_Ville";
            /// <summary>
            /// Colonne du pays de la société
            /// </summary>
            public static readonly string PaysSociete = "Article_Societe_Pays";
            #endregion
            
            #region Dépot
            /// <summary>
            /// Colonne du code du dépot associé
            /// </summary>
            public static readonly string CodeDepot = "Article_Depot_Code";
            /// <summary>
            /// Colonne du nom du dépot associé
            /// </summary>
            public static readonly string NomDepot = "Article_Depot_Nom";
            /// <summary>
            /// Colonne du libellé de l'emplacement associé
            /// </summary>
            public static readonly string LibEmplacement = "Article_Emplacement_Libelle";
            #endregion
            
            #region Article
            /// <summary>
            /// Colonne du code de l'article
            /// </summary>
            public static readonly string CodeArticle = "Article_Code";
            /// <summary>
            /// Colonne du libellé de l'article
            /// </summary>
            public static readonly string LibArticle = "Article_Libelle_Court";
            /// <summary>
            /// Colonne de la désignation de l'article
            /// </summary>
            public static readonly string DesignationArticle = "Article_Designation";
            /// <summary>
            /// Colonne du code de la famille de l'article
            /// </summary>
            public static readonly string CodeFamilleArticle = "Article_Famille_Code";
            /// <summary>
            /// Colonne du libellé de la famille de l'article
            /// </summary>
            public static readonly string LibFamilleArticle = "Article_Famille_Libelle";
            /// <summary>
            /// Colonne du code du conditionnement de l'article
            /// </summary>
            public static readonly string CodeCondiArticle = "Article_Conditionnement_Code";
            /// <summary>
            /// Colonne du libellé du conditionnement de l'article
            /// </summary>
            public static readonly string LibCondiArticle = "Article_Conditionnement_Libelle";
            /// <summary>
            /// Colonne du code de l'emballage de l'article
            /// </summary>
            public static readonly string CodeEmbArticle = "Article_Emballage_Code";
            /// <summary>
            /// Colonne du libellé de l'emballage de l'article
            /// </summary>
            public static readonly string LibEmbArticle = "Article_Emballage_Libelle";
            /// <summary>
            /// Colonne du millesime de l'article
            /// </summary>
            public static readonly string MillesimeArticle = "Article_Millesime";
            /// <summary>
            /// Colonne du code de la cuvée de l'article
            /// </summary>
            public static readonly string CodeCuveeArticle = "Article_Cuvee_Code";
            /// <summary>
            /// Colonne du libellé de la cuvée de l'article
            /// </summary>
            public static readonly string LibCuveeArticle = "Article_Cuvee_Libelle";
            #endregion

            #region Ordre de fabrication
            /// <summary>
            /// Colonne du code du conditionnement de l'ordre de fabrication
            /// </summary>
            public static readonly string CodeCondiOrdre = "Article_Ordre_Condtionnement_Code";
            /// <summary>
            /// Colonne du libellé du conditionnement de l'ordre de fabrication
            /// </summary>
            public static readonly string LibCondiOrdre = "Article_Ordre_Conditionnement_Libelle";
            /// <summary>
            /// Colonne du centilisation du conditionnement de l'ordre de fabrication
            /// </summary>
            public static readonly string CentiCondiOrdre = "Article_Ordre_Conditionnement_Centilisation";
            /// <summary>
            /// Colonne du code de l'emballage de l'ordre de fabrication
            /// </summary>
            public static readonly string CodeEmbOrdre = "Article_Ordre_Emballage_Code";
            /// <summary>
            /// Colonne du libellé de l'emballage de l'ordre de fabrication
            /// </summary>
            public static readonly string LibEmbOrdre = "Article_Ordre_Emballage_Libelle";
            /// <summary>
            /// Colonne du millesime de l'ordre de fabrication
            /// </summary>
            public static readonly string MillesimeOrdre = "Article_Ordre_Millesime";
            /// <summary>
            /// Colonne du code de la cuvée de l'ordre de fabrication
            /// </summary>
            public static readonly string CodeCuveeOrdre = "Article_Ordre_Cuvee_Code";
            /// <summary>
            /// Colonne du libellé de la cuvée de l'ordre de fabrication
            /// </summary>
            public static readonly string LibCuveeOrdre = "Article_Ordre_Cuvee_Libelle";
            #endregion

            #region Lot
            /// <summary>
            /// Colonne du code du lot associé
            /// </summary>
            public static readonly string CodeLot = "Article_Lot_Code";
            /// <summary>
            /// Colonne de la désignation du lot associé
            /// </summary>
            public static readonly string DesignationLot = "Article_Lot_Designation";
            #endregion
            
            #region Fabrique
            /// <summary>
            /// Colonne du code de la quantité d'articles demandés
            /// </summary>
            public static readonly string Qt = "Article_Quantite";
            /// <summary>
            /// Colonne de la quantité d'articles restants à fabriquer
            /// </summary>
            public static readonly string QtAFabrique = "Article_Quantite_A_Fabrique";
            /// <summary>
            /// Colonne de la quantité d'articles déjà fabriqués
            /// </summary>
            public static readonly string QtFabriquee = "Article_Quantite_Deja_Fabriquee";
            /// <summary>
            /// Colonne du nombre de cartons fabriqués
            /// </summary>
            public static readonly string NbCarton = "Article_Nb_Carton_Fabrique";
            /// <summary>
            /// Colonne des instructions à donner à la fabrication
            /// </summary>
            public static readonly string Instructions = "Article_Instructions";
            /// <summary>
            /// Colonne des instructions à donner à la gestion des fourniture
            /// </summary>
            public static readonly string InstructionsFourn = "Article_Instructions_Fournitures";
            /// <summary>
            /// Colonne de la contre étiquette à utilisée pour l'article fabriqué
            /// </summary>
            public static readonly string ContreEtiq = "Article_Contre_Etiquette";
            /// <summary>
            /// Colonne de la destination de la fabrication
            /// </summary>
            public static readonly string Destination = "Article_Destination";
            /// <summary>
            /// Colonne des commentaires de la fabrication
            /// </summary>
            public static readonly string Commentaires = "Article_Commentaires";
            /// <summary>
            /// Colonne indiquant si l'article fabriqué possède des composant de type vin en bouteilles
            /// </summary>
            public static readonly string PossedeVinBase = "Article_PossedeVinBase";
            /// <summary>
            /// Colonne indiquant si l'article fabriqué est loge
            /// </summary>
            public static readonly string EstLoge = "Article_EstLoge";
            #endregion
        }
        
        /// <summary>
        /// Regroupe les libellés des colonnes des composants
        /// </summary>
        public static class ComposantColonneRG
        {
            /// <summary>
            /// Colonne du code de l'article composant
            /// </summary>
            public static readonly string CodeArticle = "Fabrique_Article_Code";
            /// <summary>
            /// Colonne du libellé de l'article composant
            /// </summary>
            public static readonly string LibArticle = "Fabrique_Article_Libelle";
            /// <summary>
            /// Colonne de la désignation de l'article composant
            /// </summary>
            public static readonly string DesignationArticle = "Fabrique_Article_Designation";
            /// <summary>
            /// Colonne du code de la famille de l'article composant
            /// </summary>
            public static readonly string CodeFamilleArticle = "Fabrique_Famille_Code";
            /// <summary>
            /// Colonne du libellé de la famille de l'article composant
            /// </summary>
            public static readonly string LibFamilleArticle = "Fabrique_Famille_Libelle";
            /// <summary>
            /// Colonne du code du dépot associé à l'article composant
            /// </summary>
            public static readonly string CodeDepot = "Fabrique_Depot_Code";
            /// <summary>
            /// Colonne du libellé du dépot associé à l'article composant
            /// </summary>
            public static readonly string LibDepot = "Fabrique_Depot_Nom";
            /// <summary>
            /// Colonne du libellé de l'emplacement associé à l'article composant
            /// </summary>
            public static readonly string LibEmplacement = "Fabrique_Emplacement_Libelle";
            /// <summary>
            /// Colonne du code du lot utilisé pour fabriqué le composant
            /// </summary>
            public static readonly string CodeLot = "Fabrique_Lot_Code";
            /// <summary>
            /// Colonne du libellé du lot utilisé pour fabriqué le composant
            /// </summary>
            public static readonly string LibLot = "Fabrique_Lot_Libelle";
            /// <summary>
            /// Colonne du code de la société achetée pour réaliser le composant
            /// </summary>
            public static readonly string CodeFournisseur = "Fabrique_Fournisseur_Code";
            /// <summary>
            /// Colonne du nom de la société achetée pour réaliser le composant
            /// </summary>
            public static readonly string NomFournisseur = "Fabrique_Fournisseur_Nom";
            /// <summary>
            /// Colonne du prénom de la société achetée pour réaliser le composant
            /// </summary>
            public static readonly string PrenomFournisseur = "Fabrique_Fournisseur_Prenom";
            /// <summary>
            /// Colonne de la quantité articles composants nécessaires pour réaliser le composant
            /// </summary>
            public static readonly string Qt = "Fabrique_Quantite";
            /// <summary>
            /// Colonne de la quantité articles composants restants disponibles
            /// </summary>
            public static readonly string QtDispo = "Fabrique_QuantiteDispo";
            /// <summary>
            /// Colonne du code de l'unité de l'article composant
            /// </summary>
            public static readonly string CodeUnite = "Fabrique_Unite_Code";
            /// <summary>
            /// Colonne du libellé de l'unité de l'article composant
            /// </summary>
            public static readonly string LibUnite = "Fabrique_Unite_Libelle";
            /// <summary>
            /// Colonne de l'état d'avancement du composant
            /// </summary>
            public static readonly string EtapFabrication = "Fabrique_Etape_Fabrication";
        }

        /// <summary>
        /// Regroupe les différents type d'itération de la collection de résultat
        /// </summary>
        public static class TypeIteration
        {
            /// <summary>
            /// Itération correspondant à la colonne "ORDRE"
            /// </summary>
            public static readonly string ORDRE = "ORDRE";
            /// <summary>
            /// Itération correspondant à la colonne "ARTICLE"
            /// </summary>
            public static readonly string ARTICLE = "ARTICLE";
            /// <summary>
            /// Itération correspondant à la colonne "COMPOSANT"
            /// </summary>
            public static readonly string COMPOSANT = "COMPOSANT";
        }
    }
}
