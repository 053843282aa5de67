/*
 * Asks Unity to target 60 frames per second once started.
 */
using UnityEngine;

[System.Serializable]
public class loader : MonoBehaviour {
	public loader()
	{
	}

	public virtual void Start () {
		Application.targetFrameRate = 60;
	}

	public virtual void Main () {
	}
}
