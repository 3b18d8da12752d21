using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Constantes qui permettent d'identifier un champ dans le Référential Generic (RG) mappant la table ClientInterop
    /// </summary>
    public static class ClientInteropBaseRGChampCst
    {
        /// <summary>
        /// Identifiant du champ id
        /// </summary>
        public static readonly string Id = "Id";

        /// <summary>
        /// Identifiant du champ Code
        /// </summary>
        public static readonly string Code = "Code";

        /// <summary>
        /// Identifiant du champ Nom
        /// </summary>
        public static readonly string Nom = "Nom";

        /// <summary>
        /// Identifiant du champ FamilleTiersId
        /// </summary>
        public static readonly string FamilleTiersId = "FamTiId";

        /// <summary>
        /// Identifiant du champ TauxRemiseLigneDocument
        /// </summary>
        public static readonly string TauxRemiseLigneDocument = "TxRem1";

        /// <summary>
        /// Identifiant du champ TauxRemisePiedDocument
        /// </summary>
        public static readonly string TauxRemisePiedDocument = "TxRem2";

        /// <summary>
        /// Identifiant du champ MontantEncours
        /// </summary>
        public static readonly string MontantEncours = "Encours";

        /// <summary>
        /// Identifiant du champ NrTva
        /// </summary>
        public static readonly string NrTva = "NrTva";

        /// <summary>
        /// Identifiant du champ NrAccise
        /// </summary>
        public static readonly string NrAccise = "NrAccise";

        /// <summary>
        /// Identifiant du champ blocnote
        /// </summary>
        public static readonly string BlocNote = "Rmq";

        /// <summary>
        /// Identifiant du champ ZlList1
        /// </summary>
        public static readonly string ZlList1 = "ZlList1";

        /// <summary>
        /// Identifiant du champ ZlList2
        /// </summary>
        public static readonly string ZlList2 = "ZlList2";

        /// <summary>
        /// Identifiant du champ ZlList3
        /// </summary>
        public static readonly string ZlList3 = "ZlList3";

        /// <summary>
        /// Identifiant du champ ZlList4
        /// </summary>
        public static readonly string ZlList4 = "ZlList4";

        /// <summary>
        /// Identifiant du champ ZlList5
        /// </summary>
        public static readonly string ZlList5 = "ZlList5";

        /// <summary>
        /// Identifiant du champ ZlList6
        /// </summary>
        public static readonly string ZlList6 = "ZlList6";

        /// <summary>
        /// Identifiant du champ ZlAlpha1
        /// </summary>
        public static readonly string ZlAlpha1 = "ZlAlpha1";

        /// <summary>
        /// Identifiant du champ ZlAlpha2
        /// </summary>
        public static readonly string ZlAlpha2 = "ZlAlpha2";

        /// <summary>
        /// Identifiant du champ ZlAlpha3
        /// </summary>
        public static readonly string ZlAlpha3 = "ZlAlpha3";

        /// <summary>
        /// Identifiant du champ ZlAlpha4
        /// </summary>
        public static readonly string ZlAlpha4 = "ZlAlpha4";

        /// <summary>
        /// Identifiant du champ ZlNum1
        /// </summary>
        public static readonly string ZlNum1 = "ZlNum1";

        /// <summary>
        /// Identifiant du champ ZlNum2
        /// </summary>
        public static readonly string ZlNum2 = "ZlNum2";

        /// <summary>
        /// Identifiant du champ ZlNum3
        /// </summary>
        public static readonly string ZlNum3 = "ZlNum3";

        /// <summary>
        /// Identifiant du champ ZlNum4
        /// </summary>
        public static readonly string ZlNum4 = "ZlNum4";

        /// <summary>
        /// Identifiant du champ ZlDate1
        /// </summary>
        public static readonly string ZlDate1 = "ZlDate1";

        /// <summary>
        /// Identifiant du champ ZlDate2
        /// </summary>
        public static readonly string ZlDate2 = "ZlDate2";

        /// <summary>
        /// Identifiant du champ Email
        /// </summary>
        public static readonly string Email = "Email";

        /// <summary>
        /// Identifiant du champ EstInutilisable
        /// </summary>
        public static readonly string EstInutilisable = "EstInutilisable";

        /// <summary>
        /// Identifiant du champ EstVisible
        /// </summary>
        public static readonly string EstVisible = "EstVisible";

        /// <summary>
        /// Identifiant du champ RemarqueLivraison
        /// </summary>
        public static readonly string RemarqueLivraison = "RmqLiv";

        /// <summary>
        /// Identifiant du champ GLNFacturation
        /// </summary>
        public static readonly string GLNFacturation = "GLNFacturation";

        /// <summary>
        /// Identifiant du champ GLNLivraison
        /// </summary>
        public static readonly string GLNLivraison = "GLNLivraison";

        /// <summary>
        /// Identifiant du compte centralisateur
        /// </summary>
        public static readonly string CompteCentralisateur = "CompteCentralisateur";
    }
}
