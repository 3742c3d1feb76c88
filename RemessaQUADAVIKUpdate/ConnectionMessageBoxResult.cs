/*
 * Lists the choices that RemessaUpdate reads from ConnectionMessageBoxForm.SelectedOption after a
 * failed update check.
 */
namespace RemessaQUADAVIKUpdate
{
    public enum ConnectionMessageBoxResult
    {
        None,
        ConfigureProxy,
        TryAgain,
        OpenApp
    }
}
