namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	/// <summary>
	/// Each member pairs a display key (the first attribute argument) with an optional order value
	/// (the second). Members declare no explicit integer, so each underlying value comes from its
	/// position in this list. Inconnu is 0, Douanes_AchatsDroitsAcquittes is 1, and so on.
	/// Inserting, removing or reordering a member shifts the underlying value of every member after
	/// it. New members belong at the end of the enum unless every stored or transmitted value is
	/// known to use the key or the name rather than the integer.
	/// </summary>
	[global::Lanlavik.Data.EnumDescription("ReferenceResources.GCComptaMat.DRMDematBalise")]
	public enum CodeBaliseEnum
	{
		/// <summary>
		/// Inconnu comes first, so it takes underlying value 0. That is also the value
		/// default(CodeBaliseEnum) and any uninitialised field of this type produce. It carries no
		/// order value, unlike the movement codes.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("INCONNU")]
		Inconnu,
		/// <summary>
		/// Each block of codes shares a key prefix and an order range of its own: DO uses 1 to 23,
		/// BX uses 101 and up, BO 201 and up, LO 301 and up, and so on in hundreds and then
		/// thousands. A new code in a block takes the next free number in that block's range, so it
		/// does not collide with the next block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-ACHAT", 1)]
		Douanes_AchatsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-AUTRESENTREES", 2)]
		Douanes_AutresEntreesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-VENTES", 3)]
		Douanes_VentesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-REPLACEMENT", 4)]
		Douanes_ReplacementSuspensionDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-AUTRESSORTIES", 5)]
		Douanes_AutresSortiesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-VOLUME", 6)]
		Douanes_VolumeProduitDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-ENTREESDS", 7)]
		Douanes_EntreesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-TRAVAILFACONE", 8)]
		Douanes_TravailAFaconDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-TRAVAILFACONS", 9)]
		Douanes_TravailAFaconSortieDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-REPLACEMENT", 10)]
		Douanes_ReplacementSuspensionDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-AUTRESENTREES", 11)]
		Douanes_AutresEntreesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-SORTIESTAX", 12)]
		Douanes_SortiesAvecPaiementDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-SORTIESDEF", 13)]
		Douanes_SortiesDefinitivesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-FABRICATION", 14)]
		Douanes_FabricationAutreProduitDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-LIES", 15)]
		Douanes_LiesVinsDistillesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-AUTRESSORTIES", 16)]
		Douanes_AutresSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-SORTIESEX", 17)]
		Douanes_SortiesExonerationDroitsDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSACHATS", 18)]
		Douanes_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSRETOURS", 19)]
		Douanes_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSEXCEDENTS", 20)]
		Douanes_ExcedentsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSUTI", 21)]
		Douanes_UtilisationsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSDEST", 22)]
		Douanes_DestructionsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSMANQUANTS", 23)]
		Douanes_ManquantsCapsules,
		/// <summary>
		/// The three stock balances of each block carry only a key and no order value. This holds
		/// for every block, so code reading the order value must allow for its absence on these
		/// members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-STOCK")]
		Douanes_StockDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-STOCK")]
		Douanes_StockDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSSTOCK")]
		Douanes_StockCapsule,
		/// <summary>
		/// The BX block ends its movement codes at 138, before its stock members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-ACHAT", 101)]
		Bordeaux_AchatsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-AUTRESENTREES", 102)]
		Bordeaux_AutresEntreesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-VENTES", 103)]
		Bordeaux_VentesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-REPLACEMENT", 104)]
		Bordeaux_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-AUTRESSORTIES", 105)]
		Bordeaux_AutresSortiesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-VOLPROD", 106)]
		Bordeaux_VolumeProduitDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-ACHATREINT", 107)]
		Bordeaux_AchatsReintegrationDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-REPLAC", 108)]
		Bordeaux_ReplacementDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-AUTENTREES", 109)]
		Bordeaux_AutresEntreesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-EMBOUE", 110)]
		Bordeaux_EmbouteillageEntreesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-RELOGE", 111)]
		Bordeaux_RelogementEntreesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-TRAVFACONE", 112)]
		Bordeaux_TravailAFaconDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-DISTFACONE", 113)]
		Bordeaux_DistillationAFaconDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-E_REPLI", 114)]
		Bordeaux_RepliDeclassementDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-MANIP", 115)]
		Bordeaux_ManipulationsDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-INTEGVCI", 116)]
		Bordeaux_IntegrationVCIDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CRDSUSP", 117)]
		Bordeaux_VenteFranceCRDDroitsSuspendus,
		/// <summary>
		/// The key carries the DS segment while the member name says DroitsAcquittes. The key and
		/// the name are kept as they stand. Anything matching on either must use the exact text.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CRDACQUIT", 118)]
		Bordeaux_VentesFranceCRDDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-SANSPAIEM", 119)]
		Bordeaux_SortiesSansPaiementDesDroits,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-SORTIESDEF", 120)]
		Bordeaux_SortiesDefinitiveDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CONSODEGUS", 121)]
		Bordeaux_ConsoFamilialeDegustationDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-AUTRESSORTIES", 122)]
		Bordeaux_AutresSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-EMBOUS", 123)]
		Bordeaux_EmbouteillageSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-RELOGS", 124)]
		Bordeaux_RelogementSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-TRAVFACONS", 125)]
		Bordeaux_TravailAFaconSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-DISTFACONS", 126)]
		Bordeaux_DistillationAFaconSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-S_REPLI", 127)]
		Bordeaux_ReplisDeclassementSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-FABRIC", 128)]
		Bordeaux_FabricationAutresProduitsDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-REVENVCI", 129)]
		Bordeaux_RevendicationVCIDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-MVTSINT", 130)]
		Bordeaux_AutresMouvementsInternesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSACHATS", 131)]
		Bordeaux_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSRETOURS", 132)]
		Bordeaux_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSEXCEDENTS", 133)]
		Bordeaux_ExcedentsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSUTI", 134)]
		Bordeaux_UtilisationsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSDEST", 135)]
		Bordeaux_DestructionsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSMANQUANTS", 136)]
		Bordeaux_ManquantsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CRDSUSPDET", 137)]
		Bordeaux_VenteFranceCRDDetailDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-SORTIESDEFDET", 138)]
		Bordeaux_SortiesDefinitiveDetailDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-STOCK")]
		Bordeaux_StockDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-STOCK")]
		Bordeaux_StockDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSSTOCK")]
		Bordeaux_StockCapsule,
		/// <summary>
		/// The BO member names drop the underscore used after the prefix in most other blocks.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_RECOLTE", 201)]
		BourgogneRecolte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_VIN_DE_RESERVE", 202)]
		BourgogneEntreeVinReserve,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_REINTEGRATION_VCI", 203)]
		BourgogneReintegrationVCI,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_REMPLACEMENT_VCI", 204)]
		BourgogneRemplacementVCI,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_VCI_NOUVEAU", 205)]
		BourgogneEntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_SUBSTITUTION_VCI", 206)]
		BourgogneSubstitutionVCI,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_EMBOUTEILLAGE_HORS_CHAI", 207)]
		BourgogneEntreeEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_TRAVAIL_A_FACON", 208)]
		BourgogneEntreeVinEffervescentExt,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_TRAVAIL_A_FACON_SANS_SORTIE_CHAI", 209)]
		BourgogneEntreeVinEffervescent,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_RETOUR_PRODUITS_SORTIS_SUSPENSION", 210)]
		BourgogneReintegrationSansCompensation,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_RETOUR_PRODUITS_SORTIS_ACQUITE", 211)]
		BourgogneReintegrationAvecCompensation,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_DISTILLATION_A_FACON", 212)]
		BourgogneEntreeAlcDistillationExt,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI", 213)]
		BourgogneEntreeMvtInterneSansSortieChai,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_RELOGEMENT", 214)]
		BourgogneEntreeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_MANIPULATION", 215)]
		BourgogneEntreeManipulation,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_EXCEDENT_INVENTAIRE", 216)]
		BourgogneExcedentInventaire,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_COUPAGE", 217)]
		BourgogneEntreeCoupage,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_DRA", 218)]
		BourgogneEntreeDRA,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_VENTE", 219)]
		BourgogneVentes,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_VENTE_SOUS_CONTRAT", 220)]
		BourgogneVentesSousContrat,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_REVENDICATION_VCI", 221)]
		BourgogneRevendicationVCI,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_TRAVAIL_A_FACON", 222)]
		BourgogneSortieElabEffervescentExt,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_TRAVAIL_A_FACON_SANS_SORTIE_CHAI", 223)]
		BourgogneSortieElabEffervescent,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_RESERVE", 224)]
		BourgogneVinReserve,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_CONSO_FAMILIALE_DEGUST_SUR_PLACE", 225)]
		BourgogneDegustations,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_EMBOUTEILLAGE_HORS_CHAI", 226)]
		BourgogneSortieEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_PERTES_MANIPULATION_SOUSTIRAGE", 227)]
		BourgognePertes,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_DISTILLATION", 228)]
		BourgogneSortiesDistillationExt,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_DISTILLATION_SANS_SORTIE_CHAI", 229)]
		BourgogneSortiesDistillation,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_FABRICATION_AUTRE_PRODUIT", 230)]
		BourgogneSortiesFabrication,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_LIES_BOURBES", 231)]
		BourgogneSortiesLies,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_ACCIDENT_CAVE", 232)]
		BourgognePertesConstateesDouanes,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_DESTRUCTION_CTRL_DOUANE", 233)]
		BourgogneDestructionDouane,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_RELOGEMENT", 234)]
		BourgogneSortiesRelogement,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_DRA", 235)]
		BourgogneSortiesDRA,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_CADEAU", 236)]
		BourgogneSortiesCadeau,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_COUPAGE", 237)]
		BourgogneSortiesCoupage,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-BI-DECLASSEMENT", 238)]
		BourgogneBinaireDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-BI-REPLI", 239)]
		BourgogneBinaireRepli,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-BI-PERTELIE", 240)]
		BourgogneBinairePerteLies,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-BI-TRANSFERT", 241)]
		BourgogneBinaireTransfert,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-CAPSACHATS", 242)]
		BourgogneCapsuleAchat,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-CAPSRETOURS", 243)]
		BourgogneCapsuleRetour,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-CAPSEXCEDENTS", 244)]
		BourgogneCapsuleExcedent,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-CAPSDEST", 245)]
		BourgogneCapsuleDestruction,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-CAPSUTI", 246)]
		BourgogneCapsuleUtilisation,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-CAPSMANQUANTS", 247)]
		BourgogneCapsuleManquant,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_FABRICATION_AUTRE_PRODUIT", 248)]
		BourgogneEntreesFabrication,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_CONTRE_ECRITURE", 249)]
		BourgogneEntreesContreEcriture,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_CONTRE_ECRITURE", 250)]
		BourgogneSortiesContreEcriture,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_LIES_BOURBES_RECOLTE", 251)]
		BourgogneEntreesLiesBourbesRecolte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-E_ACQ_TRAVAIL_A_FACON", 252)]
		BourgogneRetourTravailAFaconAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-E_ACQ_RETOUR_PRODUIT", 253)]
		BourgogneRetourProduitAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-E_ACQ_RELOGEMENT", 254)]
		BourgogneEntreeRelogementAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-E_ACQ_EXCEDENT_INVENTAIRE", 255)]
		BourgogneExcedentInventaireAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-S_ACQ_VENTE", 256)]
		BourgogneVenteAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-S_ACQ_VENTE_SOUS_CONTRAT", 257)]
		BourgogneVenteSousContratAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-S_ACQ_CADEAU", 258)]
		BourgogneCadeauAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-S_ACQ_CONSO_FAMILIALE_DEGUST_SUR_PLACE", 259)]
		BourgogneDegustationAcquitte,
		/// <summary>
		/// The order values jump from 260 to 262 here. No member in the block has 261.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-S_ACQ_ACCIDENT_CAVE", 260)]
		BourgogneAccidentCaveAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-S_ACQ_RELOGEMENT", 262)]
		BourgogneSortieRelogementAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-E_ACQ_CONTRE_ECRITURE", 263)]
		BourgogneEntreeContreEcritureAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-S_ACQ_CONTRE_ECRITURE", 264)]
		BourgogneSortieContreEcritureAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_BAILLEUR", 265)]
		BourgogneSortieBailleur,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_AUTRES_ENTREES", 266)]
		BourgogneAutresEntrees,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-BI-RENONCEMENT", 267)]
		BourgogneBinaireRenoncement,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI", 268)]
		BourgogneSortiesMvtInterneSansSortieChai,
		/// <summary>
		/// This member name begins with Bourgognes, with a trailing s, unlike the other BO members.
		/// References must use the name exactly as written.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_AUTRES_SORTIES", 269)]
		BourgognesAutresSorties,
		/// <summary>
		/// The BO block lists its suspended stock before the capsule stock and then the acquitted
		/// stock. Other blocks list acquitted, then suspended, then capsule. The position decides
		/// the underlying value, so this order must stay as is.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-STOCK")]
		BourgogneStockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-CAPSSTOCK")]
		BourgogneCapsuleStock,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-STOCK")]
		BourgogneStockAcquitte,
		/// <summary>
		/// The LO member names start with InterLoire_ up to the acquitted-duty group, then switch
		/// to Interloire_ with a lower-case l. Both spellings must be kept as written.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_ACHATCRD", 301)]
		InterLoire_AchatCRD,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_VCI", 302)]
		InterLoire_EntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_MANIPULATION", 303)]
		InterLoire_EntreeManipulation,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_EXCEDENTS", 304)]
		InterLoire_ExcedentsInventaire,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_TRANSFERTS", 305)]
		InterLoire_EntreeTransfert,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_DECLASSEMENT", 306)]
		InterLoire_EntreeDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REPLI", 307)]
		InterLoire_EntreeRepli,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REINTEGRATION", 308)]
		InterLoire_Reintegration,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REPLACEMENT", 309)]
		InterLoire_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REPLACEMENT_ACQUITTE", 310)]
		InterLoire_ReplacementAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_TRAVFACON", 311)]
		InterLoire_EntreeTravailFacon,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REVENDIQUE", 312)]
		InterLoire_Revendique,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_VRAC_SANS_CONTRAT", 313)]
		InterLoire_VracSansContrat,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_VENTE_FRANCE_BTCRD", 314)]
		InterLoire_VenteFranceBouteillesCRD,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_VENTE_FRANCE_BIBCRD", 315)]
		InterLoire_VenteFranceBibCRD,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_VENTE_FRANCE_BTCRD_ACQUITTE", 316)]
		InterLoire_VenteFranceBouteillesCRDAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_VENTE_FRANCE_BIBCRD_ACQUITTE", 317)]
		InterLoire_VenteFranceBibCRDAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_VENTE_VRAC", 318)]
		InterLoire_VenteVrac,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_VENTE_CONTRAT_HORSINTERPRO", 319)]
		InterLoire_VenteContratHorsInterpro,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_DEGUSTATION", 320)]
		InterLoire_Degustation,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_REPLI", 321)]
		InterLoire_Repli,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_UI", 322)]
		InterLoire_UsageIndustriel,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_DISTILLATION", 323)]
		InterLoire_Distillation,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_DECLASSEMENT", 324)]
		InterLoire_Declassement,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_TRANSFERTS_INTERNES", 325)]
		InterLoire_TransfertsInternes,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_VCI", 326)]
		InterLoire_SortieVCI,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_TRAVFACON", 327)]
		InterLoire_SortieTravailFacon,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_PERTES", 328)]
		InterLoire_Pertes,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_MANQUANTS", 329)]
		InterLoire_Manquants,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_ACHATS", 330)]
		InterLoire_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_UTILISATION", 331)]
		InterLoire_UtilisationCapsules,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_DESTRUCTION", 332)]
		InterLoire_DestructionCapsules,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_EXPORT", 333)]
		InterLoire_Export,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_RETOURS", 334)]
		InterLoire_RetoursCapsules,
		/// <summary>
		/// The acquitted-duty LO codes, 335 to 339, come after the capsule codes in the order
		/// sequence. They are not grouped with the other entries.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DA-E_ACHAT", 335)]
		Interloire_AchatsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("LO-DA-E_AUTRE", 336)]
		Interloire_EntreeAutresDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("LO-DA-S_VENTE", 337)]
		Interloire_VentesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("LO-DA-S_REPLACEMENT", 338)]
		Interloire_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("LO-DA-S_AUTRE", 339)]
		Interloire_SortieAutresDroitsAcquittes,
		/// <summary>
		/// These two LO codes, 340 and 341, follow the acquitted group in both position and order
		/// value, even though they are suspended-duty movements.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REINTEGRATION_VRAC", 340)]
		InterLoire_Reintegration_Vrac,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_FABRICATION", 341)]
		InterLoire_Fabrication_Autre,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-STOCK")]
		Interloire_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("LO-DA-STOCK")]
		Interloire_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-CAPSSTOCK")]
		Interloire_StockCapsule,
		/// <summary>
		/// The DR block follows the BX block code for code, from 401 to 438, matching 101 to 138.
		/// Keeping the two aligned means a change to one block's numbering usually needs the same
		/// change in the other.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DR-DA-ACHAT", 401)]
		Recoltant_AchatsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DR-DA-AUTRESENTREES", 402)]
		Recoltant_AutresEntreesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DR-DA-VENTES", 403)]
		Recoltant_VentesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DR-DA-REPLACEMENT", 404)]
		Recoltant_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DR-DA-AUTRESSORTIES", 405)]
		Recoltant_AutresSortiesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-VOLPROD", 406)]
		Recoltant_VolumeProduitDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-ACHATREINT", 407)]
		Recoltant_AchatsReintegrationDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-REPLAC", 408)]
		Recoltant_ReplacementDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-AUTENTREES", 409)]
		Recoltant_AutresEntreesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-EMBOUE", 410)]
		Recoltant_EmbouteillageEntreesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-RELOGE", 411)]
		Recoltant_RelogementEntreesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-TRAVFACONE", 412)]
		Recoltant_TravailAFaconDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-DISTFACONE", 413)]
		Recoltant_DistillationAFaconDroitsSuspendus,
		/// <summary>
		/// The key here is DR-DS-REPLIE, while the matching BX key is BX-DS-E_REPLI. The keys are
		/// not simply the other block's keys with a new prefix.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-REPLIE", 414)]
		Recoltant_RepliDeclassementDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-MANIP", 415)]
		Recoltant_ManipulationsDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-INTEGVCI", 416)]
		Recoltant_IntegrationVCIDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CRDSUSP", 417)]
		Recoltant_VenteFranceCRDDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CRDACQUIT", 418)]
		Recoltant_VentesFranceCRDDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-SANSPAIEM", 419)]
		Recoltant_SortiesSansPaiementDesDroits,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-SORTIESDEF", 420)]
		Recoltant_SortiesDefinitiveDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CONSODEGUS", 421)]
		Recoltant_ConsoFamilialeDegustationDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-AUTRESSORTIES", 422)]
		Recoltant_AutresSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-EMBOUS", 423)]
		Recoltant_EmbouteillageSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-RELOGS", 424)]
		Recoltant_RelogementSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-TRAVFACONS", 425)]
		Recoltant_TravailAFaconSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-DISTFACONS", 426)]
		Recoltant_DistillationAFaconSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-REPLIS", 427)]
		Recoltant_ReplisDeclassementSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-FABRIC", 428)]
		Recoltant_FabricationAutresProduitsDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-REVENVCI", 429)]
		Recoltant_RevendicationVCIDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-MVTSINT", 430)]
		Recoltant_AutresMouvementsInternesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CAPSACHATS", 431)]
		Recoltant_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CAPSRETOURS", 432)]
		Recoltant_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CAPSEXCEDENTS", 433)]
		Recoltant_ExcedentsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CAPSUTI", 434)]
		Recoltant_UtilisationsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CAPSDEST", 435)]
		Recoltant_DestructionsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CAPSMANQUANTS", 436)]
		Recoltant_ManquantsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CRDSUSPDET", 437)]
		Recoltant_VenteFranceCRDDetailDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-SORTIESDEFDET", 438)]
		Recoltant_SortiesDefinitiveDetailDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DA-STOCK")]
		Recoltant_StockDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-STOCK")]
		Recoltant_StockDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CAPSSTOCK")]
		Recoltant_StockCapsule,
		/// <summary>
		/// The RP block and the IS block use the same key suffixes in the same order for their
		/// first thirty codes: 501 to 530 and 701 to 730.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_ACHATS", 501)]
		RhoneProvence_Achats,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_RECOLTE", 502)]
		RhoneProvence_Recolte,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_REPLI", 503)]
		RhoneProvence_EntreeRepli,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_DECLASSEMENT", 504)]
		RhoneProvence_EntreeDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_MANIPULATION", 505)]
		RhoneProvence_Manipulation,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_VCI", 506)]
		RhoneProvence_EntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_RELOGEMENT", 507)]
		RhoneProvence_EntreeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_EMBOUTEILLAGE", 508)]
		RhoneProvence_EntreeEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_DISTILLATION", 509)]
		RhoneProvence_EntreeDistillation,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_TRAVAIL_FACON", 510)]
		RhoneProvence_EntreeTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_REPLACEMENT", 511)]
		RhoneProvence_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_EXCEDENTS", 512)]
		RhoneProvence_Excedents,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_VRAC", 513)]
		RhoneProvence_Vrac,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_VENTE_EXPORT", 514)]
		RhoneProvence_VenteExport,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_VENTE_FACTURES", 515)]
		RhoneProvence_VenteFacture,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_VENTE_FRANCE_CRD", 516)]
		RhoneProvence_VenteFranceCRD,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_VENTE_FRANCE_CRD_ACQUITTES", 517)]
		RhoneProvence_VenteFranceCRDAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_DEGUSTATION", 518)]
		RhoneProvence_Degustation,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_PERTES", 519)]
		RhoneProvence_Pertes,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_DECLASSEMENT", 520)]
		RhoneProvence_SortieDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_REPLI", 521)]
		RhoneProvence_SortieRepli,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_MUTAGE", 522)]
		RhoneProvence_Mutage,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_VCI", 523)]
		RhoneProvence_SortieVCI,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_AUTRES", 524)]
		RhoneProvence_Autres,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_RELOGEMENT", 525)]
		RhoneProvence_SortieRelogement,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_DISTILLATION", 526)]
		RhoneProvence_SortieDistillation,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_EMBOUTEILLAGE", 527)]
		RhoneProvence_SortieEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_TRAVAIL_FACON", 528)]
		RhoneProvence_SortieTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_DESTRUCTION", 529)]
		RhoneProvence_Destruction,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_LIES", 530)]
		RhoneProvence_Lies,
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-E_ACHATS", 531)]
		RhoneProvence_AchatsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-E_AUTRES", 532)]
		RhoneProvence_EntreeAutresDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-S_CRD", 533)]
		RhoneProvence_CRD,
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-S_REPLACEMENT", 534)]
		RhoneProvence_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-S_AUTRES", 535)]
		RhoneProvence_SortieAutresDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_RETOURS", 536)]
		RhoneProvence_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_UTILISATION", 537)]
		RhoneProvence_UtilisationCapsules,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_MANQUANTS", 538)]
		RhoneProvence_ManquantsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_VRAC_EXPORT", 539)]
		RhoneProvence_VracExport,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-STOCK")]
		RhoneProvence_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-STOCK")]
		RhoneProvence_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-CAPSSTOCK")]
		RhoneProvence_StockCapsule,
		/// <summary>
		/// The AL capsule codes, 632 to 636, reuse suffixes such as E_ACHATS and S_DESTRUCTION. In
		/// other blocks those same suffixes name wine movements.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_RECOLTE", 601)]
		Alsace_Recolte,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_ACHATNONCRD", 602)]
		Alsace_AchatNonCrd,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_REPLACEMENT", 603)]
		Alsace_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_REINTEGRATION", 604)]
		Alsace_Reintegration,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_EXCEDENTS", 605)]
		Alsace_Excedent,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_REPLI", 606)]
		Alsace_Repli,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_EMBOUTEILLAGE", 607)]
		Alsace_RetourEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_RELOGEMENT", 608)]
		Alsace_RetourRelogement,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_TRAVAFACON", 609)]
		Alsace_RetourTravAFacon,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_MANIPULATIONS", 610)]
		Alsace_RetourManipulation,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_VCI", 611)]
		Alsace_EntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_VENTE_FRANCE_CRD", 612)]
		Alsace_VenteFrCrd,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_VENTE_EXPORT_TAXE", 613)]
		Alsace_VenteExportTaxe,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_VENTE_EXPORT", 614)]
		Alsace_VenteExport,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_VRAC", 615)]
		Alsace_Vrac,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_VENTE_EXO", 616)]
		Alsace_VenteExo,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_DEGUSTATION", 617)]
		Alsace_Degustation,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_REPLI", 618)]
		Alsace_RepliSortie,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_LIES", 619)]
		Alsace_Lies,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_PERTES", 620)]
		Alsace_Pertes,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_EMBOUTEILLAGE", 621)]
		Alsace_Embouteillage,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_RELOGEMENT", 622)]
		Alsace_Relogement,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_TRAVAFACON", 623)]
		Alsace_TravailFacon,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_MANIPULATIONS", 624)]
		Alsace_Manipulation,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_VCI", 625)]
		Alsace_SortieVCI,
		[global::Lanlavik.Data.EnumValueDescription("AL-DA-E_ACHATS", 626)]
		Alsace_Achat,
		[global::Lanlavik.Data.EnumValueDescription("AL-DA-E_REINTEGRATION", 627)]
		Alsace_ReintegrationAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("AL-DA-S_VENTE_FRANCE_CRD", 628)]
		Alsace_VenteFrCrdAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("AL-DA-S_VENTE_EXPORT", 629)]
		Alsace_VenteExportAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("AL-DA-S_DEGUSTATION", 630)]
		Alsace_DegustationAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("AL-DA-S_PERTES", 631)]
		Alsace_PerteAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_ACHATS", 632)]
		Alsace_AchatCapsules,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_RETOURS", 633)]
		Alsace_RetourCapsules,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_UTILISATION", 634)]
		Alsace_UtilisationCapsules,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_DESTRUCTION", 635)]
		Alsace_Destruction,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_MANQUANTS", 636)]
		Alsace_ManquantsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_REBECHES", 637)]
		Alsace_Rebeches,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_USAGEINDUSTRIEL", 638)]
		Alsace_UsageIndustriel,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_BTNUES", 639)]
		Alsace_BouteilleNue,
		/// <summary>
		/// The AL block adds its general other-entry and other-exit codes last, at 640 and 641,
		/// after the capsule and industrial-use codes.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_AUTRES", 640)]
		Alsace_AutresEntrees,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_AUTRES", 641)]
		Alsace_AutresSorties,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-STOCK")]
		Alsace_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("AL-DA-STOCK")]
		Alsace_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-CAPSSTOCK")]
		Alsace_StockCapsule,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_ACHATS", 701)]
		InterSud_Achats,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_RECOLTE", 702)]
		InterSud_Recolte,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_REPLI", 703)]
		InterSud_EntreeRepli,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_DECLASSEMENT", 704)]
		InterSud_EntreeDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_MANIPULATION", 705)]
		InterSud_Manipulation,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_VCI", 706)]
		InterSud_EntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_RELOGEMENT", 707)]
		InterSud_EntreeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_EMBOUTEILLAGE", 708)]
		InterSud_EntreeEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_DISTILLATION", 709)]
		InterSud_EntreeDistillation,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_TRAVAIL_FACON", 710)]
		InterSud_EntreeTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_REPLACEMENT", 711)]
		InterSud_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_EXCEDENTS", 712)]
		InterSud_Excedents,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_VRAC", 713)]
		InterSud_Vrac,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_VENTE_EXPORT", 714)]
		InterSud_VenteExport,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_VENTE_FACTURES", 715)]
		InterSud_VenteFacture,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_VENTE_FRANCE_CRD", 716)]
		InterSud_VenteFranceCRD,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_CONSO_FAM", 717)]
		InterSud_ConsoFamiliale,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_DEGUSTATION", 718)]
		InterSud_Degustation,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_PERTES", 719)]
		InterSud_Pertes,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_DECLASSEMENT", 720)]
		InterSud_SortieDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_REPLI", 721)]
		InterSud_SortieRepli,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_MUTAGE", 722)]
		InterSud_Mutage,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_VCI", 723)]
		InterSud_SortieVCI,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_AUTRES", 724)]
		InterSud_Autres,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_RELOGEMENT", 725)]
		InterSud_SortieRelogement,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_DISTILLATION", 726)]
		InterSud_SortieDistillation,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_EMBOUTEILLAGE", 727)]
		InterSud_SortieEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_TRAVAIL_FACON", 728)]
		InterSud_SortieTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_DESTRUCTION", 729)]
		InterSud_Destruction,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_LIES", 730)]
		InterSud_Lies,
		[global::Lanlavik.Data.EnumValueDescription("IS-DA-E_ACHATS", 731)]
		InterSud_AchatsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("IS-DA-E_AUTRES", 732)]
		InterSud_EntreeAutresDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("IS-DA-S_CRD", 733)]
		InterSud_CRD,
		[global::Lanlavik.Data.EnumValueDescription("IS-DA-S_REPLACEMENT", 734)]
		InterSud_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("IS-DA-S_AUTRES", 735)]
		InterSud_SortieAutresDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_RETOURS", 736)]
		InterSud_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_UTILISATION", 737)]
		InterSud_UtilisationCapsules,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_MANQUANTS", 738)]
		InterSud_ManquantsCapsules,
		/// <summary>
		/// The IS block appends codes 739 to 743 after its capsule codes. These include reserve
		/// entries and exits that are not in the RP block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_VRAC_PART", 739)]
		InterSud_VracPart,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_VRAC_DCA", 740)]
		InterSud_VracDCA,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_LIQUEURS", 741)]
		InterSud_Liqueurs,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_RESERVE", 742)]
		InterSud_EntreeReserveOC,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_RESERVE", 743)]
		InterSud_SortieReserveOC,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-STOCK")]
		InterSud_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("IS-DA-STOCK")]
		InterSud_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-CAPSSTOCK")]
		InterSud_StockCapsule,
		/// <summary>
		/// The SO member names keep the SudOuestArmagnac_ prefix for every code in the block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_RECOLTE", 801)]
		SudOuestArmagnac_Recolte,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_REVENDICATION", 802)]
		SudOuestArmagnac_Revendication,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_REPLI", 803)]
		SudOuestArmagnac_EntreeRepli,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_DECLASSEMENT", 804)]
		SudOuestArmagnac_EntreeDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_TRANSFERT_RECOLTE", 805)]
		SudOuestArmagnac_EntreeTransfertRecolte,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_EMBOUTEILLAGE", 806)]
		SudOuestArmagnac_RetourEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_RELOGEMENT", 807)]
		SudOuestArmagnac_EntreeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_TRAVAIL_FACON", 808)]
		SudOuestArmagnac_EntreeTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_REINTEGRATION_ACQUITTE", 809)]
		SudOuestArmagnac_ReintegrationAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_REPLACEMENT", 810)]
		SudOuestArmagnac_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_REINTEGRATION", 811)]
		SudOuestArmagnac_Reintegration,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_ACHAT_CRD", 812)]
		SudOuestArmagnac_AchatCRD,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_ACHAT_NONCRD", 813)]
		SudOuestArmagnac_AchatNonCRD,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_EXCEDENTS", 814)]
		SudOuestArmagnac_Excedents,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_VRAC", 815)]
		SudOuestArmagnac_Vrac,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_VRAC_SUSPENDU", 816)]
		SudOuestArmagnac_VracSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_VRAC_ACQUITTE", 817)]
		SudOuestArmagnac_VracAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_VENTE_FRANCE_CRD", 818)]
		SudOuestArmagnac_VenteFranceCRD,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_VENTE_FRANCE_CRD_ACQUITTES", 819)]
		SudOuestArmagnac_VenteFranceCRDAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_VENTE_EXPORT", 820)]
		SudOuestArmagnac_Export,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_DEGUSTATION", 821)]
		SudOuestArmagnac_Degustation,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_DECLASSEMENT", 822)]
		SudOuestArmagnac_Declassement,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_REPLI", 823)]
		SudOuestArmagnac_Repli,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_TRANSFERT_RECOLTE", 824)]
		SudOuestArmagnac_SortieTransfertRecolte,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_EMBOUTEILLAGE", 825)]
		SudOuestArmagnac_SortieEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_TRANSFERT_CESSION", 826)]
		SudOuestArmagnac_TransfertCession,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_TRAVAIL_FACON", 827)]
		SudOuestArmagnac_SortieTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_DISTILLATION", 828)]
		SudOuestArmagnac_Distillation,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_PERTES", 829)]
		SudOuestArmagnac_Pertes,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_MANQUANT", 830)]
		SudOuestArmagnac_Manquant,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_CESSION", 831)]
		SudOuestArmagnac_Cession,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_APPORT", 832)]
		SudOuestArmagnac_Apport,
		[global::Lanlavik.Data.EnumValueDescription("SO-DA-E_ACHAT", 833)]
		SudOuestArmagnac_AchatsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("SO-DA-E_AUTRE", 834)]
		SudOuestArmagnac_EntreeAutresDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("SO-DA-S_VENTE", 835)]
		SudOuestArmagnac_Vente,
		[global::Lanlavik.Data.EnumValueDescription("SO-DA-S_REPLACEMENT", 836)]
		SudOuestArmagnac_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("SO-DA-S_AUTRES", 837)]
		SudOuestArmagnac_SortieAutresDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_ACHATS", 838)]
		SudOuestArmagnac_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_RETOURS", 839)]
		SudOuestArmagnac_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_UTILISATION", 840)]
		SudOuestArmagnac_UtilisationsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_DESTRUCTION", 841)]
		SudOuestArmagnac_DestructionsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_MANQUANTS", 842)]
		SudOuestArmagnac_ManquantsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_VCI", 843)]
		SudOuestArmagnac_IntegrationVCI,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_CRD_OFFERTES_ACQ", 844)]
		SudOuestArmagnac_OffreCRDAcquittees,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_CRD_OFFERTES_SUSP", 845)]
		SudOuestArmagnac_OffreCRDSuspendues,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_MANIPULATIONS", 846)]
		SudOuestArmagnac_ManipulationsSoutirages,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_VCI", 847)]
		SudOuestArmagnac_RevendicationVCI,
		/// <summary>
		/// These two member names spell Changementdenomination with a lower-case d. References must
		/// use them as written.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_CHGT_DENOMINATION", 848)]
		SudOuestArmagnac_EntreeChangementdenomination,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_CHGT_DENOMINATION", 849)]
		SudOuestArmagnac_SortieChangementdenomination,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-STOCK")]
		SudOuestArmagnac_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("SO-DA-STOCK")]
		SudOuestArmagnac_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-CAPSSTOCK")]
		SudOuestArmagnac_StockCapsule,
		/// <summary>
		/// The CE order values start at 901 and go straight to 904. No member in the block has 903.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_RECOLTE", 901)]
		Centre_Recolte,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_DECLASSEMENT", 902)]
		Centre_EntreeDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_RELOGEMENT", 904)]
		Centre_EntreeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_TRAVAIL_FACON", 905)]
		Centre_EntreeTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_REPLACEMENT", 906)]
		Centre_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_REINTEGRATION", 907)]
		Centre_Reintegration,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_ACHAT_CRD", 908)]
		Centre_AchatCRD,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_ACHAT_NONCRD", 909)]
		Centre_AchatNonCRD,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_EXCEDENTS", 910)]
		Centre_Excedents,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_EXPORT", 911)]
		Centre_Export,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_VRACNEGOCE", 912)]
		Centre_VracNegoce,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_BTNEGOCE", 913)]
		Centre_BtNegoce,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_VRACPART", 914)]
		Centre_VracPart,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_CRD", 915)]
		Centre_VenteCRD,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_RELOGEMENT", 916)]
		Centre_SortieRelogement,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_DECLASSEMENT", 917)]
		Centre_SortieDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_TRAVAFACON", 918)]
		Centre_SortieTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_EMBOUTEILLAGE", 919)]
		Centre_SortieEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_DEGUSTATION", 920)]
		Centre_Degustation,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_PERTES", 921)]
		Centre_Pertes,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_MANQUANTS", 922)]
		Centre_Manquants,
		[global::Lanlavik.Data.EnumValueDescription("CE-DA-E_ACHATS", 923)]
		Centre_AchatsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("CE-DA-E_AUTRES", 924)]
		Centre_EntreeAutresDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("CE-DA-S_VENTES", 925)]
		Centre_VentesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("CE-DA-S_REPLACEMENT", 926)]
		Centre_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("CE-DA-S_AUTRES", 927)]
		Centre_SortieAutresDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_ACHATS", 928)]
		Centre_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_RETOURS", 929)]
		Centre_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_UTILISATION", 930)]
		Centre_UtilisationCapsules,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_DESTRUCTION", 931)]
		Centre_DestructionCapsules,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_VCI", 932)]
		Centre_EntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_VCI", 933)]
		Centre_SortieVCI,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_TRANSFERT", 934)]
		Centre_EntreeTransfert,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_TRANSFERT", 935)]
		Centre_SortieTransfert,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-STOCK")]
		Centre_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("CE-DA-STOCK")]
		Centre_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-CAPSSTOCK")]
		Centre_StockCapsule,
		/// <summary>
		/// The BE block is the first to use four-digit order values, starting at 1001. The hundreds
		/// pattern of the earlier blocks becomes thousands-by-hundred from here on.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_RECOLTE", 1001)]
		Bergerac_Recolte,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_REVENDICATION", 1002)]
		Bergerac_Revendication,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_REPLI", 1003)]
		Bergerac_EntreeRepli,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_DECLASSEMENT", 1004)]
		Bergerac_EntreeDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_VCI", 1005)]
		Bergerac_EntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_TRANSFERT", 1006)]
		Bergerac_EntreeTransfert,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_EMBOUTEILLAGE", 1007)]
		Bergerac_EntreeEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_RELOGEMENT", 1008)]
		Bergerac_EntreeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_TRAVAIL_FACON", 1009)]
		Bergerac_EntreeTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_REINTEGRATION_ACQUITTE", 1010)]
		Bergerac_ReintegrationAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_REPLACEMENT", 1011)]
		Bergerac_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_REINTEGRATION", 1012)]
		Bergerac_Reintegration,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_ACHAT_CRD", 1013)]
		Bergerac_AchatCRD,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_ACHAT_NONCRD", 1014)]
		Bergerac_AchatNonCRD,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_EXCEDENTS", 1015)]
		Bergerac_Excedents,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_CONTRAT", 1016)]
		Bergerac_Contrat,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_VRAC_SANS_CONTRAT", 1017)]
		Bergerac_VracSansContrat,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_APPORT", 1018)]
		Bergerac_Apport,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_EXPORT", 1019)]
		Bergerac_Export,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_VRACPART", 1020)]
		Bergerac_VracParticulier,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_CRD", 1021)]
		Bergerac_CRD,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_CRD_ACQUITTE", 1022)]
		Bergerac_CRDAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_REPLI", 1023)]
		Bergerac_SortieRepli,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_DECLASSEMENT", 1024)]
		Bergerac_SortieDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_VCI", 1025)]
		Bergerac_SortieVCI,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_TRANSFERT", 1026)]
		Bergerac_SortieTransfert,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_EMBOUTEILLAGE", 1027)]
		Bergerac_SortieEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_RELOGEMENT", 1028)]
		Bergerac_SortieRelogement,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_TRAVAFACON", 1029)]
		Bergerac_SortieTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_DEGUSTATION", 1030)]
		Bergerac_Degustation,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_DISTILLATION", 1031)]
		Bergerac_Distillation,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_PERTES", 1032)]
		Bergerac_Pertes,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_MANQUANTS", 1033)]
		Bergerac_Manquants,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_CESSION", 1034)]
		Bergerac_Cession,
		[global::Lanlavik.Data.EnumValueDescription("BE-DA-E_ACHATS", 1035)]
		Bergerac_AchatsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BE-DA-E_AUTRES", 1036)]
		Bergerac_EntreeAutresDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BE-DA-S_VENTES", 1037)]
		Bergerac_VentesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BE-DA-S_REPLACEMENT", 1038)]
		Bergerac_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BE-DA-S_AUTRES", 1039)]
		Bergerac_SortieAutresDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_ACHATS", 1040)]
		Bergerac_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_RETOURS", 1041)]
		Bergerac_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_UTILISATION", 1042)]
		Bergerac_UtilisationCapsule,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_DESTRUCTION", 1043)]
		Bergerac_DestructionCapsule,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_PERTES_LIES", 1044)]
		Bergerac_PertesLies,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-STOCK")]
		Bergerac_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BE-DA-STOCK")]
		Bergerac_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-CAPSSTOCK")]
		Bergerac_StockCapsule,
		/// <summary>
		/// The BN block mirrors many BO codes under the BN prefix, but with its own order values
		/// from 1101.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-E_ACQ_ACHAT", 1101)]
		BourgogneNVAchatAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-E_ACQ_TRAVAIL_A_FACON", 1102)]
		BourgogneNVRetourTravailAFaconAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-E_ACQ_RELOGEMENT", 1103)]
		BourgogneNVEntreeRelogementAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-E_ACQ_EXCEDENT_INVENTAIRE", 1104)]
		BourgogneNVExcedentInventaireAcquitte,
		/// <summary>
		/// This binary-transfer code sits among the acquitted-duty entries in position and order
		/// value (1105). The other BN binary codes come later, at 1161 to 1164.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-BI-TRANSFERT", 1105)]
		BourgogneNVBinaireTransfert,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-E_ACQ_RETOUR_PRODUIT", 1106)]
		BourgogneNVRetourProduitAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-E_ACQ_CONTRE_ECRITURE", 1107)]
		BourgogneNVEntreeContreEcritureAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-S_ACQ_VENTE", 1108)]
		BourgogneNVVenteAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-S_ACQ_CONSO_FAMILIALE_DEGUST_SUR_PLACE", 1109)]
		BourgogneNVDegustationAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-S_ACQ_ACCIDENT_CAVE", 1110)]
		BourgogneNVAccidentCaveAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-S_ACQ_RELOGEMENT", 1111)]
		BourgogneNVSortieRelogementAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-S_CADEAU", 1112)]
		BourgogneNVCadeauAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-S_ACQ_CONTRE_ECRITURE", 1113)]
		BourgogneNVSortieContreEcritureAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_VOLUME_PRODUIT", 1114)]
		BourgogneNVVolumeProduit,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_ACQ_ACHAT", 1115)]
		BourgogneNVAchatSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_RESERVE", 1116)]
		BourgogneNVEntreeVinReserve,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_STOCK", 1117)]
		BourgogneNVEntreeStock,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_EMBOUTEILLAGE_HORS_CHAI", 1118)]
		BourgogneNVEntreeEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_TRAVAIL_A_FACON", 1119)]
		BourgogneNVEntreeVinEffervescentExt,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_TRAVAIL_A_FACON_SANS_SORTIE_CHAI", 1120)]
		BourgogneNVEntreeVinEffervescent,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_RETOUR_PRODUITS_SORTIS_SUSPENSION", 1121)]
		BourgogneNVReintegrationSansCompensation,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_RETOUR_PRODUITS_SORTIS_ACQUITE", 1122)]
		BourgogneNVReintegrationAvecCompensation,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_DISTILLATION_A_FACON", 1123)]
		BourgogneNVEntreeAlcDistillationExt,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI", 1124)]
		BourgogneNVEntreeMvtInterneSansSortieChai,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_RELOGEMENT", 1125)]
		BourgogneNVEntreeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_MANIPULATION", 1126)]
		BourgogneNVEntreeManipulation,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_FABRICATION_AUTRE_PRODUIT", 1127)]
		BourgogneNVEntreesFabrication,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_EXCEDENT_INVENTAIRE", 1128)]
		BourgogneNVExcedentInventaire,
		/// <summary>
		/// The BN order values jump from 1128 to 1130 here. No member has 1129.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_COUPAGE", 1130)]
		BourgogneNVEntreeCoupage,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_LIES", 1131)]
		BourgogneNVEntreesLiesBourbes,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_VENTE", 1132)]
		BourgogneNVVentes,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_TRAVAIL_A_FACON", 1133)]
		BourgogneNVSortieElabEffervescentExt,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_TRAVAIL_A_FACON_SANS_SORTIE_CHAI", 1134)]
		BourgogneNVSortieElabEffervescent,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_RETOUR_CRB", 1135)]
		BourgogneNVSortieCRB,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_RESERVE", 1136)]
		BourgogneNVVinReserve,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_LIBVCI", 1137)]
		BourgogneNVLiberationVCI,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_CONSO_FAMILIALE_DEGUST_SUR_PLACE", 1138)]
		BourgogneNVDegustations,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_CADEAU", 1139)]
		BourgogneNVSortiesCadeau,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_EMBOUTEILLAGE_HORS_CHAI", 1140)]
		BourgogneNVSortieEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_PERTES_MANIPULATION_SOUSTIRAGE", 1141)]
		BourgogneNVPertes,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_DISTILLATION", 1142)]
		BourgogneNVSortiesDistillationExt,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI", 1143)]
		BourgogneNVSortiesMvtInterneSansSortieChai,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_FABRICATION_AUTRE_PRODUIT", 1144)]
		BourgogneNVSortiesFabrication,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_ACCIDENT_CAVE", 1145)]
		BourgogneNVPertesConstateesDouanes,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_RELOGEMENT", 1146)]
		BourgogneNVSortiesRelogement,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_LIES_BOURBES", 1147)]
		BourgogneNVSortiesLies,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_DESTRUCTION_CTRL_DOUANE", 1148)]
		BourgogneNVDestructionDouane,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_CONTRE_ECRITURE", 1149)]
		BourgogneNVSortiesContreEcriture,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_COUPAGE", 1150)]
		BourgogneNVSortiesCoupage,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-CAPSACHATS", 1151)]
		BourgogneNVCapsuleAchat,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-CAPSRETOURS", 1152)]
		BourgogneNVCapsuleRetour,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-CAPSEXCEDENTS", 1153)]
		BourgogneNVCapsuleExcedent,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-CAPSUTI", 1154)]
		BourgogneNVCapsuleUtilisation,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-CAPSDEST", 1155)]
		BourgogneNVCapsuleDestruction,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-CAPSMANQUANTS", 1156)]
		BourgogneNVCapsuleManquant,
		/// <summary>
		/// The BN stock members sit in the middle of the block. The codes declared after them
		/// continue at 1158, and no member has 1157. Moving the stock members would change the
		/// underlying values of everything declared after them.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-STOCK")]
		BourgogneNVStockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-CAPSSTOCK")]
		BourgogneNVCapsuleStock,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-STOCK")]
		BourgogneNVStockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_CONTRE_ECRITURE", 1158)]
		BourgogneNVEntreesContreEcriture,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_AUTRES_ENTREES", 1159)]
		BourgogneNVAutresEntrees,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_AUTRES_SORTIES", 1160)]
		BourgogneNVAutresSorties,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-BI-REPLI", 1161)]
		BourgogneNVBinaireRepli,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-BI-DECLASSEMENT", 1162)]
		BourgogneNVBinaireDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-BI-PERTELIE", 1163)]
		BourgogneNVBinairePerteLies,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-BI-RENONCEMENT", 1164)]
		BourgogneNVBinaireRenoncement,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_SUITE_PRESTATION", 1165)]
		BourgogneNVSuitePrestation,
		/// <summary>
		/// The BJ block includes stock declarations as ordinary movement codes with order values:
		/// 1201, 1240 and 1247. These are in addition to the order-less stock members at the end of
		/// the block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_STOCK", 1201)]
		Beaujolais_DeclarationStock,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_RECOLTE", 1202)]
		Beaujolais_DeclarationRecolte,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_LIES", 1203)]
		Beaujolais_EntreeLies,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_DRA", 1204)]
		Beaujolais_EntreeDRA,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_REPLI", 1205)]
		Beaujolais_EntreeRepli,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_DECLASSEMENT", 1206)]
		Beaujolais_EntreeDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_RENONCEMENT", 1207)]
		Beaujolais_EntreeRenoncement,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_CHGT_APPELLATION", 1208)]
		Beaujolais_EntreeChgtAppellation,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_TRANSFERT", 1209)]
		Beaujolais_EntreeTransfert,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_EFFERVESCENT", 1210)]
		Beaujolais_EntreeEffervescent,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_REINTEGRATION", 1211)]
		Beaujolais_Reintegration,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_REPRISE", 1212)]
		Beaujolais_RepriseActivite,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_EXCEDENTS", 1213)]
		Beaujolais_Excedents,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_EMBOUTEILLAGE", 1214)]
		Beaujolais_EntreeEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_RELOGEMENT", 1215)]
		Beaujolais_EntreeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_TRAVAIL_A_FACON", 1216)]
		Beaujolais_EntreeTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_DISTILLATION", 1217)]
		Beaujolais_EntreeDistillation,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_REPLI", 1218)]
		Beaujolais_SortieRepli,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_DECLASSEMENT", 1219)]
		Beaujolais_SortieDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_RENONCEMENT", 1220)]
		Beaujolais_SortieRenoncement,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_CHGT_APPELLATION", 1221)]
		Beaujolais_SortieChgtAppellation,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_TRANSFERT", 1222)]
		Beaujolais_SortieTransfert,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_DRA", 1223)]
		Beaujolais_SortieDRA,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_CESSION", 1224)]
		Beaujolais_CessionActivite,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_DEGUSTATION", 1225)]
		Beaujolais_Degustation,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_EFFERVESCENT", 1226)]
		Beaujolais_SortieEffervescent,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_MANQUANTS", 1227)]
		Beaujolais_Manquants,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_MANQUANTS_TAXABLES", 1228)]
		Beaujolais_ManquantsTaxables,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_CRD", 1229)]
		Beaujolais_CRD,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_DSA_FACTURE", 1230)]
		Beaujolais_DSAFacture,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_DAA_FRANCE", 1231)]
		Beaujolais_DAAFrance,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_EXPORT", 1232)]
		Beaujolais_Export,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_DAA_CRD", 1233)]
		Beaujolais_DAACRD,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_CONTRAT", 1234)]
		Beaujolais_DAAContrat,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_EMBOUTEILLAGE", 1235)]
		Beaujolais_SortieEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_RELOGEMENT", 1236)]
		Beaujolais_SortieRelogement,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_TRAVAIL_FACON", 1237)]
		Beaujolais_SortieTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_DISTILLATION", 1238)]
		Beaujolais_SortieDistillation,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_DSA_EXONERE", 1239)]
		Beaujolais_DSAEx,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-E_STOCK", 1240)]
		Beaujolais_DeclarationStockDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-E_ENTREES", 1241)]
		Beaujolais_EntreeDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-E_EXCEDENTS", 1242)]
		Beaujolais_ExcedentsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-S_CRD", 1243)]
		Beaujolais_CRDDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-S_CONSOMMATION", 1244)]
		Beaujolais_DegustationDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-S_REPLACEMENT", 1245)]
		Beaujolais_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-S_MANQUANTS", 1246)]
		Beaujolais_ManquantsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_CRD_STOCK", 1247)]
		Beaujolais_DeclarationStockCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_CRD_ACHATS", 1248)]
		Beaujolais_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_CRD_INVENTAIRE", 1249)]
		Beaujolais_EntreesInventairesCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_CRD_RETOURS", 1250)]
		Beaujolais_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_CRD_EXCEDENTS", 1251)]
		Beaujolais_ExcedentsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_CRD_SORTIES", 1252)]
		Beaujolais_SortiesCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_CRD_DESTRUCTION", 1253)]
		Beaujolais_DestructionCapsule,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_CRD_INVENTAIRE", 1254)]
		Beaujolais_SortiesInventairesCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_CRD_MANQUANTS", 1255)]
		Beaujolais_ManquantsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_REPLACEMENT", 1256)]
		Beaujolais_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_ACHATS", 1257)]
		Beaujolais_Achats,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-E_ACHATS", 1258)]
		Beaujolais_AchatsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_PERTES_LIES", 1259)]
		Beaujolais_SortiePertesEnLies,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_MANIPULATION", 1260)]
		Beaujolais_EntreeManipulation,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_ENTREE_SV12", 1261)]
		Beaujolais_EntreeSV12,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_MANIPULATION", 1262)]
		Beaujolais_SortieManipulation,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-STOCK")]
		Beaujolais_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-STOCK")]
		Beaujolais_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-CAPSSTOCK")]
		Beaujolais_StockCapsule,
		/// <summary>
		/// The DV member names start with CielViti_, not with a form of the DV prefix.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DV-DA-E_ACHAT", 1301)]
		CielViti_Achat,
		[global::Lanlavik.Data.EnumValueDescription("DV-DA-E_AUTRESENTREES", 1302)]
		CielViti_AutresEntreesAquitte,
		[global::Lanlavik.Data.EnumValueDescription("DV-DA-S_VENTES", 1303)]
		CielViti_Ventes,
		[global::Lanlavik.Data.EnumValueDescription("DV-DA-S_REPLACEMENT", 1304)]
		CielViti_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("DV-DA-S_AUTRESSORTIES", 1305)]
		CielViti_AutresSortiesAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_VOLPROD", 1306)]
		CielViti_VolumeProduit,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_ACHATREINT", 1307)]
		CielViti_AchatReintegration,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_AUTRESENTREES", 1308)]
		CielViti_AutresEntreesSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_REPLI", 1309)]
		CielViti_RepliEntree,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_MANIP", 1310)]
		CielViti_Manipulation,
		/// <summary>
		/// This member name contains the non-ASCII letter é. Referring to it by name needs a source
		/// file encoding that keeps that character.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_INTEGVCI", 1311)]
		CielViti_IntégrationVCI,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_REPLACSUSP", 1312)]
		CielViti_ReplacementSuspension,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_EMBOU", 1313)]
		CielViti_EmbouteillageEntree,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_RELOG", 1314)]
		CielViti_RelogementEntree,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_TRAVFACON", 1315)]
		CielViti_TravailAFaconEntree,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_DISTFACON", 1316)]
		CielViti_DistillationEntree,
		/// <summary>
		/// These two member names read VentreFrance, and the second also has CDR where its key has
		/// CRD. They are kept as written. The keys, not the names, follow the CRDSUSP/CRDACQUIT
		/// pattern.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_CRDSUSP", 1317)]
		CielViti_VentreFranceCRDSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_CRDACQUIT", 1318)]
		CielViti_VentreFranceCDRAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_SORTIESDEF", 1319)]
		CielViti_SortieDefinitive,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_CONSODEGU", 1320)]
		CielViti_ConsoDegustation,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_AUTRESSORTIES", 1321)]
		CielViti_AutresSortiesSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_REPLI", 1322)]
		CielViti_RepliSortie,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_FABRIC", 1323)]
		CielViti_Fabrication,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_REVENVCI", 1324)]
		CielViti_RevendicationVCI,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_MVTSINT", 1325)]
		CielViti_MouvementInterne,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_EMBOU", 1326)]
		CielViti_EmbouteillageSortie,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_RELOG", 1327)]
		CielViti_RelogementSortie,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_TRAVFACON", 1328)]
		CielViti_TravailAFaconSortie,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_DISTFACON", 1329)]
		CielViti_DistillationSortie,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_CAPSACHATS", 1330)]
		CielViti_CapsuleAchat,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_CAPSRETOURS", 1331)]
		CielViti_CapsuleRetour,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_CAPEXCEDENTS", 1332)]
		CielViti_CapsuleExcedent,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_CAPSUTI", 1333)]
		CielViti_CapsuleUtilisation,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_CAPSDEST", 1334)]
		CielViti_CapsuleDestruction,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_CAPMANQUANTS", 1335)]
		CielViti_CapsuleManquant,
		[global::Lanlavik.Data.EnumValueDescription("DV-DA-STOCK")]
		CielViti_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-STOCK")]
		CielViti_StockSuspendu,
		/// <summary>
		/// This key is DV-DS-CAPSTOCK, with one S. Every other block uses CAPSSTOCK. Lookups by key
		/// text must match it exactly.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-CAPSTOCK")]
		CielViti_StockCapsule,
		/// <summary>
		/// This key contains a percent sign. Any code that builds or parses keys with format
		/// strings, LIKE patterns or URL encoding must treat that character literally.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENA5%", 1401)]
		Champagne_EntreeSusAchat5,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_AUVOL", 1402)]
		Champagne_EntreeSusAugmentationVolumeCercleReserve,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_AUTEN", 1403)]
		Champagne_EntreeSusAutresEntrees,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENTRE", 1404)]
		Champagne_EntreeSusEntrees,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENAPR", 1405)]
		Champagne_EntreeSusAssemblageRose,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENTCA", 1406)]
		Champagne_EntreeSusChangementAppelation,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENTDR", 1407)]
		Champagne_EntreeSusDeclarationRecolte,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_EXCEDTIR", 1408)]
		Champagne_EntreeSusExcedentsTirage,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENTMB", 1409)]
		Champagne_EntreeSusMiseBt,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENTPC", 1410)]
		Champagne_EntreeSusPassagePlus15Mois,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENRDO", 1411)]
		Champagne_EntreeSusRetourDoseuse,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_CHGMTLOG", 1412)]
		Champagne_EntreeSusChangementLieuLogement,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENFAB", 1413)]
		Champagne_EntreeSusFabricationLiqueur,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENSDE", 1414)]
		Champagne_EntreeSusDeblocage,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENCAPSULAGE", 1415)]
		Champagne_EntreeSusEncapsulage,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENTIR", 1416)]
		Champagne_EntreeSusTirageDecRevendication,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENTTR", 1417)]
		Champagne_EntreeSusTransvasageSite,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_RECOO", 1418)]
		Champagne_EntreeSusReintegrationCooperative,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_TAF", 1419)]
		Champagne_EntreeSusReintegrationTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_RECAF", 1420)]
		Champagne_EntreeSusReintegrationTravailAFaconChampagne,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_REMCE", 1421)]
		Champagne_EntreeSusRemiseCercle,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_REPLACEMENTS", 1422)]
		Champagne_EntreeSusReplacementSuspension,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_RETMA", 1423)]
		Champagne_EntreeSusRetourMarchandises,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_AUTSO", 1424)]
		Champagne_SortieSusAutresSorties,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_PERTECASSE", 1425)]
		Champagne_SortieSusCassePerte,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_CONFA", 1426)]
		Champagne_SortieSusConsoFamilialeDegustation,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_ENCAP", 1427)]
		Champagne_SortieSusEncapsulage,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_PERTE", 1428)]
		Champagne_SortieSusPerte,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_AUGVO", 1429)]
		Champagne_EntreeSusAugmentationVolumeCercleChampagne,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_REDCA", 1430)]
		Champagne_SortieSusRepliDeclassementChangementAppellation,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SORTI", 1431)]
		Champagne_SortieSusSorties,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SORLO", 1432)]
		Champagne_SortieSusLogement,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SORAT", 1433)]
		Champagne_SortieSusRatafia,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SORRC", 1434)]
		Champagne_SortieSusRemiseCercle,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SORRCSITE", 1435)]
		Champagne_SortieSusRemiseCercleSite,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SOTIR", 1436)]
		Champagne_SortieSusTirage,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SORTR", 1437)]
		Champagne_SortieSusTransvasageSite,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SOASR", 1438)]
		Champagne_SortieSusAssemblageRose,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SCDLL", 1439)]
		Champagne_SortieSusChangementLieuLogement,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_LIESO", 1440)]
		Champagne_SortieSusLiesSoutirage,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SOLIQ", 1441)]
		Champagne_SortieSusLiqueur,
		/// <summary>
		/// This key holds two suffixes joined by a hyphen, so splitting keys on hyphens yields more
		/// parts here than for other CH codes.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SCRDC-SOCRD", 1442)]
		Champagne_SortieSusCRDCollectives,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SCRDP", 1443)]
		Champagne_SortieSusCRDPersonnalisees,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SODAE", 1444)]
		Champagne_SortieSusDAEDAA,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_VEVIC", 1445)]
		Champagne_SortieSusVenteVinsClairsCercleAutresAppellations,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SOTAF", 1446)]
		Champagne_SortieSusTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SOUTI", 1447)]
		Champagne_SortieSusUtilisationLiqueur,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SOVCD", 1448)]
		Champagne_SortieSusCercleDispo,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SDSAN", 1449)]
		Champagne_SortieSusDSAFlaconsNonCRD,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SDSAR", 1450)]
		Champagne_SortieSusDSAFlaconsCRD,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SOP15", 1451)]
		Champagne_SortieSusComptePlus15Mois,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_VENNG", 1452)]
		Champagne_SortieSusVenteNegoce,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_VENVC", 1453)]
		Champagne_SortieSusVenteVinsClairsCercleChampagne,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-E_AUTEN", 1454)]
		Champagne_EntreeAcqAutres,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-E_ENSEN", 1455)]
		Champagne_EntreeAcqEncapsulage,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-E_RETMA", 1456)]
		Champagne_EntreeAcqRetourMarchandises,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-S_AUTSO", 1457)]
		Champagne_SortieAcqAutres,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-S_PERTE", 1458)]
		Champagne_SortieAcqCassePerte,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-S_CONFA", 1459)]
		Champagne_SortieAcqFamilleDegustation,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-S_REPLS", 1460)]
		Champagne_SortieAcqReplacementSuspension,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-S_SORLO", 1461)]
		Champagne_SortieAcqLogement,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-S_SCRDP", 1462)]
		Champagne_SortieAcqCRDPerso,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_CAPSACHATS", 1463)]
		Champagne_EntreeCapsuleAchats,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_EXCEDENTS", 1464)]
		Champagne_EntreeCapsuleExcedents,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_RETOURS", 1465)]
		Champagne_EntreeCapsuleRetours,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_DESTRUCTIONS", 1466)]
		Champagne_SortieCapsuleDestructions,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_MANQUANTS", 1467)]
		Champagne_SortieCapsuleManquants,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_UTILISATIONS", 1468)]
		Champagne_SortieCapsuleUtilisations,
		/// <summary>
		/// The CH order values jump from 1468 to 1470. No member has 1469.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-E_ENLOG", 1470)]
		Champagne_EntreeAcqRelogement,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ECDLL", 1471)]
		Champagne_EntreeSusChangementLieuLogementChampagneReserve,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENLOG", 1472)]
		Champagne_EntreeSusEntreeLogement,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_RETAF", 1473)]
		Champagne_EntreeSusTAFAutreAOP,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_REPSU", 1474)]
		Champagne_EntreeSusEntreeReplacementSuspension,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SDSAP", 1475)]
		Champagne_SortieSusDSAFlaconsCRDPerso,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SSFAC", 1476)]
		Champagne_SortieSusNonCRDSansTitreMvt,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SOLOG", 1477)]
		Champagne_SortieSusLogementCercle,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SLSOU", 1478)]
		Champagne_SortieSusLiesSoutirageCercleReserve,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-STOCK")]
		Champagne_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-STOCK")]
		Champagne_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-CAPSSTOCK")]
		Champagne_StockCapsule,
		/// <summary>
		/// The BNP block prefix has three letters, so splitting keys on the first hyphen gives BNP
		/// rather than a two-letter code.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-E_ACQ_ACHAT", 1501)]
		BourgogneNPAchatAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-E_ACQ_AUTRES_ENTREES", 1502)]
		BourgogneNPAutresEntreesAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-E_ACQ_CONTRE_ECRITURE", 1503)]
		BourgogneNPEntreeContreEcritureAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-E_ACQ_EXCEDENT_INVENTAIRE", 1504)]
		BourgogneNPExcedentInventaireAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-E_ACQ_RETOUR_PRODUITS_SORTIS_ACQUITTE", 1505)]
		BourgogneNPRetourProduitAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_VOLUME_PRODUIT", 1506)]
		BourgogneNPVolumeProduitSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_ACHAT", 1507)]
		BourgogneNPAchatSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_EMBOUTEILLAGE_HORS_CHAI", 1508)]
		BourgogneNPRetourEmbouteillageHorsChaiSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_TRAVAIL_A_FACON", 1509)]
		BourgogneNPRetourTravailAFaconSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_RETOUR_PRODUITS_SORTIS_SUSPENSION", 1510)]
		BourgogneNPReintegrationSansCompensationSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_RETOUR_PRODUITS_SORTIS_ACQUITTE", 1511)]
		BourgogneNPReintegrationAvecCompensationSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_EXCEDENT_INVENTAIRE", 1512)]
		BourgogneNPExcedentSuiteInventaireSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_CONTRE_ECRITURE", 1513)]
		BourgogneNPContreEcritureEntreeSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_COUPAGE", 1514)]
		BourgogneNPCoupageEntreeSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_AUTRES_ENTREES", 1515)]
		BourgogneNPAutresEntreesHorsAchatsSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-S_ACQ_AUTRES_SORTIES", 1516)]
		BourgogneNPAutresSortiesAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-S_CADEAU", 1517)]
		BourgogneNPCadeauAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-S_ACQ_CONTRE_ECRITURE", 1518)]
		BourgogneNPContreEcritureSortieAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-S_ACQ_CONSO_FAMILIALE_DEGUST_SUR_PLACE", 1519)]
		BourgogneNPConsoFamillialeDegustationSurPlaceAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-S_ACQ_REPLACEMENT", 1520)]
		BourgogneNPReplacementAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-S_ACQ_VENTE", 1521)]
		BourgogneNPVentesAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_VENTE", 1522)]
		BourgogneNPVentes,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_TRAVAIL_A_FACON", 1523)]
		BourgogneNPSortieTravailAFaconSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_CONSO_FAMILIALE_DEGUST_SUR_PLACE", 1524)]
		BourgogneNPDegustations,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_CADEAU", 1525)]
		BourgogneNPCadeau,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_EMBOUTEILLAGE_HORS_CHAI", 1526)]
		BourgogneNPSortieEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_PERTES_MANIPULATION_SOUSTIRAGE", 1527)]
		BourgogneNPPertes,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_FABRICATION_AUTRE_PRODUIT", 1528)]
		BourgogneNPSortiesFabrication,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_ACCIDENT_CAVE", 1529)]
		BourgogneNPPertesConstateesDouanes,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_LIES_BOURBES", 1530)]
		BourgogneNPSortiesLies,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_MANQUANTS_TAXABLES", 1531)]
		BourgogneNPManquantsTaxablesSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_CONTRE_ECRITURE", 1532)]
		BourgogneNPSortiesContreEcriture,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_COUPAGE", 1533)]
		BourgogneNPSortiesCoupage,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_AUTRES_SORTIES", 1534)]
		BourgogneNPAutresSorties,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_EXONERATION_DROITS", 1535)]
		BourgogneNPExonerationDroits,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-CAPSACHATS", 1536)]
		BourgogneNPCapsuleAchat,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-CAPSRETOURS", 1537)]
		BourgogneNPCapsuleRetour,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-CAPSEXCEDENTS", 1538)]
		BourgogneNPCapsuleExcedent,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-CAPSUTI", 1539)]
		BourgogneNPCapsuleUtilisation,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-CAPSDEST", 1540)]
		BourgogneNPCapsuleDestruction,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-CAPSMANQUANTS", 1541)]
		BourgogneNPCapsuleManquant,
		/// <summary>
		/// As in the BN block, the BNP stock members come before the binary codes, 1542 to 1546,
		/// that are declared after them. Those later members take their underlying values from this
		/// position.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-STOCK")]
		BourgogneNPStockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-CAPSSTOCK")]
		BourgogneNPCapsuleStock,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-STOCK")]
		BourgogneNPStockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-BI-TRANSFERT", 1542)]
		BourgogneNPBinaireTransfert,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-BI-REPLI", 1543)]
		BourgogneNPBinaireRepli,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-BI-DECLASSEMENT", 1544)]
		BourgogneNPBinaireDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-BI-PERTELIE", 1545)]
		BourgogneNPBinairePerteLies,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-BI-RENONCEMENT", 1546)]
		BourgogneNPBinaireRenoncement,
		/// <summary>
		/// The IL block is a second Loire block, and its member names start with InterLoireBis_.
		/// Its stock members at the end switch to InterloireBis_ with a lower-case l.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_REINTEGRATION", 1601)]
		InterLoireBis_Reintegration,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_ACHATS", 1602)]
		InterLoireBis_Achats,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_PRODUCTION", 1603)]
		InterLoireBis_Production,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_REPLI", 1604)]
		InterLoireBis_EntreeRepli,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_DECLASSEMENT", 1605)]
		InterLoireBis_EntreeDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_TRANSFERT", 1606)]
		InterLoireBis_EntreeTransfert,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_TAF", 1607)]
		InterLoireBis_EntreeTAF,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_VCI", 1608)]
		InterLoireBis_EntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_MANIPULATION", 1609)]
		InterLoireBis_EntreeManipulation,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_EXCEDENTS", 1610)]
		InterLoireBis_Excedents,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_REINTEGRATION_EXPORT", 1611)]
		InterLoireBis_ReintegrationExport,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_REPLACEMENT", 1612)]
		InterLoireBis_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_REINTEGRATION_NEGOCE", 1613)]
		InterLoireBis_ReintegrationNegoce,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_TRAVFACON", 1614)]
		InterLoireBis_SortieTAF,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_DEGUSTATION", 1615)]
		InterLoireBis_Degustation,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_REPLI", 1616)]
		InterLoireBis_SortieRepli,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_DECLASSEMENT", 1617)]
		InterLoireBis_SortieDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_FABRICATION", 1618)]
		InterLoireBis_Fabrication,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_TRANSFERT", 1619)]
		InterLoireBis_SortieTransfert,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_MANIPULATION_PERTES", 1620)]
		InterLoireBis_SortieManipulationPertes,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_VCI", 1621)]
		InterLoireBis_SortieVCI,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_LIES", 1622)]
		InterLoireBis_SortieLies,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_DISTILLATION", 1623)]
		InterLoireBis_Distillation,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_DESTRUCTION", 1624)]
		InterLoireBis_Destruction,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_EXPORT", 1625)]
		InterLoireBis_Export,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_CRD", 1626)]
		InterLoireBis_CRD,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_EA_CRD", 1627)]
		InterLoireBis_CRDEA,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_VRAC_SANS_CONTRAT", 1628)]
		InterLoireBis_VracSansContrat,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_VENTE_HORS_CONTRAT", 1629)]
		InterLoireBis_VracHorsContrat,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_CONTRAT", 1630)]
		InterLoireBis_Contrat,
		[global::Lanlavik.Data.EnumValueDescription("IL-DA-E_ACHATS", 1631)]
		InterLoireBis_AchatsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("IL-DA-E_ENTREES", 1632)]
		InterLoireBis_EntreesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("IL-DA-S_REPLACEMENT", 1633)]
		InterLoireBis_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("IL-DA-S_VENTES", 1634)]
		InterLoireBis_VentesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("IL-DA-S_SORTIES", 1635)]
		InterLoireBis_SortiesDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_CRD_ACHATS", 1636)]
		InterLoireBis_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_CRD_RETOURS", 1637)]
		InterLoireBis_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_CRD_EXCEDENTS", 1638)]
		InterLoireBis_ExcedentsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_CRD_SORTIES", 1639)]
		InterLoireBis_SortiesCapsules,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_CRD_DESTRUCTION", 1640)]
		InterLoireBis_DestructionCapsules,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_CRD_MANQUANTS", 1641)]
		InterLoireBis_ManquantsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-STOCK")]
		InterloireBis_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("IL-DA-STOCK")]
		InterloireBis_StockAcquitte,
		/// <summary>
		/// This is the last member. Appending new members after it leaves the underlying values of
		/// all existing members unchanged.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-CAPSSTOCK")]
		InterloireBis_StockCapsule,
		/// <summary>Stock and total tags that DRMRules.EstBaliseStock names; the files give no other code for them.</summary>
		[global::Lanlavik.Data.EnumValueDescription("STOCBV")]
		STOCBV,
		[global::Lanlavik.Data.EnumValueDescription("STOCAP")]
		STOCAP,
		[global::Lanlavik.Data.EnumValueDescription("TOTSV")]
		TOTSV,
		[global::Lanlavik.Data.EnumValueDescription("TOTAP")]
		TOTAP,
		[global::Lanlavik.Data.EnumValueDescription("STOTBV")]
		STOTBV,
		[global::Lanlavik.Data.EnumValueDescription("STOTAP")]
		STOTAP,
		[global::Lanlavik.Data.EnumValueDescription("STOTSUR")]
		STOTSUR,
		[global::Lanlavik.Data.EnumValueDescription("STOCSUR")]
		STOCSUR,
		// Actualys (p004core): the generic movement tag a line takes before its characterisation.
		[global::Lanlavik.Data.EnumValueDescription("Mouvement")]
		Mouvement
	}
}
