namespace Lanmerix.Mobile.UI.Core.Backdoors
{
    public abstract class Backdoor
    {
        public static readonly string OK = "OK";

        /// <summary>
        /// The json argument is ignored, and this never returns OK, so callers should treat
        /// anything but OK as failure.
        /// </summary>
        public static string ExecuteFromJson(string json)
        {
            return "Error: Tried to execute back door, but not built for Mock API";
        }
    }
}
