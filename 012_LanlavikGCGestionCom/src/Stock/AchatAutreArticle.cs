// Members of the other-article purchase (column Id of its table) that part 014's DAL and service read and write.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class AchatAutreArticle
    {
        [DataMember] public Guid Id { get; set; }
    }
}
