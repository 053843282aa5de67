/*
 * Tells TriggerActivation whether Escape was released during this frame.
 */
using UnityEngine;

namespace CoreX {
    public class BackButtonCheck : CheckBase
    {
        protected override void CheckCondition()
        {
            TriggerActivation(   Input.GetKeyUp(KeyCode.Escape));
        }
    }
}
