using System.IO;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.Reporting.Windows.OpenXml;
using System.Reflection;
using Lanlavik.Windows;
using System.Collections.Generic;
using System;

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// <summary>
    /// Classe abstraite regroupant les méthodes commune d'export d'un registre
    /// </summary>
    /// <typeparam name="TReg">Type de Registre</typeparam>
    /// <typeparam name="TRegLigne">Type des lignes du Registre</typeparam>
    public abstract class RegistreExportManager<TReg, TRegLigne> where TReg : IRegistre<TRegLigne> where TRegLigne : ILigneRegistre
    {

        #region Private Templates Path

        /// <summary>
        /// Dictionnaire des correspondances de la Base de donnée sur le modèle Excel pour les données d'en-tête
        /// </summary>
        protected Dictionary<string, Action<NeedElementMappingEventArgs<TReg>>> RegBindings { get; private set; }

        /// <summary>
        /// Dictionnaire des correspondances de la Base de donnée sur le modèle Excel par itération de Tag (bloc de lignes)
        /// </summary>
        protected Dictionary<string, Action<NeedElementMappingEventArgs<TRegLigne>>> ItBindings { get; private set; }

        /// <summary>
        /// Conteneur du chemin du template
        /// </summary>
        protected string TemplatePath { get; set; }
        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de la classe d'export
        /// </summary>
        protected RegistreExportManager()
        {
            // Both maps are created before the derived constructor runs, so subclasses can fill
            // them straight away.
            RegBindings = new Dictionary<string, Action<NeedElementMappingEventArgs<TReg>>>();
            ItBindings = new Dictionary<string, Action<NeedElementMappingEventArgs<TRegLigne>>>();
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Ecriture du registre dans le fichier passé en paramètre
        /// </summary>
        /// <param name="fileStream">Fichier vers lequel on souhaite imprimer le registre</param>
        /// <param name="reg">Registre a exporter</param>
        public virtual void Print(Stream fileStream, TReg reg)
        {
            //On lit les templates directement dans la DLL Unlocalized
            using (Stream tplStream = Assembly.LoadFrom(Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ApplicationPath, "GC.Res.Unlocalized.dll")).GetManifestResourceStream("GC.Res.Unlocalized." + TemplatePath))
            using (TemplatedWorkbookIterationWriter<TReg, TRegLigne> workbookWriter = new
                TemplatedWorkbookIterationWriter<TReg, TRegLigne>(fileStream, tplStream))
            {
                // The handlers must be attached before Write, since the writer raises them while
                // it fills the template.
                workbookWriter.NeedIteration += WorkbookWriter_NeedIteration;
                workbookWriter.NeedRootElementMapping += WorkbookWriter_NeedRootElementMapping;
                workbookWriter.NeedIterationElementMapping += WorkbookWriter_NeedIterationElementMapping;
                workbookWriter.Write(reg);
            }
        }


        /// <summary>
        /// Attribution du contenu associé pour les données de chaque ligne
        /// </summary>
        /// <param name="sender">Expéditeur de l'évènement (le writer .xlsx)</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void WorkbookWriter_NeedIterationElementMapping(object sender, NeedElementMappingEventArgs<TRegLigne> e)
        {
            // Unknown keys are ignored, so the template may carry tags that this register does not
            // fill.
            if (ItBindings.ContainsKey(e.Key))
            {
                // Value is reset before each binding because the same event args may carry the
                // previous cell's value; bindings that write nothing conditionally then yield an
                // empty cell.
                e.Value = null;
                ItBindings[e.Key](e);
            }
        }

        /// <summary>
        /// Attribution du contenu associé pour les données d'en-tête
        /// </summary>
        /// <param name="sender">Expéditeur de l'évènement (le writer .xlsx)</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void WorkbookWriter_NeedRootElementMapping(object sender, NeedElementMappingEventArgs<TReg> e)
        {
            // Same rule as for rows: keys not mapped leave the cell untouched.
            if (RegBindings.ContainsKey(e.Key))
            {
                e.Value = null;
                RegBindings[e.Key](e);
            }
        }

        /// <summary>
        /// Itération de chaque ligne du registre
        /// </summary>
        /// <param name="sender">Expéditeur de l'évènement (le writer .xlsx)</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void WorkbookWriter_NeedIteration(object sender, NeedIterationEventArgs<TReg, TRegLigne> e)
        {
            // The lines of the declaration drive the row block; an empty list gives a workbook
            // with the header only.
            e.Iteration = e.Source.LigneDeclaration;
        }
        #endregion

    }
}
