/*
 * Handles mouse input on the battle background. Start adds a 2D box collider so Unity sends mouse
 * events to this object. Hovering feeds the world mouse position to TargetSelector to stretch the
 * drag arrows, a press hides the upgrade menu, and a release over the background cancels the
 * selection.
 */
using UnityEngine;
using game.modules.battle.building;
namespace game.modules.battle.scene
{
    public class SceneBg : MonoBehaviour
    {
     
         void Start()
        {
             gameObject.AddComponent<BoxCollider2D>();
         }

        void OnMouseOver()
        {
            Vector3 MousePosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            TargetSelector.Instance.MouseMoveHandler(MousePosition);
          
        }

        void OnMouseDown()
        {
            // Presses over UI are ignored, so the upgrade menu stays open.
            if ( Engine.GameTools.IsOnUI(Input.mousePosition) )
            {
                return;
            }

            GameDispatcher.Dispatch("HIDE_HUD_UPGRAGE_MENU");
            game.modules.battle.building.BaseBuilding.s_isMenuShow = false;
        }


        void OnMouseUp()
        {
            GameDispatcher.Dispatch<string>("NEWER_GUIDE_EVT", "guide_click_cancel");
            // A raycast with a zero direction only tests the colliders under that point.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider == null)
            {
                Debug.Log("Hit nothing");
                return;
            }

            BaseBuilding build = hit.collider.gameObject.GetComponent<BaseBuilding>();
            SceneBg bg = hit.collider.gameObject.GetComponent<SceneBg>();

            if (build != null)
            {
                Debug.Log("Mouse up on Building");
            }
            else if (bg != null)
            {
                // A null target makes MouseUpHandler cancel the selection and destroy the arrows.
                TargetSelector.Instance.MouseUpHandler(null);
            }



        }
    }
}
