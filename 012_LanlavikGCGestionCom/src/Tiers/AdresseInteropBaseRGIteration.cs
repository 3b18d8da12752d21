/*
 * Builds the generic field registry for the address interop table. The constructor creates one
 * table descriptor from the given alias. For each of the seventeen address, phone, fax and
 * usage-type fields, it then pairs a logical identifier from AdresseInteropBaseRGChampCst with a
 * column description bound to that table, and adds the pair to the inherited Champs collection.
 * The registry name returned by Nom is fixed and does not depend on the alias.
 */
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Référential générique définissant les champs existants pour la table Interop : ADRINTER.DBF
    /// </summary>
    public class AdresseInteropBaseRGIteration : RGIterationBase
    {
        /// <summary>
        /// Retourne le nom du référentiel Générique d'un client interop
        /// </summary>
        public override string Nom
        {
            // The same name is returned whatever alias was passed to the constructor, so two
            // instances built on different aliases report the same registry name.
            get { return "AdresseInterop"; }
        }

        /// <summary>
        /// Initialise le référentiel générique mappant la table de type AdresseInterop
        /// </summary>
        /// <param name="alias"></param>
        public AdresseInteropBaseRGIteration(string alias)
        {
            // This single descriptor is shared by every FieldDescription below, so all seventeen
            // columns resolve against the same table alias.
            TableAdresseInterop cle = new TableAdresseInterop(alias);

            // One variable is reused for every entry; each assignment creates a fresh RGChampBase,
            // so entries already added to Champs are not altered by later ones.
            RGChampBase champ;

            // The NomId constant and the column name passed to FieldDescription happen to be the
            // same text here, but the two are set independently for each entry.
            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.Titre,
                ChampBDD = new FieldDescription("Titre", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.Nom,
                ChampBDD = new FieldDescription("Nom", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.Prenom,
                ChampBDD = new FieldDescription("Prenom", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.Libelle,
                ChampBDD = new FieldDescription("Libelle", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.CodePostal,
                ChampBDD = new FieldDescription("CodePostal", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.Ville,
                ChampBDD = new FieldDescription("Ville", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.Pays,
                ChampBDD = new FieldDescription("Pays", cle)
            };

            Champs.Add(champ);

            // For the three telephone entries the identifier constant is "NrTel1", "NrTel2" or
            // "NrTel3", while the column name is "Telephone1", "Telephone2" or "Telephone3", so
            // code looking a field up by identifier must use the constant value.
            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.Telephone1,
                ChampBDD = new FieldDescription("Telephone1", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.Telephone2,
                ChampBDD = new FieldDescription("Telephone2", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.Telephone3,
                ChampBDD = new FieldDescription("Telephone3", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.Fax1,
                ChampBDD = new FieldDescription("Fax1", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.Fax2,
                ChampBDD = new FieldDescription("Fax2", cle)
            };

            Champs.Add(champ);

            // The usage-type entries follow the same one-to-one pattern, one per telephone and one
            // per fax, with identifier and column name identical.
            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.TypeUtilisationTelephone1,
                ChampBDD = new FieldDescription("TypeUtilisationTelephone1", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.TypeUtilisationTelephone2,
                ChampBDD = new FieldDescription("TypeUtilisationTelephone2", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.TypeUtilisationTelephone3,
                ChampBDD = new FieldDescription("TypeUtilisationTelephone3", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.TypeUtilisationFax1,
                ChampBDD = new FieldDescription("TypeUtilisationFax1", cle)
            };

            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = AdresseInteropBaseRGChampCst.TypeUtilisationFax2,
                ChampBDD = new FieldDescription("TypeUtilisationFax2", cle)
            };

            // After this last addition Champs holds all seventeen address interop fields.
            Champs.Add(champ);
        }
    }
}
