/*
 * Converts data between the commercial-management model and the Karnott connector's model. Client
 * entries become Karnott clusters, and product correspondences become equipment and back. Lookups
 * go through the Karnott data providers, and each provider result is merged into a BusinessResult.
 * Every converter stops at the first failure and fills Value only when the whole result is a
 * success. The class also builds the request headers, turns web-service errors into business
 * errors, and computes the date from which equipment reports are received.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using static Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Service.Parametre;
using Lanlavik.GC.GestionCom.Tiers;


namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Stateless helpers: every method works only on its arguments and the data providers passed
    /// in, so calls can come in any order.
    /// </summary>
    public static class KarnottRules
    {
       	#region API

        /// <summary>
        /// Returns a new dictionary holding only an Authorization entry in the Bearer scheme, so
        /// the header reads "Bearer " followed by the token exactly as given.
        /// </summary>
        public static Dictionary<string, string> InitialiserHeadersRequetes(string token)
        {
            var headers = new Dictionary<string, string>();
            headers.Add("Authorization", string.Format(CultureInfo.InvariantCulture, "Bearer {0}", token));
            return headers;

        }

        #endregion API



        #region Rules



        /// <summary>
        /// Builds a customer cluster in three dependent steps: the tier family, then the title,
        /// then the result. A failure at any step leaves the later steps skipped and Value unset,
        /// and errors from the providers are carried in the returned result.
        /// </summary>
        internal static BusinessResult<Cluster> ClientSaisieVersCluster(ClientSaisie clientSaisie, IClientKarnottDataProvider dataProvider)
        {
            Requires.NotNull(clientSaisie, "clientSaisie");
            Requires.NotNull(dataProvider, "dataProvider");

            BusinessResult<Cluster> br = new BusinessResult<Cluster>();

            

            // etape 0 : on recupère les composants en fonction du tipde denomination (physique ou morale)
            Guid? titreId = null;
            Lanlavik.CFGIP.General.Tiers.Adresse adresse = null;
            Lanlavik.CFGIP.General.Tiers.CompteBancaire compteBancaire = null;
            string nom = null;
            string siren = null;
            // Only the three denomination types are handled; any other value leaves the title,
            // name, address, bank account and SIREN null. Physical persons never get a SIREN or an
            // IBAN.
            switch (clientSaisie.TypeDenomination)
            {
                case TypeDenomination.Physique:
                    titreId = clientSaisie.PersonnePhysique.Description.Titre;
                    nom = clientSaisie.PersonnePhysique.Description.NomUsage;
                    adresse = clientSaisie.PersonnePhysique.Description.Adresse;

                    break;

                case TypeDenomination.Entreprise:
                    titreId = clientSaisie.Entreprise.Description.Titre;
                    nom = clientSaisie.Entreprise.Description.Nom;
                    adresse = clientSaisie.Entreprise.Description.AdresseSiegeSocial;
                    // Only the account flagged as default is used; if none is flagged, the cluster
                    // is sent without an IBAN.
                    compteBancaire = clientSaisie.Entreprise.ComptesBancaires.FirstOrDefault(x => x.EstDefaut);
                    siren = clientSaisie.Entreprise.Siren;
                    break;

                case TypeDenomination.Societe:
                    titreId = clientSaisie.Entreprise.Description.Titre;
                    nom = clientSaisie.Entreprise.Description.Denomination;
                    adresse = clientSaisie.Entreprise.Description.AdresseSiegeSocial;
                    compteBancaire = clientSaisie.Entreprise.ComptesBancaires.FirstOrDefault(x => x.EstDefaut);
                    siren = clientSaisie.Entreprise.Siren;
                    break;
            }

          
            var cluster = new Cluster
            {
                ClusterType = ClusterType.Customer,
                Siren = siren

            };

            if (compteBancaire != null)
            {
                cluster.Iban = compteBancaire.Iban;
            }

            // On interroge  le data provider pour obtenir la famille de tiers de la classification
            var famille = dataProvider.DonnerFamilleTiers(clientSaisie.FamilleTiersId);
            // The merge must come before the IsSuccess test so that a missing family stops the
            // conversion.
            br.Merge(famille);

            if (br.IsSuccess)
            {
                // The details start with the family code, the denomination character and the fixed
                // marker "C", followed by the INSEE code when there is an address. Blank pieces
                // are dropped before joining with " | ". For example, family code "F1", character
                // "X" and INSEE "75056" give "F1 | X | C | 75056".
                var lst = new List<string>
                {
                    famille.Value.Code,
                    ConnecteurRules.DonnerPremierCaractereDenomination(clientSaisie.TypeDenomination),
                    "C"
                };
                

                if (adresse != null)
                {
                    lst.Add(adresse.CodeInseeCommune);

                    var lst2 = new List<string>
                    {
                        adresse.LibelleAdresse,
                        adresse.Complement,
                        adresse.CodePostal,
                        adresse.Commune,
                        adresse.Pays
                    };


                    // Joins the non-blank address parts with single spaces in the order street,
                    // complement, postcode, town, country; a missing complement leaves no double
                    // space.
                    cluster.Address = string.Join(" ", lst2.Where(x => !string.IsNullOrWhiteSpace(x)));
                }



                // on construit le champ detai
                cluster.Details = string.Join(" | ", lst.Where(x => !string.IsNullOrWhiteSpace(x)));

            }

            if (br.IsSuccess)
            {
                // When a title is set it is loaded and put before the name with one space: title
                // "T" and name "N" give "T N", and a blank name gives just "T". Without a title
                // the name is used as is, even if null.
                if (titreId != null)
                {
                    var titre = dataProvider.DonnerTitre(titreId.Value);
                    br.Merge(titre);
                    if (br.IsSuccess)
                    {
                        cluster.Name = titre.Value.Libelle + (!string.IsNullOrWhiteSpace(nom) ? (" " + nom) : string.Empty);
                    }
                }
                else
                {
                    cluster.Name = nom;
                }
            }

            // Resultat du business result
            if (br.IsSuccess)
            {
                br.Value = cluster;
            }

            return br;
        }




        /// <summary>
        /// Converts each client in list order and keys the clusters by client Id. The data provider
        /// is checked inside ClientSaisieVersCluster, not here.
        /// </summary>
        public static BusinessResult<Dictionary<Guid,Cluster>> ListeClientSaisieVersDicoClientIdCluster(List<ClientSaisie> listeClientSaisie, IClientKarnottDataProvider dataProvider)
        {

            Requires.NotNull(listeClientSaisie, "listeClientSaisie");


            var br = new BusinessResult<Dictionary<Guid, Cluster>>();

            var dicoRetour = new Dictionary<Guid, Cluster>();


            foreach (var clientSaisie in listeClientSaisie)
            {
                // The first failing client ends the loop, so clients after it are never converted
                // and no dictionary is returned.
                var br2 = ClientSaisieVersCluster(clientSaisie, dataProvider);
                br.Merge(br2);
                if (!br.IsSuccess)
                {
                    break;
                }
                // Dictionary.Add throws ArgumentException if two clients share the same Id.
                dicoRetour.Add(clientSaisie.Id, br2.Value);

            }


            if (br.IsSuccess)
            {
                br.Value = dicoRetour;
            }

            return br;
        }



        /// <summary>
        /// Turns each product correspondence into a Karnott Equipment keyed by product Id. The
        /// product is loaded only to take its short label, and a lookup failure stops the loop with
        /// no Value set.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, Equipment>> ListeCorrrespondanceProduitConnecteurVersListeEquipement(List<CorrespondanceProduitConnecteur> listeCorrepondance,
            IProduitKarnottDataProvider dataProvider)
        {

            Requires.NotNull(listeCorrepondance, "listeCorrepondance");
            Requires.NotNull(dataProvider, "dataProvider");

            BusinessResult<Dictionary<Guid, Equipment>> br = new BusinessResult<Dictionary<Guid, Equipment>>();

            var dicoRetour = new Dictionary<Guid, Equipment>();

            foreach (var correspondance in listeCorrepondance)
            {

                // Etape 2 On donne le DAL sous forme de business result pour etre mergé au business result AU cas ou il y aurait des problèmes
                var br2 = dataProvider.DonnerProduit(correspondance.ProduitId);
                br.Merge(br2);
                if (!br.IsSuccess)
                {
                    break;
                }

                // Etape 3 : on donne la correspondance sous forme d'Equipment
                var e = new Equipment { EquipmentModelId = correspondance.EquipementModeleIdKarnott, Width = correspondance.TailleKarnott, Label = br2.Value.LibCourt };

                // The four billing types map one to one onto the Karnott equipment billing types.
                // Any other value leaves BillingMethod at its default.
                switch (correspondance.TypeFacturationKarnott)
                {
                    case TypeFacturationKarnottEnum.Automatique:
                        e.BillingMethod = EquipmentBillingType.Automatic;
                        break;

                    case TypeFacturationKarnottEnum.Unitaire:
                        e.BillingMethod = EquipmentBillingType.Unit;
                        break;

                    case TypeFacturationKarnottEnum.Temps:
                        e.BillingMethod = EquipmentBillingType.Time;
                        break;

                    case TypeFacturationKarnottEnum.Prestation:
                        e.BillingMethod = EquipmentBillingType.Service;
                        break;
                }



                // code Externe
                int codeArticleExterne;
                // The external article code becomes the equipment Id only when it parses as an
                // int. A non-numeric or empty code leaves Id at its default.
                if (int.TryParse(correspondance.CodeArticleExterne, out codeArticleExterne))
                {
                    e.Id = codeArticleExterne;
                }


                // Keyed by ProduitId, so a duplicate product in the list throws on Add.
                dicoRetour.Add(correspondance.ProduitId, e);

            }

            //return
            if (br.IsSuccess)
            {
                br.Value = dicoRetour;
            }

            return br;

        }


        /// <summary>
        /// Fills the Karnott fields of each correspondence in place. The default equipment model
        /// and a width of 1 are always set, then the billing type is chosen.
        /// </summary>
        public static BusinessResult InitialiserListeCorrespondanceProduitConnecteur(
            Dictionary<Guid, CorrespondanceProduitConnecteur> dicoCorrespondanceProduit,
            List<CorrespondanceUniteVenteConnecteur> listeCorrespondanceUV,
            IProduitKarnottDataProvider dataProvider,
            int equipementModelIdDefaut)
        {
            Requires.NotNull(dicoCorrespondanceProduit, "dicoCorrespondanceProduit");
            Requires.NotNull(dataProvider, "dataProvider");

            var br = new BusinessResult();

            foreach (var item in dicoCorrespondanceProduit.Values)
            {
                // on regle les informations Karnott pour les EquipementModel

                item.EquipementModeleIdKarnott = equipementModelIdDefaut;
                item.TailleKarnott = 1;


                //etape 2 info du Produit gamme achat
                var brProduit = dataProvider.DonnerProduit(item.ProduitId);
                // Returns at once on a failed product lookup, so correspondences handled earlier
                // keep their new values while later ones are left untouched.
                br.Merge(brProduit);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Etape 3 : determination du Type de facturationKekarnott
                if (!listeCorrespondanceUV.IsNullOrEmpty())
                {
                    //1. on cherche dans la liste des correspondance
                    var Uv = listeCorrespondanceUV.FirstOrDefault(x => string.Equals(x.CodeGC, brProduit.Value.UniteVenteCode, StringComparison.Ordinal));

                    if (Uv != null)
                    {
                        // An explicit sales-unit mapping wins: the first entry whose CodeGC
                        // matches the product's unit code (ordinal, case-sensitive) gives the
                        // billing type, and the unit lookup below is skipped.
                        item.TypeFacturationKarnott = EnumHelper.GetValueOfEnum<TypeFacturationKarnottEnum>(Uv.IdentifiantExterne);
                        continue;
                    }

                }

                // 2. Il faut le rechercher : 
                if (brProduit.Value.UniteVenteCode.IsNullOrEmpty())
                {
                    // A product without a sales unit needs no lookup and is billed per unit.
                    item.TypeFacturationKarnott = TypeFacturationKarnottEnum.Unitaire;
                    continue;
                }


                // Attention en cas de cache Unite de vente recherché en base à chaque fois

                var br5 = dataProvider.DonnerUniteVente(brProduit.Value.UniteVenteCode);
                // Reached only when a unit code exists but no explicit mapping matched; a failed
                // unit lookup ends the whole method.
                br.Merge(br5);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Only unit type "SU" maps to Automatique and "H" to Heure. Every other type falls
                // through to Unitaire. Prestation is never chosen by this method.
                switch (br5.Value.TypeUnite)
                {
                    case "SU":
                        {
                            item.TypeFacturationKarnott = TypeFacturationKarnottEnum.Automatique;
                            continue;
                        }

                    case "H":
                        {
                            item.TypeFacturationKarnott = TypeFacturationKarnottEnum.Temps;
                            continue;
                        }
                }

                item.TypeFacturationKarnott = TypeFacturationKarnottEnum.Unitaire;

            }

            return br;
        }



        public static void AlimenterInfosEquipmentKarnottPourCorrespondanceProduit(List<CorrespondanceProduitConnecteur> listeCorrespondanceProduit, List<Equipment> listeEquipment)
        {
            Requires.NotNull(listeCorrespondanceProduit, "listeCorrespondanceProduit");
            Requires.NotNull(listeEquipment, "listeEquipment");

            // Keys are the equipment Ids written as invariant strings. ToDictionary throws if two
            // equipments share an Id, and a code matches only when its text is exactly that
            // string: "42" finds Id 42 but "042" does not.
            var dico = listeEquipment.ToDictionary(x => x.Id.ToString(CultureInfo.InvariantCulture), x => x);

            // The indexer throws KeyNotFoundException for any correspondence whose external code
            // has no equipment in the list.
            foreach (var correspondanceProduit in listeCorrespondanceProduit)
            {
                // le code IdExterne => EquipmentID dans Karnott doit etre unique !
                var equipment = dico[correspondanceProduit.CodeArticleExterne];

                // Informations a recuperer de Karnott
                correspondanceProduit.TailleKarnott = equipment.Width;
                correspondanceProduit.EquipementModeleIdKarnott = equipment.EquipmentModelId;
                // Billing values the switch below does not list come back as Unitaire.
                correspondanceProduit.TypeFacturationKarnott = EquipmentBillingTypeVersTypeFacturationKarnott(equipment.BillingMethod);

            }



        }

        /// <summary>
        /// Inverse of the mapping used when building equipment: Automatic, Unit, Time and Service
        /// give Automatique, Unitaire, Temps and Prestation.
        /// </summary>
        public static TypeFacturationKarnottEnum EquipmentBillingTypeVersTypeFacturationKarnott(EquipmentBillingType equipmentBilling)
        {

            // Unitaire is the fallback for any EquipmentBillingType value the switch does not
            // list.
            TypeFacturationKarnottEnum resultat = TypeFacturationKarnottEnum.Unitaire;


            switch (equipmentBilling)
            {
                case EquipmentBillingType.Automatic:
                    resultat = TypeFacturationKarnottEnum.Automatique;
                    break;

                case EquipmentBillingType.Unit:
                    resultat = TypeFacturationKarnottEnum.Unitaire;
                    break;
                case EquipmentBillingType.Time:
                    resultat = TypeFacturationKarnottEnum.Temps;
                    break;
                case EquipmentBillingType.Service:
                    resultat = TypeFacturationKarnottEnum.Prestation;
                    break;
            }

            return resultat;
        }

      
        /// <summary>
        /// Deferred LINQ projection: the Ids are formatted only when the result is enumerated, and
        /// the invariant format matches the keys used in
        /// AlimenterInfosEquipmentKarnottPourCorrespondanceProduit.
        /// </summary>
        public static IEnumerable<ReceptionArticleConnecteur> ListeEquipmentVersListeReceptionArticleConnecteur(IEnumerable<Equipment> listeEquipment)
        {

            return listeEquipment.Select(x => new ReceptionArticleConnecteur
            {
                CodeArticleExterne = x.Id.ToString(CultureInfo.InvariantCulture),
                LibelleArticleExterne = x.Label
            });

        }

        #endregion Rules

        #region Structures

        /// <summary>
        /// Adds one ErreurWebService error per Karnott error, each formatted with its domain,
        /// field, message and reason. A null or empty error set leaves br unchanged.
        /// </summary>
        public static void AjouterErreursWebServiceKarnottSurBusinessResult(ErrorsKarnott errorsKarnott, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            if (errorsKarnott != null && errorsKarnott.Erreurs.IsNotNullOrEmpty())
            {
                foreach (var erreur in errorsKarnott.Erreurs)
                {
                    string errMessage = string.Format(CultureInfo.CurrentCulture, "Domain:{0} Field:{1} Message:{2} Reason:{3}", erreur.Domain, erreur.Field, erreur.Message, erreur.Reason);
                    br.AddError(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, errMessage);
                }
            }
        }



        /// <summary>
        /// Methode permettant de recuperer la liste des unites de ventes des équipments
        /// </summary>
        /// <param name="reportEquipmentsAImporter"></param>
        /// <returns></returns>
        public static IEnumerable<string> DonnerListeUniteVente(IList<ReportEquipment> reportEquipmentsAImporter)
        {

            // Each report's billing method is converted to the Karnott billing type, whose
            // resource string gives a localized label. The labels are then sorted and duplicates
            // removed, so a list of several equipments all billed by time yields one entry.
            return reportEquipmentsAImporter.Select(re => ApplicationResources.Instance.GetString(EnumHelper.GetResourceString(EquipmentBillingTypeVersTypeFacturationKarnott(re.EquipmentBillingMethod)))).OrderBy(s => s).Distinct();
   
        }


        /// <summary>
        /// Reception resumes from the last recorded reception. When none exists it goes back three
        /// months from the working date, and AddMonths clamps to the end of a shorter month.
        /// </summary>
        public static DateTime DonnerDateReceptionReportEquipment(Connecteur connecteur, DateTime dateTravail)
        {
            Requires.NotNull(connecteur, "connecteur");


            return connecteur.EtatSynchro.DtDerniereReception ?? dateTravail.AddMonths(-3);

        }
        #endregion Structures

    }
}
