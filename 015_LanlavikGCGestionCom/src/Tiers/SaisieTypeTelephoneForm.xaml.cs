/*
 * Provides the entry form for telephone types, built on SaisieCodeLibelleFormBase like the other
 * code/label forms. The base form gets a CodeLibelleContexte filled here with field rules, a table
 * and a schema from the shared Commun constants. It also gets a title read from a resource key.
 * ViderCachesCodesLibelles reaches TypeTelephoneUIService through GestionComDataProvider to
 * invalidate its list.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Validation;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Saisie des types de téléphones
    /// </summary>
    public partial class SaisieTypeTelephoneForm : SaisieCodeLibelleFormBase
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieTypeTelephoneForm()
            :
            base()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Titre de la Form.
        /// </summary>
        protected override string TitreFenetre
        {
            get { return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieNumerosContactForm.TypeTelephone"); }
        }

        /// <summary>
        /// Initialise le contexte
        /// </summary>
        /// <param name="contexte">Le contexte Code/Libellé</param>
        public override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // The code is neither required, editable nor unique, so the label is the only field
            // entered and checked.
            contexte.CodeDescription.EstObligatoire = false;
            contexte.CodeDescription.EstSaisissable = false;
            contexte.CodeDescription.EstUnique = false;

            // The label is required, editable and unique.
            contexte.LibelleDescription.EstObligatoire = true;
            contexte.LibelleDescription.EstSaisissable = true;
            contexte.LibelleDescription.EstUnique = true;

            // Schema and table come from the Commun constant groups. The label size comes from the
            // shared LIBELLE_TAILLE constant rather than a literal.
            contexte.SchemaBDD = CommonCst.SchemaBDDGC.Commun;
            contexte.LibelleDescription.TailleDonnee = CommonCst.TailleDonnees.LIBELLE_TAILLE;
            contexte.NomTable = CommonCst.TablesGC.Commun.TypeTelephone;
        }

        /// <summary>
        /// Vide les caches des codes libellés
        /// </summary>
        public override void ViderCachesCodesLibelles()
        {
            // The data provider is obtained from Module by its default description, and the
            // telephone type service is read from its TypeTelephoneUIService property before
            // InvaliderListe is called.
            TypeTelephoneUIService oService = Module.InstanceFor<GestionComDataProvider>(GestionComDataProvider.DefaultDescription).TypeTelephoneUIService;
            oService.InvaliderListe();

        }

    }
}
