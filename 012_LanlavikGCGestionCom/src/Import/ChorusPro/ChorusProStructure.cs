/*
 * Wraps a ChorusProContenuStructure under a "structure" key, nesting its two identifier fields one
 * level down.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    [DataContract]
    public class ChorusProStructure
    {
        [DataMember(Name = "structure")]
        public ChorusProContenuStructure Structure { get; set; }
    }
}
