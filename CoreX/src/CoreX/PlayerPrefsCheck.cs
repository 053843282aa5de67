/*
 * Reads the PlayerPrefs entry under key on every check and compares it with a configured constant,
 * passing the boolean result to TriggerActivation. valueType picks the getter and the branch, and
 * numericType or stringType picks the comparison. A missing key reads as the getter's default, so
 * an int Equals check against 0 succeeds when the key is absent.
 */
using UnityEngine;
using System;

namespace CoreX
{
	public class PlayerPrefsCheck : CheckBase
	{
		public enum StringCompareType { Equals, Contains };
		public enum NumericCompareType { Equals, GreaterThen, SmallerThen };
		public enum ValueType { IntValue, FloatValue, StringValue };
		
		public PlayerPrefsCheck.ValueType valueType;
		public PlayerPrefsCheck.NumericCompareType numericType;
		public PlayerPrefsCheck.StringCompareType stringType;
		public int compareInt;
		public float compareFloat;
		public string compareString;
		public string key;
		
		/// <summary>
		/// These hold only the value read during the latest check; nothing else reads them.
		/// </summary>
		private int bindInt;
		private float bindFloat;
		private string bindString;
		
		public PlayerPrefsCheck ()
		{

		}
		
		override protected void CheckCondition()
		{
			if(valueType == PlayerPrefsCheck.ValueType.IntValue)
			{
				bindInt = PlayerPrefs.GetInt(key);
				
				if(numericType == PlayerPrefsCheck.NumericCompareType.Equals)
				{
					TriggerActivation(compareInt == bindInt);
				}
				else if(numericType == PlayerPrefsCheck.NumericCompareType.GreaterThen)
				{
					// True when the stored value exceeds the constant: compareInt 3 and a stored 4
					// give true.
					TriggerActivation(compareInt < bindInt);
				}
				else
				{
					// Every mode other than Equals and GreaterThen, true when the stored value is
					// below the constant.
					TriggerActivation(compareInt > bindInt);
				}
			}
			else if(valueType == PlayerPrefsCheck.ValueType.FloatValue)
			{
				bindFloat = PlayerPrefs.GetFloat(key);
				
				if(numericType == PlayerPrefsCheck.NumericCompareType.Equals)
				{
					TriggerActivation(compareFloat == bindFloat);
				}
				else if(numericType == PlayerPrefsCheck.NumericCompareType.GreaterThen)
				{
					TriggerActivation(compareFloat < bindFloat);
				}
				else
				{
					TriggerActivation(compareFloat > bindFloat);
				}
			}
			else
			{
				bindString = PlayerPrefs.GetString(key);
				
				if(stringType == PlayerPrefsCheck.StringCompareType.Equals)
				{
					TriggerActivation(compareString == bindString);
				}
				else
				{
					TriggerActivation(bindString.Contains(compareString));
				}
			}
		}
	}
}
