// GC's own default values, written from their callers (013 GRCRules, 009 MoyenContactUIService).
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static partial class ValeursParDefaut
    {
        /// <summary>
        /// The code of the contact means that a new customer prefers. The contact means are a list the user keeps; no file
        /// shows this code; chosen: none (a new customer has no preferred contact means until one is picked).
        /// </summary>
        public static readonly string MoyenContactPreferentielClient = null;
    }
}
