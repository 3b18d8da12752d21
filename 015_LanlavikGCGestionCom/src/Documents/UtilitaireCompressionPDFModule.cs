using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using System.Threading;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Treatment;
using System.Runtime.Serialization;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Documents
{
	/// <summary>
	/// Module UI <see cref="UtilitaireCompressionPDFModule"/> du formulaire du GC "Compression des PDF".
	/// </summary>
	public class UtilitaireCompressionPDFModule : UICustomModule<InfosDocumentsACompresser>, IModuleProxy
	{
		/// <summary>
		/// Cette méthode génère une tâche qui crée une mise à jour des PDFs de l'entreprise du contexte en cours
		///  afin d’y intégrer une nouvelle quantité d’images.
		/// 
		/// La qualité d’image redéfinie correspond à celle définie dans le paramètre GC.80.10
		/// </summary>
		/// <param name="param">Non utilisé.</param>
		/// <returns>Toujours null.</returns>
		public object Execute(object param)
        {
            // The journal context is built from the default dossier context and the current
            // client; the same context is passed to both the report creation and the compression
            // call.
            ContexteJournal contextejournal = JournalUIRules.DonnerContexteJournal(UIContextBase<InfosDossierUIContext>.DefaultContext, ClientContext.Current);
            Progiciel.Data.Treatment.TreatmentReport treatmentReport = JournalRules.CreerEvenementJournal(contextejournal, "Compression des PDFs", CommonCst.GCTreatmentTypeEnum.CompressionPDF, false);

            // A fresh id is set before the report is saved so the server task and the polling loop
            // can find the same report by it.
            treatmentReport.Id = Guid.NewGuid();

            // The report must exist before the compression starts, since the polling loop loads it
            // by id; a failed business result stops here before any compression is requested.
            CheckBusinessResult(Lanlavik.ServiceModel.ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatmentReport, contextejournal, true));
            ServiceProviderHelper<IUtilitaireCompressionPDFService>.Instance.CompresserPDFs(contextejournal, treatmentReport.Id);
            // Blocks the caller until the report leaves the InProgress state.
            GererFenetreAttente(treatmentReport.Id);

            return null;
        }

        private static void GererFenetreAttente(Guid traitementId)
        {
            // Only id, domain and treatment type are filled, as the lookup key for the report
            // load.
            Progiciel.Data.Treatment.TreatmentReport TreatReport = new Progiciel.Data.Treatment.TreatmentReport
			{
                Id = traitementId,
                DomainId = ClientContext.Current.DomainId,
                TreatmentType = new Progiciel.Data.Treatment.TreatmentType { Id = (short)EnumHelper.GetNumericValue(GCTreatmentTypeEnum.CompressionPDF) }
            };

			TreatmentReportParameters parameters = new TreatmentReportParameters
			{
				TreatmentReports = new List<Progiciel.Data.Treatment.TreatmentReport>() { TreatReport }
			};

			// The load returns a raw stream, so each reply is deserialized here as a
			// TreatmentReportResponse.
			DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(TreatmentReportResponse));
			TreatmentReportResponse response;
            StreamResponse streamResponse;

			Wait wait = new Wait();
			wait.Start(WaitDialogMode.Modal, WaitOptions.Default, "Compression PDF");

			try
			{
				// The loop also ends when no report comes back, so an empty reply is treated as
				// finished and the completion message still shows.
				do
				{
					streamResponse = ServiceProviderHelper<ITreatmentReportService>.Instance.Load(parameters);
					response = (TreatmentReportResponse)dataContractSerializer.ReadObject(streamResponse.Stream);

					//Met jours le status du message affiché dans la fenêtre d'attente
					if (response.TreatmentReports.IsNotNullOrEmpty())
                    {
                        wait.Status = new string(response.TreatmentReports[0].Comment);
                    }

					// Polls every five seconds; the wait also runs after the last reply, so
					// completion is shown at least five seconds late.
					Thread.Sleep(5000);
				} while (response.TreatmentReports.IsNotNullOrEmpty() && response.TreatmentReports[0].TreatmentState == Progiciel.Data.Treatment.TreatmentState.InProgress);
				//Tant que le report n'est pas terminé on continu la requete d'attente du report (TreatReport)
			}
			finally
			{
                // Closes the modal window even if a load or deserialization throws.
                wait.Stop();
            }

            DialogBox.ShowInformation("La compression des PDFs est terminée.");
        }
	}
}
