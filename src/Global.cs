/*
 * Static, app-wide storage: one shared save device, plus the container and file names used for
 * saving options.
 */
using EasyStorage;

namespace nightofthefred
{
    public class Global
    {
        public static IAsyncSaveDevice SaveDevice;

            // Save Device Helper Options
        public static string fileName_options = "YourGame_Options";
        public static string containerName = "YourGame_Save";
    }
}
