using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
    /// Classe regroupant une collection de document pour le changement de tiers livré
    /// </summary>
	[DataContract ( Namespace = "" )]
	public class DocumentChangementTiersLivreInterop
	{
        /// <summary>
        /// The serializer does not run this initializer when it reads a message, so the list starts
        /// empty only for instances built in code.
        /// </summary>
        private Common.GuidCollectionContainer _ListeDocument = new Common.GuidCollectionContainer();
        /// <summary>
        /// Collection des Id de document à modifier le tiers livré
        /// </summary>
        [ DataMember ( Order = 0 ) ]
        public Common.GuidCollectionContainer ListeDocument
        {
            get { return _ListeDocument; }
            // The setter is public, so callers can assign null. Readers should not assume the
            // getter always returns a container.
            set { _ListeDocument = value; }
        }

        /// <summary>
        /// Id du nouveau tiers livré
        /// </summary>
        [ DataMember ( Order = 1 ) ]
        public Guid TiersLivreId { get; set; }
	}
}
