// Stand-in for the maker's framework (Lanlavik.ServiceModel.ServiceContextBase): the base of the current service call's
// context (Lanlavik.Progiciel.ServiceModel.ServiceContext), which carries the client's language.
using System.Globalization;

namespace Lanlavik.ServiceModel
{
    public partial class ServiceContextBase
    {
        public static ServiceContextBase Current
        {
            get { return Lanlavik.Progiciel.ServiceModel.ServiceContext.Current; }
        }

        /// <summary>The calls carry no client culture here: the language is that of the culture the call runs under.</summary>
        public CultureInfo Language
        {
            get { return CultureInfo.CurrentUICulture; }
        }
    }
}

namespace Lanlavik.Progiciel.ServiceModel
{
    public partial class ServiceContext : Lanlavik.ServiceModel.ServiceContextBase
    {
    }
}
