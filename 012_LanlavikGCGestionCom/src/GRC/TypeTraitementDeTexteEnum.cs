using Lanlavik.Data;
using System;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des types de traitement de texte possibles.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypeTraitementDeTexte")]
    [Flags]
    public enum TypeTraitementDeTexteEnum
    {
        /// <summary>
        /// Quand aucun type n'est adapté.
        /// </summary>
        [EnumValueDescription("AUCUN", "AUCUN")]
        None = 0x00,

        /// <summary>
        /// Microsoft Office Word.
        /// </summary>
        [EnumValueDescription("MSWOR", "MSWOR")]
        MicrosoftOfficeWord = 0x01,

        /// <summary>
        /// OpenOffice Writter.
        /// </summary>
        [EnumValueDescription("OPENW", "OPENW")]
        OpenOfficeWritter = 0x02,

        /// <summary>
        /// Office 365.
        /// </summary>
        [EnumValueDescription("MW365", "MW365")]
        MicrosoftOfficeWord365 = 0x04,

        /// <summary>
        /// Autre.
        /// </summary>
        /// <remarks>
        /// Lors de l'utilisation de ce type de traitement de texte, 
        /// on envoie juste le SmtpMessage à l'assistant de l'autre TTDeTexte et on le vérifie plus après.
        /// </remarks>
        [EnumValueDescription("AUTRE", "AUTRE")]
        AutreTraitementDeTexte = 0x08,

        // named by callers (the mailing's word-processor and model settings): the same word processors under their shorter names
        Aucun = None,
        AucunTraitementDeTexte = None,
        Word = MicrosoftOfficeWord,
        OpenOffice = OpenOfficeWritter,
        OpenOfficeWriter = OpenOfficeWritter,
        Word365 = MicrosoftOfficeWord365,
        Autre = AutreTraitementDeTexte,
        // named by the mailing letters' entry (its Word merge): the desktop Word and the Word of Office 365 under version names
        Word2003 = MicrosoftOfficeWord,
        Word2007 = MicrosoftOfficeWord365
    }
}
