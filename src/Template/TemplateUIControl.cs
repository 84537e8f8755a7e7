/*
 * Generic UI controller skeleton: initWithUI keeps the page manager, then sets up button events
 * and labels, in that order.
 */
using UnityEngine;

namespace Template
{
    public class TemplateUIControl<TemplatePageManager> : MonoBehaviour
    {
        private TemplatePageManager _pageManager;

        void Start()
        {
        }


        // Update is called once per frame
        void Update()
        {
        }


        /// <summary>
        /// The manager is stored before the init helpers run, so anything they wire up can already
        /// reach it.
        /// </summary>
        public void initWithUI(TemplatePageManager pageManager)
        {
            _pageManager = pageManager;
            initButtonEvent();
            initLabel();
        }
        private void initButtonEvent()
        {
        }
        private void handleButtonEvent(GameObject obj)
        {
            // Buttons are told apart by GameObject name; with only a default branch, each click is
            // ignored.
            switch (obj.name)
            {
                default:
                    break;
            }
        }
        private void initLabel()
        {

        }

        public void setXXXLabel(string str)
        {

        }
    }
}
