using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;

namespace Lanlavik.GC.ComptaMat.Declarations.Impression
{
    #region usings
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    #endregion usings

    /// <summary>
    /// Rapport imprimable balance ComptaMat
    /// </summary>
    public partial class DRMBalanceRG : ImpressionComptaMatRGBase
    {
        #region MethodsPrivate

        /// <summary>
        /// Permet d'alimenter les observations
        /// </summary>
        private string AlimenterObservations()
        {
            // Returns the current balance line's remark only the first time it appears for its
            // family key. A repeat of the same text under the same key, or an empty remark, yields
            // an empty string, so each distinct remark prints once per family.
            string ret = string.Empty;
            if (!string.IsNullOrEmpty(this.IterationBalanEnCours.Observations))
            {
                // A null LibelleCIEL is mapped to the empty string because a Dictionary rejects a
                // null key. Lines with a null label and lines with an empty label therefore share
                // one remark list.
                string codePaysHUEPourCle = string.IsNullOrEmpty(this.IterationBalanEnCours.LibelleCIEL) ? (string.Empty) : this.IterationBalanEnCours.LibelleCIEL;

                List<string> obs;
                // Comparison of both keys and remarks is ordinal and case-sensitive. For example,
                // "Casse" and "casse" under the same key both print.
                if (!this.DicoObservationsParFamille.TryGetValue(codePaysHUEPourCle, out obs))
                {
                    // This is the first remark seen for this key. Storing it here ensures the next
                    // identical remark under this key is suppressed.
                    this.DicoObservationsParFamille.Add(codePaysHUEPourCle, new List<string>() { this.IterationBalanEnCours.Observations });
                    ret = this.IterationBalanEnCours.Observations;
                }
                else if (!obs.Contains(this.IterationBalanEnCours.Observations))
                {
                    obs.Add(this.IterationBalanEnCours.Observations);
                    ret = this.IterationBalanEnCours.Observations;
                }
                else
                {
                    ret = string.Empty;
                }
            }
            else
            {
                ret = string.Empty;
            }

            return ret;
        }

        /// <summary>
        /// Permet d'alimenter ce pu que l'on recoit de la page web
        /// </summary>
        /// <param name="sender"> emetteur de l'appel</param>
        /// <param name="e">données fournie</param>
        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            // Rejects a null argument before e.Command is read.
            Lanlavik.Requires.NotNull(e, "e");

            // Only this command is handled here. Every other command falls through to the base
            // handler.
            if (string.Equals(e.Command, "FormEnCoursImpression", StringComparison.Ordinal))
            {
                // Spanish tax print mode is on only when the application runs in its Spanish mode
                // and the argument is exactly "1". Any other argument, including null or empty,
                // switches the mode off rather than leaving the previous value in place.
                this.DRMBalanceDataProvider.ImpressionDRMImpotEspagneEnCours = Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosAppliUIContext>.DefaultContext.EstAppliEspagne && !string.IsNullOrEmpty(e.Arguments) && string.Equals(e.Arguments, "1", StringComparison.Ordinal);
            }
            else
            {
                base.CallFromNativeWorld(sender, e);
            }
        }

        /// <summary>
        /// Indique si l'élément correspond au vin/alcool de la ligne de balance en cours
        /// </summary>
        /// <param name="va"> élément à comparer</param>
        /// <returns> vrai si le vin/alcool est le même</returns>
        private bool EstVinAlcEnCours(DRMBalanceRG.ElementVADRMParCouleur va)
        {
            // A null VinAlcId on the current line is compared as Guid.Empty, so an element whose
            // VinAlcId is also Guid.Empty counts as a match.
            return Lanlavik.GuidHelper.IsEqual(va.VinAlcId, this.IterationBalanEnCours.VinAlcId.GetValueOrDefault());
        }

        /// <summary>
        /// Indique si la nomenclature UE correspond à celle du titre de mouvement en cours
        /// </summary>
        /// <param name="n"> nomenclature à comparer</param>
        /// <returns> vrai si les codes sont identiques</returns>
        private bool EstNomenclatureUEEnCours(Lanlavik.GC.ComptaMat.Parametre.NomenclatureUE n)
        {
            // Matches when both codes are equal according to StringHelperGc.CompareNullable, so
            // the exact handling of null is left to that helper.
            return Lanlavik.GC.Common.StringHelperGc.CompareNullable(n.Code, this.IterationListeTitreMvtEnCours.VinAlcNomUE) == 0;
        }

        #endregion
        #region Classes privées

        /// <summary>
        /// Pour pouvoir trier en même temps que l'on écoute les enregistrement provenant du SP (seul cas idéal pour recréner les liaisons entre les vins et les produits intermédiaires)
        /// </summary>
        private class ElementPDDRMParCouleur
        {
            public string Code;

            /// <summary>
            /// The sort position before regrouping, kept next to the new position so both orders
            /// stay available.
            /// </summary>
            public int AncienOrdreTri;

            public int NouveauOrdreTri;
        }

        /// <summary>
        /// Pour pouvoir trier en même temps que l'on écoute les enregistrement provenant du SP (seul cas idéal pour recréner les liaisons entre les vins et les produits intermédiaires)
        /// </summary>
        private class ElementVADRMParCouleur
        {
            public Guid VinAlcId;

            public int AncienOrdreTri;

            public int NouveauOrdreTri;

            public string QualiteAlcoolCode;

            public string Couleur;

            public string Pays;

            public bool PaysHUE;

            public bool EstMillesime;

            public bool EstSeparerVinCepage;

            public bool TypeVinTranquille;

            public bool TypeVinEffervescent;

            public bool TypeCPH;

            public bool TypeVDN;

            public bool TypeProduitIntermediaire;

            public bool TypeRhum;

            public bool TypeAlcool;

            public bool TypeBiereInf2_8;

            public bool TypeBiereSup2_8;
        }

        /// <summary>
        /// Utilisé pour l'ordonnencement des type d'alcool par couleur (Stats DRM)
        /// </summary>
        private enum TypeAlcoolVADRMParCouleur
        {
            /// <summary>
            /// The numeric values set the print order by type, from still wines through to beer.
            /// Inserting or renumbering a member shifts the order of every later group.
            /// </summary>
            VinTranquilleAOP = 1,

            VinTranquilleIGP = 2,

            VinTranquilleSansIG = 3,

            VinEffervescentAOP = 4,

            VinEffervescentIGP = 5,

            VinEffervescentSansIG = 6,

            AutreAssimileAuVin = 7,

            CPH = 8,

            VDN = 9,

            ProduitIntermediaire = 10,

            RhumAntilles = 11,

            Alcool = 12,

            BiereInf2_8 = 13,

            BiereSup2_8 = 14,

            /// <summary>
            /// Placed last so that lines of an unrecognised type sort after all known types.
            /// </summary>
            Inconnu = 15
        }
        #endregion Classes privées
        /// <summary>
        /// The remark history lives for the lifetime of this report instance and is never cleared
        /// here. Reusing the instance for another print would suppress remarks that were already
        /// printed.
        /// </summary>
        private Dictionary<string, List<string>> DicoObservationsParFamille = new Dictionary<string, List<string>>();
    }
}
