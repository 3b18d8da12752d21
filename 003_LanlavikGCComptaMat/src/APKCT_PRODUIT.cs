namespace Lanlavik.GC.ComptaMat.APKEY
{
    /// <summary>
    /// Vue clé du produit de la comptabilité matières (APKEY). ImpressionBordereauExpeditionDAL ne la nomme que par un alias
    /// et n'en lit aucun membre.
    /// </summary>
    public class APKCT_PRODUIT
    {
    }
}
