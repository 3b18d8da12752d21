/*
 * Builds fixed-width text lines for a customer display. Each method places a label, a quantity
 * with its unit, and a price or free-item label so that together they fill the given width,
 * padding the shorter part with spaces and cutting the longer one. FormaterQuantitePrix hands
 * price layout to the private FormaterPrix. The two discount methods return a resource text for a
 * zero percentage and a two-decimal percentage otherwise. Number formats follow the current
 * culture, and no state is kept between calls.
 */
using System;
using System.Linq;
using System.Text;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.TPV
{
    public static class AfficheurRules
    {
        /// <summary>
        /// Puts the label on the left and the unit-price suffix on the right so the line is exactly
        /// largeurAfficheur characters. Example: width 20 and a 9-character suffix leave 11
        /// characters for the label, so "Pommes" is padded to 11 and a 15-character label is cut to
        /// its first 11. The suffix must not be longer than the width, or Substring gets a negative
        /// length and throws.
        /// </summary>
        public static string FormaterArticlePrixUnitaire(string libelle, decimal? prixUnitaire, string uniteVenteCode, Devise devise, int largeurAfficheur)
        {
            string libelleLigne = string.Empty;
            // A null label is treated as empty, so the line is then spaces followed by the price
            // suffix.
            if (libelle != null)
            {
                libelleLigne = libelle;
            }
            StringBuilder sbPrix = new StringBuilder();

            if (devise != null && prixUnitaire.HasValue)
            {
                sbPrix.Append(' ');
                // prixUnitaire.Value is read only when both a currency and a price are given.
                // With no currency or no price the suffix stays empty and the label
                // takes the full width.
                sbPrix.Append(prixUnitaire.Value.ToString(StringFormatHelperGC.FormatTextPrixUnitaire(devise, false), CultureInfo.CurrentCulture));
                sbPrix.Append(devise.Symbole);
                sbPrix.Append("/");
                sbPrix.Append(uniteVenteCode);
            }

            int longueurMaxLibelle = largeurAfficheur - sbPrix.Length;
            // A label exactly as long as the remaining width takes the Substring branch and comes
            // back unchanged.
            if (libelleLigne.Length < longueurMaxLibelle)
            {
                libelleLigne = libelleLigne.PadRight(longueurMaxLibelle, ' ');
            }
            else
            {
                libelleLigne = libelleLigne.Substring(0, longueurMaxLibelle);
            }

            return string.Format(CultureInfo.CurrentCulture, "{0}{1}", libelleLigne, sbPrix);
        }

        /// <summary>
        /// Lays out the manual-weighing indicator first, then quantity and unit plus one space,
        /// then a right-aligned price or free-item label in whatever width is left. Example: width
        /// 20 with quantity "2" and unit "KG" gives "2KG " (4 characters), leaving 16 for the price
        /// when there is no indicator.
        /// </summary>
        public static string FormaterQuantitePrix(string quantite, decimal? montantTTC, string uniteVenteCode, Devise devise, Gratuite gratuite, bool indicateurPeseeManuelle, int largeurAffichage)
        {
            string quantiteUnite = string.Format(CultureInfo.CurrentCulture, "{0}{1} ", quantite, uniteVenteCode);
            string indicateurPM = string.Empty;
            if (indicateurPeseeManuelle)
            {
                // The indicator comes from the resources, so its length decides how much room is
                // left for the price.
                indicateurPM = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.IndicateurCourtPeseeManuelle");
            }
            string prixOuLibelleGratuite = string.Empty;
            int longueurMaxPrix = largeurAffichage - quantiteUnite.Length - indicateurPM.Length;

            // A free-item label replaces the price: when it fits it is right-aligned with leading
            // spaces, otherwise only its first longueurMaxPrix characters are kept.
            if (gratuite != null)
            {
                if (gratuite.Libelle.Length > longueurMaxPrix)
                {
                    prixOuLibelleGratuite = gratuite.Libelle.Substring(0, longueurMaxPrix);
                }
                else
                {
                    prixOuLibelleGratuite = gratuite.Libelle.PadLeft(longueurMaxPrix, ' ');
                }
            }
            else
            {
                prixOuLibelleGratuite = FormaterPrix(montantTTC, devise, longueurMaxPrix);
            }

            StringBuilder quantitePrix = new StringBuilder();
            quantitePrix.Append(indicateurPM);
            quantitePrix.Append(quantiteUnite);
            quantitePrix.Append(prixOuLibelleGratuite);
            
            return quantitePrix.ToString();
        }

        /// <summary>
        /// Returns a field of exactly longueurMaxPrix characters holding the right-aligned amount
        /// and currency symbol. A null or zero amount gives a blank field of that width and needs
        /// no currency.
        /// </summary>
        private static string FormaterPrix(decimal? montantTTC, Devise devise, int longueurMaxPrix)
        {
            string formatageResultat = string.Empty;

            if (montantTTC.HasValue && montantTTC != 0)
            {
                if (devise != null)
                {
                    formatageResultat = string.Format(CultureInfo.CurrentCulture, "{0}{1}",
                        montantTTC.Value.ToString(StringFormatHelperGC.FormatTextMonetaire(devise, false), CultureInfo.CurrentCulture),
                        devise.Symbole).PadLeft(longueurMaxPrix, ' ');
                }
                else
                {
                    throw new ArgumentNullException("devise");
                }

                // When the text is too wide, its rightmost characters are kept so the symbol stays
                // visible: 8 characters in a width of 6 become Substring(2), the last 6.
                if (formatageResultat.Length > longueurMaxPrix)
                {
                    formatageResultat = formatageResultat.Substring(formatageResultat.Length - longueurMaxPrix);
                }
            }
            else
            {
                formatageResultat = formatageResultat.PadLeft(longueurMaxPrix, ' ');
            }

            return formatageResultat;
        }

        /// <summary>
        /// A zero percentage shows the cancelled resource text. Any other value gets two decimals
        /// and group separators followed by " %", so 12.5 shows as 12,50 % under a culture with a
        /// comma decimal separator.
        /// </summary>
        public static string FormaterRemisePied(double pourcentageRemise)
        {
            string textToDisplay;
            if (pourcentageRemise == 0)
            {
                textToDisplay = ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.Annulee");
            }
            else
            {
                textToDisplay = string.Format(CultureInfo.CurrentCulture, "{0} %", pourcentageRemise.ToString("#,0.00", CultureInfo.CurrentCulture));
            }
            return textToDisplay;
        }

        public static string FormaterRemiseLigne(double pourcentageRemise)
        {
            string textToDisplay;
            if (pourcentageRemise == 0)
            {
                textToDisplay = ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.RemiseAnnulee");
            }
            else
            {
                textToDisplay = ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.RemiseLigne", pourcentageRemise.ToString("#,0.00", CultureInfo.CurrentCulture));
            }
            return textToDisplay;
        }

        /// <summary>
        /// Puts quantity and unit plus a space on the left, then the article label right-aligned or
        /// cut to its first characters to fill largeurAfficheur.
        /// </summary>
        public static string FormaterQuantiteArticle(string libelleArticle, string quantite, string uniteVente, int largeurAfficheur)
        {
            // Format de la quantité segment 1
            string quantiteUnite = string.Format(CultureInfo.CurrentCulture, "{0}{1} ", quantite, uniteVente);

            // Libéllé article segment 2
            int longueurMaxLibelle = largeurAfficheur - quantiteUnite.Length;
            // With a null label only the quantity segment is returned, not padded to the display
            // width.
            if (libelleArticle != null)
            {
                if (libelleArticle.Length < longueurMaxLibelle)
                {
                    libelleArticle = libelleArticle.PadLeft(longueurMaxLibelle, ' ');
                }
                else
                {
                    libelleArticle = libelleArticle.Substring(0, longueurMaxLibelle);
                }
            }

            return string.Format(CultureInfo.CurrentCulture, "{0}{1}", quantiteUnite, libelleArticle);
        }
    }
}
