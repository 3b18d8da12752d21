using System;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.IO;
namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe helper pour le bon fonctionnement des liens entre GCW/SetupCentral (passage obligatoire par des fichiers
    /// ini en dur dans un premier temps).
    /// </summary>
    public static class GCActiviteHelper
    {
        /// <summary>
        /// Chemin vers le fichier contenant les paramètres de lancement de l'activité choisie GC par GCW
        /// </summary>
        public static string PathGCWIniFile
        {
            // The INI file sits next to the executing assembly, not in the working directory.
            get { return System.IO.Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName + "\\" + CommonCst.GCAppliIni; }
        }

        /// <summary>
        /// Initial value is the enum default; the file is read while the field equals NonVide.
        /// </summary>
        private static CommonCst.LogicielGC _premierLogicielUtilise;

        private static bool? _estSetupCentral;

        /// <summary>
        /// Récupère le premier logiciel utilisé par l'utilisateur;
        /// </summary>
        public static CommonCst.LogicielGC PremierLogicielUtilise
        {
            get
            {
                // Nothing is read when the file is missing or has no GC section, and the field
                // keeps its current value.
                if (_premierLogicielUtilise == CommonCst.LogicielGC.NonVide && System.IO.File.Exists(PathGCWIniFile))
                {
                    var iniDoc = new IniDocument(PathGCWIniFile);
                    var section = iniDoc.Sections["GC"];
                    if (section != null)
                    {
                        _premierLogicielUtilise = EnumHelper.GetValueOfEnum<CommonCst.LogicielGC>(section.GetValue("Activite"));
                    }
                }

                return _premierLogicielUtilise;
            }
        }

        /// <summary>
        /// Définit le premier logiciel utilisé.
        /// </summary>
        /// <param name="logicielUtilise">le logiciel utilisé.</param>
        public static void SetPremierLogicielUtilise(CommonCst.LogicielGC logicielUtilise)
        {
            _premierLogicielUtilise = logicielUtilise;
            // Undefined is kept in memory only and never written to the file.
            if (_premierLogicielUtilise != CommonCst.LogicielGC.Undefined)
            {
                var iniDoc = new IniDocument(PathGCWIniFile);
                var section = iniDoc.Sections["GC"];
                // The file is only rewritten when the stored activity differs, compared ignoring
                // case. The GC section is used without a null check here.
                if (!string.Equals(section.GetValue("Activite"), EnumHelper.GetDataValue(logicielUtilise), StringComparison.OrdinalIgnoreCase))
                {
                    section.Set("Activite", EnumHelper.GetDataValue(logicielUtilise));
                    iniDoc.Save(PathGCWIniFile);
                }
            }
        }

        /// <summary>
        /// Détermine si on est en mode Setup Central ou non
        /// </summary>
        public static bool EstSetupCentral
        {
            get
            {
                // Read once and cached for the process lifetime; later changes to the file are not
                // seen.
                if (!_estSetupCentral.HasValue)
                {
                    var iniDoc = new IniDocument(PathGCWIniFile);
                    var section = iniDoc.Sections["GC"];
                    if (section != null)
                    {
                        // NB : les true / false sont enregistrés en 1 ou 0
                        _estSetupCentral = int.Parse(section.GetValue("sitecentral"), System.Globalization.CultureInfo.CurrentCulture) == 1;
                    }
                    else
                    {
                        // A missing section returns false without caching it, so the file is read
                        // again on the next call.
                        return false;
                    }
                }

                return _estSetupCentral.Value;
            }
        }
    }
}
