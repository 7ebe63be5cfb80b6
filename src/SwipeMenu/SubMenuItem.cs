/*
 * Makes a 3D object inside a swipe menu act as a button. While its owning menu item is centred,
 * each frame checks whether the first touch has just ended. It then casts a physics ray from the
 * main camera through that point and invokes OnClick if the ray hits this object's collider.
 */
using UnityEngine.UI;
using UnityEngine;

namespace SwipeMenu
{
    public class SubMenuItem : MonoBehaviour
    {
        public MenuItem OwnerMenu;
        public Button.ButtonClickedEvent OnClick;

        private void Update()
        {
            // Taps are ignored while another menu item is centred, so only the visible entry
            // responds.
            if (!Menu.instance.MenuCentred(OwnerMenu))
            {
                return;
            }
            
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    CheckTouch(Input.GetTouch(0).position);
                }
            }
        }

        private void CheckTouch(Vector3 screenPoint)
        {
            var ray = Camera.main.ScreenPointToRay(screenPoint);
            RaycastHit hitInfo;
            Physics.Raycast(ray, out hitInfo);
            // On a miss, hitInfo keeps its default value with no collider, so this test fails and
            // OnClick is not invoked.
            if (hitInfo.collider && hitInfo.collider.gameObject.Equals(gameObject))
            {
                OnClick.Invoke();
            }
        }
    }
}
