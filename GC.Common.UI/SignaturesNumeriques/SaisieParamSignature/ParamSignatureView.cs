// GC's own view (GC.Common.UI), missing from the first commit, written for the company's signature settings window
// (SaisieParamSignatureForm): the members of ParamSignature (002) that the window shows and edits.
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.Common.SignaturesNumeriques.SaisieParamSignature
{
    /// <summary>
    /// Vue éditable des paramètres de signature numérique d'une société.
    /// </summary>
    public class ParamSignatureView : EntityViewBase<ParamSignature>
    {
        public System.Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        public static readonly EntityValueProperty<ParamSignature, ParamSignatureView, System.Guid> SocieteIdProperty = new EntityValueProperty<ParamSignature, ParamSignatureView, System.Guid>("SocieteId");

        public string NomSociete
        {
            get { return GetValue(NomSocieteProperty); }
            set { SetValue(NomSocieteProperty, value); }
        }

        public static readonly EntityValueProperty<ParamSignature, ParamSignatureView, string> NomSocieteProperty = new EntityValueProperty<ParamSignature, ParamSignatureView, string>("NomSociete");

        public bool EstSignatureActive
        {
            get { return GetValue(EstSignatureActiveProperty); }
            set { SetValue(EstSignatureActiveProperty, value); }
        }

        public static readonly EntityValueProperty<ParamSignature, ParamSignatureView, bool> EstSignatureActiveProperty = new EntityValueProperty<ParamSignature, ParamSignatureView, bool>("EstSignatureActive");

        public TypeSignatureEnum TypeSignature
        {
            get { return GetValue(TypeSignatureProperty); }
            set { SetValue(TypeSignatureProperty, value); }
        }

        public static readonly EntityValueProperty<ParamSignature, ParamSignatureView, TypeSignatureEnum> TypeSignatureProperty = new EntityValueProperty<ParamSignature, ParamSignatureView, TypeSignatureEnum>("TypeSignature");

        public string NomSignataire
        {
            get { return GetValue(NomSignataireProperty); }
            set { SetValue(NomSignataireProperty, value); }
        }

        public static readonly EntityValueProperty<ParamSignature, ParamSignatureView, string> NomSignataireProperty = new EntityValueProperty<ParamSignature, ParamSignatureView, string>("NomSignataire");

        public string Email
        {
            get { return GetValue(EmailProperty); }
            set { SetValue(EmailProperty, value); }
        }

        public static readonly EntityValueProperty<ParamSignature, ParamSignatureView, string> EmailProperty = new EntityValueProperty<ParamSignature, ParamSignatureView, string>("Email");

        /// <summary>Emetteur du certificat choisi.</summary>
        public string Emetteur
        {
            get { return GetValue(EmetteurProperty); }
            set { SetValue(EmetteurProperty, value); }
        }

        public static readonly EntityValueProperty<ParamSignature, ParamSignatureView, string> EmetteurProperty = new EntityValueProperty<ParamSignature, ParamSignatureView, string>("Emetteur");

        /// <summary>Numéro de série du certificat choisi.</summary>
        public string NumeroDeSerie
        {
            get { return GetValue(NumeroDeSerieProperty); }
            set { SetValue(NumeroDeSerieProperty, value); }
        }

        public static readonly EntityValueProperty<ParamSignature, ParamSignatureView, string> NumeroDeSerieProperty = new EntityValueProperty<ParamSignature, ParamSignatureView, string>("NumeroDeSerie");
    }
}
