/*
 * Tracks ten ships, indexed 1 to 10, with the lives left for each id, and drives their layout,
 * visibility and sinking. SetShipsLocations places the ships AppInfo reports active and hides the
 * rest; DamageShip and IsShipKilled work on shipsLives; KillShip records the id, starts a sinking
 * coroutine and counts down the ship total read from AppInfo in Awake. The coroutines chain
 * LeanTween moves with waits and call SoundPlay and GameEventManager effects, so
 * SoundPlay.instance must exist when a ship sinks.
 */
using UnityEngine;
using System.Collections;

public class ShipsController : MonoBehaviour {	
	
	public Transform root3D;
	public Transform[] ships;
	public Transform gridTransform;
	
	/// <summary>
	/// Lives per ship id: slot 0 holds 0 and the loops start at 1, so ids 1-4 take one hit, 5-7
	/// two, 8-9 three and 10 four.
	/// </summary>
	public int[] shipsLives = new int[11]{0, 1, 1, 1, 1, 2, 2, 2, 3, 3, 4};
	
	
	protected int _killedShipId = 0;
	/// <summary>
	/// The id of the killed ship
	/// </summary>
	/// <value>The killed ship identifier.</value>
	public int killedShipId{
		get{
			return _killedShipId;
		}
	}
	
	protected int _shipsCount = 0;
	/// <summary>
	/// Gets the number of active ships
	/// </summary>
	/// <value>The ships count.</value>
	public int shipsCount{
		get{
			return _shipsCount;
		}
	}

	void Awake(){
		_shipsCount = 0;

		_shipsCount = AppInfo.GetCountOfShipsInAge();
	}

	
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable(){
	}
	
	void OnDisable(){
	}
	
	/// <summary>
	/// Gets a not damaged and active in game ship position by random
	/// </summary>
	/// <returns>The free ship position.</returns>
	public Vector3 GetFreeShipPos(){
		int shipId = 0;
		// Rerolls ids 1 to 10 (Random.Range with ints excludes 11) until one has lives left and is
		// active, so the loop only ends while such a ship exists.
		do{
			shipId = Random.Range(1, 11);		
		}while(shipsLives[shipId] <= 0 || !AppInfo.IsShipActiveInGame(shipId));


		Debug.Log("result1="+(shipsLives[shipId] >0)+" result2="+(AppInfo.IsShipActiveInGame(shipId))+", shooting ship id = "+shipId);
	
		return ships[shipId].position;
	}
	
	/// <summary>
	/// Gets a random point's position
	/// </summary>
	/// <returns>The random ship position.</returns>
	public Vector3 GetRandomShipPos(){
		return gridTransform.position + new Vector3(Random.Range(-1f, 1f), 0, Random.Range(-1f, 1f));
	}
	
	public void DamageShip(int i){
			// No lower bound: further hits push the count below zero, and IsShipKilled still
			// reports the ship killed because it tests below 1.
			shipsLives[i]--;
	}
	
	public bool IsShipKilled(int id){
		return shipsLives[id] < 1;
	}
	
	public void SetShipsLocations(Vector3[] positions, Quaternion[] rotations){
		// Layout positions arrive in x and y and are stretched by these factors, with z set to 0;
		// both arrays need at least 11 entries, index 0 being skipped.
		float xScale = 1.2727273F;
		float yScale = 1.2278309F;
		
		for(int i = 1; i < 11; i++){
			if(AppInfo.IsShipActiveInGame(i)){
				ships[i].localPosition = new Vector3(positions[i].x * xScale, positions[i].y * yScale, 0);
				ships[i].localRotation = rotations[i];
				
				// Scale shrinks linearly with level from xScale to 1: level 0 gives 1.2727, level
				// 1 gives 1.1818, level 2 gives 1.0909 and level 3 gives 1.0.
				ships[i].localScale = (xScale - AppInfo.GetLevel() * ((xScale - 1) / 3)) * Vector3.one;
			}else{
				// Ships not in play are switched off here, and SetVisibility never turns them back
				// on because it skips them.
				ships[i].gameObject.SetActive(false);
			}
		}
		
	}
	
	public void SetVisibility(bool show, ShipsVisibilityMode mode){

		Debug.Log("mode="+mode);

		// Each mode toggles only living, active ships; the quarter tests are inclusive, so a ship
		// at x = 0 or y = 0 falls in two quarters and one at the origin in all four.
		switch (mode) {
		case ShipsVisibilityMode.AllShips:
			for(int i = 1; i < 11; i++){
				if(shipsLives[i] > 0 && AppInfo.IsShipActiveInGame(i))
					ships[i].gameObject.SetActive(show);
			}
			break;
		case ShipsVisibilityMode.TopLeftQuarter:
			for(int i = 1; i < 11; i++){
				if(shipsLives[i] > 0 && AppInfo.IsShipActiveInGame(i))
					if(ships[i].localPosition.x <= 0 && ships[i].localPosition.y >= 0)
						ships[i].gameObject.SetActive(show);
			}
			break;
		case ShipsVisibilityMode.TopRightQuarter:
			for(int i = 1; i < 11; i++){
				if(shipsLives[i] > 0 && AppInfo.IsShipActiveInGame(i))
					if(ships[i].localPosition.x >= 0 && ships[i].localPosition.y >= 0)
						ships[i].gameObject.SetActive(show);
			}
			break;
		case ShipsVisibilityMode.BottomLeftQuarter:
			for(int i = 1; i < 11; i++){
				if(shipsLives[i] > 0 && AppInfo.IsShipActiveInGame(i))
					if(ships[i].localPosition.x <= 0 && ships[i].localPosition.y <= 0)
						ships[i].gameObject.SetActive(show);
			}
			break;
		case ShipsVisibilityMode.BottomRightQuarter:
			for(int i = 1; i < 11; i++){
				if(shipsLives[i] > 0 && AppInfo.IsShipActiveInGame(i))
					if(ships[i].localPosition.x >= 0)
						if(ships[i].localPosition.y <= 0)
							ships[i].gameObject.SetActive(show);
			}
			break;
		}
		
	}
	
	public void ShowShip(int id){
		ships[id].gameObject.SetActive(true);
	}
	
	public void KillShip(int id){
		_killedShipId = id;
		// Reactivates the ship first, since SetVisibility may have hidden it, so the sinking can
		// be seen.
		ShowShip(id);
		
		Transform ship = ships[id];
		// A local z angle of exactly 0 counts as horizontal; the flag steers the effect layout and
		// the axis of the sinking tweens.
		bool horizontal = ship.localEulerAngles.z == 0;


		// Ship destroy animations		

		if(id < 8){
			StartCoroutine(IESmallKill(ship));
		}else{
			switch(AppInfo.GetLevel()){
			case 1:
				StartCoroutine(IEUltraKill_Kraken(ship, horizontal));
				break;
			case 2:
				StartCoroutine(IEUltraKill_FlyingHolland(ship, horizontal));
				break;
			case 3:
				StartCoroutine(IEUltraKill_Interceptor(ship, horizontal));
				break;
			}
		}

		_shipsCount--;
		
		// The window event fires only when the count drops to exactly 5; a start of 7, for
		// example, triggers it on the second kill.
		if(_shipsCount == 5)
			GameEventManager.SendShowNoadsWindow();
	}
	
	
	private IEnumerator IESmallKill(Transform ship){
		SoundPlay.instance.PlaySinkShipShort();
		
		// First phase sinks to local z 140 over 2.9 s; the two waits below add up to 2.9 s, so the
		// last phase starts as this tween ends.
		LeanTween.moveLocalZ(ship.gameObject, 140f, 2.9f).setEase(LeanTweenType.easeInSine);
		LeanTween.rotateLocal(ship.gameObject, new Vector3(ship.localEulerAngles.x - 14, ship.localEulerAngles.y - 13.5f, ship.localEulerAngles.z), 2.9f);
		
		yield return new WaitForSeconds(1);
		
		SoundPlay.instance.PlayShipBubbles();
		
		
		yield return new WaitForSeconds(1.9f);
		
		
		LeanTween.moveLocalZ(ship.gameObject, 158, 1.3f).setEase(LeanTweenType.easeOutSine);
		// Target angles are read again here, so this tilt adds to the one the first tween reached.
		LeanTween.rotateLocal(ship.gameObject, new Vector3(ship.localEulerAngles.x - 14, ship.localEulerAngles.y - 7, ship.localEulerAngles.z), 1).setEase(LeanTweenType.easeOutQuad);
	}
	
	private IEnumerator IEUltraKill_Kraken(Transform ship, bool horizontal){
		yield return new WaitForSeconds(1);
		
		SoundPlay.instance.playSinkShipLong();
		
		LeanTween.moveLocalZ(ship.gameObject, 20, 1.5f).setEase(LeanTweenType.easeInOutSine);
		LeanTween.rotateLocal(ship.gameObject, new Vector3(ship.localEulerAngles.x - 4f, ship.localEulerAngles.y - 2, ship.localEulerAngles.z), 0.5f).setEase(LeanTweenType.easeOutSine);
		
		GameEventManager.SendShowManySplashes(ship.position, horizontal, false);
		
		yield return new WaitForSeconds(2.4f);
		
		
		LeanTween.moveLocalZ(ship.gameObject, 140, 1.4f).setEase(LeanTweenType.easeInSine);
		LeanTween.rotateLocal(ship.gameObject, new Vector3(ship.localEulerAngles.x - 24, ship.localEulerAngles.y - 13.5f, ship.localEulerAngles.z), 1.4f);
		
		yield return new WaitForSeconds(0.5f);
		
		SoundPlay.instance.PlayShipBubbles();
		
		// These final tweens wait 0.9 s, starting 1.4 s after the second sink began, just as its
		// 1.4 s tween ends.
		LeanTween.moveLocalZ(ship.gameObject, 158, 1.3f).setEase(LeanTweenType.easeOutSine).setDelay(0.9f);
		LeanTween.rotateLocal(ship.gameObject, new Vector3(ship.localEulerAngles.x - 24, ship.localEulerAngles.y - 7, ship.localEulerAngles.z), 1).setEase(LeanTweenType.easeOutQuad).setDelay(0.9f);
	}
	
	private IEnumerator IEUltraKill_FlyingHolland(Transform ship, bool horizontal){
		Transform hollandRoot = ((GameObject)Instantiate(Resources.Load("Holland", typeof(GameObject)))).transform;
		Renderer hollandRenderer = hollandRoot.Find("FlyingDutchmanEasy_PirateofCarribean").GetComponent<Renderer>();
		
		hollandRoot.parent = root3D;
		hollandRoot.localScale = new Vector3(1, 1, 1);
		
		hollandRoot.position = new Vector3(ship.position.x, ship.position.y, ship.position.z - 0.02f);
		// The copy sits 0.02 below the ship in z, turned 180° about x and matching the ship's
		// scale; later both are rotated 179° together.
		hollandRoot.rotation = Quaternion.Euler(ship.eulerAngles.x + 180, ship.eulerAngles.y, ship.eulerAngles.z);
		hollandRoot.localScale = ship.localScale;

		yield return new WaitForSeconds(0.5f);
		
		for(int k = 1; k < 100; k++){
			if(k == 10){
				MusicPlay.instance.GetComponent<AudioSource>().volume = 0.3f;
				SoundPlay.instance.PlayKrakenVoice();
			}
			
			
			// Fade-in: alpha goes from 0.11 at k = 1 to 1.09 at k = 99; at k = 10 the music source
			// drops to volume 0.3 and a voice plays.
			hollandRenderer.material.color = new Color(1, 1, 1, (k * 0.01f + 0.1f));
			yield return new WaitForSeconds(0.002f);
		}

		SoundPlay.instance.playSinkShipLong();

		if(horizontal){
			LeanTween.rotateLocal(hollandRoot.gameObject, new Vector3(hollandRoot.localEulerAngles.x - 179, hollandRoot.localEulerAngles.y, hollandRoot.localEulerAngles.z), 3.7f).setEase(LeanTweenType.easeInOutSine);
			LeanTween.rotateLocal(ship.gameObject, new Vector3(ship.localEulerAngles.x + 179, ship.localEulerAngles.y, ship.localEulerAngles.z), 3.7f).setEase(LeanTweenType.easeInOutSine);
		}else{
			LeanTween.rotateLocal(hollandRoot.gameObject, new Vector3(hollandRoot.localEulerAngles.x, hollandRoot.localEulerAngles.y - 179, hollandRoot.localEulerAngles.z), 3.7f).setEase(LeanTweenType.easeInOutSine);
			LeanTween.rotateLocal(ship.gameObject, new Vector3(ship.localEulerAngles.x, ship.localEulerAngles.y - 179, ship.localEulerAngles.z), 3.7f).setEase(LeanTweenType.easeInOutSine);
		}
		
		yield return new WaitForSeconds(1.7f);
		
		
		SoundPlay.instance.PlayShipBubbles();

		yield return new WaitForSeconds(1.3f);
		
		// Fade-out runs k = 100 down to 10: 91 steps, each lifting the model 0.007 (about 0.64 in
		// all) while alpha falls from 1.0 to 0.10; then the object is destroyed.
		for(int k = 100; k > 9; k--){
			if(k == 90)
				SoundPlay.instance.PlayKrakenVoice();
			
			hollandRoot.position = new Vector3(hollandRoot.position.x, hollandRoot.position.y + 0.007f, hollandRoot.position.z);
			hollandRenderer.material.color = new Color(1, 1, 1, (k * 0.01f));
			yield return new WaitForSeconds(0.002f);
		}
		
		DestroyObject(hollandRoot.gameObject);
	}
	
	private IEnumerator IEUltraKill_Interceptor(Transform ship, bool horizontal){
		// Both strikers are looked up by object name, so they must exist in the scene whenever
		// level 3 sinks a large ship.
		Transform interceptor = GameObject.Find("AirStriker").transform;
		Transform shadow = GameObject.Find("ShadowStriker").transform;
		
		yield return new WaitForSeconds(0.3f);

		SoundPlay.instance.PlayKrakenVoice();

		if(horizontal){
			// Horizontal: the striker starts at x = -15 and flies to x = 4 over 3 s; the ship
			// sinks once the striker is within 0.5 of it on x, polled every 0.01 s.
			interceptor.position = new Vector3(-15, 0, ship.transform.position.z);
			interceptor.rotation = Quaternion.Euler(0, 0, 0);
			LeanTween.moveX(interceptor.gameObject,  4, 3);
			
			while(Mathf.Abs(ship.transform.position.x - interceptor.position.x) > 0.5f)
				yield return new WaitForSeconds(0.01f);
		}else{
			interceptor.position = new Vector3(ship.position.x, 0, 15);
			interceptor.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
			// Only the vertical path moves the shadow; the striker flies from z = 15 to z = -5.
			shadow.localPosition = new Vector3(250, 0, -150);
			LeanTween.moveZ(interceptor.gameObject, -5, 3);

			while(Mathf.Abs(ship.position.z - interceptor.position.z) > 0.5f)
				yield return new WaitForSeconds(0.01f);
		}

		SoundPlay.instance.playSinkShipLong();
		
		LeanTween.moveLocalZ(ship.gameObject, 20, 1.5f).setEase(LeanTweenType.easeInOutSine);
		LeanTween.rotateLocal(ship.gameObject, new Vector3(ship.localEulerAngles.x - 4f, ship.localEulerAngles.y - 2, ship.localEulerAngles.z), 0.5f).setEase(LeanTweenType.easeOutSine);
		
		SoundPlay.instance.PlayBonusUp();

		// Explosions run with sound on, so each step of the effect also plays an explosion clip.
		GameEventManager.SendShowManyExplosions(ship.position, horizontal, true);
		
		yield return new WaitForSeconds(1.7f);
		
		
		LeanTween.moveLocalZ(ship.gameObject, 140, 1.4f).setEase(LeanTweenType.easeInSine);
		LeanTween.rotateLocal(ship.gameObject, new Vector3(ship.localEulerAngles.x - 24, ship.localEulerAngles.y - 13.5f, ship.localEulerAngles.z), 1.4f);
		
		yield return new WaitForSeconds(0.5f);
		
		SoundPlay.instance.PlayShipBubbles();
		
		LeanTween.moveLocalZ(ship.gameObject, 158, 1.3f).setEase(LeanTweenType.easeOutSine).setDelay(0.9f);
		LeanTween.rotateLocal(ship.gameObject, new Vector3(ship.localEulerAngles.x - 24, ship.localEulerAngles.y - 7, ship.localEulerAngles.z), 1).setEase(LeanTweenType.easeOutQuad).setDelay(0.9f);
	}
}
