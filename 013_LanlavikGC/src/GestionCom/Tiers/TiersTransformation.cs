/*
 * Converts tiers data between the TiersDoc and AdresseInterop shapes and the Fournisseur, Client,
 * Depot and AdressePostale entities, using static one-way mapping methods. Each public method
 * returns null for a null input. Otherwise it builds a new object and copies fields one by one,
 * reading nested members such as AdresFac, Adresse or Coordonnees without null checks. The client
 * conversions pass their addresses through the AdresseInterop and AdressePostale pair, and
 * DepotVersTiersDoc uses convertirDepotDotNetEnAdresseInterop for both of its addresses. When
 * mapping toward AdresseInterop, null strings become empty strings. When mapping back, values are
 * copied unchanged and the telephone usage strings are parsed into an enum.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static partial class TiersTransformation
    {
        #region Conversion TiersDoc <--> Fournisseur

        /// <summary>
        /// Convertit une entité TiersDoc (C.F.G.I.P) en une entité Fournisseur.
        /// </summary>
        /// <param name="tiersDoc">Une entité TiersDoc (C.F.G.I.P) à convertir.</param>
        /// <returns>Une entité Fournisseur convertie à partir du TiersDoc.</returns>
        public static Fournisseur TiersDocVersFournisseur(TiersDoc tiersDoc)
        {
            // Stays null when tiersDoc is null, so callers get a null Fournisseur rather than an
            // exception for missing input.
            Fournisseur fournisseur = null;
            if(tiersDoc != null)
            {
                fournisseur = new Fournisseur();
                fournisseur.Id = tiersDoc.TiersId;
                fournisseur.Code = tiersDoc.Code;
                // Name, first name, postcode, title, street label, town and country all come from
                // the billing address, so tiersDoc.AdresFac must not be null here; the delivery
                // address is never read for a supplier.
                fournisseur.Nom = tiersDoc.AdresFac.Nom;
                fournisseur.Inutilisable = tiersDoc.Inutilisable;
                fournisseur.Prenom = tiersDoc.AdresFac.Prenom;
                fournisseur.NrTVA = tiersDoc.NrTVA;
                fournisseur.CodePostal = tiersDoc.AdresFac.Cp;
                fournisseur.Titre = tiersDoc.AdresFac.Titre;
                fournisseur.AdresseLibelle = tiersDoc.AdresFac.Libelle;
                fournisseur.Ville = tiersDoc.AdresFac.Commune;
                // The billing address Pays string is copied directly into PaysCodeIsoId with no
                // lookup or conversion.
                fournisseur.PaysCodeIsoId = tiersDoc.AdresFac.Pays;
                fournisseur.NrAccise = tiersDoc.NrAccise;
                fournisseur.CifNif = tiersDoc.CifNif;
                fournisseur.TypeIdentification = tiersDoc.TypeIdentification;
                fournisseur.AutreIdentification = tiersDoc.AutreIdentification;
            }
            return fournisseur;
        }

        #endregion


        #region Conversion TiersDoc <--> Client

        /// <summary>
        /// Convertit une entité TiersDoc (C.F.G.I.P) en une entité Client.
        /// </summary>
        /// <param name="tiersDoc">Une entité TiersDoc (C.F.G.I.P) à convertir.</param>
        /// <returns>Une entité Client convertie à partir du TiersDoc.</returns>
        public static Client TiersDocVersClient(TiersDoc tiersDoc)
        {
            Client client = null;
            if(tiersDoc != null)
            {
                client = new Client();
                client.Id = tiersDoc.TiersId;
                client.Code = tiersDoc.Code;
                // NomComplet comes from the TiersDoc itself while Nom comes from the billing
                // address name, so the two values are independent and can differ.
                client.NomComplet = tiersDoc.NomComplet;
                client.Nom = tiersDoc.AdresFac.Nom;
                client.Inutilisable = tiersDoc.Inutilisable;
                client.FamilleTiersId = tiersDoc.FamilleTiersId;
                client.NrTva = tiersDoc.NrTVA;
                client.DtCre = tiersDoc.DtCre;
                client.PaysTxId = tiersDoc.PaysTxId;
                // Each address goes through convertirAdresseInteropEnAdresseDotNet, which returns
                // null for a null address, so AdrFact or AdrLiv can be null on the resulting
                // Client.
                client.AdrFact = convertirAdresseInteropEnAdresseDotNet(tiersDoc.AdresFac);
                client.AdrLiv = convertirAdresseInteropEnAdresseDotNet(tiersDoc.AdresLiv);
                client.RemisePied = tiersDoc.RemisePied;
                client.RemiseLigne = tiersDoc.RemiseLigne;
                client.GereDematerialisationFacture = tiersDoc.GereDematerialisationFacture;
                client.CategorieTarifaire = tiersDoc.CategorieTarifaire;
                client.NumUT = tiersDoc.NumUT;
                client.NrAccise = tiersDoc.NrAccise;
                client.CifNif = tiersDoc.CifNif;
                client.TypeIdentification = tiersDoc.TypeIdentification;
                client.AutreIdentification = tiersDoc.AutreIdentification;
            }
            return client;
        }

        /// <summary>
        /// Convertit une entité Client en une entité TiersDoc (C.F.G.I.P).
        /// </summary>
        /// <param name="client">Une entité Client à convertir.</param>
        /// <returns>Une entité TiersDoc convertie à partir du Client.</returns>
        public static TiersDoc ClientVersTiersDoc(Client client)
        {
            // Fewer fields go back than TiersDocVersClient reads. The remises, the
            // dematerialisation flag, NumUT, the excise number and the identification fields are
            // not set on the TiersDoc built here.
            TiersDoc tiersDoc = null;
            if(client != null)
            {
                tiersDoc = new TiersDoc();
                tiersDoc.TiersId = client.Id;
                tiersDoc.Code = client.Code;
                // TiersDoc.Nom is filled from client.Nom, whereas TiersDocVersClient fills
                // client.Nom from AdresFac.Nom rather than from TiersDoc.Nom.
                tiersDoc.Nom = client.Nom;
                tiersDoc.NomComplet = client.NomComplet;
                tiersDoc.Inutilisable = client.Inutilisable;
                tiersDoc.NrTVA = client.NrTva;
                tiersDoc.DtCre = client.DtCre;
                tiersDoc.PaysTxId = client.PaysTxId;
                // The address conversion turns null string fields into empty strings, and a null
                // AdrFact or AdrLiv gives a null AdresFac or AdresLiv.
                tiersDoc.AdresFac = convertirAdresseDotNetEnAdresseInterop(client.AdrFact);
                tiersDoc.AdresLiv = convertirAdresseDotNetEnAdresseInterop(client.AdrLiv);
                tiersDoc.FamilleTiersId = client.FamilleTiersId;
                tiersDoc.CategorieTarifaire = client.CategorieTarifaire;
            }
            return tiersDoc;
        }

        #endregion


        /// <summary>
        /// Convertit une entité Depot en une entité TiersDoc (C.F.G.I.P).
        /// </summary>
        /// <param name="depot">Une entité Depot à convertir.</param>
        /// <returns>Une entité TiersDoc convertie à partir du Depot.</returns>
        public static TiersDoc DepotVersTiersDoc(Depot depot)
        {
            TiersDoc tiersDoc = null;
            if(depot != null)
            {
                tiersDoc = new TiersDoc();
                tiersDoc.TiersId = depot.Id;
                tiersDoc.Code = depot.Code;
                tiersDoc.Nom = depot.Nom;
                // The space is always added, so a null or empty Prenom leaves a trailing space;
                // for example, Nom "DEPOT A" with Prenom null gives "DEPOT A ".
                tiersDoc.NomComplet = depot.Nom + " " + depot.Prenom;
                // Inutilisable takes the opposite of the depot's Visibilite value.
                tiersDoc.Inutilisable = !depot.Visibilite;
                // The billing and delivery addresses come from two separate calls, so they are
                // distinct objects with identical contents, and a later change to one does not
                // affect the other.
                tiersDoc.AdresFac = convertirDepotDotNetEnAdresseInterop(depot);
                tiersDoc.AdresLiv = convertirDepotDotNetEnAdresseInterop(depot);
            }
            return tiersDoc;
        }


        #region Conversion AdresseInterop <--> AdressePostale

        /// <summary>
        /// Convertit une entité Adresse.NET en une entité AdresseInterop.
        /// </summary>
        /// <param name="adresse">Une entité Adresse.NET à convertir.</param>
        /// <returns>Une entité AdresseInterop convertie à partir de l'entité Adresse.NET.</returns>
        public static Common.AdresseInterop convertirAdresseDotNetEnAdresseInterop(Common.AdressePostale adresse)
        {
            // Every mapped string is null-coalesced; for example, a null Ville becomes Commune "".
            // Only these nine fields are mapped, so Telephone2, Telephone3, the faxes and the
            // usage types are not carried over in this direction.
            Common.AdresseInterop adresseInterop = null;

            if(adresse != null)
            {
                adresseInterop = new Common.AdresseInterop();
                adresseInterop.Nom = adresse.Nom == null ? "" : adresse.Nom;
                adresseInterop.Prenom = adresse.Prenom == null ? "" : adresse.Prenom;
                adresseInterop.Titre = adresse.Titre == null ? "" : adresse.Titre;
                adresseInterop.Libelle = adresse.Libelle == null ? "" : adresse.Libelle;
                adresseInterop.Commune = adresse.Ville == null ? "" : adresse.Ville;
                adresseInterop.Cp = adresse.CodePostal == null ? "" : adresse.CodePostal;
                adresseInterop.Pays = adresse.Pays == null ? "" : adresse.Pays;
                adresseInterop.Telephone1 = adresse.Telephone1 == null ? "" : adresse.Telephone1;
                adresseInterop.EMail = adresse.EMail == null ? "" : adresse.EMail;
            }
            return adresseInterop;
        }


        /// <summary>
        /// Convertit une entité Depot en une entité AdresseInterop.
        /// </summary>
        /// <param name="unDepot">Une entité Depot à convertir.</param>
        /// <returns>Une entité AdresseInterop convertie à partir de l'entité Depot.</returns>
        public static Common.AdresseInterop convertirDepotDotNetEnAdresseInterop(Depot unDepot)
        {
            Common.AdresseInterop adresseInterop = null;

            if(unDepot != null)
            {
                adresseInterop = new Common.AdresseInterop();
                adresseInterop.Nom = unDepot.Nom == null ? "" : unDepot.Nom;
                adresseInterop.Prenom = unDepot.Prenom == null ? "" : unDepot.Prenom;
                // Titre is always empty and Libelle reuses the depot's Nom, so the interop address
                // carries no separate street label for a depot.
                adresseInterop.Titre = "";
                adresseInterop.Libelle = unDepot.Nom == null ? "" : unDepot.Nom;
                // unDepot.Adresse and unDepot.Coordonnees are dereferenced directly and must be
                // non-null; only the strings they hold are null-coalesced.
                adresseInterop.Commune = unDepot.Adresse.Commune == null ? "" : unDepot.Adresse.Commune;
                adresseInterop.Cp = unDepot.Adresse.CodePostal == null ? "" : unDepot.Adresse.CodePostal;
                adresseInterop.Pays = unDepot.Adresse.Pays == null ? "" : unDepot.Adresse.Pays;
                adresseInterop.Telephone1 = unDepot.Coordonnees.TelephoneFixe == null ? "" : unDepot.Coordonnees.TelephoneFixe;
                adresseInterop.EMail = unDepot.Coordonnees.Email == null ? "" : unDepot.Coordonnees.Email;
            }
            return adresseInterop;
        }


        /// <summary>
        /// Convertit une entité AdresseInterop en une entité Adresse.NET.
        /// </summary>
        /// <param name="adresse">Une entité AdresseInterop à convertir.</param>
        /// <returns>Une entité Adresse.NET convertie à partir de l'entité AdresseInterop.</returns>
        public static Common.AdressePostale convertirAdresseInteropEnAdresseDotNet(Common.AdresseInterop adresse)
        {
            // Unlike the opposite direction, values are copied as they are: empty strings stay
            // empty and nulls stay null, and the telephone and fax fields are mapped in full.
            Common.AdressePostale adresseDotNet = null;
            if(adresse != null)
            {
                adresseDotNet = new Common.AdressePostale();
                adresseDotNet.Nom = adresse.Nom;
                adresseDotNet.Prenom = adresse.Prenom;
                adresseDotNet.Titre = adresse.Titre;
                adresseDotNet.Libelle = adresse.Libelle;
                adresseDotNet.Ville = adresse.Commune;
                adresseDotNet.CodePostal = adresse.Cp;
                adresseDotNet.Pays = adresse.Pays;
                adresseDotNet.Telephone1 = adresse.Telephone1;
                adresseDotNet.EMail = adresse.EMail;
                adresseDotNet.Telephone1 = adresse.Telephone1;
                adresseDotNet.Telephone2 = adresse.Telephone2;
                adresseDotNet.Telephone3 = adresse.Telephone3;
                adresseDotNet.Fax1 = adresse.Fax1;
                adresseDotNet.Fax2 = adresse.Fax2;

                // Each usage type string is parsed into TypeUtilisationTelephoneEnum only when it
                // is non-empty; a null or empty string leaves the property at the value a new
                // AdressePostale starts with.
                if(!string.IsNullOrEmpty(adresse.TypeUtilisationTelephone1))
                {
                    adresseDotNet.TypeUtilisationTelephone1 = EnumHelper.GetValueOfEnum<CommonCst.TypeUtilisationTelephoneEnum>(adresse.TypeUtilisationTelephone1);
                }

                if(!string.IsNullOrEmpty(adresse.TypeUtilisationTelephone2))
                {
                    adresseDotNet.TypeUtilisationTelephone2 = EnumHelper.GetValueOfEnum<CommonCst.TypeUtilisationTelephoneEnum>(adresse.TypeUtilisationTelephone2);
                }

                if(!string.IsNullOrEmpty(adresse.TypeUtilisationTelephone3))
                {
                    adresseDotNet.TypeUtilisationTelephone3 = EnumHelper.GetValueOfEnum<CommonCst.TypeUtilisationTelephoneEnum>(adresse.TypeUtilisationTelephone3);
                }

                if(!string.IsNullOrEmpty(adresse.TypeUtilisationFax1))
                {
                    adresseDotNet.TypeUtilisationFax1 = EnumHelper.GetValueOfEnum<CommonCst.TypeUtilisationTelephoneEnum>(adresse.TypeUtilisationFax1);
                }

                if(!string.IsNullOrEmpty(adresse.TypeUtilisationFax2))
                {
                    adresseDotNet.TypeUtilisationFax2 = EnumHelper.GetValueOfEnum<CommonCst.TypeUtilisationTelephoneEnum>(adresse.TypeUtilisationFax2);
                }
            }
            return adresseDotNet;
        }

        #endregion
    }
}
