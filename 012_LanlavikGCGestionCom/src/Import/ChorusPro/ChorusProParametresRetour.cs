/*
 * Paging figures returned with a search: current page, page count, results per page and total; any
 * key absent from the reply leaves its field at 0.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    [DataContract]
    public class ChorusProParametresRetour
    {
        [DataMember(Name = "pageCourante")]
        public int PageCourante { get; set; }


        [DataMember(Name = "pages")]
        public int Pages { get; set; }


        [DataMember(Name = "nbResultatsParPage")]
        public int NbResultatsParPage { get; set; }


        [DataMember(Name = "total")]
        public int Total { get; set; }
    }
}
