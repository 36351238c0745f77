/*
 * Declares a single Init method that a main form must provide.
 */
namespace TorleRen.Common
{
    public interface IMainForm
    {
        void Init();
    }
}
