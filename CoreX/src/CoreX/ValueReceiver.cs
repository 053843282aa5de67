/*
 * Keeps the most recent bound value in public fields. Numeric updates fill all three fields, while
 * string updates fill only the string.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreX
{
    public class ValueReceiver : MonoBehaviour , IBindingReceiver
    {
        public float floatVal;
        public int intValue;
        public string stringValue;

        public void UpdateIntBindValue(int val)
        {
            this.intValue = val;
            this.floatVal = val;
            this.stringValue = string.Empty + val;
        }

        public void UpdateFloatBindValue(float val)
        {
            // The cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
            this.intValue = (int)val;
            this.floatVal = val;
            this.stringValue = string.Empty + val;
        }

        public void UpdateStringBindValue(string val)
        {
            // The numeric fields keep their earlier values.
            this.stringValue = string.Empty + val;
        }
    }
}
