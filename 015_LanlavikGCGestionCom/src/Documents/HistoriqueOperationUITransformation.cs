using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;

namespace Lanlavik.GC.GestionCom.Documents
{
	/// <summary>
	/// Flattens a document's history into one display list: one row per document creation, one per
	/// line creation, one per run of property changes on the same document or line, then sorted by
	/// date and line number.
	/// </summary>
	public static class HistoriqueOperationUITransformation
	{		
		public static List<HistoriqueOperationListeUI> HistoriqueOperationVersHistoriqueOperationListe(List<HistoriqueOperation> lesHistoriqueOperation)
		{
			//La variable codeClientCourant correspond au valeur du CodeClient du document pour l'opération courante
			string codeClientCourant;

			// OfType splits the mixed history by concrete type, so an operation of any other type
			// never yields a row.
			List<HistoriqueOperationMetaDocument> lesMetaDocuments = lesHistoriqueOperation.OfType<HistoriqueOperationMetaDocument>().ToList();
			List<HistoriqueOperationMetaDocDetail> lesMetaDocumentsDetail = lesHistoriqueOperation.OfType<HistoriqueOperationMetaDocDetail>().ToList();
			List<HistoriqueOperationSurProprieteDocument> lesHistoriqueOperationsSurProprieteDocument = lesHistoriqueOperation.OfType<HistoriqueOperationSurProprieteDocument>().ToList();
			List<HistoriqueOperationSurProprieteDocDetail> lesHistoriqueOperationsSurProprieteDocDetail = lesHistoriqueOperation.OfType<HistoriqueOperationSurProprieteDocDetail>().ToList();
			List<HistoriqueOperationListeUI> lesOperationsVisuel = new List<HistoriqueOperationListeUI>();
			HistoriqueOperationListeUI unHistoriqueVisuel = null;
			HistoriqueOperationMetaDocument metaDocCourant;

			//Parcours les opérations de création
			foreach (HistoriqueOperationMetaDocument unMetaDocument in lesMetaDocuments)
			{
				unHistoriqueVisuel = HistoriqueOperationMetaDocumentVersHistoriqueOperationListe(unMetaDocument);
				lesOperationsVisuel.Add(unHistoriqueVisuel);
			}

			// Recomputed for every line below; the initial empty value is only kept when there are
			// no lines.
			codeClientCourant = string.Empty;

			//Parcours les lignes créées
			foreach (HistoriqueOperationMetaDocDetail unMetaDocDetail in lesMetaDocumentsDetail)
			{
				//Recherche le document qui possède cette ligne
				metaDocCourant = lesMetaDocuments.First(item => object.Equals(item.HistoriqueDocument.Id, unMetaDocDetail.HistoriqueDocDetail.EtatDocumentId));

				// The customer shown on a line row is the one in force at the line's own time, so
				// a later customer change on the document does not rewrite earlier rows.
				codeClientCourant = DonnerCodeClientCourant(lesHistoriqueOperationsSurProprieteDocument, metaDocCourant, unMetaDocDetail.DateHeure);
				// First throws when no creation operation matches the line's document, so every
				// line's document must also be in the input list.
				unHistoriqueVisuel = HistoriqueOperationMetaDocDetailVersHistoriqueOperationListe(metaDocCourant, unMetaDocDetail, codeClientCourant);
				lesOperationsVisuel.Add(unHistoriqueVisuel);
			}

			//On regroupe les changements de propriété par document
			IOrderedEnumerable<HistoriqueOperationSurProprieteDocument> lesChangementsProprietesDocumentOrdonnes = lesHistoriqueOperationsSurProprieteDocument.OrderBy(item => item.EtatId);
			// Placeholder document whose Id comes from a fresh HistoriqueEtatDocument, so the
			// first change opens a new row unless its EtatId equals that initial Id.
			metaDocCourant = new HistoriqueOperationMetaDocument();
			metaDocCourant.HistoriqueDocument = new HistoriqueEtatDocument();

			// Sorting by EtatId keeps the changes of one document adjacent, so they merge into a
			// single row; consecutive changes with the same EtatId update that row rather than
			// adding one.
			foreach (HistoriqueOperationSurProprieteDocument unChangementPropriete in lesChangementsProprietesDocumentOrdonnes)
			{
				//Si on a changé de d'opération sur document on recherche l'opération courante et on recréer un autre objet visuel
				if (!unChangementPropriete.EtatId.IsEqual(metaDocCourant.HistoriqueDocument.Id))
				{
					// First throws when a change refers to a document with no creation operation
					// in the list.
					metaDocCourant = lesMetaDocuments.First(item => object.Equals(item.HistoriqueDocument.Id, unChangementPropriete.EtatId));
					// The merged row takes the date, user and Id of the first change in its group.
					unHistoriqueVisuel = ChangementProprieteDocumentVersHistoriqueOperationListe(metaDocCourant, unChangementPropriete);
					lesOperationsVisuel.Add(unHistoriqueVisuel);
				}

				TraitementChangementPropriete(unHistoriqueVisuel, metaDocCourant, unChangementPropriete);
			}

			//On regroupe les changements de propriété par documdet
			IOrderedEnumerable<HistoriqueOperationSurProprieteDocDetail> lesChangementsProprietesDocDetailOrdonnes = lesHistoriqueOperationsSurProprieteDocDetail.OrderBy(item => item.EtatId);
			// Same grouping as above but keyed on the line's EtatId; the placeholders force a new
			// row on the first change.
			metaDocCourant = new HistoriqueOperationMetaDocument();
			metaDocCourant.HistoriqueDocument = new HistoriqueEtatDocument();
			HistoriqueOperationMetaDocDetail metaDocDetailCourant = new HistoriqueOperationMetaDocDetail();
			metaDocDetailCourant.HistoriqueDocDetail = new HistoriqueEtatDocDetail();

			foreach (HistoriqueOperationSurProprieteDocDetail unChangementPropriete in lesChangementsProprietesDocDetailOrdonnes)
			{
				//Si on a changé de d'opération sur documentDétail on recherche l'opération courante ainsi que le document et on recréer un autre objet visuel
				if (!unChangementPropriete.EtatId.IsEqual(metaDocDetailCourant.HistoriqueDocDetail.Id))
				{
					// FirstOrDefault returns null when no line creation matches, and the next
					// statement then dereferences it, so every changed line must have its creation
					// operation in the input.
					metaDocDetailCourant = lesMetaDocumentsDetail.FirstOrDefault(item => object.Equals(item.HistoriqueDocDetail.Id, unChangementPropriete.EtatId));
					metaDocCourant = lesMetaDocuments.FirstOrDefault(item => object.Equals(item.HistoriqueDocument.Id, metaDocDetailCourant.HistoriqueDocDetail.EtatDocumentId));
					// Uses the date of the first change of the group to resolve the customer for
					// the whole row.
					codeClientCourant = DonnerCodeClientCourant(lesHistoriqueOperationsSurProprieteDocument, metaDocCourant, unChangementPropriete.DateHeure);
					unHistoriqueVisuel = ChangementProprieteDocDetailVersHistoriqueOperationListe(metaDocCourant, metaDocDetailCourant, unChangementPropriete, codeClientCourant);
					lesOperationsVisuel.Add(unHistoriqueVisuel);
				}

				// Each value change is written as a delta from the line's recorded value, later
				// changes of the same property overwriting earlier ones in the same row.
				TraitementChangementPropriete(unHistoriqueVisuel, metaDocDetailCourant, unChangementPropriete);
				
			}

			//On réordonne la liste des opérations selon les dates d'opération
			lesOperationsVisuel = lesOperationsVisuel.OrderBy(item => item.DateOperation).ThenBy(item1 => item1.NrLigne).ToList();

			// Rows with equal dates keep document rows (NrLigne 0) ahead of line rows.
			return lesOperationsVisuel;
		}

		#region Méthodes privées

		/// <summary>
		/// Traitement d'un changement de propriété sur un DocDétail
		/// </summary>
		/// <param name="unHistoriqueVisuel">Un historique visuel</param>
		/// <param name="metaDocDetailCourant">Un méta document détail</param>
		/// <param name="changementPropriete">Un changement d'historique de propriété sur un document détail</param>
		private static void TraitementChangementPropriete(HistoriqueOperationListeUI unHistoriqueVisuel, HistoriqueOperationMetaDocDetail metaDocDetailCourant, HistoriqueOperationSurProprieteDocDetail changementPropriete)
		{
			// Shows only the difference against the recorded line state: e.g. recorded MontantTTC
			// 100 and new value "120" gives 20. Valeur is parsed with the invariant culture, so a
			// dot is the decimal separator; other properties leave the row unchanged.
			switch (changementPropriete.Propriete)
			{
				case ProprieteDocDetailEnum.MontantTTC:
					// Convert.ToDecimal of a null string yields 0, giving minus the recorded
					// amount; a non-numeric string throws FormatException.
					unHistoriqueVisuel.MontantTTC = Convert.ToDecimal(changementPropriete.Valeur, System.Globalization.CultureInfo.InvariantCulture) - metaDocDetailCourant.HistoriqueDocDetail.MontantTTC;
					break;
				case ProprieteDocDetailEnum.PrixUnitaire:
					unHistoriqueVisuel.PrixUnitaire = Convert.ToDouble(changementPropriete.Valeur, System.Globalization.CultureInfo.InvariantCulture) - metaDocDetailCourant.HistoriqueDocDetail.PrixUnitaire;
					break;
				case ProprieteDocDetailEnum.Quantite:
					unHistoriqueVisuel.QuantiteUnitaire = Convert.ToDouble(changementPropriete.Valeur, System.Globalization.CultureInfo.InvariantCulture) - metaDocDetailCourant.HistoriqueDocDetail.QuantiteUnitaire;
					break;
				case ProprieteDocDetailEnum.TauxRemise:
					unHistoriqueVisuel.TauxRemiseLigne = Convert.ToDecimal(changementPropriete.Valeur, System.Globalization.CultureInfo.InvariantCulture) - metaDocDetailCourant.HistoriqueDocDetail.TauxRemise;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Traitement d'un changement de propriété sur un document
		/// </summary>
		/// <param name="unHistoriqueVisuel">Un historique visuel</param>
		/// <param name="metaDocumentCourant">Un méta document</param>
		/// <param name="changementPropriete">Un changement d'historique de propriété sur un document</param>
		private static void TraitementChangementPropriete(HistoriqueOperationListeUI unHistoriqueVisuel, HistoriqueOperationMetaDocument metaDocumentCourant, HistoriqueOperationSurProprieteDocument changementPropriete)
		{
			// Customer and seller codes are shown as the new value, while the discount rate is
			// shown as a difference from the recorded rate, e.g. 15 against 10 gives 5.
			switch (changementPropriete.Propriete)
			{
				case ProprieteDocumentEnum.CodeClient:
					unHistoriqueVisuel.CodeClient = changementPropriete.Valeur;
					break;
				case ProprieteDocumentEnum.CodeVendeur:
					unHistoriqueVisuel.CodeVendeur = changementPropriete.Valeur;
					break;
				case ProprieteDocumentEnum.TauxRemise:
					unHistoriqueVisuel.TauxRemise = Convert.ToDouble(changementPropriete.Valeur, System.Globalization.CultureInfo.InvariantCulture) - metaDocumentCourant.HistoriqueDocument.TauxRemise;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Donne le code du client courant
		/// </summary>
		/// <param name="changementsProprietesDocument">La liste de tous les changements de propriétés des documents</param>
		/// <param name="metaDocumentCourant">Le metaDocument courant</param>
		/// <param name="instantDemande">L'instant de demande</param>
		/// <returns>Le code du client courant</returns>
		private static string DonnerCodeClientCourant(List<HistoriqueOperationSurProprieteDocument> changementsProprietesDocument, HistoriqueOperationMetaDocument metaDocumentCourant, DateTime instantDemande)
		{
			string codeClientCourant = string.Empty;
			// The latest customer change recorded for the document at or before the requested
			// instant is considered; equal times keep list order.
			HistoriqueOperationSurProprieteDocument changementClient = changementsProprietesDocument.Where(item => 
				object.Equals(item.EtatId, metaDocumentCourant.HistoriqueDocument.Id) 
				&& item.Propriete == ProprieteDocumentEnum.CodeClient
				&& item.DateHeure.IsLessThanOrEqualTo(instantDemande)).OrderBy(item => item.DateHeure).LastOrDefault();

			// When no customer change is dated at or before the requested instant, the
			// document's recorded customer is used instead.
			if (changementClient != null)
			{
				codeClientCourant = changementClient.Valeur;
			}
			else
			{
				codeClientCourant = metaDocumentCourant.HistoriqueDocument.CodeClient;
			}

			return codeClientCourant;
		}

		/// <summary>
		/// Transformation d'un objet métier HistoriqueOperationMetaDocument 
		/// en un objet UI HistoriqueOperationListeUI
		/// </summary>
		/// <param name="leMetaDocument">Le meta document à transformer</param>
		/// <returns>Un objet UI HistoriqueOperationListeUI</returns>
		private static HistoriqueOperationListeUI HistoriqueOperationMetaDocumentVersHistoriqueOperationListe(HistoriqueOperationMetaDocument leMetaDocument)
		{
			// A creation row carries no line data, so amounts and line fields are zero or empty
			// and DocDetailId is Guid.Empty.
			return new HistoriqueOperationListeUI()
			{
				CodeVendeur = leMetaDocument.CodeUtilisateur,
				DateOperation = leMetaDocument.DateHeure,
				DocDetailId = Guid.Empty,
				Id = leMetaDocument.Id,
				CodeClient = leMetaDocument.HistoriqueDocument.CodeClient,
				CodeSiteFact = leMetaDocument.HistoriqueDocument.CodeSiteFact,
				NrDocument = leMetaDocument.HistoriqueDocument.DocumentNr,
				TauxRemise = leMetaDocument.HistoriqueDocument.TauxRemise,
				TypeDocument = leMetaDocument.HistoriqueDocument.TypeDocument,
				CodeEntrepriseFacturante = leMetaDocument.HistoriqueDocument.CodeEntrepriseFacturante,
				TypeOperation = leMetaDocument.TypeOperation,
				MontantHT = decimal.Zero,
				MontantTTC = decimal.Zero,
				MontantTVA = decimal.Zero,
				NrLigne = 0,
				PrixUnitaire = 0,
				QuantiteUnitaire = 0,
				TauxRemiseLigne = 0,
				LibelleArticle = string.Empty,
				CodeArticle = string.Empty
			};
		}

		/// <summary>
		/// Transformation d'un objet métier HistoriqueOperationMetaDocDetail 
		/// en un objet UI HistoriqueOperationListeUI
		/// </summary>
		/// <param name="leMetaDocument">Le méta document à transformer</param>
		/// <param name="metaDocDetail">Le méta doc détailà transformer</param>
		/// <returns>Un objet UI HistoriqueOperationListeUI</returns>
		private static HistoriqueOperationListeUI HistoriqueOperationMetaDocDetailVersHistoriqueOperationListe(HistoriqueOperationMetaDocument leMetaDocument, HistoriqueOperationMetaDocDetail metaDocDetail, string codeClient)
		{
			HistoriqueOperationListeUI operationListeUI = new HistoriqueOperationListeUI();
			operationListeUI.CodeClient = codeClient;
			operationListeUI.CodeSiteFact = leMetaDocument.HistoriqueDocument.CodeSiteFact;
			operationListeUI.NrDocument = leMetaDocument.HistoriqueDocument.DocumentNr;
			operationListeUI.TypeDocument = leMetaDocument.HistoriqueDocument.TypeDocument;
			operationListeUI.CodeEntrepriseFacturante = leMetaDocument.HistoriqueDocument.CodeEntrepriseFacturante;
			operationListeUI.DateOperation = metaDocDetail.DateHeure;
			operationListeUI.Id = metaDocDetail.Id;
			operationListeUI.TypeOperation = metaDocDetail.TypeOperation;
			operationListeUI.CodeVendeur = metaDocDetail.CodeUtilisateur;
			operationListeUI.CodeArticle = metaDocDetail.HistoriqueDocDetail.CodeArticle;
			operationListeUI.DocDetailId = metaDocDetail.HistoriqueDocDetail.DocDetailId;
			operationListeUI.LibelleArticle = metaDocDetail.HistoriqueDocDetail.LibelleArticle;
			operationListeUI.MontantHT = metaDocDetail.HistoriqueDocDetail.MontantHT;
			operationListeUI.MontantTTC = metaDocDetail.HistoriqueDocDetail.MontantTTC;
			operationListeUI.MontantTVA = metaDocDetail.HistoriqueDocDetail.MontantTVA;
			operationListeUI.PrixUnitaire = metaDocDetail.HistoriqueDocDetail.PrixUnitaire;
			operationListeUI.QuantiteUnitaire = metaDocDetail.HistoriqueDocDetail.QuantiteUnitaire;
			operationListeUI.NrLigne = metaDocDetail.HistoriqueDocDetail.NrLigne;
			operationListeUI.TauxRemiseLigne = metaDocDetail.HistoriqueDocDetail.TauxRemise;

			//Pour les opérations de supression on passe les valeurs en négatif pour l'affichage
			if (operationListeUI.TypeOperation == TypeHistoriqueOperationEnum.Suppression)
			{
				operationListeUI.MontantHT *= -1;
				operationListeUI.MontantTTC *= -1;
				operationListeUI.MontantTVA *= -1;
				operationListeUI.QuantiteUnitaire *= -1;
			}

			return operationListeUI;
		}

		/// <summary>
		/// Transformation d'un objet métier HistoriqueOperationSurProprieteDocument 
		/// en un objet UI HistoriqueOperationListeUI
		/// </summary>
		/// <param name="metaDocument">Le méta document</param>
		/// <param name="changementProprieteDocument">Le changement de propriété document</param>
		/// <returns>Un objet UI HistoriqueOperationListeUI</returns>
		private static HistoriqueOperationListeUI ChangementProprieteDocumentVersHistoriqueOperationListe(HistoriqueOperationMetaDocument metaDocument, HistoriqueOperationSurProprieteDocument changementProprieteDocument)
		{
			// The customer starts as the recorded one and is replaced by
			// TraitementChangementPropriete when the group contains a customer change.
			return new HistoriqueOperationListeUI()
			{
				CodeClient = metaDocument.HistoriqueDocument.CodeClient,
				CodeSiteFact = metaDocument.HistoriqueDocument.CodeSiteFact,
				NrDocument = metaDocument.HistoriqueDocument.DocumentNr,
				TypeDocument = metaDocument.HistoriqueDocument.TypeDocument,
				CodeEntrepriseFacturante = metaDocument.HistoriqueDocument.CodeEntrepriseFacturante,
				DocDetailId = Guid.Empty,
				MontantHT = decimal.Zero,
				MontantTTC = decimal.Zero,
				MontantTVA = decimal.Zero,
				NrLigne = 0,
				PrixUnitaire = 0,
				QuantiteUnitaire = 0,
				TauxRemiseLigne = 0,
				LibelleArticle = string.Empty,
				CodeArticle = string.Empty,
				Id = changementProprieteDocument.Id,
				TypeOperation = changementProprieteDocument.TypeOperation,
				CodeVendeur = changementProprieteDocument.CodeUtilisateur,
				DateOperation = changementProprieteDocument.DateHeure
			};
		}

		/// <summary>
		/// Transformation d'un objet métier HistoriqueOperationSurProprieteDocDetail 
		/// en un objet UI HistoriqueOperationListeUI
		/// </summary>
		/// <param name="metaDocument">Le méta document</param>
		/// <param name="metaDocDetail">Le méta document détail</param>
		/// <param name="changementProprieteDocDetail">Le changement de propriété doc détail</param>
		/// <returns>Un objet UI HistoriqueOperationListeUI</returns>
		private static HistoriqueOperationListeUI ChangementProprieteDocDetailVersHistoriqueOperationListe(HistoriqueOperationMetaDocument metaDocument, HistoriqueOperationMetaDocDetail metaDocDetail, HistoriqueOperationSurProprieteDocDetail changementProprieteDocDetail, string codeClientCourant)
		{
			// Amounts start at zero so that only the properties actually changed show a delta.
			return new HistoriqueOperationListeUI()
			{
				CodeClient = codeClientCourant,
				CodeSiteFact = metaDocument.HistoriqueDocument.CodeSiteFact,
				NrDocument = metaDocument.HistoriqueDocument.DocumentNr,
				TypeDocument = metaDocument.HistoriqueDocument.TypeDocument,
				CodeEntrepriseFacturante = metaDocument.HistoriqueDocument.CodeEntrepriseFacturante,
				CodeArticle = metaDocDetail.HistoriqueDocDetail.CodeArticle,
				DocDetailId = metaDocDetail.HistoriqueDocDetail.DocDetailId,
				LibelleArticle = metaDocDetail.HistoriqueDocDetail.LibelleArticle,
				NrLigne = metaDocDetail.HistoriqueDocDetail.NrLigne,
				MontantHT = decimal.Zero,
				MontantTTC = decimal.Zero,
				MontantTVA = decimal.Zero,
				PrixUnitaire = 0,
				QuantiteUnitaire = 0,
				TauxRemiseLigne = 0,
				Id = changementProprieteDocDetail.Id,
				TypeOperation = changementProprieteDocDetail.TypeOperation,
				CodeVendeur = changementProprieteDocDetail.CodeUtilisateur,
				DateOperation = changementProprieteDocDetail.DateHeure
			};
		}
		#endregion
	}
}
