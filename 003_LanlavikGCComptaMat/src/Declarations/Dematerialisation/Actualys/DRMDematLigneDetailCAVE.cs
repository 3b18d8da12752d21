/*
 * A CAVE detail movement: it inherits CategorieMvt and TypeMouvement, then adds a decimal Volume
 * and a list of complements carrying per-document, contract, country or buyer data.
 */
using Lanlavik.GC.Common.Entities;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys
{
    [DataContract]
    public class DRMDematLigneDetailCAVE : DRMDematLigneActualys
    {
        private List<DRMDematLigneDetailCAVECompl> _complements = new List<DRMDematLigneDetailCAVECompl>();

        [DataMember]
        public decimal Volume { get; set; }

        [DataMember]
        public List<DRMDematLigneDetailCAVECompl> Complements { get { return _complements; } private set { _complements = value; } }
    }
}
