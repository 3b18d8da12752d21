// GC's own code (Lanlavik GC client), missing from the first commit, written from its callers (KarnottUIRules, its cache
// provider, part 015's connector screens): the client of Karnott's web API. Karnott authorises the GC by OAuth: the user
// opens the authorisation link, Karnott gives a code, the code is exchanged for an access token, and the calls carry it.
// No file shows the API's address, the application's key and secret, nor its resource paths: the address, key and secret
// are read from the settings GC.Karnott.Adresse, GC.Karnott.Cle and GC.Karnott.Secret (a missing one refuses every call),
// and the paths below (oauth/authorize, oauth/token, equipment_models, equipments, clusters, reports/equipments) and the JSON
// bodies of every call, the token request's too, are chosen.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public class KarnottAPIServiceHelper : BusinessDataProviderBase
    {
        public const string CleAdresse = "GC.Karnott.Adresse";
        public const string CleApplication = "GC.Karnott.Cle";
        public const string CleSecret = "GC.Karnott.Secret";

        private const string FormatDate = "yyyy-MM-dd'T'HH:mm:ss";

        public static readonly BusinessDataProviderDescription<KarnottAPIServiceHelper> Description = new BusinessDataProviderDescription<KarnottAPIServiceHelper>(ObjectScope.Application);

        private readonly WebServiceRESTHelper _json = new WebServiceRESTHelper(TypeSerialisationEnum.Json);

        /// <summary>The access token obtained from the last authorisation code applied (none before).</summary>
        private string _jeton;

        private static string Parametre(string cle)
        {
            string valeur = ConfigurationManager.AppSettings[cle];
            return string.IsNullOrWhiteSpace(valeur) ? null : valeur.Trim();
        }

        private static string Adresse
        {
            get
            {
                string adresse = Parametre(CleAdresse);
                return adresse == null || adresse.EndsWith("/", StringComparison.Ordinal) ? adresse : adresse + "/";
            }
        }

        /// <summary>The settings the API needs, refused when one is missing.</summary>
        private static BusinessResult ControlerParametres()
        {
            var resultat = new BusinessResult();
            foreach (string cle in new[] { CleAdresse, CleApplication, CleSecret }.Where(c => Parametre(c) == null))
            {
                resultat.AddError(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, "The Karnott setting {0} is missing", cle);
            }
            return resultat;
        }

        /// <summary>The link where the user authorises the GC at Karnott; none while the address or the key is not set.</summary>
        public string ObtenirLienAuthorization()
        {
            if (Adresse == null || Parametre(CleApplication) == null)
            {
                return null;
            }
            return Adresse + "oauth/authorize?response_type=code&client_id=" + Uri.EscapeDataString(Parametre(CleApplication));
        }

        /// <summary>Exchanges the authorisation code Karnott gave for an access token; false when refused or not configured.</summary>
        public bool AppliquerCodeAuthorization(string code)
        {
            if (string.IsNullOrWhiteSpace(code) || !ControlerParametres().IsSuccess)
            {
                return false;
            }
            ErrorsKarnott erreur;
            BusinessResult<JetonKarnott> reponse = _json.LancerRequetePOST<DemandeJetonKarnott, JetonKarnott, ErrorsKarnott>(Adresse + "oauth/token", null,
                new DemandeJetonKarnott { GrantType = "authorization_code", Code = code.Trim(), ClientId = Parametre(CleApplication), ClientSecret = Parametre(CleSecret) }, out erreur);
            if (!reponse.IsSuccess || erreur != null || reponse.Value == null || string.IsNullOrEmpty(reponse.Value.AccessToken))
            {
                return false;
            }
            _jeton = reponse.Value.AccessToken;
            return true;
        }

        /// <summary>Checks that the API can be called: its settings are there and an authorisation code was applied.</summary>
        public BusinessResult Initialiser()
        {
            BusinessResult resultat = ControlerParametres();
            if (resultat.IsSuccess && _jeton == null)
            {
                resultat.AddError(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, "Karnott has not authorised the GC: apply the authorisation code in the connector's settings");
            }
            return resultat;
        }

        public BusinessResult<IList<EquipmentModel>> ChargerEquipmentModels()
        {
            return Lire<List<EquipmentModel>, IList<EquipmentModel>>("equipment_models");
        }

        public BusinessResult<IList<Equipment>> ChargerListeEquipement()
        {
            return Lire<List<Equipment>, IList<Equipment>>("equipments");
        }

        public BusinessResult<IList<ReportEquipment>> ChargerReportEquipmentsDepuisDate(DateTime date)
        {
            return Lire<List<ReportEquipment>, IList<ReportEquipment>>("reports/equipments?from=" + Uri.EscapeDataString(date.ToString(FormatDate, CultureInfo.InvariantCulture)));
        }

        public BusinessResult<IList<ReportEquipment>> ChargerReportEquipmentsIntervalleDateEtIdentifiant(DateTime debut, DateTime fin, int equipmentId)
        {
            return Lire<List<ReportEquipment>, IList<ReportEquipment>>("reports/equipments?from=" + Uri.EscapeDataString(debut.ToString(FormatDate, CultureInfo.InvariantCulture))
                + "&to=" + Uri.EscapeDataString(fin.ToString(FormatDate, CultureInfo.InvariantCulture)) + "&equipment_id=" + equipmentId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Creates the equipment at Karnott; its Karnott id is the value.</summary>
        public BusinessResult<int> AjouterNouvelArticle(Equipment equipement)
        {
            return Creer("equipments", equipement, (Equipment e) => e.Id);
        }

        /// <summary>Creates the cluster (a customer) at Karnott; its Karnott id is the value.</summary>
        public BusinessResult<int> AjouterNouveauClient(Cluster cluster)
        {
            return Creer("clusters", cluster, (Cluster c) => c.Id);
        }

        public BusinessResult ModifierArticle(Equipment equipement)
        {
            Requires.NotNull(equipement, "equipement");
            var resultat = new BusinessResult();
            resultat.Merge(Initialiser());
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            ErrorsKarnott erreur;
            resultat.Merge(_json.LancerRequetePUT<Equipment, string, ErrorsKarnott>(Adresse + "equipments/" + equipement.Id.ToString(CultureInfo.InvariantCulture), Entetes(), equipement, out erreur));
            AjouterErreurs(resultat, erreur);
            return resultat;
        }

        private BusinessResult<int> Creer<T>(string chemin, T corps, Func<T, int> identifiant)
        {
            var resultat = new BusinessResult<int>();
            resultat.Merge(Initialiser());
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            ErrorsKarnott erreur;
            BusinessResult<T> reponse = _json.LancerRequetePOST<T, T, ErrorsKarnott>(Adresse + chemin, Entetes(), corps, out erreur);
            resultat.Merge(reponse);
            AjouterErreurs(resultat, erreur);
            if (resultat.IsSuccess && reponse.Value != null)
            {
                resultat.Value = identifiant(reponse.Value);
            }
            return resultat;
        }

        private BusinessResult<TValeur> Lire<TReponse, TValeur>(string chemin) where TReponse : TValeur
        {
            var resultat = new BusinessResult<TValeur>();
            resultat.Merge(Initialiser());
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            ErrorsKarnott erreur;
            BusinessResult<TReponse> reponse = _json.LancerRequeteGET<TReponse, ErrorsKarnott>(Adresse + chemin, Entetes(), out erreur);
            resultat.Merge(reponse);
            AjouterErreurs(resultat, erreur);
            if (resultat.IsSuccess)
            {
                resultat.Value = reponse.Value;
            }
            return resultat;
        }

        private Dictionary<string, string> Entetes()
        {
            return new Dictionary<string, string> { { "Authorization", "Bearer " + _jeton } };
        }

        /// <summary>Karnott's refusal, one web-service error per error it gives (one when it gives none).</summary>
        private static void AjouterErreurs(BusinessResult resultat, ErrorsKarnott erreur)
        {
            if (erreur == null)
            {
                return;
            }
            if (erreur.Erreurs == null || erreur.Erreurs.Count == 0)
            {
                resultat.AddError(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, "Karnott refused the call");
                return;
            }
            foreach (ErrorKarnott e in erreur.Erreurs)
            {
                resultat.AddError(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, e.Message ?? e.Reason);
            }
        }

        [DataContract]
        private class DemandeJetonKarnott
        {
            [DataMember(Name = "grant_type")] public string GrantType { get; set; }
            [DataMember(Name = "code")] public string Code { get; set; }
            [DataMember(Name = "client_id")] public string ClientId { get; set; }
            [DataMember(Name = "client_secret")] public string ClientSecret { get; set; }
        }

        [DataContract]
        private class JetonKarnott
        {
            [DataMember(Name = "access_token")] public string AccessToken { get; set; }
        }
    }
}
