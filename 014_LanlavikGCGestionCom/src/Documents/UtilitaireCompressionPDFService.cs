// Missing from the first commit, written from its callers (part 015's UtilitaireCompressionPDFModule, the contract
// IUtilitaireCompressionPDFService of part 010) and the first commit's UtilitaireCompressionPDFDAL: the final prints (PDF)
// of the documents of the journal context's company, kept in GCGestCom.DocumentEdition, are compressed one by one with
// PDFsharp: their JPEG images (RGB) saved again at the image quality of the setting GC.80.10, their streams deflated. A
// print is written back in place of the stored one (in one session) only when it comes out smaller; a print PDFsharp
// cannot read is left as it is (PDFEndommage). The setting is read from the application setting "GC.80.10" (a JPEG
// quality, 1 to 100): no file shows its value, none is shipped. The treatment report that the screen created (InProgress)
// carries the progress in its comment, and ends Done with the edition table's size before and after, or Error with the
// errors met (a missing setting, a damaged print, a database fault).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom.Documents.DAL;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Lanlavik.GC.GestionCom.Documents
{
    using Trace = Lanlavik.Diagnostics.Trace; // the stand-in namespace Lanlavik.Trace (opened by ImpressionStockDAL) hides it

    /// <summary>
    /// Service de compression des PDF des documents (éditions définitives).
    /// </summary>
    public class UtilitaireCompressionPDFService : ServiceBase, IUtilitaireCompressionPDFService
    {
        /// <summary>Le paramètre de la qualité des images des PDF compressés.</summary>
        private const string ParametreQualiteImage = "GC.80.10";

        public void CompresserPDFs(ContexteJournal contexteJournal, Guid traitementId)
        {
            Requires.NotNull(contexteJournal, "contexteJournal");
            TreatmentReport rapport = ChargerRapport(traitementId);
            if (rapport == null)
            {
                return;
            }

            var resultat = new BusinessResult();
            try
            {
                Compresser(contexteJournal, rapport, resultat);
            }
            catch (Exception e)
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique, e.Message);
            }

            if (!resultat.IsSuccess)
            {
                rapport.Comment = resultat.GetAllViolationMessages().ToCharArray();
            }
            rapport.TreatmentState = resultat.IsSuccess ? TreatmentState.Done : TreatmentState.Error;
            rapport.EndDate = DateTime.Now;
            BusinessResult fin = new JournalService().AjouterTreatmentReport(rapport, contexteJournal, false);
            if (!fin.IsSuccess)
            {
                Trace.Write(fin.GetAllViolationMessages(), TraceLevel.Error);
            }
        }

        private static void Compresser(ContexteJournal contexteJournal, TreatmentReport rapport, BusinessResult resultat)
        {
            long qualite = LireQualiteImage();
            BusinessResult<decimal> tailleAvant = UtilitaireCompressionPDFDAL.DonnerTailleTableDocumentEdition();
            resultat.Merge(tailleAvant);
            BusinessResult<Dictionary<Guid, InfosDocumentsACompresser>> pdfs = UtilitaireCompressionPDFDAL.ChargerInfosListePDF();
            resultat.Merge(pdfs);
            if (!resultat.IsSuccess)
            {
                return;
            }

            List<KeyValuePair<Guid, InfosDocumentsACompresser>> pdfsSociete = pdfs.Value.Where(pdf => pdf.Value.EntrepriseFacturanteId == contexteJournal.SocieteId).ToList();
            int traites = 0;
            foreach (KeyValuePair<Guid, InfosDocumentsACompresser> pdf in pdfsSociete)
            {
                BusinessResult<byte[]> edition = DocumentEditionDAL.ChargerEdition(pdf.Key);
                resultat.Merge(edition);
                if (!edition.IsSuccess)
                {
                    return;
                }

                byte[] compresse = null;
                try
                {
                    compresse = CompresserPDF(edition.Value, qualite);
                }
                catch (Exception e)
                {
                    // Un PDF illisible (ou une de ses images) reste tel qu'il est stocké.
                    resultat.AddError(BusinessErrorKindsGestionCom.CompressionPDF.PDFEndommage, "{0} : {1}", pdf.Key, e.Message);
                }

                if (compresse != null && compresse.Length < edition.Value.Length)
                {
                    BusinessResult remplacement = Remplacer(pdf.Key, pdf.Value, compresse);
                    resultat.Merge(remplacement);
                    if (!remplacement.IsSuccess)
                    {
                        return;
                    }
                }

                traites++;
                rapport.Comment = string.Format(CultureInfo.CurrentCulture, "{0} / {1}", traites, pdfsSociete.Count).ToCharArray();
                BusinessResult avancement = new JournalService().AjouterTreatmentReport(rapport, contexteJournal, false);
                resultat.Merge(avancement);
                if (!avancement.IsSuccess)
                {
                    return;
                }
            }

            BusinessResult<decimal> tailleApres = UtilitaireCompressionPDFDAL.DonnerTailleTableDocumentEdition();
            resultat.Merge(tailleApres);
            rapport.Comment = string.Format(CultureInfo.CurrentCulture, "{0} / {1} : {2} Ko -> {3} Ko", traites, pdfsSociete.Count, tailleAvant.Value, tailleApres.Value).ToCharArray();
        }

        /// <summary>La qualité (1 à 100) à laquelle les images JPEG des PDF sont enregistrées à nouveau.</summary>
        private static long LireQualiteImage()
        {
            string valeur = ConfigurationManager.AppSettings[ParametreQualiteImage];
            long qualite;
            if (valeur == null || !long.TryParse(valeur, NumberStyles.Integer, CultureInfo.InvariantCulture, out qualite) || qualite < 1 || qualite > 100)
            {
                throw new ConfigurationErrorsException("Setting " + ParametreQualiteImage + " (image quality, 1 to 100) is missing or not valid.");
            }
            return qualite;
        }

        /// <summary>Le PDF dont les images JPEG (RGB) sont enregistrées à la qualité donnée quand elles y gagnent, ses flux compressés.</summary>
        internal static byte[] CompresserPDF(byte[] pdf, long qualite)
        {
            using (var entree = new MemoryStream(pdf))
            using (PdfDocument document = PdfReader.Open(entree, PdfDocumentOpenMode.Modify))
            {
                foreach (PdfDictionary image in document.Internals.GetAllObjects().OfType<PdfDictionary>().Where(EstImageJpegRGB))
                {
                    byte[] jpeg = EnregistrerJpeg(image.Stream.Value, qualite);
                    if (jpeg.Length < image.Stream.Value.Length)
                    {
                        image.Stream.Value = jpeg;
                    }
                }
                document.Options.CompressContentStreams = true;
                document.Options.NoCompression = false;
                document.Options.FlateEncodeMode = PdfFlateEncodeMode.BestCompression;
                using (var sortie = new MemoryStream())
                {
                    document.Save(sortie, false);
                    return sortie.ToArray();
                }
            }
        }

        private static bool EstImageJpegRGB(PdfDictionary objet)
        {
            return objet.Stream != null
                && objet.Elements.GetName("/Subtype") == "/Image"
                && objet.Elements.GetName("/Filter") == "/DCTDecode"
                && objet.Elements.GetName("/ColorSpace") == "/DeviceRGB"
                && objet.Elements.GetInteger("/BitsPerComponent") == 8;
        }

        private static byte[] EnregistrerJpeg(byte[] jpeg, long qualite)
        {
            ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (var entree = new MemoryStream(jpeg))
            using (Image image = Image.FromStream(entree))
            using (var parametres = new EncoderParameters(1))
            using (var sortie = new MemoryStream())
            {
                parametres.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qualite);
                image.Save(sortie, codec, parametres);
                return sortie.ToArray();
            }
        }

        /// <summary>Remplace l'édition stockée du document par le PDF compressé, dans une même session.</summary>
        private static BusinessResult Remplacer(Guid documentId, InfosDocumentsACompresser infos, byte[] pdf)
        {
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(UtilitaireCompressionPDFService)))
            {
                resultat.Merge(UtilitaireCompressionPDFDAL.SupprimerPDF(documentId));
                if (resultat.IsSuccess)
                {
                    resultat.Merge(DocumentEditionDAL.SauverDocumentEdition(new DocumentEdition
                    {
                        DocumentId = documentId,
                        SocieteId = infos.EntrepriseFacturanteId,
                        SiteId = infos.SiteId,
                        Image = pdf,
                    }));
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>Le rapport du traitement, que l'écran a créé avant d'appeler le service (null s'il n'est pas trouvé).</summary>
        private static TreatmentReport ChargerRapport(Guid traitementId)
        {
            var parametres = new TreatmentReportParameters { TreatmentReports = new List<TreatmentReport> { new TreatmentReport { Id = traitementId } } };
            using (StreamResponse reponse = new TreatmentReportService().Load(parametres))
            {
                if (!reponse.Br.IsSuccess)
                {
                    return null;
                }
                return ((TreatmentReportResponse)new DataContractSerializer(typeof(TreatmentReportResponse)).ReadObject(reponse.Stream)).TreatmentReports.FirstOrDefault();
            }
        }
    }
}
