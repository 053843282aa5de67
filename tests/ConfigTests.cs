/*
 * Tests of SparrowConfigIO.Load, which reads Resources/Sparrow/config.xml into static store,
 * version and version-code fields. Also tests the Pubnative JSON extension methods. The second
 * test overwrites the config file and writes the shipped text back in finally, so tests that run
 * later read the original.
 */
extern alias editor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using editor::Sparrow;
using Pubnative.Utils;
using Xunit;
using SparrowConfigIO = editor::SparrowConfigIO;

public class ConfigTests : Fresh
{
	[Fact]
	public void LoadReadsTheShippedConfig()
	{
		SparrowConfigIO.Load();
		Assert.Equal(AndroidStore.GooglePlay, SparrowConfigIO._store);
		Assert.Equal("1.0", SparrowConfigIO._version);
		Assert.Equal(1, SparrowConfigIO._versionCode);
	}

	[Fact]
	public void LoadTakesTheNamedStoreAndFallsBackWithoutOne()
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Sparrow", "config.xml");
		string shipped = File.ReadAllText(file);
		try
		{
			// The store is named by an empty child element of STORE.
			File.WriteAllText(file, "<CONFIG><STORE><Amazon/></STORE><BUNDLE_VERSION_CODE>12</BUNDLE_VERSION_CODE></CONFIG>");
			SparrowConfigIO.Load();
			Assert.Equal(AndroidStore.Amazon, SparrowConfigIO._store);
			Assert.Equal(12, SparrowConfigIO._versionCode);
			// Without a STORE element the store falls back to GooglePlay, and a version code that
			// is not a number loads as 0.
			File.WriteAllText(file, "<CONFIG><BUNDLE_VERSION_CODE>twelve</BUNDLE_VERSION_CODE></CONFIG>");
			SparrowConfigIO.Load();
			Assert.Equal(AndroidStore.GooglePlay, SparrowConfigIO._store);
			Assert.Equal(0, SparrowConfigIO._versionCode);
		}
		finally
		{
			File.WriteAllText(file, shipped);
		}
	}

	[Fact]
	public void JsonRoundTripsAndGivesNullForTheOtherKindOrBadText()
	{
		Hashtable table = new Hashtable { { "name", "ads" }, { "count", 2 }, { "list", new ArrayList { 1, "x" } } };
		Hashtable back = table.toJson().hashtableFromJson();
		Assert.Equal("ads", back["name"]);
		// Numbers come back as doubles, so 2 returns as 2.0, and the same holds inside lists.
		Assert.Equal(2.0, back["count"]);
		Assert.Equal(new ArrayList { 1.0, "x" }, back["list"]);
		Assert.Equal("v", new Dictionary<string, string> { { "k", "v" } }.toJson().hashtableFromJson()["k"]);
		Assert.Equal(new ArrayList { true, null }, "[true, null]".arrayListFromJson());

		// Asking for the other container kind, or for text that ends early, gives null.
		Assert.Null("[1]".hashtableFromJson());
		Assert.Null("{}".arrayListFromJson());
		Assert.Null("{\"a\":".hashtableFromJson());
	}
}
