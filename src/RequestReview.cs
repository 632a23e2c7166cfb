/*
 * On click, prints a debug line and triggers the native review request.
 */
using UnityEngine;

public class RequestReview : MonoBehaviour 
{

	void OnClick()
	{
		print ("request review");
		NativeReviewRequest.RequestReview();
	}		
}
