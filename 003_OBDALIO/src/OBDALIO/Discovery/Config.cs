/*
 * Holds the program's settings as mutable public fields, grouped into discovery, rendering and
 * credential sections, each starting from its defaults. ConfigLoader.Instance shares one copy, and
 * its environment reader can overwrite int and string fields by field name.
 */
namespace OBDALIO.Discovery
{
    public class Config
    {
        public DiscoveryConfig Discovery = new DiscoveryConfig();

        public RenderingConfig Rendering = new RenderingConfig();

        public HoloLensCredentials HoloLensCreds = new HoloLensCredentials();

        //============================
        // Inner configuration classes
        //============================

        public class DiscoveryConfig
        {
            /// <summary>
            /// Compared by exact string equality against the text a client broadcasts.
            /// </summary>
            public string Version = "1.0.0";
            public int DiscoveryPort = 1500;
            public int RegistrationPort = 1501;
            public int UnitySDKPort = 1502;
            public int CVSPort = 1503;
        }

        public class RenderingConfig
        {
            public int JpgQuality = 20;
            public int FrameRate = 30;
        }
        
        public class HoloLensCredentials
        {
            public string Username;
            public string Password;
        }
    }
}
