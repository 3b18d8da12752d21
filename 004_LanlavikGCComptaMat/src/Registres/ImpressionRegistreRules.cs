namespace Lanlavik.GC.ComptaMat.Registres
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;

    /// <summary>
    ///     Classe de règles pour le register d'impression.
    /// </summary>
    public static class ImpressionRegistreRules
    {
        /// <summary>
        /// Ressource pour l'impression du registre 
        /// </summary>
        public static readonly string ImpressionREGISTRERESX = "ComptaMat.Registres.ImpressionRegistreForm";

        /// <summary>
        /// Liste des vinAlc
        /// </summary>
        private static List<VinAlc> _listeVinAlc = new List<VinAlc>();

        /// <summary>
        /// Liste des couleurs de capsule
        /// </summary>
        private static List<CouleurCapsule> _listeCouleurCapsule = new List<CouleurCapsule>();

        /// <summary>
        /// Liste des familles de produit derivé.
        /// </summary>
        private static List<ProduitDerive> _listeProduitDerive = new List<ProduitDerive>();

        /// <summary>
        /// Liste des famille de millemisme
        /// </summary>
        private static List<Millesime> _listeMillesime = new List<Millesime>();

        /// <summary>
        /// Liste des type de capsule.
        /// </summary>
        private static List<TypeCapsule> _listeTypeCapsule = new List<TypeCapsule>();

        /// <summary>
        /// Enumeration pouvant uniquement type l'une des valeurs suivantes : Champagne, Coteaux champenois, Rosé des riceys.
        /// </summary>
        [Flags]
        public enum TypeFamille
        {
            /// <summary>
            /// Aucune notion de vin d'AOC Champagne.
            /// </summary>
            None,

            /// <summary>
            /// Présence d'un vin d'AOC Champagne.
            /// </summary>
            Champagne = 1,

            /// <summary>
            /// Présence d'un vin d'AOC Coteaux champenois.
            /// </summary>
            CoteauxChampenois = 4,

            /// <summary>
            /// Présence d'un vin d'AOC Rosé des riceys.
            /// </summary>
            RoseDesRiceys = 8,

            /// <summary>
            /// Présence d'un vin d'AOC Ratafia.
            /// </summary>
            Ratafia = 16,

            /// <summary>
            /// Présence d'un vin d'AOC Spiritueux.
            /// </summary>
            Alcool = 32,

            // named by the register print: no family (the start of the families found), the Coteaux champenois and the Rosé
            // des Riceys that ControlePresenceTypeFamille sets; the same flags under the names the print reads
            Aucune = None,
            Coteaux = CoteauxChampenois,
            Rose = RoseDesRiceys
        }

        #region Attribuer

        /// <summary>
        ///     Attribuer les infocontenants d'un détail a un les mouvement du registre correspondant.
        /// </summary>
        /// <param name="dictionnaire">
        ///     Les détails.
        /// </param>
        /// <param name="listeMvtComptaMatDetail">
        ///     Les mouvements du registre.
        /// </param>
        public static void AttribuerInfoContenantsAImpressionMvtComptaMatDetail(
            Dictionary<Guid, string> dictionnaire,
            IEnumerable<ImpressionMvtComptaMatDetail> listeMvtComptaMatDetail)
        {
            Requires.NotNull(dictionnaire, "dictionnaire");
            Requires.NotNull(listeMvtComptaMatDetail, "listeMvtComptaMatDetail");

            foreach (ImpressionMvtComptaMatDetail mvtComptaMatDetail in listeMvtComptaMatDetail)
            {
                string result;

                // Lines whose detail id has no entry keep their current InfoContenants value.
                if (dictionnaire.TryGetValue(mvtComptaMatDetail.MvtComptaMatDetailId, out result))
                {
                    mvtComptaMatDetail.InfoContenants = result;
                }
            }
        }

        /// <summary>
        ///     Attribuer les contenant id d'un détail a un les mouvement du registre correspondant.
        /// </summary>
        /// <param name="dictionnaire">
        ///     Les détails.
        /// </param>
        /// <param name="listeMvtComptaMatDetail">
        ///     Les mouvements du registre.
        /// </param>
        public static void AttribuerContenantIdAImpressionMvtComptaMatDetail(
            Dictionary<Guid, Guid> dictionnaire,
            IEnumerable<ImpressionMvtComptaMatDetail> listeMvtComptaMatDetail)
        {
            Requires.NotNull(dictionnaire, "dictionnaire");
            Requires.NotNull(listeMvtComptaMatDetail, "listeMvtComptaMatDetail");

            foreach (ImpressionMvtComptaMatDetail mvtComptaMatDetail in listeMvtComptaMatDetail)
            {
                Guid contenantId;
                // At most one container id is appended per call, so calling again adds it again.
                if (dictionnaire.TryGetValue(mvtComptaMatDetail.MvtComptaMatDetailId, out contenantId))
                {
                    // ListeContenantId must already be created on each line, since Add is called
                    // on it directly.
                    mvtComptaMatDetail.ListeContenantId.Add(contenantId);
                }
            }
        }
        #endregion Attribuer

        #region Fonctions

        /// <summary>
        /// Fonction ordonancer liste iteration en fonction du type du registre.
        /// </summary>
        /// <param name="iterationRegistre">
        /// Liste mouvements comptamat détail qui constitue le registre.
        /// </param>
        /// <param name="volumes">
        /// L'unites de volumétrie.
        /// </param>
        /// <param name="entrFisc">
        /// Objet Entreprise fiscale.
        /// </param>
        /// <param name="paramRegion">
        /// Objer paramètres de région.
        /// </param>
        /// <param name="listeVinAlc">
        /// Liste vin alcool
        /// </param>
        /// <param name="listeMillesime">
        /// Liste virtuel de tous les millesimes.
        /// </param>
        /// <param name="listeTypeCapsule">
        /// Liste des type de capsule.
        /// </param>
        /// <param name="listeCouleurCapsule">
        /// Liste de couleur de capsule.
        /// </param>
        /// <param name="listeProduitDerive">
        /// Liste des produits dérivés.
        /// </param>
        public static List<ImpressionMvtComptaMatDetail> OrdonancerListeIteration(
            List<ImpressionMvtComptaMatDetail> iterationRegistre,
            ParametreCst.UnitesVolumes volumes,
            EntrFisc entrFisc,
            ParamRegion paramRegion,
            List<VinAlc> listeVinAlc,
            List<Millesime> listeMillesime,
            List<TypeCapsule> listeTypeCapsule,
            List<CouleurCapsule> listeCouleurCapsule,
            List<ProduitDerive> listeProduitDerive)
        {
            // Initialisation des listes de type de produit afin de trier les données effectué plus bas.
            if (listeVinAlc != null)
            {
                _listeVinAlc.Clear();
                _listeVinAlc.AddRange(listeVinAlc);
            }

            if (listeCouleurCapsule != null)
            {
                _listeCouleurCapsule.Clear();
                _listeCouleurCapsule.AddRange(listeCouleurCapsule);
            }

            if (listeProduitDerive != null)
            {
                _listeProduitDerive.Clear();
                _listeProduitDerive.AddRange(listeProduitDerive);
            }

            if (listeMillesime != null)
            {
                _listeMillesime.Clear();
                _listeMillesime.AddRange(listeMillesime);
            }

            if (listeTypeCapsule != null)
            {
                _listeTypeCapsule.Clear();
                _listeTypeCapsule.AddRange(listeTypeCapsule);
            }

            // On trie la liste du registre.
            if (iterationRegistre != null)
            {
                // The comparer reads the static lookup lists filled above, so they must be loaded
                // before sorting; a list passed as null leaves the previous call's contents in
                // place, which makes the order depend on earlier calls and on calls from other
                // threads sharing these statics.
                iterationRegistre.Sort(ComparerIterationRegistreTri);

                foreach (ImpressionMvtComptaMatDetail element in iterationRegistre)
                {
                    // The conversion is applied in place, so calling this method twice on the same
                    // list converts the volumes twice.
                    element.Volume = ConvertionVolume(volumes, element.Volume);
                }
            }

            return iterationRegistre;
        }

        /// <summary>
        /// Le fonction ComparerIterationRegistreTri permet de comparer des infos en paramètre afin de les trier pour le moiment uniquement les mouvements comptamat détail.
        /// </summary>
        /// <param name="element1">
        /// Element n°1 a comparer
        /// </param>
        /// <param name="element2">
        /// Element n°2 a comparer
        /// </param>
        /// <returns>
        /// Entier representant le résultat de la comparaison.
        /// </returns>
        private static int ComparerIterationRegistreTri(MvtComptaMatDetail element1, MvtComptaMatDetail element2)
        {
            int result = 0;

            #region Tri sur le type des mouvement
            if (result == 0)
            {
                // The type order is Stock, then Embouteillage, then everything else; two different
                // types that are both outside Stock and Embouteillage are ordered by their ids.
                if (!string.Equals(element1.TypeMvtId, element2.TypeMvtId, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.Equals(element1.TypeMvtId, ParametreCst.MvtComptaMatType.Stock.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        result = -1;
                    }
                    else if (string.Equals(element1.TypeMvtId, ParametreCst.MvtComptaMatType.Embouteillage.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.Equals(element2.TypeMvtId, ParametreCst.MvtComptaMatType.Stock.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                        {
                            result = 1;
                        }
                        else
                        {
                            result = -1;
                        }
                    }
                    else if (string.Equals(element2.TypeMvtId, ParametreCst.MvtComptaMatType.Stock.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                        || string.Equals(element2.TypeMvtId, ParametreCst.MvtComptaMatType.Embouteillage.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        result = 1;
                    }
                    else
                    {
                        result = string.Compare(element1.TypeMvtId, element2.TypeMvtId, StringComparison.OrdinalIgnoreCase);
                    }
                }
                else if (result == 0
                    && string.Equals(element1.TypeMvtId, ParametreCst.MvtComptaMatType.Stock.GetDataValue(), StringComparison.OrdinalIgnoreCase) 
                    && string.Equals(element2.TypeMvtId, ParametreCst.MvtComptaMatType.Stock.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    //RM727: Affecter le trì des inventaires de détentions
                    //Même comptamat donc trier sur le droits de détention et la spécification qui sont liés
                    result = StringHelperGc.CompareNullable(element1.DetentionDroitId, element2.DetentionDroitId);
                }
            }
            #endregion Tri sur le type des mouvements

            #region Tri sur l'origine du mouvement

            // Only element1's type is tested from here on, which is enough because result is zero
            // only when both lines have the same type.
            if (result == 0)
            {
                if (string.Equals(element1.TypeMvtId, ParametreCst.MvtComptaMatType.Stock.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // Every Stock line's VinAlcId must be present in the VinAlc list: Find returns
                    // null when it is absent and OrdreTri is then read on null, which throws
                    // during the sort.
                    VinAlc vinAlc1 = _listeVinAlc.Find(delegate(VinAlc c) { return GuidHelper.IsEqual(c.Id, element1.VinAlcId); });
                    VinAlc vinAlc2 = _listeVinAlc.Find(delegate(VinAlc c) { return GuidHelper.IsEqual(c.Id, element2.VinAlcId); });

                    result = vinAlc1.OrdreTri.CompareTo(vinAlc2.OrdreTri);

                    if (result == 0)
                    {
                        // A line with no matching millesime sorts before one that has a millesime;
                        // two lines both without one stay equal here and fall through to the
                        // nature and date keys.
                        Millesime tut1 = _listeMillesime.Find(delegate(Millesime c) { return GuidHelper.IsEqual(c.Id, element1.MillesimeId); });
                        Millesime tut2 = _listeMillesime.Find(delegate(Millesime c) { return GuidHelper.IsEqual(c.Id, element2.MillesimeId); });

                        if (tut1 != null || tut2 != null)
                        {
                            if (tut1 == null)
                            {
                                result = -1;
                            }
                            else if (tut2 == null)
                            {
                                result = 1;
                            }
                            else
                            {
                                result = StringHelperGc.CompareNullable(tut1.Code, tut2.Code);
                            }
                        }
                    }
                }
                else if (string.Equals(element1.TypeMvtId, ParametreCst.MvtComptaMatType.Detention.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // For Detention lines both the capsule type and the capsule colour must be
                    // found in their lists, since Libelle is read without a null check.
                    TypeCapsule typeCapsule1 = _listeTypeCapsule.Find(delegate(TypeCapsule c) { return string.Equals(c.Id, element1.TypeCapsuleId, StringComparison.OrdinalIgnoreCase); });
                    TypeCapsule typeCapsule2 = _listeTypeCapsule.Find(delegate(TypeCapsule c) { return string.Equals(c.Id, element2.TypeCapsuleId, StringComparison.OrdinalIgnoreCase); });

                    result = StringHelperGc.CompareNullable(typeCapsule1.Libelle, typeCapsule2.Libelle);

                    if (result == 0)
                    {
                        CouleurCapsule tut1 = _listeCouleurCapsule.Find(delegate(CouleurCapsule c) { return string.Equals(c.Id, element1.CouleurCapsuleId, StringComparison.OrdinalIgnoreCase); });
                        CouleurCapsule tut2 = _listeCouleurCapsule.Find(delegate(CouleurCapsule c) { return string.Equals(c.Id, element2.CouleurCapsuleId, StringComparison.OrdinalIgnoreCase); });

                        result = StringHelperGc.CompareNullable(tut1.Libelle, tut2.Libelle);
                    }

                    if (result == 0)
                    {
                        result = element1.Centilisation.CompareTo(element2.Centilisation);
                    }
                }
                else
                {
                    // Every line that is neither Stock nor Detention (Embouteillage included) must
                    // have its ProduitDeriveId in the derived product list, for the same reason.
                    ProduitDerive produitDerive1 = _listeProduitDerive.Find(delegate(ProduitDerive c) { return string.Equals(c.Id, element1.ProduitDeriveId, StringComparison.OrdinalIgnoreCase); });
                    ProduitDerive produitDerive2 = _listeProduitDerive.Find(delegate(ProduitDerive c) { return string.Equals(c.Id, element2.ProduitDeriveId, StringComparison.OrdinalIgnoreCase); });

                    result = StringHelperGc.CompareNullable(produitDerive1.Libelle, produitDerive2.Libelle);
                }
            }

            #endregion Tri sur l'origine du mouvement

            #region Tri sur la nature du mouvement

            if (result == 0)
            {
                result = StringHelperGc.CompareNullable(element1.MvtComptaMatNatureId, element2.MvtComptaMatNatureId);
                if (result != 0)
                {
                    //RM727: Conserver les ST en positions 1 pour une même comptamat dans la section détention
                    if (StringHelperGc.CompareNullable(element1.MvtComptaMatNatureId, "ST") == 0)
                    {
                        result = 1;
                    }
                    else if (StringHelperGc.CompareNullable(element2.MvtComptaMatNatureId, "ST") == 0)
                    {
                        result = -1;
                    }
                    else
                    {
                        result = 0;
                    }
                }
            }

            #endregion Tri sur la nature du mouvement

            #region Tri par date des mouvement et autre (centrilisation, référence) quand le mvt n'est pas un mvt de stock.

            // Lines with nature ST are not compared by date, so several ST lines keep whatever
            // order the unstable List.Sort gives them.
            if (result == 0 && StringHelperGc.CompareNullable(element1.MvtComptaMatNatureId, "ST") != 0)
            {
                // Stock lines are ordered by centilisation, then reference, then date; all other
                // types only by date.
                if (string.Equals(element1.TypeMvtId, ParametreCst.MvtComptaMatType.Stock.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    result = element1.Centilisation.CompareTo(element2.Centilisation);

                    if (result == 0)
                    {
                        result = StringHelperGc.CompareNullable(element1.Reference, element2.Reference);
                    }

                    if (result == 0)
                    {
                        result = element1.Dt.CompareTo(element2.Dt);
                    }
                }
                else
                {
                    if (result == 0)
                    {
                        result = element1.Dt.CompareTo(element2.Dt);
                    }
                }
            }

            #endregion Tri par date des mouvement et autre (centrilisation, référence) quand le mvt n'est pas un mvt de stock.

            return result;
        }

        /// <summary>
        ///     Charger la liste des ID produits depuis liste d'iterations de registre.
        /// </summary>
        /// <param name="iterationRegistre">
        ///     Liste des iterations du registre
        /// </param>
        /// <returns>
        ///     Liste des ID produits.
        /// </returns>
        public static List<Guid> ChargerListeProduit(List<ImpressionMvtComptaMatDetail> iterationRegistre)
        {
            // Each product id appears once, in order of first appearance; the line's own product
            // takes priority over the vat product, and lines with neither are skipped.
            List<Guid> produitsIdListe = new List<Guid>();

            if (iterationRegistre != null)
            {
                foreach (ImpressionMvtComptaMatDetail item in iterationRegistre)
                {
                    Guid produitId = Guid.Empty;
                    // The vat detail is consulted only when the line has no product id or an empty
                    // one.
                    if (!GuidHelper.IsNullOrEmpty(item.ProduitId))
                    {
                        produitId = item.ProduitId.Value;
                    }
                    else if (item.MvtComptaMatDetailCuverie != null && !GuidHelper.IsNullOrEmpty(item.MvtComptaMatDetailCuverie.PdtOenoId))
                    {
                        produitId = item.MvtComptaMatDetailCuverie.PdtOenoId.Value;
                    }

                    if (!GuidHelper.IsNullOrEmpty(produitId) && !produitsIdListe.Contains(produitId))
                    {
                        produitsIdListe.Add(produitId);
                    }
                }
            }

            return produitsIdListe;
        }

        /// <summary>
        ///     Trouve la ressource titre de form en fonction du registre spécifié.
        /// </summary>
        /// <param name="typeRegistre">
        ///     Enumerateur de type de registre à partir du quel informer la ressource.
        /// </param>
        /// <returns>
        ///     Chaine de caractere représentant la ressource titre de form. 
        /// </returns>
        public static string ChargerRessourceTitreForm(ParametreCst.Registre typeRegistre)
        {
            string result = string.Empty;

            // SucreFerme and Bouillon, and any registre not listed, give an empty resource name.
            switch (typeRegistre)
            {
                case ParametreCst.Registre.EntreeSortie:
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".TitreFormES";
                    break;
                case ParametreCst.Registre.Embout:
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".TitreFormEmbout";
                    break;
                case ParametreCst.Registre.Tirage:
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".TitreFormTirage";
                    break;
                case ParametreCst.Registre.Manipulation:
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".Manipulation";
                    break;
                case ParametreCst.Registre.VCI:
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".VCI";
                    break;
                case ParametreCst.Registre.VSI:
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".VSI";
                    break;
                case ParametreCst.Registre.Detention:
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".Detention";
                    break;
                case ParametreCst.Registre.CharbonVegetalOenologique:
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".Charbon";
                    break;
                case ParametreCst.Registre.Acidite: 
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".Acidite";
                    break;

                // Pas de ressource pour ces registres.
                case ParametreCst.Registre.SucreFerme:
                    break;
                case ParametreCst.Registre.Bouillon:
                    break;
            }

            return result;
        }

        /// <summary>
        ///     Retourner le nom de la ressource représentant le type de volumitrie inscrit sur le registre ou l'on en a besoin.
        /// </summary>
        /// <param name="unitesVolumes">
        ///     Enumerateur de type de volumitrie.
        /// </param>
        /// <returns>
        ///     Chaine de caractere contenant la ressource du type de volumitrie.
        /// </returns>
        public static string ChargerRessourceVolume(ParametreCst.UnitesVolumes unitesVolumes)
        {
            string result = string.Empty;
            // Any unit not listed gives an empty resource name.
            switch (unitesVolumes)
            {
                case ParametreCst.UnitesVolumes.EnLitre:
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".EnLitre";
                    break;
                case ParametreCst.UnitesVolumes.EnHlitre:
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".EnHlitre";
                    break;
                case ParametreCst.UnitesVolumes.EnEq75:
                    result = ImpressionRegistreRules.ImpressionREGISTRERESX + ".EnEq75";
                    break;
            }

            return result;
        }

        /// <summary>
        ///     Fonction permettant de charger la période pour la date de début et date de fin renseigné, utile pour la période en haut à gauche du registre en impression.
        /// </summary>
        /// <param name="dtDebut">
        ///     Date de début du registre.
        /// </param>
        /// <param name="dtFin">
        ///     Date de fin du registre.
        /// </param>
        /// <returns>
        ///     La chaine de caractère pour afficher en haut à gauche la période.
        /// </returns>
        public static string ChargerRessourcePeriode(DateTime dtDebut, DateTime dtFin)
        {
            ////Si la période couvre exactement un mois complet alors l'information au mois, sinon l'information de date a date.
            if (PeriodeDateADate(dtDebut, dtFin))
            {
                return ImpressionRegistreRules.ImpressionREGISTRERESX + ".PeriodeDateADateForm";
            }
            else
            {
                return ImpressionRegistreRules.ImpressionREGISTRERESX + ".PeriodeMoisForm";
            }
        }

        /// <summary>
        /// Calcul date de réédition de l'impression.
        /// </summary>
        /// <param name="ressource">
        /// Ressource
        /// </param>
        /// <param name="dtDebut">
        /// Date de début
        /// </param>
        /// <param name="dtFin">
        /// Date de Fin
        /// </param>
        /// <param name="cultureInfo">
        /// Culture
        /// </param>
        /// <returns>
        /// Date d'impression du registre a éditer
        /// </returns>
        public static string ChargerLibellePeriode(string ressource, DateTime dtDebut, DateTime dtFin, IFormatProvider cultureInfo)
        {
            ////Si la période couvre exactement un mois complet alors l'information au mois, sinon l'information de date a date.
            if (PeriodeDateADate(dtDebut, dtFin))
            {
                // The date-to-date resource takes two placeholders, start and end short dates; the
                // monthly resource takes one, the month and year of the end date, for example
                // "avril 2024" in a French culture.
                return string.Format(cultureInfo, ressource, Convert.ToString(dtDebut.ToShortDateString(), cultureInfo), Convert.ToString(dtFin.ToShortDateString(), cultureInfo));
            }
            else
            {
                return string.Format(cultureInfo, ressource, string.Format(cultureInfo, "{0:MMMM yyyy}", dtFin));
            }
        }

        /// <summary>
        /// Calcul la période a afficher dans l'impression sous forme période date à date ou au mois.
        /// </summary>
        /// <param name="dtDebut">
        /// Date de début
        /// </param>
        /// <param name="dtFin">
        /// Date de Fin
        /// </param>
        /// <returns>
        /// Date à afficher dans l'impression du registre.
        /// </returns>
        private static bool PeriodeDateADate(DateTime dtDebut, DateTime dtFin)
        {
            ////Si la date de fin est le dernier jour du mois et que la date de début est le premier jour du mois et que le mois de debut est egale au mois de fin et l'année de la date de début est égale a l'année de la date de fin alors l'information au mois, sinon de date a date.
            if (DateTime.DaysInMonth(dtFin.Year, dtFin.Month) == dtFin.Day && dtDebut.Day == 1 && dtDebut.Month == dtFin.Month && dtDebut.Year == dtFin.Year)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        ///     Convertir un volume en hectolitre, en litre ou en EQ75.
        /// </summary>
        /// <param name="unites">
        ///     L'unite cible
        /// </param>
        /// <param name="volume">
        ///     Le volume a convertir
        /// </param>
        /// <returns>
        ///     Le volume en question sur l'unite cible
        /// </returns>
        public static decimal ConvertionVolume(ParametreCst.UnitesVolumes unites, decimal volume)
        {
            switch (unites)
            {
                case ParametreCst.UnitesVolumes.EnLitre:
                    // Volumes are held in hectolitres: 1 hl is 100 l, and 100 l divided by 0.75 l
                    // gives about 133.33 bottles of 75 cl, so 0.15 hl becomes 15 l or 20 Eq75.
                    // EnHlitre and any other unit return the value unchanged.
                    volume *= 100;
                    break;
                case ParametreCst.UnitesVolumes.EnEq75:
                    volume *= 133.333333333333M;
                    break;
            }

            return volume;
        }

        /// <summary>
        /// Controle de présence d'un type de vin/alcool appartenant a des familles soumis pour l'impression des registres d'acquisition et de mise en oeuvre 
        /// </summary>
        /// <param name="listeVinAlc">Liste des vins/Alcool .</param>
        /// <returns> La liste représentant la somme de l'OU binaire entre chaque Famille de vin/alcool trouvé dans la liste des vins /alcool.</returns>
        public static ImpressionRegistreRules.TypeFamille ControlePresenceTypeFamille(List<VinAlc> listeVinAlc)
        {
            Requires.NotNull(listeVinAlc, "listeVinAlc");
            ImpressionRegistreRules.TypeFamille result = TypeFamille.None;

            ////Nous parcourons la liste des VinAlc pour détérminer le type de VinAlc (Est Champagne , Est Coteaux Champenois, Est Rosés des Riceys).
            foreach (VinAlc item in listeVinAlc)
            {
                // The four appellation flags are independent, so one appellation matching several
                // tests sets several bits; items with no appellation can only contribute Alcool.
                if (item.InaoAppelationId.HasValue)
                {
                    ////Si l'appelation fait partie des appelatiosn Champagne la variable de résultat prend cette valeur
                    if (VinAlcRules.EstChampagneOuPourElaborationChampagne(item.InaoAppelationId.Value))
                    {
                        result |= ImpressionRegistreRules.TypeFamille.Champagne;
                    }
                }

                if (item.InaoAppelationId.HasValue)
                {
                    ////Si l'appelation fait partie des appelatiosn Coteaux champenois la variable de résultat prend cette valeur.
                    if (VinAlcRules.EstCoteauxChampenois(item.InaoAppelationId.Value))
                    {
                        result |= ImpressionRegistreRules.TypeFamille.CoteauxChampenois;
                    }
                }

                if (item.InaoAppelationId.HasValue)
                {
                    ////Si l'appelation fait partie des appelatiosn Rosés des Riceys la variable de résultat prend cette valeur.
                    if (VinAlcRules.EstRosesDeRiceys(item.InaoAppelationId.Value))
                    {
                        result |= ImpressionRegistreRules.TypeFamille.RoseDesRiceys;
                    }
                }

                if (item.InaoAppelationId.HasValue)
                {
                    ////Si l'appelation fait partie des appelatiosn Ratafia.
                    if (VinAlcRules.EstRatafia(item.InaoAppelationId.Value))
                    {
                        result |= ImpressionRegistreRules.TypeFamille.Ratafia;
                    }
                }

                // A missing wine type is tested with its default value.
                if (VinAlcRules.EstAlcoolFortIndetermineVignetteSecu(item.TypeVinAlcId.GetValueOrDefault())
                    || VinAlcRules.EstAlcoolFortSoumisVignetteSecu(item.TypeVinAlcId.GetValueOrDefault()))
                {
                    ////Nous testons si le produit est un alcool fort
                    result |= ImpressionRegistreRules.TypeFamille.Alcool;
                }
            }

            return result;
        }

        /// <summary>
        /// Ajouter un type de registre champagne sur la liste d'itération
        /// </summary>
        /// <param name="listeIteration">Liste d'itérations du registre.</param>
        /// <param name="cacheVinAlc">Liste des vinAlc.</param>
        public static void AjouterRegistreESChampagneSurListeIteration(List<ImpressionMvtComptaMatDetail> listeIteration, Cache<Guid, VinAlc> cacheVinAlc)
        {
            if (listeIteration == null)
            {
                throw new ArgumentNullException("listeIteration");
            }

            foreach (ImpressionMvtComptaMatDetail item in listeIteration)
            {
                // A line is bulk whenever it is a stock-nature line outside a vat container; any
                // other line counts as bulk only when its packaging type is Vrac.
                bool estVrac = !string.Equals(item.MvtComptaMatNatureId, ParametreCst.STOCK, StringComparison.OrdinalIgnoreCase) || string.Equals(item.TypeContenantId, ParametreCst.TypeContenant.Cuverie.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                               ? item.TypeConditionnementId != null && item.TypeConditionnementId == TypeConditionnementEnum.Vrac
                               : true;

                // Detention gets its own register here and is not overwritten, because the
                // following test only matches Embouteillage or Stock.
                if (string.Equals(item.TypeMvtId, ParametreCst.MvtComptaMatType.Detention.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    item.TypeRegistreESChampagne = RegistreCst.TypeRegistreES.RegistreESCRDBtlVide.GetDataValue();
                }

                if (string.Equals(item.TypeMvtId, ParametreCst.MvtComptaMatType.Embouteillage.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    item.TypeRegistreESChampagne = RegistreCst.TypeRegistreES.RegistreESSousProduit.GetDataValue();
                }
                else if (string.Equals(item.TypeMvtId, ParametreCst.MvtComptaMatType.Stock.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // A Stock line with no VinAlcId goes to the by-product register; one whose
                    // VinAlc is not in the cache keeps its previous register value.
                    if (item.VinAlcId != null)
                    {
                        AjouterRegistreESChampagneSurIterationVA(item, cacheVinAlc, estVrac);
                    }
                    else
                    {
                        item.TypeRegistreESChampagne = RegistreCst.TypeRegistreES.RegistreESSousProduit.GetDataValue();
                    }
                }
            }
        }

        /// <summary>
        /// Donner le type de registre champagne en fonction des données entrée.
        /// </summary>
        /// <param name="inaoAppelationId">Appelation.</param>
        /// <param name="estVrac">Si cela concerne du vrac.</param>
        /// <param name="typeCommercialisation">Type de commercialisation.</param>
        /// <param name="estAlcool">Si l'information est un alcool.</param>
        /// <returns>
        /// Le code du type de registre en question.
        /// </returns>
        public static string DonnerTypeRegistreESChampagne(int? inaoAppelationId, bool estVrac, TypeCommercialisationEnum typeCommercialisation, string estAlcool)
        {
            // The order of the tests decides the register: Champagne is tested before Coteaux
            // champenois, Rosé des Riceys and Ratafia, and the alcohol flag only applies when none
            // of these appellations matches.
            if (inaoAppelationId != null)
            {
                if (estVrac && VinAlcRules.EstChampagneOuPourElaborationChampagne(inaoAppelationId.Value))
                {
                    return RegistreCst.TypeRegistreES.RegistreESCRD.GetDataValue();
                }
                else if (!estVrac && VinAlcRules.EstChampagneOuPourElaborationChampagne(inaoAppelationId.Value) && typeCommercialisation == TypeCommercialisationEnum.Expedition)
                {
                    return RegistreCst.TypeRegistreES.RegistreESBTExp.GetDataValue();
                }
                else if (!estVrac && VinAlcRules.EstChampagneOuPourElaborationChampagne(inaoAppelationId.Value) && typeCommercialisation == TypeCommercialisationEnum.Vente)
                {
                    return RegistreCst.TypeRegistreES.RegistreESBTVent.GetDataValue();
                }
                else if (estVrac && VinAlcRules.EstCoteauxChampenois(inaoAppelationId.Value))
                {
                    return RegistreCst.TypeRegistreES.RegistreESVCoteauxChamp.GetDataValue();
                }
                else if (!estVrac && VinAlcRules.EstCoteauxChampenois(inaoAppelationId.Value))
                {
                    return RegistreCst.TypeRegistreES.RegistreESBTCoteauxChamp.GetDataValue();
                }
                else if (estVrac && VinAlcRules.EstRosesDeRiceys(inaoAppelationId.Value))
                {
                    return RegistreCst.TypeRegistreES.RegistreESVRoseRiceys.GetDataValue();
                }
                else if (!estVrac && VinAlcRules.EstRosesDeRiceys(inaoAppelationId.Value))
                {
                    return RegistreCst.TypeRegistreES.RegistreESBTRoseRiceys.GetDataValue();
                }
                else if (VinAlcRules.EstRatafia(inaoAppelationId.Value))
                {
                    return RegistreCst.TypeRegistreES.RegistreESRatafia.GetDataValue();
                }
                else if (string.Equals(estAlcool, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
                {
                    return RegistreCst.TypeRegistreES.RegistreESAlcool.GetDataValue();
                }
                else if (!VinAlcRules.EstChampagneOuPourElaborationChampagne(inaoAppelationId.Value) && !VinAlcRules.EstCoteauxChampenois(inaoAppelationId.Value) && !VinAlcRules.EstRosesDeRiceys(inaoAppelationId.Value) && !VinAlcRules.EstRatafia(inaoAppelationId.Value) && string.Equals(estAlcool, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
                {
                   // Dans le cas des apellations sans du vin sans appelation ou du vin champagne sb on prend le registre sb de base 
                   return RegistreCst.TypeRegistreES.RegistreESSousProduit.GetDataValue();
                }
                else
                {
                    return RegistreCst.TypeRegistreES.RegistreESSousProduit.GetDataValue();
                }
            }
            else if (string.Equals(estAlcool, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                return RegistreCst.TypeRegistreES.RegistreESAlcool.GetDataValue();
            }
            else
            {
                return RegistreCst.TypeRegistreES.RegistreESSousProduit.GetDataValue();
            }
        }

        /// <summary>
        /// Ajouter sur la liste d'itération les types de registres champagnes Stock
        /// </summary>
        /// <param name="iteration">
        /// Iteration du registre : Quelque ligne dans les collections des mouvements.
        /// </param>
        /// <param name="cacheVinAlc">Liste des vinAlc.</param>
        /// <param name="estVrac">Indique si le mouvement est du vrac.</param>
        private static void AjouterRegistreESChampagneSurIterationVA(ImpressionMvtComptaMatDetail iteration, Cache<Guid, VinAlc> cacheVinAlc, bool estVrac)
        {
            VinAlc vinAlc;
            // The VinAlcId must have a value here; the caller only passes lines whose VinAlcId is
            // not null.
            cacheVinAlc.TryGetByTechnicalKey(iteration.VinAlcId.Value, out vinAlc);

            if (vinAlc != null)
            {
                iteration.TypeRegistreESChampagne = DonnerTypeRegistreESChampagne(vinAlc.InaoAppelationId, estVrac, iteration.TypeCommercialisation, iteration.EstAlcool);
            }            
        }

        /// <summary>
        /// Donner le code du form à utiliser en focntion du type de registre champagne
        /// </summary>
        /// <param name="typeRegistreES">Le tyep de registre champagne</param>
        /// <returns>Le code du form en question.</returns>
        public static string DonnerCodeFormPourRegistreESChampagne(RegistreCst.TypeRegistreES typeRegistreES)
        {
            // Bulk Champagne and bulk Coteaux or Riceys share one form, all bottled kinds share
            // another; a value not listed gives an empty code.
            switch (typeRegistreES)
            {
                case RegistreCst.TypeRegistreES.RegistreESCRD:
                case RegistreCst.TypeRegistreES.RegistreESVCoteauxChamp:
                case RegistreCst.TypeRegistreES.RegistreESVRoseRiceys:
                    return CommonCst.CodeForm.CodeFormRegistreESCercle;
                case RegistreCst.TypeRegistreES.RegistreESBTExp:
                case RegistreCst.TypeRegistreES.RegistreESBTVent:
                case RegistreCst.TypeRegistreES.RegistreESBTCoteauxChamp:
                case RegistreCst.TypeRegistreES.RegistreESBTRoseRiceys:
                    return CommonCst.CodeForm.CodeFormRegistreESBT;
                case RegistreCst.TypeRegistreES.RegistreESChampMillesime:
                    return CommonCst.CodeForm.CodeFormRegistreESChampMillesime;
                case RegistreCst.TypeRegistreES.RegistreESRatafia:
                    return CommonCst.CodeForm.CodeFormRegistreESRatafia;
                case RegistreCst.TypeRegistreES.RegistreESAlcool:
                    return CommonCst.CodeForm.CodeFormRegistreESAlcool;
                case RegistreCst.TypeRegistreES.RegistreESSousProduit:
                    return CommonCst.CodeForm.CodeFormRegistreESSousProduit;
                case RegistreCst.TypeRegistreES.RegistreESCRDBtlVide:
                    return CommonCst.CodeForm.CodeForm_RegistreESCRD;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Cette fonction compare deux élements de type capsules pour effectuer un tri sur les capsules de type champagne.
        /// </summary>
        /// <param name="element1">Element 1 a comparer</param>
        /// <param name="element2">Element 2 a comparer</param>
        /// <returns>Entier representant le résultat de la comparaison.</returns>
        public static int ComparerCapsuleChampagne(MvtComptaMatDetail element1, MvtComptaMatDetail element2)
        {
            Requires.NotNull(element1, "element1");
            Requires.NotNull(element2, "element2");

            // Capsule types are compared with an ordinal comparison on their ids, not on their
            // labels as in the register sort.
            int result = string.Compare(element1.TypeCapsuleId, element2.TypeCapsuleId, StringComparison.OrdinalIgnoreCase);

            if (result == 0)
            {
                // The category order applies only when both colours are set; if one is missing,
                // the colour ids themselves decide, with CompareNullable handling the null.
                if (!string.IsNullOrEmpty(element1.CouleurCapsuleId) && !string.IsNullOrEmpty(element2.CouleurCapsuleId))
                {
                    int ordreCategorie1 = AttribuerOrdre(MvtComptaMatRules.RenvoyerCategPdtImposableCapsule(element1.CouleurCapsuleId));
                    int ordreCategorie2 = AttribuerOrdre(MvtComptaMatRules.RenvoyerCategPdtImposableCapsule(element2.CouleurCapsuleId));

                    if (ordreCategorie1 < ordreCategorie2)
                    {
                        result = -1;
                    }
                    else if (ordreCategorie1 > ordreCategorie2)
                    {
                        result = 1;
                    }
                }
            }

            if (result == 0)
            {
                result = StringHelperGc.CompareNullable(element1.CouleurCapsuleId, element2.CouleurCapsuleId);
            }

            if (result == 0)
            {
                // Centilisation is compared as invariant text, so "100" sorts before "75"; this
                // differs from the numeric order used in the register sort.
                result = string.Compare(element1.Centilisation.ToString(CultureInfo.InvariantCulture), element2.Centilisation.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
            }

            return result;
        }

        /// <summary>
        /// Gives the display order of a taxable product category: sparkling 1, still 2, alcohol
        /// over 25 3, anything else, null included, 4.
        /// </summary>
        private static int AttribuerOrdre(string categoriePdtImposable)
        {
            int retour = 0;
            if (string.Equals(categoriePdtImposable, ParametreCst.CategPdtImposableCode.Mousseux, StringComparison.Ordinal))
            {
                retour = 1;
            }
            else if (string.Equals(categoriePdtImposable, ParametreCst.CategPdtImposableCode.Tranquille, StringComparison.Ordinal))
            {
                retour = 2;
            }
            else if (string.Equals(categoriePdtImposable, ParametreCst.CategPdtImposableCode.AlcSup25, StringComparison.Ordinal))
            {
                retour = 3;
            }
            else
            {
                retour = 4;
            }

            return retour;
        }

        #endregion Fonctions
    }
}
