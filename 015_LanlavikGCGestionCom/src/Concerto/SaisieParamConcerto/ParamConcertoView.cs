/*
 * Exposes a ParamConcerto entity as an editable view. Each public property reads and writes
 * through a static descriptor named after the entity member. The static constructor sets field
 * limits on those descriptors. The instance constructor attaches handlers that fill in defaults
 * for a new entity and run the business rules when it is validated.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Concerto.SaisieParamConcerto
{
    public class ParamConcertoView : EntityViewBase<ParamConcerto>
    {
        /// <summary>
        /// Runs once per type before first use, so these limits are shared by every
        /// ParamConcertoView. The three string fields get maximum lengths of 10, 20 and 500
        /// characters, and Compteur gets an upper bound of 999999.
        /// </summary>
        static ParamConcertoView()
        {
            NrRessortissantProperty.MaxLength = 10;
            OperateurProperty.MaxLength = 20;
            CertificatProperty.MaxLength = 500;
            CompteurProperty.MaxValue = 999999;
        }

        public ParamConcertoView()
        {
            // The handlers go on the shared static instance descriptor, and one pair is added for
            // each view that is constructed.
            ParamConcertoViewInstance.SetDefaultValues += ParamConcertoViewInstance_SetDefaultValues;
            ParamConcertoViewInstance.Validating += ParamConcertoViewInstance_Validating;
        }

        private void ParamConcertoViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ParamConcerto, ParamConcertoView> e)
        {
            // A new entity gets a fresh Guid as its key, and its Compteur starts at 0 rather than
            // null.
            e.NewEntity.Id = System.Guid.NewGuid();
            e.NewEntity.Compteur = 0;
        }

        private void ParamConcertoViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamConcerto, ParamConcertoView> e)
        {
            // Checks the entity being edited, not the last saved one, and leaves any errors in
            // e.BusinessResult for the caller to read.
            ParamConcertoRules.Valider(e.EntityView.UpdatingEntity, e.BusinessResult);
        }

        public static readonly EntityInstanceProperty<ParamConcerto, ParamConcertoView> ParamConcertoViewInstance = new EntityInstanceProperty<ParamConcerto, ParamConcertoView>();

        public System.Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public static readonly EntityValueProperty<ParamConcerto, ParamConcertoView, System.Guid> IdProperty = new EntityValueProperty<ParamConcerto, ParamConcertoView, System.Guid>("Id");

        public string NrRessortissant
        {
            get { return GetValue(NrRessortissantProperty); }
            set { SetValue(NrRessortissantProperty, value); }
        }

        public static readonly EntityValueProperty<ParamConcerto, ParamConcertoView, string> NrRessortissantProperty = new EntityValueProperty<ParamConcerto, ParamConcertoView, string>("NrRessortissant");

        public string Operateur
        {
            get { return GetValue(OperateurProperty); }
            set { SetValue(OperateurProperty, value); }
        }

        public static readonly EntityValueProperty<ParamConcerto, ParamConcertoView, string> OperateurProperty = new EntityValueProperty<ParamConcerto, ParamConcertoView, string>("Operateur");

        public string Certificat
        {
            get { return GetValue(CertificatProperty); }
            set { SetValue(CertificatProperty, value); }
        }

        public static readonly EntityValueProperty<ParamConcerto, ParamConcertoView, string> CertificatProperty = new EntityValueProperty<ParamConcerto, ParamConcertoView, string>("Certificat");

        /// <summary>
        /// Nullable, but the default-values handler sets it to 0 for new entities and the static
        /// constructor caps it at 999999.
        /// </summary>
        public System.Nullable<int> Compteur
        {
            get { return GetValue(CompteurProperty); }
            set { SetValue(CompteurProperty, value); }
        }

        public static readonly EntityValueProperty<ParamConcerto, ParamConcertoView, System.Nullable<int>> CompteurProperty = new EntityValueProperty<ParamConcerto, ParamConcertoView, System.Nullable<int>>("Compteur");
    }
}
