using Lanlavik.Data.FormatState;

using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Contient les informations d'état d'affichage de colonnes dynamiques nécessaires à la sauvegarge.
  /// </summary>
  public class ColonnesDynamiquesFormatStateEventArgs : EventArgs
  {
    /// <summary>
    /// Obtient ou définit l'état d'affichage des colonnes dynamiques.
    /// </summary>
    /// <returns>État d'affichage des colonnes dynamiques de l'USC de travaux de tiers.</returns>
    public ExtendedDataGridFormatState FormatState { get; set; }
  }
}
