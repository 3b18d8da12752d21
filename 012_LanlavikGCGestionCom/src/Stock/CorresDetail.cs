/*
 * Groups the CodeCorresp mappings for one functionality and correspondence type, the two together
 * forming the key; TypeCorresEnum comes from StockCst through the static using.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using static Lanlavik.GC.GestionCom.Stock.StockCst;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class CorresDetail
    {
        [DataMember, Lanlavik.Data.Key()]
        public string FonctionnaliteCorresId { get; set; }
        [DataMember, Lanlavik.Data.Key()]
        public TypeCorresEnum TypeCorresId { get; set; }
        [DataMember]
        public string TypeCorresLibelle { get; set; }
        /// <summary>
        /// Created empty so Codes is never null on a new instance.
        /// </summary>
        private List<CodeCorresp> _Codes = new List<CodeCorresp>();
        [DataMember]
        public List<CodeCorresp> Codes
        {
            get { return this._Codes; }
            private set { this._Codes = value; }
        }
    }
}
