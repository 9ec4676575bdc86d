/*
 * Scene helper that outlines a 1920 by 1080 area around the object in the editor and loads the
 * hero, enemy and bullet tables in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyTestCamera : MonoBehaviour {
    void OnDrawGizmos()
    {
        List<Vector3> vectors = new List<Vector3>();
        float widthRect =  960f;
        float hightRect =  540f;
        // Uses half-extents of 960 and 540, and the fifth point repeats the first to close the
        // outline.
        vectors.Add(new Vector3(transform.position.x - widthRect   , transform.position.y + hightRect   , transform.position.z));
        vectors.Add(new Vector3(transform.position.x + widthRect   , transform.position.y + hightRect   , transform.position.z));
        vectors.Add(new Vector3(transform.position.x + widthRect   , transform.position.y - hightRect   , transform.position.z));
        vectors.Add(new Vector3(transform.position.x - widthRect   , transform.position.y - hightRect   , transform.position.z));
        vectors.Add(new Vector3(transform.position.x - widthRect   , transform.position.y + hightRect   , transform.position.z));
        iTween.DrawLine( vectors.ToArray(), Color.white);
    }

    void Awake()
    {
        // EnemyControlBase.initData reads EnemyManger, so its data has to be loaded before enemies
        // initialise.
        HeroManger.getInstance().load();
        EnemyManger.getInstance().load();
        BulletManger.getInstance().load();
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
