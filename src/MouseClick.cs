/*
 * Adds mouse input to stage select: a left click becomes a 2D physics raycast from the main camera
 * through the pointer, and the hit object's name picks the action. The six spot names set
 * MenuUIController.countNow to 0 through 5 and open the details view. The challenge and back names
 * load or cancel through the same MenuUIController methods the gamepad uses. Both components come
 * from this object, which is also where MenuUIController's Start takes its Animator.
 */
using UnityEngine;

public class MouseClick : MonoBehaviour
{
    MenuUIController UI;

    Animator animator;

    void Start()
    {
        UI = GetComponent<MenuUIController>();

        animator = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            //マウスの位置からrayを飛ばし、hit2dに指定
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit2d = Physics2D.Raycast(ray.origin, ray.direction);

            // A RaycastHit2D converts to true only when a collider was hit, so clicks on empty
            // space do nothing.
            if (hit2d)
            {
                switch (hit2d.collider.gameObject.name)
                {
                    case "StageSelect Spot 1":
                        // When StageClick is already true, the details view is open and the click
                        // is ignored, so a second spot cannot replace the stage being shown. For
                        // example, clicking spot 3 sets countNow to 2, and stageSelect then reads
                        // that value for StageNumber and for which details to show.
                        if(animator.GetBool("StageClick") == false)
                        {
                            UI.countNow = 0;

                            animator.SetBool("StageClick", true);
                            UI.stageSelect();
                            break;
                        }
                        else
                        {
                            break;
                        }
                        

                    case "StageSelect Spot 2":
                        if (animator.GetBool("StageClick") == false)
                        {
                            UI.countNow = 1;

                            animator.SetBool("StageClick", true);
                            UI.stageSelect();
                            break;
                        }
                        else
                        {
                            break;
                        }

                    case "StageSelect Spot 3":
                        if (animator.GetBool("StageClick") == false)
                        {
                            UI.countNow = 2;

                            animator.SetBool("StageClick", true);
                            UI.stageSelect();
                            break;
                        }
                        else
                        {
                            break;
                        }
                        
                    case "StageSelect Spot 4":
                        if (animator.GetBool("StageClick") == false)
                        {
                            UI.countNow = 3;

                            animator.SetBool("StageClick", true);
                            UI.stageSelect();
                            break;
                        }
                        else
                        {
                            break;
                        }

                    case "StageSelect Spot 5":
                        if (animator.GetBool("StageClick") == false)
                        {
                            UI.countNow = 4;

                            animator.SetBool("StageClick", true);
                            UI.stageSelect();
                            break;
                        }
                        else
                        {
                            break;
                        }

                    case "StageSelect Spot 6":
                        if (animator.GetBool("StageClick") == false)
                        {
                            UI.countNow = 5;

                            animator.SetBool("StageClick", true);
                            UI.stageSelect();
                            break;
                        }
                        else
                        {
                            break;
                        }

                    // Loads whichever stage countNow holds, as set by the last spot click or stick
                    // move.
                    case "StageSelect challenge":
                        animator.SetBool("StageClick", false);
                        UI.stageSelectDecision();
                        break;

                    // stageSelectBack also clears StageClick, plays the back sound and sets
                    // stageSelectNow to false, so the stick browses again.
                    case "StageSelect Back":
                        animator.SetBool("StageClick", false);
                        UI.stageSelectBack();
                        break;

                }
            }
        }
    }
}
