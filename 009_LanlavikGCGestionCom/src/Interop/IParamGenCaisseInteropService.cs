/*
 * One call takes an Article and reports errors through an out BusinessResult; the other takes
 * nothing and returns its BusinessResult.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IParamGenCaisseInteropService
    {
        void MajLibLongCommentaire(Article article, out BusinessResult br);

        BusinessResult InvaliderCacheEtMettreAJourParamGenCaisse();
    }
}
