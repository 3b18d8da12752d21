using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
    /// <summary>
    /// Etat d'affichage d'une ligne de l'arbre de consultation de stock : ouverture, chargement des détails,
    /// quantités affichées et filtres avec lesquels ses détails (dépôts, commandes, réservations) ont été chargés.
    /// </summary>
    public partial class ConsultStockElementView
    {
        public static readonly ViewValueProperty<ConsultStockElementView, bool> IsExpandedProperty = new ViewValueProperty<ConsultStockElementView, bool>("IsExpanded");
        public static readonly ViewValueProperty<ConsultStockElementView, FontWeight> FontWeightDonneesProperty = new ViewValueProperty<ConsultStockElementView, FontWeight>("FontWeightDonnees", FontWeights.Normal);

        private readonly List<Guid> filtreSocieteStockDepot = new List<Guid>();
        private readonly List<Guid> filtreDepotsStockDepot = new List<Guid>();
        private readonly List<Guid> filtreEmplacementStockDepot = new List<Guid>();
        private readonly List<Guid> filtreSocieteDetailCmd = new List<Guid>();
        private readonly List<Guid> filtreDepotDetailCmd = new List<Guid>();
        private readonly List<Guid> filtreEmplacementDetailCmd = new List<Guid>();
        private readonly List<Guid> filtreSocieteDetailRes = new List<Guid>();
        private readonly List<Guid> filtreDepotDetailRes = new List<Guid>();
        private readonly List<Guid> filtreEmplacementDetailRes = new List<Guid>();

        /// <summary>Ligne ouverte dans l'arbre</summary>
        public bool IsExpanded
        {
            get { return GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>Graisse des données de la ligne (en gras quand une de ses lignes filles est sélectionnée)</summary>
        public FontWeight FontWeightDonnees
        {
            get { return GetValue(FontWeightDonneesProperty); }
            set { SetValue(FontWeightDonneesProperty, value); }
        }

        /// <summary>Les lignes filles sont chargées</summary>
        public bool EstDetailsCharge { get; set; }

        /// <summary>Le détail par dépôt est chargé</summary>
        public bool EstDetailDepotCharge { get; set; }

        /// <summary>Le détail des commandes est chargé</summary>
        public bool EstDetailCommandeCharge { get; set; }

        /// <summary>Le détail des réservations est chargé</summary>
        public bool EstDetailReservationCharge { get; set; }

        /// <summary>Première ligne, affichée sous les titres des colonnes</summary>
        public bool EstViewAvecTitre { get; set; }

        /// <summary>Nombre de chiffres après la virgule pour afficher les quantités</summary>
        public int NbrChiffresApresVirgule { get; set; }

        /// <summary>Quantité disponible (stock - commandes - réservations + commandes d'achat)</summary>
        public double QteDispo { get; set; }

        /// <summary>Volume disponible (stock - commandes - réservations + commandes d'achat)</summary>
        public double VolDispo { get; set; }

        public string QteStockLib { get; set; }
        public string QteCommandeLib { get; set; }
        public string QteReserveLib { get; set; }
        public string QteCommandeAchatLib { get; set; }
        public string QteDispoLib { get; set; }

        /// <summary>La ligne a un niveau de détail sous elle (un critère suivant)</summary>
        public bool AvecSousDetails
        {
            get { return this.Entity.ConsultStockCritere != ConsultStockCritere.Aucun && this.Entity.ConsultStockCritere != ConsultStockCritere.NumeroDeLot; }
        }

        /// <summary>Libellé de la ligne</summary>
        public string LibelleElement
        {
            get { return this.Entity.Libelle; }
        }

        public List<Guid> FiltreSocieteStockDepot { get { return filtreSocieteStockDepot; } }
        public List<Guid> FiltreDepotsStockDepot { get { return filtreDepotsStockDepot; } }
        public List<Guid> FiltreEmplacementStockDepot { get { return filtreEmplacementStockDepot; } }
        public List<Guid> FiltreSocieteDetailCmd { get { return filtreSocieteDetailCmd; } }
        public List<Guid> FiltreDepotDetailCmd { get { return filtreDepotDetailCmd; } }
        public List<Guid> FiltreEmplacementDetailCmd { get { return filtreEmplacementDetailCmd; } }
        public List<Guid> FiltreSocieteDetailRes { get { return filtreSocieteDetailRes; } }
        public List<Guid> FiltreDepotDetailRes { get { return filtreDepotDetailRes; } }
        public List<Guid> FiltreEmplacementDetailRes { get { return filtreEmplacementDetailRes; } }

        /// <summary>
        /// Les filtres (sociétés, dépôts, emplacements) sont ceux avec lesquels le détail par dépôt a été chargé
        /// </summary>
        public bool EstFiltreDetailParDepotIdentique(IList<Guid> societes, IList<Guid> depots, IList<Guid> emplacements)
        {
            return MemesGuids(societes, filtreSocieteStockDepot) && MemesGuids(depots, filtreDepotsStockDepot) && MemesGuids(emplacements, filtreEmplacementStockDepot);
        }

        private static bool MemesGuids(IList<Guid> liste, List<Guid> filtre)
        {
            IList<Guid> l = liste ?? new List<Guid>();
            return l.Count == filtre.Count && !l.Except(filtre).Any() && !filtre.Except(l).Any();
        }

        /// <summary>Remplace le détail par dépôt de la ligne</summary>
        public void AjouterDetailsParDepot(List<ConsultStockDetail> details)
        {
            RemplacerListe(this.Entity.Detail, details);
            this.Detail.Refresh();
            this.EstDetailDepotCharge = true;
        }

        /// <summary>Remplace les lignes de commande de la ligne</summary>
        public void AjouterDetailsDocumentCommande(List<ConsultStockDetailDocument> commandes)
        {
            RemplacerListe(this.Entity.Commandes, commandes);
            this.Commandes.Refresh();
            this.EstDetailCommandeCharge = true;
        }

        /// <summary>Remplace les lignes de réservation de la ligne</summary>
        public void AjouterDetailsDocumentReservation(List<ConsultStockDetailDocument> reservations)
        {
            RemplacerListe(this.Entity.Reservations, reservations);
            this.Reservations.Refresh();
            this.EstDetailReservationCharge = true;
        }

        private static void RemplacerListe<T>(List<T> liste, List<T> nouveaux)
        {
            liste.Clear();
            if (nouveaux != null)
            {
                liste.AddRange(nouveaux);
            }
        }

        /// <summary>
        /// Recherche sous cette ligne la ligne que désigne la requête (un id par niveau de critère). Quand aucune
        /// ligne fille ne correspond, renvoie cette ligne si elle correspond et renvoyerElementParentSiNonTrouve.
        /// </summary>
        public ConsultStockElementView RechercherElementSuivantRequete(ConsultStockRequete requete, ConsultStockParam param, bool renvoyerElementParentSiNonTrouve)
        {
            if (requete == null || requete.ConsultStockCriteresInfo == null || requete.ConsultStockCriteresInfo.ConsultStockTypeProduit != this.Entity.ConsultStockTypeProduit)
            {
                return null;
            }
            if (this.ParentView is ConsultStockElementView && !CorrespondA(requete.ConsultStockCriteresInfo))
            {
                return null;
            }
            if (requete.ConsultStockCritere != null && this.Entity.ConsultStockCritere == requete.ConsultStockCritere.Value)
            {
                return this;
            }
            foreach (ConsultStockElementView fille in this.Details)
            {
                ConsultStockElementView trouve = fille.RechercherElementSuivantRequete(requete, param, renvoyerElementParentSiNonTrouve);
                if (trouve != null)
                {
                    return trouve;
                }
            }
            return renvoyerElementParentSiNonTrouve ? this : null;
        }

        // The row's id compared with the id that the request holds for the criterion of the level above it (the
        // parent row's criterion gives this row's level), as the module fills the request from a row.
        private bool CorrespondA(ConsultStockCriteresInfo info)
        {
            ConsultStockElementView parent = this.ParentView as ConsultStockElementView;
            switch (parent.ConsultStockCritere)
            {
                case ConsultStockCritere.Famille: return info.FamPdtId == null || info.FamPdtId == this.Entity.IdTechnique;
                case ConsultStockCritere.Millesime: return info.MillesimeId == null || info.MillesimeId == this.Entity.IdTechnique;
                case ConsultStockCritere.Conditionnement: return info.CondiId == null || info.CondiId == this.Entity.IdTechnique;
                case ConsultStockCritere.Cuvee: return info.CuveeId == null || info.CuveeId == this.Entity.IdTechnique;
                case ConsultStockCritere.Emballage: return info.EmballageId == null || info.EmballageId == this.Entity.IdTechnique;
                case ConsultStockCritere.Caracteristique1: return info.Carac1 == null || info.Carac1 == this.Entity.IdString;
                case ConsultStockCritere.Caracteristique2: return info.Carac2 == null || info.Carac2 == this.Entity.IdString;
                case ConsultStockCritere.Caracteristique3: return info.Carac3 == null || info.Carac3 == this.Entity.IdString;
                case ConsultStockCritere.Caracteristique4: return info.Carac4 == null || info.Carac4 == this.Entity.IdString;
                case ConsultStockCritere.Caracteristique5: return info.Carac5 == null || info.Carac5 == this.Entity.IdString;
                case ConsultStockCritere.Caracteristique6: return info.Carac6 == null || info.Carac6 == this.Entity.IdString;
                case ConsultStockCritere.Caracteristique7: return info.Carac7 == null || info.Carac7 == this.Entity.IdString;
                case ConsultStockCritere.Caracteristique8: return info.Carac8 == null || info.Carac8 == this.Entity.IdString;
                case ConsultStockCritere.Caracteristique9: return info.Carac9 == null || info.Carac9 == this.Entity.IdString;
                case ConsultStockCritere.Couleur: return info.CouleurId == null || info.CouleurId == this.Entity.IdString;
                case ConsultStockCritere.Produit: return info.ProduitId == null || info.ProduitId == this.Entity.IdTechnique;
                case ConsultStockCritere.NumeroDeLot: return info.LotId == null || info.LotId == this.Entity.IdTechnique;
                default: return true;
            }
        }

        /// <summary>
        /// Quantité à afficher : le volume (en litres) pour un produit suivi en volume, sinon la quantité (en cols
        /// pour un produit)
        /// </summary>
        public static string RenvoyerQuantiteVolumeAAfficher(double qte, double volume, string uniteStockId, ConsultStockTypeProduit typeProduit, int nbChiffres)
        {
            if (typeProduit == ConsultStockTypeProduit.Produit)
            {
                if (uniteStockId == StockCst.UniteStockCode.Volume)
                {
                    return volume == 0 ? string.Empty : string.Format(CultureInfo.CurrentUICulture, ApplicationResources.Instance.GetString("GestionCom.Stock.ConsultStockForm.QuantiteLitre"), StringFormatHelperGC.FormatNombreDecimal(volume, nbChiffres, CultureInfo.CurrentUICulture));
                }
                return qte == 0 ? string.Empty : string.Format(CultureInfo.CurrentUICulture, ApplicationResources.Instance.GetString("GestionCom.Stock.ConsultStockForm.QuantiteCol"), StringFormatHelperGC.FormatNombreDecimal(qte, nbChiffres, CultureInfo.CurrentUICulture));
            }
            return qte == 0 ? string.Empty : StringFormatHelperGC.FormatNombreDecimal(qte, nbChiffres, CultureInfo.CurrentUICulture);
        }
    }
}
