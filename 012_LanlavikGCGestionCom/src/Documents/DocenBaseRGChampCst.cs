using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Constantes pour les champs de l'itération <see cref="DocenBaseRGIteration"/>
    /// </summary>
    public static class DocenBaseRGChampCst
    {
        /// <summary>
        /// Champs Dt
        /// </summary>
        public static readonly string Dt = "Dt";
        /// <summary>
        /// Champs DtLiv
        /// </summary>
        public static readonly string DtLiv = "DtLiv";
        /// <summary>
        /// Champs Reference
        /// </summary>
        public static readonly string Reference = "Ref";
        /// <summary>
        /// Champs HtTTc
        /// </summary>
        public static readonly string HtTTc = "HtTTc";
        /// <summary>
        /// Champs STva
        /// </summary>
        public static readonly string STva = "STva";
        /// <summary>
        /// Champs NbColis
        /// </summary>
        public static readonly string NbColis = "NbColis";
        /// <summary>
        /// Champs ZAlpha
        /// </summary>
        public static readonly string ZAlpha = "ZAlpha";
        /// <summary>
        /// Champs ZlListe
        /// </summary>
        public static readonly string ZlListe = "ZlListe";
        /// <summary>
        /// Champs ZlListeLib
        /// </summary>
        public static readonly string ZlListeLib = "ZlListeLib";
        /// <summary>
        /// Champs CategorieTarifaire
        /// </summary>
        public static readonly string CategorieTarifaire = "Catar";
        /// <summary>
        /// Champs TransporteurId
        /// </summary>
        public static readonly string TransporteurId = "TransporteurId";
        /// <summary>
        /// Champs PaysTaxation
        /// </summary>
        public static readonly string PaysTaxation = "PaysTx";
        /// <summary>
        /// Champs Commentaire
        /// </summary>
        public static readonly string Commentaire = "Commentaire";
        /// <summary>
        /// Champs ArticleCommentaire
        /// </summary>
        public static readonly string ArticleCommentaire = "ArticRmqClient";
        /// <summary>
        /// Champs CommentaireInterne
        /// </summary>
        public static readonly string CommentaireInterne = "RmqInt";
		/// <summary>
		/// Champs CodeDelaiRglt
		/// </summary>
		public static readonly string CodeDelaiRglt = "DelRg";
		/// <summary>
		/// Champs TauxEscompte
		/// </summary>
		public static readonly string TauxEscompte = "TxEsc";
		/// <summary>
		/// Champs DateEscompte
		/// </summary>
		public static readonly string DateEscompte = "DtEsc";
		/// <summary>
		/// Champs MontantEscompteAccorde
		/// </summary>
		public static readonly string MontantEscompteAccorde = "MtEscAc";
		/// <summary>
		/// Champs MontantEscompteTtc
		/// </summary>
		public static readonly string MontantEscompteTtc = "MtTtcEsc";
		/// <summary>
		/// Champs MontantAgiosReclames
		/// </summary>
        public static readonly string MontantAgiosReclames = "AgiosRec";
        /// <summary>
        /// Champs MontantAgiosFactures
        /// </summary>
        public static readonly string MontantAgiosFactures = "AgiosFac";
		/// <summary>
		/// Champs MontantTTC
		/// </summary>
		public static readonly string MontantTTC = "MontantTTC";
		/// <summary>
		/// Champs AdrLivTitre
		/// </summary>
		public static readonly string AdrLivTitre = "AdrLivTitre";
		/// <summary>
		/// Champs AdrLivNom
		/// </summary>
		public static readonly string AdrLivNom = "AdrLivNom";
		/// <summary>
		/// Champs AdrLivPrenom
		/// </summary>
        public static readonly string AdrLivPrenom = "AdrLivPrenom";
        /// <summary>
        /// Champs AdrLivLibelle
        /// </summary>
        public static readonly string AdrLivLibelle = "AdrLivLib";
        /// <summary>
        /// Champs AdrLivCodePostal
        /// </summary>
        public static readonly string AdrLivCodePostal = "AdrLivCodePostal";
        /// <summary>
        /// Champs AdrLivVille
        /// </summary>
        public static readonly string AdrLivVille = "AdrLivVille";
        /// <summary>
        /// Champs AdrLivPays
        /// </summary>
        public static readonly string AdrLivPays = "AdrLivPays";
        /// <summary>
        /// Champs AdrLivTelephone1
        /// </summary>
        public static readonly string AdrLivTelephone1 = "AdrLivTelephone1";
        /// <summary>
        /// Champs AdrLivTelephone2
        /// </summary>
        public static readonly string AdrLivTelephone2 = "AdrLivTelephone2";
        /// <summary>
        /// Champs AdrLivTelephone3
        /// </summary>
        public static readonly string AdrLivTelephone3 = "AdrLivTelephone3";
        /// <summary>
        /// Champs AdrLivFax1
        /// </summary>
        public static readonly string AdrLivFax1 = "AdrLivFax1";
        /// <summary>
        /// Champs AdrLivFax2
        /// </summary>
        public static readonly string AdrLivFax2 = "AdrLivFax2";
        /// <summary>
        /// Champs RemarqueLivraison
        /// </summary>
        public static readonly string RemarqueLivraison = "RemarqueLivraison";
		/// <summary>
		/// Champs AdrLivTiers
		/// </summary>
		public static readonly string AdrLivTiers = "AdrLivTiers";
        /// <summary>
        /// Champs AdrLivTitreLibelle
        /// </summary>
        public static readonly string AdrLivTitreLibelle = "AdrLivTitreLibelle";
        /// <summary>
        /// Champs AdrLivPaysLibelle
        /// </summary>
        public static readonly string AdrLivPaysLibelle = "AdrLivPaysLibelle";
        /// <summary>
        /// Champs AdrLivTypePort
        /// </summary>
        public static readonly string AdrLivTypePort = "AdrLivTypePort";
        /// <summary>
        /// Champs AdrLivTypePortLibelle
        /// </summary>
        public static readonly string AdrLivTypePortLibelle = "AdrLivTypePortLibelle";
        /// <summary>
        /// Champs AdrLivAdresseComplete
        /// </summary>
        public static readonly string AdrLivAdresseComplete = "AdrLivAdresseComplete";
        /// <summary>
        /// Champs AdrLivAdresseListe
        /// </summary>
        public static readonly string AdrLivAdresseListe = "AdrLivAdresseListe";
        /// <summary>
        /// Champs SocieteAdresseSansLeNom
        /// </summary>
        public static readonly string SocieteAdresseSansLeNom = "SocieteAdresseSansLeNom";
        /// <summary>
        /// Champs AdrFacAdresseComplete
        /// </summary>
        public static readonly string AdrFacAdresseComplete = "AdrFacAdresseComplete";
        /// <summary>
        /// Champs AdrFacTitreLib
        /// </summary>
        public static readonly string AdrFacTitreLib = "AdrFacTitreLib";
        /// <summary>
        /// Champs AdrFacTiers
        /// </summary>
        public static readonly string AdrFacTiers = "AdrFacTiers";
        /// <summary>
        /// Champs AdrFacTitre
        /// </summary>
        public static readonly string AdrFacTitre = "AdrFacTitre";
        /// <summary>
        /// Champs AdrFacNom
        /// </summary>
        public static readonly string AdrFacNom = "AdrFacNom";
        /// <summary>
        /// Champs AdrFacPrenom
        /// </summary>
        public static readonly string AdrFacPrenom = "AdrFacPrenom";
        /// <summary>
        /// Champs AdrFacLib
        /// </summary>
        public static readonly string AdrFacLib = "AdrFacLib";
        /// <summary>
        /// Champs AdrFacCp
        /// </summary>
        public static readonly string AdrFacCp = "AdrFacCp";
        /// <summary>
        /// Champs AdrFacCommu
        /// </summary>
        public static readonly string AdrFacCommu = "AdrFacCommu";
        /// <summary>
        /// Champs AdrFacPays
        /// </summary>
        public static readonly string AdrFacPays = "AdrFacPays";
        /// <summary>
        /// Champs AdrFacPaysLibelle
        /// </summary>
        public static readonly string AdrFacPaysLibelle = "AdrFacPaysLibelle";
        /// <summary>
        /// Champs AdrFacTelephone1
        /// </summary>
        public static readonly string AdrFacTelephone1 = "AdrFacTelephone1";
        /// <summary>
        /// Champs AdrFacTelephone2
        /// </summary>
        public static readonly string AdrFacTelephone2 = "AdrFacTelephone2";
        /// <summary>
        /// Champs AdrFacTelephone3
        /// </summary>
        public static readonly string AdrFacTelephone3 = "AdrFacTelephone3";
        /// <summary>
        /// Champs AdrFacFax1
        /// </summary>
        public static readonly string AdrFacFax1 = "AdrFacFax1";
		/// <summary>
		/// Champs AdrFacFax2
		/// </summary>
		public static readonly string AdrFacFax2 = "AdrFacFax2";
		/// <summary>
		/// Champs AdrFacAdresseListe
		/// </summary>
		public static readonly string AdrFacAdresseListe = "AdrFacAdresseListe";
		/// <summary>
		/// Champs AdrFacEmail
		/// </summary>
		public static readonly string AdrFacEmail = "AdrFacEmail";
        /// <summary>
        /// Champs ConsignesPreparation
        /// </summary>
        public static readonly string ConsignePreparation = "ConsignesPreparation";
        /// <summary>
        /// Champs AdrLivAdresseSeule
        /// </summary>
        public static readonly string AdrLivAdresseSeule = "AdrLivAdresseSeule";
        /// <summary>
        /// Champs AdrLivComplementSeule
        /// </summary>
        public static readonly string AdrLivComplement = "AdrLivAdresseComplementSeul";
        /// <summary>
        /// Champs AdrLivCPDistribution
        /// </summary>
        public static readonly string AdrLivCPDistribution = "AdrLivCPDistrib";
        /// <summary>
        /// Champs AdrLivCommuneDistribution
        /// </summary>
        public static readonly string AdrLivCommuneDistribution = "AdrLivCommuneDistrib";
        /// <summary>
        /// Champs AdrLivCedex
        /// </summary>
        public static readonly string AdrLivCedex = "AdrLivCedex";
        /// <summary>
        /// Champs AdrLivBoitePostale
        /// </summary>
        public static readonly string AdrLivBoitePostale = "AdrLivBP";
        /// <summary>
        /// Champs AdrFacAdresseSeule
        /// </summary>
        public static readonly string AdrFacAdresseSeule = "AdrFacAdresseSeule";
        /// <summary>
        /// Champs AdrFacComplementSeule
        /// </summary>
        public static readonly string AdrFacComplement = "AdrFacAdresseComplementSeul";
        /// <summary>
        /// Champs AdrFacCPDistribution
        /// </summary>
        public static readonly string AdrFacCPDistribution = "AdrFacCPDistrib";
        /// <summary>
        /// Champs AdrFacCommuneDistribution
        /// </summary>
        public static readonly string AdrFacCommuneDistribution = "AdrFacCommuneDistrib";
        /// <summary>
        /// Champs AdrFacCedex
        /// </summary>
        public static readonly string AdrFacCedex = "AdrFacCedex";
        /// <summary>
        /// Champs AdrFacBoitePostale
        /// </summary>
        public static readonly string AdrFacBoitePostale = "AdrFacBP";
        /// <summary>
        /// Champs AdrFacProvince
        /// </summary>
        public static readonly string AdrFacProvince = "AdrFacProvince";
        /// <summary>
        /// Champs AdrLivProvince
        /// </summary>
        public static readonly string AdrLivProvince = "AdrLivProvince";
        /// <summary>
        /// Champs AutoritesProvince
        /// </summary>
        public static readonly string AutoritesProvince = "AutoritesProvince";
        /// <summary>
        /// Champs AdrFacNrIdentification
        /// </summary>
        public static readonly string AdrFacNrIdentification = "AdrFacNrIdentification";
        /// <summary>
        /// Champs AdrLivNrIdentification
        /// </summary>
        public static readonly string AdrLivNrIdentification = "AdrLivNrIdentification";
    }
}
