/*
 * Holds the settings for an advanced stock printout: a form code, the columns to print, the
 * columns to group by, a title and a totalling-unit label, all serialized as a data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// The empty namespace and the fixed Order values set the element names and their order in the
    /// serialized form.
    /// </summary>
    [DataContractAttribute(Namespace = "")]
    public class ImpressionStockParam
    {
        [DataMemberAttribute(Order = 0)]
        public string CodeForme { get; set; }
        [DataMemberAttribute(Order = 1)]
        public List<ImpressionStockAvanceColonneAEditer> LstColonnesAEditer { get; set; }
        [DataMemberAttribute(Order = 2)]
        public List<ImpressionStockAvanceColonneARegrouper> LstColonnesARegrouper { get; set; }
        [DataMemberAttribute(Order = 3)]
        public string TitreStockAvance { get; set; }
        [DataMemberAttribute(Order = 4)]
        public string MentionUniteTotalisation { get; set; }

        public ImpressionStockParam()
        {
        }
    }
}
