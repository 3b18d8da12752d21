/*
 * Pairs a Code key with a Libelle and has no data-contract attributes.
 */
using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentZoneLibre
    {
        [Lanlavik.Data.KeyAttribute]
        public string Code { get; set; }
        public string Libelle { get; set; }
    }
}
