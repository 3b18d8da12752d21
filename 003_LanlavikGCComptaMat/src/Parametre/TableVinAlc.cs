/*
 * Table descriptor whose Name is always "VinAlc". Each instance carries a caller-chosen alias and
 * is bound to SchemaGcComptaMat.Instance.
 */
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Description de la table VinAlc
    /// </summary>
    public class TableVinAlc : TableBase
    {
        public override string Name
        {
            get { return "VinAlc"; }
        }
        public TableVinAlc(string alias)
            : base(alias)
        {
            Schema = SchemaGcComptaMat.Instance;
        }
    }
}
