namespace Lanlavik.GC.GestionCom.Interop {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Query.Sql;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Documents;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.ComptaMat.Client;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;

    /// <summary>
    /// Interop des titres de mouvements.
    /// </summary>
    public class TitreMouvementInteropUIManager : Lanlavik.GC.Common.Interop.InteropServiceBase {
	/// <summary>
	/// Nom de la classe dans l'interop
	/// </summary>
	private const string ClassNameInterop = "TTitreMouvementInteropUIManager";

	/// <summary>
	/// Commande à exécuter pour ouvrir la saisie des titres de mouvements.
	/// </summary>
	private const string CommandOuvrirSaisieTitreMouvement = "OuvrirSaisieTitreMouvement";

	/// <summary>
	/// Commande à exécuter pour ouvrir la saisie des titres de mouvements.
	/// </summary>
	private const string CommandOuvrirSaisieTitreMouvementSuivantId = "OuvrirSaisieTitreMouvementSuivantId";

	/// <summary>
	/// Commande à exécuter pour ouvrir la création des titres de mouvement.
	/// </summary>
	private const string CommandOuvrirCreerTitreMouvement = "OuvrirCreerTitreMouvement";

	/// <summary>
	/// Commande à exécuter pour proposer un type de titre mouvement.
	/// </summary>
	private const string CommandProposerTypeTitreMouvement = "ProposerTypeTitreMouvement";

	/// <summary>
	/// Commande à exécuter pour savoir si la saisie des titres de mouvements est ouverte.
	/// </summary>
	private const string CommandSaisieTitreMouvementOuverte = "SaisieTitreMouvementOuverte";

	/// <summary>
	/// Permet de réceptionner l'appel depuis un autre module (exemple : l'interop en environnement natif).
	/// </summary>
	/// <param name="sender">Obligatoire.</param>
	/// <param name="e">Obligatoire.</param>
	protected override void CallFromNativeWorld(object sender, CallBackEventArgs e) {
	    // ProposerTypeTitreMouvement is tested first and answers through e.Result; every other
	    // command shares the error holder declared below, which no caller reads afterwards.
	    if (string.Equals(e.Command, CommandProposerTypeTitreMouvement, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(e.Arguments)) {
		ProposerTitreMouvement(e);
	    } else {
		BusinessResult gestionErreurs;

		if (string.Equals(e.Command, CommandOuvrirSaisieTitreMouvementSuivantId, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(e.Arguments)) {
		    // new Guid throws on an argument that is not a valid Guid string, so the native side
		    // must send a well-formed identifier.
		    OuvrirSaisieTitreMouvementSuivantId(new Guid(e.Arguments), out gestionErreurs);
		} else if (string.Equals(e.Command, CommandOuvrirSaisieTitreMouvement, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(e.Arguments)) {
		    InfosTitreMvtInterop infosTitreMouvementInterop;

		    InteropHelper.DeserialiseString(e.Arguments, out infosTitreMouvementInterop);
		    OuvrirSaisieTitreMouvement(infosTitreMouvementInterop, out gestionErreurs);
		} else if (string.Equals(e.Command, CommandSaisieTitreMouvementOuverte, StringComparison.OrdinalIgnoreCase)) {
		    // Reports true when either the movement document entry or the clearance entry is open,
		    // formatted with the invariant culture so the native side always receives "True" or
		    // "False".
		    e.Result = Convert.ToString(InfosAppliUIContext.DefaultContext.SaisieTitreMouvementEstOuverte || InfosAppliUIContext.DefaultContext.SaisieApurementsEstOuverte, CultureInfo.InvariantCulture);
		} else if (string.Equals(e.Command, CommandOuvrirCreerTitreMouvement, StringComparison.OrdinalIgnoreCase)) {
		    // Unlike the other commands, this one does not check for empty arguments; an empty
		    // string makes new Guid throw.
		    List<Guid> listeDocumentId = new List<Guid>();

		    listeDocumentId.Add(new Guid(e.Arguments));

		    BusinessResult businessResult;
		    List<InfosTitreMvtInterop> listeInfosTitreMouvementInterop =
			    DocumentInteropServiceProxy.Instance.ChargerListeInfosTitreMvtInterop(listeDocumentId, out businessResult);

		    // Creation is attempted only when the sales document yields at least one interop
		    // description; only the first one is turned into a movement document.
		    if (businessResult.IsSuccess && listeInfosTitreMouvementInterop != null && listeInfosTitreMouvementInterop.Count > 0) {
			BusinessResult resultatFournisseurDonnees;
			FournisseurTitreMouvement fournisseurTitreMouvement =
				ServiceProviderHelper<Lanlavik.GC.GestionCom.Documents.ITitreMouvementService>.Instance.RenseignerFournisseurDonnees(
					listeInfosTitreMouvementInterop, InfosDossierUIContext.DefaultContext.PaysSocieteCourante,
					InfosAppliUIContext.DefaultContext.EstAppliFrance, out resultatFournisseurDonnees);

			// Merging keeps any earlier violations, so a failed data provider lookup stops the
			// save below.
			businessResult.Merge(resultatFournisseurDonnees);

			//Si pas d'erreur bloquante on transforme infosTitreMouvementInterop en TitreMouvement et on le sauvegarde en base
			if (businessResult.IsSuccess && fournisseurTitreMouvement != null) {
			    TitreMouvement titreMouvement = TitreMouvementTransformation.InfosTitreMvtVersTitreMouvement(listeInfosTitreMouvementInterop[0], fournisseurTitreMouvement);

			    if (titreMouvement != null) {
				Guid titreMouvementId;

				BusinessResult resultatSauvegarde;
				ServiceProviderHelper<Lanlavik.GC.GestionCom.Documents.ITitreMouvementService>.Instance.SauverTitreMouvement(titreMouvement, out titreMouvementId, true, out resultatSauvegarde);

				businessResult.Merge(resultatSauvegarde);
			    }
			}
		    }

		    // Runs even when nothing was created, so documents already linked to this sales
		    // document are still reloaded and shown.
		    if (businessResult.IsSuccess) {
			BusinessResult resultatchargement;
			List<Guid> listeTitreMouvementId = ServiceProviderHelper<Lanlavik.GC.GestionCom.Documents.ITitreMouvementService>.Instance.ChargerTitresMvtIdParDocumentsId(listeDocumentId, out resultatchargement);

			businessResult.Merge(resultatchargement);

			// The entry screen opens only when at least one movement document is tied to the sales
			// document; otherwise nothing is shown.
			if (businessResult.IsSuccess && listeTitreMouvementId != null && listeTitreMouvementId.Count > 0) {
			    ParamTitreMouvement paramsTiresMouvement = new ParamTitreMouvement(listeTitreMouvementId, true);
			    SaisieTitreMouvementFormProxy.Instance.Show(paramsTiresMouvement);
			}
		    }
		}
	    }
	}

	/// <summary>
	/// Proposer TypeTitre Mouvements en fonction des paramètres
	/// </summary>
	/// <param name="e">Evenement</param>
	private static void ProposerTitreMouvement(CallBackEventArgs e) {
	    InfosTitreMvtInterop infosTitresMvt;

	    // Expects at least one detail line: the warehouse of the first line picks the tax
	    // establishment, and an empty detail list throws.
	    InteropHelper.DeserialiseString(e.Arguments, out infosTitresMvt);

	    BusinessResult result;
	    Guid? entrFiscId =
		    ServiceProviderHelper<IDepotService>.Instance.RenvoyerEntrFiscId(
			    infosTitresMvt.DocumentInterop.SocieteId, infosTitresMvt.DocumentInterop.Details.Items[0].DepotId, out result);

	    //L'entreprise fiscale de l'établissement est récupéré pour récupérer le code pays de l'entreprise, et non le code pays de l'établissement.
	    BusinessResult<EntrepriseFacturante> entrepriseFacturante = ServiceProviderHelper<IEntrepriseFacturanteService>.Instance.ChargerEntrepriseFacturanteParId(infosTitresMvt.DocumentInterop.SocieteId);
	    // Merging the billing company result into the warehouse result means any failure in either
	    // lookup suppresses the proposal.
	    result.Merge(entrepriseFacturante);

	    if (result.IsSuccess) {
		// Without a tax establishment or a loaded billing company, e.Result stays unset and the
		// native side gets no proposed type.
		if (!entrFiscId.IsNullOrEmpty() && entrepriseFacturante.Value != null) {
		    // The out parameter replaces the earlier result, so errors from this load are not
		    // checked before NrAccise is read.
		    string numeroAccise = ServiceProviderHelper<IEntrFiscService>.Instance.ChargerEntrFiscParId(entrFiscId.Value, out result).NrAccise;

		    ParametreCst.TypeTitreMvtEnum? typeTitreMvt;

		    TitreMouvementRules.ProposerTypeTitreMouvement(infosTitresMvt, entrepriseFacturante.Value.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays, out typeTitreMvt, numeroAccise, InfosAppliUIContext.DefaultContext.EstAppliFrance);

		    if (typeTitreMvt != null) {
			// Sends the type's data value, not its display text, so the native side can compare it
			// with its own codes.
			e.Result = EnumHelper.GetDataValue(typeTitreMvt.Value);
		    }
		}
	    }
	}

	/// <summary>
	/// Permet d'ouvrir la saisie d'un titre de mouvement.
	/// </summary>
	/// <param name="infosTitreMouvementInterop">Objet métier.</param>
	/// <param name="gestionErreurs">(Sortie) Gestion des erreurs</param>
	private static void OuvrirSaisieTitreMouvement(InfosTitreMvtInterop infosTitreMouvementInterop, out BusinessResult gestionErreurs) {
	    // The form is modal; the error result is always empty because nothing here reports a
	    // failure.
	    gestionErreurs = new BusinessResult();

	    SaisieTitreMouvementForm saisieTitreMouvement = new SaisieTitreMouvementForm(infosTitreMouvementInterop);
	    saisieTitreMouvement.ShowDialog();
	}

	/// <summary>
	/// Permet d'ouvrir la saisie d'un titre de mouvement.
	/// </summary>
	/// <param name="titreMouvementId">Objet métier.</param>
	/// <param name="gestionErreurs">(Sortie) Gestion des erreurs</param>
	private static void OuvrirSaisieTitreMouvementSuivantId(Guid titreMouvementId, out BusinessResult gestionErreurs) {
	    // Same modal behaviour as the overload above, but the form loads an existing document by
	    // identifier.
	    gestionErreurs = new BusinessResult();

	    SaisieTitreMouvementForm saisieTitreMouvement = new SaisieTitreMouvementForm(titreMouvementId);
	    saisieTitreMouvement.ShowDialog();
	}
    }
}
