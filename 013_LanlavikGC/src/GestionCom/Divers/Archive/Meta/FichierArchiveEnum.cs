/*
 * Lists the files that make up an archive. Each member's EnumValueDescription repeats its own name
 * in both arguments, and the type's EnumDescription key places the set under
 * GestionCom.Divers.ContenuArchive.
 */
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Divers.Archive.Meta;

[EnumDescription("GestionCom.Divers.ContenuArchive.Fichier")]
public enum FichierArchiveEnum
{
	/// <summary>
	/// The first six members, BordeRg through Entreprise, have the same names as the column enums
	/// whose EnumDescription keys are ContenuArchive plus that name; BordeRgColonneEnum is one
	/// example.
	/// </summary>
	[EnumValueDescription("BordeRg", "BordeRg")]
	BordeRg,
	[EnumValueDescription("Client", "Client")]
	Client,
	[EnumValueDescription("CodeTva", "CodeTva")]
	CodeTva,
	[EnumValueDescription("DetailDoc", "DetailDoc")]
	DetailDoc,
	[EnumValueDescription("DetailTaxeDoc", "DetailTaxeDoc")]
	DetailTaxeDoc,
	[EnumValueDescription("Entreprise", "Entreprise")]
	Entreprise,
	[EnumValueDescription("ModRg", "ModRg")]
	ModRg,
	[EnumValueDescription("Mvtfa", "Mvtfa")]
	Mvtfa,
	[EnumValueDescription("RapportTraitements", "RapportTraitements")]
	RapportTraitements,
	[EnumValueDescription("Reglement", "Reglement")]
	Reglement,
	[EnumValueDescription("Site", "Site")]
	Site,
	[EnumValueDescription("SynthDoc", "SynthDoc")]
	SynthDoc,
	[EnumValueDescription("TaxeDoc", "TaxeDoc")]
	TaxeDoc,
	[EnumValueDescription("TPVClotureMensuelle", "TPVClotureMensuelle")]
	TPVClotureMensuelle,
	[EnumValueDescription("TPVJourneeCaisse", "TPVJourneeCaisse")]
	TPVJourneeCaisse,
	[EnumValueDescription("TPVMvtEspece", "TPVMvtEspece")]
	TPVMvtEspece,
	[EnumValueDescription("TPVRemboursement", "TPVRemboursement")]
	TPVRemboursement,
	[EnumValueDescription("TPVTotalClotureMensuelle", "TPVTotalClotureMensuelle")]
	TPVTotalClotureMensuelle,
	[EnumValueDescription("TvaDoc", "TvaDoc")]
	TvaDoc,
	/// <summary>
	/// The Histo members come in pairs: a document-level file followed by its Detail file.
	/// </summary>
	[EnumValueDescription("HistoEtatDoc", "HistoEtatDoc")]
	HistoEtatDoc,
	[EnumValueDescription("HistoEtatDocDetail", "HistoEtatDocDetail")]
	HistoEtatDocDetail,
	[EnumValueDescription("HistoOpeDoc", "HistoOpeDoc")]
	HistoOpeDoc,
	[EnumValueDescription("HistoOpeDocDetail", "HistoOpeDocDetail")]
	HistoOpeDocDetail,
	[EnumValueDescription("HistoOpeSPDoc", "HistoOpeSPDoc")]
	HistoOpeSPDoc,
	/// <summary>
	/// Values are implicit and follow declaration order, so a member inserted anywhere but the end
	/// renumbers every member after it.
	/// </summary>
	[EnumValueDescription("HistoOpeSPDocDetail", "HistoOpeSPDocDetail")]
	HistoOpeSPDocDetail
}
