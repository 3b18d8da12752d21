using System;
using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.Data.Enums;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Ce paramètre permet de déterminer la hiérarchie lors du choix d'un tiers présent dans un document commercial
	/// </summary>
	public enum TypeTiersEnum
	{
        /// <summary>
        /// Aucun tiers
        /// </summary>
        [EnumValueDescription("NONE", "NONE")]
        None = 0,

        /// <summary>
        /// Client
        /// </summary>
		[EnumValueDescription("CLI", "CLI")]
		Cli = 1,

        /// <summary>
        /// Fournisseur
        /// </summary>
        [EnumValueDescription("FOUR", "FOUR")]
		Four = 2,

        /// <summary>
        /// Bureau douane
        /// </summary>
        [EnumValueDescription("BUREA", "BUREA")]
		BureauDouane = 3,

        /// <summary>
        /// Collaborateur
        /// </summary>
        [EnumValueDescription("COLLA", "COLLA")]
		Collaborateur = 4,

        /// <summary>
        /// Représentant
        /// </summary>
        [EnumValueDescription("REPRE", "REPRE")]
		Representant = 5,

        /// <summary>
        /// Représentant fiscal
        /// </summary>
        [EnumValueDescription("REPFI", "REPFI")]
		RepresentantFiscal = 6,

        /// <summary>
        /// Transporteur
        /// </summary>
        [EnumValueDescription("TRANS", "TRANS")]
		Transporteur = 7,

        /// <summary>
        /// Vendeur
        /// </summary>
        [EnumValueDescription("VENDE", "VENDE")]
		Vendeur = 8,

        /// <summary>
        /// Dépot
        /// </summary>
        [EnumValueDescription("DEPOT", "DEPOT")]
		Depot   = 9,

        /// <summary>
        /// Contact
        /// </summary>
        [EnumValueDescription("CONTACT", "CONTACT")]
		Contact = 10,

        /// <summary>
        /// Famille
        /// </summary>
        [EnumValueDescription("FAMTIERS", "FAMTIERS")]
		FamilleTiers = 11,
        // named by callers (the third-party import's code conflicts): the family, under another name
		Famille = FamilleTiers,

        /// <summary>
        /// Apporteur
        /// </summary>
        [EnumValueDescription("APPORTEUR", "APPORTEUR")]
		Apporteur = 12,

        // The roles below: no file shows their codes.
        [EnumValueDescription("DonneurOrdre", "DonneurOrdre")]
		DonneurOrdre,
        [EnumValueDescription("Destinataire", "Destinataire")]
		Destinataire,
        [EnumValueDescription("Tiers", "Tiers")]
		Tiers,
        [EnumValueDescription("Individu", "Individu")]
		Individu,
        // The two below: named by the import of third parties (part 013); no file shows their codes.
        [EnumValueDescription("Prescripteur", "Prescripteur")]
		Prescripteur,
        [EnumValueDescription("ClientFournisseur", "ClientFournisseur")]
		ClientFournisseur,
        // named by callers; no file shows its code
        [EnumValueDescription("Tous", "Tous")]
		Tous,
        // the client type, under the name some screens use
		Client = Cli,
        // the supplier type, under the name some screens use
		Fournisseur = Four,
        // named by callers (the import of third parties): no tiers, under another name
		Aucun = None,
        // named by callers (the communication campaigns' recipients): the client and the supplier, under their GRC names; no file shows a code of their own
		ClientCommercial = Cli,
		FournisseurCommercial = Four,
        // named by callers (the campaigns' filter): the client under another name, and the prospect; no file shows the prospect's code: the name stands as the code
		TiersCLIENT = Cli,
        // named by callers (the GRC agenda's choice of recipient type): the client and the supplier under other names
		CLIENT = Cli,
		FOURNISSEUR = Four,
        [EnumValueDescription("LEAD", "LEAD")]
		LEAD = 20,
        // named by callers (the third-party settings pages that cover customers and suppliers alike, read
        // with HasFlag(Client) and HasFlag(Fournisseur)): both bits, above the other kinds; no file shows its code
        [EnumValueDescription("ClientEtFournisseur", "ClientEtFournisseur")]
		ClientEtFournisseur = 0x100 | Cli | Four,
        // named by callers (the GRC task and appointment entries opened for a test): the prospect, under its other spellings
		Prospect = LEAD,
		prospect = LEAD,
        // named by callers (the customer/supplier record: a record of neither kind): no tiers, under another name
		Inconnu = None,
        // named by callers (the record's accounting view); no file shows its code: the name stands as the code
        [EnumValueDescription("SALARIE", "SALARIE")]
		Salarie = 21,
        // named by the contributors' import, which reads its rows as suppliers (FournisseurAImporter) and saves them as
        // suppliers; no file shows a value of its own: chosen, the supplier type (same value)
		ApporteurCVO = Four,
        // named by the representatives' list (015's SaisieRepresentantsModule): the representative under its upper-case name
		REPRESENTANT = Representant,
        // named by the customer/supplier lookup's free zones (ClientFournisseurListeUIRules): the client and the supplier
		eTiersClient = Cli,
		eTiersFournisseur = Four,
    }
}
