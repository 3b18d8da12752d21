/*
 * Holds reference data gathered for an intervention's movements: products, VinAlc entries both as
 * a list and as a Guid-keyed dictionary, lots, contents, fiscal-entity links, measure-history
 * groupings and packagings, plus measure, fiscal-label, closing-month and oenological-product
 * settings. The collections start empty and have private setters, so callers fill them in place
 * rather than replacing them. VinAlcUtilise looks an id up in DicoVinAlc only, so an entry that is
 * in ListeVinAlc but not in the dictionary is not found.
 */
namespace Lanlavik.GC.Cuverie.Interventions
{
    using Lanlavik.GC.ComptaMat.Parametre;
    using System;
    using System.Collections.Generic;

    public class FournisseurCuverieMvtComptaMat
    {
        private List<Cuverie.Produit> _listeProduit = new List<Cuverie.Produit>();
        private List<VinAlc> _listeVinAlc = new List<VinAlc>();
        private Dictionary<Guid, VinAlc> _dicoVinAlc = new Dictionary<Guid, VinAlc>();
        private List<GestionCom.Produits.Lot> _listeLot = new List<GestionCom.Produits.Lot>();
        private List<Inventaire.ContenuListe> _listeContenu = new List<Inventaire.ContenuListe>();
        private List<InfosLieesEntrFiscInterv> _listeInfosLieesEntrFisc = new List<InfosLieesEntrFiscInterv>();
        private List<Analyses.RegroupementMesureHistoriques> _listeRegroupementMesureHistoriques = new List<Analyses.RegroupementMesureHistoriques>();
        private List<GestionCom.Produits.Conditionnement> _listeConditionnement = new List<GestionCom.Produits.Conditionnement>();

        public List<Cuverie.Produit> ListeProduit
        {
            get { return _listeProduit; }
            private set { _listeProduit = value; }
        }

        public List<VinAlc> ListeVinAlc
        {
            get { return _listeVinAlc; }
            private set { _listeVinAlc = value; }
        }

        public Dictionary<Guid, VinAlc> DicoVinAlc
        {
            get { return _dicoVinAlc; }
            private set { _dicoVinAlc = value; }
        }

        /// <summary>
        /// Returns null when GuidHelper reports the id as null or empty. Otherwise it returns what
        /// TryGetValue yields, which is the type's default when the key is missing.
        /// </summary>
        public VinAlc VinAlcUtilise(Guid? vinAlcId)
        {
            if (!GuidHelper.IsNullOrEmpty(vinAlcId))
            {
                VinAlc vinAlc;
                DicoVinAlc.TryGetValue(vinAlcId.Value, out vinAlc);
                return vinAlc;
            }

            return null;
        }

        public List<GestionCom.Produits.Lot> ListeLot
        {
            get { return _listeLot; }
            private set { _listeLot = value; }
        }

        public List<Inventaire.ContenuListe> ListeContenu
        {
            get { return _listeContenu; }
            private set { _listeContenu = value; }
        }

        public List<InfosLieesEntrFiscInterv> ListeInfosLieesEntrFisc
        {
            get { return _listeInfosLieesEntrFisc; }
            private set { _listeInfosLieesEntrFisc = value; }
        }

        public List<Analyses.RegroupementMesureHistoriques> ListeRegroupementMesureHistoriques
        {
            get { return _listeRegroupementMesureHistoriques; }
            private set { _listeRegroupementMesureHistoriques = value; }
        }

        public List<GestionCom.Produits.Conditionnement> ListeConditionnement
        {
            get { return _listeConditionnement; }
            private set { _listeConditionnement = value; }
        }

        /// <summary>
        /// These settings have public setters and no initialiser, so they stay null (false for
        /// EstConcerneRegistreDeCave) until the caller assigns them.
        /// </summary>
        public Parametres.CritereMesure CritereMesureDegre { get; set; }

        public List<DRMDematLibelleFiscal> ListeLibelleFiscal { get; set; }

        public Dictionary<Guid, DateTime> DictionnaireMoisClotureDematDRM { get; set; }

        public List<Parametres.PdtOeno> ListProduitOenologique { get; set; }

        public bool EstConcerneRegistreDeCave { get; set; }
    }
}
