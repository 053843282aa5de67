/*
 * Base for components that push values to bound objects: every Update calls the overridable
 * UpdateBindValues, and a subclass forwards int, float or string values through BindingUtil to a
 * target GameObject.
 */
using UnityEngine;


namespace CoreX
{
    public class BindSourceBase : MonoBehaviour
    {
        // Update is called once per frame
        void Update()
        {
            UpdateBindValues();
        }

        /// <summary>
        /// Empty here, so a plain instance sends nothing.
        /// </summary>
        protected virtual void UpdateBindValues() { 
        }

        protected void UpdateBindValue(float val, GameObject bindWith) { 
            BindingUtil.UpdateBindValue(val, bindWith);
        }
        protected void UpdateBindValue(int val, GameObject bindWith) {
            BindingUtil.UpdateBindValue(val, bindWith);
        }
        protected void UpdateBindValue(string val, GameObject bindWith) {
            BindingUtil.UpdateBindValue(val, bindWith);
        }
    }
}
