/*
 * Names the XML elements of the Sparrow config file; the loader looks up STORE, BUNDLE_VERSION and
 * BUNDLE_VERSION_CODE directly under the document root.
 */
using UnityEngine;
using UnityEditor;
using Sparrow;

namespace SparrowConfig
{
    public class SCXMLTags
    {
        public static string CONFIG = "CONFIG";
        public static string STORE = "STORE";
        public static string BUNDLE_ID = "BUNDLE_ID";
        public static string BUNDLE_VERSION = "BUNDLE_VERSION";
        public static string BUNDLE_VERSION_CODE = "BUNDLE_VERSION_CODE";
        public static string USE_BILLING = "USE_BILLING";
    };
}
