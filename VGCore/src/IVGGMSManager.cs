/*
 * The dispatch interface of the GMSManager object. No member of it is called from this product, so it
 * is declared empty; its class and coclass interface name it.
 */
namespace VGCore
{
    public interface IVGGMSManager
    {
    }
}
