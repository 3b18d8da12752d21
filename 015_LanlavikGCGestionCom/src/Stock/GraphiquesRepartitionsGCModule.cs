/*
 * Builds the data for a distribution chart of a blend's lines. ChargerGraphe turns the lines into
 * three private series: one keyed by vintage, one by product (VinAlc) and one by grape variety.
 * Each line's volume is added to the Valeur of its entry in each series. ChangerDonneesCritere
 * then copies the series that matches CritereRepartition into Donnees, sorted by descending
 * Valeur. Changing the criterion later reruns only that selection step, using the series already
 * built, without reloading anything. Vintage and variety names come from UI services; if one of
 * those calls fails, loading stops and all three series are cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock.SaisieCoupage;
using Lanlavik.GC.Common.Resources;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using GC.GestionCom.GestionCom_Resources;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>    
    /// module GraphiquesRepartitionsGCModule
    /// </summary>    
    public class GraphiquesRepartitionsGCModule : UICustomModule<GrapheRepartitionUI>
    {
        public MIBEVIOModule ModuleOwner { get; private set;}

        /// <summary>
        /// The `as` cast gives null when the owner module does not implement IHandlersRepository.
        /// </summary>
        protected override IHandlersRepository ParentHandlersRepository
        {
            get
            {
                return ModuleOwner as IHandlersRepository;
            }
        }

        public GraphiquesRepartitionsGCModule(MIBEVIOModule moduleOwner)
            : base()

        {
            ModuleOwner = moduleOwner;
           // The Changed event belongs to a static property descriptor, so each instance adds its
           // own handler to that shared event.
           CritereRepartitionProperty.Changed +=
                this.CritereRepartitionProperty_Changed;
        }

        private void CritereRepartitionProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<GrapheRepartitionUI, GraphiquesRepartitionsGCModule, CritereRepartitionCoupage> e)
        {
            ChangerDonneesCritere();
        }

        /// <summary>
        /// Donnees
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<GrapheRepartitionUI>.EntityListProperty<GraphiquesRepartitionsGCModule, GrapheValeurUI, GrapheValeurUIView> DonneesProperty = new Lanlavik.Windows.Data.Internal.ViewBase<GrapheRepartitionUI>.EntityListProperty<GraphiquesRepartitionsGCModule, GrapheValeurUI, GrapheValeurUIView>("Donnees");
        /// <summary>
        /// Read-only here; the list is set only by ChangerDonneesCritere through
        /// SetValueWithoutEdit.
        /// </summary>
        public ListView<GrapheValeurUIView> Donnees
        {
            get
            {
                return this.GetValue(DonneesProperty);
            }
        }


       
        /// <summary>
        /// CritereRepartition
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<GrapheRepartitionUI>.ViewValueProperty<GraphiquesRepartitionsGCModule, GC.GestionCom.Stock.CritereRepartitionCoupage> CritereRepartitionProperty = new Lanlavik.Windows.Data.Internal.ViewBase<GrapheRepartitionUI>.ViewValueProperty<GraphiquesRepartitionsGCModule, GC.GestionCom.Stock.CritereRepartitionCoupage>("CritereRepartition");
        public GC.GestionCom.Stock.CritereRepartitionCoupage CritereRepartition
        {
            get
            {
                return this.GetValue(CritereRepartitionProperty);
            }
            set
            {
                this.SetValue(CritereRepartitionProperty, value);
            }
        }

        /// <summary>
        /// Gives the localized title for the chosen criterion, or an empty string for any criterion
        /// other than the three handled.
        /// </summary>
        [Lanlavik.Data.DependOn("CritereRepartition")]
        public string TitreGraphe
        {
            get
            {
                switch (CritereRepartition)
                {
                    case GC.GestionCom.Stock.CritereRepartitionCoupage.Millesime:
                        return ObtenirResource("TitreParMillesime");
                    case GC.GestionCom.Stock.CritereRepartitionCoupage.Cepage:
                        return ObtenirResource("TitreParCepage");
                    case GC.GestionCom.Stock.CritereRepartitionCoupage.Famille:
                        return ObtenirResource("TitreParFamille");
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// These three lists are rebuilt by each ChargerGraphe call and then kept, so switching the
        /// criterion can reuse them.
        /// </summary>
        private List<GrapheValeurUI> DonneesMillesime { get; set; }
        private List<GrapheValeurUI> DonneesFamille { get; set; }
        private List<GrapheValeurUI> DonneesCepage { get; set; }

        private static string ObtenirResource(string ressourceId)
        {
            // The key is built by prefixing the id; for example "SansMillesime" becomes
            // "GestionCom.Stock.GraphiquesRepartitionsGCControl.SansMillesime". It is looked up in
            // the current thread's UI culture.
            return ApplicationResources.Instance.GetStringByLanguage(string.Format("GestionCom.Stock.GraphiquesRepartitionsGCControl.{0}", ressourceId), Thread.CurrentThread.CurrentUICulture);
        }

        public void ChargerGraphe(IEnumerable<CoupageDetailView> lignesCoupage)
        {
            BusinessResult result = new BusinessResult();
            // New lists replace the previous ones, so data from an earlier load is dropped. A null
            // argument leaves all three series empty.
            DonneesMillesime = new List<GrapheValeurUI>();
            DonneesFamille = new List<GrapheValeurUI>();
            DonneesCepage = new List<GrapheValeurUI>();

            if (lignesCoupage != null)
            {
                foreach (CoupageDetailView ligne in lignesCoupage)
                {
                    // Each line is handled in a fixed order: vintage, then product, then variety.
                    // After the first failure the rest of that line and every later line are
                    // skipped.
                    result.Merge(AjouterMillesime(ligne));

                    if (!result.IsSuccess)
                        break;

                    result.Merge(AjouterFamille(ligne));

                    if (!result.IsSuccess)
                        break;

                    result.Merge(AjouterCepage(ligne));

                    if (!result.IsSuccess)
                        break;
                }
            }

            // If CheckBusinessResult rejects the merged result, all three series are emptied, so a
            // failed load never shows a partial chart.
            if (!CheckBusinessResult(result))
            {
                DonneesCepage.Clear();
                DonneesFamille.Clear();
                DonneesMillesime.Clear();
            }

            ChangerDonneesCritere();
        }

        private void ChangerDonneesCritere()
        {
            // When the selected series is empty, Donnees keeps whatever it held before. A
            // criterion outside the three cases also leaves it unchanged, but Refresh still runs.
            switch (CritereRepartition)
            {
                case GC.GestionCom.Stock.CritereRepartitionCoupage.Millesime:
                    if (!EnumerableHelper.IsNullOrEmpty(DonneesMillesime))
                        SetValueWithoutEdit(DonneesProperty, DonneesMillesime.OrderByDescending(m => m.Valeur).ToList());
                    break;
                case GC.GestionCom.Stock.CritereRepartitionCoupage.Cepage:
                    if (!EnumerableHelper.IsNullOrEmpty(DonneesCepage))
                        SetValueWithoutEdit(DonneesProperty, DonneesCepage.OrderByDescending(c => c.Valeur).ToList());
                    break;
                case GC.GestionCom.Stock.CritereRepartitionCoupage.Famille:
                    if (!EnumerableHelper.IsNullOrEmpty(DonneesFamille))
                        SetValueWithoutEdit(DonneesProperty, DonneesFamille.OrderByDescending(f => f.Valeur).ToList());
                    break;
            }

            Refresh();
        }

        private Lanlavik.Data.BusinessResult AjouterMillesime(CoupageDetailView ligne)
        {
            BusinessResult<Millesime> resultat = null;

            // The key is the vintage GUID as a string, or an empty string when the line has none.
            // All lines without a vintage therefore share one "SansMillesime" entry.
            var donneeMillesime = DonneesMillesime.Find(m => m.Id == (GuidHelper.IsNullOrEmpty(ligne.ProduitDetail.MillesimeId) ? string.Empty : ligne.ProduitDetail.MillesimeId.Value.ToString()));

            if (donneeMillesime == null)
            {
                donneeMillesime = new GrapheValeurUI();
                DonneesMillesime.Add(donneeMillesime);

                if (GuidHelper.IsNullOrEmpty(ligne.ProduitDetail.MillesimeId))
                {
                    donneeMillesime.Id = string.Empty;
                    donneeMillesime.Legende = ObtenirResource("SansMillesime");
                }
                else
                {
                    donneeMillesime.Id = ligne.ProduitDetail.MillesimeId.Value.ToString();
                    // The service lookup happens only when a new vintage entry is created. Its
                    // result is returned, so a later line with the same vintage returns null
                    // instead.
                    resultat = InstanceFor<MillesimeUIService>(MillesimeUIService.DefaultDescription).DonnerElement(ligne.ProduitDetail.MillesimeId.Value);

                    // If the service finds no vintage, Legende stays unset and the entry has no
                    // label.
                    if (resultat.Value != null)
                        donneeMillesime.Legende = resultat.Value.Code;
                }
            }

            // Every line adds its volume to its entry's Valeur. For example, two lines with the
            // same vintage and volumes 10 and 5 both add to a single entry.
            donneeMillesime.Valeur += Convert.ToDecimal(ligne.Volume);

            return resultat;
        }

        private Lanlavik.Data.BusinessResult AjouterCepage(CoupageDetailView ligne)
        {
            BusinessResult<Cepage> resultat = null;

            // Uses the same keying as the vintage series: a missing CepageId maps to an
            // empty-string key and the shared "SansCepage" entry.
            var donneeCepage = DonneesCepage.Find(c => c.Id == (ligne.VinAlc.CepageId.HasValue ? ligne.VinAlc.CepageId.GetValueOrDefault().ToString() : string.Empty));

            if (donneeCepage == null)
            {
                donneeCepage = new GrapheValeurUI();
                DonneesCepage.Add(donneeCepage);

                if (!ligne.VinAlc.CepageId.HasValue)
                {
                    donneeCepage.Id = string.Empty;
                    donneeCepage.Legende = ObtenirResource("SansCepage");
                }
                else
                {
                    donneeCepage.Id = ligne.VinAlc.CepageId.Value.ToString();
                    resultat = InstanceFor<CepageUIService>(CepageUIService.DefaultDescription).DonnerElement(ligne.VinAlc.CepageId.Value);

                    if (resultat.Value != null)
                        donneeCepage.Legende = resultat.Value.Libelle;
                }
            }

            donneeCepage.Valeur += Convert.ToDecimal(ligne.Volume);

            return resultat;
        }

        private Lanlavik.Data.BusinessResult AjouterFamille(CoupageDetailView ligne)
        {
            // Dans le cas des groupes on ne veut pas d'une recherche chez les famille et un "Sans Famille"
            GrapheValeurUI donneeFamille = DonneesFamille.Find(m => m.Id == ligne.VinAlc.Id.ToString());

            if (donneeFamille == null)
            {
                donneeFamille = new GrapheValeurUI();
                DonneesFamille.Add(donneeFamille);
                donneeFamille.Id = ligne.VinAlc.Id.ToString();
                donneeFamille.Legende = ligne.VinAlc.Libelle;
            }

            donneeFamille.Valeur += Convert.ToDecimal(ligne.Volume);
            // There is no lookup here that can fail, so null is always returned.
            return null;
        }
    }
}
