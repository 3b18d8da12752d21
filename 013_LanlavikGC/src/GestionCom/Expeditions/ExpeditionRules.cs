using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Règles métiers liées aux expéditions.
    /// </summary>
    public static class ExpeditionRules
    {
        
        /// <summary>
        /// Renvoyer le libellé du colis. ("Quantité /par colis" "Libellé de l'emballage" "Libellé du conditionnement" "Libellé du produit"). 
        /// </summary>
        /// <param name="qtParColis">Quantité par colis.</param>
        /// <param name="libEmballage">Libelle de l'emballage.</param>
        /// <param name="libCondi">Libelle du conditionnement.</param>
        /// <param name="libProduit">Libelle du produit.</param>
        /// <param name="cultureInfo">Culture info courante.</param>
        /// <returns>Le libellé du colis.</returns>
        public static string RenvoyerLibelleColis(double? qtParColis, string libEmballage, string libCondi, string libProduit, IFormatProvider cultureInfo)
        {
            // Missing parts become empty strings, so the four slots are always separated by single
            // spaces, e.g. null quantity gives a leading space.
            return string.Format(cultureInfo, "{0} {1} {2} {3}", 
                                 qtParColis.HasValue ? qtParColis.Value.ToString(cultureInfo) : string.Empty,
                                 libEmballage ?? string.Empty,
                                 libCondi ?? string.Empty,
                                 libProduit ?? string.Empty);
        }
        
        /// <summary>
        /// Vérifier si le numéro de l'expédition est valide.
        /// </summary>
        /// <param name="nrExpedition">Numéro d'expédition.</param>
        /// <returns>True si le numéro d'expédition est valide.</returns>
        public static bool EstNumeroExpeditionValide(int nrExpedition)
        {
            // Zero and negative numbers are treated as no shipment number assigned.
            return nrExpedition > 0;
        }

        /// <summary>
        /// Renvoyer le nombre de colis d'un document sur un transporteur.
        /// </summary>
        /// <param name="documentId">Le document.</param>
        /// <param name="listeColis">La liste des colis.</param>
        /// <returns>Le nombre de colis.</returns>
        public static int RenvoyerNbColisParDocument(Guid documentId, List<Colisage> listeColis)
        {
            // Only the list is checked; the document id may be any value, including an empty Guid.
            Requires.NotNull(listeColis, "listeColis");

            int nbColis = 0;
            // A document can appear on several packing lines, so parcel counts are summed across
            // every line matching the document; no match yields 0.
            foreach (Colisage colisage in listeColis)
            {
                if (GuidHelper.IsEqual(colisage.DocumentId, documentId))
                {
                    nbColis += colisage.NbColis;
                }
            }

            return nbColis;
        }

        /// <summary>
        /// Transforme les champs unique expédition en champ unique interop expédition.
        /// </summary>
        /// <param name="champsUnique">Les champs unique expédition.</param>
        /// <returns>Les champs unique interop expédition.</returns>
        public static ChampsUniqueExpeditionInterop ChampsUniqueEnChampsUniqueInterop(ChampsUniquesExpedition champsUnique)
        {
            Requires.NotNull(champsUnique, "champsUnique");

            ChampsUniqueExpeditionInterop champsInterop = new ChampsUniqueExpeditionInterop();
            // Empty instructions are skipped, leaving the interop field unset rather than
            // converting empty RTF.
            if (! string.IsNullOrEmpty(champsUnique.ConsignesExpedition))
            {
                // The source object is also modified: its RTF is replaced by the converted text,
                // so this method mutates its argument.
                champsUnique.ConsignesExpedition = RTFHelper.RTFToTextWithLineTags(champsUnique.ConsignesExpedition);
                // The already converted text is passed through the RTF conversion a second time
                // before its line feeds become CRLF for the interop output.
                champsInterop.ConsignesExpedition = Divers.DeserialisationCRLFInteropRules.RemplacerLFParCRLF(RTFHelper.RTFToTextWithLineTags(champsUnique.ConsignesExpedition));
            }
            if (!string.IsNullOrEmpty(champsUnique.ConsignesPreparation))
            {
               champsUnique.ConsignesPreparation = RTFHelper.RTFToTextWithLineTags(champsUnique.ConsignesPreparation);
               champsInterop.ConsignesPreparation = Divers.DeserialisationCRLFInteropRules.RemplacerLFParCRLF(RTFHelper.RTFToTextWithLineTags(champsUnique.ConsignesPreparation));
            }
            if (!string.IsNullOrEmpty(champsUnique.CommentaireCommunPalette))
            {
                champsUnique.CommentaireCommunPalette = RTFHelper.RTFToTextWithLineTags(champsUnique.CommentaireCommunPalette);
                champsInterop.CommentaireCommunPalette = Divers.DeserialisationCRLFInteropRules.RemplacerLFParCRLF(RTFHelper.RTFToTextWithLineTags(champsUnique.CommentaireCommunPalette));
            }
            champsInterop.Equivalent75 = champsUnique.Equivalent75;
            champsInterop.NbColis = champsUnique.NbColis;
            champsInterop.NbPalette = champsUnique.NbPalette;
            champsInterop.PoidsBrut = champsUnique.PoidsBrut;
            champsInterop.PoidsNet = champsUnique.PoidsNet;
            champsInterop.Volume = champsUnique.Volume;
            champsInterop.CodeVolume = champsUnique.CodeVolume;
            champsInterop.CodeQtColis = champsUnique.CodeQtColis;
                                                                               
            return champsInterop;
        }

        /// <summary>
        /// Validation de la répartition des frais de port.
        /// </summary>
        /// <param name="documents">Liste de documents.</param>
        /// <param name="documentsDefinifsId">Liste de documents définitifs.</param>
        /// <returns>Résultat de la validation.</returns>
        public static BusinessResult ValiderAutoriseRepartitionFraisPort(IEnumerable<DocumentBase> documents, IEnumerable<Guid> documentsDefinifsId)
        {
            var resultatValidation = new BusinessResult();
            resultatValidation.Merge(ControlerDocumentDefinitif(documents, documentsDefinifsId));
            return resultatValidation;
        }

        /// <summary>
        /// Contrôle si la liste des documents contient des documents définitifs. Si c'est le cas, afficher l'erreur.
        /// </summary>
        /// <param name="documents">La liste des documents.</param>
        /// <param name="documentsDefinitifsId">La liste des documents définitifs avec leurs identifiants.</param>
        /// <returns>Renvoi une erreur s'il existe.</returns>
        private static BusinessResult ControlerDocumentDefinitif(IEnumerable<DocumentBase> documents, IEnumerable<Guid> documentsDefinitifsId)
        {
            BusinessResult estValide = new BusinessResult();
            // Any finalised document blocks the carriage cost split; with none, an empty result
            // with no errors is returned.
            if (documentsDefinitifsId.Any())
            {
                StringBuilder messageErreur = new StringBuilder();
                messageErreur.AppendLine(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Document.ModificationImpossibleDocumentDefinitif));
                // The join keeps only finalised ids that match a supplied document, so ids with no
                // document in the list are silently left out of the message.
                messageErreur.AppendLine(FormaterListeDocument(documentsDefinitifsId.Join(documents,
                                                                                    id => id,
                                                                                    doc => doc.Id,
                                                                                    (id, doc) => doc)));
                messageErreur.AppendLine(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Document.Article289));                                          
                estValide.AddError(BusinessErrorKindsGestionCom.OptimisationFraisPort.DocumentsEnErreur, messageErreur.ToString());
            }
            return estValide;
        }

        /// <summary>
        /// Contrôle si la liste des documents est vide. Si c'est le cas, afficher l'erreur.
        /// </summary>
        /// <param name="listeDocumentId">La liste des documents.</param>
        /// <returns>Renvoi une erreur s'il existe.</returns>
        public static BusinessResult ControlerListeDocumentVide(List<Guid> listeDocumentId)
        {
            BusinessResult estValide = new BusinessResult();
            // Null and empty lists are both reported as a shipment printing error.
            if (EnumerableHelper.IsNullOrEmpty(listeDocumentId))
            {
                estValide.AddError(BusinessErrorKindsGestionCom.Expedition.ErreurImpressionExpedition, BusinessErrorResGestionCom.Expedition.ErreurImpressionExpedition);
            }
            return estValide;
        }

        /// <summary>
        /// Formater la liste des expéditions sous forme : "Type document" "NrDocument".
        /// </summary>
        /// <param name="documents">Liste de documents.</param>
        /// <returns>Liste des documents formatée.</returns>
        private static string FormaterListeDocument(IEnumerable<DocumentBase> documents)
        {
            // Each document takes one line as "-Type Number", joined by the environment newline.
            return string.Join(Environment.NewLine,
                               documents.Select(doc => string.Format(CultureInfo.CurrentCulture, "-{0} {1}", doc.TypeDocument, doc.NrDocument)));
        }
    }
}
