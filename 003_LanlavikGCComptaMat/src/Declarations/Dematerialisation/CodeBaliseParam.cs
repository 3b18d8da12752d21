// Missing from the first commit, written from the views that show it (part 015's DRM-help screen): the search
// parameters of the e-declaration tag lookup, the tags chosen and the kinds of lines they select.
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public class CodeBaliseParam
    {
        public CodeBaliseParam()
        {
            ListeCodeBalise = new List<CodeBaliseEnum>();
        }

        public bool? Acquittes { get; set; }
        public bool? Entrees { get; set; }
        public bool? Sorties { get; set; }
        public bool? Suspendus { get; set; }
        public List<CodeBaliseEnum> ListeCodeBalise { get; set; }
        public ParametreCst.TypeDRMPortailDemat TypePortailDemat { get; set; }
        public ParametreCst.StatutDeclarantEnum StatutDeclarant { get; set; }
    }
}
