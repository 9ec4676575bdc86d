/*
 * Caches its GameObject's name, transform and HeroBulletControlBase in Awake, then registers
 * itself on that component, so code holding either object can reach the other.
 */
using UnityEngine;

public class HeroBulletInf : MonoBehaviour {

	
	private Transform _transform;
	private string _name;
	

	private HeroBulletControlBase scriptObj;

    public string getName()
    {
    	return _name;
    }

    public Transform getTransform()
    {
        return _transform;
    }

    public HeroBulletControlBase  getScriptObj()
    {
    	return scriptObj;
    }


    void Awake()
    {
    	_name = name;
        _transform = transform;
        scriptObj = gameObject.GetComponent<HeroBulletControlBase>();
        scriptObj.setScriptInf(this);
    }

}
