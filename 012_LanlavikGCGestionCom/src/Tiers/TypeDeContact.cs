/*
 * Data contract pairing a MoyenContact with a TypeContactEnum value. Its key IdFictifOutils is a
 * new Guid per instance, which only the class or the serializer can replace.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class TypeDeContact
    {
        [DataMember]
        public MoyenContact MoyenContact { get; set; }
        [DataMember]
        public TypeContactEnum UtilisationMoyenContact { get; set; }

        Guid _idFictifOutils = Guid.NewGuid();
        [DataMember, Key]
        public Guid IdFictifOutils
        {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
    }
}
