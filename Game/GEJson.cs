/*
 * Wraps a LitJson JsonData value; the getter returns the stored value, or logs an error and
 * returns null when it is unset.
 */
using UnityEngine;
using LitJson;

public class GEJson
{
	public JsonData jsonValue;

	public static GEJson create( JsonData jd)
	{
		GEJson json = new GEJson();
		json.jsonValue = jd;
		return  json;
	}
	
	public JsonData getJsonValue()
	{
		if( jsonValue != null)
			return jsonValue;
		else
			Debug.LogError("GEJson jsonValue is null!!!!");

		return null;
	}
}
