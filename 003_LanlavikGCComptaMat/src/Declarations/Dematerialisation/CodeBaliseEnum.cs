/*
 * Declares CodeBaliseEnum, one large enum in which every member carries a code string through
 * EnumValueDescription, and members in the first part also carry a number as a second argument.
 * The first part is a run of seventeen prefixed blocks (DO, BX, BO, LO, DR, RP, AL, IS, SO, CE,
 * BE, BN, BJ, DV, CH, BNP, IL). Their codes read prefix, hyphen, DA or DS, hyphen, then the rest,
 * and each block numbers its members inside its own hundred. After InterloireBis_StockCapsule no
 * member has a number, and the later codes are spelled exactly like their member names. No member
 * sets an explicit value, so each member's integer value is its position counted from 0, and that
 * value has no link to the attribute number.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	/// <summary>
	/// The only attribute on the type itself is this one, holding a dotted string. There is no
	/// [Flags] attribute, so the underlying values are consecutive integers, not bit masks. For
	/// example, OR-ing value 1 with value 2 gives 3, which is just Douanes_VentesDroitsAcquittes
	/// and not a combination of the two.
	/// </summary>
	[global::Lanlavik.Data.EnumDescription("ReferenceResources.GCComptaMat.DRMDematBalise")]
	public enum CodeBaliseEnum
	{
		/// <summary>
		/// Inconnu is declared first and sets no value, so it is 0. That makes it the value held by
		/// default(CodeBaliseEnum), by a new array element of this type, and by an unassigned field
		/// of this type. Its code INCONNU has no region prefix and no number, unlike the blocks
		/// that follow.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("INCONNU")]
		Inconnu,
		/// <summary>
		/// The Douanes block uses the DO- prefix and numbers 1 to 23 with no gap. Because Inconnu
		/// takes value 0, every numbered member here has an integer value equal to its number; for
		/// example Douanes_AchatsDroitsAcquittes is 1 both ways. This match is a result of position
		/// only, and it stops at this block's stock members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-ACHAT", 1)]
		Douanes_AchatsDroitsAcquittes,
		/// <summary>
		/// Codes in this block have exactly three hyphen-separated parts: DO-DA-AUTRESENTREES
		/// splits into DO, DA and AUTRESENTREES. Later blocks have codes with a fourth part, such
		/// as BO-DS-BI-REPLI or CH-DS-S_SCRDC-SOCRD. Splitting on hyphens and expecting three parts
		/// therefore fits only some codes.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-AUTRESENTREES", 2)]
		Douanes_AutresEntreesDroitsAcquittes,
		/// <summary>
		/// DO and BX codes have no E_ or S_ segment after DA or DS, so the code text alone does not
		/// show which way a movement goes. Later blocks such as BO, LO or RP put E_ or S_ right
		/// after the second hyphen.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-VENTES", 3)]
		Douanes_VentesDroitsAcquittes,
		/// <summary>
		/// DO-DA-REPLACEMENT (4) and DO-DS-REPLACEMENT (10) end in the same word. Only the DA or DS
		/// middle segment tells them apart, so a comparison that drops that segment cannot separate
		/// them.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-REPLACEMENT", 4)]
		Douanes_ReplacementSuspensionDroitsAcquittes,
		/// <summary>
		/// Number 5 is the last DA code among the numbered Douanes members. Every numbered code
		/// from 6 to 23 carries DS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-AUTRESSORTIES", 5)]
		Douanes_AutresSortiesDroitsAcquittes,
		/// <summary>
		/// DO-DS-VOLUME starts the DS run with number 6 and integer value 6. The BX block uses a
		/// different final word for the same place (BX-DS-VOLPROD), so words are not shared from
		/// block to block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-VOLUME", 6)]
		Douanes_VolumeProduitDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-ENTREESDS", 7)]
		Douanes_EntreesDroitsSuspendus,
		/// <summary>
		/// DO-DS-TRAVAILFACONE (8) and DO-DS-TRAVAILFACONS (9) differ only in their last letter. A
		/// test of the form StartsWith("DO-DS-TRAVAILFACON") matches both, so exact equality is
		/// needed to pick one.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-TRAVAILFACONE", 8)]
		Douanes_TravailAFaconDroitsSuspendus,
		/// <summary>
		/// Its member name has Sortie in it while its code ends in S, and its partner above ends in
		/// E. The same E/S last-letter pairing shows up later in BX and DR codes such as EMBOUE and
		/// EMBOUS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-TRAVAILFACONS", 9)]
		Douanes_TravailAFaconSortieDroitsSuspendus,
		/// <summary>
		/// DO-DS-REPLACEMENT carries number 10 and value 10. Its DA twin DO-DA-REPLACEMENT (4) has
		/// the same final word, as noted above.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-REPLACEMENT", 10)]
		Douanes_ReplacementSuspensionDroitsSuspendus,
		/// <summary>
		/// DO-DS-AUTRESENTREES (11) ends like DO-DA-AUTRESENTREES (2). The pattern of one ending
		/// under both DA and DS also holds for AUTRESSORTIES at 5 and 16.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-AUTRESENTREES", 11)]
		Douanes_AutresEntreesDroitsSuspendus,
		/// <summary>
		/// DO-DS-SORTIESTAX (12), DO-DS-SORTIESDEF (13) and DO-DS-SORTIESEX (17) all start with
		/// DO-DS-SORTIES. A prefix test on that text returns three members, not one.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-SORTIESTAX", 12)]
		Douanes_SortiesAvecPaiementDroitsSuspendus,
		/// <summary>
		/// DO-DS-SORTIESDEF ends the same way as BX-DS-SORTIESDEF (120) and DR-DS-SORTIESDEF (420).
		/// Those two also have DET-suffixed partners (138 and 438), and this block has none.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-SORTIESDEF", 13)]
		Douanes_SortiesDefinitivesDroitsSuspendus,
		/// <summary>
		/// DO-DS-FABRICATION is number 14. The matching BX and DR codes shorten the word to FABRIC
		/// (128 and 428), so replacing DO with BX in this code does not give a real code.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-FABRICATION", 14)]
		Douanes_FabricationAutreProduitDroitsSuspendus,
		/// <summary>
		/// DO-DS-LIES is number 15. Of the codes built on LIES across the enum, this one has no E_
		/// or S_ segment; the Bourgogne codes, for example, read BO-DS-S_LIES_BOURBES.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-LIES", 15)]
		Douanes_LiesVinsDistillesDroitsSuspendus,
		/// <summary>
		/// DO-DS-AUTRESSORTIES (16) has the same final word as BX-DS-AUTRESSORTIES (122) and
		/// DR-DS-AUTRESSORTIES (422). These are among the few endings that carry over unchanged
		/// between these three blocks.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-AUTRESSORTIES", 16)]
		Douanes_AutresSortiesDroitsSuspendus,
		/// <summary>
		/// The member name is written with Droits twice. Anything that finds this member by name,
		/// such as Enum.Parse or nameof, has to use that spelling exactly.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-SORTIESEX", 17)]
		Douanes_SortiesExonerationDroitsDroitsSuspendus,
		/// <summary>
		/// Numbers 18 to 23 are the capsule codes of this block. Each is DO-DS-CAPS plus a word,
		/// and all of them sit under DS. The same six endings come back in BX (131 to 136) and DR
		/// (431 to 436), so those numbers are this block's number plus 113 and plus 413.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSACHATS", 18)]
		Douanes_AchatsCapsules,
		/// <summary>
		/// DO-DS-CAPSRETOURS is number 19. BO, BN and BNP codes use the same CAPSRETOURS ending,
		/// while LO, RP, SO and other blocks write capsule returns as E_RETOURS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSRETOURS", 19)]
		Douanes_RetoursCapsules,
		/// <summary>
		/// DO-DS-CAPSEXCEDENTS is number 20. The DV block writes this ending with one S
		/// (DV-DS-E_CAPEXCEDENTS), so a search for CAPSEXCEDENTS finds this code but not the DV
		/// one.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSEXCEDENTS", 20)]
		Douanes_ExcedentsCapsules,
		/// <summary>
		/// In this block CAPSUTI (21) comes before CAPSDEST (22). BO reverses those two (CAPSDEST
		/// 245, CAPSUTI 246), so position inside a block is no reliable guide to which ending
		/// follows which.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSUTI", 21)]
		Douanes_UtilisationsCapsules,
		/// <summary>
		/// DO-DS-CAPSDEST is number 22 and value 22. Every number in this block from 1 to 23 is
		/// used exactly once.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSDEST", 22)]
		Douanes_DestructionsCapsules,
		/// <summary>
		/// DO-DS-CAPSMANQUANTS is the last numbered Douanes member, with value 23 and number 23.
		/// The next member, with value 24, has no number.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSMANQUANTS", 23)]
		Douanes_ManquantsCapsules,
		/// <summary>
		/// Three unnumbered stock members close the block with values 24, 25 and 26. Their codes
		/// are the DO prefix, DA or DS, then STOCK or CAPSSTOCK. Each of the seventeen prefixed
		/// blocks has three such members, but they do not always come in the same DA/DS order.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DA-STOCK")]
		Douanes_StockDroitsAcquittes,
		/// <summary>
		/// DO-DS-STOCK has value 25. An EndsWith("STOCK") test would also match numbered codes
		/// elsewhere, such as BN-DS-E_STOCK (1117), BJ-DS-E_STOCK (1201) and BJ-DA-E_STOCK (1240).
		/// A stock test based only on that suffix therefore also picks up those numbered members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-STOCK")]
		Douanes_StockDroitsSuspendus,
		/// <summary>
		/// DO-DS-CAPSSTOCK has value 26. The DV block spells its counterpart DV-DS-CAPSTOCK with
		/// one S, so an EndsWith("CAPSSTOCK") test does not find the DV member.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DO-DS-CAPSSTOCK")]
		Douanes_StockCapsule,
		/// <summary>
		/// The Bordeaux block uses the BX prefix and numbers 101 to 138 with no gap.
		/// Bordeaux_AchatsDroitsAcquittes has integer value 27 but number 101. Likewise
		/// (CodeBaliseEnum)101 is BourgogneSortiesRelogement, whose number is 234. Casting an
		/// attribute number to this enum therefore lands on an unrelated member.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-ACHAT", 101)]
		Bordeaux_AchatsDroitsAcquittes,
		/// <summary>
		/// BX-DA-AUTRESENTREES (102) ends exactly like DO-DA-AUTRESENTREES (2), so for these codes
		/// the region prefix is the only difference. This is not true across the whole block:
		/// BX-DS-AUTENTREES (109) is spelled differently from the DS form used in DO.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-AUTRESENTREES", 102)]
		Bordeaux_AutresEntreesDroitsAcquittes,
		/// <summary>
		/// BX-DA-VENTES is number 103, value 29. The first five BX numbers (101 to 105) carry DA,
		/// like numbers 1 to 5 in the Douanes block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-VENTES", 103)]
		Bordeaux_VentesDroitsAcquittes,
		/// <summary>
		/// This DA code ends in REPLACEMENT, while the DS twin BX-DS-REPLAC (108) ends in REPLAC.
		/// So the DA and DS forms of one word can differ inside a single block, and swapping DA for
		/// DS in this code does not give a real code.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-REPLACEMENT", 104)]
		Bordeaux_ReplacementDroitsAcquittes,
		/// <summary>
		/// BX-DA-AUTRESSORTIES (105) is the last DA code in this block. Numbers 106 to 138 all
		/// carry DS, even where the member name says DroitsAcquittes.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-AUTRESSORTIES", 105)]
		Bordeaux_AutresSortiesDroitsAcquittes,
		/// <summary>
		/// BX-DS-VOLPROD (106) stands where DO has DO-DS-VOLUME (6). The DV block reuses VOLPROD as
		/// DV-DS-E_VOLPROD, with an E_ segment added.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-VOLPROD", 106)]
		Bordeaux_VolumeProduitDroitsSuspendus,
		/// <summary>
		/// BX-DS-ACHATREINT is number 107. The same ending appears in DR (407) and, with E_, in DV
		/// (DV-DS-E_ACHATREINT, 1307).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-ACHATREINT", 107)]
		Bordeaux_AchatsReintegrationDroitsSuspendus,
		/// <summary>
		/// BX-DS-REPLAC is number 108, a shorter form than BX-DA-REPLACEMENT at 104. The DR block
		/// repeats the short form at 408.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-REPLAC", 108)]
		Bordeaux_ReplacementDroitsSuspendus,
		/// <summary>
		/// BX-DS-AUTENTREES (109) is not spelled like DO-DS-AUTRESENTREES (11). A lookup that takes
		/// the DO ending and swaps in the BX prefix misses this member.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-AUTENTREES", 109)]
		Bordeaux_AutresEntreesDroitsSuspendus,
		/// <summary>
		/// BX-DS-EMBOUE (110) and BX-DS-EMBOUS (123) differ only in the last letter, E for the
		/// member named ...EntreesDroitsSuspendus and S for the one named
		/// ...SortiesDroitsSuspendus. The next three pairs follow the same scheme.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-EMBOUE", 110)]
		Bordeaux_EmbouteillageEntreesDroitsSuspendus,
		/// <summary>
		/// BX-DS-RELOGE (111) pairs with BX-DS-RELOGS (124). The gap between the pair's numbers is
		/// 13, the same as for EMBOUE and EMBOUS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-RELOGE", 111)]
		Bordeaux_RelogementEntreesDroitsSuspendus,
		/// <summary>
		/// BX-DS-TRAVFACONE (112) pairs with BX-DS-TRAVFACONS (125). Douanes spells the same pair
		/// TRAVAILFACONE and TRAVAILFACONS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-TRAVFACONE", 112)]
		Bordeaux_TravailAFaconDroitsSuspendus,
		/// <summary>
		/// BX-DS-DISTFACONE (113) pairs with BX-DS-DISTFACONS (126). The DV block uses E_DISTFACON
		/// and S_DISTFACON instead of a closing letter.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-DISTFACONE", 113)]
		Bordeaux_DistillationAFaconDroitsSuspendus,
		/// <summary>
		/// BX-DS-E_REPLI (114) is one of the only two BX codes with an E_ or S_ segment; the other
		/// is BX-DS-S_REPLI (127). DR uses a closing letter for this pair instead (DR-DS-REPLIE and
		/// DR-DS-REPLIS), so the pattern is not carried across when moving from BX to DR.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-E_REPLI", 114)]
		Bordeaux_RepliDeclassementDroitsSuspendus,
		/// <summary>
		/// BX-DS-MANIP is number 115. DR and DV reuse the MANIP ending, with an E_ segment in DV.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-MANIP", 115)]
		Bordeaux_ManipulationsDroitsSuspendus,
		/// <summary>
		/// BX-DS-INTEGVCI (116) and BX-DS-REVENVCI (129) both contain VCI. A Contains("VCI") test
		/// over all codes also matches many BO, LO, RP and other codes, and the bare code VCI
		/// further down.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-INTEGVCI", 116)]
		Bordeaux_IntegrationVCIDroitsSuspendus,
		/// <summary>
		/// BX-DS-CRDSUSP (117) and BX-DS-CRDACQUIT (118) both sit under DS, although the member of
		/// 118 is named ...DroitsAcquittes. In such cases the DA/DS segment of the code and the
		/// member name disagree, and only the code string is what the attribute records.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CRDSUSP", 117)]
		Bordeaux_VenteFranceCRDDroitsSuspendus,
		/// <summary>
		/// BX-DS-CRDACQUIT is number 118 and value 44. Its DET-suffixed relative BX-DS-CRDSUSPDET
		/// is 137, numbered after the capsule group rather than next to it.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CRDACQUIT", 118)]
		Bordeaux_VentesFranceCRDDroitsAcquittes,
		/// <summary>
		/// BX-DS-SANSPAIEM is number 119. DR repeats it as 419, which is also the member at integer
		/// value 201, as a worked example of how far numbers and values drift apart.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-SANSPAIEM", 119)]
		Bordeaux_SortiesSansPaiementDesDroits,
		/// <summary>
		/// BX-DS-SORTIESDEF (120) is a prefix of BX-DS-SORTIESDEFDET (138). A StartsWith test on
		/// the shorter code returns both.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-SORTIESDEF", 120)]
		Bordeaux_SortiesDefinitiveDroitsSuspendus,
		/// <summary>
		/// BX-DS-CONSODEGUS is number 121. DV writes the same idea as DV-DS-S_CONSODEGU, with no
		/// trailing S, so the endings do not match character for character.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CONSODEGUS", 121)]
		Bordeaux_ConsoFamilialeDegustationDroitsSuspendus,
		/// <summary>
		/// BX-DS-AUTRESSORTIES (122) matches the DO and DR endings for the same member name
		/// pattern.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-AUTRESSORTIES", 122)]
		Bordeaux_AutresSortiesDroitsSuspendus,
		/// <summary>
		/// BX-DS-EMBOUS (123) is the S partner of EMBOUE (110).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-EMBOUS", 123)]
		Bordeaux_EmbouteillageSortiesDroitsSuspendus,
		/// <summary>
		/// BX-DS-RELOGS (124) is the S partner of RELOGE (111).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-RELOGS", 124)]
		Bordeaux_RelogementSortiesDroitsSuspendus,
		/// <summary>
		/// BX-DS-TRAVFACONS (125) is the S partner of TRAVFACONE (112).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-TRAVFACONS", 125)]
		Bordeaux_TravailAFaconSortiesDroitsSuspendus,
		/// <summary>
		/// BX-DS-DISTFACONS (126) is the S partner of DISTFACONE (113).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-DISTFACONS", 126)]
		Bordeaux_DistillationAFaconSortiesDroitsSuspendus,
		/// <summary>
		/// BX-DS-S_REPLI (127) is the exit twin of BX-DS-E_REPLI (114). Replacing E_ with S_ maps
		/// one code to the other for this pair only.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-S_REPLI", 127)]
		Bordeaux_ReplisDeclassementSortiesDroitsSuspendus,
		/// <summary>
		/// BX-DS-FABRIC is number 128, the shortened form of the DO ending FABRICATION.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-FABRIC", 128)]
		Bordeaux_FabricationAutresProduitsDroitsSuspendus,
		/// <summary>
		/// BX-DS-REVENVCI is number 129. DV reuses the ending as DV-DS-S_REVENVCI.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-REVENVCI", 129)]
		Bordeaux_RevendicationVCIDroitsSuspendus,
		/// <summary>
		/// BX-DS-MVTSINT is number 130, the last non-capsule code before the capsule group.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-MVTSINT", 130)]
		Bordeaux_AutresMouvementsInternesDroitsSuspendus,
		/// <summary>
		/// Numbers 131 to 136 are BX-DS-CAPS codes with the same six endings, in the same order, as
		/// DO numbers 18 to 23. For example DO-DS-CAPSACHATS is 18 and BX-DS-CAPSACHATS is 131.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSACHATS", 131)]
		Bordeaux_AchatsCapsules,
		/// <summary>
		/// BX-DS-CAPSRETOURS is number 132, value 58.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSRETOURS", 132)]
		Bordeaux_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSEXCEDENTS", 133)]
		Bordeaux_ExcedentsCapsules,
		/// <summary>
		/// BX-DS-CAPSUTI (134) comes before BX-DS-CAPSDEST (135), as in DO and unlike BO.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSUTI", 134)]
		Bordeaux_UtilisationsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSDEST", 135)]
		Bordeaux_DestructionsCapsules,
		/// <summary>
		/// BX-DS-CAPSMANQUANTS is number 136, the end of the capsule group. The numbering then goes
		/// on at 137 for a non-capsule code.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSMANQUANTS", 136)]
		Bordeaux_ManquantsCapsules,
		/// <summary>
		/// BX-DS-CRDSUSPDET (137) extends BX-DS-CRDSUSP (117) with DET. It is placed after the
		/// capsules, so BX numbers follow declaration order, not topic.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CRDSUSPDET", 137)]
		Bordeaux_VenteFranceCRDDetailDroitsSuspendus,
		/// <summary>
		/// BX-DS-SORTIESDEFDET is number 138, the highest BX number, with value 64.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-SORTIESDEFDET", 138)]
		Bordeaux_SortiesDefinitiveDetailDroitsSuspendus,
		/// <summary>
		/// The BX stock members have values 65, 66 and 67 and, like Douanes, come in the order DA,
		/// DS, CAPS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BX-DA-STOCK")]
		Bordeaux_StockDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-STOCK")]
		Bordeaux_StockDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("BX-DS-CAPSSTOCK")]
		Bordeaux_StockCapsule,
		/// <summary>
		/// The Bourgogne block uses the BO prefix. Its numbers run from 201 to 269, except that 261
		/// is not used. BourgogneRecolte has value 68 and number 201, so for numbers 201 to 260 the
		/// value is the number minus 133, for example 234 gives 101.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_RECOLTE", 201)]
		BourgogneRecolte,
		/// <summary>
		/// From here on, codes put E_ or S_ after DS, as in BO-DS-E_VIN_DE_RESERVE. Splitting on
		/// hyphens still gives three parts for these codes, with underscores kept inside the third
		/// part.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_VIN_DE_RESERVE", 202)]
		BourgogneEntreeVinReserve,
		/// <summary>
		/// Numbers 203 to 206 are four entry codes that all contain VCI (REINTEGRATION_VCI,
		/// REMPLACEMENT_VCI, VCI_NOUVEAU, SUBSTITUTION_VCI). The exit BO-DS-S_REVENDICATION_VCI
		/// (221) contains VCI too, so a Contains test does not separate entries from exits.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_REINTEGRATION_VCI", 203)]
		BourgogneReintegrationVCI,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_REMPLACEMENT_VCI", 204)]
		BourgogneRemplacementVCI,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_VCI_NOUVEAU", 205)]
		BourgogneEntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_SUBSTITUTION_VCI", 206)]
		BourgogneSubstitutionVCI,
		/// <summary>
		/// BO-DS-E_EMBOUTEILLAGE_HORS_CHAI (207) and BO-DS-S_EMBOUTEILLAGE_HORS_CHAI (226) differ
		/// only in E_ and S_. Here, swapping that segment maps one code to the other.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_EMBOUTEILLAGE_HORS_CHAI", 207)]
		BourgogneEntreeEmbouteillage,
		/// <summary>
		/// BO-DS-E_TRAVAIL_A_FACON (208) is a prefix of BO-DS-E_TRAVAIL_A_FACON_SANS_SORTIE_CHAI
		/// (209). StartsWith on the shorter code returns both, and the exits 222 and 223 have the
		/// same relationship.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_TRAVAIL_A_FACON", 208)]
		BourgogneEntreeVinEffervescentExt,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_TRAVAIL_A_FACON_SANS_SORTIE_CHAI", 209)]
		BourgogneEntreeVinEffervescent,
		/// <summary>
		/// BO-DS-E_RETOUR_PRODUITS_SORTIS_SUSPENSION (210) and ..._ACQUITE (211) share everything
		/// up to the last word. BNP writes its counterpart with ACQUITTE (two Ts), so the BO text
		/// with the prefix swapped is not a BNP code.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_RETOUR_PRODUITS_SORTIS_SUSPENSION", 210)]
		BourgogneReintegrationSansCompensation,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_RETOUR_PRODUITS_SORTIS_ACQUITE", 211)]
		BourgogneReintegrationAvecCompensation,
		/// <summary>
		/// BO-DS-E_DISTILLATION_A_FACON (212) has no exit with the same wording. The exits are
		/// BO-DS-S_DISTILLATION (228) and BO-DS-S_DISTILLATION_SANS_SORTIE_CHAI (229).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_DISTILLATION_A_FACON", 212)]
		BourgogneEntreeAlcDistillationExt,
		/// <summary>
		/// BO-DS-E_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI (213) pairs with the exit at 268. The two
		/// numbers are far apart because the exit was declared near the end of the block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI", 213)]
		BourgogneEntreeMvtInterneSansSortieChai,
		/// <summary>
		/// The RELOGEMENT ending appears four times in this block: DS entry 214, DS exit 234, DA
		/// entry 254 and DA exit 262. DA/DS and E_/S_ together pick one of the four.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_RELOGEMENT", 214)]
		BourgogneEntreeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_MANIPULATION", 215)]
		BourgogneEntreeManipulation,
		/// <summary>
		/// BO-DS-E_EXCEDENT_INVENTAIRE (216) has a DA twin, BO-DA-E_ACQ_EXCEDENT_INVENTAIRE (255).
		/// The DA form inserts ACQ_, so swapping DS for DA alone does not reach it.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_EXCEDENT_INVENTAIRE", 216)]
		BourgogneExcedentInventaire,
		/// <summary>
		/// BO-DS-E_COUPAGE (217) pairs with BO-DS-S_COUPAGE (237).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_COUPAGE", 217)]
		BourgogneEntreeCoupage,
		/// <summary>
		/// BO-DS-E_DRA (218) pairs with BO-DS-S_DRA (235). Beaujolais has the same pair as
		/// BJ-DS-E_DRA and BJ-DS-S_DRA.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_DRA", 218)]
		BourgogneEntreeDRA,
		/// <summary>
		/// BO-DS-S_VENTE (219) is a prefix of BO-DS-S_VENTE_SOUS_CONTRAT (220). The DA forms at 256
		/// and 257 have the same relationship.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_VENTE", 219)]
		BourgogneVentes,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_VENTE_SOUS_CONTRAT", 220)]
		BourgogneVentesSousContrat,
		/// <summary>
		/// BO-DS-S_REVENDICATION_VCI (221) is the exit counterpart of the VCI entries at 203 to
		/// 206, and it has value 88.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_REVENDICATION_VCI", 221)]
		BourgogneRevendicationVCI,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_TRAVAIL_A_FACON", 222)]
		BourgogneSortieElabEffervescentExt,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_TRAVAIL_A_FACON_SANS_SORTIE_CHAI", 223)]
		BourgogneSortieElabEffervescent,
		/// <summary>
		/// BO-DS-S_RESERVE (224) is worded differently from its entry BO-DS-E_VIN_DE_RESERVE (202),
		/// so an E_/S_ swap does not map between them.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_RESERVE", 224)]
		BourgogneVinReserve,
		/// <summary>
		/// BO-DS-S_CONSO_FAMILIALE_DEGUST_SUR_PLACE (225) has a DA twin at 259 that inserts ACQ_.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_CONSO_FAMILIALE_DEGUST_SUR_PLACE", 225)]
		BourgogneDegustations,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_EMBOUTEILLAGE_HORS_CHAI", 226)]
		BourgogneSortieEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_PERTES_MANIPULATION_SOUSTIRAGE", 227)]
		BourgognePertes,
		/// <summary>
		/// BO-DS-S_DISTILLATION (228) is a prefix of BO-DS-S_DISTILLATION_SANS_SORTIE_CHAI (229).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_DISTILLATION", 228)]
		BourgogneSortiesDistillationExt,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_DISTILLATION_SANS_SORTIE_CHAI", 229)]
		BourgogneSortiesDistillation,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_FABRICATION_AUTRE_PRODUIT", 230)]
		BourgogneSortiesFabrication,
		/// <summary>
		/// BO-DS-S_LIES_BOURBES (231) is a prefix of the entry-side text only after its segment.
		/// The entry BO-DS-E_LIES_BOURBES_RECOLTE (251) adds _RECOLTE, so an E_/S_ swap of either
		/// code does not give the other.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_LIES_BOURBES", 231)]
		BourgogneSortiesLies,
		/// <summary>
		/// BO-DS-S_ACCIDENT_CAVE (232) has a DA twin BO-DA-S_ACQ_ACCIDENT_CAVE (260), the last
		/// number before the skipped 261.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_ACCIDENT_CAVE", 232)]
		BourgognePertesConstateesDouanes,
		/// <summary>
		/// BO-DS-S_DESTRUCTION_CTRL_DOUANE is number 233, value 100.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_DESTRUCTION_CTRL_DOUANE", 233)]
		BourgogneDestructionDouane,
		/// <summary>
		/// BO-DS-S_RELOGEMENT is number 234 and value 101. It is the member you get from
		/// (CodeBaliseEnum)101, not the Bordeaux member numbered 101.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_RELOGEMENT", 234)]
		BourgogneSortiesRelogement,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_DRA", 235)]
		BourgogneSortiesDRA,
		/// <summary>
		/// BO-DS-S_CADEAU (236) has a DA twin BO-DA-S_ACQ_CADEAU (258). BN's DA counterpart is
		/// BN-DA-S_CADEAU, with no ACQ_.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_CADEAU", 236)]
		BourgogneSortiesCadeau,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_COUPAGE", 237)]
		BourgogneSortiesCoupage,
		/// <summary>
		/// Numbers 238 to 241 are BO-DS-BI- codes. They have a fourth hyphen-separated part, so
		/// BO-DS-BI-DECLASSEMENT splits into BO, DS, BI and DECLASSEMENT. A fifth BI code,
		/// BO-DS-BI-RENONCEMENT (267), is declared later.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-BI-DECLASSEMENT", 238)]
		BourgogneBinaireDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-BI-REPLI", 239)]
		BourgogneBinaireRepli,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-BI-PERTELIE", 240)]
		BourgogneBinairePerteLies,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-BI-TRANSFERT", 241)]
		BourgogneBinaireTransfert,
		/// <summary>
		/// Numbers 242 to 247 are capsule codes without an E_ or S_ segment. Here CAPSDEST (245)
		/// comes before CAPSUTI (246), the reverse of the DO, BX, BN and BNP capsule order.
		/// </summary>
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
		/// <summary>
		/// BO-DS-E_FABRICATION_AUTRE_PRODUIT (248) is declared after the capsules. Its exit
		/// BO-DS-S_FABRICATION_AUTRE_PRODUIT is 230.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_FABRICATION_AUTRE_PRODUIT", 248)]
		BourgogneEntreesFabrication,
		/// <summary>
		/// BO-DS-E_CONTRE_ECRITURE (249) and the exit at 250 have DA twins at 263 and 264 that
		/// insert ACQ_.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_CONTRE_ECRITURE", 249)]
		BourgogneEntreesContreEcriture,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_CONTRE_ECRITURE", 250)]
		BourgogneSortiesContreEcriture,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_LIES_BOURBES_RECOLTE", 251)]
		BourgogneEntreesLiesBourbesRecolte,
		/// <summary>
		/// Numbers 252 to 264 switch to BO-DA- and put ACQ_ after E_ or S_, as in
		/// BO-DA-E_ACQ_TRAVAIL_A_FACON. After them the block returns to DS at 265.
		/// </summary>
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
		/// BO-DA-S_ACQ_ACCIDENT_CAVE is number 260 and value 127. The next member is numbered 262
		/// with value 128, so from here to 269 the value is the number minus 134, not minus 133.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-S_ACQ_ACCIDENT_CAVE", 260)]
		BourgogneAccidentCaveAcquitte,
		/// <summary>
		/// BO-DA-S_ACQ_RELOGEMENT is number 262 and value 128, the first member after the skipped
		/// number.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-S_ACQ_RELOGEMENT", 262)]
		BourgogneSortieRelogementAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-E_ACQ_CONTRE_ECRITURE", 263)]
		BourgogneEntreeContreEcritureAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-S_ACQ_CONTRE_ECRITURE", 264)]
		BourgogneSortieContreEcritureAcquitte,
		/// <summary>
		/// BO-DS-S_BAILLEUR (265) brings the block back to DS after the DA run.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_BAILLEUR", 265)]
		BourgogneSortieBailleur,
		/// <summary>
		/// BO-DS-E_AUTRES_ENTREES (266) pairs with BO-DS-S_AUTRES_SORTIES (269). The end words
		/// differ, so they are not an E_/S_ swap of each other.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-E_AUTRES_ENTREES", 266)]
		BourgogneAutresEntrees,
		/// <summary>
		/// BO-DS-BI-RENONCEMENT (267) has the four-part BI form like 238 to 241. BJ writes
		/// renouncement codes with E_ and S_ instead.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-BI-RENONCEMENT", 267)]
		BourgogneBinaireRenoncement,
		/// <summary>
		/// BO-DS-S_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI (268) is the exit of 213.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_MOUVEMENTS_INTERNES_SANS_SORTIE_CHAI", 268)]
		BourgogneSortiesMvtInterneSansSortieChai,
		/// <summary>
		/// BO-DS-S_AUTRES_SORTIES is number 269 and value 135, the last numbered BO member. The
		/// member name is spelled BourgognesAutresSorties, with an s, and any lookup by name must
		/// use that spelling.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-S_AUTRES_SORTIES", 269)]
		BourgognesAutresSorties,
		/// <summary>
		/// The BO stock members come in the order DS, CAPS, DA with values 136, 137 and 138. This
		/// differs from the DA, DS, CAPS order in DO and BX, so stock members cannot be found by
		/// their position relative to the block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-STOCK")]
		BourgogneStockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BO-DS-CAPSSTOCK")]
		BourgogneCapsuleStock,
		[global::Lanlavik.Data.EnumValueDescription("BO-DA-STOCK")]
		BourgogneStockAcquitte,
		/// <summary>
		/// The InterLoire block uses the LO prefix and numbers 301 to 341 with no gap.
		/// InterLoire_AchatCRD has value 139 and number 301, so here the value is the number minus
		/// 162.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_ACHATCRD", 301)]
		InterLoire_AchatCRD,
		/// <summary>
		/// LO-DS-E_VCI (302) pairs with LO-DS-S_VCI (326), a plain E_/S_ swap.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_VCI", 302)]
		InterLoire_EntreeVCI,
		/// <summary>
		/// LO-DS-E_MANIPULATION is number 303. There is no LO exit code with MANIPULATION; the LO
		/// exits are PERTES and MANQUANTS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_MANIPULATION", 303)]
		InterLoire_EntreeManipulation,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_EXCEDENTS", 304)]
		InterLoire_ExcedentsInventaire,
		/// <summary>
		/// LO-DS-E_TRANSFERTS (305) does not match the exit LO-DS-S_TRANSFERTS_INTERNES (325) by
		/// swap, because the exit adds _INTERNES.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_TRANSFERTS", 305)]
		InterLoire_EntreeTransfert,
		/// <summary>
		/// LO-DS-E_DECLASSEMENT (306) pairs with LO-DS-S_DECLASSEMENT (324), and LO-DS-E_REPLI
		/// (307) pairs with LO-DS-S_REPLI (321).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_DECLASSEMENT", 306)]
		InterLoire_EntreeDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REPLI", 307)]
		InterLoire_EntreeRepli,
		/// <summary>
		/// LO-DS-E_REINTEGRATION (308) is a prefix of LO-DS-E_REINTEGRATION_VRAC (340).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REINTEGRATION", 308)]
		InterLoire_Reintegration,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REPLACEMENT", 309)]
		InterLoire_Replacement,
		/// <summary>
		/// LO-DS-E_REPLACEMENT_ACQUITTE (310) is under DS although its text ends in ACQUITTE. It
		/// also starts with LO-DS-E_REPLACEMENT (309), so StartsWith on 309's code returns both.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REPLACEMENT_ACQUITTE", 310)]
		InterLoire_ReplacementAcquitte,
		/// <summary>
		/// LO-DS-E_TRAVFACON (311) and LO-DS-S_TRAVFACON (327) differ only in E_ and S_.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_TRAVFACON", 311)]
		InterLoire_EntreeTravailFacon,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REVENDIQUE", 312)]
		InterLoire_Revendique,
		/// <summary>
		/// LO-DS-S_VRAC_SANS_CONTRAT (313) and LO-DS-S_VENTE_VRAC (318) both contain VRAC but in
		/// different places, so a Contains("VRAC") test returns both and a prefix test on S_VRAC
		/// returns only 313.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_VRAC_SANS_CONTRAT", 313)]
		InterLoire_VracSansContrat,
		/// <summary>
		/// Numbers 314 to 317 form two pairs. LO-DS-S_VENTE_FRANCE_BTCRD (314) is a prefix of
		/// ..._BTCRD_ACQUITTE (316), and BIBCRD (315) is a prefix of BIBCRD_ACQUITTE (317). The
		/// ACQUITTE forms still sit under DS.
		/// </summary>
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
		/// <summary>
		/// LO-DS-S_VENTE_CONTRAT_HORSINTERPRO is number 319, value 157.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_VENTE_CONTRAT_HORSINTERPRO", 319)]
		InterLoire_VenteContratHorsInterpro,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_DEGUSTATION", 320)]
		InterLoire_Degustation,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_REPLI", 321)]
		InterLoire_Repli,
		/// <summary>
		/// LO-DS-S_UI is number 322. The member name spells its ending out in words, while the code
		/// keeps the short form.
		/// </summary>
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
		/// <summary>
		/// LO-DS-E_ACHATS (330) belongs to the member InterLoire_AchatsCapsules, although the code
		/// contains no CAPS. RP-DS-E_ACHATS (501) belongs to RhoneProvence_Achats, so one ending
		/// means different things in different blocks.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_ACHATS", 330)]
		InterLoire_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_UTILISATION", 331)]
		InterLoire_UtilisationCapsules,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_DESTRUCTION", 332)]
		InterLoire_DestructionCapsules,
		/// <summary>
		/// LO-DS-S_EXPORT (333) is declared between capsule codes. Numbers here follow declaration
		/// order, not topic.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_EXPORT", 333)]
		InterLoire_Export,
		/// <summary>
		/// LO-DS-E_RETOURS (334) is the capsule-returns code for this block, with no CAPS in the
		/// text.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_RETOURS", 334)]
		InterLoire_RetoursCapsules,
		/// <summary>
		/// From 335 the member names use the spelling Interloire_ with a lower-case l, while
		/// earlier ones use InterLoire_. Name-based lookups that compare case will treat them as
		/// different prefixes. The codes switch to LO-DA- for 335 to 339.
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
		/// LO-DS-E_REINTEGRATION_VRAC (340) and LO-DS-S_FABRICATION (341) come back to DS after the
		/// DA run and are the last numbered LO members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-E_REINTEGRATION_VRAC", 340)]
		InterLoire_Reintegration_Vrac,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-S_FABRICATION", 341)]
		InterLoire_Fabrication_Autre,
		/// <summary>
		/// The LO stock members come in the order DS, DA, CAPS with values 180, 181 and 182.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-STOCK")]
		Interloire_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("LO-DA-STOCK")]
		Interloire_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("LO-DS-CAPSSTOCK")]
		Interloire_StockCapsule,
		/// <summary>
		/// The Recoltant block uses the DR prefix and numbers 401 to 438 with no gap.
		/// Recoltant_AchatsDroitsAcquittes has value 183. Most DR endings repeat the BX ending 300
		/// numbers lower, for example DR-DA-ACHAT 401 and BX-DA-ACHAT 101.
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
		/// <summary>
		/// DR-DS-VOLPROD (406) repeats BX-DS-VOLPROD (106).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-VOLPROD", 406)]
		Recoltant_VolumeProduitDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-ACHATREINT", 407)]
		Recoltant_AchatsReintegrationDroitsSuspendus,
		/// <summary>
		/// DR-DS-REPLAC (408) keeps the short form, like BX-DS-REPLAC.
		/// </summary>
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
		/// DR-DS-REPLIE (414) is where the BX-to-DR mirror breaks. BX has BX-DS-E_REPLI at 114, so
		/// replacing BX with DR in that code gives text that is not a DR code.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-REPLIE", 414)]
		Recoltant_RepliDeclassementDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-MANIP", 415)]
		Recoltant_ManipulationsDroitsSuspendus,
		/// <summary>
		/// DR-DS-INTEGVCI is number 416 and value 198.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-INTEGVCI", 416)]
		Recoltant_IntegrationVCIDroitsSuspendus,
		/// <summary>
		/// DR-DS-CRDSUSP (417) and DR-DS-CRDACQUIT (418) both sit under DS, like their BX
		/// counterparts.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CRDSUSP", 417)]
		Recoltant_VenteFranceCRDDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CRDACQUIT", 418)]
		Recoltant_VentesFranceCRDDroitsAcquittes,
		/// <summary>
		/// DR-DS-SANSPAIEM is number 419 and value 201, so (CodeBaliseEnum)201 is this member and
		/// not the Bourgogne member numbered 201.
		/// </summary>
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
		/// <summary>
		/// DR-DS-REPLIS (427) is the second point where DR differs from BX, whose code at 127 is
		/// BX-DS-S_REPLI.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-REPLIS", 427)]
		Recoltant_ReplisDeclassementSortiesDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-FABRIC", 428)]
		Recoltant_FabricationAutresProduitsDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-REVENVCI", 429)]
		Recoltant_RevendicationVCIDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-MVTSINT", 430)]
		Recoltant_AutresMouvementsInternesDroitsSuspendus,
		/// <summary>
		/// Numbers 431 to 436 are the capsule codes with the same six endings and order as BX 131
		/// to 136, each 300 higher.
		/// </summary>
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
		/// <summary>
		/// DR-DS-CRDSUSPDET (437) and DR-DS-SORTIESDEFDET (438) mirror BX 137 and 138. A StartsWith
		/// test on DR-DS-SORTIESDEF also returns the DET form.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CRDSUSPDET", 437)]
		Recoltant_VenteFranceCRDDetailDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-SORTIESDEFDET", 438)]
		Recoltant_SortiesDefinitiveDetailDroitsSuspendus,
		/// <summary>
		/// The DR stock members have values 221, 222 and 223, in the order DA, DS, CAPS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DR-DA-STOCK")]
		Recoltant_StockDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-STOCK")]
		Recoltant_StockDroitsSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("DR-DS-CAPSSTOCK")]
		Recoltant_StockCapsule,
		/// <summary>
		/// The RhoneProvence block uses the RP prefix and numbers 501 to 539 with no gap.
		/// RhoneProvence_Achats has value 224, so the value is the number minus 277.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_ACHATS", 501)]
		RhoneProvence_Achats,
		/// <summary>
		/// RP-DS-E_RECOLTE is number 502. The IS, AL, SO, CE, BE and BO blocks have a RECOLTE entry
		/// of their own.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_RECOLTE", 502)]
		RhoneProvence_Recolte,
		/// <summary>
		/// Entries 503 to 512 have exits with the same ending for REPLI (521), DECLASSEMENT (520),
		/// VCI (523), RELOGEMENT (525), DISTILLATION (526), EMBOUTEILLAGE (527) and TRAVAIL_FACON
		/// (528). Those pairs map by an E_/S_ swap.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_REPLI", 503)]
		RhoneProvence_EntreeRepli,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_DECLASSEMENT", 504)]
		RhoneProvence_EntreeDeclassement,
		/// <summary>
		/// RP-DS-E_MANIPULATION (505) has no S_MANIPULATION exit in this block.
		/// </summary>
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
		/// <summary>
		/// RP-DS-E_REPLACEMENT (511) under DS has a DA counterpart RP-DA-S_REPLACEMENT (534) on the
		/// exit side. The two differ in both the DA/DS segment and the E_/S_ segment.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_REPLACEMENT", 511)]
		RhoneProvence_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_EXCEDENTS", 512)]
		RhoneProvence_Excedents,
		/// <summary>
		/// RP-DS-S_VRAC (513) is a prefix of RP-DS-S_VRAC_EXPORT (539).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_VRAC", 513)]
		RhoneProvence_Vrac,
		/// <summary>
		/// RP-DS-S_VENTE_EXPORT (514) and RP-DS-S_VENTE_FACTURES (515) share the prefix
		/// RP-DS-S_VENTE_, which also matches 516 and 517.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_VENTE_EXPORT", 514)]
		RhoneProvence_VenteExport,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_VENTE_FACTURES", 515)]
		RhoneProvence_VenteFacture,
		/// <summary>
		/// RP-DS-S_VENTE_FRANCE_CRD (516) is a prefix of RP-DS-S_VENTE_FRANCE_CRD_ACQUITTES (517),
		/// which stays under DS.
		/// </summary>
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
		/// <summary>
		/// RP-DS-S_MUTAGE is number 522. IS has the same ending at 722, 200 higher.
		/// </summary>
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
		/// <summary>
		/// RP-DS-S_DESTRUCTION (529) has no CAPS in it. Its member name, RhoneProvence_Destruction,
		/// has no capsule word either.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_DESTRUCTION", 529)]
		RhoneProvence_Destruction,
		/// <summary>
		/// RP-DS-S_LIES is number 530 and value 253.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_LIES", 530)]
		RhoneProvence_Lies,
		/// <summary>
		/// Numbers 531 to 535 carry RP-DA-. RP-DA-E_ACHATS (531) differs from RP-DS-E_ACHATS (501)
		/// only in DA and DS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-E_ACHATS", 531)]
		RhoneProvence_AchatsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-E_AUTRES", 532)]
		RhoneProvence_EntreeAutresDroitsAcquittes,
		/// <summary>
		/// RP-DA-S_CRD is number 533. Its member name RhoneProvence_CRD has no DA marker, so only
		/// the code shows it is on the DA side.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-S_CRD", 533)]
		RhoneProvence_CRD,
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-S_REPLACEMENT", 534)]
		RhoneProvence_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-S_AUTRES", 535)]
		RhoneProvence_SortieAutresDroitsAcquittes,
		/// <summary>
		/// RP has three capsule-named members: returns (536), use (537) and missing (538), with
		/// codes E_RETOURS, S_UTILISATION and S_MANQUANTS and no CAPS in the text.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-E_RETOURS", 536)]
		RhoneProvence_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_UTILISATION", 537)]
		RhoneProvence_UtilisationCapsules,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_MANQUANTS", 538)]
		RhoneProvence_ManquantsCapsules,
		/// <summary>
		/// RP-DS-S_VRAC_EXPORT (539) is the last numbered RP member and one of the two RP endings
		/// that IS does not repeat.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-S_VRAC_EXPORT", 539)]
		RhoneProvence_VracExport,
		/// <summary>
		/// The RP stock members come in the order DS, DA, CAPS with values 263, 264 and 265.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-STOCK")]
		RhoneProvence_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("RP-DA-STOCK")]
		RhoneProvence_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("RP-DS-CAPSSTOCK")]
		RhoneProvence_StockCapsule,
		/// <summary>
		/// The Alsace block uses the AL prefix and numbers 601 to 641 with no gap. Alsace_Recolte
		/// has value 266, so the value is the number minus 335.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_RECOLTE", 601)]
		Alsace_Recolte,
		/// <summary>
		/// AL-DS-E_ACHATNONCRD is number 602. SO, CE and BE spell the same ending with an
		/// underscore, as E_ACHAT_NONCRD.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_ACHATNONCRD", 602)]
		Alsace_AchatNonCrd,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_REPLACEMENT", 603)]
		Alsace_Replacement,
		/// <summary>
		/// AL-DS-E_REINTEGRATION (604) has a DA twin AL-DA-E_REINTEGRATION (627) with the same
		/// ending.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_REINTEGRATION", 604)]
		Alsace_Reintegration,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_EXCEDENTS", 605)]
		Alsace_Excedent,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_REPLI", 606)]
		Alsace_Repli,
		/// <summary>
		/// Entries 607 to 610 (EMBOUTEILLAGE, RELOGEMENT, TRAVAFACON, MANIPULATIONS) have exits 621
		/// to 624 with the same endings, so an E_/S_ swap maps each entry to its exit. The member
		/// names differ more, for example Alsace_RetourEmbouteillage and Alsace_Embouteillage.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_EMBOUTEILLAGE", 607)]
		Alsace_RetourEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_RELOGEMENT", 608)]
		Alsace_RetourRelogement,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_TRAVAFACON", 609)]
		Alsace_RetourTravAFacon,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_MANIPULATIONS", 610)]
		Alsace_RetourManipulation,
		/// <summary>
		/// AL-DS-E_VCI (611) pairs with AL-DS-S_VCI (625).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_VCI", 611)]
		Alsace_EntreeVCI,
		/// <summary>
		/// AL-DS-S_VENTE_FRANCE_CRD (612) has a DA twin at 628 with the same ending.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_VENTE_FRANCE_CRD", 612)]
		Alsace_VenteFrCrd,
		/// <summary>
		/// AL-DS-S_VENTE_EXPORT_TAXE (613) starts with AL-DS-S_VENTE_EXPORT (614), which is
		/// declared after it. StartsWith on 614's code returns both.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_VENTE_EXPORT_TAXE", 613)]
		Alsace_VenteExportTaxe,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_VENTE_EXPORT", 614)]
		Alsace_VenteExport,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_VRAC", 615)]
		Alsace_Vrac,
		/// <summary>
		/// AL-DS-S_VENTE_EXO is number 616, value 281.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_VENTE_EXO", 616)]
		Alsace_VenteExo,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_DEGUSTATION", 617)]
		Alsace_Degustation,
		/// <summary>
		/// AL-DS-S_REPLI (618) pairs with AL-DS-E_REPLI (606).
		/// </summary>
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
		/// <summary>
		/// Numbers 626 to 631 carry AL-DA-. AL-DA-E_ACHATS (626) belongs to Alsace_Achat, while
		/// AL-DS-E_ACHATS (632) belongs to Alsace_AchatCapsules, so the DA/DS segment alone
		/// separates a product purchase from a capsule purchase here.
		/// </summary>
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
		/// <summary>
		/// AL-DS-E_ACHATS (632) and AL-DS-E_RETOURS (633) start the capsule codes. No CAPS appears
		/// in their text.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_ACHATS", 632)]
		Alsace_AchatCapsules,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_RETOURS", 633)]
		Alsace_RetourCapsules,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_UTILISATION", 634)]
		Alsace_UtilisationCapsules,
		/// <summary>
		/// AL-DS-S_DESTRUCTION (635) belongs to the member Alsace_Destruction, whose name has no
		/// capsule word even though its neighbours' names do.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_DESTRUCTION", 635)]
		Alsace_Destruction,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_MANQUANTS", 636)]
		Alsace_ManquantsCapsules,
		/// <summary>
		/// AL-DS-S_REBECHES (637), AL-DS-S_USAGEINDUSTRIEL (638) and AL-DS-S_BTNUES (639) are exits
		/// declared after the capsules.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_REBECHES", 637)]
		Alsace_Rebeches,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_USAGEINDUSTRIEL", 638)]
		Alsace_UsageIndustriel,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_BTNUES", 639)]
		Alsace_BouteilleNue,
		/// <summary>
		/// AL-DS-E_AUTRES (640) and AL-DS-S_AUTRES (641) are a plain E_/S_ pair and the last
		/// numbered AL members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-E_AUTRES", 640)]
		Alsace_AutresEntrees,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-S_AUTRES", 641)]
		Alsace_AutresSorties,
		/// <summary>
		/// The AL stock members have values 307, 308 and 309, in the order DS, DA, CAPS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-STOCK")]
		Alsace_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("AL-DA-STOCK")]
		Alsace_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("AL-DS-CAPSSTOCK")]
		Alsace_StockCapsule,
		/// <summary>
		/// The InterSud block uses the IS prefix and numbers 701 to 743 with no gap.
		/// InterSud_Achats has value 310. Apart from 717 and 739, every IS code from 701 to 739 has
		/// the same ending as the RP code 200 lower, for example IS-DS-S_MUTAGE 722 and
		/// RP-DS-S_MUTAGE 522.
		/// </summary>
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
		/// <summary>
		/// IS-DS-S_CONSO_FAM (717) is one of the places where IS departs from the RP mirror;
		/// RP-DS-S_VENTE_FRANCE_CRD_ACQUITTES stands at 517.
		/// </summary>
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
		/// <summary>
		/// IS-DA-S_CRD is number 733, mirroring RP-DA-S_CRD at 533.
		/// </summary>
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
		/// IS-DS-S_VRAC_PART (739) and IS-DS-S_VRAC_DCA (740) both start with IS-DS-S_VRAC, the
		/// code of 713. A StartsWith test on that code returns three members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_VRAC_PART", 739)]
		InterSud_VracPart,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_VRAC_DCA", 740)]
		InterSud_VracDCA,
		/// <summary>
		/// IS-DS-E_LIQUEURS (741) has no exit partner in this block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_LIQUEURS", 741)]
		InterSud_Liqueurs,
		/// <summary>
		/// IS-DS-E_RESERVE (742) pairs with IS-DS-S_RESERVE (743), the last numbered IS member.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-E_RESERVE", 742)]
		InterSud_EntreeReserveOC,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-S_RESERVE", 743)]
		InterSud_SortieReserveOC,
		/// <summary>
		/// The IS stock members have values 353, 354 and 355, in the order DS, DA, CAPS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-STOCK")]
		InterSud_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("IS-DA-STOCK")]
		InterSud_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("IS-DS-CAPSSTOCK")]
		InterSud_StockCapsule,
		/// <summary>
		/// The SudOuestArmagnac block uses the SO prefix and numbers 801 to 849 with no gap.
		/// SudOuestArmagnac_Recolte has value 356, so the value is the number minus 445.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_RECOLTE", 801)]
		SudOuestArmagnac_Recolte,
		/// <summary>
		/// SO-DS-E_REVENDICATION is number 802. BE repeats the ending at 1002, as it does for 801,
		/// 803 and 804.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_REVENDICATION", 802)]
		SudOuestArmagnac_Revendication,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_REPLI", 803)]
		SudOuestArmagnac_EntreeRepli,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_DECLASSEMENT", 804)]
		SudOuestArmagnac_EntreeDeclassement,
		/// <summary>
		/// SO-DS-E_TRANSFERT_RECOLTE (805) pairs with SO-DS-S_TRANSFERT_RECOLTE (824).
		/// SO-DS-S_TRANSFERT_CESSION (826) shares the prefix SO-DS-S_TRANSFERT_ but not the ending.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_TRANSFERT_RECOLTE", 805)]
		SudOuestArmagnac_EntreeTransfertRecolte,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_EMBOUTEILLAGE", 806)]
		SudOuestArmagnac_RetourEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_RELOGEMENT", 807)]
		SudOuestArmagnac_EntreeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_TRAVAIL_FACON", 808)]
		SudOuestArmagnac_EntreeTravailAFacon,
		/// <summary>
		/// SO-DS-E_REINTEGRATION_ACQUITTE (809) is declared before SO-DS-E_REINTEGRATION (811), and
		/// the shorter code is a prefix of the longer one.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_REINTEGRATION_ACQUITTE", 809)]
		SudOuestArmagnac_ReintegrationAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_REPLACEMENT", 810)]
		SudOuestArmagnac_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_REINTEGRATION", 811)]
		SudOuestArmagnac_Reintegration,
		/// <summary>
		/// SO-DS-E_ACHAT_CRD (812) and SO-DS-E_ACHAT_NONCRD (813) share the prefix SO-DS-E_ACHAT_.
		/// SO-DA-E_ACHAT (833) differs from both in the DA/DS segment.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_ACHAT_CRD", 812)]
		SudOuestArmagnac_AchatCRD,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_ACHAT_NONCRD", 813)]
		SudOuestArmagnac_AchatNonCRD,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_EXCEDENTS", 814)]
		SudOuestArmagnac_Excedents,
		/// <summary>
		/// SO-DS-S_VRAC (815) is a prefix of SO-DS-S_VRAC_SUSPENDU (816) and SO-DS-S_VRAC_ACQUITTE
		/// (817). All three stay under DS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_VRAC", 815)]
		SudOuestArmagnac_Vrac,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_VRAC_SUSPENDU", 816)]
		SudOuestArmagnac_VracSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_VRAC_ACQUITTE", 817)]
		SudOuestArmagnac_VracAcquitte,
		/// <summary>
		/// SO-DS-S_VENTE_FRANCE_CRD (818) is a prefix of the _ACQUITTES form at 819, as in RP.
		/// </summary>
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
		/// <summary>
		/// SO-DS-S_TRANSFERT_CESSION (826) and SO-DS-S_CESSION (831) both end in CESSION, so an
		/// EndsWith test returns both.
		/// </summary>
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
		/// <summary>
		/// SO-DS-S_APPORT is number 832. BE has BE-DS-S_APPORT at 1018.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_APPORT", 832)]
		SudOuestArmagnac_Apport,
		/// <summary>
		/// Numbers 833 to 837 carry SO-DA-. SO-DA-S_VENTE (835) belongs to SudOuestArmagnac_Vente,
		/// a name that does not show the DA side.
		/// </summary>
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
		/// <summary>
		/// SO-DS-E_ACHATS (838) starts the capsule codes 838 to 842, and none of them contains
		/// CAPS.
		/// </summary>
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
		/// <summary>
		/// SO-DS-E_VCI (843) is declared after the capsules. Its exit SO-DS-S_VCI (847) comes four
		/// numbers later.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_VCI", 843)]
		SudOuestArmagnac_IntegrationVCI,
		/// <summary>
		/// SO-DS-S_CRD_OFFERTES_ACQ (844) and SO-DS-S_CRD_OFFERTES_SUSP (845) both sit under DS.
		/// The ACQ or SUSP ending is what separates them.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_CRD_OFFERTES_ACQ", 844)]
		SudOuestArmagnac_OffreCRDAcquittees,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_CRD_OFFERTES_SUSP", 845)]
		SudOuestArmagnac_OffreCRDSuspendues,
		/// <summary>
		/// SO-DS-S_MANIPULATIONS (846) has no E_ counterpart in this block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_MANIPULATIONS", 846)]
		SudOuestArmagnac_ManipulationsSoutirages,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_VCI", 847)]
		SudOuestArmagnac_RevendicationVCI,
		/// <summary>
		/// SO-DS-E_CHGT_DENOMINATION (848) and SO-DS-S_CHGT_DENOMINATION (849) are a plain E_/S_
		/// pair and the last numbered SO members. The member names write denomination in lower
		/// case.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-E_CHGT_DENOMINATION", 848)]
		SudOuestArmagnac_EntreeChangementdenomination,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-S_CHGT_DENOMINATION", 849)]
		SudOuestArmagnac_SortieChangementdenomination,
		/// <summary>
		/// The SO stock members have values 405, 406 and 407, in the order DS, DA, CAPS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-STOCK")]
		SudOuestArmagnac_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("SO-DA-STOCK")]
		SudOuestArmagnac_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("SO-DS-CAPSSTOCK")]
		SudOuestArmagnac_StockCapsule,
		/// <summary>
		/// The Centre block uses the CE prefix. Centre_Recolte has value 408 and number 901. Number
		/// 903 is not used, so the offset between number and value changes after the next member.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_RECOLTE", 901)]
		Centre_Recolte,
		/// <summary>
		/// CE-DS-E_DECLASSEMENT is number 902 and value 409. The next member is number 904 and
		/// value 410, so from there on the value is the number minus 494.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_DECLASSEMENT", 902)]
		Centre_EntreeDeclassement,
		/// <summary>
		/// CE-DS-E_RELOGEMENT is number 904 and value 410. Its exit CE-DS-S_RELOGEMENT is 916.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_RELOGEMENT", 904)]
		Centre_EntreeRelogement,
		/// <summary>
		/// CE-DS-E_TRAVAIL_FACON (905) does not map by E_/S_ swap to its exit. The exit is spelled
		/// CE-DS-S_TRAVAFACON (918), so a swapped code, CE-DS-S_TRAVAIL_FACON, is not present.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_TRAVAIL_FACON", 905)]
		Centre_EntreeTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_REPLACEMENT", 906)]
		Centre_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_REINTEGRATION", 907)]
		Centre_Reintegration,
		/// <summary>
		/// CE-DS-E_ACHAT_CRD (908) and CE-DS-E_ACHAT_NONCRD (909) share a prefix, as in SO and BE.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_ACHAT_CRD", 908)]
		Centre_AchatCRD,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_ACHAT_NONCRD", 909)]
		Centre_AchatNonCRD,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_EXCEDENTS", 910)]
		Centre_Excedents,
		/// <summary>
		/// CE-DS-S_EXPORT (911), S_VRACNEGOCE (912), S_BTNEGOCE (913), S_VRACPART (914) and S_CRD
		/// (915) are this block's exits. The name of 915, Centre_VenteCRD, is longer than the code
		/// ending.
		/// </summary>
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
		/// <summary>
		/// CE-DS-S_TRAVAFACON is number 918, the exit partner of 905 under a different spelling.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_TRAVAFACON", 918)]
		Centre_SortieTravailAFacon,
		/// <summary>
		/// CE-DS-S_EMBOUTEILLAGE (919) has no E_EMBOUTEILLAGE entry in this block, unlike BE, which
		/// has both sides.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_EMBOUTEILLAGE", 919)]
		Centre_SortieEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_DEGUSTATION", 920)]
		Centre_Degustation,
		/// <summary>
		/// CE-DS-S_PERTES (921) and CE-DS-S_MANQUANTS (922) carry no capsule word. Their member
		/// names are Centre_Pertes and Centre_Manquants.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_PERTES", 921)]
		Centre_Pertes,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_MANQUANTS", 922)]
		Centre_Manquants,
		/// <summary>
		/// Numbers 923 to 927 carry CE-DA-. CE-DA-E_ACHATS (923) differs from CE-DS-E_ACHATS (928),
		/// the capsule purchase, only in the DA/DS segment.
		/// </summary>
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
		/// <summary>
		/// Numbers 928 to 931 are four capsule codes. No excess or missing capsule code is declared
		/// for this block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_ACHATS", 928)]
		Centre_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_RETOURS", 929)]
		Centre_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_UTILISATION", 930)]
		Centre_UtilisationCapsules,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_DESTRUCTION", 931)]
		Centre_DestructionCapsules,
		/// <summary>
		/// CE-DS-E_VCI (932) and CE-DS-S_VCI (933), then CE-DS-E_TRANSFERT (934) and
		/// CE-DS-S_TRANSFERT (935), are plain E_/S_ pairs declared at the end of the block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_VCI", 932)]
		Centre_EntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_VCI", 933)]
		Centre_SortieVCI,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-E_TRANSFERT", 934)]
		Centre_EntreeTransfert,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-S_TRANSFERT", 935)]
		Centre_SortieTransfert,
		/// <summary>
		/// The CE stock members have values 442, 443 and 444, in the order DS, DA, CAPS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-STOCK")]
		Centre_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("CE-DA-STOCK")]
		Centre_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("CE-DS-CAPSSTOCK")]
		Centre_StockCapsule,
		/// <summary>
		/// The Bergerac block uses the BE prefix and numbers 1001 to 1044 with no gap.
		/// Bergerac_Recolte has value 445, so the value is the number minus 556. Its first four
		/// endings repeat SO's 801 to 804.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_RECOLTE", 1001)]
		Bergerac_Recolte,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_REVENDICATION", 1002)]
		Bergerac_Revendication,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_REPLI", 1003)]
		Bergerac_EntreeRepli,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_DECLASSEMENT", 1004)]
		Bergerac_EntreeDeclassement,
		/// <summary>
		/// BE-DS-E_VCI (1005) pairs with BE-DS-S_VCI (1025), and BE-DS-E_TRANSFERT (1006) with
		/// BE-DS-S_TRANSFERT (1026).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_VCI", 1005)]
		Bergerac_EntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_TRANSFERT", 1006)]
		Bergerac_EntreeTransfert,
		/// <summary>
		/// BE-DS-E_EMBOUTEILLAGE (1007) and BE-DS-E_RELOGEMENT (1008) have exits with the same
		/// endings at 1027 and 1028.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_EMBOUTEILLAGE", 1007)]
		Bergerac_EntreeEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_RELOGEMENT", 1008)]
		Bergerac_EntreeRelogement,
		/// <summary>
		/// BE-DS-E_TRAVAIL_FACON (1009) has its exit spelled BE-DS-S_TRAVAFACON (1029), as in CE,
		/// so an E_/S_ swap does not reach it.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_TRAVAIL_FACON", 1009)]
		Bergerac_EntreeTravailAFacon,
		/// <summary>
		/// BE-DS-E_REINTEGRATION_ACQUITTE (1010) is declared before BE-DS-E_REINTEGRATION (1012),
		/// whose code is a prefix of it.
		/// </summary>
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
		/// <summary>
		/// BE-DS-S_CONTRAT (1016) and BE-DS-S_VRAC_SANS_CONTRAT (1017) both contain CONTRAT, so a
		/// Contains test returns both.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_CONTRAT", 1016)]
		Bergerac_Contrat,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_VRAC_SANS_CONTRAT", 1017)]
		Bergerac_VracSansContrat,
		/// <summary>
		/// BE-DS-S_APPORT is number 1018, mirroring SO-DS-S_APPORT at 832.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_APPORT", 1018)]
		Bergerac_Apport,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_EXPORT", 1019)]
		Bergerac_Export,
		/// <summary>
		/// BE-DS-S_VRACPART (1020) has no underscore inside VRACPART, unlike IS-DS-S_VRAC_PART. The
		/// spelling has to match the block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_VRACPART", 1020)]
		Bergerac_VracParticulier,
		/// <summary>
		/// BE-DS-S_CRD (1021) is a prefix of BE-DS-S_CRD_ACQUITTE (1022), which still sits under
		/// DS.
		/// </summary>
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
		/// <summary>
		/// BE-DS-S_CESSION is number 1034, value 478.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_CESSION", 1034)]
		Bergerac_Cession,
		/// <summary>
		/// Numbers 1035 to 1039 carry BE-DA-, with the same endings as CE-DA 923 to 927 plus 112.
		/// </summary>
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
		/// <summary>
		/// Numbers 1040 to 1043 are capsule codes. BE-DS-E_ACHATS (1040) differs from
		/// BE-DA-E_ACHATS (1035) only in the DA/DS segment.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_ACHATS", 1040)]
		Bergerac_AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-E_RETOURS", 1041)]
		Bergerac_RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_UTILISATION", 1042)]
		Bergerac_UtilisationCapsule,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_DESTRUCTION", 1043)]
		Bergerac_DestructionCapsule,
		/// <summary>
		/// BE-DS-S_PERTES_LIES (1044) starts with BE-DS-S_PERTES (1032). A StartsWith test on
		/// 1032's code returns both.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-S_PERTES_LIES", 1044)]
		Bergerac_PertesLies,
		/// <summary>
		/// The BE stock members have values 489, 490 and 491, in the order DS, DA, CAPS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-STOCK")]
		Bergerac_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BE-DA-STOCK")]
		Bergerac_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BE-DS-CAPSSTOCK")]
		Bergerac_StockCapsule,
		/// <summary>
		/// The BourgogneNV block uses the BN prefix. Numbers run from 1101 to 1165, except that
		/// 1129 and 1157 are not used. BourgogneNVAchatAcquitte has value 492. Unlike BO, this
		/// block opens with BN-DA- codes.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-E_ACQ_ACHAT", 1101)]
		BourgogneNVAchatAcquitte,
		/// <summary>
		/// BN-DA-E_ACQ_TRAVAIL_A_FACON (1102) repeats the ending of BO-DA-E_ACQ_TRAVAIL_A_FACON
		/// (252). Swapping the prefix works for this pair but not across the whole block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-E_ACQ_TRAVAIL_A_FACON", 1102)]
		BourgogneNVRetourTravailAFaconAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-E_ACQ_RELOGEMENT", 1103)]
		BourgogneNVEntreeRelogementAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-E_ACQ_EXCEDENT_INVENTAIRE", 1104)]
		BourgogneNVExcedentInventaireAcquitte,
		/// <summary>
		/// BN-DS-BI-TRANSFERT (1105) is a DS code with the four-part BI form, declared in the
		/// middle of the DA run.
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
		/// <summary>
		/// BN-DA-S_CADEAU (1112) has no ACQ_, while its neighbours and the BO counterpart
		/// BO-DA-S_ACQ_CADEAU have it. Replacing BO with BN in the BO code therefore does not give
		/// this code.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-S_CADEAU", 1112)]
		BourgogneNVCadeauAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-S_ACQ_CONTRE_ECRITURE", 1113)]
		BourgogneNVSortieContreEcritureAcquitte,
		/// <summary>
		/// BN-DS-E_VOLUME_PRODUIT (1114) starts the DS run, which continues to 1150.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_VOLUME_PRODUIT", 1114)]
		BourgogneNVVolumeProduit,
		/// <summary>
		/// BN-DS-E_ACQ_ACHAT (1115) contains ACQ_ although it is under DS, so ACQ_ alone does not
		/// show the DA side in this block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_ACQ_ACHAT", 1115)]
		BourgogneNVAchatSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_RESERVE", 1116)]
		BourgogneNVEntreeVinReserve,
		/// <summary>
		/// BN-DS-E_STOCK (1117) is a numbered member, separate from the unnumbered stock member
		/// BN-DS-STOCK. The two codes differ only in the E_ segment.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_STOCK", 1117)]
		BourgogneNVEntreeStock,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_EMBOUTEILLAGE_HORS_CHAI", 1118)]
		BourgogneNVEntreeEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_TRAVAIL_A_FACON", 1119)]
		BourgogneNVEntreeVinEffervescentExt,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_TRAVAIL_A_FACON_SANS_SORTIE_CHAI", 1120)]
		BourgogneNVEntreeVinEffervescent,
		/// <summary>
		/// BN-DS-E_RETOUR_PRODUITS_SORTIS_SUSPENSION (1121) and ..._ACQUITE (1122) repeat BO's 210
		/// and 211 spelling exactly, including the single-T ACQUITE.
		/// </summary>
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
		/// <summary>
		/// BN-DS-E_EXCEDENT_INVENTAIRE is number 1128 and value 519. The next member is number 1130
		/// and value 520, so the gap in numbers does not show up in the values.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_EXCEDENT_INVENTAIRE", 1128)]
		BourgogneNVExcedentInventaire,
		/// <summary>
		/// BN-DS-E_COUPAGE (1130) pairs with BN-DS-S_COUPAGE (1150).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_COUPAGE", 1130)]
		BourgogneNVEntreeCoupage,
		/// <summary>
		/// BN-DS-E_LIES (1131) and BN-DS-S_LIES_BOURBES (1147) are worded differently, so an E_/S_
		/// swap does not map between them.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_LIES", 1131)]
		BourgogneNVEntreesLiesBourbes,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_VENTE", 1132)]
		BourgogneNVVentes,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_TRAVAIL_A_FACON", 1133)]
		BourgogneNVSortieElabEffervescentExt,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_TRAVAIL_A_FACON_SANS_SORTIE_CHAI", 1134)]
		BourgogneNVSortieElabEffervescent,
		/// <summary>
		/// BN-DS-S_RETOUR_CRB (1135) has no counterpart in BO.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_RETOUR_CRB", 1135)]
		BourgogneNVSortieCRB,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_RESERVE", 1136)]
		BourgogneNVVinReserve,
		/// <summary>
		/// BN-DS-S_LIBVCI is number 1137, the only BN code containing VCI.
		/// </summary>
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
		/// <summary>
		/// BN-DS-S_DISTILLATION (1142) has no _SANS_SORTIE_CHAI partner in this block, unlike BO.
		/// </summary>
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
		/// <summary>
		/// Numbers 1151 to 1156 are capsule codes in the DO order, with CAPSUTI (1154) before
		/// CAPSDEST (1155), not in the BO order.
		/// </summary>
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
		/// The BN stock members (values 547, 548, 549, order DS, CAPS, DA) stand in the middle of
		/// the block. Numbered members follow them, starting at 1158, so number 1157 is not used.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-STOCK")]
		BourgogneNVStockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-CAPSSTOCK")]
		BourgogneNVCapsuleStock,
		[global::Lanlavik.Data.EnumValueDescription("BN-DA-STOCK")]
		BourgogneNVStockAcquitte,
		/// <summary>
		/// BN-DS-E_CONTRE_ECRITURE is number 1158 and value 550, declared after the stock members.
		/// Its exit, BN-DS-S_CONTRE_ECRITURE (1149), comes earlier.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_CONTRE_ECRITURE", 1158)]
		BourgogneNVEntreesContreEcriture,
		/// <summary>
		/// BN-DS-E_AUTRES_ENTREES (1159) and BN-DS-S_AUTRES_SORTIES (1160) repeat BO's 266 and 269
		/// endings.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-E_AUTRES_ENTREES", 1159)]
		BourgogneNVAutresEntrees,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_AUTRES_SORTIES", 1160)]
		BourgogneNVAutresSorties,
		/// <summary>
		/// Numbers 1161 to 1164 are more BN-DS-BI- codes with four hyphen-separated parts. Together
		/// with 1105, this block has five BI codes.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-BI-REPLI", 1161)]
		BourgogneNVBinaireRepli,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-BI-DECLASSEMENT", 1162)]
		BourgogneNVBinaireDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-BI-PERTELIE", 1163)]
		BourgogneNVBinairePerteLies,
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-BI-RENONCEMENT", 1164)]
		BourgogneNVBinaireRenoncement,
		/// <summary>
		/// BN-DS-S_SUITE_PRESTATION is number 1165 and value 557, the last BN member.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BN-DS-S_SUITE_PRESTATION", 1165)]
		BourgogneNVSuitePrestation,
		/// <summary>
		/// The Beaujolais block uses the BJ prefix and numbers 1201 to 1262 with no gap.
		/// Beaujolais_DeclarationStock has value 558, so the value is the number minus 643. Its
		/// code BJ-DS-E_STOCK ends in STOCK but is numbered, unlike the stock members at the
		/// block's end.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_STOCK", 1201)]
		Beaujolais_DeclarationStock,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_RECOLTE", 1202)]
		Beaujolais_DeclarationRecolte,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_LIES", 1203)]
		Beaujolais_EntreeLies,
		/// <summary>
		/// BJ-DS-E_DRA (1204) pairs with BJ-DS-S_DRA (1223).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_DRA", 1204)]
		Beaujolais_EntreeDRA,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_REPLI", 1205)]
		Beaujolais_EntreeRepli,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_DECLASSEMENT", 1206)]
		Beaujolais_EntreeDeclassement,
		/// <summary>
		/// BJ-DS-E_RENONCEMENT (1207) and BJ-DS-S_RENONCEMENT (1220) use E_ and S_, where BO and BN
		/// use the four-part BI form.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_RENONCEMENT", 1207)]
		Beaujolais_EntreeRenoncement,
		/// <summary>
		/// BJ-DS-E_CHGT_APPELLATION (1208) pairs with BJ-DS-S_CHGT_APPELLATION (1221).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_CHGT_APPELLATION", 1208)]
		Beaujolais_EntreeChgtAppellation,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_TRANSFERT", 1209)]
		Beaujolais_EntreeTransfert,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_EFFERVESCENT", 1210)]
		Beaujolais_EntreeEffervescent,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_REINTEGRATION", 1211)]
		Beaujolais_Reintegration,
		/// <summary>
		/// BJ-DS-E_REPRISE (1212) and BJ-DS-S_CESSION (1224) have no common ending. Their member
		/// names, Beaujolais_RepriseActivite and Beaujolais_CessionActivite, share a word that the
		/// codes do not.
		/// </summary>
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
		/// <summary>
		/// BJ-DS-S_MANQUANTS (1227) is a prefix of BJ-DS-S_MANQUANTS_TAXABLES (1228).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_MANQUANTS", 1227)]
		Beaujolais_Manquants,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_MANQUANTS_TAXABLES", 1228)]
		Beaujolais_ManquantsTaxables,
		/// <summary>
		/// BJ-DS-S_CRD (1229) shares the prefix BJ-DS-S_CRD with the capsule exits
		/// BJ-DS-S_CRD_SORTIES and others from 1252, so StartsWith on 1229's code returns several
		/// members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_CRD", 1229)]
		Beaujolais_CRD,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_DSA_FACTURE", 1230)]
		Beaujolais_DSAFacture,
		/// <summary>
		/// BJ-DS-S_DAA_FRANCE (1231) and BJ-DS-S_DAA_CRD (1233) share the prefix BJ-DS-S_DAA_. The
		/// member of BJ-DS-S_CONTRAT (1234) is named Beaujolais_DAAContrat, although its code has
		/// no DAA.
		/// </summary>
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
		/// <summary>
		/// BJ-DS-S_DSA_EXONERE (1239) and BJ-DS-S_DSA_FACTURE (1230) share the prefix BJ-DS-S_DSA_.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_DSA_EXONERE", 1239)]
		Beaujolais_DSAEx,
		/// <summary>
		/// Numbers 1240 to 1246 carry BJ-DA-. BJ-DA-E_STOCK (1240) is numbered and ends in STOCK,
		/// like BJ-DS-E_STOCK.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-E_STOCK", 1240)]
		Beaujolais_DeclarationStockDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-E_ENTREES", 1241)]
		Beaujolais_EntreeDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-E_EXCEDENTS", 1242)]
		Beaujolais_ExcedentsDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-S_CRD", 1243)]
		Beaujolais_CRDDroitsAcquittes,
		/// <summary>
		/// BJ-DA-S_CONSOMMATION (1244) belongs to Beaujolais_DegustationDroitsAcquittes, whose name
		/// does not repeat the code's word.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-S_CONSOMMATION", 1244)]
		Beaujolais_DegustationDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-S_REPLACEMENT", 1245)]
		Beaujolais_ReplacementDroitsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-S_MANQUANTS", 1246)]
		Beaujolais_ManquantsDroitsAcquittes,
		/// <summary>
		/// Numbers 1247 to 1255 are capsule codes with a CRD_ segment. BJ-DS-E_CRD_STOCK (1247) is
		/// numbered, and BJ-DS-E_CRD_INVENTAIRE (1249) pairs with BJ-DS-S_CRD_INVENTAIRE (1254).
		/// </summary>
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
		/// <summary>
		/// Numbers 1256 to 1262 are declared after the capsules. BJ-DS-E_ACHATS (1257) and
		/// BJ-DA-E_ACHATS (1258) differ only in DA and DS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_REPLACEMENT", 1256)]
		Beaujolais_Replacement,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_ACHATS", 1257)]
		Beaujolais_Achats,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-E_ACHATS", 1258)]
		Beaujolais_AchatsAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_PERTES_LIES", 1259)]
		Beaujolais_SortiePertesEnLies,
		/// <summary>
		/// BJ-DS-E_MANIPULATION (1260) pairs with BJ-DS-S_MANIPULATION (1262). BJ-DS-E_ENTREE_SV12
		/// (1261) sits between them.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_MANIPULATION", 1260)]
		Beaujolais_EntreeManipulation,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-E_ENTREE_SV12", 1261)]
		Beaujolais_EntreeSV12,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-S_MANIPULATION", 1262)]
		Beaujolais_SortieManipulation,
		/// <summary>
		/// The BJ stock members have values 620, 621 and 622, in the order DS, DA, CAPS, after the
		/// numbered members whose codes also contain STOCK.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-STOCK")]
		Beaujolais_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DA-STOCK")]
		Beaujolais_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BJ-DS-CAPSSTOCK")]
		Beaujolais_StockCapsule,
		/// <summary>
		/// The CielViti block uses the DV prefix and numbers 1301 to 1335 with no gap.
		/// CielViti_Achat has value 623. DV endings follow the DR and BX words but add E_ or S_,
		/// for example DV-DS-E_VOLPROD against DR-DS-VOLPROD.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DV-DA-E_ACHAT", 1301)]
		CielViti_Achat,
		/// <summary>
		/// The member name CielViti_AutresEntreesAquitte is spelled without a c before q.
		/// Name-based lookups must use that spelling, while the code reads DV-DA-E_AUTRESENTREES.
		/// </summary>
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
		/// <summary>
		/// DV-DS-E_REPLI (1309) pairs with DV-DS-S_REPLI (1322).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_REPLI", 1309)]
		CielViti_RepliEntree,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_MANIP", 1310)]
		CielViti_Manipulation,
		/// <summary>
		/// The member name contains the accented letter é (CielViti_IntégrationVCI), while its code
		/// DV-DS-E_INTEGVCI is plain ASCII. Any text store of member names has to keep that
		/// character.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_INTEGVCI", 1311)]
		CielViti_IntégrationVCI,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_REPLACSUSP", 1312)]
		CielViti_ReplacementSuspension,
		/// <summary>
		/// DV-DS-E_EMBOU (1313) and DV-DS-S_EMBOU (1326) map by E_/S_ swap, as do RELOG
		/// (1314/1327), TRAVFACON (1315/1328) and DISTFACON (1316/1329).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_EMBOU", 1313)]
		CielViti_EmbouteillageEntree,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_RELOG", 1314)]
		CielViti_RelogementEntree,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_TRAVFACON", 1315)]
		CielViti_TravailAFaconEntree,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-E_DISTFACON", 1316)]
		CielViti_DistillationEntree,
		/// <summary>
		/// DV-DS-S_CRDSUSP (1317) and DV-DS-S_CRDACQUIT (1318) both sit under DS. Their member
		/// names are spelled CielViti_VentreFranceCRDSuspendu and CielViti_VentreFranceCDRAcquitte,
		/// and lookups by name must match that spelling.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_CRDSUSP", 1317)]
		CielViti_VentreFranceCRDSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_CRDACQUIT", 1318)]
		CielViti_VentreFranceCDRAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-S_SORTIESDEF", 1319)]
		CielViti_SortieDefinitive,
		/// <summary>
		/// DV-DS-S_CONSODEGU (1320) lacks the final S of BX-DS-CONSODEGUS and DR-DS-CONSODEGUS.
		/// </summary>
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
		/// <summary>
		/// Capsule codes 1330 to 1335 are not spelled the same way throughout. E_CAPSACHATS,
		/// E_CAPSRETOURS, S_CAPSUTI and S_CAPSDEST have CAPS, while E_CAPEXCEDENTS and
		/// S_CAPMANQUANTS have CAP. A StartsWith("DV-DS-E_CAPS") test therefore returns 1330 and
		/// 1331 but not 1332.
		/// </summary>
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
		/// <summary>
		/// The DV stock members have values 658, 659 and 660, in the order DA, DS, CAPS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DV-DA-STOCK")]
		CielViti_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-STOCK")]
		CielViti_StockSuspendu,
		/// <summary>
		/// This stock code is DV-DS-CAPSTOCK, with one S after CAP. An EndsWith("CAPSSTOCK") test
		/// over all members misses this one.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DV-DS-CAPSTOCK")]
		CielViti_StockCapsule,
		/// <summary>
		/// The Champagne block uses the CH prefix. Numbers run from 1401 to 1478, except that 1469
		/// is not used. Champagne_EntreeSusAchat5 has value 661. Its code ends in a percent sign,
		/// which acts as a wildcard if the code is ever placed in a SQL LIKE pattern.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENA5%", 1401)]
		Champagne_EntreeSusAchat5,
		/// <summary>
		/// CH-DS-E_AUVOL (1402) and CH-DS-E_AUGVO (1429) are different codes for different members.
		/// Most Champagne endings are short letter groups, so near-identical text has to be
		/// compared exactly.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_AUVOL", 1402)]
		Champagne_EntreeSusAugmentationVolumeCercleReserve,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_AUTEN", 1403)]
		Champagne_EntreeSusAutresEntrees,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENTRE", 1404)]
		Champagne_EntreeSusEntrees,
		/// <summary>
		/// CH-DS-E_ENAPR (1405) belongs to Champagne_EntreeSusAssemblageRose, and its exit form
		/// CH-DS-S_SOASR (1438) uses different letters. Entry and exit codes in this block do not
		/// map by an E_/S_ swap.
		/// </summary>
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
		/// <summary>
		/// CH-DS-E_CHGMTLOG (1412) and CH-DS-E_ECDLL (1471) are two entry codes whose member names
		/// both contain ChangementLieuLogement. The exit CH-DS-S_SCDLL (1439) shares letters only
		/// with the second.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_CHGMTLOG", 1412)]
		Champagne_EntreeSusChangementLieuLogement,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENFAB", 1413)]
		Champagne_EntreeSusFabricationLiqueur,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENSDE", 1414)]
		Champagne_EntreeSusDeblocage,
		/// <summary>
		/// CH-DS-E_ENCAPSULAGE (1415) and the exit CH-DS-S_ENCAP (1427) use different lengths of
		/// the same word, so only the first starts with the text of the second after the segment.
		/// </summary>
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
		/// <summary>
		/// CH-DS-E_REMCE (1421) belongs to the remise-cercle entry. The exits CH-DS-S_SORRC (1434)
		/// and CH-DS-S_SORRCSITE (1435) share a prefix with each other but not with it.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_REMCE", 1421)]
		Champagne_EntreeSusRemiseCercle,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_REPLACEMENTS", 1422)]
		Champagne_EntreeSusReplacementSuspension,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_RETMA", 1423)]
		Champagne_EntreeSusRetourMarchandises,
		/// <summary>
		/// CH-DS-S_AUTSO (1424) is the first exit code. Entries and exits are interleaved from here
		/// on; CH-DS-E_AUGVO (1429), for example, is an entry declared among exits.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_AUTSO", 1424)]
		Champagne_SortieSusAutresSorties,
		/// <summary>
		/// CH-DS-S_PERTECASSE (1425) and CH-DS-S_PERTE (1428) both start with CH-DS-S_PERTE, so a
		/// StartsWith test on 1428's code also returns 1425.
		/// </summary>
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
		/// <summary>
		/// CH-DS-S_SORLO (1432) has a DA twin CH-DA-S_SORLO (1461) with the same ending.
		/// CH-DS-S_SOLOG (1477) is a different code for a different member.
		/// </summary>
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
		/// This code, CH-DS-S_SCRDC-SOCRD (1442), contains a third hyphen, so splitting on hyphens
		/// gives CH, DS, S_SCRDC and SOCRD, four parts instead of three.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SCRDC-SOCRD", 1442)]
		Champagne_SortieSusCRDCollectives,
		/// <summary>
		/// CH-DS-S_SCRDP (1443) has a DA twin CH-DA-S_SCRDP (1462), both ending SCRDP.
		/// </summary>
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
		/// <summary>
		/// CH-DS-S_SDSAN (1449), CH-DS-S_SDSAR (1450) and CH-DS-S_SDSAP (1475) share the prefix
		/// CH-DS-S_SDSA. A StartsWith test on that prefix returns three members.
		/// </summary>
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
		/// <summary>
		/// Numbers 1454 to 1462 carry CH-DA-. CH-DA-E_AUTEN (1454) and CH-DS-E_AUTEN (1403) differ
		/// only in the DA/DS segment, and the same holds for RETMA at 1456 and 1423.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-E_AUTEN", 1454)]
		Champagne_EntreeAcqAutres,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-E_ENSEN", 1455)]
		Champagne_EntreeAcqEncapsulage,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-E_RETMA", 1456)]
		Champagne_EntreeAcqRetourMarchandises,
		/// <summary>
		/// CH-DA-S_AUTSO (1457) and CH-DS-S_AUTSO (1424) share an ending, as do CH-DA-S_PERTE
		/// (1458) and CH-DS-S_PERTE (1428). The member of 1458 is named ...CassePerte, like the DS
		/// member of 1425 rather than that of 1428.
		/// </summary>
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
		/// <summary>
		/// Numbers 1463 to 1468 are capsule codes without CAPS in most of them. Only
		/// CH-DS-E_CAPSACHATS has it, while E_EXCEDENTS, E_RETOURS, S_DESTRUCTIONS, S_MANQUANTS and
		/// S_UTILISATIONS do not.
		/// </summary>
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
		/// CH-DA-E_ENLOG is number 1470 and value 729, right after number 1468 at value 728.
		/// CH-DS-E_ENLOG (1472) has the same ending under DS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-E_ENLOG", 1470)]
		Champagne_EntreeAcqRelogement,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ECDLL", 1471)]
		Champagne_EntreeSusChangementLieuLogementChampagneReserve,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-E_ENLOG", 1472)]
		Champagne_EntreeSusEntreeLogement,
		/// <summary>
		/// CH-DS-E_RETAF (1473) and CH-DS-E_TAF (1419) both end in TAF, so an EndsWith("TAF") test
		/// returns both.
		/// </summary>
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
		/// <summary>
		/// CH-DS-S_SLSOU (1478) is the highest CH number and has value 737. Its member name extends
		/// that of CH-DS-S_LIESO (1440).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-S_SLSOU", 1478)]
		Champagne_SortieSusLiesSoutirageCercleReserve,
		/// <summary>
		/// The CH stock members have values 738, 739 and 740, in the order DS, DA, CAPS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-STOCK")]
		Champagne_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("CH-DA-STOCK")]
		Champagne_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("CH-DS-CAPSSTOCK")]
		Champagne_StockCapsule,
		/// <summary>
		/// The BourgogneNP block uses the three-letter BNP prefix and numbers 1501 to 1546 with no
		/// gap. BourgogneNPAchatAcquitte has value 741. StartsWith("BN") matches both BN and BNP
		/// codes, while StartsWith("BN-") matches only BN.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-E_ACQ_ACHAT", 1501)]
		BourgogneNPAchatAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-E_ACQ_AUTRES_ENTREES", 1502)]
		BourgogneNPAutresEntreesAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-E_ACQ_CONTRE_ECRITURE", 1503)]
		BourgogneNPEntreeContreEcritureAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-E_ACQ_EXCEDENT_INVENTAIRE", 1504)]
		BourgogneNPExcedentInventaireAcquitte,
		/// <summary>
		/// BNP-DA-E_ACQ_RETOUR_PRODUITS_SORTIS_ACQUITTE (1505) and
		/// BNP-DS-E_RETOUR_PRODUITS_SORTIS_ACQUITTE (1511) end in ACQUITTE with two Ts, while the
		/// BO and BN codes of the same shape end in ACQUITE.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-E_ACQ_RETOUR_PRODUITS_SORTIS_ACQUITTE", 1505)]
		BourgogneNPRetourProduitAcquitte,
		/// <summary>
		/// BNP-DS-E_VOLUME_PRODUIT (1506) opens the DS entries. BNP-DS-E_ACHAT (1507) has no ACQ_,
		/// unlike BN-DS-E_ACQ_ACHAT.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_VOLUME_PRODUIT", 1506)]
		BourgogneNPVolumeProduitSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_ACHAT", 1507)]
		BourgogneNPAchatSuspendu,
		/// <summary>
		/// BNP-DS-E_EMBOUTEILLAGE_HORS_CHAI (1508) pairs with BNP-DS-S_EMBOUTEILLAGE_HORS_CHAI
		/// (1526). The member names call the entry a return (Retour...) and the exit Sortie...
		/// </summary>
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
		/// <summary>
		/// BNP-DS-E_AUTRES_ENTREES (1515) has a DA counterpart BNP-DA-E_ACQ_AUTRES_ENTREES (1502)
		/// that inserts ACQ_.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-E_AUTRES_ENTREES", 1515)]
		BourgogneNPAutresEntreesHorsAchatsSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-S_ACQ_AUTRES_SORTIES", 1516)]
		BourgogneNPAutresSortiesAcquitte,
		/// <summary>
		/// BNP-DA-S_CADEAU (1517) has no ACQ_, like BN-DA-S_CADEAU. BNP-DS-S_CADEAU (1525) differs
		/// from it only in the DA/DS segment.
		/// </summary>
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
		/// <summary>
		/// BNP-DS-S_MANQUANTS_TAXABLES (1531) has no shorter MANQUANTS code in this block, unlike
		/// BJ.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_MANQUANTS_TAXABLES", 1531)]
		BourgogneNPManquantsTaxablesSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_CONTRE_ECRITURE", 1532)]
		BourgogneNPSortiesContreEcriture,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_COUPAGE", 1533)]
		BourgogneNPSortiesCoupage,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_AUTRES_SORTIES", 1534)]
		BourgogneNPAutresSorties,
		/// <summary>
		/// BNP-DS-S_EXONERATION_DROITS (1535) is the last non-capsule numbered code before the
		/// capsules.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-S_EXONERATION_DROITS", 1535)]
		BourgogneNPExonerationDroits,
		/// <summary>
		/// Numbers 1536 to 1541 are capsule codes in the DO order, with CAPSUTI (1539) before
		/// CAPSDEST (1540).
		/// </summary>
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
		/// The BNP stock members (values 782, 783, 784, order DS, CAPS, DA) are followed by
		/// numbered members, as in BN, so they do not mark the end of the block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-STOCK")]
		BourgogneNPStockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DS-CAPSSTOCK")]
		BourgogneNPCapsuleStock,
		[global::Lanlavik.Data.EnumValueDescription("BNP-DA-STOCK")]
		BourgogneNPStockAcquitte,
		/// <summary>
		/// Numbers 1542 to 1546 are BNP-DS-BI- codes with four hyphen-separated parts.
		/// BourgogneNPBinaireTransfert has value 785 and BourgogneNPBinaireRenoncement has value
		/// 789.
		/// </summary>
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
		/// The InterLoireBis block uses the IL prefix and numbers 1601 to 1641 with no gap.
		/// InterLoireBis_Reintegration has value 790, so the value is the number minus 811. IL
		/// codes do not share the LO prefix, so StartsWith("LO") does not find them.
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
		/// <summary>
		/// IL-DS-E_TAF (1607) and IL-DS-S_TRAVFACON (1614) use different words, so an E_/S_ swap
		/// does not map between them.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_TAF", 1607)]
		InterLoireBis_EntreeTAF,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_VCI", 1608)]
		InterLoireBis_EntreeVCI,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_MANIPULATION", 1609)]
		InterLoireBis_EntreeManipulation,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-E_EXCEDENTS", 1610)]
		InterLoireBis_Excedents,
		/// <summary>
		/// IL-DS-E_REINTEGRATION_EXPORT (1611) and IL-DS-E_REINTEGRATION_NEGOCE (1613) both start
		/// with IL-DS-E_REINTEGRATION (1601). A StartsWith test on that code returns three members.
		/// </summary>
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
		/// <summary>
		/// IL-DS-S_MANIPULATION_PERTES (1620) is the exit whose member name ends
		/// ManipulationPertes. Swapping E_ for S_ in IL-DS-E_MANIPULATION gives
		/// IL-DS-S_MANIPULATION, which is not a code here.
		/// </summary>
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
		/// <summary>
		/// IL-DS-S_CRD (1626) and IL-DS-S_EA_CRD (1627) both end in CRD, and so do the capsule
		/// codes from 1636, since they also contain CRD.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_CRD", 1626)]
		InterLoireBis_CRD,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_EA_CRD", 1627)]
		InterLoireBis_CRDEA,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_VRAC_SANS_CONTRAT", 1628)]
		InterLoireBis_VracSansContrat,
		/// <summary>
		/// IL-DS-S_VENTE_HORS_CONTRAT (1629) belongs to InterLoireBis_VracHorsContrat, whose name
		/// has Vrac where the code has VENTE.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_VENTE_HORS_CONTRAT", 1629)]
		InterLoireBis_VracHorsContrat,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-S_CONTRAT", 1630)]
		InterLoireBis_Contrat,
		/// <summary>
		/// Numbers 1631 to 1635 carry IL-DA-. IL-DA-E_ACHATS (1631) and IL-DS-E_ACHATS (1602)
		/// differ only in DA and DS.
		/// </summary>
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
		/// <summary>
		/// Numbers 1636 to 1641 are capsule codes with a CRD_ segment, in the same layout as BJ
		/// 1248 to 1255 but without the stock and inventory codes.
		/// </summary>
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
		/// <summary>
		/// The IL stock members have values 831, 832 and 833, in the order DS, DA, CAPS. Their
		/// names are spelled InterloireBis_ with a lower-case l. InterloireBis_StockCapsule is the
		/// last member that belongs to a prefixed block.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-STOCK")]
		InterloireBis_StockSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("IL-DA-STOCK")]
		InterloireBis_StockAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("IL-DS-CAPSSTOCK")]
		InterloireBis_StockCapsule,
		/// <summary>Stock and total tags that DRMRules.EstBaliseStock names; the files give no other code for them.</summary>
		[global::Lanlavik.Data.EnumValueDescription("STOCBV")]
		STOCBV,
		/// <summary>
		/// STOCAP has value 835. STOCBV, STOCAP, STOCSUR and the STOT codes share their first three
		/// letters, so a StartsWith("STO") test returns all six of them.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("STOCAP")]
		STOCAP,
		/// <summary>
		/// TOTSV (836) and TOTAP (837) are the two codes here that start with TOT.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("TOTSV")]
		TOTSV,
		[global::Lanlavik.Data.EnumValueDescription("TOTAP")]
		TOTAP,
		/// <summary>
		/// STOTBV (838) differs from STOCBV (834) by one letter, as STOTAP (839) does from STOCAP
		/// (835) and STOTSUR (840) from STOCSUR (841).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("STOTBV")]
		STOTBV,
		[global::Lanlavik.Data.EnumValueDescription("STOTAP")]
		STOTAP,
		[global::Lanlavik.Data.EnumValueDescription("STOTSUR")]
		STOTSUR,
		[global::Lanlavik.Data.EnumValueDescription("STOCSUR")]
		STOCSUR,
		// Actualys: the generic movement tag a line takes before its characterisation.
		[global::Lanlavik.Data.EnumValueDescription("Mouvement")]
		Mouvement,
		// No file shows these members' codes: their names stand as their codes.
		[global::Lanlavik.Data.EnumValueDescription("AucuneBalise")]
		AucuneBalise,
		/// <summary>
		/// From this member on, each code equals its member name. This member has value 844 and
		/// differs from Operation_Unitaire_79_En_Suspension_de_Droit_EXPDistillation (value 1694)
		/// by one letter A, so the two must be compared exactly.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_79_En_Suspension_de_Droit_EXPADistillation")]
		Operation_Unitaire_79_En_Suspension_de_Droit_EXPADistillation,
		/// <summary>
		/// None has value 845 and NONE has value 883. The two differ only in letter case. C# names
		/// and ordinal comparison tell them apart, but a case-insensitive comparison of names or
		/// codes does not.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("None")]
		None,
		/// <summary>
		/// CBVL has value 846 and no relative with the same letters nearby; the nearest codes with
		/// CB are much later (CBCE, CBBZ and others).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CBVL")]
		CBVL,
		/// <summary>
		/// SansBalise (847), Vide (848), AucuneBalise (843), AucunCode (1471) and Neant (1445) are
		/// separate members. A test against one of them does not match the others.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SansBalise")]
		SansBalise,
		[global::Lanlavik.Data.EnumValueDescription("Vide")]
		Vide,
		/// <summary>
		/// EntreesSuspendusAutreMouvement (849) and SortiesSuspendusAutreMouvement (887) differ
		/// only in their first word. A family of codes starting EntreesSuspendus and
		/// SortiesSuspendus follows later.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusAutreMouvement")]
		EntreesSuspendusAutreMouvement,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusRectif_sou_titu")]
		SortiesSuspendusRectif_sou_titu,
		/// <summary>
		/// Operation_Unitaire_119_Cidre_et_alcool (853) is a prefix of both the _EXM (851) and
		/// _EXPDGD (852) members declared before it.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_119_Cidre_et_alcool_EXM")]
		Operation_Unitaire_119_Cidre_et_alcool_EXM,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_119_Cidre_et_alcool_EXPDGD")]
		Operation_Unitaire_119_Cidre_et_alcool_EXPDGD,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_119_Cidre_et_alcool")]
		Operation_Unitaire_119_Cidre_et_alcool,
		/// <summary>
		/// BE0M (854) and BE0K (855) belong to a set of short codes starting BE0, declared in
		/// several separate places further down. Their values are therefore not contiguous.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE0M")]
		BE0M,
		[global::Lanlavik.Data.EnumValueDescription("BE0K")]
		BE0K,
		[global::Lanlavik.Data.EnumValueDescription("AV_ARTICLE24")]
		AV_ARTICLE24,
		[global::Lanlavik.Data.EnumValueDescription("ED_AUTRES")]
		ED_AUTRES,
		/// <summary>
		/// EcartdArrondi (858) is a prefix of EcartdArrondiSuspdu (864). Srtieecartdarrond (860)
		/// and Sortieecartdarrondisusp (874) are spelled differently from each other and from
		/// these.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("EcartdArrondi")]
		EcartdArrondi,
		[global::Lanlavik.Data.EnumValueDescription("PorterleNdacquit")]
		PorterleNdacquit,
		[global::Lanlavik.Data.EnumValueDescription("Srtieecartdarrond")]
		Srtieecartdarrond,
		/// <summary>
		/// AvoirsdcpsulesNonDclar (861) and AvoirsdcpsulesDclar (863) share the prefix
		/// Avoirsdcpsules, so StartsWith returns both.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AvoirsdcpsulesNonDclar")]
		AvoirsdcpsulesNonDclar,
		[global::Lanlavik.Data.EnumValueDescription("AchatdcpsulesDclar")]
		AchatdcpsulesDclar,
		[global::Lanlavik.Data.EnumValueDescription("AvoirsdcpsulesDclar")]
		AvoirsdcpsulesDclar,
		[global::Lanlavik.Data.EnumValueDescription("EcartdArrondiSuspdu")]
		EcartdArrondiSuspdu,
		/// <summary>
		/// Andnspvdscupggv (865), Andnspvdsusageinterneche (866) and Andnspvdsipaooaop (867) all
		/// start with Andnspvds, which is itself a member at value 923 and also a prefix of
		/// Andnspvdsctpackagingautreque (932).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Andnspvdscupggv")]
		Andnspvdscupggv,
		[global::Lanlavik.Data.EnumValueDescription("Andnspvdsusageinterneche")]
		Andnspvdsusageinterneche,
		[global::Lanlavik.Data.EnumValueDescription("Andnspvdsipaooaop")]
		Andnspvdsipaooaop,
		[global::Lanlavik.Data.EnumValueDescription("UtilisatndcpsulesDclar")]
		UtilisatndcpsulesDclar,
		[global::Lanlavik.Data.EnumValueDescription("Vcapsulesdtruitesalchimie")]
		Vcapsulesdtruitesalchimie,
		[global::Lanlavik.Data.EnumValueDescription("ManqutatndcpsulesDclar")]
		ManqutatndcpsulesDclar,
		[global::Lanlavik.Data.EnumValueDescription("Sortieecartdarrondisusp")]
		Sortieecartdarrondisusp,
		/// <summary>
		/// AndnsansdgstlFRAUDULEUSE has value 875 and does not start with Andnspvds, so a prefix
		/// test on that text does not find it.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AndnsansdgstlFRAUDULEUSE")]
		AndnsansdgstlFRAUDULEUSE,
		/// <summary>
		/// SortiesAcquittesVentesBouteille (876) and EntreesAcquittesAchatBouteille (877) have vrac
		/// counterparts SortiesAcquittesVentesVrac (949) and EntreesAcquittesAchatVrac (950).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SortiesAcquittesVentesBouteille")]
		SortiesAcquittesVentesBouteille,
		[global::Lanlavik.Data.EnumValueDescription("EntreesAcquittesAchatBouteille")]
		EntreesAcquittesAchatBouteille,
		/// <summary>
		/// EntreesSuspendusCompensation (878) pairs by first word with SortiesSuspendusCompensation
		/// (965).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusCompensation")]
		EntreesSuspendusCompensation,
		/// <summary>
		/// EntreesSuspendusRetour_CRD_sus (879) and EntreesSuspendusAchats_CRD_sus (880) both end
		/// in _CRD_sus. SortiesSuspendusVenteCrd_sus (972) writes Crd in mixed case.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusRetour_CRD_sus")]
		EntreesSuspendusRetour_CRD_sus,
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusAchats_CRD_sus")]
		EntreesSuspendusAchats_CRD_sus,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusLivraison")]
		SortiesSuspendusLivraison,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusExportation")]
		SortiesSuspendusExportation,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusDetruitPertes")]
		SortiesSuspendusDetruitPertes,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusAutreMouvement")]
		SortiesSuspendusAutreMouvement,
		/// <summary>
		/// This member (882) ends EXPAElaboration, while
		/// Operation_Unitaire_89_En_Suspension_de_Droit_EXPElaboration (1039) ends EXPElaboration.
		/// The two differ by one letter.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_89_En_Suspension_de_Droit_EXPAElaboration")]
		Operation_Unitaire_89_En_Suspension_de_Droit_EXPAElaboration,
		/// <summary>
		/// NONE has value 883 and is a separate member from None (845).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("NONE")]
		NONE,
		/// <summary>
		/// BE0Y2 (884) and BE0Z2 (885) have unsuffixed forms BE0Y (1238) and BE0Z (1239) declared
		/// much later, so the values of related codes are far apart.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE0Y2")]
		BE0Y2,
		[global::Lanlavik.Data.EnumValueDescription("BE0Z2")]
		BE0Z2,
		/// <summary>
		/// BF01 (886) is written with a digit one, while the other BF0 codes end in letters.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BF01")]
		BF01,
		[global::Lanlavik.Data.EnumValueDescription("BF0H")]
		BF0H,
		[global::Lanlavik.Data.EnumValueDescription("BE0H")]
		BE0H,
		[global::Lanlavik.Data.EnumValueDescription("BE0N")]
		BE0N,
		[global::Lanlavik.Data.EnumValueDescription("BE0O")]
		BE0O,
		[global::Lanlavik.Data.EnumValueDescription("BE0S")]
		BE0S,
		[global::Lanlavik.Data.EnumValueDescription("BE0T")]
		BE0T,
		[global::Lanlavik.Data.EnumValueDescription("BE0V")]
		BE0V,
		/// <summary>
		/// Transformation has value 894. SortieTransformationPF (1452) is a different member whose
		/// name contains the same word.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Transformation")]
		Transformation,
		/// <summary>
		/// ChampagneAutresCommentaires (895) and PurPurChampagneAutresObservations (896) both
		/// contain ChampagneAutres, but only the first starts with Champagne.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ChampagneAutresCommentaires")]
		ChampagneAutresCommentaires,
		[global::Lanlavik.Data.EnumValueDescription("PurPurChampagneAutresObservations")]
		PurPurChampagneAutresObservations,
		/// <summary>
		/// CAP_MANQUANT (897), CAP_NEUTRE (901), CAP_CONSOMME (907), CAP_DESTRUIT (908) and
		/// CAP_COMPTABLE (2175) share the prefix CAP_. StartsWith("CAP") also matches CAP without
		/// an underscore (1781) and CapsulesAchatChampagne with an ordinal test only if case is
		/// ignored.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CAP_MANQUANT")]
		CAP_MANQUANT,
		/// <summary>
		/// AC_RESULTATANALYSE (898) and AC_PROVENANCE (909) start a family of AC_ codes that
		/// continues at AC_DESTINATION (1275), AC_FINANCE (1276), AC_OBLIG (1302) and AC_NEUTRE
		/// (2174).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AC_RESULTATANALYSE")]
		AC_RESULTATANALYSE,
		/// <summary>
		/// AV_OBLIG (899) and AV_COMPENSATION (900) start the AV_ family. Most of its members are
		/// declared later, from AV_FINANCE (1277) to AV_IDENTIFIE (1286), and AV_NEUTRE is 2173.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AV_OBLIG")]
		AV_OBLIG,
		[global::Lanlavik.Data.EnumValueDescription("AV_COMPENSATION")]
		AV_COMPENSATION,
		[global::Lanlavik.Data.EnumValueDescription("CAP_NEUTRE")]
		CAP_NEUTRE,
		/// <summary>
		/// S_OBLIG (902), S_NOMBRE (903), S_COUPAGE (904), S_RECONSTITUE (905) and S_PAYS (906) are
		/// S_ codes. S_ also starts many regional-style words inside other codes, so a
		/// StartsWith("S_") test over all codes returns only these and the later S_ group
		/// (S_IDENTIFIE onwards).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("S_OBLIG")]
		S_OBLIG,
		[global::Lanlavik.Data.EnumValueDescription("S_NOMBRE")]
		S_NOMBRE,
		[global::Lanlavik.Data.EnumValueDescription("S_COUPAGE")]
		S_COUPAGE,
		[global::Lanlavik.Data.EnumValueDescription("S_RECONSTITUE")]
		S_RECONSTITUE,
		[global::Lanlavik.Data.EnumValueDescription("S_PAYS")]
		S_PAYS,
		[global::Lanlavik.Data.EnumValueDescription("CAP_CONSOMME")]
		CAP_CONSOMME,
		[global::Lanlavik.Data.EnumValueDescription("CAP_DESTRUIT")]
		CAP_DESTRUIT,
		[global::Lanlavik.Data.EnumValueDescription("AC_PROVENANCE")]
		AC_PROVENANCE,
		/// <summary>
		/// DESTRUCTION (910) is its own member, separate from SD_DESTRUCTION (1339) and from
		/// DestructionCommerciale (1259).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DESTRUCTION")]
		DESTRUCTION,
		/// <summary>
		/// SD_PERDUMOU (911) and the SD_ codes from SD_VIN (915) to SD_DESTRUCTCA (920) form one
		/// group. The group continues later with SD_DESTRUCTCR (1309) and onwards.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SD_PERDUMOU")]
		SD_PERDUMOU,
		/// <summary>
		/// ED_RECUPO (912), ED_ACHATCA (913) and ED_ACHATCR (914) share the ED_ prefix. The ED_
		/// family continues at ED_PRODUCA (921) and again from ED_CONSIV (1313).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ED_RECUPO")]
		ED_RECUPO,
		[global::Lanlavik.Data.EnumValueDescription("ED_ACHATCA")]
		ED_ACHATCA,
		[global::Lanlavik.Data.EnumValueDescription("ED_ACHATCR")]
		ED_ACHATCR,
		[global::Lanlavik.Data.EnumValueDescription("SD_VIN")]
		SD_VIN,
		[global::Lanlavik.Data.EnumValueDescription("SD_EXPORT")]
		SD_EXPORT,
		[global::Lanlavik.Data.EnumValueDescription("SD_EDAQP")]
		SD_EDAQP,
		/// <summary>
		/// SD_MANQUANTCA (918) and SD_MANQUANTCR (1310) differ only in the last letter and are
		/// declared far apart. The same CA/CR pairing holds for SD_DESTRUCTCA and SD_DESTRUCTCR,
		/// and for SD_UTILISATCA and SD_UTILISATCR.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SD_MANQUANTCA")]
		SD_MANQUANTCA,
		[global::Lanlavik.Data.EnumValueDescription("SD_UTILISATCA")]
		SD_UTILISATCA,
		[global::Lanlavik.Data.EnumValueDescription("SD_DESTRUCTCA")]
		SD_DESTRUCTCA,
		[global::Lanlavik.Data.EnumValueDescription("ED_PRODUCA")]
		ED_PRODUCA,
		/// <summary>
		/// Excdnttoufplanintr (922), Excdntuffsuspendu (929), Excdntvnalcsperform (930), the three
		/// ExcdntvnalcsQie codes (931 to 933) and ExcdntSigemal (934) all start with Excdnt.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Excdnttoufplanintr")]
		Excdnttoufplanintr,
		/// <summary>
		/// Andnspvds (923) is a prefix of several other members' codes, so StartsWith on this code
		/// returns more than one member.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Andnspvds")]
		Andnspvds,
		[global::Lanlavik.Data.EnumValueDescription("Drctprmrqupdcte")]
		Drctprmrqupdcte,
		[global::Lanlavik.Data.EnumValueDescription("EvaporationPertede")]
		EvaporationPertede,
		/// <summary>
		/// EvincpvdenantsFrauduleusement (926) and the two EvincpvdesIti codes (927 and 928) share
		/// the prefix Evincpvd.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("EvincpvdenantsFrauduleusement")]
		EvincpvdenantsFrauduleusement,
		[global::Lanlavik.Data.EnumValueDescription("EvincpvdesItiacceptablesNonRecoltes")]
		EvincpvdesItiacceptablesNonRecoltes,
		[global::Lanlavik.Data.EnumValueDescription("EvincpvdesIticonformesNonRecoltes")]
		EvincpvdesIticonformesNonRecoltes,
		[global::Lanlavik.Data.EnumValueDescription("Excdntuffsuspendu")]
		Excdntuffsuspendu,
		[global::Lanlavik.Data.EnumValueDescription("Excdntvnalcsperform")]
		Excdntvnalcsperform,
		/// <summary>
		/// ExcdntvnalcsQiediffrents (931), ExcdntvnalcsQiedifffradd (932) and
		/// ExcdntvnalcsQiediffradiat (933) differ only after ExcdntvnalcsQiediff.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ExcdntvnalcsQiediffrents")]
		ExcdntvnalcsQiediffrents,
		[global::Lanlavik.Data.EnumValueDescription("ExcdntvnalcsQiedifffradd")]
		ExcdntvnalcsQiedifffradd,
		[global::Lanlavik.Data.EnumValueDescription("ExcdntvnalcsQiediffradiat")]
		ExcdntvnalcsQiediffradiat,
		[global::Lanlavik.Data.EnumValueDescription("ExcdntSigemal")]
		ExcdntSigemal,
		[global::Lanlavik.Data.EnumValueDescription("Andnspvdsctpackagingautreque")]
		Andnspvdsctpackagingautreque,
		/// <summary>
		/// Confiscations (935) is a prefix of Confiscationssuspendues (946), declared later.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Confiscations")]
		Confiscations,
		[global::Lanlavik.Data.EnumValueDescription("VnalccontrefaitsDGCCRF")]
		VnalccontrefaitsDGCCRF,
		/// <summary>
		/// Dmltnstoufplidemarcatio (937) and Dmltnssdscplprsnttecha (940) share the prefix Dmltns.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Dmltnstoufplidemarcatio")]
		Dmltnstoufplidemarcatio,
		[global::Lanlavik.Data.EnumValueDescription("Dstructnreuvederniveauvl")]
		Dstructnreuvederniveauvl,
		/// <summary>
		/// Dcolrcksussduinconformit (939) and Dscoulagesusssusvnalci (941) both start with D but
		/// share nothing further.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Dcolrcksussduinconformit")]
		Dcolrcksussduinconformit,
		[global::Lanlavik.Data.EnumValueDescription("Dmltnssdscplprsnttecha")]
		Dmltnssdscplprsnttecha,
		[global::Lanlavik.Data.EnumValueDescription("Dscoulagesusssusvnalci")]
		Dscoulagesusssusvnalci,
		[global::Lanlavik.Data.EnumValueDescription("Drctvnalcexcdnttans")]
		Drctvnalcexcdnttans,
		[global::Lanlavik.Data.EnumValueDescription("Sprsyphqutatsuspenddu")]
		Sprsyphqutatsuspenddu,
		[global::Lanlavik.Data.EnumValueDescription("VNsurmanquants")]
		VNsurmanquants,
		[global::Lanlavik.Data.EnumValueDescription("Confiscationssuspendues")]
		Confiscationssuspendues,
		/// <summary>
		/// TOTALsuspendu has value 947. TOTSV and TOTAP start with TOT as well, so
		/// StartsWith("TOT") returns three members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("TOTALsuspendu")]
		TOTALsuspendu,
		/// <summary>
		/// SortiesAcquittesLivraison (948) is one of three SortiesAcquittes codes, with
		/// SortiesAcquittesVentesBouteille (876) and SortiesAcquittesVentesVrac (949).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SortiesAcquittesLivraison")]
		SortiesAcquittesLivraison,
		[global::Lanlavik.Data.EnumValueDescription("SortiesAcquittesVentesVrac")]
		SortiesAcquittesVentesVrac,
		[global::Lanlavik.Data.EnumValueDescription("EntreesAcquittesAchatVrac")]
		EntreesAcquittesAchatVrac,
		/// <summary>
		/// EntreesSuspendusLieMutation (951) and EntreesSuspendusLieRecolte (952) have exits
		/// SortiesSuspendusLieMutation (961) and SortiesSuspendusLieRecolte (960), declared in the
		/// opposite order.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusLieMutation")]
		EntreesSuspendusLieMutation,
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusLieRecolte")]
		EntreesSuspendusLieRecolte,
		/// <summary>
		/// EntreesSuspendusAchat_intra_communautaire (953), EntreesSuspendusAchat_hors_UE (954),
		/// EntreesSuspendusAchat_vrac (959) and EntreesSuspendusAchat_bouteille (960) all start
		/// with EntreesSuspendusAchat_.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusAchat_intra_communautaire")]
		EntreesSuspendusAchat_intra_communautaire,
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusAchat_hors_UE")]
		EntreesSuspendusAchat_hors_UE,
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusRetour_ou_reintegration")]
		EntreesSuspendusRetour_ou_reintegration,
		/// <summary>
		/// EntreesSuspendusConvers_bio (956) pairs with SortiesSuspendusConvers_bio (963), and
		/// EntreesSuspendus_ou_attenteConv_Bio (958) with SortiesSuspendus_ou_attenteConv_Bio
		/// (965). Bio is capitalised differently in the two forms.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusConvers_bio")]
		EntreesSuspendusConvers_bio,
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusVentil_aut_titu")]
		EntreesSuspendusVentil_aut_titu,
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendus_ou_attenteConv_Bio")]
		EntreesSuspendus_ou_attenteConv_Bio,
		/// <summary>
		/// EntreesSuspendusRecti_sou_titu (958) is spelled Recti, while
		/// SortiesSuspendusRectif_sou_titu (850) is spelled Rectif. Swapping Entrees for Sorties
		/// does not map one name to the other.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusRecti_sou_titu")]
		EntreesSuspendusRecti_sou_titu,
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusAchat_vrac")]
		EntreesSuspendusAchat_vrac,
		[global::Lanlavik.Data.EnumValueDescription("EntreesSuspendusAchat_bouteille")]
		EntreesSuspendusAchat_bouteille,
		/// <summary>
		/// TransfertSuspendu_VV_RH (962), _VV_PT (963), _PT_RH (975), _VT_PT (978) and
		/// TransfertSuspenduEmbouteillage (976) all start with TransfertSuspendu. Only the last has
		/// no underscore after that text.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("TransfertSuspendu_VV_RH")]
		TransfertSuspendu_VV_RH,
		[global::Lanlavik.Data.EnumValueDescription("TransfertSuspendu_VV_PT")]
		TransfertSuspendu_VV_PT,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusLieRecolte")]
		SortiesSuspendusLieRecolte,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusLieMutation")]
		SortiesSuspendusLieMutation,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusCompensation")]
		SortiesSuspendusCompensation,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusConvers_bio")]
		SortiesSuspendusConvers_bio,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusVentil_aut_titu")]
		SortiesSuspendusVentil_aut_titu,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendus_ou_attenteConv_Bio")]
		SortiesSuspendus_ou_attenteConv_Bio,
		/// <summary>
		/// SortiesSuspendusVentesVrac (966) and SortiesSuspendusVentesBouteille (967) mirror the
		/// SortiesAcquittes forms at 949 and 876.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusVentesVrac")]
		SortiesSuspendusVentesVrac,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusVentesBouteille")]
		SortiesSuspendusVentesBouteille,
		/// <summary>
		/// SortiesSuspendusVenteCrd_sus (968) starts with SortiesSuspendusVenteCrd (969), declared
		/// after it.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusVenteCrd_sus")]
		SortiesSuspendusVenteCrd_sus,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusVenteCrd")]
		SortiesSuspendusVenteCrd,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusConsommationFamiliale")]
		SortiesSuspendusConsommationFamiliale,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusDistillation")]
		SortiesSuspendusDistillation,
		[global::Lanlavik.Data.EnumValueDescription("TransfertSuspendu_PT_RH")]
		TransfertSuspendu_PT_RH,
		[global::Lanlavik.Data.EnumValueDescription("TransfertSuspenduEmbouteillage")]
		TransfertSuspenduEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusUsageIndustriel")]
		SortiesSuspendusUsageIndustriel,
		[global::Lanlavik.Data.EnumValueDescription("TransfertSuspendu_VT_PT")]
		TransfertSuspendu_VT_PT,
		[global::Lanlavik.Data.EnumValueDescription("SortiesSuspendusLies")]
		SortiesSuspendusLies,
		/// <summary>
		/// VSuspRec (981), VDistil (982) and VEntAutre (983) begin a set of short V codes. Others
		/// are declared much later, from VRepli (1477) onwards.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VSuspRec")]
		VSuspRec,
		[global::Lanlavik.Data.EnumValueDescription("VDistil")]
		VDistil,
		[global::Lanlavik.Data.EnumValueDescription("VEntAutre")]
		VEntAutre,
		/// <summary>
		/// SortieAutre has value 984. OperationSortieAutre (2005) is a different member containing
		/// the same words.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SortieAutre")]
		SortieAutre,
		/// <summary>
		/// DETEN (985), DTNAQ (986) and the other five- and six-letter upper-case codes down to
		/// IDECP (1023) stand as they are. Several share prefixes, such as NOSPR, NOSREC, NOSDES,
		/// NOSPA and NOSPCE.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DETEN")]
		DETEN,
		[global::Lanlavik.Data.EnumValueDescription("DTNAQ")]
		DTNAQ,
		[global::Lanlavik.Data.EnumValueDescription("DETSO")]
		DETSO,
		[global::Lanlavik.Data.EnumValueDescription("NORGI")]
		NORGI,
		[global::Lanlavik.Data.EnumValueDescription("SYEXPE")]
		SYEXPE,
		[global::Lanlavik.Data.EnumValueDescription("DETSP")]
		DETSP,
		[global::Lanlavik.Data.EnumValueDescription("DENTI")]
		DENTI,
		[global::Lanlavik.Data.EnumValueDescription("DTSUS")]
		DTSUS,
		[global::Lanlavik.Data.EnumValueDescription("TYACS")]
		TYACS,
		[global::Lanlavik.Data.EnumValueDescription("AMACS")]
		AMACS,
		[global::Lanlavik.Data.EnumValueDescription("CDACP")]
		CDACP,
		[global::Lanlavik.Data.EnumValueDescription("CDPST")]
		CDPST,
		[global::Lanlavik.Data.EnumValueDescription("CDAAC")]
		CDAAC,
		[global::Lanlavik.Data.EnumValueDescription("CIVAP")]
		CIVAP,
		[global::Lanlavik.Data.EnumValueDescription("NUIT")]
		NUIT,
		/// <summary>
		/// NOSPR (995), NOSREC (997), NOSDES (1004), NOSPA (1009) and NOSPCE (1012) all start with
		/// NOS. NOMDES (1005), NOMPA (1010) and NOMPCE (1013) mirror three of them with NOM.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("NOSPR")]
		NOSPR,
		[global::Lanlavik.Data.EnumValueDescription("NPSMT")]
		NPSMT,
		[global::Lanlavik.Data.EnumValueDescription("NOSREC")]
		NOSREC,
		[global::Lanlavik.Data.EnumValueDescription("DETSS")]
		DETSS,
		[global::Lanlavik.Data.EnumValueDescription("DDSSU")]
		DDSSU,
		[global::Lanlavik.Data.EnumValueDescription("SYEXPT")]
		SYEXPT,
		/// <summary>
		/// CDOPER (1006) and the CD codes CDACP, CDPST, CDAAC, CDPSS, CDPDS, CDADEL, CDPAS, CDPDE,
		/// CDPCE, CDCMM, CDIMA and CDICO share the prefix CD.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CDOPER")]
		CDOPER,
		[global::Lanlavik.Data.EnumValueDescription("CDPSS")]
		CDPSS,
		[global::Lanlavik.Data.EnumValueDescription("CDPDS")]
		CDPDS,
		[global::Lanlavik.Data.EnumValueDescription("NOSDES")]
		NOSDES,
		[global::Lanlavik.Data.EnumValueDescription("NOMDES")]
		NOMDES,
		[global::Lanlavik.Data.EnumValueDescription("CDADEL")]
		CDADEL,
		[global::Lanlavik.Data.EnumValueDescription("CDPAS")]
		CDPAS,
		[global::Lanlavik.Data.EnumValueDescription("CDPDE")]
		CDPDE,
		[global::Lanlavik.Data.EnumValueDescription("NOSPA")]
		NOSPA,
		[global::Lanlavik.Data.EnumValueDescription("NOMPA")]
		NOMPA,
		[global::Lanlavik.Data.EnumValueDescription("DAPM")]
		DAPM,
		[global::Lanlavik.Data.EnumValueDescription("CDPCE")]
		CDPCE,
		[global::Lanlavik.Data.EnumValueDescription("NOSPCE")]
		NOSPCE,
		[global::Lanlavik.Data.EnumValueDescription("NOMPCE")]
		NOMPCE,
		[global::Lanlavik.Data.EnumValueDescription("CDCMM")]
		CDCMM,
		[global::Lanlavik.Data.EnumValueDescription("CDIMA")]
		CDIMA,
		[global::Lanlavik.Data.EnumValueDescription("CDICO")]
		CDICO,
		[global::Lanlavik.Data.EnumValueDescription("IDECP")]
		IDECP,
		/// <summary>
		/// A499_DocVente_ExpUE_QTEPR_EntitreActuel (1024) starts a family of members that begin
		/// with A, a number and an underscore. Entitre and Enduit are the two endings the family
		/// uses most, and a second batch of this family starts at value 1610.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A499_DocVente_ExpUE_QTEPR_EntitreActuel")]
		A499_DocVente_ExpUE_QTEPR_EntitreActuel,
		/// <summary>
		/// A522_DocVente_ExpUE_QTEPR_EnduitActuel (1025) has the same middle as A499 but ends in
		/// Enduit. Members that differ only in that ending are separate values.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A522_DocVente_ExpUE_QTEPR_EnduitActuel")]
		A522_DocVente_ExpUE_QTEPR_EnduitActuel,
		/// <summary>
		/// A762_TransportVrac_ExpUE_Qte_EnduitActuel (1026) pairs by wording with
		/// A761_TransportVrac_ExpUE_Qte_EntitreActuel (1610), declared much later.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A762_TransportVrac_ExpUE_Qte_EnduitActuel")]
		A762_TransportVrac_ExpUE_Qte_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A86_NegVins_VenteLocale_QTEPR_EnduitActuel")]
		A86_NegVins_VenteLocale_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A537_OperationUnitaire_ProdSortis_ProduitPur_QTEPR_EnduitActuel")]
		A537_OperationUnitaire_ProdSortis_ProduitPur_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A770_ProdSortis_ProduitPurVendu_Qte_EnduitActuel")]
		A770_ProdSortis_ProduitPurVendu_Qte_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A102_ProdSortis_ProduitPurVendu_QTEPR_EnduitActuel")]
		A102_ProdSortis_ProduitPurVendu_QTEPR_EnduitActuel,
		/// <summary>
		/// A70_VCI_Prelevement_QTEPR_EnduitActuel (1031) and A71_VCI_Prelevement_QTEPR_EnduitActuel
		/// (1673) differ only in the number after A.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A70_VCI_Prelevement_QTEPR_EnduitActuel")]
		A70_VCI_Prelevement_QTEPR_EnduitActuel,
		/// <summary>
		/// Operation_Unitaire_80_En_Suspension_de_Droit (1033) is a prefix of the _EXPDistillation
		/// member at 1032. The same base-and-suffix pattern repeats for 134, 75, 76, 89 and 90 in
		/// the lines that follow.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_80_En_Suspension_de_Droit_EXPDistillation")]
		Operation_Unitaire_80_En_Suspension_de_Droit_EXPDistillation,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_80_En_Suspension_de_Droit")]
		Operation_Unitaire_80_En_Suspension_de_Droit,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_134_En_Suspension_de_Droit_EXPDistillation")]
		Operation_Unitaire_134_En_Suspension_de_Droit_EXPDistillation,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_134_En_Suspension_de_Droit")]
		Operation_Unitaire_134_En_Suspension_de_Droit,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_75_En_Suspension_de_Droit_EXPElaboration")]
		Operation_Unitaire_75_En_Suspension_de_Droit_EXPElaboration,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_75_En_Suspension_de_Droit")]
		Operation_Unitaire_75_En_Suspension_de_Droit,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_76_En_Suspension_de_Droit_EXPElaboration")]
		Operation_Unitaire_76_En_Suspension_de_Droit_EXPElaboration,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_76_En_Suspension_de_Droit")]
		Operation_Unitaire_76_En_Suspension_de_Droit,
		/// <summary>
		/// Operation_Unitaire_89_En_Suspension_de_Droit_EXPElaboration (1039) is one letter away
		/// from the EXPAElaboration member at 882.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_89_En_Suspension_de_Droit_EXPElaboration")]
		Operation_Unitaire_89_En_Suspension_de_Droit_EXPElaboration,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_89_En_Suspension_de_Droit")]
		Operation_Unitaire_89_En_Suspension_de_Droit,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_90_En_Suspension_de_Droit_EXPElaboration")]
		Operation_Unitaire_90_En_Suspension_de_Droit_EXPElaboration,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_90_En_Suspension_de_Droit")]
		Operation_Unitaire_90_En_Suspension_de_Droit,
		/// <summary>
		/// Operation_Unitaire_Recolte_Vin_C5_C6S has value 1044.
		/// Operation_Unitaire_Recolte_Stock_acquitte (1716) shares the prefix
		/// Operation_Unitaire_Recolte_.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_Recolte_Vin_C5_C6S")]
		Operation_Unitaire_Recolte_Vin_C5_C6S,
		/// <summary>
		/// ENR_INV2_20 (1045) begins fifteen ENR_INV codes with values 1045 to 1059. Their suffixes
		/// are not in numeric order, for example ENR_INV2_20 is followed by ENR_INV3_17.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV2_20")]
		ENR_INV2_20,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV3_17")]
		ENR_INV3_17,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV2_05")]
		ENR_INV2_05,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV2_22")]
		ENR_INV2_22,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV3_19")]
		ENR_INV3_19,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV2_13")]
		ENR_INV2_13,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV2_19")]
		ENR_INV2_19,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV3_16")]
		ENR_INV3_16,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV2_06")]
		ENR_INV2_06,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV2_21")]
		ENR_INV2_21,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV3_18")]
		ENR_INV3_18,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV2_07")]
		ENR_INV2_07,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV2_01")]
		ENR_INV2_01,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV3_15")]
		ENR_INV3_15,
		[global::Lanlavik.Data.EnumValueDescription("ENR_INV2_08")]
		ENR_INV2_08,
		/// <summary>
		/// VCI has value 1060. The text VCI also occurs inside many regional codes such as
		/// BO-DS-E_VCI_NOUVEAU and in names like VCISusp, so only an exact comparison finds this
		/// member.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VCI")]
		VCI,
		/// <summary>
		/// MVR_17C (1061) and the MVR codes up to MVR_26B (1077) are one run. MVR_17A (1216) and
		/// MVR_17B (1217) are declared in a later run, so members sharing a number prefix do not
		/// have neighbouring values.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MVR_17C")]
		MVR_17C,
		[global::Lanlavik.Data.EnumValueDescription("MVR_18A")]
		MVR_18A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_18B")]
		MVR_18B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_18C")]
		MVR_18C,
		[global::Lanlavik.Data.EnumValueDescription("MVR_19A")]
		MVR_19A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_19B")]
		MVR_19B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_19C")]
		MVR_19C,
		[global::Lanlavik.Data.EnumValueDescription("MVR_20A")]
		MVR_20A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_20B")]
		MVR_20B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_20C")]
		MVR_20C,
		/// <summary>
		/// MVR_22C (1071) comes before MVR_21A (1072) and MVR_22A (1073), so declaration order does
		/// not follow the number in the name.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MVR_22C")]
		MVR_22C,
		[global::Lanlavik.Data.EnumValueDescription("MVR_21A")]
		MVR_21A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_22A")]
		MVR_22A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_23A")]
		MVR_23A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_24B")]
		MVR_24B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_25B")]
		MVR_25B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_26B")]
		MVR_26B,
		/// <summary>
		/// ADMIN_5M (1078), ADMIN_5MbisBis (1079), ADMIN_5Mbis (1080), ADMIN_5M2 (1081) and
		/// ADMIN_5MA (1082) all start with ADMIN_5M. A StartsWith test returns five members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_5M")]
		ADMIN_5M,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_5MbisBis")]
		ADMIN_5MbisBis,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_5Mbis")]
		ADMIN_5Mbis,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_5M2")]
		ADMIN_5M2,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_5MA")]
		ADMIN_5MA,
		/// <summary>
		/// ADMIN_6D (1083) starts with the same text as ADMIN_6DA (1084) and ADMIN_6DD (1093).
		/// ADMIN_6AA is declared much later, at value 1876.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6D")]
		ADMIN_6D,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6DA")]
		ADMIN_6DA,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6CA")]
		ADMIN_6CA,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6C")]
		ADMIN_6C,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6B")]
		ADMIN_6B,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_5A")]
		ADMIN_5A,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6A")]
		ADMIN_6A,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6BA")]
		ADMIN_6BA,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6BB")]
		ADMIN_6BB,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6CB")]
		ADMIN_6CB,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6DD")]
		ADMIN_6DD,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6E")]
		ADMIN_6E,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6F")]
		ADMIN_6F,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6FF")]
		ADMIN_6FF,
		/// <summary>
		/// ADMIN_38, ADMIN_32, ADMIN_36, ADMIN_33, ADMIN_37 and ADMIN_30 (values 1097 to 1102) are
		/// declared out of numeric order.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_38")]
		ADMIN_38,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_32")]
		ADMIN_32,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_36")]
		ADMIN_36,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_33")]
		ADMIN_33,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_37")]
		ADMIN_37,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_30")]
		ADMIN_30,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_9A")]
		ADMIN_9A,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_9B")]
		ADMIN_9B,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_9C")]
		ADMIN_9C,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_10A")]
		ADMIN_10A,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_10B")]
		ADMIN_10B,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_10C")]
		ADMIN_10C,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_11A")]
		ADMIN_11A,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_11B")]
		ADMIN_11B,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_11C")]
		ADMIN_11C,
		/// <summary>
		/// ADMIN_12B (1112) and ADMIN_12C (1113) have a sibling ADMIN_12A declared far below, at
		/// value 1877.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_12B")]
		ADMIN_12B,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_12C")]
		ADMIN_12C,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_13A")]
		ADMIN_13A,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_13B")]
		ADMIN_13B,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_19A")]
		ADMIN_19A,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_20A")]
		ADMIN_20A,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_21A")]
		ADMIN_21A,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_22B")]
		ADMIN_22B,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_23B")]
		ADMIN_23B,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_24B")]
		ADMIN_24B,
		/// <summary>
		/// ExK (1122) begins a run of short codes starting Ex up to ExE (1139). ExQU, ExBB, ExP and
		/// ExN are declared later, so this run is not the whole family.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ExK")]
		ExK,
		[global::Lanlavik.Data.EnumValueDescription("ExJA")]
		ExJA,
		[global::Lanlavik.Data.EnumValueDescription("ExQ")]
		ExQ,
		[global::Lanlavik.Data.EnumValueDescription("ExR")]
		ExR,
		[global::Lanlavik.Data.EnumValueDescription("ExF")]
		ExF,
		[global::Lanlavik.Data.EnumValueDescription("ExLU")]
		ExLU,
		/// <summary>
		/// ExKA (1128) starts with ExK, and ExJA (1123) with ExJ (1134), so StartsWith on the
		/// shorter code returns both.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ExKA")]
		ExKA,
		[global::Lanlavik.Data.EnumValueDescription("ExD")]
		ExD,
		[global::Lanlavik.Data.EnumValueDescription("ExH")]
		ExH,
		[global::Lanlavik.Data.EnumValueDescription("ExG")]
		ExG,
		[global::Lanlavik.Data.EnumValueDescription("ExAP")]
		ExAP,
		[global::Lanlavik.Data.EnumValueDescription("ExO")]
		ExO,
		[global::Lanlavik.Data.EnumValueDescription("ExA")]
		ExA,
		[global::Lanlavik.Data.EnumValueDescription("ExJ")]
		ExJ,
		[global::Lanlavik.Data.EnumValueDescription("ExI")]
		ExI,
		[global::Lanlavik.Data.EnumValueDescription("ExB")]
		ExB,
		[global::Lanlavik.Data.EnumValueDescription("ExC")]
		ExC,
		[global::Lanlavik.Data.EnumValueDescription("ExE")]
		ExE,
		/// <summary>
		/// SxD (1140) begins the Sx run up to SxV4 (1159). SxD is a prefix of SxDA (1146), and SxM
		/// of SxMA, SxM2, SxM4, SxM5, SxMA4, SxMA5 and SxM6 (1189), declared later.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SxD")]
		SxD,
		[global::Lanlavik.Data.EnumValueDescription("SxMA")]
		SxMA,
		[global::Lanlavik.Data.EnumValueDescription("SxE")]
		SxE,
		[global::Lanlavik.Data.EnumValueDescription("SxM5")]
		SxM5,
		[global::Lanlavik.Data.EnumValueDescription("SxC")]
		SxC,
		[global::Lanlavik.Data.EnumValueDescription("SxB")]
		SxB,
		[global::Lanlavik.Data.EnumValueDescription("SxDA")]
		SxDA,
		[global::Lanlavik.Data.EnumValueDescription("SxM")]
		SxM,
		[global::Lanlavik.Data.EnumValueDescription("SxAL")]
		SxAL,
		[global::Lanlavik.Data.EnumValueDescription("SxF")]
		SxF,
		[global::Lanlavik.Data.EnumValueDescription("SxMA5")]
		SxMA5,
		[global::Lanlavik.Data.EnumValueDescription("SxM2")]
		SxM2,
		[global::Lanlavik.Data.EnumValueDescription("SxM4")]
		SxM4,
		[global::Lanlavik.Data.EnumValueDescription("SxMA4")]
		SxMA4,
		/// <summary>
		/// SxA (1154) is a prefix of SxAL, SxAV, SxAV4 and SxAU (1187), so a StartsWith("SxA") test
		/// returns five members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SxA")]
		SxA,
		[global::Lanlavik.Data.EnumValueDescription("SxAV")]
		SxAV,
		[global::Lanlavik.Data.EnumValueDescription("SxAV4")]
		SxAV4,
		[global::Lanlavik.Data.EnumValueDescription("SxCA")]
		SxCA,
		/// <summary>
		/// SxV (1158) and SxV4 (1159) close the Sx run. SxL (1173) and SxAU (1187) are declared
		/// further down.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SxV")]
		SxV,
		[global::Lanlavik.Data.EnumValueDescription("SxV4")]
		SxV4,
		/// <summary>
		/// MV_13Mbis (1160) to MV_13M (1164) repeat the suffix pattern of ADMIN_5M and MVR_7M.
		/// MV_13M is a prefix of the other four.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MV_13Mbis")]
		MV_13Mbis,
		[global::Lanlavik.Data.EnumValueDescription("MV_13MbisBis")]
		MV_13MbisBis,
		[global::Lanlavik.Data.EnumValueDescription("MV_13M2")]
		MV_13M2,
		[global::Lanlavik.Data.EnumValueDescription("MV_13MA")]
		MV_13MA,
		[global::Lanlavik.Data.EnumValueDescription("MV_13M")]
		MV_13M,
		/// <summary>
		/// MV_24A (1165), MV_26B, MV_25A, MV_27B, MV_24B and MV_25B (1170) are declared out of
		/// numeric order.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MV_24A")]
		MV_24A,
		[global::Lanlavik.Data.EnumValueDescription("MV_26B")]
		MV_26B,
		[global::Lanlavik.Data.EnumValueDescription("MV_25A")]
		MV_25A,
		[global::Lanlavik.Data.EnumValueDescription("MV_27B")]
		MV_27B,
		[global::Lanlavik.Data.EnumValueDescription("MV_24B")]
		MV_24B,
		[global::Lanlavik.Data.EnumValueDescription("MV_25B")]
		MV_25B,
		/// <summary>
		/// ExQU (1171), ExBB (1172), SxL (1173) and ExP (1174) join the Ex and Sx families declared
		/// above, out of their run.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ExQU")]
		ExQU,
		[global::Lanlavik.Data.EnumValueDescription("ExBB")]
		ExBB,
		[global::Lanlavik.Data.EnumValueDescription("SxL")]
		SxL,
		[global::Lanlavik.Data.EnumValueDescription("ExP")]
		ExP,
		/// <summary>
		/// MV_14A (1175), MV_14B, MV_14E, MV_14C and MV_14CA (1185) share the prefix MV_14.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MV_14A")]
		MV_14A,
		[global::Lanlavik.Data.EnumValueDescription("MV_14B")]
		MV_14B,
		[global::Lanlavik.Data.EnumValueDescription("MV_14E")]
		MV_14E,
		[global::Lanlavik.Data.EnumValueDescription("MV_14C")]
		MV_14C,
		/// <summary>
		/// MV_34A (1179) to MV_40A (1186) are single-letter A codes for the numbers 34 to 40.
		/// MV_14CA stands between MV_39A and MV_40A.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MV_34A")]
		MV_34A,
		[global::Lanlavik.Data.EnumValueDescription("MV_35A")]
		MV_35A,
		[global::Lanlavik.Data.EnumValueDescription("MV_36A")]
		MV_36A,
		[global::Lanlavik.Data.EnumValueDescription("MV_37A")]
		MV_37A,
		[global::Lanlavik.Data.EnumValueDescription("MV_38A")]
		MV_38A,
		[global::Lanlavik.Data.EnumValueDescription("MV_39A")]
		MV_39A,
		[global::Lanlavik.Data.EnumValueDescription("MV_14CA")]
		MV_14CA,
		[global::Lanlavik.Data.EnumValueDescription("MV_40A")]
		MV_40A,
		[global::Lanlavik.Data.EnumValueDescription("SxAU")]
		SxAU,
		[global::Lanlavik.Data.EnumValueDescription("ExN")]
		ExN,
		[global::Lanlavik.Data.EnumValueDescription("SxM6")]
		SxM6,
		/// <summary>
		/// MVR_32 (1190) and MVR_34 to MVR_38 (1191 to 1195) have no letter suffix, unlike the
		/// other MVR codes.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MVR_32")]
		MVR_32,
		[global::Lanlavik.Data.EnumValueDescription("MVR_34")]
		MVR_34,
		[global::Lanlavik.Data.EnumValueDescription("MVR_35")]
		MVR_35,
		[global::Lanlavik.Data.EnumValueDescription("MVR_36")]
		MVR_36,
		[global::Lanlavik.Data.EnumValueDescription("MVR_37")]
		MVR_37,
		[global::Lanlavik.Data.EnumValueDescription("MVR_38")]
		MVR_38,
		/// <summary>
		/// MVR_7Mbis (1196), MVR_7MbisBis, MVR_7M2, MVR_7MA and MVR_7M (1200) repeat the ADMIN_5M
		/// suffix pattern, and MVR_7A (1217) is declared later.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MVR_7Mbis")]
		MVR_7Mbis,
		[global::Lanlavik.Data.EnumValueDescription("MVR_7MbisBis")]
		MVR_7MbisBis,
		[global::Lanlavik.Data.EnumValueDescription("MVR_7M2")]
		MVR_7M2,
		[global::Lanlavik.Data.EnumValueDescription("MVR_7MA")]
		MVR_7MA,
		[global::Lanlavik.Data.EnumValueDescription("MVR_7M")]
		MVR_7M,
		/// <summary>
		/// MVR_8A (1201) is a prefix of MVR_8AA (1218). MVR_8B, MVR_8C and MVR_8D have the longer
		/// forms MVR_8BA, MVR_8BB, MVR_8CB, MVR_8CA, MVR_8DA and MVR_8DD, declared in two separate
		/// runs.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MVR_8A")]
		MVR_8A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8B")]
		MVR_8B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8E")]
		MVR_8E,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8C")]
		MVR_8C,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8CA")]
		MVR_8CA,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8D")]
		MVR_8D,
		[global::Lanlavik.Data.EnumValueDescription("MVR_14A")]
		MVR_14A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_14B")]
		MVR_14B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_14C")]
		MVR_14C,
		[global::Lanlavik.Data.EnumValueDescription("MVR_15A")]
		MVR_15A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_15B")]
		MVR_15B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_15C")]
		MVR_15C,
		[global::Lanlavik.Data.EnumValueDescription("MVR_16A")]
		MVR_16A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_16B")]
		MVR_16B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_16C")]
		MVR_16C,
		[global::Lanlavik.Data.EnumValueDescription("MVR_17A")]
		MVR_17A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_17B")]
		MVR_17B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_7A")]
		MVR_7A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8AA")]
		MVR_8AA,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8BA")]
		MVR_8BA,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8BB")]
		MVR_8BB,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8CB")]
		MVR_8CB,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8DA")]
		MVR_8DA,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8DD")]
		MVR_8DD,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8F")]
		MVR_8F,
		[global::Lanlavik.Data.EnumValueDescription("MVR_8FF")]
		MVR_8FF,
		/// <summary>
		/// MVR_11A (1227) to MVR_13C (1235) follow a regular letter sequence A, B, C for each
		/// number.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MVR_11A")]
		MVR_11A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_11B")]
		MVR_11B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_11C")]
		MVR_11C,
		[global::Lanlavik.Data.EnumValueDescription("MVR_12A")]
		MVR_12A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_12B")]
		MVR_12B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_12C")]
		MVR_12C,
		[global::Lanlavik.Data.EnumValueDescription("MVR_13A")]
		MVR_13A,
		[global::Lanlavik.Data.EnumValueDescription("MVR_13B")]
		MVR_13B,
		[global::Lanlavik.Data.EnumValueDescription("MVR_13C")]
		MVR_13C,
		/// <summary>
		/// BE0J2 (1236) to BE0I2 (1257) is a run of BE0 and BF0 codes. BE0J and BE0J2 differ only
		/// in the trailing 2, and so do BE0I and BE0I2, BE0Q and BE0Q2, and BE0R and BE0R2.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BE0J2")]
		BE0J2,
		[global::Lanlavik.Data.EnumValueDescription("BE0X")]
		BE0X,
		[global::Lanlavik.Data.EnumValueDescription("BE0Y")]
		BE0Y,
		[global::Lanlavik.Data.EnumValueDescription("BE0Z")]
		BE0Z,
		[global::Lanlavik.Data.EnumValueDescription("BE0P")]
		BE0P,
		[global::Lanlavik.Data.EnumValueDescription("BE0L")]
		BE0L,
		[global::Lanlavik.Data.EnumValueDescription("BE0Q2")]
		BE0Q2,
		[global::Lanlavik.Data.EnumValueDescription("BE0R2")]
		BE0R2,
		/// <summary>
		/// BF0Y (1244), BF0Z (1245) and BF0X (1246) are three BF0 codes in this run. BF0D, BF0E and
		/// BF0U come much later, at 1899 to 1901.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BF0Y")]
		BF0Y,
		[global::Lanlavik.Data.EnumValueDescription("BF0Z")]
		BF0Z,
		[global::Lanlavik.Data.EnumValueDescription("BF0X")]
		BF0X,
		[global::Lanlavik.Data.EnumValueDescription("BE0D")]
		BE0D,
		[global::Lanlavik.Data.EnumValueDescription("BE0E")]
		BE0E,
		[global::Lanlavik.Data.EnumValueDescription("BE0R")]
		BE0R,
		[global::Lanlavik.Data.EnumValueDescription("BE0F")]
		BE0F,
		[global::Lanlavik.Data.EnumValueDescription("BE0G")]
		BE0G,
		[global::Lanlavik.Data.EnumValueDescription("BE0I")]
		BE0I,
		[global::Lanlavik.Data.EnumValueDescription("BE0J")]
		BE0J,
		[global::Lanlavik.Data.EnumValueDescription("BE0Q")]
		BE0Q,
		[global::Lanlavik.Data.EnumValueDescription("BE0U")]
		BE0U,
		[global::Lanlavik.Data.EnumValueDescription("BE0W")]
		BE0W,
		[global::Lanlavik.Data.EnumValueDescription("BE0I2")]
		BE0I2,
		/// <summary>
		/// RecolteComptabilisee (1258), DestructionCommerciale (1259) and Divers (1260) begin a
		/// short run of mixed-case words. RECOLTE (1307) is a different member written in upper
		/// case.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RecolteComptabilisee")]
		RecolteComptabilisee,
		[global::Lanlavik.Data.EnumValueDescription("DestructionCommerciale")]
		DestructionCommerciale,
		[global::Lanlavik.Data.EnumValueDescription("Divers")]
		Divers,
		[global::Lanlavik.Data.EnumValueDescription("BlodavesStockees")]
		BlodavesStockees,
		/// <summary>
		/// Declassement (1262) and DECLASSEMENT (1308) differ only in letter case, so a
		/// case-insensitive match cannot tell which was meant.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Declassement")]
		Declassement,
		/// <summary>
		/// CapsulesInventaireChampagne (1263) and CapsulesDestockChampagne (1264) share the prefix
		/// Capsules with CapsulesAchatChampagne (2024) and later Capsules members, which are
		/// declared far below.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CapsulesInventaireChampagne")]
		CapsulesInventaireChampagne,
		[global::Lanlavik.Data.EnumValueDescription("CapsulesDestockChampagne")]
		CapsulesDestockChampagne,
		/// <summary>
		/// ChampagneEntreeCercleReglustrage (1265) and the members down to
		/// ChampagneSortieTravailFacon (1271) start with Champagne. The later Champagne run from
		/// 2052 adds many more.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeCercleReglustrage")]
		ChampagneEntreeCercleReglustrage,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeReintegrationCooperative")]
		ChampagneEntreeReintegrationCooperative,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeCercleRetourTravailFacon")]
		ChampagneEntreeCercleRetourTravailFacon,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeReplacementSuspension")]
		ChampagneEntreeReplacementSuspension,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieCercleBouteillePerte")]
		ChampagneSortieCercleBouteillePerte,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieTravailFacon")]
		ChampagneSortieTravailFacon,
		/// <summary>
		/// ivVinAlc_Sortie_Lies_Vinaigre (1271), ivVinAlc_Entree_Production (1272) and
		/// ivVinAlc_Entree_Manipulation (1273) belong to the ivVinAlc family, whose other members
		/// start at 2140.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_Lies_Vinaigre")]
		ivVinAlc_Sortie_Lies_Vinaigre,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_Production")]
		ivVinAlc_Entree_Production,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_Manipulation")]
		ivVinAlc_Entree_Manipulation,
		/// <summary>
		/// S_IDENTIFIE (1274) pairs by ending with AV_IDENTIFIE (1286).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("S_IDENTIFIE")]
		S_IDENTIFIE,
		/// <summary>
		/// AC_DESTINATION (1275) and S_DESTINATION (1287) share an ending. AC_FINANCE, AV_FINANCE
		/// and S_FINANCE do as well.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AC_DESTINATION")]
		AC_DESTINATION,
		[global::Lanlavik.Data.EnumValueDescription("AC_FINANCE")]
		AC_FINANCE,
		[global::Lanlavik.Data.EnumValueDescription("AV_FINANCE")]
		AV_FINANCE,
		/// <summary>
		/// AV_LIVRAISON (1278), AV_PROVENANCE (1279), AV_VRAC (1280) and AV_CONTENANCE (1281) have
		/// S_ twins with the same endings at 1290 to 1293.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AV_LIVRAISON")]
		AV_LIVRAISON,
		[global::Lanlavik.Data.EnumValueDescription("AV_PROVENANCE")]
		AV_PROVENANCE,
		[global::Lanlavik.Data.EnumValueDescription("AV_VRAC")]
		AV_VRAC,
		[global::Lanlavik.Data.EnumValueDescription("AV_CONTENANCE")]
		AV_CONTENANCE,
		[global::Lanlavik.Data.EnumValueDescription("AV_NOMBRE")]
		AV_NOMBRE,
		[global::Lanlavik.Data.EnumValueDescription("AV_ANNEE")]
		AV_ANNEE,
		[global::Lanlavik.Data.EnumValueDescription("AV_IGP")]
		AV_IGP,
		[global::Lanlavik.Data.EnumValueDescription("AV_CENTILISATION")]
		AV_CENTILISATION,
		[global::Lanlavik.Data.EnumValueDescription("AV_PRODMOYENNE")]
		AV_PRODMOYENNE,
		[global::Lanlavik.Data.EnumValueDescription("AV_IDENTIFIE")]
		AV_IDENTIFIE,
		/// <summary>
		/// S_DESTINATION (1287) through S_CONTRATACHAT (1301) form the second S_ run. S_DOM_LOIS
		/// (1288) is the only one with two underscores.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("S_DESTINATION")]
		S_DESTINATION,
		[global::Lanlavik.Data.EnumValueDescription("S_DOM_LOIS")]
		S_DOM_LOIS,
		[global::Lanlavik.Data.EnumValueDescription("S_FINANCE")]
		S_FINANCE,
		[global::Lanlavik.Data.EnumValueDescription("S_LIVRAISON")]
		S_LIVRAISON,
		[global::Lanlavik.Data.EnumValueDescription("S_PROVENANCE")]
		S_PROVENANCE,
		[global::Lanlavik.Data.EnumValueDescription("S_VRAC")]
		S_VRAC,
		[global::Lanlavik.Data.EnumValueDescription("S_CONTENANCE")]
		S_CONTENANCE,
		[global::Lanlavik.Data.EnumValueDescription("S_CENTILISATION")]
		S_CENTILISATION,
		[global::Lanlavik.Data.EnumValueDescription("S_COMPENSATION")]
		S_COMPENSATION,
		[global::Lanlavik.Data.EnumValueDescription("S_PRIXUNIQUE")]
		S_PRIXUNIQUE,
		[global::Lanlavik.Data.EnumValueDescription("S_CAPPARTIEL")]
		S_CAPPARTIEL,
		[global::Lanlavik.Data.EnumValueDescription("S_COMPTABLE")]
		S_COMPTABLE,
		[global::Lanlavik.Data.EnumValueDescription("S_TVA")]
		S_TVA,
		[global::Lanlavik.Data.EnumValueDescription("S_CONTRATACHAT")]
		S_CONTRATACHAT,
		/// <summary>
		/// AC_OBLIG (1302) shares its ending with AV_OBLIG (899) and S_OBLIG (902).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AC_OBLIG")]
		AC_OBLIG,
		/// <summary>
		/// EXCEDENTS_INVENTAIRE (1303) and PERTES (1304) are upper-case words with no prefix.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("EXCEDENTS_INVENTAIRE")]
		EXCEDENTS_INVENTAIRE,
		[global::Lanlavik.Data.EnumValueDescription("PERTES")]
		PERTES,
		/// <summary>
		/// RELOGEMENT_ACQUITTE_NON_SUSP (1305) is a prefix of RELOGEMENT_ACQUITTE_NON_SUSP_SORTIE
		/// (1306). Both also start with RELOGEMENT (2177).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RELOGEMENT_ACQUITTE_NON_SUSP")]
		RELOGEMENT_ACQUITTE_NON_SUSP,
		[global::Lanlavik.Data.EnumValueDescription("RELOGEMENT_ACQUITTE_NON_SUSP_SORTIE")]
		RELOGEMENT_ACQUITTE_NON_SUSP_SORTIE,
		/// <summary>
		/// RECOLTE (1307) and DECLASSEMENT (1308) are upper-case forms. RecolteComptabilisee and
		/// Declassement are distinct members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RECOLTE")]
		RECOLTE,
		[global::Lanlavik.Data.EnumValueDescription("DECLASSEMENT")]
		DECLASSEMENT,
		/// <summary>
		/// SD_DESTRUCTCR (1309) and SD_MANQUANTCR (1310) are the CR partners of SD_DESTRUCTCA (920)
		/// and SD_MANQUANTCA (918).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SD_DESTRUCTCR")]
		SD_DESTRUCTCR,
		[global::Lanlavik.Data.EnumValueDescription("SD_MANQUANTCR")]
		SD_MANQUANTCR,
		/// <summary>
		/// SD_RECOLTEA (1311) and ED_RECOLTEA (1345) share the ending after the prefix, as do
		/// SD_PRODUCA (1312) and ED_PRODUCA (921).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SD_RECOLTEA")]
		SD_RECOLTEA,
		[global::Lanlavik.Data.EnumValueDescription("SD_PRODUCA")]
		SD_PRODUCA,
		/// <summary>
		/// ED_CONSIV (1313), ED_VIN (1314), ED_COMPV (1315), ED_IMPORT (1316), ED_COMPC (1317) and
		/// ED_CONSIC (1318) continue the ED_ family. ED_CONSIV and ED_CONSIC differ only in the
		/// last letter.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ED_CONSIV")]
		ED_CONSIV,
		[global::Lanlavik.Data.EnumValueDescription("ED_VIN")]
		ED_VIN,
		[global::Lanlavik.Data.EnumValueDescription("ED_COMPV")]
		ED_COMPV,
		[global::Lanlavik.Data.EnumValueDescription("ED_IMPORT")]
		ED_IMPORT,
		[global::Lanlavik.Data.EnumValueDescription("ED_COMPC")]
		ED_COMPC,
		[global::Lanlavik.Data.EnumValueDescription("ED_CONSIC")]
		ED_CONSIC,
		[global::Lanlavik.Data.EnumValueDescription("ED_COUPAG")]
		ED_COUPAG,
		[global::Lanlavik.Data.EnumValueDescription("ED_DIST")]
		ED_DIST,
		[global::Lanlavik.Data.EnumValueDescription("ED_TRANSF")]
		ED_TRANSF,
		/// <summary>
		/// ED_ENTREEEDA (1322) and SD_EDAEXPORT (1337) both contain EDA but in different positions.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ED_ENTREEEDA")]
		ED_ENTREEEDA,
		[global::Lanlavik.Data.EnumValueDescription("ED_RETIREDIST")]
		ED_RETIREDIST,
		[global::Lanlavik.Data.EnumValueDescription("ED_SOUTTIRA")]
		ED_SOUTTIRA,
		[global::Lanlavik.Data.EnumValueDescription("ED_EXCEDENTCA")]
		ED_EXCEDENTCA,
		[global::Lanlavik.Data.EnumValueDescription("ED_RETOURCR")]
		ED_RETOURCR,
		/// <summary>
		/// SD_CONSIV (1327), SD_COMPV (1328), SD_COMPC (1329) and SD_CONSIC (1330) are the SD_
		/// partners of the ED_ codes above with the same endings.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SD_CONSIV")]
		SD_CONSIV,
		[global::Lanlavik.Data.EnumValueDescription("SD_COMPV")]
		SD_COMPV,
		[global::Lanlavik.Data.EnumValueDescription("SD_COMPC")]
		SD_COMPC,
		[global::Lanlavik.Data.EnumValueDescription("SD_CONSIC")]
		SD_CONSIC,
		[global::Lanlavik.Data.EnumValueDescription("SD_LICATS")]
		SD_LICATS,
		[global::Lanlavik.Data.EnumValueDescription("SD_PAYS")]
		SD_PAYS,
		[global::Lanlavik.Data.EnumValueDescription("SD_ENLEV")]
		SD_ENLEV,
		[global::Lanlavik.Data.EnumValueDescription("SD_REFINTA")]
		SD_REFINTA,
		[global::Lanlavik.Data.EnumValueDescription("SD_RETIRADEGU")]
		SD_RETIRADEGU,
		[global::Lanlavik.Data.EnumValueDescription("SD_LIVRAISONA")]
		SD_LIVRAISONA,
		/// <summary>
		/// SD_VCI (1334) is the only SD_ code containing VCI.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SD_VCI")]
		SD_VCI,
		[global::Lanlavik.Data.EnumValueDescription("SD_SOUTTIREA")]
		SD_SOUTTIREA,
		[global::Lanlavik.Data.EnumValueDescription("SD_EDAEXPORT")]
		SD_EDAEXPORT,
		[global::Lanlavik.Data.EnumValueDescription("SD_DESTRUCTION")]
		SD_DESTRUCTION,
		[global::Lanlavik.Data.EnumValueDescription("SD_AUTRES")]
		SD_AUTRES,
		/// <summary>
		/// SD_VENTECV (1340) and SD_VENTECR (1341) differ only in the last letter. SD_UTILISATCR
		/// (1342) is the CR partner of SD_UTILISATCA.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SD_VENTECV")]
		SD_VENTECV,
		[global::Lanlavik.Data.EnumValueDescription("SD_VENTECR")]
		SD_VENTECR,
		[global::Lanlavik.Data.EnumValueDescription("SD_UTILISATCR")]
		SD_UTILISATCR,
		/// <summary>
		/// ED_RECOLTEA (1345) is the ED_ partner of SD_RECOLTEA (1311).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ED_RECOLTEA")]
		ED_RECOLTEA,
		/// <summary>
		/// FNPK (1346), FNWY (1347), CGVV (1348), CGVY (1349) and DHYN (1350) are four-letter
		/// codes. The CGV group continues with CGVQ, CGVR, CGVX and CGVZ near the end of the enum.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("FNPK")]
		FNPK,
		[global::Lanlavik.Data.EnumValueDescription("FNWY")]
		FNWY,
		[global::Lanlavik.Data.EnumValueDescription("CGVV")]
		CGVV,
		[global::Lanlavik.Data.EnumValueDescription("CGVY")]
		CGVY,
		[global::Lanlavik.Data.EnumValueDescription("DHYN")]
		DHYN,
		/// <summary>
		/// Vstckdfinlcalcolussuspendu (1351) and Vstckdfinlcalcoluapayeacq (1352) share the prefix
		/// Vstckdfinlcalcolu.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Vstckdfinlcalcolussuspendu")]
		Vstckdfinlcalcolussuspendu,
		[global::Lanlavik.Data.EnumValueDescription("Vstckdfinlcalcoluapayeacq")]
		Vstckdfinlcalcoluapayeacq,
		[global::Lanlavik.Data.EnumValueDescription("Sttotalfincalcul")]
		Sttotalfincalcul,
		/// <summary>
		/// SB_SOR_DR_VSGSA (1354) begins the SB_SOR_ run. DR, PR and MEC form the third segment of
		/// these codes, and a StartsWith("SB_SOR_DR_") test returns four members (1354 to 1357).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_DR_VSGSA")]
		SB_SOR_DR_VSGSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_DR_EXPSGSA")]
		SB_SOR_DR_EXPSGSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_DR_RETSGSA")]
		SB_SOR_DR_RETSGSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_DR_ALCSGSA")]
		SB_SOR_DR_ALCSGSA,
		/// <summary>
		/// SB_SOR_PR_VGG (1358) to SB_SOR_PR_ALCSGSA (1370) are thirteen SB_SOR_PR_ codes. Some end
		/// the same way as SB_SOR_DR_ codes, such as EXPSGSA, RETSGSA and ALCSGSA.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_VGG")]
		SB_SOR_PR_VGG,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_VGSA")]
		SB_SOR_PR_VGSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_VSGVSA")]
		SB_SOR_PR_VSGVSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_VSGDVYSA")]
		SB_SOR_PR_VSGDVYSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_VGVPSADVI")]
		SB_SOR_PR_VGVPSADVI,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_VGVPSA")]
		SB_SOR_PR_VGVPSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_VIPL")]
		SB_SOR_PR_VIPL,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_VIPA")]
		SB_SOR_PR_VIPA,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_EXPSGSA")]
		SB_SOR_PR_EXPSGSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_EXPOPL")]
		SB_SOR_PR_EXPOPL,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_EXPOPA")]
		SB_SOR_PR_EXPOPA,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_RETSGSA")]
		SB_SOR_PR_RETSGSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_PR_ALCSGSA")]
		SB_SOR_PR_ALCSGSA,
		/// <summary>
		/// SB_SOR_MEC_DPLU (1371), SB_SOR_MEC_DPU (1372) and SB_SOR_MEC_RIEP (1373) have entry
		/// counterparts SB_ENT_MEC_DPLU, SB_ENT_MEC_DPU and SB_ENT_MEC_RIEP. Only the entries add
		/// SB_ENT_MEC_RIEA.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_MEC_DPLU")]
		SB_SOR_MEC_DPLU,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_MEC_DPU")]
		SB_SOR_MEC_DPU,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_MEC_RIEP")]
		SB_SOR_MEC_RIEP,
		/// <summary>
		/// MB_SOR_P92_PD (1374), _PL, _PN and _PI (1377) are four codes that differ in their last
		/// two letters. MB_ENT_P77 has the same four endings, while MB_ENT_P78 has only PD, PL and
		/// PN.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MB_SOR_P92_PD")]
		MB_SOR_P92_PD,
		[global::Lanlavik.Data.EnumValueDescription("MB_SOR_P92_PL")]
		MB_SOR_P92_PL,
		[global::Lanlavik.Data.EnumValueDescription("MB_SOR_P92_PN")]
		MB_SOR_P92_PN,
		[global::Lanlavik.Data.EnumValueDescription("MB_SOR_P92_PI")]
		MB_SOR_P92_PI,
		/// <summary>
		/// SB_SOR_DIVER (1378), SB_SOR_INV (1379), SB_SOR_VAR (1380) and SB_SOR_TOT (1381) end as
		/// SB_ENT_DIVER, SB_ENT_INV, SB_ENT_VAR and SB_ENT_TOT do.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_DIVER")]
		SB_SOR_DIVER,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_INV")]
		SB_SOR_INV,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_VAR")]
		SB_SOR_VAR,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_TOT")]
		SB_SOR_TOT,
		/// <summary>
		/// SB_ENT_TRA (1382), SB_ENT_EXP (1383) and SB_ENT_ALC (1384) are SB_ENT_ codes. SB_NON_ALC
		/// (1385) sits between them and the SB_ENT_DR_ group but does not start with SB_ENT_.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_TRA")]
		SB_ENT_TRA,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_EXP")]
		SB_ENT_EXP,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_ALC")]
		SB_ENT_ALC,
		[global::Lanlavik.Data.EnumValueDescription("SB_NON_ALC")]
		SB_NON_ALC,
		/// <summary>
		/// SB_ENT_DR_GG (1386), SB_ENT_DR_GSA and SB_ENT_DR_GVPSA (1388) are the DR entries.
		/// SB_ENT_PR_ has nine codes, from GG (1389) to IPA (1397).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_DR_GG")]
		SB_ENT_DR_GG,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_DR_GSA")]
		SB_ENT_DR_GSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_DR_GVPSA")]
		SB_ENT_DR_GVPSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_PR_GG")]
		SB_ENT_PR_GG,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_PR_GSA")]
		SB_ENT_PR_GSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_PR_GSGVSA")]
		SB_ENT_PR_GSGVSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_PR_GSGDVYSA")]
		SB_ENT_PR_GSGDVYSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_PR_GVPSADVI")]
		SB_ENT_PR_GVPSADVI,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_PR_GVPSA")]
		SB_ENT_PR_GVPSA,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_PR_IPL")]
		SB_ENT_PR_IPL,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_PR_IPA")]
		SB_ENT_PR_IPA,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_MEC_DPLU")]
		SB_ENT_MEC_DPLU,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_MEC_DPU")]
		SB_ENT_MEC_DPU,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_MEC_RIEP")]
		SB_ENT_MEC_RIEP,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_MEC_RIEA")]
		SB_ENT_MEC_RIEA,
		/// <summary>
		/// MB_ENT_P77_PD (1402) to MB_ENT_P78_PN (1408) cover two numbers in the name. The P78
		/// group has three members, one fewer than P77.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MB_ENT_P77_PD")]
		MB_ENT_P77_PD,
		[global::Lanlavik.Data.EnumValueDescription("MB_ENT_P77_PL")]
		MB_ENT_P77_PL,
		[global::Lanlavik.Data.EnumValueDescription("MB_ENT_P77_PN")]
		MB_ENT_P77_PN,
		[global::Lanlavik.Data.EnumValueDescription("MB_ENT_P77_PI")]
		MB_ENT_P77_PI,
		[global::Lanlavik.Data.EnumValueDescription("MB_ENT_P78_PD")]
		MB_ENT_P78_PD,
		[global::Lanlavik.Data.EnumValueDescription("MB_ENT_P78_PL")]
		MB_ENT_P78_PL,
		[global::Lanlavik.Data.EnumValueDescription("MB_ENT_P78_PN")]
		MB_ENT_P78_PN,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_DIVER")]
		SB_ENT_DIVER,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_INV")]
		SB_ENT_INV,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_VAR")]
		SB_ENT_VAR,
		[global::Lanlavik.Data.EnumValueDescription("SB_ENT_TOT")]
		SB_ENT_TOT,
		/// <summary>
		/// SB_SOR_VEN (1413), SB_SOR_EXP (1414), SB_SOR_RET (1415) and SB_SOR_ALC (1416) are short
		/// SB_SOR_ codes declared after the SB_ENT_ run. SB_SOR_EXP is a prefix of SB_SOR_EXPxxx
		/// codes such as SB_SOR_PR_EXPOPL only after PR_, so a StartsWith test on it returns just
		/// itself.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_VEN")]
		SB_SOR_VEN,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_EXP")]
		SB_SOR_EXP,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_RET")]
		SB_SOR_RET,
		[global::Lanlavik.Data.EnumValueDescription("SB_SOR_ALC")]
		SB_SOR_ALC,
		/// <summary>
		/// B820 (1416) to B930 (1431) are sixteen codes of B plus three digits, declared out of
		/// numeric order. For example B920 and B921 differ by one digit.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("B820")]
		B820,
		[global::Lanlavik.Data.EnumValueDescription("B900")]
		B900,
		[global::Lanlavik.Data.EnumValueDescription("B870")]
		B870,
		[global::Lanlavik.Data.EnumValueDescription("B910")]
		B910,
		[global::Lanlavik.Data.EnumValueDescription("B920")]
		B920,
		[global::Lanlavik.Data.EnumValueDescription("B921")]
		B921,
		[global::Lanlavik.Data.EnumValueDescription("B905")]
		B905,
		[global::Lanlavik.Data.EnumValueDescription("B950")]
		B950,
		[global::Lanlavik.Data.EnumValueDescription("B951")]
		B951,
		[global::Lanlavik.Data.EnumValueDescription("B400")]
		B400,
		[global::Lanlavik.Data.EnumValueDescription("B740")]
		B740,
		[global::Lanlavik.Data.EnumValueDescription("B730")]
		B730,
		[global::Lanlavik.Data.EnumValueDescription("B755")]
		B755,
		[global::Lanlavik.Data.EnumValueDescription("B780")]
		B780,
		[global::Lanlavik.Data.EnumValueDescription("B770")]
		B770,
		[global::Lanlavik.Data.EnumValueDescription("B930")]
		B930,
		/// <summary>
		/// SortieCorrectionInventaire (1432) begins a run of Sortie words that ends at
		/// SortieTransformationPF (1452). SortieRepl (1507) and SortieVente (1506) are declared
		/// later.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SortieCorrectionInventaire")]
		SortieCorrectionInventaire,
		[global::Lanlavik.Data.EnumValueDescription("SortieCRD")]
		SortieCRD,
		[global::Lanlavik.Data.EnumValueDescription("SortieDSAFacture")]
		SortieDSAFacture,
		/// <summary>
		/// SortieTravailAFaconEmbouteillage (1435) and SortieTravailAFaconDistillation (1437) both
		/// start with SortieTravailAFacon (1436), so a StartsWith test on that code returns three
		/// members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SortieTravailAFaconEmbouteillage")]
		SortieTravailAFaconEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("SortieTravailAFacon")]
		SortieTravailAFacon,
		[global::Lanlavik.Data.EnumValueDescription("SortieTravailAFaconDistillation")]
		SortieTravailAFaconDistillation,
		[global::Lanlavik.Data.EnumValueDescription("SortieDSAEx")]
		SortieDSAEx,
		[global::Lanlavik.Data.EnumValueDescription("SortiePertesLiees")]
		SortiePertesLiees,
		[global::Lanlavik.Data.EnumValueDescription("SortieManipulation")]
		SortieManipulation,
		/// <summary>
		/// Neant has value 1442. It is declared among Sortie codes but does not start with Sortie.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Neant")]
		Neant,
		[global::Lanlavik.Data.EnumValueDescription("SortieRelogement")]
		SortieRelogement,
		/// <summary>
		/// SortieDAAContrat (1444), SortieDAAExport (1445), SortieDAACRD (1446) and SortieDAAFrance
		/// (1447) share the prefix SortieDAA.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SortieDAAContrat")]
		SortieDAAContrat,
		[global::Lanlavik.Data.EnumValueDescription("SortieDAAExport")]
		SortieDAAExport,
		[global::Lanlavik.Data.EnumValueDescription("SortieDAACRD")]
		SortieDAACRD,
		[global::Lanlavik.Data.EnumValueDescription("SortieDAAFrance")]
		SortieDAAFrance,
		[global::Lanlavik.Data.EnumValueDescription("SortieRenonciation")]
		SortieRenonciation,
		[global::Lanlavik.Data.EnumValueDescription("SortieRepli")]
		SortieRepli,
		[global::Lanlavik.Data.EnumValueDescription("SortieDeclassement")]
		SortieDeclassement,
		[global::Lanlavik.Data.EnumValueDescription("SortieTransfertProduitFini")]
		SortieTransfertProduitFini,
		[global::Lanlavik.Data.EnumValueDescription("SortieConsommationDegust")]
		SortieConsommationDegust,
		[global::Lanlavik.Data.EnumValueDescription("SortieTransformationPF")]
		SortieTransformationPF,
		/// <summary>
		/// E21_Stock_tenu_au_cours_de_la_période (1453) and E22_Entrées_... (1456) contain accented
		/// letters in both the member name and the code. Stored codes and name lookups have to keep
		/// those characters intact.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("E21_Stock_tenu_au_cours_de_la_période")]
		E21_Stock_tenu_au_cours_de_la_période,
		[global::Lanlavik.Data.EnumValueDescription("E24_Correction_d_inventaire")]
		E24_Correction_d_inventaire,
		[global::Lanlavik.Data.EnumValueDescription("E16_Achat_de_vin_avec_CRD")]
		E16_Achat_de_vin_avec_CRD,
		[global::Lanlavik.Data.EnumValueDescription("E22_Entrées_de_produits_en_retour_d_opération_hors_production")]
		E22_Entrées_de_produits_en_retour_d_opération_hors_production,
		/// <summary>
		/// DRMDEMATEntréesAlcoolPur (1457) begins the DRMDEMAT run, which goes to
		/// DRMDEMATSortiesVinAcquittéSurInventaireDeTransmission (1472). Several of these names
		/// contain é, so comparisons have to be made on the exact characters.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATEntréesAlcoolPur")]
		DRMDEMATEntréesAlcoolPur,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATEntréesDRA")]
		DRMDEMATEntréesDRA,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATSortiesDRA")]
		DRMDEMATSortiesDRA,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATAutresSortiesDeVinSusp")]
		DRMDEMATAutresSortiesDeVinSusp,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATStocksCapsules")]
		DRMDEMATStocksCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATSortiesVinAcquittéAConsommation")]
		DRMDEMATSortiesVinAcquittéAConsommation,
		/// <summary>
		/// DRMDEMATEntréeDesCapsules (1463) is a prefix of the two members after it, which add
		/// SurRetourParCession and PropriétéDuRedevable.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATEntréeDesCapsules")]
		DRMDEMATEntréeDesCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATEntréeDesCapsulesSurRetourParCession")]
		DRMDEMATEntréeDesCapsulesSurRetourParCession,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATEntréeDesCapsulesPropriétéDuRedevable")]
		DRMDEMATEntréeDesCapsulesPropriétéDuRedevable,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATSortiesVinAcquittéAReplaceOuRéintégrationEnSus")]
		DRMDEMATSortiesVinAcquittéAReplaceOuRéintégrationEnSus,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATSortieDesCapsulesDestruction")]
		DRMDEMATSortieDesCapsulesDestruction,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATSortieDesCapsulesInventaire")]
		DRMDEMATSortieDesCapsulesInventaire,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATSortieDesCapsulesUtilisationAutreQueVin")]
		DRMDEMATSortieDesCapsulesUtilisationAutreQueVin,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATAutresSortiesVinAcquittéDeclassementOuDéclassifi")]
		DRMDEMATAutresSortiesVinAcquittéDeclassementOuDéclassifi,
		/// <summary>
		/// AucunCode has value 1471 and is declared inside the DRMDEMAT run, although it does not
		/// start with DRMDEMAT.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AucunCode")]
		AucunCode,
		[global::Lanlavik.Data.EnumValueDescription("DRMDEMATSortiesVinAcquittéSurInventaireDeTransmission")]
		DRMDEMATSortiesVinAcquittéSurInventaireDeTransmission,
		/// <summary>
		/// BalanceBalise020 has value 1473. The trailing digits are part of the code.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("BalanceBalise020")]
		BalanceBalise020,
		/// <summary>
		/// StocksSuspendus (1474), StocksAcquittes (1475) and StocksCapsules (1476) start with
		/// Stocks. StocksInventaireOuvertureChampagneSortie (2025) and other Stocks members are
		/// declared far below.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("StocksSuspendus")]
		StocksSuspendus,
		[global::Lanlavik.Data.EnumValueDescription("StocksAcquittes")]
		StocksAcquittes,
		[global::Lanlavik.Data.EnumValueDescription("StocksCapsules")]
		StocksCapsules,
		/// <summary>
		/// VRepli (1477) is a prefix of VRepliSortie (1496). VDecl (1478) and VCISusp (1479) have
		/// Sortie forms at 1497 and 1498.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VRepli")]
		VRepli,
		[global::Lanlavik.Data.EnumValueDescription("VDecl")]
		VDecl,
		[global::Lanlavik.Data.EnumValueDescription("VCISusp")]
		VCISusp,
		[global::Lanlavik.Data.EnumValueDescription("VReceU")]
		VReceU,
		[global::Lanlavik.Data.EnumValueDescription("VMFP")]
		VMFP,
		/// <summary>
		/// TransfertComptaMatCession (1482) and TransfertComptaMatiereCession (1903) are two
		/// members whose names differ by iere. TransfCompMat (1492) and TransfertComptaMatiere
		/// (1915) are two more.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("TransfertComptaMatCession")]
		TransfertComptaMatCession,
		/// <summary>
		/// RetMarchTax (1483), RetMarchAcq (1484) and RetMarchSusp (1485) share the prefix
		/// RetMarch. RetourMarchandiseTaxees (1904) and RetourMarchandiseNonTaxees (1905) are
		/// separate, longer members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RetMarchTax")]
		RetMarchTax,
		[global::Lanlavik.Data.EnumValueDescription("RetMarchAcq")]
		RetMarchAcq,
		[global::Lanlavik.Data.EnumValueDescription("RetMarchSusp")]
		RetMarchSusp,
		/// <summary>
		/// VHCRD (1486) and VHNCRD (1487) differ by one letter.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VHCRD")]
		VHCRD,
		[global::Lanlavik.Data.EnumValueDescription("VHNCRD")]
		VHNCRD,
		/// <summary>
		/// VRegul has value 1488 and Vregul has value 1504. They differ only in the case of one
		/// letter, so a case-insensitive lookup cannot tell them apart.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VRegul")]
		VRegul,
		[global::Lanlavik.Data.EnumValueDescription("VExpExp")]
		VExpExp,
		[global::Lanlavik.Data.EnumValueDescription("VSortContrat")]
		VSortContrat,
		[global::Lanlavik.Data.EnumValueDescription("TransfCompMat")]
		TransfCompMat,
		/// <summary>
		/// VVracsansContrat (1491) and VVracacquite (1492) share the prefix VVrac. VVRCRD (1493)
		/// and VVRCRDAcqApBC (1494) share the prefix VVRCRD.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VVracsansContrat")]
		VVracsansContrat,
		[global::Lanlavik.Data.EnumValueDescription("VVracacquite")]
		VVracacquite,
		[global::Lanlavik.Data.EnumValueDescription("VVRCRD")]
		VVRCRD,
		[global::Lanlavik.Data.EnumValueDescription("VVRCRDAcqApBC")]
		VVRCRDAcqApBC,
		[global::Lanlavik.Data.EnumValueDescription("VRepliSortie")]
		VRepliSortie,
		[global::Lanlavik.Data.EnumValueDescription("VDeclSortie")]
		VDeclSortie,
		[global::Lanlavik.Data.EnumValueDescription("VCISuspSortie")]
		VCISuspSortie,
		/// <summary>
		/// VMEMBOU (1499), VMret (1500) and VMbout (1503) share VM only when case is ignored.
		/// VMbout and VMEMBOU differ in case as well as letters.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VMEMBOU")]
		VMEMBOU,
		[global::Lanlavik.Data.EnumValueDescription("VMret")]
		VMret,
		[global::Lanlavik.Data.EnumValueDescription("VDegus")]
		VDegus,
		[global::Lanlavik.Data.EnumValueDescription("VSORJETE")]
		VSORJETE,
		[global::Lanlavik.Data.EnumValueDescription("VMbout")]
		VMbout,
		[global::Lanlavik.Data.EnumValueDescription("Vregul")]
		Vregul,
		/// <summary>
		/// VEntAchete (1505) pairs by wording with VEntAutre (983).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VEntAchete")]
		VEntAchete,
		/// <summary>
		/// SortieVente (1506) and SortieRepl (1507) are declared apart from the Sortie run that
		/// starts at 1432.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SortieVente")]
		SortieVente,
		[global::Lanlavik.Data.EnumValueDescription("SortieRepl")]
		SortieRepl,
		/// <summary>
		/// VIN_AOC_MOUSSEUX (1508) begins a product family where most members have a _PERIM twin,
		/// for example VIN_AOC_MOUSSEUX and VIN_AOC_MOUSSEUX_PERIM (1509). Stripping _PERIM from a
		/// code gives its twin only where both exist.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VIN_AOC_MOUSSEUX")]
		VIN_AOC_MOUSSEUX,
		[global::Lanlavik.Data.EnumValueDescription("VIN_AOC_MOUSSEUX_PERIM")]
		VIN_AOC_MOUSSEUX_PERIM,
		[global::Lanlavik.Data.EnumValueDescription("VIN_AOC_TRANQUILLE")]
		VIN_AOC_TRANQUILLE,
		[global::Lanlavik.Data.EnumValueDescription("VIN_AOC_TRANQUILLE_PERIM")]
		VIN_AOC_TRANQUILLE_PERIM,
		[global::Lanlavik.Data.EnumValueDescription("VIN_DE_LIQUEUR")]
		VIN_DE_LIQUEUR,
		[global::Lanlavik.Data.EnumValueDescription("VIN_DE_LIQUEUR_PERIM")]
		VIN_DE_LIQUEUR_PERIM,
		/// <summary>
		/// VIN_DE_POMME_ET_POIRE (1514), BOISSON_IG (1515), BOISSON_SANS_IG (1516) and
		/// FILTRAGE_SORTIE (1517) have no _PERIM twin.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VIN_DE_POMME_ET_POIRE")]
		VIN_DE_POMME_ET_POIRE,
		[global::Lanlavik.Data.EnumValueDescription("BOISSON_IG")]
		BOISSON_IG,
		[global::Lanlavik.Data.EnumValueDescription("BOISSON_SANS_IG")]
		BOISSON_SANS_IG,
		[global::Lanlavik.Data.EnumValueDescription("FILTRAGE_SORTIE")]
		FILTRAGE_SORTIE,
		/// <summary>
		/// MOUTS_AOC (1518) to MOUTS_SANS_IG_PARTIELLE_PERIM (1529) cover the AOC, IG and SANS_IG
		/// forms, each with PERIM, PARTIELLE and PARTIELLE_PERIM variants. MOUTS_IG is a prefix of
		/// all four IG members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_AOC")]
		MOUTS_AOC,
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_AOC_PERIM")]
		MOUTS_AOC_PERIM,
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_AOC_PARTIELLE")]
		MOUTS_AOC_PARTIELLE,
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_AOC_PARTIELLE_PERIM")]
		MOUTS_AOC_PARTIELLE_PERIM,
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_IG")]
		MOUTS_IG,
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_IG_PERIM")]
		MOUTS_IG_PERIM,
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_IG_PARTIELLE")]
		MOUTS_IG_PARTIELLE,
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_IG_PARTIELLE_PERIM")]
		MOUTS_IG_PARTIELLE_PERIM,
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_SANS_IG")]
		MOUTS_SANS_IG,
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_SANS_IG_PERIM")]
		MOUTS_SANS_IG_PERIM,
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_SANS_IG_PARTIELLE")]
		MOUTS_SANS_IG_PARTIELLE,
		[global::Lanlavik.Data.EnumValueDescription("MOUTS_SANS_IG_PARTIELLE_PERIM")]
		MOUTS_SANS_IG_PARTIELLE_PERIM,
		/// <summary>
		/// RAISINS_FRAIS (1530) to RAISINS_FRAIS_PARTIELLE_PERIM (1533) follow the same four-way
		/// pattern. RAISINS_SEC (1541) has no variants.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("RAISINS_FRAIS")]
		RAISINS_FRAIS,
		[global::Lanlavik.Data.EnumValueDescription("RAISINS_FRAIS_PERIM")]
		RAISINS_FRAIS_PERIM,
		[global::Lanlavik.Data.EnumValueDescription("RAISINS_FRAIS_PARTIELLE")]
		RAISINS_FRAIS_PARTIELLE,
		[global::Lanlavik.Data.EnumValueDescription("RAISINS_FRAIS_PARTIELLE_PERIM")]
		RAISINS_FRAIS_PARTIELLE_PERIM,
		/// <summary>
		/// PLANTS_FERMENTES_PRODUITS_AOC (1534) and its _PERIM form use the long wording, while the
		/// members from 1536 onward use PLANTS_FERM_PROD_. A StartsWith("PLANTS_FERM_PROD") test
		/// does not return 1534 or 1535.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("PLANTS_FERMENTES_PRODUITS_AOC")]
		PLANTS_FERMENTES_PRODUITS_AOC,
		[global::Lanlavik.Data.EnumValueDescription("PLANTS_FERMENTES_PRODUITS_AOC_PERIM")]
		PLANTS_FERMENTES_PRODUITS_AOC_PERIM,
		[global::Lanlavik.Data.EnumValueDescription("PLANTS_FERM_PROD_AOC_PARTIELLE")]
		PLANTS_FERM_PROD_AOC_PARTIELLE,
		[global::Lanlavik.Data.EnumValueDescription("PLANTS_FERM_PROD_AOC_PARTIELLE_PERIM")]
		PLANTS_FERM_PROD_AOC_PARTIELLE_PERIM,
		[global::Lanlavik.Data.EnumValueDescription("PLANTS_FERM_PROD_IG")]
		PLANTS_FERM_PROD_IG,
		[global::Lanlavik.Data.EnumValueDescription("PLANTS_FERM_PROD_IG_PERIM")]
		PLANTS_FERM_PROD_IG_PERIM,
		/// <summary>
		/// PLANTS_FERM_PROD_IG_PARTIELLE (1540) has no _PERIM twin in this enum.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("PLANTS_FERM_PROD_IG_PARTIELLE")]
		PLANTS_FERM_PROD_IG_PARTIELLE,
		[global::Lanlavik.Data.EnumValueDescription("RAISINS_SEC")]
		RAISINS_SEC,
		/// <summary>
		/// AUTRES_ALCOOLS (1542), AUTRES_ALCOOLS_PERIM (1543) and AUTRESALCOOLSVOLUMEPARTIEL (1547)
		/// write the same opening with and without an underscore.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AUTRES_ALCOOLS")]
		AUTRES_ALCOOLS,
		[global::Lanlavik.Data.EnumValueDescription("AUTRES_ALCOOLS_PERIM")]
		AUTRES_ALCOOLS_PERIM,
		/// <summary>
		/// ALCOOLS (1544), ALCOOLS_PERIM (1545), ALCOOLS_PARTIEL (1546) and ALCOOLS_PARTIEL_PERIM
		/// (1550) start with ALCOOLS. ALCOPERIMPARTIEL (1549) does not.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("ALCOOLS")]
		ALCOOLS,
		[global::Lanlavik.Data.EnumValueDescription("ALCOOLS_PERIM")]
		ALCOOLS_PERIM,
		[global::Lanlavik.Data.EnumValueDescription("ALCOOLS_PARTIEL")]
		ALCOOLS_PARTIEL,
		[global::Lanlavik.Data.EnumValueDescription("AUTRESALCOOLSVOLUMEPARTIEL")]
		AUTRESALCOOLSVOLUMEPARTIEL,
		[global::Lanlavik.Data.EnumValueDescription("AUTRESALCOOLSVOLUMEPARTIELPERIM")]
		AUTRESALCOOLSVOLUMEPARTIELPERIM,
		[global::Lanlavik.Data.EnumValueDescription("ALCOPERIMPARTIEL")]
		ALCOPERIMPARTIEL,
		[global::Lanlavik.Data.EnumValueDescription("ALCOOLS_PARTIEL_PERIM")]
		ALCOOLS_PARTIEL_PERIM,
		/// <summary>
		/// MOUTSPARTIELCONCENTRE (1551) and MOUSTSCONCENTREPARTIEL (1552) spell MOUTS and MOUSTS
		/// differently and order the words differently, and both are members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MOUTSPARTIELCONCENTRE")]
		MOUTSPARTIELCONCENTRE,
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSCONCENTREPARTIEL")]
		MOUSTSCONCENTREPARTIEL,
		/// <summary>
		/// MOUSTSCONCENTREPARTIELPERIM (1553) and MOUSTSCONCENTREPARTIELPERIME (1554) differ only
		/// in a final E. The same PERIM/PERIME split appears for MOUSTSCONCENTREPERIM (1561) and
		/// MOUSTSCONCENTREPERIME (1562).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSCONCENTREPARTIELPERIM")]
		MOUSTSCONCENTREPARTIELPERIM,
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSCONCENTREPARTIELPERIME")]
		MOUSTSCONCENTREPARTIELPERIME,
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSRECONSTITUESPARTIEL")]
		MOUSTSRECONSTITUESPARTIEL,
		/// <summary>
		/// MOUSTSREC (1556) is a prefix of MOUSTSRECPARTIELPERIM (1557) and of every
		/// MOUSTSRECONSTITUES member, so StartsWith on this code returns several members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSREC")]
		MOUSTSREC,
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSRECPARTIELPERIM")]
		MOUSTSRECPARTIELPERIM,
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSRECONSTITUESPARTIELPERIM")]
		MOUSTSRECONSTITUESPARTIELPERIM,
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSCONCENTRE")]
		MOUSTSCONCENTRE,
		[global::Lanlavik.Data.EnumValueDescription("CONCENTRE")]
		CONCENTRE,
		[global::Lanlavik.Data.EnumValueDescription("CONCENTREPERIM")]
		CONCENTREPERIM,
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSCONCENTREPERIM")]
		MOUSTSCONCENTREPERIM,
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSCONCENTREPERIME")]
		MOUSTSCONCENTREPERIME,
		/// <summary>
		/// MOUSTSRECONSTITUES (1563) and MOUTSRECONSTITUES (1564) differ only by an S, as do
		/// MOUSTSRECONSTITUESPERIM (1565) and MOUTSRECONSTITUESPERIM (1566).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSRECONSTITUES")]
		MOUSTSRECONSTITUES,
		[global::Lanlavik.Data.EnumValueDescription("MOUTSRECONSTITUES")]
		MOUTSRECONSTITUES,
		[global::Lanlavik.Data.EnumValueDescription("MOUSTSRECONSTITUESPERIM")]
		MOUSTSRECONSTITUESPERIM,
		[global::Lanlavik.Data.EnumValueDescription("MOUTSRECONSTITUESPERIM")]
		MOUTSRECONSTITUESPERIM,
		/// <summary>
		/// JUS (1567) is a prefix of JUSPARTIEL (1569), JUSPERIM (1570), JUSPERIME (1572) and
		/// JUSTABLE (1578). JUSPERIM and JUSPERIME differ by a final E.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("JUS")]
		JUS,
		[global::Lanlavik.Data.EnumValueDescription("PARHUILE")]
		PARHUILE,
		[global::Lanlavik.Data.EnumValueDescription("JUSPARTIEL")]
		JUSPARTIEL,
		[global::Lanlavik.Data.EnumValueDescription("JUSPERIM")]
		JUSPERIM,
		/// <summary>
		/// CONCENTREENT (1571) ends with ENT, as does AUTREALCOOLCONCENTREENT (1573). CONCENTRE
		/// (1559) is a prefix of CONCENTREENT and CONCENTREPERIM.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CONCENTREENT")]
		CONCENTREENT,
		[global::Lanlavik.Data.EnumValueDescription("JUSPERIME")]
		JUSPERIME,
		/// <summary>
		/// VINSANSDOCVITIVINI (1572) and VINSSANSDOCVITIVINI (1574) differ only by one S. Their
		/// PERIM forms (1575, 1576) differ the same way.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VINSANSDOCVITIVINI")]
		VINSANSDOCVITIVINI,
		[global::Lanlavik.Data.EnumValueDescription("AUTREALCOOLCONCENTREENT")]
		AUTREALCOOLCONCENTREENT,
		[global::Lanlavik.Data.EnumValueDescription("VINSSANSDOCVITIVINI")]
		VINSSANSDOCVITIVINI,
		[global::Lanlavik.Data.EnumValueDescription("VINSANSDOCVITIVINIPERIM")]
		VINSANSDOCVITIVINIPERIM,
		[global::Lanlavik.Data.EnumValueDescription("VINSSANSDOCVITIVINIPERIM")]
		VINSSANSDOCVITIVINIPERIM,
		/// <summary>
		/// JUSTABLE (1578), MOUTSATABLE (1579) and MOUTSATABLEPERIM (1580) end with TABLE. JUSTABLE
		/// starts with JUS.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("JUSTABLE")]
		JUSTABLE,
		[global::Lanlavik.Data.EnumValueDescription("MOUTSATABLE")]
		MOUTSATABLE,
		[global::Lanlavik.Data.EnumValueDescription("MOUTSATABLEPERIM")]
		MOUTSATABLEPERIM,
		/// <summary>
		/// SANGRIA (1581) and SANGRIA_PERIM (1582) are a plain pair.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("SANGRIA")]
		SANGRIA,
		[global::Lanlavik.Data.EnumValueDescription("SANGRIA_PERIM")]
		SANGRIA_PERIM,
		/// <summary>
		/// TRANSFORMVRACCAP (1583), VINTRANSFORMBOISSONS (1584) and VINTRANSFORMBOISSONSCAP (1585)
		/// all contain TRANSFORM. The middle one is a prefix of the last.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("TRANSFORMVRACCAP")]
		TRANSFORMVRACCAP,
		[global::Lanlavik.Data.EnumValueDescription("VINTRANSFORMBOISSONS")]
		VINTRANSFORMBOISSONS,
		[global::Lanlavik.Data.EnumValueDescription("VINTRANSFORMBOISSONSCAP")]
		VINTRANSFORMBOISSONSCAP,
		[global::Lanlavik.Data.EnumValueDescription("ALCOOLDISTILLEVIN")]
		ALCOOLDISTILLEVIN,
		/// <summary>
		/// PIED_CUVE (1587), INTENT_AOC (1588), INTENTION_AOC_PERIME (1589) and INTENTION_PANACHAGE
		/// (1590) use INTENT and INTENTION, so a StartsWith("INTENTION") test misses INTENT_AOC.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("PIED_CUVE")]
		PIED_CUVE,
		[global::Lanlavik.Data.EnumValueDescription("INTENT_AOC")]
		INTENT_AOC,
		[global::Lanlavik.Data.EnumValueDescription("INTENTION_AOC_PERIME")]
		INTENTION_AOC_PERIME,
		[global::Lanlavik.Data.EnumValueDescription("INTENTION_PANACHAGE")]
		INTENTION_PANACHAGE,
		/// <summary>
		/// AVECHANGEMENTDESTCAPSULE (1591) is a prefix of AVECHANGEMENTDESTCAPSULEPERIME (1594),
		/// ...PERIM (1596) and all the ...VINSSANSDOCVITIVINI members from 1600. Both PERIME and
		/// PERIM forms exist and are separate.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AVECHANGEMENTDESTCAPSULE")]
		AVECHANGEMENTDESTCAPSULE,
		/// <summary>
		/// VINSTRANQUILLESPRODUITSAOCNONCOMPTEA (1592) and its PERIM form (1593) are spelled
		/// TRANQUILLES, while VINSTRANQUILPRODUITSAOCNONCOMPTEAPERIME (1595) is spelled TRANQUIL.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("VINSTRANQUILLESPRODUITSAOCNONCOMPTEA")]
		VINSTRANQUILLESPRODUITSAOCNONCOMPTEA,
		[global::Lanlavik.Data.EnumValueDescription("VINSTRANQUILLESPRODUITSAOCNONCOMPTEAPERIM")]
		VINSTRANQUILLESPRODUITSAOCNONCOMPTEAPERIM,
		[global::Lanlavik.Data.EnumValueDescription("AVECHANGEMENTDESTCAPSULEPERIME")]
		AVECHANGEMENTDESTCAPSULEPERIME,
		[global::Lanlavik.Data.EnumValueDescription("VINSTRANQUILPRODUITSAOCNONCOMPTEAPERIME")]
		VINSTRANQUILPRODUITSAOCNONCOMPTEAPERIME,
		[global::Lanlavik.Data.EnumValueDescription("AVECHANGEMENTDESTCAPSULEPERIM")]
		AVECHANGEMENTDESTCAPSULEPERIM,
		/// <summary>
		/// CRDDESTCAPSULE (1597) is a prefix of CRDDESTCAPSULEPERIM (1599) and of the three
		/// CRDDESTCAPSULEVINSSANSDOCVITIVINI members (1606 to 1608).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("CRDDESTCAPSULE")]
		CRDDESTCAPSULE,
		/// <summary>
		/// MOUTSRECONSTITUESPARTPERIME has value 1598 and uses PART, not PARTIEL.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("MOUTSRECONSTITUESPARTPERIME")]
		MOUTSRECONSTITUESPARTPERIME,
		[global::Lanlavik.Data.EnumValueDescription("CRDDESTCAPSULEPERIM")]
		CRDDESTCAPSULEPERIM,
		/// <summary>
		/// The AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINI family (1600 to 1605) has plain,
		/// ACQUITTE and SUSPENDU forms, each with and without PERIME.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINI")]
		AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINI,
		[global::Lanlavik.Data.EnumValueDescription("AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIACQUITTE")]
		AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIACQUITTE,
		[global::Lanlavik.Data.EnumValueDescription("AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINISUSPENDU")]
		AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINISUSPENDU,
		[global::Lanlavik.Data.EnumValueDescription("AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIPERIME")]
		AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIPERIME,
		[global::Lanlavik.Data.EnumValueDescription("AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIPERIMEACQUITTE")]
		AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIPERIMEACQUITTE,
		[global::Lanlavik.Data.EnumValueDescription("AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIPERIMESUSPENDU")]
		AVECHANGEMENTDESTCAPSULEVINSSANSDOCVITIVINIPERIMESUSPENDU,
		[global::Lanlavik.Data.EnumValueDescription("CRDDESTCAPSULEVINSSANSDOCVITIVINI")]
		CRDDESTCAPSULEVINSSANSDOCVITIVINI,
		[global::Lanlavik.Data.EnumValueDescription("CRDDESTCAPSULEVINSSANSDOCVITIVINIACQUITTE")]
		CRDDESTCAPSULEVINSSANSDOCVITIVINIACQUITTE,
		[global::Lanlavik.Data.EnumValueDescription("CRDDESTCAPSULEVINSSANSDOCVITIVINISUSPENDU")]
		CRDDESTCAPSULEVINSSANSDOCVITIVINISUSPENDU,
		/// <summary>
		/// A761_TransportVrac_ExpUE_Qte_EntitreActuel (1610) starts the second batch of A-numbered
		/// members. Its Enduit twin A762 has value 1026.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A761_TransportVrac_ExpUE_Qte_EntitreActuel")]
		A761_TransportVrac_ExpUE_Qte_EntitreActuel,
		/// <summary>
		/// A123_NegVins_VenteLocale_QTEPR_EntitreActuel (1611) pairs with
		/// A86_NegVins_VenteLocale_QTEPR_EnduitActuel (1027). The numbers after A are not related
		/// in a way the code shows.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A123_NegVins_VenteLocale_QTEPR_EntitreActuel")]
		A123_NegVins_VenteLocale_QTEPR_EntitreActuel,
		/// <summary>
		/// A87_Viticulteurs_VenteDirect_QTEPR_EnduitActuel (1612) and
		/// A124_Viticulteurs_VenteDirect_QTEPR_EntitreActuel (1613) differ in the number and in the
		/// Enduit/Entitre ending.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A87_Viticulteurs_VenteDirect_QTEPR_EnduitActuel")]
		A87_Viticulteurs_VenteDirect_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A124_Viticulteurs_VenteDirect_QTEPR_EntitreActuel")]
		A124_Viticulteurs_VenteDirect_QTEPR_EntitreActuel,
		/// <summary>
		/// A534_OperationUnitaire_Fabrication (1614), A768_Fabrication (1615) and A97_Fabrications
		/// (1616) all end QTEPR_EnduitActuel or Qte_EnduitActuel. Their Entitre forms are A518
		/// (1617) and A115 (1618).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A534_OperationUnitaire_Fabrication_QTEPR_EnduitActuel")]
		A534_OperationUnitaire_Fabrication_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A768_Fabrication_Qte_EnduitActuel")]
		A768_Fabrication_Qte_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A97_Fabrications_QTEPR_EnduitActuel")]
		A97_Fabrications_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A518_OperationUnitaire_Fabrication_QTEPR_EntitreActuel")]
		A518_OperationUnitaire_Fabrication_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A115_Fabrications_QTEPR_EntitreActuel")]
		A115_Fabrications_QTEPR_EntitreActuel,
		/// <summary>
		/// A531_OperationUnitaire_PertesManipEaux (1619), A767_PerteManipulation (1620) and
		/// A94_PertesManip_Autres (1621) use three spellings of the same words.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A531_OperationUnitaire_PertesManipEaux_QTEPR_EnduitActuel")]
		A531_OperationUnitaire_PertesManipEaux_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A767_PerteManipulation_Qte_EnduitActuel")]
		A767_PerteManipulation_Qte_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A94_PertesManip_Autres_QTEPR_EnduitActuel")]
		A94_PertesManip_Autres_QTEPR_EnduitActuel,
		/// <summary>
		/// A535, A769 and A99 (1622 to 1624) are the Enduit members for ProdSortis_Accidents, and
		/// A501 and A127 (1625, 1626) are the Entitre ones.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A535_OperationUnitaire_ProdSortis_Accidents_QTEPR_EnduitActuel")]
		A535_OperationUnitaire_ProdSortis_Accidents_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A769_ProdSortis_Accidents_Qte_EnduitActuel")]
		A769_ProdSortis_Accidents_Qte_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A99_ProdSortis_Accidents_QTEPR_EnduitActuel")]
		A99_ProdSortis_Accidents_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A501_OperationUnitaire_ProdSortis_Accidents_QTEPR_EntitreActuel")]
		A501_OperationUnitaire_ProdSortis_Accidents_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A127_ProdSortis_Accidents_QTEPR_EntitreActuel")]
		A127_ProdSortis_Accidents_QTEPR_EntitreActuel,
		/// <summary>
		/// A529, A765 and A103 (1627 to 1629) are the Enduit members for CadeauxDonANS, and A503,
		/// A757 and A125 (1630 to 1632) are the Entitre ones.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A529_OperationUnitaire_CadeauxDonANS_QTEPR_EnduitActuel")]
		A529_OperationUnitaire_CadeauxDonANS_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A765_CadeauxDonANS_Qte_EnduitActuel")]
		A765_CadeauxDonANS_Qte_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A103_ProdSortis_CadeauxDonANS_QTEPR_EnduitActuel")]
		A103_ProdSortis_CadeauxDonANS_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A503_OperationUnitaire_CadeauxDonANS_QTEPR_EntitreActuel")]
		A503_OperationUnitaire_CadeauxDonANS_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A757_CadeauxDonANS_Qte_EntitreActuel")]
		A757_CadeauxDonANS_Qte_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A125_ProdSortis_CadeauxDonANS_QTEPR_EntitreActuel")]
		A125_ProdSortis_CadeauxDonANS_QTEPR_EntitreActuel,
		/// <summary>
		/// A131_VinsLouesOuVendus_LiberesDuBailleur_QTEPR_Enduit (1633) ends in Enduit with no
		/// Actuel, so an EndsWith("EnduitActuel") test misses it.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A131_VinsLouesOuVendus_LiberesDuBailleur_QTEPR_Enduit")]
		A131_VinsLouesOuVendus_LiberesDuBailleur_QTEPR_Enduit,
		/// <summary>
		/// A498, A742 and A129 (1634 to 1636) are the acquitted outgoing counter-entry members.
		/// A504, A756 and A130 (1637 to 1639) are the acquitted incoming ones.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A498_OperationUnitaire_ContreEcritures_Acquittees_Sorties_QTEPR_EntitreActuel")]
		A498_OperationUnitaire_ContreEcritures_Acquittees_Sorties_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A742_ContreEcritures_Acquittees_Sorties_Qte_EntitreActuel")]
		A742_ContreEcritures_Acquittees_Sorties_Qte_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A129_RectificationsComptaMat_Acquittees_Sorties_QTEPR_EntitreActuel")]
		A129_RectificationsComptaMat_Acquittees_Sorties_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A504_OperationUnitaire_ContreEcritures_Acquittees_Entrees_QTEPR_EntitreActuel")]
		A504_OperationUnitaire_ContreEcritures_Acquittees_Entrees_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A756_ContreEcritures_Acquittees_Entrees_Qte_EntitreActuel")]
		A756_ContreEcritures_Acquittees_Entrees_Qte_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A130_RectificationsComptaMat_Acquittees_Entrees_QTEPR_EntitreActuel")]
		A130_RectificationsComptaMat_Acquittees_Entrees_QTEPR_EntitreActuel,
		/// <summary>
		/// A551, A755 and A132 (1640 to 1642) are the suspended outgoing counter-entry members, and
		/// A552, A774 and A135 (1643 to 1645) the suspended incoming ones. All six end
		/// EnduitActuel.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A551_OperationUnitaire_ContreEcritures_Suspendues_Sorties_QTEPR_EnduitActuel")]
		A551_OperationUnitaire_ContreEcritures_Suspendues_Sorties_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A755_ContreEcritures_Suspendues_Sorties_Qte_EnduitActuel")]
		A755_ContreEcritures_Suspendues_Sorties_Qte_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A132_RectificationsComptaMat_Suspendues_Sorties_QTEPR_EnduitActuel")]
		A132_RectificationsComptaMat_Suspendues_Sorties_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A552_OperationUnitaire_ContreEcritures_Suspendues_Entrees_QTEPR_EnduitActuel")]
		A552_OperationUnitaire_ContreEcritures_Suspendues_Entrees_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A774_ContreEcritures_Suspendues_Entrees_Qte_EnduitActuel")]
		A774_ContreEcritures_Suspendues_Entrees_Qte_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A135_RectificationsComptaMat_Suspendues_Entrees_QTEPR_EnduitActuel")]
		A135_RectificationsComptaMat_Suspendues_Entrees_QTEPR_EnduitActuel,
		/// <summary>
		/// A741_ReceptionVrac (1646), A492_OperationUnitaire_Reception (1647),
		/// A747_ReceptionExterieureEnAnglais (1648) and A506_OperationUnitaire_ReceptionAnglais
		/// (1649) all end in EntitreActuel.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A741_ReceptionVrac_Qte_EntitreActuel")]
		A741_ReceptionVrac_Qte_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A492_OperationUnitaire_Reception_QTEPR_EntitreActuel")]
		A492_OperationUnitaire_Reception_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A747_ReceptionExterieureEnAnglais_Qte_EntitreActuel")]
		A747_ReceptionExterieureEnAnglais_Qte_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A506_OperationUnitaire_ReceptionAnglais_QTEPR_EntitreActuel")]
		A506_OperationUnitaire_ReceptionAnglais_QTEPR_EntitreActuel,
		/// <summary>
		/// A98_ExpDirecte_ProduitPurVendu_QTEPR_EnduitActuel (1650) shares ProduitPurVendu with
		/// A770 and A102 in the first batch.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A98_ExpDirecte_ProduitPurVendu_QTEPR_EnduitActuel")]
		A98_ExpDirecte_ProduitPurVendu_QTEPR_EnduitActuel,
		/// <summary>
		/// A516 (1651), A81 (1652), A536 (1653) and A101 (1654) are the Enduit members for
		/// relocation, and A494, A121, A502 and A128 (1655 to 1658) the Entitre ones, with Sortie
		/// and Entree alternating.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A516_OperationUnitaire_RelogementVrac_Sortie_QTEPR_EnduitActuel")]
		A516_OperationUnitaire_RelogementVrac_Sortie_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A81_BailleurAchat_RelogementEntree_QTEPR_EnduitActuel")]
		A81_BailleurAchat_RelogementEntree_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A536_OperationUnitaire_RelogementVrac_Entree_QTEPR_EnduitActuel")]
		A536_OperationUnitaire_RelogementVrac_Entree_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A101_BailleurVente_RelogementSortie_QTEPR_EnduitActuel")]
		A101_BailleurVente_RelogementSortie_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A494_OperationUnitaire_RelogementVrac_Sortie_QTEPR_EntitreActuel")]
		A494_OperationUnitaire_RelogementVrac_Sortie_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A121_Entrep_VinsLouesOuAchetees_RelogementEntree_QTEPR_EntitreActuel")]
		A121_Entrep_VinsLouesOuAchetees_RelogementEntree_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A502_OperationUnitaire_RelogementVrac_Entree_QTEPR_EntitreActuel")]
		A502_OperationUnitaire_RelogementVrac_Entree_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A128_Entrep_VinsLouesOuVendues_RelogementSortie_QTEPR_EntitreActuel")]
		A128_Entrep_VinsLouesOuVendues_RelogementSortie_QTEPR_EntitreActuel,
		/// <summary>
		/// A517_OperationUnitaire_Manipulation (1659) and A82_Manipulations (1660) both end
		/// QTEPR_EnduitActuel.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A517_OperationUnitaire_Manipulation_QTEPR_EnduitActuel")]
		A517_OperationUnitaire_Manipulation_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A82_Manipulations_QTEPR_EnduitActuel")]
		A82_Manipulations_QTEPR_EnduitActuel,
		/// <summary>
		/// A521_OperationUnitaire_Vinification_Douze (1661) and A118_VoletE_Vinification_Douzeval
		/// (1662) spell the last word differently.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A521_OperationUnitaire_Vinification_Douze_QTEPR_EnduitActuel")]
		A521_OperationUnitaire_Vinification_Douze_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A118_VoletE_Vinification_Douzeval_QTEPR_EnduitActuel")]
		A118_VoletE_Vinification_Douzeval_QTEPR_EnduitActuel,
		/// <summary>
		/// A513, A751 and A78 (1663 to 1665) are the compensated reintegration members, and A512,
		/// A750 and A77 (1666 to 1668) the non-compensated ones. NonCompensee contains Compensee,
		/// so a Contains("Compensee") test returns both groups.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A513_OperationUnitaire_ReintegrationCompensee_QTEPR_EnduitActuel")]
		A513_OperationUnitaire_ReintegrationCompensee_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A751_ReintegrationEnduitActuel_CompenseePhysiquement_Qte_EnduitActuel")]
		A751_ReintegrationEnduitActuel_CompenseePhysiquement_Qte_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A78_ReintegrationCompensee_QTEPR_EnduitActuel")]
		A78_ReintegrationCompensee_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A512_OperationUnitaire_ReintegrationNonCompensee_QTEPR_EnduitActuel")]
		A512_OperationUnitaire_ReintegrationNonCompensee_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A750_ReintegrationEnduitActuel_NonCompensee_Qte_EnduitActuel")]
		A750_ReintegrationEnduitActuel_NonCompensee_Qte_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A77_ReintegrationNonCompensee_QTEPR_EnduitActuel")]
		A77_ReintegrationNonCompensee_QTEPR_EnduitActuel,
		/// <summary>
		/// A497, A745 and A120 (1669 to 1671) end in EntitreActuel.
		/// A760_ReintegrationCompensee_Qte_EntitreActuel (1672) is an Entitre member with Compensee
		/// in it.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A497_OperationUnitaire_Reintegration_QTEPR_EntitreActuel")]
		A497_OperationUnitaire_Reintegration_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A745_Reintegration_Qte_EntitreActuel")]
		A745_Reintegration_Qte_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A120_Entrep_Reintegration_QTEPR_EntitreActuel")]
		A120_Entrep_Reintegration_QTEPR_EntitreActuel,
		[global::Lanlavik.Data.EnumValueDescription("A760_ReintegrationCompensee_Qte_EntitreActuel")]
		A760_ReintegrationCompensee_Qte_EntitreActuel,
		/// <summary>
		/// A71_VCI_Prelevement (1673), A73_VCI_Renouvellement (1674) and A72_VCI_RajoutVinCourant
		/// (1675) are declared out of numeric order. A70_VCI_Prelevement is at 1031.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A71_VCI_Prelevement_QTEPR_EnduitActuel")]
		A71_VCI_Prelevement_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A73_VCI_Renouvellement_QTEPR_EnduitActuel")]
		A73_VCI_Renouvellement_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A72_VCI_RajoutVinCourant_QTEPR_EnduitActuel")]
		A72_VCI_RajoutVinCourant_QTEPR_EnduitActuel,
		/// <summary>
		/// A88_VCIARendre_GainsDemandes (1676) and A85_UOPdtDerive_AutresEntrees (1677) both end
		/// QTEPR_EnduitActuel.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A88_VCIARendre_GainsDemandes_QTEPR_EnduitActuel")]
		A88_VCIARendre_GainsDemandes_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A85_UOPdtDerive_AutresEntrees_QTEPR_EnduitActuel")]
		A85_UOPdtDerive_AutresEntrees_QTEPR_EnduitActuel,
		/// <summary>
		/// A505, A746 and A68 (1678 to 1680) are the harvest members. A68 starts with
		/// OperationUnitaire although its number is small.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A505_OperationUnitaire_Recolte_QTEPR_EnduitActuel")]
		A505_OperationUnitaire_Recolte_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A746_Recolte_Qte_EnduitActuel")]
		A746_Recolte_Qte_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A68_OperationUnitaire_Recolte_QTEPR_EnduitActuel")]
		A68_OperationUnitaire_Recolte_QTEPR_EnduitActuel,
		/// <summary>
		/// A507 and A69 (1681, 1682) are the reserve-stock withdrawal members, and A526 and A91
		/// (1683, 1684) the reserve-stock addition members.
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("A507_OperationUnitaire_PrelevementStockReserve_QTEPR_EnduitActuel")]
		A507_OperationUnitaire_PrelevementStockReserve_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A69_OperationUnitaire_PrelevementStockReserve_QTEPR_EnduitActuel")]
		A69_OperationUnitaire_PrelevementStockReserve_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A526_OperationUnitaire_RajoutStockReserve_QTEPR_EnduitActuel")]
		A526_OperationUnitaire_RajoutStockReserve_QTEPR_EnduitActuel,
		[global::Lanlavik.Data.EnumValueDescription("A91_OperationUnitaire_RajoutStockReserve_QTEPR_EnduitActuel")]
		A91_OperationUnitaire_RajoutStockReserve_QTEPR_EnduitActuel,
		/// <summary>
		/// Operation_Unitaire_MGP_En_EDD_EXC5_EC6S (1685) and
		/// Operation_Unitaire_MGP_En_EDD_MGC5_MC6S (1686) both start with
		/// Operation_Unitaire_MGP_En_EDD (1687).
		/// </summary>
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_MGP_En_EDD_EXC5_EC6S")]
		Operation_Unitaire_MGP_En_EDD_EXC5_EC6S,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_MGP_En_EDD_MGC5_MC6S")]
		Operation_Unitaire_MGP_En_EDD_MGC5_MC6S,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_MGP_En_EDD")]
		Operation_Unitaire_MGP_En_EDD,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_40_En_Suspension_de_Droit_EXPM")]
		Operation_Unitaire_40_En_Suspension_de_Droit_EXPM,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_40_En_Suspension_de_Droit_EXPMVT")]
		Operation_Unitaire_40_En_Suspension_de_Droit_EXPMVT,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_40_En_Suspension_de_Droit")]
		Operation_Unitaire_40_En_Suspension_de_Droit,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_40_En_EDD_EXA")]
		Operation_Unitaire_40_En_EDD_EXA,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_40_En_EDD_EXAGD")]
		Operation_Unitaire_40_En_EDD_EXAGD,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_40_En_EDD")]
		Operation_Unitaire_40_En_EDD,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_79_En_Suspension_de_Droit_EXPDistillation")]
		Operation_Unitaire_79_En_Suspension_de_Droit_EXPDistillation,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_79_En_Suspension_de_Droit")]
		Operation_Unitaire_79_En_Suspension_de_Droit,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_95_En_Suspension_de_Droit_EXPDistillation")]
		Operation_Unitaire_95_En_Suspension_de_Droit_EXPDistillation,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_95_En_Suspension_de_Droit")]
		Operation_Unitaire_95_En_Suspension_de_Droit,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_TAF_Tiers_Reception_VinDeBase_EXM")]
		Operation_Unitaire_TAF_Tiers_Reception_VinDeBase_EXM,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_TAF_Tiers_Reception_EXM")]
		Operation_Unitaire_TAF_Tiers_Reception_EXM,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_38_En_Suspension_de_Droit_EXM")]
		Operation_Unitaire_38_En_Suspension_de_Droit_EXM,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_37_En_Suspension_de_Droit_EXM")]
		Operation_Unitaire_37_En_Suspension_de_Droit_EXM,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_16_En_Suspension_de_Droit_EXM")]
		Operation_Unitaire_16_En_Suspension_de_Droit_EXM,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_74_En_Suspension_de_Droit_EXPElaboration")]
		Operation_Unitaire_74_En_Suspension_de_Droit_EXPElaboration,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_74_En_Suspension_de_Droit_EXPAElaboration")]
		Operation_Unitaire_74_En_Suspension_de_Droit_EXPAElaboration,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_74_En_Suspension_de_Droit")]
		Operation_Unitaire_74_En_Suspension_de_Droit,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_93_En_Suspension_de_Droit_EXPElaboration")]
		Operation_Unitaire_93_En_Suspension_de_Droit_EXPElaboration,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_93_En_Suspension_de_Droit_EXMVT")]
		Operation_Unitaire_93_En_Suspension_de_Droit_EXMVT,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_93_En_Suspension_de_Droit")]
		Operation_Unitaire_93_En_Suspension_de_Droit,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_DRA_En_Suspension_de_Droit_EXPA_Entrée")]
		Operation_Unitaire_DRA_En_Suspension_de_Droit_EXPA_Entrée,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_DRA_En_Suspension_de_Droit_EXP_Entrée")]
		Operation_Unitaire_DRA_En_Suspension_de_Droit_EXP_Entrée,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_Exoneration")]
		Operation_Unitaire_Exoneration,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_DRA_En_Suspension_de_Droit_EXPA_Sortie")]
		Operation_Unitaire_DRA_En_Suspension_de_Droit_EXPA_Sortie,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_DRA_En_Suspension_de_Droit_EXPAMVT_Sortie")]
		Operation_Unitaire_DRA_En_Suspension_de_Droit_EXPAMVT_Sortie,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_DRA_En_Suspension_de_Droit_EXP_Sortie")]
		Operation_Unitaire_DRA_En_Suspension_de_Droit_EXP_Sortie,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_Recolte_Stock_acquitte")]
		Operation_Unitaire_Recolte_Stock_acquitte,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_ECO_En_Suspension_de_Droit_EXPA")]
		Operation_Unitaire_ECO_En_Suspension_de_Droit_EXPA,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_ECO_En_Suspension_de_Droit_EXPMVT")]
		Operation_Unitaire_ECO_En_Suspension_de_Droit_EXPMVT,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_ECO_En_Suspension_de_Droit_EXP")]
		Operation_Unitaire_ECO_En_Suspension_de_Droit_EXP,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_EGP_En_Suspension_de_Droit_EXPA_Sortie")]
		Operation_Unitaire_EGP_En_Suspension_de_Droit_EXPA_Sortie,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_EGP_En_Suspension_de_Droit_EGPA_Sortie")]
		Operation_Unitaire_EGP_En_Suspension_de_Droit_EGPA_Sortie,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_EGP_En_Suspension_de_Droit")]
		Operation_Unitaire_EGP_En_Suspension_de_Droit,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_EGP_En_EDD_EXA")]
		Operation_Unitaire_EGP_En_EDD_EXA,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_EGP_En_EDD_EXAG")]
		Operation_Unitaire_EGP_En_EDD_EXAG,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_EGP_En_EDD")]
		Operation_Unitaire_EGP_En_EDD,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_MGP_En_Suspension_de_Droit_EXFS")]
		Operation_Unitaire_MGP_En_Suspension_de_Droit_EXFS,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_MGP_En_Suspension_de_Droit_MGFS")]
		Operation_Unitaire_MGP_En_Suspension_de_Droit_MGFS,
		[global::Lanlavik.Data.EnumValueDescription("Operation_Unitaire_MGP_En_Suspension_de_Droit")]
		Operation_Unitaire_MGP_En_Suspension_de_Droit,
		[global::Lanlavik.Data.EnumValueDescription("LigneSuspendu_E1_C3")]
		LigneSuspendu_E1_C3,
		[global::Lanlavik.Data.EnumValueDescription("LigneSuspendu_I3_I2")]
		LigneSuspendu_I3_I2,
		[global::Lanlavik.Data.EnumValueDescription("LigneSuspendu_R1v1")]
		LigneSuspendu_R1v1,
		[global::Lanlavik.Data.EnumValueDescription("LigneAcquitte_E1_C3")]
		LigneAcquitte_E1_C3,
		[global::Lanlavik.Data.EnumValueDescription("LigneAcquitte_I3_I2")]
		LigneAcquitte_I3_I2,
		[global::Lanlavik.Data.EnumValueDescription("LigneAcquitte_R1v1")]
		LigneAcquitte_R1v1,
		[global::Lanlavik.Data.EnumValueDescription("EXRV")]
		EXRV,
		[global::Lanlavik.Data.EnumValueDescription("FIER")]
		FIER,
		[global::Lanlavik.Data.EnumValueDescription("EXRVP")]
		EXRVP,
		[global::Lanlavik.Data.EnumValueDescription("FIP")]
		FIP,
		[global::Lanlavik.Data.EnumValueDescription("EXRVRS")]
		EXRVRS,
		[global::Lanlavik.Data.EnumValueDescription("ECH")]
		ECH,
		[global::Lanlavik.Data.EnumValueDescription("SCH")]
		SCH,
		[global::Lanlavik.Data.EnumValueDescription("EC_MC_A")]
		EC_MC_A,
		[global::Lanlavik.Data.EnumValueDescription("ECHA")]
		ECHA,
		[global::Lanlavik.Data.EnumValueDescription("EC_BDD_EP")]
		EC_BDD_EP,
		[global::Lanlavik.Data.EnumValueDescription("MOU")]
		MOU,
		[global::Lanlavik.Data.EnumValueDescription("PRESI")]
		PRESI,
		[global::Lanlavik.Data.EnumValueDescription("CRP")]
		CRP,
		[global::Lanlavik.Data.EnumValueDescription("FPRD")]
		FPRD,
		[global::Lanlavik.Data.EnumValueDescription("FAT")]
		FAT,
		[global::Lanlavik.Data.EnumValueDescription("ADI")]
		ADI,
		[global::Lanlavik.Data.EnumValueDescription("EC_GC")]
		EC_GC,
		[global::Lanlavik.Data.EnumValueDescription("EC_MC")]
		EC_MC,
		[global::Lanlavik.Data.EnumValueDescription("EC_ADD")]
		EC_ADD,
		[global::Lanlavik.Data.EnumValueDescription("UTR")]
		UTR,
		[global::Lanlavik.Data.EnumValueDescription("UTRN")]
		UTRN,
		[global::Lanlavik.Data.EnumValueDescription("ECLBRD")]
		ECLBRD,
		[global::Lanlavik.Data.EnumValueDescription("ITM")]
		ITM,
		[global::Lanlavik.Data.EnumValueDescription("IDM")]
		IDM,
		[global::Lanlavik.Data.EnumValueDescription("ECP")]
		ECP,
		[global::Lanlavik.Data.EnumValueDescription("VTD")]
		VTD,
		[global::Lanlavik.Data.EnumValueDescription("CVD")]
		CVD,
		[global::Lanlavik.Data.EnumValueDescription("IMP")]
		IMP,
		[global::Lanlavik.Data.EnumValueDescription("IMPS")]
		IMPS,
		[global::Lanlavik.Data.EnumValueDescription("EC_MCA")]
		EC_MCA,
		[global::Lanlavik.Data.EnumValueDescription("VTAD")]
		VTAD,
		[global::Lanlavik.Data.EnumValueDescription("CVPR")]
		CVPR,
		[global::Lanlavik.Data.EnumValueDescription("MCJ")]
		MCJ,
		[global::Lanlavik.Data.EnumValueDescription("MCDJ")]
		MCDJ,
		[global::Lanlavik.Data.EnumValueDescription("LI")]
		LI,
		[global::Lanlavik.Data.EnumValueDescription("FTR")]
		FTR,
		[global::Lanlavik.Data.EnumValueDescription("AFO")]
		AFO,
		[global::Lanlavik.Data.EnumValueDescription("AFOS")]
		AFOS,
		[global::Lanlavik.Data.EnumValueDescription("CIR")]
		CIR,
		[global::Lanlavik.Data.EnumValueDescription("FCIR")]
		FCIR,
		[global::Lanlavik.Data.EnumValueDescription("AE")]
		AE,
		[global::Lanlavik.Data.EnumValueDescription("DLIB")]
		DLIB,
		[global::Lanlavik.Data.EnumValueDescription("TAM")]
		TAM,
		[global::Lanlavik.Data.EnumValueDescription("DCR")]
		DCR,
		[global::Lanlavik.Data.EnumValueDescription("THCJ")]
		THCJ,
		[global::Lanlavik.Data.EnumValueDescription("THCV")]
		THCV,
		[global::Lanlavik.Data.EnumValueDescription("CAP")]
		CAP,
		[global::Lanlavik.Data.EnumValueDescription("CAO")]
		CAO,
		[global::Lanlavik.Data.EnumValueDescription("RCR")]
		RCR,
		[global::Lanlavik.Data.EnumValueDescription("UKR")]
		UKR,
		[global::Lanlavik.Data.EnumValueDescription("FRCA")]
		FRCA,
		[global::Lanlavik.Data.EnumValueDescription("RCB")]
		RCB,
		[global::Lanlavik.Data.EnumValueDescription("FRCB")]
		FRCB,
		[global::Lanlavik.Data.EnumValueDescription("RP")]
		RP,
		[global::Lanlavik.Data.EnumValueDescription("RBD")]
		RBD,
		[global::Lanlavik.Data.EnumValueDescription("FRBD")]
		FRBD,
		[global::Lanlavik.Data.EnumValueDescription("MADJ")]
		MADJ,
		[global::Lanlavik.Data.EnumValueDescription("SCR")]
		SCR,
		[global::Lanlavik.Data.EnumValueDescription("FRH")]
		FRH,
		[global::Lanlavik.Data.EnumValueDescription("RCR_B")]
		RCR_B,
		[global::Lanlavik.Data.EnumValueDescription("FIRB")]
		FIRB,
		[global::Lanlavik.Data.EnumValueDescription("RCB_B")]
		RCB_B,
		[global::Lanlavik.Data.EnumValueDescription("RCB_LE")]
		RCB_LE,
		[global::Lanlavik.Data.EnumValueDescription("FIRL")]
		FIRL,
		[global::Lanlavik.Data.EnumValueDescription("RCB_LP")]
		RCB_LP,
		[global::Lanlavik.Data.EnumValueDescription("FIRT")]
		FIRT,
		[global::Lanlavik.Data.EnumValueDescription("ECRV")]
		ECRV,
		[global::Lanlavik.Data.EnumValueDescription("FIGE")]
		FIGE,
		[global::Lanlavik.Data.EnumValueDescription("SCRI")]
		SCRI,
		[global::Lanlavik.Data.EnumValueDescription("FSR")]
		FSR,
		[global::Lanlavik.Data.EnumValueDescription("ECJ")]
		ECJ,
		[global::Lanlavik.Data.EnumValueDescription("FECJ")]
		FECJ,
		[global::Lanlavik.Data.EnumValueDescription("SCJ")]
		SCJ,
		[global::Lanlavik.Data.EnumValueDescription("FSJ")]
		FSJ,
		[global::Lanlavik.Data.EnumValueDescription("EII")]
		EII,
		[global::Lanlavik.Data.EnumValueDescription("FII")]
		FII,
		[global::Lanlavik.Data.EnumValueDescription("DD_HORS_NAT")]
		DD_HORS_NAT,
		[global::Lanlavik.Data.EnumValueDescription("DLDR")]
		DLDR,
		[global::Lanlavik.Data.EnumValueDescription("FIV_INTER")]
		FIV_INTER,
		[global::Lanlavik.Data.EnumValueDescription("FIP_EXPORT")]
		FIP_EXPORT,
		[global::Lanlavik.Data.EnumValueDescription("ELS")]
		ELS,
		[global::Lanlavik.Data.EnumValueDescription("FELS")]
		FELS,
		[global::Lanlavik.Data.EnumValueDescription("TELS")]
		TELS,
		[global::Lanlavik.Data.EnumValueDescription("PRT")]
		PRT,
		[global::Lanlavik.Data.EnumValueDescription("RPS")]
		RPS,
		[global::Lanlavik.Data.EnumValueDescription("FRPS")]
		FRPS,
		[global::Lanlavik.Data.EnumValueDescription("TRPS")]
		TRPS,
		[global::Lanlavik.Data.EnumValueDescription("SPS")]
		SPS,
		[global::Lanlavik.Data.EnumValueDescription("FSPS")]
		FSPS,
		[global::Lanlavik.Data.EnumValueDescription("TSPS")]
		TSPS,
		[global::Lanlavik.Data.EnumValueDescription("ELB")]
		ELB,
		[global::Lanlavik.Data.EnumValueDescription("FELB")]
		FELB,
		[global::Lanlavik.Data.EnumValueDescription("TELB")]
		TELB,
		[global::Lanlavik.Data.EnumValueDescription("DCLOT")]
		DCLOT,
		[global::Lanlavik.Data.EnumValueDescription("REV")]
		REV,
		[global::Lanlavik.Data.EnumValueDescription("FREV")]
		FREV,
		[global::Lanlavik.Data.EnumValueDescription("REG")]
		REG,
		[global::Lanlavik.Data.EnumValueDescription("FREG")]
		FREG,
		[global::Lanlavik.Data.EnumValueDescription("TREG")]
		TREG,
		[global::Lanlavik.Data.EnumValueDescription("DIV")]
		DIV,
		[global::Lanlavik.Data.EnumValueDescription("REP_RS")]
		REP_RS,
		[global::Lanlavik.Data.EnumValueDescription("FTRE")]
		FTRE,
		[global::Lanlavik.Data.EnumValueDescription("TALLS")]
		TALLS,
		[global::Lanlavik.Data.EnumValueDescription("FEXC")]
		FEXC,
		[global::Lanlavik.Data.EnumValueDescription("TEXC")]
		TEXC,
		[global::Lanlavik.Data.EnumValueDescription("ALV")]
		ALV,
		[global::Lanlavik.Data.EnumValueDescription("FMAN")]
		FMAN,
		[global::Lanlavik.Data.EnumValueDescription("TMAN")]
		TMAN,
		[global::Lanlavik.Data.EnumValueDescription("VCL")]
		VCL,
		[global::Lanlavik.Data.EnumValueDescription("FDEC")]
		FDEC,
		[global::Lanlavik.Data.EnumValueDescription("TDEC")]
		TDEC,
		[global::Lanlavik.Data.EnumValueDescription("FIEB_REGUL")]
		FIEB_REGUL,
		[global::Lanlavik.Data.EnumValueDescription("FIW")]
		FIW,
		[global::Lanlavik.Data.EnumValueDescription("DEC")]
		DEC,
		[global::Lanlavik.Data.EnumValueDescription("MAN")]
		MAN,
		[global::Lanlavik.Data.EnumValueDescription("EC")]
		EC,
		[global::Lanlavik.Data.EnumValueDescription("REC")]
		REC,
		[global::Lanlavik.Data.EnumValueDescription("FRC")]
		FRC,
		[global::Lanlavik.Data.EnumValueDescription("SCO")]
		SCO,
		[global::Lanlavik.Data.EnumValueDescription("FSC")]
		FSC,
		[global::Lanlavik.Data.EnumValueDescription("SCF")]
		SCF,
		[global::Lanlavik.Data.EnumValueDescription("VRS")]
		VRS,
		[global::Lanlavik.Data.EnumValueDescription("END")]
		END,
		[global::Lanlavik.Data.EnumValueDescription("VCF")]
		VCF,
		[global::Lanlavik.Data.EnumValueDescription("CSD")]
		CSD,
		[global::Lanlavik.Data.EnumValueDescription("FID")]
		FID,
		[global::Lanlavik.Data.EnumValueDescription("REI")]
		REI,
		[global::Lanlavik.Data.EnumValueDescription("SND")]
		SND,
		[global::Lanlavik.Data.EnumValueDescription("FIRS")]
		FIRS,
		[global::Lanlavik.Data.EnumValueDescription("REIT")]
		REIT,
		[global::Lanlavik.Data.EnumValueDescription("VCC")]
		VCC,
		[global::Lanlavik.Data.EnumValueDescription("FVC")]
		FVC,
		[global::Lanlavik.Data.EnumValueDescription("VCD")]
		VCD,
		[global::Lanlavik.Data.EnumValueDescription("FIV")]
		FIV,
		[global::Lanlavik.Data.EnumValueDescription("VCN")]
		VCN,
		[global::Lanlavik.Data.EnumValueDescription("EXD")]
		EXD,
		[global::Lanlavik.Data.EnumValueDescription("FIE")]
		FIE,
		[global::Lanlavik.Data.EnumValueDescription("EXRS")]
		EXRS,
		[global::Lanlavik.Data.EnumValueDescription("EXRB")]
		EXRB,
		[global::Lanlavik.Data.EnumValueDescription("EXRBD")]
		EXRBD,
		[global::Lanlavik.Data.EnumValueDescription("FIEB")]
		FIEB,
		[global::Lanlavik.Data.EnumValueDescription("EXRBRS")]
		EXRBRS,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_6AA")]
		ADMIN_6AA,
		[global::Lanlavik.Data.EnumValueDescription("ADMIN_12A")]
		ADMIN_12A,
		[global::Lanlavik.Data.EnumValueDescription("DRVQachatCap")]
		DRVQachatCap,
		[global::Lanlavik.Data.EnumValueDescription("AlcAchatCap")]
		AlcAchatCap,
		[global::Lanlavik.Data.EnumValueDescription("CpsAchat")]
		CpsAchat,
		[global::Lanlavik.Data.EnumValueDescription("DRVQretCap")]
		DRVQretCap,
		[global::Lanlavik.Data.EnumValueDescription("AlcRetCap")]
		AlcRetCap,
		[global::Lanlavik.Data.EnumValueDescription("CpsRetour")]
		CpsRetour,
		[global::Lanlavik.Data.EnumValueDescription("DRVQPMAug")]
		DRVQPMAug,
		[global::Lanlavik.Data.EnumValueDescription("AlcPmAug")]
		AlcPmAug,
		[global::Lanlavik.Data.EnumValueDescription("CpsPmAug")]
		CpsPmAug,
		[global::Lanlavik.Data.EnumValueDescription("DRVQPM")]
		DRVQPM,
		[global::Lanlavik.Data.EnumValueDescription("AlcPm")]
		AlcPm,
		[global::Lanlavik.Data.EnumValueDescription("CpsPm")]
		CpsPm,
		[global::Lanlavik.Data.EnumValueDescription("DRVQdest")]
		DRVQdest,
		[global::Lanlavik.Data.EnumValueDescription("AlcAchatDest")]
		AlcAchatDest,
		[global::Lanlavik.Data.EnumValueDescription("CpsDest")]
		CpsDest,
		[global::Lanlavik.Data.EnumValueDescription("DRVCapsUti")]
		DRVCapsUti,
		[global::Lanlavik.Data.EnumValueDescription("AlcCapsUti")]
		AlcCapsUti,
		[global::Lanlavik.Data.EnumValueDescription("CpsUtilisation")]
		CpsUtilisation,
		[global::Lanlavik.Data.EnumValueDescription("DRVQcapcStockDebMois")]
		DRVQcapcStockDebMois,
		[global::Lanlavik.Data.EnumValueDescription("AlcCapStockDebMois")]
		AlcCapStockDebMois,
		[global::Lanlavik.Data.EnumValueDescription("CpsDebut")]
		CpsDebut,
		[global::Lanlavik.Data.EnumValueDescription("BF0D")]
		BF0D,
		[global::Lanlavik.Data.EnumValueDescription("BF0E")]
		BF0E,
		[global::Lanlavik.Data.EnumValueDescription("BF0U")]
		BF0U,
		[global::Lanlavik.Data.EnumValueDescription("RetourEmbouteillage")]
		RetourEmbouteillage,
		[global::Lanlavik.Data.EnumValueDescription("TransfertComptaMatiereCession")]
		TransfertComptaMatiereCession,
		[global::Lanlavik.Data.EnumValueDescription("RetourMarchandiseTaxees")]
		RetourMarchandiseTaxees,
		[global::Lanlavik.Data.EnumValueDescription("RetourMarchandiseNonTaxees")]
		RetourMarchandiseNonTaxees,
		[global::Lanlavik.Data.EnumValueDescription("AchatTitreCRD")]
		AchatTitreCRD,
		[global::Lanlavik.Data.EnumValueDescription("AchatSansCRD")]
		AchatSansCRD,
		[global::Lanlavik.Data.EnumValueDescription("Regularisation")]
		Regularisation,
		[global::Lanlavik.Data.EnumValueDescription("AchatConsommationImmediate")]
		AchatConsommationImmediate,
		[global::Lanlavik.Data.EnumValueDescription("Export")]
		Export,
		[global::Lanlavik.Data.EnumValueDescription("FacturationVin")]
		FacturationVin,
		[global::Lanlavik.Data.EnumValueDescription("FacturationBouteille")]
		FacturationBouteille,
		[global::Lanlavik.Data.EnumValueDescription("Relogement")]
		Relogement,
		[global::Lanlavik.Data.EnumValueDescription("VracSansNegoce")]
		VracSansNegoce,
		[global::Lanlavik.Data.EnumValueDescription("VenteFrancais")]
		VenteFrancais,
		[global::Lanlavik.Data.EnumValueDescription("Gratuits")]
		Gratuits,
		[global::Lanlavik.Data.EnumValueDescription("Manquant")]
		Manquant,
		[global::Lanlavik.Data.EnumValueDescription("SortieConsommationImmediate")]
		SortieConsommationImmediate,
		[global::Lanlavik.Data.EnumValueDescription("TransfertComptaMatiere")]
		TransfertComptaMatiere,
		[global::Lanlavik.Data.EnumValueDescription("Achat")]
		Achat,
		[global::Lanlavik.Data.EnumValueDescription("VenteTitreAcquitte")]
		VenteTitreAcquitte,
		[global::Lanlavik.Data.EnumValueDescription("Replacement")]
		Replacement,
		[global::Lanlavik.Data.EnumValueDescription("compVracJusSTE")]
		compVracJusSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracMoutSTE")]
		compVracMoutSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracCuveeCoupSTE")]
		compVracCuveeCoupSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracTravAlcoSTE")]
		compVracTravAlcoSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracEauxVieSTE")]
		compVracEauxVieSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracPinotMeuniSTE")]
		compVracPinotMeuniSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracVinCoteauxChampSTE")]
		compVracVinCoteauxChampSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracRoseSTE")]
		compVracRoseSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracAuresSTE")]
		compVracAuresSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracVendanSTE")]
		compVracVendanSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracRatafiaSTE")]
		compVracRatafiaSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracAutresPisSTE")]
		compVracAutresPisSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracAlcoolSTE")]
		compVracAlcoolSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracChampBlancsSTE")]
		compVracChampBlancsSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracChampBlancsDoublesSTE")]
		compVracChampBlancsDoublesSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracChampBlancsBlancsSTE")]
		compVracChampBlancsBlancsSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracChampRosesSTE")]
		compVracChampRosesSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracChampVintageSTE")]
		compVracChampVintageSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracChampDemiSecSTE")]
		compVracChampDemiSecSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracChampSecSTE")]
		compVracChampSecSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracChampExtraSecSTE")]
		compVracChampExtraSecSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracEncSanctSTE")]
		compVracEncSanctSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracACSTE")]
		compVracACSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracBIBSTE")]
		compVracBIBSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracBIVSTE")]
		compVracBIVSTE,
		[global::Lanlavik.Data.EnumValueDescription("compStdPlateformeVertesSTE")]
		compStdPlateformeVertesSTE,
		[global::Lanlavik.Data.EnumValueDescription("compStdHorsPlateformeVertesSTE")]
		compStdHorsPlateformeVertesSTE,
		[global::Lanlavik.Data.EnumValueDescription("compStdAssembPlVertesSTE")]
		compStdAssembPlVertesSTE,
		[global::Lanlavik.Data.EnumValueDescription("exemptEntVolDefSTE")]
		exemptEntVolDefSTE,
		[global::Lanlavik.Data.EnumValueDescription("exemptEntVolDefDASTE")]
		exemptEntVolDefDASTE,
		[global::Lanlavik.Data.EnumValueDescription("exemptEntVolDatePremVenteSTE")]
		exemptEntVolDatePremVenteSTE,
		[global::Lanlavik.Data.EnumValueDescription("compVracVolCalcAC")]
		compVracVolCalcAC,
		[global::Lanlavik.Data.EnumValueDescription("compStdVolCalcAC")]
		compStdVolCalcAC,
		[global::Lanlavik.Data.EnumValueDescription("exemptEntVolDefAC")]
		exemptEntVolDefAC,
		[global::Lanlavik.Data.EnumValueDescription("exemptEntVolDateACPrecedente")]
		exemptEntVolDateACPrecedente,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Vin_Destination_Export_PaysDestination")]
		sortie_Vin_Destination_Export_PaysDestination,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Vin_Destination_Export_Reexpedition_PaysDest")]
		sortie_Vin_Destination_Export_Reexpedition_PaysDest,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Vin_Destination_Export_VINSDestination")]
		sortie_Vin_Destination_Export_VINSDestination,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Vin_Destination_Export_AdjonctionAiguillage")]
		sortie_Vin_Destination_Export_AdjonctionAiguillage,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Vin_Destination_Export_TravailALAlcCommBier")]
		sortie_Vin_Destination_Export_TravailALAlcCommBier,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Vin_Destination_Export_Raffinerie")]
		sortie_Vin_Destination_Export_Raffinerie,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Vin_Destination_Export_Autre_UsageIndus")]
		sortie_Vin_Destination_Export_Autre_UsageIndus,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Vin_Destination_Export_Comm_Pharma")]
		sortie_Vin_Destination_Export_Comm_Pharma,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Vin_Destination_Export_ElaborVinogAromat")]
		sortie_Vin_Destination_Export_ElaborVinogAromat,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Vin_Destination_Export_ElaborVermouth")]
		sortie_Vin_Destination_Export_ElaborVermouth,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Vin_Destination_Export_PrepAperitifVinogAromat")]
		sortie_Vin_Destination_Export_PrepAperitifVinogAromat,
		[global::Lanlavik.Data.EnumValueDescription("sortieHorsChampVolSuspendu")]
		sortieHorsChampVolSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Export_Hors_UE")]
		sortie_Export_Hors_UE,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Expedition_vers_UE")]
		sortie_Expedition_vers_UE,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Export_Au_Alambic")]
		sortie_Export_Au_Alambic,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Export_Hors_UE_Exempt")]
		sortie_Export_Hors_UE_Exempt,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Expedition_vers_UE_Exempt")]
		sortie_Expedition_vers_UE_Exempt,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_DemolitionModifLongueur")]
		sortie_Autre_Sortie_DemolitionModifLongueur,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_DemolitionModifLargeurFond")]
		sortie_Autre_Sortie_DemolitionModifLargeurFond,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_DistillerMaisonProduction")]
		sortie_Autre_Sortie_DistillerMaisonProduction,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_IncorpVinChampagnePerle")]
		sortie_Autre_Sortie_IncorpVinChampagnePerle,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_IncorVinDeepetAlambic")]
		sortie_Autre_Sortie_IncorVinDeepetAlambic,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_FabricMoutConcentre")]
		sortie_Autre_Sortie_FabricMoutConcentre,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_FabricJusCoupage")]
		sortie_Autre_Sortie_FabricJusCoupage,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_FabricElabVinCuveeVin")]
		sortie_Autre_Sortie_FabricElabVinCuveeVin,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_FabricSurmutage")]
		sortie_Autre_Sortie_FabricSurmutage,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_FabricCompoVinClair")]
		sortie_Autre_Sortie_FabricCompoVinClair,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_IncorpJusConcentre")]
		sortie_Autre_Sortie_IncorpJusConcentre,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_PreparBaseEffervescent")]
		sortie_Autre_Sortie_PreparBaseEffervescent,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_RestElaboInitVin")]
		sortie_Autre_Sortie_RestElaboInitVin,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_FabricMateCompoSpiri")]
		sortie_Autre_Sortie_FabricMateCompoSpiri,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_FabricMarcDeChampTravail")]
		sortie_Autre_Sortie_FabricMarcDeChampTravail,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_AlambiqMarcAutreVin")]
		sortie_Autre_Sortie_AlambiqMarcAutreVin,
		[global::Lanlavik.Data.EnumValueDescription("sortieHorsChampVinElabor")]
		sortieHorsChampVinElabor,
		[global::Lanlavik.Data.EnumValueDescription("sortieHorsChampVinReformul")]
		sortieHorsChampVinReformul,
		[global::Lanlavik.Data.EnumValueDescription("sortieHorsChampVinChgtCondit")]
		sortieHorsChampVinChgtCondit,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Export_HorsUE_Export_Sigl")]
		sortie_Export_HorsUE_Export_Sigl,
		[global::Lanlavik.Data.EnumValueDescription("sortieExpVersUE_Export_Siglement")]
		sortieExpVersUE_Export_Siglement,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Export_Au_Alambic_Export_Sigl")]
		sortie_Export_Au_Alambic_Export_Sigl,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Export_HorsUE_Exempt_Export_Sigl")]
		sortie_Export_HorsUE_Exempt_Export_Sigl,
		[global::Lanlavik.Data.EnumValueDescription("sortieExpVersUE_Exempt_Export_Siglement")]
		sortieExpVersUE_Exempt_Export_Siglement,
		[global::Lanlavik.Data.EnumValueDescription("sortie_Autre_Sortie_Export_Siglement")]
		sortie_Autre_Sortie_Export_Siglement,
		[global::Lanlavik.Data.EnumValueDescription("CH_x005F_Operation__x0028_PerteCass_x0029_")]
		CH_x005F_Operation__x0028_PerteCass_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CH_x005F_CodeOperation__x0028_ConsFam_x002F_Deg_x0029_")]
		CH_x005F_CodeOperation__x0028_ConsFam_x002F_Deg_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CH_x005F_CodeOperation_x0028_RempSusp_x0029_")]
		CH_x005F_CodeOperation_x0028_RempSusp_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CH_x005F_CodeOperation__x0028_Relogement_x0029_")]
		CH_x005F_CodeOperation__x0028_Relogement_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CHAOperation_x0028_SorCRDNTax_x0029_")]
		CHAOperation_x0028_SorCRDNTax_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("OperationSortieAutre")]
		OperationSortieAutre,
		[global::Lanlavik.Data.EnumValueDescription("OperationEntreeRelogement")]
		OperationEntreeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("OperationEntreeRetMar")]
		OperationEntreeRetMar,
		[global::Lanlavik.Data.EnumValueDescription("OperationEntreeEncapsulage")]
		OperationEntreeEncapsulage,
		[global::Lanlavik.Data.EnumValueDescription("OperationEntreeAutre")]
		OperationEntreeAutre,
		[global::Lanlavik.Data.EnumValueDescription("CHAOperation")]
		CHAOperation,
		[global::Lanlavik.Data.EnumValueDescription("CH_x005F_Operation__x0028_EnCercle_x0029_")]
		CH_x005F_Operation__x0028_EnCercle_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CH_x005F_Operation__x0028_Tirage_x0029_")]
		CH_x005F_Operation__x0028_Tirage_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CHAOperation_x0028_SorCRDPerSec_x0029_")]
		CHAOperation_x0028_SorCRDPerSec_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CHAOperation_x0028_SorDAeDAAAppChaElaSec_x0029_")]
		CHAOperation_x0028_SorDAeDAAAppChaElaSec_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CHAOperation_x0028_SorDSAAppChaElaSec_x0029_")]
		CHAOperation_x0028_SorDSAAppChaElaSec_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CHAOperation_x0028_SorDSAAppChaCRDElaSec_x0029_")]
		CHAOperation_x0028_SorDSAAppChaCRDElaSec_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CHAOperation_x0028_SorVenTXNCRDSTTitMvt_x0029_")]
		CHAOperation_x0028_SorVenTXNCRDSTTitMvt_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CHAOperation_x0028_SorVenVraDegDis_x0029_")]
		CHAOperation_x0028_SorVenVraDegDis_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("CHAOperation_x0028_SorLigSout_x0029_")]
		CHAOperation_x0028_SorLigSout_x0029_,
		[global::Lanlavik.Data.EnumValueDescription("SorCRDColAutreAppChaCH")]
		SorCRDColAutreAppChaCH,
		[global::Lanlavik.Data.EnumValueDescription("E658")]
		E658,
		[global::Lanlavik.Data.EnumValueDescription("E659")]
		E659,
		[global::Lanlavik.Data.EnumValueDescription("Item04021540")]
		Item04021540,
		[global::Lanlavik.Data.EnumValueDescription("CapsulesAchatChampagne")]
		CapsulesAchatChampagne,
		[global::Lanlavik.Data.EnumValueDescription("StocksInventaireOuvertureChampagneSortie")]
		StocksInventaireOuvertureChampagneSortie,
		[global::Lanlavik.Data.EnumValueDescription("StocksChampagneSupCEEEntree")]
		StocksChampagneSupCEEEntree,
		[global::Lanlavik.Data.EnumValueDescription("StocksChampagneSupHUEEntree")]
		StocksChampagneSupHUEEntree,
		[global::Lanlavik.Data.EnumValueDescription("CapsulesInventaireReserve")]
		CapsulesInventaireReserve,
		[global::Lanlavik.Data.EnumValueDescription("StocksChampagneDetenuSuspendusSortie")]
		StocksChampagneDetenuSuspendusSortie,
		[global::Lanlavik.Data.EnumValueDescription("StocksChampagneDetenuAcquittesSortie")]
		StocksChampagneDetenuAcquittesSortie,
		[global::Lanlavik.Data.EnumValueDescription("StocksChampagneInventaireSuspendusSortie")]
		StocksChampagneInventaireSuspendusSortie,
		[global::Lanlavik.Data.EnumValueDescription("StocksChampagneInventaireAcquittesSortie")]
		StocksChampagneInventaireAcquittesSortie,
		[global::Lanlavik.Data.EnumValueDescription("CapsulesReserveEntree")]
		CapsulesReserveEntree,
		[global::Lanlavik.Data.EnumValueDescription("CapsulesReintegrationChampagne")]
		CapsulesReintegrationChampagne,
		[global::Lanlavik.Data.EnumValueDescription("CapsulesUtilisationChampagne")]
		CapsulesUtilisationChampagne,
		[global::Lanlavik.Data.EnumValueDescription("CapsulesDestructionChampagne")]
		CapsulesDestructionChampagne,
		[global::Lanlavik.Data.EnumValueDescription("BRP_CODE_BALISE_STOCK_MOUVEMENT_DETENTION_DROIT_DEBUT_EXERCICE_SUSPENDUS")]
		BRP_CODE_BALISE_STOCK_MOUVEMENT_DETENTION_DROIT_DEBUT_EXERCICE_SUSPENDUS,
		[global::Lanlavik.Data.EnumValueDescription("BRP_CODE_BALISE_STOCK_MOUVEMENT_DETENTION_DROIT_DEBUT_EXERCICE_ACQUITTES")]
		BRP_CODE_BALISE_STOCK_MOUVEMENT_DETENTION_DROIT_DEBUT_EXERCICE_ACQUITTES,
		[global::Lanlavik.Data.EnumValueDescription("v_sr_iu_soustypeproduit_rebeches")]
		v_sr_iu_soustypeproduit_rebeches,
		[global::Lanlavik.Data.EnumValueDescription("v_sr_iu_soustypeproduit_lies")]
		v_sr_iu_soustypeproduit_lies,
		[global::Lanlavik.Data.EnumValueDescription("v_sr_iu_evenementliqueur_liqueur")]
		v_sr_iu_evenementliqueur_liqueur,
		[global::Lanlavik.Data.EnumValueDescription("v_er_iu_soustypeproduit_rebeches")]
		v_er_iu_soustypeproduit_rebeches,
		[global::Lanlavik.Data.EnumValueDescription("v_er_iu_evenementliqueur_liqueur")]
		v_er_iu_evenementliqueur_liqueur,
		[global::Lanlavik.Data.EnumValueDescription("v_er_iu_natureproduit_autrevinapp")]
		v_er_iu_natureproduit_autrevinapp,
		[global::Lanlavik.Data.EnumValueDescription("v_er_iu_natureproduit_autrevingcp")]
		v_er_iu_natureproduit_autrevingcp,
		[global::Lanlavik.Data.EnumValueDescription("v_er_iu_natureproduit_autrevinvgp")]
		v_er_iu_natureproduit_autrevinvgp,
		[global::Lanlavik.Data.EnumValueDescription("v_er_iu_natureproduit_autrevinrelog")]
		v_er_iu_natureproduit_autrevinrelog,
		[global::Lanlavik.Data.EnumValueDescription("v_er_iu_natureproduit_autrevin")]
		v_er_iu_natureproduit_autrevin,
		[global::Lanlavik.Data.EnumValueDescription("v_er_iu_natureproduit_cpvar")]
		v_er_iu_natureproduit_cpvar,
		[global::Lanlavik.Data.EnumValueDescription("v_er_iu_natureproduit_aaciwt")]
		v_er_iu_natureproduit_aaciwt,
		[global::Lanlavik.Data.EnumValueDescription("v_er_iu_natureproduit_coop")]
		v_er_iu_natureproduit_coop,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreesRetourDeMarchandise")]
		ChampagneEntreesRetourDeMarchandise,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeLogeMiseATirageBouteillesTravail")]
		ChampagneEntreeLogeMiseATirageBouteillesTravail,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeTransvasage")]
		ChampagneEntreeTransvasage,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeVersComptePlus15Mois")]
		ChampagneEntreeVersComptePlus15Mois,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeLogeMiseATirageBouteillesTravailAutreAppellation")]
		ChampagneEntreeLogeMiseATirageBouteillesTravailAutreAppellation,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeLogeMiseEnBouteilles")]
		ChampagneEntreeLogeMiseEnBouteilles,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortiesDeclassementChangementAppelation")]
		ChampagneSortiesDeclassementChangementAppelation,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeCercleChaptalisationReserve")]
		ChampagneEntreeCercleChaptalisationReserve,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieTirage")]
		ChampagneSortieTirage,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieAssemblage")]
		ChampagneSortieAssemblage,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieRelogement")]
		ChampagneSortieRelogement,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieReglustrage")]
		ChampagneSortieReglustrage,
		[global::Lanlavik.Data.EnumValueDescription("SortieLiesSoutiragePourReserve")]
		SortieLiesSoutiragePourReserve,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLiesSoutiragePourAssemblage")]
		ChampagneSortieLiesSoutiragePourAssemblage,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortiePourLiqueur")]
		ChampagneSortiePourLiqueur,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeCercleChaptalisation")]
		ChampagneEntreeCercleChaptalisation,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieVersCerleDisponible")]
		ChampagneSortieVersCerleDisponible,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneVenteEnVinsClairs")]
		ChampagneVenteEnVinsClairs,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogePerteCasse")]
		ChampagneSortieLogePerteCasse,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeConsoFamilialeVisiteOuDegustation")]
		ChampagneSortieLogeConsoFamilialeVisiteOuDegustation,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeRelogement")]
		ChampagneSortieLogeRelogement,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeCercleDegorgement")]
		ChampagneEntreeCercleDegorgement,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneVenteColisEnBouteillesNegoce")]
		ChampagneVenteColisEnBouteillesNegoce,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeMiseAttirage")]
		ChampagneSortieLogeMiseAttirage,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeDegordement")]
		ChampagneSortieLogeDegordement,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeTransvasage")]
		ChampagneSortieLogeTransvasage,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeMiseCrdCollective")]
		ChampagneSortieLogeMiseCrdCollective,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeMiseCrdPersoSuspendu")]
		ChampagneSortieLogeMiseCrdPersoSuspendu,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeCercleChangementDeCompte")]
		ChampagneEntreeCercleChangementDeCompte,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeMiseDaeDaa")]
		ChampagneSortieLogeMiseDaeDaa,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeMiseDsaNonCrd")]
		ChampagneSortieLogeMiseDsaNonCrd,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeMiseDsaCrd")]
		ChampagneSortieLogeMiseDsaCrd,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeMiseDsaCrdSelonEnvoiAutre")]
		ChampagneSortieLogeMiseDsaCrdSelonEnvoiAutre,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeVentedirecteConsommateursansDaeDAAouDsacrd")]
		ChampagneSortieLogeVentedirecteConsommateursansDaeDAAouDsacrd,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneSortieLogeVersComtePlus15Mois")]
		ChampagneSortieLogeVersComtePlus15Mois,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeCercleRecolte")]
		ChampagneEntreeCercleRecolte,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeCercleRemiseVrac")]
		ChampagneEntreeCercleRemiseVrac,
		[global::Lanlavik.Data.EnumValueDescription("EchampagneEntreeCercleRelogement")]
		EchampagneEntreeCercleRelogement,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeCercleAssemblageChampRose")]
		ChampagneEntreeCercleAssemblageChampRose,
		[global::Lanlavik.Data.EnumValueDescription("ChampagneEntreeAchat5Pourcent")]
		ChampagneEntreeAchat5Pourcent,
		[global::Lanlavik.Data.EnumValueDescription("StockDebutPeriode")]
		StockDebutPeriode,
		[global::Lanlavik.Data.EnumValueDescription("AchatsCapsules")]
		AchatsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("RetoursCapsules")]
		RetoursCapsules,
		[global::Lanlavik.Data.EnumValueDescription("ExcedentsCapsules")]
		ExcedentsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("SortiesCapsules")]
		SortiesCapsules,
		[global::Lanlavik.Data.EnumValueDescription("ManquantsCapsules")]
		ManquantsCapsules,
		[global::Lanlavik.Data.EnumValueDescription("DestructionCapsules")]
		DestructionCapsules,
		[global::Lanlavik.Data.EnumValueDescription("VNACQEXPIND")]
		VNACQEXPIND,
		[global::Lanlavik.Data.EnumValueDescription("VNACQEXPCOP")]
		VNACQEXPCOP,
		[global::Lanlavik.Data.EnumValueDescription("VNACQEXPAUT")]
		VNACQEXPAUT,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECATTSTO")]
		VNSUSRECATTSTO,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECATTDST")]
		VNSUSRECATTDST,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECATTANC")]
		VNSUSRECATTANC,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECATTHOR")]
		VNSUSRECATTHOR,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECATTVIN")]
		VNSUSRECATTVIN,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECATTVRQ")]
		VNSUSRECATTVRQ,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECPARSTO")]
		VNSUSRECPARSTO,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECPARDST")]
		VNSUSRECPARDST,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECPARANC")]
		VNSUSRECPARANC,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECPARHOR")]
		VNSUSRECPARHOR,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECPARVIN")]
		VNSUSRECPARVIN,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECPARVRQ")]
		VNSUSRECPARVRQ,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECTNS")]
		VNSUSRECTNS,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECREC")]
		VNSUSRECREC,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECPAY")]
		VNSUSRECPAY,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSRECAUT")]
		VNSUSRECAUT,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPACQ")]
		VNSUSEXPACQ,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPVRK")]
		VNSUSEXPVRK,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPINI")]
		VNSUSEXPINI,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPOBJ")]
		VNSUSEXPOBJ,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPIND")]
		VNSUSEXPIND,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPDST")]
		VNSUSEXPDST,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPRNS")]
		VNSUSEXPRNS,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPRAU")]
		VNSUSEXPRAU,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPVPP")]
		VNSUSEXPVPP,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPSSR")]
		VNSUSEXPSSR,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPMPE")]
		VNSUSEXPMPE,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPPAY")]
		VNSUSEXPPAY,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPCOP")]
		VNSUSEXPCOP,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPAUT")]
		VNSUSEXPAUT,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPVIN")]
		VNSUSEXPVIN,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPVRQ")]
		VNSUSEXPVRQ,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPANC")]
		VNSUSEXPANC,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPHOR")]
		VNSUSEXPHOR,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPAAP")]
		VNSUSEXPAAP,
		[global::Lanlavik.Data.EnumValueDescription("VNSUSEXPAPM")]
		VNSUSEXPAPM,
		[global::Lanlavik.Data.EnumValueDescription("VNACQRECREC")]
		VNACQRECREC,
		[global::Lanlavik.Data.EnumValueDescription("VNACQDEPPAY")]
		VNACQDEPPAY,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_SortieCRD")]
		ivVinAlc_Sortie_SortieCRD,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_SortieVracSansContrat")]
		ivVinAlc_Sortie_SortieVracSansContrat,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_Exportation_HorsFrance")]
		ivVinAlc_Sortie_Exportation_HorsFrance,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_EntrepositaireAgreeCRD")]
		ivVinAlc_Sortie_EntrepositaireAgreeCRD,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_SortieContrat")]
		ivVinAlc_Sortie_SortieContrat,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_SortieVenteHorsContrat")]
		ivVinAlc_Sortie_SortieVenteHorsContrat,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_StkInitial")]
		ivVinAlc_StkInitial,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_AcqStkInitial")]
		ivVinAlc_AcqStkInitial,
		[global::Lanlavik.Data.EnumValueDescription("ivVinALc_Sortie_Replacement_susp_Acq")]
		ivVinALc_Sortie_Replacement_susp_Acq,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_Ventes_Acq")]
		ivVinAlc_Sortie_Ventes_Acq,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_AutresSortiesAcq")]
		ivVinAlc_Sortie_AutresSortiesAcq,
		[global::Lanlavik.Data.EnumValueDescription("ivVinALc_Entree_Achat_Acq")]
		ivVinALc_Entree_Achat_Acq,
		[global::Lanlavik.Data.EnumValueDescription("ivVinALc_Entree_AutresEntreesAcq")]
		ivVinALc_Entree_AutresEntreesAcq,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_Transfert_susp")]
		ivVinAlc_Entree_Transfert_susp,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_ReplacementSuspension")]
		ivVinAlc_Entree_ReplacementSuspension,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_Reintegration_susp")]
		ivVinAlc_Entree_Reintegration_susp,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_ReintegrationExport_susp")]
		ivVinAlc_Entree_ReintegrationExport_susp,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_Excedent")]
		ivVinAlc_Entree_Excedent,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_Achat_susp")]
		ivVinAlc_Entree_Achat_susp,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_Repli_susp")]
		ivVinAlc_Entree_Repli_susp,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_Declassement")]
		ivVinAlc_Entree_Declassement,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_TAF")]
		ivVinAlc_Entree_TAF,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Entree_VCIRevendique")]
		ivVinAlc_Entree_VCIRevendique,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_TAF_susp")]
		ivVinAlc_Sortie_TAF_susp,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_ConsoDegustation_susp")]
		ivVinAlc_Sortie_ConsoDegustation_susp,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_Transfert_susp")]
		ivVinAlc_Sortie_Transfert_susp,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_Repli_susp")]
		ivVinAlc_Sortie_Repli_susp,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_Declassement")]
		ivVinAlc_Sortie_Declassement,
		[global::Lanlavik.Data.EnumValueDescription("ivVinALc_Sortie_FabricationAutreProduit")]
		ivVinALc_Sortie_FabricationAutreProduit,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_ManipulationsPertes")]
		ivVinAlc_Sortie_ManipulationsPertes,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_RevendicationVCI")]
		ivVinAlc_Sortie_RevendicationVCI,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_Distillation")]
		ivVinAlc_Sortie_Distillation,
		[global::Lanlavik.Data.EnumValueDescription("ivVinAlc_Sortie_Destruction")]
		ivVinAlc_Sortie_Destruction,
		[global::Lanlavik.Data.EnumValueDescription("AV_NEUTRE")]
		AV_NEUTRE,
		[global::Lanlavik.Data.EnumValueDescription("AC_NEUTRE")]
		AC_NEUTRE,
		[global::Lanlavik.Data.EnumValueDescription("CAP_COMPTABLE")]
		CAP_COMPTABLE,
		[global::Lanlavik.Data.EnumValueDescription("MANIPULATION")]
		MANIPULATION,
		[global::Lanlavik.Data.EnumValueDescription("RELOGEMENT")]
		RELOGEMENT,
		[global::Lanlavik.Data.EnumValueDescription("TRAVAIL_A_FACON_EMBOU")]
		TRAVAIL_A_FACON_EMBOU,
		[global::Lanlavik.Data.EnumValueDescription("TRAVAIL_A_FACON_DISTIL")]
		TRAVAIL_A_FACON_DISTIL,
		[global::Lanlavik.Data.EnumValueDescription("TRAVAIL_A_FACON")]
		TRAVAIL_A_FACON,
		[global::Lanlavik.Data.EnumValueDescription("CHANGEMENT_CATEGORIE_FISCALE")]
		CHANGEMENT_CATEGORIE_FISCALE,
		[global::Lanlavik.Data.EnumValueDescription("VENTE_VRAC")]
		VENTE_VRAC,
		[global::Lanlavik.Data.EnumValueDescription("VENTE_VRAC_PARTICULIER")]
		VENTE_VRAC_PARTICULIER,
		[global::Lanlavik.Data.EnumValueDescription("VENTE_VRAC_DCA")]
		VENTE_VRAC_DCA,
		[global::Lanlavik.Data.EnumValueDescription("VENTE_EXPORT")]
		VENTE_EXPORT,
		[global::Lanlavik.Data.EnumValueDescription("VENTE_ETIQUETEE")]
		VENTE_ETIQUETEE,
		[global::Lanlavik.Data.EnumValueDescription("VENTE_ETIQUETEE_CRD")]
		VENTE_ETIQUETEE_CRD,
		[global::Lanlavik.Data.EnumValueDescription("DEGUSTATION")]
		DEGUSTATION,
		[global::Lanlavik.Data.EnumValueDescription("CONSOMMATION")]
		CONSOMMATION,
		[global::Lanlavik.Data.EnumValueDescription("DECLASSEMENT_SORTIE")]
		DECLASSEMENT_SORTIE,
		[global::Lanlavik.Data.EnumValueDescription("RESERVE_OC_SORTIE")]
		RESERVE_OC_SORTIE,
		[global::Lanlavik.Data.EnumValueDescription("REPLI_SORTIE")]
		REPLI_SORTIE,
		[global::Lanlavik.Data.EnumValueDescription("MUTAGE")]
		MUTAGE,
		[global::Lanlavik.Data.EnumValueDescription("VCI_SORTIE")]
		VCI_SORTIE,
		[global::Lanlavik.Data.EnumValueDescription("RELOGEMENT_SORTIE")]
		RELOGEMENT_SORTIE,
		[global::Lanlavik.Data.EnumValueDescription("TRAVAIL_A_FACON_DISTIL_SORTIE")]
		TRAVAIL_A_FACON_DISTIL_SORTIE,
		[global::Lanlavik.Data.EnumValueDescription("TRAVAIL_A_FACON_EMBOU_SORTIE")]
		TRAVAIL_A_FACON_EMBOU_SORTIE,
		[global::Lanlavik.Data.EnumValueDescription("TRAVAIL_A_FACON_SORTIE")]
		TRAVAIL_A_FACON_SORTIE,
		[global::Lanlavik.Data.EnumValueDescription("AUTRES_INTERNES")]
		AUTRES_INTERNES,
		[global::Lanlavik.Data.EnumValueDescription("ACHAT_ACQUITTE")]
		ACHAT_ACQUITTE,
		[global::Lanlavik.Data.EnumValueDescription("CRD_COMPTES")]
		CRD_COMPTES,
		[global::Lanlavik.Data.EnumValueDescription("REPLACEMENT")]
		REPLACEMENT,
		[global::Lanlavik.Data.EnumValueDescription("LIES")]
		LIES,
		[global::Lanlavik.Data.EnumValueDescription("ACHAT")]
		ACHAT,
		[global::Lanlavik.Data.EnumValueDescription("LIQUEURS")]
		LIQUEURS,
		[global::Lanlavik.Data.EnumValueDescription("RESERVE_OC")]
		RESERVE_OC,
		[global::Lanlavik.Data.EnumValueDescription("REPLI")]
		REPLI,
		[global::Lanlavik.Data.EnumValueDescription("ST_SOUTTIRAV")]
		ST_SOUTTIRAV,
		[global::Lanlavik.Data.EnumValueDescription("ST_SOUTTIRAS")]
		ST_SOUTTIRAS,
		[global::Lanlavik.Data.EnumValueDescription("ST_AUTRES")]
		ST_AUTRES,
		[global::Lanlavik.Data.EnumValueDescription("CBCE")]
		CBCE,
		[global::Lanlavik.Data.EnumValueDescription("CGVQ")]
		CGVQ,
		[global::Lanlavik.Data.EnumValueDescription("CGVR")]
		CGVR,
		[global::Lanlavik.Data.EnumValueDescription("CGVX")]
		CGVX,
		[global::Lanlavik.Data.EnumValueDescription("PAJA")]
		PAJA,
		[global::Lanlavik.Data.EnumValueDescription("CHAS")]
		CHAS,
		[global::Lanlavik.Data.EnumValueDescription("CGVZ")]
		CGVZ,
		[global::Lanlavik.Data.EnumValueDescription("CBBZ")]
		CBBZ,
		[global::Lanlavik.Data.EnumValueDescription("CBCA")]
		CBCA,
		[global::Lanlavik.Data.EnumValueDescription("CBCB")]
		CBCB,
		[global::Lanlavik.Data.EnumValueDescription("CBCC")]
		CBCC,
		[global::Lanlavik.Data.EnumValueDescription("CBCD")]
		CBCD,
		[global::Lanlavik.Data.EnumValueDescription("CGWC")]
		CGWC,
		[global::Lanlavik.Data.EnumValueDescription("CGWE")]
		CGWE,
		[global::Lanlavik.Data.EnumValueDescription("AEAC")]
		AEAC,
		[global::Lanlavik.Data.EnumValueDescription("AEFD")]
		AEFD,
		[global::Lanlavik.Data.EnumValueDescription("CIAB")]
		CIAB,
		[global::Lanlavik.Data.EnumValueDescription("CIAC")]
		CIAC,
		[global::Lanlavik.Data.EnumValueDescription("CIAD")]
		CIAD,
		[global::Lanlavik.Data.EnumValueDescription("CIAE")]
		CIAE,
		[global::Lanlavik.Data.EnumValueDescription("CIAF")]
		CIAF,
		[global::Lanlavik.Data.EnumValueDescription("CIAG")]
		CIAG,
		[global::Lanlavik.Data.EnumValueDescription("CIAH")]
		CIAH,
		[global::Lanlavik.Data.EnumValueDescription("CIAI")]
		CIAI,
		[global::Lanlavik.Data.EnumValueDescription("CIAJ")]
		CIAJ,
		[global::Lanlavik.Data.EnumValueDescription("PAJF")]
		PAJF,
		[global::Lanlavik.Data.EnumValueDescription("CIAL")]
		CIAL,
		[global::Lanlavik.Data.EnumValueDescription("CIAM")]
		CIAM,
		[global::Lanlavik.Data.EnumValueDescription("CIAN")]
		CIAN,
		[global::Lanlavik.Data.EnumValueDescription("CIAP")]
		CIAP,
		[global::Lanlavik.Data.EnumValueDescription("CIAQ")]
		CIAQ,
		[global::Lanlavik.Data.EnumValueDescription("AEDB")]
		AEDB,
		[global::Lanlavik.Data.EnumValueDescription("AEDA")]
		AEDA,
		[global::Lanlavik.Data.EnumValueDescription("AECB")]
		AECB,
		[global::Lanlavik.Data.EnumValueDescription("AECH")]
		AECH,
		[global::Lanlavik.Data.EnumValueDescription("AEPA")]
		AEPA,
	}
}
