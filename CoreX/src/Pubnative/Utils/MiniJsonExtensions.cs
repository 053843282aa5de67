/*
 * Extension methods over MiniJSON that encode a Hashtable or string dictionary to JSON, and decode
 * a JSON string into an ArrayList or Hashtable.
 */
using System.Collections;
using System.Collections.Generic;

namespace Pubnative.Utils
{
	public static class MiniJsonExtensions
	{
		public static string toJson( this Hashtable obj )
		{
			return MiniJSON.jsonEncode( obj );
		}
		public static string toJson( this Dictionary<string,string> obj )
		{
			return MiniJSON.jsonEncode( obj );
		}
		public static ArrayList arrayListFromJson( this string json )
		{
			// The as cast gives null whenever jsonDecode returns anything but an ArrayList,
			// including null.
			return MiniJSON.jsonDecode( json ) as ArrayList;
		}
		public static Hashtable hashtableFromJson( this string json )
		{
			return MiniJSON.jsonDecode( json ) as Hashtable;
		}
	}

}
