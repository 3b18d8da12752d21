namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Module MVC gérant la saisie des capsules pour les kits.
    /// </summary>
    public class CapsuleListeModule : UIListModuleGC<Capsule, CapsuleListe.CapsuleView>
    {
        /// <summary>
        /// Initialise l'instance de la classe <see cref="CapsuleListeModule"/>.
        /// </summary>
        static CapsuleListeModule()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CapsuleListeModule"/>.
        /// </summary> 
        public CapsuleListeModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {

        }

        /// <summary>
        /// Donne et met en place la liste des articles à afficher
        /// </summary>
        /// <param name="listeACharger">La liste à charger.</param>
        /// <param name="listeCapsulesSelectionnees">La liste des capsules à cocher.</param>
        /// <param name="listeCapsulesNonModifiables">La liste des capsules à ne pas modifier dans la fenêtre.</param>
        public void ChargerListe(List<Capsule> listeACharger, List<Capsule> listeCapsulesSelectionnees, List<Capsule> listeCapsulesNonModifiables)
        {
            // Replaces the module's entities with the given list; the selection and lock flags
            // below are applied afterwards to the fresh views, so they must come after this load.
            CurrentEntities.LoadFrom(listeACharger);

            // Capsules are matched to the two other lists by Id only, so a capsule counts as
            // selected or locked even when it is a different object instance with the same Id.
            foreach (var capsuleListe in CurrentItems)
            {
                // Selection is only ever set to true here; a view that is not in the selected list
                // keeps whatever Selection it was created with.
                if (listeCapsulesSelectionnees.Exists(capsule => capsule.Id == capsuleListe.Id))
                {
                    // Each change is wrapped in BeginEdit/EndEdit so the view commits the value as
                    // one edit.
                    capsuleListe.BeginEdit();
                    capsuleListe.Selection = true;
                    capsuleListe.EndEdit();
                }

                // EstModifiable is set both ways on every load, so a capsule locked by an earlier
                // call becomes editable again when it is missing from the locked list.
                if (listeCapsulesNonModifiables.Exists(capsule => capsule.Id == capsuleListe.Id))
                {
                    capsuleListe.BeginEdit();
                    capsuleListe.EstModifiable = false;
                    capsuleListe.EndEdit();
                }
                else
                {
                    capsuleListe.BeginEdit();
                    capsuleListe.EstModifiable = true;
                    capsuleListe.EndEdit();
                }
            }
        }

        /// <summary>
        /// Affecterlisteselectionne dans la liste issue du module
        /// </summary>
        /// <param name="listeSelectionne">liste contenant les capsules sélectionnées.</param>
        public void AffecterListe(out List<Capsule> listeSelectionne)
        {
            // A new list is always returned, empty when nothing is ticked, never null.
            listeSelectionne = new List<Capsule>();

            foreach (CapsuleListe.CapsuleView vue in CurrentItems)
            {
                if (vue.Selection == true)
                {
                    // Returns the underlying entities rather than the views, in the current
                    // display order.
                    listeSelectionne.Add(vue.Entity);
                }
            }
        }

        /// <summary>
        /// Obtient ou défini le type de capsule pour ce module.
        /// </summary>
        public ParametreCst.TypeCapsuleEnum TypeCapsule { get; set; }

        /// <summary>
        /// Récupère la fonctionnalité de création de ce module.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            // An empty code is returned for creation, modification and deletion alike.
            get { return string.Empty; }
        }

        /// <summary>
        /// Récupère la fonctionnalité de modification de ce module.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Récupère la fonctionnalité de suppression de ce module.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return string.Empty; }
        }
    }
}
