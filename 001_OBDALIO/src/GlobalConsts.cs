/*
 * Holds a version string and four consecutive ports, 1500 through 1503, each one above the last.
 */
using System;

public static class GlobalConsts
{
    public const string Version = "1.0.0";

    public const int DiscoveryPort = 1500;

    public const int RegistrationPort = DiscoveryPort + 1;

    public const int UnitySDKPort = RegistrationPort + 1;

    public const int CVSPort = UnitySDKPort + 1;
}
