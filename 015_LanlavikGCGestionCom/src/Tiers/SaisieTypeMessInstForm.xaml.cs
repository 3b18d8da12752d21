/*
 * Provides the entry form for instant messaging types, built on SaisieCodeLibelleFormBase. The
 * base form is handed a CodeLibelleContexte that this class fills with field rules and the target
 * table, and it reads a localized window title from TitreFenetre. ViderCachesCodesLibelles reaches
 * the TypeMessInstUIService instance to invalidate its list.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Validation;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.Common.UI;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Saisie des types de messageries instantanées
    /// </summary>
    public partial class TypeMessInstForm : SaisieCodeLibelleFormBase
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public TypeMessInstForm()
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
            get { return Lanlavik.ApplicationResources.Instance.GetString("Menu.TypeMessInst"); }
        }

        /// <summary>
        /// Initialise le contexte
        /// </summary>
        /// <param name="contexte">Le contexte Code/Libellé</param>
        public override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // The code column is neither required, editable nor unique, so the label is the only
            // field the user enters and checks.
            contexte.CodeDescription.EstObligatoire = false;
            contexte.CodeDescription.EstSaisissable = false;
            contexte.CodeDescription.EstUnique = false;

            // The label must be filled, can be edited and must be unique, with a data size of 30
            // given as a literal.
            contexte.LibelleDescription.EstObligatoire = true;
            contexte.LibelleDescription.EstSaisissable = true;
            contexte.LibelleDescription.EstUnique = true;
            contexte.LibelleDescription.TailleDonnee = 30;

            // Both the table and the schema are taken from the GCGestCom constant groups.
            contexte.NomTable = CommonCst.TablesGC.GCGestCom.TypeMessInst;
            contexte.SchemaBDD = CommonCst.SchemaBDDGC.GCGestCom;
        }

        /// <summary>
        /// Vide les caches des codes libellés
        /// </summary>
        public override void ViderCachesCodesLibelles()
        {
            // The service is looked up through Module by its default description on each call,
            // then InvaliderListe is called on it.
            TypeMessInstUIService oService = Module.InstanceFor<TypeMessInstUIService>(TypeMessInstUIService.DefaultDescription);

            oService.InvaliderListe();
        }

    }
}
