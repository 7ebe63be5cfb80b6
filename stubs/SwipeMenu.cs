// Small working replacement of the SwipeMenu asset (no registry serves it), written from its callers:
// a menu whose items are its children; the centred one is the item nearest the menu's position.
using UnityEngine;

namespace SwipeMenu
{
    public class Menu : MonoBehaviour
    {
        public static Menu instance;

        void Awake()
        {
            instance = this;
        }

        public bool MenuCentred(MenuItem item)
        {
            MenuItem nearest = null;
            float best = float.MaxValue;
            foreach (Transform child in transform)
            {
                MenuItem m = child.GetComponent<MenuItem>();
                float dx = child.position.x - transform.position.x, dy = child.position.y - transform.position.y;
                if (m != null && dx * dx + dy * dy < best)
                {
                    best = dx * dx + dy * dy;
                    nearest = m;
                }
            }
            return nearest != null && nearest == item;
        }
    }

    public class MenuItem : MonoBehaviour { }
}
