/*
 * Holds a till's currency settings under a string Key Id, as two lists: one of Piece items and one
 * of Billet items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lanlavik.Data;


namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class TPVParamCaisseMonnaie
    {
        #region Membres

        /// <summary>
        /// Both lists start empty and have private setters, so the settings are built by adding to
        /// them rather than by assigning new lists.
        /// </summary>
        private List<Piece> _pieces = new List<Piece>();
        private List<Billet> _billets = new List<Billet>();


        #endregion

        #region Properties

        [Key()]
        [DataMember()]
        public string Id { get; set; }

        [DataMember()]
        public List<Piece> Pieces
        {
            get { return _pieces; }
            private set { _pieces = value; }
        }

        [DataMember()]
        public List<Billet> Billets
        {
            get { return _billets; }
            private set { _billets = value; }
        }

        #endregion
    }
}
