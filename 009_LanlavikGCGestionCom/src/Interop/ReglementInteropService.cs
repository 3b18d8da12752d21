/*
 * Bridges payment (règlement) operations between managed code and the native side. Outgoing calls
 * serialize an object or an id into a command string, send it through ExecuteToNativeWorld, and
 * deserialize the string that comes back. CallFromNativeWorld dispatches incoming commands by
 * name. Saving payments also writes integrity-control records, but only after the native save
 * succeeds. Cash-register totals combine native payment amounts with cash movements per company.
 * SEPA direct-debit files are built by converting the interop object tree into the SEPA model and
 * handing it to the SEPA rules, with the country taken from the application context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Documents;
using Lanlavik.CFGIP.General.Contracts.Reglements.SEPA;
using Lanlavik.CFGIP.General.Entities.Dossier;
using Lanlavik.CFGIP.General.Production.Reglements.SEPA;
using Lanlavik.CFGIP.General.Rules.Production.Reglements.SEPA;
using Lanlavik.Data;
using Lanlavik.Data.Divers;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts.Documents;
using Lanlavik.GC.Common.Contracts.GestionTiers;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Entities.Documents;
using Lanlavik.GC.Common.Entities.GestionTiers;
using Lanlavik.GC.Common.Entities.Security;
using Lanlavik.GC.Common.Entities.Utilisateurs;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Main;
using Lanlavik.GC.Common.Rules.Utilisateurs;
using Lanlavik.GC.Common.UIEntities.Documents;
using Lanlavik.GC.Common.UIEntities.GestionTiers;
using Lanlavik.GC.Contracts;
using Lanlavik.GC.Contracts.Reglements;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Facture;
using Lanlavik.GC.GestionCom.Interop.SEPA;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Classe d'interopérabilité COM
	/// Service de gestion des modes de règlements
	/// </summary>
	public class ReglementInteropService : InteropServiceBase, IReglementInteropService
	{
		/// <summary>
		/// Nom de la classe COM pour accéder aux méthodes d'interopérabilité
		/// </summary>
		private const String ClassNameInterop = "TRegltInteropManager";

		/// <summary>
		/// Commande d'interopérabilité pour sauver une liste de reglement
		/// </summary>
		private const String CommandSauverListeReglement = "SauverListeReglement";

		/// <summary>
		/// Commande d'interopérabilité pour charger la donnée d'un paramètre montant écart du mode de règlement
		/// </summary>
		private const String CommandDonnerParamRgltMontantEcart = "DonnerParamRgltMontantEcart";

		/// <summary>
		/// Commande d'interopérabilité pour invalider le cache modes de reglement
		/// </summary>
		private const String CommandInvaliderCacheModeReglement = "InvaliderCacheModeReglement";

		/// <summary>
		/// Commande d'interopérabilité pour charger la liste des règlements d'un document
		/// </summary>
		private const String CommandDonnerReglementsParDocument = "DonnerReglementsParDocument";

		/// <summary>
		/// Commande d'interopérabilité pour charger la liste des règlements à sécuriser
		/// </summary>
		private const String CommandDonnerListeReglementsSecuriser = "CommandDonnerListeReglementsSecuriser";

		/// <summary>
		/// Commande d'interopérabilité pour générer le fichier SEPA
		/// </summary>
		private const String CommandGenererFichierSEPA = "GenererFichierSEPA";

		/// <summary>
		/// Commande d'interopérabilité pour savoir si un compte bancaire est utilisé
		/// </summary>
		private const String CommandEstCompteBancaireUtiliser = "CommandEstCompteBancaireUtiliser";

		/// <summary>
		/// Commande d'interopérabilité pour savoir si le NrRum est utilisé
		/// </summary>
		private const String CommandEstRUMUtiliser = "CommandEstRUMUtiliser";

		/// <summary>
		/// Commande d'interopérabilité pour savoir si un compteBancaire/Rum est utilisé par des traités non comptabilisés
		/// </summary>
		private const String CommandEstCompteBancaireLieATraiteNonComptabilise = "CommandEstCompteBancaireLieATraiteNonComptabilise";

		/// <summary>
		/// Commande d'interopérabilité pour journaliser la modification de MR
		/// </summary>
		private const String CommandJournaliserModificationModeReglement = "CommandJournaliserModificationModeReglement";

		/// <summary>
		/// Commande d'interopérabilité pour comptabiliser des règlements en différé
		/// </summary>
		private const String CommandComptabiliserReglements = "CommandComptabiliserReglements";

		/// <summary>
		/// Traitement côté natif
		/// </summary>
		/// <param name="sender">l'objet sender</param>
		/// <param name="e">les arguments venant de l'objet appelant</param>
		protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
		{
			// Each incoming command is tested with its own if rather than else-if. These two
			// comparisons are case-sensitive, while the journal command below ignores case.
			if (e.Command.Equals(ReglementInteropService.CommandInvaliderCacheModeReglement))
			{
				// Drops the cached payment-mode list and the cash-register general parameters, so
				// the next read reloads them.
				this.InvaliderCacheModeReglement();
			}

			if (e.Command.Equals(ReglementInteropService.CommandGenererFichierSEPA))
			{
				// The SEPA request arrives serialized in the arguments. The native caller gets the
				// string "True" only when the business result holds no violations, and "False"
				// otherwise.
				var prelevement = e.Arguments.Deserialize<PrelevementSEPAInterop>();
				var br = new BusinessResult();
				ReglementInteropService.GenererFichierSEPA(prelevement, br);
				e.BusinessResult = br;
				e.Result = br.HasViolations() ? Boolean.FalseString : Boolean.TrueString;
			}

			if (e.Command.Equals(ReglementInteropService.CommandJournaliserModificationModeReglement, StringComparison.OrdinalIgnoreCase))
			{
				// codeSite stays null when the current site cannot be loaded. The journal entry is
				// still written in that case, just without a site code.
				String codeSite = null;
				BusinessResult br;
				// Loads the current site from the SiteId held in the default dossier context.
				Tiers.Tiers site = this.InstanceFor<TiersUIService>().DonnerElement(InfosDossierUIContext.DefaultContext.SiteId, out br);
				if (br.IsSuccess && site != null)
				{
					codeSite = site.Code;
				}
				// The raw argument string is used as the journal label. The journal result is
				// merged into the site lookup result and returned to the caller.
				br.Merge(JournaliserModificationModeReglement(e.Arguments, codeSite));
				e.BusinessResult = br;
			}

		}

		/// <summary>
		/// Sends the payments to the native side first. On success it builds one integrity-control
		/// record per payment and saves them, merging that result into businessResult. An integrity
		/// failure therefore appears in businessResult even though the native save has already
		/// happened.
		/// </summary>
		public void SauverListeReglement(IList<ReglementInterop> listeReglementASauver, out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();

			// The list is wrapped in a container object so the serializer receives a single
			// object.
			ReglementInteropCollectionContainer listeReglementContainer = new ReglementInteropCollectionContainer();
			listeReglementContainer.Items.AddRange(listeReglementASauver);

			// The out parameter replaces the BusinessResult created above, so the returned result
			// is the native one.
			this.ExecuteToNativeWorld(
				ReglementInteropService.CommandSauverListeReglement,
				InteropHelper.SerializerObjet(listeReglementContainer),
				out businessResult);

			// Integrity records are written only when the native save reports success.
			if (businessResult.IsSuccess)
			{
				List<ControleIntegriteReglement> listeControleIntegriteReglement = new List<ControleIntegriteReglement>();
				foreach (ReglementInterop item in listeReglementASauver)
				{
					listeControleIntegriteReglement.Add(ControleIntegriteRules.ReglementInteropVersControleIntegriteReglement(item));
				}
				businessResult.Merge(ServiceProviderHelper<IControleIntegriteService>.Instance.SauverControleIntegriteReglement(listeControleIntegriteReglement));
			}
		}

		/// <summary>
		/// Returns 0 when the native call fails or returns an empty string. Otherwise it returns
		/// the value deserialized from a DoubleContainer.
		/// </summary>
		public double DonnerParamRgltMontantEcart(out BusinessResult businessResult)
		{
			String valeur = this.ExecuteToNativeWorld(
				ReglementInteropService.CommandDonnerParamRgltMontantEcart,
				String.Empty,
				out businessResult);

			if (businessResult.IsSuccess && !String.IsNullOrEmpty(valeur))
			{
				DoubleContainer doubleContainer;
				InteropHelper.DeserialiseString<DoubleContainer>(valeur, out doubleContainer);
				return doubleContainer.Valeur;
			}

			return 0;
		}

		public void InvaliderCacheModeReglement()
		{
			this.InstanceFor<ReglementDataProvider>().ModeReglementUIService.InvaliderListe();
			this.InstanceFor<TPVDataProvider>().ParamGenCaisseUIService.InvaliderListe();
		}

		/// <summary>
		/// br is created empty, and nothing in this method adds to it. The native reply is
		/// SOAP-deserialized from its UTF-8 bytes, and its items are copied one by one into a new
		/// list.
		/// </summary>
		public List<ModeReglementInterop> ChargerListeModeReglement(out BusinessResult br)
		{
			br = new BusinessResult();
			String xml = this.ExecuteToNativeWorld("ChargerListeModeReglement", string.Empty);
			ModeReglementInteropCollectionContainer modeReglementInteropCollectionContainer;
			using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
			{
				SoapFormater.Deserialize(ms, out modeReglementInteropCollectionContainer);
			}
			List<ModeReglementInterop> resultat = new List<ModeReglementInterop>();

			foreach (ModeReglementInterop element in modeReglementInteropCollectionContainer.Items)
			{
				resultat.Add(element);
			}
			return resultat;
		}

		public List<TPVMtReglement> DonnerTPVMtReglement(TPVMtReglementParam param, out BusinessResult br)
		{
			List<TPVMtReglement> resultat = new List<TPVMtReglement>();
			// Returns an empty list when the native call fails or returns an empty string.
			String valeur = this.ExecuteToNativeWorld("DonnerTPVMtReglement", InteropHelper.SerializerObjet(param), out br);
			if (br.IsSuccess && !String.IsNullOrEmpty(valeur))
			{
				TPVMtReglementCollectionContainer list;
				InteropHelper.DeserialiseString(valeur, out list);
				// A null container after deserialization also leaves the list empty.
				if (br.IsSuccess && list != null)
				{
					resultat.AddRange(list.Items);
				}
			}
			return resultat;
		}

		/// <summary>
		/// Builds one row for each company/site in param, in param order; the companies in the
		/// native answer are not what drives the loop. Each row starts from the cash amount loaded
		/// for that company, then adds the amount of the first native row with the same SocieteId.
		/// Example: cash 100 and native 40 give 140. A company absent from the native list keeps
		/// 100.
		/// </summary>
		public List<TPVMtReglement> DonnerTPVMtCaisse(TPVMtReglementParam param, bool estOuverte, out BusinessResult br)
		{
			List<TPVMtReglement> resultat = new List<TPVMtReglement>();
			// br starts as the native call's result, and each per-company cash lookup result is
			// merged into it.
			List<TPVMtReglement> liste = DonnerTPVMtReglement(param, out br);
			foreach (TPVMtReglement item in param.ListeTPVMtReglement.Items)
			{
				BusinessResult brMtCaise;
				Decimal montant = ServiceProviderHelper<IMvtEspeceService>.Instance.ChargerMontantSociete(item.SocieteId, item.SiteId, estOuverte, out brMtCaise);
				br.Merge(brMtCaise);
				TPVMtReglement resultatCaise = new TPVMtReglement();
				resultatCaise.SocieteId = item.SocieteId;
				resultatCaise.SiteId = item.SiteId;
				resultatCaise.Montant = montant;
				// Only the first native row for a company is added, so if the native answer has
				// duplicate SocieteId rows, the later ones are ignored.
				if (liste.Exists(soc => soc.SocieteId.Equals(item.SocieteId)))
				{
					resultatCaise.Montant += liste.First(soc => soc.SocieteId.Equals(item.SocieteId)).Montant;
				}
				resultat.Add(resultatCaise);
			}
			return resultat;
		}

		/// <summary>
		/// Returns the amount of the first row, which corresponds to the first item of
		/// param.ListeTPVMtReglement. Returns 0 when that list is empty.
		/// </summary>
		public Decimal DonnerMtCaisse(TPVMtReglementParam param, bool estOuverte, out BusinessResult br)
		{
			Decimal res = 0;
			List<TPVMtReglement> resultat = DonnerTPVMtCaisse(param, estOuverte, out br);
			if (resultat != null && resultat.Count > 0)
			{
				res = resultat[0].Montant;
			}
			return res;
		}

		/// <summary>
		/// Static so the native callback can call it directly. Any violations from the SEPA rules
		/// are merged into the caller's result.
		/// </summary>
		public static void GenererFichierSEPA(PrelevementSEPAInterop prelevement, BusinessResult businessResult)
		{
			BusinessResult res;
			// Spain is chosen when the application runs in its Spanish mode, and France in every
			// other case.
			PrelevementSEPARules.GenererFluxSEPAPrelevement(prelevement.CheminSEPA, ConvertPrelevementSEPAInterop(prelevement),
															prelevement.CheminXSD,
															InfosAppliUIContext.DefaultContext.EstAppliEspagne ? PaysSEPA.Espagne : PaysSEPA.France,
															out res);
			businessResult.Merge(res);
		}

		/// <summary>
		/// Copies the bordereau field by field into a new model. The payments are converted one at
		/// a time into a fresh list.
		/// </summary>
		private static PrelevementSEPA ConvertPrelevementSEPAInterop(PrelevementSEPAInterop prelevementSEPAInterop)
		{
			PrelevementSEPA result = new PrelevementSEPA();
			result.ReferenceFichier = prelevementSEPAInterop.Prelevement.ReferenceFichier;
			result.RaisonSociale = prelevementSEPAInterop.Prelevement.RaisonSociale;
			result.Bordereau = new BordereauPrelevement();
			result.Bordereau.BIC = prelevementSEPAInterop.Prelevement.Bordereau.BIC;
			result.Bordereau.Date = prelevementSEPAInterop.Prelevement.Bordereau.Date;
			result.Bordereau.EtatSequence = ConvertEtatSequenceInterop(prelevementSEPAInterop.Prelevement.Bordereau.EtatSequence);
			result.Bordereau.IBAN = prelevementSEPAInterop.Prelevement.Bordereau.IBAN;
			result.Bordereau.ICS = prelevementSEPAInterop.Prelevement.Bordereau.ICS;
			result.Bordereau.Montant = prelevementSEPAInterop.Prelevement.Bordereau.Montant;
			result.Bordereau.Reference = prelevementSEPAInterop.Prelevement.Bordereau.Reference;
			result.Bordereau.Reglements = new List<Reglement>();
			foreach (ReglementSEPAInterop reglementSEPAInterop in prelevementSEPAInterop.Prelevement.Bordereau.Reglements.Items)
			{
				result.Bordereau.Reglements.Add(ConvertReglementInterop(reglementSEPAInterop));
			}
			result.Bordereau.TypeRUM = ConvertTypeRumInterop(prelevementSEPAInterop.Prelevement.Bordereau.TypeRUM);
			return result;
		}

		private static Reglement ConvertReglementInterop(ReglementSEPAInterop reglementInterop)
		{
			Reglement result = new Reglement
			                   	{
			                   		MontantReglement = reglementInterop.MontantReglement,
			                   		Nom = reglementInterop.Nom,
			                   		NumFactures = reglementInterop.NumFactures,
			                   		ReferenceOperationDebiteur = reglementInterop.ReferenceOperationDebiteur
			                   	};
			// A missing current or previous RUM stays null instead of being converted.
			if (reglementInterop.RumActuel != null)
			{
				result.RumActuel = ConvertRUMInterop(reglementInterop.RumActuel);
			}
			if (reglementInterop.RumPrecedent != null)
			{
				result.RumPrecedent = ConvertRUMInterop(reglementInterop.RumPrecedent);
			}
			return result;
		}

		private static RUM ConvertRUMInterop(RUMInterop rumInterop)
		{
			RUM result = new RUM
			             	{
			             		BIC = rumInterop.BIC,
			             		DtSignature = rumInterop.DtSignature,
			             		EtatSeq = ConvertEtatSequenceInterop(rumInterop.EtatSequence),
			             		IBAN = rumInterop.IBAN,
			             		Nr = rumInterop.Nr,
			             		TypeRum = ConvertTypeRumInterop(rumInterop.TypeRum)
			             	};
			return result;
		}

		/// <summary>
		/// Maps only the four known sequence states. Any other value throws
		/// NotImplementedException, which ends the whole conversion.
		/// </summary>
		private static EtatSeq ConvertEtatSequenceInterop(EtatSequenceInterop etatSequenceInterop)
		{
			switch (etatSequenceInterop)
			{
				case EtatSequenceInterop.ESofadecid:
					return EtatSeq.ESofadecid;
				case EtatSequenceInterop.Finale:
					return EtatSeq.Finale;
				case EtatSequenceInterop.Premier:
					return EtatSeq.Premier;
				case EtatSequenceInterop.Recurrent:
					return EtatSeq.Recurrent;
				default:
					throw new NotImplementedException("EtatSequenceInterop non géré.");
			}
		}

		/// <summary>
		/// Only the permanent and transitional types are mapped. Any other value throws.
		/// </summary>
		private static TypeRum ConvertTypeRumInterop(TypeRumInterop typeRumInterop)
		{
			switch (typeRumInterop)
			{
				case TypeRumInterop.Permanent:
					return TypeRum.Permanent;
				case TypeRumInterop.Transitoire:
					return TypeRum.Transitoire;
				default:
					throw new NotImplementedException("TypeRumInterop non géré.");
			}
		}

		/// <summary>
		/// If the native call fails or returns an empty string, Value stays null and the native
		/// result is not merged. On success with a null container, Value is an empty list.
		/// </summary>
		public BusinessResult<List<TPVReglementInterop>> DonnerReglementsParDocument(Guid documentId)
		{
			BusinessResult<List<TPVReglementInterop>> resultat = new BusinessResult<List<TPVReglementInterop>>();
			BusinessResult br;
			String valeur = ExecuteToNativeWorld(ReglementInteropService.CommandDonnerReglementsParDocument,
			                                     documentId.ToString(), out br);
			if (br.IsSuccess && !String.IsNullOrEmpty(valeur))
			{
				TPVReglementInteropCollectionContainer list;
				InteropHelper.DeserialiseString(valeur, out list);
				resultat.Value = new List<TPVReglementInterop>();
				if (br.IsSuccess && list != null)
				{
					resultat.Value.AddRange(list.Items);
				}
				resultat.Merge(br);
			}
			return resultat;
		}

		/// <summary>
		/// The native side answers with CODE_OUI for yes. Any other reply, including an empty one,
		/// gives false.
		/// </summary>
		public bool EstCompteBancaireUtiliser(Guid compteBancaireId)
		{
			CompteInterop compte = new CompteInterop();
			compte.CompteBancaireId = compteBancaireId.ToString();
			return this.ExecuteToNativeWorld(ReglementInteropService.CommandEstCompteBancaireUtiliser,
			                                 SoapFormater.Serialize(compte)) == CommonCst.CODE_OUI;
		}

		public bool EstRUMUtiliser(Guid compteBancaireId, String nrRum)
		{
			CompteInterop compte = new CompteInterop();
			compte.CompteBancaireId = compteBancaireId.ToString();
			compte.NrRUM = nrRum;
			return this.ExecuteToNativeWorld(ReglementInteropService.CommandEstRUMUtiliser,
			                                 SoapFormater.Serialize(compte)) == CommonCst.CODE_OUI;
		}

		/// <summary>
		/// Unlike the two checks above, the id is sent as a plain string rather than a
		/// SOAP-serialized container.
		/// </summary>
		public bool EstCompteBancaireLieATraiteNonComptabilise(Guid compteBancaireId)
		{
			return this.ExecuteToNativeWorld(ReglementInteropService.CommandEstCompteBancaireLieATraiteNonComptabilise,
			                                 compteBancaireId.ToString()) == CommonCst.CODE_OUI;
		}

		/// <summary>
		/// The ids are sent as strings in a string collection container. An empty reply returns an
		/// empty container instead of null.
		/// </summary>
		public ControleIntegriteReglementInteropCollectionContainer DonnerListeReglementsSecuriser(List<Guid> ids)
		{
			ControleIntegriteReglementInteropCollectionContainer result =
				new ControleIntegriteReglementInteropCollectionContainer();

			var listId = InteropHelper.IEnumerableStringToStringCollectionContainer2(ids.Select(a => a.ToString()));

			var retour =
				ExecuteToNativeWorld(ReglementInteropService.CommandDonnerListeReglementsSecuriser,
									 listId.Serialize());
			if (!String.IsNullOrEmpty(retour))
			{
				result = retour.Deserialize<ControleIntegriteReglementInteropCollectionContainer>();
			}
			return result;
		}
		/// <summary>
		/// Cette méthode va journaliser la modification de mode de règlement
		/// </summary>
		/// <param name="libelle">libellé du journal</param>
		/// <param name="codeSite">code du site</param>
		static BusinessResult JournaliserModificationModeReglement(String libelle, String codeSite)
		{
			// Builds a journal context from the dossier and the client context, overrides its site
			// code, then creates a payment-mode-change event and adds it through the journal
			// service.
			BusinessResult result = new BusinessResult();
			var contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext,
																	   ClientContext.Current);
			// A null codeSite is written as is.
			contexteJournal.CodeSite = codeSite;
			var rapport = JournalRules.CreerEvenementJournal(contexteJournal,
															 libelle,
															 CommonCst.GCTreatmentTypeEnum.ModifModeReglement,
															 true);
			result.Merge(ServiceProviderHelper<IJournalService>.Instance.
							 AjouterTreatmentReport(rapport, contexteJournal, true));
			return result;
		}

		/// <summary>
		/// Returns the native BusinessResult unchanged, with no further processing.
		/// </summary>
		public BusinessResult ComptabiliserReglement(TPVComptabiliserReglement param)
		{
			BusinessResult businessResult;
			this.ExecuteToNativeWorld(ReglementInteropService.CommandComptabiliserReglements,
									  InteropHelper.SerializerObjet(param),
									  out businessResult);
			return businessResult;
		}
	}
}
