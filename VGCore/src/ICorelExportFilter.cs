/*
 * The interface of an export filter: Finish writes the file.
 */
namespace VGCore
{
    public interface ICorelExportFilter
    {
        void Finish();
    }
}
