/*
 * Backs the CodeOnLine screen's root view, which owns a CodeOnLine view and a CodeOnLineEnvoi
 * view, both created empty as defaults for each new entity. It also holds a GLN value that follows
 * the billing company chosen in the nested identification view. When an identification view
 * belonging to this screen is initialized, or its EntrepriseFacturanteId changes, the company's
 * EDI settings are fetched through ParamEDISocieteUIService and their GLN is copied here.
 * GLNVisuel and VisibiliteInfoParametrageGLN are derived from that GLN and the company id.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Server;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Primitives;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Linq;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.UI;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    public class CodeOnLineUIView : EntityViewBase<CodeOnLineUI>
    {
        public static readonly EntityInstanceProperty<CodeOnLineUI, CodeOnLineUIView> CodeOnLineUIViewInstance
            = new EntityInstanceProperty<CodeOnLineUI, CodeOnLineUIView>();
        public static readonly EntityValueProperty<CodeOnLineUI, CodeOnLineUIView, Guid> IdFictifProperty
            = new EntityValueProperty<CodeOnLineUI, CodeOnLineUIView, Guid>("IdFictif");
        public static readonly EntityReferenceProperty<CodeOnLineUI, CodeOnLineUIView, CodeOnLine, CodeOnLineView> CodeOnLineProperty
            = new EntityReferenceProperty<CodeOnLineUI, CodeOnLineUIView, CodeOnLine, CodeOnLineView>("CodeOnLine");
        public static readonly EntityValueProperty<CodeOnLineUI, CodeOnLineUIView, string> GLNProperty
            = new EntityValueProperty<CodeOnLineUI, CodeOnLineUIView, string>("GLN");
        public static readonly EntityReferenceProperty<CodeOnLineUI, CodeOnLineUIView, CodeOnLineEnvoi, CodeOnLineEnvoiView> EnvoiProduitsProperty
            = new EntityReferenceProperty<CodeOnLineUI, CodeOnLineUIView, CodeOnLineEnvoi, CodeOnLineEnvoiView>("EnvoiProduits");

        /// <summary>
        /// The handlers are attached from the instance constructor to type-wide properties, so
        /// every view created adds its own handlers. EstIdentificationPropre is what stops one view
        /// from reacting to the identification views of other screens.
        /// </summary>
        public CodeOnLineUIView()
        {
            CodeOnLineUIViewInstance.Initialized += CodeOnLineUIViewInstance_Initialized;
            CodeOnLineUIViewInstance.SetDefaultValues += CodeOnLineUIViewInstance_SetDefaultValues;
            CodeOnLineIdentificationView.CodeOnLineIdentificationViewInstance.Initialized += CodeOnLineIdentificationViewInstance_Initialized;
            CodeOnLineIdentificationView.EntrepriseFacturanteIdProperty.Changed += EntrepriseFacturanteIdProperty_Changed;
        }

        void CodeOnLineUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CodeOnLineUI, CodeOnLineUIView> e)
        {
            // Each initialized instance gets a new random identifier, set through
            // SetValueWithoutEdit rather than the IdFictif setter.
            e.EntityView.SetValueWithoutEdit(IdFictifProperty, Guid.NewGuid());
        }

        void CodeOnLineUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CodeOnLineUI, CodeOnLineUIView> e)
        {
            // The child entities are created here so that CodeOnLine and EnvoiProduits are
            // non-null for a new entity. GLNVisuel and VisibiliteInfoParametrageGLN read
            // CodeOnLine.IdentificationCompte without a null check.
            e.NewEntity.CodeOnLine = new CodeOnLine();
            e.NewEntity.EnvoiProduits = new CodeOnLineEnvoi();
        }

        void CodeOnLineIdentificationViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CodeOnLineIdentification, CodeOnLineIdentificationView> e)
        {
            // Runs only for an identification view under this screen that already has a billing
            // company, so a loaded record gets its GLN filled in when it opens. Nothing is fetched
            // when the company id is null or empty.
            if (EstIdentificationPropre(e.EntityView) && !GuidHelper.IsNullOrEmpty(e.EntityView.EntrepriseFacturanteId))
            {
                BusinessResult result;
                ParamEDISociete paramEDISociete = e.EntityView.Module.InstanceFor<ParamEDISocieteUIService>().DonnerElementParSocieteId(e.EntityView.EntrepriseFacturanteId, out result);
                if (CheckBusinessResult(result)
                    && paramEDISociete != null)
                {
                    // Written with SetValueWithoutEdit, whereas the change handler below assigns
                    // through the GLN setter.
                    SetValueWithoutEdit(GLNProperty, paramEDISociete.GLN);
                }
            }
        }

        void EntrepriseFacturanteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CodeOnLineIdentification, CodeOnLineIdentificationView, Guid> e)
        {
            // Uses the same lookup as on initialization, keyed on e.CurrentValue, the new company
            // id. GLN keeps its previous value when the company is cleared, when the result check
            // fails, or when no EDI settings exist for that company.
            if (EstIdentificationPropre(e.EntityView) && !GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                BusinessResult result;
                var paramEDISociete = e.EntityView.Module.InstanceFor<ParamEDISocieteUIService>().DonnerElementParSocieteId(e.CurrentValue, out result);
                if (e.EntityView.CheckBusinessResult(result)
                    && paramEDISociete != null)
                {
                    GLN = paramEDISociete.GLN;
                }
            }
        }

        private bool EstIdentificationPropre(CodeOnLineIdentificationView vue)
        {
            // True only when the identification view's parent is a CodeOnLineView whose own parent
            // is this exact instance, compared by reference: identification, then CodeOnLine, then
            // this screen.
            var codeOnLine = vue.ParentView as CodeOnLineView;
            return codeOnLine != null && ReferenceEquals(codeOnLine.ParentView, this);
        }

        #region GLNVisuel
        [DependOn("GLN")]
        public string GLNVisuel
        {
            get
            {
                return CodeOnLineRules.DonnerTextePourVisuelGLN(CodeOnLine.IdentificationCompte.EntrepriseFacturanteId, GLN);
            }
        }
        #endregion GLNVisuel

        #region VisibiliteInfoParametrageGLN
        [DependOn("GLN")]
        public Visibility VisibiliteInfoParametrageGLN
        {
            get 
            {
                // With no billing company the hint is Collapsed. With a company but a blank or
                // whitespace GLN it is Visible. Once a GLN is present it is Collapsed again.
                if (GuidHelper.IsNullOrEmpty(CodeOnLine.IdentificationCompte.EntrepriseFacturanteId) || !string.IsNullOrWhiteSpace(GLN))
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;

            }
        }
        #endregion VisibiliteInfoParametrageGLN

        public Guid IdFictif
        {
            get { return GetValue(IdFictifProperty); }
            set { SetValue(IdFictifProperty, value); }
        }

        public CodeOnLineView CodeOnLine
        {
            get { return GetValue(CodeOnLineProperty); }
        }

        public string GLN
        {
            get { return GetValue(GLNProperty); }
            set { SetValue(GLNProperty, value); }
        }

        public CodeOnLineEnvoiView EnvoiProduits
        {
            get { return GetValue(EnvoiProduitsProperty); }
        }

    }
}
