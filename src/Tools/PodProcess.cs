/*
 * Record of a launched app's process, kept by ProcessHandler under its app id.
 */
namespace Launcher.Scripts.Tools
{
    public class PodProcess
    {
    }
}
