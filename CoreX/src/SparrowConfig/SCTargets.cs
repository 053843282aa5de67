/*
 * Maps each build target platform to its Android store; the loader checks the config XML for child
 * elements named after these store values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEditor;
using Sparrow;

namespace SparrowConfig
{
    public class SCTargets
    {
        public static Dictionary<enTargetPlatform, AndroidStore> _targetStores = new Dictionary<enTargetPlatform, AndroidStore>
        {
            { enTargetPlatform.AMAZON, AndroidStore.Amazon },
            { enTargetPlatform.GOOGLE, AndroidStore.GooglePlay },
            { enTargetPlatform.NOKIAX, AndroidStore.NokiaStore },
        };
    };
}
