namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// La classe qui regroupe les listes des régularisations d'inventaire
    /// </summary>
    [DataContract]
    public class RegCaveDemarqueUI
    {
        /// <summary>
        /// La collection des enregistrements
        /// </summary>
        private List<RegCaveHisto> _FicIntegres = new List<RegCaveHisto>();
        /// <summary>
        /// Both lists are assigned only through the private setters during deserialization. When
        /// either is missing from the message it arrives null, since the initializers do not run.
        /// </summary>
        private List<RegCaveHisto> _FicNonIntegres = new List<RegCaveHisto>();

        /// <summary>
        /// Liste des fichiers intégrés
        /// </summary>
        [DataMember]
        public List<RegCaveHisto> FicIntegres
        {
            get { return _FicIntegres; }
            private set { _FicIntegres = value; }
        }

        /// <summary>
        /// Liste des fichiers non Intégrés
        /// </summary>
        [DataMember]
        public List<RegCaveHisto> FicNonIntegres
        {
            get { return _FicNonIntegres; }
            private set { _FicNonIntegres = value; }
        }
    }
}
