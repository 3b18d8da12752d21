/*
 * Lets the startup inventory wizard read its UI parameters and the step it is currently on.
 */
namespace Lanlavik.GC.GestionCom.Stock.AssistantInventaireDemarrage
{
    internal interface IAssistantInventaireDemarrageContextProvider
    {
        AssistantInventaireDemarrageParamUI DonnerParametresAssistant();
        EtapeAssistantInventaireDemarrageEnum DonnerEtapeCourante();
    }
}
