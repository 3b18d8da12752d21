/*
 * Groups account identification, the packaging correspondence step and the product selection under
 * one root object. Each of these three stays null until assigned. Its key is a Guid generated for
 * every constructed instance, and the key's setter is private.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    [DataContract]
    public class CodeOnLine
    {
        [DataMember]
        [Key]
        public Guid IdFictifOutils {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
        private Guid _idFictifOutils = Guid.NewGuid();

        [DataMember]
        public CodeOnLineIdentification IdentificationCompte { get; set; }

        [DataMember]
        public CodeOnLineEtapeCorrespondanceConditionnement CorrespondanceConditionnement{ get; set; }

        [DataMember]
        public CodeOnLineSelectionProduits SelectionProduits { get; set; }
    }
}
