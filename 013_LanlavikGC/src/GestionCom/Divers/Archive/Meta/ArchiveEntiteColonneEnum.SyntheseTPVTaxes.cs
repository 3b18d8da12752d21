using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Divers.Archive.Meta
{
    #region === Enumérations des Colonnes des entités ===

	/// <summary>Enumération des colonnes de l'entité SQL "SynthDoc"</summary>
	[GeneratedCodeAttribute("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
	[EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.SynthDoc")]
	internal enum SynthDocColonneEnum
	{
		[EnumValueDescriptionAttribute("Nr", "Nr")]
		Nr,
		[EnumValueDescriptionAttribute("TypDoc", "TypDoc")]
		TypDoc,
		[EnumValueDescriptionAttribute("Socie", "Socie")]
		Socie,
		[EnumValueDescriptionAttribute("Exo", "Exo")]
		Exo,
		[EnumValueDescriptionAttribute("Validation", "Validation")]
		Validation,
		[EnumValueDescriptionAttribute("Dt", "Dt")]
		Dt,
		[EnumValueDescriptionAttribute("DtLiv", "DtLiv")]
		DtLiv,
		[EnumValueDescriptionAttribute("Ref", "Ref")]
		Ref,
		[EnumValueDescriptionAttribute("Clien", "Clien")]
		Clien,
		[EnumValueDescriptionAttribute("Adres", "Adres")]
		Adres,
		[EnumValueDescriptionAttribute("AdrLiv", "AdrLiv")]
		AdrLiv,
		[EnumValueDescriptionAttribute("TiersLiv", "TiersLiv")]
		TiersLiv,
		[EnumValueDescriptionAttribute("AdrFac", "AdrFac")]
		AdrFac,
		[EnumValueDescriptionAttribute("TiersFac", "TiersFac")]
		TiersFac,
		[EnumValueDescriptionAttribute("DtFac", "DtFac")]
		DtFac,
		[EnumValueDescriptionAttribute("DelRg", "DelRg")]
		DelRg,
		[EnumValueDescriptionAttribute("HtTtc", "HtTtc")]
		HtTtc,
		[EnumValueDescriptionAttribute("STva", "STva")]
		STva,
		[EnumValueDescriptionAttribute("PaysTx", "PaysTx")]
		PaysTx,
		[EnumValueDescriptionAttribute("Langu", "Langu")]
		Langu,
		[EnumValueDescriptionAttribute("Devise", "Devise")]
		Devise,
		[EnumValueDescriptionAttribute("TxEsc", "TxEsc")]
		TxEsc,
		[EnumValueDescriptionAttribute("DtEsc", "DtEsc")]
		DtEsc,
		[EnumValueDescriptionAttribute("MtEscAcc", "MtEscAcc")]
		MtEscAcc,
		[EnumValueDescriptionAttribute("MtTtcEsc", "MtTtcEsc")]
		MtTtcEsc,
		[EnumValueDescriptionAttribute("Ok", "Ok")]
		Ok,
		[EnumValueDescriptionAttribute("MtHt", "MtHt")]
		MtHt,
		[EnumValueDescriptionAttribute("MtTtc", "MtTtc")]
		MtTtc,
		[EnumValueDescriptionAttribute("MtRDu", "MtRDu")]
		MtRDu,
		[EnumValueDescriptionAttribute("Edition", "Edition")]
		Edition,
		[EnumValueDescriptionAttribute("ActCom", "ActCom")]
		ActCom,
		[EnumValueDescriptionAttribute("ZlAplha", "ZlAplha")]
		ZlAplha,
		[EnumValueDescriptionAttribute("ZlListe", "ZlListe")]
		ZlListe,
		[EnumValueDescriptionAttribute("NbColis", "NbColis")]
		NbColis,
		[EnumValueDescriptionAttribute("NrExp", "NrExp")]
		NrExp,
		[EnumValueDescriptionAttribute("CaTar", "CaTar")]
		CaTar,
		[EnumValueDescriptionAttribute("CommiVer", "CommiVer")]
		CommiVer,
		[EnumValueDescriptionAttribute("Trans", "Trans")]
		Trans,
		[EnumValueDescriptionAttribute("NrDeb", "NrDeb")]
		NrDeb,
		[EnumValueDescriptionAttribute("CommiDu", "CommiDu")]
		CommiDu,
		[EnumValueDescriptionAttribute("Repre", "Repre")]
		Repre,
		[EnumValueDescriptionAttribute("CoeffEu", "CoeffEu")]
		CoeffEu,
		[EnumValueDescriptionAttribute("CoeffMn", "CoeffMn")]
		CoeffMn,
		[EnumValueDescriptionAttribute("Depot", "Depot")]
		Depot,
		[EnumValueDescriptionAttribute("OrdreLiv", "OrdreLiv")]
		OrdreLiv,
		[EnumValueDescriptionAttribute("TxCommi", "TxCommi")]
		TxCommi,
		[EnumValueDescriptionAttribute("Conversion", "Conversion")]
		Conversion,
		[EnumValueDescriptionAttribute("Millesime", "Millesime")]
		Millesime,
		[EnumValueDescriptionAttribute("GestStock", "GestStock")]
		GestStock,
		[EnumValueDescriptionAttribute("Fournisseur", "Fournisseur")]
		Fournisseur,
		[EnumValueDescriptionAttribute("MtTtcPort", "MtTtcPort")]
		MtTtcPort,
		[EnumValueDescriptionAttribute("TotalQtUni", "TotalQtUni")]
		TotalQtUni,
		[EnumValueDescriptionAttribute("TotalPdNet", "TotalPdNet")]
		TotalPdNet,
		[EnumValueDescriptionAttribute("MtHtPort", "MtHtPort")]
		MtHtPort,
		[EnumValueDescriptionAttribute("MtHtRistourne", "MtHtRistourne")]
		MtHtRistourne,
		[EnumValueDescriptionAttribute("MtTtcRistourne", "MtTtcRistourne")]
		MtTtcRistourne,
		[EnumValueDescriptionAttribute("ModRg", "ModRg")]
		ModRg,
		[EnumValueDescriptionAttribute("EtatSync", "EtatSync")]
		EtatSync,
		[EnumValueDescriptionAttribute("Site", "Site")]
		Site,
		[EnumValueDescriptionAttribute("RefClien", "RefClien")]
		RefClien,
		[EnumValueDescriptionAttribute("Expedition", "Expedition")]
		Expedition,
		[EnumValueDescriptionAttribute("MtDroits", "MtDroits")]
		MtDroits,
		[EnumValueDescriptionAttribute("MtCommiDroits", "MtCommiDroits")]
		MtCommiDroits,
		[EnumValueDescriptionAttribute("MtCommiPort", "MtCommiPort")]
		MtCommiPort,
		[EnumValueDescriptionAttribute("MtCommiRistourne", "MtCommiRistourne")]
		MtCommiRistourne,
		[EnumValueDescriptionAttribute("DtSystemModification", "DtSystemModification")]
		DtSystemModification,
		[EnumValueDescriptionAttribute("DtSystemCreation", "DtSystemCreation")]
		DtSystemCreation,
		[EnumValueDescriptionAttribute("Acti", "Acti")]
		Acti,
		[EnumValueDescriptionAttribute("Deco", "Deco")]
		Deco,
		[EnumValueDescriptionAttribute("BaseCommi", "BaseCommi")]
		BaseCommi,
		[EnumValueDescriptionAttribute("TotalPdBrut", "TotalPdBrut")]
		TotalPdBrut,
		[EnumValueDescriptionAttribute("DateTraitCpta", "DateTraitCpta")]
		DateTraitCpta,
		[EnumValueDescriptionAttribute("DtCmdClient", "DtCmdClient")]
		DtCmdClient,
		[EnumValueDescriptionAttribute("GLNCmdClient", "GLNCmdClient")]
		GLNCmdClient,
		[EnumValueDescriptionAttribute("DtAvisExpedition", "DtAvisExpedition")]
		DtAvisExpedition,
		[EnumValueDescriptionAttribute("DtDematerialisation", "DtDematerialisation")]
		DtDematerialisation,
		[EnumValueDescriptionAttribute("LieuTaxation", "LieuTaxation")]
		LieuTaxation,
		[EnumValueDescriptionAttribute("VenteDirecte", "VenteDirecte")]
		VenteDirecte,
		[EnumValueDescriptionAttribute("RepreFiscal", "RepreFiscal")]
		RepreFiscal,
		[EnumValueDescriptionAttribute("TypeTitreMvtId", "TypeTitreMvtId")]
		TypeTitreMvtId,
		[EnumValueDescriptionAttribute("MvtStockId", "MvtStockId")]
		MvtStockId,
		[EnumValueDescriptionAttribute("MvtComptaMatId", "MvtComptaMatId")]
		MvtComptaMatId,
		[EnumValueDescriptionAttribute("RemiseQt", "RemiseQt")]
		RemiseQt,
		[EnumValueDescriptionAttribute("QtRemisee", "QtRemisee")]
		QtRemisee,
		[EnumValueDescriptionAttribute("SocieDestination", "SocieDestination")]
		SocieDestination,
		[EnumValueDescriptionAttribute("EmplacementOrigineId", "EmplacementOrigineId")]
		EmplacementOrigineId,
		[EnumValueDescriptionAttribute("EmplacementDestinationId", "EmplacementDestinationId")]
		EmplacementDestinationId,
		[EnumValueDescriptionAttribute("RefFournFactRectif", "RefFournFactRectif")]
		RefFournFactRectif,
		[EnumValueDescriptionAttribute("Vendeur", "Vendeur")]
		Vendeur,
		[EnumValueDescriptionAttribute("ModeSaisie", "ModeSaisie")]
		ModeSaisie,
		[EnumValueDescriptionAttribute("DtDepart", "DtDepart")]
		DtDepart,
		[EnumValueDescriptionAttribute("DtPreparation", "DtPreparation")]
		DtPreparation,
		[EnumValueDescriptionAttribute("DtExpedition", "DtExpedition")]
		DtExpedition,
		[EnumValueDescriptionAttribute("EditionExped", "EditionExped")]
		EditionExped,
		[EnumValueDescriptionAttribute("ConsignesPreparation", "ConsignesPreparation")]
		ConsignesPreparation,
		[EnumValueDescriptionAttribute("TotalVolume", "TotalVolume")]
		TotalVolume,
		[EnumValueDescriptionAttribute("TotalQt", "TotalQt")]
		TotalQt,
		[EnumValueDescriptionAttribute("MultiExpedition", "MultiExpedition")]
		MultiExpedition,
		[EnumValueDescriptionAttribute("TotalEq75", "TotalEq75")]
		TotalEq75,
		[EnumValueDescriptionAttribute("TotalEq75Loge", "TotalEq75Loge")]
		TotalEq75Loge,
		[EnumValueDescriptionAttribute("EditionPdfSigne", "EditionPdfSigne")]
		EditionPdfSigne,
		[EnumValueDescriptionAttribute("Compensation", "Compensation")]
		Compensation,
		[EnumValueDescriptionAttribute("DtTaxationOrigine", "DtTaxationOrigine")]
		DtTaxationOrigine,
		[EnumValueDescriptionAttribute("ObsReintegration", "ObsReintegration")]
		ObsReintegration,

	}

	/// <summary>Enumération des colonnes de l'entité SQL "TPVClotureMensuelle"</summary>
	[GeneratedCodeAttribute("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
	[EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.TPVClotureMensuelle")]
	internal enum TPVClotureMensuelleColonneEnum
	{
		[EnumValueDescriptionAttribute("DomaineID", "DomaineID")]
		DomaineID,
		[EnumValueDescriptionAttribute("TPVCaisseID", "TPVCaisseID")]
		TPVCaisseID,
		[EnumValueDescriptionAttribute("Socie", "Socie")]
		Socie,
		[EnumValueDescriptionAttribute("Site", "Site")]
		Site,
		[EnumValueDescriptionAttribute("MoisAnnee", "MoisAnnee")]
		MoisAnnee,
		[EnumValueDescriptionAttribute("CollaborateurID", "CollaborateurID")]
		CollaborateurID,
		[EnumValueDescriptionAttribute("CodeColla", "CodeColla")]
		CodeColla,
		[EnumValueDescriptionAttribute("DtSystemeCloture", "DtSystemeCloture")]
		DtSystemeCloture,
		[EnumValueDescriptionAttribute("EtatSynchroId", "EtatSynchroId")]
		EtatSynchroId,

	}

	/// <summary>Enumération des colonnes de l'entité SQL "TPVJourneeCaisse"</summary>
	[GeneratedCodeAttribute("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
	[EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.TPVJourneeCaisse")]
	internal enum TPVJourneeCaisseColonneEnum
	{
		[EnumValueDescriptionAttribute("TPVCaisseId", "TPVCaisseId")]
		TPVCaisseId,
		[EnumValueDescriptionAttribute("Site", "Site")]
		Site,
		[EnumValueDescriptionAttribute("Id", "Id")]
		Id,
		[EnumValueDescriptionAttribute("Dt", "Dt")]
		Dt,
		[EnumValueDescriptionAttribute("DtSystemeOuverture", "DtSystemeOuverture")]
		DtSystemeOuverture,
		[EnumValueDescriptionAttribute("DtSystemeCloture", "DtSystemeCloture")]
		DtSystemeCloture,
		[EnumValueDescriptionAttribute("MtOuvertureTheorique", "MtOuvertureTheorique")]
		MtOuvertureTheorique,
		[EnumValueDescriptionAttribute("MtClotureConstate", "MtClotureConstate")]
		MtClotureConstate,
		[EnumValueDescriptionAttribute("EstOuverte", "EstOuverte")]
		EstOuverte,
		[EnumValueDescriptionAttribute("CollaborateurOuvTiersId", "CollaborateurOuvTiersId")]
		CollaborateurOuvTiersId,
		[EnumValueDescriptionAttribute("CollaCodeOuv", "CollaCodeOuv")]
		CollaCodeOuv,
		[EnumValueDescriptionAttribute("CollaborateurCloTiersId", "CollaborateurCloTiersId")]
		CollaborateurCloTiersId,
		[EnumValueDescriptionAttribute("CodeCollaClo", "CodeCollaClo")]
		CodeCollaClo,
		[EnumValueDescriptionAttribute("EtatSynchroId", "EtatSynchroId")]
		EtatSynchroId,

	}

	/// <summary>Enumération des colonnes de l'entité SQL "TPVMvtEspece"</summary>
	[GeneratedCodeAttribute("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
	[EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.TPVMvtEspece")]
	internal enum TPVMvtEspeceColonneEnum
	{
		[EnumValueDescriptionAttribute("Id", "Id")]
		Id,
		[EnumValueDescriptionAttribute("TPVMvtEspeceSensId", "TPVMvtEspeceSensId")]
		TPVMvtEspeceSensId,
		[EnumValueDescriptionAttribute("TPVCaisseId", "TPVCaisseId")]
		TPVCaisseId,
		[EnumValueDescriptionAttribute("Site", "Site")]
		Site,
		[EnumValueDescriptionAttribute("TPVJourneeCaisseId", "TPVJourneeCaisseId")]
		TPVJourneeCaisseId,
		[EnumValueDescriptionAttribute("SocieteId", "SocieteId")]
		SocieteId,
		[EnumValueDescriptionAttribute("Socie", "Socie")]
		Socie,
		[EnumValueDescriptionAttribute("Dt", "Dt")]
		Dt,
		[EnumValueDescriptionAttribute("Mt", "Mt")]
		Mt,
		[EnumValueDescriptionAttribute("Libelle", "Libelle")]
		Libelle,
		[EnumValueDescriptionAttribute("CollaborateurTiersId", "CollaborateurTiersId")]
		CollaborateurTiersId,
		[EnumValueDescriptionAttribute("CodeColla", "CodeColla")]
		CodeColla,
		[EnumValueDescriptionAttribute("Validation", "Validation")]
		Validation,
		[EnumValueDescriptionAttribute("DtSysteme", "DtSysteme")]
		DtSysteme,
		[EnumValueDescriptionAttribute("TypeMvtEspeceId", "TypeMvtEspeceId")]
		TypeMvtEspeceId,
		[EnumValueDescriptionAttribute("TauxTVA", "TauxTVA")]
		TauxTVA,
		[EnumValueDescriptionAttribute("EtatSynchroId", "EtatSynchroId")]
		EtatSynchroId,

	}

	/// <summary>Enumération des colonnes de l'entité SQL "TPVRemboursement"</summary>
	[GeneratedCodeAttribute("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
	[EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.TPVRemboursement")]
	internal enum TPVRemboursementColonneEnum
	{
		[EnumValueDescriptionAttribute("Id", "Id")]
		Id,
		[EnumValueDescriptionAttribute("EtatSynchroId", "EtatSynchroId")]
		EtatSynchroId,
		[EnumValueDescriptionAttribute("DocumentId", "DocumentId")]
		DocumentId,
		[EnumValueDescriptionAttribute("NrDoc", "NrDoc")]
		NrDoc,
		[EnumValueDescriptionAttribute("CollaborateurTiersId", "CollaborateurTiersId")]
		CollaborateurTiersId,
		[EnumValueDescriptionAttribute("CodeColla", "CodeColla")]
		CodeColla,
		[EnumValueDescriptionAttribute("TPVCaisseId", "TPVCaisseId")]
		TPVCaisseId,
		[EnumValueDescriptionAttribute("TPVJourneeCaisseId", "TPVJourneeCaisseId")]
		TPVJourneeCaisseId,
		[EnumValueDescriptionAttribute("SocieteId", "SocieteId")]
		SocieteId,
		[EnumValueDescriptionAttribute("Socie", "Socie")]
		Socie,
		[EnumValueDescriptionAttribute("Dt", "Dt")]
		Dt,
		[EnumValueDescriptionAttribute("Mt", "Mt")]
		Mt,
		[EnumValueDescriptionAttribute("Libelle", "Libelle")]
		Libelle,
		[EnumValueDescriptionAttribute("ModeReglement", "ModeReglement")]
		ModeReglement,
		[EnumValueDescriptionAttribute("Validation", "Validation")]
		Validation,
		[EnumValueDescriptionAttribute("DtSysteme", "DtSysteme")]
		DtSysteme,

	}

	/// <summary>Enumération des colonnes de l'entité SQL "TPVTotalClotureMensuelle"</summary>
	[GeneratedCodeAttribute("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
	[EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.TPVTotalClotureMensuelle")]
	internal enum TPVTotalClotureMensuelleColonneEnum
	{
		[EnumValueDescriptionAttribute("DomaineId", "DomaineId")]
		DomaineId,
		[EnumValueDescriptionAttribute("SocieteId", "SocieteId")]
		SocieteId,
		[EnumValueDescriptionAttribute("Socie", "Socie")]
		Socie,
		[EnumValueDescriptionAttribute("Site", "Site")]
		Site,
		[EnumValueDescriptionAttribute("TPVClotureMensuelleTPVCaisseId", "TPVClotureMensuelleTPVCaisseId")]
		TPVClotureMensuelleTPVCaisseId,
		[EnumValueDescriptionAttribute("TPVClotureMensuelleMoisAnnee", "TPVClotureMensuelleMoisAnnee")]
		TPVClotureMensuelleMoisAnnee,
		[EnumValueDescriptionAttribute("GrandTotal", "GrandTotal")]
		GrandTotal,
		[EnumValueDescriptionAttribute("GrandTotalPerpetuel", "GrandTotalPerpetuel")]
		GrandTotalPerpetuel,

	}

	/// <summary>Enumération des colonnes de l'entité SQL "TaxeDoc"</summary>
	[GeneratedCodeAttribute("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
	[EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.TaxeDoc")]
	internal enum TaxeDocColonneEnum
	{
		[EnumValueDescriptionAttribute("Docen", "Docen")]
		Docen,
		[EnumValueDescriptionAttribute("TypDoc", "TypDoc")]
		TypDoc,
		[EnumValueDescriptionAttribute("Socie", "Socie")]
		Socie,
		[EnumValueDescriptionAttribute("Taxe", "Taxe")]
		Taxe,
		[EnumValueDescriptionAttribute("Tva", "Tva")]
		Tva,
		[EnumValueDescriptionAttribute("TauxTva", "TauxTva")]
		TauxTva,
		[EnumValueDescriptionAttribute("MtBase", "MtBase")]
		MtBase,
		[EnumValueDescriptionAttribute("Mt", "Mt")]
		Mt,
		[EnumValueDescriptionAttribute("CoeffEu", "CoeffEu")]
		CoeffEu,
		[EnumValueDescriptionAttribute("CoeffMn", "CoeffMn")]
		CoeffMn,

	}

	/// <summary>Enumération des colonnes de l'entité SQL "TvaDoc"</summary>
	[GeneratedCodeAttribute("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
	[EnumDescriptionAttribute("GestionCom.Divers.ContenuArchive.TvaDoc")]
	internal enum TvaDocColonneEnum
	{
		[EnumValueDescriptionAttribute("Docen", "Docen")]
		Docen,
		[EnumValueDescriptionAttribute("TypDoc", "TypDoc")]
		TypDoc,
		[EnumValueDescriptionAttribute("Tva", "Tva")]
		Tva,
		[EnumValueDescriptionAttribute("TxTVA", "TxTVA")]
		TxTVA,
		[EnumValueDescriptionAttribute("MtHt", "MtHt")]
		MtHt,
		[EnumValueDescriptionAttribute("MtTva", "MtTva")]
		MtTva,
		[EnumValueDescriptionAttribute("CoeffEu", "CoeffEu")]
		CoeffEu,
		[EnumValueDescriptionAttribute("CoeffMn", "CoeffMn")]
		CoeffMn,
		[EnumValueDescriptionAttribute("AutoLiquidation", "AutoLiquidation")]
		AutoLiquidation,

	}

	#endregion
}
