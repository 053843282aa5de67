/*
 * Applies bound numbers directly to the attached Scrollbar. applyValueToSize chooses whether they
 * set the handle size or the position. Strings are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreX
{
    [RequireComponent(typeof(Scrollbar))]
    public class ScrollbarBindReceiver : MonoBehaviour , IBindingReceiver
    {
        Scrollbar _sb;
        public bool applyValueToSize;
        void Awake()
        {
            _sb = GetComponent<Scrollbar>();
        }
        // Update is called once per frame
        void Update()
        {

        }
        public void UpdateIntBindValue(int val)
        {
            if (applyValueToSize)
            {
                // Scrollbar keeps size and value within 0..1, so an int other than 0 or 1 lands at
                // an edge.
                _sb.size = val;
            }
            else
            {
                _sb.value = val;
            }
        }

        public void UpdateFloatBindValue(float val)
        {
            if (applyValueToSize)
            {
                _sb.size = val;
            }
            else
            {
                _sb.value = val;
            }
        }

        public void UpdateStringBindValue(string val)
        {
        }
    }

}
