/*
 * A document window, redrawn after a batch of changes.
 */
namespace VGCore
{
    public interface Window
    {
        void Refresh();
    }
}
