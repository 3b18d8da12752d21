using System;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.SynchronisationERP;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Classe dont les méthodes correspondent à des règles de gestion indépendantes du support (WPF, Web, etc)
    /// </summary>
    public static class EcartRules
    {
        #region Methodes Publiques

        /// <summary>
        /// verifie les informations d'un ecart depuis une intervention
        /// </summary>        
        /// <param name="ecartAControler">Ecart à controler</param>
        /// <param name="controlerContenuObligatoire">true s'il faut controler le contenu</param>
        /// <param name="controlerQuantiteObligatoire">true s'il faut controler la quantite</param>
        /// <param name="br">BusinessResult mis à jour</param>
        public static void Controler(Ecart ecartAControler, bool controlerContenuObligatoire, bool controlerQuantiteObligatoire, BusinessResult br)
        {
            // A missing tank ends the checks at once, so quantity and gap are not checked.
            if (controlerContenuObligatoire && ecartAControler.ContenuId.IsNullOrEmpty())
            {
                br.AddError(() => ecartAControler.ContenuId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.ErreursCommunesCV.ContenantObligatoire);
                return;
            }

            // Only zero counts as missing; negative discrepancies are allowed.
            if (controlerQuantiteObligatoire && ecartAControler.Quantite == decimal.Zero)
            {
                br.AddError(() => ecartAControler.Quantite, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCuverie.Ecarts.QuantiteObligatoire);
            }

            //CONTROLE DU CREUX
            if (ecartAControler.Creux < (int?)0)
            {
                br.AddError(() => ecartAControler.Creux, BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif, BusinessErrorResCuverie.Ecarts.CreuxPositif);
            }
        }

        /// <summary>
        /// Renvoi la version initialisée de l'ecart à initialiser
        /// </summary>
        /// <param name="ecartAInitialiser">Ecart à initialiser</param>        
        public static void Initialiser(Ecart ecartAInitialiser)
        {
            ecartAInitialiser.Id = System.Guid.NewGuid();
        }

        /// <summary>
        /// Précise si l'ecart n'est pas vide
        /// </summary>
        /// <param name="ecart">Ecart dont on veut savoir s'il est renseignée</param>
        /// <returns>true si l'ecart est renseignée</returns>
        public static bool EstEcartNonVide(Ecart ecart)
        {
            // Any non-zero quantity counts as filled, negative included.
            return ecart.Quantite != decimal.Zero;
        }

        /// <summary>
        /// Donner une description d'un écart
        /// </summary>
        /// <param name="ecart">Ecart source</param>
        /// <param name="interventionsRulesDataProvider">Interventions rules data provider</param>
        /// <param name="cultureInfo">Culture people</param>
        /// <param name="br">BusinessResult mis à jour</param>        
        /// <returns>Description de l'écart</returns>
        public static string DonnerDescription(Ecart ecart, IInterventionsRulesDataProvider interventionsRulesDataProvider, System.IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();
            string descriptionEcart = "";

            BusinessResult brLecture;
            ParamUniteContenu parametreUniteContenu = interventionsRulesDataProvider.DonnerParamUniteContenu(out brLecture);
            br.Merge(brLecture);

            // Without unit settings no quantity can be converted, so an empty text is returned.
            if (!br.IsSuccess || parametreUniteContenu == null)
            {
                return "";
            }

            ContenuListe contenu = interventionsRulesDataProvider.DonnerContenuListe(ecart.ContenuId, out brLecture);
            br.Merge(brLecture);

            // If the tank lookup fails or finds nothing, the text stays empty and the error is in
            // br.
            if (br.IsSuccess && contenu != null)
            {
                descriptionEcart = string.Format(cultureInfo, CuverieCst.ChainesDeFormat.DESCRIPTION_INTERVENTION_CONTENANT, contenu.ContenantListe.Code, ConversionQuantiteUnite.ConvertirQuantite(ecart.Quantite, parametreUniteContenu).ToString(parametreUniteContenu.FormatQuantiteContenu, cultureInfo), parametreUniteContenu.LibelleUniteContenu);
            }

            return descriptionEcart;
        }

        /// <summary>
        /// Calcul le creux en cm a partir des données séléctionées cote client et puis les converti en entier à l'aide d'un arrondi technique
        /// </summary>
        /// <param name="hauteur">Hauteur.</param>
        /// <param name="capacite">Capacite.</param>
        /// <param name="quantiteFinale">Quantite finale.</param>
        /// <returns>Creux en cm en entier.</returns>
        public static int? CalculerCreux(int? hauteur, decimal? capacite, decimal? quantiteFinale)
        {
            // Returns null unless all values are given and capacity is positive, which rules out
            // dividing by zero.
            if (hauteur != null && capacite != null && quantiteFinale != null && capacite > 0)
            {
                // Gap is height times the empty fraction. Height 200, capacity 1000, final 750
                // gives 200 − 150 = 50.
                decimal? quotient = (quantiteFinale * hauteur) / capacite;
                decimal? creux = hauteur - quotient;
                // Rounded to whole units by the wine rule; a final quantity above capacity gives a
                // negative gap.
                return Decimal.ToInt32(Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Wine, creux.Value, 0));
            }
            return null;
        }
        #endregion
    }
}
