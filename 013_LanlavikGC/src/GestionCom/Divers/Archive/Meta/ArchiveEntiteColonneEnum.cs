using System.CodeDom.Compiler;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Divers.Archive.Meta;

[EnumDescription("GestionCom.Divers.ContenuArchive.BordeRg")]
[GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
internal enum BordeRgColonneEnum
{
	[EnumValueDescription("Nr", "Nr")]
	Nr,
	[EnumValueDescription("Dt", "Dt")]
	Dt,
	[EnumValueDescription("Socie", "Socie")]
	Socie,
	[EnumValueDescription("Cptbq", "Cptbq")]
	Cptbq,
	[EnumValueDescription("Modrg", "Modrg")]
	Modrg,
	[EnumValueDescription("Mt", "Mt")]
	Mt,
	[EnumValueDescription("Refer", "Refer")]
	Refer,
	[EnumValueDescription("Edition", "Edition")]
	Edition,
	[EnumValueDescription("Validation", "Validation")]
	Validation,
	[EnumValueDescription("Devise", "Devise")]
	Devise,
	[EnumValueDescription("DtEsc", "DtEsc")]
	DtEsc,
	[EnumValueDescription("AchatVente", "AchatVente")]
	AchatVente,
	[EnumValueDescription("Etat", "Etat")]
	Etat,
	[EnumValueDescription("FichierGenere", "FichierGenere")]
	FichierGenere
}
[EnumDescription("GestionCom.Divers.ContenuArchive.Client")]
[GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
internal enum ClientColonneEnum
{
	[EnumValueDescription("Code", "Code")]
	Code,
	[EnumValueDescription("Nom", "Nom")]
	Nom,
	[EnumValueDescription("Prenom", "Prenom")]
	Prenom,
	[EnumValueDescription("AdrFac", "AdrFac")]
	AdrFac,
	[EnumValueDescription("Cp", "Cp")]
	Cp,
	[EnumValueDescription("Ville", "Ville")]
	Ville,
	[EnumValueDescription("Pays", "Pays")]
	Pays,
	[EnumValueDescription("HtTtc", "HtTtc")]
	HtTtc,
	[EnumValueDescription("CptRgp", "CptRgp")]
	CptRgp,
	[EnumValueDescription("Compte", "Compte")]
	Compte,
	[EnumValueDescription("CptRgpPrimeur", "CptRgpPrimeur")]
	CptRgpPrimeur,
	[EnumValueDescription("Siren", "Siren")]
	Siren,
	[EnumValueDescription("TypDocDerFac", "TypDocDerFac")]
	TypDocDerFac,
	[EnumValueDescription("DtDoc", "DtDoc")]
	DtDoc,
	[EnumValueDescription("NoDerFac", "NoDerFac")]
	NoDerFac,
	[EnumValueDescription("SocieLastDoc", "SocieLastDoc")]
	SocieLastDoc,
	[EnumValueDescription("SocieLastFA", "SocieLastFA")]
	SocieLastFA,
	[EnumValueDescription("NrCVIEVV", "NrCVIEVV")]
	NrCVIEVV
}
[EnumDescription("GestionCom.Divers.ContenuArchive.CodeTva")]
[GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
internal enum CodeTvaColonneEnum
{
	[EnumValueDescription("Code", "Code")]
	Code,
	[EnumValueDescription("Cpte", "Cpte")]
	Cpte,
	[EnumValueDescription("Lib", "Lib")]
	Lib,
	[EnumValueDescription("Typtva", "Typtva")]
	Typtva,
	[EnumValueDescription("Taux", "Taux")]
	Taux,
	[EnumValueDescription("DtDebut", "DtDebut")]
	DtDebut,
	[EnumValueDescription("DtFin", "DtFin")]
	DtFin
}
[EnumDescription("GestionCom.Divers.ContenuArchive.DetailDoc")]
[GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
internal enum DetailDocColonneEnum
{
	[EnumValueDescription("Docen", "Docen")]
	Docen,
	[EnumValueDescription("TypDoc", "TypDoc")]
	TypDoc,
	[EnumValueDescription("Socie", "Socie")]
	Socie,
	[EnumValueDescription("NrOrdre", "NrOrdre")]
	NrOrdre,
	[EnumValueDescription("OriNr", "OriNr")]
	OriNr,
	[EnumValueDescription("OriTypDoc", "OriTypDoc")]
	OriTypDoc,
	[EnumValueDescription("TypLigne", "TypLigne")]
	TypLigne,
	[EnumValueDescription("Artic", "Artic")]
	Artic,
	[EnumValueDescription("Libar", "Libar")]
	Libar,
	[EnumValueDescription("QtUni", "QtUni")]
	QtUni,
	[EnumValueDescription("Qt", "Qt")]
	Qt,
	[EnumValueDescription("Qt2", "Qt2")]
	Qt2,
	[EnumValueDescription("Unite", "Unite")]
	Unite,
	[EnumValueDescription("PuBaseHt", "PuBaseHt")]
	PuBaseHt,
	[EnumValueDescription("PuBaseTtc", "PuBaseTtc")]
	PuBaseTtc,
	[EnumValueDescription("PuHt", "PuHt")]
	PuHt,
	[EnumValueDescription("PuTtc", "PuTtc")]
	PuTtc,
	[EnumValueDescription("TxRem", "TxRem")]
	TxRem,
	[EnumValueDescription("MtHt", "MtHt")]
	MtHt,
	[EnumValueDescription("MtTtc", "MtTtc")]
	MtTtc,
	[EnumValueDescription("Tva", "Tva")]
	Tva,
	[EnumValueDescription("Marge", "Marge")]
	Marge,
	[EnumValueDescription("CptVt", "CptVt")]
	CptVt,
	[EnumValueDescription("Aediter", "Aediter")]
	Aediter,
	[EnumValueDescription("TiersLiv", "TiersLiv")]
	TiersLiv,
	[EnumValueDescription("AdrLiv", "AdrLiv")]
	AdrLiv,
	[EnumValueDescription("DtLiv", "DtLiv")]
	DtLiv,
	[EnumValueDescription("Condi", "Condi")]
	Condi,
	[EnumValueDescription("PdUnitNet", "PdUnitNet")]
	PdUnitNet,
	[EnumValueDescription("Embal", "Embal")]
	Embal,
	[EnumValueDescription("NbColis", "NbColis")]
	NbColis,
	[EnumValueDescription("QtParColis", "QtParColis")]
	QtParColis,
	[EnumValueDescription("Tare", "Tare")]
	Tare,
	[EnumValueDescription("Volume", "Volume")]
	Volume,
	[EnumValueDescription("PdBrut", "PdBrut")]
	PdBrut,
	[EnumValueDescription("PdNet", "PdNet")]
	PdNet,
	[EnumValueDescription("MtCommi", "MtCommi")]
	MtCommi,
	[EnumValueDescription("TxCommi", "TxCommi")]
	TxCommi,
	[EnumValueDescription("Repre", "Repre")]
	Repre,
	[EnumValueDescription("CoeffEu", "CoeffEu")]
	CoeffEu,
	[EnumValueDescription("CoeffMn", "CoeffMn")]
	CoeffMn,
	[EnumValueDescription("Lot", "Lot")]
	Lot,
	[EnumValueDescription("DtFac", "DtFac")]
	DtFac,
	[EnumValueDescription("Capsu", "Capsu")]
	Capsu,
	[EnumValueDescription("ArtAssEn", "ArtAssEn")]
	ArtAssEn,
	[EnumValueDescription("OriNrLigne", "OriNrLigne")]
	OriNrLigne,
	[EnumValueDescription("Depot", "Depot")]
	Depot,
	[EnumValueDescription("Fournisseur", "Fournisseur")]
	Fournisseur,
	[EnumValueDescription("PrRevientEmbal", "PrRevientEmbal")]
	PrRevientEmbal,
	[EnumValueDescription("PrRevientCondi", "PrRevientCondi")]
	PrRevientCondi,
	[EnumValueDescription("PMPAArtAss", "PMPAArtAss")]
	PMPAArtAss,
	[EnumValueDescription("Degre", "Degre")]
	Degre,
	[EnumValueDescription("ZlDate1", "ZlDate1")]
	ZlDate1,
	[EnumValueDescription("ZlAlpha1", "ZlAlpha1")]
	ZlAlpha1,
	[EnumValueDescription("NrLigColComp", "NrLigColComp")]
	NrLigColComp,
	[EnumValueDescription("ArticStat", "ArticStat")]
	ArticStat,
	[EnumValueDescription("Clien", "Clien")]
	Clien,
	[EnumValueDescription("Dt", "Dt")]
	Dt,
	[EnumValueDescription("DocStat", "DocStat")]
	DocStat,
	[EnumValueDescription("TypeCompo", "TypeCompo")]
	TypeCompo,
	[EnumValueDescription("GTIN", "GTIN")]
	GTIN,
	[EnumValueDescription("DLUO", "DLUO")]
	DLUO,
	[EnumValueDescription("DLC", "DLC")]
	DLC,
	[EnumValueDescription("MtDroits", "MtDroits")]
	MtDroits,
	[EnumValueDescription("MtCommiDroits", "MtCommiDroits")]
	MtCommiDroits,
	[EnumValueDescription("MtTtcPort", "MtTtcPort")]
	MtTtcPort,
	[EnumValueDescription("MtHtPort", "MtHtPort")]
	MtHtPort,
	[EnumValueDescription("MtTtcRistourne", "MtTtcRistourne")]
	MtTtcRistourne,
	[EnumValueDescription("MtHtRistourne", "MtHtRistourne")]
	MtHtRistourne,
	[EnumValueDescription("MtCommiRistourne", "MtCommiRistourne")]
	MtCommiRistourne,
	[EnumValueDescription("MtCommiPort", "MtCommiPort")]
	MtCommiPort,
	[EnumValueDescription("DepotDestination", "DepotDestination")]
	DepotDestination,
	[EnumValueDescription("Duree", "Duree")]
	Duree,
	[EnumValueDescription("Surface", "Surface")]
	Surface,
	[EnumValueDescription("Acti", "Acti")]
	Acti,
	[EnumValueDescription("Deco", "Deco")]
	Deco,
	[EnumValueDescription("TypeTitreMvtId", "TypeTitreMvtId")]
	TypeTitreMvtId,
	[EnumValueDescription("MvtComptaMatDetailId", "MvtComptaMatDetailId")]
	MvtComptaMatDetailId,
	[EnumValueDescription("MvtComptaMatDetailDestId", "MvtComptaMatDetailDestId")]
	MvtComptaMatDetailDestId,
	[EnumValueDescription("EmplacementOrigineId", "EmplacementOrigineId")]
	EmplacementOrigineId,
	[EnumValueDescription("EmplacementDestinationId", "EmplacementDestinationId")]
	EmplacementDestinationId,
	[EnumValueDescription("EtatFiscalLogeId", "EtatFiscalLogeId")]
	EtatFiscalLogeId,
	[EnumValueDescription("DetentionDroitId", "DetentionDroitId")]
	DetentionDroitId,
	[EnumValueDescription("DocDetailId", "DocDetailId")]
	DocDetailId,
	[EnumValueDescription("GratuiteId", "GratuiteId")]
	GratuiteId,
	[EnumValueDescription("ZlListe1", "ZlListe1")]
	ZlListe1,
	[EnumValueDescription("ZlListe2", "ZlListe2")]
	ZlListe2,
	[EnumValueDescription("TvaAutoLiquidation", "TvaAutoLiquidation")]
	TvaAutoLiquidation,
	[EnumValueDescription("ListeContenantCode", "ListeContenantCode")]
	ListeContenantCode,
	[EnumValueDescription("Eq75", "Eq75")]
	Eq75,
	[EnumValueDescription("Eq75Loge", "Eq75Loge")]
	Eq75Loge
}
[EnumDescription("GestionCom.Divers.ContenuArchive.DetailTaxeDoc")]
[GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
internal enum DetailTaxeDocColonneEnum
{
	[EnumValueDescription("Docen", "Docen")]
	Docen,
	[EnumValueDescription("TypDoc", "TypDoc")]
	TypDoc,
	[EnumValueDescription("Socie", "Socie")]
	Socie,
	[EnumValueDescription("NrLigne", "NrLigne")]
	NrLigne,
	[EnumValueDescription("Taxe", "Taxe")]
	Taxe,
	[EnumValueDescription("Tva", "Tva")]
	Tva,
	[EnumValueDescription("MtBase", "MtBase")]
	MtBase,
	[EnumValueDescription("Mt", "Mt")]
	Mt,
	[EnumValueDescription("CoeffEu", "CoeffEu")]
	CoeffEu,
	[EnumValueDescription("CoeffMn", "CoeffMn")]
	CoeffMn
}
[EnumDescription("GestionCom.Divers.ContenuArchive.Entreprise")]
[GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteColonneEnum.tt", "1.0.0.0")]
internal enum EntrepriseColonneEnum
{
	[EnumValueDescription("Code", "Code")]
	Code,
	[EnumValueDescription("Lib", "Lib")]
	Lib,
	[EnumValueDescription("Adr", "Adr")]
	Adr,
	[EnumValueDescription("CP", "CP")]
	CP,
	[EnumValueDescription("Ville", "Ville")]
	Ville,
	[EnumValueDescription("Pays", "Pays")]
	Pays,
	[EnumValueDescription("NrTva", "NrTva")]
	NrTva,
	[EnumValueDescription("NrSiret", "NrSiret")]
	NrSiret,
	[EnumValueDescription("CreationDate", "CreationDate")]
	CreationDate,
	[EnumValueDescription("CessationDate", "CessationDate")]
	CessationDate
}
