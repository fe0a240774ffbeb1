/*
 * Handles trigger contacts for a plate: a collider with the same tag as this object is passed to
 * PlatesProcessor.ProcessPlateObjectAndLists, along with the plateState read from its
 * PlateExploder. Any other collider, outside training mode, goes to ProcessSquish.
 */
using UnityEngine;

public class PlateCollisionCheck : MonoBehaviour
{
    GameObject platesProc;
    PlatesProcessor platesProcScr;

    private void Start()
    {
        // Start finds the processor by tag, so an object tagged PlatesProcessor that carries that
        // component must exist before the first trigger.
        platesProc = GameObject.FindGameObjectWithTag("PlatesProcessor");
        platesProcScr = platesProc.GetComponent<PlatesProcessor>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == gameObject.tag)
        {
            PlateExploder pltExpl = col.gameObject.GetComponent<PlateExploder>();
            platesProcScr.ProcessPlateObjectAndLists(col.gameObject, pltExpl.plateState);
        }
        else
        {
        
            if (!GameController.gameCntrlScr.isTraining)
            {
                // Only theme indices 1, 2 and 3 squish; theme 0 or any other index leaves a
                // differently tagged contact unhandled.
                switch (ThemesProcessor.ptr.currThemeIndex)
                {    
                    case 1:
                            platesProcScr.ProcessSquish(col.gameObject);
                        break;

                    case 2:
                            platesProcScr.ProcessSquish(col.gameObject);
                        break;

                    case 3:
                            platesProcScr.ProcessSquish(col.gameObject);
                        break;


                }
            }
        }
    }

}
