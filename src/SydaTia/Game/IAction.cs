/*
 * Contract for an action that is posted through one parameterless call.
 */
namespace SydaTia.Game
{
    public interface IAction
    {
        void PostAction();
    }
}
