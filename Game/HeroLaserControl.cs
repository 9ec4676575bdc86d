using UnityEngine;

/// <summary>
/// Only loads atk from bullet data at Start; it has no per-frame behaviour of its own.
/// </summary>
public class HeroLaserControl : HeroBulletControlBase {

    // Use this for initialization
    void Start () {
        initData();
    }
	
	// Update is called once per frame
	void Update () {
	
    }

   

  
}   
