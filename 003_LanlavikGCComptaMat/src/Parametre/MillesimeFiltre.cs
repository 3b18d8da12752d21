/*
 * Serializable filter carrying a list of Guids. The list starts empty and its setter is private,
 * so callers add ids instead of assigning a new list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class MillesimeFiltre
    {
         [DataMember]
         public List<Guid> ListeId { get { return _listeId; } private set  { _listeId = value; } }
         private List<Guid> _listeId = new List<Guid>() ;
    }
}
