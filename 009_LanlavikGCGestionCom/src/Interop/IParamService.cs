/*
 * A single bool query with no input that reports errors through an out BusinessResult.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IParamService
    {
        bool ExistenceBib(out Lanlavik.Data.BusinessResult businessResult);
    }

}
