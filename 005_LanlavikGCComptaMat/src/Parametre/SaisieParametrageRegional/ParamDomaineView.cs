// Missing from the first commit, written from its callers (the regional settings entry, which shows the stamping machine
// only while the domain's printed-title counter is zero): the view of the domain's settings (ParamDomaine).
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional
{
    public class ParamDomaineView : EntityViewBase<ParamDomaine>
    {
        public static readonly EntityInstanceProperty<ParamDomaine, ParamDomaineView> ParamDomaineViewInstance = new EntityInstanceProperty<ParamDomaine, ParamDomaineView>();

        public static readonly EntityValueProperty<ParamDomaine, ParamDomaineView, Guid> IdProperty = new EntityValueProperty<ParamDomaine, ParamDomaineView, Guid>("Id");

        public static readonly EntityValueProperty<ParamDomaine, ParamDomaineView, int> CptTitreEmpreinteProperty = new EntityValueProperty<ParamDomaine, ParamDomaineView, int>("CptTitreEmpreinte");

        public Guid Id
        {
            get { return GetValue(IdProperty); }
        }

        public int CptTitreEmpreinte
        {
            get { return GetValue(CptTitreEmpreinteProperty); }
        }
    }
}
