/*
 * Base for sprite flip-book effects: subclasses hook ShowOne and ShowMany to events, and each call
 * starts a coroutine that steps the sprites through names prefix+startNum up to prefix+(endNum-1),
 * one step per 0.1 s. With the defaults that is splash1 to splash10, about one second.
 */
using UnityEngine;
using System.Collections;

public abstract class FXController : MonoBehaviour {
		
		public UISprite[] splashes;
		
		public string prefix = "splash";
		public int startNum = 1;
		public int endNum = 11;
		
		public virtual void SetSuperbombSize(){
				splashes[0].transform.localScale = 3 * Vector3.one;
		}
		
		public virtual void SetNormalSize(){
				splashes[0].transform.localScale = Vector3.one;
		}
		public virtual void ShowOne(Vector3 targetPoint){
				StartCoroutine(IEShowOne(targetPoint));
		}
		
		public virtual void ShowMany(Vector3 targetPoint, bool horizontal, bool explosionSound){
				StartCoroutine(IEShowMany(targetPoint, horizontal, explosionSound));
		}
		
		protected virtual IEnumerator IEShowMany(Vector3 targetPoint, bool horizontal, bool explosionSound){
				for(int i = startNum; i < endNum; i++){
						
						for(int k = 0; k < splashes.Length; k++){
								if(horizontal){
										// Horizontal runs spread the sprites along x, others along
										// z, at offsets 0.3 - 0.2k, which is +0.3, +0.1, -0.1 and
										// -0.3 for four sprites.
										splashes[k].transform.position = new Vector3(targetPoint.x + 0.3f - k * 0.2f, targetPoint.y + 0.09f, targetPoint.z);
								}else{
										splashes[k].transform.position = new Vector3(targetPoint.x, targetPoint.y + 0.09f, targetPoint.z + 0.3f - k * 0.2f);
								}
								
								
								splashes[k].spriteName = prefix + i.ToString();
						}
						
						if(explosionSound){
																	SoundPlay.instance.PlayExplosion();
						}
						
						yield return new WaitForSeconds(0.1f);
				}
		}
		
		protected virtual IEnumerator IEShowOne(Vector3 targetPoint){
				for(int i = startNum; i < endNum; i++){
						splashes[0].transform.position = new Vector3(targetPoint.x, targetPoint.y + 0.09f, targetPoint.z);
						splashes[0].spriteName = prefix + i.ToString();
						yield return new WaitForSeconds(0.1f);
				}
    // Undoes SetSuperbombSize after a single effect; ShowMany leaves the first sprite's scale as
    // it is.
    SetNormalSize();
		}
}
