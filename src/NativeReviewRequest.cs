/*
 * Static RequestReview takes no arguments and, as written, performs nothing.
 */
using UnityEngine;

public class NativeReviewRequest {

	public static void RequestReview () {
	}
}
