using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Text;
using System.Windows;

namespace Lanlavik.GC.GestionCom.TPV.SaisieDuplicationParametrageTPV
{
    public class DuplicationParametrageTPVUIView : EntityViewBase<DuplicationParametrageTPVUI>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<DuplicationParametrageTPVUI, DuplicationParametrageTPVUIView> DuplicationParametrageTPVUIViewInstance =
            new EntityInstanceProperty<DuplicationParametrageTPVUI, DuplicationParametrageTPVUIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<DuplicationParametrageTPVUI, DuplicationParametrageTPVUIView, System.Guid> ListeSitesAParametrerProperty =
            new EntityListPrimitiveProperty<DuplicationParametrageTPVUI, DuplicationParametrageTPVUIView, System.Guid>("ListeSitesAParametrer");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DuplicationParametrageTPVUI, DuplicationParametrageTPVUIView, Guid> SiteOrigineIdProperty =
            new EntityValueProperty<DuplicationParametrageTPVUI, DuplicationParametrageTPVUIView, Guid>("SiteOrigineId");

        static DuplicationParametrageTPVUIView()
        {
            DuplicationParametrageTPVUIViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<DuplicationParametrageTPVUI, DuplicationParametrageTPVUIView>>(DuplicationParametrageTPVUIViewInstance_Validating);
        }

        private static void DuplicationParametrageTPVUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DuplicationParametrageTPVUI, DuplicationParametrageTPVUIView> e)
        {
            BusinessResult<IList<ParamGenCaisseListe>> brListeParamGenCaisseListe = ServiceProviderHelper<IParamGenCaisseService>.Instance.ChargerListeParamGenCaisseListe();
            e.BusinessResult.Merge(brListeParamGenCaisseListe);

            if (e.BusinessResult.IsSuccess)
            {
                List<Guid> listeSitesDejaParametres = new List<Guid>();

                foreach (Guid siteId in e.EntityView.ListeSitesAParametrer)
                {
                    if (brListeParamGenCaisseListe.Value.Any(x => x.SiteId.IsEqual(siteId)))
                    {
                        listeSitesDejaParametres.Add(siteId);
                    }
                }

                if (listeSitesDejaParametres.Any())
                {
                    StringBuilder builder = new StringBuilder();

                    foreach (Guid siteId in listeSitesDejaParametres)
                    {
                        BusinessResult<Site> brSite = e.EntityView.Module.InstanceFor<GC.GestionCom.Tiers.SiteUIService>().DonnerElement(siteId);
                        e.BusinessResult.Merge(brSite);

                        if (!e.BusinessResult.IsSuccess)
                        {
                            break;
                        }

                        builder.AppendFormat("- {0} : {1}", brSite.Value.Code, brSite.Value.Nom);
                        builder.AppendLine();
                    }

                    if (e.BusinessResult.IsSuccess && DialogBox.ShowMessage(GestionCom.BusinessErrorResGestionCom.ParamGenCaisse.ParametrageDejaExistant, MessageBoxButton.YesNo, builder.ToString()) == MessageBoxResult.No)
                    {
                        e.BusinessResult.AddError(GestionCom.BusinessErrorKindsGestionCom.ParamGenCaisse.DuplicationPasRealisee, GestionCom.BusinessErrorResGestionCom.ParamGenCaisse.DuplicationPasRealisee);
                    }
                }
            }
        }

        [DependOn("SiteOrigineId")]
        public string LibelleSite
        {
            get
            {
                BusinessResult<Site> brSite = Module.InstanceFor<GC.GestionCom.Tiers.SiteUIService>().DonnerElement(SiteOrigineId);

                if (CheckBusinessResult(brSite) && brSite.Value != null)
                {
                    return brSite.Value.Nom;
                }
                return string.Empty;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<System.Guid> ListeSitesAParametrer
        {
            get
            {
                return GetValue(DuplicationParametrageTPVUIView.ListeSitesAParametrerProperty);
            }
            set
            {
                SetValue(DuplicationParametrageTPVUIView.ListeSitesAParametrerProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SiteOrigineId
        {
            get
            {
                return GetValue(DuplicationParametrageTPVUIView.SiteOrigineIdProperty);
            }
            set
            {
                SetValue(DuplicationParametrageTPVUIView.SiteOrigineIdProperty, value);
            }
        }
    }
}
