using UnityEngine;

public class EnemyCollider : MonoBehaviour {

	GameObject enemyParent;
	EnemyAI parentScript;
	GameObject gameCntrl;
	GameController gameCntrlScr;

	GameObject player;

	// Use this for initialization
	void Start () {
		enemyParent = transform.parent.gameObject;
		parentScript = enemyParent.GetComponent<EnemyAI> ();
		gameCntrl = GameObject.FindGameObjectWithTag ("GameController");
		gameCntrlScr = gameCntrl.GetComponent<GameController> ();
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player" && !CubeRoll.ptr.isInvincible) {
            //getting the hearts remaining count as an int. !!!!! remember it's string//

            int heartVarRemain = System.Convert.ToInt32(HeartCountScript.ptr.heartText.text);

            //if hearts remain to be zero then end all game//
            if (heartVarRemain == 0)
            {
                parentScript.isPlayerHit = true;
                player = col.gameObject;
                gameCntrlScr.startGame = false;
                gameCntrlScr.gameOver = true;
                gameCntrlScr.PlayerKill();
                CubeRoll.ptr.playerDeath = true;
            }

            //if not then enable the shield//
            else
            {
                //disable collisions till the shield runs out//
                CubeRoll.ptr.EnableShield(5f);
                // Set right after the hit so repeated trigger entries during the same contact cost
                // only one heart.
                CubeRoll.ptr.isInvincible = true;

                //decrement heart count by one//
                HeartExplosionScript.ptr.EnableHeartExplosion();
                heartVarRemain = heartVarRemain - 1;
                HeartCountScript.ptr.heartText.text = System.Convert.ToString(heartVarRemain);

                //then back the same value to the zplayerprefs//
                ZPlayerPrefs.SetFloat("Heart Count", heartVarRemain);
                ZPlayerPrefs.Save();
            }
		}
	}
}
