/*
 * Reads the Sparrow config XML from Resources into static fields for the store, the version string
 * and the version code.
 */
using UnityEngine;
using System.Xml.Linq;
using UnityEditor;
using System.IO.Compression;
using Sparrow;
using SparrowConfig;

public class SparrowConfigIO
{
	public static AndroidStore	_store;
	public static string _version;
	public static int _versionCode;

	public static void Load()
	{
		TextAsset textAsset = Resources.Load(SCPaths.CONFIG_RESOURCE_NAME) as TextAsset;
		XDocument doc = XDocument.Parse(textAsset.ToString());

		// GooglePlay stays when STORE is absent or has no matching child.
		_store = AndroidStore.GooglePlay;

		var store = doc.Root.Element(SCXMLTags.STORE);
		if(store != null) {
				foreach(var n in SCTargets._targetStores) {
					if(store.Element(n.Value.ToString()) != null) {
						_store = n.Value;
					}
				}
		}

		var version = doc.Root.Element(SCXMLTags.BUNDLE_VERSION);
		if(version != null) {
				// Without this element, _version keeps whatever an earlier Load set.
				_version = version.Value;
		}

		var versionCode = doc.Root.Element(SCXMLTags.BUNDLE_VERSION_CODE);
		if(versionCode != null) {
				// On a non-numeric value, TryParse leaves _versionCode at 0.
				int.TryParse(versionCode.Value, out _versionCode);
		}
	}
}
