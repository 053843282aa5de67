/*
 * Holds fixed path strings for the build config XML, the Sparrow config resource and asset, and
 * the Android manifest target.
 */
using UnityEngine;
using UnityEditor;
using Sparrow;

namespace SparrowConfig
{
    public class SCPaths
    {
        public static string BUILD_CONFIG_PATH = "/../SparrowBuildConfig";
        public static string BUILD_CONFIG_FILE = "/SparrowBuildConfig.xml";

        /// <summary>
        /// Resources.Load takes this path relative to a Resources folder and without extension, so
        /// it names the same file as CONFIG_FILE.
        /// </summary>
        public static string CONFIG_RESOURCE_NAME = "Sparrow/config";
        public static string CONFIG_FILE = "/Resources/Sparrow/config.xml";
        public static string CONFIG_ASSET_PATH = "Assets" + CONFIG_FILE;
    
        public static string MANIFEST_TARGET_PATH = "/Plugins/Android/AndroidManifest.xml";
    };
}
