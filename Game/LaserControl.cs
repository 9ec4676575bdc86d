/*
 * On start, casts a ray against layer 9; on a hit, spawns impactEffect at the hit point with the
 * struck object's rotation.
 */
using UnityEngine;

public class LaserControl : MonoBehaviour {

	public float damage = 3f;

	public BoxCollider boxCollider;

	public GameObject impactEffect;
	public GameObject muzzleEffect;

	private RaycastHit hit;

	private LayerMask mask = 1<<9;

	void Start () {
		Vector3 forward = transform.TransformDirection(Vector3.forward);

		// Casts one unit along this object's forward.
		if(Physics.Raycast(transform.position,forward,out hit,1f,mask.value)){
			if(impactEffect){
				// Nothing spawns when impactEffect is unset.
				Instantiate(impactEffect,hit.point,hit.transform.rotation);
			}
		}else{
		}
	}
	
	void OnCollisionEnter(Collision collision) {
	}
}
