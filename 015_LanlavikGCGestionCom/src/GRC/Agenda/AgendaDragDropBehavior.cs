using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Controls;
using Lanlavik.GC.GestionCom.GestionComCst;

namespace Lanlavik.GC.GestionCom.GRC.Agenda
{
      /// <summary>
      /// Comportement d'un DragDrop pour un agenda.
      /// </summary>
      /// <remarks>Définit les règles pour un DragDrop sur un RDV ou une tâche</remarks>
      public class AgendaDragDropBehavior : ScheduleViewDragDropBehavior
      {
          /// <summary>
          /// Redéfinition de l'implémentation de CanDrop pour forcer des règles métier audelà de celles de la librairie.
          /// </summary>
          /// <param name="state"></param>
          /// <returns></returns>
          public override bool CanDrop(DragDropState state)
          {
              // The cast yields null if the dragged item is not an IAppointment; the loop over its
              // Resources below assumes it is one.
              IAppointment appointment = state.Appointment as IAppointment;

              //Evenement à déplacer
              if (state.DraggedAppointments.Skip(1).Any())
                  return false;
              // Reference comparison of the sources: dropping into a different appointments list
              // is refused.
              if (state.DestinationAppointmentsSource != state.SourceAppointmentsSource)
                  return false;

              //Pas de changement de collaborateur avec du Drag
              if (state.DestinationSlots != null && state.DestinationSlots.Any())
              {
                  //List des collaborateurs en destination
                  foreach (IResource resource in state.DestinationSlots.First().Resources.Where(x => string.Equals(((IResource)x).ResourceType, AgendaGRC.NomResourceCollaborateurId, StringComparison.Ordinal)))
                  {
                      //Liste des collaborateurs en source
                      foreach (IResource res2 in appointment.Resources)
                      {
                          // Only a resource of the same type with a different name blocks the
                          // drop; a source with no resource of that type passes.
                          if (string.Equals(res2.ResourceType, resource.ResourceType, StringComparison.Ordinal) && !string.Equals(res2.ResourceName, resource.ResourceName, StringComparison.Ordinal))
                          {
                              // Only the first destination slot is checked, and only its
                              // collaborator resources.
                              return false;
                          }
                      }
                  }
              }

              //Executer base.
              bool resultat = base.CanDrop(state);
              // Business rules run first; the library's own checks apply only once they pass.
              return resultat;
          }
      }
}
