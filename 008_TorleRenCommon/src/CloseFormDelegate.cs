/*
 * Declares a parameterless void callback type that IRuleManager methods take.
 */
namespace TorleRen.Common
{
    public delegate void CloseFormHandler();
}
