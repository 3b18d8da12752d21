// Members of a line of the other-article purchase (columns AchatAutreArticleId, ContenantId and NrTitreMvt) that part 014's DAL and service read and write.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class AchatAutreArticleDetail
    {
        [DataMember] public Guid AchatAutreArticleId { get; set; }
        [DataMember] public Guid? ContenantId { get; set; }
        [DataMember] public string NrTitreMvt { get; set; }
    }
}
