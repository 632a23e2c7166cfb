using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Net.NetworkInformation;

public class InternetChecker : MonoBehaviour
{
   public delegate void InternetReachability(bool internet);
   public static event InternetReachability intReach;

   private const bool allowCarrierDataNetwork = false;
   const float waitingTime = 2.0f;

   private float pingStartTime;
	
   public static bool internetOn = false;
   public bool INTERNET;

   private bool isConnected = false;

   private int time = 0;

   public void Start() {
	   time = 0;
	   isConnected = false;
	   internetOn = false;
	   INTERNET = internetOn;
	   StartCoroutine(MyUpdate());
   }

   private bool InternetPossible() {
	   // Only the carrier-data and local-area reachability states count as possible; NotReachable
	   // falls through to false.
	   switch (Application.internetReachability) {
		   case NetworkReachability.ReachableViaCarrierDataNetwork:
		   {
			   return true;
		   }
		   case NetworkReachability.ReachableViaLocalAreaNetwork:
		   {
			   return true;
		   }
	   }
	   return false;
   }

   /// <summary>
   /// Polls forever, but the web check is started without being awaited, so its result lands on a
   /// later frame than the assignment below.
   /// </summary>
   IEnumerator MyUpdate() {
	   while (true) {
		   if (InternetPossible()) {
			   CheckInternetConnection();
		   } else {
			   InternetIsNotAvailable();
		   }

		   INTERNET = internetOn;
		   // WaitForSeconds uses scaled time, so at timeScale 0.5 this waits 1 scaled second,
		   // which is 2 real seconds.
		   yield return new WaitForSeconds(waitingTime * Time.timeScale);
	   }
   }

   private void InternetIsNotAvailable() {
	   internetOn = false;
	   // Subscribers are notified on every check, even when the state has not changed.
	   intReach?.Invoke(false);
	   Debug.Log("No Internet :(");
   }

   private void InternetAvailable() {
	   internetOn = true;
	   intReach?.Invoke(true);
	   Debug.Log("inet on");
	   
	   // INTERNET was copied before this request finished, so this is true when the state just
	   // went from off to on, or when Purchaser is not initialized.
	   if (INTERNET != internetOn || !Purchaser.isInitialized) {
		   Purchaser.instance.Initialize();
	   }
   }

   public void CheckInternetConnection()
   {
	   StartCoroutine(ProcessCheckInternetConnection());
   } 

   public IEnumerator ProcessCheckInternetConnection()  
   {
	   WWW www = new WWW("https://www.apple.com/");

	   StartCoroutine(WaitForRequest(www));
	   yield return StartCoroutine(WaitForRequest(www));
	   www.Dispose();

      if (isConnected)  
      {  
        InternetAvailable();
      }
      else  
      {  
        InternetIsNotAvailable();
      }  
   }

   public IEnumerator WaitForRequest(WWW www)
   {
      yield return www;

      // The request counts as connected if it had no error or downloaded any bytes.
      isConnected = www.error == null || www.bytesDownloaded > 0;
   }  
}
