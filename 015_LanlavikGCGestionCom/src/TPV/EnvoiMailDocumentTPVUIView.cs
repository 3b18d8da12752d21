// GC's own view (generated-style descriptor) of the till's mail dialog entity EnvoiMailDocumentTPVUI: the values its form
// writes, and the check run when Send is clicked (an address is given and is well formed).
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV
{
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public partial class EnvoiMailDocumentTPVUIView : EntityViewBase<EnvoiMailDocumentTPVUI>
    {
        public static readonly EntityInstanceProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView> EnvoiMailDocumentTPVUIViewInstance;
        public static readonly EntityValueProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView, string> EmailProperty;
        public static readonly EntityValueProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView, DocumentCst.TypeDocumentEnum> TypeDocumentProperty;
        public static readonly EntityValueProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView, bool> EstEnvoiTicketActifProperty;
        public static readonly EntityValueProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView, decimal> MontantTicketProperty;
        public static readonly EntityValueProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView, decimal> MontantLimiteImpressionProperty;

        static EnvoiMailDocumentTPVUIView()
        {
            EnvoiMailDocumentTPVUIViewInstance = new EntityInstanceProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView>();
            EmailProperty = new EntityValueProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView, string>("Email");
            TypeDocumentProperty = new EntityValueProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView, DocumentCst.TypeDocumentEnum>("TypeDocument");
            EstEnvoiTicketActifProperty = new EntityValueProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView, bool>("EstEnvoiTicketActif");
            MontantTicketProperty = new EntityValueProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView, decimal>("MontantTicket");
            MontantLimiteImpressionProperty = new EntityValueProperty<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView, decimal>("MontantLimiteImpression");
            EnvoiMailDocumentTPVUIViewInstance.Validating += EnvoiMailDocumentTPVUIViewInstance_Validating;
        }

        /// <summary>Sending needs an address, and a well-formed one.</summary>
        private static void EnvoiMailDocumentTPVUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<EnvoiMailDocumentTPVUI, EnvoiMailDocumentTPVUIView> e)
        {
            string email = e.EntityView.Email;
            if (StringHelperGc.IsNullOrEmptyWithTrim(email))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[EmailProperty.Name].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.Coordonnees.EmailObligatoire);
                return;
            }
            BusinessResult format;
            BusinessHelper.CheckEmail(email, out format, BusinessViolationLevel.Error);
            if (format.HasViolations())
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[EmailProperty.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.FormatDonneeNonValide, BusinessViolationLevel.Error, BusinessErrorResCommon.Coordonnees.FormatEmailNonValide);
            }
        }

        public string Email { get { return GetValue<string>(EmailProperty); } set { SetValue<string>(EmailProperty, value); } }
        public DocumentCst.TypeDocumentEnum TypeDocument { get { return GetValue<DocumentCst.TypeDocumentEnum>(TypeDocumentProperty); } set { SetValue<DocumentCst.TypeDocumentEnum>(TypeDocumentProperty, value); } }
        public bool EstEnvoiTicketActif { get { return GetValue<bool>(EstEnvoiTicketActifProperty); } set { SetValue<bool>(EstEnvoiTicketActifProperty, value); } }
        public decimal MontantTicket { get { return GetValue<decimal>(MontantTicketProperty); } set { SetValue<decimal>(MontantTicketProperty, value); } }
        public decimal MontantLimiteImpression { get { return GetValue<decimal>(MontantLimiteImpressionProperty); } set { SetValue<decimal>(MontantLimiteImpressionProperty, value); } }
    }
}
