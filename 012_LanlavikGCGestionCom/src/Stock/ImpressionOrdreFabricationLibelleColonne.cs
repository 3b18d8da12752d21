namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Regroupe les libellés des colonnes de l'impression de l'état d'ordre de fabrication
    /// </summary>
    public static class ImpressionOrdreFabricationLibelleColonne
    {
        /// <summary>
        /// Regroupe les libellés des colonnes de l'ordre de fabrication
        /// </summary>
        public static class OrdreColonne
        {
            /// <summary>
            /// Colonne de l'identifiant de l'ordre de fabrication
            /// </summary>
            public static readonly string OrdreFabricationId = "OrdreFabricationId";
            /// <summary>
            /// Colonne du numéro de l'ordre de fabrication
            /// </summary>
            public static readonly string Num = "Num";
            /// <summary>
            /// Colonne de la date de l'ordre de fabrication
            /// </summary>
            public static readonly string Dt = "Dt";
            /// <summary>
            /// Colonne de l'état d'avancement de l'ordre de fabrication
            /// </summary>
            public static readonly string Realise = "Realise";
            /// <summary>
            /// Colonne de la fin de l'ordre de fabrication
            /// </summary>
            public static readonly string Termine = "Termine";
            /// <summary>
            /// Colonne des collaborateurs réalisant l'ordre de fabrication
            /// </summary>
            public static readonly string Collaborateurs = "Collaborateurs";
            /// <summary>
            /// Colonne des observations de l'ordre de fabrication
            /// </summary>
            public static readonly string Observations = "Observations";
        }
 

        /// <summary>
        /// Regroupe les libellés des colonnes des articles fabriqués
        /// </summary>
        public static class ArticleColonne
        {
            /// <summary>
            /// Colonne de l'identifiant de l'article fabriqué
            /// </summary>
            public static readonly string ProduitId = "ProduitId";
            /// <summary>
            /// Colonne de l'identifiant de la societé de l'article fabriqué
            /// </summary>
            public static readonly string SocieteId = "SocieteId";
            /// <summary>
            /// Colonne de l'identifiant du lot de l'article fabriqué
            /// </summary>
            public static readonly string LotId = "LotId";
            /// <summary>
            /// Colonne de l'identifiant de l'ordre de fabrication associé
            /// </summary>
            public static readonly string OrdreFabricationId = "OrdreFabricationId";
            
            #region Société
            /// <summary>
            /// Colonne du code de la société
            /// </summary>
            public static readonly string CodeSociete = "CodeSociete";
            /// <summary>
            /// Colonne de la raison sociale de la société
            /// </summary>
            public static readonly string RaisonSociale = "RaisonSociale";
            /// <summary>
            /// Colonne du numéro fiscal de la société
            /// </summary>
            public static readonly string NumFiscal = "NumFiscal";
            /// <summary>
            /// Colonne de l'adresse de la société
            /// </summary>
            public static readonly string AdresseSociete = "AdresseSociete";
            /// <summary>
            /// Colonne du code postal de la société
            /// </summary>
            public static readonly string CodePostalSociete = "CodePostalSociete";
            /// <summary>
            /// Colonne de la ville de la société
            /// </summary>
            public static readonly string VilleSociete = "VilleSociete";
            /// <summary>
            /// Colonne du pays de la société
            /// </summary>
            public static readonly string PaysSociete = "PaysSociete";
            #endregion
            
            #region Dépot
            /// <summary>
            /// Colonne du code du dépot associé
            /// </summary>
            public static readonly string CodeDepot = "CodeDepot";
            /// <summary>
            /// Colonne du nom du dépot associé
            /// </summary>
            public static readonly string NomDepot = "NomDepot";
            /// <summary>
            /// Colonne du libellé de l'emplacement associé
            /// </summary>
            public static readonly string LibEmplacement = "LibEmplacement";
            #endregion
            
            #region Article
            /// <summary>
            /// Colonne du code de l'article
            /// </summary>
            public static readonly string CodeArticle = "CodeArticle";
            /// <summary>
            /// Colonne du libellé de l'article
            /// </summary>
            public static readonly string LibArticle = "LibArticle";
            /// <summary>
            /// Colonne de la désignation de l'article
            /// </summary>
            public static readonly string DesignationArticle = "DesignationArticle";
            /// <summary>
            /// Colonne du code de la famille de l'article
            /// </summary>
            public static readonly string CodeFamilleArticle = "CodeFamilleArticle";
            /// <summary>
            /// Colonne du libellé de la famille de l'article
            /// </summary>
            public static readonly string LibFamilleArticle = "LibFamilleArticle";
            /// <summary>
            /// Colonne du code du conditionnement de l'article
            /// </summary>
            public static readonly string CodeCondiArticle = "CodeCondiArticle";
            /// <summary>
            /// Colonne du libellé du conditionnement de l'article
            /// </summary>
            public static readonly string LibCondiArticle = "LibCondiArticle";
            /// <summary>
            /// Colonne du code de l'emballage de l'article
            /// </summary>
            public static readonly string CodeEmbArticle = "CodeEmbArticle";
            /// <summary>
            /// Colonne du libellé de l'emballage de l'article
            /// </summary>
            public static readonly string LibEmbArticle = "LibEmbArticle";
            /// <summary>
            /// Colonne du millesime de l'article
            /// </summary>
            public static readonly string MillesimeArticle = "MillesimeArticle";
            /// <summary>
            /// Colonne du code de la cuvée de l'article
            /// </summary>
            public static readonly string CodeCuveeArticle = "CodeCuveeArticle";
            /// <summary>
            /// Colonne du libellé de la cuvée de l'article
            /// </summary>
            public static readonly string LibCuveeArticle = "LibCuveeArticle";
            #endregion

            #region Ordre de fabrication
            /// <summary>
            /// Colonne du code du conditionnement de l'ordre de fabrication
            /// </summary>
            public static readonly string CodeCondiOrdre = "CodeCondiOrdre";
            /// <summary>
            /// Colonne du libellé du conditionnement de l'ordre de fabrication
            /// </summary>
            public static readonly string LibCondiOrdre = "LibCondiOrdre";
            /// <summary>
            /// Colonne du centilisation du conditionnement de l'ordre de fabrication
            /// </summary>
            public static readonly string CentiCondiOrdre = "CentiCondiOrdre";
            /// <summary>
            /// Colonne du code de l'emballage de l'ordre de fabrication
            /// </summary>
            public static readonly string CodeEmbOrdre = "CodeEmbOrdre";
            /// <summary>
            /// Colonne du libellé de l'emballage de l'ordre de fabrication
            /// </summary>
            public static readonly string LibEmbOrdre = "LibEmbOrdre";
            /// <summary>
            /// Colonne du millesime de l'ordre de fabrication
            /// </summary>
            public static readonly string MillesimeOrdre = "MillesimeOrdre";
            /// <summary>
            /// Colonne du code de la cuvée de l'ordre de fabrication
            /// </summary>
            public static readonly string CodeCuveeOrdre = "CodeCuveeOrdre";
            /// <summary>
            /// Colonne du libellé de la cuvée de l'ordre de fabrication
            /// </summary>
            public static readonly string LibCuveeOrdre = "LibCuveeOrdre";
            #endregion

            #region Lot
            /// <summary>
            /// Colonne du code du lot associé
            /// </summary>
            public static readonly string CodeLot = "CodeLot";
            /// <summary>
            /// Colonne de la désignation du lot associé
            /// </summary>
            public static readonly string DesignationLot = "DesignationLot";
            #endregion
            
            #region Fabrique
            /// <summary>
            /// Colonne du code de la quantité d'articles demandés
            /// </summary>
            public static readonly string Qt = "Qt";
            /// <summary>
            /// Colonne de la quantité d'articles restants à fabriquer
            /// </summary>
            public static readonly string QtAFabrique = "QtAFabrique";
            /// <summary>
            /// Colonne de la quantité d'articles déjà fabriqués
            /// </summary>
            public static readonly string QtFabriquee = "QtFabriquee";
            /// <summary>
            /// Colonne du nombre de cartons fabriqués
            /// </summary>
            public static readonly string NbCarton = "NbCarton";
            /// <summary>
            /// Colonne des instructions à donner à la fabrication
            /// </summary>
            public static readonly string Instructions = "Instructions";
            /// <summary>
            /// Colonne des instructions à donner à la gestion des fourniture
            /// </summary>
            public static readonly string InstructionsFourn = "InstructionsFourn";
            /// <summary>
            /// Colonne de la contre étiquette à utilisée pour l'article fabriqué
            /// </summary>
            public static readonly string ContreEtiq = "ContreEtiq";
            /// <summary>
            /// Colonne de la destination de la fabrication
            /// </summary>
            public static readonly string Destination = "Destination";
            /// <summary>
            /// Colonne des commentaires de la fabrication
            /// </summary>
            public static readonly string Commentaires = "Commentaires";
            /// <summary>
            /// Colonne indiquant si l'article fabriqué possède des composant de type vin en bouteilles
            /// </summary>
            public static readonly string PossedeVinBase = "PossedeVinBase";
            /// <summary>
            /// Colonne indiquant si l'article fabriqué est loge
            /// </summary>
            public static readonly string EstLoge = "EstLoge";
            #endregion
        }
        
        /// <summary>
        /// Regroupe les libellés des colonnes des composants
        /// </summary>
        public static class ComposantColonne
        {
            /// <summary>
            /// Colonne de l'identifiant de l'ordre de fabrication associé
            /// </summary>
            public static readonly string OrdreFabricationId = "OrdreFabricationId";
            /// <summary>
            /// Colonne de l'identifiant de l'article composant
            /// </summary>
            public static readonly string ProduitId = "ProduitId";
            /// <summary>
            /// Colonne de l'identifiant du lot utilisé pour fabriqué le composant
            /// </summary>
            public static readonly string LotId = "LotId";
            /// <summary>
            /// Colonne de l'identifiant de la société achetée pour réaliser le composant
            /// </summary>
            public static readonly string TiersId = "TiersId";
            /// <summary>
            /// Colonne du code de l'article composant
            /// </summary>
            public static readonly string CodeArticle = "CodeArticle";
            /// <summary>
            /// Colonne du libellé de l'article composant
            /// </summary>
            public static readonly string LibArticle = "LibArticle";
            /// <summary>
            /// Colonne de la désignation de l'article composant
            /// </summary>
            public static readonly string DesignationArticle = "DesignationArticle";
            /// <summary>
            /// Colonne du code de la famille de l'article composant
            /// </summary>
            public static readonly string CodeFamilleArticle = "CodeFamilleArticle";
            /// <summary>
            /// Colonne du libellé de la famille de l'article composant
            /// </summary>
            public static readonly string LibFamilleArticle = "LibFamilleArticle";
            /// <summary>
            /// Colonne du code du dépot associé à l'article composant
            /// </summary>
            public static readonly string CodeDepot = "CodeDepot";
            /// <summary>
            /// Colonne du libellé du dépot associé à l'article composant
            /// </summary>
            public static readonly string LibDepot = "LibDepot";
            /// <summary>
            /// Colonne du libellé de l'emplacement associé à l'article composant
            /// </summary>
            public static readonly string LibEmplacement = "LibEmplacement";
            /// <summary>
            /// Colonne du code du lot utilisé pour fabriqué le composant
            /// </summary>
            public static readonly string CodeLot = "CodeLot";
            /// <summary>
            /// Colonne du libellé du lot utilisé pour fabriqué le composant
            /// </summary>
            public static readonly string LibLot = "LibLot";
            /// <summary>
            /// Colonne du code de la société achetée pour réaliser le composant
            /// </summary>
            public static readonly string CodeFournisseur = "CodeFournisseur";
            /// <summary>
            /// Colonne du nom de la société achetée pour réaliser le composant
            /// </summary>
            public static readonly string NomFournisseur = "NomFournisseur";
            /// <summary>
            /// Colonne du prénom de la société achetée pour réaliser le composant
            /// </summary>
            public static readonly string PrenomFournisseur = "PrenomFournisseur";
            /// <summary>
            /// Colonne de la quantité articles composants nécessaires pour réaliser le composant
            /// </summary>
            public static readonly string Qt = "Qt";
            /// <summary>
            /// Colonne de la quantité articles composants restants disponibles
            /// </summary>
            public static readonly string QtDispo = "QtDispo";
            /// <summary>
            /// Colonne du code de l'unité de l'article composant
            /// </summary>
            public static readonly string CodeUnite = "CodeUnite";
            /// <summary>
            /// Colonne du libellé de l'unité de l'article composant
            /// </summary>
            public static readonly string LibUnite = "LibUnite";
            /// <summary>
            /// Colonne de l'état d'avancement du composant
            /// </summary>
            public static readonly string EtapFabrication = "EtapFabrication";
        }
    }
}
