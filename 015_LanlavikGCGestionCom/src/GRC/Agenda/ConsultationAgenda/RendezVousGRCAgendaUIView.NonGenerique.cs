using System.Windows.Media;

namespace Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda
{
    /// <summary>
    /// Vue de l'UI RendezVousGRCAgendaUI
    /// </summary>
    public class RendezVousGRCAgendaUIView : RendezVousGRCAgendaUIView<RendezVousGRCAgendaUI>
    {
        /// <summary>
        /// Instance exposant les propriétés de la vue associées à l'entité de type <see cref="RendezVousGRCAgendaUI" />.
        /// </summary>
        public static readonly new Lanlavik.Windows.Data.Internal.ViewBase<RendezVousGRCAgendaUI>.EntityInstanceProperty<RendezVousGRCAgendaUIView> RendezVousGRCAgendaUIViewInstance = new Lanlavik.Windows.Data.Internal.ViewBase<RendezVousGRCAgendaUI>.EntityInstanceProperty<RendezVousGRCAgendaUIView>();

        /// <summary>
        /// Constructeur statique
        /// </summary>
        static RendezVousGRCAgendaUIView()
        {
            // The handler is attached once to the static instance property and runs on the view
            // that raised the event.
            RendezVousGRCAgendaUIViewInstance.Initialized += (sender, e) => e.EntityView.RendezVousGRCAgendaUIViewInstance_Initialized(sender, e);
        }

        private void RendezVousGRCAgendaUIViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda.RendezVousGRCAgendaUI, RendezVousGRCAgendaUIView> e)
        {
            // Defaults used when there is no category or the lookup fails: no background and white
            // text.
            e.EntityView.CouleurCategorie = System.Windows.Media.Brushes.Transparent;
            e.EntityView.CouleurPoliceTexte = System.Windows.Media.Brushes.White;

            if (!GuidHelper.IsNullOrEmpty(e.EntityView.Entity.CategorieId))
            {
                var result = Module.InstanceFor<CategorielUIService>().DonnerElement(e.EntityView.Entity.CategorieId);

                if (CheckBusinessResult(result))
                {
                    // Throws if the stored colour string cannot be parsed; the defaults set above
                    // are already in place at that point.
                    Color convertFromString = (Color)ColorConverter.ConvertFromString(result.Value.Couleur);
                    e.EntityView.CouleurCategorie = new SolidColorBrush(convertFromString);
                    // The text colour is derived from the category colour so the label stays
                    // readable on that background.
                    e.EntityView.CouleurPoliceTexte = new SolidColorBrush(GRC.UIRules.GRCUIRules.CalculerCouleurVisibleSurAutreCouleur(convertFromString));
                }
            }

            // Clients and prospects are looked up as clients, every other type as a supplier, and
            // the service is called even if TiersId is empty.
            if (e.EntityView.TypeTiers == Tiers.TypeTiersEnum.Client || e.EntityView.TypeTiers == Tiers.TypeTiersEnum.Prospect)
            {
                var result = Module.InstanceFor<Tiers.TiersDataProvider>().ClientUIService.DonnerElement(e.EntityView.TiersId);

                if (CheckBusinessResult(result) && result.Value != null)
                {
                    // When the lookup fails or returns nothing, NomPrenomTiers keeps its previous
                    // value.
                    e.EntityView.NomPrenomTiers = result.Value.NomComplet;
                }
            }
            else
            {
                var result = Module.InstanceFor<Tiers.TiersDataProvider>().FournisseurUIService.DonnerElement(e.EntityView.TiersId);

                if (CheckBusinessResult(result) && result.Value != null)
                {
                    e.EntityView.NomPrenomTiers = result.Value.Nom;
                }
            }
        }

        #region Accés aux attributs dont le binding n'est pas fait dans le fichier csv

        /// <summary>
        /// NomComplet du tiers
        /// </summary>
        public string NomPrenomTiers
        {
            get;
            set;
        }

        /// <summary>
        /// Pour la categorie
        /// </summary>
        public Brush CouleurCategorie
        {
            get;
            set;
        }

        /// <summary>
        /// Couleur du texte
        /// </summary>
        public Brush CouleurPoliceTexte
        {
            get;
            set;
        }
        #endregion
    }
}
