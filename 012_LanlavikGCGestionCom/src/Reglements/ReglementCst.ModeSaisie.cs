namespace Lanlavik.GC.GestionCom.Reglements
{
    public static partial class ReglementCst
    {
        /// <summary>How a payment or document was entered (named by the till's payment and "other actions" screens): at the till.
        /// The value is the documents' entry mode for the till (DocumentCst's TYPE_MODE_SAISIE_TPV).</summary>
        public static class ModeSaisie
        {
            public const string TPV = "TPV";
        }
    }
}
