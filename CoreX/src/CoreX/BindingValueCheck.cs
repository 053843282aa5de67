/*
 * Compares a value pushed in through the IBindingReceiver setters with a configured constant and
 * passes the boolean result to TriggerActivation. Each Update*BindValue method stores its value
 * and marks a value as present. CheckCondition, overriding CheckBase, does nothing until then, and
 * afterwards picks the comparison by valueType and by numericType or stringType.
 */
using UnityEngine;
using System;

namespace CoreX
{
	public class BindingValueCheck : CheckBase, IBindingReceiver
	{
		public enum StringCompareType { Equals, Contains };
		public enum NumericCompareType { Equals, GreaterThen, SmallerThen };
		public enum ValueType { IntValue, FloatValue, StringValue };
		
		public BindingValueCheck.ValueType valueType;
		public BindingValueCheck.NumericCompareType numericType;
		public BindingValueCheck.StringCompareType stringType;
		public int compareInt;
		public float compareFloat;
		public string compareString;
		public int bindInt;
		public float bindFloat;
		public string bindString;

		/// <summary>
		/// Set by any of the three setters, whatever valueType is selected.
		/// </summary>
		private bool haveValue;
		
		public BindingValueCheck()
		{

		}
		
		override protected void CheckCondition()
		{
			if(!haveValue)
			{
				return;
			}

			if(valueType == BindingValueCheck.ValueType.IntValue)
			{
				if(numericType == BindingValueCheck.NumericCompareType.Equals)
				{
					TriggerActivation(compareInt == bindInt);
				}
				else if(numericType == BindingValueCheck.NumericCompareType.GreaterThen)
				{
					// GreaterThen is true when the bound value exceeds the constant: compareInt 5
					// and bindInt 7 give true.
					TriggerActivation(compareInt < bindInt);
				}
				else
				{
					// Any mode other than Equals and GreaterThen lands here, and is true when the
					// bound value is below the constant.
					TriggerActivation(compareInt > bindInt);
				}
			}
			else if(valueType == BindingValueCheck.ValueType.FloatValue)
			{
				if(numericType == BindingValueCheck.NumericCompareType.Equals)
				{
					// Exact float equality with no tolerance.
					TriggerActivation(compareFloat == bindFloat);
				}
				else if(numericType == BindingValueCheck.NumericCompareType.GreaterThen)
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
				if(stringType == BindingValueCheck.StringCompareType.Equals)
				{
					TriggerActivation(compareString == bindString);
				}
				else
				{
					TriggerActivation(bindString.Contains(compareString));
				}
			}
		}

		public void UpdateIntBindValue(int val)
		{
			bindInt = val;
			haveValue = true;
		}

		public void UpdateFloatBindValue(float val)
		{
			bindFloat = val;
			haveValue = true;
		}

		public void UpdateStringBindValue(string val)
		{
			bindString = val;
			haveValue = true;
		}
	}
}
