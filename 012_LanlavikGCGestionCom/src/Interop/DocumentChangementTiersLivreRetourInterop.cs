using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
    /// Classe regroupant une collection de document en erreur lors du changement de tiers livrés
    /// </summary>
	[DataContract ( Namespace = "" )]
	public class DocumentChangementTiersLivreRetourInterop
	{
        /// <summary>
        /// When the reply is deserialized this initializer does not run. If the message has no
        /// ListeDocumentErreur element, the property stays null, so an absent list is not the same
        /// as an empty one.
        /// </summary>
        private Common.GuidCollectionContainer _ListeDocumentErreur = new Common.GuidCollectionContainer();
        /// <summary>
        /// Collection des Id de document non modifiés
        /// </summary>
        [ DataMember ( Order = 0 ) ]
        public Common.GuidCollectionContainer ListeDocumentErreur
        {
            get { return _ListeDocumentErreur; }
            set { _ListeDocumentErreur = value; }
        }
	}
}
