/*
 * Eases an Image's fill amount toward the latest bound number instead of jumping to it.
 */
using UnityEngine.UI;
using UnityEngine;

namespace CoreX
{
    [RequireComponent(typeof(Image))]
    public class ImageFillBindReceiver : MonoBehaviour, IBindingReceiver
    {
        Image _im;
        public float speed = 3;
        /// <summary>
        /// Set by the bind messages and approached in Update.
        /// </summary>
        float targetVal;
        public float CurrentVal {
            get { return _im.fillAmount; }
            set { _im.fillAmount = value; }
        }
        // Use this for initialization
        void Awake()
        {
            _im = GetComponent<Image>();
        }

       

        public void UpdateFloatBindValue(float val)
        {
            targetVal = val;
        }

        public void UpdateIntBindValue(int val)
        {
            targetVal = val;
        }

        /// <summary>
        /// Strings are ignored, so the fill target stays unchanged.
        /// </summary>
        public void UpdateStringBindValue(string val)
        {
            
        }
        // Update is called once per frame
        void Update()
        {
            // Each frame moves deltaTime*speed of the remaining gap, so at 60 fps with speed 3
            // that is 0.05 of the way, slowing near the target.
            CurrentVal = Mathf.Lerp(CurrentVal, targetVal, Time.deltaTime * speed);
        }
    }
}
