namespace Lanlavik.GC.GestionCom.GRC {
    using System;
    using System.Text;
    using System.Linq;
    using Lanlavik.GC.Common;
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.GC.GestionCom.Tiers;

    /// <summary>
    /// Règles du module GRC
    /// </summary>
    public static class GRCRules {
        /// <summary>
        /// Renvoyer la date avec l'heure arrondi à la première minute 00 ou 30 du dessus.
        /// </summary>
        /// <param name="dateAArrondir">Date à arrondir</param>
        /// <returns>L'heure arrondie, en passant au jour suivant si besoin, par exemple à partir de 10:02 on va renvoyer 10:30:00</returns>
        public static DateTime RenvoyerHeureArrondi(DateTime dateAArrondir) {
            // Seconds and milliseconds are dropped: 10:30:45 stays at 10:30:00 because only the
            // minute is tested.
            int minute = dateAArrondir.Minute;
            int heure = dateAArrondir.Hour;

            // Exactly :00 and :30 are kept as they are; anything else moves up to the next half
            // hour.
            if (minute != 0 && minute != 30) {
                // Minutes 1 to 29 give 0 here and go to :30; minutes 31 to 59 give 1 and go to the
                // next hour at :00, e.g. 10:45 becomes 11:00.
                if (minute / 30 == 0) {
                    minute = 30;
                }
                else {
                    minute = 0;
                    // The hour may reach 24 at 23:31 or later, which DateTime cannot take as an
                    // hour.
                    heure++;
                }
            }

            // The date is built at midnight and the hours are added afterwards, so an hour of 24
            // rolls into the next day, e.g. 23:40 becomes 00:00 the following day.
            return new DateTime(dateAArrondir.Year, dateAArrondir.Month, dateAArrondir.Day, 0, minute, 0).AddHours(heure);

        }

        /// <summary>
        /// Créer une adresse courte avec le nom, le code postal et le ville
        /// </summary>
        /// <param name="prenom">Prénom de l'adresse</param>
        /// <param name="nom">Nom de l'adresse</param>
        /// <param name="codePostal">Code postal de l'adresse</param>
        /// <param name="ville">Ville de l'adresse</param>
        /// <returns>Adresse courte avec nom, (prenom), code postal, (ville)</returns>
        public static string CreerAdresseCourte(
            string prenom, 
            string nom, 
            string codePostal, 
            string ville) {

            StringBuilder adresseCourte = new StringBuilder();
            // A null first name or last name appends nothing, but the separating space is always
            // written, so an empty first name gives a leading space.
            adresseCourte.Append(prenom);
            adresseCourte.Append(" ");
            adresseCourte.Append(nom);
            // Postal code and town are each prefixed by a space only when present, so no double
            // spaces appear when one of them is missing.
            adresseCourte.Append(!codePostal.IsNullOrEmpty() ? " " + codePostal : string.Empty);
            adresseCourte.Append(!ville.IsNullOrEmpty() ? " " + ville : string.Empty);

            return adresseCourte.ToString();
        }

        /// <summary>
        /// Créer une adresse courte avec le nom et le code postal et la ville.
        /// </summary>
        /// <param name="nomComplet">Le nom complet de l'adresse</param>
        /// <param name="codePostal">Le code postal de l'adresse</param>
        /// <param name="ville">La ville de l'adresse</param>
        /// <returns>Adresse courte avec nom, (prenom), code postal, (ville)</returns>
        public static string CreerAdresseCourte(
            string nomComplet,
            string codePostal,
            string ville)
        {

            StringBuilder adresseCourte = new StringBuilder();
            // The full name is written as given; only postal code and town are optional, each
            // preceded by a single space.
            adresseCourte.Append(nomComplet);
            adresseCourte.Append(!codePostal.IsNullOrEmpty() ? " " + codePostal : string.Empty);
            adresseCourte.Append(!ville.IsNullOrEmpty() ? " " + ville : string.Empty);

            return adresseCourte.ToString();
        }

        /// <summary>
        /// 54194 : Permet de renvoyer un objet "InformationsGRC" avec des valeurs par défauts
        /// </summary>
        /// <returns>Un objet "InformationsGRC" avec des valeurs par défauts: AccepteContactsCommerciaux, DtCreation, MoyenContactPreferentiel et EnvoyerMailDocTPV</returns>
        public static InformationsGRC DonnerInformationsGRCParDefaut() {
            // DtCreation takes the local time at the moment of the call, so two calls give
            // different values.
            return new InformationsGRC {
                AccepteContactsCommerciaux = true,
                DtCreation = DateTime.Now,
                MoyenContactPreferentiel = GestionComCst.ValeursParDefaut.MoyenContactPreferentielClient,
                EnvoyerMailDocTPV = true
            };
        }

        /// <summary>
        /// Enregistrer les types énumérés GRC utilisables dans les filtres
        /// </summary>
        public static void EnregistrerTypePourFilterField() {
            // These enum types must be registered before filters that use them are built or read.
            Filter.RegisterKnownType(typeof(GRCTypeEvenementEnum));
            Filter.RegisterKnownType(typeof(GRCTypeAutreEnum));
            Filter.RegisterKnownType(typeof(GRCSensEnum));
            Filter.RegisterKnownType(typeof(PrioriteEnum));
        }
    }
}
