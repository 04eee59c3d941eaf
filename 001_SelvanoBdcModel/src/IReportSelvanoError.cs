/*
 * Declares a callback that reports an error message together with its exception.
 */
namespace Selvano.BdcModel
{
    public interface IReportSelvanoError
    {
        void Report(string msg, System.Exception e);
    }
}
