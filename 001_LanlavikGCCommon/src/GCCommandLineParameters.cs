/*
 * Defines the settings group named "Default" and reaches it through Default, which builds one
 * synchronized instance per thread on first read; that instance creates its EntreeSection on first
 * use and reuses it afterwards.
 */
using System.Configuration;

using Lanlavik.GC.Common.Resources;
using Lanlavik.Configuration;
using System;

namespace Lanlavik.GC.Common
{
    [SettingsGroupName("Default")]
    public class GCCommandLineParameters : ParameterSectionBase
    {


        #region Singleton
        /// <summary>
        /// Each thread has its own copy of this field, so each thread that reads Default builds and
        /// keeps its own instance.
        /// </summary>
        [ThreadStatic()]
        private static GCCommandLineParameters defaultInstance = null;

        public static GCCommandLineParameters Default 
        {
            get { 
                if (defaultInstance == null)
                {
                    defaultInstance = (GCCommandLineParameters)System.Configuration.SettingsBase.Synchronized(new GCCommandLineParameters());
                }
                return defaultInstance;
            }  
        }
        #endregion

        #region Attributs privés
        private EntreeSection _entree;
        #endregion

        #region Section Entrées
        /// <summary>
        /// Entrée associée à l'argument de ligne de commande EntreesSorties
        /// </summary>
        public EntreeSection Entree
        {
            get
            {
                if (_entree == null)
                {
                    // Passing this ties the section to its owning parameters object.
                    _entree = new EntreeSection(this);
                }
                return _entree;
            }
        }
        #endregion
        
    }

}
