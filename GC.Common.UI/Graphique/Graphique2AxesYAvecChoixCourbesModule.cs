// GC's own chart layer (GC.Common.UI), missing from the first commit, written from its callers (part 015's commercial-action
// statistics: GraphesComparatifActionCommercialeModule, ActionCommercialeStatistiquesSyntheseUIView).
// A chart of two curves chosen among the values of T, each on its own Y axis: the points come from the owner, the axes
// from DonnerAxe (which a chart may refine).
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Common.Graphique
{
    public class Graphique2AxesYAvecChoixCourbesModule<T>
    {
        private readonly IGraphique<T> owner;

        public Graphique2AxesYAvecChoixCourbesModule(IGraphique<T> owner)
        {
            this.owner = owner;
        }

        public string TitreGraphique { get; private set; }

        public string LibelleChoixCourbePrincipale { get; private set; }

        public string LibelleChoixCourbeSecondaire { get; private set; }

        public T ChoixCourbePrincipale { get; private set; }

        public T ChoixCourbeSecondaire { get; private set; }

        public List<DescriptionPointXY> PointsPrincipaux { get; private set; }

        public List<DescriptionPointXY> PointsSecondaires { get; private set; }

        public DescriptionAxeGraphique DescriptionAxePrincipal { get; private set; }

        public DescriptionAxeGraphique DescriptionAxeSecondaire { get; private set; }

        public void FixerTitreGraphique(string titre)
        {
            this.TitreGraphique = titre;
        }

        public void FixerLibelleChoixCourbe(string libellePrincipal, string libelleSecondaire)
        {
            this.LibelleChoixCourbePrincipale = libellePrincipal;
            this.LibelleChoixCourbeSecondaire = libelleSecondaire;
        }

        /// <summary>Chooses the two curves and reads their points.</summary>
        public void AlimenterCourbes(T choixPrincipal, T choixSecondaire)
        {
            this.ChoixCourbePrincipale = choixPrincipal;
            this.ChoixCourbeSecondaire = choixSecondaire;
            this.Rafraichir();
        }

        /// <summary>Reads again the points of the chosen curves (the secondary axis first: the main one may be measured from it).</summary>
        public void Rafraichir()
        {
            this.PointsSecondaires = this.owner.FournirSerieDonnees(this.ChoixCourbeSecondaire) ?? new List<DescriptionPointXY>();
            this.DescriptionAxeSecondaire = this.DonnerAxe(this.ChoixCourbeSecondaire, this.PointsSecondaires);
            this.PointsPrincipaux = this.owner.FournirSerieDonnees(this.ChoixCourbePrincipale) ?? new List<DescriptionPointXY>();
            this.DescriptionAxePrincipal = this.DonnerAxe(this.ChoixCourbePrincipale, this.PointsPrincipaux);
        }

        /// <summary>The axis of a curve: from zero, or from its lowest value when one is below zero; no maximum (the chart's own).</summary>
        protected virtual DescriptionAxeGraphique DonnerAxe(T valeurEnumere, List<DescriptionPointXY> lesValeurs)
        {
            double minimum = lesValeurs.Count == 0 ? 0 : (double)lesValeurs.Min(p => p.Valeur);
            return new DescriptionAxeGraphique { ValeurMin = minimum < 0 ? minimum : 0 };
        }
    }
}
