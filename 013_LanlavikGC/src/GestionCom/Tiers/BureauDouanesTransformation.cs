/*
 * Converts customs-office records between forms. BureauDouanesVersTiersDoc turns a customs office
 * into a TiersDoc carrying its name, code, id, office number and a billing address.
 * BureauDouanesReferentielVersBureauDouanes builds a new customs office from a reference entry and
 * gives the office and its sub-objects fresh identifiers. It also lists the entry's email and
 * phones in the Emails and Telephones collections.
 */
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class BureauDouanesTransformation
    {
        /// <summary>
        /// Transformation de la fiche BureauDouanes en TiersDoc
        /// </summary>
        /// <param name="bureauDouane">Référentiel BureauDouanes</param>
        /// <returns>Fiche TiersDoc</returns>
        public static TiersDoc BureauDouanesVersTiersDoc(BureauDouanes bureauDouane)
        {
            // Nom fills both NomComplet and Nom, and only the label, postal code, town and country
            // of the office address reach AdresFac; the office's Adresse must be non-null.
            return new TiersDoc
            {
                NomComplet = bureauDouane.Nom,
                Code = bureauDouane.Code,
                TiersId = bureauDouane.Id,
                Nom = bureauDouane.Nom,
                AdresFac = new AdresseInterop
                {
                    Libelle = bureauDouane.Adresse.LibelleAdresse,
                    Cp = bureauDouane.Adresse.CodePostal,
                    Commune = bureauDouane.Adresse.Commune,
                    Pays = bureauDouane.Adresse.Pays
                },
                NrBureauDouane = bureauDouane.NrBureauDouane
            };
        }

        /// <summary>
        /// Transformation de la fiche BureauDouanesReferentiel en BureauDouanes
        /// </summary>
        /// <param name="bureauDouanesReferentiel">Fiche BureauDouanesReferentiel</param>
        /// <returns>BureauDouane</returns>
        public static BureauDouanes BureauDouanesReferentielVersBureauDouanes(BureauDouanesReferentiel bureauDouanesReferentiel)
        {
            // Every call yields new Guids for the office, its address and its contacts, so
            // converting the same reference entry twice gives two distinct objects with different
            // identifiers.
            var transformation = new BureauDouanes
            {
                Id = System.Guid.NewGuid(),
                NrBureauDouane = bureauDouanesReferentiel.NrBureauDouane,
                Nom = bureauDouanesReferentiel.Nom,
                Adresse = new Adresse
                {
                    Id = System.Guid.NewGuid(),
                    LibelleAdresse = bureauDouanesReferentiel.Adresse,
                    CodePostal = bureauDouanesReferentiel.CodePostal,
                    Commune = bureauDouanesReferentiel.Commune,
                    Pays = bureauDouanesReferentiel.Pays
                },
                Coordonnees = new Coordonnees
                {
                    Id = System.Guid.NewGuid(),
                    Email = bureauDouanesReferentiel.Email,
                    TelephoneFixe = bureauDouanesReferentiel.TelephoneFixe,
                    TelephoneFax = bureauDouanesReferentiel.TelephoneFax
                }
            };

            // A blank or whitespace email is still kept in Coordonnees but is not added to Emails;
            // a filled one becomes the default email.
            if (!string.IsNullOrWhiteSpace(bureauDouanesReferentiel.Email))
            {
                transformation.Emails.Add(new Email()
                {
                    Adresse = bureauDouanesReferentiel.Email,
                    Defaut = true,
                    Id = System.Guid.NewGuid()
                });
            }

            // For example, a reference entry with a fixed number and a blank fax yields one
            // Telephone flagged DefautFixe; with both filled, it yields two entries, fixed then
            // fax.
            if (!string.IsNullOrWhiteSpace(bureauDouanesReferentiel.TelephoneFixe))
            {
                transformation.Telephones.Add(new Telephone()
                {
                    DefautFixe = true,
                    Numero = bureauDouanesReferentiel.TelephoneFixe,
                    Id = System.Guid.NewGuid()
                });
            }

            // The fax entry is flagged DefautFax only, so a fax number never competes with the
            // fixed line for DefautFixe.
            if (!string.IsNullOrWhiteSpace(bureauDouanesReferentiel.TelephoneFax))
            {
                transformation.Telephones.Add(new Telephone()
                {
                    DefautFax = true,
                    Numero = bureauDouanesReferentiel.TelephoneFax,
                    Id = System.Guid.NewGuid()
                });
            }

            return transformation;
        }
    }
}
