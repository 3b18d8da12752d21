using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Icone
    /// </summary>
    public class Icone
    {
        /// <summary>Property Code</summary>
        /// <returns>Code</returns>
        [Data.Key]
        public string Code { get; set; }

        /// <summary>Property Image</summary>
        /// <returns>Image</returns>
        public string Image { get; set; }
    }
}
