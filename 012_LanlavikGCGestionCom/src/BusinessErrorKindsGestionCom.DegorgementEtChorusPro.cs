using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// <para>Classe d'identification de boîtes de dialogue (BusinessError)</para>
    /// </summary>    
    public partial class BusinessErrorKindsGestionCom : BusinessErrorKinds
    {
        /// <summary>
        /// <para>Identifications des boîtes de dialogue des erreurs par rapport au dégorgement</para>
        /// </summary>
        public static class Degorgement
        {
            //Nb bouteilles à dégorger doit être > 0
            public static readonly int NbBouteillesADegorgerInferieurZero = GetNewId(DegorgementBase, 1);
            //Nb bouteilles à dégorger ne peut pas être supérieur au stock courant
            public static readonly int NbBouteillesDepasse = GetNewId(DegorgementBase, 2);
            //Nb bouteilles cible doit être <= Nb bouteilles à dégorger
            public static readonly int NbBouteillesDestSuperieurANbBouteillesOrigine = GetNewId(DegorgementBase, 3);
            //Nb bouteilles cible doit être > 0
            public static readonly int NbBouteillesDestInferieurZero = GetNewId(DegorgementBase, 4);
            //Produit MCR à renseigner obligatoirement
            public static readonly int ProduitMCRObligatoire = GetNewId(DegorgementBase, 5);
            //Volume doseuse doit être jeu si volume liqueur MCR utilisé >= 0
            public static readonly int MCRRetourDoseuse = GetNewId(DegorgementBase, 6);
            //Volume à dégorger > volume dégorgé
            public static readonly int VolumeOriginesSuperieurVolumeDestinations = GetNewId(DegorgementBase, 7);
            //Volume à dégorger doit être >= Quantité de lot dégorgée
            public static readonly int VolumeOriginesInferieurVolumeDestinations = GetNewId(DegorgementBase, 8);
            //NB bouteilles cible doit être >= Nb bouteilles à dégorger
            public static readonly int NbBouteillesADegorgerInferieurANbBouteillesDegorgees = GetNewId(DegorgementBase, 9);
            //Volume doseuse doit être jeu si volume liqueur MCR utilisé >= 0
            public static readonly int VolumeRetourDoseuseSuperieurAVolumeLiqueurMCR = GetNewId(DegorgementBase, 10);
            //volume dose liqueur MCR doit être supérieur à 0 et ne doit pas dépasser le stock liqueur MCR + volume retour doseuse
            public static readonly int VolumeDoseLiqueurMCRIncorrect = GetNewId(DegorgementBase, 11);
            //<fr>Impossible de dégorger toutes les bouteilles de lot (les litres stock sont insuffisants par rapport au ratio bouteille->litre)</fr>
            public static readonly int LotADegorgerCalculConversion = GetNewId(DegorgementBase, 12);
            //<fr>Le produit destination ne peut pas être égal au produit origine.</fr>
            public static readonly int PrdtOrigineEgalPrdtDestination = GetNewId(DegorgementBase, 13);
            //Nb bouteilles à dégorger doit être non nul et positif
            public static readonly int NbBouteillesADegorgerEgalZero = GetNewId(DegorgementBase, 14);
            //<fr>La date de tirage du lot à dégorger doit satisfaire au minimum 12 mois de maturation de la Lie Fine</fr>
            public static readonly int DateTirageLotInferieureDouzeMois = GetNewId(DegorgementBase, 15);
            //<fr>Le type de commercialisation du lot à dégorger est différent de la demande</fr>
            public static readonly int TypeCommercialisationLotDifferentDeDemande = GetNewId(DegorgementBase, 16);
            //<fr>Le conditionnement du lot à dégorger est différent.<fr>
            public static readonly int ConditionnementDifferent = GetNewId(DegorgementBase, 17);
            //<fr>Pour faire une perte, Le champs quantité perte à un valeur erronée.<fr>
            public static readonly int QuantitePerteIncorrecte = GetNewId(DegorgementBase, 18);
        }

        /// <summary>
        /// <para>Identifications des boites de dialogue des erreurs par rapport à la synchronisation avec la solution de dégorgement</para>
        /// </summary>
        public static class SynchroSD
        {
            /// <summary>
            /// Error ids in this file are built by GetNewId from a per-feature base plus a local
            /// index, so each nested class numbers its own codes from 1 without clashing with other
            /// groups.
            /// </summary>
            public static readonly int ErreurWebService = GetNewId(SynchroSDBase, 1);
        }

        /// <summary>
        /// <para>Identifications des boîtes de dialogues d'erreurs par rapport à l'achat de 5%</para>
        /// </summary>
        public static class AchatCinqPourcent
        {
            //<fr>Le volume sélectionné du document source est supérieur au volume acheté total du document source.</fr>
            public static readonly int VolumeAcheteInsuffisant = GetNewId(AchatCinqPourcentBase, 1);

            //<fr>Le lot sélectionné n'a pas de détail positionné. Dans Contrôle de gestion positionnez un détail par typologie de preuve, puis relancez l'achat 5%.</fr>
            public static readonly int DetailObligatoire = GetNewId(AchatCinqPourcentBase, 2);
        }

        /// <summary>
        /// <para>Identifications des boîtes de dialogues d'erreurs par rapport au registre caves ventes</para>
        /// </summary>
        public static class RegistreCaveVente
        {
            /// <summary>
            /// These values are static readonly fields set when the class is initialized, not
            /// constants, so they cannot be used as switch case labels; compare them with equality
            /// instead.
            /// </summary>
            public static readonly int NrTitreMvtObligatoire = GetNewId(RegistreCaveVenteBase, 1);
            /// <summary>
            /// The local indexes run 1 to 12 in declaration order; add new codes with the next free
            /// index, because reusing or renumbering an index changes the id that callers already
            /// test for.
            /// </summary>
            public static readonly int JustificationNonModifiable = GetNewId(RegistreCaveVenteBase, 2);
            public static readonly int AlcoolFortNonUtilisable = GetNewId(RegistreCaveVenteBase, 3);
            public static readonly int ArticleNonDerivesVinAlcool = GetNewId(RegistreCaveVenteBase, 4);
            public static readonly int CapsuleObligatoire = GetNewId(RegistreCaveVenteBase, 5);
            public static readonly int JustificationObligatoire = GetNewId(RegistreCaveVenteBase, 6);
            public static readonly int CapsuleNonRenseignable = GetNewId(RegistreCaveVenteBase, 7);
            public static readonly int TypeCommercialisationLotCorrespondance = GetNewId(RegistreCaveVenteBase, 8);
            public static readonly int QuantiteNonRenseignee = GetNewId(RegistreCaveVenteBase, 9);
            public static readonly int LigneObligatoire = GetNewId(RegistreCaveVenteBase, 10);
            public static readonly int TypeTitreDeMouvementObligatoire = GetNewId(RegistreCaveVenteBase, 11);
            /// <summary>
            /// The highest index in this group is 12, so the next code added here takes 13.
            /// </summary>
            public static readonly int TypeTitreDeMouvementImpossible = GetNewId(RegistreCaveVenteBase, 12);
        }

        /// <summary>
        /// <para>Identifications des boîtes de dialogues d'erreurs par rapport au transfert de stock commercialisable</para>
        /// </summary>
        public static class TransfertStockCommercialisable
        {
            /// <summary>
            /// The second argument is the position inside the TransfertStockCommercialisableBase
            /// group; it is not a global id.
            /// </summary>
            public static readonly int LotCommercialisableObligatoire = GetNewId(TransfertStockCommercialisableBase, 1);
            public static readonly int LotDestinationCommercialisableObligatoire = GetNewId(TransfertStockCommercialisableBase, 2);
            /// <summary>
            /// Two fields passed the same base and index would get the same id and the error kinds
            /// could not be told apart.
            /// </summary>
            public static readonly int LotDestinationAutomatique = GetNewId(TransfertStockCommercialisableBase, 3);
        }

        /// <summary>
        /// <para>Identifications des boîtes de dialogues d'erreurs pour les messages erreur de la gestion</para>
        /// </summary>
        /// <para>des paramètres pour les documents italiens</para>
        public static class ParamDocItalie
        {
            /// <summary>
            /// The ParamDocItalieBase group runs from 1 to 14; keep the indexes unique and
            /// consecutive when adding entries.
            /// </summary>
            public static readonly int SocieteNonExportable = GetNewId(ParamDocItalieBase, 1);
            public static readonly int ClientNonExportable = GetNewId(ParamDocItalieBase, 2);
            public static readonly int FormatIncorrect = GetNewId(ParamDocItalieBase, 3);
            public static readonly int EligibiliteIncorrect = GetNewId(ParamDocItalieBase, 4);
            public static readonly int TypeCodeIncoherent = GetNewId(ParamDocItalieBase, 5);
            public static readonly int MandataireObligatoire = GetNewId(ParamDocItalieBase, 6);
            public static readonly int DtDebutFiltrageDocumentIncorrecte = GetNewId(ParamDocItalieBase, 7);
            public static readonly int DtFinFiltrageDocumentIncorrecte = GetNewId(ParamDocItalieBase, 8);
            public static readonly int AucunExerciceDisponible = GetNewId(ParamDocItalieBase, 9);
            /// <summary>
            /// Each id is computed once when the nested class is first used and keeps that value
            /// for the life of the process.
            /// </summary>
            public static readonly int NumeroGenerationUtilise = GetNewId(ParamDocItalieBase, 10);
            public static readonly int DocAvecTvaAchat = GetNewId(ParamDocItalieBase, 11);
            public static readonly int DocSansTva = GetNewId(ParamDocItalieBase, 12);
            public static readonly int DocSansTvaLigne = GetNewId(ParamDocItalieBase, 13);
            public static readonly int TypeTiersIncoherent = GetNewId(ParamDocItalieBase, 14);
        }

        /// <summary>
        /// <para>Identifications des boîtes de dialogues d'erreurs par rapport aux codes OnLine et aux clés DeGong</para>
        /// </summary>
        public static class CodeOnLine
        {
            /// <summary>
            /// This group uses CodeOnLineBase, which is separate from CodeOnLineWebServiceBase
            /// below, so index 1 appears in both groups and still yields different ids.
            /// </summary>
            public static readonly int ErreurEntrepriseGLN = GetNewId(CodeOnLineBase, 1);
            public static readonly int CodeContenantInexistant = GetNewId(CodeOnLineBase, 2);
        }

        /// <summary>
        /// <para>Identifications des boîtes de dialogues d'erreurs par rapport à la journée de clôture silencieuse de l'exercice comptable</para>
        /// </summary>
        public static class ClotureSilencieuseExercice
        {
            /// <summary>
            /// This group uses ClotureSilencieuseExerciceBase as its base; indexes 1 and 2 here do
            /// not collide with the same indexes in other groups.
            /// </summary>
            public static readonly int MvtEspeceNonComptabilise = GetNewId(ClotureSilencieuseExerciceBase, 1);
            public static readonly int RemboursementNonComptabilise = GetNewId(ClotureSilencieuseExerciceBase, 2);
        }

        /// <summary>
        /// <para>Identifications des boîtes de dialogues d'erreurs par rapport aux services web de code OnLine</para>
        /// </summary>
        public static class CodeOnLineWebService
        {
            /// <summary>
            /// ErreurWebService is also a field name in SynchroSD and ChorusProWebService; each one
            /// comes from a different base, so always refer to it through its enclosing class.
            /// </summary>
            public static readonly int GLNNonReconnu = GetNewId(CodeOnLineWebServiceBase, 1);
            public static readonly int ErreurWebService = GetNewId(CodeOnLineWebServiceBase, 2);
        }

        /// <summary>
        /// <para>Identifications des messages d'erreur des fichiers répartition produits</para>
        /// </summary>
        public static class RepartitionProduit
        {
            /// <summary>
            /// This group has only one code so far; the next entry takes index 2.
            /// </summary>
            public static readonly int ProduitSansFamille = GetNewId(RepartitionProduitBase, 1);
        }

        /// <summary>
        /// <para>Identifications des boîtes de dialogues d'erreurs par rapport à l'archivage des exercices</para>
        /// </summary>
        public static class ArchivageExercice
        {
            /// <summary>
            /// This group has only one code so far; the next entry takes index 2.
            /// </summary>
            public static readonly int ReplicationInterrompue = GetNewId(ArchivageExerciceBase, 1);
        }

        /// <summary>
        /// <para>Identifications des boîtes de dialogues d'erreurs par rapport au paramètrage des mails pour le GRC TPV</para>
        /// </summary>
        public static class ParamMailGRCTPV
        {
            /// <summary>
            /// This group is named ParamMailGRCTPV but its base is ParamGRCTPVBase; refer to the
            /// base by that name when adding codes here.
            /// </summary>
            public static readonly int ObjetVide = GetNewId(ParamGRCTPVBase, 1);
        }

        /// <summary>
        /// This class shares its name with Utilitaires.PurgeHistorique; the two live in different
        /// namespaces and are different types, so check which namespace is in scope.
        /// </summary>
        public static class PurgeHistorique
        {
            /// <summary> NISPMESSAGE52 : L'erreur suivante s'est produite : Violation de la règle de Référence Intégrité : La relation n'a pas pu être validée.</summary>
            public static readonly int ErreurParadox = GetNewId(PurgeBase, 1);
        }

        /// <summary>
        /// The class name says ImpressionDeclarationFinDeTirage while its base is
        /// ImpressionDeclarationFinTirageBase; the two names differ by "De".
        /// </summary>
        public static class ImpressionDeclarationFinDeTirage
        {
            /// <summary> Vous devez renseigner un nom de fichier.</summary>
            public static readonly int CheminDeFichierIncorrecte = GetNewId(ImpressionDeclarationFinTirageBase, 1);
            /// <summary> Erreur de copie du fichier .PDF</summary>
            public static readonly int ErreurCopieDuPdf = GetNewId(ImpressionDeclarationFinTirageBase, 2);
            /// <summary> Erreur d'ouverture du fichier Entr@Fisc</summary>
            public static readonly int ErreurEntrFisc = GetNewId(ImpressionDeclarationFinTirageBase, 3);
        }

        /// <summary>
        /// This group has a single code; further PDF compression errors continue from index 2 on
        /// CompressionPDFBase.
        /// </summary>
        public static class CompressionPDF
        {
            public static readonly int PDFEndommage = GetNewId(CompressionPDFBase, 1);
        }

        /// <summary>
        /// ChorusProBase holds validation and send errors, and web service failures go under
        /// ChorusProWebServiceBase, so the same index can be used in both.
        /// </summary>
        public static class ChorusPro
        {
            public static readonly int IdentificationClientInvalide = GetNewId(ChorusProBase, 1);
            public static readonly int SiretObligatoire = GetNewId(ChorusProBase, 2);
            public static readonly int ReferenceAcheteurNombreCaracteresMaxDepasse = GetNewId(ChorusProBase, 3);
            public static readonly int EnvoiEchec = GetNewId(ChorusProBase, 4);
        }

        /// <summary>
        /// <para>Identifications des boîtes de dialogues d'erreurs par rapport aux services web de Chorus Pro</para>
        /// </summary>
        public static class ChorusProWebService
        {
            /// <summary>
            /// This is index 1 on its own base, so its id differs from
            /// ChorusPro.IdentificationClientInvalide even though both use index 1.
            /// </summary>
            public static readonly int ErreurWebService = GetNewId(ChorusProWebServiceBase, 1);
        }
    }
}
