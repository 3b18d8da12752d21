#region using
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
#endregion
namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Représentation d'un code-barres multiple décrit, selon les valeurs de
    /// l'entité <see cref="CodeBarreInfoMultDescription"/>
    /// </summary>
    [DataContract]
    public class CodeBarreInfoMultDescription
    {
        /// <summary>
        /// Starts as an empty list, so a newly constructed instance never returns null.
        /// DataContractSerializer does not run field initializers, though, so after deserialization
        /// the value comes only from the payload.
        /// </summary>
        private List<CodeBarreInfoMultElementDescription> _elementsDescription = new List<CodeBarreInfoMultElementDescription>();

        /// <summary>
        /// Indique si la description a été importée selon la norme ou non
        /// </summary>
        [DataMember]
        public bool EstImportNorme
        {
            get;
            set;
        }

        /// <summary>
        /// Id de l'entité
        /// </summary>
        [Data.KeyAttribute]
        [DataMember]
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Longueur totale du code-barres
        /// </summary>
        [DataMember]
        public byte LongueurCodeBarre
        {
            // Stored as a byte, so a barcode length cannot exceed 255.
            get;
            set;
        }

        /// <summary>
        /// Préfixe éventuel du code-barres
        /// </summary>
        [DataMember]
        public string Prefixe
        {
            get;
            set;
        }

        /// <summary>
        /// Description des éléments composants le code-barres
        /// </summary>
        [DataMember]
        public List<CodeBarreInfoMultElementDescription> ElementsDescription
        {
            get
            {
                return _elementsDescription;
            }
            // The private setter exists for the serializer. Callers fill the list in place rather
            // than replacing it.
            private set
            {
                _elementsDescription = value;
            }
        }
    }
}
