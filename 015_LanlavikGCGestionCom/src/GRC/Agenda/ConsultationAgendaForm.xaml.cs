/*
 * Contract returning the agenda and task containers as FrameworkElements for printing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.GestionCom.GRC.Agenda;

namespace Lanlavik.GC.GestionCom.GRC.Agenda
{
    public interface IConsultationAgenda
    {
        FrameworkElement ImprimerContainerAgenda();
        FrameworkElement ImprimerContainerTache();
    }
}
