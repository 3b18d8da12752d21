// Missing from the first commit, written from its callers (part 015's ChorusPro and CodeOnLine web-service helpers):
// the reader and writer a caller may give the helper; when given, they read the answers and write the bodies (a
// string answer is still the body's text).
namespace Lanlavik.GC.Common
{
    public partial class WebServiceRESTHelper
    {
        /// <summary>Reads the answers' bodies, if set.</summary>
        public ILecteurReponseREST LecteurReponse { get; set; }

        /// <summary>Writes the requests' bodies, if set.</summary>
        public IRedacteurRequeteREST RedacteurRequete { get; set; }
    }
}
