// GC's own resource keys (Lanlavik GC) of the ChorusPro web-service errors, named by part 013's ChorusProWebServiceRules;
// no file shows the keys: they follow the class and member names.
namespace Lanlavik.GC.GestionCom
{
    public static partial class BusinessErrorResGestionCom
    {
        public static class ChorusProWebService
        {
            public static readonly string ErreurInterneServeur = "GestionCom.ChorusProWebService.ErreurInterneServeur";
            public static readonly string ErreurGeneriqueWebService = "GestionCom.ChorusProWebService.ErreurGeneriqueWebService";
            // named by ChorusProWebServiceHelper (part 015); keys chosen as the ones beside them
            public static readonly string ErreurJetonVide = "GestionCom.ChorusProWebService.ErreurJetonVide";
            public static readonly string ErreurReponseDSIVide = "GestionCom.ChorusProWebService.ErreurReponseDSIVide";
        }
    }
}
