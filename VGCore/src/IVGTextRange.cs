/*
 * The dispatch interface of the TextRange object. No member of it is called from this product, so it
 * is declared empty; its class and coclass interface name it.
 */
namespace VGCore
{
    public interface IVGTextRange
    {
    }
}
