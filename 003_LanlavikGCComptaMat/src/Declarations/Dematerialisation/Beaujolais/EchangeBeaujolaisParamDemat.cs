/*
 * Carries NbDecimalesTAV, DtFinDeclaration, EstControleParametres and StatutDeclarant as data
 * contract members only, with none of the XML mapping attributes used by the exchange types beside
 * it.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [DataContract]
    public class EchangeBeaujolaisParamDemat
    {
        [DataMember]
        public int NbDecimalesTAV { get; set; }

        [DataMember]
        public DateTime DtFinDeclaration { get; set; }

        [DataMember]
        public Boolean EstControleParametres { get; set; }

        [DataMember]
        public ParametreCst.StatutDeclarantEnum StatutDeclarant { get; set; }
    }
}
