using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// A list of ReglementEcheanceInterop that CollectionDataContract makes serialize as a plain
    /// sequence of items.
    /// </summary>
    [CollectionDataContractAttribute]
	public class ReglementEcheanceInteropCollection : List<ReglementEcheanceInterop>
	{

		#region Constructeurs de la classe

		public ReglementEcheanceInteropCollection(){}

		#endregion

	}

}
