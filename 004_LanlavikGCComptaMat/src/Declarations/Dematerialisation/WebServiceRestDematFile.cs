namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// A file posted to a declaration portal's web service: the form field that carries it, its
    /// content type, its name and its text.
    /// </summary>
    public class WebServiceRestDematFile
    {
        public string Parametre { get; set; }

        public string TypeFichier { get; set; }

        public string NomFichier { get; set; }

        public string Fichier { get; set; }
    }
}
