/*
 * Holds the product filter code with a Guid key created per instance. CodeFiltre stays null until
 * a caller sets it, and it carries no DataMember attribute.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    public class CodeOnLineSelectionProduits
    {
        [DataMember]
        [Key]
        public Guid IdFictifOutils {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }

        public string CodeFiltre { get; set; }

        private Guid _idFictifOutils = Guid.NewGuid();
    }
}
