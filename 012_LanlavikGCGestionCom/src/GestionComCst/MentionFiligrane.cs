// Missing from the first commit, written from its caller (DocumentInteropService, which stamps a reprinted
// document): the watermark mentions.
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static class MentionFiligrane
    {
        // no file shows this value; chosen
        public const string Duplicata = "DUPLICATA";
    }
}
