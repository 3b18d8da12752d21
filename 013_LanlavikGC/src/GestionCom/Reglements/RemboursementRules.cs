/*
 * Fills in every refund of a list from the cash-register day, the credit note, the collaborator
 * and the kind of site, changing the items in place and returning nothing.
 * CompleterListeRemboursement checks its three reference arguments with Requires.NotNull and then
 * runs CompleterRemboursement on each item. The helpers run in a fixed order: new Id and system
 * date, register and day, label, company and document, collaborator, then synchronisation state.
 * The label step reads ModeReglement, which nothing here sets, so each refund must already carry
 * it.
 */
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV;
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Reglements
{
	public static class RemboursementRules
	{
		/// <summary>
		/// An empty list changes nothing. collaborateurId, typeDocument and nrDocument are used as
		/// given, without any check.
		/// </summary>
		public static void CompleterListeRemboursement(List<Remboursement> remboursements, TPVJourneeCaisse journeeCaisse, Document avoir, Guid collaborateurId, DocumentCst.TypeDocumentEnum typeDocument, string nrDocument, bool estSurUnSiteCentral)
		{
			Requires.NotNull(remboursements, "remboursements");
			Requires.NotNull(journeeCaisse, "journeeCaisse");
			Requires.NotNull(avoir, "avoir");
			foreach (Remboursement item in remboursements)
			{
				CompleterRemboursement(item, journeeCaisse, avoir, collaborateurId, typeDocument, nrDocument, estSurUnSiteCentral);
			}
		}

		private static void CompleterRemboursement(Remboursement remboursement, TPVJourneeCaisse journeeCaisse, Document avoir, Guid collaborateurId, DocumentCst.TypeDocumentEnum typeDocument, string nrDocument, bool estSurUnSiteCentral)
		{
			CompleterInformationsDiversesPourRemboursement(remboursement);
			CompleterInformationsJourneeCaissePourRemboursement(remboursement, journeeCaisse);
			CompleterLibelleDuRemboursement(remboursement, avoir, typeDocument, nrDocument);
			CompleterInformationsAvoirPourRemboursement(remboursement, avoir);
			remboursement.CollaborateurTiersId = collaborateurId;
			GererEtatSynchroId(remboursement, estSurUnSiteCentral);
		}

		private static void CompleterInformationsDiversesPourRemboursement(Remboursement remboursement)
		{
			// Each call gives the item a fresh Id and overwrites DateSysteme, so running the same
			// list through twice gives the items new identities.
			remboursement.Id = Guid.NewGuid();
			remboursement.DateSysteme = DateTime.Now;
		}

		private static void CompleterInformationsJourneeCaissePourRemboursement(Remboursement remboursement, TPVJourneeCaisse journeeCaisse)
		{
			remboursement.CaisseId = journeeCaisse.CaisseId;
			// The business date of the refund is the register day's Dt, not the clock. DateSysteme
			// holds the clock time.
			remboursement.Date = journeeCaisse.Dt;
			remboursement.JourneeCaisseId = journeeCaisse.Id;
		}

		private static void CompleterLibelleDuRemboursement(Remboursement remboursement, Document avoir, DocumentCst.TypeDocumentEnum typeDocument, string nrDocument)
		{
			// The resource string gets four arguments in this order: payment mode, credit note
			// number, data value of the document type, and document number.
			remboursement.Libelle = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieListeTicketForm.RembTicket", remboursement.ModeReglement, avoir.NrDocument, typeDocument.GetDataValue(), nrDocument);
		}

		private static void CompleterInformationsAvoirPourRemboursement(Remboursement remboursement, Document avoir)
		{
			remboursement.SocieteId = avoir.SocieteId;
			remboursement.DocumentId = avoir.Id;
		}

		private static void GererEtatSynchroId(Remboursement remb, bool estSurUnSiteCentral)
		{
			// On a central site the refund is marked as already sent. Anywhere else it is marked
			// as waiting to be sent.
			if (estSurUnSiteCentral)
			{
				remb.EtatSynchroId = CommonCst.EtatSynchro.Envoye;
			}
			else
			{
				remb.EtatSynchroId = CommonCst.EtatSynchro.AEnvoyer;
			}
		}
	}
}
