/*
 * Chase camera: each LateUpdate it eases its yaw and height toward the target's, sits distance
 * units behind the target along the eased yaw, then looks at it. Until a target exists it only
 * searches for an object tagged Player, so following starts on the next frame.
 */
using UnityEngine;

public class BRAVELINSmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance=10.0f;
	public float height=5.0f;
	public float heightDamping=2.0f;
	public float rotationDamping=3.0f;

	private void Start()
	{
	}

	private void LateUpdate () {

		if (target==null)
		{
			GameObject player=GameObject.FindGameObjectWithTag("Player");
			if (player!=null)
				target=player.transform;
		}
		else
		{
			float wantedRotationAngle= target.eulerAngles.y;
			float wantedHeight=target.position.y+height;
			
			float currentRotationAngle=transform.eulerAngles.y;
			float currentHeight=transform.position.y;
			
			// Damping times deltaTime is the lerp fraction, e.g. 3 × 0.02 = 0.06 of the remaining
			// gap closed this frame.
			currentRotationAngle=Mathf.LerpAngle(currentRotationAngle,wantedRotationAngle,rotationDamping*Time.deltaTime);
			currentHeight=Mathf.Lerp(currentHeight,wantedHeight, heightDamping*Time.deltaTime);
			
			Quaternion currentRotation = Quaternion.Euler(0,currentRotationAngle,0);
			
			transform.position=target.position;
			transform.position-=currentRotation*Vector3.forward*distance;
			
			transform.position=new Vector3(transform.position.x,currentHeight,transform.position.z);
			
			transform.LookAt(target);
		}
	}
}
