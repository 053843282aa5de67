/*
 * Counts down from timeCountdown in seconds of Time.time, activating once the remaining time
 * reaches zero and optionally restarting. Each check first reports the current state, then
 * subtracts the time since the previous check, then pushes the remaining time to any bound
 * objects. A _timeLastCheck of 0 marks timing as not started, so the next running check reloads
 * the full duration.
 */
using UnityEngine;

namespace CoreX
{
	public class TimeCountdownCheck : CheckBase
	{
		public bool pauseInSkipScene;
		public bool loop;
		public bool clockIsStopped;
		public float timeCountdown;
		public GameObject bindTimeString;
		public GameObject bindTimeInt;
		public GameObject bindTimeFloat;


		private float _timeLastCheck;
		private float _timeCount;

		
		public TimeCountdownCheck()
		{
			
		}
		
		override protected void Init()
		{			
			_timeCount = timeCountdown;
		}
		
		override protected void CheckCondition()
		{
			if(_timeCount <= 0)
			{
				_timeCount = 0;
				TriggerActivation(true);
				
				// Clearing the marker makes the next running tick reload timeCountdown; if the
				// clock runs, that happens in this same call.
				if(loop)
				{
					_timeLastCheck = 0;
				}
			}
			else
			{
				TriggerActivation(false);
			}
			
			if(!clockIsStopped)
			{
				// On the first running tick after start, reset or loop, the duration is reloaded,
				// so elapsed time is zero here and any AddTime made before it is overwritten.
				if(_timeLastCheck == 0)
				{
					_timeLastCheck = Time.time;
					_timeCount = timeCountdown;
				}
				
				_timeCount -= Time.time - _timeLastCheck;
				
				_timeLastCheck = Time.time;
			}
			else if(_timeLastCheck != 0)
			{
				// While the clock is stopped the timestamp keeps moving, so paused time is not
				// subtracted on restart.
				_timeLastCheck = Time.time;
			}

			//binding
			if(bindTimeString)
			{
				int itimeMin = (int)(_timeCount/60);
				// Example: 125.7 gives 2 minutes and 5 seconds, formatted as 2:05.
				int itimeSec = itimeMin>0 ? (int)(_timeCount - itimeMin*60) : (int)(_timeCount);
				string ctext = itimeMin + ":";
				
				if(itimeSec>9)
				{
					ctext += itimeSec;
				}
				else
				{
					ctext = ctext + 0 + itimeSec;
				}
				UpdateBindValue(ctext, bindTimeString);
			}

			if(bindTimeInt)
			{
				UpdateBindValue((int)_timeCount, bindTimeInt);
			}
			if(bindTimeFloat)
			{
				UpdateBindValue(_timeCount, bindTimeFloat);
			}
		}
		
		
		public float GetRemainingTime()
		{
			return _timeCount;
		}

		public void ResetClock()
		{
			_timeCount = timeCountdown;
			_timeLastCheck = 0;
		}

		public void AddTime(float t)
		{
			_timeCount += t;
		}
		
		public void AddTime(int t)
		{
			AddTime( (float) t);
		}
		
		public void StopClock()
		{
			clockIsStopped = true;
		}
		
		public void StartClock()
		{
			clockIsStopped = false;
		}

		protected void UpdateBindValue(float val, GameObject bindWith)
		{
			BindingUtil.UpdateBindValue(val, bindWith);
		}

		protected void UpdateBindValue(int val, GameObject bindWith)
		{
			BindingUtil.UpdateBindValue(val, bindWith);
		}

		protected void UpdateBindValue(string val, GameObject bindWith)
		{
			BindingUtil.UpdateBindValue(val, bindWith);
		}
	}
}
