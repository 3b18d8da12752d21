using System;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    using Common = Lanlavik.GC.Common;
    /// <summary>
    /// Logique d'interaction pour SaisieFonctionInterlocuteurForm.xaml
    /// </summary>
    public partial class SaisieFonctionInterlocuteurForm : Common.SaisieCodeLibelleFormBase
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SaisieFonctionInterlocuteurForm"/>.
        /// </summary>
        public SaisieFonctionInterlocuteurForm()
        {
            // InitializeComponent loads the XAML.
            InitializeComponent();
        }

        /// <summary>
        /// Retourne le titre de la fenêtre
        /// </summary>
        protected override string TitreFenetre
        {
            get { return Lanlavik.ApplicationResources.Instance.GetString("Menu.FonctionInterlocuteur"); }
        }

        /// <summary>
        /// Initialiser le contexte de la fenêtre
        /// </summary>
        /// <param name="contexte">Le contexte.</param>
        public override void InitialiserContexte(Common.CodeLibelleContexte contexte)
        {
            // Code: required, editable, unique, at most 30 characters. The base form enforces
            // these flags on entry.
            contexte.CodeDescription.EstObligatoire = true;
            contexte.CodeDescription.EstSaisissable = true;
            contexte.CodeDescription.EstUnique = true;
            contexte.CodeDescription.TailleDonnee = 30;

            // Label rules mirror the code's, but labels may hold up to 100 characters; uniqueness
            // applies to labels too, so two codes cannot share one label.
            contexte.LibelleDescription.EstObligatoire = true;
            contexte.LibelleDescription.EstSaisissable = true;
            contexte.LibelleDescription.EstUnique = true;
            contexte.LibelleDescription.TailleDonnee = 100;

            // The code-label pairs live in the shared configuration schema and table; the table
            // and schema must name the same store, or reads and writes go elsewhere.
            contexte.NomTable = Common.CommonCst.TablesCFGIP.CFGIP.FonctionInterlocuteur;
            contexte.SchemaBDD = Common.CommonCst.SchemaBDDCFGIP.CFGIP;
        }

        /// <summary>
        /// Vide le cache utilisé pour les codes-libellés
        /// </summary>
        public override void ViderCachesCodesLibelles()
        {
            ((UIModuleBase<ListOfEntities<CodeLibelle>, UIListModuleManager>)Module).InstanceFor<FonctionInterlocuteurUIService>(UIAncServiceCacheBase<FonctionInterlocuteurUIService, Guid, FonctionInterlocuteur>.DefaultDescription).InvaliderListe();
        }
    }
}
