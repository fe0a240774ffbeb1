/*
 * Runs the timed lifecycle of one plate, from arrival to being cleared with its grid cell freed.
 * Each enable resets the state, reads the explosion delay from GameController and starts two
 * coroutines. One of them, in arcade mode, starts the explode animation and a chain of Invoke
 * calls that steps plateState through NearingDeath, OnTheEdge and Death before MainClearOut; the
 * other polls for game over. MainClearOut cancels pending steps, returns the cell index to
 * PlatesProcessor's free list, and hides and detaches the plate. CreateIcoSphere is an early exit
 * that spawns flash and debris effects and clears the plate at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlateExploder : MonoBehaviour
{
        private bool isExplodingPlate = true;
        private float explosionDelay;
        /// <summary>
        /// Read by PlateCollisionCheck and passed to PlatesProcessor; in this class it takes the
        /// values JustArrived, NearingDeath, OnTheEdge or Death.
        /// </summary>
        public string plateState;

        public AudioClip matchClip;
        public AudioClip explodeSound;
        public AudioClip playerDeath;

        private GameObject explPltInstance;
        private GameObject gameCntrl;
        private GameObject player;
        private GameObject platesProc;
        private GameController gameCntrlScr;
        private PlatesProcessor platesProcScr;

        /// <summary>
        /// Set when the explode sequence starts, and cleared by MainClearOut and KillBooleans.
        /// </summary>
        public bool destroy;

        private ObjectPooler explodePlateScr;
        private ObjectPooler explodePlateParentScr;

        private GameObject flashPooler;
        private GameObject flashCubeInstance;
        private GameObject flashCubeInstanceNew;
        private ObjectPooler flashPoolerScr;

        private GameObject bombPooler;
        private ObjectPooler bombPoolerScr;
        private GameObject bombInstance;

        private Animation anim;
        private Animator animCtrl;

        private bool enableKilling = false;
        private bool enableFading = false;

        private bool icoSphereCreated = false;

        /// <summary>
        /// GameController is looked up in Awake rather than Start because, on first activation,
        /// OnEnable runs before Start and already reads gameCntrlScr.
        /// </summary>
        private void Awake()
        {
            gameCntrl = GameObject.FindGameObjectWithTag("GameController");
            gameCntrlScr = gameCntrl.GetComponent<GameController>();
        }

        private void Start()
        {
            platesProc = GameObject.FindGameObjectWithTag("PlatesProcessor");
            platesProcScr = platesProc.GetComponent<PlatesProcessor>();

            flashPooler = GameObject.FindGameObjectWithTag("FlashPoolerIcoSphereSlow");
            bombPooler = GameObject.FindGameObjectWithTag("BombPooler");

            flashPoolerScr = flashPooler.GetComponent<ObjectPooler>();
            bombPoolerScr = bombPooler.GetComponent<ObjectPooler>();

            player = GameObject.FindGameObjectWithTag("Player");
        }

        void OnEnable ()
        {       
                                            
                gameObject.GetComponent<Renderer>().enabled = true;

                // Cancels any InitiateDestroy still pending, so a reused plate starts its timing
                // afresh.
                CancelInvoke("InitiateDestroy");

                icoSphereCreated = false;                                    

                plateState = "JustArrived";

                enableKilling = false;

                explosionDelay = gameCntrlScr.plateExplosionDelayNew;

                StartCoroutine("InitiateDestroyCoroutine");

                StartCoroutine("PlateExploderProcessor");
        }
        
        private void ProcessPlateObjectAndLists()
        {
            int plateXsteps;
            int plateZsteps;
            int plateDenominator;

            // Converts the position into grid steps and then into a flat cell index: with
            // platformSize 10, 3 x-steps and 2 z-steps it gives 10*2 - (10-3) - 1 = 12. The index
            // then moves from occList to list, so the cell counts as free again.
            plateXsteps = PlatesProcessor.platesProcScr.StepsCounterForGrid(transform.position.x);
            plateZsteps = PlatesProcessor.platesProcScr.StepsCounterForGrid(transform.position.z);
            plateDenominator = GameController.gameCntrlScr.platformSize * plateZsteps - (GameController.gameCntrlScr.platformSize - plateXsteps) - 1;

            platesProcScr.list.Add(plateDenominator);
            platesProcScr.occList.Remove(plateDenominator);
        }

        private bool isPlayerNear()
        {
            // Inclusive box test on rounded coordinates, within two units of the parent on both x
            // and z. For example, a parent at x 5 accepts a player at x 7.49 but not 7.5, which
            // rounds to the even 8.
            if (Mathf.RoundToInt(player.transform.position.x) <= Mathf.RoundToInt(transform.parent.transform.position.x + 2))
            {
                if (Mathf.RoundToInt(player.transform.position.x) >= (Mathf.RoundToInt(transform.parent.transform.position.x - 2)))
                {
                    if (Mathf.RoundToInt(player.transform.position.z) <= Mathf.RoundToInt(transform.parent.transform.position.z + 2))
                    {
                        if (Mathf.RoundToInt(player.transform.position.z) >= (Mathf.RoundToInt(transform.parent.transform.position.z - 2)))
                        {                                                        
                            return true;                            
                        }
                    }
                }
            }
       
            return false;
        }

        void CreateIcoSphere()
        {
            //Call pooled Gameobject parent, position & activate it
            Transform myTransform = transform.parent;

            // Effects spawn only while the plate still has a parent, but MainClearOut below runs
            // either way.
            if (myTransform != null)
            {
                Vector3 spawnCoord = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
                
                flashCubeInstanceNew = flashPoolerScr.GetPooledObject();
                   
                flashCubeInstanceNew.transform.position = spawnCoord;
                flashCubeInstanceNew.SetActive(true);

                if (gameCntrlScr.enableBombDebris == true)
                {
                    bombInstance = bombPoolerScr.GetPooledObject();
                    bombInstance.transform.position = spawnCoord;

                    // Theme 0 colors the debris with the plate's own tag, which matches the names
                    // PlateExplodeParticleScript accepts; themes 1 to 3 use a fixed color, and any
                    // other index leaves plateColor as last set on that pooled instance.
                    switch (ThemesProcessor.ptr.currThemeIndex)
                        {
                        case 0:
                                bombInstance.GetComponent<PlateExplodeParticleScript>().plateColor = tag;
                            break;

                        case 1:
                                bombInstance.GetComponent<PlateExplodeParticleScript>().plateColor = "darkpurple";
                            break;

                        case 2:
                                bombInstance.GetComponent<PlateExplodeParticleScript>().plateColor = "red";
                            break;

                        case 3:
                                bombInstance.GetComponent<PlateExplodeParticleScript>().plateColor = "orange";
                            break;
                        }

                    // Activated only after plateColor is set, because the particle script reads it
                    // in OnEnable.
                    bombInstance.SetActive(true);
                }
            }

            MainClearOut();

            // Set after MainClearOut, whose ClearOut and KillBooleans calls reset it to false; it
            // then stays true until the next OnEnable.
            icoSphereCreated = true;

            // Without an argument, CancelInvoke drops every pending Invoke on this component,
            // including the DisableKilling scheduled by EnableKilling.
            CancelInvoke();
        }

        void ClearOut()
        {     
                plateState = "JustArrived";

                if (transform.parent != null)
                {        
                    // The parent is deactivated before the moves and the detach, leaving the plate
                    // parked at (100, 0.3, 100) with a flattened scale and no parent.
                    transform.parent.gameObject.SetActive(false);
                    gameObject.SetActive(false);
                        
                    transform.parent.transform.position = new Vector3(100, 2, 100);

                    transform.position = new Vector3(100, 0.3f, 100);

                    transform.localScale = new Vector3(1, 1, 0.01f);
                       
                transform.parent = null;
                }

                KillBooleans();        
        }

        public void KillBooleans()
        {
            destroy = false;

            icoSphereCreated = false;
        }

        void PlayExplodeSound()
        {
            if (gameCntrlScr.disableAudio == false)
            {
                AudioSource.PlayClipAtPoint(explodeSound, Camera.main.transform.position, 0.25f);
            }

            CameraQuake.ptr.ExplosionShake();
        }

        void EnableKilling()
        {
            enableKilling = true;

            if (icoSphereCreated == false)
            {              
                // Skipped once CreateIcoSphere has already run during this activation.
                Invoke("CreateIcoSphere", 0.1f);                
            }


            // enableKilling stays true for 0.35 s after each call.
            Invoke("DisableKilling", 0.35f);
        }

        void DisableKilling()
        {
            enableKilling = false;

            CancelInvoke("DisableKilling");
        }

        void EnableFading()
        {
            enableFading = true;
        }

        void SetNearingDeath()
        {
            plateState = "NearingDeath";
            // Each step schedules the next and cancels any duplicate of itself: 1 s to OnTheEdge,
            // 0.75 s to Death, then 0.5 s to MainClearOut.
            Invoke("SetOnTheEdge", 1f);

            CancelInvoke("SetNearingDeath");
        }

        void SetOnTheEdge()
        {
            plateState = "OnTheEdge";
            Invoke("SetDeath", 0.75f);

            CancelInvoke("SetOnTheEdge");
        }

        void SetDeath()
        {
            plateState = "Death";
            Invoke("MainClearOut", 0.5f);

            CancelInvoke("SetDeath");
        }

        private IEnumerator InitiateDestroyCoroutine()
        {
            // In arcade mode the plate is cleared explosionDelay + 1.5 + 1 + 0.75 + 0.5 seconds
            // after enabling, for example 5.75 s with a 2 s delay; outside arcade mode the
            // coroutine ends and no chain starts.
            yield return new WaitForSeconds(explosionDelay);

            if (gameCntrlScr.isArcade == true)
            {             
                animCtrl = gameObject.GetComponent<Animator>();
                animCtrl.SetBool("ExplodePlate", true);

                destroy = true;
                Invoke("SetNearingDeath", 1.5f);


                CancelInvoke("InitiateDestroy");     
            }

            StopCoroutine("InitiateDestroyCoroutine");
        }

        void InitiateDestroy()
        {          
            // Same steps as the coroutine, for a call made by name; both OnEnable and MainClearOut
            // cancel it.
            if (gameCntrlScr.isArcade == true)
            {
                animCtrl = gameObject.GetComponent<Animator>();
                animCtrl.SetBool("ExplodePlate", true);

                destroy = true;
                Invoke("SetNearingDeath", 1.5f);


                CancelInvoke("InitiateDestroy");
            }
        }

        void MainClearOut()
        {
            destroy = false;

            plateState = "JustArrived";

            // Pending steps are cancelled first, so no later SetDeath or MainClearOut runs against
            // the reset plate.
            CancelInvoke("InitiateDestroy");

            CancelInvoke("SetNearingDeath");
            CancelInvoke("SetOnTheEdge");
            CancelInvoke("SetDeath");
            CancelInvoke("DisableKilling");

            // The cell must be freed before ClearOut, because ClearOut moves the plate to (100,
            // 0.3, 100) and the grid index would then come from that parked position.
            ProcessPlateObjectAndLists();

            ClearOut();

            CancelInvoke("MainClearOut");

            // Stopping by name works only because OnEnable started PlateExploderProcessor by name.
            StopCoroutine("PlateExploderProcessor");
        }


        private IEnumerator PlateExploderProcessor()
        {

                while (true)
                {
                    // Polls once a second. While both game-over flags are true, each pass
                    // schedules MainClearOut two seconds later, and the first call to run cancels
                    // the rest.
                    if (gameCntrlScr.gameOver == true)
                    {

                    if (gameCntrlScr.gameOverDisplayed == true)
                    {
                        Invoke("MainClearOut", 2f);
                    }

                    }

                    yield return new WaitForSeconds(1f);
                }
        }       

}
