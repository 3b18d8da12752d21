using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Retour de la modification manuelle du texte d'un mail
    /// </summary>
    public class MailModificationTexteInterop
    {
        /// <summary>
        /// Sujet du mail
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public String Title { get; set; }

        /// <summary>
        /// Corps en html du mail
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 ContentHtml { get; set; }

        /// <summary>
        /// Corps en texte du mail
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 ContentText { get; set; }

        /// <summary>
        /// Liste des adresses du champ du masque
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 MailsMasque { get; set; }

        /// <summary>
        /// Liste des adresses en copie
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 MailsCopie { get; set; }

        /// <summary>
        /// Liste des adresses
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 Mails { get; set; }

        /// <summary>
        /// Indique si les destinataires ont changé
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public bool MailsModifie { get; set; }

        /// <summary>
        /// Indique si les destinataires en copie ont changé
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public bool MailsCopieModifie { get; set; }

        /// <summary>
        /// Indique si les destinataires en masque ont changé
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public bool MailsMasqueModifie { get; set; }

        /// <summary>
        /// Pièce jointes modifiées
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public StringCollectionContainer2 PiecesJointes { get; set; }

        /// <summary>
        /// Indique si les pièces jointes ont été modifiées
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public bool PiecesJointesModifiees { get; set; }

        /// <summary>
        /// Indique si la modification du mail doit être annulée
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public bool Annuler { get; set; }

        
    }
}
