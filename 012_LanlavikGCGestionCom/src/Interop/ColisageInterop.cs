using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Info du colisage
    /// </summary>
	public class ColisageInteropCollection : List<ColisageInterop> { }

    /// <summary>
    /// Collection des colisages
    /// </summary>
    public class ColisageInteropCollectionContainer
    {
        /// <summary>
        /// XmlSerializer calls the constructor, so this list exists before elements are added to
        /// it. Without the initializer, the get-only property would hold null with nothing able to
        /// set it.
        /// </summary>
        private ColisageInteropCollection _items = new ColisageInteropCollection();
        /// <summary>
        /// Collection
        /// </summary>
        public ColisageInteropCollection Items
        {
            // The list is read-only, so the container always owns a single list for its whole
            // life.
            get { return _items; }
        }
	}

    /// <summary>
    /// Info du colisage
    /// </summary>
    public class ColisageInterop
	{
        /// <summary>
        /// Identifiant (Uniqueidentifier)
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant du document (Uniqueidentifier)
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Nombre de colis
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int NbColis { get; set; }

        /// <summary>
        /// Capacité théorique
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public double CapaciteTheorique { get; set; }

        /// <summary>
        /// No du 1er colis
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int NrDebut { get; set; }

        /// <summary>
        /// No du dernirer colis
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int NrFin { get; set; }

        /// <summary>
        /// Identifiant de l'emballage (Uniqueidentifier)
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Guid EmballageId { get; set; }

        /// <summary>
        /// Identifiant de l'expédition (Uniqueidentifier)
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Guid ExpeditionId { get; set; }

        /// <summary>
        /// Starts as an empty container so a colisage with no details serializes as empty rather
        /// than missing.
        /// </summary>
        private ColisageDetailInteropCollectionContainer _Details = new ColisageDetailInteropCollectionContainer();
        /// <summary>
        /// Détails d'un colisage
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public ColisageDetailInteropCollectionContainer Details
        {
            // Can return null if a caller assigned null through the setter below.
            get { return _Details; }
            // A public setter lets XmlSerializer or callers swap in a whole container. Earlier
            // references to the old container keep the old details.
            set { _Details = value; }
        }
    }
}
