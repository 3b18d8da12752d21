using System;
using System.Text;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Tools;
using Lanlavik.GC.ComptaMat.Declarations;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe métier liée à la DRM ESP
    /// </summary>    
    public static class DRMEspRules
    {
        #region Methodes Publiques

        /// <summary>
        /// Renvoyer la date de fin de la déclaration douane
        /// </summary>
        /// <param name="dtReference">Date de référence</param>
        /// <param name="typeRegistreDouane">Type de la déclaration douane</param>
        /// <returns>Date de fin de la déclaration douane</returns>
        public static DateTime DonnerDtFinDeclaration(DateTime dtReference, DeclarationCst.TypeRegistreDouaneEsp typeRegistreDouane)
        {
            DeclarationCst.TypeRegistreAgriEsp typeRegistreAgri;
            // Any customs cadence other than monthly is handled as quarterly, on a plain annual
            // season.
            if (typeRegistreDouane == DeclarationCst.TypeRegistreDouaneEsp.Mensuel)
                typeRegistreAgri = DeclarationCst.TypeRegistreAgriEsp.Mensuel;
            else
                typeRegistreAgri = DeclarationCst.TypeRegistreAgriEsp.Trimestriel;

            return DonnerDtFinDeclaration(dtReference, typeRegistreAgri, ParametreCst.PeriodiciteCampagneEnum.Annuelle, null, null);
        }

        /// <summary>
        /// Renvoyer la date de cloture d'une declaration
        /// </summary>
        /// <param name="dtReference">Date de reference</param>
        /// <param name="typeRegistreAgri">Type de registre Agri</param>
        /// <param name="periodiciteCampagne">Périodicité de campagne</param>
        /// <param name="moisDebutCampagne">Mois de début de campagne</param>
        /// <param name="exoComptaSocie">Exercice de la société utilisé pour calculer la périodicité loi Evin</param>
        /// <returns>Date de fin de la declaration</returns>
        public static DateTime DonnerDtFinDeclaration(DateTime dtReference, DeclarationCst.TypeRegistreAgriEsp typeRegistreAgri, ParametreCst.PeriodiciteCampagneEnum periodiciteCampagne, int? moisDebutCampagne, ExoComptaSocie exoComptaSocie)
        {
            DateTime dtFinDeclaration;
            if (typeRegistreAgri == DeclarationCst.TypeRegistreAgriEsp.Mensuel)
            {
                // Monthly: the end date is the last day of the reference month, for example 29
                // February in a leap year.
                dtFinDeclaration = new DateTime(dtReference.Year, dtReference.Month, DateTime.DaysInMonth(dtReference.Year, dtReference.Month));
            }
            else if (typeRegistreAgri == DeclarationCst.TypeRegistreAgriEsp.Trimestriel)
            {
                int month = dtReference.Month;
                int moisFinDeTrimestre = 0;

                switch (periodiciteCampagne)
                {
                    case ParametreCst.PeriodiciteCampagneEnum.Mensuelle:
                        // The starting value is an offset in the range 0..2. Quarter ends are this
                        // offset plus multiples of 3. Offset 0 gives ends in March, June,
                        // September and December. Offset 1 gives ends in January, April, July and
                        // October.
                        moisFinDeTrimestre = 1; 
                        break;
                    case ParametreCst.PeriodiciteCampagneEnum.Annuelle:
                        moisFinDeTrimestre = 0; 
                        break;
                    case ParametreCst.PeriodiciteCampagneEnum.Evin:
                        Requires.NotNull(exoComptaSocie, "exoComptaSocie");
                        // The offset is derived from the company fiscal year start. For example, a
                        // start in October gives (10-1)%3 = 0, so quarters end in December, March
                        // and so on.
                        moisFinDeTrimestre = (exoComptaSocie.DtDebut.Month - 1) % 3;
                        break;
                    case ParametreCst.PeriodiciteCampagneEnum.PersoJJ:
                        // moisDebutCampagne must be set for PersoJJ; the int cast of a null value
                        // throws.
                        moisFinDeTrimestre = ((int)moisDebutCampagne - 1) % 3;
                        break;
                    default:
                        break;
                }

                // This moves up to the first quarter end on or after the reference month. For
                // example, with offset 1 and month 11, the steps are 1, 4, 7, 10, 13.
                while (month > moisFinDeTrimestre)
                {
                    moisFinDeTrimestre += 3;
                }

                // An end past December wraps into the next year. For example, 13 becomes January
                // of Year + 1.
                if (moisFinDeTrimestre > 12)
                {
                    moisFinDeTrimestre -= 12;
                    dtFinDeclaration = new DateTime(dtReference.Year + 1, moisFinDeTrimestre, DateTime.DaysInMonth(dtReference.Year + 1, moisFinDeTrimestre));
                }
                else
                {
                    dtFinDeclaration = new DateTime(dtReference.Year, moisFinDeTrimestre, DateTime.DaysInMonth(dtReference.Year, moisFinDeTrimestre));
                }
            }
            else // Semestrielle
            {
                int month = dtReference.Month;
                int moisFinDeSemestre = 0;

                // dans les cas personalisés, le nombre de mois pour une demi-année est forcément de 6
                switch (periodiciteCampagne)
                {
                    case ParametreCst.PeriodiciteCampagneEnum.Mensuelle:
                        // The half-year cut-offs here are fixed months in the reference year, or
                        // in the next year when the reference month is later.
                        moisFinDeSemestre = 7;
                        break;
                    case ParametreCst.PeriodiciteCampagneEnum.Annuelle:
                        moisFinDeSemestre = 12;
                        break;
                    case ParametreCst.PeriodiciteCampagneEnum.Evin:
                        Requires.NotNull(exoComptaSocie, "exoComptaSocie");
                        // The fiscal year's end month is taken as the half-year end month.
                        moisFinDeSemestre = exoComptaSocie.DtFin.Month;
                        break;
                    case ParametreCst.PeriodiciteCampagneEnum.PersoJJ:
                        // The half-year ends the month before the season start. A start in January
                        // wraps to December.
                        moisFinDeSemestre = (int)moisDebutCampagne == 1 ? 12 : (int)moisDebutCampagne - 1;
                        break;
                }
                // Half-year ends are the cut-off month and the month six months away from it.
                // Months after the later one roll to the earlier one of the next year. For example,
                // cut-off 7 with reference November gives January of Year + 1.
                moisFinDeSemestre = moisFinDeSemestre > 6 ? moisFinDeSemestre - 6 : moisFinDeSemestre;
                if (month > moisFinDeSemestre)
                    moisFinDeSemestre += 6;
                if (month <= moisFinDeSemestre)
                {
                    dtFinDeclaration = new DateTime(dtReference.Year, moisFinDeSemestre, DateTime.DaysInMonth(dtReference.Year, moisFinDeSemestre));
                }
                else
                {
                    dtFinDeclaration = new DateTime(dtReference.Year + 1, moisFinDeSemestre - 6, DateTime.DaysInMonth(dtReference.Year + 1, moisFinDeSemestre - 6));
                }
            }
            return dtFinDeclaration;
        }

        /// <summary>
        /// Construit la chaine permettant de donner un nom par défaut lors de l'exportation pour les DRM caves administratives
        /// (N°Accise_TypeRegistre_DateRegistre_NomRegistre.xml)
        /// </summary>
        /// <param name="numAccise">Numéro d'accise</param>
        /// <param name="typeRegistre">Type registre (Mensuelle, annuelle ..)</param>
        /// <param name="nomRegistre">Nom du registre</param>
        /// <param name="date">Date de la dernière mise à jour</param>
        /// <param name="dateCloture">Date de cloture du registre</param>
        /// <param name="moisDebut">Mois de debut de la campagne</param>
        /// <param name="typeRegDouane">Cadence de la déclaration douane</param>
        /// <param name="typeEdition">Type d'export (statistique ou registre)</param>
        /// <returns>Chaine de caractères correspondante</returns>
        public static string ConstrtuireChaineExportDouane(string numAccise, string typeRegistre, string nomRegistre, DateTime date, DateTime dateCloture, int moisDebut, DeclarationCst.TypeRegistreDouaneEsp typeRegDouane, DeclarationCst.TypeEditionDRMEnum typeEdition)
        {
            String period = String.Empty;
            String dateString = String.Empty;
            // The statistical export has no timestamp suffix, so its file name depends only on the
            // period.
            if (typeEdition != DeclarationCst.TypeEditionDRMEnum.Statistique)
                dateString = ConstruireDateExport(date);

            if (typeRegDouane == DeclarationCst.TypeRegistreDouaneEsp.Mensuel)
            {
                // For example, closing in March 2024 gives "_3M". The number is the calendar
                // month, not the month within the season.
                period = "_" + dateCloture.Month.ToString(System.Globalization.CultureInfo.InvariantCulture) + "M";
            }
            else if (typeRegDouane == DeclarationCst.TypeRegistreDouaneEsp.Trimestriel)
            {
                // The quarter is counted from the season start month. For example, with a start in
                // September and closing in November: (11-9)/3 + 1 = 1, giving "_1T". Closing in
                // February: (2+12-9)/3 + 1 = 2.
                if (dateCloture.Month >= moisDebut)
                {
                    period = "_" + (((dateCloture.Month - moisDebut) / 3) + 1).ToString(System.Globalization.CultureInfo.InvariantCulture) + "T";
                }
                else
                {
                    period = "_" + (((dateCloture.Month + 12 - moisDebut) / 3) + 1).ToString(System.Globalization.CultureInfo.InvariantCulture) + "T";
                }
            }

            // The year is the closing year, even when the season started the previous year.
            return numAccise + "_" + typeRegistre + "_" + nomRegistre + "_"
                + dateCloture.Year.ToString(System.Globalization.CultureInfo.InvariantCulture) + period + dateString;
        }

        /// <summary>
        /// Construit la chaine permettant de donner un nom par défaut lors de l'exportation pour les DRM caves coopérative
        /// (N°Accise_TypeRegistre_DateRegistre_NomRegistre.xml)
        /// </summary>
        /// <param name="numAccise">Numéro d'accise</param>
        /// <param name="typeRegistre">Type registre (Mensuelle, annuelle ..)</param>
        /// <param name="nomRegistre">Nom du registre</param>
        /// <param name="date">Date de la dernière mise à jour</param>
        /// <param name="dateCloture">Date de cloture du registre</param>
        /// <param name="moisDebut">Mois de debut de la campagne</param>
        /// <param name="typeRegAgri">Cadence agriculture de la declaration</param>
        /// <param name="typeEdition">Type d'export (statistique ou registre)</param>
        /// <returns>Chaine de caractères correspondante</returns>
        public static string ConstrtuireChaineExportAgri(string numAccise, string typeRegistre, string nomRegistre, DateTime date, DateTime dateCloture, int moisDebut, DeclarationCst.TypeRegistreAgriEsp typeRegAgri, DeclarationCst.TypeEditionDRMEnum typeEdition)
        {
            String period = String.Empty;
            String dateString = String.Empty;
            if (typeEdition != DeclarationCst.TypeEditionDRMEnum.Statistique)
                dateString = ConstruireDateExport(date);

            if (typeRegAgri == DeclarationCst.TypeRegistreAgriEsp.Mensuel)
            {
                if (dateCloture.Month >= moisDebut)
                {
                    // The month rank within the season is 1-based. For example, with a start in
                    // September, September gives M1 and August gives 8+13-9 = M12.
                    period = "_M" + (dateCloture.Month + 1 - moisDebut).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    period = "_M" + (dateCloture.Month + 13 - moisDebut).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            else if (typeRegAgri == DeclarationCst.TypeRegistreAgriEsp.Trimestriel)
            {
                // The quarter is counted the same way as in the customs name, but the label is
                // written as "_T" followed by the number.
                if (dateCloture.Month >= moisDebut)
                {
                    period = "_T" + (((dateCloture.Month - moisDebut) / 3) + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    period = "_T" + (((dateCloture.Month + 12 - moisDebut) / 3) + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            // Semi-annual and other cadences get no period part, only the year.
            return numAccise + "_" + typeRegistre + "_" + nomRegistre + "_"
                + dateCloture.Year.ToString(System.Globalization.CultureInfo.InvariantCulture) + period + dateString;
        }

        ///<summary>
        ///Renvoie le numéro de trimestre a partir du mois de cloture
        ///</summary>
        ///<param name="dateCloture">Mois de cloture de la déclaration </param>
        ///<param name="moisDebut">Mois de debut de la campagne</param>
        ///<returns> le numéro du trimestre</returns>
        private static int RenvoieNumeroTrimestre(DateTime dateCloture, int moisDebut)
        {
            // The result is 1..4 when moisDebut is 1..12 and the closing month falls on a quarter
            // end of the season.
            if (dateCloture.Month >= moisDebut)
            {
                return (((dateCloture.Month - moisDebut) / 3) + 1);
            }
            else
            {
                return (((dateCloture.Month + 12 - moisDebut) / 3) + 1);
            }
        }

        ///<summary>
        /// Renvoie le libellé du trimestre ou du mois pour les Cadences douane
        ///</summary>
        ///<param name="periodicite">cadence du registre</param>
        ///<param name="dateCloture">Date de cloture de la DRM</param>
        /// <param name="culture">Information culturelles</param>
        ///<returns>Libellé du trimestre/mois </returns>
        public static String LibellePeriodiciteDouane(DeclarationCst.TypeRegistreDouaneEsp periodicite, DateTime dateCloture, IFormatProvider culture)
        {
            String libellePeriodicite = String.Empty;
            switch (periodicite)
            {
                case DeclarationCst.TypeRegistreDouaneEsp.Mensuel:
                    libellePeriodicite = dateCloture.ToString(" yyyy MMMM", culture);
                    break;
                case DeclarationCst.TypeRegistreDouaneEsp.Trimestriel:
                    // Customs quarters always count from January, so they are calendar quarters.
                    int numTrim = RenvoieNumeroTrimestre(dateCloture, 1);
                    // The first quarter uses its own ordinal resource. Later quarters use the
                    // number followed by the generic ordinal suffix.
                    if (numTrim == 1)
                    {
                        libellePeriodicite = dateCloture.ToString("yyyy : ", culture) + ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.1ER") + ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Trimestre");
                    }
                    else
                    {
                        libellePeriodicite = dateCloture.ToString("yyyy : ", culture) + numTrim.ToString(System.Globalization.CultureInfo.InvariantCulture) + ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.EME") + ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Trimestre");
                    }

                    break;
                default:
                    break;
            }
            return libellePeriodicite;
        }

        ///<summary>
        /// Renvoie le libellé du trimestre , mois ou semestre
        ///</summary>
        ///<param name="periodicite">cadence du registre (Toutes cadences Agri confondues)</param>
        ///<param name="dateCloture">Date de cloture de la DRM</param>
        ///<param name="dtDebut">Date de début de la DRM</param>
        ///<param name="moisDebut">Mois de début de la campagne</param>
        /// <param name="culture">Informations culturelles</param>
        ///<returns>Libellé du trimestre/mois </returns>
        public static String LibellePeriodiciteAgriculture(DeclarationCst.TypeRegistreAgriEsp periodicite, DateTime dateCloture, DateTime dtDebut, int moisDebut, IFormatProvider culture)
        {
            String libellePeriodicite = String.Empty;
            switch (periodicite)
            {
                case DeclarationCst.TypeRegistreAgriEsp.Mensuel:
                    libellePeriodicite = dateCloture.ToString(" yyyy MMMM", culture);
                    break;
                case DeclarationCst.TypeRegistreAgriEsp.Trimestriel:
                    // Agriculture quarters count from the season start month, not from January.
                    int numTrim = RenvoieNumeroTrimestre(dateCloture,moisDebut);
                    if (numTrim == 1)
                    {
                        libellePeriodicite = dateCloture.ToString("yyyy : ", culture) + ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.1ER") + ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Trimestre");
                    }
                    else
                    {
                        libellePeriodicite = dateCloture.ToString("yyyy : ", culture) + numTrim.ToString(System.Globalization.CultureInfo.InvariantCulture) + ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.EME") + ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Trimestre");
                    }
                    break;
                case DeclarationCst.TypeRegistreAgriEsp.Semestrielle:
                    // A half-year label shows the start and closing months, because semester
                    // bounds can follow the season.
                    libellePeriodicite = dtDebut.ToString("yyyy/MM", culture) + " - " + dateCloture.ToString("yyyy/MM", culture);
                    break;
                default:
                    break;
            }
            return libellePeriodicite;
        }

        /// <summary>
        /// Construit la chaine de caractère contenant la date (_JJMMYYYHHmmSS) correspondant à la date fournie en paramètre
        /// </summary>
        /// <param name="date">Date de la dernière mise à jour</param>
        /// <returns>chaine de caractère correspondante</returns>
        private static String ConstruireDateExport(DateTime date)
        {
            // This gives a fixed-width 14-digit stamp, assuming a 4-digit year. For example, 5
            // March 2024 at 09:07:03 gives "_05032024090703".
            StringBuilder construction = new StringBuilder();
            construction.Append("_");

            //Jour
            if (date.Day < 10)
                construction.Append("0");
            construction.Append(date.Day.ToString(System.Globalization.CultureInfo.InvariantCulture));

            //Mois
            if (date.Month < 10)
                construction.Append("0");
            construction.Append(date.Month.ToString(System.Globalization.CultureInfo.InvariantCulture));

            //Année
            construction.Append(date.Year.ToString(System.Globalization.CultureInfo.InvariantCulture));

            //Heure
            if (date.Hour < 10)
                construction.Append("0");
            construction.Append(date.Hour.ToString(System.Globalization.CultureInfo.InvariantCulture));

            //Minute
            if (date.Minute < 10)
                construction.Append("0");
            construction.Append(date.Minute.ToString(System.Globalization.CultureInfo.InvariantCulture));

            //seconde
            if (date.Second < 10)
                construction.Append("0");
            construction.Append(date.Second.ToString(System.Globalization.CultureInfo.InvariantCulture));

            return construction.ToString();
        }
        #endregion
        #region RegistreAgriEsp
        /// <summary>
        /// Donne le type de document pour l'export registre agri
        /// </summary>
        /// <param name="typeDoc">type de document brut à conversir</param>
        public static string DonnerTypeDocumentRegistreAgri(string typeDoc)
        {
            // The codes are compared case-insensitively. These four map to the invoice label.
            if (String.Equals(typeDoc, "FA", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(typeDoc, "AV", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(typeDoc, "AF", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(typeDoc, "AA", StringComparison.OrdinalIgnoreCase))
            {
                return ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.Facture");
            }
            else if (String.Equals(typeDoc, "LV", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(typeDoc, "RT", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(typeDoc, "AL", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(typeDoc, "AT", StringComparison.OrdinalIgnoreCase))
            {
                return ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieExportRegistreDouaneEspForm.BonLivraison");
            }
            else
            {
                // Any other code, including null, returns an empty label.
                return String.Empty;
            }
        }

        #endregion
    }
}
