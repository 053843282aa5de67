// Stand-in for the HeavyDutyInspector editor plug-in: its inspector attribute, which only the editor reads.
using System;

namespace HeavyDutyInspector
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HideConditional : Attribute
	{
		public HideConditional(string conditionVariable, int enumValue) { }
	}
}
