namespace Lanlavik.GC.GestionCom.Reglements
{
    public static partial class ReglementCst
    {
        /// <summary>Icon codes of payment modes that are not images: "NonAutoriser" marks a mode shown without an icon (the till's no-payment entry).</summary>
        public static class CodeIconeModeRglt
        {
            // no file shows this value; chosen (its name, as ModeReglementCode.Aucun)
            public const string NonAutoriser = "NonAutoriser";
        }
    }
}
