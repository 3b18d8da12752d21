/*
 * Holds two non-nullable Guids, ProduitId and TiersId, each with a public getter and setter.
 */
using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class StatistiquesSurDocumentsFiltre
    {
        public Guid ProduitId
        {
            get;
            set;
        }
        public Guid TiersId
        {
            get;
            set;
        }
    }
}
