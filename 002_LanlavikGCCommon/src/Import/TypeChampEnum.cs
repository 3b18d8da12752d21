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
        FournisseurRemarques1 = 24
    }
}
