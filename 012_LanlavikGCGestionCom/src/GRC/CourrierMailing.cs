using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Courrier mailing
    /// </summary>
    [DataContract]
    public class CourrierMailing
    {
        /// <summary>
        /// Chemin du fichier du document du courrier mailing
        /// </summary>
        [DataMember]
        public string CheminTraitementTexte { get; set; }

        /// <summary>
        /// Date de dernière utilisation
        /// </summary>
        [DataMember]
        public DateTime DateDerniereUtilisation { get; set; }

        /// <summary>
        /// Liste des tiers n'ayant pas reçu leur courrier mailing en remplacant la variable par une valeur
        /// </summary>
        [DataMember]
        public List<TiersCourrierMailing> ListeTiersCourrierMailing
        {
            // The serializer fills this list from the payload even though the setter is private.
            get;
            // Callers outside the class can only add to or clear the list, never swap it.
            private set;
        }

        /// <summary>
        /// Nom du document du courrier mailing
        /// </summary>
        [DataMember]
        public string NomDocument { get; set; }

        /// <summary>
        /// Type de document
        /// </summary>
        [DataMember]
        public TypeDocumentCourrierEnum TypeDocument { get; set; }

       
        /// <summary>
        /// Constructeur
        /// </summary>
        public CourrierMailing()
        {
            // Applies only to instances built in code; deserialization skips the constructor, so a
            // payload without this member leaves the list null.
            ListeTiersCourrierMailing = new List<TiersCourrierMailing>();
        }

    }

}
