using Lanlavik.Data;
using Lanlavik.GC.Common.SaisiesMetier;
using System;

namespace Lanlavik.GC.Common.Import
{
    /// <summary>
    /// Numbers may be persisted in import settings; new field types go after 20.
    /// </summary>
    public enum TypeChampEnum
    {
        None = 0,
        ZoneLibreAlphanumerique = 1,
        ZoneLibreNumerique = 2,
        ZoneLibreListe = 3,
        ZoneLibreDate = 4,
        TelFixe = 5,
        TelMobile = 6,
        Fax = 7,
        Cedex = 8,
        Email = 9,
        BoitePostale = 10,
        Taxe = 11,
        FoireSalon = 12,
        Contacts = 13,
        TelLivraison = 14,
        FaxLivraison = 15,
        AdresseFacturation = 16,
        AdresseLivraison = 17,
        BlocNotes = 18,
        RemarquesLivraison=19,
        ZoneLibreListeLibelle = 20,
        // The four below: named by the import of third parties (part 013); no file shows their codes.
        CodePaysAlpha2 = 21,
        CodePaysAlpha3 = 22,
        DepliageRubriqueLibre = 23,
        FournisseurRemarques1 = 24,
        // Named by the import wizard's added-column view (field kinds); no file shows their codes.
        Logical = 25, Decimal = 26, Integer = 27, Text = 28, DateTime = 29, Telephone = 30, Phone = 31, CodePostal = 32,
        IdPiece = 33, IdSociete = 34, IdComptoir = 35, IdTiers = 36, Specifique = 37, CodeTiers = 38, RegionCode = 39, TrayListeAncienTiers = 40,
        // Named by the contributors' import (part 015): the kinds above under other names (same values), and the full name
        // of a person in charge (no file shows its code: the next free value).
        TelephoneFixe = TelFixe, TelephoneLivraison = TelLivraison, TelecopieFixe = Fax, TelecopieLivraison = FaxLivraison,
        ZoneAlpha = ZoneLibreAlphanumerique, ZoneNumerique = ZoneLibreNumerique, ZoneDate = ZoneLibreDate, ZoneListe = ZoneLibreListe,
        ListeLibelle = ZoneLibreListeLibelle, NomComplet = 41
    }
}
