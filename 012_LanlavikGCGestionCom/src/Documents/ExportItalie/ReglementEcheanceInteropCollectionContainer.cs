/*
 * Wraps a ReglementEcheanceInteropCollection in an Items data member that is empty on a new
 * instance; the public setter lets callers replace it or set it to null.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
	[DataContract]
	public class ReglementEcheanceInteropCollectionContainer
	{

        private ReglementEcheanceInteropCollection _items = new ReglementEcheanceInteropCollection();

        [DataMember]
        public ReglementEcheanceInteropCollection Items
        {
            get { return _items; }
            set { _items = value; }
        }
		
    }

}
