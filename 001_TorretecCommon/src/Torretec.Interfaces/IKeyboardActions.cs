/*
 * Lets shared code ask the platform to hide the soft keyboard.
 */
namespace Torretec.Interfaces
{
    public interface IKeyboardActions
    {
        void HideKeyboard();
    }
}
