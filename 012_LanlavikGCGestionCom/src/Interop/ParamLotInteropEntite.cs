using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
	/// Classe ParamLotInteropEntite
    /// Sert à regrouper les param de l'action à réaliser sur un lot
	/// </summary>    
	[DataContract ( Namespace="" )]
	public class ParamLotInteropEntite
	{
        /// <summary>
        /// The serializer does not run this initializer when reading, so a message without
        /// ListeProduitId leaves the property null.
        /// </summary>
        private GuidCollectionContainer _listeProduitId = new GuidCollectionContainer();
        /// <summary>
        /// Liste des id produit
        /// </summary>
        [ DataMember ( Order=0 ) ]
        public GuidCollectionContainer ListeProduitId
        {
            get { return _listeProduitId; }
            // The private setter lets deserialization assign the container while other code can
            // only fill the existing one.
            private set { _listeProduitId = value; }
        }

        /// <summary>
        /// Est-ce que l'on est en version Xviti (Saisie de lot en GP Viti)
        /// </summary>
        [ DataMember ( Order=1 ) ]
        public bool LogicielViticol { get; set; }

	}
}
