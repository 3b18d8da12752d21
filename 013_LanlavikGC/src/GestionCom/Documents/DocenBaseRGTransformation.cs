/*
 * Copies values from a commercial document into the columns of a DataRow, one column per
 * configured field, and tells the caller which parts of a document to load for a given field list.
 * RenseignerColonnesInterop walks the field list, picks a RenvoyerValeur overload from each
 * field's value type, and writes the result under the field's NomRG column. The string overload
 * asks the document-information, synthesis, delivery-address, billing-address and delivery groups
 * in turn; each returns true once it recognises the field's NomId, and a few remaining fields are
 * handled at the end. Labels, third-party codes and stored addresses the document cannot supply
 * alone come from the complement and data-provider interfaces passed in. ChargementEnum maps field
 * identifiers to DocumentChargementEnum flags, so the document parts those fields read can be
 * loaded before rows are filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Divers;

namespace Lanlavik.GC.GestionCom.Documents
{
	/// <summary>
	/// Transformation docen -> ligne de table login
	/// </summary>
	public static class DocenBaseRGTransformation
	{
        /// <summary>
        /// Fills one row from one document. For each field the value is looked up by NomId,
        /// compared without regard to case, and stored in ligne[NomRG], so a field's identifier and
        /// its column name are independent. Only string fields use the complement, the data
        /// provider and nrIdentification. Example: a string field whose NomId matches Reference and
        /// whose NomRG is some column C gets document.DocumentInformation.Reference written into C.
        /// If DocumentInformation is null the lookup yields null and C keeps whatever it held
        /// before.
        /// </summary>
        public static void RenseignerColonnesInterop(DataRow ligne, List<RGChampBase> listeChampDocen, DocumentBase document, IDocenBaseRGTransformationComplement docenBaseRGTransformationComplement, IDocenBaseRGTransformationFournisseurDonnees fournisseurDonnees, string nrIdentification)
        {
            // A null document ends the call before ligne is checked, so a null row paired with a
            // null document returns without complaint and nothing is written.
            if (document == null)
                return;
            Requires.NotNull(ligne, "ligne");
            // The writes below are grouped between BeginEdit and EndEdit, so the row holds
            // proposed values until the loop finishes.
            ligne.BeginEdit();
            // These locals are reused for every field. Each RenvoyerValeur overload assigns its
            // out parameter on every path, so no value carries over from the previous field.
            string valString;
            double? valDecimal;
            DateTime? valDate;
            Guid? valGuid;
            int? valInt;
            // Fields are handled in list order. A field whose TypeValeur is none of string,
            // double, DateTime, Guid or int matches no branch and is skipped. A field whose NomId
            // no overload recognises yields null and is also left unwritten.
            foreach (RGChampBase chg in listeChampDocen)
            {
                if (chg.TypeValeur == typeof(string))
                {
                    RenvoyerValeur(chg, document, docenBaseRGTransformationComplement, fournisseurDonnees, nrIdentification, out valString);
                    // Only a null result is skipped; an empty string is written. Because of this,
                    // the billing e-mail and preparation-instruction fields, which fall back to
                    // String.Empty instead of null, overwrite the column even when the document
                    // has no such data.
                    if (valString != null) ligne[chg.NomRG] = valString;
                }

                else if (chg.TypeValeur == typeof(double))
                {
                    // The double overload reads only the document, so discount, interest and total
                    // amounts need neither the complement nor the provider.
                    RenvoyerValeur(chg, document, out valDecimal);
                    if (valDecimal != null) ligne[chg.NomRG] = valDecimal;
                }

                else if (chg.TypeValeur == typeof(DateTime))
                {
                    // Dates come from the document header, its information part or its synthesis
                    // part, depending on the field.
                    RenvoyerValeur(chg, document, out valDate);
                    if (valDate != null) ligne[chg.NomRG] = valDate;
                }

                else if (chg.TypeValeur == typeof(Guid))
                {
                    // The Guid overload recognises a single field, TransporteurId; any other Guid
                    // field stays unwritten.
                    RenvoyerValeur(chg, document, out valGuid);
                    if (valGuid != null) ligne[chg.NomRG] = valGuid;
                }

                else if (chg.TypeValeur == typeof(int))
                {
                    // The int overload recognises a single field, NbColis.
                    RenvoyerValeur(chg, document, out valInt);
                    if (valInt != null) ligne[chg.NomRG] = valInt;
                }
            }
            // Commits the values proposed since BeginEdit to the row.
            ligne.EndEdit();
        }

        /// <summary>
        /// Treats a missing flag as true, so the extra delivery-address parts (complement,
        /// province, Cedex, post box and so on) are read from the provider unless the document
        /// explicitly says the address is not the default one. The document is dereferenced
        /// directly; on the path from RenseignerColonnesInterop it is already known to be non-null.
        /// </summary>
        private static bool EstAdresseLivraisonParDefaut(DocumentBase document)
        {
            if (document.EstAdresseLivraisonParDefaut == null)
                return true;
            // The flag was checked for null just above, so this cast has a value to unwrap.
            return (bool)document.EstAdresseLivraisonParDefaut;
        }

        /// <summary>
        /// Same rule as for the delivery address, applied to the billing-address flag: null counts
        /// as default, so provider-supplied billing parts are returned unless the flag is
        /// explicitly false.
        /// </summary>
        private static bool EstAdresseFacturationParDefaut(DocumentBase document)
        {
            if (document.EstAdresseFacturationParDefaut == null)
                return true;
            return (bool)document.EstAdresseFacturationParDefaut;
        }

        /// <summary>
        /// Handles the fields stored on DocumentInformation. Returns true when NomId is one of
        /// these fields, even if the value is null, so RenvoyerValeur stops searching. Returns
        /// false with a null value for any other field, so the next group is tried.
        /// </summary>
        private static bool RenseignerValeurDocumentInformation(RGChampBase champDocen, DocumentBase document, IDocenBaseRGTransformationComplement docenBaseRGTransformationComplement, out string valeur)
        {
            // One check guards every branch: when the document or its information part is missing,
            // each recognised field yields null instead of dereferencing it.
            bool estPlanDocuments = document != null && document.DocumentInformation != null;
            // Every identifier comparison in this class ignores case, so "reference" and
            // "REFERENCE" select the same branch.
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.Reference, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.DocumentInformation.Reference : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.HtTTc, StringComparison.OrdinalIgnoreCase))
            {
                // The billing type is an enumeration; EnumHelper.GetDataValue turns it into the
                // string stored in the column, not the enum's name in code.
                valeur = estPlanDocuments ? EnumHelper.GetDataValue(document.DocumentInformation.TypeFacturation) : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.STva, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.DocumentInformation.SituationTVA : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.ZAlpha, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.DocumentInformation.ZoneAlpha : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.ZlListe, StringComparison.OrdinalIgnoreCase))
            {
                // ZlListe returns the raw list code; ZlListeLib below returns the label for that
                // code.
                valeur = estPlanDocuments ? document.DocumentInformation.ZoneListe : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.ZlListeLib, StringComparison.OrdinalIgnoreCase))
            {
                // The label lookup runs only when a list code exists. An empty or null code, or a
                // missing information part, gives null without calling the complement.
                if (estPlanDocuments && !String.IsNullOrEmpty(document.DocumentInformation.ZoneListe))
                {
                    // The complement resolves the code to a list line. If it finds none, the
                    // result is null and the column stays unwritten.
                    ZoneLibreListeLigne zoneLibreListeLigne = docenBaseRGTransformationComplement.DonnerZoneLibreListeDocument(document.DocumentInformation.ZoneListe);
                    valeur = zoneLibreListeLigne != null ? zoneLibreListeLigne.Libelle : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.CategorieTarifaire, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.DocumentInformation.CategorieTarifaire : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.PaysTaxation, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.DocumentInformation.PaysTaxation : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.Commentaire, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.DocumentInformation.Commentaire : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.ArticleCommentaire, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.DocumentInformation.ArticleCommentaire : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.CommentaireInterne, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.DocumentInformation.CommentaireInterne : null;
                return true;
            }
            // Not a document-information field: report false so the next group is consulted.
            valeur = null;
            return false;
        }

        /// <summary>
        /// Handles the string fields read from DocumentSynthese: the payment-term code, the
        /// carriage type and its label. Returns true for these three identifiers even when the
        /// synthesis part is missing, in which case the value is null.
        /// </summary>
        private static bool RenseignerValeurDocumentSynthese(RGChampBase champDocen, DocumentBase document, IDocenBaseRGTransformationComplement docenBaseRGTransformationComplement, out string valeur)
        {
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.CodeDelaiRglt, StringComparison.OrdinalIgnoreCase))
            {
                // Both the document and its synthesis part are checked here, as in the other
                // helpers, before any property is read.
                valeur = document == null || document.DocumentSynthese == null ? null : document.DocumentSynthese.CodeDelaiRglt;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivTypePort, StringComparison.OrdinalIgnoreCase))
            {
                valeur = document == null || document.DocumentSynthese == null ? null : document.DocumentSynthese.TypePort;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivTypePortLibelle, StringComparison.OrdinalIgnoreCase))
            {
                // The label is not stored on the document; the complement translates the TypePort
                // code into it.
                valeur = document == null || document.DocumentSynthese == null ? null : docenBaseRGTransformationComplement.DonnerTypePortLibelle(document.DocumentSynthese.TypePort);
                return true;
            }
            valeur = null;
            return false;
        }

        /// <summary>
        /// Handles the delivery-address fields. They come from three sources: the postal address
        /// held on the document, the address stored for the document and fetched from the provider
        /// by document Id, and the nrIdentification argument. Returns true for any identifier
        /// listed here, false otherwise.
        /// </summary>
        private static bool RenseignerValeurAdresseLivraison(RGChampBase champDocen, DocumentBase document, IDocenBaseRGTransformationComplement docenBaseRGTransformationComplement, IDocenBaseRGTransformationFournisseurDonnees fournisseurDonnees, string nrIdentification, out string valeur)
        {
            // True only when the document, its delivery address and that address's postal part all
            // exist. Each field read from the postal part is gated by this flag and yields null
            // otherwise.
            bool estPlanDocuments = document != null && document.AdresseLivraison != null && document.AdresseLivraison.AdressePostale != null;
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivTitre, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.Titre : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivNom, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.Nom : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivPrenom, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.Prenom : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivLibelle, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.Libelle : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivCodePostal, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.CodePostal : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivVille, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.Ville : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivPays, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.Pays : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivFax1, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.Fax1 : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivFax2, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.Fax2 : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivTelephone1, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.Telephone1 : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivTelephone2, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.Telephone2 : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivTelephone3, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseLivraison.AdressePostale.Telephone3 : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivAdresseComplete, StringComparison.OrdinalIgnoreCase))
            {
                // Builds the full formatted address from the postal part. The title code and
                // country code are turned into labels by the complement, an empty string is passed
                // in the fifth position, and the company's own country is passed last, so
                // formatting can depend on whether the delivery country matches the company's.
                if (estPlanDocuments)
                    valeur = AdressePostaleRules.AdresseComplete(
                        docenBaseRGTransformationComplement.DonnerTitreLibelle(document.AdresseLivraison.AdressePostale.Titre),
                        document.AdresseLivraison.AdressePostale.Nom,
                        document.AdresseLivraison.AdressePostale.Prenom,
                        document.AdresseLivraison.AdressePostale.Libelle,
                        String.Empty,
                        document.AdresseLivraison.AdressePostale.CodePostal,
                        document.AdresseLivraison.AdressePostale.Ville,
                        document.AdresseLivraison.AdressePostale.Pays,
                        docenBaseRGTransformationComplement.DonnerPaysLibelle(document.AdresseLivraison.AdressePostale.Pays),
                        docenBaseRGTransformationComplement.DonnerPaysSociete(document.SocieteId));
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivAdresseListe, StringComparison.OrdinalIgnoreCase))
            {
                // The list form uses fewer parts than the full address: title label, name, first
                // name, postal code and town, without street label or country.
                if (estPlanDocuments)
                    valeur = AdressePostaleRules.AdresseListe(
                        docenBaseRGTransformationComplement.DonnerTitreLibelle(document.AdresseLivraison.AdressePostale.Titre),
                        document.AdresseLivraison.AdressePostale.Nom,
                        document.AdresseLivraison.AdressePostale.Prenom,
                        document.AdresseLivraison.AdressePostale.CodePostal,
                        document.AdresseLivraison.AdressePostale.Ville);
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivAdresseSeule, StringComparison.OrdinalIgnoreCase))
            {
                // Unlike the fields above, this one neither checks estPlanDocuments nor the
                // default-address flag; the stored address is fetched by document.Id on every
                // call, and a missing address gives null.
                Adresse adr = fournisseurDonnees.DonnerAdresseLivraison(document.Id);
                valeur = adr != null ? adr.LibelleAdresse : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivComplement, StringComparison.OrdinalIgnoreCase))
            {
                // Complement, distribution postal code, province, distribution commune, Cedex and
                // post box are read from the stored address only when the document's address
                // counts as the default one (see EstAdresseLivraisonParDefaut). Otherwise they are
                // null and the columns stay unwritten. Each such field makes its own provider
                // call.
                if (EstAdresseLivraisonParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseLivraison(document.Id);
                    valeur = adr != null ? adr.Complement : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivCPDistribution, StringComparison.OrdinalIgnoreCase))
            {
                if (EstAdresseLivraisonParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseLivraison(document.Id);
                    valeur = adr != null ? adr.CodePostalBureauDistrib : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivProvince, StringComparison.OrdinalIgnoreCase))
            {
                if (EstAdresseLivraisonParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseLivraison(document.Id);
                    valeur = adr != null ? adr.Province : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivNrIdentification, StringComparison.OrdinalIgnoreCase))
            {
                // The same nrIdentification argument answers both this delivery field and the
                // billing one below; it does not come from the document.
                valeur = nrIdentification;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivCommuneDistribution, StringComparison.OrdinalIgnoreCase))
            {
                if (EstAdresseLivraisonParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseLivraison(document.Id);
                    valeur = adr != null ? adr.CommuneBureauDistrib : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivCedex, StringComparison.OrdinalIgnoreCase))
            {
                if (EstAdresseLivraisonParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseLivraison(document.Id);
                    valeur = adr != null ? adr.Cedex : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivBoitePostale, StringComparison.OrdinalIgnoreCase))
            {
                if (EstAdresseLivraisonParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseLivraison(document.Id);
                    valeur = adr != null ? adr.BoitePostale : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivTiers, StringComparison.OrdinalIgnoreCase))
            {
                // The delivered third party's Id is nullable, so it is tested with
                // GuidHelper.IsNullOrEmpty and then cast to Guid before the complement turns it
                // into a third-party code. A missing tiers part gives null.
                valeur = document == null || document.DocumentTiers == null || GuidHelper.IsNullOrEmpty(document.DocumentTiers.TiersLivreId) ? null : docenBaseRGTransformationComplement.DonnerCodeTiers((Guid)document.DocumentTiers.TiersLivreId);
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivTitreLibelle, StringComparison.OrdinalIgnoreCase))
            {
                // The title label comes from the complement, not from the document, so it reflects
                // the complement's current label for the stored title code.
                valeur = estPlanDocuments ? docenBaseRGTransformationComplement.DonnerTitreLibelle(document.AdresseLivraison.AdressePostale.Titre) : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrLivPaysLibelle, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? docenBaseRGTransformationComplement.DonnerPaysLibelle(document.AdresseLivraison.AdressePostale.Pays) : null;
                return true;
            }
            // Not a delivery-address field: report false so the billing group is tried next.
            valeur = null;
            return false;
        }

        /// <summary>
        /// Mirrors the delivery-address group for the billing address: postal-part fields gated by
        /// estPlanDocuments, stored-address fields fetched from the provider and gated by the
        /// billing default flag, the billing third party, and nrIdentification. Returns false for
        /// any identifier it does not list.
        /// </summary>
        private static bool RenseignerValeurAdresseFacturation(RGChampBase champDocen, DocumentBase document, IDocenBaseRGTransformationComplement docenBaseRGTransformationComplement, IDocenBaseRGTransformationFournisseurDonnees fournisseurDonnees, string nrIdentification, out string valeur)
        {
            // True only when the document, its billing address and that address's postal part all
            // exist.
            bool estPlanDocuments = document != null && document.AdresseFacturation != null && document.AdresseFacturation.AdressePostale != null;
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacAdresseSeule, StringComparison.OrdinalIgnoreCase))
            {
                // As for delivery, the single-line stored address is fetched by document.Id
                // without the default-address check, so it is returned even when the billing
                // address is not the default one.
                Adresse adr = fournisseurDonnees.DonnerAdresseFacturation(document.Id);
                valeur = adr != null ? adr.LibelleAdresse : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacComplement, StringComparison.OrdinalIgnoreCase))
            {
                // This and the next five fields return stored-address parts only while
                // EstAdresseFacturationParDefaut is true; otherwise the value is null.
                if (EstAdresseFacturationParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseFacturation(document.Id);
                    valeur = adr != null ? adr.Complement : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacCPDistribution, StringComparison.OrdinalIgnoreCase))
            {
                if (EstAdresseFacturationParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseFacturation(document.Id);
                    valeur = adr != null ? adr.CodePostalBureauDistrib : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacProvince, StringComparison.OrdinalIgnoreCase))
            {
                if (EstAdresseFacturationParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseFacturation(document.Id);
                    valeur = adr != null ? adr.Province : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacCommuneDistribution, StringComparison.OrdinalIgnoreCase))
            {
                if (EstAdresseFacturationParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseFacturation(document.Id);
                    valeur = adr != null ? adr.CommuneBureauDistrib : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacCedex, StringComparison.OrdinalIgnoreCase))
            {
                if (EstAdresseFacturationParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseFacturation(document.Id);
                    valeur = adr != null ? adr.Cedex : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacBoitePostale, StringComparison.OrdinalIgnoreCase))
            {
                if (EstAdresseFacturationParDefaut(document))
                {
                    Adresse adr = fournisseurDonnees.DonnerAdresseFacturation(document.Id);
                    valeur = adr != null ? adr.BoitePostale : null;
                }
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacAdresseComplete, StringComparison.OrdinalIgnoreCase))
            {
                // Same composition as the delivery full address, using the billing postal part;
                // the company's country is again looked up from document.SocieteId.
                if (estPlanDocuments)
                    valeur = AdressePostaleRules.AdresseComplete(
                        docenBaseRGTransformationComplement.DonnerTitreLibelle(document.AdresseFacturation.AdressePostale.Titre),
                        document.AdresseFacturation.AdressePostale.Nom,
                        document.AdresseFacturation.AdressePostale.Prenom,
                        document.AdresseFacturation.AdressePostale.Libelle,
                        String.Empty,
                        document.AdresseFacturation.AdressePostale.CodePostal,
                        document.AdresseFacturation.AdressePostale.Ville,
                        document.AdresseFacturation.AdressePostale.Pays,
                        docenBaseRGTransformationComplement.DonnerPaysLibelle(document.AdresseFacturation.AdressePostale.Pays),
                        docenBaseRGTransformationComplement.DonnerPaysSociete(document.SocieteId));
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacTitreLib, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? docenBaseRGTransformationComplement.DonnerTitreLibelle(document.AdresseFacturation.AdressePostale.Titre) : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacTiers, StringComparison.OrdinalIgnoreCase))
            {
                // The billing third party uses TiersId, passed to the complement without a cast,
                // whereas the delivery branch uses TiersLivreId.
                valeur = document == null || document.DocumentTiers == null || GuidHelper.IsNullOrEmpty(document.DocumentTiers.TiersId) ? null : docenBaseRGTransformationComplement.DonnerCodeTiers(document.DocumentTiers.TiersId);
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacTitre, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.Titre : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacNom, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.Nom : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacPrenom, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.Prenom : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacLib, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.Libelle : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacCp, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.CodePostal : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacCommu, StringComparison.OrdinalIgnoreCase))
            {
                // AdrFacCommu reads the town (Ville) of the billing postal address.
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.Ville : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacPays, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.Pays : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacPaysLibelle, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? docenBaseRGTransformationComplement.DonnerPaysLibelle(document.AdresseFacturation.AdressePostale.Pays) : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacTelephone1, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.Telephone1 : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacTelephone2, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.Telephone2 : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacTelephone3, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.Telephone3 : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacFax1, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.Fax1 : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacFax2, StringComparison.OrdinalIgnoreCase))
            {
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.Fax2 : null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacAdresseListe, StringComparison.OrdinalIgnoreCase))
            {
                if (estPlanDocuments)
                    valeur = AdressePostaleRules.AdresseListe(
                        docenBaseRGTransformationComplement.DonnerTitreLibelle(document.AdresseFacturation.AdressePostale.Titre),
                        document.AdresseFacturation.AdressePostale.Nom,
                        document.AdresseFacturation.AdressePostale.Prenom,
                        document.AdresseFacturation.AdressePostale.CodePostal,
                        document.AdresseFacturation.AdressePostale.Ville);
                else
                    valeur = null;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacEmail, StringComparison.OrdinalIgnoreCase))
            {
                // Unlike the other postal fields, a missing billing address gives String.Empty
                // instead of null. Since RenseignerColonnesInterop skips only null, the e-mail
                // column is always written for a string field with this identifier, blank when
                // there is no address.
                valeur = estPlanDocuments ? document.AdresseFacturation.AdressePostale.EMail : String.Empty;
                return true;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.AdrFacNrIdentification, StringComparison.OrdinalIgnoreCase))
            {
                valeur = nrIdentification;
                // Billing and delivery identification fields both return the caller's
                // nrIdentification unchanged.
                return true;
            }
            valeur = null;
            return false;
        }

        /// <summary>
        /// Handles the delivery remark from DocumentLivraison. Returns false for any other
        /// identifier so RenvoyerValeur can check its remaining fields.
        /// </summary>
        private static bool RenseignerValeurDocumentLivraison(RGChampBase champDocen, DocumentBase document, out string valeur)
        {
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.RemarqueLivraison, StringComparison.OrdinalIgnoreCase))
            {
                // A remark stored as RTF is converted to plain text with line tags by RTFHelper;
                // other text is returned as stored. A missing document or delivery part gives
                // null.
                valeur = document != null && document.DocumentLivraison != null ? (RTFHelper.IsRtf(document.DocumentLivraison.RemarquesLivraison) ? RTFHelper.RTFToTextWithLineTags(document.DocumentLivraison.RemarquesLivraison) : document.DocumentLivraison.RemarquesLivraison) : null;
                return true;
            }

            valeur = null;
            return false;
        }

        /// <summary>
        /// String lookup entry point. The five group helpers are tried in a fixed order and the
        /// first that recognises NomId supplies the value; its result stands even when it is null.
        /// Identifiers no helper claims are checked against the last two fields here, and anything
        /// else ends as null.
        /// </summary>
        private static void RenvoyerValeur(RGChampBase champDocen, DocumentBase document, IDocenBaseRGTransformationComplement docenBaseRGTransformationComplement, IDocenBaseRGTransformationFournisseurDonnees fournisseurDonnees, string nrIdentification, out string valeur)
        {
            // The order matters only if an identifier were claimed by two groups; as written, the
            // first group in this order would win.
            if (RenseignerValeurDocumentInformation(champDocen, document, docenBaseRGTransformationComplement, out valeur))
                return;
            if (RenseignerValeurDocumentSynthese(champDocen, document, docenBaseRGTransformationComplement, out valeur))
                return;
            if (RenseignerValeurAdresseLivraison(champDocen, document, docenBaseRGTransformationComplement, fournisseurDonnees, nrIdentification, out valeur))
                return;
            if (RenseignerValeurAdresseFacturation(champDocen, document, docenBaseRGTransformationComplement, fournisseurDonnees, nrIdentification, out valeur))
                return;
            if (RenseignerValeurDocumentLivraison(champDocen, document, out valeur))
                return;

            //Divers
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.SocieteAdresseSansLeNom, StringComparison.OrdinalIgnoreCase))
            {
                // The company address needs the document's SocieteId, so a null document gives
                // null here.
                if (document != null)
                {
                    // The company's stored address comes from the complement by company Id, and
                    // its country code is turned into a label.
                    // AdressePostaleRules.AdresseSansLeNom then formats it without the name, using
                    // the company's country as the reference country.
                    Adresse adresse = docenBaseRGTransformationComplement.DonnerAdresseSociete(document.SocieteId);
                    valeur = AdressePostaleRules.AdresseSansLeNom(adresse, docenBaseRGTransformationComplement.DonnerPaysLibelle(adresse.Pays), docenBaseRGTransformationComplement.DonnerPaysSociete(document.SocieteId));
                }
                else
                    valeur = null;
                return;
            }

            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.ConsignePreparation, StringComparison.OrdinalIgnoreCase))
            {
                // Preparation instructions go through RemplacerLFParCRLFSaufRTF, which takes the
                // RTF case into account, as its name says. A missing delivery part gives
                // String.Empty, which is still written to the column.
                valeur = document != null && document.DocumentLivraison != null ? DeserialisationCRLFInteropRules.RemplacerLFParCRLFSaufRTF(document.DocumentLivraison.ConsignesPreparation) : String.Empty;
                return;
            }

            // Unrecognised string field: null, so RenseignerColonnesInterop leaves the column
            // unchanged.
            valeur = null;
        }

        /// <summary>
        /// Only TransporteurId is recognised. Its value is read from DocumentTiers.TiersId; with no
        /// document or no tiers part it is null. Any other identifier also gives null.
        /// </summary>
        private static void RenvoyerValeur(RGChampBase champDocen, DocumentBase document, out Guid? valeur)
        {
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.TransporteurId, StringComparison.OrdinalIgnoreCase))
            {
                valeur = document == null || document.DocumentTiers == null ? null : (System.Guid?)document.DocumentTiers.TiersId;
                return;
            }

            valeur = null;
        }

        /// <summary>
        /// Amount fields from DocumentSynthese. A missing document or synthesis part gives null,
        /// and the column is left unwritten instead of being set to zero.
        /// </summary>
        private static void RenvoyerValeur(RGChampBase champDocen, DocumentBase document, out double? valeur)
        {
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.TauxEscompte, StringComparison.OrdinalIgnoreCase))
            {
                valeur = document == null || document.DocumentSynthese == null ? null : (double?)document.DocumentSynthese.TauxEscompte;
                return;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.MontantEscompteAccorde, StringComparison.OrdinalIgnoreCase))
            {
                valeur = document == null || document.DocumentSynthese == null ? null : (double?)document.DocumentSynthese.MontantEscompteAccorde;
                return;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.MontantEscompteTtc, StringComparison.OrdinalIgnoreCase))
            {
                valeur = document == null || document.DocumentSynthese == null ? null : (double?)document.DocumentSynthese.MontantEscompteTtc;
                return;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.MontantAgiosFactures, StringComparison.OrdinalIgnoreCase))
            {
                valeur = document == null || document.DocumentSynthese == null ? null : (double?)document.DocumentSynthese.MontantAgiosFactures;
                return;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.MontantAgiosReclames, StringComparison.OrdinalIgnoreCase))
            {
                valeur = document == null || document.DocumentSynthese == null ? null : (double?)document.DocumentSynthese.MontantAgiosReclames;
                return;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.MontantTTC, StringComparison.OrdinalIgnoreCase))
            {
                valeur = document == null || document.DocumentSynthese == null ? null : (double?)Convert.ToDouble(document.DocumentSynthese.MontantTTC);
                return;
            }
            valeur = null;
        }

        /// <summary>
        /// Date fields: Dt from the document itself, DtLiv from DocumentInformation and
        /// DateEscompte from DocumentSynthese. Unrecognised identifiers give null.
        /// </summary>
        private static void RenvoyerValeur(RGChampBase champDocen, DocumentBase document, out DateTime? valeur)
        {
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.Dt, StringComparison.OrdinalIgnoreCase))
            {
                // The document date needs only the document; no sub-part is consulted.
                valeur = document == null ? null : (DateTime?)document.Dt;
                return;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.DtLiv, StringComparison.OrdinalIgnoreCase))
            {
                valeur = document == null || document.DocumentInformation == null ? null : (DateTime?)document.DocumentInformation.DtLivraison;
                return;
            }
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.DateEscompte, StringComparison.OrdinalIgnoreCase))
            {
                // DateEscompte is assigned without a cast, so a synthesis part with no discount
                // date also gives null.
                valeur = document == null || document.DocumentSynthese == null ? null : document.DocumentSynthese.DateEscompte;
                return;
            }
            valeur = null;
        }

        /// <summary>
        /// NbColis comes from DocumentSynthese; a missing part or any other identifier gives null.
        /// </summary>
        private static void RenvoyerValeur(RGChampBase champDocen, DocumentBase document, out int? valeur)
        {
            if (String.Equals(champDocen.NomId, DocenBaseRGChampCst.NbColis, StringComparison.OrdinalIgnoreCase))
            {
                valeur = document == null || document.DocumentSynthese == null ? null : (int?)document.DocumentSynthese.NbColis;
                return;
            }
            valeur = null;
        }

        /// <summary>
        /// Dit ce qu'il faut charger dans les documents en fonction des rubriques utilisées pour créer les documents
        /// </summary>
        /// <param name="champs">Rubriques utilisées pour créer les documents</param>
        /// <returns>Les types d'éléments à importer pour des documents</returns>
        public static DocumentChargementEnum ChargementEnum(List<RGChampBase> champs)
        {
            // Flags are OR-ed together, so the result names every document part the listed fields
            // need. Example: fields Reference, NbColis and AdrFacNom give DocumentBase |
            // DocumentSynthese | DocumentAdresseFacturation. An empty list returns None.
            DocumentChargementEnum chargement = DocumentChargementEnum.None;
            // The else-if chain gives each field at most one flag, and duplicated fields change
            // nothing because OR is idempotent. Fields not named here, such as ZlListe, the
            // stored-address parts (AdresseSeule, Complement, Cedex, BoitePostale, Province and
            // the distribution fields) and the identification-number fields, add no flag.
            foreach (RGChampBase chp in champs)
            {
                // Per this mapping, the document date requests DocumentLivraison, not
                // DocumentBase.
                if (String.Equals(chp.NomId, DocenBaseRGChampCst.Dt, StringComparison.OrdinalIgnoreCase))
                    chargement |= DocumentChargementEnum.DocumentLivraison;

                //Juste Informations
                else if ((String.Equals(chp.NomId, DocenBaseRGChampCst.DtLiv, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.Reference, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.HtTTc, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.STva, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.ZAlpha, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.ZlListeLib, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.CategorieTarifaire, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.PaysTaxation, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.Commentaire, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.ArticleCommentaire, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.CommentaireInterne, StringComparison.OrdinalIgnoreCase)))
                    chargement |= DocumentChargementEnum.DocumentBase;

                //Juste Synthese
                else if ((String.Equals(chp.NomId, DocenBaseRGChampCst.NbColis, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.CodeDelaiRglt, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.TauxEscompte, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.DateEscompte, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.MontantEscompteAccorde, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.MontantEscompteTtc, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.MontantAgiosFactures, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.MontantAgiosReclames, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.MontantTTC, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivTypePort, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivTypePortLibelle, StringComparison.OrdinalIgnoreCase)))
                    chargement |= DocumentChargementEnum.DocumentSynthese;

                //Juste Transporteur
                else if (String.Equals(chp.NomId, DocenBaseRGChampCst.TransporteurId, StringComparison.OrdinalIgnoreCase))
                    chargement |= DocumentChargementEnum.DocumentTiers;

                //Juste AdresseLivraison
                else if ((String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivTitre, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivNom, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivPrenom, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivLibelle, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivCodePostal, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivVille, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivPays, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivFax1, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivFax2, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivTelephone1, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivTelephone2, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivTelephone3, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivAdresseComplete, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivTitreLibelle, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivPaysLibelle, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivAdresseListe, StringComparison.OrdinalIgnoreCase)))
                    chargement |= DocumentChargementEnum.DocumentAdresseLivraison;

                //Juste AdresseFacturation
                else if ((String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacAdresseComplete, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacTitreLib, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacTitre, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacNom, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacPrenom, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacLib, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacCp, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacCommu, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacPays, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacPaysLibelle, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacTelephone1, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacTelephone2, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacTelephone3, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacFax1, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacFax2, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacAdresseListe, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacEmail, StringComparison.OrdinalIgnoreCase)))
                    chargement |= DocumentChargementEnum.DocumentAdresseFacturation;

                //Juste DocumentLivraison
                else if ((String.Equals(chp.NomId, DocenBaseRGChampCst.RemarqueLivraison, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.ConsignePreparation, StringComparison.OrdinalIgnoreCase)))
                    chargement |= DocumentChargementEnum.DocumentLivraison;

                //Juste le tiers livré ou facturé
                else if ((String.Equals(chp.NomId, DocenBaseRGChampCst.AdrLivTiers, StringComparison.OrdinalIgnoreCase)) ||
                    (String.Equals(chp.NomId, DocenBaseRGChampCst.AdrFacTiers, StringComparison.OrdinalIgnoreCase)))
                    chargement |= DocumentChargementEnum.DocumentTiers;

                //Divers
                else if (String.Equals(chp.NomId, DocenBaseRGChampCst.SocieteAdresseSansLeNom, StringComparison.OrdinalIgnoreCase))
                    chargement |= DocumentChargementEnum.DocumentLivraison; // pas l'adresse elle-même, mais ce qui est nécessaire pour la déterminer
            }
            // Callers load the parts named by these flags before calling
            // RenseignerColonnesInterop. A field whose part was not loaded finds that part null
            // and yields null, or an empty string for the e-mail and preparation fields.
            return chargement;
        }
	}
}
