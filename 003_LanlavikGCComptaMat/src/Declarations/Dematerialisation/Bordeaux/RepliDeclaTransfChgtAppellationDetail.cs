/*
 * Holds one detail line of the internal replis total: a volume and a movement type, written as
 * volume then typeMvt.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    using System;
    using System.Xml.Serialization;

    [System.Serializable()]
    public class RepliDeclaTransfChgtAppellationDetail
    {

        /// <summary>
        /// Has no Specified flag, so volume is always written, with 0 as 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("volume", Order = 1)]
        public decimal Volume
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("typeMvt", Order = 2)]
        public TypeMvtRepDecTraType TypeMvt
        {
            get;
            set;
        }
    }


}
