/*
 * Delivers a bound value to a GameObject. If the object has a UI Text, the value is written as
 * text. Otherwise a type-specific update message goes to its components, and an object with no
 * receiver is skipped without error.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreX
{
    public class BindingUtil : ScriptableObject
    {
        public static void UpdateBindValue(float val, GameObject bindWith) { 
            Text tx = bindWith.GetComponent<Text>();
            if (tx)
            {
                // Concatenating with an empty string formats the number with its default ToString.
                tx.text = string.Empty + val;
            }
            else {
                // The name must match a public method on a component, such as
                // ImageFillBindReceiver.UpdateFloatBindValue. DontRequireReceiver stops a missing
                // method from raising an error.
                bindWith.SendMessage("UpdateFloatBindValue", val, SendMessageOptions.DontRequireReceiver);
            }
        }
        public static void UpdateBindValue(int val, GameObject bindWith)
        {
            Text tx = bindWith.GetComponent<Text>();
            if (tx){
                tx.text = string.Empty + val;
            }
            else {
                bindWith.SendMessage("UpdateIntBindValue", val, SendMessageOptions.DontRequireReceiver);
            }
        }
        public static void UpdateBindValue(string val, GameObject bindWith)
        {
            Text tx = bindWith.GetComponent<Text>();
            if (tx){
                tx.text = val;
            }
            else {
                bindWith.SendMessage("UpdateStringBindValue", val, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
