/*
 * Schema descriptor, built like SchemaGcGestCom, whose Name is the literal Paradox.
 */
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom
{    
    public class SchemaParadox : SchemaBase<SchemaParadox>
    {
        public override string Name
        {
            get { return "Paradox"; }
        }
    }
}
