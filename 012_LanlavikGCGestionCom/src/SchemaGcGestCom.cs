/*
 * Schema descriptor that passes itself to SchemaBase and whose Name is the fixed string GcGestCom.
 */
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom
{
    public class SchemaGcGestCom : SchemaBase<SchemaGcGestCom>
    {
        /// <summary>
        /// <para>Nom du schema</para>
        /// </summary>
        public override string Name
        {
            get { return "GcGestCom"; }
        }
    }
}
