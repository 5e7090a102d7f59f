// Plain stand-in for the maker's version server (part of its VXNFramework, not rebuilt here).
// No network at all: the "latest version" answer comes from this machine's environment variables
// VXN_LATEST_VERSION and VXN_DOWNLOAD_URI, so the update path can be tried.
using System;

namespace VXNFramework.VNVersionService
{
    public class VersionResponse
    {
        public string VERSION;
        public string DOWNLOAD_URI;
    }

    public static class VNVersionClient
    {
        /// <summary>The advertised version, or null (like a server that gave no answer) when VXN_LATEST_VERSION is not set.</summary>
        public static VersionResponse GetLatestVersion()
        {
            string version = Environment.GetEnvironmentVariable("VXN_LATEST_VERSION");
            if (string.IsNullOrEmpty(version))
            {
                return null;
            }
            var response = new VersionResponse();
            response.VERSION = version;
            response.DOWNLOAD_URI = Environment.GetEnvironmentVariable("VXN_DOWNLOAD_URI") ?? "";
            return response;
        }
    }
}
