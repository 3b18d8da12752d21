/*
 * Describes the view model for a collaborator function, with a code, a label, an id and a nullable
 * ResponsableTravaux flag. The static constructor caps the code and label lengths and hooks a
 * default-values handler, so that each newly created entity gets a fresh Guid as its id. Each
 * instance property reads or writes its value through the matching static descriptor with GetValue
 * and SetValue.
 */
using System;

using Lanlavik.Windows.Data;

using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieFonctionCollaborateur
{
    /// <summary> 
    /// Fonction collaborateur defined with the name <see cref="FonctionCollaborateur"
    ///     /> 
    /// </summary> 
    public class FonctionCollaborateurView : EntityViewBase<FonctionCollaborateur>
    {
        /// <summary>
        /// Entity-level descriptor; its SetDefaultValues event is where defaults for a new entity
        /// are filled in.
        /// </summary>
        public static readonly EntityInstanceProperty<FonctionCollaborateur, FonctionCollaborateurView> FonctionCollaborateurViewInstance = new EntityInstanceProperty<FonctionCollaborateur, FonctionCollaborateurView>();

        public static readonly EntityValueProperty<FonctionCollaborateur, FonctionCollaborateurView, string> CodeProperty = new EntityValueProperty<FonctionCollaborateur, FonctionCollaborateurView, string>("Code");

        public static readonly EntityValueProperty<FonctionCollaborateur, FonctionCollaborateurView, Guid> IdProperty = new EntityValueProperty<FonctionCollaborateur, FonctionCollaborateurView, Guid>("Id");

        public static readonly EntityValueProperty<FonctionCollaborateur, FonctionCollaborateurView, string> LibelleProperty = new EntityValueProperty<FonctionCollaborateur, FonctionCollaborateurView, string>("Libelle");

        /// <summary>
        /// Nullable, so the flag has three states: true, false and not set.
        /// </summary>
        public static readonly EntityValueProperty<FonctionCollaborateur, FonctionCollaborateurView, bool?> ResponsableTravauxProperty = new EntityValueProperty<FonctionCollaborateur, FonctionCollaborateurView, bool?>("ResponsableTravaux");

        #region CONSTRUCTOR / DESTRUCTOR
        /// <summary>Constructeur</summary>
        static FonctionCollaborateurView()
        {
            // A static constructor runs only once, so this handler is attached a single time
            // however many views are created.
            FonctionCollaborateurViewInstance.SetDefaultValues += FonctionCollaborateurViewInstance_SetDefaultValues;
            // The limits are set on the static descriptors, so they apply to every instance of
            // this view.
            LibelleProperty.MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;
            CodeProperty.MaxLength = CommonCst.TailleDonnees.CODE_INTERNE_TAILLE;
        }
        private static void FonctionCollaborateurViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FonctionCollaborateur, FonctionCollaborateurView> e)
        {
            // The identifier is generated client-side at creation; the Id setter stays public, so
            // later code can still overwrite it.
            e.NewEntity.Id = Guid.NewGuid();
        }
        #endregion

        public string Code
        {
            get
            {
                return GetValue<string>(CodeProperty);
            }
            set
            {
                SetValue<string>(CodeProperty, value);
            }
        }

        public Guid Id
        {
            get
            {
                return GetValue<Guid>(IdProperty);
            }
            set
            {
                SetValue<Guid>(IdProperty, value);
            }
        }

        public string Libelle
        {
            get
            {
                return GetValue<string>(LibelleProperty);
            }
            set
            {
                SetValue<string>(LibelleProperty, value);
            }
        }

        public bool? ResponsableTravaux
        {
            get
            {
                return GetValue<bool?>(ResponsableTravauxProperty);
            }
            set
            {
                SetValue<bool?>(ResponsableTravauxProperty, value);
            }
        }
    }
}
