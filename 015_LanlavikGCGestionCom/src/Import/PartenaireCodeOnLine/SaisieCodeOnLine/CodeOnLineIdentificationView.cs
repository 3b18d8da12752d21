using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;




namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine
{
    public class CodeOnLineIdentificationView : EntityViewBase<CodeOnLineIdentification>
    {
        public static readonly ViewValueProperty<CodeOnLineIdentificationView, int> ForcerSauvegardeProperty = new ViewValueProperty<CodeOnLineIdentificationView, int>("ForcerSauvegarde", ViewPropertyOptions.Internal);

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CodeOnLineIdentification, CodeOnLineIdentificationView> CodeOnLineIdentificationViewInstance = new EntityInstanceProperty<CodeOnLineIdentification, CodeOnLineIdentificationView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeOnLineIdentification, CodeOnLineIdentificationView, Guid> IdFictifOutilsProperty = new EntityValueProperty<CodeOnLineIdentification, CodeOnLineIdentificationView, Guid>("IdFictifOutils");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeOnLineIdentification, CodeOnLineIdentificationView, Guid> EntrepriseFacturanteIdProperty = new EntityValueProperty<CodeOnLineIdentification, CodeOnLineIdentificationView, Guid>("EntrepriseFacturanteId");

        static CodeOnLineIdentificationView()
        {
            CodeOnLineIdentificationViewInstance.Initialized += CodeOnLineIdentificationViewInstance_Initialized;
            CodeOnLineIdentificationViewInstance.SetDefaultValues += CodeOnLineIdentificationViewInstance_SetDefaultValues;
            CodeOnLineIdentificationViewInstance.Validating += CodeOnLineIdentificationViewInstance_Validating;
        }

        private static void CodeOnLineIdentificationViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CodeOnLineIdentification, CodeOnLineIdentificationView> e)
        {
            var parametresEDISociete = e.EntityView.Module.InstanceFor<ParamEDISocieteUIService>().DonnerListe();
            if (e.EntityView.CheckBusinessResult(parametresEDISociete) && (!CodeOnLineRules.ExisteUnGLN(parametresEDISociete.Value)))
            {
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedePlusieursSocietes)
                    e.EntityView.CheckBusinessWarning(BusinessErrorKindsGestionCom.CodeOnLine.ErreurEntrepriseGLN, BusinessErrorResGestionCom.CodeOnLine.AucuneEntrepriseGLN);
                else
                    e.EntityView.CheckBusinessWarning(BusinessErrorKindsGestionCom.CodeOnLine.ErreurEntrepriseGLN, BusinessErrorResGestionCom.CodeOnLine.EntrepriseDossierSansGLN);
            }
        }

        private static void CodeOnLineIdentificationViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CodeOnLineIdentification, CodeOnLineIdentificationView> e)
        {
            var parametresEDISociete = e.EntityView.Module.InstanceFor<ParamEDISocieteUIService>().DonnerListe();
            if (!e.EntityView.CheckBusinessResult(parametresEDISociete))
                return;

            CodeOnLineRules.InitialiserIdentification(e.NewEntity, parametresEDISociete.Value);
        }

        private static void CodeOnLineIdentificationViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<CodeOnLineIdentification, CodeOnLineIdentificationView> e)
        {
            BusinessResult localBR;
            ParamEDISociete paramEDISocieteEntrepriseFacturante = e.EntityView.Module.InstanceFor<ParamEDISocieteUIService>().DonnerElementParSocieteId(e.EntityView.EntrepriseFacturanteId, out localBR);
            e.BusinessResult.Merge(localBR);
            if (e.BusinessResult.IsSuccess)
                e.BusinessResult.Merge(CodeOnLineRules.ValiderCodeOnLineIdentification(e.EntityView.UpdatingEntity, paramEDISocieteEntrepriseFacturante));
        }

        public int ForcerSauvegarde
        {
            get { return GetValue<int>(ForcerSauvegardeProperty); }
            set { SetValue(ForcerSauvegardeProperty, value); }
        }

        [DependOn("EntrepriseFacturanteId")]
        public string EntrepriseFacturanteRaisonSociale
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(EntrepriseFacturanteId))
                    return String.Empty;

                var entrepriseFacturanteBR = Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(EntrepriseFacturanteId);
                if (!CheckBusinessResult(entrepriseFacturanteBR) || (entrepriseFacturanteBR.Value == null))
                    return String.Empty;
                 
                return EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturanteBR.Value);
            }
        }
        public static Visibility VisibiliteLookupEntrepriseFacturante
        {
            get
            {
                if (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedePlusieursSocietes)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        public static Visibility VisibiliteEntrepriseFacturanteRaisonSociale
        {
            get
            {
                if (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedePlusieursSocietes)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        public static Visibility VisibiliteInstructions
        {
            get
            {
                if (!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedePlusieursSocietes)
                    return Visibility.Collapsed;

                return Visibility.Visible;

            }
        }
    
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid IdFictifOutils
        {
            get { return GetValue<Guid>(IdFictifOutilsProperty); }
            set { SetValue(IdFictifOutilsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid EntrepriseFacturanteId
        {
            get { return GetValue<Guid>(EntrepriseFacturanteIdProperty); }
            set { SetValue(EntrepriseFacturanteIdProperty, value); }
        }
    }
}
