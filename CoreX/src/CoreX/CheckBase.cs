using UnityEngine;

namespace CoreX
{
	/// <summary>
	/// Base of the checks: Init runs at Start, CheckCondition polls every frame, and TriggerActivation
	/// sets the linked actions active on true and inactive on false.
	/// </summary>
	public abstract class CheckBase : MonoBehaviour
	{
		public GameObject[] linkedActions = new GameObject[0];

		void Start()
		{
			Init();
		}

		void Update()
		{
			CheckCondition();
		}

		virtual protected void Init()
		{
		}

		abstract protected void CheckCondition();

		protected void TriggerActivation(bool activate)
		{
			foreach(GameObject action in linkedActions)
			{
				action.SetActive(activate);
			}
		}
	}
}
