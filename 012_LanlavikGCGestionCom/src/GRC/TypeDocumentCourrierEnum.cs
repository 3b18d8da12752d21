namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des types de document courrier possibles.
    /// </summary>
    public enum TypeDocumentCourrierEnum
    {
        /// <summary>
        /// Lettre.
        /// </summary>
        Lettre,

        /// <summary>
        /// Enveloppe.
        /// </summary>
        Enveloppe,

        /// <summary>
        /// Interne.
        /// </summary>
        Interne
    }
}
