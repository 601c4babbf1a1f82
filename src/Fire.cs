/*
 * Drives one on-screen touch button through pull and fire states and launches a projectile. The
 * isPullReady and isFireReady flags choose the button's texture each frame and decide what a new
 * touch does: a pull starts FireProjectile, while fire sends OnFire to the stored Gun.
 * FireProjectile waits out the pull sound, launches and tracks the projectile, then sets the flags
 * from the "Shots" count in PlayerPrefs and notifies HUD. Three message handlers let other objects
 * reset the flags.
 */
using UnityEngine;
using System.Collections;

public class Fire : MonoBehaviour {

    public GameObject Projectile;
    public GameObject BtnPullFire;
	/// <summary>
	/// Holds the Time.time of the latest launch; FireProjectile launches only if more than two
	/// seconds have passed since it.
	/// </summary>
	public float lastShotTime;
	public Texture btnPull;
	public Texture btnFire;
	public AudioClip pullClip;
	public AudioClip fireClip;
	private GameObject HUD;
	private bool isFireReady = false;
	private GameObject Gun;
	private bool isPullReady = true;
	// Use this for initialization
	void Start () {
		lastShotTime = 0;
		HUD = GameObject.Find("HUD");
	}
	
	// Update is called once per frame
	void Update () {
		if(isPullReady){
			BtnPullFire.guiTexture.texture = btnPull;
		}
		if(isFireReady){
			// This is assigned after the pull texture, so the fire texture wins if both flags are
			// set.
			BtnPullFire.guiTexture.texture = btnFire;
		}

		if(!isPullReady && !isFireReady){
			BtnPullFire.guiTexture.texture = null;
		}
		
		for(var i = 0; i < Input.touchCount; i++) {
			if(BtnPullFire.guiTexture != null) {
				if(BtnPullFire.guiTexture.HitTest(Input.GetTouch(i).position)) {
					if(Input.GetTouch(i).phase == TouchPhase.Began) {
						if(isPullReady){
							StartCoroutine(FireProjectile());
						}
						if(isFireReady){
							if(Gun){
								Gun.SendMessage("OnFire", null, SendMessageOptions.DontRequireReceiver);
							}else{
								print("NO GUN FOUND");
							}
						}
					}
				}
			}
		}
	}

	IEnumerator FireProjectile()
    {
		audio.clip = pullClip;
		audio.Play();
		yield return new WaitForSeconds(1f);
		// The check comes after the one-second pull wait, so a pull within two seconds of the last
		// launch only plays the sound and leaves the flags unchanged.
		if (Time.time - lastShotTime > 2f)
        {
			isPullReady = false;
			Gun = GameObject.Find("Gun05Start(Clone)");
			isFireReady = true;
            GameObject clone = (GameObject)Instantiate(Projectile, transform.position, transform.rotation);
			audio.clip = fireClip;
			audio.Play();
            float range = Random.Range(-0.6f, 0.6f);
            Vector3 dir = new Vector3(range, 1, 1);
            // The impulse of 25 acts along (range, 1, 1); a range of 0.4 gives (10, 25, 25), so
            // only the sideways part varies.
            clone.rigidbody.AddForce(dir * 25, ForceMode.Impulse);
			if(HUD){
				HUD.SendMessage("OnShot", null, SendMessageOptions.DontRequireReceiver);
			}else{
				print("NO HUD SHOT");
			}
            Destroy(clone, 5);
			lastShotTime = Time.time;
            while (clone)
            {
                // wait until the projectile is destroyed.
                yield return null;
            }
			
			/////finish game////
			if(PlayerPrefs.GetInt("Shots",0) == 25){
				HUD.SendMessage("OnGameOver", null, SendMessageOptions.DontRequireReceiver);
				isPullReady = false;
				isFireReady = false;
			}else{
				//Move logic
				if(PlayerPrefs.GetInt("Shots",0) == 5 || PlayerPrefs.GetInt("Shots",0) == 10 || PlayerPrefs.GetInt("Shots",0) == 15 || PlayerPrefs.GetInt("Shots",0) == 20){
					isPullReady = false;
				}else{
					isPullReady = true;
				}
				isFireReady = false;
				if(HUD){
					HUD.SendMessage("OnReadyToMove", null, SendMessageOptions.DontRequireReceiver);
				}else{
					print("NO HUD MOVE");
				}
				
			}
        }
	}

	void OnPlayerMoving() {
		isPullReady = false;
		isFireReady = false;
	}

	void OnPlayerStill() {
		isPullReady = true;
		isFireReady = false;
	}

	void OnShotFired() {
		isFireReady = false;
	}
}
